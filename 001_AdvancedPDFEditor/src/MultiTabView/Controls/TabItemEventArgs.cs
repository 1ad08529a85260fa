/*
 * Event data that names the affected tab item.
 */
namespace MultiTabView.Controls
{
	public class TabItemEventArgs : System.EventArgs
	{
		public TabItem TabItem { get; private set; }
		public TabItemEventArgs(TabItem tabItem)
		{
			this.TabItem = tabItem;
		}
	}
}
