/// <summary>
/// Carries the settings for a scan job: the device, whether to show its UI, feeder and duplex use,
/// the transfer count, output, PDF/A, image optimization, JPEG quality and compression choices, all
/// as plain settable properties.
/// </summary>
public class ScannerProperties
{
    public string DeviceName { get; set; }
    public bool ShowUI { get; set; }
    public int pixelType { get; set; }
    public int ResolutionId { get; set; }
    public int PageSize { get; set; }
    public bool useADF { get; set; }
    public bool useDuplex { get; set; }
    public bool useacquireAll { get; set; }
    public short xferCount { get; set; }
    public string Output { get; set; }
    public bool PdfACompatible { get; set; }
    public bool OptimizeImage { get; set; }
    public int JpegQuality { get; set; }
    public int ImageCompressionId { get; set; }
}
