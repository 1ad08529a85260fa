/*
 * Collects a page selection for a PDF operation, turns it into page numbers, and hands those pages
 * to the operation chosen through SetProcess. The caller sets the page total, the process and an
 * optional prefilled range before the window loads; Window_Loaded then fills the labels and
 * LoadContent shapes the layout for that process. On OK, btnOK_Click clears the shared
 * cGlobalSettings.list_2 and fills it from the checked radio button, either by a loop over the
 * page total or through IsValidPageRange, AddPageRange and IsValidRange for typed ranges.
 * PerformProcess then calls one per-operation method, which sorts and deduplicates list_2 and
 * closes the dialog through the main window before calling PDFActionManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    public partial class frmCustomPageRangeSettings : Window
    {
        /// <summary>
        /// Page count of the open document; it is the upper bound for every range check and for the
        /// even, odd and all loops.
        /// </summary>
        private int totalPages;
        /// <summary>
        /// Selects both the header, icons and visible options in LoadContent and the action run by
        /// PerformProcess.
        /// </summary>
        private eCustomPageRangeProcess process;
        /// <summary>
        /// Optional text copied into txtPageRange on load when it is not null or empty.
        /// </summary>
        private string pageRangeText;

        public int method_0()
        {
            // Read by validation, the page loops and the split and remove checks, so it must be
            // set before the window loads.
            return totalPages;
        }

        public void method_1(int value)
        {
            // Must be called before the window is shown, because Window_Loaded copies this value
            // into the total page labels.
            totalPages = value;
        }

        public eCustomPageRangeProcess method_2()
        {
            // Read by both LoadContent and PerformProcess, so the layout and the action always
            // agree.
            return process;
        }

        public void SetProcess(eCustomPageRangeProcess value)
        {
            // Must be set before showing the window; LoadContent switches on it during
            // Window_Loaded.
            process = value;
        }

        public string GetPageRangeText()
        {
            return pageRangeText;
        }

        public void method_3(string value)
        {
            pageRangeText = value;
        }

        public frmCustomPageRangeSettings()
        {
            InitializeComponent();
        }

        private void contentMultiLingual()
        {
            try
            {
                // For these language codes the radio label may not fit, so the full text moves
                // into a tooltip, the alternate style is applied and the range box narrows to 50.
                // This relies on LoadContent having set rdoCustom.Content and btnInfo.Content
                // first.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi"|| cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv"
                     || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr"
                     || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr"||
                     cGlobalSettings.cScanSettings_0.method_16().method_0()== "no")
                {
                    rdoCustom.ToolTip = rdoCustom.Content;
                    rdoCustom.Style = FindResource("SettingsRadioButtonStyle_ML") as Style;
                    txtPageRange.Width = 50;
                    ImgInfo.ToolTip = btnInfo.Content;
                }
                // Italian gets the same layout change but keeps the info image without a tooltip.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
                {
                    rdoCustom.ToolTip = rdoCustom.Content;
                    rdoCustom.Style = FindResource("SettingsRadioButtonStyle_ML") as Style;
                    txtPageRange.Width = 50;
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Pages:: contentMultiLingual: ", ex, true);
            }
        }

        private void LoadContent()
        {
            // Base size for every process; only the Duplicate case changes it below, and the
            // duplicate panel starts collapsed here.
            this.Height = 300;
            this.Width = 400;
            stkDup.Visibility = Visibility.Collapsed;
            rdoSplitGroup.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_SIZE");
            rdoAll.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_ALL");
            rdoEven.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_EVEN");
            rdoOdd.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_ODD");
            rdoCustom.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_PAGERANGE");
            btnOK.Content = cResourceManager.GetString("IDS_OK");
            // The cancel label is shown upper-cased, unlike the other button texts.
            btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL").ToUpper();
            btnInfo.Content = cResourceManager.GetString("IDS_EXAMPLE");
            ImgInfoPagesize.ToolTip = cResourceManager.GetString("IDS_SPLIT_TOOLTIP");

            // Each case sets the header text, the operation label with a trailing colon, whether
            // the All option and the group split panel show, and the small header icon. Icons come
            // from the main window's resources; TryFindResource returns null when a key is
            // missing, and the cast then leaves the image source null.
            switch (this.method_2())
            {
                case eCustomPageRangeProcess.Split:
                    txtHeader.Text = cResourceManager.GetString("IDS_SPLIT_PDFPAGES");
                    lblOperation.Text = cResourceManager.GetString("IDS_SPLIT") + ":";
                    // Split offers no All option, since the split and the group split paths are
                    // the only ones shown there; the Even margin is zeroed so the first visible
                    // button lines up.
                    rdoAll.Visibility = Visibility.Collapsed;
                    rdoEven.Margin = new Thickness(0);
                    stkSplitGroup.Visibility = Visibility.Visible;

                    Application.Current.MainWindow.TryFindResource("split_pdfDrawingImage");
                    object image = Application.Current.MainWindow.TryFindResource("split_pdf_smDrawingImage");
                    imgHeaderIcon.Source = (System.Windows.Media.ImageSource)image;

                    break;
                case eCustomPageRangeProcess.Extract:
                    txtHeader.Text = cResourceManager.GetString("IDS_EXTRACT_PDFPAGES");
                    lblOperation.Text = cResourceManager.GetString("IDS_PAGE_EXTRACT") + ":";
                    rdoAll.Visibility = Visibility.Visible;
                    stkSplitGroup.Visibility = Visibility.Collapsed;

                    Application.Current.MainWindow.TryFindResource("extract_pdfCustomPageRangeDrawingImage");
                    object image1 = Application.Current.MainWindow.TryFindResource("extract_pdf_smDrawingImage");
                    imgHeaderIcon.Source = (System.Windows.Media.ImageSource)image1;

                    break;
                case eCustomPageRangeProcess.Remove:
                    txtHeader.Text = cResourceManager.GetString("IDS_REMOVE_PDFPAGES");
                    lblOperation.Text = cResourceManager.GetString("IDS_PAGE_REMOVE") + ":";
                    rdoAll.Visibility = Visibility.Collapsed;
                    stkSplitGroup.Visibility = Visibility.Collapsed;

                    Application.Current.MainWindow.TryFindResource("remove_pdfDrawingImage");
                    object image2 = Application.Current.MainWindow.TryFindResource("remove_pdf_smDrawingImage");
                    imgHeaderIcon.Source = (System.Windows.Media.ImageSource)image2;

                    break;
                case eCustomPageRangeProcess.Duplicate:
                    // Duplicate needs a larger window to fit the insert location panel with its
                    // before and after choices.
                    this.Height = 400;
                    this.Width = 452;
                    stkDup.Visibility = Visibility.Visible;
                    lblInsertLocation.Text = cResourceManager.GetString("IDS_INSERT_LOCATION");
                    rdomovebefore.Content = cResourceManager.GetString("IDS_BEFOREPAGE");
                    rdomoveafter.Content = cResourceManager.GetString("IDS_AFTERPAGE");
                    txtHeader.Text = cResourceManager.GetString("IDS_DUP_PDFPAGES");
                    lblOperation.Text = cResourceManager.GetString("IDS_DUPLICATE") + ":";
                    rdoAll.Visibility = Visibility.Visible;
                    stkSplitGroup.Visibility = Visibility.Collapsed;

                    Application.Current.MainWindow.TryFindResource("duplicate_pdf_pagesDrawingImage");
                    object image3 = Application.Current.MainWindow.TryFindResource("duplicate_pdf_pages_smDrawingImage");
                    imgHeaderIcon.Source = (System.Windows.Media.ImageSource)image3;

                    break;
                case eCustomPageRangeProcess.RemoveWatermark:
                    txtHeader.Text = cResourceManager.GetString("IDS_WATERAMRK_REMOVE");
                    lblOperation.Text = cResourceManager.GetString("IDS_PAGE_REMOVE") + ":";
                    rdoAll.Visibility = Visibility.Visible;
                    stkSplitGroup.Visibility = Visibility.Collapsed;

                    Application.Current.MainWindow.TryFindResource("remove_watermarkDrawingImage");
                    object image4 = Application.Current.MainWindow.TryFindResource("remove_watermarkDrawingImage");
                    imgHeaderIcon.Source = (System.Windows.Media.ImageSource)image4;

                    break;
                case eCustomPageRangeProcess.Crop:
                    txtHeader.Text = cResourceManager.GetString("IDS_CROP_PDF");
                    lblOperation.Text = cResourceManager.GetString("IDS_CROP") + ":";
                    rdoAll.Visibility = Visibility.Visible;
                    stkSplitGroup.Visibility = Visibility.Collapsed;

                    Application.Current.MainWindow.TryFindResource("crop_iconDrawingImage");
                    object image5 = Application.Current.MainWindow.TryFindResource("crop_iconDrawingImage");
                    imgHeaderIcon.Source = (System.Windows.Media.ImageSource)image5;

                    break;

                case eCustomPageRangeProcess.ExportImages:
                    {
                        txtHeader.Text = cResourceManager.GetString("IDS_EXPORT_IMAGES_HEADER");
                        lblOperation.Text = cResourceManager.GetString("IDS_PAGE_EXTRACT") + ":";
                        rdoAll.Visibility = Visibility.Visible;
                        stkSplitGroup.Visibility = Visibility.Collapsed;

                        Application.Current.MainWindow.TryFindResource("extract_image_1DrawingImage");
                        object image6 = Application.Current.MainWindow.TryFindResource("extract_image_1DrawingImage");
                        imgHeaderIcon.Source = (System.Windows.Media.ImageSource)image6;
                    }
                    break;

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both total page labels show the same count set through method_1.
                txtTotalPages.Text = txtTotalPagesGrp.Text = Convert.ToString(method_0());
                if (!string.IsNullOrEmpty(this.GetPageRangeText()))
                {
                    txtPageRange.Text = this.GetPageRangeText();
                }
                // LoadContent must run before contentMultiLingual, because the latter copies
                // localized label text into tooltips.
                LoadContent();
                contentMultiLingual();
                // The group size box starts disabled and is enabled only when the group split
                // option is clicked.
                txtGroupPage.IsEnabled = false;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBlankpageSettings:: Window_Loaded: ", ex, true);
            }

        }

        private async void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // list_2 is shared global state; clearing it first keeps pages from an earlier run out
            // of this selection.
            cGlobalSettings.list_2.Clear();
            // A custom range is used only when it validates; IsValidPageRange also appends the
            // parsed pages to list_2 as it goes.
            if (rdoCustom.IsChecked == true && this.IsValidPageRange())
            {
                this.PerformProcess();
                return;
            }
            if (rdoEven.IsChecked == true)
            {
                // Example with 7 pages: even gives 2, 4, 6; odd gives 1, 3, 5, 7; all gives 1 to
                // 7.
                for (int i = 1; i <= this.method_0(); i++)
                {
                    if (i % 2 == 0)
                        cGlobalSettings.list_2.Add(i);
                }
                this.PerformProcess();
                return;
            }
            if (rdoOdd.IsChecked == true)
            {
                for (int i = 1; i <= this.method_0(); i++)
                {
                    if (i % 2 != 0)
                        cGlobalSettings.list_2.Add(i);
                }
                this.PerformProcess();
                return;
            }
            if (rdoAll.IsChecked == true)
            {
                for (int i = 1; i <= this.method_0(); i++)
                {
                    cGlobalSettings.list_2.Add(i);
                }
                this.PerformProcess();
                return;
            }
            if (rdoSplitGroup.IsChecked == true && IsValidSplitGroup())
            {
                // The group split path skips list_2 and passes the group size straight to the
                // split action after closing this dialog.
                var MainWindow = ((MainWindow)App.object_0);
                MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                // Parsing as Int16 matches IsValidSplitGroup, which has already confirmed the
                // value is between 1 and one less than the page total.
                int intgroup = Convert.ToInt16(txtGroupPage.Text.Trim());
                PDFActionManager.smethod_1().SpiltPdfviaGroup(intgroup);
            }
        }

        /// <summary>
        /// Dispatches on the process set through SetProcess. Each action reads its pages from
        /// list_2.
        /// </summary>
        private void PerformProcess()
        {
            switch (method_2())
            {
                case eCustomPageRangeProcess.Split:
                    SplitPages();
                    break;
                case eCustomPageRangeProcess.Extract:
                    this.ExtractPages();
                    break;
                case eCustomPageRangeProcess.Remove:
                    this.RemovePages();
                    break;
                case eCustomPageRangeProcess.Duplicate:
                    this.DuplicatePages();
                    break;
                case eCustomPageRangeProcess.RemoveWatermark:
                    this.RemoveWatermark();
                    break;
                case eCustomPageRangeProcess.Crop:
                    CropPages();
                    break;
                case eCustomPageRangeProcess.ExportImages:
                    this.ExportImages();
                    break;
            }
        }

        private void SplitPages()
        {
            // Duplicates are removed and pages sorted ascending, so a custom entry of 5,3-5 yields
            // 3, 4, 5. Every page in the list lies between 1 and the total, so a count equal to
            // the total means every page was picked, and the split is refused with a message.
            List<int> list = (from p in cGlobalSettings.list_2.Distinct() orderby p select p).ToList<int>();
            if (list != null)
            {
                if (this.method_0() != list.Count)
                {
                    var MainWindow = ((MainWindow)App.object_0);
                    MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                    PDFActionManager.smethod_1().SplitviaCustomPages(list);
                }
                else
                {
                    var MainWindow = ((MainWindow)App.object_0);
                    MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                    MainWindow.method_34(cResourceManager.GetString("IDS_ATLEAST_ONEPAGE_SPLIT"), (Window)App.object_0, false);
                }
            }
        }

        private void ExtractPages()
        {
            // Extract passes the sorted, distinct page list on with no further count check.
            List<int> list = (from p in cGlobalSettings.list_2.Distinct() orderby p select p).ToList<int>();
            
            if (list != null)
            {
                var MainWindow = ((MainWindow)App.object_0);
                MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                PDFActionManager.smethod_1().method_36(list);
            }
        }

        private void DuplicatePages()
        {
            bool duplicatebefore = true;
            // The selected pages are sorted and deduplicated in the same way as for the other
            // operations.
            List<int> list = (from p in cGlobalSettings.list_2.Distinct() orderby p select p).ToList<int>();
            if (list != null)
            {
                // int_4 holds the page number entered in txtDupPage; when Before is chosen it is
                // lowered by one before the duplicate action runs.
                if (rdomovebefore.IsChecked == duplicatebefore)
                {
                    cGlobalSettings.int_4--;
                }
                var MainWindow = ((MainWindow)App.object_0);
                MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                PDFActionManager.smethod_1().AddDuplicatePage(list);
            }
        }

        private void RemovePages() 
        {
            // Removing every page is refused: with 10 pages, 1-10 shows the message, while 1-9
            // goes on to RemovePage.
            List<int> list = (from p in cGlobalSettings.list_2.Distinct() orderby p select p).ToList<int>();
            if(list!=null)
            {
                if (method_0() == list.Count)
                {
                    var MainWindow = ((MainWindow)App.object_0);
                    MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                    MainWindow.method_34(cResourceManager.GetString("IDS_ATLEAST_ONEPAGE_REMOVE"), (Window)App.object_0, false);
                }
                else
                {
                    var MainWindow = ((MainWindow)App.object_0);
                    MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                    PDFActionManager.smethod_1().RemovePage(list);
                }

            }
        }


        private void ExportImages()
        {
            List<int> list = (from p in cGlobalSettings.list_2.Distinct() orderby p select p).ToList<int>();
            if (list != null)
            {
                // Images are exported only when at least one page was selected.
                if (list != null && list.Count > 0)
                {
                    var MainWindow = ((MainWindow)App.object_0);
                    MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                    PDFActionManager.smethod_1().ExtractRedactImages(list);
                }
            }
        }

        private void RemoveWatermark()
        {
            List<int> list = (from p in cGlobalSettings.list_2.Distinct() orderby p select p).ToList<int>();
            if (list != null)
            {
                var MainWindow = ((MainWindow)App.object_0);
                MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                PDFActionManager.smethod_1().RemoveWaterMark(list);
            }
        }

        private void CropPages()
        {
            List<int> list = (from p in cGlobalSettings.list_2.Distinct() orderby p select p).ToList<int>();
            if (list != null)
            {
                var MainWindow = ((MainWindow)App.object_0);
                MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                // After cropping, the crop flag and the main sub-action are reset so the editor
                // leaves crop mode.
                PDFActionManager.smethod_1().CropPdf(list);
                MainWindow.cActionEdit_0.bCropPDF = false;
                cGlobalSettings.smethod_126().eMainSubAction_0 = eMainSubAction.None;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog is closed through the main window's reference to it rather than by
                // Close.
                var MainWindow = ((MainWindow)App.object_0);
                MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
                // Cancelling during a crop also leaves crop mode, matching what CropPages does
                // after a crop.
                if (cGlobalSettings.smethod_126().eMainSubAction_0 == eMainSubAction.CropPdf)
                {
                    MainWindow.cActionEdit_0.bCropPDF = false;
                    cGlobalSettings.smethod_126().eMainSubAction_0 = eMainSubAction.None;
                }
                // Records the cancel click for this window in the tracking service.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.CustomPageRangeSettingWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmCustomPageRangeSettings:: btnCancel_Click: ", ex, true);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes the same way as Cancel but records a close event and leaves the crop state
            // untouched.
            var MainWindow = ((MainWindow)App.object_0);
            MainWindow.Progress_Close(MainWindow.frmCustomPageRangeSettings_0, null);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.CustomPageRangeSettingWindow.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }

        private void txtDupPage_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only digit keys from the main row or keypad, plus Back and Delete, reach the
            // duplicate page box.
            if (!((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Back || e.Key == Key.Delete))
            {
                e.Handled = true;
            }
        }

        private void txtPageRange_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The range box also accepts the comma and both minus keys so that lists such as 1,3-5
            // can be typed.
            if (!((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.OemComma || e.Key == Key.OemMinus || e.Key == Key.Subtract))
            {
                e.Handled = true;
            }
        }

        private async void txtDupPage_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Debounce: the text is captured, and after 300 ms the rest runs only if it has
                // not changed, so typing 1 then 5 quickly handles only 15.
                TextBox txt = (sender as TextBox);
                var txtPageNumber = txt.Text;
                await Task.Delay(300);
                if (txtPageNumber == txt.Text && !string.IsNullOrEmpty(txtPageNumber))
                {
                    // A page number outside 1 to the total resets the box to 1; with 10 pages, 15
                    // becomes 1 and int_4 becomes 1. Setting the text raises this handler again.
                    if (Convert.ToInt32(txtPageNumber) <= 0 || Convert.ToInt32(txtPageNumber) > method_0())
                    {
                        this.txtDupPage.Text = "1";
                    }
                    // The shared int_4 is read later by DuplicatePages, which may lower it by one.
                    cGlobalSettings.int_4 = Convert.ToInt32(this.txtDupPage.Text.Trim());
                }
                txt = null;
                txtPageNumber = null;
            }
            catch (Exception ex)
            {
                // Input that cannot be parsed ends up here and is logged, so int_4 keeps its
                // previous value.
                cGlobalSettings.cLogger_0.method_16("txtCurrentPage_TextChanged:: frmBlankPage: ", ex, true);
            }
        }

        private void rdoAll_Click(object sender, RoutedEventArgs e)
        {
            // Each option enables only the text box it uses; All, Even and Odd need neither.
            txtPageRange.IsEnabled = false;
            txtGroupPage.IsEnabled = false;
        }

        private void rdoEven_Click(object sender, RoutedEventArgs e)
        {
            txtPageRange.IsEnabled = false;
            txtGroupPage.IsEnabled = false;
        }

        private void rdoOdd_Click(object sender, RoutedEventArgs e)
        {
            txtPageRange.IsEnabled = false;
            txtGroupPage.IsEnabled = false;
        }

        private void rdoCustom_Click(object sender, RoutedEventArgs e)
        {
            txtPageRange.IsEnabled = true;
            txtGroupPage.IsEnabled = false;
        }

        private void rdoSplitGroup_Click(object sender, RoutedEventArgs e)
        {
            txtPageRange.IsEnabled = false;
            txtGroupPage.IsEnabled = true;
        }

        private bool IsValidSplitGroup()
        {
            try
            {
                // An empty group size is rejected before parsing.
                if (string.IsNullOrEmpty(txtGroupPage.Text))
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE_SPLIT_GRP");
                    return false;
                }
                else
                {
                    // Valid sizes run from 1 to one less than the page total: with 10 pages, 3
                    // passes, 10 fails with the group message, and 0 fails as an invalid range.
                    int number = Convert.ToInt16(txtGroupPage.Text.Trim());
                    if (number < method_0())
                    {
                        if (number <= 0)
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                            return false;
                        }

                    }
                    else
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE_SPLIT_GRP1");
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Non-numeric text or a value too large for Int16 throws during parsing and is
                // reported as a missing value.
                cGlobalSettings.cLogger_0.method_16("frmCustomPageRangeSettings:: IsValidSpitGrp: ", ex, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                return false;
            }

            return true;

        }
        private bool IsValidPageRange()
        {
            try
            {
                if (string.IsNullOrEmpty(txtPageRange.Text))
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                    return false;
                }
                // Comma-separated input is checked part by part. Empty parts such as the one in
                // 1,,4 are skipped, parts with a dash go through AddPageRange, and single numbers
                // must lie between 1 and the total.
                string pageNumbers = txtPageRange.Text.Trim();
                if (pageNumbers.Contains(","))
                {
                    string[] pageRanges = pageNumbers.Split(new Char[] { ',' });
                    foreach (string pageRange in pageRanges)
                    {
                        if (!string.IsNullOrEmpty(pageRange))
                        {
                            if (pageRange.Contains("-"))
                            {
                                if (!this.AddPageRange(pageRange.Trim()))
                                {
                                    txtErrorMsg.Visibility = Visibility.Visible;
                                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                    return false;
                                }

                            }
                            else if (Convert.ToInt32(pageRange) > method_0() || Convert.ToInt32(pageRange) <= 0)
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                return false;
                            }
                            else
                            {
                                // Pages are added as each part passes, so on a later failure
                                // list_2 already holds the earlier pages.
                                cGlobalSettings.list_2.Add(Convert.ToInt32(pageRange.Trim()));
                            }
                        }
                    }
                }
                else if (pageNumbers.Contains("-"))
                {
                    if (!this.AddPageRange(pageNumbers.Trim()))
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                        return false;
                    }
                }
                else if (Convert.ToInt32(pageNumbers.Trim()) > method_0() || Convert.ToInt32(pageNumbers.Trim()) <= 0)
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return false;
                }
                else
                {
                    cGlobalSettings.list_2.Add(Convert.ToInt32(pageNumbers.Trim()));
                }
            }
            catch (Exception ex)
            {
                // Any parse failure, such as text that is not a number, is shown as a missing
                // value error.
                cGlobalSettings.cLogger_0.method_16("frmCustomPageRangeSettings:: IsValid: ", ex, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                return false;
            }
            return true;
        }

        private bool AddPageRange(string range)
        {
            // Callers pass only strings that contain a dash. Example with 10 pages: 3-5 adds 3, 4
            // and 5; 3-12 fails the bound check here, and the caller shows the invalid range
            // message.
            string text = null;
            string text2 = null;
            if (!this.IsValidRange(range.Trim()))
            {
                return false;
            }
            text = range.Trim().Split(new Char[] { '-' })[0];
            text2 = range.Trim().Split(new Char[] { '-' })[1];
            // IsValidRange has already ensured that start is at least 1 and not greater than end,
            // so only the upper bound is checked here.
            if (Convert.ToInt32(text) > this.method_0() || Convert.ToInt32(text2) > this.method_0())
            {
                return false;
            }
            for (int i = Convert.ToInt32(text); i <= Convert.ToInt32(text2); i++)
            {
                cGlobalSettings.list_2.Add(i);
            }
            return true;
        }

        internal bool IsValidRange(string range)
        {
            try
            {
                // More than one dash, as in 1-2-3, gives three parts and is rejected.
                int num = range.Split(new Char[] { '-' }).Count<string>();
                if (num > 2)
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return false;
                }
                string text = range.Split(new Char[] { '-' })[0];
                string text2 = range.Split(new Char[] { '-' })[1];
                // A missing side, as in -5 or 5-, is rejected.
                if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(text2))
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return false;
                }
                if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text2))
                {
                    // The start must not exceed the end, and both must be at least 1: 5-3 and 0-2
                    // both fail.
                    if (Convert.ToInt32(text) <= Convert.ToInt32(text2))
                    {
                        if (Convert.ToInt32(text) <= 0 || Convert.ToInt32(text2) <= 0)
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                            return false;
                        }
                    }
                    else
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Non-numeric sides such as a-b throw during conversion and end up here.
                cGlobalSettings.cLogger_0.method_16("frmCustomPageRangeSettings:: IsValidString: ", ex, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                return false;
            }
            return true;
        }

        private void ImgInfo_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The example text appears only while the pointer is over the info image.
            btnInfo.Visibility = System.Windows.Visibility.Visible;
        }

        private void ImgInfo_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            btnInfo.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
