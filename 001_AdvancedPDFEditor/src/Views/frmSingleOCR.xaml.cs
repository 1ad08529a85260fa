/*
 * Runs a single-document OCR dialog. It shows page-range, output-folder, language and format
 * choices, validates them, and hands the open document to the shared OCROperations singleton on a
 * worker thread. The constructor gives that singleton fresh convertOptions and points its
 * onProgress callback at GetProgress, and the radio and combo handlers then write the user's
 * choices straight into those options. btnOCR_Click fills the shared cGlobalSettings.list_2 with
 * page numbers, and PerformOCR reads the mode and folder back through the Dispatcher and runs the
 * converter matching cbConvertMode. ConvertEndProcess_Inner locks or unlocks the controls around a
 * run, and ConvertEndProcess either opens a confirmation nag with the result path or opens the
 * resulting PDF in a tab.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.UserControls;
using ComDocumentAIKit;
using ComPDFKit_Conversion.Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmSingleOCR.xaml
    /// </summary>
    public partial class frmSingleOCR : Window
    {
        /// <summary>
        /// Row type shared by two combo boxes. cbOutputFolder rows use only Content, while cbOption
        /// rows use Id and OCROptions. Id 0 is the row labelled by IDS_OCR_OPTIONS_OTHERS and Id 1
        /// the row labelled by IDS_OCR_OPTIONS_PDF, and PerformOCR branches on that Id.
        /// </summary>
        class OCRData
        {
            /// <summary>
            /// Compared in cbOption_SelectionChanged and PerformOCR; it is left at 0 for
            /// output-folder rows.
            /// </summary>
            public int Id { get; set; }
            /// <summary>
            /// Display text for output-folder rows. For the fifth row added after a custom pick it
            /// holds the chosen folder path, which the default branch of
            /// cbOutputFolder_SelectionChanged reads back as the output path.
            /// </summary>
            public string Content { get; set; }
            /// <summary>
            /// Localized label for cbOption rows; output-folder rows leave it null.
            /// </summary>
            public string OCROptions { get; set; }
        }

        /// <summary>
        /// Page count of the open document, set through SetOCROptions before the window loads. It
        /// bounds every page number IsValid accepts, drives the all-pages list in btnOCR_Click and
        /// is the denominator of the progress percentage.
        /// </summary>
        private int totalPages;
        /// <summary>
        /// Backing list of cbOutputFolder: four fixed entries, plus a fifth holding the folder path
        /// after a custom folder is picked.
        /// </summary>
        private List<OCRData> OcrFolderData = null;
        /// <summary>
        /// Backing list of cbOption, built by LoadOCROptionsData with one or two rows depending on
        /// the product level and trial mode.
        /// </summary>
        private List<OCRData> ocrOptionsData = null;
        private string folderPath = string.Empty;
        /// <summary>
        /// Static, so the chosen output folder is shared by every instance of this window.
        /// PerformOCR reads it on the worker thread when the first output-folder entry is not
        /// selected; otherwise SetOutputPath overwrites it with the source file's folder.
        /// </summary>
        private static string folderPath_2 = string.Empty;
        public frmSingleOCR()
        {
            InitializeComponent();
            // Every new dialog starts from a new ConvertOptions object, and Window_Loaded reflects
            // its values in the language combo and the radio buttons. Choices made in an earlier
            // dialog therefore do not carry over through this object.
            OCROperations.Instance.convertOptions = new OCROperations.ConvertOptions();
            // onProgress is a single slot on the shared singleton, so the dialog constructed last
            // is the one whose GetProgress receives progress reports.
            OCROperations.Instance.onProgress = GetProgress;
            // Runs after InitializeComponent because it changes the visibility of the format items
            // defined in XAML and fills cbOption.
            SetOCR_OptionsStatus();
        }
        /// <summary>
        /// Hides each OCR output format that the product level does not include, unless the app is
        /// in trial mode, then fills the option combo. Any exception is swallowed so the dialog
        /// still opens.
        /// </summary>
        private void SetOCR_OptionsStatus()
        {
            try
            {
                // All eight checks follow the same pattern: an item is collapsed only when its
                // feature counts as low-version and trial mode is off, so trial users see every
                // format.
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_Excel))
                    if (!cGlobalSettings.IsAppInTrialMode())
                        cbiExcel.Visibility = Visibility.Collapsed;
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_HTML))
                    if (!cGlobalSettings.IsAppInTrialMode())
                        cbiHTML.Visibility = Visibility.Collapsed;
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_JPEG))
                    if (!cGlobalSettings.IsAppInTrialMode())
                        cbiJPEG.Visibility = Visibility.Collapsed;
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_PNG))
                    if (!cGlobalSettings.IsAppInTrialMode())
                        cbiPNG.Visibility = Visibility.Collapsed;
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_PPT))
                    if (!cGlobalSettings.IsAppInTrialMode())
                        cbiPPT.Visibility = Visibility.Collapsed;
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_RTF))
                    if (!cGlobalSettings.IsAppInTrialMode())
                        cbiRTF.Visibility = Visibility.Collapsed;
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_Text))
                    if (!cGlobalSettings.IsAppInTrialMode())
                        cbiText.Visibility = Visibility.Collapsed;
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_Word))
                    if (!cGlobalSettings.IsAppInTrialMode())
                        cbiWord.Visibility = Visibility.Collapsed;
                // Fills cbOption and sets its first selection. A failure in the checks above skips
                // this call, because both sit in the same try block.
                LoadOCROptionsData();
            }
            catch(Exception)
            {

            }
        }
        #region GetProgress
        /// <summary>
        /// Marshals to the UI thread with Dispatcher.Invoke, which blocks the caller until the
        /// update is done, so it can be called from the OCR worker thread. Errors while updating
        /// are logged through cLogger_0.method_16 and never reach the caller.
        /// </summary>
        private void GetProgress(int Progress)
        {
            this.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // The first progress report closes the main window's frmWait_0, which
                    // PerformOCR opens for the Id 0 option; later reports leave it alone.
                    if (Progress == 1)
                        if ((MainWindow)App.Current.MainWindow != null &&
                            ((MainWindow)App.Current.MainWindow).frmWait_0 != null)
                            ((MainWindow)App.Current.MainWindow).frmWait_0.Close();

                    stkProgress.Visibility = System.Windows.Visibility.Visible;
                    lblProgress.Text = cResourceManager.GetString("IDS_OCR_PROGRESS");
                    // Treats Progress as the pages done out of totalPages: with 3 of 12 pages the
                    // bar shows 3*100/12 = 25. The division is done in double, so a remainder is
                    // kept rather than truncated.
                    progressBar.Value = (double)(Progress * 100) / (double)totalPages;
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("frmSingleOCR:: GetProgress: ", ex, true);
                }
            }));

        }
        #endregion
        #region Load multilingual controls
        /// <summary>
        /// Sets every label and radio caption from resource strings, disables Cancel until a run
        /// starts, and fills the output-folder combo.
        /// </summary>
        private void LoadMultilingualControls()
        {
            txtHeader.Text = cResourceManager.GetString("IDS_OCR_HEADER");
            rdoAll.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_ALL");
            rdoCurrent.Content = cResourceManager.GetString("IDS_CURRENTPAGE");
            rdoCustom.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_PAGERANGE");
            lblOption.Text = cResourceManager.GetString("IDS_OCROPTION") + ":";
            lblLang.Text = cResourceManager.GetString("IDS_OCR_LANG") + ":";
            lblOutputFolder.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FOLDER");
            lblConvertMode.Text = cResourceManager.GetString("IDS_BATCHCONVERT_MODE");
            lblLayoutOption.Text = cResourceManager.GetString("IDS_LAYOUTOpt") + ":";
            lblContentOption.Text = cResourceManager.GetString("IDS_CONTENTOPT") + ":";
            lblWorksheetOption.Text = cResourceManager.GetString("IDS_WORKSHEETOPT") + ":";
            rdoAllContent.Content = cResourceManager.GetString("IDS_ALLCONTENT");
            rdoOnlyText.Content = cResourceManager.GetString("IDS_ONLYTEXT");
            rdoOnlyTable.Content = cResourceManager.GetString("IDS_ONLYTABLE");
            rdoForEachPage.Content = cResourceManager.GetString("IDS_FORPAGE");
            rdoForEachTable.Content = cResourceManager.GetString("IDS_FORTABLE");
            rdoDocument.Content = cResourceManager.GetString("IDS_FORDOC");
            rdoFlowTable.Content = cResourceManager.GetString("IDS_FLOWLAYOUT_TABLE");
            rdoFlow.Content = cResourceManager.GetString("IDS_FLOWLAYOUT");
            rdoPage.Content = cResourceManager.GetString("IDS_PAGELAYOUT");
            btnOCR.Content = cResourceManager.GetString("IDS_TOOLS_PERFORMOCR");
            btnCancel.Content = cResourceManager.GetString("IDS_STOP");
            btnInfo.Content = cResourceManager.GetString("IDS_EXAMPLE");
            // Cancel becomes usable only once ConvertEndProcess_Inner(true) marks a run as
            // started.
            btnCancel.IsEnabled = false;
            // The combo ends up on index 0, the original-folder entry, so by default PerformOCR
            // writes beside the source file.
            LoadOutputFolderComboBox();
        }
        /// <summary>
        /// Applies alternative styles and paddings to some controls for a set of UI language codes.
        /// The code comes from cGlobalSettings.cScanSettings_0.method_16().method_0() and is
        /// trimmed and lower-cased before each comparison. The blocks are independent, so one code
        /// can match several: "it" matches the first three, and "ru" matches the third and the
        /// Russian block.
        /// </summary>
        private void ContentMultilingual()
        {
            // Only "de" and "it" switch the OCR button to btn_convert_styl_ML. FindResource throws
            // if that key is missing, and this method has no catch of its own, so such an
            // exception reaches the try in Window_Loaded.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() ==  "it")
                btnOCR.Style = FindResource("btn_convert_styl_ML") as Style;

            // For "sv", "it" and "no", both option labels get 5 units of right padding.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() == "sv" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() == "it" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() == "no")
                lblContentOption.Padding = lblWorksheetOption.Padding = new Thickness(0, 0, 5, 0);

            // The layout radios get SettingsRadioButtonStyle_ML for "it", "fi" and "ru"; "ptbr"
            // gets the same further down.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() == "it" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() == "fi" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() == "ru")
                rdoPage.Style = rdoFlow.Style = rdoFlowTable.Style =
                        FindResource("SettingsRadioButtonStyle_ML") as Style;

            // French changes the layout label padding, restyles the six content and worksheet
            // radios, and copies the Example caption into the info image's tooltip.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() == "fr")
            {
                lblLayoutOption.Padding = new Thickness(0, 0, 5, 0);
                ImgInfo.ToolTip = btnInfo.Content;
                rdoAllContent.Style = rdoOnlyText.Style = rdoOnlyTable.Style =
                    rdoForEachPage.Style = rdoForEachTable.Style = rdoDocument.Style =
                        FindResource("SettingsRadioButtonStyle_ML") as Style;
            }

            // Russian restyles only the three worksheet radios here, since its layout radios were
            // already handled above.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() == "ru")
            {
                rdoForEachPage.Style = rdoForEachTable.Style = rdoDocument.Style =
                        FindResource("SettingsRadioButtonStyle_ML") as Style;
                ImgInfo.ToolTip = btnInfo.Content;
            }

            // The "ptbr" code restyles the three layout radios and sets the same info tooltip.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0().Trim().ToLower() == "ptbr")
            {
                rdoPage.Style = rdoFlow.Style = rdoFlowTable.Style =
                        FindResource("SettingsRadioButtonStyle_ML") as Style;
                ImgInfo.ToolTip = btnInfo.Content;
            }
        }
        #endregion
        /// <summary>
        /// Runs once the window is shown. It fills text from the values set through the setters,
        /// localizes, hides the Word and Excel option panels until cbConvertMode_SelectionChanged
        /// shows them, and mirrors the current convertOptions into the language combo and the radio
        /// buttons. Any exception is logged and the window stays open.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows the count set by SetOCROptions; if that setter was never called, this
                // shows 0.
                txtTotalPages.Text = Convert.ToString(totalPages);

                // A range passed in through SetcustomPageRange pre-fills the text box; a null or
                // empty value leaves the box as designed.
                if (!string.IsNullOrEmpty(customPageRange))
                    txtPageRange.Text = customPageRange;

                LoadMultilingualControls();
                ContentMultilingual();
                // These six panels and labels start collapsed. cbConvertMode_SelectionChanged
                // reveals the Word set for mode 1 and the Excel set for mode 2.
                stkWordOptions.Visibility = Visibility.Collapsed;
                lblLayoutOption.Visibility = Visibility.Collapsed;
                stkExcelOptions.Visibility = Visibility.Collapsed;
                lblWorksheetOption.Visibility = Visibility.Collapsed;
                stkExcelWorksheetOptions.Visibility = Visibility.Collapsed;
                lblContentOption.Visibility = Visibility.Collapsed;
                // Maps the enum value directly to a list position, so the combo's items must
                // follow the enum's numbering; cbLanguage_SelectionChanged casts the other way.
                cbLanguage.SelectedIndex = (int)OCROperations.Instance.convertOptions.language;
                // Each helper re-reads its value from the same options before switching, so these
                // calls select the radios that match the stored values.
                ContentOptions(Convert.ToInt32(OCROperations.Instance.convertOptions.contentOption));
                LayoutOptions(Convert.ToInt32(OCROperations.Instance.convertOptions.layout));
                WorksheetOptions(Convert.ToInt32(OCROperations.Instance.convertOptions.worksheetOption));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSingleOCR:: Window_Loaded: ", ex, true);
            }
        }
        /// <summary>
        /// Checks the content radio for the current contentOption: 0 selects rdoOnlyText, 1
        /// rdoOnlyTable and 2 rdoAllContent, and any other value leaves all three unchanged. The
        /// parameter is replaced by the stored value before the switch.
        /// </summary>
        private void ContentOptions(int options = 0)
        {
            options = Convert.ToInt32(OCROperations.Instance.convertOptions.contentOption);
            switch (options)
            {
                case 0:
                    rdoOnlyText.IsChecked = true;
                    break;
                case 1:
                    rdoOnlyTable.IsChecked = true;
                    break;
                case 2:
                    rdoAllContent.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Checks rdoPage for layout value 1 and rdoFlow for 0. rdoFlowTable is never selected
        /// here, and other values leave the radios unchanged.
        /// </summary>
        private void LayoutOptions(int options = 0)
        {
            options = Convert.ToInt32(OCROperations.Instance.convertOptions.layout);
            switch (options)
            {
                case 1:
                    rdoPage.IsChecked = true;
                    break;
                case 0:
                    rdoFlow.IsChecked = true;
                    break;
            }
        }
        /// <summary>
        /// Checks the worksheet radio for the current worksheetOption: 0 selects rdoForEachTable, 1
        /// rdoForEachPage and 2 rdoDocument.
        /// </summary>
        private void WorksheetOptions(int options = 0)
        {
            options = Convert.ToInt32(OCROperations.Instance.convertOptions.worksheetOption);
            switch (options)
            {
                case 0:
                    rdoForEachTable.IsChecked = true;
                    break;
                case 1:
                    rdoForEachPage.IsChecked = true;
                    break;
                case 2:
                    rdoDocument.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Stored and returned through the accessors below; nothing else in this class reads it.
        /// </summary>
        private eCustomPageRangeProcess customPageRangeProcess;
        /// <summary>
        /// Page-range text supplied by the caller; Window_Loaded copies it into txtPageRange when
        /// it is not empty.
        /// </summary>
        private string customPageRange;
        /// <summary>
        /// Calls OCROperations.CancelProcess with the selected convert-mode index as its only
        /// argument, then records a cancel-button tracking event. Errors are logged, not shown.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int selectedIndex = cbConvertMode.SelectedIndex;
                OCROperations.Instance.CancelProcess(selectedIndex);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(),
                    cTrackingParameters.eProductName.OCRWindow.ToString(), true, true, 0, eReminderEventType.None,
                    eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSingleOCR:: btnCancel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Closes this dialog through the main window's Progress_Close, handing it frmSingleOCR_0,
        /// then records a close event; it does not call CancelProcess.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.Current.MainWindow).Progress_Close(((MainWindow)App.Current.MainWindow).frmSingleOCR_0);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(),
                    cTrackingParameters.eProductName.OCRWindow.ToString(), true, true, 0, eReminderEventType.Close,
                    eReminderOfType.APO);
        }

        /// <summary>
        /// Returns the page count despite the name; SetOCROptions is its counterpart.
        /// </summary>
        public int GetOCROptions()
        {
            return totalPages;
        }

        /// <summary>
        /// Must be called before the window loads. With the default 0, every custom page number is
        /// above the total and is rejected, and the all-pages choice adds no pages.
        /// </summary>
        public void SetOCROptions(int _totalPages)
        {
            totalPages = _totalPages;
        }

        public eCustomPageRangeProcess GetcustomPageRangeProcess()
        {
            return customPageRangeProcess;
        }

        public void SetcustomPageRangeProcess(eCustomPageRangeProcess value)
        {
            customPageRangeProcess = value;
        }

        public string GetcustomPageRange()
        {
            return customPageRange;
        }

        public void SetcustomPageRange(string value)
        {
            customPageRange = value;
        }

        /// <summary>
        /// Lets through only digits from both key rows, the minus keys, comma, Backspace and
        /// Delete, so only range syntax such as 1,3-5 can be typed. The filter looks at the key
        /// alone and ignores modifier state.
        /// </summary>
        private void txtPageRange_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Allow Digit and BackSpace
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                (e.Key == Key.Subtract || e.Key == Key.Back || e.Key == Key.Delete ||
                e.Key == Key.OemComma || e.Key == Key.OemMinus))
            {
                //Allow Key Delete and Back
            }
            else
            { //Restrict any keys except digits
                // Marking the event handled stops the key before it reaches the text box.
                e.Handled = true;
            }
        }

        private void txtPageRange_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// The whole-document and current-page modes ignore the range box, so it is disabled;
        /// rdoCustom_Click turns it back on.
        /// </summary>
        private void rdoAll_Click(object sender, RoutedEventArgs e)
        {
            txtPageRange.IsEnabled = false;
        }

        private void rdoCurrent_Click(object sender, RoutedEventArgs e)
        {
            txtPageRange.IsEnabled = false;
        }

        private void rdoCustom_Click(object sender, RoutedEventArgs e)
        {
            txtPageRange.IsEnabled = true;
        }

        /// <summary>
        /// Parses txtPageRange into page numbers, appends each accepted page to the shared
        /// cGlobalSettings.list_2, and returns false with an error message on the first bad part.
        /// Comma-separated parts may be single pages or from-to ranges. With 10 pages, "2,5-7" adds
        /// 2, 5, 6 and 7 and returns true, while "2,12" adds 2 and then fails on 12. Pages added
        /// before a failure stay in the list until the next click clears it.
        /// </summary>
        private bool IsValid()
        {
            try
            {
                // An empty box is rejected with IDS_ENTER_VALUE. Text made only of spaces passes
                // this test, then trims to an empty string that Convert.ToInt32 rejects, and lands
                // in the catch with the same message.
                if (!string.IsNullOrEmpty(txtPageRange.Text))
                {
                    var pageRange = txtPageRange.Text.Trim();
                    // A comma takes priority: the text is split on commas first and each part is
                    // checked alone, so "1-3,5" is two parts.
                    if (pageRange.Contains(","))
                    {
                        var pageRanges = pageRange.Split(',');
                        foreach (string custom_Pages in pageRanges)
                        {
                            // Empty parts, as in "1,,3" or a trailing comma, are skipped rather
                            // than rejected.
                            if (!string.IsNullOrEmpty(custom_Pages))
                            {
                                // A part containing a dash goes through IsValidRange, which both
                                // checks it and adds its pages.
                                if (custom_Pages.Contains("-"))
                                {
                                    if (!IsValidRange(custom_Pages.Trim()))
                                    {
                                        txtErrorMsg.Visibility = Visibility.Visible;
                                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                        return false;
                                    }
                                }
                                else
                                {
                                    // A single page must lie between 1 and totalPages inclusive. A
                                    // non-numeric part throws and is reported through the catch as
                                    // IDS_ENTER_VALUE.
                                    if (Convert.ToInt32(custom_Pages) > totalPages ||
                                        Convert.ToInt32(custom_Pages) <= 0)
                                    {
                                        txtErrorMsg.Visibility = Visibility.Visible;
                                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                        return false;
                                    }
                                    else
                                        cGlobalSettings.list_2.Add(Convert.ToInt32(custom_Pages.Trim()));
                                }
                            }
                        }
                    }
                    // Contains character '-' -> Range of pages 
                    else if (pageRange.Contains("-"))
                    {
                        // Without commas, a dash means one range such as "3-8", which IsValidRange
                        // checks and expands.
                        if (!IsValidRange(pageRange.Trim()))
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                            return false;
                        }
                    }
                    // Single page
                    else if (Convert.ToInt32(pageRange.Trim()) > totalPages ||
                        Convert.ToInt32(pageRange.Trim()) <= 0)
                    {
                        // Text with neither a comma nor a dash is one page number, accepted only
                        // within 1..totalPages.
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                        return false;
                    }
                    else
                        cGlobalSettings.list_2.Add(Convert.ToInt32(pageRange.Trim()));
                }
                else
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                    return false;
                }
            }
            catch (Exception Err)
            {
                // Any parse failure, such as letters or a number too large for Int32, is logged
                // via method_16 and shown as IDS_ENTER_VALUE rather than as an invalid range.
                cGlobalSettings.cLogger_0.method_16("frmSingleOCR:: IsValid: ", Err, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the "from-to" syntax with IsValidString, then rejects either end above
        /// totalPages, and otherwise appends every page from the lower to the upper bound to
        /// list_2. With 10 pages, "2-4" adds 2, 3 and 4, while "8-12" returns false. When it fails
        /// only on the page limit no message is set here; the caller sets IDS_INVAILD_RANGE.
        /// </summary>
        private bool IsValidRange(string range)
        {
            string from_page = null;
            string to_page = null;
            // 1-3
            if (IsValidString(range.Trim()))
            {
                // IsValidString has already ensured exactly one dash, two non-empty numeric parts
                // and a lower bound not above the upper, so indexes 0 and 1 exist.
                from_page = range.Trim().Split('-')[0];
                to_page = range.Trim().Split('-')[1];
                if (Convert.ToInt32(from_page) > totalPages || Convert.ToInt32(to_page) > totalPages)
                    return false;
                else
                {
                    // Pages are added one by one, so a range that overlaps an earlier part repeats
                    // numbers; PerformOCR removes the duplicates with Distinct before use.
                    for (int i = Convert.ToInt32(from_page); i <= Convert.ToInt32(to_page); i++)
                        cGlobalSettings.list_2.Add(i);
                    return true;
                }
            }
            else
                return false;
        }
        /// <summary>
        /// To check whether range is valid or not.
        /// </summary>
        /// <param name="range"></param>
        /// <returns>True or False</returns>
        internal bool IsValidString(string range)
        {
            try
            {
                // A split with more than one dash gives three or more parts, as in "1-2-3", which
                // is rejected at once.
                int split_chars_occurance_cnt = range.Split('-').Length;
                if (split_chars_occurance_cnt > 2)
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return false;
                }

                // With no dash at all the split has one element and index 1 throws, ending in the
                // catch; both callers pass only text that contains a dash.
                string from_page = range.Split('-')[0];
                string to_page = range.Split('-')[1];
                // "3-" or "-3" leaves one side empty and is rejected.
                if (string.IsNullOrEmpty(from_page) || string.IsNullOrEmpty(to_page))
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return false;
                }
                if (!(string.IsNullOrEmpty(from_page)) && !(string.IsNullOrEmpty(to_page)))
                {
                    // Accepts only ascending or equal positive bounds: "4-4" is valid, while "6-2"
                    // and "0-3" are not. The upper limit against totalPages is checked by
                    // IsValidRange, not here.
                    if ((Convert.ToInt32(from_page) <= Convert.ToInt32(to_page)) && !(Convert.ToInt32(from_page) <= 0 || Convert.ToInt32(to_page) <= 0))
                    {
                        return true;
                    }
                    else
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                        return false;
                    }
                }
            }
            catch (Exception Err)
            {
                // Non-numeric bounds such as "a-3" make Convert.ToInt32 throw and end up here with
                // IDS_ENTER_VALUE.
                cGlobalSettings.cLogger_0.method_16("frmSingleOCR:: IsValidString: ", Err, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hovering the info image shows btnInfo, whose caption is the Example text; leaving the
        /// image hides it again.
        /// </summary>
        private void ImgInfo_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnInfo.Visibility = Visibility.Visible;
        }

        private void ImgInfo_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnInfo.Visibility = Visibility.Collapsed;
        }
        #region Load Output Folder data
        /// <summary>
        /// Fills cbOutputFolder with the four fixed entries, whose positions
        /// cbOutputFolder_SelectionChanged casts straight to cClientEnum.eOutputFolder, and selects
        /// the first entry.
        /// </summary>
        private void LoadOutputFolderComboBox()
        {
            try
            {
                // A new list each time drops any custom-folder entry left from an earlier pick.
                OcrFolderData = new List<OCRData>();
                OcrFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_ORIGINALFOLDER") });
                OcrFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_DEKSTOP") });
                OcrFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
                OcrFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });
                cbOutputFolder.ItemsSource = OcrFolderData;
                // Index 0 is the original-folder entry, for which PerformOCR writes beside the
                // source file.
                cbOutputFolder.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSingleOCR|LoadOutputFolderComboBox", ex, true);
            }
        }
        /// <summary>
        /// Builds the cbOption rows from the product level and trial mode. A low-version product in
        /// trial mode gets both rows with the PDF row selected, and a low-version product outside
        /// trial gets only the PDF row (Id 1) at index 0. Otherwise both rows are added with the Id
        /// 0 row selected, so the Id 1 row is present in every case.
        /// </summary>
        private void LoadOCROptionsData()
        {
            try
            {
                ocrOptionsData = new List<OCRData>();
                if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_ScanToEdit))
                {
                    // The early returns keep the two-row code at the end of the method from adding
                    // rows a second time.
                    if (cGlobalSettings.IsAppInTrialMode())
                    {
                        ocrOptionsData.Add(new OCRData
                        {
                            Id = 0,
                            OCROptions = cResourceManager.GetString("IDS_OCR_OPTIONS_OTHERS")
                        });
                        ocrOptionsData.Add(new OCRData
                        {
                            Id = 1,
                            OCROptions = cResourceManager.GetString("IDS_OCR_OPTIONS_PDF")
                        });
                        // In trial mode the choice starts on the PDF row, at index 1, even though
                        // both rows are offered.
                        cbOption.ItemsSource = ocrOptionsData;
                        cbOption.SelectedIndex = 1;
                        return;
                    }
                    else
                    {
                        // With only the PDF row, Id 0 cannot be chosen, and the PDF row sits at
                        // position 0 rather than 1.
                        ocrOptionsData.Add(new OCRData
                        {
                            Id = 1,
                            OCROptions = cResourceManager.GetString("IDS_OCR_OPTIONS_PDF")
                        });
                        cbOption.ItemsSource = ocrOptionsData;
                        cbOption.SelectedIndex = 0;
                        return;
                    }
                }
                // Reached only when the scan-to-edit feature is not flagged as low version.
                ocrOptionsData.Add(new OCRData
                {
                    Id = 0,
                    OCROptions = cResourceManager.GetString("IDS_OCR_OPTIONS_OTHERS")
                });
                ocrOptionsData.Add(new OCRData
                {
                    Id = 1,
                    OCROptions = cResourceManager.GetString("IDS_OCR_OPTIONS_PDF")
                });
                cbOption.ItemsSource = ocrOptionsData;
                cbOption.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSingleOCR|LoadOCROptionsData", ex, true);
            }
        }
        #endregion

        #region cbOutputFolder_SelectionChanged
        /// <summary>
        /// Turns the selected folder entry into folderPath and the static folderPath_2. The index
        /// is cast straight to cClientEnum.eOutputFolder, so the list order built in
        /// LoadOutputFolderComboBox must match that enum. The original-folder case stores nothing,
        /// because PerformOCR derives that path from the source file itself.
        /// </summary>
        private void cbOutputFolder_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            cClientEnum.eOutputFolder outputFolderType = (cClientEnum.eOutputFolder)(cbOutputFolder.SelectedIndex);

            switch (outputFolderType)
            {
                case cClientEnum.eOutputFolder.Org:
                    break;

                // Desktop and Documents resolve through Environment.GetFolderPath, so they follow
                // the current user's profile; Personal is the My Documents folder.
                case cClientEnum.eOutputFolder.Dekstop:
                    folderPath = folderPath_2 = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    break;

                case cClientEnum.eOutputFolder.Documents:
                    folderPath = folderPath_2 = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    break;
                // The Custom entry opens a folder picker that starts at the desktop. Picking a
                // folder adds it as a fifth entry and selects it, while cancelling moves the
                // selection to index 2, the Documents entry.
                case cClientEnum.eOutputFolder.Custom:
                    // Folder browser code
                    var dialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
                    dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    dialog.IsFolderPicker = true;
                    if (dialog.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
                    {
                        folderPath = folderPath_2 = dialog.FileName;
                        // folderPath_2 is set before the list is rebuilt, so the chosen path is
                        // already stored whatever the new selection then does.
                        LoadOutputFolderComboBoxSelectedData(dialog.FileName);
                    }
                    else
                    {
                        // A cancelled pick selects the Documents entry rather than leaving Custom
                        // selected with no path.
                        cbOutputFolder.SelectedIndex = 2;
                    }
                    break;
                // Indexes that match none of the named cases take the path from the last row's
                // Content, which after a custom pick is the chosen folder.
                default:
                    if (OcrFolderData != null && OcrFolderData.Count > 0)
                    {
                        OCRData oCRData = OcrFolderData.LastOrDefault();
                        folderPath = folderPath_2 = oCRData.Content.Trim();
                    }
                    break;
            }
        }
        #endregion

        #region Load Output Folder Selected data
        /// <summary>
        /// Rebuilds the folder list with the four fixed entries plus fName as a fifth row, and
        /// selects that row so the combo shows the chosen path. Picking again replaces that row
        /// rather than adding a second custom row.
        /// </summary>
        private void LoadOutputFolderComboBoxSelectedData(string fName)
        {
            OcrFolderData.Clear();
            OcrFolderData = new List<OCRData>();
            OcrFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_ORIGINALFOLDER") });
            OcrFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_DEKSTOP") });
            OcrFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_DOCUMENTS") });
            OcrFolderData.Add(new OCRData { Content = cResourceManager.GetString("IDS_CUSTOMFOLDER") });
            OcrFolderData.Add(new OCRData { Content = fName });
            cbOutputFolder.ItemsSource = OcrFolderData;
            cbOutputFolder.SelectedIndex = 4;
        }
        #endregion

        #region cbOption_SelectionChanged
        /// <summary>
        /// Adjusts which output formats cbConvertMode offers for the chosen OCR option. Id 0 shows
        /// all formats, re-hides the ones the product level excludes outside trial mode, and shows
        /// Text and PDF. Id 1 hides every format item except PDF. Both reset the convert mode to
        /// index 0, the mode PerformOCR treats as PDF output.
        /// </summary>
        private void cbOption_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // Ignores selections with no OCRData item, such as while ItemsSource is being
                // replaced.
                if (!(cbOption.SelectedItem is OCRData)) return;

                OCRData oCRData = cbOption.SelectedItem as OCRData;
                switch (oCRData.Id)
                {
                    case 0:
                        cbiWord.Visibility = Visibility.Visible;
                        cbiExcel.Visibility = Visibility.Visible;
                        cbiPPT.Visibility = Visibility.Visible;
                        cbiJPEG.Visibility = Visibility.Visible;
                        cbiPNG.Visibility = Visibility.Visible;
                        cbiRTF.Visibility = Visibility.Visible;
                        cbiHTML.Visibility = Visibility.Visible;
                        // When the main window reports a PDF-to-PDF OCR flow, the Id 0 option is
                        // not allowed. The selection moves to index 1, which in the two-row list
                        // is the PDF row.
                        if (!(App.Current.MainWindow as MainWindow).IsOCRPdfToPdf())
                        {
                            if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_Word))
                                if (!cGlobalSettings.IsAppInTrialMode())
                                    cbiWord.Visibility = Visibility.Collapsed;
                            if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_Excel))
                                if (!cGlobalSettings.IsAppInTrialMode())
                                    cbiExcel.Visibility = Visibility.Collapsed;
                            if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_PPT))
                                if (!cGlobalSettings.IsAppInTrialMode())
                                    cbiPPT.Visibility = Visibility.Collapsed;
                            if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_JPEG))
                                if (!cGlobalSettings.IsAppInTrialMode())
                                    cbiJPEG.Visibility = Visibility.Collapsed;
                            if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_PNG))
                                if (!cGlobalSettings.IsAppInTrialMode())
                                    cbiPNG.Visibility = Visibility.Collapsed;
                            if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_RTF))
                                if (!cGlobalSettings.IsAppInTrialMode())
                                    cbiRTF.Visibility = Visibility.Collapsed;
                            if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_Convert_HTML))
                                if (!cGlobalSettings.IsAppInTrialMode())
                                    cbiHTML.Visibility = Visibility.Collapsed;
                            // Text and PDF are shown here without any licensing check.
                            cbiText.Visibility = Visibility.Visible;
                            cbiPDF.Visibility = Visibility.Visible;
                            cbConvertMode.SelectedIndex = 0;
                        }
                        else
                        {
                            cbOption.SelectedIndex = 1;
                        }
                        break;
                    case 1:
                        // cbiPDF is not touched, so it keeps whatever visibility it already had.
                        cbiWord.Visibility = Visibility.Collapsed;
                        cbiExcel.Visibility = Visibility.Collapsed;
                        cbiPPT.Visibility = Visibility.Collapsed;
                        cbiText.Visibility = Visibility.Collapsed;
                        cbiJPEG.Visibility = Visibility.Collapsed;
                        cbiPNG.Visibility = Visibility.Collapsed;
                        cbiRTF.Visibility = Visibility.Collapsed;
                        cbiHTML.Visibility = Visibility.Collapsed;
                        cbConvertMode.SelectedIndex = 0;
                        break;
                    default:
                        cbConvertMode.SelectedIndex = 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSingleOCR|CbOption_SelectionChanged", ex, true);
            }
        }
        #endregion

        /// <summary>
        /// Shows the Word layout panel for mode 1 and the Excel content and worksheet panels for
        /// mode 2; every other mode hides both sets. These indexes match the Word and Excel cases
        /// in PerformOCR.
        /// </summary>
        private void cbConvertMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                int convertModeId = cbConvertMode.SelectedIndex;
                if (convertModeId == 1)
                {
                    stkWordOptions.Visibility = Visibility.Visible;
                    lblLayoutOption.Visibility = Visibility.Visible;
                    stkExcelOptions.Visibility = Visibility.Collapsed;
                    lblWorksheetOption.Visibility = Visibility.Collapsed;
                    stkExcelWorksheetOptions.Visibility = Visibility.Collapsed;
                    lblContentOption.Visibility = Visibility.Collapsed;
                }
                else if (convertModeId == 2)
                {
                    stkWordOptions.Visibility = Visibility.Collapsed;
                    lblLayoutOption.Visibility = Visibility.Collapsed;
                    stkExcelOptions.Visibility = Visibility.Visible;
                    lblWorksheetOption.Visibility = Visibility.Visible;
                    stkExcelWorksheetOptions.Visibility = Visibility.Visible;
                    lblContentOption.Visibility = Visibility.Visible;
                }
                else
                {
                    stkWordOptions.Visibility = Visibility.Collapsed;
                    lblLayoutOption.Visibility = Visibility.Collapsed;
                    stkExcelOptions.Visibility = Visibility.Collapsed;
                    lblWorksheetOption.Visibility = Visibility.Collapsed;
                    stkExcelWorksheetOptions.Visibility = Visibility.Collapsed;
                    lblContentOption.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSingleOCR|CbConvertMode_SelectionChanged", ex, true);
            }
        }

        /// <summary>
        /// Rebuilds the page list for the chosen range mode and starts OCR on the active
        /// single-thumbnail view. list_2 is cleared first, so pages from an earlier click never
        /// carry over. Nothing runs when cGlobalSettings.smethod_126 returns null or the custom
        /// range fails IsValid, but the tracking event is recorded either way.
        /// </summary>
        private void btnOCR_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isOK = true;
                var ucSingleThumbNailView = cGlobalSettings.smethod_126();
                if (ucSingleThumbNailView != null)
                {
                    cGlobalSettings.list_2.Clear();
                    // IsValid fills list_2 as it validates, so on success the pages are already in
                    // place. If validation fails, the next branches are still tested, but they act
                    // only if rdoCurrent or rdoAll is checked.
                    if (rdoCustom.IsChecked == isOK && IsValid())
                    {
                        PerformOCR(ucSingleThumbNailView);
                    }
                    else if (rdoCurrent.IsChecked == isOK)
                    {
                        // Adds the viewer's CurrentPageIndex as it is, with no conversion.
                        cGlobalSettings.list_2.Add(ucSingleThumbNailView.singleThumbDocViewer.CurrentPageIndex);
                        PerformOCR(ucSingleThumbNailView);
                    }
                    else if (rdoAll.IsChecked == isOK)
                    {
                        // Adds pages 1..totalPages inclusive. With totalPages 0 the list stays
                        // empty, and the PDF-to-PDF path then passes null as its page list.
                        for (int i = 1; i <= totalPages; i++)
                            cGlobalSettings.list_2.Add(i);
                        PerformOCR(ucSingleThumbNailView);
                    }
                }
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.PerformOcrBtn.ToString(),
                    cTrackingParameters.eProductName.OCRWindow.ToString(), true, true, 0, eReminderEventType.None,
                    eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSingleOCR|BtnOCR_Click", ex, true);
            }
        }
        #region PerformOCR
        /// <summary>
        /// Runs on the UI thread and captures the selected cbOption row here, because the worker
        /// cannot read WPF controls directly. It then starts a foreground thread named
        /// OCRSingleProcess for the conversion, and does nothing if no OCRData row is selected.
        /// </summary>
        private void PerformOCR(ucSingleThumbNailView thumbNailView)
        {
            if (cbOption.SelectedItem is OCRData)
            {
                OCRData ocrData = cbOption.SelectedItem as OCRData;
                Thread thread = new Thread(delegate () { PerformOCR(thumbNailView, ocrData); });
                thread.Name = "OCRSingleProcess";
                thread.Start();
            }
        }
        #endregion
        /// <summary>
        /// Worker-thread body. It gathers the file details, reads the convert mode and folder
        /// choice through Dispatcher.Invoke, resolves the output location and locks the dialog. It
        /// then dispatches on the convert mode: 0 produces a PDF, and 1 to 8 produce Word, Excel,
        /// PowerPoint, text, JPEG, PNG, RTF and HTML through OCROperations. Exceptions are logged
        /// rather than rethrown, since an unhandled exception on this thread would end the process.
        /// </summary>
        private void PerformOCR(ucSingleThumbNailView thumbNailView, OCRData ocrData)
        {
            try
            {
                bool IsOCR = false;
                bool _IsToUseOutputFolder = false;
                string outPutFile = string.Empty;
                string errorMessage = string.Empty;
                int convertModeId = 0;

                // The file path, name, password and protection flag all come from the thumbnail
                // view's method_2 and string_1, read on this worker thread.
                cPdfDetails pdfDetails = new cPdfDetails()
                {
                    IsProtected = PDFActionManager.smethod_1().method_18(
                        thumbNailView.method_2()),
                    filePath = thumbNailView.method_2(),
                    fileName = System.IO.Path.GetFileName(thumbNailView.method_2()),
                    password = thumbNailView.string_1
                };

                // Invoke is synchronous, so convertModeId and _IsToUseOutputFolder are set before
                // the lines below read them.
                this.Dispatcher.Invoke(new Action(delegate
                {
                    try
                    {
                        convertModeId = cbConvertMode.SelectedIndex;
                        _IsToUseOutputFolder = cbOutputFolder.SelectedIndex == 0;
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("frmSingleOCR|BtnOCR_Click", ex, true);
                    }
                }));
                // Folder entry 0 means the source file's own directory; any other entry uses the
                // static folderPath_2 chosen in the folder combo.
                if (_IsToUseOutputFolder)
                    outPutFile = SetOutputPath(pdfDetails); // OriginalOutputFolder
                else
                    outPutFile = folderPath_2; // OutputFolder

                // Locks the settings and enables Cancel before conversion, and resets the progress
                // panel to hidden with a near-zero value.
                this.Dispatcher.Invoke(new Action(delegate
                {
                    try
                    {
                        ConvertEndProcess_Inner(true);
                        stkProgress.Visibility = System.Windows.Visibility.Collapsed;
                        lblProgress.Text = cResourceManager.GetString("IDS_OCR_PROGRESS");
                        progressBar.Value = 0.5;
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("frmSingleOCR|BtnOCR_Click", ex, true);
                    }
                }));
                // Only the Id 0 option opens the main window's topmost wait window. GetProgress
                // closes it on the first progress report, and the failure blocks below close it
                // too.
                if (ocrData.Id == 0)
                {
                    this.Dispatcher.Invoke(new Action(delegate
                    {
                        try
                        {
                            if (((MainWindow)App.Current.MainWindow).frmWait_0 != null)
                                ((MainWindow)App.Current.MainWindow).frmWait_0 = null;
                            ((MainWindow)App.Current.MainWindow).frmWait_0 = new frmWait(cResourceManager.GetString(
                                "IDS_OCR_PROGRESS"), null);
                            ((MainWindow)App.Current.MainWindow).frmWait_0.Topmost = true;
                            ((MainWindow)App.Current.MainWindow).Show_Progress(((MainWindow)App.Current.MainWindow).frmWait_0,
                              (Window)App.Current.MainWindow, false);
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("frmSingleOCR|BtnOCR_Click", ex, true);
                        }
                    }));
                }

                switch (convertModeId)
                {
                    case 0:
                        // Id 1 with mode 0 is the direct PDF-to-PDF OCR, the only path here that
                        // uses the page list; the whole window is disabled while it runs.
                        if (ocrData.Id == 1)
                        {
                            this.Dispatcher.Invoke(new Action(delegate
                            {
                                try
                                {
                                    this.IsEnabled = false;
                                    btnCancel.IsEnabled = false;
                                    stkProgress.Visibility = System.Windows.Visibility.Visible;
                                    lblProgress.Text = cResourceManager.GetString("IDS_OCR_PROGRESS");
                                    progressBar.Value = 20;
                                }
                                catch (Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("frmSingleOCR|BtnOCR_Click", ex, true);
                                }
                            }));
                            // Duplicates from overlapping ranges are removed and the pages sorted,
                            // so a list_2 of 5, 2, 5, 3 becomes 2, 3, 5. An empty list is passed
                            // as null.
                            List<int> pageNumbers = null;
                            if (cGlobalSettings.list_2 != null && cGlobalSettings.list_2.Count > 0)
                                pageNumbers = cGlobalSettings.list_2.Distinct().OrderBy(p => p).ToList();

                            // outPutFile is passed by ref, and its value after the call is what
                            // ConvertEndProcess receives. With IsFromPdfToPdf true,
                            // ConvertEndProcess opens that file in a tab.
                            IsOCR = OCROperations.Instance.PerformOCR(pdfDetails, pageNumbers, ref outPutFile);
                            // The progress bar jumps to 100 once the call returns, whatever the
                            // result.
                            this.Dispatcher.Invoke(new Action(delegate
                            {
                                try
                                {
                                    this.IsEnabled = false;
                                    stkProgress.Visibility = System.Windows.Visibility.Visible;
                                    lblProgress.Text = cResourceManager.GetString("IDS_OCR_PROGRESS");
                                    progressBar.Value = 100;
                                }
                                catch (Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("frmSingleOCR|BtnOCR_Click", ex, true);
                                }
                            }));
                            ConvertEndProcess(IsOCR, outPutFile, errorMessage, true);
                        }
                        else
                        {
                            // Id 0 with mode 0 produces the PDF in two steps: OCR to a Word
                            // document, then a Word-to-PDF conversion of that document.
                            ComPDFKit_Conversion.Options.CPDFConvertWordOptions options =
                                new ComPDFKit_Conversion.Options.CPDFConvertWordOptions();
                            options.OCRLanguage = OCROperations.Instance.convertOptions.language;
                            options.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                            options.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                            options.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                            options.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                            options.LayoutOpts = OCROperations.Instance.convertOptions.layout;
                            // Uses the same option mapping as mode 1, including the layout
                            // setting.
                            IsOCR = OCROperations.Instance.PerformWordOCR(pdfDetails, options, ref outPutFile,
                                ref errorMessage);
                            // Open OCR PDF                            
                            if (IsOCR)
                            {   // File name    
                                // The target name is the source name plus "_OCR", placed in
                                // outPutFile, which is treated as a folder after the call. For
                                // report.pdf the intermediate is report.docx and the target starts
                                // from report_OCR; the path returned for it by the main view's
                                // GetFileNameWhenfilealreadyexist is the one converted to.
                                string fileName = Path.GetFileNameWithoutExtension(pdfDetails.filePath) + "_OCR";
                                string st1 = Path.Combine(outPutFile, fileName);
                                string FilenameInOutputFolder = ((ucMain)((MainWindow)(App.Current.MainWindow)).oMain).GetFileNameWhenfilealreadyexist(st1);
                                string fName = Path.GetFileNameWithoutExtension(pdfDetails.filePath);
                                // The code expects the Word output at <outPutFile>\<source
                                // name>.docx, and the result of this conversion decides success
                                // from here on.
                                IsOCR = PdfCreate.Instance.AsposeWordToPdfConvert(Path.Combine(outPutFile, (fName + ".docx")), FilenameInOutputFolder);
                                ConvertEndProcess(IsOCR, FilenameInOutputFolder, "", true);
                                // On success the main window switches to its edit-actions panel
                                // and the thumbnail view to Edit mode.
                                if (IsOCR)
                                    this.Dispatcher.Invoke(new Action(delegate
                                    {
                                        try
                                        {
                                            ((MainWindow)App.Current.MainWindow).SelectionType = 2;
                                            ((ucMain)((MainWindow)App.Current.MainWindow).oMain).stkChildrens.Children.Clear();
                                            ((ucMain)((MainWindow)App.Current.MainWindow).oMain).stkChildrens.Children.Add(
                                                ((MainWindow)App.Current.MainWindow).ucAction_Edit_0);
                                            thumbNailView.eMainAction_0 = eMainAction.Edit;
                                        }
                                        catch (Exception ex)
                                        {
                                            cGlobalSettings.cLogger_0.method_16("frmSingleOCR|BtnOCR_Click", ex, true);
                                        }
                                    }));
                                // The intermediate .docx is deleted whether or not the PDF
                                // conversion succeeded; a failed delete is only logged.
                                try
                                {
                                    string path = Path.Combine(outPutFile, (fName + ".docx"));
                                    File.Delete(path);
                                }
                                catch (Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("Unable to delete file:", ex, true);
                                }
                                // Breaking here skips the failure block below, which handles only
                                // a failed Word OCR step.
                                break;
                            }
                            // Handles a failed Word step: logs the error text with method_17,
                            // closes the dialog and the wait window, unlocks the controls, and
                            // shows IDS_CONVERT_ERROR only when an error message came back.
                            this.Dispatcher.Invoke(new Action(delegate
                            {
                                try
                                {
                                    if (!string.IsNullOrEmpty(errorMessage))
                                        cGlobalSettings.cLogger_0.method_17("Error message:" + errorMessage, false);
                                    ((MainWindow)App.Current.MainWindow).Progress_Close(((MainWindow)App.Current.MainWindow).frmSingleOCR_0);
                                    ((MainWindow)App.Current.MainWindow).frmWait_0.Close();
                                    ConvertEndProcess_Inner(false);
                                    if (!string.IsNullOrEmpty(errorMessage))
                                        ((MainWindow)App.Current.MainWindow).method_34(
                                            cResourceManager.GetString("IDS_CONVERT_ERROR"),
                                            (Window)App.Current.MainWindow, false);
                                }
                                catch (Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("frmSingleOCR|ConvertEndProcess_Inner", ex, true);
                                }
                            }));
                        }
                        break;
                    // Modes 1 to 8 each copy the relevant fields of the shared convertOptions into
                    // the matching library options type and call the matching OCROperations method
                    // with outPutFile by ref. They pass the result to ConvertEndProcess, which
                    // offers the output through the confirmation nag.
                    case 1:
                        ComPDFKit_Conversion.Options.CPDFConvertWordOptions cPdfConvertWordOptions =
                           new ComPDFKit_Conversion.Options.CPDFConvertWordOptions();
                        cPdfConvertWordOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cPdfConvertWordOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        cPdfConvertWordOptions.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        cPdfConvertWordOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cPdfConvertWordOptions.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        cPdfConvertWordOptions.LayoutOpts = OCROperations.Instance.convertOptions.layout;
                        // bool_0, bool_2, bool_3 and bool_4 feed IsAllowOCR, IsContainOCRBgImage,
                        // IsContainAnnotations and IsContainImages in every mode that has those
                        // settings.
                        IsOCR = OCROperations.Instance.PerformWordOCR(pdfDetails, cPdfConvertWordOptions, ref outPutFile,
                                ref errorMessage);
                        ConvertEndProcess(IsOCR, outPutFile, errorMessage);
                        break;
                    case 2:
                        ComPDFKit_Conversion.Options.CPDFConvertExcelOptions cPdfConvertExcelOptions =
                           new ComPDFKit_Conversion.Options.CPDFConvertExcelOptions();
                        cPdfConvertExcelOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cPdfConvertExcelOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        cPdfConvertExcelOptions.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        cPdfConvertExcelOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cPdfConvertExcelOptions.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        // Only the Excel mode takes the content and worksheet choices made through
                        // the radio buttons.
                        cPdfConvertExcelOptions.ContentOpts = OCROperations.Instance.convertOptions.contentOption;
                        cPdfConvertExcelOptions.WorksheetOpts = OCROperations.Instance.convertOptions.worksheetOption;
                        IsOCR = OCROperations.Instance.PerformExcelOCR(pdfDetails, cPdfConvertExcelOptions,
                            ref outPutFile, ref errorMessage);
                        ConvertEndProcess(IsOCR, outPutFile, errorMessage);
                        break;
                    case 3:
                        ComPDFKit_Conversion.Options.CPDFConvertPPTOptions cPdfConvertPptOptions =
                            new ComPDFKit_Conversion.Options.CPDFConvertPPTOptions();
                        cPdfConvertPptOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cPdfConvertPptOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        cPdfConvertPptOptions.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        cPdfConvertPptOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cPdfConvertPptOptions.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        IsOCR = OCROperations.Instance.PerformPPTOCR(pdfDetails, cPdfConvertPptOptions, ref outPutFile,
                            ref errorMessage);
                        ConvertEndProcess(IsOCR, outPutFile, errorMessage);
                        break;
                    // Text output takes only the language and whether OCR is allowed.
                    case 4:
                        ComPDFKit_Conversion.Options.CPDFConvertTxtOptions cPdfConvertTxtOptions =
                            new ComPDFKit_Conversion.Options.CPDFConvertTxtOptions();
                        cPdfConvertTxtOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cPdfConvertTxtOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        IsOCR = OCROperations.Instance.PerformTextOCR(pdfDetails, cPdfConvertTxtOptions, ref outPutFile,
                            ref errorMessage);
                        ConvertEndProcess(IsOCR, outPutFile, errorMessage);
                        break;
                    // The image modes carry no OCR settings, only annotations, the image type and
                    // the DPI.
                    case 5:
                        ComPDFKit_Conversion.Options.CPDFConvertImgOptions cPdfConvertJpegOptions =
                           new ComPDFKit_Conversion.Options.CPDFConvertImgOptions();
                        cPdfConvertJpegOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cPdfConvertJpegOptions.ImageType = ComPDFKit_Conversion.Options.ImgType.ImageTypeJpeg;
                        cPdfConvertJpegOptions.ImageDpi = OCROperations.Instance.convertOptions.dpi;
                        IsOCR = OCROperations.Instance.PerformJpegOCR(pdfDetails, cPdfConvertJpegOptions,
                            ref outPutFile, ref errorMessage);
                        ConvertEndProcess(IsOCR, outPutFile, errorMessage);
                        break;
                    case 6:
                        ComPDFKit_Conversion.Options.CPDFConvertImgOptions cPdfConvertPngOptions =
                           new ComPDFKit_Conversion.Options.CPDFConvertImgOptions();
                        cPdfConvertPngOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cPdfConvertPngOptions.ImageType = ComPDFKit_Conversion.Options.ImgType.ImageTypePng;
                        cPdfConvertPngOptions.ImageDpi = OCROperations.Instance.convertOptions.dpi;
                        // PNG also goes through PerformJpegOCR; the ImageType set above is what
                        // separates the two.
                        IsOCR = OCROperations.Instance.PerformJpegOCR(pdfDetails, cPdfConvertPngOptions, ref outPutFile,
                            ref errorMessage);
                        ConvertEndProcess(IsOCR, outPutFile, errorMessage);
                        break;
                    case 7:
                        ComPDFKit_Conversion.Options.CPDFConvertRTFOptions cPdfConvertRtfOptions =
                            new ComPDFKit_Conversion.Options.CPDFConvertRTFOptions();
                        cPdfConvertRtfOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cPdfConvertRtfOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        cPdfConvertRtfOptions.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        cPdfConvertRtfOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cPdfConvertRtfOptions.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        IsOCR = OCROperations.Instance.PerformRtfOCR(pdfDetails, cPdfConvertRtfOptions, ref outPutFile,
                            ref errorMessage);
                        ConvertEndProcess(IsOCR, outPutFile, errorMessage);
                        break;
                    case 8:
                        ComPDFKit_Conversion.Options.CPDFConvertHTMLOptions cPdfConvertHTMLOptions =
                            new ComPDFKit_Conversion.Options.CPDFConvertHTMLOptions();
                        cPdfConvertHTMLOptions.OCRLanguage = OCROperations.Instance.convertOptions.language;
                        cPdfConvertHTMLOptions.IsAllowOCR = OCROperations.Instance.convertOptions.bool_0;
                        cPdfConvertHTMLOptions.IsContainOCRBgImage = OCROperations.Instance.convertOptions.bool_2;
                        cPdfConvertHTMLOptions.IsContainAnnotations = OCROperations.Instance.convertOptions.bool_3;
                        cPdfConvertHTMLOptions.IsContainImages = OCROperations.Instance.convertOptions.bool_4;
                        // Only the HTML mode passes pageAndNaviOption, as its
                        // page-and-navigation-pane setting.
                        cPdfConvertHTMLOptions.PageAndNavigationPaneOpts = OCROperations.Instance.convertOptions.pageAndNaviOption;
                        IsOCR = OCROperations.Instance.PerformHTMLOCR(pdfDetails, cPdfConvertHTMLOptions, ref outPutFile,
                            ref errorMessage);
                        ConvertEndProcess(IsOCR, outPutFile, errorMessage);
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSingleOCR|PerformOCR", ex, true);
            }
        }

        /// <summary>
        /// Toggles the dialog between running and idle. true disables the OCR button, the settings
        /// stack, the middle grid and the top border and enables Cancel, and false does the
        /// reverse. It goes through Dispatcher.Invoke, so callers on either thread can use it.
        /// </summary>
        private void ConvertEndProcess_Inner(bool IsConvertEnd)
        {
            this.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    if (!IsConvertEnd)
                    {
                        btnOCR.IsEnabled = true;
                        btnCancel.IsEnabled = false;
                        stkSettings.IsEnabled = true;
                        grMiddle.IsEnabled = true;
                        bdTop.IsEnabled = true;
                    }
                    else
                    {
                        btnOCR.IsEnabled = false;
                        btnCancel.IsEnabled = true;
                        stkSettings.IsEnabled = false;
                        grMiddle.IsEnabled = false;
                        bdTop.IsEnabled = false;
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("frmSingleOCR|EnabledDisabled", ex, true);
                }
            }));
        }
        #region Set Output Path
        /// <summary>
        /// Returns the source file's directory and also stores it in the static folderPath_2, which
        /// every instance of this window shares.
        /// </summary>
        private string SetOutputPath(cPdfDetails pdfDetails)
        {
            return folderPath_2 = Path.GetDirectoryName(pdfDetails.filePath);
        }
        #endregion
        #region Convert End process
        /// <summary>
        /// Finishes a run on the UI thread. On success it closes the dialog, unlocks the controls,
        /// and either shows a NagConfirmation for filepath or, when IsFromPdfToPdf is true, opens
        /// filepath in the main view's tabs. On failure it logs errorMessage, closes any wait
        /// window and the dialog, and unlocks. It shows IDS_CONVERT_ERROR only if errorMessage is
        /// not empty, so a failure with an empty message closes without a notice.
        /// </summary>
        private void ConvertEndProcess(bool IsOCR, string filepath, string errorMessage, bool IsFromPdfToPdf = false)
        {
            if (IsOCR)
                this.Dispatcher.Invoke(new Action(delegate
                {
                    try
                    {
                        ((MainWindow)App.Current.MainWindow).Progress_Close(((MainWindow)App.Current.MainWindow).frmSingleOCR_0);
                        ConvertEndProcess_Inner(false);
                        // Converted documents are offered through a new NagConfirmation for the
                        // OCR action, which replaces any earlier one held by the main window.
                        if (!IsFromPdfToPdf)
                        {
                            if ((MainWindow)App.Current.MainWindow != null &&
                                ((MainWindow)App.Current.MainWindow).nagConfirmation_0 != null)
                                ((MainWindow)App.Current.MainWindow).nagConfirmation_0 = null;
                            ((MainWindow)App.Current.MainWindow).nagConfirmation_0 = new AdvancedPDFEditor.Nags.NagConfirmation(
                                filepath, eActionConvert.OCR);
                            ((MainWindow)App.Current.MainWindow).Show_Progress(((MainWindow)App.Current.MainWindow).nagConfirmation_0,
                                        (Window)App.Current.MainWindow, true);
                        }
                        else
                        {
                            #region OpenFilesToFileTab
                            // Raising oMain's z-index above oHome (101 over 100) brings the
                            // document area to the front before the file is opened.
                            Panel.SetZIndex(((MainWindow)(App.Current.MainWindow)).oMain, 101);
                            Panel.SetZIndex(((MainWindow)(App.Current.MainWindow)).oHome, 100);
                            ((MainWindow)(App.Current.MainWindow)).oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
                            App.AppViewModel.TabsViewModel.method_19(filepath);
                            // The multi-tab view is created and added to grdTab only when none
                            // exists; later runs reuse the existing instance.
                            if (((MainWindow)(App.Current.MainWindow)).ucMultiTabView_0 == null)
                            {
                                ((MainWindow)(App.Current.MainWindow)).ucMultiTabView_0 = new ucMultiTabView();
                                ((ucMain)((MainWindow)(App.Current.MainWindow)).oMain).grdTab.Children.Add(((MainWindow)(App.Current.MainWindow)).ucMultiTabView_0);
                            }
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("frmSingleOCR|ConvertEndProcess_Inner", ex, true);
                    }
                }));
            else
                this.Dispatcher.Invoke(new Action(delegate
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(errorMessage))
                            cGlobalSettings.cLogger_0.method_17("Error message:" + errorMessage, false);
                        if (((MainWindow)App.Current.MainWindow).frmWait_0 != null)
                            ((MainWindow)App.Current.MainWindow).frmWait_0.Close();
                        ((MainWindow)App.Current.MainWindow).Progress_Close(((MainWindow)App.Current.MainWindow).frmSingleOCR_0);
                        ConvertEndProcess_Inner(false);
                        if (!string.IsNullOrEmpty(errorMessage))
                            ((MainWindow)App.Current.MainWindow).method_34(
                                cResourceManager.GetString("IDS_CONVERT_ERROR"),
                                (Window)App.Current.MainWindow, false);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("frmSingleOCR|ConvertEndProcess_Inner", ex, true);
                    }
                }));
        }
        #endregion

        /// <summary>
        /// Stores the language as the enum value equal to the list position; the worker reads it
        /// when it builds each options object.
        /// </summary>
        private void cbLanguage_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.language = (ComDocumentAIKit.COCRLanguage)cbLanguage.SelectedIndex;
        }

        /// <summary>
        /// The layout radios write straight into the shared options; PerformOCR reads the layout
        /// only for the Word mode and the two-step PDF path.
        /// </summary>
        private void rdoPage_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.layout = ComPDFKit_Conversion.Options.LayoutOptions.Page;
        }

        private void rdoFlow_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.layout = ComPDFKit_Conversion.Options.LayoutOptions.Flow;
        }

        private void rdoFlowTable_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The content radios set contentOption, which only the Excel mode reads.
        /// </summary>
        private void rdoAllContent_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.contentOption = ComPDFKit_Conversion.Options.ContentOptions.All;
        }

        private void rdoOnlyText_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.contentOption =
                    ComPDFKit_Conversion.Options.ContentOptions.OnlyText;
        }

        private void rdoOnlyTable_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.contentOption =
                    ComPDFKit_Conversion.Options.ContentOptions.OnlyTables;
        }

        /// <summary>
        /// The worksheet radios set worksheetOption, which is also read only by the Excel mode.
        /// </summary>
        private void rdoForEachPage_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.worksheetOption =
                    ComPDFKit_Conversion.Options.WorksheetOptions.ForEachPage;
        }

        private void rdoForEachTable_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.worksheetOption =
                    ComPDFKit_Conversion.Options.WorksheetOptions.ForEachTable;
        }

        private void rdoDocument_Click(object sender, RoutedEventArgs e)
        {
            if (OCROperations.Instance.convertOptions != null)
                OCROperations.Instance.convertOptions.worksheetOption =
                    ComPDFKit_Conversion.Options.WorksheetOptions.Document;
        }
    }
}
