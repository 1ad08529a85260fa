// Stand-in for Aspose.Imaging (Aspose.Imaging, .ImageOptions; not served), with the members the editor calls.
// Image.Load reads a picture through System.Drawing. Plain stand-in for saving as DXF (no vectoriser is served here):
// the DXF holds the picture's frame, not its content traced. The licence class accepts the call and licenses nothing.
using System;
using System.Collections.Generic;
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

        /// <summary>With DxfOptions: a plain DXF (R12, text) of the picture's frame, its size in pixels, as four lines.</summary>
        public void Save(string filePath, ImageOptions.ImageOptionsBase options)
        {
            if (!(options is ImageOptions.DxfOptions))
                throw new NotSupportedException("The Aspose.Imaging stand-in saves DXF only.");
            int w = bitmap.Width, h = bitmap.Height;
            int[] x = { 0, w, w, 0 }, y = { 0, 0, h, h };
            var dxf = new List<object> { 0, "SECTION", 2, "HEADER", 9, "$ACADVER", 1, "AC1009", 9, "$EXTMIN", 10, 0, 20, 0, 9, "$EXTMAX", 10, w, 20, h, 0, "ENDSEC", 0, "SECTION", 2, "ENTITIES" };
            for (int i = 0; i < 4; i++)
                dxf.AddRange(new object[] { 0, "LINE", 8, "0", 10, x[i], 20, y[i], 11, x[(i + 1) % 4], 21, y[(i + 1) % 4] });
            dxf.AddRange(new object[] { 0, "ENDSEC", 0, "EOF" });
            File.WriteAllText(filePath, string.Join("\r\n", dxf) + "\r\n");
        }

        public void Dispose() => bitmap.Dispose();
    }
}

namespace Aspose.Imaging.ImageOptions
{
    public abstract class ImageOptionsBase { }

    public class DxfOptions : ImageOptionsBase
    {
        public bool TextAsLines { get; set; }
        public bool ConvertTextBeziers { get; set; }
    }
}
