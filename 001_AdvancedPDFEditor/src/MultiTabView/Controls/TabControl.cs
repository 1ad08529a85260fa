using System.Windows;

namespace MultiTabView.Controls
{
	/// <summary>
	/// The tab strip of ucMultiTabView: each open document's tab is a TabItem of this folder, whose close button asks
	/// to save changes and returns to the home screen after the last tab.
	/// </summary>
	public class TabControl : System.Windows.Controls.TabControl
	{
		protected override DependencyObject GetContainerForItemOverride()
		{
			return new TabItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is TabItem;
		}
	}
}
