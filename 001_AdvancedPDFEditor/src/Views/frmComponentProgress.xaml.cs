/*
 * Shows a progress window that works through a list of download items on a worker thread and then
 * closes itself. The caller must set the download type with method_1 and the item list with
 * method_3 before the window is rendered, because OnContentRendered reads the list once to decide
 * whether to start the thread. ProcessComponents runs StartOperation and closes the window in a
 * finally block. StartOperation handles the items in order, updating labels on the UI thread and
 * storing each csDownloadFile result and path on the item. The shared flag cGlobalSettings.bool_13
 * is cleared in Init, set by Cancel and checked before each item.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Threading;
using System.Windows.Controls;
using System.IO.Compression;
using System.IO;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmComponentProgress.xaml
    /// </summary>
    public partial class frmComponentProgress : Window
    {
        #region
        /// <summary>
        /// Read by ProcessComponents and passed to StartOperation, where it only selects the title
        /// text: OCR or any other value.
        /// </summary>
        private eRuntimeDownloadType runtimeDownloadType;
        /// <summary>
        /// Stays null until method_3 is called; OnContentRendered and btnCancel_Click both allow
        /// for null or empty, while StartOperation relies on having been started only for a
        /// non-empty list.
        /// </summary>
        private List<DownloadHelperData> downloadItems;

        public eRuntimeDownloadType method_0()
        {
            return this.runtimeDownloadType;
        }


        public void method_1(eRuntimeDownloadType eRuntimeDownloadType_1)
        {
            this.runtimeDownloadType = eRuntimeDownloadType_1;
        }

        public List<DownloadHelperData> method_2()
        {
            return this.downloadItems;
        }

        public void method_3(List<DownloadHelperData> list_1)
        {
            this.downloadItems = list_1;
        }
        #endregion
        #region Declarations
        /// <summary>
        /// Created once in Init, so every item in a run goes through the same instance and the same
        /// progress callback.
        /// </summary>
        private csDownloadFile downloadFile = null;
        /// <summary>
        /// Ensures at most one worker thread per window, even if OnContentRendered runs again.
        /// </summary>
        private bool contentRendered;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public frmComponentProgress()
        {
            InitializeComponent();
            Init();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Init method
        /// Intializes Progress form
        /// </summary>
        private void Init()
        {
            try
            {
                LoadStrings();
                ContentMultilingual();
                // The flag is global, so an earlier Cancel would otherwise make StartOperation
                // return before the first item.
                cGlobalSettings.bool_13 = false;
                if (this.downloadFile == null)
                {
                    this.downloadFile = new csDownloadFile();
                    // Wires UpdateProgress as the OnProgressProcess callback; UpdateProgress
                    // marshals to the UI thread itself, so it can be called from the worker.
                    this.downloadFile.method_0(new csDownloadFile.OnProgressProcess(this.UpdateProgress));
                }
            }
            catch (Exception exception)
            {
                cGlobalSettings.cLogger_0.method_16("frmComponentProgress:: Init: ", exception, true);
            }
        }

        private void ContentMultilingual()
        {
            // Only when this setting equals "de" does the details label get a fixed larger font;
            // other values keep the XAML size.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
                lblDetails.FontSize = 15;
        }

        /// <summary>
        /// LoadStrings method
        /// Loads base on the selected language
        /// </summary>
        private void LoadStrings()
        {
            lbl_ProductName.Text = cGlobalSettings.smethod_40();
            lblDetails.Text = cResourceManager.GetString("IDS_GETTING_REQUIRED_COMPONENTS");
            btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
        }

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            if (!contentRendered)
            {
                contentRendered = true;
                try
                {
                    // With a null or empty list no thread starts. The window then stays open
                    // showing the error text until Cancel closes it.
                    if (method_2() != null && method_2().Count > 0)
                    {
                        Thread thread = new Thread(ProcessComponents);
                        thread.Name = "Th_ComponentInstall";
                        // A foreground thread keeps the process alive until the loop ends, so
                        // closing the application does not stop a download partway.
                        thread.IsBackground = false;
                        thread.Start();
                    }
                    else
                        UpdateProgress(0, "Error!! download information not found");
                }
                catch (Exception exception)
                {
                    cGlobalSettings.cLogger_0.method_16("", exception, true);
                }
            }
        }

        /// <summary>
        /// Dispatcher.Invoke blocks the caller until the UI is updated. An empty message leaves the
        /// title as it is, and a progress value outside 0 to 100, such as -1, leaves the bar
        /// unchanged, so a caller can send text alone.
        /// </summary>
        private void UpdateProgress(int progress, string message = "")
        {
            try
            {
                this.Dispatcher.Invoke(() => 
                {
                    if (!string.IsNullOrEmpty(message))
                        lblupdatetitle1.Text = message;

                    if (progress >= 0 && progress <= 100)
                        progUpdate.Value = progress;
                });
            }
            catch (Exception exception)
            {
                cGlobalSettings.cLogger_0.method_16("frmComponentProgress:: ObjDownloadFile_OnProgress: ", exception, true);
            }
        }

        /// <summary>
        /// Window_Loaded method
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
                
            }
        }

        private void StartOperation(eRuntimeDownloadType downloadType)
        {
            try
            {
                int i = 0;
                // Count is read again on each pass instead of being cached.
                while (i < method_2().Count)
                {
                    // Cancel is seen only between items, so an item already being downloaded runs
                    // to the end first.
                    if (cGlobalSettings.bool_13)
                        return;
                    // Invoke is synchronous, so the lambda reads i before i++; with 3 items the
                    // first pass shows "1/3".
                    this.Dispatcher.Invoke(() => 
                    {
                        lblCounter.Text = string.Format("{0}/{1}", i+1, method_2().Count);
                        if(downloadType == eRuntimeDownloadType.OCR)
                            lblupdatetitle1.Text = cResourceManager.GetString("IDS_DOWNLOAD_OCR_COMPONENTS");
                        else
                            lblupdatetitle1.Text = cResourceManager.GetString("IDS_DOWNLOAD_COMPONENTS_CONVERT");
                    });
                    // Reset for each item; only the Download case fills it through the out
                    // argument.
                    string downloadedPath = "";
                    // Item types other than these two cases are skipped, and their Status and path
                    // stay unchanged.
                    switch (method_2()[i].method_0())
                    {
                        case eDownloadType.DownloadNInstall:
                            // The path argument order differs between the calls: method_3 takes
                            // method_4 then method_6, while method_2 below takes method_6 then
                            // method_4.
                            method_2()[i].Status = this.downloadFile.method_3(method_2()[i].method_2(), method_2()[i].method_4(), method_2()[i].method_6(), method_2()[i].method_14(), method_2()[i].method_8());
                            // For this case the stored path is built from method_4 and method_6,
                            // not returned by the call; for example "dir" and "a.zip" give
                            // "dir\a.zip".
                            method_2()[i].method_11(System.IO.Path.Combine(method_2()[i].method_4(), method_2()[i].method_6()));
                            break;
                        case eDownloadType.Download:
                            method_2()[i].Status = this.downloadFile.method_2(method_2()[i].method_2(), method_2()[i].method_6(), method_2()[i].method_4(), out downloadedPath);
                            method_2()[i].method_11(downloadedPath);
                            break;
                    }
                    i++;
                }
            }
            catch (Exception exception)
            {
                // An exception ends the loop, so the remaining items are not attempted;
                // ProcessComponents still closes the window.
                cGlobalSettings.cLogger_0.method_16("frmComponentProgress:: StartOperation: ", exception, true);
                return;
            }
        }

        /// <summary>
        /// BtnCancel_Click
        /// For cancel downloading
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // While a worker runs, setting the flag does not close the window. The worker loop
                // sees it before the next item, returns, and ProcessComponents then closes the window.
                cGlobalSettings.bool_13 = true;
                // Items that already downloaded keep their success status; every other item,
                // including ones not reached yet, is marked DownloadAborted.
                method_2()?.ForEach(p =>
                {
                    if (p.Status != cClientEnum.eDownloadStatus.DownloadSucessFull)
                        p.Status = cClientEnum.eDownloadStatus.DownloadAborted;
                });
                // Records the Cancel click whether or not a worker is running.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(),
                                         cTrackingParameters.eProductName.DownloadComponentWindow.ToString(),
                                         true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                // With a null or empty list no worker was started, so nothing else closes the window.
                if (method_2() == null || method_2().Count == 0)
                    Close();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("btnOK_Click:: ", ex, true);
            }
        }

        /// <summary>
        /// ProcessComponents method
        /// Downloads the required components and closes the
        /// progress window when done.
        /// </summary>
        private void ProcessComponents()
        {
            try
            {
                try
                {
                    // Exceptions are swallowed here so that the finally block is the single place
                    // the window closes.
                    StartOperation(method_0());
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Close must run on the UI thread, so the worker hands it to the Dispatcher.
                this.Dispatcher.Invoke(() => Close());
            }
        }

        #endregion
    }
}
