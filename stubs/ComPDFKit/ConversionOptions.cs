// Stand-in for ComPDFKit's conversion options (ComPDFKit_Conversion.Options): plain option holders read by the
// converters of the stand-in (Converter.cs). The editor uses two spellings of the same enum values
// (OCROperations.ConvertOptions next to frmSingleOCR / frmBatchOCR); both are declared with equal values. The
// integer values follow frmSingleOCR's ContentOptions/LayoutOptions/WorksheetOptions(int) switches.
using ComDocumentAIKit;

namespace ComPDFKit_Conversion.Options
{
    public enum LayoutOptions { Flow = 0, FLOW = 0, FLOWED = 0, Page = 1, ORIGINAL = 1 }

    public enum ContentOptions
    {
        OnlyText = 0, EXCEL_PARAGRAPH = 0,
        OnlyTable = 1, OnlyTables = 1,
        All = 2, AllContent = 2
    }

    public enum WorksheetOptions
    {
        ForEachTable = 0, FOREACH_TABLE = 0, MUL_WORKSHEET = 0,
        ForEachPage = 1, FOREACH_PAGE = 1,
        Document = 2, DOCUMENT = 2
    }

    public enum ImgType { ImageTypeJpeg = 0, JPEG = 0, IMG_JPG = 0, ImageTypePng = 1, PNG = 1 }

    public enum PageAndNavigationPaneOptions { PAGE_ONLY_OPTION = 0 }

    public class CPDFConvertOptions
    {
        public bool IsAllowOCR { get; set; }
        public COCRLanguage OCRLanguage { get; set; } = COCRLanguage.English;
        public bool IsContainOCRBgImage { get; set; }
        public bool IsContainAnnotations { get; set; }
        public bool IsContainImages { get; set; }
    }

    public class CPDFConvertWordOptions : CPDFConvertOptions
    {
        public LayoutOptions LayoutOpts { get; set; }
    }

    public class CPDFConvertExcelOptions : CPDFConvertOptions
    {
        public ContentOptions ContentOpts { get; set; }
        public WorksheetOptions WorksheetOpts { get; set; }
    }

    public class CPDFConvertPPTOptions : CPDFConvertOptions { }

    public class CPDFConvertTxtOptions : CPDFConvertOptions { }

    public class CPDFConvertRTFOptions : CPDFConvertOptions { }

    public class CPDFConvertHTMLOptions : CPDFConvertOptions
    {
        public PageAndNavigationPaneOptions PageAndNavigationPaneOpts { get; set; }
    }

    public class CPDFConvertImgOptions : CPDFConvertOptions
    {
        public ImgType ImageType { get; set; }
        public uint ImageDpi { get; set; } = 200;
    }
}
