/*
 * Holds the save and view-refresh helpers of the main PDF view. They reach the main window through
 * App.object_0 and share its nagConfirmation_0 progress dialog and the oMain enabled state.
 * jr.method_0 opens a SavePDF progress nag and disables the main view. jt.method_0 rewrites the
 * loaded document to jr's path and records success in js.bool_0; jt.method_1 and jt.method_2 then
 * refresh icons, the progress nag, recent-file size and signature checks. The rest covers
 * debounced page and zoom input, the loading overlay, signature-panel button enablement, lookup
 * predicates, a save-before-proceeding prompt and the "Open recent" menu.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.Nags;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Security;
using Syncfusion.Windows.PdfViewer;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucMain.xaml
    /// </summary>
    public partial class ucMain : UserControl, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// jr carries the save target path, and its method_0 replaces the main window's
        /// nagConfirmation_0 with a progress nag flagged IsLoadSaveLoad true, then disables oMain.
        /// </summary>
        private sealed class jr
        {
            /// <summary>
            /// Path the document is written to; jt reads it through js.bcf.
            /// </summary>
            public string string_0;

            public jr()
            {
            }

            internal void method_0()
            {
                try
                {
                    // The nag is stored on the main window so that jt's failure path and
                    // jt.method_1 can close this same instance with Progress_Close.
                    if (((MainWindow)App.object_0).nagConfirmation_0 != null) ((MainWindow)App.object_0).nagConfirmation_0 = null;
                    ((MainWindow)App.object_0).nagConfirmation_0 = new NagConfirmation(string_0, eActionConvert.SavePDF);
                    ((MainWindow)App.object_0).nagConfirmation_0.IsLoadSaveLoad = true;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).nagConfirmation_0, (Window)App.object_0, false);
                    ((MainWindow)App.object_0).oMain.IsEnabled = false;
                }

                catch (Exception a)
                {
                    // Failures are logged and swallowed; if the throw comes before IsEnabled is
                    // set, the main view stays enabled.
                    cGlobalSettings.cLogger_0.method_16("ucMain::CmdExecuted_Save_Inner:", a, true);
                }
            }
        }

        /// <summary>
        /// js links the path holder (bcf) to the save-success flag.
        /// </summary>
        private sealed class js
        {
            /// <summary>
            /// Set true only once Save returns without throwing in jt.method_0; it stays false on
            /// any failure.
            /// </summary>
            public bool bool_0;

            public jr bcf;

            public js()
            {
            }
        }

        private sealed class jt
        {
            /// <summary>
            /// The view whose LoadedDocument is saved and whose path, from method_2, is matched
            /// against recent files.
            /// </summary>
            public ucSingleThumbNailView ucSingleThumbNailView_0;

            public js RuUywpfdluj;

            /// <summary>
            /// Caches the method_3 predicate; it is created on first use in method_2 and reused
            /// afterwards.
            /// </summary>
            public Func<cRecentFiles, bool> func_0;

            public jt()
            {
            }

            internal void method_0()
            {
                PdfVersion version;

                try
                {
                    // The version is captured before the save mode changes and written back below,
                    // so the rewritten file keeps the version it was loaded with.
                    version = ucSingleThumbNailView_0.singleThumbDocViewer.LoadedDocument.FileStructure.Version;
                    // With IncrementalUpdate off, Save writes the whole file instead of appending
                    // changes to it.
                    ucSingleThumbNailView_0.singleThumbDocViewer.LoadedDocument.FileStructure.IncrementalUpdate = false;
                    ucSingleThumbNailView_0.singleThumbDocViewer.LoadedDocument.FileStructure.Version = version;
                    // Conformance is cleared to None only when smethod_101 returns true.
                    if (cGlobalSettings.smethod_101()) ucSingleThumbNailView_0.singleThumbDocViewer.LoadedDocument.Conformance = PdfConformanceLevel.None;
                    ucSingleThumbNailView_0.singleThumbDocViewer.LoadedDocument.Save(RuUywpfdluj.bcf.string_0);
                    RuUywpfdluj.bool_0 = true;
                }
                catch (Exception a)
                {
                    // On any failure this path logs the error, closes the progress nag, re-enables
                    // the main view and always shows the IDS_FILEINUSE message, whatever the
                    // exception was; bool_0 stays false.
                    cGlobalSettings.cLogger_0.method_16("Unable to save loaded document:", a, true);
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).nagConfirmation_0, null);
                    ((MainWindow)App.object_0).oMain.IsEnabled = true;
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_FILEINUSE"), (Window)App.object_0, false);
                }
            }

            /// <summary>
            /// Refreshes the UI after a save: it resets annotation mode, updates the protect icons
            /// for the view's path and swaps the progress nag.
            /// </summary>
            internal void method_1()
            {
                try
                {
                    ucSingleThumbNailView_0.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                    ((MainWindow)App.object_0).SetProtectUnprotectIcons(ucSingleThumbNailView_0.method_2());
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).nagConfirmation_0, null);
                    // The closed nag is replaced by a new SavePDF nag for the same path, this time
                    // with IsLoadSaveLoad false.
                    if (((MainWindow)App.object_0).nagConfirmation_0 != null) ((MainWindow)App.object_0).nagConfirmation_0 = null;
                    ((MainWindow)App.object_0).nagConfirmation_0 = new NagConfirmation(RuUywpfdluj.bcf.string_0, eActionConvert.SavePDF);
                    ((MainWindow)App.object_0).nagConfirmation_0.IsLoadSaveLoad = false;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).nagConfirmation_0, (Window)App.object_0, false);
                    ((MainWindow)App.object_0).oMain.IsEnabled = true;
                }
                catch (Exception a)
                {
                    // On failure it closes whichever nag is current and re-enables the main view,
                    // so the UI is not left locked.
                    cGlobalSettings.cLogger_0.method_16("ucMain::CmdExecuted_Save_Inner:", a, true);
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).nagConfirmation_0, null);
                    ((MainWindow)App.object_0).oMain.IsEnabled = true;
                }
            }

            /// <summary>
            /// Writes the saved file's current size into its recent-files entry, republishes the
            /// list, then runs the digital-signature check on the view.
            /// </summary>
            internal void method_2()
            {
                FileInfo fileInfo;

                float sizeInKb = 0f;
                fileInfo = null;
                cRecentFiles recentFile;

                try
                {
                    fileInfo = new FileInfo(ucSingleThumbNailView_0.method_2());
                    // Bytes divided by 1024 gives KB; e.g. 1,536,000 bytes gives 1500, formatted
                    // with N2 as "1,500.00" (the separators depend on the culture).
                    sizeInKb = fileInfo.Length / 1024f;
                    if (func_0 == null) func_0 = method_3;
                    // Takes the first entry whose path equals the view's path; if none matches, no
                    // size changes, but the list is still reassigned.
                    recentFile = ((MainWindow)App.object_0).cHome_0.observableRecentFiles.Where(func_0).FirstOrDefault();
                    if (recentFile != null) recentFile.FileSize = sizeInKb.ToString("N2");
                    ((MainWindow)App.object_0).cHome_0.RecentFilesList = ((MainWindow)App.object_0).cHome_0.observableRecentFiles;
                    ((ucMain)((MainWindow)App.object_0).oMain).ValidateDigitalSign(ucSingleThumbNailView_0);
                    PDFActionManager.smethod_1().method_68(ucSingleThumbNailView_0);
                }
                catch (Exception a)
                {
                    cGlobalSettings.cLogger_0.method_16("ucMain::SavepdfSize:", a, true);
                }
                finally
                {
                    fileInfo = null;
                }
            }

            /// <summary>
            /// Uses plain string equality, so it is case-sensitive: a path that differs only in
            /// letter case does not match.
            /// </summary>
            internal bool method_3(cRecentFiles x)
            {
                return x.FilePath == ucSingleThumbNailView_0.method_2();
            }
        }

        /// <summary>
        /// Debounces typing: each change captures the text and waits 300 ms, and method_83 runs
        /// only if the text has not changed since. Typing "1" then "12" within 300 ms skips the
        /// first check ("12" differs from "1") and runs only the second.
        /// </summary>
        private async void Txt_pageNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                TextBox textBox = (TextBox)sender;
                string text = textBox.Text;
                // The await resumes on the UI thread, so reading textBox.Text afterwards is
                // allowed.
                await Task.Delay(300);
                if (text == textBox.Text) method_83();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Txt_pageNumber_TextChanged:: ucMainPDFView: ", ex, true);
            }
        }

        private async void Txt_ZoomPercent_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // With no active view it returns at once, so no zoom update is scheduled.
                if (cGlobalSettings.smethod_126() == null)
                    return;
                TextBox textBox = (TextBox)sender;
                string text = textBox.Text;
                await Task.Delay(300);
                // Same 300 ms debounce as the page box, but it calls method_84.
                if (text == textBox.Text) method_84();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Txt_ZoomPercent_TextChanged:: ucMainPDFView: ", ex, true);
            }
        }

        private sealed class jw
        {
            public ucSingleThumbNailView ucSingleThumbNailView_0;

            public jw()
            {
            }

            /// <summary>
            /// Passes the view's tab ID and 1 to App.smethod_2.
            /// </summary>
            internal void method_0()
            {
                App.smethod_2((Window)App.object_0, ucSingleThumbNailView_0.TabItemID, 1);
            }
        }

        /// <summary>
        /// Clears the view's pages behind a loading overlay, creating the show and hide actions on
        /// first use and keeping them in action_0 and action_1.
        /// </summary>
        private sealed class jx
        {
            public ucMain ucMain_0;

            public ucSingleThumbNailView ucSingleThumbNailView_0;

            public Action action_0;

            public Action action_1;

            public jx()
            {
            }

            internal void method_0()
            {
                Dispatcher dispatcher = ucMain_0.Dispatcher;
                Action showLoading = action_0;
                Action action;

                if (showLoading == null)
                {
                    action_0 = action = method_1;
                    showLoading = action;
                }

                // Dispatcher.Invoke blocks until the action has run on the control's thread, so
                // the overlay is up before setPdfPages(null) runs and comes down only after bool_4
                // is set.
                dispatcher.Invoke(showLoading);
                ucSingleThumbNailView_0.setPdfPages(null);
                ucSingleThumbNailView_0.bool_4 = true;
                Dispatcher dispatcher1 = ucMain_0.Dispatcher;
                Action hideLoading = action_1;
                if (hideLoading == null)
                {
                    action_1 = action = method_2;
                    hideLoading = action;
                }

                dispatcher1.Invoke(hideLoading);
            }

            /// <summary>
            /// Shows the wait overlay, hides the page grid and disables the view so it takes no
            /// input while pages reload.
            /// </summary>
            internal void method_1()
            {
                ucSingleThumbNailView_0.grdLoading.Visibility = Visibility.Visible;
                ucSingleThumbNailView_0.txtLoadMsg.Text = cResourceManager.GetString("IDS_PAGES_WAIT");
                ucSingleThumbNailView_0.grdMainGrid.Visibility = Visibility.Collapsed;
                ucSingleThumbNailView_0.IsEnabled = false;
            }

            /// <summary>
            /// Undoes method_1: it hides the overlay, shows the grid and re-enables the view.
            /// </summary>
            internal void method_2()
            {
                ucSingleThumbNailView_0.grdLoading.Visibility = Visibility.Collapsed;
                ucSingleThumbNailView_0.txtLoadMsg.Text = cResourceManager.GetString("IDS_PAGES_WAIT");
                ucSingleThumbNailView_0.grdMainGrid.Visibility = Visibility.Visible;
                ucSingleThumbNailView_0.IsEnabled = true;
            }
        }

        /// <summary>
        /// Fills the signature list and decides which editing commands stay enabled.
        /// </summary>
        private sealed class jy
        {
            public ucSingleThumbNailView ucSingleThumbNailView_0;

            public jy()
            {
            }

            internal void method_0()
            {
                // A null or empty observableCollection_5 shows the no-signature placeholder
                // instead of the list.
                if (!(((MainWindow)App.object_0).observableCollection_5 != null && ((MainWindow)App.object_0).observableCollection_5.Count > 0))
                {
                    ucSingleThumbNailView_0.ThumbSign_ScrollViewer.Visibility = System.Windows.Visibility.Collapsed;
                    ucSingleThumbNailView_0.m_noSign.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    ucSingleThumbNailView_0.ThumbSign_ScrollViewer.Visibility = System.Windows.Visibility.Visible;
                    ucSingleThumbNailView_0.m_noSign.Visibility = System.Windows.Visibility.Collapsed;
                    // Signatures are listed in page order.
                    ucSingleThumbNailView_0.lvSign.ItemsSource = ((MainWindow)App.object_0).observableCollection_5.OrderBy(x => x.Page);
                    ucSingleThumbNailView_0.lvSign.UpdateLayout();
                }
                ((MainWindow)App.object_0).ucAction_Security_0.btnAddDigiSign.IsEnabled = false;
                ((ucMain)((MainWindow)App.object_0).oMain).btnBookmark.IsEnabled = false;
                ((ucMain)((MainWindow)App.object_0).oMain).btnComment.IsEnabled = false;
                ((MainWindow)App.object_0).btnMerge.IsEnabled = false;
                ((MainWindow)App.object_0).menuDupPdf.IsEnabled = false;
                ((MainWindow)App.object_0).menuConvertTo.IsEnabled = false;

                // When bool_1 is false, all commands are re-enabled, and add-signature only if
                // bool_5 is false. When bool_1 is true, they come back only if the permission
                // flags are not ForbidChanges; ForbidChanges leaves them disabled and calls
                // MenusEnabledDisabledBasedOnValue(false).
                if (!ucSingleThumbNailView_0.bool_1)
                {
                    if (!ucSingleThumbNailView_0.bool_5) ((MainWindow)App.object_0).ucAction_Security_0.btnAddDigiSign.IsEnabled = true;
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBookmark.IsEnabled = true;
                    ((ucMain)((MainWindow)App.object_0).oMain).btnComment.IsEnabled = true;
                    ((MainWindow)App.object_0).btnMerge.IsEnabled = true;
                    ((MainWindow)App.object_0).menuDupPdf.IsEnabled = true;
                    ((MainWindow)App.object_0).menuConvertTo.IsEnabled = true;
                }
                else if (ucSingleThumbNailView_0.cDigitalSign_0.PermissionFlags != PdfCertificationFlags.ForbidChanges)
                {
                    if (!ucSingleThumbNailView_0.bool_5) ((MainWindow)App.object_0).ucAction_Security_0.btnAddDigiSign.IsEnabled = true;
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBookmark.IsEnabled = true;
                    ((ucMain)((MainWindow)App.object_0).oMain).btnComment.IsEnabled = true;
                    ((MainWindow)App.object_0).btnMerge.IsEnabled = true;
                    ((MainWindow)App.object_0).menuDupPdf.IsEnabled = true;
                    ((MainWindow)App.object_0).menuConvertTo.IsEnabled = true;
                    ((MainWindow)App.object_0).MenusEnabledDisabledBasedOnValue(true);
                }
                else ((MainWindow)App.object_0).MenusEnabledDisabledBasedOnValue(false);
            }
        }

        private sealed class jz
        {
            public int int_0;

            public jz()
            {
            }

            /// <summary>
            /// Matches signatures whose PageIndex equals int_0.
            /// </summary>
            internal bool method_0(cDigitalSign x)
            {
                return x.PageIndex == int_0;
            }
        }

        private sealed class ka
        {
            public ucSingleThumbNailView ucSingleThumbNailView_0;

            public ka()
            {
            }

            /// <summary>
            /// Matches the tab model whose TabItemID equals the view's method_0 value.
            /// </summary>
            internal bool method_0(TabItemModel x)
            {
                return x.TabItemID == ucSingleThumbNailView_0.method_0();
            }
        }

        /// <summary>
        /// Returns true when the caller may proceed. With no pending save it returns true at once.
        /// Otherwise it shows an OK/Cancel alert and reads the main window's int_0 once that
        /// returns: 3 sets Topmost and returns false; 2 saves and then returns true; any other
        /// value returns true without saving.
        /// </summary>
        internal async Task<bool> SaveChangesBeforeProceedingAsync()
        {
            string message;

            ucSingleThumbNailView saveView = cGlobalSettings.smethod_126();
            TabItemModel tabItemModel_0 = cGlobalSettings.smethod_125();

            if (tabItemModel_0.IsSaveOptionEnabled)
            {
                message = cResourceManager.GetString("IDS_SAVEFIRST");
                if (((MainWindow)App.object_0).frmAlertBox_0 != null) ((MainWindow)App.object_0).frmAlertBox_0 = null;
                ((MainWindow)App.object_0).frmAlertBox_0 = new frmAlertBox(message, MessageBoxButton.OKCancel, null, false);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, (Window)App.object_0, true);
                if (((MainWindow)App.object_0).int_0 == 3) { ((Window)App.object_0).Topmost = true; return false; }
                if (((MainWindow)App.object_0).int_0 != 2) return true;
                // Saves to the view's own path on a worker thread so the UI thread is not blocked.
                await Task.Run(() => saveView.singleThumbDocViewer.LoadedDocument.Save(saveView.method_2()));
                ((Window)App.object_0).Topmost = true;
                cGlobalSettings.smethod_128();
                return true;

            }
            return true;
        }

        // Fills the File menu's "Open recent" list from the recent files; an entry opens its file.
        internal void method_4()
        {
            try
            {
                // The recent-files holder is created if missing, so a later click has a cHome_0 to
                // open files with.
                MainWindow mainWindow = (MainWindow)App.object_0;
                if (mainWindow.cHome_0 == null)
                    mainWindow.cHome_0 = new ControlMethods.cHome();
                // Clearing first stops repeated calls from duplicating entries.
                mainWindow.menuOpenRecent.Items.Clear();
                if (mainWindow.cHome_0.RecentFilesList == null)
                    return;
                foreach (cRecentFiles recentFile in mainWindow.cHome_0.RecentFilesList)
                {
                    // Each click handler captures its own entry's path.
                    string path = recentFile.FilePath;
                    MenuItem item = new MenuItem { Header = path };
                    // Existence is checked when clicked, so a missing file is silently ignored.
                    item.Click += (s, e) => { if (File.Exists(path)) mainWindow.cHome_0.OpenPDFFile(path); };
                    mainWindow.menuOpenRecent.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: method_4: ", ex, true);
            }
        }
    }
}
