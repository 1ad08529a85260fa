/*
 * Shows an opened PDF in a Syncfusion PdfDocumentView and runs the follow-up work of loading, with
 * the closure classes carrying the view, the document and the path between steps. method_11 loads
 * the document on the UI thread, builds the thumbnails with setPdfPages, and then sets the page
 * buttons. ov.method_4 decides from the recent-files list or a fresh check whether to show the
 * scanned or PDF/A message row, records the file and its folder, validates digital signatures and
 * then re-enables the tab strip. The smaller sealed classes hold captured values and hand each
 * call on to an instance method of the view.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.PdfViewer;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.ViewModel;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    public partial class ucSingleThumbNailView : System.Windows.Controls.UserControl, IComponentConnector, IStyleConnector
    {
        // Fields of the obfuscated version that the readable one does not have.
        public bool bool_1 = false;      // the document carries digital signatures
        /// <summary>
        /// Set to true by ov.method_4 when the stored recent-file record or the fresh check reports
        /// a scanned file.
        /// </summary>
        public bool bool_3 = false;      // a scanned PDF (no text layer): OCR is offered
        public bool bool_4 = false;      // the thumbnails need not be rebuilt after a save and reload
        /// <summary>
        /// ov.method_4 shows the status row when this is true even if the file is not scanned, and
        /// the two status methods then pick the PDF/A panel over the scanned one.
        /// </summary>
        public bool bool_5 = false;      // a PDF/A document: editing is prevented
        public bool bool_15 = false;     // text is selected in the viewer
        public int int_1 = 100;          // zoom percentage of the viewer
        public int int_2 = 0;            // pages inserted since the document was loaded
        public int int_3 = 200;          // thumbnail width
        public int int_4 = 200;          // thumbnail height
        public int int_6 = 0;            // index of the page last clicked
        public int int_7 = 0;            // pages added to the loaded document
        public int int_8 = 0;            // first thumbnail whose image is rendered
        public int int_9 = 12;           // number of thumbnails rendered at a time
        public int int_10 = 0;           // depth walked up the visual tree
        public System.Windows.Point point_0;  // position of the page last clicked
        public string string_0 = string.Empty;  // text of the comment being edited

        // Shows the opened document in the viewer, builds its page thumbnails and sets the
        // page buttons (the closure ov's pieces, run on the UI thread).
        private void method_11(PdfLoadedDocument doc)
        {
            // Both delegates below share this one ov instance, so the view and document they read
            // are the ones passed here.
            ov state = new ov { ucSingleThumbNailView_0 = this, pdfLoadedDocument_0 = doc };
            // Dispatcher.Invoke blocks until the UI thread has run the delegate, so the viewer
            // holds the document before the thumbnails are built.
            Dispatcher.Invoke(new Action(state.method_2));
            // Runs on the calling thread between the two UI-thread steps; null is passed as its
            // argument.
            setPdfPages(null);
            // Must follow the Load call, because the navigation step reads the viewer's PageCount
            // to decide whether Next stays enabled.
            Dispatcher.Invoke(new Action(state.method_3));
        }

        private sealed partial class ov
        {
            // The loader's shared state (the closure of LoadPdfDocument): the view, the opened
            // document, its path (string_1) and the PDF/A message (string_0).
            public ucSingleThumbNailView ucSingleThumbNailView_0;
            public PdfLoadedDocument pdfLoadedDocument_0;
            public string string_0;
            public string string_1;
            /// <summary>
            /// These three delegates are created on first use and cached, so repeated calls reuse
            /// the same instance.
            /// </summary>
            private Func<TabItemModel, bool> func_0;
            private Action action_0;
            private Action action_1;

            /// <summary>
            /// Removes this view's tab, found by TabItemID, from the tab list; when no tab is left
            /// it clears the global dictionary, brings the home screen forward, reruns its Loaded
            /// handler and hides the header panel.
            /// </summary>
            internal void method_0()
            {
                TabItemModel tabItem = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(func_0 ?? (func_0 = new Func<TabItemModel, bool>(IsCurrentTab)));
                App.AppViewModel.TabsViewModel.MultiTabItems.Remove(tabItem);
                if (App.AppViewModel.TabsViewModel.MultiTabItems.Count <= 0)
                {
                    if (cGlobalSettings.dictionary_0 != null)
                    {
                        cGlobalSettings.dictionary_0.Clear();
                    }
                    // Home gets z-index 101 against main's 100, so home is drawn on top.
                    Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oMain, 100);
                    Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oHome, 101);
                    ((ucHome)((MainWindow)App.object_0).oHome).zControl_Loaded(null, null);
                    ((UIElement)((MainWindow)App.object_0).oHeader.stkMainHeaderPanel).Visibility = Visibility.Collapsed;
                }
            }

            internal bool IsCurrentTab(TabItemModel x)
            {
                return x.TabItemID == ucSingleThumbNailView_0.TabItemID;
            }

            internal void method_2()
            {
                ((PdfDocumentView)ucSingleThumbNailView_0.singleThumbDocViewer).Load(pdfLoadedDocument_0);
            }

            /// <summary>
            /// Runs as async void with no awaits: builder.Start calls MoveNext once, synchronously,
            /// so all of the work ends inside the Dispatcher.Invoke of method_11.
            /// </summary>
            [AsyncStateMachine(typeof(NavigationStateMachine))]
            internal void method_3()
            {
                NavigationStateMachine stateMachine = new NavigationStateMachine();
                stateMachine.owner = this;
                stateMachine.builder = AsyncVoidMethodBuilder.Create();
                // -1 marks the machine as not yet started; MoveNext sets -2 when it finishes or
                // fails.
                stateMachine.state = -1;
                AsyncVoidMethodBuilder builder = stateMachine.builder;
                builder.Start(ref stateMachine);
            }

            /// <summary>
            /// Runs three independent guarded blocks in order: the scanned/PDF/A status check, the
            /// recent-file record, and the signature validation, then calls method_68 and
            /// re-enables the tab strip on the UI thread.
            /// </summary>
            internal void method_4()
            {
                // oz carries the file size in kilobytes so its predicate can match a recent-file
                // record by path and size.
                oz recentFileMatch = new oz();
                recentFileMatch.bvh = this;
                recentFileMatch.float_0 = 0f;
                FileInfo fileInfo = null;
                bool flag = false;
                try
                {
                    fileInfo = new FileInfo(ucSingleThumbNailView_0.method_2());
                    // Size in KB, e.g. 2,560,000 bytes / 1024 = 2500, which "N2" formats as
                    // "2,500.00" under the current culture.
                    recentFileMatch.float_0 = (float)fileInfo.Length / 1024f;
                    cRecentFiles cRecentFiles = null;
                    if (((MainWindow)App.object_0).cHome_0 != null && ((MainWindow)App.object_0).cHome_0.RecentFilesList != null)
                    {
                        // A record matches only when both path and formatted size agree, so a file
                        // whose size changed is checked again below.
                        cRecentFiles = ((MainWindow)App.object_0).cHome_0.RecentFilesList.FirstOrDefault(recentFileMatch.method_0);
                    }
                    if (cRecentFiles != null)
                    {
                        if (cRecentFiles.IsScannedPdf || ucSingleThumbNailView_0.bool_5)
                        {
                            if (cRecentFiles.IsScannedPdf)
                            {
                                ucSingleThumbNailView_0.bool_3 = true;
                            }
                            ((DispatcherObject)App.object_0).Dispatcher.Invoke(action_0 ?? (action_0 = new Action(ShowKnownFileStatus)));
                        }
                    }
                    else
                    {
                        // Runs the scanned-PDF check only when no matching record exists; the
                        // result is also stored in the new record below.
                        flag = PDFActionManager.smethod_1().IsScannedPdf(ucSingleThumbNailView_0.method_2(), ucSingleThumbNailView_0.method_0());
                        if (flag)
                        {
                            ucSingleThumbNailView_0.bool_3 = true;
                        }
                        if (flag || ucSingleThumbNailView_0.bool_5)
                        {
                            ((DispatcherObject)App.object_0).Dispatcher.Invoke(action_1 ?? (action_1 = new Action(ShowCheckedFileStatus)));
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed check is only logged; the recording and signature steps below still
                    // run.
                    cGlobalSettings.cLogger_0.method_16("Unable to check scanned pdf or not", e, true);
                }
                string text = string.Empty;
                Guid guid = Guid.NewGuid();
                string text2 = guid.ToString();
                try
                {
                    // A return inside the try skips the recording, the signature validation,
                    // method_68 and the re-enabling of the tab strip.
                    if (!File.Exists(string_1))
                    {
                        return;
                    }
                    if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                    {
                        ((ucMain)((MainWindow)App.object_0).oMain).method_41();
                    }
                    // Created on demand so the AddNewRecord and SaveImage calls below have an
                    // instance.
                    if (((MainWindow)App.object_0).cHome_0 == null)
                    {
                        ((MainWindow)App.object_0).cHome_0 = new cHome();
                    }
                    // GetTempFileName creates an empty file; it is deleted at once so only its
                    // unique name is kept.
                    text = Path.GetTempFileName();
                    File.Delete(text);
                    text = Path.GetFileNameWithoutExtension(text);
                    // Drops the first three characters of the temp name, e.g. "tmpA1B2" becomes
                    // "A1B2", giving "<guid>_A1B2" as the thumbnail image name.
                    string text3 = text.Remove(0, 3);
                    text3 = text2 + "_" + text3;
                    ((MainWindow)App.object_0).cHome_0.AddNewRecord(new cRecentFiles
                    {
                        IsStarredFile = false,
                        IsActiveFile = true,
                        FilePath = string_1,
                        LastOpened = DateTime.Now.Ticks,
                        FileName = Path.GetFileName(string_1),
                        ImageName = ((MainWindow)App.object_0).cHome_0.SaveImage(ucSingleThumbNailView_0.method_0(), text3),
                        FileSize = recentFileMatch.float_0.ToString("N2"),
                        IsScannedPdf = flag
                    });
                    ((MainWindow)App.object_0).cHome_0.AddNewFolderRecord(new cRecentFolders
                    {
                        bIsActive = true,
                        folderpath = Path.GetDirectoryName(string_1)
                    });
                    fileInfo = null;
                    text = null;
                    text2 = null;
                    text3 = null;
                }
                catch (Exception e2)
                {
                    cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::thXmlRecentFiles", e2, true);
                }
                // Kept in its own try so a signature failure is logged and does not stop method_68
                // or the tab-strip re-enable.
                try
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).ValidateDigitalSign(ucSingleThumbNailView_0);
                }
                catch (Exception e3)
                {
                    cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::Validate Digital Sign", e3, true);
                }
                // Not guarded: an exception here leaves method_4 before the tab strip is
                // re-enabled.
                PDFActionManager.smethod_1().method_68(ucSingleThumbNailView_0);
                ((DispatcherObject)App.object_0).Dispatcher.Invoke(new Action(ou.bud.buu));
            }

            /// <summary>
            /// Used when a stored record exists: hides the signature message, shows the scanned
            /// panel unless the document is PDF/A, in which case it shows the PDF/A text and
            /// disables the menus.
            /// </summary>
            internal void ShowKnownFileStatus()
            {
                ucSingleThumbNailView_0.stkDigitalSignMsg.Visibility = Visibility.Collapsed;
                if (!ucSingleThumbNailView_0.bool_5)
                {
                    ((UIElement)ucSingleThumbNailView_0.object_1).Visibility = Visibility.Collapsed;
                    ((UIElement)ucSingleThumbNailView_0.object_0).Visibility = Visibility.Visible;
                    ucSingleThumbNailView_0.txtScannedPdfMsg.Text = cResourceManager.GetString("IDS_SCANNED_PDF");
                }
                else
                {
                    ((UIElement)ucSingleThumbNailView_0.object_1).Visibility = Visibility.Visible;
                    ((UIElement)ucSingleThumbNailView_0.object_0).Visibility = Visibility.Collapsed;
                    ucSingleThumbNailView_0.textBlock_0.Text = string_0;
                    ((MainWindow)App.object_0).MenusEnabledDisabledBasedOnValue(false);
                }
                // Opening row 0 to 32 pixels reveals the message row that the navigation step
                // collapses to 0.
                ucSingleThumbNailView_0.grdDocView.RowDefinitions[0].Height = new GridLength(32.0);
            }

            /// <summary>
            /// Used after a fresh check; same choice as ShowKnownFileStatus, with PDF/A taking
            /// priority over the scanned message.
            /// </summary>
            internal void ShowCheckedFileStatus()
            {
                ucSingleThumbNailView_0.stkDigitalSignMsg.Visibility = Visibility.Collapsed;
                if (ucSingleThumbNailView_0.bool_5)
                {
                    ((UIElement)ucSingleThumbNailView_0.object_1).Visibility = Visibility.Visible;
                    ((UIElement)ucSingleThumbNailView_0.object_0).Visibility = Visibility.Collapsed;
                    ucSingleThumbNailView_0.textBlock_0.Text = string_0;
                    ((MainWindow)App.object_0).MenusEnabledDisabledBasedOnValue(false);
                }
                else
                {
                    ((UIElement)ucSingleThumbNailView_0.object_1).Visibility = Visibility.Collapsed;
                    ((UIElement)ucSingleThumbNailView_0.object_0).Visibility = Visibility.Visible;
                    ucSingleThumbNailView_0.txtScannedPdfMsg.Text = cResourceManager.GetString("IDS_SCANNED_PDF");
                }
                ucSingleThumbNailView_0.grdDocView.RowDefinitions[0].Height = new GridLength(32.0);
            }

            internal sealed class NavigationStateMachine : IAsyncStateMachine
            {
                public int state;
                public AsyncVoidMethodBuilder builder;
                public ov owner;

                /// <summary>
                /// Enables Next, hides the message row, then disables Next again when the viewer
                /// holds exactly one page; any other count leaves it enabled.
                /// </summary>
                void IAsyncStateMachine.MoveNext()
                {
                    try
                    {
                        ((UIElement)((ucMain)((MainWindow)App.object_0).oMain).btnNextPage).IsEnabled = true;
                        owner.ucSingleThumbNailView_0.grdDocView.RowDefinitions[0].Height = new GridLength(0.0);
                        if (((PdfDocumentView)owner.ucSingleThumbNailView_0.singleThumbDocViewer).PageCount == 1)
                        {
                            ((UIElement)((ucMain)((MainWindow)App.object_0).oMain).btnNextPage).IsEnabled = false;
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failure is handed to the builder after marking the machine finished,
                        // so the row and button changes before the fault remain.
                        state = -2;
                        builder.SetException(exception);
                        return;
                    }
                    state = -2;
                    builder.SetResult();
                }

                void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
                {
                }
            }
        }
        sealed class ou
        {
            /// <summary>
            /// A single shared instance whose buu method is the target of the delegate method_4
            /// invokes at its end.
            /// </summary>
            public static readonly ou bud = new ou();

            internal void buu()
            {
                // Its body is lost; the document is open by now, so the tab strip is usable again.
                ((MainWindow)App.object_0).ucMultiTabView_0.IsEnabled = true;
            }
        }
        /// <summary>
        /// Reloads the viewer from an in-memory stream, unloading the previous document first when
        /// the viewer is loaded, then scrolls the thumbnail list and rebuilds the thumbnails.
        /// </summary>
        sealed class ox
        {
            public MemoryStream memoryStream_0;
            public ov bvf;
            internal void method_0()
            {
                try
                {
                    if (((FrameworkElement)bvf.ucSingleThumbNailView_0.singleThumbDocViewer).IsLoaded)
                    {
                        ((PdfDocumentView)bvf.ucSingleThumbNailView_0.singleThumbDocViewer).Unload();
                    }
                    // Yields the rest of the thread's time slice between unloading and loading.
                    Thread.Sleep(0);
                    ((PdfDocumentView)bvf.ucSingleThumbNailView_0.singleThumbDocViewer).Load(memoryStream_0);
                    // Scrolls to the bottom for the Before, Duplicate and None insert modes and to
                    // the top for every other mode.
                    if (cGlobalSettings.eInsertPage_0 == cClientEnum.eInsertPage.Before || cGlobalSettings.eInsertPage_0 == cClientEnum.eInsertPage.Duplicate || cGlobalSettings.eInsertPage_0 == cClientEnum.eInsertPage.None)
                    {
                        ((ScrollViewer)bvf.ucSingleThumbNailView_0.Thumbpages_ScrollViewer).ScrollToBottom();
                    }
                    else
                    {
                        ((ScrollViewer)bvf.ucSingleThumbNailView_0.Thumbpages_ScrollViewer).ScrollToTop();
                    }
                    bvf.ucSingleThumbNailView_0.setPdfPages(null);
                }
                catch (Exception e)
                {
                    // Any failure in unloading, loading, scrolling or rebuilding is logged and not
                    // rethrown.
                    cGlobalSettings.cLogger_0.method_16("Unable to load pdf in pdfdocumentview:", e, true);
                }
            }
        }
        sealed class oy
        {
            /// <summary>
            /// Both methods below load this same document into the viewer.
            /// </summary>
            public PdfLoadedDocument pdfLoadedDocument_0;
            public ov bvg;
            internal void method_0()
            {
                ((PdfDocumentView)bvg.ucSingleThumbNailView_0.singleThumbDocViewer).Load(pdfLoadedDocument_0);
            }

            internal void method_1()
            {
                ((PdfDocumentView)bvg.ucSingleThumbNailView_0.singleThumbDocViewer).Load(pdfLoadedDocument_0);
            }
        }
        sealed class oz
        {
            public float float_0;
            public ov bvh;
            /// <summary>
            /// Predicate used by method_4's FirstOrDefault over the recent-files list.
            /// </summary>
            internal bool method_0(cRecentFiles x)
            {
                return x.FilePath == bvh.ucSingleThumbNailView_0.method_2() && x.FileSize == float_0.ToString("N2");
            }
        }

        // The closures of setPdfPages, InsertPages, LoadImages, AfterDropOperation_Th and
        // OnItemDropInListView (ucSingleThumbNailView.ViewerEvents): their lambdas' work stands as the
        // methods of ucSingleThumbNailView.DocumentAndPages, which these hand on to.
        sealed class pc
        {
            public ucSingleThumbNailView ucSingleThumbNailView_0;
            public PdfLoadedDocument pdfLoadedDocument_0;
            /// <summary>
            /// These three values and the document are shared by every pd built from this pc.
            /// </summary>
            public int int_0;
            public int int_1;
            public int int_2;
            internal bool method_0(cPDFLoadDoc p) { return ucSingleThumbNailView_0.FitThumbnailWidth(p); }
            internal void method_1() { ucSingleThumbNailView_0.RefreshThumbnailList(); }
        }
        sealed class pd
        {
            public pc bwe;
            public int int_0;
            /// <summary>
            /// Passes the shared pc values with this instance's own int_0 as the third argument, so
            /// each pd adds a different page.
            /// </summary>
            internal void method_0() { bwe.ucSingleThumbNailView_0.AddPdfPage(bwe.int_0, bwe.pdfLoadedDocument_0, int_0, bwe.int_1, bwe.int_2); }
        }
        sealed class pe
        {
            public int int_0;
            public ucSingleThumbNailView ucSingleThumbNailView_0;
            /// <summary>
            /// Passed by ref, so MoveInsertedPages can change int_0, and a pf linked to this pe
            /// then reads the updated value.
            /// </summary>
            internal void method_0() { ucSingleThumbNailView_0.MoveInsertedPages(ref int_0); }
        }
        sealed class pf
        {
            public pe bwf;
            public cPDFLoadDoc cPDFLoadDoc_0;
            internal void method_0() { bwf.ucSingleThumbNailView_0.MovePageTo(cPDFLoadDoc_0, bwf.int_0); }
        }
        sealed class ph
        {
            public ucSingleThumbNailView ucSingleThumbNailView_0;
            public bool bool_0;
            internal void method_0() { ucSingleThumbNailView_0.ExportAsImage(bool_0); }
        }
        sealed class pi
        {
            public ucSingleThumbNailView ucSingleThumbNailView_0;
            public bool bool_0;
            /// <summary>
            /// Hands the panel update to the UI thread and waits for it to finish.
            /// </summary>
            internal void method_0() { ucSingleThumbNailView_0.Dispatcher.Invoke(new Action(() => ucSingleThumbNailView_0.UpdateSidePanelsAndMain(bool_0))); }
        }
        sealed class pj
        {
            public ucSingleThumbNailView ucSingleThumbNailView_0;
            internal void method_0() { ucSingleThumbNailView_0.RefreshTabItem(); }
        }
        sealed class pk
        {
            public int int_0;
            private Func<cPDFLoadDoc, bool> func_0;
            /// <summary>
            /// The predicate is built from int_0 on the first call and cached; later changes to
            /// int_0 are not seen by it.
            /// </summary>
            internal bool method_0(cPDFLoadDoc p) { return (func_0 ?? (func_0 = CreatePageIndexAssigner(int_0)))(p); }
        }
    }
}
