/*
 * Routes the main window's menu and keyboard commands to their actions and keeps the header, save
 * controls and thumbnail view in step with the current document and the licence state. Compress
 * and Optimize share one path: they refuse protected or blank documents, show a password dialog
 * when exactly one file is open, then call the same oMain.btnCompress_Click. The two differ only
 * in the value written to cGlobalSettings.workingPDFSource before that call. Print starts an STA
 * worker thread that runs PrintCommand, which sends every UI step back through the Dispatcher.
 * Most members reach the window through the cast App.object_0 and read the current tab through
 * cGlobalSettings.smethod_125, so both must be set before these handlers run.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.Nags;
using AdvancedPDFEditor.Properties;
using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using TelveVio;

namespace AdvancedPDFEditor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The checks run in a fixed order: protection and blank content first, then the
        /// single-file password dialog, and only then the shared hand-off to the compress click
        /// handler.
        /// </summary>
        private async void CmdExecuted_Compress(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                // The file count decides which checks apply. With 0 files both check blocks are
                // skipped and control goes straight to the hand-off. With 1 file both blocks run.
                // With 2 or more only the protection and blank checks run, and the password dialog
                // is skipped.
                int fileCount = cGlobalSettings.GetMainFileCount();
                if (fileCount > 0)
                {
                    // A document already flagged as protected is refused here, before any dialog
                    // is opened, and the user sees the protected-PDF message.
                    if (cGlobalSettings.smethod_125().isProtectedPDF)
                    {
                        ((MainWindow)App.object_0).ShowProtectedPDFMsg(Application.Current.MainWindow);
                        cGlobalSettings.cLogger_0.method_17("CmdExecuted_Compress() --> Protected PDF cannot be performed on compress action");
                        return;
                    }

                    // A page count of 0 leaves nothing to compress, so the blank-content notice is
                    // shown and the command ends.
                    if (cGlobalSettings.smethod_125().PageCount == 0)
                    {
                        ShowBlankContent();
                        cGlobalSettings.cLogger_0.method_17("CmdExecuted_Compress() --> Blank PDF cannot be performed on compress action");
                        return;
                    }
                }
                if (fileCount == 1)
                {
                    // The dialog gets the current tab's protection flag and full path. After this
                    // modal call returns, the handler reads the shared
                    // cGlobalSettings.eProtectionType and stops if it equals Password; the dialog
                    // itself returns nothing that is checked.
                    PasswordProtectMessageWindow passwordWin = new PasswordProtectMessageWindow((MainWindow)App.object_0, cGlobalSettings.smethod_125().isProtectedPDF, cGlobalSettings.smethod_125().PdfFullPath);
                    passwordWin.ShowDialog();
                    if (cGlobalSettings.eProtectionType == eProtectionType.Password)
                    {
                        cGlobalSettings.cLogger_0.method_17("CmdExecuted_Compress() --> Password protected PDF cannot be performed on compress action");
                        return;
                    }
                }
                // The source type must be written before the click handler runs. Compress and
                // Optimize both call oMain.btnCompress_Click, and this value is the only thing
                // that tells them apart.
                cGlobalSettings.workingPDFSource = eSourceType.Compress;
                StopAudio();
                oMain.btnCompress_Click(null, null);
            }
            catch (Exception ex)
            {
                // Any exception from the checks, the dialog or the hand-off is logged here and not
                // rethrown, so the user gets no error message.
                cGlobalSettings.cLogger_0.method_16("MainWindow:: CmdExecuted_Compress(): ", ex);
            }
        }

        /// <summary>
        /// Follows CmdExecuted_Compress step for step. The only difference in behaviour is that
        /// eSourceType.Optimize is stored before the shared hand-off.
        /// </summary>
        internal async void CmdExecuted_Optimize(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                // The count rules are the same as for Compress: 0 skips the checks, 1 adds the
                // password dialog, and more than 1 leaves the dialog out.
                int fileCount = cGlobalSettings.GetMainFileCount();
                if (fileCount > 0)
                {
                    if (cGlobalSettings.smethod_125().isProtectedPDF)
                    {
                        ((MainWindow)App.object_0).ShowProtectedPDFMsg(Application.Current.MainWindow);
                        cGlobalSettings.cLogger_0.method_17("CmdExecuted_Optimize() --> Protected PDF cannot be performed on Optimize action");
                        return;
                    }
                    if (cGlobalSettings.smethod_125().PageCount == 0)
                    {
                        ShowBlankContent();
                        cGlobalSettings.cLogger_0.method_17("CmdExecuted_Compress() --> Blank PDF cannot be performed on compress action");
                        return;
                    }
                }
                if (fileCount == 1)
                {
                    PasswordProtectMessageWindow passwordWin = new PasswordProtectMessageWindow((MainWindow)App.object_0, cGlobalSettings.smethod_125().isProtectedPDF, cGlobalSettings.smethod_125().PdfFullPath);
                    passwordWin.ShowDialog();
                    if (cGlobalSettings.eProtectionType == eProtectionType.Password)
                    {
                        cGlobalSettings.cLogger_0.method_17("CmdExecuted_Optimize() --> Password protected PDF cannot be performed on Optimize action");
                        return;
                    }
                }
                // Optimize is chosen here; the call below is the same one Compress makes.
                cGlobalSettings.workingPDFSource = eSourceType.Optimize;
                StopAudio();
                oMain.btnCompress_Click(null, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: CmdExecuted_Optimize(): ", ex);
            }
        }

        /// <summary>
        /// Moves printing off the UI thread. The handler returns at once, and PrintCommand runs on
        /// a new thread that sends its UI work back through the Dispatcher.
        /// </summary>
        private void CmdExecuted_Print(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        { 
            try
            {
                Thread workerThread = new Thread(() =>
                {

                    ((MainWindow)App.object_0).PrintCommand();

                });
                // WPF objects need an STA thread, and the apartment must be set before Start
                // because it cannot change once the thread is running.
                workerThread.ApartmentState = ApartmentState.STA;
                workerThread.Start();               
            }
            catch (Exception ex)
            {
                // Only a failure to create or start the thread is caught here. Exceptions inside
                // PrintCommand are caught and logged by its own handler.
                cGlobalSettings.cLogger_0.method_16("ucMain::CmdExecuted_Print:", ex);
            }
        }
       
        /// <summary>
        /// Runs on the worker thread started by CmdExecuted_Print. Each step that touches window
        /// elements goes through Dispatcher.Invoke, which blocks this thread until the UI thread
        /// has run the delegate.
        /// </summary>
        public void PrintCommand()
        {
            try
            {
                // StopActions(true, 1) runs on the UI thread, and its result decides whether
                // printing goes on. A true result ends the method with nothing shown or logged;
                // false moves on to the document checks.
                bool stopActions = this.Dispatcher.Invoke(() =>
                {
                    return StopActions(true, 1);
                });
                if (!stopActions)
                {
                    // These are the same protection and blank-page checks the compress commands
                    // use. Here the message boxes are sent to the UI thread before the method
                    // returns.
                    if (cGlobalSettings.smethod_125().isProtectedPDF)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            ((MainWindow)App.object_0).ShowProtectedPDFMsg(Application.Current.MainWindow);
                        });
                        cGlobalSettings.cLogger_0.method_17("PrintCommand() --> Protected PDF cannot be performed Print action");
                        return;
                    }
                    if (cGlobalSettings.smethod_125().PageCount == 0)
                    {
                        this.Dispatcher.Invoke(new Action(ShowBlankContent));
                        cGlobalSettings.cLogger_0.method_17("PrintCommand() --> Blank PDF cannot be performed Print action");
                        return;
                    }
                    // MutexCreationMethod gates the preview. When it returns false, no preview
                    // opens and nothing is logged.
                    if (cGlobalSettings.MutexCreationMethod())
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            // Any earlier preview reference is dropped before a new
                            // frmPrintPreview is built, so the field holds the latest preview
                            // only. That preview is then passed to Show_Progress with the main
                            // window as owner.
                            if (((MainWindow)App.object_0).frmPrintPreview_0 != null)
                                ((MainWindow)App.object_0).frmPrintPreview_0 = null;

                            ((MainWindow)App.object_0).frmPrintPreview_0 = new AdvancedPDFEditor.Views.frmPrintPreview();
                            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmPrintPreview_0, (Window)App.object_0, true);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors in the checks or in the preview setup end up here and are logged.
                cGlobalSettings.cLogger_0.method_16("ucMain:: PrintCommand():", ex);
            }
        }

        /// <summary>
        /// The close command reuses the header's close-button handler, so both ways of closing run
        /// the same logic.
        /// </summary>
        private void CmdExecuted_Close(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            this.oHeader.Btn_close_Click(null, null);
        }

        private void CmdExecuted_WordToPDF_AcrobatOnline_ConversionAPIKEY(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {

        }

        private void CmdExecuted_WordToPDF_CloudMonster_ConversionAPIKEY(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {

        }

        private void CmdExecuted_ExcelToPDF_AcrobatOnline_ConversionAPIKEY(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {

        }

        private void CmdExecuted_ExcelToPDF_CloudMonster_ConversionAPIKEY(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {

        }

        private void CmdExecuted_PowerPointToPDF_AcrobatOnline_ConversionAPIKEY(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {

        }

        private void CmdExecuted_PowerPointToPDF_CloudMonster_ConversionAPIKEY(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {

        }

        private void CmdExecuted_ImageToPDF_AcrobatOnline_ConversionAPIKEY(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {

        }

        private void CmdExecuted_ImageToPDF_CloudMonster_ConversionAPIKEY(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the header's licence display. The remaining-days label is refreshed first. Both
        /// upgrade controls are then hidden, and one of them is shown again depending on the
        /// product status.
        /// </summary>
        public void UpdateHeaderUIData()
        {
            try
            {
                UpdateRemainingDays();
                btn_upgradertofullver.Visibility = System.Windows.Visibility.Collapsed;
                stkUpgradeStandard.Visibility = System.Windows.Visibility.Collapsed;

                // Trial, TrialExpired and Expired show the general upgrade button. Registered may
                // show the standard-plan upgrade panel instead. Any other status leaves both
                // controls hidden.
                switch (((MainWindow)App.object_0).GetProductStatus())
                {
                    case cClientEnum.enProductStatus.Trial:
                    case cClientEnum.enProductStatus.TrialExpired:
                        btn_upgradertofullver.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case cClientEnum.enProductStatus.Registered:
                        // The panel appears only when all four tests pass: en-US culture,
                        // cRegDetails.smethod_1 true, a Standard subscription, and
                        // AppFunctions.smethod_46 true. A Standard subscriber running under de-DE,
                        // for example, sees neither control.
                        if (CultureInfo.CurrentCulture.Name == "en-US" && cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.GetSubscriptionType() == eSubscriptionType.Standard && AppFunctions.smethod_46())
                        { stkUpgradeStandard.Visibility = System.Windows.Visibility.Visible; }
                        break;
                    case cClientEnum.enProductStatus.Expired:
                        btn_upgradertofullver.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: UpdateHeaderUIData: ", ex);
            }
        }
        
        /// <summary>
        /// Picks the label text from two flags. When the trial has not expired and smethod_1 is
        /// false, it shows the free-days text with GetNtdr filled in. When it has expired and
        /// smethod_1 is false, it shows the trial-expired text. When smethod_1 is true, the label
        /// is cleared.
        /// </summary>
        private void UpdateRemainingDays()
        {
            try
            {
                if (!cGlobalSettings.cRegDetails.UpdateExpired() &&
                    !cGlobalSettings.cRegDetails.smethod_1())
                {
                    // string.Format fills the resource text's placeholder with the value returned
                    // by GetNtdr.
                    lblRemainingDays.Text = string.Format(cResourceManager.GetString("IDS_YOURFREEEXPIREHEADER"), cGlobalSettings.GetNtdr());
                }
                else if (cGlobalSettings.cRegDetails.UpdateExpired() && !cGlobalSettings.cRegDetails.smethod_1())
                {
                    lblRemainingDays.Text = cResourceManager.GetString("IDS_KEY_TRIAL_EXPIRED");
                }
                else
                {
                    lblRemainingDays.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // A failure while reading the licence flags or the resources leaves the label
                // unchanged and is logged.
                cGlobalSettings.cLogger_0.method_16("ucHeader.cs::BindHeaderRemainExpireText()", ex);
            }
        }

        private void Img_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking the header image opens the About window, owned by the application's main
            // window.
            Show_AboutUs(Application.Current.MainWindow);
        }

        /// <summary>
        /// Works in three steps, in order. It calls method_56 with the nag name and action type,
        /// opens the activation window, and then calls cTracking_0.method_0 with the button and
        /// product names.
        /// </summary>
        private void btn_upgradertofullver_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.Homepagetopright.ToString(), cTrackingParameters.eNagActionType.UpgradeNow.ToString());
            Show_Activation(Application.Current.MainWindow);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UpgradeNowBtn.ToString(), cTrackingParameters.eProductName.DashboardWindow.ToString());
        }

        #region UpdateActionPanelButtons
        /// <summary>
        /// Passing false, the default, enables Save As, Duplicate, Convert To, Print, Document
        /// Properties and the other save options. Passing true disables all of these along with
        /// Save and Revert to Save.
        /// </summary>
        internal void UpdateSaveSaveAsOtherOptions(bool isEnabled = false)
        {
            if (!isEnabled)
            {
                ((MainWindow)App.object_0).menuSaveAs.IsEnabled = true;
                ((MainWindow)App.object_0).menuDupPdf.IsEnabled = true;
                ((MainWindow)App.object_0).menuConvertTo.IsEnabled = true;
                ((MainWindow)App.object_0).menuPrint.IsEnabled = true;
                ((MainWindow)App.object_0).menuDocProp.IsEnabled = true;
                ((MainWindow)App.object_0).menuSaveAsOther.IsEnabled = true;

                // In the enabling branch Save is not forced on. UpdateSavePanel decides it from
                // the current tab, and Revert to Save follows the tab's IsSaveOptionEnabled flag.
                UpdateSavePanel();
                TabItemModel processingTabItemModel = cGlobalSettings.smethod_125();

                if (!processingTabItemModel.IsSaveOptionEnabled)
                    ((MainWindow)App.object_0).menuRevertToSave.IsEnabled = false;
                else
                    ((MainWindow)App.object_0).menuRevertToSave.IsEnabled = true;
            }
            else
            {
                ((MainWindow)App.object_0).menuSave.IsEnabled = false;
                ((MainWindow)App.object_0).menuRevertToSave.IsEnabled = false;
                ((MainWindow)App.object_0).menuSaveAs.IsEnabled = false;
                ((MainWindow)App.object_0).menuDupPdf.IsEnabled = false;
                ((MainWindow)App.object_0).menuConvertTo.IsEnabled = false;
                ((MainWindow)App.object_0).menuPrint.IsEnabled = false;
                ((MainWindow)App.object_0).menuDocProp.IsEnabled = false;
                ((MainWindow)App.object_0).menuSaveAsOther.IsEnabled = false;
            }
        }

        /// <summary>
        /// Save is enabled only when the current tab reports IsSaveOptionEnabled and the Home
        /// button is not visible. Otherwise the header button and the Save menu item are both
        /// disabled. The button's Tag image and cursor (Hand or Arrow) change along with its state,
        /// so its look always matches whether it can be used.
        /// </summary>
        internal void UpdateSavePanel()
        {
            TabItemModel processingTabItemModel = cGlobalSettings.smethod_125();
            if (processingTabItemModel.IsSaveOptionEnabled
                && ((MainWindow)App.object_0).btnHome.Visibility != System.Windows.Visibility.Visible)
            {
                ((MainWindow)App.object_0).oHeader.btnSave.IsEnabled = true;
                // TryFindResource returns null for a missing key, and casting null to ImageSource
                // leaves Tag null without throwing.
                object canSaveImageDrawing = Application.Current.MainWindow.TryFindResource("save_enableDrawingImage");
                if (((MainWindow)App.object_0).oHeader.btnSave != null)
                    ((MainWindow)App.object_0).oHeader.btnSave.Tag = (ImageSource)canSaveImageDrawing;

                ((MainWindow)App.object_0).oHeader.btnSave.Cursor = System.Windows.Input.Cursors.Hand;
                ((MainWindow)App.object_0).menuSave.IsEnabled = true;
            }
            else
            {
                ((MainWindow)App.object_0).oHeader.btnSave.IsEnabled = false;
                // The disabled image uses the same lookup, so a missing resource again leaves Tag
                // null.
                object disableSaveImageDrawing = Application.Current.MainWindow.TryFindResource("save_disableDrawingImage");
                if (((MainWindow)App.object_0).oHeader.btnSave != null)
                    ((MainWindow)App.object_0).oHeader.btnSave.Tag = (ImageSource)disableSaveImageDrawing;
                ((MainWindow)App.object_0).oHeader.btnSave.Cursor = System.Windows.Input.Cursors.Arrow;
                ((MainWindow)App.object_0).menuSave.IsEnabled = false;
            }
        }

        /// <summary>
        /// Changes the thumbnail size. It stores the chosen eThumbView on the view, sets int_3 and
        /// int_4 to 200, 300 or 500 for Small, Medium and large, and refits the pages. It then
        /// swaps the three button images so that only the chosen size shows its selected image.
        /// </summary>
        public void UpdateViezOptionPanel(eThumbView eView)
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView thumbView = cGlobalSettings.smethod_126();
            // Any value other than the three cases passes through the switch with nothing changed.
            switch ((int)eView)
            {
                case (int)eThumbView.Small:
                    {
                        thumbView.eThumbView_0 = eThumbView.Small;
                        object smallImageDrawing = System.Windows.Application.Current.MainWindow.TryFindResource("small_viewSelDrawingImage");
                        object mediumImageDrawing = System.Windows.Application.Current.MainWindow.TryFindResource("medium_viewDrawingImage");
                        object largeImageDrawing = System.Windows.Application.Current.MainWindow.TryFindResource("large_viewDrawingImage");
                        // Small uses 200 for both int_3 and int_4. Both are set before
                        // ChangeThumbView runs, as in the other two cases.
                        thumbView.int_3 = 200;
                        thumbView.int_4 = 200;

                        ChangeThumbView(thumbView);

                        ((MainWindow)App.object_0).ucAction_Pages_0.btnSmallView.Tag = (ImageSource)smallImageDrawing;
                        ((MainWindow)App.object_0).ucAction_Pages_0.btnMediumView.Tag = (ImageSource)mediumImageDrawing;
                        ((MainWindow)App.object_0).ucAction_Pages_0.btnLargeView.Tag = (ImageSource)largeImageDrawing;
                    }
                    break;
                case (int)eThumbView.Medium:
                    {
                        thumbView.eThumbView_0 = eThumbView.Medium;
                        object smallImageDrawing = System.Windows.Application.Current.MainWindow.TryFindResource("small_viewDrawingImage");
                        object mediumImageDrawing = System.Windows.Application.Current.MainWindow.TryFindResource("medium_viewSelDrawingImage");
                        object largeImageDrawing = System.Windows.Application.Current.MainWindow.TryFindResource("large_viewDrawingImage");
                        // Medium uses 300 for both values, set before the refit.
                        thumbView.int_3 = 300;
                        thumbView.int_4 = 300;
                        ChangeThumbView(thumbView);
                        ((MainWindow)App.object_0).ucAction_Pages_0.btnSmallView.Tag = (ImageSource)smallImageDrawing;
                        ((MainWindow)App.object_0).ucAction_Pages_0.btnMediumView.Tag = (ImageSource)mediumImageDrawing;
                        ((MainWindow)App.object_0).ucAction_Pages_0.btnLargeView.Tag = (ImageSource)largeImageDrawing;
                    }
                    break;
                case (int)eThumbView.large:
                    {
                        thumbView.eThumbView_0 = eThumbView.large;
                        object smallImageDrawing = System.Windows.Application.Current.MainWindow.TryFindResource("small_viewDrawingImage");
                        object mediumImageDrawing = System.Windows.Application.Current.MainWindow.TryFindResource("medium_viewDrawingImage");
                        object largeImageDrawing = System.Windows.Application.Current.MainWindow.TryFindResource("large_viewSelDrawingImage");
                        // Large uses 500 for both values, set before the refit.
                        thumbView.int_3 = 500;
                        thumbView.int_4 = 500;
                        ChangeThumbView(thumbView);
                        ((MainWindow)App.object_0).ucAction_Pages_0.btnSmallView.Tag = (ImageSource)smallImageDrawing;
                        ((MainWindow)App.object_0).ucAction_Pages_0.btnMediumView.Tag = (ImageSource)mediumImageDrawing;
                        ((MainWindow)App.object_0).ucAction_Pages_0.btnLargeView.Tag = (ImageSource)largeImageDrawing;

                    }
                    break;
            }
        }

        /// <summary>
        /// Returns without doing anything when the view model or its pdfPages list is null.
        /// Otherwise FitThumbnailWidth is called through Enumerable.All, which walks the pages in
        /// order for as long as each call returns true.
        /// </summary>
        void ChangeThumbView(ucSingleThumbNailView ucSingleThumbNailView)
        {
            if (ucSingleThumbNailView.singleThumbNailViewModel_0 != null &&
                ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages != null)
                ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages.All(
                    p => ucSingleThumbNailView.FitThumbnailWidth(p));
        }

        /// <summary>
        /// A null window falls back to the main window as owner. The shared eBatchProcess_0 setting
        /// is set to Protect before the form is created and shown.
        /// </summary>
        internal void ShowBatchProtectForm(System.Windows.Window window)
        {
            try
            {
                if (window == null)
                    window = (Window)App.object_0;

                cGlobalSettings.eBatchProcess_0 = eBatchProcess.Protect;
                frmBatchProtect frmBatchProtect = new frmBatchProtect();
                frmBatchProtect.Owner = window;
                Show_Progress(frmBatchProtect, window, true);
                // ShowSecurityInfo is called after Show_Progress returns, with the same form
                // instance.
                ShowSecurityInfo(frmBatchProtect);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmMain:: ShowBatchProtectForm: ", ex);
            }
        }

        /// <summary>
        /// Mirrors ShowBatchProtectForm. It falls back to the main window as owner, but sets
        /// eBatchProcess_0 to Unprotect and uses frmBatchUnprotect.
        /// </summary>
        internal void ShowBatchUnprotectForm(System.Windows.Window window)
        {
            try
            {
                if (window == null)
                    window = (Window)App.object_0;
                cGlobalSettings.eBatchProcess_0 = eBatchProcess.Unprotect;
                frmBatchUnprotect frmBatchUnprotect = new frmBatchUnprotect();
                frmBatchUnprotect.Owner = window;
                Show_Progress(frmBatchUnprotect, window, true);
                ShowSecurityInfo(frmBatchUnprotect);

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmMain:: ShowBatchProtectForm: ", ex);
            }
        }

        /// <summary>
        /// The batch compress form opens only when CheckAndShowNagWindow returns false. The form is
        /// stored in frmBatchCompress_0, marked with bHomePageDefault, and shown with a null owner.
        /// </summary>
        internal void ShowBatchCompressForm()
        {
            try
            {
                if (!CheckAndShowNagWindow())
                {
                    ((MainWindow)App.object_0).frmBatchCompress_0 = new AdvancedPDFEditor.Views.frmBatchCompress();
                    ((MainWindow)App.object_0).frmBatchCompress_0.bHomePageDefault = true;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchCompress_0, null, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmMain:: ShowBatchCompressForm: ", ex);
            }
        }

        /// <summary>
        /// Has three gates in order: CheckAndShowNagWindow must return false, the Version from
        /// smethod_21 must have a major number of 10 or more, and method_55 must return true.
        /// </summary>
        internal void ShowBatchOCRForm()
        {
            try
            {
                if (!CheckAndShowNagWindow())
                {
                    // The major-number test sends, for example, 6.3 to the IDS_PERFORM_OCR_OSERR
                    // message, while 10.0 moves on to method_55.
                    Version ibVersion = cGlobalSettings.smethod_21();
                    if (ibVersion.Major >= 10)
                    {
                        // When method_55 returns false, no form opens and this method shows no
                        // message.
                        if (method_55())
                        {
                            // ComPdfKit.Init_Setting runs and isSwitch is cleared before the OCR
                            // form is created, stored in frmBatchOCR_0 and shown.
                            ComPdfKit.Init_Setting();
                            cGlobalSettings.isSwitch = false;
                            ((MainWindow)App.object_0).frmBatchOCR_0 = new AdvancedPDFEditor.Views.frmBatchOCR();
                            ((MainWindow)App.object_0).frmBatchOCR_0.bHomePageDefault = true;
                            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchOCR_0, null, true);
                        }
                    }
                    else
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_PERFORM_OCR_OSERR"), Application.Current.MainWindow);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmMain:: ShowBatchOCRForm: ", ex);
            }
        }

        /// <summary>
        /// Calls OnBeforeBatchSummary first. It then fills the summary window from batchSummaryData
        /// and shows it modally over the given owner, kept out of the taskbar, so this call blocks
        /// until the window closes.
        /// </summary>
        public void ShowBatchProcessSummary(Window window, BatchSummaryData batchSummaryData)
        {
            try
            {
                OnBeforeBatchSummary();
                AdvancedPDFEditor.Nags.frmBatchConvertSummary frmBatchConvertSummary = new AdvancedPDFEditor.Nags.frmBatchConvertSummary();
                frmBatchConvertSummary.UpdateData(batchSummaryData);
                frmBatchConvertSummary.Owner = window;
                frmBatchConvertSummary.ShowInTaskbar = false;
                frmBatchConvertSummary.ShowDialog();
                
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmMain:: ShowBatchProcessSummary: ", ex);
            }
        }
        #endregion UpdateActionPanelButtons

        /// <summary>
        /// Can be called from a background thread: Dispatcher.Invoke runs the header refresh on the
        /// UI thread and blocks the caller until it finishes.
        /// </summary>
        public void Task_Completed()
        {
            this.Dispatcher.Invoke(new Action(() => { ((MainWindow)App.object_0).UpdateHeaderUIData(); }));
        }

        public void LiceTask()
        {
            // Hides the upgrade button on the UI thread. A later UpdateHeaderUIData call may show
            // it again, depending on the product status.
            this.Dispatcher.Invoke(new Action(() => { ((MainWindow)App.object_0).btn_upgradertofullver.Visibility = System.Windows.Visibility.Collapsed; }));
        }

        /// <summary>
        /// Sets isRestarted first. It then looks up the process with pID to get its name and gives
        /// it up to 1000 ms to exit. The first attempt starts a process by that name and kills the
        /// current one. If that throws, the running executable's path is started instead,
        /// App.RestartResetValues is called and bool_0 is set on the window.
        /// </summary>
        public void RestartApp(int pID)
        {
            cGlobalSettings.cLogger_0.method_17("Restart", false);
            string applicationName = "";

            Process process = null;

            cGlobalSettings.isRestarted = true;
            try
            {
                // GetProcessById throws ArgumentException when no process has that id. The name
                // then stays empty and the wait is skipped.
                process = Process.GetProcessById(pID);
                applicationName = process.ProcessName;
                // WaitForExit(1000) returns after at most one second, whether or not the process
                // has exited.
                process.WaitForExit(1000);
            }
            catch (ArgumentException ex)
            {
                cGlobalSettings.cLogger_0.method_16("RestartApp ::", ex);
            }

            cGlobalSettings.cLogger_0.method_17("Application name: " + applicationName, false);

            try
            {
                // With an empty name Process.Start throws, and control passes to the fallback
                // below.
                Process.Start(applicationName);
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception)
            {
                Process.Start(System.Windows.Forms.Application.ExecutablePath);
                App.RestartResetValues();
                ((MainWindow)App.object_0).bool_0 = true;
            }
        }

        /// <summary>
        /// Looks for the certificate by thumbprint in the CurrentUser store given by storeName and
        /// returns true on the first match. It returns false when nothing matches or the store
        /// cannot be opened or read.
        /// </summary>
        internal bool IsCheckforTrustedCert(X509Certificate2 x509Cert, StoreName storeName)
        {
            bool isCertTrusted = false;
            X509Store store = null;
            try
            {
                store = new X509Store(storeName, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                foreach (X509Certificate2 certificate in store.Certificates)
                {
                    // Only the thumbprint strings are compared; no other certificate field is
                    // checked.
                    if (certificate.Thumbprint.Equals(x509Cert.Thumbprint))
                    {
                        isCertTrusted = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignProperties:: IsCheckforTrustedCert: ", ex);
                isCertTrusted = false;
            }
            finally
            {
                store.Close();
            }
            return isCertTrusted;
        }
        
        /// <summary>
        /// Brings the main workspace in front of the home view by giving oMain a higher ZIndex than
        /// oHome (101 against 100). It shows the header panel, hides Home and the bottom grid, and
        /// shows the drop image. Finally it records the selection and replaces the child panel.
        /// </summary>
        private void SetSelectionTypeAndAdd(eMainAction selection = eMainAction.Views, System.Windows.UIElement childrenToAdd = null)
        {
            
            Panel.SetZIndex(((MainWindow)App.object_0).oMain, 101);
            Panel.SetZIndex(((MainWindow)App.object_0).oHome, 100);
            ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = System.Windows.Visibility.Visible;
            ((MainWindow)App.object_0).btnHome.Visibility = System.Windows.Visibility.Collapsed;
            ((MainWindow)App.object_0).oMain.grdBottom.Visibility = System.Windows.Visibility.Collapsed;
            ((MainWindow)App.object_0).oMain.grdDropImage.Visibility = System.Windows.Visibility.Visible;
            // The enum value is stored as its int in SelectionType.
            SelectionType = (int)selection;
            ((MainWindow)App.object_0).oMain.stkChildrens.Children.Clear();
            if (childrenToAdd == null)
                ((MainWindow)App.object_0).oMain.stkChildrens.Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
            else
                ((MainWindow)App.object_0).oMain.stkChildrens.Children.Add(childrenToAdd);
            
        }
        
        /// <summary>
        /// Both culture branches hide Split, Extract, Remove and Rotate. After that, per-culture
        /// sizes are applied. de-DE and es-ES shrink the remaining-days label to 11 and pad it.
        /// nl-NL and ru-RU set the tab buttons to 13 and 11. Several cultures set the Convert To
        /// and Open Recent menus to 14.
        /// </summary>
        private void SettingUpgradeNow()
        {
            if (CultureInfo.CurrentCulture.Name == "en-US")
            {
                btnSplit.Visibility = System.Windows.Visibility.Collapsed;
                btnExtract.Visibility = System.Windows.Visibility.Collapsed;
                btnRemove.Visibility = System.Windows.Visibility.Collapsed;
                btnRotate.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnSplit.Visibility = System.Windows.Visibility.Collapsed;
                btnExtract.Visibility = System.Windows.Visibility.Collapsed;
                btnRemove.Visibility = System.Windows.Visibility.Collapsed;
                btnRotate.Visibility = System.Windows.Visibility.Collapsed;
            }

            if (CultureInfo.CurrentCulture.Name == "de-DE")
            {
                lblRemainingDays.FontSize = 11;
                // The tooltip gets the label's current text as a string, so it shows whatever text
                // was set before this call.
                lblRemainingDays.ToolTip = lblRemainingDays.Text;
                lblRemainingDays.Padding = new Thickness(5, 0, 5, 0);
                menuConvertTo.FontSize = 14;
                menuOpenRecent.FontSize = 14;
            }
            else if (CultureInfo.CurrentCulture.Name == "ja-JP")
            {
                menuConvertTo.FontSize = 14;
                menuOpenRecent.FontSize = 14;
            }
            else if (CultureInfo.CurrentCulture.Name == "es-ES")
            {
                lblRemainingDays.FontSize = 11;
                lblRemainingDays.ToolTip = lblRemainingDays.Text;
                lblRemainingDays.Padding = new Thickness(5, 0, 5, 0);
                menuConvertTo.FontSize = 14;
                menuOpenRecent.FontSize = 14;
            }
            else if (CultureInfo.CurrentCulture.Name == "fr-FR")
            {
                // fr-FR swaps in the btn_upgradeNowStyl_ML style. FindResource throws for a
                // missing key, whereas the TryFindResource calls elsewhere in this class return
                // null.
                btn_upgradertofullver.Style = FindResource("btn_upgradeNowStyl_ML") as System.Windows.Style;
                lblRemainingDays.Padding = new Thickness(10, 0, 0, 0);
            }
            else if (CultureInfo.CurrentCulture.Name == "fi-FI")
            {
                lblRemainingDays.Padding = new Thickness(10, 0, 0, 0);
            }
            else if (CultureInfo.CurrentCulture.Name == "nl-NL")
            {
                btnFile.FontSize = 13;
                btnHome.FontSize = 13;
                btnAnnotate.FontSize = 13;
                btnEdit.FontSize = 13;
                btnViews.FontSize = 13;
                btnPages.FontSize = 13;
                btnCreate.FontSize = 13;
                btnConvert.FontSize = 13;
                btnMerge.FontSize = 13;
                btnSecurity.FontSize = 13;
                btnSplit.FontSize = 13;
                btnExtract.FontSize = 13;
                btnRemove.FontSize = 13;
                btnRotate.FontSize = 13;
                btnTools.FontSize = 13;
                menuConvertTo.FontSize = 14;
                menuOpenRecent.FontSize = 14;
            }
            else if (CultureInfo.CurrentCulture.Name == "ru-RU")
            {
                // ru-RU uses the smallest tab font, 11, and adds the same left padding on the
                // label as fr-FR and fi-FI.
                btnFile.FontSize = 11;
                btnHome.FontSize = 11;
                btnAnnotate.FontSize = 11;
                btnEdit.FontSize = 11;
                btnViews.FontSize = 11;
                btnPages.FontSize = 11;
                btnCreate.FontSize = 11;
                btnConvert.FontSize = 11;
                btnMerge.FontSize = 11;
                btnSecurity.FontSize = 11;
                btnSplit.FontSize = 11;
                btnExtract.FontSize = 11;
                btnRemove.FontSize = 11;
                btnRotate.FontSize = 11;
                btnTools.FontSize = 11;
                menuConvertTo.FontSize = 14;
                menuOpenRecent.FontSize = 14;
                lblRemainingDays.Padding = new Thickness(10, 0, 0, 0);
            }
        }
    }
}
