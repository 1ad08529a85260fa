// Stand-in for Aspose.SVG (Aspose.Svg, .Rendering, .Rendering.Pdf; not served), with the members the editor calls.
// Plain stand-in: SVG graphics are not rendered (no served package draws SVG). Rendering to a PDF device writes one
// PDF page per SVG document (PDFsharp), of the SVG's width and height where given in plain numbers or px/pt, A4
// otherwise, holding the SVG's text elements as lines. The licence class accepts the call and licenses nothing.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using PdfSharp.Drawing;
using StandIn.Documents;

namespace Aspose.Svg
{
    public class License
    {
        public void SetLicense(Stream stream) { }
    }

    public class SVGDocument
    {
        internal readonly XDocument xml;
        public SVGDocument(string address) { xml = XDocument.Load(address); }
    }
}

namespace Aspose.Svg.Rendering
{
    public class SvgRenderer
    {
        static double? Length(XAttribute a)
        {
            var m = a == null ? null : Regex.Match(a.Value, @"^\s*([0-9.]+)\s*(px|pt)?\s*$");
            if (m == null || !m.Success) return null;
            double v = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            return m.Groups[2].Value == "pt" ? v : v * 72 / 96;
        }

        public void Render(Pdf.PdfDevice device, params SVGDocument[] sources)
        {
            using (var doc = new PdfSharp.Pdf.PdfDocument())
            {
                foreach (var svg in sources)
                {
                    var root = svg.xml.Root;
                    var page = doc.AddPage();
                    double? w = Length(root.Attribute("width")), h = Length(root.Attribute("height"));
                    if (w > 0 && h > 0) { page.Width = XUnit.FromPoint(w.Value); page.Height = XUnit.FromPoint(h.Value); }
                    var texts = root.Descendants().Where(e => e.Name.LocalName == "text").Select(e => e.Value.Trim()).Where(t => t.Length > 0).ToList();
                    if (texts.Count > 0)
                        DocumentText.FlowText(doc, page, texts);
                }
                doc.Save(device.path);
            }
        }
    }
}

namespace Aspose.Svg.Rendering.Pdf
{
    public class PdfDevice : System.IDisposable
    {
        internal readonly string path;
        public PdfDevice(string file) { path = file; }
        public void Dispose() { }
    }
}
