/*
 * Runs the security ribbon panel. It creates a fresh cActionSecurity on the shared MainWindow,
 * binds to it, and hides buttons whose feature is not granted or when smethod_107 returns true.
 * Each time the panel loads, it sets localized labels and per-language styles, then enables or
 * disables buttons from the state of the thumbnail view returned by smethod_126. Button clicks
 * pass their Tag to ToggleAction, the batch entries go through product-status checks before
 * opening a form, and the search-redact color picker forwards its color to ucMain.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AdvancedPDFEditor.ControlMethods;
using ComPDFKitViewer.AnnotEditor;
using System.Windows.Input;
using static AdvancedPDFEditor.UserControls.ucMain;
using System.Windows.Controls.Primitives;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucAction_Security.xaml
    /// </summary>
    public partial class ucAction_Security : UserControl
    {
        #region Field Region

        /// <summary>
        /// Last eActionSecurity value read from a clicked control's Tag; it is assigned only in
        /// BtnAction_Click.
        /// </summary>
        public eActionSecurity eActionSecurity_0;
        /// <summary>
        /// Filled from Window.GetWindow in UserControl_Loaded.
        /// </summary>
        System.Windows.Window window_0 = null;
        #endregion

        public ucAction_Security()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it reads named controls such as
            // btnAddDigiSign that InitializeComponent creates.
            Initialize();
        }
        private void Initialize()
        {
            // When App.object_0 is null, no DataContext is set and feature gating is skipped, so
            // every button keeps its XAML visibility.
            if (App.object_0 != null)
            {
                ((MainWindow)App.object_0).cActionSecurity_0 = new cActionSecurity();
                // The DataContext and MainWindow.cActionSecurity_0 point to one instance, so
                // bindings and ToggleAction act on the same object until Loaded replaces it.
                this.DataContext = ((MainWindow)App.object_0).cActionSecurity_0;
                _FeatureControls();
            }
        }

        private void _FeatureControls()
        {
            try
            {
                // Either a missing feature grant or a true result from smethod_107 is enough to
                // hide the control; Collapsed also removes it from layout.
                if (!FeaturesAccessControl.HasFeatureAccess(FeaturesAccessControl.eFeaturesInApp.Secure_DigitalSign) || cGlobalSettings.smethod_107())
                    btnAddDigiSign.Visibility = Visibility.Collapsed;
                if (!FeaturesAccessControl.HasFeatureAccess(FeaturesAccessControl.eFeaturesInApp.Secure_BatchProcess) || cGlobalSettings.smethod_107())
                {
                    // The separator collapses together with the batch control so no divider is
                    // left beside an empty slot.
                    cbBatchProcess.Visibility = Visibility.Collapsed;
                    brdSeperator.Visibility = Visibility.Collapsed;
                }
                if (!FeaturesAccessControl.HasFeatureAccess(FeaturesAccessControl.eFeaturesInApp.Secure_MarkRedaction_ChooseColor) || cGlobalSettings.smethod_107())
                {
                    // Mark and Apply share one feature flag, so they are always shown or hidden as
                    // a pair.
                    btnMark.Visibility = Visibility.Collapsed;
                    btnApply.Visibility = Visibility.Collapsed;
                }
                if (!FeaturesAccessControl.HasFeatureAccess(FeaturesAccessControl.eFeaturesInApp.Secure_SearchNRedact_ChooseColor) || cGlobalSettings.smethod_107())
                    btnSrchRedact.Visibility = Visibility.Collapsed;
            }
            catch (Exception) { }
        }

        #region Method Region

        /// <summary>
        ///   Load the resource text based on selected language.
        /// </summary>
        private void LoadString()
        {
            // If any GetString call throws, the labels after it keep their XAML content and the
            // exception is logged.
            try
            {
                // Set resource text to all controls
                btnProtect.Content = cResourceManager.GetString("IDS_SEC_PROTECT");
                btnUnprotect.Content = cResourceManager.GetString("IDS_SEC_UNPRO");
                btnMark.Content = cResourceManager.GetString("IDS_SEC_MARK");
                btnApply.Content = cResourceManager.GetString("IDS_SEC_APPLY");
                btnSrchRedact.Content = cResourceManager.GetString("IDS_SEC_SEARCHREDACT");
                btnAddDigiSign.Content = cResourceManager.GetString("IDS_CDS_DIGITALSIGN");
                btnRemoveMetadata.Content = cResourceManager.GetString("IDS_REMOVE_META");
                // cbBatchProcess takes Text, while the two batch entries below take Content.
                cbBatchProcess.Text = cResourceManager.GetString("IDS_BATCHPROCESS");                
                cbBatchProtect.Content = cResourceManager.GetString("IDS_TOOLS_BATCHPROTECT");
                cbBatchUnProtect.Content = cResourceManager.GetString("IDS_BATCHUNPROTECT");
            }
            catch (Exception ex)
            {
                // Log entries are prefixed "typeName::method: " so the source of the failure can
                // be found.
                cGlobalSettings.cLogger_0.method_16(this.ToString() + "::" + "LoadString" + ": ", ex, true);
            }
        }
        /// <summary>
        ///   Adjusts control styles and sizes for the selected language.
        /// </summary>
        private void ContentMultilingual()
        {
            // These checks are independent ifs, not else-ifs, so one language code can match
            // several blocks and later blocks add to earlier ones; a code that matches nothing
            // leaves the XAML styles as they are.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                btnProtect.Style = btnUnprotect.Style = btnMark.Style = btnApply.Style = btnSrchRedact.Style = btnAddDigiSign.Style = (Style)this.FindResource("pdfOptionButton_ML_Style");
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")
            {
                btnProtect.Style = btnUnprotect.Style = btnMark.Style = btnApply.Style = btnSrchRedact.Style = btnAddDigiSign.Style = (Style)this.FindResource("pdfOptionButton_ML_Style");
                // Spanish also widens the batch controls to a fixed 180 and left-aligns both batch
                // entries.
                cbBatchProcess.Width = 180;
                cbBatchProtect.HorizontalAlignment = HorizontalAlignment.Left;
                cbBatchUnProtect.HorizontalAlignment = HorizontalAlignment.Left;
                cbBatchUnProtect.Width = 180;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
            {
              // Swedish leaves btnAddDigiSign and btnRemoveMetadata on their default style.
              btnProtect.Style = btnUnprotect.Style = btnMark.Style = btnApply.Style = btnSrchRedact.Style = (Style)this.FindResource("pdfOptionButton_ML_Style");
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
            {
                btnProtect.Style = btnUnprotect.Style = btnMark.Style = btnApply.Style = btnSrchRedact.Style = (Style)this.FindResource("pdfOptionButton_ML_Style");
                cbBatchProcess.Width = 180;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "no")
            {
                btnProtect.Style = btnUnprotect.Style = btnMark.Style = btnApply.Style = btnSrchRedact.Style = (Style)this.FindResource("pdfOptionButton_ML_Style");
                cbBatchProcess.Width = 170;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
            {
                btnRemoveMetadata.Style = btnProtect.Style = btnUnprotect.Style = btnMark.Style = btnApply.Style = btnSrchRedact.Style = btnAddDigiSign.Style = (Style)this.FindResource("pdfOptionButton_ML_Style");
                cbBatchProtect.HorizontalAlignment = HorizontalAlignment.Left;
                cbBatchUnProtect.HorizontalAlignment = HorizontalAlignment.Left;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                // For "ru" this block styles btnRemoveMetadata and five buttons, and the "ru"
                // block below then adds btnAddDigiSign, so seven controls end up on the ML style.
                btnRemoveMetadata.Style = btnProtect.Style = btnUnprotect.Style = btnMark.Style = btnApply.Style = btnSrchRedact.Style = (Style)this.FindResource("pdfOptionButton_ML_Style");
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                btnProtect.Style = btnUnprotect.Style = btnMark.Style = btnApply.Style = btnSrchRedact.Style = btnAddDigiSign.Style = (Style)this.FindResource("pdfOptionButton_ML_Style");
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "da")
            {
                // Danish styles the six action buttons but not btnRemoveMetadata.
                btnAddDigiSign.Style = btnAddDigiSign.Style= btnSrchRedact.Style = btnApply.Style = btnMark.Style = btnUnprotect.Style = btnProtect.Style = (Style)this.FindResource("pdfOptionButton_ML_Style");
            }
        }
        #endregion
        #region Event Handler
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again whenever the control re-enters the visual tree, so everything
            // below is redone on each load.
            window_0 = Window.GetWindow(this);
            LoadString();
            ContentMultilingual();

            ((MainWindow)App.object_0).cActionSecurity_0 = new cActionSecurity();
            this.DataContext = ((MainWindow)App.object_0).cActionSecurity_0;

            // When this returns null, every control stays at the defaults set next, with btnApply
            // disabled.
            var oucSingleThumbNailView = cGlobalSettings.smethod_126();
            btnProtect.IsEnabled = true;
            btnUnprotect.IsEnabled = true;
            btnMark.IsEnabled = true;
            // Apply always starts disabled here, whatever the document state.
            btnApply.IsEnabled = false;
            btnSrchRedact.IsEnabled = true;
            cbBatchProcess.IsEnabled = true;
            btnRemoveMetadata.IsEnabled = true;

            // Controls are locked only when bool_1 is true, the signature certification is
            // NoChanges, and bool_2 is false; btnAddDigiSign is decided separately below.
            if (oucSingleThumbNailView != null && oucSingleThumbNailView.bool_1)
                if (oucSingleThumbNailView.cDigitalSign_0 != null && oucSingleThumbNailView.cDigitalSign_0.PermissionFlags == Syncfusion.Pdf.Security.PdfCertificationFlags.NoChanges && !(oucSingleThumbNailView.bool_2))
                {
                    btnProtect.IsEnabled = false;
                    btnUnprotect.IsEnabled = false;
                    btnMark.IsEnabled = false;
                    btnApply.IsEnabled = false;
                    btnSrchRedact.IsEnabled = false;
                    cbBatchProcess.IsEnabled = false;
                    btnRemoveMetadata.IsEnabled = false;
                }

            if (oucSingleThumbNailView != null)
            {
                // smethod_126 is called again here rather than reusing the local, and its method_2
                // result is passed on to set the protect/unprotect icons.
                string strFolderPath = cGlobalSettings.smethod_126().method_2();
                ((MainWindow)App.object_0).SetProtectUnprotectIcons(strFolderPath);
            }

            // bool_5 disables six controls including btnAddDigiSign, but leaves Protect and
            // Unprotect as the earlier steps set them.
            if (oucSingleThumbNailView != null && oucSingleThumbNailView.bool_5)
            {
                btnApply.IsEnabled = false;
                btnSrchRedact.IsEnabled = false;
                btnMark.IsEnabled = false;
                btnAddDigiSign.IsEnabled = false;
                cbBatchProcess.IsEnabled = false;
                btnRemoveMetadata.IsEnabled = false;
            }
            else
            {

                // bool_2 is not consulted here. Example: with bool_1 true, NoChanges certification
                // and bool_2 true, the other buttons stay enabled but btnAddDigiSign is disabled.
                if (!(oucSingleThumbNailView != null && oucSingleThumbNailView.bool_1))
                    btnAddDigiSign.IsEnabled = true;
                else
                    if (oucSingleThumbNailView.cDigitalSign_0 != null && oucSingleThumbNailView.cDigitalSign_0.PermissionFlags == Syncfusion.Pdf.Security.PdfCertificationFlags.NoChanges)
                    btnAddDigiSign.IsEnabled = false;
                else
                    btnAddDigiSign.IsEnabled = true;
            }
        }     
        
        /// <summary>
        ///   Fires when any button is clicked; runs the security action stored in its tag.
        /// </summary>
        private void BtnAction_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If sender is not a Control, oControl is null, and the resulting exception is
                // caught and logged below.
                Control oControl = sender as Control;
                if (oControl.Tag != null)
                {
                    // Tags of any other type are ignored without notice.
                    if (oControl.Tag is eActionSecurity)
                    {
                        // Toggles on MainWindow's current cActionSecurity, which is the instance
                        // the last Loaded bound to this control.
                        eActionSecurity_0 = (eActionSecurity)oControl.Tag;
                        ((MainWindow)App.object_0).cActionSecurity_0.ToggleAction((eActionSecurity)eActionSecurity_0);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(this.ToString() + "::" + "BtnAction_Click" + ": ", ex, true);
            }
        }
        /// <summary>
        /// Take selected batch process
        /// </summary>
        private void CbBatchProtect_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A Trial status shows the unlock nag instead of the form; otherwise the form
                // opens only if ApplicationShouldTrialExpire and method_47 both return false.
                var PurchaseStatus = ((MainWindow)App.object_0).GetProductStatus();
                if (PurchaseStatus == cClientEnum.enProductStatus.Trial)
                {
                    ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_Batchprotect.ToString());
                }
                else
                {
                    if (((MainWindow)App.object_0).ApplicationShouldTrialExpire())
                        return;
                    else
                    if (!((MainWindow)App.object_0).method_47())
                    {
                        ((MainWindow)App.object_0).ShowBatchProtectForm((Window)App.object_0);
                        // Tracking is recorded only after ShowBatchProtectForm returns, so an
                        // exception from the form skips it.
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatchProtectBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true);
                    }
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(this.ToString() + "::" + "CbBatchProtect_PreviewMouseLeftButtonDown" + ": ", ex, true);
            }

        }
        /// <summary>
        /// Applies the same gating as batch protect, with the condition inverted, and reports the
        /// UnlockFeatureNag_Batchprotect name for the trial nag as well. The event is not marked
        /// handled, so the entry's normal mouse handling still follows.
        /// </summary>
        private void CbBatchUnProtect_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var PurchaseStatus = ((MainWindow)App.object_0).GetProductStatus();
                if (PurchaseStatus != cClientEnum.enProductStatus.Trial)
                {
                    if (!((MainWindow)App.object_0).ApplicationShouldTrialExpire())
                    {
                        if (!((MainWindow)App.object_0).method_47())
                        {
                            ((MainWindow)App.object_0).ShowBatchUnprotectForm((Window)App.object_0);
                            // Like batch protect, tracking is recorded only after the form call
                            // returns.
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatchUnprotectBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true);
                        }
                    }
                }
                else
                    ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_Batchprotect.ToString());

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(this.ToString() + "::" + "CbBatchUnProtect_PreviewMouseLeftButtonDown" + ": ", ex, true);
            }
        }

        #endregion

        private void CpSearchRedactBackColor_ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
           
            // If either the main window or its cActionSecurity is null, nothing happens, not even
            // the popup toggle.
            if (App.object_0 != null && ((MainWindow)App.object_0).cActionSecurity_0 != null)
            {
                // Each color change flips the popup and expander between open and closed. For
                // example, picking a color while it is expanded closes and hides it.
                if (cpSearchRedactBackColor.IsExpanded)
                {
                    colorPickerPopupSr.IsOpen = false;
                    cpSearchRedactBackColor.IsExpanded = false;
                    cpSearchRedactBackColor.Visibility = Visibility.Hidden;
                }
                else
                {
                    colorPickerPopupSr.IsOpen = true;
                    cpSearchRedactBackColor.IsExpanded = true;
                    cpSearchRedactBackColor.Visibility = Visibility.Visible;
                }

                ((ucMain)((MainWindow)App.object_0).oMain).SearchRedactColorChanged1(System.Windows.Media.Color.FromArgb(cpSearchRedactBackColor.Color.A, cpSearchRedactBackColor.Color.R, cpSearchRedactBackColor.Color.G, cpSearchRedactBackColor.Color.B));
                ((MainWindow)App.object_0).cActionSecurity_0.bStepsRedact = false;
            }
        }
    }
}
