// Stand-in for Vintasoft.WpfTwain.AcquiredImage and AcquiredImageCollection (TWAIN SDK, not served). The image is a
// real white System.Drawing bitmap of an A4 page at the device resolution; Save writes it as a PDF page through
// StandIn.Documents (PDFsharp): a new file, or one more page of an existing file when PdfMultiPage is set.
// Compression, JPEG quality and PDF/A settings are not applied.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Vintasoft.WpfTwain.ImageEncoders;

namespace Vintasoft.WpfTwain
{
    public class AcquiredImage : IDisposable
    {
        private const double PageWidthInches = 8.27, PageHeightInches = 11.69;
        private Bitmap bitmap;

        internal AcquiredImage(Resolution resolution)
        {
            float dpiX = resolution.GetXResolutionInDpi(), dpiY = resolution.GetYResolutionInDpi();
            bitmap = new Bitmap((int)(PageWidthInches * dpiX), (int)(PageHeightInches * dpiY), PixelFormat.Format24bppRgb);
            bitmap.SetResolution(dpiX, dpiY);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.White);
        }

        public void Save(string path, TwainPdfEncoderSettings settings)
        {
            if (!settings.PdfMultiPage && File.Exists(path)) File.Delete(path);
            using (var png = new MemoryStream())
            {
                bitmap.Save(png, ImageFormat.Png);
                png.Position = 0;
                StandIn.Documents.DocumentText.AppendImagePage(path, png, PageWidthInches * 72, PageHeightInches * 72);
            }
        }

        public void Dispose()
        {
            bitmap?.Dispose();
            bitmap = null;
        }
    }

    public class AcquiredImageCollection : Collection<AcquiredImage>
    {
        public void ClearAndDisposeItems()
        {
            foreach (AcquiredImage image in this) image.Dispose();
            Clear();
        }
    }
}
