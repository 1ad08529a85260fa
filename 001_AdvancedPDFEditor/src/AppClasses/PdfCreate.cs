/*
 * Converts other document formats to PDF: Word, Excel, PowerPoint, text, images, EPUB, PDF/A,
 * HTML, SVG and CAD through Aspose libraries, and XPS through Syncfusion. The single-file methods
 * take explicit input and output paths and report success as a bool, passing exceptions to
 * cGlobalSettings.cLogger_0.method_16 instead of throwing. Each batch method takes a cPdfDetails
 * and joins the output folder with the source's base name. It passes that to
 * App.object_0.oMain.GetFileNameWhenfilealreadyexist, writes the result back through its ref
 * parameter, then runs its conversion. Two methods return the built document unsaved, leaving the
 * save to the caller.
 */
using System;
using System.Linq;
using System.IO;
using Syncfusion.Pdf.Graphics;
using Syncfusion.XPS;
using AdvancedPDFEditor.UserControls;
using TelveVio;

namespace AdvancedPDFEditor.AppClasses
{
    public class PdfCreate
    {
        /// <summary>
        /// Lazily built single instance, shared through Instance.
        /// </summary>
        static readonly Lazy<PdfCreate> lazy = new Lazy<PdfCreate>(() => new PdfCreate());
        public static PdfCreate Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        #region Aspose 

        /// <summary>
        /// Aspose.Words picks the save format from the extension of OutputFile, so the output name
        /// needs a .pdf extension to produce a PDF. Returns true only when both load and save
        /// complete; exceptions are logged and give false.
        /// </summary>
        public bool AsposeWordToPdfConvert(string inputFile, string OutputFile)
        {
            bool isProcessSuccess = false;
            Aspose.Words.Document doc = null;
            try
            {
                doc = new Aspose.Words.Document(inputFile);
                doc.Save(OutputFile);
                isProcessSuccess = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: WordToPdf: ", ex, true);
            }
            finally
            {
                doc = null;
            }
            return isProcessSuccess;
        }

        /// <summary>
        /// Each sheet's columns are fitted to one page width, and output is optimized for minimum
        /// size. Fonts are checked per character and against the workbook default.
        /// BatchPdfExcelConvert uses the same option set.
        /// </summary>
        public bool AsposeExcelToPdfConvert(string inputFile, string OutputFile)
        {
            bool isConvert = false;
            try
            {
                Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook(inputFile);
                Aspose.Cells.PdfSaveOptions pso = new Aspose.Cells.PdfSaveOptions();
                pso.AllColumnsInOnePagePerSheet = true;
                pso.OptimizationType = Aspose.Cells.Rendering.PdfOptimizationType.MinimumSize;
                pso.CheckFontCompatibility = true;
                pso.CheckWorkbookDefaultFont = true;
                wb.Save(OutputFile, pso);
                isConvert = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager::ExcelToPdfAspose: ", ex, true);
            }
            return isConvert;
        }
        /// <summary>
        /// Slides are exported with JPEG quality 90, metafiles kept as PNG, Flate text compression
        /// and PDF 1.5 compliance; BatchPdfPPTConvert uses identical options. The using block
        /// disposes the presentation before success is recorded.
        /// </summary>
        public bool AsposePptToPdfConvert(string ipfile, string opfile)
        {
            bool isProcessSuccess = false;
            try
            {
                using (Aspose.Slides.Presentation pres = new Aspose.Slides.Presentation(ipfile))
                {

                    Aspose.Slides.Export.PdfOptions dccc = new Aspose.Slides.Export.PdfOptions();
                    dccc.JpegQuality = (byte)90;
                    dccc.SaveMetafilesAsPng = true;
                    dccc.TextCompression = Aspose.Slides.Export.PdfTextCompression.Flate;
                    dccc.Compliance = Aspose.Slides.Export.PdfCompliance.Pdf15;

                    pres.Save(opfile, Aspose.Slides.Export.SaveFormat.Pdf, dccc);
                }
                isProcessSuccess = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: PptToPdfAspose: ", ex, true);
            }
            return isProcessSuccess;
        }

        public bool AsposeTxtToPdfConvert(string inputFileName, string OutputFile)
        {
            bool isConvert = false;
            try
            {
                // App.object_0.ShowWindow() runs inside the try, so a failure there is logged and
                // the method returns false without converting. AsposePdfAToPdfConvert and
                // AsposeHtmlToPdfConvert begin the same way.
                App.object_0.ShowWindow();
                // StreamReader decodes as UTF-8 unless a byte order mark says otherwise; the whole
                // file is read into one text fragment placed on a single added page.
                using (TextReader tr = new StreamReader(inputFileName))
                {
                    Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document();
                    Aspose.Pdf.Page pdfPage = pdfDocument.Pages.Add();
                    Aspose.Pdf.Text.TextFragment text = new Aspose.Pdf.Text.TextFragment(tr.ReadToEnd());

                    pdfPage.Paragraphs.Add(text);
                    pdfDocument.Save(OutputFile);
                }
                isConvert = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: TextToPdfAspose: ", ex, true);
            }
            return isConvert;
        }

        /// <summary>
        /// Adds one page per path in array order, landscape when the image is wider than tall, so a
        /// square image stays portrait. The Bitmap is opened only to read its size and is disposed
        /// right after. Nothing is saved here; the caller gets the document, and an empty array
        /// yields a document with no pages.
        /// </summary>
        public Aspose.Pdf.Document CreatePdfFromImagesAspose(string[] imgfilepaths)
        {
            Aspose.Pdf.Document doc = null;
            try
            {
                doc = new Aspose.Pdf.Document();
                Syncfusion.Pdf.Graphics.PdfUnitConvertor unitConvertor = new PdfUnitConvertor();
                foreach (string imgPath in imgfilepaths)
                {

                    Aspose.Pdf.Page page = doc.Pages.Add();
                    Aspose.Pdf.Image image = new Aspose.Pdf.Image();
                    image.File = imgPath;
                    System.Drawing.Bitmap objImage = new System.Drawing.Bitmap(imgPath);
                    if (objImage.Width > objImage.Height)
                        page.PageInfo.IsLandscape = true;
                    else
                        page.PageInfo.IsLandscape = false;

                    page.Paragraphs.Add(image);
                    objImage.Dispose();
                    objImage = null;
                }
            }
            catch (Exception ex)
            {
                // If a file fails to load as a Bitmap, its page has already been added without the
                // image, and the document is still returned with the pages built so far. Null
                // comes back only if the Document constructor itself fails.
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: ImagesToPdf: ", ex, true);
            }
            return doc;
        }

        public bool AsposeEpubToPdfConvert(string inputFile, string OutputFile)
        {
            bool isProcessSuccess = false;

            try
            {
                // Loads the EPUB through Aspose.Pdf's EpubLoadOptions; the batch counterpart goes
                // through Aspose.Html's Converter.ConvertEPUB instead.
                Aspose.Pdf.Document document1 = new Aspose.Pdf.Document(inputFile, new Aspose.Pdf.EpubLoadOptions());
                document1.Save(OutputFile);
                isProcessSuccess = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: EpubToPdfAspose: ", ex, true);
            }
            return isProcessSuccess;
        }

        public bool AsposePdfAToPdfConvert(string inputFile, string OutputFile)
        {
            bool isProcessSuccess = false;
            try
            {
                App.object_0.ShowWindow();

                Aspose.Pdf.Document pdfdocument = new Aspose.Pdf.Document(inputFile);
                // Strips PDF/A compliance from the loaded document so the saved copy is an
                // ordinary PDF.
                pdfdocument.RemovePdfaCompliance();
                pdfdocument.Save(OutputFile);
                isProcessSuccess = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: PdfAToPdfAspose: ", ex, true);
            }
            return isProcessSuccess;
        }

        public bool AsposeHtmlToPdfConvert(string inputFile, string OutputFile)
        {
            bool issuccess = false;
            try
            {
                App.object_0.ShowWindow();
                // Uses default Aspose.Html PDF save options; the using block disposes the HTML
                // document after conversion.
                Aspose.Html.Saving.PdfSaveOptions saveOptions = new Aspose.Html.Saving.PdfSaveOptions();
                using (Aspose.Html.HTMLDocument doc = new Aspose.Html.HTMLDocument(inputFile))
                {
                    Aspose.Html.Converters.Converter.ConvertHTML(doc, saveOptions, OutputFile);
                }
                issuccess = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: HtmlToPdfAspose: ", ex, true);
            }
            return issuccess;
        }

        /// <summary>
        /// Loads each SVG into an array in input order and renders them all through one PdfDevice,
        /// so every input ends up in the single PDF at OutputFile. BatchPdfSvgConvert calls this
        /// with a one-element array.
        /// </summary>
        public bool AsposeSvgToPdfConvert(string[] inputFiles, string OutputFile)
        {
            bool issuccess = false;

            try
            {
                Aspose.Svg.SVGDocument[] richSVGDocuments = new Aspose.Svg.SVGDocument[inputFiles.Count()];

                for (int i = 0; i < inputFiles.Count(); i++)
                {
                    Aspose.Svg.SVGDocument richSVGDocument = new Aspose.Svg.SVGDocument(inputFiles[i]);
                    richSVGDocuments.SetValue(richSVGDocument, i);
                }

                // Use high-level SvgRenderer class to convert whole paginated SVG document from above to one PDF file.
                Aspose.Svg.Rendering.SvgRenderer svgRenderer = new Aspose.Svg.Rendering.SvgRenderer();
                using (Aspose.Svg.Rendering.Pdf.PdfDevice pdfDevice = new Aspose.Svg.Rendering.Pdf.PdfDevice(OutputFile))
                {
                    svgRenderer.Render(pdfDevice, richSVGDocuments);
                }

                issuccess = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: SvgToPdfAspose: ", ex, true);
            }
            return issuccess;
        }

        public bool AsposeCadToPdfConvert(string inputFile, string OutputFile)
        {
            bool isProcessSuccess = false;
            try
            {
                using (Aspose.CAD.Image image = Aspose.CAD.Image.Load(inputFile))
                {
                    // Drawings are rasterized onto a 1600 by 1600 page using each object's own
                    // color; BatchPdfCadConvert uses the same settings.
                    Aspose.CAD.ImageOptions.CadRasterizationOptions rasterizationOptions = new Aspose.CAD.ImageOptions.CadRasterizationOptions
                    {
                        PageWidth = 1600,
                        PageHeight = 1600,
                        DrawType = Aspose.CAD.FileFormats.Cad.CadDrawTypeMode.UseObjectColor
                    };
                    Aspose.CAD.ImageOptions.PdfOptions pdfOptions = new Aspose.CAD.ImageOptions.PdfOptions();
                    pdfOptions.VectorRasterizationOptions = rasterizationOptions;
                    image.Save(OutputFile, pdfOptions);
                }
                isProcessSuccess = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: CadToPdfAspose: ", ex, true);
            }
            return isProcessSuccess;
        }

        #endregion Aspose

        #region Syncfusion
        /// <summary>
        /// Returns the converted Syncfusion document unsaved for the caller to save, or null when
        /// conversion throws.
        /// </summary>
        public Syncfusion.Pdf.PdfDocument XpsToPdf(string xpsFilename)
        {
            Syncfusion.Pdf.PdfDocument document = null;
            try
            {
                Syncfusion.XPS.XPSToPdfConverter xpsToPdfConverter = new XPSToPdfConverter();
                document = xpsToPdfConverter.Convert(xpsFilename);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: XpsToPdf: ", ex, true);
            }
            return document;
        }
        #endregion Syncfusion

        #region Batch Functions
        /// <summary>
        /// outputFileName comes in as the output folder and is replaced by the path from
        /// oMain.GetFileNameWhenfilealreadyexist before loading, so after a false return it still
        /// names the intended target. The batch methods below follow this pattern and then repeat
        /// the conversion of their single-file counterpart.
        /// </summary>
        public bool BatchPdfWordConvert(cPdfDetails sdetails, ref string outputFileName)
        {
            Aspose.Words.Document doc = null;
            try
            {
                string fullPath;

                fullPath = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
                outputFileName = fullPath;
                // Same load and save as AsposeWordToPdfConvert, so the output format again follows
                // the extension of fullPath.
                doc = new Aspose.Words.Document(sdetails.filePath);
                doc.Save(fullPath);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: WordToPdf: ", ex, true);
                return false;
            }
            finally
            {
                doc = null;
            }
            return true;
        }

        public bool BatchPdfExcelConvert(cPdfDetails sdetails, ref string outputFileName)
        {
            string fullPath;
            try
            {
                fullPath = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
                outputFileName = fullPath;
                Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook(sdetails.filePath);
                // Same options as AsposeExcelToPdfConvert.
                Aspose.Cells.PdfSaveOptions pso = new Aspose.Cells.PdfSaveOptions();
                pso.AllColumnsInOnePagePerSheet = true;
                pso.OptimizationType = Aspose.Cells.Rendering.PdfOptimizationType.MinimumSize;
                pso.CheckFontCompatibility = true;
                pso.CheckWorkbookDefaultFont = true;
                wb.Save(fullPath,pso);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager::ExcelToPdfAspose: ", ex, true);
                return false;
            }
            return true;
        }
        public bool BatchPdfPPTConvert(cPdfDetails sdetails, ref string outputFileName)
        {
            string fullPath;
            try
            {
                fullPath = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
                outputFileName = fullPath;
                using (Aspose.Slides.Presentation pres = new Aspose.Slides.Presentation(sdetails.filePath))
                {
                    Aspose.Slides.Export.PdfOptions dccc = new Aspose.Slides.Export.PdfOptions();
                    dccc.JpegQuality = (byte)90;
                    dccc.SaveMetafilesAsPng = true;
                    dccc.TextCompression = Aspose.Slides.Export.PdfTextCompression.Flate;
                    dccc.Compliance = Aspose.Slides.Export.PdfCompliance.Pdf15;
                    pres.Save(fullPath, Aspose.Slides.Export.SaveFormat.Pdf, dccc);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: PptToPdfAspose: ", ex, true);
                return false;
            }
            return true;
        }

        public bool BatchPdfTxtConvert(cPdfDetails sdetails, ref string outputFileName)
        {

            string fullPath;
            try
            {
                fullPath = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
                outputFileName = fullPath;
                // Reads the whole text file into one fragment, as AsposeTxtToPdfConvert does, but
                // without calling ShowWindow first.
                using (TextReader tr = new StreamReader(sdetails.filePath))
                {
                    Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document();
                    Aspose.Pdf.Page pdfPage = pdfDocument.Pages.Add();
                    Aspose.Pdf.Text.TextFragment text = new Aspose.Pdf.Text.TextFragment(tr.ReadToEnd());
                    pdfPage.Paragraphs.Add(text);
                    pdfDocument.Save(fullPath);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: TextToPdfAspose: ", ex, true);
                return false;
            }
            return true;
        }
        public bool BatchPdfHTMLConvert(cPdfDetails sdetails, ref string outputFileName)
        {
            string fullPath;
            try
            {
                fullPath = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
                outputFileName = fullPath;
                Aspose.Html.Saving.PdfSaveOptions saveOptions = new Aspose.Html.Saving.PdfSaveOptions();
                using (Aspose.Html.HTMLDocument doc = new Aspose.Html.HTMLDocument(sdetails.filePath))
                {
                    Aspose.Html.Converters.Converter.ConvertHTML(doc, saveOptions, fullPath);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: HtmlToPdfAspose: ", ex, true);
                return false;
            }
            return true;
        }

        public bool BatchPdfEpubConvert(cPdfDetails sdetails, ref string outputFileName)
        {
            string fullPath;
            try
            {
                fullPath = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
                outputFileName = fullPath;
                // Unlike AsposeEpubToPdfConvert, this opens the file as a read-only stream and
                // converts it with Aspose.Html; the stream is closed when the using block ends.
                using (FileStream zipFile = File.OpenRead(sdetails.filePath))
                {
                    Aspose.Html.Saving.PdfSaveOptions options = new Aspose.Html.Saving.PdfSaveOptions();
                    Aspose.Html.Converters.Converter.ConvertEPUB(zipFile, options, fullPath);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: EpubToPdfAspose: ", ex, true);
                return false;
            }
            return true;
        }

        public bool BatchPdfCadConvert(cPdfDetails sdetails, ref string outputFileName)
        {
            string fullPath;
            try
            {
                fullPath = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
                outputFileName = fullPath;

                using (Aspose.CAD.Image image = Aspose.CAD.Image.Load(sdetails.filePath))
                {
                    Aspose.CAD.ImageOptions.CadRasterizationOptions rasterizationOptions = new Aspose.CAD.ImageOptions.CadRasterizationOptions
                    {
                        PageWidth = 1600,
                        PageHeight = 1600,
                        DrawType = Aspose.CAD.FileFormats.Cad.CadDrawTypeMode.UseObjectColor
                    };
                    Aspose.CAD.ImageOptions.PdfOptions pdfOptions = new Aspose.CAD.ImageOptions.PdfOptions();
                    pdfOptions.VectorRasterizationOptions = rasterizationOptions;
                    image.Save(fullPath, pdfOptions);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: CadToPdfAspose: ", ex, true);
                return false;
            }
            return true;
        }

        public bool BatchPdfXpsConvert(cPdfDetails sdetails, ref string outputFileName)
        {
            Syncfusion.Pdf.PdfDocument document = null;
            try
            {
                string fullPath;
                fullPath = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
                outputFileName = fullPath;
                Syncfusion.XPS.XPSToPdfConverter xpsToPdfConverter = new XPSToPdfConverter();
                // Converts and saves in one step with Syncfusion, unlike XpsToPdf, which hands the
                // document back unsaved. Any failure in conversion or save is logged and gives
                // false.
                document = xpsToPdfConverter.Convert(sdetails.filePath);
                document.Save(fullPath);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: XpsToPdf: ", ex, true);
                return false;
            }
            finally
            {
                document = null;
            }
            return true;
        }

        public bool BatchImagesToPdf(cPdfDetails sDetails, ref string outputFileName)
        {
            Aspose.Pdf.Document doc = null;
            string fullPath;
            try
            {
                fullPath = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sDetails.fileName)));
                outputFileName = fullPath;
                // Batch form of CreatePdfFromImagesAspose for a single image: one page, landscape
                // when wider than tall, saved straight to the resolved path instead of returned.
                doc = new Aspose.Pdf.Document();
                    Aspose.Pdf.Page page = doc.Pages.Add();
                    Aspose.Pdf.Image image = new Aspose.Pdf.Image();
                image.File = sDetails.filePath; 
                    System.Drawing.Bitmap objImage = new System.Drawing.Bitmap(sDetails.filePath);
                    if (objImage.Width > objImage.Height)
                        page.PageInfo.IsLandscape = true;
                    else
                        page.PageInfo.IsLandscape = false;
                    objImage.Dispose();
                    objImage = null;
                    page.Paragraphs.Add(image);
                doc.Save(fullPath);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: ImagesToPdf: ", ex, true);
                return false;
            }
            return true;
    }


        // batch create from SVG and PDF/A (frmBatchCreate): same output naming as the other batch functions
        public bool BatchPdfSvgConvert(cPdfDetails sdetails, ref string outputFileName)
        {
            try
            {
                // Path resolution gets its own try, so a failure there returns false before any
                // conversion. Errors during conversion are logged inside AsposeSvgToPdfConvert.
                outputFileName = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: SvgToPdfAspose: ", ex, true);
                return false;
            }
            return AsposeSvgToPdfConvert(new string[] { sdetails.filePath }, outputFileName);
        }

        public bool BatchPdfAConvert(cPdfDetails sdetails, ref string outputFileName)
        {
            try
            {
                // Same split as BatchPdfSvgConvert. AsposePdfAToPdfConvert then calls
                // App.object_0.ShowWindow() before converting, which the other batch methods do
                // not.
                outputFileName = App.object_0.oMain.GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfCreate:: PdfAToPdfAspose: ", ex, true);
                return false;
            }
            return AsposePdfAToPdfConvert(sdetails.filePath, outputFileName);
        }

    #endregion Batch Functions
}
}
