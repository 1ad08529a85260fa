using System.Windows.Controls;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// The tab strip of the open documents, over the application's MultiTabViewModel; each tab's close button is
    /// MultiTabView.Controls.TabItem's.
    /// </summary>
    public partial class ucMultiTabView : UserControl
    {
        public ucMultiTabView()
        {
            InitializeComponent();
            base.DataContext = App.AppViewModel.TabsViewModel;
        }
    }
}
