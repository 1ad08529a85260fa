using AdvancedPDFEditor.AppClasses;
using System.Windows;

namespace AdvancedPDFEditor.Nags
{
    /// <summary>
    /// Interaction logic for frmLoadingSave.xaml
    /// </summary>
    public partial class frmLoadingSave : Window
    {
        public frmLoadingSave()
        {
            InitializeComponent();
        }

        private string savePath = string.Empty;
        private eActionConvert eActionConvert = eActionConvert.None;


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }



    }
}
