/*
 * Collects Bates-numbering options in a dialog, stamps sequential numbers onto chosen pages of the
 * active PDF, and saves the result as a new file. The user picks pages with four radio buttons:
 * all, even, odd or a custom range. btnOK_Click turns that choice into page numbers in the shared
 * cGlobalSettings.FooterRanges list, using IsValid, IsValidRange and IsValidString to parse custom
 * ranges, and then calls Save. A three-by-three grid of position buttons toggles entries in the
 * list field, and Save draws the label at every selected entry, taking coordinates from
 * GetLocation and zero padding from GetFormat. Window_Loaded must run before the position buttons
 * are used, because it fills list and marks only bottom centre as chosen.
 */
using AdvancedPDFEditor.UserControls;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmBatesNumber.xaml
    /// </summary>
    public partial class frmBatesNumber : Window
    {
        /// <summary>
        /// Builds the XAML-defined controls. The caller should set PageCount and PageIndexes before
        /// the window loads, because Window_Loaded reads both.
        /// </summary>
        public frmBatesNumber()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Total number of pages. It is shown in txtTotalPages, is the upper bound in every range
        /// check, and is the loop limit for the all, even and odd modes in btnOK_Click.
        /// </summary>
        public int PageCount { get; set; }
        public eCustomPageRangeProcess CustomPageRangeProcess { get; set; }
        /// <summary>
        /// Optional preset for the custom range box. It is copied into txtPageRange on load only
        /// when it is non-empty.
        /// </summary>
        public string PageIndexes { get; set; }
        public ePosition ePosition = ePosition.Bottom_Center;
        /// <summary>
        /// Shared drawing point. GetLocation overwrites it on each call and returns it, and Save
        /// passes it to DrawString. If GetLocation throws, the point from the previous call is
        /// returned unchanged.
        /// </summary>
        System.Drawing.PointF location = new System.Drawing.PointF(0F, 0F);
        PdfNumberStyle pageNumberingStyle = PdfNumberStyle.None;
        private bool isCheckedTopLeft = false;
        private bool isCheckedTopMiddle = false;
        /// <summary>
        /// Selection state of the nine position buttons. Window_Loaded fills it once, the click
        /// handlers toggle it, the hover handlers read it to pick an image, and Save scans it to
        /// draw the label once per selected entry.
        /// </summary>
        ObservableCollection<SelectedPosition> list = new ObservableCollection<SelectedPosition>();
        /// <summary>
        /// Fills every caption from localized resources and sets the starting images of the
        /// position grid. It must run before SetInfoContent, which copies one of these captions.
        /// </summary>
        private void SetResourceContent()
        {
            txtHeader.Text = cResourceManager.GetString("IDS_BATESNUMBERHEADER");
            rdoAll.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_ALL");
            rdoEven.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_EVEN");
            rdoOdd.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_ODD");
            rdoCustom.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_PAGERANGE");
            tbEnterNumber.Text = cResourceManager.GetString("IDS_BATESNUMBER_MSG");
            // A colon is appended to each label caption here, after lookup, rather than coming
            // from the resource string.
            lblInsert.Text = cResourceManager.GetString("IDS_PAGE_INSERT")+":";
            lblPosition.Text = cResourceManager.GetString("IDS_IPN_Position") + ":";
            lblPrefix.Text = cResourceManager.GetString("IDS_IPN_PREFIX") + ":";
            lblSuffix.Text = cResourceManager.GetString("IDS_SUFFIX") + ":";
            lblStartAt.Text = cResourceManager.GetString("IDS_BATES_STARTAT") + ":";
            chkReverse.Content = cResourceManager.GetString("IDS_BATESNUMBERREVERSE");
            // Button captions are shown upper-cased, whatever case the resource string uses.
            btnOK.Content = cResourceManager.GetString("IDS_Add_BTN").ToUpper();
            btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL").ToUpper();
            btnInfo.Content = cResourceManager.GetString("IDS_EXAMPLE");
            #region Position Image
            // Images load from relative resource paths under /Resources/Position. Each unselected
            // cell shows a box image named after it, and the MouseLeave and deselect handlers
            // restore that image.
            btnTopLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/top_left_box.png", UriKind.Relative));
            btnTopMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/top_mid_box.png", UriKind.Relative));
            btnTopRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/top_right_box.png", UriKind.Relative));
            btnMidLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/mid_left_box.png", UriKind.Relative));
            btnMidMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/mid_mid_box.png", UriKind.Relative));
            btnMidRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/mid_right_box.png", UriKind.Relative));
            btnbottomLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/bottom_left_box.png", UriKind.Relative));
            // Bottom centre starts with the checked image so the grid matches the single
            // IsSelected = true entry added in Window_Loaded.
            btnBottomMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
            btnBottomRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/bottom_right_box.png", UriKind.Relative));
            #endregion
            #region BtnPosition  Tool tip 
            // Tag holds the localized name of each cell. Content holds the image, so the image
            // swaps in the click and hover handlers leave Tag untouched.
            btnTopLeft.Tag = cResourceManager.GetString("IDS_IPM_TOPLEFT");
            btnTopMiddle.Tag = cResourceManager.GetString("IDS_IPM_TOPCENTER");
            btnTopRight.Tag = cResourceManager.GetString("IDS_IPM_TOPRIGHT");
            btnMidLeft.Tag = cResourceManager.GetString("IDS_IPM_MIDLEFT");
            btnMidMiddle.Tag = cResourceManager.GetString("IDS_IPM_MIDCENTER");
            btnMidRight.Tag = cResourceManager.GetString("IDS_IPM_MIDRIGHT");
            btnbottomLeft.Tag = cResourceManager.GetString("IDS_IPM_BOTLEFT");
            btnBottomMiddle.Tag = cResourceManager.GetString("IDS_IPM_BOTCENTER");
            btnBottomRight.Tag = cResourceManager.GetString("IDS_IPM_BOTRIGHT");
            #endregion
        }
        /// <summary>
        /// Sets the info image's tooltip to the localized example text. It does this only when the
        /// string from cGlobalSettings.cScanSettings_0.method_16().method_0() equals one of nine
        /// language codes; for any other value the tooltip is left as it is.
        /// </summary>
        private void SetInfoContent()
        {
            try
            {
                // The chained call is evaluated again for each comparison, up to nine times. C#
                // string == is an exact, case-sensitive ordinal match, so "ES" would not match
                // "es".
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "de"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
                {
                    // btnInfo.Content is filled by SetResourceContent. Window_Loaded calls that
                    // method first, so the tooltip receives the localized text rather than the
                    // button's earlier content.
                    ImgInfo.ToolTip = btnInfo.Content;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the window keeps loading.
                cGlobalSettings.cLogger_0.method_16("ucAction_Pages:: contentMultiLingual: ", ex, true);
            }
        }
        #region Events
        /// <summary>
        /// Prepares the dialog when it is shown. It displays the page count, applies any preset
        /// range, localizes the controls, and builds the position list that the grid handlers and
        /// Save depend on.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Convert.ToString shows PageCount as the caller set it. If the caller never set
                // it, the box shows 0.
                txtTotalPages.Text = Convert.ToString(PageCount);
                // A non-empty preset range replaces the box's text. A null or empty preset leaves
                // the box as it is.
                if (!string.IsNullOrEmpty(PageIndexes))
                    txtPageRange.Text = PageIndexes;
                // Captions are set before SetInfoContent because that method copies
                // btnInfo.Content.
                SetResourceContent();
                SetInfoContent();
                #region Add Position to Observable Collection
                // The nine entries are added in grid order, from top-left to bottom-right. Only
                // bottom centre starts selected, so at least one position is chosen from the
                // start, which the click handlers then preserve.
                list.Add(new SelectedPosition() { IsSelected = false, Position = ePosition.Top_Left });
                list.Add(new SelectedPosition() { IsSelected = false, Position = ePosition.Top_Center });
                list.Add(new SelectedPosition() { IsSelected = false, Position = ePosition.Top_Right });
                list.Add(new SelectedPosition() { IsSelected = false, Position = ePosition.Middle_Left });
                list.Add(new SelectedPosition() { IsSelected = false, Position = ePosition.Middle_Center });
                list.Add(new SelectedPosition() { IsSelected = false, Position = ePosition.Middle_Right });
                list.Add(new SelectedPosition() { IsSelected = false, Position = ePosition.Bottom_Left });
                list.Add(new SelectedPosition() { IsSelected = true, Position = ePosition.Bottom_Center });
                list.Add(new SelectedPosition() { IsSelected = false, Position = ePosition.Bottom_Right });
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception during load is logged. In that case list may be only partly
                // filled.
                cGlobalSettings.cLogger_0.method_16("frmBatesNumber:: Window_Loaded: ", ex, true);
            }
        }
        /// <summary>
        /// Rebuilds cGlobalSettings.FooterRanges from the chosen page mode and starts Save. Example
        /// with PageCount 5: even gives 2 and 4; odd gives 1, 3 and 5; all gives 1 to 5.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The list is cleared first because IsValid and IsValidRange append to it as they
            // parse. Without clearing, pages gathered on an earlier click would be stamped as
            // well.
            cGlobalSettings.FooterRanges.Clear();
            // Thanks to short-circuit &&, IsValid runs only when the custom option is checked.
            // When IsValid returns false this branch is skipped and the error text it set stays
            // visible. The (bool) casts require each IsChecked to be non-null.
            if ((bool)rdoCustom.IsChecked && IsValid())
            {
                Save();
            }
            else if ((bool)rdoEven.IsChecked)
            {
                for (int i = 1; i <= PageCount; i++)
                {
                    // i % 2 == 0 keeps the even page numbers, counted from 1.
                    if (i % 2 == 0)
                        cGlobalSettings.FooterRanges.Add(i);
                }
                Save();
            }
            else if ((bool)rdoOdd.IsChecked)
            {
                for (int i = 1; i <= PageCount; i++)
                {
                    if (i % 2 != 0)
                        cGlobalSettings.FooterRanges.Add(i);
                }
                Save();
            }
            else if ((bool)rdoAll.IsChecked)
            {
                for (int i = 1; i <= PageCount; i++)
                {
                    cGlobalSettings.FooterRanges.Add(i);
                }
                Save();
            }
            // The submit event is tracked on every click, whether or not a branch called Save.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SubmitBtn.ToString(), cTrackingParameters.eProductName.BatesNumberWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
        }
        /// <summary>
        /// Opens the active document, draws one Bates label on each chosen page at every selected
        /// position, writes the result to a new file and opens it in a tab. Because it is async
        /// void, it returns to btnOK_Click at its first await. The tracking call there therefore
        /// runs before the pages are stamped. Exceptions are logged, and the wait and Bates dialogs
        /// are closed.
        /// </summary>
        private async void Save()
        {
            PdfLoadedDocument pdfLoadedDocument = null;
            List<int> pageNumbers = null;
            PdfFont pdfFont = null;
            ucSingleThumbNailView docDetail = null;
            try
            {
                // An empty start value skips all work and no wait dialog appears.
                // txtStartAt_TextChanged already disables the add button in that state, so this is
                // a second guard.
                if (!string.IsNullOrEmpty(txtStartAt.Text))
                {
                    // Any earlier wait-dialog reference is dropped. A fresh wait dialog is created
                    // and shown over the main window before the document is opened.
                    if (((MainWindow)App.object_0).frmWait_0 != null)
                        ((MainWindow)App.object_0).frmWait_0 = null;
                    ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0, false);
                    // docDetail comes from cGlobalSettings.smethod_126(). Its method_2() result is
                    // used as the file path, both for loading and for deriving the output name.
                    docDetail = cGlobalSettings.smethod_126();
                    // When bool_0 is set, string_1 is passed to the PdfLoadedDocument constructor
                    // overload whose second argument is the password.
                    if (!docDetail.bool_0)
                        pdfLoadedDocument = new PdfLoadedDocument(docDetail.method_2());
                    else
                        pdfLoadedDocument = new PdfLoadedDocument(docDetail.method_2(), docDetail.string_1);
                    // The source PDF version is read now and written back before saving, so the
                    // output keeps the source file's version.
                    PdfVersion version = pdfLoadedDocument.FileStructure.Version;

                    // Distinct removes pages listed more than once, for example from overlapping
                    // ranges such as 1-3,2-4. OrderBy sorts them ascending. The count of this list
                    // sets the starting offset in reverse mode.
                    pageNumbers = cGlobalSettings.FooterRanges.Distinct().OrderBy(p => p).ToList();
                    // Labels are drawn in Helvetica 14. GetLocation measures width with a
                    // different typeface.
                    pdfFont = new PdfStandardFont(PdfFontFamily.Helvetica, 14);
                    // inputText joins the prefix, the raw start text and the suffix. It is used
                    // only to measure width in GetLocation, so every label is placed using the
                    // width of the start label rather than its own.
                    string inputText = this.txtPrefix.Text + txtStartAt.Text + this.txtSuffix.Text;
                    PdfBrush brush = new PdfSolidBrush(Color.Black);

                    // The page loop runs on a thread-pool thread, but each page's work is sent
                    // back to the UI thread with Dispatcher.Invoke because it reads text boxes and
                    // the checkbox. Awaiting the task frees the UI thread between pages.
                    await Task.Run(() =>
                    {
                        try
                        {
                            // lenth is the character count of the start text, leading zeros
                            // included, and becomes the padding width. unIndex is the offset added
                            // to the start value.
                            int lenth = 0;
                            int unIndex = 0;
                            string batesText = string.Empty;
                            Dispatcher.Invoke(() =>
                            {
                                lenth = txtStartAt.Text.Length;
                                // In reverse mode the offset starts at the number of chosen pages,
                                // so the first stamped page gets the highest number.
                                if (chkReverse.IsChecked.Value)
                                    unIndex = pageNumbers.Count;
                            });
                            // Pages are visited in document order, and only those whose 1-based
                            // number is in pageNumbers are stamped. The numbering therefore
                            // follows page order, however the ranges were typed.
                            for (int pageIndex = 0; pageIndex < pdfLoadedDocument.Pages.Count; pageIndex++)
                            {
                                if (!pageNumbers.Contains(pageIndex + 1))
                                    continue;
                                Dispatcher.Invoke(() =>
                                {
                                    // Forward mode adds offsets 0, 1, 2 and so on. Example: start
                                    // 0098 (width 4) on pages 2, 4 and 6 gives 0098, 0099 and
                                    // 0100.
                                    if (!chkReverse.IsChecked.Value)
                                    {
                                        // The start text is parsed again for each page. A value
                                        // above Int32.MaxValue throws, and the surrounding catch
                                        // handles it.
                                        int value = Convert.ToInt32(txtStartAt.Text) + unIndex;
                                        // The GetFormat pattern pads with zeros to the typed
                                        // width. A number wider than that width is printed in
                                        // full, not cut.
                                        batesText = txtPrefix.Text + value.ToString(GetFormat(lenth)) + txtSuffix.Text;
                                        unIndex++;
                                    }
                                    else
                                    {
                                        // Reverse mode runs from start + count - 1 down to start.
                                        // Example: start 001 on pages 1, 3 and 5 gives 003, 002
                                        // and 001.
                                        int value = Convert.ToInt32(txtStartAt.Text) + (unIndex - 1);
                                        batesText = txtPrefix.Text + value.ToString(GetFormat(lenth)) + txtSuffix.Text;
                                        unIndex--;
                                    }
                                    // The same label is drawn once for every selected position, so
                                    // choosing three cells stamps the page three times with one
                                    // number.
                                    foreach (var item1 in list)
                                    {
                                        if (item1.IsSelected)
                                        {
                                            // Page width and height are truncated to whole points
                                            // before the position is computed. GetLocation also
                                            // stores the point in the location field.
                                            location = GetLocation((int)pdfLoadedDocument.Pages[pageIndex].Size.Width, (int)pdfLoadedDocument.Pages[pageIndex].Size.Height, inputText, (int)item1.Position);
                                            pdfLoadedDocument.Pages[pageIndex].Graphics.DrawString(batesText, pdfFont, brush, location);
                                        }
                                    }
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("frmbatesNumber:: BatesNumberProcess: ", ex, true);
                            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
                            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatesNumber_0);
                        }
                    });

                    // The output name starts from the source path without its extension.
                    // GetFileNameWhenfilealreadyexist on the main view turns that into the path
                    // that is actually saved and later opened.
                    string fileName = System.IO.Path.GetFileNameWithoutExtension(docDetail.method_2());
                    string fullPathName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(docDetail.method_2()), fileName);

                    string outputPath = ((ucMain)((MainWindow)App.object_0).oMain).GetFileNameWhenfilealreadyexist(fullPathName);
                    // Setting IncrementalUpdate to false makes the library write the whole
                    // document to the new file instead of appending changes.
                    pdfLoadedDocument.FileStructure.IncrementalUpdate = false;
                    // Sets PDF version for saving
                    pdfLoadedDocument.FileStructure.Version = version;
                    // When cGlobalSettings.smethod_101() returns true, the conformance level is
                    // cleared before saving.
                    if (cGlobalSettings.smethod_101())
                        pdfLoadedDocument.Conformance = PdfConformanceLevel.None;
                    pdfLoadedDocument.Save(outputPath);


                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatesNumber_0);

                    // After saving, the main view is raised above the home view by z-order and the
                    // header panel is shown. The saved path is then handed to the tabs view model.
                    System.Windows.Controls.Panel.SetZIndex(((MainWindow)App.object_0).oMain, 101);
                    System.Windows.Controls.Panel.SetZIndex(((MainWindow)App.object_0).oHome, 100);
                    ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = System.Windows.Visibility.Visible;
                    App.AppViewModel.TabsViewModel.method_19(outputPath);
                    #region MultiTab 
                    // The multi-tab view is created and added to the main grid only when none
                    // exists yet. Later runs reuse it.
                    if (((MainWindow)App.object_0).ucMultiTabView_0 == null)
                    {
                        ((MainWindow)App.object_0).ucMultiTabView_0 = new ucMultiTabView();
                        ((ucMain)((MainWindow)App.object_0).oMain).grdTab.Children.Add(((MainWindow)App.object_0).ucMultiTabView_0);
                    }
                    #endregion
                }
            }
            catch(Exception ex)
            {
                // Failures outside the page loop, such as an unreadable file or a failed save, are
                // logged here, and both dialogs are closed.
                cGlobalSettings.cLogger_0.method_16("frmbatesNumber:: BatesNumberProcess: ", ex, true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatesNumber_0);
            }
            finally
            {
                // The finally block closes the loaded document whenever one was opened, including
                // after errors. When the start value was empty, the document is still null and
                // nothing is closed.
                pageNumbers = null;
                if (pdfLoadedDocument != null)
                    pdfLoadedDocument.Close(true);
                pdfLoadedDocument = null;
                pdfFont = null;
                docDetail = null;
            }

        }
        /// <summary>
        /// Returns a numeric format string that pads to lenth digits. Example: lenth 3 gives #000,
        /// so 7 prints 007 and 1234 prints 1234. From 9 upward, the default case builds a run of
        /// zeros, so 9 gives nine zeros. A width of 0 gives an empty string, which int.ToString
        /// treats as the general format.
        /// </summary>
        private string GetFormat(int lenth)
        {
            string format = string.Empty;
            try
            {
                switch (lenth)
                {
                    case 1:
                        format = "#0";
                        break;
                    case 2:
                        format = "#00";
                        break;
                    case 3:
                        format = "#000";
                        break;
                    case 4:
                        format = "#0000";
                        break;
                    case 5:
                        format = "#00000";
                        break;
                    case 6:
                        format = "#000000";
                        break;
                    case 7:
                        format = "#0000000";
                        break;
                    case 8:
                        format = "#00000000";
                        break;
                    default:
                        format = new string('0', lenth);
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmbatesNumber:: GetFormat: ", ex, true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatesNumber_0);
            }
            return format;
        }
        /// <summary>
        /// Closes the dialog by passing the main window's frmBatesNumber_0 to Progress_Close, then
        /// records a cancel event. Nothing is written to FooterRanges or the document.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatesNumber_0);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.BatesNumberWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCustomPageRangeSettings:: btnCancel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Uses the same close path as cancel, but is tracked as the close button with the Close
        /// reminder event type.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatesNumber_0);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.BatesNumberWindow.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }
        /// <summary>
        /// Lets through top-row and numpad digits, numpad Subtract, Back, Delete, comma and minus
        /// keys. Every other key is marked handled, so it never reaches the box. Only key presses
        /// are filtered; IsValid's catch handles text that fails to convert.
        /// </summary>
        private void txtPageRange_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The empty blocks leave allowed keys unhandled so they reach the text box.
            if ((e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9) ||
                       (e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9))
            { }
            else if (e.Key == System.Windows.Input.Key.Subtract || e.Key == System.Windows.Input.Key.Back ||
            e.Key == System.Windows.Input.Key.Delete || e.Key == System.Windows.Input.Key.OemComma || e.Key == System.Windows.Input.Key.OemMinus)
            { }
            else
                e.Handled = true;
        }
        private void txtPageRange_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        /// <summary>
        /// The range box is editable only while the custom option is selected. The other three
        /// options disable it but keep its text for a later switch back.
        /// </summary>
        private void rdoAll_Click(object sender, RoutedEventArgs e)
        {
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
            txtPageRange.IsEnabled = true;
        }
        /// <summary>
        /// Parses txtPageRange into cGlobalSettings.FooterRanges, reports whether the text was
        /// acceptable, and shows txtErrorMsg on failure. Pieces are comma-separated, and each is a
        /// single page or a hyphenated range. Example with PageCount 10: "1-3, 7" adds 1, 2, 3 and
        /// 7 and returns true. "4-12" fails the range check. "a" throws in Convert.ToInt32 and is
        /// reported as an enter-value error.
        /// </summary>
        private bool IsValid()
        {
            try
            {
                if (!string.IsNullOrEmpty(txtPageRange.Text))
                {
                    string arrarRange = txtPageRange.Text.Trim();
                    // In a comma list, empty pieces are skipped, such as those produced by "1,,3"
                    // or a trailing comma.
                    if (arrarRange.Contains(","))
                    {
                        string[] ranges = arrarRange.Split(',');
                        foreach (string rangeValue in ranges)
                        {
                            if (!string.IsNullOrEmpty(rangeValue))
                            {
                                if (rangeValue.Contains("-"))
                                {
                                    if (!IsValidRange(rangeValue.Trim()))
                                    {
                                        txtErrorMsg.Visibility = Visibility.Visible;
                                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                        return false;
                                    }
                                }
                                else
                                {
                                    // A single page in a list must not exceed PageCount. Each
                                    // piece is added as soon as it passes, so pages from earlier
                                    // pieces stay in FooterRanges when a later piece fails;
                                    // btnOK_Click clears them on the next click.
                                    if (Convert.ToInt32(rangeValue) > PageCount)
                                    {
                                        txtErrorMsg.Visibility = Visibility.Visible;
                                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                        return false;
                                    }
                                    cGlobalSettings.FooterRanges.Add(Convert.ToInt32(rangeValue.Trim()));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without commas, the whole text is one piece. A range goes to
                        // IsValidRange, and a single page must lie between 1 and PageCount.
                        if (arrarRange.Contains("-"))
                        {
                            if (!IsValidRange(arrarRange.Trim()))
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                return false;
                            }
                        }
                        else
                        {
                            if (Convert.ToInt32(arrarRange.Trim()) <= PageCount && Convert.ToInt32(arrarRange.Trim()) > 0)
                            {
                                cGlobalSettings.FooterRanges.Add(Convert.ToInt32(arrarRange.Trim()));
                            }
                            else
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                return false;
                            }
                        }
                    }
                    // Reaching this line means every piece passed. FooterRanges now holds the
                    // pages, possibly with duplicates that Save removes.
                    return true;
                }
                else
                {
                    // Empty text shows the enter-value message instead of the invalid-range
                    // message.
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                    return false;
                }
            }

            catch (Exception ex)
            {
                // Conversion errors from non-numeric pieces end up here and are shown as the
                // enter-value message.
                cGlobalSettings.cLogger_0.method_16("frmCustomPageRangeSettings:: IsValid: ", ex, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                return false;
            }
        }
        /// <summary>
        /// Checks a hyphenated piece with IsValidString, then requires both ends to be at most
        /// PageCount. On success it appends every page from the first to the last, inclusive.
        /// Example with PageCount 8: "3-5" adds 3, 4 and 5, while "6-9" returns false and adds
        /// nothing.
        /// </summary>
        private bool IsValidRange(string val)
        {
            string Firstval = null;
            string lastval = null;
            if (IsValidString(val.Trim()))
            {
                // Indexing at 1 is safe here because IsValidString has confirmed two non-empty
                // parts.
                Firstval = val.Trim().Split('-')[0];
                lastval = val.Trim().Split('-')[1];
                if (Convert.ToInt32(Firstval) <= PageCount && Convert.ToInt32(lastval) <= PageCount)
                {
                    // Both ends are converted again at each loop test. A range such as 2-2 adds
                    // one page.
                    for (int i = Convert.ToInt32(Firstval); i <= Convert.ToInt32(lastval); i++)
                    {
                        cGlobalSettings.FooterRanges.Add(i);
                    }
                    return true;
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
        /// <summary>
        /// Checks the shape of an "a-b" piece: one hyphen, both sides present, a not greater than
        /// b, and both positive. It writes the invalid-range error to txtErrorMsg itself on each
        /// failure. Examples: "1-2-3" splits into three parts and fails, "-4" has an empty first
        /// part, "5-3" fails the order test, and "0-2" fails the positive test.
        /// </summary>
        internal bool IsValidString(string val)
        {
            try
            {
                // The variable counts parts, not hyphens. One hyphen yields two parts, so more
                // than two parts means extra hyphens.
                int hyphenCount = val.Split('-').Count();
                if (hyphenCount > 2)
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return false;
                }
                // Callers in this class pass only text that contains a hyphen, so at least two
                // parts exist here.
                string Firstval = val.Split('-')[0];
                string lastval = val.Split('-')[1];
                if (string.IsNullOrEmpty(Firstval) || string.IsNullOrEmpty(lastval))
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return false;
                }
                if (Convert.ToInt32(Firstval) > Convert.ToInt32(lastval))
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return false;
                }
                if (Convert.ToInt32(Firstval) <= 0 || Convert.ToInt32(lastval) <= 0)
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Non-numeric sides throw in Convert.ToInt32 and are reported as an enter-value
                // error.
                cGlobalSettings.cLogger_0.method_16("frmCustomPageRangeSettings:: IsValidString: ", ex, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                return false;
            }
        }
        /// <summary>
        /// The example button appears while the pointer is over the info image. MouseLeave hides it
        /// with Hidden rather than Collapsed, so its layout space stays reserved and nothing
        /// shifts.
        /// </summary>
        private void ImgInfo_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnInfo.Visibility = Visibility.Visible;
        }
        private void ImgInfo_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnInfo.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Computes the drawing point for one of the nine positions on a page of the given size. y
        /// is measured from the top, as the Top cases at 20 and the Bottom cases at pageHeight - 20
        /// show. Horizontal placement reserves X, the measured text width plus 30. Example: a 612
        /// by 792 page with text 50 wide gives X = 80, so bottom centre is (266, 772) and top right
        /// is (532, 20).
        /// </summary>
        private PointF GetLocation(int PageWidth, int pageHeight, string inputText, int value)
        {
            try
            {
                // Width is measured with WPF FormattedText in Times New Roman at size 14 under
                // en-US culture.
                var formattedText = new System.Windows.Media.FormattedText(
                 inputText,
                 System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                 System.Windows.FlowDirection.LeftToRight,
                 new System.Windows.Media.Typeface("Times New Roman"),
                 14,
                 System.Windows.Media.Brushes.Black);

                // Sets the window's own FontSize on each call. The measurement above does not
                // depend on it.
                this.FontSize = 14;
                float right = (float)formattedText.Width;
                float extraX = 30;
                float X = right + extraX;
                switch (value)
                {
                    case (int)ePosition.Top_Left:
                        location = new PointF(20, 20);
                        break;
                    case (int)ePosition.Top_Center:
                        location = new PointF((PageWidth - X) / 2, 20);
                        break;
                    case (int)ePosition.Top_Right:
                        location = new PointF(PageWidth - X, 20);
                        break;
                    case (int)ePosition.Middle_Left:
                        // The middle row uses pageHeight / 2 - 20 with integer division. For a
                        // 793-point page that is 396 - 20 = 376.
                        location = new PointF(20, pageHeight / 2 - (20));
                        break;
                    case (int)ePosition.Middle_Center:
                        location = new PointF((PageWidth - X) / 2, pageHeight / 2 - 20);
                        break;
                    case (int)ePosition.Middle_Right:
                        location = new PointF((PageWidth - X), pageHeight / 2 - 20);
                        break;
                    case (int)ePosition.Bottom_Left:
                        location = new PointF(20, pageHeight - 20);
                        break;
                    case (int)ePosition.Bottom_Center:
                        location = new PointF((PageWidth - X) / 2, pageHeight - 20);
                        break;
                    case (int)ePosition.Bottom_Right:
                        location = new PointF((PageWidth - X), pageHeight - 20);
                        break;
                    // Unknown values fall back to bottom centre, the same cell that is selected by
                    // default.
                    default:
                        location = new PointF((PageWidth - X) / 2, pageHeight - 20);
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatesNumber:: GetLocation: ", ex, true);
            }
            // The shared location field is returned, so after an exception the point from the
            // previous call comes back.
            return location;
        }
        #endregion
        #region Pdf
        /// <summary>
        /// Toggles the top-left cell. An unselected cell becomes selected and shows checked.png. A
        /// selected cell is cleared and gets its box image back only when another cell is also
        /// selected. If it is the only selection it stays selected, so at least one position always
        /// remains for Save.
        /// </summary>
        private void btnTopLeft_Click(object sender, RoutedEventArgs e)
        {
            var isCheckedTopLeft = list.Where(x => x.Position == ePosition.Top_Left).FirstOrDefault();
            if (isCheckedTopLeft != null && !isCheckedTopLeft.IsSelected)
            {
                btnTopLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                isCheckedTopLeft.IsSelected = true;
            }
            else
            {
                var getSelectedValue = list.Where(x => x.IsSelected == true).ToList();
                if (getSelectedValue != null && getSelectedValue.Count != 1)
                {
                    btnTopLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/top_left_box.png", UriKind.Relative));
                    isCheckedTopLeft.IsSelected = false;
                }
                else
                    btnTopLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
            }

        }

        /// <summary>
        /// Applies the same toggle rule to the top-centre cell, with the branches in the opposite
        /// order: the first branch handles an already selected cell.
        /// </summary>
        private void btnTopMiddle_Click(object sender, RoutedEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Top_Center).FirstOrDefault();
            if (isCheckedTopCenter == null || isCheckedTopCenter.IsSelected)
            {
                var getSelectedValue = list.Where(x => x.IsSelected == true).ToList();
                if (getSelectedValue != null && getSelectedValue.Count != 1)
                {
                    btnTopMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/top_mid_box.png", UriKind.Relative));
                    isCheckedTopCenter.IsSelected = false;
                }
                else
                    btnTopMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
            }
            else
            {
                btnTopMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                isCheckedTopCenter.IsSelected = true;
            }
        }

        /// <summary>
        /// Toggles the top-right cell under the same at-least-one-selected rule.
        /// </summary>
        private void btnTopRight_Click(object sender, RoutedEventArgs e)
        {
            var isCheckedTopRight = list.Where(x => x.Position == ePosition.Top_Right).FirstOrDefault();
            if (isCheckedTopRight == null || isCheckedTopRight.IsSelected)
            {
                var getSelectedValue = list.Where(x => x.IsSelected == true).ToList();
                if (getSelectedValue != null && getSelectedValue.Count != 1)
                {
                    btnTopRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/top_right_box.png", UriKind.Relative));
                    isCheckedTopRight.IsSelected = false;
                }
                else
                    btnTopRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
            }
            else
            {
                btnTopRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                isCheckedTopRight.IsSelected = true;
            }

        }

        /// <summary>
        /// Toggles the middle-left cell. The local variable holds the Middle_Left entry, whatever
        /// its name suggests.
        /// </summary>
        private void btnMidLeft_Click(object sender, RoutedEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Middle_Left).FirstOrDefault();
            if (isCheckedTopCenter == null || isCheckedTopCenter.IsSelected)
            {
                var getSelectedValue = list.Where(x => x.IsSelected == true).ToList();
                if (getSelectedValue != null && getSelectedValue.Count != 1)
                {
                    btnMidLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/mid_left_box.png", UriKind.Relative));
                    isCheckedTopCenter.IsSelected = false;
                }
                else
                    btnMidLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
            }
            else
            {
                btnMidLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                isCheckedTopCenter.IsSelected = true;
            }
        }

        /// <summary>
        /// Toggles the centre cell. Here the count test is written as == 1: the cell keeps the
        /// checked image when it is the only selection and is cleared otherwise, which is the same
        /// rule as the other cells.
        /// </summary>
        private void btnMidMiddle_Click(object sender, RoutedEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Middle_Center).FirstOrDefault();
            if (isCheckedTopCenter == null || isCheckedTopCenter.IsSelected)
            {
                var getSelectedValue = list.Where(x => x.IsSelected == true).ToList();
                if (getSelectedValue != null && getSelectedValue.Count == 1)
                    btnMidMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                else
                {
                    btnMidMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/mid_mid_box.png", UriKind.Relative));
                    isCheckedTopCenter.IsSelected = false;
                }
            }
            else
            {
                btnMidMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                isCheckedTopCenter.IsSelected = true;
            }
        }

        /// <summary>
        /// Toggles the middle-right cell with the same == 1 form of the rule.
        /// </summary>
        private void btnMidRight_Click(object sender, RoutedEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Middle_Right).FirstOrDefault();
            if (isCheckedTopCenter == null || isCheckedTopCenter.IsSelected)
            {
                var getSelectedValue = list.Where(x => x.IsSelected == true).ToList();
                if (getSelectedValue != null && getSelectedValue.Count == 1)
                    btnMidRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                else
                {
                    btnMidRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/mid_right_box.png", UriKind.Relative));
                    isCheckedTopCenter.IsSelected = false;
                }
            }
            else
            {
                btnMidRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                isCheckedTopCenter.IsSelected = true;
            }
        }

        /// <summary>
        /// Toggles the bottom-left cell under the same at-least-one-selected rule.
        /// </summary>
        private void btnbottomLeft_Click(object sender, RoutedEventArgs e)
        {
            var isCheckedTopLeft = list.Where(x => x.Position == ePosition.Bottom_Left).FirstOrDefault();
            if (isCheckedTopLeft != null && !isCheckedTopLeft.IsSelected)
            {
                btnbottomLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                isCheckedTopLeft.IsSelected = true;
            }
            else
            {
                var getSelectedValue = list.Where(x => x.IsSelected == true).ToList();
                if (getSelectedValue != null && getSelectedValue.Count != 1)
                {
                    btnbottomLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/bottom_left_box.png", UriKind.Relative));
                    isCheckedTopLeft.IsSelected = false;
                }
                else
                    btnbottomLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
            }

        }
        /// <summary>
        /// Toggles the bottom-centre cell, which starts selected. Deselecting it restores
        /// bottom_mid_box.png, an image not shown when the window first loads.
        /// </summary>
        private void btnBottomMiddle_Click(object sender, RoutedEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Bottom_Center).FirstOrDefault();
            if (isCheckedTopCenter == null || isCheckedTopCenter.IsSelected)
            {
                var getSelectedValue = list.Where(x => x.IsSelected == true).ToList();
                if (getSelectedValue != null && getSelectedValue.Count == 1)
                    btnBottomMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                else
                {
                    btnBottomMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/bottom_mid_box.png", UriKind.Relative));
                    isCheckedTopCenter.IsSelected = false;
                }
            }
            else
            {
                btnBottomMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                isCheckedTopCenter.IsSelected = true;
            }
        }

        /// <summary>
        /// Toggles the bottom-right cell. Selecting comes first, then the == 1 form of the deselect
        /// rule.
        /// </summary>
        private void btnBottomRight_Click(object sender, RoutedEventArgs e)
        {
            var isCheckedTopLeft = list.Where(x => x.Position == ePosition.Bottom_Right).FirstOrDefault();
            if (isCheckedTopLeft != null && !isCheckedTopLeft.IsSelected)
            {
                btnBottomRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                isCheckedTopLeft.IsSelected = true;
            }
            else
            {
                var getSelectedValue = list.Where(x => x.IsSelected == true).ToList();
                if (getSelectedValue != null && getSelectedValue.Count == 1)
                    btnBottomRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/checked.png", UriKind.Relative));
                else
                {
                    btnBottomRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/bottom_right_box.png", UriKind.Relative));
                    isCheckedTopLeft.IsSelected = false;
                }
            }
        }
        #endregion
        #region Property
        /// <summary>
        /// Pairs a grid cell with its selected flag. IsSelected is a plain property without change
        /// notification, so the click and hover handlers update the button images by hand.
        /// </summary>
        public class SelectedPosition
        {
            private bool _isSelected;
            public bool IsSelected
            {
                get { return _isSelected; }
                set { _isSelected = value; }
            }
            public ePosition Position { get; set; }
        }
        #endregion

        /// <summary>
        /// Only top-row digits, numpad digits, Back and Delete reach the start box, so typed text
        /// is digits only. Leading zeros are kept, and they set the padding width in Save.
        /// </summary>
        private void txtStartAt_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9) ||
                    (e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9))
            { }
            else if (e.Key == System.Windows.Input.Key.Back || e.Key == System.Windows.Input.Key.Delete)
            { }
            else
                e.Handled = true;
        }

        /// <summary>
        /// While the pointer is over an unselected cell, its image becomes hover_box.png. A
        /// selected cell keeps checked.png.
        /// </summary>
        private void btnTopLeft_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopLeft = list.Where(x => x.Position == ePosition.Top_Left).FirstOrDefault();
            if (isCheckedTopLeft != null && !isCheckedTopLeft.IsSelected)
                btnTopLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/hover_box.png", UriKind.Relative));
        }

        private void btnTopMiddle_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Top_Center).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnTopMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/hover_box.png", UriKind.Relative));
        }

        /// <summary>
        /// Leaving an unselected cell restores its own box image. Each MouseLeave handler pairs
        /// with the MouseEnter handler of the same cell.
        /// </summary>
        private void btnTopLeft_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopLeft = list.Where(x => x.Position == ePosition.Top_Left).FirstOrDefault();
            if (isCheckedTopLeft != null && !isCheckedTopLeft.IsSelected)
                btnTopLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/top_left_box.png", UriKind.Relative));
        }

        /// <summary>
        /// Top-centre leave handler. It restores top_mid_box.png only when that cell is unselected.
        /// </summary>
        private void btnTopMiddle_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Top_Center).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnTopMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/top_mid_box.png", UriKind.Relative));
        }

        private void btnTopRight_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Top_Right).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnTopRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/hover_box.png", UriKind.Relative));
        }

        /// <summary>
        /// Top-right leave handler. It restores top_right_box.png for an unselected cell.
        /// </summary>
        private void btnTopRight_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Top_Right).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnTopRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/top_right_box.png", UriKind.Relative));
        }

        private void btnMidLeft_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Middle_Left).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnMidLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/hover_box.png", UriKind.Relative));
        }

        /// <summary>
        /// Middle-left leave handler. It restores mid_left_box.png for an unselected cell.
        /// </summary>
        private void btnMidLeft_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Middle_Left).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnMidLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/mid_left_box.png", UriKind.Relative));
        }

        private void btnMidMiddle_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Middle_Center).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnMidMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/hover_box.png", UriKind.Relative));
        }

        /// <summary>
        /// Centre leave handler. It restores mid_mid_box.png for an unselected cell.
        /// </summary>
        private void btnMidMiddle_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Middle_Center).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnMidMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/mid_mid_box.png", UriKind.Relative));
        }

        private void btnMidRight_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Middle_Right).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnMidRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/hover_box.png", UriKind.Relative));
        }

        /// <summary>
        /// Middle-right leave handler. It restores mid_right_box.png for an unselected cell.
        /// </summary>
        private void btnMidRight_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Middle_Right).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnMidRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/mid_right_box.png", UriKind.Relative));
        }

        private void btnbottomLeft_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopLeft = list.Where(x => x.Position == ePosition.Bottom_Left).FirstOrDefault();
            if (isCheckedTopLeft != null && !isCheckedTopLeft.IsSelected)
                btnbottomLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/hover_box.png", UriKind.Relative));
        }

        /// <summary>
        /// Bottom-left leave handler. It restores bottom_left_box.png for an unselected cell.
        /// </summary>
        private void btnbottomLeft_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopLeft = list.Where(x => x.Position == ePosition.Bottom_Left).FirstOrDefault();
            if (isCheckedTopLeft != null && !isCheckedTopLeft.IsSelected)
                btnbottomLeft.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/bottom_left_box.png", UriKind.Relative));
        }

        private void btnBottomMiddle_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Bottom_Center).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnBottomMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/hover_box.png", UriKind.Relative));
        }

        /// <summary>
        /// Restores bottom_mid_box.png, the same image the click handler uses after this cell is
        /// deselected.
        /// </summary>
        private void btnBottomMiddle_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopCenter = list.Where(x => x.Position == ePosition.Bottom_Center).FirstOrDefault();
            if (isCheckedTopCenter != null && !isCheckedTopCenter.IsSelected)
                btnBottomMiddle.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/bottom_mid_box.png", UriKind.Relative));
        }

        private void btnBottomRight_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopLeft = list.Where(x => x.Position == ePosition.Bottom_Right).FirstOrDefault();
            if (isCheckedTopLeft != null && !isCheckedTopLeft.IsSelected)
                btnBottomRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/hover_box.png", UriKind.Relative));
        }

        /// <summary>
        /// Bottom-right leave handler. It restores bottom_right_box.png for an unselected cell.
        /// </summary>
        private void btnBottomRight_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var isCheckedTopLeft = list.Where(x => x.Position == ePosition.Bottom_Right).FirstOrDefault();
            if (isCheckedTopLeft != null && !isCheckedTopLeft.IsSelected)
                btnBottomRight.Content = new System.Windows.Media.Imaging.BitmapImage(new Uri("/Resources/Position/bottom_right_box.png", UriKind.Relative));
        }

        /// <summary>
        /// Keeps btnOK enabled only while the start box has text, so Save is reachable only with a
        /// start value.
        /// </summary>
        private void txtStartAt_TextChanged(object sender, TextChangedEventArgs e)

        {
            try
            {

                if (string.IsNullOrEmpty(txtStartAt.Text))
                {
                    btnOK.IsEnabled = false;

                }
                else
                {
                    btnOK.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatesNumber:: TxtStartAt_TextChanged: ", ex, true);
            }
        }
    }
}
