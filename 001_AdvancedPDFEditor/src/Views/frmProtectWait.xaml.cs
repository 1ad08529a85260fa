namespace AdvancedPDFEditor.Views
{
    using System;
    using System.Windows;

    /// <summary>
    /// Interaction logic for frmProtectWait.xaml
    /// </summary>
    public partial class frmProtectWait : Window
    {
        private string message;

        /// <summary>
        /// Read only when the window loads, so it must be set before the window is shown; later
        /// changes do not reach the text box, and ShowMessage is the way to update it.
        /// </summary>
        internal string Message
        {
            get { return message; }
            set { message = value; }
        }

        public frmProtectWait()
        {
            this.InitializeComponent();
        }

        private void LoadWindowText()
        {
            this.Title = cGlobalSettings.smethod_40();
            txtMsg.Text = this.Message;
        }

        /// <summary>
        /// Window_Loaded method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Errors while filling in the text are logged instead of escaping the Loaded handler,
            // so the window still appears.
            try
            {
                this.LoadWindowText();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmWait:: Window_Loaded: ", ex, true);
            }
        }

        /// <summary>
        /// ShowMessage
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMessage(string msg)
        {
            try
            {
                // Dispatcher.Invoke runs the update on the window's UI thread, so ShowMessage can
                // be called from a worker thread; the caller waits until the text is set.
                this.Dispatcher.Invoke(() =>
                {
                    try
                    {
                        txtMsg.Text = msg;
                    }
                    catch (Exception ex)
                    {
                        // Errors raised inside the delegate are logged here on the UI thread.
                        cGlobalSettings.cLogger_0.method_16("frmWait:: ShowMessage: ", ex, true);
                    }
                });
            }
            catch (Exception)
            {

            }
        }
    }
}
