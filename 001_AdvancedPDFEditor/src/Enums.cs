/*
 * Declares the action sets the editor picks from, one enum per area: pages, annotation, forms,
 * security, view, tools, editing and conversion, plus a product registration code. Most members
 * carry explicit integer values, so casting to or from int gives the numbers shown. eActionForm
 * and eActionView are numbered implicitly from zero.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace AdvancedPDFEditor
{
    public enum eActionPages
    {
        Remove = 0,
        RotateClk = 1,
        RotateAnticlk = 2,
        Split = 3,
        Insert = 4,
        Extract = 5,
        Move = 6
    }

    public enum eActionAnnotation
    {
        Highlight = 0,
        Underline = 1,
        Strikethrough = 2,
        Squiggly = 3,
        Pen = 4,
        Eraser = 5,
        AddNotes = 6,
        Stamp = 7,
        Shapes = 8,
        /// <summary>
        /// None sits last at 9, unlike eActionConvert where None is 0, so a default-initialized
        /// eActionAnnotation is Highlight rather than None.
        /// </summary>
        None = 9
    }

    public enum eActionForm
    {
        /// <summary>
        /// Implicit values run from TextBox at 0 to Button at 5, so reordering this list changes
        /// every number.
        /// </summary>
        TextBox,ComboBox,ListBox,Checkbox,RadioBox,Button
    }

    public enum eActionSecurity
    {
        Protect = 0,
        Unprotect = 1,
        StepsRedact = 2,
        ApplyRedact = 3,
        SearchRedact = 4,
        AddDigiSign = 5,
        RemoveMeta = 6
    }

    public enum eActionView
    {
        /// <summary>
        /// Unnumbered, so Single is 0 and Default is 6; inserting a member shifts every value after
        /// it.
        /// </summary>
        Single,
        SingleScrolling,
        Double,
        Quad,
        FitWidth,
        FitPage,
        Default
    }

    public enum eActionTools
    {
        Combine = 0,
        Compress = 1,
        Bookmarks = 2,
        Compare = 3,
        WordCount = 4,
        OCR = 5,
        Repair = 6
    }

    public enum eActionEdit
    {
        Text = 0,
        TextCallout = 1,
        Image = 2,
        SignPDF = 3,
        Edit = 4,
        CropPDF = 5,
        None = 6
    }

    public enum eActionConvert
    {
        None = 0,
        ToWord = 1,
        ToExcel = 2,
        ToPPT = 3,
        ToImage = 4,
        ToText = 5,
        ToPDFA = 6,
        ToHTML = 7,
        ToXml = 8,
        ToEPUB = 9,
        ToRtf = 10,
        ToSVG = 11,
        ToXPS = 12,
        ToCAD = 13,
        PdfToWord = 14,
        PdfToExcel = 15,
        PptToPDF = 16,
        RtfToPDF = 17,
        TextToPDF = 18,
        ImageToPDF = 19,
        HtmlToPDF = 20,
        EpubToPDF = 21,
        SvgToPdf = 22,
        PdfToXPS = 23,
        XpsToPDF = 24,
        PdfAToPDF = 25,
        OCR = 26,
        RepairPDF = 27,
        SavePDF = 28,
        BatchConvert = 29,
        SplitSuccess = 30,
        FormsExport = 31,
        CADToPDF = 32,
        WordToPDF = 33,
        ExcelToPDF = 34,
        ToData = 35,
        ToSlides = 36,
        Combine = 37,
        Compress = 38
    }

    // Product id sent with a licence check (the other VerifyLicense callers pass 33).
    public enum FSProductRegCode
    {
        eRegPdfEditor = 33
    }
}
