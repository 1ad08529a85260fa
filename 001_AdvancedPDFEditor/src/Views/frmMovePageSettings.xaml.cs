/*
 * A WPF dialog that moves a set of pages to just before or after a target page and hands the
 * reordered PDF back to the open tab. IsValid parses the typed list (single pages, comma lists and
 * ranges through RangeCheck and IsValidString) and appends every page number to the shared
 * cGlobalSettings.lstDeletedPageNumber. btnOK_Click then turns that list and
 * cGlobalSettings.MovePageNumber, which the debounced txtMovePage_TextChanged keeps current, into
 * a new page order. It imports the pages in that order into a fresh PdfDocument and reloads the
 * result in the tab's ucSingleThumbNailView. cPdfDetails must be set before the window loads,
 * because loading and every range check read its pagecount.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.ViewModel;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmMovePageSettings.xaml
    /// </summary>
    public partial class frmMovePageSettings : Window
    {
        private cClientEnum.eInsertMode _eInsertMode;
        public cClientEnum.eInsertMode eInsertMode
        {
            get { return _eInsertMode; }
            set { _eInsertMode = value; }
        }

        /// <summary>
        /// Supplies pagecount, the upper bound for every page number accepted by IsValid,
        /// RangeCheck and txtMovePage_TextChanged, and the value shown in txtTotalPages.
        /// </summary>
        private cPdfDetails _cPdfDetails;
        public cPdfDetails cPdfDetails
        {
            get { return _cPdfDetails; }
            set { _cPdfDetails = value; }
        }

        /// <summary>
        /// Optional text that Window_Loaded copies into txtPagestoMove when it is not null or
        /// empty.
        /// </summary>
        private string _strPagesToInsert;
        public string strPagesToInsert
        {
            get { return _strPagesToInsert; }
            set { _strPagesToInsert = value; }
        }

        public frmMovePageSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ReDefining labal with resource
        /// </summary>
        private void SetLabel()
        {
            // Fills every caption from the resource manager; the colon is appended in code to the
            // two field labels only.
            lblHeader.Text = cResourceManager.GetString("IDS_MOVEPAGE");
            lblPagesMove.Text = cResourceManager.GetString("IDS_MOVEPAGE_PAGESMOVE") + ":";
            lblMovePages.Text = cResourceManager.GetString("IDS_MOVEPAGE_MOVEPAGE") + ":";
            lblPageRange.Text = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_PAGERANGE");
            rdomovebefore.Content = cResourceManager.GetString("IDS_MOVEPAGE_MOVEBEFORE");
            rdomoveafter.Content = cResourceManager.GetString("IDS_MOVEPAGE_MOVEAFTER");
            btnOK.Content = cResourceManager.GetString("IDS_OK");
            btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL").ToUpper();
            btnInfo.Content = cResourceManager.GetString("IDS_EXAMPLE");
            // Besides setting captions, this resets the shared cGlobalSettings.eInsertMode_0 to
            // None each time the window loads.
            cGlobalSettings.eInsertMode_0 = cClientEnum.eInsertMode.None;
        }

        /// <summary>
        /// Language apply
        /// </summary>
        private void contentMultiLingual()
        {
            try
            {
                //Tooltip Image name
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" ||
                  cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" ||
                  cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" ||
                  cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" ||
                   cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                {
                    // The info image gets the example button's caption as its tooltip only when
                    // the value from cScanSettings_0.method_16().method_0() matches one of the
                    // listed strings; otherwise it keeps whatever tooltip it already has.
                    ImgInfo.ToolTip = btnInfo.Content;
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Pages:: contentMultiLingual: ", ex);
            }
        }

        //On Loading Control
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // "After" is the default placement: the shared insert-page setting and the radio
                // button are set to match.
                cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.After;
                lblSlash.IsEnabled = false;
                txtTotalPages.IsEnabled = false;
                rdomoveafter.IsChecked = true;
                txtTotalPages.Text = Convert.ToString(cPdfDetails.pagecount);
                if (cGlobalSettings.smethod_126() != null && cGlobalSettings.smethod_126().singleThumbDocViewer != null)
                {
                    // Writing this text raises txtMovePage_TextChanged, which sets
                    // cGlobalSettings.MovePageNumber after its 300 ms wait, so the target page is
                    // known without the user typing.
                    txtMovePage.Text = Convert.ToString(cGlobalSettings.smethod_126().singleThumbDocViewer.CurrentPageIndex);
                }

                SetLabel();
                contentMultiLingual();
                if (!string.IsNullOrEmpty(strPagesToInsert))
                    txtPagestoMove.Text = strPagesToInsert;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmMovePageSettings:: Window_Loaded: ", ex);

            }
        }

        /// <summary>
        /// ok event
        /// On ok move pages at specified place
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Builds the new page order as a list of 1-based page numbers, converts it to 0-based
            // indexes and imports the pages one at a time. Example with 5 pages, "1,2" moved after
            // page 4: [1..5] minus {1,2} gives [3,4,5]; page 4 sits at index 1; inserting 2 and
            // then 1 at index 2 gives [3,4,1,2,5], which becomes the indexes [2,3,0,1,4].
            int i;
            PdfDocument pdfDoc = null;
            ucSingleThumbNailView ucSingleThumbNail;
            PdfLoadedDocument loadedDocument = null;
            List<int> pageIndex = null;
            System.IO.MemoryStream ms = null;

            try
            {
                // The list is shared and IsValid only appends to it, so it is cleared first;
                // otherwise pages from an earlier click, or from a check that failed partway,
                // would move as well.
                cGlobalSettings.lstDeletedPageNumber.Clear();
                if (IsValid())
                {
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmMovePageSettings_0, null);
                    // A page named twice, or inside a range also given, moves once.
                    cGlobalSettings.lstDeletedPageNumber = cGlobalSettings.lstDeletedPageNumber.Distinct().ToList();

                    // The target page cannot move relative to itself, so it is dropped from the
                    // moved set and stays in the order as the anchor; after Distinct there is at
                    // most one copy, so the loop stops at the first match.
                    for (int iLoop = 0; iLoop < cGlobalSettings.lstDeletedPageNumber.Count; iLoop++)
                    {
                        if (cGlobalSettings.lstDeletedPageNumber[iLoop] == cGlobalSettings.MovePageNumber)
                        {
                            cGlobalSettings.lstDeletedPageNumber.RemoveAt(iLoop);
                            break;
                        }
                    }

                    ucSingleThumbNail = cGlobalSettings.smethod_126();
                    // When bool_0 is set, the stream is opened with string_1 passed as the
                    // password argument of the PdfLoadedDocument constructor.
                    loadedDocument = (!ucSingleThumbNail.bool_0) ? new PdfLoadedDocument(ucSingleThumbNail.memoryStream) :
                            new PdfLoadedDocument(ucSingleThumbNail.memoryStream, ucSingleThumbNail.string_1);

                    pageIndex = new List<int>();

                    // Starts from the current order, pages 1 to Count.
                    for (int iLoopCvnt = 1; iLoopCvnt <= loadedDocument.Pages.Count; iLoopCvnt++)
                    {
                        pageIndex.Add(iLoopCvnt);
                    }

                    // Takes the moving pages out, leaving only the pages that stay in place, the
                    // target among them.
                    for (int count = 0; count < cGlobalSettings.lstDeletedPageNumber.Count; count++)
                    {
                        int pageNum = cGlobalSettings.lstDeletedPageNumber[count];
                        if (pageIndex.Contains(pageNum))
                            pageIndex.Remove(pageNum);
                    }
                    // Remains 0 if the target is not found in the remaining pages.
                    int toPage = 0;

                    for (int i1 = 0; i1 < pageIndex.Count; i1++)
                    {
                        if (pageIndex[i1] == cGlobalSettings.MovePageNumber)
                        {
                            toPage = i1;
                        }
                    }

                    // For "before", the insert position toPage + 1 becomes the target's own index,
                    // which pushes the target behind the moved pages. In the example, toPage
                    // becomes 0 and the order becomes [3,1,2,4,5].
                    if (rdomovebefore.IsChecked == true)
                        toPage--;

                    // Each page goes in at the same position, walking the list backwards, so the
                    // moved pages keep the order in which they were typed.
                    for (i = cGlobalSettings.lstDeletedPageNumber.Count; i > 0; i--)
                    {
                        int pageNum = cGlobalSettings.lstDeletedPageNumber[i - 1];
                        pageIndex.Insert(toPage + 1, pageNum);
                    }

                    // ImportPageRange takes 0-based page indexes, while the order above is
                    // 1-based.
                    for (int count = 0; count < pageIndex.Count; count++)
                        pageIndex[count] = pageIndex[count] - 1;

                    pdfDoc = new PdfDocument();

                    // Each page is imported as a one-page range, so the pages of the new document
                    // follow pageIndex exactly.
                    for (int iLoop = 0; iLoop < pageIndex.Count(); iLoop++)
                        (pdfDoc as PdfDocumentBase).ImportPageRange(loadedDocument, pageIndex[iLoop], pageIndex[iLoop]);

                    // The rebuilt document is saved to memory and reopened as a PdfLoadedDocument,
                    // the form that LoadPdfInBackground accepts.
                    ms = new System.IO.MemoryStream();
                    (pdfDoc as PdfDocumentBase).Save(ms);
                    PdfLoadedDocument pdfLoadedDocument = new PdfLoadedDocument(ms);

                    // Finds the tab that owns the document by its TabItemID and reloads that tab's
                    // view with the reordered pages, keeping the tab's file path.
                    var dataSelectedTabItems = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(x => x.TabItemID == ucSingleThumbNail.TabItemID);

                    (dataSelectedTabItems.TabContentControl as ucSingleThumbNailView).LoadPdfInBackground(dataSelectedTabItems.PdfFullPath, pdfLoadedDocument);

                    // Marks the last page operation as a move before smethod_127 runs.
                    cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.Move;
                    cGlobalSettings.smethod_127();
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.OkBtn.ToString(), cTrackingParameters.eProductName.MovePageSettingWindow.ToString());
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MovePageWindow:: btnOK_Click: ", ex);
            }
            finally
            {
                pdfDoc = null;
                ms = null;
                loadedDocument = null;
                pageIndex = null;
            }
        }

        /// <summary>
        /// Verifying the input is valid or not
        /// </summary>
        /// <returns></returns>
        private bool IsValid()
        {
            // Returns true only when every part of the input is a page from 1 to pagecount, adding
            // each accepted page to lstDeletedPageNumber as it goes. On failure it shows a message
            // and returns false, but pages added before the failing part stay in the list. Text
            // that is not a number makes Convert.ToInt32 throw, which ends in the catch with the
            // "enter value" message.
            string strPageTMove = null;

            try
            {
                if (string.IsNullOrEmpty(txtPagestoMove.Text))
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                    return false;
                }

                strPageTMove = txtPagestoMove.Text.Trim();

                if (strPageTMove.Contains(","))
                {
                    // "1,3-5,8" gives the parts "1", "3-5" and "8". Empty parts, from ",," or a
                    // trailing comma, are skipped, but a part that is only spaces reaches
                    // Convert.ToInt32 and throws.
                    string[] strRange = strPageTMove.Split(',');

                    foreach (string str in strRange)
                    {
                        if (string.IsNullOrEmpty(str))
                            continue;

                        if (str.Contains("-"))
                        {
                            // A range part adds every page it covers through RangeCheck; a plain
                            // part is checked against 1..pagecount and added on its own.
                            if (!RangeCheck(str.Trim()))
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                return false;
                            }
                        }
                        else
                        {
                            if (Convert.ToInt32(str) > cPdfDetails.pagecount || Convert.ToInt32(str) <= 0)
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                return false;
                            }
                            cGlobalSettings.lstDeletedPageNumber.Add(Convert.ToInt32(str.Trim()));
                        }
                    }
                }
                else if (strPageTMove.Contains("-"))
                {
                    // Input without a comma is either a single range like "2-6" or a single page
                    // number.
                    if (!RangeCheck(strPageTMove.Trim()))
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                        return false;
                    }
                }
                else
                {
                    if (Convert.ToInt32(strPageTMove.Trim()) > cPdfDetails.pagecount || Convert.ToInt32(strPageTMove.Trim()) <= 0)
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                        return false;
                    }
                    cGlobalSettings.lstDeletedPageNumber.Add(Convert.ToInt32(strPageTMove.Trim()));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmMovePageSettings:: IsValid: ", ex);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check Page number Range with start and end page number
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        private bool RangeCheck(string objValue)
        {
            // Accepts "start-end" only when IsValidString passes and both ends are at most
            // pagecount; then it adds every page from start to end. For example, "2-4" adds 2, 3
            // and 4. Nothing is added when it returns false.
            string startPage = null;
            string endPage = null;
            {
                if (IsValidString(objValue.Trim()))
                {
                    startPage = objValue.Trim().Split('-')[0];
                    endPage = objValue.Trim().Split('-')[1];

                    if (Convert.ToInt32(startPage) <= cPdfDetails.pagecount && Convert.ToInt32(endPage) <= cPdfDetails.pagecount)
                    {
                        for (int iLoop = Convert.ToInt32(startPage); iLoop <= Convert.ToInt32(endPage); iLoop++)
                        {
                            cGlobalSettings.lstDeletedPageNumber.Add(iLoop);
                        }
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
        }


        /// <summary>
        /// Valid the strings 
        /// Check the given string conform 
        /// 25-45
        /// </summary>
        /// <param name="sQuantity"></param>
        /// <returns></returns>
        internal bool IsValidString(string sQuantity)
        {
            // Checks the shape of a range: exactly one dash, both sides present, both sides
            // positive, and start not greater than end. For example, "1-2-3" splits into three
            // parts and fails, "5-" has an empty end and fails, and "6-3" fails because start
            // exceeds end. Every failure writes its own error message. A non-numeric side throws
            // inside the try and is reported as "enter value".
            bool isValid;
            // Counts the pieces after splitting, which is one more than the number of dashes.
            int dassCount = sQuantity.Split('-').Count();

            if (dassCount > 2)
            {
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                return false;
            }

            try
            {
                string firstValue = sQuantity.Split('-')[0];
                // This is always reached with text that contains a dash, so a second piece exists.
                string secondValue = sQuantity.Split('-')[1];

                if (!(string.IsNullOrEmpty(firstValue) || string.IsNullOrEmpty(secondValue)))
                {
                    if (!(string.IsNullOrEmpty(firstValue) || string.IsNullOrEmpty(secondValue)))
                    {
                        if (Convert.ToInt32(firstValue) > Convert.ToInt32(secondValue))
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                            return false;
                        }

                        if (Convert.ToInt32(firstValue) <= 0 || Convert.ToInt32(secondValue) <= 0)
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                            return false;
                        }
                    }
                }
                else
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return (false);
                }

                isValid = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmMovePageSettings:: IsValidString: ", ex);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                return false;
            }

            return isValid;
        }

        /// <summary>
        /// Close Window
        /// cancel button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmMovePageSettings_0, null);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.MovePageSettingWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MovePageSettingWindow:: btnCancel_Click: ", ex);
            }
        }

        /// <summary>
        /// Closes the dialog the same way Cancel does, but logs a Close button event with a Close
        /// reminder event type.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmMovePageSettings_0, null);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.MovePageSettingWindow.ToString(),
                remindereventType: eReminderEventType.Close);
        }

        /// <summary>
        /// Only digits from the main row or the number pad, plus Backspace and Delete, reach the
        /// box. Every other key, including arrows and Tab, is marked handled and swallowed.
        /// </summary>
        private void txtMovePage_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (
               (e.Key >= Key.D0 && e.Key <= Key.D9) // numeric
               || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) // numpad
               || (e.Key == Key.Back || e.Key == Key.Delete) // cancel character
               )
            {
                //do nothing
            }
            else
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Same filter as the target box, but it also lets through the minus keys and the comma
        /// key, so lists and ranges can be typed.
        /// </summary>
        private void txtPagestoMove_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (
                (e.Key >= Key.D0 && e.Key <= Key.D9) // numeric
                || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) // numpad
                )
            {
                //do nothing
            }
            else if (!(e.Key == Key.Subtract || e.Key == Key.Back || e.Key == Key.Delete || //'-' keys 
               e.Key == Key.OemComma || e.Key == Key.OemMinus //',' keys
               ))

                e.Handled = true;

        }

        /// <summary>
        /// Debounces the target page field: the text is captured, the handler waits 300 ms, and it
        /// acts only if the text has not changed since. Typing "12" quickly therefore acts once, on
        /// "12".
        /// </summary>
        private async void txtMovePage_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txtCurrentPage = (TextBox)sender;
            var delayTime = txtCurrentPage.Text;
            //Wait here for 300ms
            await Task.Delay(300);

            try
            {
                if (delayTime == txtCurrentPage.Text && !string.IsNullOrEmpty(delayTime))
                {
                    // A value outside 1..pagecount is replaced with "1". With 10 pages, typing 15
                    // becomes 1. The replacement raises this handler again, which then passes the
                    // check.
                    if (Convert.ToInt32(delayTime) <= 0 || Convert.ToInt32(delayTime) > this.cPdfDetails.pagecount)
                        this.txtMovePage.Text = "1";
                    // Reads the box again rather than the captured value, so a reset to "1" is
                    // what gets stored as the shared target.
                    cGlobalSettings.MovePageNumber = Convert.ToInt32(txtMovePage.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("txtCurrentPage_TextChanged:: frmBlankPage: ", ex);
            }

        }

        /// <summary>
        /// Shows the example button only while the pointer is over the info image.
        /// </summary>
        private void ImgInfo_MouseEnter(object sender, MouseEventArgs e)
        {
            btnInfo.Visibility = Visibility.Visible;
        }

        private void ImgInfo_MouseLeave(object sender, MouseEventArgs e)
        {
            // Hidden, not Collapsed, keeps the button's layout space so the window does not shift
            // when it disappears.
            btnInfo.Visibility = Visibility.Hidden;
        }
    }
}
