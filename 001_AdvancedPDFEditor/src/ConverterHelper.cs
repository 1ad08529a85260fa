/*
 * Builds the download addresses for the optional helpers: the Java runtime, Tesseract, the Visual
 * C++ redistributable, the Aspose converter libraries, the OCR model and its native libraries.
 * Most addresses are the configured DOWNLOAD_SERVER_URL plus a fixed relative path. The Java
 * runtime and Tesseract setup addresses can instead come from cGlobalSettings.
 * GetComponentDownloads picks the converter or OCR set and turns each address into a
 * DownloadHelperData with a file name and a target folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AdvancedPDFEditor
{
    internal static class ConverterHelper
    {
        // The download server's address (App.config's DOWNLOAD_SERVER_URL), on which the helper addresses are built.
        private static string DownloadServerUrl => System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["DOWNLOAD_SERVER_URL"]);

        /// <summary>
        /// A fixed external address that ignores both DownloadServerUrl and cGlobalSettings, unlike
        /// GetJreX64SetupUrl below.
        /// </summary>
        internal static string GetJreX64OracleUrl()
        {
            return "https://javadl.oracle.com/webapps/download/AutoDL?BundleId=246808_424b9da4b48848379167015dcc250d8d";
        }

        internal static string GetJreX64SetupUrl()
        {
            // A non-empty value from cGlobalSettings.smethod_137 wins outright, and only null or
            // "" falls back to the server path. The server address is joined with no separator, so
            // it must end in "/" for the relative path to form.
            string configuredUrl = cGlobalSettings.smethod_137();
            if (!string.IsNullOrEmpty(configuredUrl))
            {
                return configuredUrl;
            }

            return DownloadServerUrl + "setups/apmw/helper/jre-8u341-windows-x64.exe";
        }

        internal static string GetJreX86OracleUrl()
        {
            return "https://javadl.oracle.com/webapps/download/AutoDL?BundleId=246806_424b9da4b48848379167015dcc250d8d";
        }

        internal static string GetJreX86SetupUrl()
        {
            // Same override rule as the x64 setup, read from smethod_136 instead.
            string configuredUrl = cGlobalSettings.smethod_136();
            if (!string.IsNullOrEmpty(configuredUrl))
            {
                return configuredUrl;
            }

            return DownloadServerUrl + "setups/apmw/helper/jre-8u341-windows-i586.exe";
        }

        /// <summary>
        /// Returns only a file name and no address, so whoever uses it must supply the folder.
        /// </summary>
        internal static string GetTabulaJarName()
        {
            return "tabula-0.8.0-jar-with-dependencies.jar";
        }

        public static string GetTesseractX86Url()
        {
            // The x86 and x64 Tesseract archives each have their own override (smethod_138 and
            // smethod_139) and fall back separately.
            string configuredUrl = cGlobalSettings.smethod_138();
            if (!string.IsNullOrEmpty(configuredUrl))
            {
                return configuredUrl;
            }

            return DownloadServerUrl + "setups/apmw/helper/tesseractbinariesx86.zip";
        }

        public static string GetTesseractX64Url()
        {
            string configuredUrl = cGlobalSettings.smethod_139();
            if (!string.IsNullOrEmpty(configuredUrl))
            {
                return configuredUrl;
            }

            return DownloadServerUrl + "setups/apmw/helper/tesseractbinariesx64.zip";
        }

        /// <summary>
        /// Fixed addresses with no configuration override.
        /// </summary>
        public static string GetVcRedistX86Url()
        {
            return "https://download.microsoft.com/download/0/6/4/064F84EA-D1DB-4EAA-9A5C-CC2F0FF6A638/vc_redist.x86.exe";
        }

        public static string GetVcRedistX64Url()
        {
            return "https://download.microsoft.com/download/0/6/4/064F84EA-D1DB-4EAA-9A5C-CC2F0FF6A638/vc_redist.x64.exe";
        }

        /// <summary>
        /// The converter components all live under one server folder and have no overrides, so
        /// changing their location means editing these paths.
        /// </summary>
        public static string GetAsposePdfUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/Aspose.PDF.dll";
        }

        public static string GetAsposePageUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/Aspose.Page.dll";
        }

        public static string GetAsposeCellsUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/Aspose.Cells.dll";
        }

        public static string GetAsposeSvgUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/Aspose.SVG.dll";
        }

        public static string GetAsposeHtmlUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/Aspose.HTML.dll";
        }

        public static string GetAsposeSlidesUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/Aspose.Slides.dll";
        }

        public static string GetAsposeWordsUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/Aspose.Words.dll";
        }

        public static string GetAsposeWordsPdf2WordUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/Aspose.Words.Pdf2Word.dll";
        }

        public static string GetAsposeCadUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/Aspose.CAD.dll";
        }

        public static string GetAsposeImagingUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/Aspose.Imaging.dll";
        }

        public static string GetOcrModelUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/OCR.model";
        }

        /// <summary>
        /// Both architectures give a file named CPDFConverterNative.dll. GetComponentDownloads adds
        /// only one of them, so the names never clash in the target folder.
        /// </summary>
        public static string GetConverterNativeX86Url()
        {
            return DownloadServerUrl + "setups/spew/helper/new/x86/CPDFConverterNative.dll";
        }

        public static string GetConverterNativeX64Url()
        {
            return DownloadServerUrl + "setups/spew/helper/new/x64/CPDFConverterNative.dll";
        }

        public static string GetOnnxRuntimeUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/onnxruntime.dll";
        }

        public static string GetOpenCvWorldUrl()
        {
            return DownloadServerUrl + "setups/spew/helper/new/opencv_world420.dll";
        }

        /// <summary>
        /// The components frmComponentProgress downloads beside the program: the converters (no type; App.DownloadConversionComponents
        /// then looks for Aspose.PDF.dll) or OCR (its model goes to source\models, where App.smethod_5 looks).
        /// </summary>
        internal static List<DownloadHelperData> GetComponentDownloads(eRuntimeDownloadType? downloadType)
        {
            string converterNative = cSystemInfo.Is64() ? GetConverterNativeX64Url() : GetConverterNativeX86Url();
            // Anything other than OCR, including null, gives the eleven converter entries. OCR
            // gives four: model, onnxruntime, opencv_world and the native converter.
            string[] urls = downloadType == eRuntimeDownloadType.OCR
                ? new[] { GetOcrModelUrl(), GetOnnxRuntimeUrl(), GetOpenCvWorldUrl(), converterNative }
                : new[] { GetAsposePdfUrl(), GetAsposePageUrl(), GetAsposeCellsUrl(), GetAsposeSvgUrl(), GetAsposeHtmlUrl(), GetAsposeSlidesUrl(), GetAsposeWordsUrl(), GetAsposeWordsPdf2WordUrl(), GetAsposeCadUrl(), GetAsposeImagingUrl(), converterNative };
            // FileName is the last segment of the URI path, for example
            // ".../new/x64/CPDFConverterNative.dll" gives "CPDFConverterNative.dll". Folder puts
            // only the entry whose address equals GetOcrModelUrl() under source\models and every
            // other file in the program folder.
            return urls.Select(url => new DownloadHelperData
            {
                Type = eDownloadType.Download,
                Url = url,
                FileName = Path.GetFileName(new Uri(url).AbsolutePath),
                Folder = url == GetOcrModelUrl() ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "source\\models") : AppDomain.CurrentDomain.BaseDirectory
            }).ToList();
        }
    }
}
