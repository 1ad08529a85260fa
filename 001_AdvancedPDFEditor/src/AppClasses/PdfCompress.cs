/*
 * Compresses one PDF with Syncfusion and writes the result to an output folder. CompressPDF first
 * settles the output path and reports it back through its ref parameter. It then loads the
 * document, with a password when it is flagged protected, applies best compression with an image
 * quality picked from eCompressLevel, and saves. If that save throws ArgumentException, each page
 * image is swapped for a grayscale copy from ConvertToBlackandWhite and the save is tried again.
 * GetFileNameWhenfilealreadyexist supplies a numbered "_Compress" name when the caller asks to
 * avoid an existing file.
 */
using Syncfusion.Pdf.Parsing;
using System;
using System.IO;
using System.Linq;
using System.Drawing;

namespace AdvancedPDFEditor.AppClasses
{
    public class PdfCompress
    {
        /// <summary>
        /// Created on the first read of Instance; Lazy&lt;T&gt; defaults to thread-safe
        /// construction, so concurrent first calls still share one object.
        /// </summary>
        static readonly Lazy<PdfCompress> lazy = new Lazy<PdfCompress>(() => new PdfCompress());
        public static PdfCompress Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        /// <summary>
        /// Counts the PDFs in the target folder whose names start with the base name and uses that
        /// count as the suffix. Example: the folder holds report.pdf and report_Compress.pdf, so
        /// the pattern matches 2 and the result is report_Compress_(2).pdf; if that exists it
        /// becomes report_Compress_(3).pdf. The existence check runs once, so the number moves up
        /// by at most one. Returns string.Empty when an exception is caught.
        /// </summary>
        internal string GetFileNameWhenfilealreadyexist(string fileName)
        {
            int a = 0;
            string filename = string.Empty;
            try
            {
                var fileCounter = Directory.GetFiles(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + "*.pdf");

                if (fileCounter != null && fileCounter.Count() > 0)
                {
                    a = fileCounter.Count();
                    filename = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + "_Compress_(" + a + ").pdf");
                    if (File.Exists(filename))
                    {
                        a += 1;
                        filename = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + "_Compress_(" + a + ").pdf");
                    }
                }
                else
                {
                    // No matching PDF yet, so the unnumbered _Compress.pdf name is used.
                    filename = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + "_Compress.pdf");
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:GetFileNameWhenfilealreadyexist:", ex, true);
            }
            return filename;
        }

        /// <summary>
        /// outputFileName comes in as the output folder and leaves as the full target path. It is
        /// set before the document is loaded, so the caller has the path even when false is
        /// returned.
        /// </summary>
        public bool CompressPDF(cPdfDetails sdetails, bool fileAlreadyexist, eCompressLevel selectedOption, ref string outputFileName)
        {
            Syncfusion.Pdf.Parsing.PdfLoadedDocument oDoc = null;
            string fullPath = string.Empty;
            Syncfusion.Pdf.PdfCompressionOptions compression = null;

            try
            {
                // When true, a numbered _Compress name is chosen; otherwise the source's base name
                // is reused in the output folder with a .pdf extension.
                if (fileAlreadyexist)
                    fullPath = GetFileNameWhenfilealreadyexist(Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName)));
                else
                    fullPath = Path.Combine(outputFileName, Path.GetFileNameWithoutExtension(sdetails.fileName) + ".pdf");

                outputFileName = fullPath;

                if (!sdetails.IsProtected)
                    oDoc = new PdfLoadedDocument(sdetails.filePath);
                else
                    oDoc = new PdfLoadedDocument(sdetails.filePath, sdetails.password);
                
                oDoc.Compression = Syncfusion.Pdf.PdfCompressionLevel.Best;
                compression = new Syncfusion.Pdf.PdfCompressionOptions();
                compression.RemoveMetadata = true;
                compression.OptimizePageContents = true;
                compression.CompressImages = true;
                // Maps the level to Syncfusion image quality: High 10, Medium 50, Low 80, so a
                // stronger level means lower image quality. Any other level leaves ImageQuality at
                // the library default.
                if (selectedOption == eCompressLevel.High)
                    compression.ImageQuality = 10;
                else if (selectedOption == eCompressLevel.Medium)
                    compression.ImageQuality = 50;
                else if (selectedOption == eCompressLevel.Low)
                    compression.ImageQuality = 80;
                oDoc.CompressionOptions = compression;

                if (oDoc != null)
                {
                    // Taken before the save so the fallback below can walk the same pages.
                    Syncfusion.Pdf.Parsing.PdfLoadedPageCollection pageCollection = oDoc.Pages;
                    try
                    {
                        if (cGlobalSettings.smethod_101())
                            oDoc.Conformance = Syncfusion.Pdf.PdfConformanceLevel.None;
                        oDoc.Save(Path.Combine(fullPath));
                    }
                    catch (ArgumentException ex)
                    {
                        // Only ArgumentException reaches this fallback; any other save error, or a
                        // failure in the retry, falls to the outer catch and returns false.
                        cGlobalSettings.cLogger_0.method_16("Save after compressPdf: ", ex, true);
                        foreach (Syncfusion.Pdf.PdfLoadedPage item in pageCollection)
                        {
                            // ExtractImages and ImagesInfo are indexed together: image i is copied
                            // into a Bitmap, turned to grayscale and put back at the same index.
                            Image[] images = item.ExtractImages();
                            for (int i = 0; i < item.ImagesInfo.Length; i++)
                            {
                                Bitmap bmp = new Bitmap(images[i]);
                                Syncfusion.Pdf.Graphics.PdfImage bnwimg = Syncfusion.Pdf.Graphics.PdfImage.FromImage(ConvertToBlackandWhite(bmp));
                                item.ReplaceImage(i, bnwimg);
                            }
                        }
                        if (cGlobalSettings.smethod_101())
                            oDoc.Conformance = Syncfusion.Pdf.PdfConformanceLevel.None;
                        oDoc.Save(Path.Combine(fullPath));
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("BatchCompressPdf: ", ex, true);
                return false;
            }
            finally
            {
                // Runs on both success and failure; Close(true) closes and disposes the loaded
                // document.
                compression = null;
                if (oDoc != null)
                    oDoc.Close(true);
                oDoc = null;
            }
            return true;
        }

        /// <summary>
        /// Returns a grayscale copy rather than pure black and white: each pixel becomes the
        /// integer mean of R, G and B. Example: (200, 100, 30) sums to 330, giving 110, so the
        /// pixel becomes (110, 110, 110). FromArgb with three values sets alpha to 255, so
        /// transparency is dropped. The input bitmap is left as it was.
        /// </summary>
        public Bitmap ConvertToBlackandWhite(Bitmap bitmap)
        {
            Bitmap blackWhiteImage = new Bitmap(bitmap);
            for (int i = 0; i < blackWhiteImage.Width; i++)
            {
                for (int j = 0; j < blackWhiteImage.Height; j++)
                {
                    int RgbData = (blackWhiteImage.GetPixel(i, j).R + blackWhiteImage.GetPixel(i, j).G + blackWhiteImage.GetPixel(i, j).B) / 3;
                    blackWhiteImage.SetPixel(i, j, System.Drawing.Color.FromArgb(RgbData, RgbData, RgbData));
                }
            }
            return blackWhiteImage;
        }
    }
}
