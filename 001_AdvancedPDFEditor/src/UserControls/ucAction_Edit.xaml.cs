/*
 * Hosts the PDF edit-action panel. On construction and on each Loaded it creates a cActionEdit,
 * stores it on the main window (App.object_0 cast to MainWindow) and binds it as the DataContext.
 * Loaded also localizes captions, applies a language-specific button style and enables or disables
 * the action controls from flags on the view returned by cGlobalSettings.smethod_126. Tagged
 * buttons forward their eActionEdit value to cActionEdit.method_1. The watermark, page-number and
 * Bates items open a dialog through Show_Progress with the document's page count, or call the main
 * view's browse handler when no view is present. Handlers log exceptions through
 * cLogger_0.method_16 rather than letting them escape.
 */
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;
namespace AdvancedPDFEditor.UserControls
{
    using AdvancedPDFEditor.ControlMethods;
    using AdvancedPDFEditor.Views;
    using Syncfusion.Pdf.Parsing;
    using Syncfusion.Windows.PdfViewer;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class ucAction_Edit : UserControl
    {
        #region Enum
        /// <summary>
        /// Holds the action read from the Tag of the last control handled by BtnAction_Click; until
        /// then it has the enum's default value.
        /// </summary>
        public eActionEdit eActionEdit_0;
        #endregion

        /// <summary>
        /// Assigned in OnLoaded with Window.GetWindow, once the control has been placed inside a
        /// window.
        /// </summary>
        private Window parentWindow = null;

        #region Constructor
        public ucAction_Edit()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because it sets the DataContext and may collapse
            // cbBatesNumber, which exists only once the XAML is loaded.
            this.InitializeActionContext();
        }
        #endregion

        #region Methods
        private void InitializeActionContext()
        {
            // Skipped when App.object_0 is null, so the cast to MainWindow happens only when a
            // main window reference exists.
            if (App.object_0 != null)
            {
                ((MainWindow)App.object_0).cActionEdit_0 = new ControlMethods.cActionEdit();
                // The same instance is kept on MainWindow and bound here, so BtnAction_Click,
                // which calls through MainWindow, reaches the object the view is bound to.
                this.DataContext = ((MainWindow)App.object_0).cActionEdit_0;
                this.ApplyBatesNumberAccess();
            }
        }
        private void ApplyBatesNumberAccess()
        {
            // Any exception from the checks is swallowed without logging, which leaves
            // cbBatesNumber visible.
            try
            {
                // The checkbox is hidden only when IsProductLowVersion returns true for the Bates
                // feature and smethod_107 returns false; in every other case it stays visible.
                if (!FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Edit_Insert_BatesNumber) || cGlobalSettings.smethod_107())
                    return;
                this.cbBatesNumber.Visibility = Visibility.Collapsed;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Every caption and tooltip is looked up by resource key; OnLoaded calls this method on
        /// each load, so the text follows the current resource language.
        /// </summary>
        private void ApplyLocalizedText()
        {
            btnFreeText.Content = cResourceManager.GetString("IDS_EDIT_ADDTEXT");
            btnFreeText.ToolTip = cResourceManager.GetString("IDS_EDIT_ADDTEXT_TIP");

            btnEdit.Content = cResourceManager.GetString("IDS_EDIT_EDITCONTENT");

            btnFreeTextcallout.Content = cResourceManager.GetString("IDS_EDIT_CALLOUT");
            btnFreeTextcallout.ToolTip = cResourceManager.GetString("IDS_EDIT_CALLOUT_TIP");

            btnImage.Content = cResourceManager.GetString("IDS_EDIT_ADDIMAGE");
            btnImage.ToolTip = cResourceManager.GetString("IDS_EDIT_ADDIMAGE_TIP");

            btnSign.Content = cResourceManager.GetString("IDS_EDIT_SIGN");
            btnSign.ToolTip = cResourceManager.GetString("IDS_EDIT_SIGN_TIP");

            btnCropPdf.Content = cResourceManager.GetString("IDS_CROP_PDF");
            cbInsert.Text = cResourceManager.GetString("IDS_PAGE_INSERT");
            cbInsertPagenumbers.Content = cResourceManager.GetString("IDS_DG_PGNUMBER");
            cbBatesNumber.Content = cResourceManager.GetString("IDS_BATESNUMBERHEADER");
            // cbWatermark uses the same IDS_WATERAMRK string for its Text and its ToolTip.
            cbWatermark.Text = cResourceManager.GetString("IDS_WATERAMRK");
            cbAddWtmark.Content = cResourceManager.GetString("IDS_WATERAMRK_ADD");
            cbRemoveWtmark.Content = cResourceManager.GetString("IDS_WATERAMRK_REMOVE");
            cbWatermark.ToolTip = cResourceManager.GetString("IDS_WATERAMRK");

        }
        /// <summary>
        /// Picks the button style from the language code returned by method_16().method_0(); the
        /// chain of comparisons calls that accessor again for each code tested.
        /// </summary>
        private void ApplyLanguageStyle()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                // A chained assignment gives the one Style found under pdfOptionButton_ML_Style to
                // all five option buttons; FindResource throws if the key cannot be resolved, and
                // "as Style" yields null if the resource is not a Style.
                btnFreeText.Style = 
                    btnEdit.Style = 
                    btnFreeTextcallout.Style =
                    btnImage.Style =
                    btnSign.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "es"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "no"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru"
                || cGlobalSettings.cScanSettings_0.method_16().method_0() == "da")
            {
                // These codes receive the same style as "de"; a code not listed here, for example
                // "en", leaves the buttons with the style they already have.
                btnFreeText.Style =
                    btnEdit.Style =
                    btnFreeTextcallout.Style =
                    btnImage.Style =
                    btnSign.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Called when [loaded].
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Resolved here rather than in the constructor, because the control only has a parent
            // window once it is loaded into the visual tree.
            this.parentWindow = Window.GetWindow(this);
            // Captions are set first; the style is then applied on top of the localized content.
            this.ApplyLocalizedText();
            this.ApplyLanguageStyle();
            ((MainWindow)App.object_0).cActionEdit_0 = new ControlMethods.cActionEdit();
            // Replaces the cActionEdit created in the constructor. WPF can raise Loaded more than
            // once, and each time a fresh instance is created and bound.
            this.DataContext = ((MainWindow)App.object_0).cActionEdit_0;
            // Everything is re-enabled first, so a disabled state left by an earlier load does not
            // carry over; the checks below then disable the controls as needed.
            btnFreeText.IsEnabled = true;
            btnEdit.IsEnabled = true;
            btnFreeTextcallout.IsEnabled = true;
            btnImage.IsEnabled = true;
            btnSign.IsEnabled = true;
            btnCropPdf.IsEnabled = true;
            cbInsert.IsEnabled = true;
            cbWatermark.IsEnabled = true;
            // smethod_126 may return null; the null-conditional comparisons below then evaluate to
            // false, and every control stays enabled.
            var singleThumbNailView = cGlobalSettings.smethod_126();
            if (singleThumbNailView?.bool_1 == true)
            {
                if ((singleThumbNailView.cDigitalSign_0 != null))
                {
                    // Only the ForbidChanges certification flag disables editing here; any other
                    // permission flag falls through to the bool_5 check.
                    if (singleThumbNailView.cDigitalSign_0.PermissionFlags == Syncfusion.Pdf.Security.PdfCertificationFlags.ForbidChanges)
                    {
                        // When bool_2 is true, the method returns with all controls still enabled
                        // and also skips the bool_5 check below.
                        if (singleThumbNailView.bool_2) return;
                        btnFreeText.IsEnabled = false;
                        btnEdit.IsEnabled = false;
                        btnFreeTextcallout.IsEnabled = false;
                        btnImage.IsEnabled = false;
                        btnSign.IsEnabled = false;
                        btnCropPdf.IsEnabled = false;
                        cbWatermark.IsEnabled = false;
                        cbInsert.IsEnabled = false;
                        // Returning here skips the bool_5 check, which would disable the same
                        // eight controls anyway.
                        return;
                    }
                }
            }
            // Reached when there is no ForbidChanges signature to act on; a true bool_5 disables
            // the same eight controls.
            if (singleThumbNailView?.bool_5 == true)
            {
                btnFreeText.IsEnabled = false;
                btnEdit.IsEnabled = false;
                btnFreeTextcallout.IsEnabled = false;
                btnImage.IsEnabled = false;
                btnCropPdf.IsEnabled = false;
                btnSign.IsEnabled = false;
                cbWatermark.IsEnabled = false;
                cbInsert.IsEnabled = false;
            }
        }

        /// <summary>
        /// Btns the action click.
        /// </summary>
        private void BtnAction_Click(object sender, RoutedEventArgs e)
        {
            Control control;
            try
            {
                // A sender that is not a Control becomes null, so the Tag access then throws; the
                // catch below logs that.
                control = sender as Control;
                // Only a control whose Tag holds an eActionEdit value dispatches anything; other
                // tags are ignored silently, and the "is" test already rejects null.
                if (control.Tag != null && control.Tag is eActionEdit)
                {
                    // The action is stored before it is forwarded, so eActionEdit_0 keeps the last
                    // action dispatched even if method_1 throws.
                    eActionEdit_0 = (eActionEdit)control.Tag;
                    ((MainWindow)App.object_0).cActionEdit_0.method_1(eActionEdit_0);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the class and handler name as a prefix and are not
                // rethrown, so a failing action leaves the panel usable.
                cGlobalSettings.cLogger_0.method_16( "ucAction_Edit:: BtnAction_Click: ", ex, true);
            }
        }
        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the cbAddWtmark control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void cbAddWtmark_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Each watermark and page-number handler does work only when method_47 returns
                // false; otherwise the click has no effect.
                if (!((MainWindow)App.object_0).method_47())
                {
                    // Without a current view there is no page count to give the dialog, so the
                    // browse handler is invoked instead and no tracking event is recorded.
                    var singleThumbNailView = cGlobalSettings.smethod_126();
                    if(singleThumbNailView != null)
                    {
                        ((MainWindow)App.object_0).frmAddWateramrk_0 = new frmAddWateramrk();
                        ((MainWindow)App.object_0).frmAddWateramrk_0.PageCount = singleThumbNailView.singleThumbDocViewer.PageCount;
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAddWateramrk_0, null, true);
                        // The tracking event for the watermark button is recorded only after the
                        // dialog has been handed to Show_Progress.
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.WatermarkBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                    }
                    else
                    {
                        ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    }    
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Edit:: CbAddWtmark_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the cbRemoveWtmark control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void cbRemoveWtmark_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.object_0).method_47())
                {
                    PdfLoadedDocument pdfdocument = null;
                    var singleThumbNailView = cGlobalSettings.smethod_126();
                    if (singleThumbNailView != null)
                    {
                        // When bool_0 is set, string_1 is passed as the second argument, which the
                        // PdfLoadedDocument constructor overloads take as the document password.
                        if (singleThumbNailView.bool_0)
                            pdfdocument = new PdfLoadedDocument(singleThumbNailView.method_2(), singleThumbNailView.string_1);
                        else
                           pdfdocument = new PdfLoadedDocument(singleThumbNailView.method_2());
                        // Opens the dialog only if AddOrChangeWatermarkAsText returns true for the
                        // loaded document; otherwise a message with IDS_NO_WATERAMRK is shown over
                        // the main window.
                        if (!((MainWindow)App.object_0).AddOrChangeWatermarkAsText(pdfdocument))
                            ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_NO_WATERAMRK"), App.object_0 as Window, false);
                        else
                        {
                            ((MainWindow)App.object_0).frmCustomPageRangeSettings_0 = null;                            
                            ((MainWindow)App.object_0).frmCustomPageRangeSettings_0 = new frmCustomPageRangeSettings();
                            ((MainWindow)App.object_0).frmCustomPageRangeSettings_0.method_1(singleThumbNailView.singleThumbDocViewer.PageCount);
                            ((MainWindow)App.object_0).frmCustomPageRangeSettings_0.SetProcess(eCustomPageRangeProcess.RemoveWatermark);
                            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmCustomPageRangeSettings_0, null, true);
                        }
                        // The loaded copy is used only for the check above and is closed
                        // completely in both branches; the dialog does not receive this instance.
                        pdfdocument.Close(true);
                        pdfdocument = null;
                        // Unlike the add handler, this records tracking whether or not a watermark
                        // was found.
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RemoveWatermarkBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                    }
                    else
                    {
                        ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Edit:: CbRemoveWtmark_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the cbInsertPagenumbers control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void cbInsertPagenumbers_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.object_0).method_47())
                {
                    var singleThumbNailView = cGlobalSettings.smethod_126();
                    if(singleThumbNailView == null)
                    {
                        ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                        // Returns after starting browse, so the dialog and tracking steps below
                        // always have a non-null view.
                        return;
                    }
                    ((MainWindow)App.object_0).frmInsertPageNumber_0 = new frmInsertPageNumber();
                    ((MainWindow)App.object_0).frmInsertPageNumber_0.LoadUserControl(singleThumbNailView.singleThumbDocViewer.PageCount);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmInsertPageNumber_0, null, true);
                    // Tracking is recorded only on the path that opened the page-number dialog.
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.InsertPageNumberBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);

                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Edit:: CbInsertPagenumbers_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }
        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the cbBatesNumber control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void cbBatesNumber_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Unlike the other handlers, Bates numbering also requires
                // ApplicationShouldTrialExpire to return false before method_47 is checked.
                if (!((MainWindow)App.object_0).ApplicationShouldTrialExpire())
                {
                    if (!((MainWindow)App.object_0).method_47())
                    {
                        var singleThumbNailView = cGlobalSettings.smethod_126();
                       if(singleThumbNailView == null)
                        {
                            ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                            // Skips the dialog and the tracking call when no view is available.
                            return;
                        }
                        ((MainWindow)App.object_0).frmBatesNumber_0 = new frmBatesNumber();
                        ((MainWindow)App.object_0).frmBatesNumber_0.PageCount = singleThumbNailView.singleThumbDocViewer.PageCount;
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatesNumber_0, null, true);
                        // Records the Bates button press after the dialog has been passed to
                        // Show_Progress.
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatesNumbeBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception under the handler's name, so a failure while creating the
                // dialog does not propagate out of the mouse event.
                cGlobalSettings.cLogger_0.method_16("ucAction_Edit:: CbBatesNumber_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }
        #endregion

    }
}
