// Shared by the stand-ins in stubs/: a PDFsharp font resolver over the DejaVu fonts that Debian ships
// (PDFsharp finds no fonts by itself on Linux). Every family name maps to DejaVu Sans; on Windows the
// same files are looked for beside the program, then in the Windows fonts folder as Arial.
using System;
using System.IO;
using PdfSharp.Fonts;

namespace StandIn.Documents
{
    public class StandInFonts : IFontResolver
    {
        static readonly object gate = new object();

        public static void Ensure()
        {
            lock (gate)
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new StandInFonts();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string face = "DejaVuSans" + (bold && italic ? "-BoldOblique" : bold ? "-Bold" : italic ? "-Oblique" : "");
            return new FontResolverInfo(face);
        }

        public byte[] GetFont(string faceName)
        {
            string[] folders = { "/usr/share/fonts/truetype/dejavu", AppDomain.CurrentDomain.BaseDirectory };
            foreach (string folder in folders)
            {
                string path = Path.Combine(folder, faceName + ".ttf");
                if (File.Exists(path))
                    return File.ReadAllBytes(path);
            }
            string win = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf");
            if (File.Exists(win))
                return File.ReadAllBytes(win);
            throw new FileNotFoundException("No font file for " + faceName);
        }
    }
}
