/*
 * Event data for a new tab, carrying its content as an untyped object.
 */
namespace MultiTabView.Controls
{
	public class NewTabItemEventArgs : System.EventArgs
	{
		public object Content { get; set; }
	}
}
