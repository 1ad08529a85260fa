// Stand-in for Aspose.Imaging (Aspose.Imaging, .ImageOptions; not served), with the members the editor calls.
// Image.Load reads a picture through System.Drawing; Save with TgaOptions writes it as an uncompressed 32-bit TGA.
// DxfOptions is only built by the callers, not saved to. The licence class accepts the call and licenses nothing.
using System;
using System.Drawing;
using System.IO;

namespace Aspose.Imaging
{
    public class License
    {
        public void SetLicense(Stream stream) { }
    }

    public class Image : IDisposable
    {
        readonly Bitmap bitmap;
        Image(Bitmap bitmap) { this.bitmap = bitmap; }

        public static Image Load(string filePath) => new Image(new Bitmap(filePath));

        public void Save(string filePath, ImageOptions.ImageOptionsBase options)
        {
            if (!(options is ImageOptions.TgaOptions))
                throw new NotSupportedException("The Aspose.Imaging stand-in saves TGA only.");
            int w = bitmap.Width, h = bitmap.Height;
            using (var bw = new BinaryWriter(File.Create(filePath)))
            {
                // TGA header: no id, no colour map, type 2 (true colour), origin top-left, 32 bits per pixel.
                bw.Write(new byte[] { 0, 0, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
                bw.Write((ushort)w); bw.Write((ushort)h);
                bw.Write((byte)32); bw.Write((byte)0x28);
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                    {
                        var c = bitmap.GetPixel(x, y);
                        bw.Write(new[] { c.B, c.G, c.R, c.A });
                    }
            }
        }

        public void Dispose() => bitmap.Dispose();
    }
}

namespace Aspose.Imaging.ImageOptions
{
    public abstract class ImageOptionsBase { }

    public class TgaOptions : ImageOptionsBase { }

    public class DxfOptions : ImageOptionsBase
    {
        public bool TextAsLines { get; set; }
        public bool ConvertTextBeziers { get; set; }
    }
}
