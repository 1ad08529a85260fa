/*
 * Lets the user pick which pages of the open PDF to count words in (all, even, odd or a typed
 * custom range) and runs the count on a background task. The chosen page numbers are gathered in
 * the shared cGlobalSettings.SelectedPages list. btnWordCount_Click clears that list and then
 * fills it, either straight from TotalPages or, for a custom range, through IsValid, AddPageRange
 * and IsValidString. GetWordCount hands a sorted, duplicate-free copy of the list to WordCount on
 * the object returned by PDFActionManager.smethod_1(). Progress and the running total come back
 * through that object's ProgressChanged event and are written to the window by UpdateProgress.
 * TotalPages and PageRange must be set before the window loads, because Window_Loaded copies them
 * into the page boxes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Runtime.CompilerServices;
using System.Windows.Media.TextFormatting;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmWordCount.xaml
    /// </summary>
    public partial class frmWordCount : Window
    {
        /// <summary>
        /// Total pages in the PDF
        /// </summary>
        public int TotalPages { get; set; }

        /// <summary>
        /// Page range shown in the page range box
        /// </summary>
        public string PageRange { get; set; }

        /// <summary>
        /// Intialization of frmWordCount
        /// </summary>
        public frmWordCount()
        {
            // InitializeComponent must run first so the named controls exist. The ProgressChanged
            // subscription after it sends every progress report to UpdateProgress. Reports can
            // arrive from the Task.Run worker started in GetWordCount, so UpdateProgress moves the
            // work onto the UI thread.
            InitializeComponent();

            // To Reflect Progress in UI
            PDFActionManager.smethod_1().ProgressChanged += frmWordCount_ProgressChange;
        }

        /// <summary>
        /// Update progress events in UI
        /// </summary>
        /// <param name="Msg"></param>
        /// <param name="value"></param>
        private void frmWordCount_ProgressChange(string Msg, int value)
        {
            // Msg carries the count text, which UpdateProgress shows followed by the localized
            // "words" suffix.
            UpdateProgress(Msg, value);
        }

        #region MultiLingualSupport

        /// <summary>
        /// UI resource string intialization
        /// </summary>
        private void SetResourceString()
        {
            // Each label and button text is looked up by resource key, so the window follows the
            // current UI language. The btnInfo.Content set here is later copied into the info
            // image tooltip by SetInfoBtnPosition.
            txtHeader.Text = cResourceManager.GetString("IDS_TOOLS_WORDCOUNT");
            rdoAll.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_ALL");
            rdoEven.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_EVEN");
            rdoOdd.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_ODD");
            rdoCustom.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_PAGERANGE");
            lblOperation.Text = cResourceManager.GetString("IDS_GWN_COUNTWORDSIN") + ":";
            lblPrefix.Text = cResourceManager.GetString("IDS_GWN_TOTALWORDS") + ":";
            btnWordCount.Content = cResourceManager.GetString("IDS_GWN_GETCOUNT");
            btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
            btnInfo.Content = cResourceManager.GetString("IDS_EXAMPLE");
        }

        /// <summary>
        /// Check language, widen the count button and set the info image tooltip
        /// </summary>
        private void SetInfoBtnPosition()
        {
            // For French
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                btnWordCount.Width = 155;

            // For these languages show the example text as tooltip of the info image
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")

                ImgInfo.ToolTip = btnInfo.Content;
        }


        #endregion

        public void UpdateProgress(string status, int value)
        {
            try
            {
                // Dispatcher.Invoke runs the update synchronously on the UI thread, because the
                // progress event can be raised from the background task; the calling thread waits
                // until the update has finished.
                this.Dispatcher.Invoke(() =>
                {
                    try
                    {
                        // Values outside 1 to 100 leave the bar where it was: 0 or 150 are
                        // ignored, while 40 sets the bar to 40. The word count text is updated in
                        // every case, through the frmWordCount_0 instance held by the main window
                        // rather than through this.
                        if (value > 0 && value <= 100)
                            progressBar.Value = value;

                        ((MainWindow)App.object_0).frmWordCount_0.txtWordCount.Text = status + " " + cResourceManager.GetString(@"IDS_GWN_WORDS");
                    }
                    catch (Exception ex)
                    {
                        // Failures inside the UI-thread delegate are logged here, so Invoke does
                        // not pass them back to the thread that raised the progress event.
                        cGlobalSettings.cLogger_0.method_16("frmWordCount:: UpdateProgressInner: ", ex, true);
                    }
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmWordCount:: UpdateProgress: ", ex, true);
            }
        }

        /// <summary>
        /// Intialization
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // TotalPages is also the upper bound for every custom page check and for the even,
                // odd and all lists built in btnWordCount_Click.
                txtTotalPages.Text = Convert.ToString(TotalPages);
                // A null or empty PageRange leaves whatever text txtPageRange already has.
                if (!string.IsNullOrEmpty(PageRange))
                    txtPageRange.Text = PageRange;

                #region MultilingualSupport
                // The order matters: SetInfoBtnPosition copies btnInfo.Content into the tooltip,
                // so the localized text must be assigned first.
                SetResourceString();
                SetInfoBtnPosition();
                #endregion
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmWordCount:: Window_Loaded: ", ex, true);
            }
        }

        /// <summary>
        /// Get word count process
        /// </summary>
        private async void GetWordCount()
        {
            List<int> pages = null;
            try
            {

                // The snapshot is taken on the UI thread before Task.Run, so the worker gets its
                // own list. Distinct drops repeats and OrderBy sorts: a custom entry of 5,2-3,3
                // fills SelectedPages with 5, 2, 3, 3 and sends 2, 3, 5.
                pages = cGlobalSettings.SelectedPages.Distinct().OrderBy(p => p).ToList();
                // Awaiting keeps the UI responsive while WordCount runs. Because this method is
                // async void, control returns to btnWordCount_Click at this await, so the click
                // handler ends before counting finishes. Exceptions from the task are only logged
                // inside it.
                await Task.Run(() =>
                {
                    try
                    {
                        // Get word count
                        PDFActionManager.smethod_1().WordCount(pages);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("frmWordCount:: GetWordCount_Inner: ", ex, true);
                    }
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmWordCount:: GetWordCount: ", ex, true);
            }
            finally
            {
                if (pages != null)
                    pages = null;
            }
        }

        /// <summary>
        /// Cancel and close window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWordCount_0, null);
                // Cancel and Close close the window through the same Progress_Close call. They
                // differ only in the tracking values passed here: CancelBtn with reminder event
                // None, versus CloseBtn with reminder event Close.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.WordCountWindow.ToString(),
                                         true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmWordCount:: btnCancel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Close window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWordCount_0, null);
            // This is the same close path as btnCancel_Click, recorded as a close click with the
            // Close reminder event type.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.WordCountWindow.ToString(),
                                            true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }

        /// <summary>
        /// Page range textbox validations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPageRange_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only top-row and keypad digits, minus or subtract, comma, Backspace and Delete reach
            // the text box. Typing 1-3,7 passes, while letters and spaces are swallowed by setting
            // Handled below.
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Subtract 
                    || e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.OemComma || e.Key == Key.OemMinus)
                return;

            e.Handled = true;
        }

        private void txtPageRange_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        #region radio button click events

        private void rdoAll_Click(object sender, RoutedEventArgs e)
        {
            // The range box is used only with rdoCustom, so the other options disable it. Its text
            // stays in place and btnWordCount_Click ignores it for these options.
            txtPageRange.IsEnabled = false;
        }

        private void rdoEven_Click(object sender, RoutedEventArgs e)
        {
            txtPageRange.IsEnabled = false;
        }

        private void rdoOdd_Click(object sender, RoutedEventArgs e)
        {
            txtPageRange.IsEnabled = false;
        }

        private void rdoCustom_Click(object sender, RoutedEventArgs e)
        {
            // Enabling the box lets the user type a range, which IsValid checks when the count
            // starts.
            txtPageRange.IsEnabled = true;
        }

        #endregion

        #region Custom Page Validation Code

        /// <summary>
        /// Custom Page validation
        /// </summary>
        /// <returns></returns>
        private bool IsValid()
        {
            // Each accepted page is added straight into cGlobalSettings.SelectedPages as parsing
            // goes on. If a later piece fails, the pages already added stay in the list, but
            // btnWordCount_Click counts only when this returns true and clears the list again on
            // the next click.
            try
            {
                // An empty box shows IDS_ENTER_VALUE. A comma splits the text into pieces; text
                // without a comma is treated as a single page or a single range.
                if (!string.IsNullOrEmpty(txtPageRange.Text))
                {
                    string strPageRange = txtPageRange.Text.Trim();
                   
                    // Check allowed symbols are enters, if yes then proceed
                    if (strPageRange.Contains(","))
                    {
                        string[] strRanges = strPageRange.Split(',');

                        // Empty pieces, as from 1,,3 or a trailing comma, are skipped. Pieces with
                        // a hyphen go to AddPageRange; any other piece must be one page number
                        // from 1 to TotalPages.
                        foreach (string range in strRanges)
                        {
                            if (!string.IsNullOrEmpty(range))
                            {
                                // Valid Page Range validation
                                if (range.Contains("-"))
                                {
                                    if (!AddPageRange(range.Trim()))
                                    {
                                        txtErrorMsg.Visibility = Visibility.Visible;
                                        txtErrorMsg.Text = cResourceManager.GetString(@"IDS_INVAILD_RANGE");
                                        return false;
                                    }
                                }
                                else
                                {
                                    // With TotalPages 10, a piece of 0 or 11 fails here with
                                    // IDS_INVAILD_RANGE. A non-numeric piece makes Convert.ToInt32
                                    // throw and ends in the catch below with IDS_ENTER_VALUE.
                                    if (Convert.ToInt32(range) > TotalPages || Convert.ToInt32(range) <= 0)
                                    {
                                        txtErrorMsg.Visibility = Visibility.Visible;
                                        txtErrorMsg.Text = cResourceManager.GetString(@"IDS_INVAILD_RANGE");
                                        return false;
                                    }

                                    cGlobalSettings.SelectedPages.Add(Convert.ToInt32(range.Trim()));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Valid Page Range validation
                        if (!strPageRange.Contains("-"))
                        {
                            // Without a comma, the whole text must be one page from 1 to
                            // TotalPages, checked the same way as a single comma piece.
                            if (Convert.ToInt32(strPageRange.Trim()) > TotalPages || Convert.ToInt32(strPageRange.Trim()) <= 0)
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString(@"IDS_INVAILD_RANGE");
                                return false;
                            }
                            else
                            {
                                cGlobalSettings.SelectedPages.Add(Convert.ToInt32(strPageRange.Trim()));
                            }

                        }
                        else
                        {
                            // Check string is valid like this 10-20
                            if (!AddPageRange(strPageRange.Trim()))
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString(@"IDS_INVAILD_RANGE");
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString(@"IDS_ENTER_VALUE");
                    return false;
                }
            }
            catch (Exception srcExcep)
            {
                // Any parse failure, such as text too large for an int, lands here and is reported
                // as a missing value rather than a bad range.
                cGlobalSettings.cLogger_0.method_16("frmCustomPageRangeSettings:: IsValid: ", srcExcep, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString(@"IDS_ENTER_VALUE");
                return false;
            }
            // This is reached only when every piece was accepted and its pages were added.
            return true;
        }

        /// <summary>
        /// Check range is valid and add its pages
        /// </summary>
        /// <param name="strPageRange"></param>
        /// <returns></returns>
        private bool AddPageRange(string strPageRange)
        {
            string strFirstPageNo = null;
            string strLastPageNo = null;

            // IsValidString rejects more than one hyphen, an empty side, a reversed range and a
            // page below 1. This method then checks only the upper bound against TotalPages.
            if (IsValidString(strPageRange.Trim()))
            {
                strFirstPageNo = strPageRange.Trim().Split('-')[0];
                strLastPageNo = strPageRange.Trim().Split('-')[1];

                // With TotalPages 10, 8-12 fails here before anything is added, while 3-5 passes
                // and the loop adds 3, 4 and 5. This method sets no message itself; IsValid shows
                // IDS_INVAILD_RANGE when it returns false.
                if (Convert.ToInt32(strFirstPageNo) > TotalPages || Convert.ToInt32(strLastPageNo) > TotalPages)
                    return false;

                for (int i = Convert.ToInt32(strFirstPageNo); i <= Convert.ToInt32(strLastPageNo); i++)
                    cGlobalSettings.SelectedPages.Add(i);

                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Valid Page String
        /// </summary>
        /// <param name="strPageRange"></param>
        /// <returns></returns>
        internal bool IsValidString(string strPageRange)
        {
            try
            {
                // Splitting on '-' gives two parts for a normal range; 1-2-3 gives three parts and
                // is rejected.
                int counter = strPageRange.Split('-').Count();
                if (counter > 2)
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString(@"IDS_INVAILD_RANGE");
                    return false;
                }
                else
                {
                    string strFirstPageNo = strPageRange.Split('-')[0];
                    string strLastPageNo = strPageRange.Split('-')[1];
                    // A missing side, as in -5 or 5-, leaves an empty part and is rejected.
                    if (string.IsNullOrEmpty(strFirstPageNo) || string.IsNullOrEmpty(strLastPageNo))
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString(@"IDS_INVAILD_RANGE");
                        return false;
                    }
                    else if (!string.IsNullOrEmpty(strFirstPageNo) && !string.IsNullOrEmpty(strLastPageNo))
                    {
                        // 5-3 is rejected as reversed. 0-4 passes that check and is caught by the
                        // next one, since page numbers start at 1.
                        if (Convert.ToInt32(strFirstPageNo) > Convert.ToInt32(strLastPageNo))
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString(@"IDS_INVAILD_RANGE");
                            return false;
                        }
                        else if (Convert.ToInt32(strFirstPageNo) <= 0 || Convert.ToInt32(strLastPageNo) <= 0)
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString(@"IDS_INVAILD_RANGE");
                            return false;
                        }
                    }
                }
            }
            catch (Exception srcExcep)
            {
                // Non-numeric parts make Convert.ToInt32 throw and land here. Any message set in
                // this method is replaced by IsValid with IDS_INVAILD_RANGE once AddPageRange
                // returns false, so for a piece like a-3 the user sees the range message.
                cGlobalSettings.cLogger_0.method_16("frmCustomPageRangeSettings:: IsValidString: ", srcExcep, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString(@"IDS_ENTER_VALUE");
                return false;
            }
            return true;
        }

        #endregion

        #region info image events

        private void ImgInfo_MouseEnter(object sender, MouseEventArgs e)
        {
            btnInfo.Visibility = Visibility.Visible;
        }

        private void ImgInfo_MouseLeave(object sender, MouseEventArgs e)
        {
            // Hidden, unlike Collapsed, keeps btnInfo's layout space, so showing the button on
            // hover does not move the other controls.
            btnInfo.Visibility = Visibility.Hidden;
        }

        #endregion

        private void btnWordCount_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The list is cleared first because SelectedPages is shared and every branch below
                // only adds to it.
                cGlobalSettings.SelectedPages.Clear();

                // Only the branch for the checked option runs; with no option checked, nothing is
                // counted.
                if (rdoCustom.IsChecked == true)
                {
                    if (IsValid())
                        GetWordCount();
                }
                else if (rdoEven.IsChecked == true)
                {
                    // With TotalPages 5, the even branch adds 2 and 4, the odd branch adds 1, 3
                    // and 5, and All adds 1 to 5. With TotalPages 0, each branch leaves the list
                    // empty and GetWordCount still runs with no pages.
                    for (int i = 1; i <= TotalPages; i++)
                        if (i % 2 == 0)
                            cGlobalSettings.SelectedPages.Add(i);

                    GetWordCount();
                }
                else if (rdoOdd.IsChecked == true)
                {
                    for (int i = 1; i <= TotalPages; i++)
                        if (i % 2 != 0)
                            cGlobalSettings.SelectedPages.Add(i);

                    GetWordCount();
                }
                else if (rdoAll.IsChecked == true)
                {
                    for (int i = 1; i <= TotalPages; i++)
                        cGlobalSettings.SelectedPages.Add(i);

                    GetWordCount();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmWordCount:: BtnWordCount_Click: ", ex, true);
            }
        }
    }
}
