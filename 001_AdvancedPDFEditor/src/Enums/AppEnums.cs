using System;

namespace AdvancedPDFEditor
{
    // The program's own enums that no file of the first commit declares; each holds the values its callers use.

    public enum eBatchDataProcessStatus
    {
        None = 0,
        Waiting,
        Running,
        Complete,
        Failed,
        Skipped,
        Corrupt
    }

    public enum eMainAction
    {
        Home = 0,
        File,
        Views,
        Edit,
        Annotate,
        Pages,
        Forms,
        Convert,
        Create,
        Security,
        Tools,
        Extract,
        Merge,
        Split,
        Rotate,
        Remove,
        SplitPdfFailed,
        CommentsFailed,
        ResponsetoPdfFailed
    }

    public enum eMainSubAction
    {
        None = 0,
        Edit,
        FreeText,
        FreeTextCallout,
        Notes,
        AddImage,
        SignPdf,
        CropPdf,
        Stamp,
        Eraser,
        FrehandLine,
        Highlight,
        Underline,
        Strikethrough,
        Squiggly,
        Shapes,
        FormsText,
        FormsCheck,
        FormsRadio
    }

    // eBatchProcessType (Enums_Batch.cs) is the older set without OCR and Repair.
    public enum eBatchProcess
    {
        Convert = 0,
        Create,
        Compress,
        Protect,
        Unprotect,
        Copy,
        OCR,
        Repair,
        RepairPDF
    }

    public enum eParseAction
    {
        Text_Text = 0,
        Text_Callout,
        FreeHand_text,
        For_Annotation_Image,
        Stamp,
        Shape_Line,
        Shape_Rectangle,
        Shape_Circle,
        Shape_Polygon,
        Shape_PolyLine,
        TextMarkup_highlight,
        TextMarkup_underline,
        TextMarkup_strikethrough,
        TextMarkup_squiggly
    }

    public enum eLeftNavigation
    {
        None = 0,
        Home,
        Pages,
        Bookmarks,
        Comments,
        Signatures,
        SplitPdf,
        ResponsetoPdf
    }

    public enum eOS
    {
        other = 0,
        XP,
        XP64,
        Vista,
        Win7,
        Win8,
        Win8_1,
        Win10,
        Win11
    }

    public enum eThumbView
    {
        Small = 0,
        Medium,
        large,
        Page,
        Annotate,
        Outline
    }

    public enum eFormFields
    {
        Text = 0,
        Combo,
        List
    }

    public enum eShapes
    {
        LINE = 0,
        ARROW,
        RECTANGLE,
        CIRCLE,
        POLYGON,
        POLYLINE
    }

    public enum ePosition
    {
        Top_Left = 0,
        Top_Center,
        Top_Right,
        Middle_Left,
        Middle_Center,
        Middle_Right,
        Bottom_Left,
        Bottom_Center,
        Bottom_Right
    }

    public enum eSecurityAction
    {
        None = 0,
        Protect,
        Unprotect
    }

    public enum eSelectionType
    {
        DocViewer = 0,
        ThumbnailView,
        ThumbnailViewControl,
        Comments,
        Signatures
    }

    public enum eSubscriptionType
    {
        Standard = 0,
        Pro
    }

    public enum ePDFContentType
    {
        None = 0,
        TextPDF,
        ImageDF,
        ImageTextPDF,
        NoImageNoTextPDF
    }

    public enum enumDialogResult
    {
        Yes = 0,
        No,
        Ok,
        Cancel
    }

    public enum eSecurityLevel
    {
        RC4_128 = 0,
        AES_128,
        AES_256
    }

    public enum eRuntimeDownloadType
    {
        OCR = 0
    }

    public enum eSecurityPasswordType
    {
        UserPassword = 0,
        OwnerPassword
    }

    // Not AppNotifier.Notifier.eSetupType (Scheduler/Timer).
    public enum eSetupType
    {
        None = 0,
        NL_ONE_TIME_EMAIL_REGISTER
    }

    public enum FORM_RETURN_CODES
    {
        DO_NOTHING = 0,
        CLOSE,
        CONTINUE_TRIAL,
        ShowRegistrationNag
    }

    public enum FreeKeyAction
    {
        VerifyKey = 0,
        RequestKey,
        UpdateCleanStatus
    }

    [Flags]
    public enum DigitalSignConfigureFlags
    {
        Default = 0,
        Name = 1,
        Date = 2,
        Reason = 4,
        Location = 8,
        Labels = 16,
        Logo = 32,
        Issuer = 64,
        WithBorder = 128
    }

    public enum eSizeUnit
    {
        KB = 0,
        MB
    }

    public enum eUpdation
    {
        None = 0,
        Available
    }

    public enum eProtectionType
    {
        None = 0,
        Password
    }

    public enum eSourceType
    {
        None = 0,
        Compress,
        Optimize
    }

    public enum SelectionTypes
    {
        None = 0
    }

    // Kind of link a text-web-link annotation makes (PDFActionManager.method_29).
    public enum Controls
    {
        Text = 0,
        Link,
        Email,
        Call
    }

    public enum eNagResult
    {
        None = 0,
        UpgradeNow,
        AlreadyUpgraded,
        SwitchToCustom
    }
}
