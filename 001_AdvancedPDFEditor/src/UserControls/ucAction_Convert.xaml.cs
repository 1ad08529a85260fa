/*
 * Hosts the convert panel: its buttons start conversions from the open PDF to other formats,
 * create PDFs from other files, run batch jobs, or open the scanner dialog. Both the constructor
 * and the Loaded handler put a new cActionConvert on the MainWindow held in App.object_0 and bind
 * this control to that same instance, so ToggleAction calls and the bindings share one object.
 * UpdateUIData hides entries based on a registry value and feature checks, and Loaded applies
 * localized text and per-language layout tweaks. Most click handlers run the same guard chain
 * through MainWindow and ucMain; every handler logs exceptions through cLogger_0.method_16 and
 * swallows them.
 */
using AdvancedPDFEditor.ControlMethods;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    public partial class ucAction_Convert : UserControl
    {
        /// <summary>
        /// Holds the value last taken from a clicked control's Tag in BtnAction_Click; it keeps the
        /// enum's default value until such a click happens.
        /// </summary>
        public eActionConvert eActionConvert_0;
        /// <summary>
        /// Filled from Window.GetWindow in UserControl_Loaded, so it is null until the control has
        /// loaded.
        /// </summary>
        private Window parentWindow = null;
        public ucAction_Convert()
        {
            // Must run before LoadWindowClass, because UpdateUIData sets Visibility on named
            // elements such as cbfromScanner that exist only after the XAML is loaded.
            InitializeComponent();

            LoadWindowClass();
        }

        private void LoadWindowClass()
        {
            // When App.object_0 is null, no cActionConvert is created, no DataContext is set and
            // UpdateUIData is skipped, so every entry keeps the visibility declared in XAML.
            if (App.object_0 != null)
            {
                ((MainWindow)App.object_0).cActionConvert_0 = new cActionConvert();
                // A new cActionConvert replaces any instance MainWindow held before, and the
                // control binds to that exact object so later ToggleAction calls on MainWindow
                // change what the bindings display.
                this.DataContext = ((MainWindow)App.object_0).cActionConvert_0;

                // Runs only after the DataContext is set, and only from this path; the Loaded
                // handler does not repeat it.
                UpdateUIData();
            }
        }

        private void UpdateUIData()
        {
            try
            {
                // Registry.GetValue returns null when the key is absent and the supplied default 0
                // when only the value is absent; Convert.ToInt32(null) is 0, so in both cases the
                // else branch runs.
                object ObjScanner_Og = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Drarotec\Drarotec PDF Editor", "erpf", 0);
                // Only a value of exactly 1 takes this branch, and it hides just the scanner entry
                // and skips every feature check below, so batch and PDF/A entries stay visible. A
                // stored string that is not a number makes Convert.ToInt32 throw, which the catch
                // logs, leaving all entries visible.
                if (Convert.ToInt32(ObjScanner_Og) == 1)
                {
                    cbfromScanner.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Each entry is hidden only when IsProductLowVersion is true for its own
                    // feature and smethod_1 returns false; the four checks are independent, so any
                    // mix of entries can end up hidden.
                    if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Convert_ScannerToPDF) && !cGlobalSettings.cRegDetails.smethod_1())
                    {
                        cbfromScanner.Visibility = Visibility.Collapsed;
                    }
                    if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Convert_BatchProcess) && !cGlobalSettings.cRegDetails.smethod_1())
                    {
                        // The divider is hidden together with the batch entry, so the two always
                        // disappear as a pair from this code.
                        cbBatchProcess.Visibility = Visibility.Collapsed;
                        brd_divider.Visibility = Visibility.Collapsed;
                    }
                    if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Convert_ConvertTo_PDfA) && !cGlobalSettings.cRegDetails.smethod_1())
                    {
                        cbToPDFA.Visibility = Visibility.Collapsed;
                    }
                    if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Convert_ConvertFrom_PdfA) && !cGlobalSettings.cRegDetails.smethod_1())
                    {
                        cbfromPdfa.Visibility = Visibility.Collapsed;
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception stops the remaining checks, while entries already collapsed before
                // it stay collapsed.
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: UpdateUIData: ", ex);
            }
        }

        /// <summary>
        /// Fills captions and tooltips from cResourceManager; chained assignments give a toolbar
        /// button and its menu twin one shared string, and the string key for each control is fixed
        /// here.
        /// </summary>
        private void ChangedContentforWidgets()
        {
            btnWord.Content = btnWordMenu.Content = cResourceManager.GetString("IDS_CONVERT_WORD");
            btnWord.ToolTip = cResourceManager.GetString("IDS_CONVERT_WORD");
            btnExcel.Content = btnExcelMenu.Content = cResourceManager.GetString("IDS_CONVERT_EXCEL");
            btnExcel.ToolTip = cResourceManager.GetString("IDS_CONVERT_EXCEL");
            btnPPT.Content = btnPowerPoint.Content = cResourceManager.GetString("IDS_CONVERT_PPT");
            btnPowerPoint.ToolTip = cResourceManager.GetString("IDS_CONVERT_PPT");
            btnImage.Content = btnImageMenu.Content = cResourceManager.GetString("IDS_CONVERT_IMAGE");
            btnImage.ToolTip = cResourceManager.GetString("IDS_CONVERT_IMAGE");
            cbToText.Content = cResourceManager.GetString("IDS_CONVERT_TEXT");
            cbToHtml.Content = cResourceManager.GetString("IDS_CONVERT_HTML");
            cbToSVG.Content = cResourceManager.GetString("IDS_CONVERT_SVG");
            cbToXPS.Content = cResourceManager.GetString("IDS_CONVERT_XPS");
            cbToPDFA.Content = cResourceManager.GetString("IDS_CONVERT_PDFA");
            cbToEPUB.Content = cResourceManager.GetString("IDS_CONVERT_EPUB");
            // cbBatchProcess, cbOthers and cbCreatePdf are set through Text rather than Content,
            // unlike the other entries.
            cbBatchProcess.Text = cResourceManager.GetString("IDS_BATCHPROCESS");
            cbBatchConvert.Content = cResourceManager.GetString("IDS_BATCHCONVERT_HEADER_MSG");
            cbBatchCreate.Content = cResourceManager.GetString("IDS_BATCHCREATE");
            cbOthers.ToolTip = cResourceManager.GetString("IDS_PDFTOOTHERS");
            cbOthers.Text = cResourceManager.GetString("IDS_CONVERT_TO");
            cbCreatePdf.Text = cResourceManager.GetString("IDS_CREATE_HEADER");
            cbfromWord.Content = cResourceManager.GetString("IDS_CREATE_WORD");
            cbfromExcel.Content = cResourceManager.GetString("IDS_CREATE_EXCEL");
            cbfromPPT.Content = cResourceManager.GetString("IDS_CREATE_PPT");
            cbfromImage.Content = cResourceManager.GetString("IDS_CREATE_IMAGE");
            cbfromText.Content = cResourceManager.GetString("IDS_CREATE_TEXT");
            cbfromHtml.Content = cResourceManager.GetString("IDS_CREATE_HTML");
            cbfromSvg.Content = cResourceManager.GetString("IDS_CREATE_SVG");
            cbfromEpub.Content = cResourceManager.GetString("IDS_CREATE_EPUB");
            cbfromPdfa.Content = cResourceManager.GetString("IDS_CREATE_PDFA");
            cbfromXps.Content = cResourceManager.GetString("IDS_CREATE_XPS");
            cbfromCAD.Content = cResourceManager.GetString("IDS_CREATE_CAD");
            cbfromScanner.Content = cResourceManager.GetString("IDS_SCANNERTOPDF");
        }

        /// <summary>
        /// Adjusts widths, font size, alignment and button styles for the language code from
        /// cScanSettings_0.method_16().method_0(). The conditions are separate ifs, but since one
        /// code is compared each time, at most one branch applies in practice; for example "de"
        /// sets width 220, font size 11 and left alignment on both batch items. Codes with no
        /// branch or with an empty branch keep the XAML layout.
        /// </summary>
        private void ContentMultilingual()
        {
            // The language code is read again in every condition rather than stored once.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                cbBatchProcess.Width = 220;
                cbBatchProcess.FontSize = 11;
                cbBatchConvert.HorizontalAlignment = HorizontalAlignment.Left;
                cbBatchCreate.HorizontalAlignment = HorizontalAlignment.Left;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja")
            {
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")
            {
                // Spanish gets the same left alignment as German but a width of 170 and no font
                // size change.
                cbBatchProcess.Width = 170;
                cbBatchConvert.HorizontalAlignment = HorizontalAlignment.Left;
                cbBatchCreate.HorizontalAlignment = HorizontalAlignment.Left;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "no")
            {
                // Norwegian only narrows the batch caption to 170, leaving alignment unchanged.
                cbBatchProcess.Width = 170;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                // French applies pdfOptionButton_ML_Style to all four convert-to buttons,
                // including btnPowerPoint.
                btnWord.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnExcel.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnPowerPoint.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnImage.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
            {
                // Finnish only sets the batch caption width, to 160.
                cbBatchProcess.Width = 160;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
            {
                Style _Fr;
                // Dutch and Brazilian Portuguese restyle btnWord, btnExcel and btnImage only, so
                // btnPowerPoint keeps its default style here, unlike the French branch.
                btnWord.Style = btnExcel.Style = btnImage.Style = _Fr = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                Style _Fr;
                // Russian gets the same three-button style change as the Dutch branch.
                btnWord.Style = btnExcel.Style = btnImage.Style = _Fr = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "da" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
            {
            }
        }
        #region Action button Events
        /// <summary>
        /// Captions and layout are set here rather than in the constructor. Loaded can fire again
        /// when the control is put back into a visual tree, and each time a new cActionConvert
        /// replaces the current one when oMain is set, so any state toggled on the earlier instance
        /// is dropped from the binding.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Window.GetWindow returns null when the control is not hosted in a window.
            parentWindow = Window.GetWindow(this);

            //Change content values for buttons based on resource selection.
            ChangedContentforWidgets();
            // Runs after the captions are set, so width and style changes apply to controls that
            // already hold their localized text.
            ContentMultilingual();

            // This guard tests MainWindow.oMain, whereas LoadWindowClass tests App.object_0
            // itself.
            if (((MainWindow)App.object_0).oMain != null)
            {
                ((MainWindow)App.object_0).cActionConvert_0 = new cActionConvert();
                this.DataContext = ((MainWindow)App.object_0).cActionConvert_0;
            }
        }



        /// <summary>
        /// Shared click handler for toggle buttons that carry an eActionConvert in Tag. A null Tag
        /// returns at once; a Tag of another type skips the toggle but still runs UpdateLayout; a
        /// sender that is not a Control leaves control null, and the resulting exception is logged.
        /// </summary>
        private void BtnAction_Click(object sender, RoutedEventArgs e)
        {
            Control control;

            try
            {
                control = sender as Control;
                if (control.Tag == null) return;

                if (control.Tag is eActionConvert)
                {
                    // The field is updated before ToggleAction, so it reflects the clicked value
                    // even if ToggleAction throws.
                    this.eActionConvert_0 = (eActionConvert)control.Tag;
                    ((MainWindow)App.object_0).cActionConvert_0.ToggleAction(this.eActionConvert_0);
                }
                // Forces a synchronous layout pass so changes caused by the toggle are measured
                // and arranged at once.
                this.UpdateLayout();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: BtnAction_Click: ", ex);
            }

        }
        #endregion

        #region Convert to Actions
        /// <summary>
        /// Converts the current document to HTML. The guards run in a fixed order: method_47 true
        /// stops the click; smethod_126 null opens the browse action of ucMain and stops, so this
        /// click starts no conversion; method_54 false stops; then method_53 runs, bool_13 is
        /// cleared and ucMain.method_43 gets the Html target.
        /// </summary>
        private void cbToHtml_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // This check comes first, before any dialog or state change.
                if (((MainWindow)App.object_0).method_47())
                    return;

                // The browse call is made on ucMain with null sender and arguments, as a direct
                // method call rather than a routed event.
                if (cGlobalSettings.smethod_126() == null)
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    return;
                }
                // Reached only when smethod_126 returned a non-null value.
                if (!((MainWindow)App.object_0).method_54())
                    return;

                ((MainWindow)App.object_0).method_53();
                // bool_13 is cleared after method_53 and before method_43, keeping the same order
                // as every other conversion handler in this control.
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.Html);

                // The tracking call is reached only if method_43 returned without throwing.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoHtml.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbToHtml_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same guard chain as the HTML handler with the Epub target, but this handler makes no
        /// tracking call.
        /// </summary>
        private void cbToEPUB_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;

                if (cGlobalSettings.smethod_126() == null)
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    return;
                }

                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();

                cGlobalSettings.bool_13 = false;
                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.Epub);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbToEPUB_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same guard chain with the Svg target, followed by the pdftoSvg tracking event.
        /// </summary>
        private void cbToSVG_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;

                if (cGlobalSettings.smethod_126() == null)
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);

                    return;
                }

                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();

                cGlobalSettings.bool_13 = false;
                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.Svg);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoSvg.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbToSVG_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same guard chain with the Xps target, followed by the pdftoXps tracking event.
        /// </summary>
        private void cbToXPS_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;

                if (cGlobalSettings.smethod_126() == null)
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    return;
                }
                if (!((MainWindow)App.object_0).method_54()) return;



                ((MainWindow)App.object_0).method_53();

                cGlobalSettings.bool_13 = false;
                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.Xps);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoXps.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbToXPS_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same guard chain with the Pptx target.
        /// </summary>
        private void btnPPT_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47())
                    return;

                if (cGlobalSettings.smethod_126() == null)
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    return;
                }
                if (!((MainWindow)App.object_0).method_54())
                    return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.Pptx);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoPPt.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: CbToPPT_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same guard chain with the Docx target.
        /// </summary>
        private void btnWordMenu_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;

                if (cGlobalSettings.smethod_126() == null)
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    return;
                }

                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.Docx);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoPPt.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: BtnWord_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same guard chain with the Xlsx target.
        /// </summary>
        private void btnExcelMenu_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;

                if (cGlobalSettings.smethod_126() == null)
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    return;
                }

                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;


                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.Xlsx);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoPPt.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: BtnExcel_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same guard chain with the Jpeg target.
        /// </summary>
        private void btnImageMenu_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;

                if (cGlobalSettings.smethod_126() == null)
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    return;
                }

                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.Jpeg);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoPPt.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: BtnImage_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Unlike the other convert-to handlers, ApplicationShouldTrialExpire is checked first and
        /// can stop the click before method_47 is consulted; the target is pdf1a.
        /// </summary>
        private void cbToPDFA_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).ApplicationShouldTrialExpire()) return;

                if (((MainWindow)App.object_0).method_47()) return;

                if (cGlobalSettings.smethod_126() == null)
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    return;
                }

                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;
                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.pdf1a);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftopdfA.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbToPDFA_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same guard chain with the Txt target, followed by the pdfTotext tracking event.
        /// </summary>
        private void cbToText_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;

                if (cGlobalSettings.smethod_126() == null)
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                    return;
                }
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.Txt);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdfTotext.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbToText_PreviewMouseLeftButtonDown: ", ex);
            }
        }


        #endregion

        #region Convert From Actions
        /// <summary>
        /// Create-from handlers skip the smethod_126 check, so they proceed whether or not it
        /// returns null; only method_47 and method_54 can stop them before method_53 runs, bool_13
        /// is cleared and ucMain.method_48 is called.
        /// </summary>
        private void cbfromWord_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;

                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).method_48();

                // Logged only after method_48 returns without throwing.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.wordtopdf.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbfromWord_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same chain, then ucMain's Excel handler is called directly with null sender and
        /// arguments.
        /// </summary>
        private void cbfromExcel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).btnOpenExcelToPDF_Click(null, null);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.excelTopdf.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbfromExcel_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same chain, then ucMain's PowerPoint handler is called directly with null sender and
        /// arguments.
        /// </summary>
        private void cbfromPPT_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).btnPppToPdf_Click(null, null);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pptTopdf.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbfromPPT_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same chain, then ucMain's images handler is called directly with null sender and
        /// arguments.
        /// </summary>
        private void cbfromImage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).btnImagesToPDf_Click(null, null);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.Imagetopdf.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbfromImage_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same chain ending in ucMain.TextToPdf.
        /// </summary>
        private void cbfromText_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).TextToPdf();

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.texttopdf.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbfromText_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// As in the PDF/A export handler, ApplicationShouldTrialExpire is checked before
        /// method_47; the work ends in ucMain.CreateFromPdf.
        /// </summary>
        private void cbfromPdfa_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).ApplicationShouldTrialExpire()) return;
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).CreateFromPdf();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdfatoPdf.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbfromPdfa_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same chain ending in ucMain.HtmlToPdf.
        /// </summary>
        private void cbfromHtml_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).HtmlToPdf();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.htmltopdf.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbfromHtml_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same chain ending in ucMain.EpubToPdf, with no tracking call afterwards.
        /// </summary>
        private void cbfromEpub_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).EpubToPdf();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbfromEpub_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same chain ending in ucMain.SvgToPdf.
        /// </summary>
        private void cbfromSvg_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).SvgToPdf();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.svgtopdf.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbfromSvg_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same chain, then ucMain's XPS handler is called directly with null sender and arguments.
        /// </summary>
        private void cbfromXps_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).btnXpsToPdf_Click(null, null);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.xpstopdf.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: cbfromXps_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Runs a batch conversion after an extra gate. When GetProductStatus equals NotValidate
        /// and bool_18 is true, the unlock dialog for batch convert is shown and the click ends. If
        /// only one of the two holds, for example NotValidate with bool_18 false, the click falls
        /// through to the trial check and the usual guard chain.
        /// </summary>
        private void cbBatchConvert_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The status is compared with Equals against the boxed enum value, so it matches
                // only when GetProductStatus yields that same value of that enum type.
                if (((MainWindow)App.object_0)
                    .GetProductStatus()
                    .Equals((object)cClientEnum.enProductStatus.NotValidate) && cGlobalSettings.bool_18)
                {
                    (App.object_0 as MainWindow)
                        .Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_BatchConvert.ToString());
                    return;
                }

                // Checked after the unlock gate, so the unlock dialog takes precedence over the
                // trial check.
                if (((MainWindow)App.object_0).ApplicationShouldTrialExpire())
                    return;

                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).BatchConvert(0);

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatchConvertBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: CbBatchConvert_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same gate order as batch convert, but keyed on bool_19 and the batch create unlock
        /// dialog, ending in ucMain.BatchCreate.
        /// </summary>
        private void cbBatchCreate_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0)
                    .GetProductStatus()
                    .Equals((object)cClientEnum.enProductStatus.NotValidate) && cGlobalSettings.bool_19)
                {
                    (App.object_0 as MainWindow).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_BatchCreate.ToString());
                    return;
                }

                if (((MainWindow)App.object_0).ApplicationShouldTrialExpire())
                    return;

                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).BatchCreate();

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BatchCreateBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: CbBatchCreate_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Opens the scanner dialog behind the same unlock gate keyed on bool_26, then the trial
        /// check and method_47. This handler does not call method_54 or method_53 and leaves
        /// bool_13 as it is.
        /// </summary>
        private void CbfromScanner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0)
                    .GetProductStatus()
                    .Equals((object)cClientEnum.enProductStatus.NotValidate) && cGlobalSettings.bool_26)
                {
                    (App.object_0 as MainWindow).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_ScannerPDF.ToString());
                    return;
                }

                if (((MainWindow)App.object_0).ApplicationShouldTrialExpire())
                    return;

                // A new dialog is created on every click and stored on MainWindow, replacing any
                // earlier reference there.
                if (((MainWindow)App.object_0).method_47()) return;

                ((MainWindow)App.object_0).frmGetImagesfromScanner_0 = new Views.Scanner.frmGetImagesfromScanner();
                ((MainWindow)App.object_0).frmGetImagesfromScanner_0.eScannerMode = cClientEnum.eScannerMode.ScanToPdf;
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmGetImagesfromScanner_0, (Window)(App.object_0 as MainWindow), true);

                // The ScanToPdf mode is set before Show_Progress, so the dialog already has its
                // mode when it is shown; the tracking call follows the dialog call.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CreatePdfFromScanner.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: CbfromScanner_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Same create-from chain ending in ucMain.DwgToPdf.
        /// </summary>
        private void CbfromCAD_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;

                ((ucMain)((MainWindow)App.object_0).oMain).DwgToPdf();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.cadtopdf.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: CbfromCAD_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        /// <summary>
        /// Exports to the dxf target through method_43 like the convert-to handlers, but without
        /// the smethod_126 check, so method_54 is the only test after method_47.
        /// </summary>
        private void cbToCAD_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).method_47()) return;
                if (!((MainWindow)App.object_0).method_54()) return;

                ((MainWindow)App.object_0).method_53();
                cGlobalSettings.bool_13 = false;
                ((ucMain)((MainWindow)App.object_0).oMain).method_43(cClientEnum.eConvertExtensions.dxf);

                // Logged only when method_43 returns without throwing.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoCad.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Convert:: CbToCAD_PreviewMouseLeftButtonDown: ", ex);
            }
        }

        #endregion
    }

}
