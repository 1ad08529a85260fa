/*
 * Shows the progress of an image export in a window owned by the Window held in App.object_0. On
 * load it fills its labels from resource strings and from outPath and fileName, so the caller must
 * set both before the window is shown. UpdateProgress can be called from a worker thread because
 * it runs its UI changes through the window's dispatcher. The Stop button only raises
 * cGlobalSettings.bool_12.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmExtractImages.xaml
    /// </summary>
    public partial class frmExtractImages : Window
    {
        #region properties
        /// <summary>
        /// outPath and fileName are read once in Window_Loaded, so setting them after the window
        /// has loaded changes nothing on screen.
        /// </summary>
        public string outPath { get; set; }
        private string _fileName;
        public string fileName { get { return _fileName; } set { _fileName = value; } }
        #endregion

        #region constructor
        public frmExtractImages()
        {
            this.InitializeComponent();

            // An owned window stays above its owner and minimises with it, and turning
            // ShowInTaskbar off keeps it from getting its own taskbar entry.
            this.Owner = (App.object_0 as Window);
            this.ShowInTaskbar = false;
        } 
        #endregion

        #region event
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                progressBar.Value = 0;
                progressBar.Minimum = 0;
                progressBar.Maximum = 100;

                txtHeaderMsg.Text = lblMsg.Text = cResourceManager.GetString("IDS_EXPORT_IMAGES_HEADER");
                txtOut.Text = outPath;
                lblOut.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FOLDER");
                txtloadingMsg.Text = string.Format(cResourceManager.GetString("IDS_LOADING_MSG"), fileName);
            }
            catch (Exception excp)
            {
                cGlobalSettings.cLogger_0.method_16("frmExtractImages:: Window_Loaded: ", excp);
            }
        }

        public void UpdateProgress(int unit, int total)
        {
            try
            {
                // Dispatcher.Invoke is synchronous, so a worker thread calling this waits until
                // the UI thread has applied the update.
                this.Dispatcher.Invoke(() =>
                {
                    try
                    {
                        // The value is treated as a percentage that matches the bar's 0 to 100
                        // range, so 0 or 150 is ignored and leaves both the bar and the header
                        // unchanged.
                        if (unit > 0 && unit <= 100)
                        {
                            progressBar.Value = unit;
                            txtHeader.Text = string.Format(cResourceManager.GetString(""), unit, total);
                        }

                    }
                    catch (Exception exp)
                    {
                        cGlobalSettings.cLogger_0.method_16("frmExtractImages:: UpdateProgressInner: ", exp);
                    }
                });
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("frmExtractImages:: UpdateProgress: ", exp);
            }
        }

        private void BtnStop_Click(object sender, RoutedEventArgs e)
        {
            // The handler only sets this shared flag. Nothing in this window reads it back or
            // closes the window.
            cGlobalSettings.bool_12 = true;
        }

        #endregion

       
    }
}
