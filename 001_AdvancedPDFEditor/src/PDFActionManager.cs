/*
 * Carries out page and document operations for the active tab of the PDF editor. These include
 * duplicating pages and compressing, securing and redacting the open document. It also converts
 * image, Word, Excel, PowerPoint and text files into PDF streams, which CombineFiles joins into
 * one new document. Most methods reach the open document through cGlobalSettings.smethod_126 (the
 * thumbnail view) or smethod_124 (the viewer). After a change, cGlobalSettings.dictionary_0, keyed
 * by the view's method_0(), is pointed at the viewer's current LoadedDocument so later reads see
 * the same pages. Many methods catch exceptions, log them through cLogger_0.method_16 and return
 * null or false. UI work goes through MainWindow (App.object_0), its wait window and its
 * Dispatcher.
 */
using Aspose.Pdf.Facades;
using Aspose.Slides;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Graphics;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Windows.PdfViewer;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.Views;
using AdvancedPDFEditor.ViewModel;
using SysDrawing = System.Drawing;
using PdfPage = Syncfusion.Pdf.PdfPage;
using TelveVio;

namespace AdvancedPDFEditor
{
    public partial class PDFActionManager
    {
        #region Insert

        /// <summary>
        /// Builds a new document holding copies of the chosen pages, in list order, and passes it
        /// to the tab's UpdatePanel. Each pageNoLst value is matched against a thumbnail's
        /// nPageNumber, and that thumbnail's Id is used as the source page index. An empty list
        /// only shows the "select pages" message. A value with no matching thumbnail adds null to
        /// the list, so reading doc.Id throws and the catch logs it.
        /// </summary>
        internal void AddDuplicatePage(List<int> pageNoLst)
        {
            ucSingleThumbNailView ucSingleThumbNailView_ = cGlobalSettings.smethod_126();
            // Duplicate is recorded as the insert kind in cGlobalSettings before anything else, so
            // it is set even when a later step throws.
            cGlobalSettings.eInsertPage_0 = cClientEnum.eInsertPage.Duplicate;
            List<cPDFLoadDoc> lstPDFLoadDoc = null;
            PdfDocument pdfDocNew = new PdfDocument();
            List<int> pageToImport = new List<int>();
            PdfLoadedDocument existingPdfLoadDoc = null;
            cPDFLoadDoc cPDFLoadDoc_ = null;
            MemoryStream existingFinalStream = null;
            MemoryStream pdfStream = null;
            PdfLoadedDocument oDoc = null;
            try
            {
                // While the view's int_2 is 1 or more, the viewer's document is first rebuilt from
                // a saved copy of itself. int_2 is then set back to 0, so the rebuild runs once
                // until int_2 is raised again.
                if (ucSingleThumbNailView_.int_2 >= 1)
                {
                    pdfStream = new MemoryStream();

                        // The file structure version is read before the viewer is unloaded,
                        // because the copy reloaded from the stream would otherwise carry its own
                        // version; it is put back on the copy below.
                        var existingFileStructureVersion =((PdfDocumentView)ucSingleThumbNailView_.singleThumbDocViewer).LoadedDocument.FileStructure.Version;
                        ((PdfDocumentView)ucSingleThumbNailView_.singleThumbDocViewer).LoadedDocument.Save(pdfStream);
                        // The old document leaves the viewer before the reloaded copy is loaded
                        // into it.
                        if (ucSingleThumbNailView_.singleThumbDocViewer.IsLoaded)
                            ((PdfDocumentView)ucSingleThumbNailView_.singleThumbDocViewer).Unload();

                        // With the view's bool_0 set, the stream is opened with string_1 as its
                        // password; otherwise it is opened without one.
                        if (ucSingleThumbNailView_.bool_0)
                            oDoc = new PdfLoadedDocument(pdfStream, ucSingleThumbNailView_.string_1);
                        else
                            oDoc = new PdfLoadedDocument(pdfStream);
                        // With IncrementalUpdate off, a later Save writes the whole file rather
                        // than appending changes to the existing bytes.
                        oDoc.FileStructure.IncrementalUpdate = false;
                        oDoc.FileStructure.Version = existingFileStructureVersion;
                        ((PdfDocumentView)ucSingleThumbNailView_.singleThumbDocViewer).Load(oDoc);

                    // The shared map now points at the reloaded copy, so code that reads
                    // dictionary_0 sees the same document as the viewer.
                    cGlobalSettings.dictionary_0[ucSingleThumbNailView_.method_0()] = ((PdfDocumentView)ucSingleThumbNailView_.singleThumbDocViewer).LoadedDocument;
                    ucSingleThumbNailView_.int_2 = 0;
                }
                lstPDFLoadDoc = new List<AdvancedPDFEditor.Views.cPDFLoadDoc>();
                // Dispatcher.Invoke runs the lookup on the UI thread and returns only when it has
                // finished, so cPDFLoadDoc_ already holds this page's entry when it is added.
                // Example: pageNoLst {0, 2} passes 1 and 3, which match the thumbnails whose
                // nPageNumber is 0 and 2.
                for (int i = 0; i < pageNoLst.Count; i++)
                {
                    int pageNumber = pageNoLst[i];

                    ((MainWindow)App.object_0).Dispatcher.Invoke((() =>
                    {
                        cPDFLoadDoc_ = ShowDuplicateSingleView(pageNumber + 1);
                    }));

                    lstPDFLoadDoc.Add(cPDFLoadDoc_);
                }

                if (lstPDFLoadDoc != null && lstPDFLoadDoc.Count > 0)
                {
                    // Any earlier wait window reference is dropped and a new one is shown. The
                    // main window is then disabled until the success path or the catch enables it
                    // again.
                    if (((MainWindow)App.object_0).frmWait_0 != null)
                        ((MainWindow)App.object_0).frmWait_0 = null;
                    ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);

                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0, false);

                    ((MainWindow)App.object_0).IsEnabled = false;

                    // Each entry's Id is its page's index in the document; the same Id appearing
                    // twice imports that page twice.
                    foreach (cPDFLoadDoc doc in lstPDFLoadDoc)
                        pageToImport.Add(doc.Id);
                    ((PdfDocumentView)ucSingleThumbNailView_.singleThumbDocViewer).LoadedDocument.Save();
                    for (int importer = 0; importer < pageToImport.Count; importer++)
                    {
                        pdfDocNew.ImportPage(((PdfDocumentView)ucSingleThumbNailView_.singleThumbDocViewer).LoadedDocument, pageToImport[importer]);
                    }
                    // Saving to memory and reopening turns the built PdfDocument into the
                    // PdfLoadedDocument that UpdatePanel takes.
                    existingFinalStream = new MemoryStream();
                    pdfDocNew.Save(existingFinalStream);
                    existingPdfLoadDoc = new PdfLoadedDocument(existingFinalStream);

                    // The tab is found by the view's TabItemID; if none matches, model is null,
                    // the next line throws and the catch logs it.
                    TabItemModel model = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(x => x.TabItemID == ucSingleThumbNailView_.TabItemID);
                    ((AdvancedPDFEditor.Views.ucSingleThumbNailView)model.TabContentControl).UpdatePanel(model.PdfFullPath, existingPdfLoadDoc);

                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);

                    ((MainWindow)App.object_0).IsEnabled = true;

                    ((MainWindow)App.object_0).oMain.method_80();
                }
                else
                {
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SELECTPAGES_DUPLICATE"), (MainWindow)App.object_0, false);
                }
                return;
            }
            catch (Exception ex)
            {
                // The catch also closes the wait window and enables the main window again, so a
                // failure in the middle does not leave the UI locked.
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: AddDuplicatePage: ", ex, true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                ((MainWindow)App.object_0).IsEnabled = true;
            }
            finally
            {
                // The finally only clears the local references; it does not dispose or close any
                // document or stream.
                lstPDFLoadDoc = null;
                pdfDocNew = null;
                pageToImport = null;
                existingPdfLoadDoc = null;
                existingFinalStream = null;
                pdfStream = null;
                oDoc = null;
            }
        }

        /// <summary>
        /// A one-shot handler: the timer is disabled first so it cannot fire again, then the
        /// thumbnail button's click handler runs and the timer reference is dropped.
        /// </summary>
        private void progressbar_Tick(object sender, EventArgs e)
        {
            timer_0.Enabled = false;
            ((MainWindow)App.object_0).oMain.btnThumbnail_Click(null, null);
            timer_0 = null;
        }

        #endregion


        #region Page Conversion

        /// <summary>
        /// Puts one image file on a single new page and returns the saved PDF as a memory stream,
        /// or null after a logged failure.
        /// </summary>
        public MemoryStream ImageToPdfstream(string filePath)
        {
            MemoryStream tempPdfStream = null;
            try
            {
                Syncfusion.Pdf.PdfDocument loadedDocument = new PdfDocument();
                var loadedImage = new PdfBitmap(filePath);
                PdfPage pdfPage = loadedDocument.Pages.Add();
                SysDrawing::SizeF size;
                // An image taller or wider than the page's client area is drawn at the whole
                // client area's width and height, which can change its proportions. A smaller
                // image keeps its own size. Example: an image wider than the client area but not
                // as tall is still stretched to the client area's full height.
                if (loadedImage.Height > pdfPage.GetClientSize().Height || loadedImage.Width > pdfPage.GetClientSize().Width)
                    size = new SysDrawing.SizeF(pdfPage.GetClientSize().Width, pdfPage.GetClientSize().Height);
                else
                    size = new SysDrawing.SizeF(loadedImage.Width, loadedImage.Height);
                // The image is always anchored at the top-left corner of the client area.
                pdfPage.Graphics.DrawImage(loadedImage, new SysDrawing.PointF(0, 0), size);
                tempPdfStream = new MemoryStream();
                loadedDocument.Save(tempPdfStream);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: ImageToPdf: ", ex, true);
            }
            return tempPdfStream;
        }

        /// <summary>
        /// Converts a Word file with a DocToPDFConverter that is stored on MainWindow and disposed
        /// straight after the conversion. The Word document is closed before the resulting PDF is
        /// saved into the returned stream.
        /// </summary>
        public MemoryStream WordToPdfstream(string filePath)
        {
            MemoryStream tempPdfStream = null;
            try
            {
                Syncfusion.DocIO.DLS.WordDocument wordDocument = new Syncfusion.DocIO.DLS.WordDocument(filePath);
                ((MainWindow)App.object_0).converter = new DocToPDFConverter();
                ((MainWindow)App.object_0).converter.Settings.EnableFastRendering = true;
                ((MainWindow)App.object_0).converter.Settings.OptimizeIdenticalImages = true;
                // Fast rendering and deduplication of identical images are set on the converter
                // before this call, so they apply to it.
                Syncfusion.Pdf.PdfDocument pdf =  ((MainWindow)App.object_0).converter.ConvertToPDF(wordDocument);
                ((MainWindow)App.object_0).converter.Dispose();
                wordDocument.Close();
                tempPdfStream = new MemoryStream();
                pdf.Save(tempPdfStream);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: WordToPdfStream: ", ex, true);
            }
            return tempPdfStream;
        }

        /// <summary>
        /// Renders an Excel workbook to PDF in memory with Aspose.Cells, or returns null after a
        /// logged failure.
        /// </summary>
        public MemoryStream ExcelToPdfstream(string filePath)
        {
            MemoryStream tempPdfStream = null;
            try
            {
                byte[] theResult = File.ReadAllBytes(filePath);
                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(filePath);
                Aspose.Cells.PdfSaveOptions o = new Aspose.Cells.PdfSaveOptions();
                // Each sheet's columns are fitted across one page width instead of being split
                // over several pages, and output size is preferred over quality.
                o.AllColumnsInOnePagePerSheet = true;
                o.OptimizationType = Aspose.Cells.Rendering.PdfOptimizationType.MinimumSize;
                tempPdfStream = new MemoryStream();
                workbook.Save(tempPdfStream, o);

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: ExcelToPdfStream: ", ex, true);
            }
            return tempPdfStream;
        }

        /// <summary>
        /// Renders a PowerPoint presentation to a PDF stream with Aspose.Slides. Images are saved
        /// at JPEG quality 90, metafiles as PNG and text Flate-compressed, with PDF 1.5 compliance.
        /// </summary>
        public MemoryStream PPTToPdfstream(string filePath)
        {
            MemoryStream tempPdfStream = null;
            try
            {
                Presentation presentation = new Presentation(filePath);
                Aspose.Slides.Export.PdfOptions pdfOptions = new Aspose.Slides.Export.PdfOptions();
                pdfOptions.JpegQuality = 90;
                pdfOptions.SaveMetafilesAsPng = true;
                pdfOptions.TextCompression = Aspose.Slides.Export.PdfTextCompression.Flate;
                pdfOptions.Compliance = Aspose.Slides.Export.PdfCompliance.Pdf15;

                tempPdfStream = new MemoryStream();
                presentation.Save(tempPdfStream, Aspose.Slides.Export.SaveFormat.Pdf,pdfOptions);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: PptToPdfStream: ", ex, true);
            }
            return tempPdfStream;
        }

        /// <summary>
        /// Reads the whole text file into one TextFragment on a newly added Aspose page and saves
        /// the document to a memory stream. The return is null if reading or saving throws.
        /// </summary>
        public MemoryStream TextToPdfAspose(string filePath)
        {
            MemoryStream tempPdfStream = null;
            try
            {
                TextReader tr = new StreamReader(filePath);
                var pdfDocument = new Aspose.Pdf.Document();
                Aspose.Pdf.Page pdfPage = pdfDocument.Pages.Add();
                Aspose.Pdf.Text.TextFragment textFragment = new Aspose.Pdf.Text.TextFragment(tr.ReadToEnd());
                pdfPage.Paragraphs.Add(textFragment);
                tempPdfStream = new MemoryStream();
                pdfDocument.Save(tempPdfStream);

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: TextToPdfAspose: ", ex, true);
            }
            return tempPdfStream;
        }



        #endregion
        #region Insert

        /// <summary>
        /// Copies pages of a PDF into a new document and returns it saved in a memory stream; page
        /// numbers in the arguments are 1-based. "-1","-1" takes every page. A startPage containing
        /// a comma is a list of single pages and "a-b" ranges, and endPage is then ignored.
        /// Anything else is read as a start and end number. The return is null when loading or
        /// parsing fails.
        /// </summary>
        public MemoryStream ImportPagesFromPDF(cPdfDetails pdfDetails, string startPage, string endPage)
        {
            int start = 0, end = 0;
            MemoryStream pdfStream = null;
            PdfLoadedDocument _loadedDocument = null;
            try
            {
                // A protected file is opened with the password held in its details; an unprotected
                // one is opened without a password.
                if (pdfDetails.IsProtected)
                    _loadedDocument = new PdfLoadedDocument(pdfDetails.filePath, pdfDetails.password);
                else
                    _loadedDocument = new PdfLoadedDocument(pdfDetails.filePath);


                var document = new PdfDocument();

                if (startPage == "-1" && endPage == "-1")
                {
                    // Example: a 10-page file imports indices 0 through 9.
                    document.ImportPageRange(_loadedDocument, 0, _loadedDocument.PageCount - 1);
                    pdfStream = new MemoryStream();
                    document.Save(pdfStream);
                }
                else if (startPage.Contains(","))
                {
                    // Example: "1,3-4" imports index 0, then indices 2 to 3, appended in that
                    // order. Empty pieces, such as the one after a trailing comma, are skipped.
                    var values = startPage.Split(',');
                    foreach (var val in values)
                    {
                        if (!String.IsNullOrEmpty(val))
                        {
                            if (val.Contains("-"))
                            {
                                // A range is only split into its two numbers when
                                // Validation.SPPatternCheck accepts the trimmed text.
                                if (Validation.SPPatternCheck(val.Trim()))
                                {
                                    start = Convert.ToInt32(val.Trim().Split('-')[0]);
                                    end = Convert.ToInt32(val.Trim().Split('-')[1]);
                                }
                            }
                            else
                            {
                                start = Convert.ToInt32(val);
                                end = Convert.ToInt32(val);
                            }
                            // The stream is created again after each entry, so the one returned
                            // holds every entry imported so far.
                            document.ImportPageRange(_loadedDocument, start - 1, end - 1);
                            pdfStream = new MemoryStream();
                            document.Save(pdfStream);
                        }
                    }
                }
                else
                {
                    // Example: "2" and "5" import indices 1 to 4. Text that is not a number makes
                    // Convert.ToInt32 throw; the catch logs it and null is returned.
                    start = Convert.ToInt32(startPage);
                    end = Convert.ToInt32(endPage);
                    document.ImportPageRange(_loadedDocument, start - 1, end - 1);
                    pdfStream = new MemoryStream();
                    document.Save(pdfStream);
                }
                return pdfStream;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: ImportPagesFromPDF: ", ex, true);
            }
            return pdfStream;
        }

        #endregion
        #region Compress

        /// <summary>
        /// Opens the tab's document again from the view's method_2(), with string_1 as the password
        /// when bool_0 is set. It attaches compression settings and returns the document without
        /// saving it. Returns null if opening fails.
        /// </summary>
        public PdfLoadedDocument CompressPdf(eCompressLevel level)
        {

            PdfLoadedDocument loadedDocument = null;
            PdfCompressionOptions compressOptions = null;
            ucSingleThumbNailView ucSingleThumbNailView_ = null;
            try
            {
                ucSingleThumbNailView_ = cGlobalSettings.smethod_126();
                if (!ucSingleThumbNailView_.bool_0)
                    loadedDocument = new PdfLoadedDocument(ucSingleThumbNailView_.method_2());
                else
                    loadedDocument = new PdfLoadedDocument(ucSingleThumbNailView_.method_2(), ucSingleThumbNailView_.string_1);

                loadedDocument.Compression = PdfCompressionLevel.Best;
                compressOptions = new PdfCompressionOptions();
                // Metadata removal, page content optimisation and image compression apply at every
                // level; only the image quality depends on the level.
                compressOptions.RemoveMetadata = true;
                compressOptions.OptimizePageContents = true;
                compressOptions.CompressImages = true;
                switch (level)
                {
                    // A higher compression level means a lower image quality: High 10, Medium 50,
                    // Low 80. Any other level leaves ImageQuality at the options' default.
                    case eCompressLevel.High:
                        compressOptions.ImageQuality = 10;
                        break;
                    case eCompressLevel.Medium:
                        compressOptions.ImageQuality = 50;
                        break;
                    case eCompressLevel.Low:
                        compressOptions.ImageQuality = 80;
                        break;
                }

                loadedDocument.CompressionOptions = compressOptions;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("CompressPdf: ", ex, true);
            }
            finally
            {
                compressOptions = null;
                ucSingleThumbNailView_ = null;
            }
            return loadedDocument;
        }

        #endregion

        #region Combine

        /// <summary>
        /// Builds one new document from every entry of MainWindow's observableCollection_0, in
        /// order. PDFs contribute their selected pages; Excel, Word, image, PowerPoint and text
        /// files are converted first. A conversion that returns null adds no pages. Any exception
        /// is logged and the document built so far is returned.
        /// </summary>
        public PdfDocument CombineFiles()
        {
            PdfDocument newPDFDoc = null;
            PdfLoadedDocument loadedDocument = null;
            try
            {
                newPDFDoc = new PdfDocument();
                MemoryStream pdfStream = new MemoryStream();
                PdfMergeOptions mergeOptions = new PdfMergeOptions();
                mergeOptions.OptimizeResources = true;
                for (int i = 0; i < ((MainWindow)App.object_0).observableCollection_0.Count; i++)
                {
                    // Progress is reported before each file as i*100/Count. Example: with 4 files
                    // the handler receives 0, 25, 50 and 75.
                    if (progressChangeEvent_0 != null)
                        progressChangeEvent_0(null, ((i * 100) / ((MainWindow)App.object_0).observableCollection_0.Count));
                    string tempExt = Path.GetExtension(((MainWindow)App.object_0).observableCollection_0[i].filePath);
                    // Extensions are compared after ToLower and Trim, so ".PDF" and ".pdf" take
                    // the same branch.
                    if (tempExt.ToLower().Trim() == ".pdf")
                        pdfStream = ImportPagesFromPDF(((MainWindow)App.object_0).observableCollection_0[i], ((MainWindow)App.object_0).observableCollection_0[i].startPage, ((MainWindow)App.object_0).observableCollection_0[i].endPage);
                    else if (tempExt.ToLower().Trim() == ".xls" || tempExt.ToLower().Trim() == ".xlsx")
                        pdfStream = ExcelToPdfstream(((MainWindow)App.object_0).observableCollection_0[i].filePath);
                    if (tempExt.ToLower().Trim() == ".doc" || tempExt.ToLower().Trim() == ".docx")
                        pdfStream = WordToPdfstream(((MainWindow)App.object_0).observableCollection_0[i].filePath);
                    if (tempExt.ToLower().Trim() == ".jpg" || tempExt.ToLower().Trim() == ".jpeg" || tempExt.ToLower().Trim() == ".tiff" || tempExt.ToLower().Trim() == ".png" || tempExt.ToLower().Trim() == ".bmp" || tempExt.ToLower().Trim() == ".gif")
                        pdfStream = ImageToPdfstream(((MainWindow)App.object_0).observableCollection_0[i].filePath);
                    if (tempExt.ToLower().Trim() == ".pptx" || tempExt.ToLower().Trim() == ".ppt")
                        pdfStream = PPTToPdfstream(((MainWindow)App.object_0).observableCollection_0[i].filePath);
                    if (tempExt.ToLower().Trim() == ".txt")
                        pdfStream = TextToPdfAspose(((MainWindow)App.object_0).observableCollection_0[i].filePath);

                    if (pdfStream != null )
                    {
                        // Each converted stream is opened as a loaded document, and all of its
                        // pages are appended after those already in newPDFDoc.
                        loadedDocument = new PdfLoadedDocument(pdfStream);
                        AddPDFDocPageByPage(loadedDocument, newPDFDoc);
                    }
                }

                PdfDocumentBase.Merge(newPDFDoc, mergeOptions);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: CombinePDF: ", ex, true);
            }
            return newPDFDoc;
        }

        /// <summary>
        /// Appends every page of the loaded document, indices 0 to PageCount-1, to the end of
        /// newPDFDoc and returns that same object.
        /// </summary>
        internal PdfDocument AddPDFDocPageByPage(PdfLoadedDocument pdfLoadedDocument, PdfDocument newPDFDoc)
        {
            newPDFDoc.ImportPageRange(pdfLoadedDocument, 0, pdfLoadedDocument.PageCount - 1);
            return newPDFDoc;
        }
        #endregion

        #region OCR

        /// <summary>
        /// Starts OCR on the active tab. With no open view it starts the browse flow instead. On
        /// TryOrBuy status with bIsRemoveNagAd set, it shows the unlock-feature window. Otherwise
        /// it needs an operating system major version of 10 or higher and a true result from
        /// MainWindow.method_55 before it opens the OCR dialog. App.smethod_0 runs in the finally
        /// on every path, including after a logged exception.
        /// </summary>
        internal void PerformOCR()
        {
            try
            {

                ucSingleThumbNailView ucSingleThumbNailView_ = cGlobalSettings.smethod_126();
                if (ucSingleThumbNailView_ != null)
                {
                    cClientEnum.enProductStatus enProductStatus = ((MainWindow)App.object_0).GetProductStatus();
                    // The unlock window is shown only when both conditions hold; either one alone
                    // lets OCR go ahead.
                    if (!(enProductStatus == cClientEnum.enProductStatus.TryOrBuy && cGlobalSettings.bIsRemoveNagAd))
                    {
                        switch (cGlobalSettings.smethod_21().Major)
                        {
                            // Example: a major version of 6 falls to the default branch and shows
                            // the OS error message instead of the OCR dialog.
                            case int n when n >= 10:
                                if (((MainWindow)App.object_0).method_55())
                                {
                                    // The library licence is initialised and bOCRPerformed is
                                    // reset before the dialog opens. The dialog is given the
                                    // viewer's page count for its options.
                                    ComPdfKit.InitializeLicense();
                                    cGlobalSettings.bOCRPerformed = false;
                                    ((MainWindow)App.object_0).frmSingleOCR_0 = new frmSingleOCR();
                                    ((MainWindow)App.object_0).frmSingleOCR_0.SetOCROptions(((PdfDocumentView)ucSingleThumbNailView_.singleThumbDocViewer).PageCount);
                                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmSingleOCR_0, null, true);
                                }
                                break;
                            default:
                                ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_PERFORM_OCR_OSERR"), (MainWindow)App.object_0, false);
                                break;
                        }
                    }
                    else
                    {
                        ((MainWindow)App.object_0).Show_UnlockProFeature(((MainWindow)App.object_0), cTrackingParameters.eNagName.UnlockFeatureNag_PerformOCR.ToString());
                    }
                }
                else
                {
                    ((MainWindow)App.object_0).oMain.btnBrowse_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: PerformOCR: ", ex, true);
            }
            finally
            {
                App.smethod_0();
            }
        }

        /// <summary>
        /// Reports whether both the binaries folder and the data folder exist under the OCR root
        /// from cGlobalSettings.smethod_15. The out paths are set even when the result is false,
        /// and stay empty strings if building them throws.
        /// </summary>
        internal bool CheckOCRHelperFileExist(out string exeDir, out string tessdataDir)
        {
            bool response = false;
            exeDir = "";
            tessdataDir = "";
            try
            {
                string strOCR = cGlobalSettings.smethod_15();
                exeDir = System.IO.Path.Combine(strOCR, "TesseractBinaries");
                tessdataDir = System.IO.Path.Combine(strOCR, Tessdata);

                if (System.IO.Directory.Exists(exeDir) && System.IO.Directory.Exists(tessdataDir))
                    response = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFConverter:: bCheckForOCRHelperFilesExist: ", ex, true);
            }
            return response;
        }
        /// <summary>
        /// Fetches the OCR components again from scratch. The whole OCR root is deleted first, an
        /// x64 or x86 archive is downloaded into it and extracted there, and the folders are then
        /// checked. Progress is reported at 0, 30, 70 and 100. The result is false when the
        /// download leaves no file or anything throws.
        /// </summary>
        internal bool DownloadOCRHelperFiles(out string exeDir, out string tessdataDir)
        {
            bool response = false;
            exeDir = "";
            tessdataDir = "";
            try
            {
                string ocrDir = cGlobalSettings.smethod_15();
                if (System.IO.Directory.Exists(ocrDir))
                    System.IO.Directory.Delete(ocrDir,true);
                if (progressChangeEvent_0 != null)
                    progressChangeEvent_0(cResourceManager.GetString("IDS_DOWNLOAD_OCR_COMPONENTS"), 0);

                // The downloader is created on first use and kept in csDownloadFile_0 for later
                // calls.
                if (csDownloadFile_0 == null)
                {
                    csDownloadFile_0 = new csDownloadFile();
                }


                if (progressChangeEvent_0 != null)
                    progressChangeEvent_0(cResourceManager.GetString("IDS_DOWNLOAD_OCR_COMPONENTS"), 30);

                string downloadUrl = cSystemInfo.Is64() ? ConverterHelper.GetTesseractX64Url() : ConverterHelper.GetTesseractX86Url();

                string downloadedFileName = "";

                // The archive is written into the OCR root deleted above, and its full name comes
                // back through downloadedFileName.
                csDownloadFile_0.method_2(downloadUrl, "OCRHelper", cGlobalSettings.smethod_15(), out downloadedFileName);
                if (progressChangeEvent_0 != null)
                    progressChangeEvent_0(cResourceManager.GetString("IDS_DOWNLOAD_OCR_COMPONENTS"), 70);
                if (System.IO.File.Exists(downloadedFileName))
                {
                    System.IO.Compression.ZipFile.ExtractToDirectory(downloadedFileName, ocrDir);

                    if (progressChangeEvent_0 != null)
                        progressChangeEvent_0("Downloading component required to perform OCR, please wait..", 100);

                    // The result is that of the folder check, so an archive that unpacks without
                    // both folders still yields false.
                    response = CheckOCRHelperFileExist(out exeDir, out tessdataDir);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFConverter:: DownloadOCRHelperFiles: ", ex, true);
            }
            return response;
        }
        /// <summary>
        /// Passes a value and message to progressChangeEvent_0. The call is made without the null
        /// check used elsewhere, so a handler must be attached before this runs.
        /// </summary>
        internal void PdfConversionProgress(int value, string msg = "")
        {
            progressChangeEvent_0(msg, value);
        }

        /// <summary>
        /// Classifies a PDF file with Aspose's PdfExtractor by whether it yields any text bytes and
        /// whether it has at least one image. Text only gives TextPDF, images only ImageDF, both
        /// ImageTextPDF, neither NoImageNoTextPDF. Exceptions are not caught here.
        /// </summary>
        public ePDFContentType GetPDFContentType(string loadedDocumentFilePath)
        {
            ePDFContentType retValue = ePDFContentType.None;
            MemoryStream textPDFStreamTemp = new MemoryStream();
            PdfExtractor extractor = new PdfExtractor();
            extractor.BindPdf(loadedDocumentFilePath);
            extractor.ExtractText();
            extractor.GetText(textPDFStreamTemp);
            // Any text output of at least one byte counts as text, whitespace included.
            bool isTextPDF = textPDFStreamTemp.Length >= 1 ? true : false;
            extractor.ExtractImage();
            bool isImagePDF = extractor.HasNextImage();
            if (isTextPDF && !isImagePDF)
            {
                retValue = ePDFContentType.TextPDF;
            }
            else if (!isTextPDF && isImagePDF)
            {
                retValue = ePDFContentType.ImageDF;
            }
            else if (isTextPDF && isImagePDF)
            {
                retValue = ePDFContentType.ImageTextPDF;
            }
            else
            {
                if (!isTextPDF && !isImagePDF)
                    retValue = ePDFContentType.NoImageNoTextPDF;
            }
            return retValue;
        }


        /// <summary>
        /// Decides from the document held in dictionary_0 under selectedPdfDocKey whether every
        /// page looks scanned: no text but at least one image. The first page with non-blank text,
        /// or with no images, ends the loop with false. A document with no pages gives true; an
        /// exception is logged and gives false. Example: page 1 has only an image and page 2 has
        /// text, so the result is false.
        /// </summary>
        public bool IsScannedPdf(string loadedDocumentFilePath, int selectedPdfDocKey)
        {
            bool textexists = false;
            System.Drawing.Image[] imgarray = null;
            try
            {
                foreach (Syncfusion.Pdf.PdfPageBase page in cGlobalSettings.dictionary_0[selectedPdfDocKey].Pages)
                {
                    try
                    {
                        string strPageText = page.ExtractText();
                        imgarray = page.ExtractImages();

                        if ((!string.IsNullOrWhiteSpace(strPageText) || imgarray.Length <= 0))
                        {
                            textexists = true; break;
                        }
                    }
                    finally
                    {

                        imgarray = null;
                    }
                }
                return !textexists;

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: IsScannedPdf: ", ex, true);
            }
            finally
            {
                imgarray = null;
            }
            return false;
        }

        /// <summary>
        /// Runs the helper executable from the cGlobalSettings.smethod_35 folder in a hidden
        /// window, with arguments that pair the .pdf extension with the application's own
        /// executable entry. It waits for the helper to exit, then writes the helper's standard
        /// output to the console. Failures are logged.
        /// </summary>
        internal void setDefaultViewer()
        {
            try
            {
                string directoryPath = cGlobalSettings.smethod_35();
                string fullPath = Path.Combine(directoryPath, GetExeFileName());

                ProcessStartInfo psi = new ProcessStartInfo(fullPath);
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.FileName = fullPath;
                psi.Arguments = ".pdf Applications\\TelveVio.exe";
                psi.RedirectStandardOutput = true; psi.UseShellExecute = false;
                using (Process proc = new Process())
                {
                    proc.StartInfo = psi;
                    proc.Start();
                    proc.WaitForExit();
                    string output = proc.StandardOutput.ReadToEnd();
                    Console.WriteLine(output);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: setDefaultViewer: ", ex, true);
            }
        }

        /// <summary>
        /// Reads the current user's ProgId for .pdf from the Explorer UserChoice key and compares
        /// it, ignoring case and surrounding spaces, with the application's executable entry. If
        /// the key is missing, OpenSubKey returns null and the next call throws. The catch logs
        /// that, and the method returns false.
        /// </summary>
        internal bool IsDefaultExist()
        {
            try
            {
                Microsoft.Win32.RegistryKey loRegistrykey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice");
                object loObject = loRegistrykey.GetValue("ProgId");
                if (loObject != null)
                {
                    if (Convert.ToString(loObject).Trim().ToLower().Equals(@"Applications\TelveVio.exe".Trim().ToLower()))
                        return true;
                }
            }
            catch(Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: IsDefaultExist: ", ex, true);
            }
            return false;
        }

        #endregion
        #region Members callers use that no piece defined
        // OCR helper folder name and its downloader (CheckOCRHelperFileExist, DownloadOCRHelperFiles).
        private const string Tessdata = "tessdata";
        /// <summary>
        /// Reused by DownloadOCRHelperFiles once it has created it.
        /// </summary>
        private csDownloadFile csDownloadFile_0;

        // The helper setDefaultViewer runs: MainWindow copies SetUserFTA.exe from the program's folder.
        private string GetExeFileName()
        {
            // The name is combined with the cGlobalSettings.smethod_35 folder by setDefaultViewer.
            return "SetUserFTA.exe";
        }

        // Annotation tools on the viewer: the tool's mode and what it writes into the annotations the user adds with it
        // (the panel's sliders give opacity in percent). Shapes: an arrow or a line takes the panel's fill colour.
        internal void method_2(PdfDocumentView pdfDocumentView_0, PdfViewerAnnotationMode pdfViewerAnnotationMode_0, System.Windows.Media.Color fillColor, System.Windows.Media.Color strokeColor, float opacity, float width, bool isArrow)
        {
            // A null viewer is ignored; otherwise the viewer is switched to the given mode and
            // that mode's settings are filled in.
            if (pdfDocumentView_0 == null)
                return;
            pdfDocumentView_0.AnnotationMode = pdfViewerAnnotationMode_0;
            AnnotationSettings settings = pdfDocumentView_0.GetAnnotationSettings(pdfViewerAnnotationMode_0);
            // Only the Line mode takes its stroke colour from fillColor; every other mode uses
            // strokeColor.
            settings.Color = pdfViewerAnnotationMode_0 == PdfViewerAnnotationMode.Line ? fillColor : strokeColor;
            settings.FillColor = fillColor;
            // Percent becomes the 0 to 1 fraction the settings take. Example: 60 becomes 0.6.
            settings.Opacity = opacity / 100f;
            settings.Thickness = width;
            settings.LineEndArrow = isArrow;
        }

        internal void method_3(PdfDocumentView pdfDocumentView_0, Syncfusion.Pdf.Interactive.PdfRubberStampAnnotationIcon icon, float opacity)
        {
            if (pdfDocumentView_0 == null)
                return;
            // Switches the viewer to stamp mode with the chosen icon and opacity (percent divided
            // by 100).
            pdfDocumentView_0.AnnotationMode = PdfViewerAnnotationMode.Stamp;
            AnnotationSettings settings = pdfDocumentView_0.GetAnnotationSettings(PdfViewerAnnotationMode.Stamp);
            settings.Icon = icon;
            settings.Opacity = opacity / 100f;
        }

        internal void method_4(PdfDocumentView pdfDocumentView_0, float opacity, float width, System.Windows.Media.Color color)
        {
            if (pdfDocumentView_0 == null)
                return;
            // Switches the viewer to ink mode with the pen colour, the opacity as a fraction and
            // the stroke width.
            pdfDocumentView_0.AnnotationMode = PdfViewerAnnotationMode.Ink;
            AnnotationSettings settings = pdfDocumentView_0.GetAnnotationSettings(PdfViewerAnnotationMode.Ink);
            settings.Color = color;
            settings.Opacity = opacity / 100f;
            settings.Thickness = width;
        }

        internal void method_5(PdfDocumentView pdfDocumentView_0)
        {
            // With the eraser mode set, the viewer removes ink strokes instead of drawing them.
            if (pdfDocumentView_0 != null)
                pdfDocumentView_0.AnnotationMode = PdfViewerAnnotationMode.InkEraser;
        }

        // Free text (a callout with isCallout): border colour and width, fill, font, its size and colour.
        internal void method_6(PdfDocumentView pdfDocumentView_0, float opacity, float width, string fontSize, string fontFamily, System.Windows.Media.Color fillColor, System.Windows.Media.Color borderColor, System.Windows.Media.Color fontColor, bool isCallout)
        {
            if (pdfDocumentView_0 == null)
                return;
            pdfDocumentView_0.AnnotationMode = PdfViewerAnnotationMode.FreeText;
            FreeTextAnnotationSettings settings = pdfDocumentView_0.FreeTextAnnotationSettings;
            float size;
            // The size is parsed with the current culture. Example: "12" sets 12, while "abc"
            // leaves the previous font size in place.
            if (float.TryParse(fontSize, out size))
                settings.FontSize = size;
            settings.FontFamily = fontFamily;
            settings.FillColor = fillColor;
            settings.Color = borderColor;
            settings.FontColor = fontColor;
            settings.Opacity = opacity / 100f;
            settings.Thickness = width;
            settings.IsCallout = isCallout;
        }

        internal void addStickyNote(PdfDocumentView pdfDocumentView_0, float opacity, System.Windows.Media.Color color)
        {
            if (pdfDocumentView_0 == null)
                return;
            // Switches to sticky-note mode with the note colour and opacity (percent divided by
            // 100).
            pdfDocumentView_0.AnnotationMode = PdfViewerAnnotationMode.StickyNote;
            AnnotationSettings settings = pdfDocumentView_0.GetAnnotationSettings(PdfViewerAnnotationMode.StickyNote);
            settings.Color = color;
            settings.Opacity = opacity / 100f;
        }

        // Highlight, underline, strike-out and squiggly: the tool and its colour.
        internal void SetAnnotationColor(PdfDocumentView pdfDocumentView_0, PdfViewerAnnotationMode pdfViewerAnnotationMode_0, System.Windows.Media.Color color)
        {
            if (pdfDocumentView_0 == null)
                return;
            pdfDocumentView_0.AnnotationMode = pdfViewerAnnotationMode_0;
            // The colour is written to the settings of the same mode that has just been selected.
            pdfDocumentView_0.GetAnnotationSettings(pdfViewerAnnotationMode_0).Color = color;
        }

        // Search box of ucMain: previous / next page holding the text.
        internal void method_10(PdfDocumentView pdfDocumentView_0)
        {
            // Searches backwards from the current page, as GoToPageWithText does with step -1.
            GoToPageWithText(pdfDocumentView_0, -1);
        }

        internal void method_11(PdfDocumentView pdfDocumentView_0)
        {
            // Searches forwards from the current page, as GoToPageWithText does with step 1.
            GoToPageWithText(pdfDocumentView_0, 1);
        }

        /// <summary>
        /// Goes to the nearest page, in the step's direction, whose text contains the search box
        /// text, ignoring case and wrapping around the document. Nothing happens with no viewer, no
        /// document or an empty search text.
        /// </summary>
        private void GoToPageWithText(PdfDocumentView pdfDocumentView_0, int step)
        {
            string text = ((MainWindow)App.object_0).oMain.txtSearch.Text;
            if (pdfDocumentView_0 == null || pdfDocumentView_0.LoadedDocument == null || string.IsNullOrEmpty(text))
                return;
            int count = pdfDocumentView_0.PageCount;
            for (int i = 1; i <= count; i++)
            {
                // CurrentPageIndex is 1-based and ExtractText takes 0-based indices; the double
                // modulo keeps negative steps in range. Example: with 5 pages, page 1 current and
                // step -1, i=1 gives ((0-1)%5+5)%5 = 4, the last page. At i = count the current
                // page itself is checked last.
                int index = ((pdfDocumentView_0.CurrentPageIndex - 1 + step * i) % count + count) % count;
                TextLines lines;
                if (pdfDocumentView_0.ExtractText(index, out lines).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    pdfDocumentView_0.GoToPageAtIndex(index);
                    return;
                }
            }
        }

        // After an edit or a tab switch: the tab's unsaved mark (the viewer holds a change since the document was
        // loaded, or the tab already had one) and the page count of the footer.
        internal void UpdateTitleAsterisk(PdfDocumentView pdfDocumentView_0)
        {
            ViewModel.TabItemModel tabItemModel = cGlobalSettings.smethod_125();
            // The mark is set through smethod_127 either when the tab already allows saving or
            // when the viewer has an undoable change.
            if (pdfDocumentView_0 != null && tabItemModel != null && (tabItemModel.IsSaveOptionEnabled || pdfDocumentView_0.CanUndo))
                cGlobalSettings.smethod_127();
        }

        internal void UpdatePageCount(PdfDocumentView pdfDocumentView_0)
        {
            // The footer shows the viewer's page count only while a document is loaded.
            if (pdfDocumentView_0 != null && pdfDocumentView_0.LoadedDocument != null)
                ((MainWindow)App.object_0).oMain.txtTotalPages.Text = Convert.ToString(pdfDocumentView_0.PageCount);
        }


        // True when the file opens only with a password (batch forms, OCR): the open throws either of the two
        // exceptions that the password window's callers (ucSingleThumbNailView, frmBatchPassword) take for that.
        internal bool method_18(string string_0)
        {
            try
            {
                // The file is opened without a password and closed at once; only the two
                // password-related exception types turn into true.
                new PdfLoadedDocument(string_0).Close(true);
                return false;
            }
            catch (Exception ex) when (ex is PdfInvalidPasswordException || ex is PdfDocumentException)
            {
                return true;
            }
            catch (Exception ex)
            {
                // Any other failure is logged and treated as not protected.
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: method_18: ", ex, true);
                return false;
            }
        }

        // Password protect (user and owner passwords) and unprotect the open document, with the level, scope and
        // restrictions that frmSetPasswordWithRestriction stored on its view (ApplySecuritySettings).
        internal PdfLoadedDocument method_19(string string_0, string string_1)
        {
            // Applies the given user and owner passwords to the viewer's current document, with
            // the view's stored algorithm, encryption scope and eight restriction flags. The same
            // document object is returned.
            ucSingleThumbNailView view = cGlobalSettings.smethod_126();
            PdfLoadedDocument pdfLoadedDocument = cGlobalSettings.smethod_124().LoadedDocument;
            SetSecurity(pdfLoadedDocument.Security, string_0, string_1, view.eSecurityLevel_0, view.eEncryptLevel_0,
                view.bool_6, view.bool_7, view.bool_8, view.bool_9, view.bool_10, view.bool_11, view.bool_12, view.bool_13);
            return pdfLoadedDocument;
        }

        // The view's flags are true where an action is not allowed, as the view reads them back from a loaded document:
        // assembling, editing, commenting, filling forms, copying, copying for accessibility, printing, printing at
        // high quality (bool_13: low resolution only).
        public void SetSecurity(Syncfusion.Pdf.Security.PdfSecurity security, string userPassword, string ownerPassword,
            eSecurityLevel securityLevel, eEncryptLevel encryptLevel, bool noAssemble, bool noEdit, bool noComments,
            bool noFill, bool noCopy, bool noAccessCopy, bool noPrint, bool lowPrint)
        {
            // Maps the view's choices onto a PdfSecurity. Only RC4_128 picks RC4 and only AES_256
            // picks a 256-bit key. So AES_128 gives AES with a 128-bit key, and RC4_128 gives RC4
            // with a 128-bit key.
            security.UserPassword = userPassword;
            security.OwnerPassword = ownerPassword;
            security.Algorithm = securityLevel == eSecurityLevel.RC4_128 ? Syncfusion.Pdf.Security.PdfEncryptionAlgorithm.RC4 : Syncfusion.Pdf.Security.PdfEncryptionAlgorithm.AES;
            security.KeySize = securityLevel == eSecurityLevel.AES_256 ? Syncfusion.Pdf.Security.PdfEncryptionKeySize.Key256Bit : Syncfusion.Pdf.Security.PdfEncryptionKeySize.Key128Bit;
            // All and Except_Metadata pick their own options; every other level encrypts only the
            // attachments.
            security.EncryptionOptions = encryptLevel == eEncryptLevel.All ? Syncfusion.Pdf.Security.PdfEncryptionOptions.EncryptAllContents
                : encryptLevel == eEncryptLevel.Except_Metadata ? Syncfusion.Pdf.Security.PdfEncryptionOptions.EncryptAllContentsExceptMetadata
                : Syncfusion.Pdf.Security.PdfEncryptionOptions.EncryptOnlyAttachments;
            // Each permission is added only when its "no" flag is false. Example: with every flag
            // false all eight permissions are added.
            Syncfusion.Pdf.Security.PdfPermissionsFlags permissions = Syncfusion.Pdf.Security.PdfPermissionsFlags.Default;
            if (!noAssemble) permissions |= Syncfusion.Pdf.Security.PdfPermissionsFlags.AssembleDocument;
            if (!noEdit) permissions |= Syncfusion.Pdf.Security.PdfPermissionsFlags.EditContent;
            if (!noComments) permissions |= Syncfusion.Pdf.Security.PdfPermissionsFlags.EditAnnotations;
            if (!noFill) permissions |= Syncfusion.Pdf.Security.PdfPermissionsFlags.FillFields;
            if (!noCopy) permissions |= Syncfusion.Pdf.Security.PdfPermissionsFlags.CopyContent;
            if (!noAccessCopy) permissions |= Syncfusion.Pdf.Security.PdfPermissionsFlags.AccessibilityCopyContent;
            if (!noPrint) permissions |= Syncfusion.Pdf.Security.PdfPermissionsFlags.Print;
            // Full-quality printing needs printing allowed as well. Example: noPrint false and
            // lowPrint true grant Print alone.
            if (!noPrint && !lowPrint) permissions |= Syncfusion.Pdf.Security.PdfPermissionsFlags.FullQualityPrint;
            // Without passwords (remove password) the permissions stay Default, as RemovePassword's checks expect.
            security.Permissions = string.IsNullOrEmpty(userPassword) && string.IsNullOrEmpty(ownerPassword) ? Syncfusion.Pdf.Security.PdfPermissionsFlags.Default : permissions;
        }

        internal PdfLoadedDocument method_20()
        {
            // Clears both passwords on the viewer's current document and returns it; the change
            // reaches a file only when a caller saves it.
            PdfLoadedDocument pdfLoadedDocument = cGlobalSettings.smethod_124().LoadedDocument;
            pdfLoadedDocument.Security.UserPassword = string.Empty;
            pdfLoadedDocument.Security.OwnerPassword = string.Empty;
            return pdfLoadedDocument;
        }

        // Search and redact: the first item holds one child per word that contains the text.
        internal List<SearchRedact> method_22(string string_0)
        {
            // The viewer is fetched through the Dispatcher so this can run off the UI thread.
            SearchRedact searchRedact = new SearchRedact { Text = string_0 };
            PdfDocumentView pdfDocumentView = null;
            ((MainWindow)App.object_0).Dispatcher.Invoke(() => pdfDocumentView = cGlobalSettings.smethod_124());
            if (pdfDocumentView != null && pdfDocumentView.LoadedDocument != null)
            {
                for (int i = 0; i < pdfDocumentView.PageCount; i++)
                {
                    TextLines lines;
                    pdfDocumentView.ExtractText(i, out lines);
                    if (lines == null)
                        continue;
                    foreach (TextLine line in lines)
                    {
                        foreach (TextWord word in line.WordCollection)
                        {
                            // Example: searching "pay" adds one child each for "payment" and
                            // "Repay". A child records the whole line's text, the 0-based page
                            // index and the word's own bounds.
                            if (word.Text.IndexOf(string_0, StringComparison.OrdinalIgnoreCase) >= 0)
                                searchRedact.Children.Add(new SearchRedact { Text = line.Text, PageIndex = i, Bounds = word.Bounds });
                        }
                    }
                }
            }
            return new List<SearchRedact> { searchRedact };
        }

        /// <summary>
        /// Marks the checked search results for redaction. With bool_0 set, the earlier marks are
        /// cleared, the marked regions are redacted, and the tab is flagged as changed through
        /// smethod_127. Without it, marks are only added. An empty or null list does nothing.
        /// </summary>
        internal void method_23(List<SearchRedact> list_0, bool bool_0)
        {
            PdfDocumentView pdfDocumentView = cGlobalSettings.smethod_124();
            if (pdfDocumentView == null || list_0 == null || list_0.Count == 0 || list_0[0] == null)
                return;
            // Apply: the marks the search made are cleared first, so that only the matches still checked are redacted.
            if (bool_0)
                pdfDocumentView.PageRedactor.MarkRegions(pdfDocumentView.CurrentPageIndex, new List<SysDrawing.RectangleF>(), true);
            foreach (SearchRedact searchRedact in list_0[0].Children)
            {
                // PageIndex from the search is 0-based, and MarkRegions takes the page number,
                // hence +1.
                if (searchRedact.IsChecked)
                    pdfDocumentView.PageRedactor.MarkRegions(searchRedact.PageIndex + 1, new List<SysDrawing.RectangleF> { searchRedact.Bounds }, false);
            }
            if (bool_0)
            {
                pdfDocumentView.PageRedactor.ApplyRedaction();
                cGlobalSettings.smethod_127();
            }
        }

        // Colour of a link or note icon drawn on a page layer (PDFActionManager.SplitExtractAndComments).
        private void method_55(PdfTextWebLink pdfTextWebLink_0, SysDrawing.Color color_0)
        {
            // Sets the link's drawing colour.
            pdfTextWebLink_0.Color = color_0;
        }

        // Duplicate pages: the thumbnail entry of a page, given as its number (1-based) plus one, as AddDuplicatePage
        // passes it; its Id is the page's index in the document.
        private cPDFLoadDoc ShowDuplicateSingleView(int int_0)
        {
            ucSingleThumbNailView ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();
            // Example: AddDuplicatePage passes 3 for page 2, and the entry with nPageNumber 2 is
            // returned; null when no entry matches.
            return ucSingleThumbNailView_0.singleThumbNailViewModel_0.pdfPages.FirstOrDefault(x => x.nPageNumber == int_0 - 1);
        }

        // A page's rotation turned a quarter clockwise / counter-clockwise.
        private PdfPageRotateAngle RotateClockWiseLayoutOptions(PdfPageRotateAngle pdfPageRotateAngle_0)
        {
            // Steps a quarter turn clockwise: 0 to 90, 90 to 180, 180 to 270, and 270, through the
            // default, back to 0.
            switch (pdfPageRotateAngle_0)
            {
                case PdfPageRotateAngle.RotateAngle0: return PdfPageRotateAngle.RotateAngle90;
                case PdfPageRotateAngle.RotateAngle90: return PdfPageRotateAngle.RotateAngle180;
                case PdfPageRotateAngle.RotateAngle180: return PdfPageRotateAngle.RotateAngle270;
                default: return PdfPageRotateAngle.RotateAngle0;
            }
        }

        private PdfPageRotateAngle RotateCounterClockWiseLayoutOptions(PdfPageRotateAngle pdfPageRotateAngle_0)
        {
            // Steps a quarter turn counter-clockwise: 0 to 270, 270 to 180, 180 to 90, and 90,
            // through the default, back to 0.
            switch (pdfPageRotateAngle_0)
            {
                case PdfPageRotateAngle.RotateAngle0: return PdfPageRotateAngle.RotateAngle270;
                case PdfPageRotateAngle.RotateAngle270: return PdfPageRotateAngle.RotateAngle180;
                case PdfPageRotateAngle.RotateAngle180: return PdfPageRotateAngle.RotateAngle90;
                default: return PdfPageRotateAngle.RotateAngle0;
            }
        }

        // After a rotation: the page's thumbnail drawn again from the document (as ucSingleThumbNailView.ExportAsImage).
        private void UpdatePageThumbnail(int int_0)
        {
            try
            {
                ucSingleThumbNailView ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();
                // int_0 is the entry's position in the thumbnail list; positions outside the list,
                // or no open view, are ignored.
                if (ucSingleThumbNailView_0 == null || int_0 < 0 || int_0 >= ucSingleThumbNailView_0.singleThumbNailViewModel_0.pdfPages.Count)
                    return;
                cPDFLoadDoc cPDFLoadDoc_0 = ucSingleThumbNailView_0.singleThumbNailViewModel_0.pdfPages[int_0];
                PdfLoadedDocument pdfLoadedDocument_0 = cGlobalSettings.dictionary_0[ucSingleThumbNailView_0.method_0()];
                // The page is drawn at its own size from the document in dictionary_0, using the
                // entry's Id as the page index.
                SysDrawing.SizeF size = pdfLoadedDocument_0.Pages[cPDFLoadDoc_0.Id].Size;
                SysDrawing.Bitmap bitmap = pdfLoadedDocument_0.ExportAsImage(cPDFLoadDoc_0.Id, size, true);
                // AngleRotate goes back to 0, because the new image is drawn straight from the
                // document page.
                cPDFLoadDoc_0.AngleRotate = 0;
                cPDFLoadDoc_0.imgPage = ImagingEx.smethod_0(bitmap);
                cPDFLoadDoc_0.method_20(size);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: UpdatePageThumbnail: ", ex, true);
            }
        }

        // Pages dropped in a new order among the thumbnails (ucMain.method_72): the document takes the same order.
        internal void ReorderPages()
        {
            ucSingleThumbNailView ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();
            if (ucSingleThumbNailView_0 == null)
                return;
            PdfDocumentView pdfDocumentView_0 = (PdfDocumentView)ucSingleThumbNailView_0.singleThumbDocViewer;
            // The thumbnails' Ids, in their new display order, give the document's new page order.
            // Example: Ids [2, 0, 1] put old page 2 first.
            int[] orderArray = ucSingleThumbNailView_0.singleThumbNailViewModel_0.pdfPages.Select(x => x.Id).ToArray();
            pdfDocumentView_0.PageOrganizer.ReArrange(orderArray);
            // The Ids are renumbered only after ReArrange has read them. Afterwards each entry's
            // Id equals its new index and nPageNumber equals that index plus 1.
            for (int i = 0; i < ucSingleThumbNailView_0.singleThumbNailViewModel_0.pdfPages.Count; i++)
            {
                ucSingleThumbNailView_0.singleThumbNailViewModel_0.pdfPages[i].Id = i;
                ucSingleThumbNailView_0.singleThumbNailViewModel_0.pdfPages[i].PageVisibleIndex = i;
                ucSingleThumbNailView_0.singleThumbNailViewModel_0.pdfPages[i].nPageNumber = i + 1;
            }
            // The shared map gets the reordered document, and smethod_127 flags the tab as
            // changed.
            cGlobalSettings.dictionary_0[ucSingleThumbNailView_0.method_0()] = pdfDocumentView_0.LoadedDocument;
            cGlobalSettings.smethod_127();
        }

        // Undo / redo on the Syncfusion viewer (ucHeader): the viewer keeps the document's states; the tab's
        // thumbnails and page count follow the state shown.
        internal void Undo(PdfDocumentView pdfDocumentView_0)
        {
            // Does nothing with no viewer or nothing to undo; otherwise steps the viewer back and
            // brings the tab in line with it.
            if (pdfDocumentView_0 == null || !pdfDocumentView_0.CanUndo)
                return;
            pdfDocumentView_0.Undo();
            ShowUndoRedoState(pdfDocumentView_0);
        }

        internal void Redo(PdfDocumentView pdfDocumentView_0)
        {
            // Does nothing with no viewer or nothing to redo; otherwise steps the viewer forward
            // and brings the tab in line with it.
            if (pdfDocumentView_0 == null || !pdfDocumentView_0.CanRedo)
                return;
            pdfDocumentView_0.Redo();
            ShowUndoRedoState(pdfDocumentView_0);
        }

        private void ShowUndoRedoState(PdfDocumentView pdfDocumentView_0)
        {
            try
            {
                ucSingleThumbNailView ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();
                if (ucSingleThumbNailView_0 == null)
                    return;
                // After undo or redo the shared map points at the viewer's document, and the view
                // rebuilds its page list before running method_27.
                cGlobalSettings.dictionary_0[ucSingleThumbNailView_0.method_0()] = pdfDocumentView_0.LoadedDocument;
                ucSingleThumbNailView_0.setPdfPages();
                ucSingleThumbNailView_0.method_27();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: Undo/Redo: ", ex, true);
            }
        }

        // After undo / redo the tab counts as changed: its save option is on.
        internal void SetEnableStatus(PdfDocumentView pdfDocumentView_0)
        {
            // Flags the tab through smethod_127 only while the viewer holds a document.
            if (pdfDocumentView_0 != null && pdfDocumentView_0.LoadedDocument != null)
                cGlobalSettings.smethod_127();
        }

        // After undo / redo (or a redaction): the comment pane, when shown, lists the annotations the document now holds.
        internal void SetAnnotationsStatus(PdfDocumentView pdfDocumentView_0)
        {
            ucSingleThumbNailView ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();
            // The comments are reloaded only when the view exists and its comment grid is visible.
            if (pdfDocumentView_0 != null && pdfDocumentView_0.LoadedDocument != null && ucSingleThumbNailView_0 != null && ucSingleThumbNailView_0.grdComments.Visibility == System.Windows.Visibility.Visible)
                LoadComments();
        }

        // LoadComments hands each annotation on as object: the comment entry is filled by method_57.
        private void method_57(AdvancedPDFEditor.AppClasses.cCommentDetails cCommentDetails_0, object object_0, int int_0, ref bool bool_0)
        {
            // The object is cast to PdfAnnotation before the call, so anything that is not an
            // annotation throws InvalidCastException here.
            method_57(cCommentDetails_0, (Syncfusion.Pdf.Interactive.PdfAnnotation)object_0, int_0, ref bool_0);
        }
        #endregion
    }
}
