// Stand-in for ComPDFKit's document AI / OCR (ComDocumentAIKit), which is not served and has no served replacement
// here: the OCR recognises nothing (every page it is asked about gives empty text). COCRLanguage lists the
// languages in the order of the editor's language boxes (frmSingleOCR.cbLanguage, frmBatchOCR.cbLang), whose
// SelectedIndex is cast to it; ComDocumentAIOCR.Language has the values OCROperations.LangChange names.
namespace ComDocumentAIKit
{
    public enum COCRLanguage
    {
        Chinese, ChineseTraditional, English, Japanese, Korean, Serbian, Occitan, Danish, German, French, Italian,
        Spanish, Portuguese, Maori, Malay, Maltese, Dutch, Norwegian, Polish, Romanian, Slovak, Slovenian, Albanian,
        Swedish, Swahili, Tagalog, Turkish, Uzbek, Vietnamese, Afrikaans, Azerbaijani, Bosnian, Czech, Welsh, Estonian,
        Irish, Croatian, Hungarian, Indonesian, Icelandic, Kurdish, Lithuanian, Latvian, Marathi, Nepali, Bihari,
        Maithili, Angika, Bhojpuri, Magahi, Nagpuri, Newari, GoanKonkani, Arabic
    }

    public class ComDocumentAIOCR
    {
        public enum Language { Unknown, English, Chinese, ChineseTraditional, Korean, Japanese }

        // No OCR engine is served here: recognises nothing.
        internal static string Recognize(string pdfPath, int pageNumber) => "";
    }
}
