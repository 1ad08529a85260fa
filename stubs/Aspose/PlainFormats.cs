// Part of the Aspose stand-in (not served): internal helpers that write and read the formats no served package
// handles -- EPUB (a plain EPUB 2 book of text), SVG (one page's text as <text> lines), HTML (text of each page) --
// and a plain page picture (white page with its text; the page's drawing is not rasterised). Callers hand in the text
// of each page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using StandIn.Documents;

namespace AsposeStandIn
{
    internal static class PlainFormats
    {
        static string Esc(string s) => WebUtility.HtmlEncode(s ?? "");

        static void Entry(ZipArchive zip, string name, string text, CompressionLevel level = CompressionLevel.Optimal)
        {
            using (var w = new StreamWriter(zip.CreateEntry(name, level).Open(), new UTF8Encoding(false)))
                w.Write(text);
        }

        public static void WriteHtml(string path, string title, IList<string> pages)
        {
            var sb = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + Esc(title) + "</title></head><body>\n");
            foreach (string page in pages)
                sb.Append("<div class=\"page\"><p>" + Esc(page) + "</p></div>\n");
            File.WriteAllText(path, sb.Append("</body></html>\n").ToString(), new UTF8Encoding(false));
        }

        public static void WriteEpub(string path, string title, IList<string> pages)
        {
            title = string.IsNullOrEmpty(title) ? Path.GetFileNameWithoutExtension(path) : title;
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                Entry(zip, "mimetype", "application/epub+zip", CompressionLevel.NoCompression);
                Entry(zip, "META-INF/container.xml", "<?xml version=\"1.0\"?>\n<container version=\"1.0\" xmlns=\"urn:oasis:names:tc:opendocument:xmlns:container\"><rootfiles>"
                    + "<rootfile full-path=\"content.opf\" media-type=\"application/oebps-package+xml\"/></rootfiles></container>");
                string id = "urn:uuid:" + Guid.NewGuid();
                Entry(zip, "content.opf", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<package xmlns=\"http://www.idpf.org/2007/opf\" version=\"2.0\" unique-identifier=\"id\">"
                    + "<metadata xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><dc:title>" + Esc(title) + "</dc:title><dc:identifier id=\"id\">" + id
                    + "</dc:identifier><dc:language>en</dc:language></metadata><manifest><item id=\"ncx\" href=\"toc.ncx\" media-type=\"application/x-dtbncx+xml\"/>"
                    + "<item id=\"text\" href=\"text.xhtml\" media-type=\"application/xhtml+xml\"/></manifest><spine toc=\"ncx\"><itemref idref=\"text\"/></spine></package>");
                Entry(zip, "toc.ncx", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ncx xmlns=\"http://www.daisy.org/z3986/2005/ncx/\" version=\"2005-1\"><head><meta name=\"dtb:uid\" content=\""
                    + id + "\"/></head><docTitle><text>" + Esc(title) + "</text></docTitle><navMap><navPoint id=\"p1\" playOrder=\"1\"><navLabel><text>" + Esc(title)
                    + "</text></navLabel><content src=\"text.xhtml\"/></navPoint></navMap></ncx>");
                var body = string.Concat(pages.Select(p => "<div><p>" + Esc(p) + "</p></div>\n"));
                Entry(zip, "text.xhtml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>" + Esc(title)
                    + "</title></head><body>\n" + body + "</body></html>");
            }
        }

        /// <summary>Text lines of an EPUB's documents in spine order.</summary>
        public static List<string> ReadEpub(Stream stream)
        {
            var lines = new List<string>();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
            {
                XDocument Load(string name) { using (var s = zip.GetEntry(name).Open()) return XDocument.Load(s); }
                string opf = Load("META-INF/container.xml").Descendants().First(e => e.Name.LocalName == "rootfile").Attribute("full-path").Value;
                string folder = opf.Contains("/") ? opf.Substring(0, opf.LastIndexOf('/') + 1) : "";
                var package = Load(opf);
                var items = package.Descendants().Where(e => e.Name.LocalName == "item").ToDictionary(e => (string)e.Attribute("id"), e => (string)e.Attribute("href"));
                foreach (var itemref in package.Descendants().Where(e => e.Name.LocalName == "itemref"))
                {
                    var entry = items.TryGetValue((string)itemref.Attribute("idref"), out string href) ? zip.GetEntry(folder + Uri.UnescapeDataString(href)) : null;
                    if (entry == null) continue;
                    using (var r = new StreamReader(entry.Open()))
                        lines.AddRange(DocumentText.HtmlToLines(r.ReadToEnd()));
                }
            }
            return lines;
        }

        /// <summary>Words of a text in lines of at most about maxChars characters.</summary>
        public static List<string> Lines(string text, int maxChars)
        {
            var lines = new List<string>();
            var line = new StringBuilder();
            foreach (string word in (text ?? "").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Length > 0 && line.Length + 1 + word.Length > maxChars) { lines.Add(line.ToString()); line.Clear(); }
                if (line.Length > 0) line.Append(' ');
                line.Append(word);
            }
            if (line.Length > 0) lines.Add(line.ToString());
            return lines;
        }

        /// <summary>An SVG of one page (size in points) holding the page's text as lines.</summary>
        public static void WriteSvg(string path, SizeF size, string text)
        {
            var ci = System.Globalization.CultureInfo.InvariantCulture;
            var sb = new StringBuilder(string.Format(ci, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0:0.##}pt\" height=\"{1:0.##}pt\" viewBox=\"0 0 {0:0.##} {1:0.##}\">\n<rect width=\"100%\" height=\"100%\" fill=\"white\"/>\n", size.Width, size.Height));
            double y = 60;
            foreach (string line in Lines(text, (int)(size.Width / 6)))
            {
                sb.Append(string.Format(ci, "<text x=\"50\" y=\"{0:0.##}\" font-family=\"sans-serif\" font-size=\"11\">{1}</text>\n", y, Esc(line)));
                y += 15;
            }
            File.WriteAllText(path, sb.Append("</svg>\n").ToString(), new UTF8Encoding(false));
        }

        /// <summary>A white picture of pages (sizes in points) one below the other at dpi, with each page's text written on it.</summary>
        public static Bitmap PagePicture(IList<SizeF> sizes, IList<string> texts, int dpi)
        {
            float scale = dpi / 72f;
            var bmp = new Bitmap(Math.Max(1, (int)(sizes.Max(s => s.Width) * scale)), Math.Max(1, (int)(sizes.Sum(s => s.Height) * scale)));
            bmp.SetResolution(dpi, dpi);
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 11 * scale, GraphicsUnit.Pixel))
            {
                g.Clear(Color.White);
                float top = 0;
                for (int i = 0; i < sizes.Count; i++)
                {
                    g.DrawString(texts[i] ?? "", font, Brushes.Black, new RectangleF(50 * scale, top + 50 * scale, (sizes[i].Width - 100) * scale, (sizes[i].Height - 100) * scale));
                    top += sizes[i].Height * scale;
                }
            }
            return bmp;
        }
    }
}
