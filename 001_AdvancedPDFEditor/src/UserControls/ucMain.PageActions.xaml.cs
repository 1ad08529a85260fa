/*
 * Page-level commands for the main user control. They convert a chosen PDF/A file into a new tab,
 * search the open document for text to redact, and open the page-range dialog to remove, split,
 * extract or duplicate pages, or the move-page dialog. Every method is async void and wraps its
 * body in a try/catch, so failures are logged through cGlobalSettings.cLogger_0 and never reach
 * the caller. The page-range commands follow one order: await SaveChangesBeforeProceedingAsync,
 * read a password from Utility.smethod_22, replace the shared dialog held on App.object_0,
 * configure it, then show it with Show_Progress. Conversion and search run on Task.Run, and the UI
 * is updated after the await resumes.
 */
using AdvancedPDFEditor;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.Views;
using Syncfusion.Windows.PdfViewer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using Microsoft.Win32;
using System.Threading.Tasks;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.UserControls
{

    public partial class ucMain : UserControl
    {
        /// <summary>
        /// Converts one user-picked file on a worker thread and opens the result as a tab. The
        /// window is disabled before conversion and re-enabled on the success, failure and
        /// exception paths alike. Any new branch must also re-enable it, or the window stays
        /// disabled.
        /// </summary>
        internal async void CreateFromPdf()
        {
            try
            {
                var openFileDialog = new OpenFileDialog { Filter = "PDF Files (*.pdf)|*.pdf", Multiselect = false, Title = "Open" };
                string name = string.Empty;
                // ShowDialog returns bool?, so comparing with true treats both cancel (false) and
                // null as "do nothing".
                var showdialog = openFileDialog.ShowDialog();
                if (showdialog == true)
                {
                    App.object_0.IsEnabled = false;
                    // Every exit after this point calls method_46, including the catch.
                    method_45(eActionConvert.PdfAToPDF);
                    bool b = false;
                    // The output path is derived from the selected file's path before conversion
                    // starts, and the converter writes to that path.
                    name = GetFileNameWhenfilealreadyexist(openFileDialog.FileName);
                    // The lambda assigns the captured local b. Reading b afterwards is sound
                    // because the await resumes only after the task has finished.
                    await Task.Run(() => b = AppClasses.PdfCreate.Instance.AsposePdfAToPdfConvert(openFileDialog.FileName, name));

                    if (b)
                    {
                        method_46();
                        method_47(name, eActionConvert.PdfAToPDF, false);
                        App.AppViewModel.TabsViewModel.method_19(name);
                        // SingleOrDefault throws if more than one tab is selected. The catch below
                        // then reports this as a create failure.
                        var SelectedTabItem = App.AppViewModel.TabsViewModel.MultiTabItems.Where(x => x.IsSelected).SingleOrDefault();
                        if (SelectedTabItem != null)
                        {
                            if (App.object_0.ucMultiTabView_0 != null)
                                App.object_0.ucMultiTabView_0.tabControl.SelectedIndex = SelectedTabItem.TabItemID - 1;
                            else
                            {
                                // With no tab view yet, a new one is created and added to grdTab
                                // instead of setting a selection here.
                                App.object_0.ucMultiTabView_0 = new Views.ucMultiTabView();
                                App.object_0.oMain.grdTab.Children.Add(App.object_0.ucMultiTabView_0);
                            }
                        }
                        // Switches the main layout from the empty drop-image state to the page
                        // viewer.
                        App.object_0.oMain.grdBottom.Visibility = Visibility.Visible;
                        App.object_0.oMain.grdDropImage.Visibility = Visibility.Collapsed;
                        App.object_0.oMain.stkPageViewer.Visibility = Visibility.Visible;
                        App.object_0.IsEnabled = true;
                    }
                    else
                    {
                        method_46();
                        App.object_0.IsEnabled = true;
                        App.object_0.method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.object_0, false);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: CreateFromPdf: ", ex, true);
                method_46();
                App.object_0.IsEnabled = true;
                App.object_0.method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.object_0, false);
            }
        }

        /// <summary>
        /// Searches the document for the typed text and lists the matches for redaction. The
        /// keyword is lower-cased and trimmed before the search.
        /// </summary>
        private async void btnSrch_Click(object sender, RoutedEventArgs e)
        {
            List<SearchRedact> redacts = null;
            try
            {
                // Because of the Trim, input made only of whitespace counts as empty and shows the
                // empty-text message.
                if (string.IsNullOrEmpty(txtSearchRedact.Text.ToLower().Trim()))
                {
                    App.object_0.method_34(cResourceManager.GetString("IDS_EMPTYTEXT"), App.object_0, false);
                    return;
                }

                PdfDocumentView pdfDocView = cGlobalSettings.smethod_124();
                // Manual redaction mode is switched off before results are listed, and btnApply's
                // background is reset to the fixed grey 144,150,168.
                pdfDocView.PageRedactor.EnableRedactionMode = false;
                btnApply.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(144, 150, 168));
                string searchKeyword = txtSearchRedact.Text.ToLower().Trim();

                // Hides the result list and shows the wait indicator and message while the search
                // runs.
                scvItems.Visibility = Visibility.Collapsed;
                bdWait.Visibility = Visibility.Visible;
                txtMsg.Visibility = Visibility.Visible;

                // The search runs off the UI thread, and the result is written into the captured
                // local redacts.
                await Task.Run(() => redacts = PDFActionManager.smethod_1().method_22(searchKeyword));

                // A search counts as found only when the first result has at least one child. An
                // empty list makes redacts[0] throw, and the catch only logs that.
                if (redacts != null && redacts[0] != null && redacts[0].Children != null && redacts[0].Children.Count > 0)
                {
                    scvItems.Visibility = Visibility.Visible;
                    bdWait.Visibility = Visibility.Collapsed;
                    btnApply.IsEnabled = true;
                    PDFActionManager.smethod_1().method_23(redacts, false);
                }
                else
                {
                    txtMsg.Visibility = Visibility.Collapsed;
                    btnApply.IsEnabled = false;
                    // On no match the search box is cleared and the Apply button is disabled
                    // before the message is shown.
                    txtSearchRedact.Text = string.Empty;
                    App.object_0.method_34(cResourceManager.GetString("IDS_NOMATCH"), App.object_0, false);
                }

                // The list is bound even when the results are null or have no matches, which
                // replaces any earlier results.
                lstSearch.DataContext = redacts;
                lstSearch.Items.Refresh();
                lstSearch.UpdateLayout();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnSrch_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Opens the page-range dialog in remove mode. A one-page document is refused because
        /// removing from it would leave no pages.
        /// </summary>
        internal async void RemovePages()
        {
            try
            {
                if (cGlobalSettings.smethod_124().PageCount == 1)
                {
                    App.object_0.method_34(cResourceManager.GetString("IDS_ATLEAST_ONEPAGE_REMOVE"), App.object_0, false);
                    return;
                }

                // The dialog opens only when the save check returns true; otherwise the command
                // ends silently.
                if (await SaveChangesBeforeProceedingAsync())
                {
                    string password = Utility.smethod_22();
                    // The earlier dialog reference is dropped and a fresh one is built, so
                    // settings from a previous command are not reused.
                    App.object_0.frmCustomPageRangeSettings_0 = null;
                    App.object_0.frmCustomPageRangeSettings_0 = new frmCustomPageRangeSettings();
                    // Configuration order: the page count from the document view, then the process
                    // kind, then the password, and only then Show_Progress.
                    App.object_0.frmCustomPageRangeSettings_0.method_1(cGlobalSettings.smethod_124().PageCount);
                    App.object_0.frmCustomPageRangeSettings_0.SetProcess(eCustomPageRangeProcess.Remove);
                    App.object_0.frmCustomPageRangeSettings_0.method_3(password);
                    App.object_0.Show_Progress(App.object_0.frmCustomPageRangeSettings_0, null, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: RemovePages: ", ex, true);
            }
        }

        /// <summary>
        /// Split takes the page count from the thumbnail viewer instead of the document view, and
        /// it applies the same one-page refusal as remove.
        /// </summary>
        internal async void SplitPages()
        {
            try
            {
                ucSingleThumbNailView thumbNailView = cGlobalSettings.smethod_126();
                if (thumbNailView.singleThumbDocViewer.PageCount == 1)
                {
                    App.object_0.method_34(cResourceManager.GetString("IDS_ATLEAST_ONEPAGE_SPLIT"), App.object_0, false);
                    return;
                }

                if (await SaveChangesBeforeProceedingAsync())
                {
                    string password = Utility.smethod_22();
                    App.object_0.frmCustomPageRangeSettings_0 = null;
                    App.object_0.frmCustomPageRangeSettings_0 = new frmCustomPageRangeSettings();
                    App.object_0.frmCustomPageRangeSettings_0.method_1(thumbNailView.singleThumbDocViewer.PageCount);
                    App.object_0.frmCustomPageRangeSettings_0.SetProcess(eCustomPageRangeProcess.Split);
                    App.object_0.frmCustomPageRangeSettings_0.method_3(password);
                    App.object_0.Show_Progress(App.object_0.frmCustomPageRangeSettings_0, null, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain::Spilt:", ex, true);
            }
        }

        /// <summary>
        /// Extract has no one-page guard, so a single-page document can still reach the dialog.
        /// </summary>
        internal async void ExtractPages()
        {
            try
            {
                ucSingleThumbNailView thumbNailView = cGlobalSettings.smethod_126();

                if (await SaveChangesBeforeProceedingAsync())
                {
                    string password = Utility.smethod_22();
                    App.object_0.frmCustomPageRangeSettings_0 = null;
                    App.object_0.frmCustomPageRangeSettings_0 = new frmCustomPageRangeSettings();
                    App.object_0.frmCustomPageRangeSettings_0.method_1(thumbNailView.singleThumbDocViewer.PageCount);
                    App.object_0.frmCustomPageRangeSettings_0.SetProcess(eCustomPageRangeProcess.Extract);
                    App.object_0.frmCustomPageRangeSettings_0.method_3(password);
                    App.object_0.Show_Progress(App.object_0.frmCustomPageRangeSettings_0, null, true);
                }
            }
            catch (Exception ex)
            {
                // This reuses the split log prefix, so extract failures appear in the log under
                // that label.
                cGlobalSettings.cLogger_0.method_16("ucMain::Spilt:", ex, true);
            }
        }

        /// <summary>
        /// Duplicate has no page-count guard and takes the count from the document view.
        /// </summary>
        internal async void DuplicatePages()
        {
            try
            {
                if (await SaveChangesBeforeProceedingAsync())
                {
                    string password = Utility.smethod_22();
                    App.object_0.frmCustomPageRangeSettings_0 = null;
                    App.object_0.frmCustomPageRangeSettings_0 = new frmCustomPageRangeSettings();
                    App.object_0.frmCustomPageRangeSettings_0.method_1(cGlobalSettings.smethod_124().PageCount);
                    App.object_0.frmCustomPageRangeSettings_0.SetProcess(eCustomPageRangeProcess.Duplicate);
                    App.object_0.frmCustomPageRangeSettings_0.method_3(password);
                    App.object_0.Show_Progress(App.object_0.frmCustomPageRangeSettings_0, null, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain::Spilt:", ex, true);
            }
        }

        /// <summary>
        /// Opens the move-page dialog, filled with the current thumbnail file's path, name, page
        /// count and password.
        /// </summary>
        internal async void MovePages()
        {
            try
            {
                // When method_47 returns true, the command ends before any save check, dialog or
                // tracking call.
                if (App.object_0.method_47())
                {
                    return;
                }

                ucSingleThumbNailView thumbNailView = cGlobalSettings.smethod_126();
                // When bool_6 is set and string_2 is empty, App.smethod_2 runs synchronously on
                // the UI dispatcher with the tab ID and 1. If int_0 is 3 afterwards, any wait
                // dialog is closed and the command stops.
                if (thumbNailView.bool_6 && string.IsNullOrEmpty(thumbNailView.string_2))
                {
                    App.object_0.Dispatcher.Invoke(() => App.smethod_2(App.object_0, thumbNailView.TabItemID, 1));
                    if (App.object_0.int_0 == 3)
                    {
                        if (App.object_0.frmWait_0 != null)
                            App.object_0.Progress_Close(App.object_0.frmWait_0, App.object_0);
                        return;
                    }
                }

                // The save check is called through App.object_0.oMain rather than directly on this
                // instance.
                if (await App.object_0.oMain.SaveChangesBeforeProceedingAsync())
                {
                    if (App.object_0.frmMovePageSettings_0 != null)
                        App.object_0.frmMovePageSettings_0 = null;
                    string password = Utility.smethod_22();
                    App.object_0.frmMovePageSettings_0 = new frmMovePageSettings();
                    cPdfDetails pdfDetails = new cPdfDetails();
                    // The path from method_2 fills both filePath and fileName, and the page count
                    // comes from the thumbnail viewer.
                    pdfDetails.filePath = thumbNailView.method_2();
                    pdfDetails.fileName = Path.GetFileName(thumbNailView.method_2());
                    pdfDetails.pagecount = thumbNailView.singleThumbDocViewer.PageCount;
                    App.object_0.frmMovePageSettings_0.cPdfDetails = pdfDetails;
                    // The password is set through the dialog's reference after assignment. It is
                    // the same cPdfDetails object, so the dialog sees it.
                    App.object_0.frmMovePageSettings_0.cPdfDetails.password = password;
                    App.object_0.Show_Progress(App.object_0.frmMovePageSettings_0, null, true);
                }
                // The tracking event is sent whether or not the save check passed, but not after
                // either early return above.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.MovePdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain::MovePages:", ex, true);
            }
        }
    }
}
