/*
 * Rotates the selected pages of the active thumbnail view by a quarter turn in either direction,
 * and splits the active tab's PDF file into two new files. Both rotation methods follow the same
 * path. They read the selected page entries and adjust each entry's AngleRotate. They then set the
 * rotation on the matching pages of the viewer's loaded document, save it to a memory stream and
 * reload the viewer from it. Finally they register the reloaded document in
 * cGlobalSettings.dictionary_0 and redraw the thumbnails. The split method reads the file from
 * disk instead: pages not chosen go to a _Part1 file and chosen pages to a _Part2 file, in a Split
 * subfolder next to the source. Each operation shows the main window's wait dialog while it works
 * and closes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Imaging;

using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf;
using System.Windows.Threading;
using AdvancedPDFEditor.Views;
using AdvancedPDFEditor.ViewModel;
using System.Threading.Tasks;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Exporting;
using AdvancedPDFEditor.Nags;
using ColorPickerLib.Controls;
using System.Threading;
using System.CodeDom;
using System.Dynamic;
using TelveVio;

namespace AdvancedPDFEditor
{
    public partial class PDFActionManager
    {
        /// <summary>
        /// Rotate the pages by 90 degree in anticlock wise direction.
        /// </summary>
        public async void RotateCounterClockWise()
        {
            // The locals are declared outside the try so the finally block can clear them. The
            // lambdas below capture pdfDocumentView and memoryStream as variables, not as copies
            // of their values.
            ucSingleThumbNailView singleThumView = null;
            List<int> alterablePageIndexes = null;
            List<cPDFLoadDoc> pdfPages = null;
            List<cPDFLoadDoc> selectedpages = null;
            Syncfusion.Windows.PdfViewer.PdfDocumentView pdfDocumentView = null;
            MemoryStream memoryStream = null;
            try
            {
                // smethod_126 gives the active thumbnail view. When it returns null, the method
                // does nothing and shows no message.
                singleThumView = cGlobalSettings.smethod_126();
                if(singleThumView != null)
                {
                    alterablePageIndexes = new List<int>();
                    pdfDocumentView = cGlobalSettings.smethod_124();
                    // pdfPages is copied to a list only for filtering. The loop below writes
                    // through the view model's own collection, indexed by each entry's Id, so Id
                    // must equal the entry's position there. It is also used later as the
                    // zero-based page index in the loaded document.
                    pdfPages = singleThumView.singleThumbNailViewModel_0.pdfPages.ToList();
                    selectedpages = pdfPages.Where(x => x.IsSelectedOption).ToList();
                    // With nothing selected, no wait dialog appears and the else branch shows the
                    // IDS_SELECTPAGES_ROTATE message instead.
                    if (selectedpages != null && selectedpages.Count > 0)
                    {
                        // Any earlier wait dialog reference is dropped and a new frmWait is shown
                        // over the main window before any page changes. The window itself stays
                        // enabled.
                        if (((MainWindow)App.object_0).frmWait_0 != null)
                            ((MainWindow)App.object_0).frmWait_0 = null;
                        ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (System.Windows.Window)App.object_0, false);
                        ((MainWindow)App.object_0).IsEnabled = true;
                        // A quarter turn is added to the thumbnail angle and the result is wrapped
                        // below 360. For example, 0 becomes 90, 270 becomes 360 and then 0, and
                        // 360 becomes 450 and then 90.
                        foreach (var pageresult in selectedpages)
                        {
                            singleThumView.singleThumbNailViewModel_0.pdfPages[pageresult.Id].AngleRotate += 90;
                            if (singleThumView.singleThumbNailViewModel_0.pdfPages[pageresult.Id].AngleRotate >= 360)
                                singleThumView.singleThumbNailViewModel_0.pdfPages[pageresult.Id].AngleRotate -= 360;
                            alterablePageIndexes.Add(pageresult.Id);
                        }
                        // This snapshot of the changed zero-based page indexes is shared by both
                        // dispatcher lambdas and by the thumbnail refresh after the await.
                        int[] pageRotations = alterablePageIndexes.ToArray();
                        // The pool thread only marshals two Dispatcher.Invoke calls, so the
                        // rotation and then the reload run on the UI thread, in that order. The
                        // await resumes after both finish, and ConfigureAwait(true) keeps the
                        // continuation on the UI context.
                        await Task.Run(() =>
                        {
                            ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() =>
                            {
                                try
                                {
                                    // The loop counter is one-based and is converted to the
                                    // zero-based index stored in pageRotations. The page's own
                                    // Rotation comes from RotateCounterClockWiseLayoutOptions,
                                    // separately from the AngleRotate value kept for the
                                    // thumbnails.
                                    for (int pageIndex = 1; pageIndex <= pdfDocumentView.LoadedDocument.Pages.Count; pageIndex++)
                                    {
                                        if (pageRotations.Contains(pageIndex - 1))
                                        {
                                            pdfDocumentView.LoadedDocument.Pages[pageIndex - 1].Rotation = RotateCounterClockWiseLayoutOptions(pdfDocumentView.LoadedDocument.Pages[pageIndex - 1].Rotation);
                                        }
                                    }
                                }
                                catch (Exception ae)
                                {
                                    // A failure here is only logged. The save-and-reload step
                                    // below still runs on whatever rotations were applied.
                                    cGlobalSettings.cLogger_0.method_16("RotateClockWise PDf:", ae, true);
                                }
                            }));
                            ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() =>
                            {
                                try
                                {
                                    // The rotations are persisted by saving the loaded document to
                                    // memory and reloading the viewer from that stream. The
                                    // version is read before the save and written back after the
                                    // reload. IncrementalUpdate is switched off, so later saves
                                    // are not written as incremental updates.
                                    memoryStream = new MemoryStream();
                                    var pdfVersion = pdfDocumentView.LoadedDocument.FileStructure.Version;
                                    pdfDocumentView.LoadedDocument.Save(memoryStream);
                                    if (pdfDocumentView.IsLoaded)
                                        pdfDocumentView.Unload();
                                    Thread.Sleep(10);
                                    // bool_0 selects the Load overload: when it is true, string_1
                                    // is passed as the second argument. The split method uses the
                                    // same pairing when it opens the file.
                                    if (singleThumView.bool_0 == false)
                                        pdfDocumentView.Load(memoryStream);
                                    else
                                        pdfDocumentView.Load(memoryStream, singleThumView.string_1);
                                    pdfDocumentView.LoadedDocument.FileStructure.IncrementalUpdate = false;
                                    pdfDocumentView.LoadedDocument.FileStructure.Version = pdfVersion;
                                    // The reloaded document replaces the entry stored under the
                                    // key from method_0. Code that reads
                                    // cGlobalSettings.dictionary_0 then sees the rotated document
                                    // rather than the unloaded one.
                                    cGlobalSettings.dictionary_0[singleThumView.method_0()] = pdfDocumentView.LoadedDocument;
                                }
                                catch (Exception ae)
                                {
                                    cGlobalSettings.cLogger_0.method_16("RotateClockWise PDf:", ae, true);
                                }
                            }));
                        }).ConfigureAwait(true);
                        // This runs back on the UI thread after the await. smethod_127 is called,
                        // then each changed page's thumbnail is redrawn through
                        // UpdatePageThumbnail, and then the wait dialog closes.
                        cGlobalSettings.smethod_127();
                        foreach (int pageId in pageRotations)
                            UpdatePageThumbnail(pageId);
                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                        ((MainWindow)App.object_0).IsEnabled = true;
                    }
                 else
                 {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SELECTPAGES_ROTATE"), (System.Windows.Window)App.object_0, false);
                   }
                }
            }
            catch (Exception ex)
            {
                ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() =>
                {
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                    ((MainWindow)App.object_0).IsEnabled = true;
                }));
            }
            finally
            {
                singleThumView = null;
                alterablePageIndexes = null;
                pdfPages = null;
                selectedpages = null;
                pdfDocumentView = null;
                memoryStream = null;
            }
        }
        /// <summary>
        /// Rotate the pages by 90 degree in clock wise direction.
        /// </summary>
        public async void RotateClockWise()
        {
            // The structure matches RotateCounterClockWise. Only the angle arithmetic, the layout
            // helper, the extra try around the dispatcher calls and the order of the final refresh
            // calls differ.
            ucSingleThumbNailView singleThumView = null;
            List<int> alterablePageIndexes = null;
            List<cPDFLoadDoc> pdfPages = null;
            List<cPDFLoadDoc> selectedpages = null;
            Syncfusion.Windows.PdfViewer.PdfDocumentView pdfDocumentView = null;
            MemoryStream memoryStream = null;
            try
            {
                singleThumView = cGlobalSettings.smethod_126();
                if (singleThumView != null)
                {
                    alterablePageIndexes = new List<int>();
                    pdfDocumentView = cGlobalSettings.smethod_124();
                    pdfPages = singleThumView.singleThumbNailViewModel_0.pdfPages.ToList();
                    selectedpages = pdfPages.Where(x => x.IsSelectedOption).ToList();
                    if (selectedpages != null && selectedpages.Count > 0)
                    {
                        if (((MainWindow)App.object_0).frmWait_0 != null)
                            ((MainWindow)App.object_0).frmWait_0 = null;
                        ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (System.Windows.Window)App.object_0, false);
                        ((MainWindow)App.object_0).IsEnabled = true;
                        // Here AngleRotate stays within 90 to 360. A 0 is first raised to 360, a
                        // quarter turn is subtracted, and a result of 0 or less becomes 360.
                        // Traced: 0 gives 270, 270 gives 180, 180 gives 90, and 90 gives 0, which
                        // resets to 360. RotateCounterClockWise turns 360 into 450 and wraps it to
                        // 90.
                        foreach (var pageresult in selectedpages)
                        {
                            if (singleThumView.singleThumbNailViewModel_0.pdfPages[pageresult.Id].AngleRotate == 0)
                                singleThumView.singleThumbNailViewModel_0.pdfPages[pageresult.Id].AngleRotate = 360;
                            singleThumView.singleThumbNailViewModel_0.pdfPages[pageresult.Id].AngleRotate = singleThumView.singleThumbNailViewModel_0.pdfPages[pageresult.Id].AngleRotate - 90;
                            if (singleThumView.singleThumbNailViewModel_0.pdfPages[pageresult.Id].AngleRotate <= 0)
                                singleThumView.singleThumbNailViewModel_0.pdfPages[pageresult.Id].AngleRotate = 360;
                            alterablePageIndexes.Add(pageresult.Id);
                        }
                        int[] pageRotations = alterablePageIndexes.ToArray();
                        await Task.Run(() =>
                        {
                            // This outer try wraps both Invoke calls, so an exception raised by
                            // Invoke itself is logged here rather than faulting the awaited task.
                            try
                            {
                                ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() =>
                                {
                                    try
                                    {
                                        for (int pageIndex = 1; pageIndex <= pdfDocumentView.LoadedDocument.Pages.Count; pageIndex++)
                                        {
                                            if (pageRotations.Contains(pageIndex - 1))
                                            {
                                                // RotateClockWiseLayoutOptions derives the new page
                                                // Rotation from the current one. pageRotations again
                                                // holds zero-based indexes.
                                                pdfDocumentView.LoadedDocument.Pages[pageIndex - 1].Rotation = RotateClockWiseLayoutOptions(pdfDocumentView.LoadedDocument.Pages[pageIndex - 1].Rotation);
                                            }
                                        }
                                    }
                                    catch (Exception ae)
                                    {
                                        cGlobalSettings.cLogger_0.method_16("RotateAntiClockWise PDf:", ae, true);
                                    }
                                }));
                                ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() =>
                                {
                                    try
                                    {
                                        // This is the same save-to-memory and reload as in
                                        // RotateCounterClockWise, with the version restored and
                                        // incremental updates switched off after loading.
                                        memoryStream = new MemoryStream();
                                        var pdfVersion = pdfDocumentView.LoadedDocument.FileStructure.Version;
                                        pdfDocumentView.LoadedDocument.Save(memoryStream);
                                        if (pdfDocumentView.IsLoaded)
                                            pdfDocumentView.Unload();
                                        Thread.Sleep(10);
                                        if (singleThumView.bool_0 == false)
                                            pdfDocumentView.Load(memoryStream);
                                        else
                                            pdfDocumentView.Load(memoryStream, singleThumView.string_1);
                                        pdfDocumentView.LoadedDocument.FileStructure.IncrementalUpdate = false;
                                        pdfDocumentView.LoadedDocument.FileStructure.Version = pdfVersion;
                                        cGlobalSettings.dictionary_0[singleThumView.method_0()] = pdfDocumentView.LoadedDocument;
                                    }
                                    catch (Exception ae)
                                    {
                                        cGlobalSettings.cLogger_0.method_16("RotateAntiClockWise PDf:", ae, true);
                                    }
                                }));
                            }
                            catch (Exception ae)
                            {
                                cGlobalSettings.cLogger_0.method_16("Exception in Rotate pages anti:", ae, true);
                            }
                        }).ConfigureAwait(true);
                        // Thumbnails are refreshed before smethod_127 here, which is the reverse
                        // of the order in RotateCounterClockWise.
                        foreach (int pageId in pageRotations)
                            UpdatePageThumbnail(pageId);
                        cGlobalSettings.smethod_127();

                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                        ((MainWindow)App.object_0).IsEnabled = true;
                        
                    }
                    else
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SELECTPAGES_ROTATE"), (System.Windows.Window)App.object_0, false);
                    }
                }
            }
            catch (Exception ex)
            {
                ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() =>
                {
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                    ((MainWindow)App.object_0).IsEnabled = true;
                }));
            }
            finally
            {
                singleThumView = null;
                alterablePageIndexes = null;
                pdfPages = null;
                selectedpages = null;
                pdfDocumentView = null;
                memoryStream = null;
            }
        }

        /// <summary>
        /// Splits the active tab's file into two new PDFs. pages holds one-based page numbers,
        /// which go to _Part2 in list order, and every other page goes to _Part1 in document order.
        /// For example, with a five-page file and pages [4, 2], Part1 gets pages 1, 3 and 5, and
        /// Part2 gets 4 then 2. Numbers in pages outside the page range do not change Part1.
        /// Callers cannot await completion because the method is async void.
        /// </summary>
        public async void SplitviaCustomPages(List<int> pages)
        {
            ucSingleThumbNailView singleThumView = null;
            TabItemModel tabitem = null;
            List<int> diff = null;
            List<int> fullCollection = null;
            Syncfusion.Windows.PdfViewer.PdfDocumentView pdfDocumentView = null;
            Syncfusion.Pdf.PdfDocument pdfDocument = null;
            Syncfusion.Pdf.Parsing.PdfLoadedDocument pdfDocumentLoaded = null;
            try
            {
                // The Part1 document is created before the tab check. If smethod_125 returns no
                // tab, nothing else runs except the finally block.
                pdfDocument = new Syncfusion.Pdf.PdfDocument();
                tabitem = cGlobalSettings.smethod_125();
                if (tabitem != null)
                {
                    // The tab content is cast directly, so a tab holding another control type
                    // throws, and the outer catch logs it.
                    singleThumView = (ucSingleThumbNailView)tabitem.TabContentControl;
                    // The source is read from the path that method_2 returns, not from the viewer,
                    // so the output holds only what is stored in that file. string_1 is passed
                    // when bool_0 is set, as in the rotate reload.
                    if (!singleThumView.bool_0)
                        pdfDocumentLoaded = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(singleThumView.method_2());
                    else
                        pdfDocumentLoaded = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(singleThumView.method_2(), singleThumView.string_1);
                    // The source version is kept so that both parts are saved with the same PDF
                    // version.
                    var version = pdfDocumentLoaded.FileStructure.Version;
                    pdfDocumentView = (Syncfusion.Windows.PdfViewer.PdfDocumentView)singleThumView.singleThumbDocViewer;

                    // fullCollection lists 1 up to the page count.
                    fullCollection = new List<int>();
                    diff = new List<int>();
                    //Reduce the old list from the new one
                    for (int pageIndex = 1; pageIndex <= pdfDocumentLoaded.Pages.Count; pageIndex++)
                        fullCollection.Add(pageIndex);
                    // Except keeps the numbers that are not in pages, in ascending order and
                    // without duplicates; these become the Part1 pages.
                    var ien = fullCollection.Except(pages);

                    diff = ien.ToList();
                    string fileName1 = string.Empty;
                    string newfileName = string.Empty;
                    // Output goes to the Split folder next to the source, inside a subfolder named
                    // after the source without its extension. Both folders are created when
                    // missing, and the subfolder path is what the confirmation receives.
                    string root = Path.Combine(Path.GetDirectoryName(singleThumView.method_2()), "Split");
                    if (!Directory.Exists(root))
                        Directory.CreateDirectory(root);
                    string fileName = Path.GetFileNameWithoutExtension(singleThumView.method_2());
                    Directory.CreateDirectory(Path.Combine(root, fileName));
                    if (((MainWindow)App.object_0).frmWait_0 != null)
                        ((MainWindow)App.object_0).frmWait_0 = null;
                    ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (System.Windows.Window)App.object_0, false);
                    ((MainWindow)App.object_0).IsEnabled = true;
                    // Unlike the rotate methods, this lambda does its work on a pool thread. Until
                    // its catch block it touches only the Syncfusion documents and the file
                    // system.
                    await Task.Run(() =>
                    {
                        try
                        {
                            for (int i = 0; i < diff.Count; i++)
                            {
                                int pageIndex = diff[i];
                                pdfDocument.ImportPage(pdfDocumentLoaded, pageIndex - 1);
                            }
                            // Part1 is named after the source with _Part1.pdf appended.
                            // Incremental updates are switched off and the stored version applied
                            // before saving.
                            newfileName = Path.GetFileNameWithoutExtension(singleThumView.method_2()) + "_Part1.pdf";
                            fileName1 = Path.Combine(Path.Combine(root, fileName), newfileName);
                            pdfDocument.FileStructure.IncrementalUpdate = false;
                            pdfDocument.FileStructure.Version = version;
                            pdfDocument.Save(fileName1);
                            pdfDocument = null;
                            // When smethod_101 returns true, the saved file is opened again, its
                            // Conformance set to None and saved over itself. The same step follows
                            // Part2.
                            if (cGlobalSettings.smethod_101())
                            {
                                var pdfDocument5 = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(fileName1);
                                pdfDocument5.Conformance = Syncfusion.Pdf.PdfConformanceLevel.None;
                                pdfDocument5.Save(fileName1);
                                pdfDocument5 = null;
                            }
                            // A fresh document is built for Part2. pages is used as given, so its
                            // order and any repeated numbers carry into the file.
                            pdfDocument = new Syncfusion.Pdf.PdfDocument();
                            for (int i = 0; i < pages.Count; i++)
                            {
                                int pageIndex = pages[i];
                                pdfDocument.ImportPage(pdfDocumentLoaded, pageIndex - 1);
                            }
                            newfileName = Path.GetFileNameWithoutExtension(singleThumView.method_2()) + "_Part2.pdf";
                            fileName1 = Path.Combine(Path.Combine(root, fileName), newfileName);
                            pdfDocument.FileStructure.IncrementalUpdate = false;
                            pdfDocument.FileStructure.Version = version;
                            pdfDocument.Save(fileName1);

                            pdfDocument = null;


                            if (cGlobalSettings.smethod_101())
                            {
                                var pdfDocument5 = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(fileName1);
                                pdfDocument5.Conformance = Syncfusion.Pdf.PdfConformanceLevel.None;
                                pdfDocument5.Save(fileName1);
                                pdfDocument5 = null;
                            }
                        }
                        catch (Exception ae)
                        {
                            // A failure in either part is logged and the wait dialog closed. A
                            // Part1 file written before the failure remains on disk.
                            cGlobalSettings.cLogger_0.method_16("PDFActionManager::SpiltviaCustomPagesInner:", ae, true);
                            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                            ((MainWindow)App.object_0).IsEnabled = true;
                        }
                    }).ConfigureAwait(true);
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                    ((MainWindow)App.object_0).IsEnabled = true;
                    // The confirmation is shown after the await whether or not the background step
                    // logged an exception. Any earlier confirmation reference is dropped, and the
                    // new NagConfirmation receives the output folder and SplitSuccess.
                    if (((MainWindow)App.object_0).nagConfirmation_0 != null)
                        ((MainWindow)App.object_0).nagConfirmation_0 = null;
                    ((MainWindow)App.object_0).nagConfirmation_0 = new NagConfirmation(Path.Combine(root, fileName), eActionConvert.SplitSuccess);
                    ((MainWindow)App.object_0).nagConfirmation_0.IsLoadSaveLoad = false;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).nagConfirmation_0, (System.Windows.Window)App.object_0, true);
                }
            }
            catch (Exception ae)
            {
                // Errors outside the background step are logged here, and the wait dialog is
                // closed through the Dispatcher.
                cGlobalSettings.cLogger_0.method_16("PDFActionManager::SpiltviaCustomPages:", ae, true);
                ((MainWindow)App.object_0).Dispatcher.Invoke((Action)(() =>
                {
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                    ((MainWindow)App.object_0).IsEnabled = true;
                }));
            }
            finally
            {
                singleThumView = null;
                tabitem = null;
                pdfDocumentView = null;
                // The source document opened from disk is closed on every path that opened it. The
                // Part documents are only set to null after saving.
                if (pdfDocumentLoaded != null)
                    pdfDocumentLoaded.Close(true);
                pdfDocumentLoaded = null;
            }
        }

    }

}
