/*
 * Runs OCR and format conversion on PDF files through two engines. The two PerformOCR overloads
 * use Syncfusion's OCRProcessor to add recognised text to a whole document or to chosen pages, and
 * save the result as a new PDF next to the caller's folder. The Perform*OCR format methods build a
 * ComPDFKit converter, store it in a per-format field and pass it to PerformConvert, which
 * supplies a page list from GetPageArray and the shared onProgress callback. CancelProcess reads
 * those same fields, so it can only stop a converter that a matching Perform method has already
 * stored; the fields are replaced on every call.
 */
using ComDocumentAIKit;
using ComPDFKit_Conversion.Converter;
using ComPDFKit_Conversion.Options;
using cnv = ComPDFKit_Conversion.Converter;
using cnvopt = ComPDFKit_Conversion.Options;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.OCRProcessor;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using TelveVio;

namespace AdvancedPDFEditor.AppClasses
{
    public class OCROperations
    {
        /// <summary>
        /// Backs the shared Instance; the instance is created on first access to Instance, and the
        /// Lazy default mode makes that creation thread-safe.
        /// </summary>
        private static readonly Lazy<OCROperations> lazy = new Lazy<OCROperations>(() => new OCROperations());
        /// <summary>
        /// Handed unchanged to every ComPDFKit Convert call in PerformConvert, so whoever sets it
        /// receives progress for whichever conversion is running; null is passed through as is.
        /// </summary>
        public ComPDFKit_Conversion.Converter.OnProgress onProgress = null;
        object converter;
        int convType = 0;
        List<string> lstFiles;
        /// <summary>
        /// Each field keeps the last converter made for one output format (1 Word, 2 Excel, 3 PPT,
        /// 4 text, 6 image, 7 RTF, 8 HTML) so that CancelProcess can reach it after the Perform
        /// method has started it.
        /// </summary>
        object converter1 = null, converter2 = null, converter3 = null, converter4 = null, converter5 = null, converter6 = null, converter7 = null,converter8 = null;
        ProgressChangeEvent progressChangeEvent;
        public ConvertOptions convertOptions;

        public OCROperations()
        {
        }

        public static OCROperations Instance => lazy.Value;

        /// <summary>
        /// Custom accessors that change the handler list without a lock, so concurrent subscribe
        /// and unsubscribe calls do not lose each other's handlers.
        /// </summary>
        public event ProgressChangeEvent ProgressChanged
        {
            add
            {
                ProgressChangeEvent changeEvent;
                // Snapshot of the current list; the loop below retries whenever another thread
                // replaced the list between this read and the exchange.
                ProgressChangeEvent prevChangeEvent = progressChangeEvent;
                do
                {
                    changeEvent = prevChangeEvent;
                    var newChangeEvent = (ProgressChangeEvent)Delegate.Combine(changeEvent, value);
                    // CompareExchange stores the new list only if the field still holds the
                    // snapshot, and returns what it actually found. A mismatch means a concurrent
                    // change, so the loop rebuilds from that newer value.
                    prevChangeEvent = System.Threading.Interlocked.CompareExchange(ref progressChangeEvent, newChangeEvent, changeEvent);
                } while (prevChangeEvent != changeEvent);
            }
            remove
            {
                ProgressChangeEvent changeEvent;
                ProgressChangeEvent prevChangeEvent = progressChangeEvent;
                do
                {
                    changeEvent = prevChangeEvent;
                    // Same retry scheme as add; Delegate.Remove returns null once the last handler
                    // is removed.
                    var newChangeEvent = (ProgressChangeEvent)Delegate.Remove(changeEvent, value);
                    prevChangeEvent = System.Threading.Interlocked.CompareExchange(ref progressChangeEvent, newChangeEvent, changeEvent);
                } while (prevChangeEvent != changeEvent);
            }
        }

        /// <summary>
        /// Translates the app's language choice into the OCR engine's enum. For example,
        /// COCRLanguage.Korean maps to Language.Korean, and any value without a case maps to
        /// Language.Unknown, not English.
        /// </summary>
        internal static ComDocumentAIOCR.Language LangChange(COCRLanguage ocrLang)
        {
            var retVal = ComDocumentAIOCR.Language.English;
            switch (ocrLang)
            {
                case COCRLanguage.Chinese:
                    retVal = ComDocumentAIOCR.Language.Chinese;
                    break;

                case COCRLanguage.ChineseTraditional:
                    retVal = ComDocumentAIOCR.Language.ChineseTraditional;
                    break;

                case COCRLanguage.English:
                    retVal = ComDocumentAIOCR.Language.English;
                    break;

                case COCRLanguage.Korean:
                    retVal = ComDocumentAIOCR.Language.Korean;
                    break;

                case COCRLanguage.Japanese:
                    retVal = ComDocumentAIOCR.Language.Japanese;
                    break;

                default:
                    retVal = ComDocumentAIOCR.Language.Unknown;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// OCRs every page of attachData's file and saves the result. On success it returns true
        /// and replaces outPath, which comes in as the target folder, with the full saved path. On
        /// any failure it returns false and leaves outPath as it was.
        /// </summary>
        public bool PerformOCR(cPdfDetails attachData, ref string outPath)
        {
            string url = "";
            string appStoragePath = "";
            bool bRetVal = false;
            PdfLoadedDocument sourceDoc = null;
            try
            {
                // The OCR helper files must be on disk first: when they are missing, the method
                // needs a connection to download them, and otherwise shows the connection message
                // and gives up.
                if (!PDFActionManager.smethod_1().CheckOCRHelperFileExist(out url, out appStoragePath))
                {
                    if (!AppFunctions.smethod_46())
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_NETCONNECTIONMESSAGE"), (Window)App.object_0, false);
                        return false;
                    }
                    else if (!PDFActionManager.smethod_1().DownloadOCRHelperFiles(out url, out appStoragePath))
                        return false;
                }

                // url from the check or download above locates the engine files, and
                // appStoragePath is passed to PerformOCR below; both come from the same call, so
                // the download branch must fill them too.
                using (OCRProcessor processor = new OCRProcessor(url))
                {
                    // Protected files need the stored password to open; without it the
                    // PdfLoadedDocument constructor would fail and land in the outer catch.
                    if (attachData.IsProtected)
                        sourceDoc = new PdfLoadedDocument(attachData.filePath, attachData.password);
                    else
                        sourceDoc = new PdfLoadedDocument(attachData.filePath);

                    // Recognition is always English here, whatever language the user picked for
                    // other conversions.
                    processor.Settings.Language = "eng";
                    processor.Settings.TesseractVersion = TesseractVersion.Version4_0;
                    processor.Settings.EnableNativeCall = true;

                    try
                    {
                        // The recognised text is written into sourceDoc itself, which is why
                        // sourceDoc is the document saved below.
                        processor.PerformOCR(sourceDoc, appStoragePath, true);
                        bRetVal = true;
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("PerformOCROperation():", ex, true);
                        // Returning here skips the save, but the finally block still closes
                        // sourceDoc.
                        return false;
                    }
                    // The name keeps the source stem and adds _OCR, with no extension added here.
                    // For example, C:\docs\report.pdf with outPath C:\out gives C:\out\report_OCR,
                    // which is handed to the helper that picks a name when that file already
                    // exists.
                    var strName = Path.GetFileNameWithoutExtension(attachData.filePath) + "_OCR";
                    string strPath = Path.Combine(outPath, strName);
                    string strPath1 = ((UserControls.ucMain)((MainWindow)App.object_0).oMain).GetFileNameWhenfilealreadyexist(strPath);
                    sourceDoc.Save(strPath1);

                    outPath = strPath1;
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("OCROperations:: PdfConvert: ", e, true);
                return false;
            }
            finally
            {
                // Runs on every exit path, including early returns, so the loaded file is released
                // even after a failed OCR.
                sourceDoc?.Close(true);
            }

            return bRetVal;
        }

        /// <summary>
        /// Like the first overload, but lstPages (1-based page numbers) limits OCR to a new
        /// document built from those pages; null or empty means the whole file.
        /// </summary>
        public bool PerformOCR(cPdfDetails attachData, List<int> lstPages, ref string outPath)
        {
            string url = "";
            string appStoragePath = "";
            bool bRetVal = false;
            PdfLoadedDocument m_loaded = null;
            MemoryStream m_stream = null;
            PdfDocument m_PdfDoc = null;
            PdfLoadedDocument sourceDoc = null;
            try
            {
                if (!PDFActionManager.smethod_1().CheckOCRHelperFileExist(out url, out appStoragePath))
                {
                    if (!AppFunctions.smethod_46())
                    {
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_NETCONNECTIONMESSAGE"), (Window)App.object_0, false);
                        return false;
                    }
                    else if (!PDFActionManager.smethod_1().DownloadOCRHelperFiles(out url, out appStoragePath))
                        return false;
                }

                using (OCRProcessor processor = new OCRProcessor(url))
                {
                    if (!attachData.IsProtected)
                        sourceDoc = new PdfLoadedDocument(attachData.filePath);
                    else
                        sourceDoc = new PdfLoadedDocument(attachData.filePath, attachData.password);
                    // Pages are copied in list order, each number minus one because ImportPage is
                    // 0-based. For example, {5, 2} produces a two-page document holding page 5 and
                    // then page 2, and an entry listed twice is imported twice.
                    if (lstPages != null && lstPages.Count > 0)
                    {
                        m_PdfDoc = new PdfDocument();
                        for (int i = 0; i < lstPages.Count; i++)
                            m_PdfDoc.ImportPage(sourceDoc, lstPages[i] - 1);

                        // The page subset is saved to memory and reopened as a loaded document,
                        // because OCRProcessor.PerformOCR here takes a PdfLoadedDocument and not
                        // the PdfDocument just built.
                        m_stream = new MemoryStream();
                        m_PdfDoc.Save(m_stream);
                        m_loaded = new PdfLoadedDocument(m_stream, true);
                    }
                    else
                        m_loaded = sourceDoc;

                    processor.Settings.Language = "eng";
                    processor.Settings.TesseractVersion = TesseractVersion.Version4_0;
                    processor.Settings.EnableNativeCall = true;
                    try
                    {
                        processor.PerformOCR(m_loaded, appStoragePath, true);
                        bRetVal = true;
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("PerformOCROperation():", ex, true);
                        return false;
                    }
                    var strName = Path.GetFileNameWithoutExtension(attachData.filePath) + "_OCR";
                    string strPath = Path.Combine(outPath, strName);
                    string strPath1 = ((UserControls.ucMain)((MainWindow)App.object_0).oMain).GetFileNameWhenfilealreadyexist(strPath);
                    // Only the OCR'd subset is saved, so the output holds just the chosen pages,
                    // not the full source.
                    m_loaded.Save(strPath1);
                    outPath = strPath1;
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("OCROperations:: PdfConvert: ", e, true);
                return false;
            }
            finally
            {
                // When no page list was given, m_loaded is the same object as sourceDoc, so the
                // check avoids closing it twice. The memory stream is disposed only after the
                // document read from it is closed.
                if (m_loaded != sourceDoc)
                    m_loaded?.Close(true);
                sourceDoc?.Close(true);
                m_PdfDoc?.Close(true);
                m_stream?.Dispose();
                m_loaded = null;
                m_stream = null;
                m_PdfDoc = null;
            }
            return bRetVal;
        }

        // OCR of a PDF into another format (frmSingleOCR, frmBatchOCR): the converter is kept in the field that
        // CancelProcess stops for the same cbConvertMode index; outPath is the output folder and stays so.
        public bool PerformWordOCR(cPdfDetails pdfDetails, CPDFConvertWordOptions options, ref string outPath, ref string errorMessage)
        {
            // Replaces any earlier Word converter, so a later CancelProcess for the Word index
            // reaches only this one.
            converter1 = new CPDFConverterWord(pdfDetails.filePath, pdfDetails.password);
            return PerformConvert((cnv.CPDFConverter)converter1, pdfDetails, options, outPath, ref errorMessage);
        }

        public bool PerformExcelOCR(cPdfDetails pdfDetails, CPDFConvertExcelOptions options, ref string outPath, ref string errorMessage)
        {
            converter2 = new CPDFConverterExcel(pdfDetails.filePath, pdfDetails.password);
            return PerformConvert((cnv.CPDFConverter)converter2, pdfDetails, options, outPath, ref errorMessage);
        }

        public bool PerformPPTOCR(cPdfDetails pdfDetails, CPDFConvertPPTOptions options, ref string outPath, ref string errorMessage)
        {
            converter3 = new CPDFConverterPPT(pdfDetails.filePath, pdfDetails.password);
            return PerformConvert((cnv.CPDFConverter)converter3, pdfDetails, options, outPath, ref errorMessage);
        }

        public bool PerformTextOCR(cPdfDetails pdfDetails, CPDFConvertTxtOptions options, ref string outPath, ref string errorMessage)
        {
            converter4 = new CPDFConverterTxt(pdfDetails.filePath, pdfDetails.password);
            return PerformConvert((cnv.CPDFConverter)converter4, pdfDetails, options, outPath, ref errorMessage);
        }

        public bool PerformJpegOCR(cPdfDetails pdfDetails, CPDFConvertImgOptions options, ref string outPath, ref string errorMessage)
        {
            converter6 = new CPDFConverterImg(pdfDetails.filePath, pdfDetails.password);
            return PerformConvert((cnv.CPDFConverter)converter6, pdfDetails, options, outPath, ref errorMessage);
        }

        public bool PerformRtfOCR(cPdfDetails pdfDetails, CPDFConvertRTFOptions options, ref string outPath, ref string errorMessage)
        {
            converter7 = new CPDFConverterRTF(pdfDetails.filePath, pdfDetails.password);
            return PerformConvert((cnv.CPDFConverter)converter7, pdfDetails, options, outPath, ref errorMessage);
        }

        public bool PerformHTMLOCR(cPdfDetails pdfDetails, CPDFConvertHTMLOptions options, ref string outPath, ref string errorMessage)
        {
            converter8 = new CPDFConverterHTML(pdfDetails.filePath, pdfDetails.password);
            return PerformConvert((cnv.CPDFConverter)converter8, pdfDetails, options, outPath, ref errorMessage);
        }

        /// <summary>
        /// Shared body of the format methods: it works out the page count, converts those pages
        /// into the folder outPath and returns true only on ERR_SUCCESS. Otherwise errorMessage
        /// gets readable text and the method returns false.
        /// </summary>
        private bool PerformConvert(cnv.CPDFConverter cpdfConverter, cPdfDetails pdfDetails, CPDFConvertOptions options, string outPath, ref string errorMessage)
        {
            PdfLoadedDocument loadedDocument = null;
            try
            {
                int pageCount = pdfDetails.pagecount;
                // A stored page count of zero or less means it is unknown, so the file is opened
                // only to count its pages. An empty password selects the constructor without one.
                if (pageCount <= 0)
                {
                    loadedDocument = string.IsNullOrEmpty(pdfDetails.password) ? new PdfLoadedDocument(pdfDetails.filePath) : new PdfLoadedDocument(pdfDetails.filePath, pdfDetails.password);
                    pageCount = loadedDocument.Pages.Count;
                }
                string outputFile = string.Empty;
                // outputFile receives the converter's output name but is not returned, so callers
                // only learn the folder.
                cnv.ConvertError convertError = cpdfConverter.Convert(outPath, ref outputFile, options, GetPageArray(pageCount), onProgress);
                if (convertError == cnv.ConvertError.ERR_SUCCESS)
                    return true;
                errorMessage = GetErrorString(convertError);
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("OCROperations:: PerformConvert: ", e, true);
                // Any exception, such as a file that cannot be opened for counting, is reported
                // with the generic unknown-error text.
                errorMessage = GetErrorString(cnv.ConvertError.ERR_UnKnown);
            }
            finally
            {
                // The document opened only for counting is closed here, whether conversion
                // succeeded or not.
                loadedDocument?.Close(true);
            }
            return false;
        }

        /// <summary>
        /// convType uses the same index as the Perform methods' fields: 0 and 1 stop the Word
        /// converter, 2 Excel, 3 PPT, 4 text, 5 and 6 image, 7 RTF and 8 HTML. Any other value does
        /// nothing, and a field that is still null is skipped by the null-conditional call.
        /// </summary>
        public void CancelProcess(int convType)
        {
            try
            {
                switch (convType)
                {
                    case 0:
                        ((cnv.CPDFConverter)converter1)?.Cancel();
                        break;
                    case 1:
                        ((cnv.CPDFConverter)converter1)?.Cancel();
                        break;
                    case 2:
                        ((cnv.CPDFConverter)converter2)?.Cancel();
                        break;
                    case 3:
                        ((cnv.CPDFConverter)converter3)?.Cancel();
                        break;
                    case 4:
                        ((cnv.CPDFConverter)converter4)?.Cancel();
                        break;
                    case 5:
                        ((cnv.CPDFConverter)converter6)?.Cancel();
                        break;
                    case 6:
                        ((cnv.CPDFConverter)converter6)?.Cancel();
                        break;
                    case 7:
                        ((cnv.CPDFConverter)converter7)?.Cancel();
                        break;
                    case 8:
                        ((cnv.CPDFConverter)converter8)?.Cancel();
                        break;
                }


            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("OCROperations:: CancelProcess: ", e, true);
            }
        }

        /// <summary>
        /// Builds the 1-based page numbers passed to the converter. The array always has numOfPages
        /// entries, and entries past the filled part stay 0.
        /// </summary>
        private int[] GetPageArray(int numOfPages)
        {
            int[] arrPages = new int[numOfPages];
            try
            {
                // When the licence condition below holds, smethod_121 gives the page limit. For
                // example, with numOfPages 10 and a limit of 3, the result is
                // {1,2,3,0,0,0,0,0,0,0}, and with a limit of 20 it is 1 through 10.
                int iPages = cGlobalSettings.smethod_121();
                // The limit applies unless DemoVersion() is true and smethod_1() is false; in that
                // case every page is listed.
                if (!(cGlobalSettings.cRegDetails.DemoVersion() && !cGlobalSettings.cRegDetails.smethod_1()))
                {
                    if (numOfPages >= iPages)
                    {
                        for (int i = 0; i < iPages; i++)
                            arrPages[i] = i + 1;
                    }
                    else
                    {
                        for (int i = 0; i < arrPages.Length; i++)
                            arrPages[i] = i + 1;
                    }
                }
                else
                {
                    for (int i = 0; i < arrPages.Length; i++)
                        arrPages[i] = i + 1;
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, and the array is returned as filled so far, which
                // may be all zeros.
                cGlobalSettings.cLogger_0.method_16("OCROperations:: GetPageArray: ", ex, true);
            }
            return arrPages;
        }

        /// <summary>
        /// Turns a ComPDFKit error code into fixed English text for errorMessage. ERR_UnKnown and
        /// any code without a case get the same message, and the position of the default label does
        /// not change the matching.
        /// </summary>
        private string GetErrorString(cnv.ConvertError convertError)
        {
            string errStr = "";
            switch (convertError)
            {
                case cnv.ConvertError.ERR_PASSWORD:
                    errStr = "Password required or incorrect password.";
                    break;
                case cnv.ConvertError.ERR_PRIVILEGE:
                    errStr = "The license doesn't allow the permission.";
                    break;
                case cnv.ConvertError.ERR_MEM:
                    errStr = "Malloc failure.";
                    break;
                case cnv.ConvertError.ERR_UnKnown:
                    errStr = "Unknown error in processing conversion.";
                    break;
                case cnv.ConvertError.ERR_UnKnownPdf:
                    errStr = "Unknown error in processing PDF.";
                    break;
                case cnv.ConvertError.ERR_FILE_NOT_FOUND:
                    errStr = "File not found or could not be opened.";
                    break;
                case cnv.ConvertError.ERR_NOT_PDF_FILE:
                    errStr = "File not in PDF format or corrupted.";
                    break;
                case cnv.ConvertError.ERR_SECURITY_SCHEME_NOT_SUPPORT:
                    errStr = "Unsupported security scheme.";
                    break;
                case cnv.ConvertError.ERR_PAGE_NOT_FOUND:
                    errStr = "Page not found or content error.";
                    break;
                default:
                    errStr = "Unknown error in processing conversion.";
                    break;
                case cnv.ConvertError.ERR_IN_PROCESSING:
                    errStr = "A file is already being converted, so other files could not be converted at the same time.";
                    break;
                case cnv.ConvertError.ERR_BE_BREAK:
                    errStr = "Conversion process interrupted.";
                    break;
            }
            return errStr;
        }

        /// <summary>
        /// Subscribers receive a status text and a percentage value.
        /// </summary>
        public delegate void ProgressChangeEvent(string strMessage, int percentage);

        /// <summary>
        /// Holds the settings for a conversion, with defaults of English, Excel paragraph content
        /// on several worksheets, JPG images at 200 dpi and flowed layout.
        /// </summary>
        public class ConvertOptions
        {
            public COCRLanguage language = COCRLanguage.English;
            public bool isLineStyle = true, isTable = true, isText = true, isWord = true, attribues = true;
            public ContentOptions contentOption = ContentOptions.EXCEL_PARAGRAPH;
            public WorksheetOptions worksheetOption = WorksheetOptions.MUL_WORKSHEET;
            public PageAndNavigationPaneOptions pageAndNaviOption = PageAndNavigationPaneOptions.PAGE_ONLY_OPTION;
            public ImgType imgType = ImgType.IMG_JPG;
            public uint dpi = 200;
            public bool isMapFont = false;
            public LayoutOptions layout = LayoutOptions.FLOWED;
            public bool bool_0 = true, bool_1, bool_2, bool_3 = true, bool_4 = true; // OCR on, OCR background image, annotations, images (batch OCR)
        }
    }
}
