/*
 * Cancelable event data that names the affected tab item.
 */
using System.ComponentModel;

namespace MultiTabView.Controls
{
	public class TabItemCancelEventArgs : CancelEventArgs
	{
		public TabItem TabItem { get; private set; }
		public TabItemCancelEventArgs(TabItem tabItem)
		{
			this.TabItem = tabItem;
		}
	}
}
