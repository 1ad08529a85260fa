/*
 * Splits the document in the active thumbnail view into fixed-size page groups, extracts one page
 * into a temporary file, strips action annotations, and gathers annotations into the comments
 * list. It also holds helpers that draw link icons and look up the icon for each annotation type.
 * Each public operation gets the active ucSingleThumbNailView from cGlobalSettings.smethod_126,
 * shows the shared MainWindow.frmWait_0 progress window, does the PDF work inside Task.Run, and
 * returns to the UI through the dispatcher or the await continuation. Failures in these operations
 * are logged through cLogger_0.method_16, and most of them also reset the main window to a *Failed
 * action through DefaultSettings. ExtractPdf and Extract_Timer_Elapsed work together through
 * timer_0: the first opens the extracted page and starts a one-second timer, and the second
 * restores the tab that was left in Extract mode.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.Nags;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;

using System;

using System.Collections.Generic;

using System.Collections.ObjectModel;


using System.Drawing;

using System.IO;

using System.Linq;

using System.Runtime.CompilerServices;

using System.Text.RegularExpressions;

using System.Threading;

using System.Threading.Tasks;

using System.Windows;

using System.Windows.Automation.Peers;

using System.Windows.Documents;


using System.Windows.Threading;

using Xceed.Wpf.Toolkit;

using AdvancedPDFEditor.Properties;

using Syncfusion.Windows.PdfViewer;

using ComPDFKit.Annotation;

using System.Windows.Forms;

using System.Security.Cryptography;

using System.IO.Compression;

using System.Windows.Media;

using System.Data;

using System.Windows.Interop;

using System.Windows.Media.Media3D;


using System.Windows.Controls;
using TelveVio;


namespace AdvancedPDFEditor

{
    public partial class PDFActionManager

    {


        /// <summary>
        /// method to split pdfview by group
        /// </summary>
        /// <param name="pageGroup">Page Group Count</param>
        public async void SpiltPdfviaGroup(int pageGroup)

        {
            #region VariableDeclaration...

            // Declared outside the try so the finally block can close the loaded document and
            // clear the references whether the split succeeds or throws.
            PdfDocumentView pdfview = null;
            string fileName;
            string root;

            Syncfusion.Pdf.Parsing.PdfLoadedDocument pdfLoadedDocument1 = null;
            Syncfusion.Pdf.PdfDocument pdfDocument1 = null;
            // Read from the source so each part file is written with the same PDF version as the
            // original.
            PdfVersion pdfVersion;
            // Zero-based, inclusive page range of the current part. Both are captured by the
            // Task.Run lambda and advanced inside it, so the loop state lives in this method's
            // closure.
            int startIndex, EndIndex;
            ucSingleThumbNailView ucSingleThumbNailView = null;

            #endregion


            try

            {
                // Every path and the page source used below come from this active view.
                ucSingleThumbNailView = cGlobalSettings.smethod_126();
                pdfview = (PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer;

                // A separate PdfLoadedDocument is opened from the file path that method_2 returns.
                // When bool_0 is true, string_1 is passed as the second constructor argument,
                // which in Syncfusion's PdfLoadedDocument is the open password.
                if (ucSingleThumbNailView.bool_0)
                    pdfLoadedDocument1 = new PdfLoadedDocument(ucSingleThumbNailView.method_2(), ucSingleThumbNailView.string_1);
                else
                    pdfLoadedDocument1 = new PdfLoadedDocument(ucSingleThumbNailView.method_2());

                pdfVersion = pdfLoadedDocument1.FileStructure.Version;


                // Groups are zero-based and inclusive, so with pageGroup 3 the first part covers
                // pages 0..2. A pageGroup of 0 or less makes EndIndex smaller than startIndex. A
                // pageGroup larger than the page count puts EndIndex past the last page. In both
                // cases the loop below never runs and no part is written.
                startIndex = 0;
                EndIndex = pageGroup - 1;


                ((MainWindow)App.object_0).frmWait_0 = null;
                ((MainWindow)App.object_0).frmWait_0 = new AdvancedPDFEditor.Views.frmWait(cResourceManager.GetString("IDS_WAIT"), (System.Windows.Window)null);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (System.Windows.Window)App.object_0, false);

                ((UIElement)App.object_0).IsEnabled = true;

                // Output goes to a "Split" folder beside the source, with a subfolder named after
                // the source file name without its extension. For example, Docs\Report.pdf gives
                // Docs\Split\Report\Report_Part1.pdf, Report_Part2.pdf and so on.
                root = Path.Combine(Path.GetDirectoryName(ucSingleThumbNailView.method_2()), "Split");
                if (!Directory.Exists(root))
                    Directory.CreateDirectory(root);

                fileName = Path.GetFileNameWithoutExtension(ucSingleThumbNailView.method_2());
                // CreateDirectory does nothing when the folder already exists, so running the
                // split again on the same file reuses this subfolder.
                Directory.CreateDirectory(Path.Combine(root, fileName));
                // The page loop runs on a thread-pool thread. When the method is started from the
                // UI thread, the await resumes there, so the dialog calls after it run on the UI
                // thread.
                await Task.Run(() =>
                {
                    try
                    {
                        int pageCount = 1;
                        string destinationFilePath = string.Empty; string fiName = string.Empty;
                        // The loop runs while the range is non-empty and its end is inside the
                        // document. Trace with 10 pages and pageGroup 3: the parts are 0-2, 3-5
                        // and 6-8. Then EndIndex 11 is clamped to 9, giving a part of 9-9. On the
                        // next pass startIndex 10 is greater than the clamped EndIndex 9, so the
                        // loop stops after four parts.
                        while (startIndex <= EndIndex && EndIndex <= pdfLoadedDocument1.Pages.Count - 1)
                        {
                            pdfDocument1 = new Syncfusion.Pdf.PdfDocument();
                            // Copies the inclusive range startIndex..EndIndex into a new, empty
                            // document.
                            pdfDocument1.ImportPageRange(pdfLoadedDocument1, startIndex, EndIndex, true);
                            // The indices advance before the file name is built. The part is
                            // numbered by pageCount, not by the indices, so the name still matches
                            // the part just imported.
                            startIndex = EndIndex + 1;
                            EndIndex += pageGroup;
                            // Clamping makes the last part shorter. Without it, the loop condition
                            // would end the loop and drop the leftover pages whenever the page
                            // count is not a multiple of pageGroup.
                            if (EndIndex > pdfLoadedDocument1.Pages.Count - 1)
                                EndIndex = pdfLoadedDocument1.Pages.Count - 1;
                            // The name is the source base name, then _Part, then the one-based
                            // part counter.
                            fiName = Path.GetFileNameWithoutExtension(ucSingleThumbNailView.method_2()) + "_Part" + pageCount + ".pdf";
                            destinationFilePath = Path.Combine(Path.Combine(root, fileName), fiName);


                            // With IncrementalUpdate off, Save writes the complete document
                            // instead of appending an update section.
                            pdfDocument1.FileStructure.IncrementalUpdate = false;
                            pdfDocument1.FileStructure.Version = pdfVersion;
                            {
                                pdfDocument1.Save(destinationFilePath);
                                pdfDocument1 = null;

                                // When Encrypted_OriginalFile is set, each part just written is
                                // loaded back from disk and saved over itself with Conformance set
                                // to None.
                                if (cGlobalSettings.Encrypted_OriginalFile)
                                {
                                    Syncfusion.Pdf.Parsing.PdfLoadedDocument newDoc = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(destinationFilePath);
                                    newDoc.Conformance = PdfConformanceLevel.None;
                                    newDoc.Save(destinationFilePath);
                                    newDoc = null;
                                }
                            }
                            pageCount++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors inside the worker are caught here, so they do not escape
                        // Task.Run. The failure state is posted with Dispatcher.Invoke because
                        // this code runs off the UI thread. Parts saved before the error stay on
                        // disk. Because the exception is handled here, the await completes
                        // normally and the code after it still runs.
                        cGlobalSettings.cLogger_0.method_16("PdfActionManager::SpiltPdfviaGroupInner:", ex, true);
                        ((MainWindow)App.object_0).Dispatcher.Invoke(new Action(() => ((MainWindow)App.object_0).DefaultSettings(eMainAction.SplitPdfFailed, eLeftNavigation.SplitPdf)));
                    }
                });

                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)null);
                ((UIElement)App.object_0).IsEnabled = true;

                ((MainWindow)App.object_0).nagConfirmation_0 = null;
                ((MainWindow)App.object_0).nagConfirmation_0 = new AdvancedPDFEditor.Nags.NagConfirmation(Path.Combine(root, fileName), eActionConvert.SplitSuccess);
                ((MainWindow)App.object_0).nagConfirmation_0.IsLoadSaveLoad = false;
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).nagConfirmation_0, (System.Windows.Window)App.object_0, true);
            }
            catch (Exception ex)
            {
                // Handles failures outside the worker, such as opening the source or creating the
                // folders. An async void method has no caller that could observe an exception, so
                // this catch is where they end.
                cGlobalSettings.cLogger_0.method_16("PdfActionManager::SpiltPdfviaGroup:", ex, true);
                ((MainWindow)App.object_0).Dispatcher.Invoke(new Action(() => ((MainWindow)App.object_0).DefaultSettings(eMainAction.SplitPdfFailed, eLeftNavigation.SplitPdf)));

            }
            finally

            {
                // Runs on success and on failure. Close(true) disposes the separately opened
                // source document so its file is released.
                pdfview = null;

                if (pdfLoadedDocument1 != null)
                    pdfLoadedDocument1.Close(true);
                pdfLoadedDocument1 = null;

                ucSingleThumbNailView = null;

            }

        }

        /// <summary>
        /// Shared by ExtractPdf, which creates and starts it, and Extract_Timer_Elapsed, which
        /// stops and clears it. ExtractPdf creates it inside Dispatcher.Invoke, so Tick is raised
        /// on the UI thread. Each ExtractPdf call replaces the reference.
        /// </summary>
        private System.Windows.Forms.Timer timer_0;

        /// <summary>
        /// pageNumber is one-based. It is matched against page models whose Id is zero-based and
        /// passed to ImportPage as a zero-based index, so pageNumber 1 extracts the first page. The
        /// page is saved to a temp file, opened through TabsViewModel.method_19, and a one-second
        /// timer then schedules Extract_Timer_Elapsed.
        /// </summary>
        public void ExtractPdf(int pageNumber)
        {
            cPDFLoadDoc cpdfLoadDoc_0 = null;
            ucSingleThumbNailView ucSingleThumbNailView_0;
            ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();


            try
            {
                string temp = string.Empty;
                try
                {
                    // SingleOrDefault returns null when no page has this Id and throws when more
                    // than one does. The throw is logged here and leaves cpdfLoadDoc_0 null, so
                    // nothing is extracted.
                    cpdfLoadDoc_0 = ucSingleThumbNailView_0.singleThumbNailViewModel_0.pdfPages.Where(x => x.Id == pageNumber - 1).SingleOrDefault();
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Extract PDf:", ex, true);
                }
                // Without a matching page model nothing is written, but the dispatcher block below
                // still runs with temp still at its initial value.
                if (cpdfLoadDoc_0 != null)
                {
                    // The file is saved in the system temp folder, and its name is whatever
                    // smethod_82 derives from the page's CompleteStatusMessage.
                    temp = Path.Combine(Path.GetTempPath(), cGlobalSettings.smethod_82(cpdfLoadDoc_0.CompleteStatusMessage));
                    PdfDocument newPdf = new PdfDocument();
                    // Imports from the document the viewer already holds instead of reopening the
                    // file from disk.
                    newPdf.ImportPage(((PdfDocumentView)ucSingleThumbNailView_0.singleThumbDocViewer).LoadedDocument as PdfLoadedDocument, pageNumber - 1);
                    {
                        newPdf.Save(temp);
                        newPdf = null;
                    }
                    // Only when the source file's folder exists: s names a file with the same
                    // derived name in that folder. When Encrypted_OriginalFile is set, that file
                    // is loaded and saved over itself with Conformance set to None.
                    if (Directory.Exists(Path.GetDirectoryName(ucSingleThumbNailView_0.method_2())))
                    {
                        string s = Path.Combine(Path.GetDirectoryName(ucSingleThumbNailView_0.method_2()), cGlobalSettings.smethod_82(cpdfLoadDoc_0.CompleteStatusMessage));

                        if (cGlobalSettings.Encrypted_OriginalFile)
                        {
                            Syncfusion.Pdf.Parsing.PdfLoadedDocument newDoc = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(s);
                            newDoc.Conformance = PdfConformanceLevel.None;
                            newDoc.Save(s);
                            newDoc = null;
                        }
                    }

                }

                // ExtractPdf has no await, so this Invoke runs synchronously and the method
                // returns only after the timer is started.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (System.Windows.Window)null);
                        ((UIElement)App.object_0).IsEnabled = true;
                        App.AppViewModel.TabsViewModel.method_19(temp);
                        ((MainWindow)App.object_0).DefaultSettings(eMainAction.Views, eLeftNavigation.Home);
                        // The timer acts once: Tick calls Extract_Timer_Elapsed about 1000 ms
                        // later, and that handler stops the timer on its first tick.
                        timer_0 = new System.Windows.Forms.Timer();
                        timer_0.Interval = 1000;
                        timer_0.Tick += new System.EventHandler(this.Extract_Timer_Elapsed);
                        timer_0.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("ucMain::ExtractPdfInner:", ex, true);
                    }
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain::ExtractPdfInner:", ex, true);
            }
        }

        /// <summary>
        /// Uses the same range loop and clamping as SpiltPdfviaGroup. For example, 7 pages in
        /// groups of 2 give 0-1, 2-3, 4-5 and 6-6. Unlike that method, it reads from the document
        /// the viewer already holds and does not close it. It writes &lt;name&gt;_PartN.pdf
        /// directly into the Split folder, with no subfolder per file.
        /// </summary>
        public async void ExtractPdfviaGroup(int pageGroup)

        {
            int startIndex, EndIndex;
            PdfVersion pdfVersion;
            ucSingleThumbNailView ucSingleThumbNailView_0 = null;

            try

            {
                ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();
                PdfDocumentView pdfview = (PdfDocumentView)ucSingleThumbNailView_0.singleThumbDocViewer;
                // This is an as cast. If LoadedDocument is not a PdfLoadedDocument, the result is
                // null, the next line throws, and control reaches the catch below.
                PdfLoadedDocument pdfLoadedDocument = pdfview.LoadedDocument as PdfLoadedDocument;

                pdfVersion = pdfLoadedDocument.FileStructure.Version;
                startIndex = 0;
                EndIndex = pageGroup - 1;
                // Any earlier wait-window reference is dropped, a new one is created and shown,
                // and the main window is then set to enabled.
                if (((MainWindow)App.object_0).frmWait_0 != null)
                    ((MainWindow)App.object_0).frmWait_0 = null;

                ((MainWindow)App.object_0).frmWait_0 = new AdvancedPDFEditor.Views.frmWait(cResourceManager.GetString("IDS_WAIT"), (System.Windows.Window)null);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (System.Windows.Window)App.object_0, false);
                ((UIElement)App.object_0).IsEnabled = true;

                string root = Path.Combine(Path.GetDirectoryName(ucSingleThumbNailView_0.method_2()), "Split");
                if (!Directory.Exists(root))
                    Directory.CreateDirectory(root);
                string fileName = Path.GetFileNameWithoutExtension(ucSingleThumbNailView_0.method_2());

                // The worker has no try of its own. An exception inside it is rethrown at the
                // await and handled by the outer catch.
                await Task.Run(() =>
                {
                    int pageCount = 1; string destinationFilePath = string.Empty; string fiName = string.Empty;
                    while (startIndex <= EndIndex && EndIndex <= pdfLoadedDocument.Pages.Count - 1)
                    {
                        PdfDocument pdfdocument = new PdfDocument();
                        pdfdocument.ImportPageRange(pdfLoadedDocument, startIndex, EndIndex, true);
                        startIndex = EndIndex + 1;
                        EndIndex += pageGroup;
                        if (EndIndex > pdfLoadedDocument.Pages.Count - 1)
                            EndIndex = pdfLoadedDocument.Pages.Count - 1;
                        fiName = Path.GetFileNameWithoutExtension(ucSingleThumbNailView_0.method_2()) + "_Part" + pageCount + ".pdf";
                        // SpiltPdfviaGroup writes its parts one level deeper, in root\fileName, so
                        // the outputs of the two methods do not share a folder.
                        destinationFilePath = Path.Combine(root, fiName);

                        pdfdocument.FileStructure.IncrementalUpdate = false;
                        pdfdocument.FileStructure.Version = pdfVersion;
                        {
                            pdfdocument.Save(destinationFilePath);
                            pdfdocument = null;

                            // Same re-save as in SpiltPdfviaGroup: each part is reloaded and saved
                            // over itself with Conformance None when Encrypted_OriginalFile is
                            // set.
                            if (cGlobalSettings.Encrypted_OriginalFile)
                            {
                                Syncfusion.Pdf.Parsing.PdfLoadedDocument newDoc = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(destinationFilePath);
                                newDoc.Conformance = PdfConformanceLevel.None;
                                newDoc.Save(destinationFilePath);
                                newDoc = null;
                            }
                        }
                        pageCount++;
                    }
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfActionManager::SpiltPdfviaGroup:", ex, true);
                ((MainWindow)App.object_0).Dispatcher.Invoke(new Action(() => ((MainWindow)App.object_0).DefaultSettings(eMainAction.SplitPdfFailed, eLeftNavigation.SplitPdf)));
            }
        }

        /// <summary>
        /// Stopping the timer first makes the handler run once for each time the timer is started.
        /// The timer is dropped at the end by clearing timer_0.
        /// </summary>
        private void Extract_Timer_Elapsed(object sender, EventArgs e)
        {
            timer_0.Stop();
            TabItemModel mainWindow_0 = null; // the tab left in Extract mode (this version keeps tabs, no host windows)
            bool flag_0 = false;
            // Only the first tab whose content is a ucSingleThumbNailView in Extract mode is
            // handled, and flag_0 just repeats the null check. If no tab is in Extract mode, the
            // handler only stops and clears the timer.
            mainWindow_0 = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(x => x.TabContentControl is ucSingleThumbNailView && ((ucSingleThumbNailView)x.TabContentControl).eMainAction_0 == eMainAction.Extract); flag_0 = mainWindow_0 != null;

            // The found tab is switched back to Views. method_19 then receives the PdfFullPath of
            // the last tab in MultiTabItems, and DefaultSettingsforSwitchTabs is applied to
            // whatever view smethod_126 reports as active at that moment.
            if (flag_0 && mainWindow_0 != null)
            {
                ((ucSingleThumbNailView)mainWindow_0.TabContentControl).eMainAction_0 = eMainAction.Views;

                // the source tab keeps its document: the extracted pages were opened in a tab of their own (ExtractPdf)
                App.AppViewModel.TabsViewModel.method_19(App.AppViewModel.TabsViewModel.MultiTabItems.Last().PdfFullPath);
                ((MainWindow)App.object_0).DefaultSettingsforSwitchTabs(cGlobalSettings.smethod_126());

            }
            // The next ExtractPdf call creates a new timer.
            timer_0 = null;
        }

        /// <summary>
        /// Rebuilds MainWindow.observableCollection_4 from the annotations in the viewer's
        /// document. It then binds the filtered, page-ordered result to lvComments, or shows the
        /// no-comments panel when nothing qualifies. The details of each entry are filled by
        /// method_57; this method only decides which annotations are passed to it, and reads the
        /// collection back afterwards.
        /// </summary>
        public async void LoadComments()
        {
            ucSingleThumbNailView ucSingleThumbNailView_0 = null;
            // Declared outside the lambda so the finally block inside it can clear them.
            PdfDocumentView pdfDocumentView_0 = null; Syncfusion.Pdf.Parsing.PdfLoadedPageCollection pdfLoadedPageCollection_0 = null;

            ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() =>
            {
                ((MainWindow)App.object_0).frmWait_0 = null;
                ((MainWindow)App.object_0).frmWait_0 = new AdvancedPDFEditor.Views.frmWait(cResourceManager.GetString("IDS_WAIT"), (System.Windows.Window)null);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (System.Windows.Window)App.object_0, false);
                ((UIElement)App.object_0).IsEnabled = true;
            }));

            // observableCollection_4 is replaced on the worker thread before the scan. Anything
            // bound to the old instance keeps the old entries until ItemsSource is reassigned
            // below.
            await Task.Run(() =>
            {
                ((MainWindow)App.object_0).observableCollection_4 = new ObservableCollection<cCommentDetails>();

                cCommentDetails cCommentDetails_0 = null;
                try
                {
                    ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();
                    pdfDocumentView_0 = (PdfDocumentView)ucSingleThumbNailView_0.singleThumbDocViewer;
                    pdfLoadedPageCollection_0 = pdfDocumentView_0.LoadedDocument.Pages;

                    // flag_0 is reset to true at the start of each page and passed by ref to every
                    // method_57 call for that page, so a change made by one call is seen by the
                    // page's later calls.
                    for (int int_0 = 0; int_0 < pdfLoadedPageCollection_0.Count; int_0++)
                    {
                        PdfAnnotationCollection annotations = (PdfAnnotationCollection)pdfLoadedPageCollection_0[int_0].Annotations;
                        bool flag_0 = true;
                        foreach (PdfAnnotation annotation_0 in (PdfCollection)annotations)
                        {
                            // Only annotations with a non-empty Author count as comments, and
                            // those whose Subject is "SearchRedact" are skipped. Each accepted
                            // annotation gets a new cCommentDetails, even when none of the type
                            // branches below passes it on.
                            if ((annotation_0.Author != null && !string.IsNullOrEmpty(annotation_0.Author)) && annotation_0.Subject != "SearchRedact")
                            {
                                cCommentDetails_0 = new cCommentDetails();
                                cCommentDetails_0.ImgSource = null;
                                // Popup annotations, created or loaded, skip the type checks and
                                // go straight to method_57. Other annotations are matched against
                                // the types in order, and any type not listed here is left out.
                                if (!(annotation_0 is PdfPopupAnnotation || annotation_0 is PdfLoadedPopupAnnotation))
                                {
                                    if (annotation_0 is PdfRubberStampAnnotation || annotation_0 is PdfLoadedRubberStampAnnotation)
                                        this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                    else if (annotation_0 is PdfInkAnnotation || annotation_0 is PdfLoadedInkAnnotation)
                                        this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                    else if (annotation_0 is PdfFreeTextAnnotation)
                                    {
                                        // Free-text annotations are added only when their markup
                                        // text is non-empty. The created and loaded classes expose
                                        // that text as MarkupText and MarkUpText, so there are two
                                        // separate branches.
                                        PdfFreeTextAnnotation pdfFreeTextAnnotation = (PdfFreeTextAnnotation)null;
                                        try
                                        {
                                            pdfFreeTextAnnotation = annotation_0 as PdfFreeTextAnnotation;
                                            if (!string.IsNullOrEmpty(pdfFreeTextAnnotation.MarkupText))
                                                this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                        }
                                        finally
                                        {
                                            pdfFreeTextAnnotation = (PdfFreeTextAnnotation)null;
                                        }
                                    }
                                    else if (annotation_0 is PdfLoadedFreeTextAnnotation)
                                    {
                                        // Same non-empty rule as the branch above, for free-text
                                        // annotations read from the file.
                                        PdfLoadedFreeTextAnnotation textAnnotation = (PdfLoadedFreeTextAnnotation)null;
                                        try
                                        {
                                            textAnnotation = annotation_0 as PdfLoadedFreeTextAnnotation;
                                            if (!string.IsNullOrEmpty(textAnnotation.MarkUpText))
                                                this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                        }
                                        finally
                                        {
                                            textAnnotation = (PdfLoadedFreeTextAnnotation)null;
                                        }
                                    }
                                    else if (annotation_0 is PdfTextMarkupAnnotation)
                                        this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                    else if (annotation_0 is PdfLoadedTextMarkupAnnotation)
                                        this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                    else if (annotation_0 is PdfCircleAnnotation || annotation_0 is PdfLoadedCircleAnnotation)
                                        this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                    else if (annotation_0 is PdfRectangleAnnotation || annotation_0 is PdfLoadedRectangleAnnotation)
                                        this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                    else if (annotation_0 is PdfPolygonAnnotation || annotation_0 is PdfLoadedPolygonAnnotation)
                                        this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                    else if (annotation_0 is PdfPolyLineAnnotation || annotation_0 is PdfLoadedPolyLineAnnotation)
                                        this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                    else if (annotation_0 is PdfLineAnnotation || annotation_0 is PdfLoadedLineAnnotation)
                                        this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                                }
                                else
                                    this.method_57(cCommentDetails_0, (object)annotation_0, int_0, ref flag_0);
                            }
                        }
                    }
                    ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() =>
                    {
                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)null);
                        ((UIElement)App.object_0).IsEnabled = true;
                        // Entries with a null Auther are filtered out twice: once here to choose
                        // which panel to show, and again, ordered by PageIndex, for the list. The
                        // ItemsSource is a deferred query, so it is evaluated against
                        // observableCollection_4 when the list enumerates it.
                        List<cCommentDetails> cCommentDetailses = ((MainWindow)App.object_0).observableCollection_4.Where<cCommentDetails>((Func<cCommentDetails, bool>)(x => x.Auther != null)).ToList<cCommentDetails>();
                        if (cCommentDetailses != null && cCommentDetailses.Count > 0)
                        {
                            ((UIElement)ucSingleThumbNailView_0.Thumbcomments_ScrollViewer).Visibility = Visibility.Visible;
                            ((UIElement)ucSingleThumbNailView_0.m_noComments).Visibility = Visibility.Collapsed;
                            ((ItemsControl)ucSingleThumbNailView_0.lvComments).ItemsSource = (System.Collections.IEnumerable)((MainWindow)App.object_0).observableCollection_4.Where<cCommentDetails>((Func<cCommentDetails, bool>)(x => x.Auther != null)).OrderBy<cCommentDetails, int>((Func<cCommentDetails, int>)(x => x.PageIndex));
                            ((UIElement)ucSingleThumbNailView_0.lvComments).UpdateLayout();
                        }
                        else
                        {
                            ((UIElement)ucSingleThumbNailView_0.Thumbcomments_ScrollViewer).Visibility = Visibility.Collapsed;
                            ((UIElement)ucSingleThumbNailView_0.m_noComments).Visibility = Visibility.Visible;
                        }
                    }));
                }
                catch (Exception ex)
                {

                    // A failure in the scan or in the UI update is logged and reported to the main
                    // window as CommentsFailed, on the UI thread.
                    cGlobalSettings.cLogger_0.method_16("PDFActionManager:: LoadComments: ", ex, true);
                    ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() => ((MainWindow)App.object_0).DefaultSettings(eMainAction.CommentsFailed, eLeftNavigation.Comments)));
                }
                finally
                {
                    // Clears the captured locals after the scan, whether it succeeded or not.
                    ucSingleThumbNailView_0 = (ucSingleThumbNailView)null;
                    cCommentDetails_0 = (cCommentDetails)null;
                    pdfDocumentView_0 = (PdfDocumentView)null;
                    pdfLoadedPageCollection_0 = (Syncfusion.Pdf.Parsing.PdfLoadedPageCollection)null;
                }
            });
        }

        /// <summary>
        /// Removes action annotations from every page of the viewer's document and detaches link
        /// annotations from their destination annotation. It shows the existing frmWait_0 instance
        /// instead of creating a new one.
        /// </summary>
        public async void ResponseAnnotation(string string_0)

        {

            PdfDocumentView pdfDocumentView;

            Syncfusion.Pdf.Parsing.PdfLoadedPageCollection pdfLoadedPageCollection;

            ucSingleThumbNailView ucSingleThumbNailView_0 = null;

            try

            {

                ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();

                pdfDocumentView = (PdfDocumentView)ucSingleThumbNailView_0.singleThumbDocViewer;

                // The pages come from the viewer's live document, so the worker's changes alter
                // the document the viewer holds.
                pdfLoadedPageCollection = pdfDocumentView.LoadedDocument.Pages;

                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0, false);

                ((UIElement)App.object_0).IsEnabled = true;

                await Task.Run(() =>

                {

                    for (int int_0 = 0; int_0 < pdfLoadedPageCollection.Count; ++int_0)
                    {
                        PdfAnnotationCollection annotations = (PdfAnnotationCollection)pdfLoadedPageCollection[int_0].Annotations;


                        // Walks from last to first because RemoveAt shifts later entries down. For
                        // example, with 3 annotations where index 2 is removed, index 1 is visited
                        // next and no entry is skipped.
                        for (int index = annotations.Count - 1; index >= 0; --index)
                        {
                            PdfLoadedLinkAnnotation pdfLinkAnnotation = (PdfLoadedLinkAnnotation)null;
                            try
                            {
                                pdfLinkAnnotation = annotations[index] as PdfLoadedLinkAnnotation;
                                // An annotation is removed only when it is not a
                                // PdfLoadedLinkAnnotation but is a PdfLoadedActionAnnotation. Link
                                // annotations are kept and have their
                                // Destination.DestinationAnnotation cleared instead.
                                if (pdfLinkAnnotation == null ? annotations[index] is PdfLoadedActionAnnotation : false)
                                    annotations.RemoveAt(index);
                                if (pdfLinkAnnotation != null) pdfLinkAnnotation.Destination.DestinationAnnotation = (PdfAnnotation)null;
                            }
                            finally
                            {
                                pdfLinkAnnotation = (PdfLoadedLinkAnnotation)null;
                            }
                        }
                    }

                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: ResponceAnnotation: ", ex, true);
                ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() => ((MainWindow)App.object_0).DefaultSettings(eMainAction.ResponsetoPdfFailed, eLeftNavigation.ResponsetoPdf)));
            }
        }

        #region Icons for tabs

        /// <summary>
        /// Configures pdfTextWebLink_0 for the given Controls value and draws it on pdfPageLayer_0
        /// at (float_0, float_1). Call, Text and Email give a flattened 20 by 20 link with empty
        /// text and no text markup. Link gives a flattened 90 by 20 link with text markup and
        /// visible text. All four use the icon the utility maps from "Graph", the given data format
        /// and border, and method_55 with black. Any other Controls value draws nothing.
        /// </summary>
        private void method_29(
          Controls controls_0,
          PdfTextWebLink pdfTextWebLink_0,
          Syncfusion.Pdf.PdfPageLayer pdfPageLayer_0,
          float float_0,
          float float_1,
          AnnotationDataFormat annotationDataFormat_0,
          Syncfusion.Pdf.Interactive.PdfBorder pdfBorder_0,
          Syncfusion.Pdf.Graphics.PdfPen pdfPen_0,
          Syncfusion.Pdf.Graphics.PdfBrush pdfBrush_0)
        {
            switch (controls_0)
            {
                case Controls.Call:
                    pdfTextWebLink_0.DrawTextMarkUp = false;
                    pdfTextWebLink_0.Color = System.Drawing.Color.Black;
                    pdfTextWebLink_0.Bounds = new System.Drawing.RectangleF(float_0, float_1, 20, 20);
                    pdfTextWebLink_0.Text = string.Empty;
                    pdfTextWebLink_0.Flatten = true;
                    pdfTextWebLink_0.DataFormat = annotationDataFormat_0;
                    pdfTextWebLink_0.Border = pdfBorder_0;

                    method_55(pdfTextWebLink_0, System.Drawing.Color.Black);

                    // GetLinkFlagEnumFromDescription returns an object that is unboxed to
                    // TextWebLinkIcon here.
                    pdfTextWebLink_0.Icon = (Syncfusion.Pdf.TextWebLinkIcon)cGlobalSettings.utilPDFEditorGlobal.GetLinkFlagEnumFromDescription("Graph", typeof(Syncfusion.Pdf.TextWebLinkIcon));

                    // The link is drawn at the same origin that Bounds starts from, so the icon
                    // and the link area line up.
                    pdfTextWebLink_0.DrawTextWebLink(
                        pdfPageLayer_0.Graphics,
                        new System.Drawing.PointF(float_0, float_1)
                    );
                    break;

                case Controls.Text:
                    pdfTextWebLink_0.DrawTextMarkUp = false;
                    pdfTextWebLink_0.Bounds = new System.Drawing.RectangleF(float_0, float_1, 20, 20);
                    pdfTextWebLink_0.Text = string.Empty;
                    pdfTextWebLink_0.Flatten = true;
                    method_55(pdfTextWebLink_0, System.Drawing.Color.Black);
                    pdfTextWebLink_0.Icon = (Syncfusion.Pdf.TextWebLinkIcon)cGlobalSettings.utilPDFEditorGlobal.GetLinkFlagEnumFromDescription("Graph", typeof(Syncfusion.Pdf.TextWebLinkIcon));
                    pdfTextWebLink_0.DataFormat = annotationDataFormat_0;
                    pdfTextWebLink_0.Border = pdfBorder_0;

                    pdfTextWebLink_0.DrawTextWebLink(pdfPageLayer_0.Graphics, new System.Drawing.PointF(float_0, float_1));
                    break;

                case Controls.Link:
                    pdfTextWebLink_0.DrawTextMarkUp = true;
                    // Only this case gives the link visible text and a width of 90 units.
                    pdfTextWebLink_0.Bounds = new System.Drawing.RectangleF(float_0, float_1, 90, 20);
                    pdfTextWebLink_0.Text = "www.sample-site.example";
                    method_55(pdfTextWebLink_0, System.Drawing.Color.Black);
                    pdfTextWebLink_0.Icon = (Syncfusion.Pdf.TextWebLinkIcon)cGlobalSettings.utilPDFEditorGlobal.GetLinkFlagEnumFromDescription("Graph", typeof(Syncfusion.Pdf.TextWebLinkIcon));
                    pdfTextWebLink_0.Flatten = true;
                    pdfTextWebLink_0.DataFormat = annotationDataFormat_0;
                    pdfTextWebLink_0.Border = pdfBorder_0;
                    pdfTextWebLink_0.DrawTextWebLink(pdfPageLayer_0.Graphics, new System.Drawing.PointF(float_0, float_1));
                    break;

                case Controls.Email:
                    pdfTextWebLink_0.DrawTextMarkUp = false;
                    pdfTextWebLink_0.Bounds = new System.Drawing.RectangleF(float_0, float_1, 20, 20);
                    pdfTextWebLink_0.Text = string.Empty;
                    pdfTextWebLink_0.Flatten = true;
                    pdfTextWebLink_0.Icon = (Syncfusion.Pdf.TextWebLinkIcon)cGlobalSettings.utilPDFEditorGlobal.GetLinkFlagEnumFromDescription("Graph", typeof(Syncfusion.Pdf.TextWebLinkIcon));
                    pdfTextWebLink_0.DataFormat = annotationDataFormat_0;
                    method_55(pdfTextWebLink_0, System.Drawing.Color.Black);
                    pdfTextWebLink_0.Border = pdfBorder_0;
                    pdfTextWebLink_0.DrawTextWebLink(pdfPageLayer_0.Graphics, new System.Drawing.PointF(float_0, float_1));
                    break;
            }
        }

        /// <summary>
        /// Maps each eParseAction to a named DrawingImage in the main window's resources and
        /// converts it through MainWindow.method_33. It reads Application.Current.MainWindow
        /// directly, which WPF allows only on the dispatcher thread. An action not listed returns
        /// null. A key that is not found gives a null Source, and a resource of another type makes
        /// the cast throw.
        /// </summary>
        public ImageSource method_30(eParseAction eParseAction_0)
        {
            switch (eParseAction_0)
            {
                // Keys are matched exactly against the resource names, and each case passes true
                // to method_33.
                case eParseAction.For_Annotation_Image:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"add_notesDrawingImage") }, true);
                case eParseAction.Stamp:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"StampDrawingImage") }, true);
                case eParseAction.FreeHand_text:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"freehand_toolDrawingImage") }, true);
                case eParseAction.Shape_Circle:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"cricleDrawingImage_shapes") }, true);
                case eParseAction.Shape_Rectangle:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"ractangleDrawingImage_shapes") }, true);
                case eParseAction.Shape_Polygon:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"poligoneDrawingImage_shapes") }, true);
                case eParseAction.Shape_PolyLine:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"polylineDrawingImage_shapes") }, true);
                case eParseAction.Shape_Line:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"lineDrawingImage_shapes") }, true);
                case eParseAction.TextMarkup_highlight:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"highlightDrawingImage") }, true);
                case eParseAction.TextMarkup_underline:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"undelineDrawingImage") }, true);
                case eParseAction.TextMarkup_strikethrough:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"StrikethroughDrawingImage") }, true);
                case eParseAction.TextMarkup_squiggly:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"squigglyDrawingImage") }, true);
                case eParseAction.Text_Text:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"textDrawingImage") }, true);
                case eParseAction.Text_Callout:
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)System.Windows.Application.Current.MainWindow.TryFindResource((object)"calloutDrawingImage") }, true);
                default:
                    return (ImageSource)null;
            }
        }

        /// <summary>
        /// Uses the same action-to-resource table as method_30, but the lookup runs through
        /// Dispatcher.Invoke, so it can be called from a worker thread such as a Task.Run body.
        /// Invoke blocks until the lookup is done, so entity is set before it is cast. The Image
        /// wrapper and method_33 still run on the calling thread.
        /// </summary>
        public ImageSource method_31(eParseAction eParseAction_0)
        {
            // Holds the looked-up resource across the dispatcher call. Actions not listed return
            // null without any lookup.
            object entity = null;
            switch (eParseAction_0)
            {
                case eParseAction.For_Annotation_Image:
                    // When called on the UI thread, Dispatcher.Invoke runs the lambda directly, so
                    // the method works from either thread.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"add_notesDrawingImage")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.Stamp:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"StampDrawingImage")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.FreeHand_text:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"freehand_toolDrawingImage")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.Shape_Circle:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"cricleDrawingImage_shapes")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.Shape_Rectangle:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"ractangleDrawingImage_shapes")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.Shape_Polygon:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"poligoneDrawingImage_shapes")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.Shape_PolyLine:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"polylineDrawingImage_shapes")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.Shape_Line:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"lineDrawingImage_shapes")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.TextMarkup_highlight:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"highlightDrawingImage")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.TextMarkup_underline:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"undelineDrawingImage")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.TextMarkup_strikethrough:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"StrikethroughDrawingImage")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.TextMarkup_squiggly:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"squigglyDrawingImage")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.Text_Text:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"textDrawingImage")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                case eParseAction.Text_Callout:
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => entity = System.Windows.Application.Current.MainWindow.TryFindResource((object)"calloutDrawingImage")));
                    return ((MainWindow)App.object_0).method_33(new System.Windows.Controls.Image { Source = (DrawingImage)entity }, true);
                default:
                    return (ImageSource)null;
            }
        }

        #endregion Icons for tabs
    }
}
