/*
 * Shows a security information window whose header, message and three feature texts are filled
 * from resource strings on load. The Close image and OK both close the window directly. Dragging
 * the window goes through parentWindow, which is stored in Window_Loaded and stays null until
 * then.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmSecurityInfo.xaml
    /// </summary>
    public partial class frmSecurityInfo : Window
    {
        /// <summary>
        /// Null until Window_Loaded; a drag before then throws inside the try and is only logged.
        /// </summary>
        internal Window parentWindow = null;
        // Constructor
        public frmSecurityInfo()
        {
            InitializeComponent();
        }
        // Load strings method
        private void LoadStrings()
        {
            try
            {
                lblHeader.Text = cResourceManager.GetString("IDS_TAB_SECURITY_HEADER");
                txtHeaderMsg.Text = cResourceManager.GetString("IDS_SD");
                txtMsgfeature3.Text = cResourceManager.GetString("IDS_ASI_F3");
                txtMsgfeature4.Text = cResourceManager.GetString("IDS_ASI_F4");
                txtMsgfeature5.Text = cResourceManager.GetString("IDS_ASI_F5");
                btnOK.Content = cResourceManager.GetString("IDS_OK");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSecurityInfo.cs::LoadStrings()", ex, true);
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadStrings();
                // Stored for the drag handler below.
                this.parentWindow = (Window)GetWindow(this);
            }
            catch (Exception)
            {

            }
        }
        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Unlike frmPermissionAlert, this window closes itself directly instead of going
                // through MainWindow.
                Close();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSecurityInfo:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }
        // Mouse left button down event
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, so the state is checked first.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    parentWindow.DragMove();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSecurityInfo::Window_MouseLeftButtonDown:", ex, true);
                return;
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Same result as the close image, but with no try/catch around it.
            Close();
        }
    }
}
