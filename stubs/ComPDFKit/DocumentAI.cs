// Stand-in for ComPDFKit's document AI / OCR (ComDocumentAIKit), which is not served: a page's pictures (PdfPig) are
// handed on to the tesseract program (Debian's tesseract-ocr, on the PATH) through StandIn.Documents.Tesseract, in
// the language of ComDocumentAIOCR.Language that the chosen one maps to (others: English). COCRLanguage lists the
// languages in the order of the editor's language boxes (frmSingleOCR.cbLanguage, frmBatchOCR.cbLang), whose
// SelectedIndex is cast to it; ComDocumentAIOCR.Language has the values OCROperations.LangChange names.
using StandIn.Documents;
using UglyToad.PdfPig;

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

        /// <summary>The text recognised in the pictures of a page (1-based) of the PDF.</summary>
        internal static string Recognize(string pdfPath, string password, int pageNumber, COCRLanguage language)
        {
            using (var pdf = PdfDocument.Open(pdfPath, new ParsingOptions { Password = password ?? "" }))
                return Tesseract.Text(Tesseract.Recognize(pdf.GetPage(pageNumber), null, null, TesseractLanguage(language)));
        }

        static string TesseractLanguage(COCRLanguage language)
        {
            switch (language)
            {
                case COCRLanguage.Chinese: return "chi_sim";
                case COCRLanguage.ChineseTraditional: return "chi_tra";
                case COCRLanguage.Japanese: return "jpn";
                case COCRLanguage.Korean: return "kor";
                default: return "eng";
            }
        }
    }
}
