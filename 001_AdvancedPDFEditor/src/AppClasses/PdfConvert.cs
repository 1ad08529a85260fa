/*
 * Converts PDF files into other formats with Aspose: Word, Excel, PowerPoint, plain text, EPUB,
 * SVG, XPS, page images, PDF/A and DXF. Syncfusion is used to open protected files when Aspose
 * rejects the password and to OCR pages that yield no text. Each converter loads its source
 * through GetTrailDocforConvert or GetTrailDocforConvert2, which can cut the document down to a
 * page cap from cGlobalSettings.smethod_121. It then combines the folder passed in strsavefile
 * with the source name and extension, saves there, and writes the resulting path back through the
 * same ref parameter. Most failures are logged and turned into a false return, and the Aspose
 * document is freed in finally.
 */
using Aspose.Pdf;
using Aspose.Pdf.Devices;
using Aspose.Pdf.Text;
using Syncfusion.OCRProcessor;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;
using AdvancedPDFEditor.Views;
using TelveVio;

namespace AdvancedPDFEditor.AppClasses
{
    public class PdfConvert
    {
        /// <summary>
        /// Lazy&lt;T&gt; builds the one shared instance on the first GetInstance call and hands
        /// back that same object on every later call.
        /// </summary>
        private static readonly Lazy<PdfConvert> _PdfConvert = new Lazy<PdfConvert>(() => new PdfConvert());

        public static PdfConvert GetInstance()
        {
            return _PdfConvert.Value;
        }

        public event ProgressChangeEvent ProgressChanged;

        /// <summary>
        /// Handlers receive a status message and a percentage value.
        /// </summary>
        public delegate void ProgressChangeEvent(string strMessage, int percentage);
        #region convert

        /// <summary>
        /// On entry strsavefile is the output folder; on success it holds the full file path, e.g.
        /// folder C:\Out, fileName report.pdf and extension .docx give C:\Out\report.docx. The
        /// format is always DocX whatever extension is passed, because the extension only names the
        /// file.
        /// </summary>
        public bool PdfToWordAspose(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension)
        {
            Document objDoc = null;
            try
            {
                objDoc = GetTrailDocforConvert(cPdfDetailsobj);
                string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);
                // The path is written back before the save, so on failure the caller's variable
                // already points at a file that may not exist.
                strsavefile = sTempFile;


                // Despite its name this holds save options: the DOCX format and the recognition
                // mode read from cPdfConvertSettings.
                var loadOptions = new Aspose.Pdf.DocSaveOptions
                {
                    Format = DocSaveOptions.DocFormat.DocX,
                    Mode = cPdfConvertSettings.GetRecognitionMode()
                };

                // A resolution setting overrides the Aspose default only when it is positive; zero
                // or a negative value leaves that axis unchanged.
                if (cPdfConvertSettings.GetNumberSetting1() >0)
                    loadOptions.ImageResolutionX = cPdfConvertSettings.GetNumberSetting1();
                if (cPdfConvertSettings.GetNumberSetting2() > 0)
                    loadOptions.ImageResolutionY = cPdfConvertSettings.GetNumberSetting2();

                //If true then "OCR Sublayer" result will be used for final document.
                loadOptions.ExtractOcrSublayerOnly = true;
                //You can also enable bullets recognition in PDF. for this set RecognizeBullets property to true as given below:
                loadOptions.RecognizeBullets = true;

                objDoc.Save(sTempFile, loadOptions);
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToWordAspose: ", Ex, true);
                return false;
            }
            finally
            {
                // Runs on success and on failure; objDoc is still null if loading threw, so the
                // null check keeps cleanup from raising a second exception.
                if (objDoc != null)
                {
                    objDoc.FreeMemory();
                    objDoc.Dispose();
                }
                objDoc = null;
            }
            return true;
        }


        /// <summary>
        /// Variant that loads the PDF through Aspose.Words (GetTrailDocforConvert2) and saves DOCX
        /// directly, with no recognition or resolution settings applied.
        /// </summary>
        public bool PdfToWordAspose2(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension)
        {
            Aspose.Words.Document objDoc = null;
            try
            {
                objDoc = GetTrailDocforConvert2(cPdfDetailsobj);
                string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);
                strsavefile = sTempFile;
                objDoc.Save(sTempFile, Aspose.Words.SaveFormat.Docx);
            }

            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToWordAspose2: ", Ex, true);
                return false;
            }
            finally
            {
                // Aspose.Words documents are only disposed here; the FreeMemory step used for
                // Aspose.Pdf documents is not part of this path.
                if (objDoc != null)
                    objDoc.Dispose();
                objDoc = null;
            }
            return true;
        }


        /// <summary>
        /// Saves XLSX through Aspose.Pdf; the extension only names the output file and does not
        /// choose the format.
        /// </summary>
        public bool PdfToExcelAspose(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension)
        {
            Document objDoc = null;
            try
            {
                string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);
                objDoc = GetTrailDocforConvert(cPdfDetailsobj);
                strsavefile = sTempFile;

                // GetFlag2 controls whether tables are merged into fewer worksheets, and GetFlag1
                // controls whether a blank first column is inserted.
                ExcelSaveOptions loadOptions = new ExcelSaveOptions {
                    Format = ExcelSaveOptions.ExcelFormat.XLSX,
                    MinimizeTheNumberOfWorksheets = cPdfConvertSettings.GetFlag2(),
                    InsertBlankColumnAtFirst =  cPdfConvertSettings.GetFlag1()
                };
                objDoc.Save(sTempFile, loadOptions);
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToExcelAspose: ", Ex, true);
                return false;
            }
            finally
            {
                if (objDoc != null)
                {
                    objDoc.FreeMemory();
                    objDoc.Dispose();
                }
                objDoc = null;
            }
            return true;
        }

        /// <summary>
        /// Same output path rule as the other converters, but the PDF is loaded through
        /// Aspose.Words and saved with its Xlsx format.
        /// </summary>
        public bool PdfToExcelAspose2(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension)
        {
            Aspose.Words.Document objDoc = null;
            try
            {
                objDoc = GetTrailDocforConvert2(cPdfDetailsobj);
                string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);
                strsavefile = sTempFile;
                objDoc.Save(sTempFile, Aspose.Words.SaveFormat.Xlsx);

            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToExcelAspose2: ", Ex, true);
                return false;
            }
            finally
            {
                if (objDoc != null)
                    objDoc.Dispose();
                objDoc = null;
            }
            return true;
        }

        /// <summary>
        /// Saves PPTX; GetFlag3 chooses whether slides are rendered as images, and GetFlag4 whether
        /// images are saved separately.
        /// </summary>
        public bool PdfToPptAspose(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension)
        {
            Document objDoc = null;
            try
            {
                string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);
                objDoc = GetTrailDocforConvert(cPdfDetailsobj);
                strsavefile = sTempFile;

                Aspose.Pdf.PptxSaveOptions loadOptions = new Aspose.Pdf.PptxSaveOptions
                {
                    SlidesAsImages = cPdfConvertSettings.GetFlag3(),
                    SeparateImages = cPdfConvertSettings.GetFlag4(),
                };
                objDoc.Save(sTempFile, loadOptions);
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToPptAspose: ", Ex, true);
                return false;
            }
            finally
            {
                if (objDoc != null)
                {
                    objDoc.FreeMemory();
                    objDoc.Dispose();
                }
                objDoc = null;
            }
            return true;
        }




        /// <summary>
        /// Extracts text page by page with Aspose, falls back to OCR through Syncfusion for pages
        /// that give no text, and writes everything to one text file. GetTrailDocforConvert is
        /// called before the try, so a load failure reaches the caller as an exception rather than
        /// a false return.
        /// </summary>
        public bool PdfToText(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension)
        {
            StringBuilder oCHolder = new StringBuilder();

            string sText = string.Empty;
            string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);
            Document objAspDoc = GetTrailDocforConvert(cPdfDetailsobj);

            strsavefile = sTempFile;

            int i = 1;
            try
            {
                TextAbsorber objTextAbsorber = new TextAbsorber();

                // A second, Syncfusion copy of the same file is opened only to feed the OCR
                // fallback, with the password when the file is marked protected.
                PdfLoadedDocument objDoc = null;
                if (!cPdfDetailsobj.IsProtected)
                    objDoc = new PdfLoadedDocument(cPdfDetailsobj.filePath);
                else
                    objDoc = new PdfLoadedDocument(cPdfDetailsobj.filePath, cPdfDetailsobj.password);

               

                // Aspose pages are numbered from 1 and Syncfusion pages from 0, which is why the
                // OCR call below passes i - 1.
                for (i = 1; i <= objAspDoc.Pages.Count; i++)
                {
                    try
                    {
                        using (MemoryStream outputStream = new MemoryStream())
                        {
                            TextDevice textDevice = new TextDevice();

                            // Pure mode extracts text without trying to reproduce the page layout.
                            TextExtractionOptions extractionOptions = new TextExtractionOptions(TextExtractionOptions.TextFormattingMode.Pure);
                            textDevice.ExtractionOptions = extractionOptions;
                            textDevice.Process(objAspDoc.Pages[i], outputStream);
                            outputStream.Close();
                            // The device output is decoded as UTF-16 (Encoding.Unicode); sText is
                            // reassigned on every page, so empty text here means this page
                            // produced none.
                            sText = System.Text.Encoding.Unicode.GetString(outputStream.ToArray());
                        }

                        // With getonlytext false, the OCR helper skips its own text extraction and
                        // runs OCR whenever the page has images.
                        if (!String.IsNullOrEmpty(sText))
                            oCHolder.Append(sText);
                        else
                        if (IsScannedPdfExtractedText(objDoc, (i - 1), out sText, false))
                        {
                            if (!string.IsNullOrEmpty(sText))
                                oCHolder.Append(sText);
                        }
                    }
                    catch (Exception ex)
                    { }
                }
                // Page texts are joined with no separator, in page order, and pages that failed in
                // the inner catch add nothing.
                File.WriteAllText(sTempFile, oCHolder.ToString());

            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToText: ", Ex, true);
                return false;
            }
            finally
            {
                App.smethod_0();
            }
            return true;
        }

        /// <summary>
        /// Generic converter: the caller's saveFormat alone decides the output format, and
        /// fileExtension only builds the file name.
        /// </summary>
        public bool PdfToOtherAspose(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension, Aspose.Pdf.SaveFormat saveFormat)
        {
            Document objDoc = null;

            try
            {
                string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);
                objDoc = GetTrailDocforConvert(cPdfDetailsobj);
                strsavefile = sTempFile;


                objDoc.Save(sTempFile, saveFormat);
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToOtherAspose: ", Ex, true);
                return false;
            }
            finally
            {
                if (objDoc != null)
                {
                    objDoc.FreeMemory();
                    objDoc.Dispose();
                }
                objDoc = null;
            }
            return true;
        }


        /// <summary>
        /// Converts to EPUB and, where possible, copies the document title from the viewer that has
        /// this same file open.
        /// </summary>
        public bool PdfToEPUBAspose(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension, Aspose.Pdf.SaveFormat saveFormat)
        {
            Document objDoc = null;

            try
            {
                // Gets the single-document thumbnail view; it may be null, which the title check
                // below handles.
                AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView1Local = cGlobalSettings.smethod_126();
                string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);
                objDoc = GetTrailDocforConvert(cPdfDetailsobj);
                strsavefile = sTempFile;


                Aspose.Pdf.EpubSaveOptions epubSaveOptions = new Aspose.Pdf.EpubSaveOptions();

                // The title is the open document's only when that is the file converted.
                if (ucSingleThumbNailView1Local == null || !string.Equals(ucSingleThumbNailView1Local.method_2(), cPdfDetailsobj.filePath, StringComparison.OrdinalIgnoreCase)
                    || ucSingleThumbNailView1Local.singleThumbDocViewer == null || ucSingleThumbNailView1Local.singleThumbDocViewer.LoadedDocument == null
                    || ucSingleThumbNailView1Local.singleThumbDocViewer.LoadedDocument.DocumentInformation == null)
                    epubSaveOptions.Title = string.Empty;
                else
                    epubSaveOptions.Title = ucSingleThumbNailView1Local.singleThumbDocViewer.LoadedDocument.DocumentInformation.Title;

                // When any part of the viewer chain is missing or the paths differ (compared
                // ignoring case), the EPUB gets an empty title.
                objDoc.Save(sTempFile, epubSaveOptions);
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToEPUBAspose: ", Ex, true);
                return false;
            }
            finally
            {
                if (objDoc != null)
                {
                    objDoc.FreeMemory();
                    objDoc.Dispose();
                }
                objDoc = null;
            }
            return true;
        }


        /// <summary>
        /// Unlike the other converters, strsavefile is updated only after the save succeeds, so on
        /// failure it still holds the folder.
        /// </summary>
        public bool PdfToSVGAspose(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension)
        {
            Document objDoc = null;
            try
            {
                string fileName = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);

                objDoc = GetTrailDocforConvert(cPdfDetailsobj);

                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
                SvgSaveOptions saveOptions = new SvgSaveOptions();
                // With compression off and the target treated as a directory, the output path is
                // used as a folder of separate SVG files instead of a zip or a single file.
                saveOptions.CompressOutputToZipArchive = false;
                saveOptions.TreatTargetFileNameAsDirectory = true;

                objDoc.Save(fileName, saveOptions);

                strsavefile = fileName;
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToSVGAspose: ", Ex, true);
                return false;
            }
            finally
            {
                if (objDoc != null)
                {
                    objDoc.FreeMemory();
                    objDoc.Dispose();
                }
                objDoc = null;
            }
            return true;
        }

        /// <summary>
        /// Writes XPS through XpsSaveOptions, whatever extension is passed.
        /// </summary>
        public bool PdfToXmlAspose(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension)
        {
            Document objDoc = null;
            try
            {
                string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);
                objDoc = GetTrailDocforConvert(cPdfDetailsobj);
                strsavefile = sTempFile;
                XpsSaveOptions xpsSaveOptions = new XpsSaveOptions();
                // Transparent text, such as an invisible OCR layer, is kept in the XPS output
                // instead of being dropped.
                xpsSaveOptions.SaveTransparentTexts = true;

                objDoc.Save(sTempFile, xpsSaveOptions);

            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToXmlAspose: ", Ex, true);
                return false;
            }
            finally
            {
                if (objDoc != null)
                {
                    objDoc.FreeMemory();
                    objDoc.Dispose();
                }
                objDoc = null;
            }
            return true;
        }

        /// <summary>
        /// Renders every page to its own image file inside a new folder, and sets strsavefile to
        /// that folder with a trailing backslash. The source is loaded before the try, so load
        /// errors propagate; errors inside the try return false without logging.
        /// </summary>
        public bool PdfToImagesAspose(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension)
        {
            Document objDoc = null;
            objDoc = GetTrailDocforConvert(cPdfDetailsobj);
            try
            {
                string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);
                string extension = Path.GetExtension(sTempFile);
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(sTempFile);

                // Removing the extension gives the folder name: C:\Out\report.png becomes
                // C:\Out\report, and GetNewFolderNameIfExist turns it into C:\Out\report_1 if that
                // folder exists, then creates it.
                string foldername = Path.ChangeExtension(sTempFile, null);
                foldername = GetNewFolderNameIfExist(foldername, true);

                string nfolder = foldername + '\\';
                // All devices render at 300 DPI; they are all created up front, but only the one
                // matching the extension is used.
                var resolution = new Resolution(300);
                var bmpDevice = new BmpDevice(resolution);
                var jpgDevice = new JpegDevice(resolution);
                var gifDevice = new GifDevice(resolution);
                var pngDevice = new PngDevice(resolution);

                var tiffSettings = new TiffSettings
                {
                    Compression = CompressionType.None,
                    Depth = ColorDepth.Default
                };

                var tiffDevice = new TiffDevice(resolution, tiffSettings);


                // The match is case-sensitive: ".PNG" or ".tif" fall to the default JPEG device,
                // yet the file names still carry the extension that was passed.
                switch (extension)
                {
                    case ".jpg":
                    case ".jpeg":
                        PdfConvert.AsposeConverter(jpgDevice, objDoc, extension, nfolder);
                        break;

                    case ".png":
                        PdfConvert.AsposeConverter(pngDevice, objDoc, extension, nfolder);
                        break;

                    case ".gif":
                        PdfConvert.AsposeConverter(gifDevice, objDoc, extension, nfolder);
                        break;

                    case ".tiff":
                        PdfConvert.AsposeConverterTIFF(tiffDevice, objDoc, extension, nfolder);
                        break;

                    case ".bmp":
                        PdfConvert.AsposeConverter(bmpDevice, objDoc, extension, nfolder);
                        break;

                    default:
                        PdfConvert.AsposeConverter(jpgDevice, objDoc, extension, nfolder);
                        break;
                }
                strsavefile = nfolder;
            }
            catch (Exception Ex)
            {
                return false;
            }
            finally
            {
                App.smethod_0();
            }
            return true;

        }

        /// <summary>
        /// Writes one file per page named &lt;guid&gt;_&lt;page&gt;&lt;extension&gt;, e.g.
        /// &lt;guid&gt;_1.png and &lt;guid&gt;_2.png. One GUID is shared by the whole run, so names
        /// stay unique against files already in the folder.
        /// </summary>
        public static void AsposeConverter(PageDevice pageDevice, Document pdfDoc, object extension, string folderName)
        {
            string guid = System.Guid.NewGuid().ToString();
            for (int index1 = 1; index1 <= pdfDoc.Pages.Count; index1++)
            {
                string empty = string.Format("{0}_{1}{2}", guid, index1, extension);


                // FileMode.Create overwrites a file of the same name, and the using block closes
                // it even if Process throws partway through.
                using (FileStream fileStream = new FileStream(Path.Combine(folderName, empty), FileMode.Create))
                {
                    pageDevice.Process(pdfDoc.Pages[index1], fileStream);
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// TIFF goes through a DocumentDevice; passing the same start and end page makes each call
        /// write a single-page TIFF, named the same way as in AsposeConverter.
        /// </summary>
        public static void AsposeConverterTIFF(DocumentDevice documentDevice, Document pdfDoc, object extension, string folderName)
        {
            string str = System.Guid.NewGuid().ToString();
            for (int startPageNum = 1; startPageNum <= pdfDoc.Pages.Count; ++startPageNum)
            {
                string Image1 = string.Format("{0}_{1}{2}", str, startPageNum, extension);
                documentDevice.Process(pdfDoc, startPageNum, startPageNum, Path.Combine(folderName, Image1));
            }
        }


        /// <summary>
        /// Converts to PDF/A and saves as &lt;source name&gt;&lt;timestamp&gt;.pdf in the
        /// strsavefile folder, with no separator before the timestamp. iPdfFormat 1 to 8 selects
        /// the PDF/A level, and any other value keeps PDF_A_1A.
        /// </summary>
        public bool PdfTopdfAAspose(cPdfDetails cPdfDetailsobj, ref string strsavefile, int iPdfFormat)
        {
            DateTime dtNow = DateTime.Now;
            string fileformat = dtNow.ToString("yyyyMMdd_hhmmss");
            Document objDoc = null;
            try
            {
                string sTempFile = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileformat + ".pdf");
                objDoc = GetTrailDocforConvert(cPdfDetailsobj);
                PdfFormat SaveOption = PdfFormat.PDF_A_1A;
                switch (iPdfFormat)
                {
                    case 1:
                        SaveOption = PdfFormat.PDF_A_1A;
                        break;
                    case 2:
                        SaveOption = PdfFormat.PDF_A_1B;
                        break;
                    case 3:
                        SaveOption = PdfFormat.PDF_A_2A;
                        break;
                    case 4:
                        SaveOption = PdfFormat.PDF_A_2B;
                        break;
                    case 5:
                        SaveOption = PdfFormat.PDF_A_3A;
                        break;
                    case 6:
                        SaveOption = PdfFormat.PDF_A_3B;
                        break;
                    case 7:
                        SaveOption = PdfFormat.PDF_A_2U;
                        break;
                    case 8:
                        SaveOption = PdfFormat.PDF_A_3U;
                        break;
                }


                // Convert changes objDoc in place, so it must run before Save. Its conversion log
                // goes to a throwaway MemoryStream, and ConvertErrorAction.Delete removes objects
                // that cannot be made compliant instead of failing.
                objDoc.Convert(new MemoryStream(), SaveOption, ConvertErrorAction.Delete);

                objDoc.Save(sTempFile);

                strsavefile = sTempFile;
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfTopdfAAspose:", Ex, true);
                return false;
            }
            finally
            {
                if (objDoc != null)
                {
                    objDoc.FreeMemory();
                    objDoc.Dispose();
                }
                objDoc = null;
            }
            return true;
        }


        /// <summary>
        /// Produces DXF in two stages: Aspose.Pdf renders all pages into one uncompressed 300 DPI
        /// TIFF in the temp folder, then Aspose.Imaging loads that TIFF and saves it with DXF
        /// options.
        /// </summary>
        public bool PdfToCADAspose(cPdfDetails cPdfDetailsobj, ref string strsavefile, string fileExtension)
        {
            Document objDoc = null;
            TiffSettings tiffSetting;
            TiffDevice objTF;
            try
            {
                string fileName = Path.Combine(strsavefile, Path.GetFileNameWithoutExtension(cPdfDetailsobj.fileName) + fileExtension);


                objDoc = GetTrailDocforConvert(cPdfDetailsobj);

                strsavefile = fileName;
                Resolution resolution1 = new Resolution(300);

                tiffSetting = new TiffSettings()
                {
                    Compression = CompressionType.None,
                    Depth = ColorDepth.Default,
                    Shape = ShapeType.Portrait,
                    SkipBlankPages = false
                };

                objTF = new TiffDevice(resolution1, tiffSetting);

                // The temp name is fixed, so each run overwrites temp.tif from the previous run.
                string tempFilefortif = Path.Combine(cGlobalSettings.GetTempFolderPath(), "temp.tif");
                objTF.Process(objDoc, tempFilefortif);
                objTF = null;

                using (Aspose.Imaging.Image myImage = Aspose.Imaging.Image.Load(tempFilefortif))
                {
                    var cadOptions = new Aspose.Imaging.ImageOptions.DxfOptions();

                    // Text is written as line geometry, with Bezier curves converted, so the DXF
                    // needs no fonts to display it.
                    cadOptions.TextAsLines = true;
                    cadOptions.ConvertTextBeziers = true;

                    myImage.Save(fileName, cadOptions);

                    // Failing to delete the temp file is only logged, and the conversion still
                    // returns true.
                    if (File.Exists(tempFilefortif))
                    {
                        try
                        {
                            File.Delete(tempFilefortif);
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToCADAspose_Inner: ", ex, true);
                        }

                    }
                }

            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: PdfToCADAspose: ", Ex, true);
                return false;
            }
            finally
            {
                if (objDoc != null)
                {
                    objDoc.FreeMemory();
                    objDoc.Dispose();
                }

                objDoc = null;
            }
            return true;
        }





        /// <summary>
        /// Returns a folder path that does not exist yet by appending _1, _2, ... to the last path
        /// segment, e.g. C:\Out\report then C:\Out\report_1 then C:\Out\report_2. With bCreate it
        /// also creates the folder. On an exception it logs and returns the last candidate, which
        /// may not exist.
        /// </summary>
        private string GetNewFolderNameIfExist(string sOriginalFolderName, bool bCreate)
        {
            string new_foldername = sOriginalFolderName;
            try
            {
                int i = 1;
                var name = Path.GetFileName(sOriginalFolderName);
                var pathname = Path.GetDirectoryName(sOriginalFolderName);

                while (Directory.Exists(new_foldername))
                    new_foldername = Path.Combine(pathname, string.Format("{0}_{1}", name, i++));

                if (bCreate)
                    Directory.CreateDirectory(new_foldername);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: GetNewFolderNameIfExist: ", ex, true);
            }
            return new_foldername;
        }

        /// <summary>
        /// Converts a GDI+ bitmap to a WPF bitmap by saving it as PNG into memory and decoding it
        /// again. A null bitmap throws ArgumentNullException, while any other failure returns null.
        /// </summary>
        public BitmapSource ConvertToBitmapSource(System.Drawing.Bitmap bitmap)
        {
            if (bitmap == null)
                throw new ArgumentNullException("bitmap");
            using (System.IO.MemoryStream memoryStream = new MemoryStream())
            {
                try
                {
                    bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                    memoryStream.Seek(0, SeekOrigin.Begin);

                    // OnLoad decodes the whole image right away, so the result stays valid after
                    // the using block disposes the stream.
                    var bitmapDecoder = BitmapDecoder.Create(memoryStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                    var writeableBitmap = new WriteableBitmap(bitmapDecoder.Frames.Single());
                    // Freezing makes the bitmap read-only, so it can be used from threads other
                    // than the one that created it.
                    writeableBitmap.Freeze();
                    return writeableBitmap;
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// currentpage is zero-based. Returns true only when OCR was run: a blank page returns
        /// false with null text. With getonlytext true, OCR runs only if ExtractText returned null;
        /// with false, it runs whenever the page holds at least one image. Exceptions are logged
        /// and the current isscanned value is returned.
        /// </summary>
        private bool IsScannedPdfExtractedText(PdfLoadedDocument objPdfLoadedDocument, int currentpage, out string extractedtext, bool getonlytext)
        {
            extractedtext = null;
            System.Drawing.Image[] listofimages = null;
            bool isscanned = false;

            try
            {
                if (objPdfLoadedDocument.Pages[currentpage].IsBlank)
                    return isscanned; //sometimes getimages fails where there is empty page

                if (getonlytext)
                    extractedtext = objPdfLoadedDocument.Pages[currentpage].ExtractText();
                listofimages = objPdfLoadedDocument.Pages[currentpage].ExtractImages();

                if (extractedtext == null && listofimages.Length > 0)   //background image is there in scanned pdf
                {
                    extractedtext = GetStringsFromOCROnDocImages(listofimages);
                    isscanned = true;
                }
                listofimages = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: IsScannedPdfExtractedText: ", ex, true);
            }
            finally
            {
                if (listofimages != null)
                    listofimages = null;
            }
            return isscanned;
        }

        /// <summary>
        /// Makes sure the OCR helper files exist, downloading them if needed, and returns "" if
        /// neither step succeeds. Each image is cast to Bitmap and OCR'd in English with Tesseract
        /// 4.0, and the non-empty results are joined with no separator.
        /// </summary>
        private string GetStringsFromOCROnDocImages(System.Drawing.Image[] listimages)
        {
            StringBuilder stringbuilder = null;
            string languageFilesPath;
            string filePath;
            try
            {
                if (!PDFActionManager.smethod_1().CheckOCRHelperFileExist(out filePath, out languageFilesPath) && !PDFActionManager.smethod_1().DownloadOCRHelperFiles(out filePath, out languageFilesPath)) return "";
                stringbuilder = new StringBuilder();
                string appfilepath = System.Windows.Forms.Application.StartupPath;
                using (OCRProcessor processor = new OCRProcessor(filePath))
                {
                    processor.Settings.Language = "eng";
                    processor.Settings.TesseractVersion = TesseractVersion.Version4_0;
                    //getting all the images to do the ocr
                    for (int i = 0; i < listimages.Length; i++)
                    {
                        string text = processor.PerformOCR((Bitmap)listimages[i], languageFilesPath);
                        if (!String.IsNullOrEmpty(text))
                            stringbuilder.Append(text);
                    }
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: GetStringsFromOCROnDocImages: ", ex, true);
            }

            return stringbuilder.ToString();
        }

        /// <summary>
        /// Returns how many pages may be converted. PageCount is returned unchanged when
        /// cRegDetails.smethod_1() is true and smethod_5() is false. Otherwise it returns the
        /// smaller of PageCount and the smethod_121 cap: with a cap of 5, PageCount 3 gives 3 and
        /// PageCount 12 gives 5.
        /// </summary>
        internal int GetMaxPageCountToConvert(int PageCount, string filepath)
        {

            int MaxPagesPer_licesence_ok = cGlobalSettings.smethod_121();
            PdfLoadedDocument objPdfLoadedDocument = null;
            try
            {
                if (cGlobalSettings.cRegDetails.smethod_1() && (!cGlobalSettings.cRegDetails.smethod_5())) return PageCount;

                // -1 means the caller did not know the page count, so the file is opened with
                // Syncfusion to count its pages.
                if (PageCount == -1)
                {
                    objPdfLoadedDocument = new PdfLoadedDocument(filepath);
                    PageCount = objPdfLoadedDocument.Pages.Count;
                    objPdfLoadedDocument.Close(true);
                }
                if ((PageCount <= MaxPagesPer_licesence_ok) && (PageCount != -1))
                    MaxPagesPer_licesence_ok = PageCount;

                return MaxPagesPer_licesence_ok;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("GetMaxPageCountToConvert:: ", ex, true);
                // On failure the incoming PageCount is returned as is, which can still be -1.
                return PageCount;
            }
            finally
            {
                if (objPdfLoadedDocument != null)
                    objPdfLoadedDocument = null;
            }
        }

        /// <summary>
        /// Loads an Aspose document from a path. Unless the smethod_1 and smethod_5 check allows
        /// the whole file, a document longer than the smethod_121 cap is replaced by a new one
        /// holding pages 1 to cap. With a cap of 5 and 12 pages, pages 1 to 5 are copied. The
        /// constructor runs outside the try, so load errors propagate.
        /// </summary>
        internal Document GetTrailDocforConvert(string filepath)
        {
            Document objOrigDocument = new Document(filepath);
            Document objDoc = null;
            try
            {
                int MaxPagesPer_licesence_ok = cGlobalSettings.smethod_121();
                if (cGlobalSettings.cRegDetails.smethod_1() && (!cGlobalSettings.cRegDetails.smethod_5()))
                    objDoc = objOrigDocument;
                else if ((objOrigDocument.Pages != null) && (objOrigDocument.Pages.Count > MaxPagesPer_licesence_ok))
                {
                    objDoc = new Document();
                    for (int p = 1; p <= MaxPagesPer_licesence_ok; p++)
                    {
                        var page = objOrigDocument.Pages[p];
                        objDoc.Pages.Add(page);
                    }
                }
                else
                    objDoc = objOrigDocument;

                return objDoc;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("GetTrailDocforConvert:: ", ex, true);
                // Returns whatever objDoc held when the exception happened, which may be null or a
                // partly filled document.
                return objDoc;
            }
            finally
            {
                App.smethod_0();
            }
        }



        /// <summary>
        /// Same page-cap logic as the path overload, with password handling added. If Aspose
        /// rejects the password, Syncfusion opens the file, resets security to AES-256 with empty
        /// owner and user passwords, saves it into memory, and Aspose loads that copy.
        /// </summary>
        internal Document GetTrailDocforConvert(cPdfDetails cpdfDetails)
        {
            MemoryStream oMemStream = null;
            Document objOrigDocument = null;
            if (cpdfDetails.IsProtected)
            {
                try
                {
                    objOrigDocument = new Document(cpdfDetails.filePath, cpdfDetails.password);
                }
                catch (Exception ex)
                {
                    PdfLoadedDocument objPdfLoadedDocument = new PdfLoadedDocument(cpdfDetails.filePath, cpdfDetails.password);
                    PdfSecurity myPdfSecurity = objPdfLoadedDocument.Security;
                    myPdfSecurity.KeySize = PdfEncryptionKeySize.Key256Bit;
                    myPdfSecurity.Algorithm = PdfEncryptionAlgorithm.AES;
                    myPdfSecurity.OwnerPassword = string.Empty;
                    myPdfSecurity.UserPassword = string.Empty;

                    oMemStream = new MemoryStream();
                    objPdfLoadedDocument.Save(oMemStream);
                    // Clears IsProtected on the caller's cPdfDetails object, so every later step
                    // that reads this object treats the file as unprotected.
                    cpdfDetails.IsProtected = false;
                    objOrigDocument = new Document(oMemStream);
                    oMemStream = null;
                }
            }
            else
                objOrigDocument = new Document(cpdfDetails.filePath);


            Document objDoc = null;

            try
            {
                int MaxPagesPer_licesence_ok = cGlobalSettings.smethod_121();
                if (cGlobalSettings.cRegDetails.smethod_1() && (!cGlobalSettings.cRegDetails.smethod_5()))
                    objDoc = objOrigDocument;
                else if ((objOrigDocument.Pages != null) && (objOrigDocument.Pages.Count > MaxPagesPer_licesence_ok))
                {
                    objDoc = new Document();

                    for (int p = 1; p <= MaxPagesPer_licesence_ok; p++)
                    {
                        var page = objOrigDocument.Pages[p];
                        objDoc.Pages.Add(page);
                    }
                }
                else
                    objDoc = objOrigDocument;

                return objDoc;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("GetTrailDocforConvert:: ", ex, true);
                return objDoc;
            }
            finally
            {
                App.smethod_0();
            }
        }

        /// <summary>
        /// Aspose.Words version of the loader with the same password fallback. When the page count
        /// exceeds the smethod_121 cap, it returns ExtractPages(0, 3): a new document holding three
        /// pages starting at index 0.
        /// </summary>
        internal Aspose.Words.Document GetTrailDocforConvert2(cPdfDetails cpdfDetails)
        {
            MemoryStream oMemStream = null;
            Aspose.Words.Document objOrigDocument = null;

            if (cpdfDetails.IsProtected == false)
            {
                objOrigDocument = new Aspose.Words.Document(cpdfDetails.filePath);
            }
            else
            {

                try
                {
                    Aspose.Words.Loading.PdfLoadOptions loadOptions = new Aspose.Words.Loading.PdfLoadOptions();
                    loadOptions.Password = cpdfDetails.password;
                    objOrigDocument = new Aspose.Words.Document(cpdfDetails.filePath, loadOptions);
                }
                catch (System.Exception Ex)
                {
                    PdfLoadedDocument objPdfLoadedDocument = new PdfLoadedDocument(cpdfDetails.filePath, cpdfDetails.password);

                    PdfSecurity myPdfSecurity = objPdfLoadedDocument.Security;

                    myPdfSecurity.KeySize = PdfEncryptionKeySize.Key256Bit;
                    myPdfSecurity.Algorithm = PdfEncryptionAlgorithm.AES;
                    myPdfSecurity.OwnerPassword = string.Empty;
                    myPdfSecurity.UserPassword = string.Empty;

                    oMemStream = new MemoryStream();
                    objPdfLoadedDocument.Save(oMemStream);
                    // As in the Aspose.Pdf loader, this clears the flag on the shared cPdfDetails
                    // object.
                    cpdfDetails.IsProtected = false;
                    objOrigDocument = new Aspose.Words.Document(oMemStream);

                    oMemStream = null;
                }
            }

            Aspose.Words.Document objDoc = null;


            try
            {
                int MaxPagesPer_licesence_ok = cGlobalSettings.smethod_121();
                if (cGlobalSettings.cRegDetails.smethod_1() && (!cGlobalSettings.cRegDetails.smethod_5()))
                {
                    objDoc = objOrigDocument;
                    return objDoc;
                }
                else if (objOrigDocument.PageCount > MaxPagesPer_licesence_ok)
                {
                    objDoc = new Aspose.Words.Document();

                    objDoc = objOrigDocument.ExtractPages(0, 3);
                    return objDoc;
                }
                else
                    objDoc = objOrigDocument;

                return objDoc;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("GetTrailDocforConvert:: ", ex, true);
                return objDoc;
            }
            finally
            {
                App.smethod_0();
            }
        }

        /// <summary>
        /// Returns true when the drive root of tempfolder passes HasMinimumFreeSpace with the
        /// argument 600. Otherwise it shows the IDS_MINIMUM_DISK_SPACE_REBOOT message through the
        /// main window and returns false.
        /// </summary>
        internal bool checkminimumdiskspace(string tempfolder)
        {
            bool bcheckdiskspace = true;

            if (cWin32APIs.HasMinimumFreeSpace(Directory.GetDirectoryRoot(tempfolder), 600))
                return bcheckdiskspace;
            else
            {
                ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_MINIMUM_DISK_SPACE_REBOOT"), (System.Windows.Window)App.object_0, false);
                return false;
            }
        }

        /// <summary>
        /// When cGlobalSettings.smethod_156() is true, tries each non-empty entry of list_1 as the
        /// file's password, in list order. The first one Syncfusion accepts is stored in
        /// cPdfDetails along with the page count, and the method returns true.
        /// </summary>
        internal bool CheckAutoPwds(cPdfDetails cPdfDetails)
        {
            bool breturn = false;
            PdfLoadedDocument objLoadeddoc = null;

            try
            {
                if (cGlobalSettings.smethod_156())
                {
                    foreach (string s in cGlobalSettings.list_1)
                    {
                        if (!String.IsNullOrEmpty(s))
                        {
                            try
                            {
                                objLoadeddoc = new PdfLoadedDocument(cPdfDetails.filePath, s);
                                cPdfDetails.password = s;
                                cPdfDetails.pagecount = objLoadeddoc.Pages.Count;
                                breturn = true;
                                break;
                            }
                            catch (Syncfusion.Pdf.PdfInvalidPasswordException)
                            { }
                            catch (Syncfusion.Pdf.PdfDocumentException)
                            { }
                            catch (Exception ex)
                            { }
                              
                        }
                     }
                }
                return breturn;

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: bCheckAutoPwds: ", ex, true);
                return breturn;
            }
        }

        /// <summary>
        /// Maps a file extension to a GDI+ image format. The match is case-sensitive, so unknown or
        /// uppercase extensions give JPEG.
        /// </summary>
        private System.Drawing.Imaging.ImageFormat ConvertType(string typeStr)
        {
            System.Drawing.Imaging.ImageFormat type = null;

            switch (typeStr)
            {
                case ".jpg":
                case ".jpeg":
                    type = System.Drawing.Imaging.ImageFormat.Jpeg;
                    break;
                case ".png":
                    type = System.Drawing.Imaging.ImageFormat.Png;
                    break;
                case ".gif":
                    type = System.Drawing.Imaging.ImageFormat.Gif;
                    break;
                case ".tiff":
                    type = System.Drawing.Imaging.ImageFormat.Tiff;
                    break;
                case ".bmp":
                    type = System.Drawing.Imaging.ImageFormat.Bmp;
                    break;
                default:
                    type = System.Drawing.Imaging.ImageFormat.Jpeg;
                    break;
            }
            return type;
        }

        #endregion convert

        /// <summary>
        /// Same password search as the cPdfDetails overload, for the file at
        /// thumbNailView.method_2(). The accepted password goes into thumbNailView.string_1 and no
        /// page count is recorded.
        /// </summary>
        internal bool CheckAutoPwds(ucSingleThumbNailView thumbNailView)
        {
            bool breturn = false;
            try
            {
                if (cGlobalSettings.smethod_156())
                {
                    foreach (string s in cGlobalSettings.list_1)
                    {
                        if (!String.IsNullOrEmpty(s))
                        {
                            try
                            {
                                PdfLoadedDocument objLoadeddoc = new PdfLoadedDocument(thumbNailView.method_2(), s);
                                thumbNailView.string_1 = s;
                                breturn = true;
                                break;
                            }
                            catch (Syncfusion.Pdf.PdfInvalidPasswordException)
                            { }
                            catch (Syncfusion.Pdf.PdfDocumentException)
                            { }
                            catch (Exception ex)
                            { }
                              
                        }
                     }
                }
                return breturn;

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PdfConvert:: bCheckAutoPwds: ", ex, true);
                return breturn;
            }
        }

    }
}
