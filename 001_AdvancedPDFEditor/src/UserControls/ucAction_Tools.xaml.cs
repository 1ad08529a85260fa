/*
 * Code-behind for a WPF tools panel whose DataContext is a fresh cActionTools stored on
 * MainWindow, set once in the constructor and again on each Loaded event. Feature checks in the
 * constructor and captions, language styles and enable states on Loaded decide what the user can
 * see and press. Buttons tagged with an eActionTools value go to cActionTools.ToggleAction, while
 * the other items check product status, method_47 and method_54 on MainWindow before opening a
 * form, starting a batch job in ucMain, or calling Show_UnlockProFeature. State is shared through
 * App.object_0 cast to MainWindow and through cGlobalSettings, and each click handler catches and
 * logs its own exceptions.
 */
using System;
using System.Windows;
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.ExtendedControls;
using System.Windows.Controls;
using AdvancedPDFEditor.Views;
using System.Windows.Input;
using Syncfusion.Windows.PdfViewer;
using Syncfusion.Pdf.Security;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    public partial class ucAction_Tools : UserControl
    {
        /// <summary>
        /// Last eActionTools value read from a clicked control's Tag in BtnAction_Click; it keeps
        /// that value after the click and is public, so other code can read it.
        /// </summary>
        public eActionTools eActionTools;
        /// <summary>
        /// Set to the hosting window in UserControl_Loaded; it stays null until the control has
        /// been loaded into a window.
        /// </summary>
        private Window window = null;
        public ucAction_Tools()
        {
            // InitializeComponent must run first, because LoadUserControl and
            // GetFeatureVisibilityss touch named XAML elements such as btnRepair and cbForms.
            InitializeComponent();
            LoadUserControl();
        }

        /// <summary>
        /// Load all method
        /// </summary>
        private void LoadUserControl()
        {
            // When App.object_0 is null the constructor leaves DataContext unset and skips the
            // visibility checks; UserControl_Loaded then casts it without such a check.
            if (App.object_0 != null)
            {
                (App.object_0 as MainWindow).cActionTools_0 = new ControlMethods.cActionTools();
                // The same cActionTools instance is stored on MainWindow and bound here, so
                // BtnAction_Click and the XAML bindings work on one object.
                this.DataContext = (App.object_0 as MainWindow).cActionTools_0;
                // Visibility is decided once at construction; LoadString later overrides cbForms
                // on every load, so cbForms's final state depends on LoadString.
                GetFeatureVisibilityss();

            }
        }
        /// <summary>
        /// Hides tool entries the product edition does not allow; any exception is swallowed
        /// without logging, which can leave some of these controls at their XAML defaults.
        /// </summary>
        private void GetFeatureVisibilityss()
        {
            try
            {
                // btnRepair appears only when GetProductType returns true, and even then
                // FeaturesAccessControl can hide it again.
                if ((App.object_0 as MainWindow).GetProductType())
                {
                    btnRepair.Visibility = Visibility.Visible;
                    // The same pattern repeats below: a feature is hidden only when
                    // IsProductLowVersion reports it as limited and cRegDetails.smethod_1 returns
                    // false, so smethod_1 returning true keeps it visible.
                    if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_Repair) && (!cGlobalSettings.cRegDetails.smethod_1()))
                        btnRepair.Visibility = Visibility.Collapsed;
                }
                else
                    btnRepair.Visibility = Visibility.Collapsed;

                // Both the batch combo and its border are collapsed together, so no empty frame is
                // left in the layout.
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_BactchProcess) && (!cGlobalSettings.cRegDetails.smethod_1()))
                {
                    cbBatchProcess.Visibility = Visibility.Collapsed;
                    bdBatchProcess.Visibility = Visibility.Collapsed;
                }
                // The cbForms visibility chosen here is reset in LoadString when the control
                // loads.
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_More_Forms) && (!cGlobalSettings.cRegDetails.smethod_1()))
                    cbForms.Visibility = Visibility.Collapsed;
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_More_BatesNumber) && (!cGlobalSettings.cRegDetails.smethod_1()))
                    cbBatesNumber.Visibility = Visibility.Collapsed;

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Load string from resource manager.
        /// </summary>
        private void LoadString()
        {
            // Fills captions from cResourceManager at load time; if one lookup throws, the
            // captions after it keep their XAML text and the error is logged.
            try
            {
                btnMerge.Content = cResourceManager.GetString("IDS_TOOLS_COMBINE");
                btnCompress.Content = cResourceManager.GetString("IDS_TOOLS_COMPRESS");
                btnBookmarks.Content = cResourceManager.GetString("IDS_MERGETOOL");
                btnRepair.Content = cResourceManager.GetString("IDS_RepairPDF");
                btnOCRPerform.Content = cResourceManager.GetString("IDS_TOOLS_PERFORMOCR");
                cbBatchProcess.Text = cResourceManager.GetString("IDS_BATCHPROCESS");
                cbBatchConvert.Content = cResourceManager.GetString("IDS_BATCHCONVERT_HEADER_MSG");
                cbBatchCreate.Content = cResourceManager.GetString("IDS_BATCHCREATE");
                cbBatchProtect.Content = cResourceManager.GetString("IDS_TOOLS_BATCHPROTECT");
                cbBatchUnProtect.Content = cResourceManager.GetString("IDS_BATCHUNPROTECT");
                cbBatchCompress.Content = cResourceManager.GetString("IDS_BATCHCOMPRESS_HEADER_MSG");
                cbBatchOCR.Content = cResourceManager.GetString("IDS_BATCHOCR_HEADER_MSG");
                cbOthers.Text = cResourceManager.GetString("IDS_MOREOPTIONS");
                cbInsertPagenumbers.Content = cResourceManager.GetString("IDS_TOOLS_INSERTPAGENUMBER");
                cbWordCount.Content = cResourceManager.GetString("IDS_TOOLS_WORDCOUNT");
                cbBatesNumber.Content = cResourceManager.GetString("IDS_BATESNUMBERHEADER");
                cbForms.Content = cResourceManager.GetString("IDS_FORMS");
                // cbForms starts hidden on every load and is shown only when smethod_1 returns
                // true and blnIsFormsFound is still false; cbForms_PreviewMouseLeftButtonDown sets
                // that flag, so after Forms has been opened the item stays hidden.
                cbForms.Visibility = Visibility.Collapsed;
                cbExtarctImages.Content = cResourceManager.GetString("IDS_EXPORT_IMAGES_HEADER");
                // The tooltip repeats the caption, which helps where the text is clipped by the
                // item width.
                cbExtarctImages.ToolTip = cbExtarctImages.Content;
                if (cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.blnIsFormsFound)
                    cbForms.Visibility = Visibility.Visible;
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: LoadString: ", exp);
            }
        }

        /// <summary>
        /// Applies language-specific layout from the language code returned by
        /// cScanSettings_0.method_16().method_0(), which is read again for every check; each block
        /// is a separate if, and a code with no block keeps the XAML styles.
        /// </summary>
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                // The chained assignment gives the four main buttons one Style from FindResource;
                // if the resource is missing, the "as Style" cast yields null and the buttons fall
                // back to their default style.
                btnOCRPerform.Style = btnMerge.Style = btnCompress.Style = btnBookmarks.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;

            }

            // For "es", besides the shared button style, the batch and other items are
            // left-aligned and widened so longer captions fit; the negative right margin lets
            // cbBatchCompress extend 50 units past its slot.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")
            {
                btnOCRPerform.Style = btnMerge.Style = btnCompress.Style = btnBookmarks.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                cbBatchCompress.Margin = new System.Windows.Thickness(0, 0, -50, 0);
                cbBatchConvert.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbOthers.Width = 180;
                cbBatchCreate.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatchProtect.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatchUnProtect.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatchUnProtect.Width = 170;
                cbBatchCompress.Width = 160;
                cbBatchCompress.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatchOCR.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbInsertPagenumbers.Width = 200;
                cbInsertPagenumbers.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbWordCount.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatesNumber.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
            {
                btnOCRPerform.Style = btnMerge.Style = btnCompress.Style = btnBookmarks.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }

            // For "no", the two combos get fixed widths (162 and 170), and cbOthers and its border
            // get matching 5-unit side margins so they stay aligned.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "no")
            {
                btnOCRPerform.Style = btnMerge.Style = btnCompress.Style = btnBookmarks.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                cbBatchProcess.Width = 162;
                cbOthers.Width = 170;
                bdOthers.Margin = new System.Windows.Thickness(5, 0, 5, 0);
                cbOthers.Margin = new System.Windows.Thickness(5, 0, 5, 0);
            }

            // French and Finnish share one block that left-aligns the batch items and widens
            // cbBatchCompress and cbBatchOCR to 220.
            if ((cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr") || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi"))
            {
                cbBatchConvert.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatchCreate.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatchProtect.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatchUnProtect.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatchCompress.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatchOCR.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                btnOCRPerform.Style = btnBookmarks.Style = btnMerge.Style = btnCompress.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                cbBatchCompress.Width = 220;
                cbBatchCompress.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                cbBatchOCR.Width = 220;
                cbBatchOCR.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
            {
                btnOCRPerform.Style = btnMerge.Style = btnCompress.Style = btnBookmarks.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl")
            {
                btnOCRPerform.Style = btnMerge.Style = btnCompress.Style = btnBookmarks.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }

            // Only this language also restyles btnRepair, so btnRepair keeps its XAML style for
            // every other code.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                btnMerge.Style = btnCompress.Style = btnBookmarks.Style = btnOCRPerform.Style = btnRepair.Style= this.FindResource("pdfOptionButton_ML_Style") as Style;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "da")
            {
                btnOCRPerform.Style = btnMerge.Style = btnCompress.Style = btnBookmarks.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
            {
                btnOCRPerform.Style = btnMerge.Style = btnCompress.Style = btnBookmarks.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }
        }


        /// <summary>
        /// Runs each time the control is loaded: captions, then language styles, then a new
        /// cActionTools bound as DataContext, then enable states derived from the current document
        /// view.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Window.GetWindow returns null if the control is not hosted in a Window, so window
            // can remain null.
            window = Window.GetWindow(this);
            LoadString();
            // LoadString must come before ContentMultilingual because the latter resizes items to
            // fit the localized captions.
            ContentMultilingual();
            (App.object_0 as MainWindow).cActionTools_0 = new ControlMethods.cActionTools();
            // A new cActionTools replaces the one created in the constructor, so
            // MainWindow.cActionTools_0 and this DataContext always refer to the instance made by
            // the latest load.
            this.DataContext = (App.object_0 as MainWindow).cActionTools_0;
            // btnOCRPerform is made visible on every load regardless of the feature checks above.
            btnOCRPerform.Visibility = Visibility.Visible;

            // Everything is enabled first so that a previous load's disabled state is cleared
            // before the document checks below decide again.
            btnBookmarks.IsEnabled = true;
            btnMerge.IsEnabled = true;
            btnCompress.IsEnabled = true;
            btnOCRPerform.IsEnabled = true;
            btnRepair.IsEnabled = true;
            cbBatchProcess.IsEnabled = true;
            cbOthers.IsEnabled = true;

            // smethod_126 may return null, for example when no document view exists; both checks
            // below test for null and then leave everything enabled.
            ucSingleThumbNailView _ucSingleThumbNailView = cGlobalSettings.smethod_126();

            // Locking applies only when bool_1 is true and the view's cDigitalSign_0 has
            // PermissionFlags equal to PdfCertificationFlags.ForbidChanges, the PDF certification
            // level that allows no changes.
            if (_ucSingleThumbNailView != null && _ucSingleThumbNailView.bool_1 && _ucSingleThumbNailView.cDigitalSign_0 != null && _ucSingleThumbNailView.cDigitalSign_0.PermissionFlags == PdfCertificationFlags.ForbidChanges)
            {
                // When bool_2 is also true the method returns with all tools still enabled, so
                // bool_2 overrides the signature lock.
                if (_ucSingleThumbNailView.bool_2)
                {
                    return;
                }

                // All seven controls enabled above are disabled in both locking branches, keeping
                // the two lists identical.
                btnBookmarks.IsEnabled = false;
                btnCompress.IsEnabled = false;
                btnOCRPerform.IsEnabled = false;
                btnMerge.IsEnabled = false;
                btnRepair.IsEnabled = false;
                cbBatchProcess.IsEnabled = false;
                cbOthers.IsEnabled = false;
            }
            else if (_ucSingleThumbNailView != null && _ucSingleThumbNailView.bool_5)
            {
                // Reached when the signature branch does not apply but bool_5 is true; the result
                // is the same full lock.
                btnBookmarks.IsEnabled = false;
                btnCompress.IsEnabled = false;
                btnOCRPerform.IsEnabled = false;
                btnMerge.IsEnabled = false;
                btnRepair.IsEnabled = false;
                cbBatchProcess.IsEnabled = false;
                cbOthers.IsEnabled = false;
            }
        }

        /// <summary>
        /// Call different events on button click 
        /// </summary>
        private void BtnAction_Click(object sender, RoutedEventArgs e)
        {
            // Shared click handler for buttons that carry an eActionTools value in Tag; a control
            // with a Tag of any other type is ignored.
            try
            {
                // A sender that is not a Control gives null here, so the Tag access throws and the
                // catch logs it.
                Control _tempBtnTool = sender as Control;

                if (_tempBtnTool.Tag == null)
                    return;
                else if (_tempBtnTool.Tag is eActionTools)
                {
                    // The enum is stored in the public field before ToggleAction, so anything
                    // reading eActionTools during the toggle sees the new value.
                    eActionTools = (eActionTools)_tempBtnTool.Tag;
                    (App.object_0 as MainWindow).cActionTools_0.ToggleAction(eActionTools);
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: BtnAction_Click: ", exp);
            }
        }

        /// <summary>
        /// Mouse-down handler that starts batch conversion; the order is edition check first, then
        /// method_47 and method_54, then the job.
        /// </summary>
        private void cbBatchConvert_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A status of 0 combined with bBatchConvertDisable makes the handler call
                // Show_UnlockProFeature with the BatchConvert nag name and stop.
                cClientEnum.enProductStatus enClientProductStatus = (App.object_0 as MainWindow).GetProductStatus();

                if (enClientProductStatus == 0 && cGlobalSettings.bBatchConvertDisable)
                {
                    (App.object_0 as MainWindow).Show_UnlockProFeature(App.object_0 as Window, cTrackingParameters.eNagName.UnlockFeatureNag_BatchConvert.ToString());
                    return;
                }

                else if (!(App.object_0 as MainWindow).method_47())
                {
                    // Conversion starts only when method_47 returns false and method_54 returns
                    // true; otherwise the click does nothing.
                    if ((App.object_0 as MainWindow).method_54())
                    {
                        (App.object_0 as MainWindow).HideHyperLinkGrid();
                        // IsBatchConvert is cleared before BatchConvert(0) is called, so ucMain
                        // starts from the false state.
                        cGlobalSettings.IsBatchConvert = false;
                        (((App.object_0 as MainWindow).oMain) as ucMain).BatchConvert(0);
                        // The tracking event is logged only after BatchConvert returns without
                        // throwing.
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatchConvertBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbBatchConvert_PreviewMouseLeftButtonDown: ", exp);
            }

        }

        /// <summary>
        /// Same gate sequence as batch convert, using bBatchCreateDisable, then ucMain.BatchCreate
        /// and the BatchCreateBtn tracking event.
        /// </summary>
        private void cbBatchCreate_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                cClientEnum.enProductStatus enClientProductStatus = (App.object_0 as MainWindow).GetProductStatus();

                if (enClientProductStatus == 0 && cGlobalSettings.bBatchCreateDisable)
                {
                    (App.object_0 as MainWindow).Show_UnlockProFeature(App.object_0 as Window, cTrackingParameters.eNagName.UnlockFeatureNag_BatchCreate.ToString());
                    return;
                }
                else if ((App.object_0 as MainWindow).method_47()==false)
                {
                    if ((App.object_0 as MainWindow).method_54())
                    {
                        (App.object_0 as MainWindow).HideHyperLinkGrid();
                        cGlobalSettings.IsBatchConvert = false;
                        (((App.object_0 as MainWindow).oMain) as ucMain).BatchCreate();
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatchCreateBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());

                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbBatchCreate_PreviewMouseLeftButtonDown: ", exp);
            }
        }

        /// <summary>
        /// Batch protect uses an inverted condition: the normal path runs unless status is 0 and
        /// bBatchProtectDisable is set, and the else branch calls Show_UnlockProFeature.
        /// </summary>
        private void cbBatchProtect_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var enClientProductStatus = (App.object_0 as MainWindow).GetProductStatus();

                if (!(enClientProductStatus == 0 && cGlobalSettings.bBatchProtectDisable))
                {
                    // An early return when method_47 is true replaces the nested check used in the
                    // convert handlers; the effect is the same.
                    if ((App.object_0 as MainWindow).method_47()==true)
                        return;

                    if ((App.object_0 as MainWindow).method_54())
                    {
                        (App.object_0 as MainWindow).ShowBatchProtectForm(App.object_0 as Window);
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatchProtectBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());

                    }
                }
                else
                    (App.object_0 as MainWindow).Show_UnlockProFeature(App.object_0 as Window, cTrackingParameters.eNagName.UnlockFeatureNag_Batchprotect.ToString());
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbBatchProtect_PreviewMouseLeftButtonDown: ", exp);
            }
        }
        /// <summary>
        /// Mirrors batch protect with bBatchUnprotectDisable, ShowBatchUnprotectForm and its own
        /// nag and tracking names.
        /// </summary>
        private void cbBatchUnProtect_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                cClientEnum.enProductStatus enClientProductStatus = (App.object_0 as MainWindow).GetProductStatus();

                if (!(enClientProductStatus == 0 && cGlobalSettings.bBatchUnprotectDisable))
                {
                    if ((App.object_0 as MainWindow).method_47()==true)
                        return;

                    if ((App.object_0 as MainWindow).method_54())
                    {
                        (App.object_0 as MainWindow).ShowBatchUnprotectForm(App.object_0 as Window);
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatchUnprotectBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                    }
                }
                else
                    (App.object_0 as MainWindow).Show_UnlockProFeature(App.object_0 as Window, cTrackingParameters.eNagName.UnlockFeatureNag_Batchunprotect.ToString());
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbBatchUnProtect_PreviewMouseLeftButtonDown: ", exp);
            }
        }

        /// <summary>
        /// Batch compress checks bBatchCompressDisable and method_47 but not method_54, so the form
        /// opens whenever method_47 returns false.
        /// </summary>
        private void cbBatchCompress_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                cClientEnum.enProductStatus enClientProductStatus = (App.object_0 as MainWindow).GetProductStatus();

                if (!(enClientProductStatus == 0 && cGlobalSettings.bBatchCompressDisable))
                {
                    if (!(App.object_0 as MainWindow).method_47())
                    {
                        (App.object_0 as MainWindow).ShowBatchCompressForm();
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatchCompressBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                    }
                }
                else
                    (App.object_0 as MainWindow).Show_UnlockProFeature(App.object_0 as Window, cTrackingParameters.eNagName.UnlockFeatureNag_BatchCompress.ToString());

            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbBatchCompress_PreviewMouseLeftButtonDown: ", exp);
            }
        }

        /// <summary>
        /// Batch OCR is gated by bOCRDisable and, like compress, opens its form after only the
        /// method_47 check.
        /// </summary>
        private void cbBatchOCR_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                cClientEnum.enProductStatus enClientProductStatus = (App.object_0 as MainWindow).GetProductStatus();

                if (!(enClientProductStatus == 0 && cGlobalSettings.bOCRDisable))
                {
                    if (!(App.object_0 as MainWindow).method_47())
                    {
                        (App.object_0 as MainWindow).ShowBatchOCRForm();
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.cbBatchOcr.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                    }
                }
                else
                    (App.object_0 as MainWindow).Show_UnlockProFeature(App.object_0 as Window, cTrackingParameters.eNagName.UnlockFeatureNag_BatchOCR.ToString());

            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbBatchOCR_PreviewMouseLeftButtonDown: ", exp);
            }
        }
        /// <summary>
        /// Word count needs an open document view: with a view it opens frmWordCount for that page
        /// count, and without one it calls ucMain's browse handler.
        /// </summary>
        private void cbWordCount_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // When method_47 returns true the click is ignored, both the form and the browse
                // fallback.
                if (!(App.object_0 as MainWindow).method_47())
                {
                    ucSingleThumbNailView objSingleViewPages = cGlobalSettings.smethod_126();
                    if (objSingleViewPages != null)
                    {
                        (App.object_0 as MainWindow).frmWordCount_0 = new frmWordCount();
                        (App.object_0 as MainWindow).frmWordCount_0.TotalPages = objSingleViewPages.singleThumbDocViewer.PageCount;
                        (App.object_0 as MainWindow).Show_Progress((App.object_0 as MainWindow).frmWordCount_0);
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.WordCountBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                    }
                    else
                    {
                        (((App.object_0 as MainWindow).oMain) as ucMain).btnBrowse_Click(null, null);
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbWordCount_PreviewMouseLeftButtonDown: ", exp);
            }
        }

        /// <summary>
        /// Same flow as word count, but the page count goes into
        /// frmInsertPageNumber.LoadUserControl before the form is shown.
        /// </summary>
        private void cbInsertPagenumbers_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!(App.object_0 as MainWindow).method_47())
                {
                    ucSingleThumbNailView objSingleViewPages = cGlobalSettings.smethod_126();
                    if (objSingleViewPages != null)
                    {
                        (App.object_0 as MainWindow).frmInsertPageNumber_0 = new frmInsertPageNumber();
                        (App.object_0 as MainWindow).frmInsertPageNumber_0.LoadUserControl(objSingleViewPages.singleThumbDocViewer.PageCount);
                        (App.object_0 as MainWindow).Show_Progress((App.object_0 as MainWindow).frmInsertPageNumber_0);
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.InsertPageNumberBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                    }
                    else
                    {
                        (((App.object_0 as MainWindow).oMain) as ucMain).btnBrowse_Click(null, null);
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbInsertPagenumbers_PreviewMouseLeftButtonDown: ", exp);
            }
        }

        /// <summary>
        /// Same flow as word count, with the page count assigned to frmBatesNumber.PageCount; the
        /// early return and the negated check both stop when method_47 returns true.
        /// </summary>
        private void cbBatesNumber_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if ((App.object_0 as MainWindow).method_47())
                    return;
                if (!(App.object_0 as MainWindow).method_47())
                {
                    ucSingleThumbNailView objSingleViewPages = cGlobalSettings.smethod_126();
                    if (objSingleViewPages != null)
                    {
                        (App.object_0 as MainWindow).frmBatesNumber_0 = new frmBatesNumber();
                        (App.object_0 as MainWindow).frmBatesNumber_0.PageCount = objSingleViewPages.singleThumbDocViewer.PageCount;
                        (App.object_0 as MainWindow).Show_Progress((App.object_0 as MainWindow).frmBatesNumber_0);
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatesNumbeBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                    }
                    else
                    {
                        (((App.object_0 as MainWindow).oMain) as ucMain).btnBrowse_Click(null, null);
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbBatesNumber_PreviewMouseLeftButtonDown: ", exp);
            }
        }

        /// <summary>
        /// Merge goes straight to ucMain.btnCombine_Click with no edition or method_47 check here,
        /// and logs no tracking event.
        /// </summary>
        private void BtnMerge_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                (((App.object_0 as MainWindow).oMain) as ucMain).btnCombine_Click(null, null);
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: BtnMerge_Click: ", exp);
            }
        }

        /// <summary>
        /// Repair calls ucMain.btnRepair_Click and logs the RepairPDFBtn tracking event only if
        /// that call returns without throwing.
        /// </summary>
        private void BtnRepair_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                (((App.object_0 as MainWindow).oMain) as ucMain).btnRepair_Click();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RepairPDFBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());

            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: BtnRepair_Click: ", exp);
            }
        }

        /// <summary>
        /// Switches the main area to the Forms panel: it shows MainWindow.btnForms, sets
        /// SelectionType to 16, and puts ucAction_Forms_0 in place of the tools panel.
        /// </summary>
        private void cbForms_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!(App.object_0 as MainWindow).method_47())
                {
                    (App.object_0 as MainWindow).btnForms.Visibility = Visibility.Visible;
                    (App.object_0 as MainWindow).SelectionType = 16;
                    // Clearing cbOthers' selection keeps the combo from showing the Forms item as
                    // chosen after the panel switch.
                    cbOthers.SelectedIndex = -1;
                    (((App.object_0 as MainWindow).oMain) as ucMain).stkChildrens.Children.Clear();
                    (((App.object_0 as MainWindow).oMain) as ucMain).stkChildrens.Children.Add((App.object_0 as MainWindow).ucAction_Forms_0);
                    // Hiding cbForms and setting blnIsFormsFound together keeps it hidden now and
                    // makes LoadString keep it hidden on every later load.
                    cbForms.Visibility = Visibility.Collapsed;
                    cGlobalSettings.blnIsFormsFound = true;
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbForms_PreviewMouseLeftButtonDown: ", exp);
            }
        }

        /// <summary>
        /// Export images reuses frmCustomPageRangeSettings with
        /// eCustomPageRangeProcess.ExportImages; it has no method_47 check.
        /// </summary>
        private void cbExtarctImages_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With no document view, smethod_126 returns null, the PageCount access throws, the
            // catch logs it, and no form is shown.
            try
            {
                (App.object_0 as MainWindow).frmCustomPageRangeSettings_0 = null;
                (App.object_0 as MainWindow).frmCustomPageRangeSettings_0 = new frmCustomPageRangeSettings();
                (App.object_0 as MainWindow).frmCustomPageRangeSettings_0.method_1(cGlobalSettings.smethod_126().singleThumbDocViewer.PageCount);
                (App.object_0 as MainWindow).frmCustomPageRangeSettings_0.SetProcess(eCustomPageRangeProcess.ExportImages);
                (App.object_0 as MainWindow).Show_Progress((App.object_0 as MainWindow).frmCustomPageRangeSettings_0);
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: CbExtarctImages_PreviewMouseLeftButtonDown: ", exp);
            }
        }
    }
}
