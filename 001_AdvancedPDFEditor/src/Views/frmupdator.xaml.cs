/*
 * Runs an update check in a small progress window. When the window loads, it queues StartUpdater
 * on a thread-pool thread, which asks a cUpdator for the update status and then either writes a
 * result text or starts the download. The updater's events, subscribed in the constructor, drive
 * the status label and the progress bar. Every UI write they cause goes through the Dispatcher,
 * since they may arrive off the UI thread. When the finished event fires, a message may be shown
 * through the MainWindow in App.object_0, and the window then closes itself. Cancel disables its
 * button and sets the updater's Stop flag.
 */
#region using

using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using AdvancedPDFEditor;
using AdvancedPDFEditor.CheckForUpdate;
using ccUpdate.AppClasses;
using AdvancedPDFEditor.Properties;
using TelveVio;

#endregion

namespace AdvancedPDFEditor.Views
{
    public partial class frmUpdator : Window
    {
        /// <summary>
        /// Created in the constructor and kept for the window's whole life; the Loaded handler
        /// relies on it already existing with its events wired.
        /// </summary>
        AdvancedPDFEditor.CheckForUpdate.cUpdator oUpdater = null;
        public frmUpdator()
        {
            InitializeComponent();
            LoadLanguage();
            oUpdater = new AdvancedPDFEditor.CheckForUpdate.cUpdator();
            // Handlers are attached before Loaded queues the check, so no event raised by the
            // check is missed. UpdateProgress and UpdateTotalProgress share one handler, so both
            // feed the same bar and label.
            oUpdater.UpdateInitalized += new AdvancedPDFEditor.CheckForUpdate.cUpdator.delUpdateInitalized(oUpdater_oShowUpdateInitializedEvent);
            oUpdater.UpdateFinished += new AdvancedPDFEditor.CheckForUpdate.cUpdator.delUpdateFinished(oUpdater_oShowUpdateFinishedEvent);
            oUpdater.UpdateProgress += new AdvancedPDFEditor.CheckForUpdate.cUpdator.delUpdateProgress(oUpdater_oUpdateProgress);
            oUpdater.UpdateTotalProgress += new AdvancedPDFEditor.CheckForUpdate.cUpdator.delUpdateTotalProgress(oUpdater_oUpdateProgress);
            oUpdater.UpdateTotalInitialized += new AdvancedPDFEditor.CheckForUpdate.cUpdator.delUpdateTotalInitialized(oUpdater_oTotalDownloadInitializedEvent);
        }

        private void LoadLanguage()
        {
            try
            {
                lbl_ProductName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
            }
            catch (Exception ex)
            {
            }
        }
        #region Updation Events

        /// <summary>
        /// Both parameters are ignored; the event only switches the status line to the checking
        /// text.
        /// </summary>
        private void oUpdater_oShowUpdateInitializedEvent(string strVersion, bool bMandatoryVersion)
        {
            try
            {
                DisplayStatus(cResourceManager.GetString("IDS_DB_CHECKING"));
            }
            catch (Exception err)
            {
                cGlobalSettings.cLogger_0.method_16("UpdateProgress \t oUpdater_oShowUpdateInitializedEvent:: ", err);
            }
        }

        public void DisplayStatus(string strMsg)
        {
            try
            {
                // Dispatcher.Invoke blocks the caller until the UI thread has set the text, so
                // this overload can be called from the pool thread.
                this.lblupdatetitle1.Dispatcher.Invoke(delegate
                {
                    lblupdatetitle1.Text = strMsg;
                });
            }
            catch (Exception err)
            {
                cGlobalSettings.cLogger_0.method_16("UpdateProgress \t DisplayStatus", err);
            }
        }

        /// <summary>
        /// Sets the bar's maximum to 100 on every call and casts the percentage to int, so a
        /// fractional value such as 42.7 becomes 42.
        /// </summary>
        public void DisplayStatus(cProgressArgs e)
        {
            try
            {
                this.progUpdate.Dispatcher.Invoke(delegate
                {
                    progUpdate.Maximum = 100;
                    progUpdate.Value = (int)e.Percentage;
                });
                this.lblupdatetitle1.Dispatcher.Invoke(delegate
                {
                    // Byte counts pass through FormatBytes, so the text shows kilobytes. For
                    // example, 2,097,152 of 10,485,760 bytes appears as 2048 and 10240.
                    lblupdatetitle1.Text = string.Format(cResourceManager.GetString("IDS_SE_UPDATE_DOWNLOAD_APP_PROG"),
                        FormatBytes((long)e.BytesReceived), FormatBytes((long)e.TotalBytesToReceive), e.Percentage);
                });
            }
            catch (Exception err)
            {
                cGlobalSettings.cLogger_0.method_16("UpdateProgress \t DisplayStatus", err);
            }
        }

        /// <summary>
        /// strMessage starts as the success text, so a null e or an unlisted status keeps that text
        /// and leaves isSuccess true.
        /// </summary>
        private void oUpdater_oShowUpdateFinishedEvent(cProgressArgs e, bool bIsExclusiveDownload, bool isDownloaded)
        {
            try
            {
                string strMessage = cResourceManager.GetString("IDS_SE_UPDATE_SUCESS");
                bool isSuccess = true;
                if (e != null)
                {
                    switch (e.Status)
                    {
                        case cClientEnum.eDownloadStatus.DownloadSucessFull:
                            strMessage = cResourceManager.GetString("IDS_SE_UPDATE_SUCESS");
                            isSuccess = false;
                            break;
                        case cClientEnum.eDownloadStatus.DownloadAborted:
                            strMessage = cResourceManager.GetString("IDS_SE_UPDATE_ABORTED");
                            break;
                        case cClientEnum.eDownloadStatus.DownloadError:
                            strMessage = cResourceManager.GetString("IDS_ERORR_UPDATE");
                            break;
                        case cClientEnum.eDownloadStatus.PartialDownload:
                            strMessage = cResourceManager.GetString("IDS_SE_UPDATE_PARTIAL");
                            break;
                        case cClientEnum.eDownloadStatus.InstallError:
                            strMessage = cResourceManager.GetString("IDS_SE_UPDATE_ERR_UNKNOWN");
                            break;
                        case cClientEnum.eDownloadStatus.DownloadFailed_LowDiskSpace:
                            strMessage = cResourceManager.GetString("IDS_SE_UPDATE_ERR_LOWDISK");
                            break;
                        case cClientEnum.eDownloadStatus.NoInternetConnection:
                            strMessage = cResourceManager.GetString("IDS_ERORR_UPDATE");
                            break;
                        default:
                            break;
                    }
                }
                // Only while isSuccess is still true is the message written to the status label
                // and passed to MainWindow.method_34 on the UI thread.
                if (isSuccess)
                {
                    DisplayStatus(strMessage);
                    this.Dispatcher.Invoke(delegate
                    {
                        ((MainWindow)App.object_0).method_34(strMessage, (Window)App.object_0, false);
                    });

                }
                // Close is marshalled to the UI thread and runs whatever the status, unless an
                // exception has already jumped to the catch.
                this.Dispatcher.Invoke(Close);
            }
            catch (Exception err)
            {
                cGlobalSettings.cLogger_0.method_16("UpdateProgress \t oUpdater_oShowUpdateFinishedEvent", err);
            }
        }

        private void oUpdater_oUpdateProgress(cProgressArgs e)
        {
            DisplayStatus(e);
        }

        /// <summary>
        /// Integer division by 1024 drops the remainder: 1,023 bytes gives 0 and 1,536 gives 1.
        /// </summary>
        public long FormatBytes(long bytes)
        {
            return bytes / 1024;
        }

        private void oUpdater_oTotalDownloadInitializedEvent(cProgressArgs oProgressArgs, bool bDownloaded)
        {
            DisplayStatus(oProgressArgs);
        }

        public void StartUpdater()
        {
            try
            {
                cClientEnum.eUpdateStatus eUpdateStatus;
                // This runs on the pool thread queued by the Loaded handler, so the call can block
                // without freezing the window, and each label write below is marshalled through
                // the Dispatcher.
                eUpdateStatus = oUpdater.CheckForUpdate();
                switch (eUpdateStatus)
                {
                    case cClientEnum.eUpdateStatus.UptoDate:
                        {
                            lblDetails.Dispatcher.Invoke(delegate { lblDetails.Text = cResourceManager.GetString("IDS_SE_UPTODATE"); });
                            break;
                        }
                    case cClientEnum.eUpdateStatus.ConnectionError:
                        {
                            lblDetails.Dispatcher.Invoke(delegate { lblDetails.Text = cResourceManager.GetString("IDS_SE_UPTODATE"); });
                            break;
                        }
                    case cClientEnum.eUpdateStatus.NewAppUpDateOpenBrowser:
                    case cClientEnum.eUpdateStatus.NewAppUpDateOpenBrowserMandatory:
                        {                        
                            lblDetails.Dispatcher.Invoke(delegate { lblDetails.Text = cResourceManager.GetString("IDS_SE_UPTODATE"); });
                            break;
                        }
                    case cClientEnum.eUpdateStatus.NewAppUpdateAvailable:
                    case cClientEnum.eUpdateStatus.NewAppUpdateAvailableMandatory:
                        {
                            // Only these two statuses start the download; its progress and
                            // completion come back through the events wired in the constructor.
                            oUpdater.StartDownloadUpdates();
                            break;
                        }
                    // None leaves every label unchanged.
                    case cClientEnum.eUpdateStatus.None:
                        break;
                }
            }
            catch (Exception err)
            {
                cGlobalSettings.cLogger_0.method_16("UpdateProgress \t StartUpdater", err);
            }
        }
        #endregion
        private void frmUpdateProgress_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                lblDetails.Text = cResourceManager.GetString("IDS_SE_UPDATE");
                lblupdatetitle1.Text = cResourceManager.GetString("IDS_SE_CHECKING_FORUPDATE");
                txtCancel.Text = cResourceManager.GetString("IDS_BTN_CANCEL");

                // The bar is reset to 0 of 100 before the background check is queued, so it starts
                // empty.
                progUpdate.Maximum = 100;
                progUpdate.Value = 0;

                // Queuing the check on the thread pool keeps Loaded from blocking the UI thread
                // while CheckForUpdate runs.
                ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateProgress));
            }
            catch (Exception err)
            {
                cGlobalSettings.cLogger_0.method_16("UpdateProgress \t frmUpdateProgress_Loaded", err);
            }
        }
        /// <summary>
        /// The state argument from QueueUserWorkItem is unused.
        /// </summary>
        private void UpdateProgress(object sender)
        {
            StartUpdater();
        }

        private void btncancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button is disabled before Stop is set, so a second click cannot reach this
                // handler.
                this.btncancel.Dispatcher.Invoke(new Action(Disabled_btn));
                oUpdater.Stop = true;
            }
            catch (Exception err)
            {
                cGlobalSettings.cLogger_0.method_16("UpdateProgress \t btnOK_Click", err);
            }

        }

        void Disabled_btn()
        {
            btncancel.IsEnabled = false;
        }
    }
}
