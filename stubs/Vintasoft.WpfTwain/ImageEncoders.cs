// Stand-in for Vintasoft.WpfTwain.ImageEncoders (TWAIN SDK, not served): the PDF encoder settings the editor sets before
// AcquiredImage.Save. Only PdfMultiPage changes what the stand-in writes.
namespace Vintasoft.WpfTwain.ImageEncoders
{
    public enum TwainPdfImageCompression { None, Auto, Ccitt4, Jpeg, Flate }

    public class TwainPdfEncoderSettings
    {
        public TwainPdfImageCompression PdfImageCompression { get; set; } = TwainPdfImageCompression.Auto;
        public bool PdfMultiPage { get; set; }
        public bool PdfACompatible { get; set; }
        public int JpegQuality { get; set; } = 90;
    }
}
