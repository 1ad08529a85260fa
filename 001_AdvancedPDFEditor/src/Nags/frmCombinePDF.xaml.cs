/*
 * Collects files into a grid, lets the user reorder them and pick a page range for each, and
 * merges them into one PDF whose saved path is passed to the main window's tab view model. Paths
 * come from the constructor on Loaded and from the Add File dialog, and both go through AddFiles,
 * which reads protection and page count and appends a cPdfDetails row to
 * App.object_0.observableCollection_0. The page-range combo box handlers write startPage and
 * endPage on the row held in the combo's Tag: -1 for both when the first item is selected,
 * otherwise validated text. Rows are reordered by mouse drag and drop or by sorting on file name,
 * and btnApply_Click copies the grid's displayed order back into the shared collection before
 * CombineFiles runs on a worker thread. The file list, the progress nag and the frmCombinePDF_0
 * reference all live on App.object_0, so other windows see and change the same state.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.CustomControls;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.Win32;
using Newtonsoft.Json;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Nags
{
    /// <summary>
    /// Interaction logic for frmCombinePDF.xaml
    /// </summary>
    public partial class frmCombinePDF : Window
    {
        /// <summary>
        /// Index of the row under the last left-button press, or -1 when the press hit no row;
        /// dgCombinePDF_Drop moves this row and does nothing while it is negative.
        /// </summary>
        int iDBIndex = -1;

        /// <summary>
        /// Raises PropertyChanged under the property's own name, so listeners on "Remove" see the
        /// new text; BindLable sets it to the localized remove label.
        /// </summary>
        public string Remove { get { return _strSplitMergeCombine; } set { _strSplitMergeCombine = value; NotifyPropertyChanged("Remove"); } }
        /// <summary>
        /// Set to the localized "All" text on every AddFiles call and announced under the name
        /// "All".
        /// </summary>
        public string All { get { return _strSplitPdfFormat; } set { _strSplitPdfFormat = value; NotifyPropertyChanged("All"); } }
        /// <summary>
        /// Set on every AddFiles call to the localized pages label followed by an example in
        /// parentheses.
        /// </summary>
        public string PageRange { get { return _strSplitRange; } set { _strSplitRange = value; NotifyPropertyChanged("PageRange"); } }


        string _strSplitMergeCombine = string.Empty;
        string _strSplitPdfFormat = string.Empty;
        string _strSplitRange = string.Empty;

        /// <summary>
        /// Created in Window_Loaded; until then it is null.
        /// </summary>
        DataGridDragDropManager<cPdfDetails> dataGridDragDropManager;
        eActionConvert ActionConvert = eActionConvert.None;
        /// <summary>
        /// Starts as Trial and is replaced in Window_Loaded with the status read from App.object_0;
        /// the file-count limit applies only while it is Trial.
        /// </summary>
        cClientEnum.enProductStatus enProductStatus = cClientEnum.enProductStatus.Trial;
        /// <summary>
        /// Paths given to the constructor; they are only read in Window_Loaded, after the grid and
        /// the shared collection exist.
        /// </summary>
        string[] DroppedFiles = null;
        /// <summary>
        /// Set to the Desktop on load and updated by btnBrowse_Click; btnApply_Click reads the
        /// output folder from the text box, not from this field.
        /// </summary>
        string strOutputPath = string.Empty;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the event to a local first, so an unsubscribe between the null check and the call
        /// cannot leave a null delegate to invoke.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
        /// <summary>
        /// Only stores the paths; the files are added in Window_Loaded, once labels and the grid
        /// are ready.
        /// </summary>
        public frmCombinePDF(string[] _DroppedFiles)
        {
            InitializeComponent();
            DroppedFiles = _DroppedFiles;
        }
        /// <summary>
        /// Fills every visible caption from cResourceManager keys. The Add File tooltip copies the
        /// button's Content, so it must be set after that Content assignment.
        /// </summary>
        private void BindLable()
        {
            txtHeader.Text = cResourceManager.GetString("IDS_MERGE_PDF");
            btnApply.Content = cResourceManager.GetString("IDS_MERGE");
            txtOutputFolder.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FOLDER");
            btnAddFile.Content = cResourceManager.GetString("IDS_ADD_FILE");
            btnBrowse.ToolTip = cResourceManager.GetString("IDS_BROWSE");
            lblFileName.Text = cResourceManager.GetString("IDS_DG_FILENAME");
            dgPage.Header = cResourceManager.GetString("IDS_DG_PGNUMBER");
            dgCount.Header = cResourceManager.GetString("IDS_DG_PGCOUNT");
            dgAction.Header = cResourceManager.GetString("IDS_DG_ACITON");
            Remove = cResourceManager.GetString("IDS_PAGE_REMOVE");
            btnAddFile.ToolTip = btnAddFile.Content;

        }
        /// <summary>
        /// Adjusts font sizes and column widths from the language code that
        /// cGlobalSettings.cScanSettings_0.method_16().method_0() returns. Each code is compared
        /// separately; codes that match no branch leave the sizes unchanged.
        /// </summary>
        private void ContentMultilingual()
        {

            // German gets a smaller font on both buttons and a fixed-width, left-aligned Add File
            // button with a top margin.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                btnAddFile.FontSize = 11;
                btnApply.FontSize = 11;
                btnAddFile.HorizontalAlignment = HorizontalAlignment.Left;
                btnAddFile.Width = 120;
                btnAddFile.Margin = new Thickness(0, 10, 0, 0);
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja")
            {
                dgAction.Width = 80;
            }
            // The es, sv and it codes widen the file name column to 250; no, fr, fi and nl widen
            // it to 280; ptbr and ru to 230.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
            {
                dgName.Width = 250;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                dgName.Width = 280;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl")
            {
                dgName.Width = 280;
            }

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                dgName.Width = 230;
            }
        }
        #region DG
        /// <summary>
        /// Reorders the bound collection when the drag manager finishes a row drag: it calls Move
        /// on the smaller and then the larger of the source and insert indexes and reports a Move
        /// effect to the drag source.
        /// </summary>
        private void DragScrollingBehavior_DragCompleted(object sender, ProcessDropEventArgs<cPdfDetails> e)
        {
            int max = Math.Max(e.MovedFromIndex, e.InsertIndex);
            int min = Math.Min(e.MovedFromIndex, e.InsertIndex);

            e.ItemsSource.Move(min, max);
            e.ItemsSource.Move(max - 1, min);
            e.Effects = DragDropEffects.Move;
        }

        /// <summary>
        /// Runs the setup in order: captions, language layout, drag manager bound to dgCombinePDF,
        /// Desktop as the default output folder, then the product status. A new empty collection
        /// replaces any list left on App.object_0 before the dropped files are added.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            BindLable();
            ContentMultilingual();
            dataGridDragDropManager = new DataGridDragDropManager<cPdfDetails>(dgCombinePDF);
            dataGridDragDropManager.BindDataGrid(dgCombinePDF);
            dataGridDragDropManager.AllowDataGridRowDragDrop = true;
            dataGridDragDropManager.DragAdornerOpacity = 0.8;


            txtOutputPath.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            strOutputPath = txtOutputPath.Text;

            enProductStatus = (App.object_0).GetProductStatus();
            (App.object_0).observableCollection_0 = new ObservableCollection<cPdfDetails>();
            // In Trial the count is checked before each add. Once the list holds
            // cGlobalSettings.int_3 rows, the limit text is passed to method_34 and the loop
            // stops, so the remaining dropped paths are not added.
            foreach (string str in DroppedFiles)
            {
                if (enProductStatus == cClientEnum.enProductStatus.Trial)
                {
                    if ((App.object_0).observableCollection_0 != null && (App.object_0).observableCollection_0.Count >= cGlobalSettings.int_3)
                    {
                        string strLimit = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.int_3);
                        App.object_0.method_34(strLimit, App.object_0, false);
                        break;
                    }

                }
                AddFiles(str);
            }
        }
        /// <summary>
        /// Validates the typed page range when the combo box loses focus and writes it to the row
        /// in the combo's Tag. Any text that cannot be checked, including non-numbers or values too
        /// large for an int, which make Convert.ToInt32 throw, ends in SetDefaultValue through the
        /// catch.
        /// </summary>
        private void ComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ComboBox cb = null;
            cPdfDetails cPdfDetails1 = null;
            try
            {
                string strStartPage = string.Empty;
                string strEndPage = string.Empty;

                cb = (ComboBox)sender;
                if (cb.Tag == null) return;
                cPdfDetails1 = (cPdfDetails)cb.Tag;
                string strPageRange = cb.Text;
                if (!string.IsNullOrEmpty(strPageRange))
                {

                    if (cPdfDetails1 != null)
                    {
                        // The first item selects the whole file, stored as -1 for both ends, the
                        // same pair AddFiles gives each new row.
                        if (cb.SelectedIndex == 0)
                        {
                            strStartPage = "-1";
                            strEndPage = "-1";
                            cPdfDetails1.startPage = strStartPage.Trim();
                            cPdfDetails1.endPage = strEndPage.Trim();
                        }
                        else
                        {
                            // A comma list is checked part by part. For "1,3-4" with pagecount 10,
                            // "1" passes the page count test and "3-4" passes CheckValidRange, and
                            // then the whole text "1,3-4" is stored in both startPage and endPage.
                            if (strPageRange.Trim().Contains(","))
                            {
                                string[] arrRange = strPageRange.Trim().Split(',');

                                foreach (string str in arrRange)
                                {

                                    if (!string.IsNullOrEmpty(str))
                                    {

                                        if (!str.Contains("-"))
                                        {
                                            // A plain number in a list only has to be no larger
                                            // than the page count; if it is larger, the row is
                                            // reset to page 1.
                                            if (Convert.ToInt32(str) <= cPdfDetails1.pagecount)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                SetDefaultValue(cb, cPdfDetails1);
                                                return;
                                            }
                                        }
                                        else if (!CheckValidRange(str.Trim(), cb, cPdfDetails1, out strStartPage, out strEndPage))
                                            return;
                                    }

                                }

                                cPdfDetails1.startPage = strPageRange.Trim();
                                cPdfDetails1.endPage = strPageRange.Trim();
                                return;
                            }
                            else
                            {
                                // A single range such as "2-5" with pagecount 10 stores startPage
                                // "2" and endPage "5"; "4-12" fails CheckValidRange and the row
                                // resets to "1".
                                if (strPageRange.Trim().Contains("-"))
                                {
                                    if (!CheckValidRange(strPageRange.Trim(), cb, cPdfDetails1, out strStartPage, out strEndPage))
                                        return;
                                    cPdfDetails1.startPage = strStartPage.Trim();
                                    cPdfDetails1.endPage = strEndPage.Trim();
                                    return;
                                }
                                else if (Convert.ToInt32(strPageRange.Trim()) <= cPdfDetails1.pagecount && Convert.ToInt32(strPageRange.Trim()) > 0)
                                {
                                    strStartPage = strPageRange.Trim();
                                    strEndPage = strPageRange.Trim();
                                    cPdfDetails1.startPage = strStartPage.Trim();
                                    cPdfDetails1.endPage = strEndPage.Trim();
                                    return;
                                }
                                else
                                {
                                    SetDefaultValue(cb, cPdfDetails1);
                                    return;
                                }
                            }
                        }
                    }



                }
                else
                    SetDefaultValue(cb, cPdfDetails1);

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: ComboBox_LostFocus: ", ex, true);
                SetDefaultValue(cb, cPdfDetails1);
            }
        }

        /// <summary>
        /// Passes the localized invalid-range text to method_34, then puts "1" back into the combo
        /// box and sets both ends of the row to "1", so a rejected entry always leaves a one-page
        /// range.
        /// </summary>
        private void SetDefaultValue(ComboBox cb, cPdfDetails cPdfDetails1)
        {
            (App.object_0).method_34(cResourceManager.GetString("IDS_INVAILD_RANGE"), App.object_0, false);
            cb.Text = "1";
            cPdfDetails1.startPage = "1";
            cPdfDetails1.endPage = "1";
        }
        /// <summary>
        /// Accepts "a-b" only when it splits on '-' into at most two non-empty parts, a is not
        /// greater than b, and both are above zero. For example, "2-4" is accepted, while "4-2",
        /// "0-3", "2-" and "1-2-3" are rejected.
        /// </summary>
        internal bool IsValidString(string page)
        {

            try
            {
                int iCount = page.Split('-').Count();

                if (iCount <= 2)
                {
                    string sNumber1 = page.Split('-')[0];
                    string sNumber2 = page.Split('-')[1];
                    if (!string.IsNullOrEmpty(sNumber1) && !string.IsNullOrEmpty(sNumber2))
                    {
                        if (!string.IsNullOrEmpty(sNumber1) && !string.IsNullOrEmpty(sNumber2))
                        {
                            if (Convert.ToInt32(sNumber1) > Convert.ToInt32(sNumber2))
                            {
                                return false;
                            }
                            else if (Convert.ToInt32(sNumber1) <= 0 || Convert.ToInt32(sNumber2) <= 0)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: IsValidString: ", ex, true);
            }

            return true;
        }

        /// <summary>
        /// Combines the format check in IsValidString with a page-count check on both ends. It
        /// returns false after resetting the row through SetDefaultValue, and returns true with the
        /// trimmed start and end text in the out parameters. With pagecount 5, "3-8" fails because
        /// 8 &gt; 5.
        /// </summary>
        private bool CheckValidRange(string abc, ComboBox cb, cPdfDetails cPdfDetails1, out string strStartPage, out string strEndPage)
        {
            strStartPage = string.Empty;
            strEndPage = string.Empty;

            if (!IsValidString(abc.Trim()))
            {
                SetDefaultValue(cb, cPdfDetails1);
                return false;
            }
            // Only reached after IsValidString accepted the text, so the split is expected to
            // yield two numeric parts.
            strStartPage = abc.Trim().Split('-')[0];
            strEndPage = abc.Trim().Split('-')[1];

            if (Convert.ToInt32(strStartPage) > cPdfDetails1.pagecount || Convert.ToInt32(strEndPage) > cPdfDetails1.pagecount)
            {
                SetDefaultValue(cb, cPdfDetails1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Handles picks from the list: index 0 stores -1/-1 for the whole file. Index 1 stores 1/1
        /// and overwrites the picked item's content with "1", so the combo then shows "1" as an
        /// editable starting range. Typed ranges are left to ComboBox_LostFocus.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string strPageRange = string.Empty;
            try
            {
                ComboBox cb = (ComboBox)sender;
                if (cb.Tag != null)
                {
                    string strStartPage = string.Empty;
                    string strEndPage = string.Empty;
                    cPdfDetails cPdfDetails1 = (cPdfDetails)cb.Tag;
                    strPageRange = cb.Text;
                    if (!string.IsNullOrEmpty(strPageRange) && cPdfDetails1 != null)
                    {
                        if (cb.SelectedIndex == 0)
                        {
                            cPdfDetails1.startPage = "-1";
                            cPdfDetails1.endPage = "-1";
                        }
                        else if (cb.SelectedIndex == 1)
                        {
                            cPdfDetails1.startPage = "1";
                            cPdfDetails1.endPage = "1";
                            ComboBoxItem item = (ComboBoxItem)cb.SelectedItem;
                            item.Content = "1";
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: ComboBox_SelectionChanged: ", ex, true);
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the shared collection ordered by fileName in the requested direction and binds
        /// the grid to the new instance. Row Ids are not renumbered, and any code still holding the
        /// old collection keeps the old order.
        /// </summary>
        public void Sort(DataGrid gridControl, int sortColumnIndex = 0, System.ComponentModel.ListSortDirection sortDirection = System.ComponentModel.ListSortDirection.Ascending)
        {
            if (sortDirection == System.ComponentModel.ListSortDirection.Ascending)
                (App.object_0).observableCollection_0 = new ObservableCollection<cPdfDetails>((App.object_0).observableCollection_0.OrderBy(p => p.fileName));
            else
                (App.object_0).observableCollection_0 = new ObservableCollection<cPdfDetails>((App.object_0).observableCollection_0.OrderByDescending(p => p.fileName));

            gridControl.ItemsSource = (App.object_0).observableCollection_0;
        }

        /// <summary>
        /// Merges the listed files. Before any work it checks three things: the output folder text
        /// must not be empty, and no protected row may still have a null password. If a check
        /// fails, the localized message goes to method_34 and the window stays open. A list of
        /// exactly one file only produces an extra message and is still combined.
        /// </summary>
        private async void btnApply_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<cPdfDetails> lstMergeFiles = new ObservableCollection<cPdfDetails>();
            try
            {
                DateTime timeStamp = DateTime.Now;
                string strTime = (timeStamp).ToString("yyyyMMdd_hhmmss");

                if ((App.object_0).observableCollection_0 != null)
                {
                    if (!string.IsNullOrEmpty(App.object_0.frmCombinePDF_0.txtOutputPath.Text.Trim()))
                    {
                        // Rows that are protected and still have a null password block the merge;
                        // unprotected rows and unlocked rows pass.
                        List<cPdfDetails> ObjFiles = (App.object_0).observableCollection_0.Where(x => (x.IsProtected == true ? x.password == null : false)).ToList();
                        if (ObjFiles.Count() <= 0) {

                            if((App.object_0).observableCollection_0 != null && (App.object_0).observableCollection_0.Count() == 1)
                                (App.object_0).method_34(cResourceManager.GetString("IDS_SINGLE_MERGE"), App.object_0, false);
                            // Opens the progress nag and disables this window before the long work
                            // starts; method_11 undoes this on both the success and the
                            // empty-result paths.
                            method_10(eActionConvert.Combine);
                            // Copies the rows in the order the grid currently displays them, after
                            // any drag or sort, into a fresh collection that becomes the shared
                            // list before CombineFiles runs.
                            foreach (cPdfDetails item in dgCombinePDF.Items)
                                lstMergeFiles.Add(item);
                            (App.object_0).observableCollection_0 = lstMergeFiles;
                            dgCombinePDF.ItemsSource = lstMergeFiles;

                            Syncfusion.Pdf.PdfDocument pdf_merge_document = null;
                            // CombineFiles runs on a worker thread so the window stays responsive;
                            // the await resumes on the UI thread, where the rest of this handler
                            // touches controls.
                            await Task.Run(() => pdf_merge_document = PDFActionManager.smethod_1().CombineFiles());
                            // A null document or one with no pages is treated as a failed merge:
                            // only the progress nag is closed, and the window stays open with its
                            // list.
                            if (pdf_merge_document != null && pdf_merge_document.Pages.Count > 0)
                            {
                                // The output name is "Combine_" followed by the start time in
                                // yyyyMMdd_hhmmss form, placed in the folder typed in
                                // txtOutputPath.
                                string strFilePath = "Combine_" + strTime + ".pdf";
                                string outputFullPath = System.IO.Path.Combine(App.object_0.frmCombinePDF_0.txtOutputPath.Text.Trim(), strFilePath);
                                pdf_merge_document.Save(System.IO.Path.Combine(outputFullPath));
                                // When smethod_101 returns true, the saved file is loaded again,
                                // its conformance is set to None, and it is saved over itself.
                                if (cGlobalSettings.smethod_101())
                                {
                                    PdfLoadedDocument ldoc = new PdfLoadedDocument(outputFullPath);
                                    ldoc.Conformance = Syncfusion.Pdf.PdfConformanceLevel.None;
                                    ldoc.Save(outputFullPath);
                                    ldoc.Close(true);
                                    ldoc = null;
                                }
                                pdf_merge_document.Close(true);
                                // From here on the merge has succeeded: the progress nag and this
                                // window close, the main view is brought above the home view, and
                                // the output path is passed to TabsViewModel.method_19.
                                method_11();
                                this.Close();
                                Panel.SetZIndex(App.object_0.oMain, 101);
                                Panel.SetZIndex(App.object_0.oHome, 100);
                                App.object_0.oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
                                App.object_0.oMain.stkPageViewer.Visibility = Visibility.Visible;

                                App.AppViewModel.TabsViewModel.method_19(outputFullPath);
                                // The tab host control is created and attached to grdTab only
                                // once; later merges reuse it.
                                if (App.object_0.ucMultiTabView_0 == null)
                                {
                                    App.object_0.ucMultiTabView_0 = new Views.ucMultiTabView();
                                    App.object_0.oMain.grdTab.Children.Add(App.object_0.ucMultiTabView_0);
                                }

                                (App.object_0).Opacity = 1;
                                (App.object_0).Effect = null;
                                (App.object_0).IsEnabled = true;
                                // With open tabs, the main window switches to SelectionType 3 and
                                // shows the view action panel with its default focus flags; with
                                // none, it returns to SelectionType 14 with the home button
                                // visible.
                                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                                {
                                    App.object_0.btnHome.Visibility = Visibility.Collapsed;
                                    App.object_0.SelectionType = 3;
                                    App.object_0.oMain.stkChildrens.Children.Clear();
                                    App.object_0.oMain.stkChildrens.Children.Add(App.object_0.ucAction_Views_0);
                                    App.object_0.ucAction_Views_0.btnDefault.IsFocused = true;
                                    App.object_0.ucAction_Views_0.btnFitWidth.IsFocused = false;
                                    App.object_0.ucAction_Views_0.btnFitPage.IsFocused = false;
                                    App.object_0.ucAction_Views_0.btnSingleScrolling.IsFocused = true;
                                    App.object_0.ucAction_Views_0.btnSingleView.IsFocused = false;
                                }
                                else
                                {
                                    App.object_0.btnHome.Visibility = Visibility.Visible;
                                    App.object_0.SelectionType = 14;
                                    App.object_0.UpdateSaveSaveAsOtherOptions(true);
                                }

                            }
                            else
                            {
                                method_11();
                            }
                        }
                        else
                        {
                            App.object_0.method_34(cResourceManager.GetString("IDS_BATCHCONVERT_MSG"), App.object_0, false);
                            return;
                        }

                    }
                    else
                    {

                        App.object_0.method_34(cResourceManager.GetString("IDS_OUTPUTFOLDER_VALID"), App.object_0, false);
                        return;
                    }

                    (App.object_0).frmCombinePDF_0.IsEnabled = true;
                }

                // Recorded only when the try block reaches its end; the early returns for failed
                // checks skip this tracking call.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ApplyCombineBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: btnApply_Click: ", ex, true);
                (App.object_0).frmCombinePDF_0.IsEnabled = true;
            }
            finally
            {
                // Only a combine that closed the window empties the list; after a failed one the user's files stay.
                if (!this.IsVisible)
                    lstMergeFiles.Clear();
                // Runs after every outcome, including the early returns and exceptions.
                App.smethod_0();
            }
        }

        #region Nag
        /// <summary>
        /// Replaces any earlier progress nag with a new one for the given action and makes
        /// frmCombinePDF_0 its owner. It dims and disables that window and then calls Show. Show
        /// does not block, so btnApply_Click continues while the nag is visible.
        /// </summary>
        internal void method_10(eActionConvert eActionConvert_1)
        {
            if (App.object_0.nagConvertProgress_0 != null)
                App.object_0.nagConvertProgress_0 = null;
            App.object_0.nagConvertProgress_0 = new NagConvertProgress(eActionConvert_1);

            (App.object_0).frmCombinePDF_0.IsEnabled = false;            
            App.object_0.nagConvertProgress_0.Owner = App.object_0.frmCombinePDF_0;
            App.object_0.frmCombinePDF_0.Opacity = 0.8;
            App.object_0.nagConvertProgress_0.ShowInTaskbar = false;
            App.object_0.nagConvertProgress_0.Show();
        }

        /// <summary>
        /// Passes the current progress nag and frmCombinePDF_0 to Progress_Close; btnApply_Click
        /// calls it on both the success and the empty-result paths.
        /// </summary>
        internal void method_11()
        {
            (App.object_0).Progress_Close(App.object_0.nagConvertProgress_0, App.object_0.frmCombinePDF_0);            
        }
        #endregion
         
        /// <summary>
        /// Lets the user pick several files at once and adds them in the order the dialog returns
        /// them, with the same Trial limit check as Window_Loaded before each add.
        /// </summary>
        private void btnAddFile_Click(object sender, RoutedEventArgs e)
        {
            bool? dialogSuccess;

            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Multiselect = true;
                // The filter's description and pattern are the same text, so the dialog lists PDF,
                // Office, image and text files together.
                fileDialog.Filter = "*.pdf;*.doc;*.docx;*.BMP;*.JPG;*.JPEG;*.GIF;*.TIFF;*.PNG;*.xlsx;*.xls;*.pptx;*.ppt;*.txt" + "|" + "*.pdf;*.doc;*.docx;*.BMP;*.JPG;*.JPEG;*.GIF;*.TIFF;*.PNG;*.xlsx;*.xls;*.pptx;*.ppt;*.txt";

                dialogSuccess = fileDialog.ShowDialog();

                if (dialogSuccess == true)
                {
                    string[] selectedFiles = fileDialog.FileNames;
                    if (selectedFiles.Length > 0)
                    {
                        for (int i = 0; i < selectedFiles.Length; i++)
                        {
                            string fileName = selectedFiles[i];
                            if (enProductStatus == cClientEnum.enProductStatus.Trial)
                            {
                                if ((App.object_0).observableCollection_0 != null && (App.object_0).observableCollection_0.Count >= cGlobalSettings.int_3)
                                {
                                    string strLimit = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.int_3);
                                    App.object_0.method_34(strLimit, App.object_0, false);
                                    break;
                                }
                            }
                            AddFiles(fileName);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: btnAdd_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Builds one cPdfDetails row for a path and appends it to the shared collection, then
        /// shows the grid and footer. A path already in the list is added only if IsExist returns
        /// false after its alert. Any exception is logged and the row is not added.
        /// </summary>
        private void AddFiles(string selectedFile)
        {
            All = cResourceManager.GetString("IDS_All");
            PageRange = cResourceManager.GetString("IDS_PAGES") + " (" + cResourceManager.GetString("IDS_EXAMPLE") + ")";

            try
            {
                if (!IsExist(selectedFile))
                {
                    cPdfDetails cPdfDetails1 = new cPdfDetails();
                    // Ids start at 1 and follow the last row's Id. When the same path is already
                    // listed, the Id is left as cPdfDetails sets it; btnRemove renumbers every row
                    // to 1..n later.
                    if ((App.object_0).observableCollection_0 == null || (App.object_0).observableCollection_0.Count <= 0)
                        cPdfDetails1.Id = 1;
                    else
                    {
                        var x = (App.object_0).observableCollection_0.Where(p => p.filePath == selectedFile).FirstOrDefault();
                        if (x == null)
                            cPdfDetails1.Id = (App.object_0).observableCollection_0.LastOrDefault().Id + 1;
                    }

                    cPdfDetails1.filePath = selectedFile;
                    cPdfDetails1.fileName = System.IO.Path.GetFileName(selectedFile);
                    cPdfDetails1.bProtect = Visibility.Collapsed;
                    cPdfDetails1.bVisible = Visibility.Collapsed;
                    cPdfDetails1.bEditable = true;
                    // Protection is checked for every file type, but page counts and the unlock
                    // and visibility flags below are only worked out for ".pdf" files.
                    cPdfDetails1.IsProtected = PDFActionManager.smethod_1().method_18(selectedFile);

                    string strExt = System.IO.Path.GetExtension(selectedFile);
                    if (strExt.ToLower().Trim() == ".pdf")
                    {
                        // A protected PDF gets page count 0. If CheckAutoPwds returns false, the
                        // row shows the unlock button and is made non-editable; btnApply_Click
                        // later blocks the merge while its password is null.
                        if (cPdfDetails1.IsProtected)
                        {
                            cPdfDetails1.pagecount = 0;
                            bool isDSSignedProtected = PdfConvert.GetInstance().CheckAutoPwds(cPdfDetails1);
                            if (!isDSSignedProtected)
                            {
                                cPdfDetails1.bProtect = Visibility.Visible;
                                cPdfDetails1.bEditable = false;
                            }
                        }
                        else
                        {
                            // Unprotected PDFs are opened only to read the page count, then closed
                            // at once; the count is the upper bound the page-range checks use.
                            PdfLoadedDocument pdfDocument = new PdfLoadedDocument(cPdfDetails1.filePath);
                            cPdfDetails1.pagecount = pdfDocument.Pages.Count;
                            pdfDocument.Close(true);
                            pdfDocument = null;
                        }

                        cPdfDetails1.bVisible = Visibility.Visible;
                    }
                    // Every new row starts with -1 for both ends, the same value the first combo
                    // item stores.
                    cPdfDetails1.startPage = "-1";
                    cPdfDetails1.endPage = "-1";
                    (App.object_0).observableCollection_0.Add(cPdfDetails1);
                    dgCombinePDF.ItemsSource = (App.object_0).observableCollection_0;
                    dgCombinePDF.UpdateLayout();
                    dgCombinePDF.Visibility = Visibility.Visible;
                    grdFooter.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: AddFile: ", ex, true);
            }
        }



        /// <summary>
        /// Returns false when the path is not yet listed. For a listed path it shows a Yes/No alert
        /// and then reads App.object_0.int_0 right after Show_Progress returns: 1 gives true, so
        /// AddFiles skips the file, and 0 or any other value gives false, so the duplicate is
        /// added. An exception is logged and also yields false.
        /// </summary>
        private bool IsExist(string selectedFile)
        {
            //Check if We have added the same pdf file, then show the warning nag.
            try
            {
                var item = (from x in (App.object_0).observableCollection_0
                            where x.filePath == selectedFile
                            select x).FirstOrDefault();
                if (item != null)
                {
                    if ((App.object_0).frmAlertBox_0 != null)
                        (App.object_0).frmAlertBox_0 = null;
                    (App.object_0).frmAlertBox_0 = new Views.frmAlertBox(cResourceManager.GetString("IDS_MERGE_FILE_ALREADY"), System.Windows.MessageBoxButton.YesNo, null, false);
                    (App.object_0).Show_Progress((App.object_0).frmAlertBox_0, App.object_0, true);
                    if ((App.object_0).int_0 == 1)
                    {
                        return true;
                    }
                    else if ((App.object_0).int_0 == 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: IsExist: ", ex, true);
            }

            return false;
        }

        /// <summary>
        /// Opens a folder picker at the Desktop; on OK both the text box and strOutputPath take the
        /// chosen folder, and a cancel leaves both unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CommonOpenFileDialog dialog = new CommonOpenFileDialog();
                dialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                dialog.IsFolderPicker = true;

                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    txtOutputPath.Text = dialog.FileName;
                    strOutputPath = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: btnBrowse_Click: ", ex, true);
            }

        }
        /// <summary>
        /// Empties the shared collection itself rather than replacing it, so every holder of that
        /// instance sees an empty list, then hides the grid and footer.
        /// </summary>
        private void btnRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            (App.object_0).observableCollection_0.Clear();
            dgCombinePDF.ItemsSource = null;
            dgCombinePDF.UpdateLayout();
            dgCombinePDF.Visibility = Visibility.Collapsed;
            grdFooter.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Moves the row recorded at mouse down to the row under the drop point by removing it and
        /// inserting it at the target index. With rows A B C D, dragging A (index 0) onto index 2
        /// gives B C A D. A drop outside any row or onto the same row changes nothing.
        /// </summary>
        private void dgCombinePDF_Drop(object sender, DragEventArgs e)
        {
            if (iDBIndex < 0)
                return;

            try
            {
                int index = GetTargetRowIndex(e.GetPosition);
                if (index >= 0)
                {
                    if (index == iDBIndex)
                        return;
                    cPdfDetails rowItem = (App.object_0).observableCollection_0[iDBIndex];
                    (App.object_0).observableCollection_0.RemoveAt(iDBIndex);
                    (App.object_0).observableCollection_0.Insert(index, rowItem);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: dgCombinePDF_Drop: ", ex, true);
            }
        }

        /// <summary>
        /// Records which row was pressed and starts a drag for it, unless the press came from
        /// inside a ComboBox or ComboBoxItem. Walking up the visual tree from the clicked element
        /// finds that case and lets the page-range combo handle the click. DoDragDrop blocks until
        /// the drop finishes, after which the row is reselected if something was moved.
        /// </summary>
        private void dgCombinePDF_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                iDBIndex = GetTargetRowIndex(e.GetPosition);
                if (iDBIndex < 0)
                    return;
                dgCombinePDF.SelectedIndex = iDBIndex;
                cPdfDetails rowItem = dgCombinePDF.Items[iDBIndex] as cPdfDetails;
                if (rowItem == null)
                    return;

                DependencyObject dependencyObject = e.OriginalSource as DependencyObject;
                while (dependencyObject != null)
                {
                    if (dependencyObject is ComboBox || dependencyObject is ComboBoxItem)
                    {
                        break;
                    }
                    dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
                }

                if (dependencyObject == null)
                    if (DragDrop.DoDragDrop(dgCombinePDF, rowItem, DragDropEffects.Move) != DragDropEffects.None)
                        dgCombinePDF.SelectedItem = rowItem;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: dgCombinePDF_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }
        #region DatagridRowDragAndDrop
        /// <summary>
        /// True when the mouse position, measured relative to the given element, lies within the
        /// bounds of that element and its descendants.
        /// </summary>
        private bool GetMouseTargetRow(Visual theTarget, GetPosition position)
        {
            Rect rect = VisualTreeHelper.GetDescendantBounds(theTarget);
            Point point = position((IInputElement)theTarget);
            return rect.Contains(point);
        }

        /// <summary>
        /// Returns null while the grid has not generated its row containers, and also for rows that
        /// have no container.
        /// </summary>
        private DataGridRow GetRowItem(int index)
        {
            if (dgCombinePDF.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                return null;
            return dgCombinePDF.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
        }

        /// <summary>
        /// Scans rows from the top and returns the index of the first one under the mouse, or -1
        /// when none matches.
        /// </summary>
        private int GetTargetRowIndex(GetPosition position)
        {
            int index = -1;
            for (int i = 0; i < dgCombinePDF.Items.Count; i++)
            {
                DataGridRow itm = GetRowItem(i);
                if (GetMouseTargetRow(itm, position))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Matches the GetPosition methods of both DragEventArgs and MouseButtonEventArgs, so the
        /// drop and mouse-down handlers can share GetTargetRowIndex.
        /// </summary>
        public delegate Point GetPosition(IInputElement element);
        #endregion

        /// <summary>
        /// Removes the row held in the button's Tag and renumbers the remaining Ids from 1. If that
        /// empties the list, this window is closed through Progress_Close and a new OpenCombinePDF
        /// is shown in its place.
        /// </summary>
        private void btnRemove_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                Button cb = (Button)sender;
                if (cb.Tag == null)
                    return;
                cPdfDetails cPdfDetails1 = (cPdfDetails)cb.Tag;
                if (cPdfDetails1 != null)
                {
                    (App.object_0).observableCollection_0.Remove(cPdfDetails1);
                    if ((App.object_0).observableCollection_0.Count > 0)
                    {
                        for (int i = 0; i < (App.object_0).observableCollection_0.Count; i++)
                            (App.object_0).observableCollection_0[i].Id = i + 1;
                        dgCombinePDF.ItemsSource = (App.object_0).observableCollection_0;
                        dgCombinePDF.UpdateLayout();
                    }
                    else
                    {
                        (App.object_0).Progress_Close(App.object_0.frmCombinePDF_0, null);
                        if ((App.object_0).openCombinePDF_0 != null)
                            (App.object_0).openCombinePDF_0 = null;
                       
                        (App.object_0).openCombinePDF_0 = new OpenCombinePDF();
                        (App.object_0).Show_Progress((App.object_0).openCombinePDF_0, null, true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: btnRemove_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// Repeats the index 0 and index 1 handling of ComboBox_SelectionChanged when the combo box
        /// is pressed, so the row's range matches the shown item before the dropdown opens.
        /// </summary>
        private void ComboBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string strPageRange = string.Empty;
            try
            {
                ComboBox cb = (ComboBox)sender;
                if (cb.Tag != null)
                {
                    cPdfDetails cPdfDetails1 = (cPdfDetails)cb.Tag;
                    strPageRange = cb.Text;
                    if (!string.IsNullOrEmpty(strPageRange) && cPdfDetails1 != null)
                    {
                        if (cb.SelectedIndex == 0)
                        {
                            cPdfDetails1.startPage = "-1";
                            cPdfDetails1.endPage = "-1";
                        }
                        else if (cb.SelectedIndex == 1)
                        {
                            cPdfDetails1.startPage = "1";
                            cPdfDetails1.endPage = "1";
                            ComboBoxItem item = (ComboBoxItem)cb.SelectedItem;
                            item.Content = "1";
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: ComboBox_PreviewMouseLeftButtonDown: ", ex, true);
            }

        }

        /// <summary>
        /// Lets through only digits, the keypad digits, minus, comma, Backspace and Delete. Every
        /// other key is marked handled so it never reaches the combo box text.
        /// </summary>
        private void PageRange_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Subtract || e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.OemComma || e.Key == Key.OemMinus)
            { }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Opens a new frmBatchPassword for the row in the button's Tag, replacing any earlier one
        /// held on App.object_0.
        /// </summary>
        private void btnUnlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Button cb = (Button)sender;
                if (cb.Tag != null)
                {
                    cPdfDetails cPdfDetails1 = (cPdfDetails)cb.Tag;
                    if (cPdfDetails1 != null)
                    {
                        if (cPdfDetails1 != null)
                        {
                            (App.object_0).frmBatchPassword_0 = null;
                            (App.object_0).frmBatchPassword_0 = new Views.frmBatchPassword(cPdfDetails1);
                            (App.object_0).Show_Progress((App.object_0).frmBatchPassword_0, null, true);
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCombine:: btnUnlock_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// Closes this window through Progress_Close and restores the main window's opacity, effect
        /// and enabled state that the rest of the app changes while this window is open.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            (App.object_0).Progress_Close(App.object_0.frmCombinePDF_0, null);

            App.object_0.Opacity = 1;
            App.object_0.Effect = null;
            App.object_0.IsEnabled = true;
        }
        private void dataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            DataGrid dataGrid = (DataGrid)sender;
            ICollectionView dataView = dataGrid.Items;
        }

        /// <summary>
        /// Toggles between descending and ascending file-name order. The sort direction comes from
        /// imgSort.Tag, while the new "0" or "1" value is written to the clicked image's Tag.
        /// </summary>
        private void imgSort_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Image im = sender as Image;
            if (im.Tag != null)
                if (imgSort.Tag.ToString() == "1")
                {
                    im.Tag = "0";
                    Sort(dgCombinePDF, 0, ListSortDirection.Descending);
                }
                else
                {
                    im.Tag = "1";
                    Sort(dgCombinePDF, 0, ListSortDirection.Ascending);
                }
        }
    }
}
