/*
 * Runs a dialog that copies all pages, or a typed list of pages, from another PDF described by
 * cPdfDetails and hands them to the active thumbnail tab for insertion. The caller must set
 * cPdfDetails before the window loads, because ContentLocalize and the validators read its page
 * count, path and password. The radio handlers only enable or disable inputs.
 * txtCurrentPage_TextChanged stores the custom page in cGlobalSettings.int_4, and IsValid with its
 * helpers fills cGlobalSettings.currentPagesInsterted. btnOK_Click clears that list, validates,
 * builds a new PdfDocument from the chosen pages and passes it to the tab's LoadPdfInBackground,
 * then records the placement in cGlobalSettings and calls smethod_127.
 */
using AdvancedPDFEditor.ViewModel;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.PdfViewer;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TelveVio;
using static AdvancedPDFEditor.cClientEnum;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    public partial class frmInsertFromPdf : Window
    {
        cClientEnum.eInsertMode _eInsertMode;
        AdvancedPDFEditor.AppClasses.cPdfDetails _cPdfDetails;
        public cClientEnum.eInsertMode eInsertMode { get => _eInsertMode; set => _eInsertMode = value; }
        /// <summary>
        /// cPdfDetails supplies pagecount, filePath, IsProtected and password for the source PDF.
        /// ContentLocalize, IsValid, IsValidRange and btnOK_Click read it without a null check, so
        /// a null value shows up as a logged exception.
        /// </summary>
        public AdvancedPDFEditor.AppClasses.cPdfDetails cPdfDetails { get => _cPdfDetails; set => _cPdfDetails = value; }
        #region Methods

        #region Constructor
        public frmInsertFromPdf()
        {
            InitializeComponent();
        }
        #endregion

        #region Pre Render
        /// <summary>
        /// Fills the labels from cResourceManager and shows the source file's page count and name.
        /// It also sets the shared cGlobalSettings.eInsertMode_0 to fromPDF, so loading this window
        /// alone changes that setting.
        /// </summary>
        private void ContentLocalize() 
        {
            this.lblInsertPdf.Text = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_PLACEEAT");
            this.lblInsertBlank.Text = cResourceManager.GetString("IDS_INSERT_LOCATION");
            this.lblInsertFile.Text = cResourceManager.GetString("IDS_INSERT_FILE");
            this.rdofirst.Content = cResourceManager.GetString("IDS_FIRSTPAGE");
            this.rdolast.Content = cResourceManager.GetString("IDS_LASTPAGE");
            this.rdoCustom.Content = cResourceManager.GetString("IDS_PAGE") + ":";
            this.rdoinsertbefore.Content = cResourceManager.GetString("IDS_BEFORE_PAGE");
            this.rdoinsertafter.Content =  cResourceManager.GetString("IDS_AFTER_PAGE");
            this.rdoAllpages.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_ALL");
            this.rdoCustomPageRange.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_PAGERANGE");
            this.btnOK.Content = cResourceManager.GetString("IDS_OK");
            this.btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL").ToUpper();
            this.lblHeader.Text = cResourceManager.GetString("IDS_INSERT_FROMPDF");
            // txtTotalInsertPages shows the source page count beside the range box; that count is
            // the upper limit IsValid enforces.
            this.txtTotalInsertPages.Text = Convert.ToString(cPdfDetails.pagecount);
            this.txtFileName.Text = System.IO.Path.GetFileName(cPdfDetails.filePath);
            this.txtFileName.ToolTip = System.IO.Path.GetFileName(cPdfDetails.filePath);
            this.btnInfo.Content = cResourceManager.GetString("IDS_EXAMPLE");
            cGlobalSettings.eInsertMode_0 = cClientEnum.eInsertMode.fromPDF;
        }
        /// <summary>
        /// When method_16().method_0() on the scan settings returns fr, ptbr or ru, the info image
        /// gets btnInfo's text as its tooltip. Any exception along that chain is swallowed without
        /// logging.
        /// </summary>
        private void ContentMultilingual()
        {
            try
            {
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                    this.ImgInfo.ToolTip = this.btnInfo.Content;
            }
            catch (Exception)
            { }
        }
        #endregion
        #region Control events

        /// <summary>
        /// Sets the defaults (last page, after, all pages), disables the inputs those choices don't
        /// use and sets eInsertPage_0 to After to match. ContentLocalize runs after the radio
        /// buttons are checked, so if it fails (for example on a null cPdfDetails) the defaults
        /// stay in place but ContentMultilingual is skipped.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                cGlobalSettings.eInsertPage_0 = eInsertPage.After;
                this.txtCurrentPage.IsEnabled = false;
                this.lblSlashPlaceat.IsEnabled = false;
                this.txtTotalPages.IsEnabled = false;
                txtPageRange.IsEnabled = false;
                lblSlash.IsEnabled = false;
                txtTotalInsertPages.IsEnabled = false;
                this.rdolast.IsChecked = true;
                this.rdoinsertafter.IsChecked = true;
                this.rdoAllpages.IsChecked = true;
                // txtTotalPages shows the page count of the document returned by smethod_124.
                // txtCurrentPage_TextChanged and the last-before branch of btnOK_Click use the
                // same count.
                this.txtTotalPages.Text = Convert.ToString(cGlobalSettings.smethod_124().PageCount);
                ContentLocalize();
                ContentMultilingual();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmInsertFromPdf:: Window_Loaded: ", ex, true);
            }
        }

        /// <summary>
        /// btnOK_Click: Inserting Pages from Selected Document
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            bool flag = true;
            PdfDocument pdfDocument = null;
            MemoryStream memoryStreamtemp = null;
            MemoryStream memoryStreaminsertpdf = null;
            PdfLoadedDocument document = null;
            ucSingleThumbNailView thumbView = null;
            try
            {
                // The list is shared, and IsValid and IsValidRange fill it as a side effect, so it
                // must be emptied before validation. Without this step, pages from an earlier
                // click would be imported again.
                cGlobalSettings.currentPagesInsterted.Clear();
                PdfLoadedDocument inputDoc = null;
                // IsChecked is a bool?, so comparing it with flag (true) treats a null state as
                // unchecked. The later != test therefore sends a null state into all-pages mode.
                if (rdoCustomPageRange.IsChecked == flag)
                {
                    // On failure the dialog stays open with txtErrorMsg showing. Pages added
                    // before the failing entry stay in the list until the next click clears it;
                    // for example, with 8 pages "2,9" adds 2 and then fails on 9.
                    if (!IsValid())
                        return;
                }

                //Get Thumbnail View
                thumbView = cGlobalSettings.smethod_126();

                //Unload the Editable PDF from  Page Viwer
                if (thumbView.int_2 >= 1)
                {
                    // When thumbView.int_2 is at least 1, the viewer's document is saved to memory
                    // and the viewer is unloaded. A fresh PdfLoadedDocument parsed from those
                    // bytes is then loaded back, and int_2 is set to 0, so the next click skips
                    // this block unless int_2 is raised again.
                    memoryStreamtemp = new MemoryStream();
                    // The version is read before saving and unloading, so the rebuilt document can
                    // be given the same PDF version.
                    PdfVersion pdfVersion = ((PdfLoadedDocument)(thumbView.singleThumbDocViewer.LoadedDocument)).FileStructure.Version;
                    ((PdfLoadedDocument)(thumbView.singleThumbDocViewer.LoadedDocument)).Save(memoryStreamtemp);
                    if (thumbView.singleThumbDocViewer.IsLoaded)
                        thumbView.singleThumbDocViewer.Unload();

                    #region Reset the PdfLoadedDocument to SingleViewQPdfViewer control
                    // bool_0 selects the constructor that takes string_1 as the password for
                    // reopening the saved bytes.
                    if (!thumbView.bool_0)
                        document = new PdfLoadedDocument(memoryStreamtemp);
                    else
                        document = new PdfLoadedDocument(memoryStreamtemp, thumbView.string_1);
                    // With IncrementalUpdate false, later saves of this document write the whole
                    // file instead of appending changes.
                    document.FileStructure.IncrementalUpdate = false;
                    document.FileStructure.Version = pdfVersion;
                    thumbView.singleThumbDocViewer.Load(document);
                    // The dictionary entry keyed by thumbView.method_0() is pointed at the newly
                    // loaded document, so it no longer refers to the one that was unloaded.
                    cGlobalSettings.dictionary_0[thumbView.method_0()] = thumbView.singleThumbDocViewer.LoadedDocument;
                    thumbView.int_2 = 0;
                    #endregion
                }
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmInsertFromPdf_0, null);
                ((MainWindow)App.object_0).IsPageTabStripControlChanged();

                // The dialog is closed through Progress_Close before the import starts. The chosen
                // pages are copied into a new in-memory PdfDocument, and the source is opened with
                // cPdfDetails.password when IsProtected is set.
                pdfDocument = new PdfDocument();
                if (!cPdfDetails.IsProtected)
                    inputDoc = new PdfLoadedDocument(cPdfDetails.filePath);
                else
                    inputDoc = new PdfLoadedDocument(cPdfDetails.filePath, cPdfDetails.password);

                //If all pages mode
                if (rdoCustomPageRange.IsChecked != flag)
                {
                    // ImportPageRange takes 0-based inclusive indices, so a 5-page file imports
                    // indices 0 to 4, while the list gets the 1-based numbers 1 to 5.
                    pdfDocument.ImportPageRange(inputDoc, 0, inputDoc.Pages.Count - 1);
                    for (int i = 1; i <= inputDoc.Pages.Count; i++)
                    {
                        cGlobalSettings.currentPagesInsterted.Add(i);
                    }
                }
                else
                {
                    //If one or more pages
                    for (int i = 0; i < cGlobalSettings.currentPagesInsterted.Count; i++)
                    {
                        // Entries are the 1-based page numbers from IsValid, hence the -1. Order
                        // and duplicates are kept, so "3,1-3" imports pages 3, 1, 2 and 3 in that
                        // order.
                        int currentpage = cGlobalSettings.currentPagesInsterted[i];
                        pdfDocument.ImportPage(inputDoc, (currentpage - 1));
                    }
                }

                // Saving and reloading turns the built PdfDocument into a PdfLoadedDocument, the
                // type LoadPdfInBackground receives.
                memoryStreaminsertpdf = new MemoryStream();
                pdfDocument.Save(memoryStreaminsertpdf);

                //Insert from PdfDocument
                PdfLoadedDocument loadedDoc = new PdfLoadedDocument(memoryStreaminsertpdf);
                // The tab is found by the thumbnail view's TabItemID. If no tab matches,
                // FirstOrDefault yields null and the next line throws, which the catch logs.
                int intID = thumbView.TabItemID;
                TabItemModel selectedTabItem = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(x => x.TabItemID == intID);
                (selectedTabItem.TabContentControl as ucSingleThumbNailView).LoadPdfInBackground(selectedTabItem.PdfFullPath, loadedDoc);
                inputDoc = null;
                // These branches treat Custom as "after page int_4", so a "before" choice
                // becomes "after the previous page". With first and after, that page is 1. For a
                // 10-page document, last with before gives 9. In custom mode, before page 4 gives
                // 3, and before page 1 gives 0.
                if (rdolast.IsChecked == flag && rdoinsertafter.IsChecked == flag)
                    cGlobalSettings.eInsertPage_0 = eInsertPage.After;
                else if (rdofirst.IsChecked == flag && rdoinsertbefore.IsChecked == flag)
                    cGlobalSettings.eInsertPage_0 = eInsertPage.Before;
                else if (rdofirst.IsChecked == flag && rdoinsertafter.IsChecked == flag)
                {
                    cGlobalSettings.eInsertPage_0 = eInsertPage.Custom;
                    cGlobalSettings.int_4 = 1;
                }
                else if (rdolast.IsChecked == flag && rdoinsertbefore.IsChecked == flag)
                {
                    cGlobalSettings.eInsertPage_0 = eInsertPage.Custom;
                    cGlobalSettings.int_4 = cGlobalSettings.smethod_124().PageCount - 1;
                }
                else if (rdoCustom.IsChecked == flag && rdoinsertafter.IsChecked == flag)
                    cGlobalSettings.eInsertPage_0 = eInsertPage.Custom;
                else if (rdoCustom.IsChecked == flag && rdoinsertbefore.IsChecked == flag)
                {
                    // In this branch int_4 holds the value txtCurrentPage_TextChanged last stored;
                    // custom-after above uses that value unchanged.
                    cGlobalSettings.eInsertPage_0 = eInsertPage.Custom;
                    cGlobalSettings.int_4--;
                }
                // smethod_127 runs after eInsertPage_0 and int_4 are set, so it sees the chosen
                // placement; the pages were already handed to LoadPdfInBackground above.
                cGlobalSettings.smethod_127();
                // The OK press is tracked only after every step above succeeds; an exception skips
                // it.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.OkBtn.ToString(), cTrackingParameters.eProductName.InsertFromPdfSettingWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmInsertFromPdf:: btnOK_Click: ", ex, true);
            }
            finally
            {
                pdfDocument = null;
                memoryStreamtemp = null;
                document = null;
                thumbView = null;
            }
        }

        /// <summary>
        /// Validates txtPageRange and, as it goes, appends each accepted 1-based page number to
        /// currentPagesInsterted. Comma-separated entries are checked left to right and checking
        /// stops at the first bad one. Empty pieces, as in "1,,3" or a trailing comma, are skipped.
        /// A single number must be from 1 to pagecount, and ranges go to IsValidRange. For example,
        /// with 10 pages "2,5-7" yields 2, 5, 6, 7.
        /// </summary>
        private bool IsValid()
        {
            bool flag = true;
            try
            {
                if (!String.IsNullOrEmpty(txtPageRange.Text))
                {
                    var txt = txtPageRange.Text.Trim();
                    if (txt.Contains(","))
                    {
                        string[] txtsplitstrings = txt.Split(',');
                        foreach (var str in txtsplitstrings)
                        {
                            if (!String.IsNullOrEmpty(str))
                            {
                                if (str.Contains("-"))
                                {
                                    if (!IsValidRange(str.Trim()))
                                    {
                                        txtErrorMsg.Visibility = Visibility.Visible;
                                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                        flag = false;
                                        break;
                                    }
                                    else continue;
                                }
                                else
                                {
                                    // Convert.ToInt32 accepts surrounding spaces, so " 4" passes.
                                    // Non-numeric text throws, and the catch reports it with
                                    // IDS_ENTER_VALUE.
                                    if (Convert.ToInt32(str) > cPdfDetails.pagecount || Convert.ToInt32(str) <= 0)
                                    {
                                        txtErrorMsg.Visibility = Visibility.Visible;
                                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                        flag = false;
                                        break;
                                    }
                                    else
                                        cGlobalSettings.currentPagesInsterted.Add(Convert.ToInt32(str.Trim()));
                                }
                            }
                        }
                    }
                    else if (txt.Contains("-"))
                    {
                        // A single range such as "3-6" adds 3, 4, 5 and 6 through IsValidRange.
                        if (!IsValidRange(txt.Trim()))
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                            flag = false;
                        }
                    }
                    else if (Convert.ToInt32(txt.Trim()) > cPdfDetails.pagecount || Convert.ToInt32(txt.Trim()) <= 0)
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                        flag = false;
                    }
                    else
                        cGlobalSettings.currentPagesInsterted.Add(Convert.ToInt32(txt.Trim()));
                }
                else
                {
                    // An empty box in page-range mode blocks the OK click and asks for a value
                    // instead of showing the range message.
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                // Parse failures from Convert.ToInt32, such as overflow on a very long digit
                // string, land here and show IDS_ENTER_VALUE.
                cGlobalSettings.cLogger_0.method_16("frmInsertFromPdf:: IsValid: ", ex, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns false without setting a message of its own; IsValidString or the caller shows
        /// IDS_INVAILD_RANGE. IsValidString already ensures min &lt;= max and that both are at
        /// least 1, so only the upper limit is left to check. For example, with 8 pages "6-9" fails
        /// and "6-8" adds 6, 7 and 8.
        /// </summary>
        private bool IsValidRange(string range)
        {
            string min = null;
            string max = null;
            if (!IsValidString(range.Trim()))
                return false;
            min = range.Trim().Split('-')[0];
            max = range.Trim().Split('-')[1];
            if (Convert.ToInt32(min) > cPdfDetails.pagecount || Convert.ToInt32(max) > cPdfDetails.pagecount)
                return false;

            // Pages are appended in ascending order from min to max inclusive.
            for (int i = Convert.ToInt32(min); i <= Convert.ToInt32(max); i++)
                cGlobalSettings.currentPagesInsterted.Add(i);
            return true;
        }

        /// <summary>
        /// Checks that a dashed entry has exactly two non-empty parts, both at least 1, with the
        /// first no larger than the second. "1-2-3" has three parts and fails, "-3" and "3-" fail
        /// on an empty part, and "5-2" fails on order. Non-numeric parts, or text with no dash
        /// (where indexing [1] throws), are caught and show IDS_ENTER_VALUE.
        /// </summary>
        internal bool IsValidString(string txt)
        {
            bool flag = true;
            try
            {
                int count = txt.Split('-').Count();
                if (count <= 2)
                {
                    string min = txt.Split('-')[0];
                    string max = txt.Split('-')[1];
                    if (!String.IsNullOrEmpty(min) && !String.IsNullOrEmpty(max))
                    {
                        if ((!String.IsNullOrEmpty(min)) && (!String.IsNullOrEmpty(max)))
                        {
                            if (Convert.ToInt32(min) > Convert.ToInt32(max))
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                flag = false;
                            }
                            else if (Convert.ToInt32(min) <= 0 || Convert.ToInt32(max) <= 0)
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                flag = false;
                            }
                        }
                    }
                    else
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                        flag = false;
                    }
                }
                else
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmInsertFromPdf:: IsValidString: ", ex, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Closes the dialog through the main window's Progress_Close, as btnOK_Click does, and
        /// tracks a Cancel press. This handler changes no shared settings.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmInsertFromPdf_0, null);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.InsertFromPdfSettingWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmInsertFromPdf:: btnCancel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Uses the same close path as Cancel, but without a try/catch, and tracks the press with
        /// eReminderEventType.Close instead of None.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmInsertFromPdf_0, null);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.InsertFromPdfSettingWindow.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }

        /// <summary>
        /// Choosing the last page disables the custom page input.
        /// </summary>
        private void rdolast_Click(object sender, RoutedEventArgs e)
        {
            this.lblSlashPlaceat.IsEnabled = false;
            this.txtTotalPages.IsEnabled = false;
            this.txtCurrentPage.IsEnabled = false;
            // Filling an empty box with "1" fires TextChanged, which sets int_4 to 1 and
            // leaves a valid value if Custom is picked later.
            if (String.IsNullOrEmpty(this.txtCurrentPage.Text))
                this.txtCurrentPage.Text = "1";
        }

        /// <summary>
        /// Does the same as rdolast_Click. Which end was picked is read from IsChecked in
        /// btnOK_Click, not stored here.
        /// </summary>
        private void rdofirst_Click(object sender, RoutedEventArgs e)
        {
            this.lblSlashPlaceat.IsEnabled = false;
            this.txtTotalPages.IsEnabled = false;
            this.txtCurrentPage.IsEnabled = false;
            if (String.IsNullOrEmpty(this.txtCurrentPage.Text))
                this.txtCurrentPage.Text = "1";
        }

        /// <summary>
        /// Enables the page box. int_4 keeps the last value txtCurrentPage_TextChanged stored, so
        /// custom placement uses whatever the box held.
        /// </summary>
        private void rdoCustom_Click(object sender, RoutedEventArgs e)
        {
            this.txtCurrentPage.IsEnabled = true;
            this.lblSlashPlaceat.IsEnabled = true;
            this.txtTotalPages.IsEnabled = true;
        }

        /// <summary>
        /// Only top-row and numpad digits, Backspace and Delete get through. Every other key,
        /// including arrows, Tab and minus, is marked handled and dropped.
        /// </summary>
        private void txtCurrentPage_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Back || e.Key == Key.Delete))
                e.Handled = true;
        }

        /// <summary>
        /// Also lets through both minus keys and the comma, the separators IsValid parses. Spaces
        /// can't be typed, although IsValid trims them.
        /// </summary>
        private void txtPageRange_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Subtract || e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.OemMinus || e.Key == Key.OemComma))
                e.Handled = true;
        }

        /// <summary>
        /// async void with its own catch, so an exception after the await is logged here and not
        /// raised on the dispatcher.
        /// </summary>
        private async void txtCurrentPage_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                string name = txt.Text;
                // The value is used only if the text is unchanged after 300 ms, so "12" typed
                // quickly is not judged at "1". An out-of-range value resets the box to "1", and
                // that assignment raises this handler again. int_4 is the 1-based page used
                // for custom placement.
                await Task.Delay(300);
                if (name == txt.Text && !String.IsNullOrEmpty(name))
                {
                    // For example, with a 10-page document "15" fails the check, the box becomes
                    // "1" and int_4 is read back as 1. "0" is handled the same way, and "007" is
                    // accepted as 7.
                    if (Convert.ToInt32(name) <= 0 || Convert.ToInt32(name) > cGlobalSettings.smethod_124().PageCount)
                        this.txtCurrentPage.Text = "1";

                    // Reading the box instead of name picks up the reset value.
                    cGlobalSettings.int_4 = Convert.ToInt32(this.txtCurrentPage.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("txtCurrentPage_TextChanged:: frmInsertFromPdf: ", ex, true);
            }
        }

        /// <summary>
        /// With all pages chosen, btnOK_Click imports every page and ignores txtPageRange.
        /// </summary>
        private void rdoAllpages_Click(object sender, RoutedEventArgs e)
        {
            txtTotalInsertPages.IsEnabled = false;
            txtPageRange.IsEnabled = false;
            lblSlash.IsEnabled = false;
        }

        /// <summary>
        /// Enables the range box; its text is checked only when OK is pressed.
        /// </summary>
        private void rdoCustomPageRange_Click(object sender, RoutedEventArgs e)
        {
            txtTotalInsertPages.IsEnabled = true;
            txtPageRange.IsEnabled = true;
            lblSlash.IsEnabled = true;
        }

        /// <summary>
        /// btnInfo shows its example text only while the pointer is over ImgInfo.
        /// </summary>
        private void ImgInfo_MouseEnter(object sender, MouseEventArgs e)
        {
            btnInfo.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hidden, unlike Collapsed, keeps btnInfo's layout space, so nearby controls don't shift
        /// as the pointer moves on and off the image.
        /// </summary>
        private void ImgInfo_MouseLeave(object sender, MouseEventArgs e)
        {
            btnInfo.Visibility = Visibility.Hidden;
        }

        #endregion

        #endregion
    }
}
