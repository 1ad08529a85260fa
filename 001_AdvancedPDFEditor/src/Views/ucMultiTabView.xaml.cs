using AdvancedPDFEditor.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// The tab strip of the open documents, over the application's MultiTabViewModel.
    /// </summary>
    public partial class ucMultiTabView : UserControl
    {
        public ucMultiTabView()
        {
            InitializeComponent();
            base.DataContext = App.glEnOxfulL.FfafIhnHwLD;
        }

        private void btnCloseTab_Click(object sender, RoutedEventArgs e)
        {
            App.glEnOxfulL.FfafIhnHwLD.CloseTab((TabItemModel)((FrameworkElement)sender).DataContext);
        }
    }
}
