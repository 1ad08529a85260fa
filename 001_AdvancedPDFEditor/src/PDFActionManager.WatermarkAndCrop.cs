/*
 * Runs three page operations on the current PDF: counting words and characters, removing watermark
 * annotations, and cropping pages into a new document. Each public method takes a list of 1-based
 * page numbers. It pulls the document or view from cGlobalSettings, does the heavy work on a
 * thread-pool task, and routes window updates through App.object_0.Dispatcher. The watermark and
 * crop operations show a frmWait progress window around the background task and close it
 * afterwards.
 */
using AdvancedPDFEditor;
using AdvancedPDFEditor.Helper;
using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.PdfViewer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TelveVio;


namespace AdvancedPDFEditor
{
    public partial class PDFActionManager
    {
        /// <summary>
        /// Totals words and characters over the pages in tmp and reports a running word total
        /// through progressChangeEvent_0. At the end it shows the character count on the word-count
        /// window. Being async void, it catches every exception itself and logs it instead of
        /// rethrowing.
        /// </summary>
        public async void WordCount(List<int> tmp)
        {
            PdfDocumentView pdfDocumentView = null;
            int Words = 0;
            int CharCount = 0;
            TextLines textLines = new TextLines();

            string text = string.Empty;

            try
            {
                pdfDocumentView = cGlobalSettings.smethod_124();
                // Words, CharCount, text and textLines are captured by the closure, so the
                // thread-pool loop updates the same locals declared above.
                await Task.Run(() =>
                {
                    try
                    {
                        for (int i = 0; i < tmp.Count; i++)
                        {
                            // Page numbers arrive 1-based, so 1 is subtracted to get the viewer's
                            // page index; textLines is filled with the page's lines.
                            text = pdfDocumentView.ExtractText(tmp[i] - 1, out textLines);

                            for (int j = 0; j < textLines.Count; j++)
                                Words = Words + (textLines[j].WordCollection.Count);

                            // Percent is computed in integer math after each page, e.g. with 3
                            // pages it reports 33, 66, then 100.
                            progressChangeEvent_0?.Invoke(Convert.ToString(Words), ((i + 1) * 100) / tmp.Count);
                            // Line breaks are stripped before counting, so a page with "ab\r\ncd"
                            // adds 4 characters, not 6.
                            CharCount += text.Replace("\r\n", "").Length;
                        }
                        // Window controls may only be touched on the UI thread, hence the
                        // Dispatcher call; with an empty list the loop is skipped and "0"
                        // characters is shown.
                        App.object_0.Dispatcher.Invoke(() =>
                        {
                            App.object_0.frmWordCount_0.txtPie.Visibility = System.Windows.Visibility.Visible;
                            App.object_0.frmWordCount_0.txtcharCount.Visibility = System.Windows.Visibility.Visible;
                            App.object_0.frmWordCount_0.txtcharCount.Text = System.Convert.ToString(CharCount) + " " + cResourceManager.GetString("IDS_GWN_CHAR");
                        });
                    }
                    catch (Exception ex)
                    {
                        // The inner handler catches failures on the background thread, and the
                        // outer one catches failures while getting the view.
                        cGlobalSettings.cLogger_0.method_16("frmWOrdCOunt:: WordCount_Inner: ", ex);
                    }
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("WordCount:: ", ex);

            }
        }

        /// <summary>
        /// Reopens the file shown by the current thumbnail view and deletes watermark annotations
        /// from the chosen pages on a background task. It saves back to the same path, then reloads
        /// the viewer with the modified document. Any exception shows an alert box rather than
        /// being logged.
        /// </summary>
        public async void RemoveWaterMark(List<int> tmp)
        {
            try
            {
                ucSingleThumbNailView ucSingleThumbNailView = null;
                PdfLoadedDocument pdfLoadedDocument = null;
                PdfDocumentView pdfDocumentView = null;
                ucSingleThumbNailView = cGlobalSettings.smethod_126();
                if (ucSingleThumbNailView != null)
                {
                    pdfDocumentView = (PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer;
                    // When bool_0 is set, string_1 is passed as the document password to the
                    // PdfLoadedDocument constructor.
                    if (ucSingleThumbNailView.bool_0)
                        pdfLoadedDocument = new PdfLoadedDocument(ucSingleThumbNailView.method_2(), ucSingleThumbNailView.string_1);
                    else
                        pdfLoadedDocument = new PdfLoadedDocument(ucSingleThumbNailView.method_2());
                    if (App.object_0.frmWait_0 != null)
                    {
                        App.object_0.frmWait_0 = null;
                    }
                    // A new wait window replaces any previous one before the progress display is
                    // shown.
                    App.object_0.frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                    App.object_0.Show_Progress(App.object_0.frmWait_0, App.object_0, false);
                    App.object_0.IsEnabled = true;

                    // Removal must finish before the save, so the save is awaited after the
                    // background task.
                    await Task.Run(() => RemoveWaterMark_Inner(tmp, pdfLoadedDocument));
                    pdfLoadedDocument.Save(ucSingleThumbNailView.method_2());

                    // Watermark annotations still present on any page, including pages not in tmp,
                    // are marked for flattening on the in-memory document after the save.
                    for (int i = 0; i < pdfLoadedDocument.Pages.Count; i++)
                    {
                        for (int j = 0; j < pdfLoadedDocument.Pages[i].Annotations.Count; j++)
                        {
                            if (pdfLoadedDocument.Pages[i].Annotations[j] is PdfLoadedWatermarkAnnotation)
                                pdfLoadedDocument.Pages[i].Annotations[j].Flatten = true;
                        }
                    }

                    // The viewer is unloaded first if needed so it can be loaded again with the
                    // modified document object.
                    if (pdfDocumentView.IsLoaded)
                        pdfDocumentView.Unload();
                    System.Threading.Thread.Sleep(10);
                    pdfDocumentView.Load(pdfLoadedDocument);

                    App.object_0.Progress_Close(App.object_0.frmWait_0, null);
                }
            }
            catch (Exception ex)
            {
                App.object_0.Dispatcher.Invoke(new Action(() =>
                {
                    frmAlertBox frm = new frmAlertBox(cResourceManager.GetString("PROPER_FILE"), MessageBoxButton.OK);
                    frm.ShowDialog();
                }));
            }
        }

        /// <summary>
        /// Walks every page, and on pages whose 1-based number is in pageNumbers removes each
        /// annotation that is a PdfLoadedWatermarkAnnotation.
        /// </summary>
        private void RemoveWaterMark_Inner(List<int> pageNumbers, PdfLoadedDocument loadedDocument)
        {
            for (int i = 0; i < loadedDocument.Pages.Count; i++)
            {
                // Index i is zero-based, so i + 1 matches the 1-based numbers in the list.
                if (pageNumbers.Contains(i + 1))
                {
                    PdfLoadedPage pageLoaded = loadedDocument.Pages[i] as PdfLoadedPage;
                    PdfLoadedAnnotationCollection annotationCollection = pageLoaded.Annotations;
                    for (int j = 0; j < annotationCollection.Count; j++)
                    {
                        PdfLoadedAnnotation pdfLoadedAnnotation = pageLoaded.Annotations[j] as PdfLoadedAnnotation;
                        if (pdfLoadedAnnotation != null && pdfLoadedAnnotation is PdfLoadedWatermarkAnnotation)
                        {
                            // Dispatcher.Invoke blocks until the removal has run, so j still holds
                            // the index being removed; decrementing it then re-checks the
                            // annotation that shifted into that slot. For example, with watermarks
                            // at 0 and 1, removing 0 moves the second to 0 and j returns to 0.
                            App.object_0.Dispatcher.Invoke(new Action(() => annotationCollection.RemoveAt(j)));
                            j--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a cropped copy of the chosen pages as a new file and opens it in a tab. The main
        /// window is disabled during the work and re-enabled on both the success and the exception
        /// path.
        /// </summary>
        public async void CropPdf(List<int> tmp)
        {
            PdfLoadedDocument pdfLoadedDocument = null;
            ucSingleThumbNailView ucSingleThumbNailView = null;
            PdfDocumentView pdfDocumentView = null;
            try
            {
                ucSingleThumbNailView = cGlobalSettings.smethod_126();
                if (ucSingleThumbNailView != null)
                {
                    pdfDocumentView = (PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer;
                    if (ucSingleThumbNailView.bool_0)
                        pdfLoadedDocument = new PdfLoadedDocument(ucSingleThumbNailView.method_2(), ucSingleThumbNailView.string_1);
                    else
                        pdfLoadedDocument = new PdfLoadedDocument(ucSingleThumbNailView.method_2());

                    if (App.object_0.frmWait_0 != null)
                    {
                        App.object_0.frmWait_0 = null;
                    }
                    App.object_0.frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                    App.object_0.Show_Progress(App.object_0.frmWait_0, App.object_0, false);
                    App.object_0.IsEnabled = false;

                    await Task.Run(() => CropPdf_Inner(tmp, pdfLoadedDocument, ucSingleThumbNailView));

                    App.object_0.Progress_Close(App.object_0.frmWait_0, App.object_0);
                    App.object_0.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: CropPdf: ", ex);
                App.object_0.Progress_Close(App.object_0.frmWait_0, App.object_0);
                App.object_0.IsEnabled = true;
            }
        }

        /// <summary>
        /// Copies each selected page into its own section of a new PdfDocument, sized to the shared
        /// crop rectangle and shifted so only that region shows. The result is saved beside the
        /// source file and opened. Errors are logged, not thrown.
        /// </summary>
        private void CropPdf_Inner(List<int> pageNumbers, PdfLoadedDocument loadedDocument, ucSingleThumbNailView thumbNailView)
        {
            PdfLoadedPage pdfloadedPage = null;
            PdfTemplate pdfTemplate = null;
            PdfDocument pdfDocument = null;
            PdfPage Page = null;
            PdfGraphics graphics = null;
            try
            {
                pdfDocument = new PdfDocument();
                for (int i = 0; i < loadedDocument.Pages.Count; i++)
                {
                    if (pageNumbers.Contains(i + 1))
                    {
                        //Get each page from the loaded document.
                        pdfloadedPage = loadedDocument.Pages[i] as PdfLoadedPage;

                        //Crop the page to the required dimensions.
                        double nLeft = cGlobalSettings.rectangleF_0.Left;
                        // The crop rectangle in cGlobalSettings.rectangleF_0 is in pixels and is
                        // converted to PDF points, the unit the page size and translation below
                        // use.
                        double nTop = cGlobalSettings.rectangleF_0.Top;
                        double nWidth = cGlobalSettings.rectangleF_0.Width;
                        double nHeight = cGlobalSettings.rectangleF_0.Height;
                        PdfUnitConvertor con = new PdfUnitConvertor();
                        float x = con.ConvertFromPixels((float)nLeft, PdfGraphicsUnit.Point);
                        float Y = con.ConvertFromPixels((float)nTop, PdfGraphicsUnit.Point);
                        float width = con.ConvertFromPixels((float)nWidth, PdfGraphicsUnit.Point);
                        float height = con.ConvertFromPixels((float)nHeight, PdfGraphicsUnit.Point);

                        //Create template from the current page.
                        pdfTemplate = pdfloadedPage.CreateTemplate();

                        //Set margin to zero.
                        pdfDocument.PageSettings.Margins.All = 0;

                        //Set the page size of the document.
                        pdfDocument.PageSettings.Size = new SizeF(width, height);

                        // Page size and zero margins are set on the document before the section is
                        // added so the new section picks them up. A section per page lets each
                        // copy keep its source page's rotation.
                        PdfSection section = pdfDocument.Sections.Add();

                        //set rotation to the page
                        section.PageSettings.Rotate = pdfloadedPage.Rotation;

                        //Create new page in PDF document.
                        Page = pdfDocument.Pages.Add();
                        // Translating by (-x, -Y) before drawing the template at (0, 0) moves the
                        // crop corner to the page origin, e.g. a crop at left 100, top 50 draws
                        // the template at (-100, -50). The page size then cuts off everything past
                        // width and height.
                        graphics = Page.Graphics;

                        //Save the current state of the graphics.
                        graphics.Save();

                        //Translate the graphics to the specific page bounds.
                        graphics.TranslateTransform(-x, -Y);

                        //Draw the page template to print.
                        graphics.DrawPdfTemplate(pdfTemplate, new PointF(0, 0));

                        //Restore the graphics.
                        graphics.Restore();
                    }
                }

                // The output base is the source directory plus its file name without extension,
                // passed to GetFileNameWhenfilealreadyexist to get the final save path.
                string strFileName = Path.GetDirectoryName(thumbNailView.method_2());
                string fileName = Path.GetFileNameWithoutExtension(thumbNailView.method_2());
                string strFinalPath = Path.Combine(Path.GetDirectoryName(thumbNailView.method_2()), fileName);
                string outStr = App.object_0.oMain.GetFileNameWhenfilealreadyexist(strFinalPath);
                //save document
                pdfDocument.Save(outStr);
                // Opening the new file and showing the page viewer change window controls, so they
                // run on the UI thread with their own error logging.
                App.object_0.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        App.AppViewModel.TabsViewModel.method_19(outStr);
                        TabItemModel tabItemModel = App.AppViewModel.TabsViewModel.MultiTabItems.Where(x => x.IsSelected).SingleOrDefault();
                        // TabItemID is turned into the tab control's index by subtracting 1; if no
                        // multi-tab view exists yet, one is created and added instead.
                        if (tabItemModel != null)
                        {
                            if (App.object_0.ucMultiTabView_0 != null)
                                App.object_0.ucMultiTabView_0.tabControl.SelectedIndex = tabItemModel.TabItemID - 1;
                            else
                            {
                                App.object_0.ucMultiTabView_0 = new ucMultiTabView();
                                App.object_0.oMain.grdTab.Children.Add(App.object_0.ucMultiTabView_0);
                            }
                        }

                        App.object_0.oMain.grdBottom.Visibility = System.Windows.Visibility.Visible;
                        App.object_0.oMain.grdDropImage.Visibility = System.Windows.Visibility.Collapsed;
                        App.object_0.oMain.stkPageViewer.Visibility = System.Windows.Visibility.Visible;
                        // The pending-crop flag is cleared only when this UI step completes
                        // without an exception.
                        cGlobalSettings.bIsCropPending = false;
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("PDFActionManager:: CropPdf_Inner:", ex);
                    }
                }));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: CropPdf:", ex);
            }
            finally
            {

                // All locals, including the parameter copy, are set to null whether the crop
                // succeeded or failed.
                loadedDocument = null;
                pdfloadedPage = null;
                pdfTemplate = null;
                pdfDocument = null;
                Page = null;
                graphics = null;
            }
        }
    }
}
