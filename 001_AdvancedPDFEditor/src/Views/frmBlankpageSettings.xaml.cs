/*
 * Lets the user pick where to insert one blank page into the active PDF, then hands that page to
 * the matching tab's viewer. On load it defaults to after the last page, shows the page count and
 * sets cGlobalSettings.eInsertMode_0 to Blank. The custom page box is filtered to digits and
 * checked after a 300 ms pause, and the result is stored in cGlobalSettings.int_4. OK reads int_4
 * together with the two radio groups to set cGlobalSettings.eInsertPage_0. It may first round-trip
 * the viewer's document through memory, then builds a one-page white PDF in memory and passes it
 * to LoadPdfInBackground.
 */
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;
namespace AdvancedPDFEditor.Views
{
    #region Using directives.

    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using AdvancedPDFEditor.AppClasses;
    using AdvancedPDFEditor.ViewModel;
    using Syncfusion.Pdf;
    using Syncfusion.Pdf.Graphics;
    using Syncfusion.Pdf.Parsing;
    using Syncfusion.Windows.PdfViewer;

    #endregion

    /// <summary>
    /// Blank page settings window.
    /// </summary>
    public partial class frmBlankpageSettings : Window
    {
        #region Variables.

        cClientEnum.eInsertMode eInsertMode;
        cPdfDetails cPdfDetails;

        public cClientEnum.eInsertMode geteInsertMode()
        {
            return eInsertMode;
        }

        public void seteInsertMode(cClientEnum.eInsertMode eInsertMode)
        {
            this.eInsertMode = eInsertMode;
        }

        public cPdfDetails GetcCpdfFile()
        {
            return cPdfDetails;
        }

        public void SetcPdfDetails(cPdfDetails cPdfDetails)
        {
            this.cPdfDetails = cPdfDetails;
        }
        #endregion

        public frmBlankpageSettings()
        {
            InitializeComponent();
        }

        #region Multi lingual support

        /// <summary>
        /// This method call to implement multi lingual support
        /// </summary>
        private void ContentMultilingual()
        {
            try
            {
                lblInsertPdf.Text = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_PLACEEAT");
                lblInsertBlank.Text = cResourceManager.GetString("IDS_INSERT_LOCATION");
                rdofirst.Content = cResourceManager.GetString("IDS_FIRSTPAGE");
                rdolast.Content = cResourceManager.GetString("IDS_LASTPAGE");
                rdoCustom.Content = cResourceManager.GetString("IDS_PAGE") + ":";
                rdoinsertbefore.Content = cResourceManager.GetString("IDS_BEFORE_PAGE");
                rdoinsertafter.Content = cResourceManager.GetString("IDS_AFTER_PAGE");
                btnOK.Content = cResourceManager.GetString("IDS_OK");
                btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL").ToUpper();
                lblHeader.Text = cResourceManager.GetString("IDS_INSERT_BLANKPAGE");
                // Window_Loaded calls this, so opening the window is enough to mark the global
                // insert mode as Blank.
                cGlobalSettings.eInsertMode_0 = cClientEnum.eInsertMode.Blank;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBlankpageSettings:: Window_Loaded: ", ex, true);
            }
        }

        #endregion

        #region Events.

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // This default matches the Last and After buttons checked below, so OK with no
                // changes still appends the page at the end.
                cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.After;
                // The custom page box, slash and total stay disabled until the Page radio button
                // is chosen.
                txtCurrentPage.IsEnabled = false;
                lblSlash.IsEnabled = false;
                txtTotalPages.IsEnabled = false;
                rdolast.IsChecked = true;
                rdoinsertafter.IsChecked = true;
                // The total comes from the PageCount of the document smethod_124 returns, and the
                // same count bounds the custom page in txtCurrentPage_TextChanged.
                txtTotalPages.Text = Convert.ToString(cGlobalSettings.smethod_124().PageCount);
                ContentMultilingual();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBlankpageSettings:: Window_Loaded: ", ex, true);
            }
        }

        /// <summary>
        /// Click event to perform OK button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            PdfDocument pdfNewPage = null;
            PdfPage pdfPage = null;
            MemoryStream memoryStream = null;
            MemoryStream ms = null;
            PdfLoadedDocument blankPage = null;
            try
            {
                ucSingleThumbNailView singleTabView = cGlobalSettings.smethod_126();
                // A nonzero int_2 on the active tab starts a round-trip: the loaded document is
                // saved to memory, the viewer unloaded and the bytes reloaded, and int_2 is reset
                // to 0 afterwards.
                if (singleTabView.int_2 >= 1)
                {
                    ms = new MemoryStream();
                    // The version is read before Save and Unload and reapplied below, so the
                    // reloaded copy keeps the version of the document it came from.
                    PdfVersion version = singleTabView.singleThumbDocViewer.LoadedDocument.FileStructure.Version;
                    singleTabView.singleThumbDocViewer.LoadedDocument.Save(ms);
                    if (singleTabView.singleThumbDocViewer.IsLoaded)
                        singleTabView.singleThumbDocViewer.Unload();
                    // When bool_0 is set, the reload passes string_1 as the password.
                    if (!singleTabView.bool_0)
                        blankPage = new PdfLoadedDocument(ms);
                    else
                        blankPage = new PdfLoadedDocument(ms, singleTabView.string_1);
                    // With incremental update off, a later save writes the whole file rather than
                    // appending to the existing one.
                    blankPage.FileStructure.IncrementalUpdate = false;
                    blankPage.FileStructure.Version = version;
                    singleTabView.singleThumbDocViewer.Load(blankPage);
                    // The dictionary entry keyed by method_0() is pointed at the newly loaded
                    // document so it matches what the viewer now shows.
                    cGlobalSettings.dictionary_0[singleTabView.method_0()] = singleTabView.singleThumbDocViewer.LoadedDocument;
                    singleTabView.int_2 = 0;
                }
                // The settings window is closed before the page is built; the radio buttons of
                // this instance are still read afterwards.
                App.object_0.Progress_Close(App.object_0.frmBlankpageSettings_0, null);
                // Builds one page at default size, covers it with a white rectangle, saves it to
                // memory and reopens it as a PdfLoadedDocument, the form LoadPdfInBackground
                // receives. blankPage is reused, so it no longer refers to the reloaded copy from
                // above.
                pdfNewPage = new PdfDocument();
                pdfPage = pdfNewPage.Pages.Add();
                pdfPage.Graphics.DrawRectangle(PdfBrushes.White, 0, 0, pdfPage.Size.Width, pdfPage.Size.Height);
                memoryStream = new MemoryStream();
                pdfNewPage.Save(memoryStream);
                blankPage = new PdfLoadedDocument(memoryStream);
                // Six radio pairs map to a position. Last with After and First with Before use the
                // plain After and Before modes, and the rest become Custom with int_4 as the page.
                // If no pair matches, eInsertPage_0 keeps its earlier value.
                if (rdolast.IsChecked == true && rdoinsertafter.IsChecked == true)
                {
                    cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.After;
                }
                else if (rdofirst.IsChecked == true && rdoinsertbefore.IsChecked == true)
                {
                    cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.Before;
                }
                else if (rdofirst.IsChecked == true && rdoinsertafter.IsChecked == true)
                {
                    cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.Custom;
                    // After the first page is expressed as Custom at page 1.
                    cGlobalSettings.int_4 = 1;
                }
                else if (rdolast.IsChecked == true && rdoinsertbefore.IsChecked == true)
                {
                    cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.Custom;
                    // Before the last page: with a PageCount of 10, int_4 becomes 9.
                    cGlobalSettings.int_4 = cGlobalSettings.smethod_124().PageCount - 1;
                }
                else if (rdoCustom.IsChecked == true && rdoinsertafter.IsChecked == true)
                {
                    // int_4 already holds the typed page, stored by txtCurrentPage_TextChanged.
                    cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.Custom;
                }
                else if (rdoCustom.IsChecked == true && rdoinsertbefore.IsChecked == true)
                {
                    cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.Custom;
                    // Before a typed page is treated as after the one preceding it: typing 5
                    // leaves int_4 at 4, and typing 1 leaves it at 0.
                    cGlobalSettings.int_4--;
                }
                int TabItemID = singleTabView.TabItemID;
                // If no tab has this ID, item is null and the next line throws. The catch only
                // logs it, so nothing is inserted. The position is set above, before the insert
                // reads it.
                var item = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(x => x.TabItemID == TabItemID);
                ((ucSingleThumbNailView)item.TabContentControl).LoadPdfInBackground(item.PdfFullPath, blankPage);
                cGlobalSettings.smethod_127();

                // The tracking event fires only if the insert call returns without throwing.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.OkBtn.ToString(), cTrackingParameters.eProductName.BlankPageSettingWindow.ToString(), firePixel: true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchSettings:: btnOK_Click: ", ex, true);
            }
            finally
            {
                pdfNewPage = null;
                pdfPage = null;
                ms = null;
                blankPage = null;
            }
        }

        /// <summary>
        /// Click event to perform Cancel Button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                App.object_0.Progress_Close(App.object_0.frmBlankpageSettings_0, null);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.BlankPageSettingWindow.ToString(), firePixel: true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchPassword:: btnCancel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Click event to perform close button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            App.object_0.Progress_Close(App.object_0.frmBlankpageSettings_0, null);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.BlankPageSettingWindow.ToString(), firePixel: true, remindereventType: eReminderEventType.Close);
        }

        /// <summary>
        /// RadioButton Last Click Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdolast_Click(object sender, RoutedEventArgs e)
        {
            // Choosing Last disables the custom entry. An empty box is refilled with 1, which
            // raises TextChanged and, after its delay, sets int_4 to 1.
            txtTotalPages.IsEnabled = false;
            lblSlash.IsEnabled = false;
            txtCurrentPage.IsEnabled = false;
            if (string.IsNullOrEmpty(txtCurrentPage.Text))
                txtCurrentPage.Text = "1";
        }

        /// <summary>
        /// RadioButton First Click Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdofirst_Click(object sender, RoutedEventArgs e)
        {
            // First behaves like Last: the entry is disabled, and an empty box gets 1, which flows
            // into int_4 through TextChanged.
            txtTotalPages.IsEnabled = false;
            lblSlash.IsEnabled = false;
            txtCurrentPage.IsEnabled = false;
            if (string.IsNullOrEmpty(txtCurrentPage.Text))
                txtCurrentPage.Text = "1";
        }

        /// <summary>
        /// RadioButton Custom Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoCustom_Click(object sender, RoutedEventArgs e)
        {
            // Only the Page option enables the entry; int_4 keeps its current value until the text
            // changes.
            txtCurrentPage.IsEnabled = true;
            lblSlash.IsEnabled = true;
            txtTotalPages.IsEnabled = true;
        }

        /// <summary>
        /// TextBox PreviewKeyDown Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCurrentPage_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only top-row digits, numpad digits, Backspace and Delete get through; any other key
            // is marked handled so the text box never receives it.
            if (!(e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9))
            {
                if (!(e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9))
                {
                    if (!(e.Key == System.Windows.Input.Key.Back || e.Key == System.Windows.Input.Key.Delete))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// TextBox TextChanged Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void txtCurrentPage_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            string txtValue;
            try
            {
                System.Windows.Controls.TextBox currentTextBox = (System.Windows.Controls.TextBox)sender;
                txtValue = currentTextBox.Text;
                // The text is captured, then compared again after 300 ms. If another change
                // happened meanwhile, this call does nothing and the later call handles the newer
                // text.
                await System.Threading.Tasks.Task.Delay(300);
                if (txtValue == currentTextBox.Text)
                {
                    // An empty box leaves int_4 unchanged.
                    if (!string.IsNullOrEmpty(txtValue))
                    {
                        // A page outside 1 to PageCount is replaced by 1: with 10 pages, typing 15
                        // gives 1. Setting Text raises this handler again, which repeats the check
                        // on "1".
                        if (Convert.ToInt32(txtValue) <= 0 || Convert.ToInt32(txtValue) > cGlobalSettings.smethod_124().PageCount)
                        {
                            txtCurrentPage.Text = "1";
                        }
                        // int_4 is read from the box after any reset, so here it lies within 1 to
                        // PageCount. A number too large for Int32 throws in Convert and is only
                        // logged.
                        cGlobalSettings.int_4 = Convert.ToInt32(txtCurrentPage.Text.Trim());
                    }
                    currentTextBox = null;
                    txtValue = null;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("txtCurrentPage_TextChanged:: frmBlankPage: ", ex, true);
            }
        }
        #endregion
    }
}
