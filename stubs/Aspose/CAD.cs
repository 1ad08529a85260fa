// Stand-in for Aspose.CAD (Aspose.CAD, .ImageOptions, .FileFormats.Cad; not served), with the members the editor calls.
// Plain stand-in: drawings are not rendered (no served package reads CAD files). Saving as PDF writes one page of
// PageWidth x PageHeight points (PDFsharp) holding the drawing's text: for a DXF file the values of its text entities
// (group code 1), for other formats (DWG, ...) nothing. The licence class accepts the call and licenses nothing.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using StandIn.Documents;

namespace Aspose.CAD
{
    public class License
    {
        public void SetLicense(Stream stream) { }
    }

    public class Image : IDisposable
    {
        readonly string path;
        Image(string path) { this.path = path; }

        public static Image Load(string filePath)
        {
            if (!File.Exists(filePath)) throw new FileNotFoundException("No such drawing", filePath);
            return new Image(filePath);
        }

        /// <summary>Text values of a DXF file (group code 1 of its entities).</summary>
        List<string> Texts()
        {
            var texts = new List<string>();
            if (!Path.GetExtension(path).Equals(".dxf", StringComparison.OrdinalIgnoreCase)) return texts;
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i + 1 < lines.Length; i += 2)
                if (lines[i].Trim() == "1" && lines[i + 1].Trim().Length > 0)
                    texts.Add(lines[i + 1].Trim());
            return texts;
        }

        public void Save(string filePath, ImageOptions.PdfOptions options)
        {
            var raster = options.VectorRasterizationOptions;
            using (var doc = new PdfSharp.Pdf.PdfDocument())
            {
                var page = doc.AddPage();
                if (raster != null && raster.PageWidth > 0 && raster.PageHeight > 0)
                {
                    page.Width = XUnit.FromPoint(raster.PageWidth);
                    page.Height = XUnit.FromPoint(raster.PageHeight);
                }
                var texts = Texts();
                if (texts.Count > 0)
                    DocumentText.FlowText(doc, page, texts);
                doc.Save(filePath);
            }
        }

        public void Dispose() { }
    }
}

namespace Aspose.CAD.ImageOptions
{
    public class CadRasterizationOptions
    {
        public int PageWidth { get; set; }
        public int PageHeight { get; set; }
        public FileFormats.Cad.CadDrawTypeMode DrawType { get; set; }
    }

    public class PdfOptions
    {
        public CadRasterizationOptions VectorRasterizationOptions { get; set; }
    }
}

namespace Aspose.CAD.FileFormats.Cad
{
    public enum CadDrawTypeMode { UseObjectColor }
}
