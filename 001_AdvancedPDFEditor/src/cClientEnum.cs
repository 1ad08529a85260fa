/*
 * These are the application's shared enumerations, kept in one static class: update and download
 * results, language tags, output folders, conversion targets, page insertion, licence and
 * activation states, and registry setting keys. The class also has a single extension method.
 * GetDescription uses reflection to read a member's Description attribute and falls back to the
 * member name; this is how LanguageIdentifier members become language-tag strings. Most enums
 * number their members implicitly from 0, so inserting or reordering a member shifts every later
 * value and changes any integer that was stored or cast. A few assign explicit, gapped or repeated
 * values instead.
 */
using AdvancedPDFEditor.Properties;
using System;
using System.ComponentModel;
using System.Reflection;


namespace AdvancedPDFEditor
{
    /// <summary>
    /// The class must stay static and non-generic, because C# only allows extension methods such as
    /// GetDescription inside such a class.
    /// </summary>
    public static class cClientEnum
    {
        public enum eCheckForUpdateType
        {
            Check_All_Servers = 0,
            Check_Primary_Server,
            Check_Alternate_Server_1,
            Check_Alternate_Server_2

        }
        public enum eUpdateType
        {
            Inc_Merged_Database = 0,
            CompleteDatabase,
            ApplicationUpdate,

        }

        /// <summary>
        /// Values run from 0 to 12 in declaration order, so UptoDate is 3, ConnectionError is 4 and
        /// NewUpdateAvailable_Optional is 12.
        /// </summary>
        public enum eUpdateStatus
        {
            None = 0,
            NewAppUpdateAvailable,
            NewUpdateAvailable,
            UptoDate,
            ConnectionError,
            NewAppUpDateOpenBrowser,
            NewAppUpDateOpenBrowserMandatory,
            NewAppUpdateAvailableMandatory,
            NewKeyUpdateAvailable,
            MandatoryUpdateAvailable,
            MandatoryUpdateAvailable_Mandatory,
            NewUpdateAvailable_Mandatory,
            NewUpdateAvailable_Optional

        }

        /// <summary>
        /// Extension method usable on any enum value. ToString gives the member name, GetField
        /// finds the public static field with that name, and the field's Description attribute
        /// supplies the text. An undefined value such as (LanguageIdentifier)0 formats as "0", no
        /// field matches, and the attribute lookup then throws NullReferenceException.
        /// </summary>
        public static string GetDescription(this System.Enum enum_0)
        {
            System.Reflection.FieldInfo field = enum_0.GetType().GetField(enum_0.ToString());
            // With a type filter, GetCustomAttributes returns an array typed as that attribute, so
            // the cast holds. The false argument skips inherited attributes.
            DescriptionAttribute[] objAttrs = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Without an attribute the member name is returned, so eUpdateType.CompleteDatabase
            // gives "CompleteDatabase". Otherwise the first attribute's text is returned, so
            // Lang_French__Canada_ gives "fr-ca".
            if (objAttrs.Length == 0) return enum_0.ToString();
            else return objAttrs[0].Description;
        }

        /// <summary>
        /// Values run 0 to 9, with None as 0, so a default-initialised field reads as None.
        /// </summary>
        public enum eDownloadStatus
        {
            None = 0,
            DownloadSucessFull,
            DownloadAborted,
            DownloadError,
            PartialDownload,
            InstallError,
            InstallSucessFull,
            DownloadFailed_LowDiskSpace,
            NoInternetConnection,
            AccessDenied

        }

        /// <summary>
        /// Members are numbered 1 to 124 in alphabetical order of name, and no member has the value
        /// 0. A default-initialised LanguageIdentifier is therefore not a named member, and
        /// GetDescription on it throws.
        /// </summary>
        public enum LanguageIdentifier
        {
            [Description("af")]
            Lang_Afrikaans = 1,
            [Description("sq")]
            Lang_Albanian = 2,
            [Description("ar-ae")]
            Lang_Arabic__U_A_E__ = 3,
            [Description("ar-bh")]
            Lang_Arabic__Bahrain_ = 4,
            [Description("ar-dz")]
            Lang_Arabic__Algeria_ = 5,
            [Description("ar-eg")]
            Lang_Arabic__Egypt_ = 6,
            [Description("ar-iq")]
            Lang_Arabic__Iraq_ = 7,
            [Description("ar-jo")]
            Lang_Arabic__Jordan_ = 8,
            [Description("ar-kw")]
            Lang_Arabic__Kuwait_ = 9,
            [Description("ar-lb")]
            Lang_Arabic__Lebanon_ = 10,
            [Description("ar-ly")]
            Lang_Arabic__Libya_ = 11,
            [Description("ar-ma")]
            Lang_Arabic__Morocco_ = 12,
            [Description("ar-om")]
            Lang_Arabic__Oman_ = 13,
            [Description("ar-qa")]
            Lang_Arabic__Qatar_ = 14,
            [Description("ar-sa")]
            Lang_Arabic__Saudi_Arabia_ = 15,
            [Description("ar-sy")]
            Lang_Arabic__Syria_ = 16,
            [Description("ar-tn")]
            Lang_Arabic__Tunisia_ = 17,
            [Description("ar-ye")]
            Lang_Arabic__Yemen_ = 18,
            [Description("eu")]
            Lang_Basque = 19,
            [Description("be")]
            Lang_Belarusian = 20,
            [Description("bg")]
            Lang_Bulgarian = 21,
            [Description("ca")]
            Lang_Catalan = 22,
            [Description("zh-cn")]
            Lang_Chinese__PRC_ = 23,
            [Description("zh-hk")]
            Lang_Chinese__Hong_Kong_SAR_ = 24,
            [Description("zh-sg")]
            Lang_Chinese__Singapore_ = 25,
            [Description("zh-tw")]
            Lang_Chinese__Taiwan_ = 26,
            [Description("hr")]
            Lang_Croatian = 27,
            [Description("cs")]
            Lang_Czech = 28,
            [Description("da")]
            Lang_Danish = 29,
            [Description("nl")]
            Lang_Dutch__Standard_ = 30,
            [Description("nl-be")]
            Lang_Dutch__Belgium_ = 31,
            /// <summary>
            /// This member and Lang_English both carry "en", so the tag alone cannot tell them
            /// apart.
            /// </summary>
            [Description("en")]
            Lang_English__Caribbean_ = 32,
            [Description("en")]
            Lang_English = 33,
            [Description("en-au")]
            Lang_English__Australia_ = 34,
            [Description("en-bz")]
            Lang_English__Belize_ = 35,
            [Description("en-ca")]
            Lang_English__Canada_ = 36,
            [Description("en-gb")]
            Lang_English__United_Kingdom_ = 37,
            [Description("en-ie")]
            Lang_English__Ireland_ = 38,
            [Description("en-jm")]
            Lang_English__Jamaica_ = 39,
            [Description("en-nz")]
            Lang_English__New_Zealand_ = 40,
            [Description("en-tt")]
            Lang_English__Trinidad_ = 41,
            [Description("en-us")]
            Lang_English__United_States_ = 42,
            [Description("en-za")]
            Lang_English__South_Africa_ = 43,
            [Description("et")]
            Lang_Estonian = 44,
            [Description("fo")]
            Lang_Faeroese = 45,
            [Description("fa")]
            Lang_Farsi = 46,
            [Description("fi")]
            Lang_Finnish = 47,
            [Description("fr")]
            Lang_French__Standard_ = 48,
            [Description("fr-be")]
            Lang_French__Belgium_ = 49,
            [Description("fr-ca")]
            Lang_French__Canada_ = 50,
            [Description("fr-ch")]
            Lang_French__Switzerland_ = 51,
            [Description("fr-lu")]
            Lang_French__Luxembourg_ = 52,
            [Description("gd")]
            Lang_Gaelic__Scotland_ = 53,
            [Description("de")]
            Lang_German__Standard_ = 54,
            [Description("de-at")]
            Lang_German__Austria_ = 55,
            [Description("de-ch")]
            Lang_German__Switzerland_ = 56,
            [Description("de-li")]
            Lang_German__Liechtenstein_ = 57,
            [Description("de-lu")]
            Lang_German__Luxembourg_ = 58,
            [Description("el")]
            Lang_Greek = 59,
            [Description("he")]
            Lang_Hebrew = 60,
            [Description("hi")]
            Lang_Hindi = 61,
            [Description("hu")]
            Lang_Hungarian = 62,
            [Description("is")]
            Lang_Icelandic = 63,
            [Description("id")]
            Lang_Indonesian = 64,
            [Description("ga")]
            Lang_Irish = 65,
            [Description("it")]
            Lang_Italian__Standard_ = 66,
            [Description("it-ch")]
            Lang_Italian__Switzerland_ = 67,
            [Description("ja")]
            Lang_Japanese = 68,
            [Description("ko")]
            Lang_Korean = 69,
            /// <summary>
            /// This member shares "ko" with Lang_Korean, so mapping a tag back to a member is not
            /// one-to-one.
            /// </summary>
            [Description("ko")]
            Lang_Korean__Johab_ = 70,
            [Description("lv")]
            Lang_Latvian = 71,
            [Description("lt")]
            Lang_Lithuanian = 72,
            [Description("mk")]
            Lang_Macedonian__FYROM_ = 73,
            [Description("ms")]
            Lang_Malaysian = 74,
            [Description("mt")]
            Lang_Maltese = 75,
            /// <summary>
            /// Both Norwegian members carry "no", and GetDescription returns the same string for
            /// either.
            /// </summary>
            [Description("no")]
            Lang_Norwegian__Nynorsk_ = 76,
            [Description("no")]
            Lang_Norwegian__Bokmal_ = 77,
            [Description("pl")]
            Lang_Polish = 78,
            [Description("pt")]
            Lang_Portuguese__Portugal_ = 79,
            [Description("pt-br")]
            Lang_Portuguese__Brazil_ = 80,
            [Description("rm")]
            Lang_Rhaeto_Romanic = 81,
            [Description("ro")]
            Lang_Romanian = 82,
            [Description("ro-mo")]
            Lang_Romanian__Republic_of_Moldova_ = 83,
            [Description("ru")]
            Lang_Russian = 84,
            [Description("ru-mo")]
            Lang_Russian__Republic_of_Moldova_ = 85,
            [Description("sz")]
            Lang_Sami__Lappish_ = 86,
            /// <summary>
            /// Both Serbian members carry "sr".
            /// </summary>
            [Description("sr")]
            Lang_Serbian__Cyrillic_ = 87,
            [Description("sr")]
            Lang_Serbian__Latin_ = 88,
            [Description("sk")]
            Lang_Slovak = 89,
            [Description("sl")]
            Lang_Slovenian = 90,
            [Description("sb")]
            Lang_Sorbian = 91,
            [Description("es")]
            Lang_Spanish__Spain_ = 92,
            [Description("es-ar")]
            Lang_Spanish__Argentina_ = 93,
            [Description("es-bo")]
            Lang_Spanish__Bolivia_ = 94,
            [Description("es-cl")]
            Lang_Spanish__Chile_ = 95,
            [Description("es-co")]
            Lang_Spanish__Colombia_ = 96,
            [Description("es-cr")]
            Lang_Spanish__Costa_Rica_ = 97,
            [Description("es-do")]
            Lang_Spanish__Dominican_Republic_ = 98,
            [Description("es-ec")]
            Lang_Spanish__Ecuador_ = 99,
            [Description("es-gt")]
            Lang_Spanish__Guatemala_ = 100,
            [Description("es-hn")]
            Lang_Spanish__Honduras_ = 101,
            [Description("es-mx")]
            Lang_Spanish__Mexico_ = 102,
            [Description("es-ni")]
            Lang_Spanish__Nicaragua_ = 103,
            [Description("es-pa")]
            Lang_Spanish__Panama_ = 104,
            [Description("es-pe")]
            Lang_Spanish__Peru_ = 105,
            [Description("es-pr")]
            Lang_Spanish__Puerto_Rico_ = 106,
            [Description("es-py")]
            Lang_Spanish__Paraguay_ = 107,
            [Description("es-sv")]
            Lang_Spanish__El_Salvador_ = 108,
            [Description("es-uy")]
            Lang_Spanish__Uruguay_ = 109,
            [Description("es-ve")]
            Lang_Spanish__Venezuela_ = 110,
            [Description("sx")]
            Lang_Sutu = 111,
            [Description("sv")]
            Lang_Swedish = 112,
            [Description("sv-fi")]
            Lang_Swedish__Finland_ = 113,
            [Description("th")]
            Lang_Thai = 114,
            [Description("ts")]
            Lang_Tsonga = 115,
            [Description("tn")]
            Lang_Tswana = 116,
            [Description("tr")]
            Lang_Turkish = 117,
            [Description("uk")]
            Lang_Ukrainian = 118,
            [Description("ur")]
            Lang_Urdu = 119,
            [Description("ve")]
            Lang_Venda = 120,
            [Description("vi")]
            Lang_Vietnamese = 121,
            [Description("xh")]
            Lang_Xhosa = 122,
            [Description("ji")]
            Lang_Yiddish = 123,
            [Description("zu")]
            Lang_Zulu = 124

        }

        /// <summary>
        /// ALL is 0, so an unset filter value selects every status.
        /// </summary>
        public enum eStatusFilter
        {
            ALL = 0,
            PROTECTED,
            UNPROTECTED,
            CORRUPT,
            SKIPPED,
            FAILED,
            SUCCESSFUL
        }

        /// <summary>
        /// Numbers here do not match eScannedOutputFolder: 0 is Org here but Dekstop there, and 1
        /// is Dekstop here but Documents there. Converting between the two enums by integer cast
        /// lands on the wrong folder.
        /// </summary>
        public enum eOutputFolder
        {
            Org = 0,
            Dekstop,
            Documents,
            Custom
        }
        /// <summary>
        /// This enum has no Org member, so Custom is 2 here instead of 3.
        /// </summary>
        public enum eScannedOutputFolder
        {
            Dekstop = 0,
            Documents,
            Custom
        }
        public enum eScannerMode
        {
            ScanToPdf = 0,
            InsertFromScanner
        }

        public enum eApproachType
        {
            None = 0,
            DoNotSave,
            AddWatermark,
            NDaysFree_AddWatermark,
            NDaysWatermark_DoNotSave
        }
        public enum eAddComboData
        {
            AddFiles = 0,
            AddFolder
        }

        /// <summary>
        /// The first three values match SizeType (Bytes 0, KBytes 1, MBytes 2). Only SizeIN has
        /// GBytes, at 3.
        /// </summary>
        public enum SizeIN
        {
            Bytes = 0,
            KBytes,
            MBytes,
            GBytes,
        }

        /// <summary>
        /// Members follow the same order as the pdf1a to pdf3u block of eConvertExtensions. Each
        /// value plus 17 therefore gives the matching member there; for example, pdfa2u (6) matches
        /// pdf2u (23).
        /// </summary>
        public enum PdfaExtensions
        {
            pdfA1a=0,
            pdfA1b,
            pdfA2a,
            pdfa2b,
            pdfa3a,
            pdfa3b,
            pdfa2u,
            pdfa3u

        }

        /// <summary>
        /// Implicit values run from Docx at 0 to pdf2ofd at 34. The PDF/A block spans 17 to 24, dxf
        /// is 25, and the pdf2* targets start at pdf2doc, 26.
        /// </summary>
        public enum eConvertExtensions
        {
            Docx=0,
            Doc,
            Xlsx,
            Xls,
            Pptx,
            Ppt,
            Jpg,
            Jpeg,
            Png,
            Tiff,
            Bmp,
            gif,
            Txt,
            Svg,
            Epub,
            Html,
            Xps,
            pdf1a,
            pdf1b,
            pdf2a,
            pdf2b,
            pdf3a,
            pdf3b,
            pdf2u,
            pdf3u,
            dxf,
            pdf2doc,
            pdf2xlsx,
            pdf2ppt,
            pdf2ppts,
            pdf2jpg,
            pdf2text,
            pdf2rtf,
            pdf2csv,
            pdf2ofd
        }

        public enum enAlertStatus
        {
            Yes = 0,
            No,
            OK,
            Cancel
        }

        /// <summary>
        /// After is 0 and Before is 1, the same numbers as the first two eInsertPage members.
        /// </summary>
        public enum ePagesLocation
        {
            After = 0,
            Before
        }

        /// <summary>
        /// Only After and Before overlap ePagesLocation numerically. The remaining members run from
        /// Duplicate at 2 to First at 6.
        /// </summary>
        public enum eInsertPage
        {
            After = 0,
            Before,
            Duplicate,
            None,
            Custom,
            Move,
            First
        }
        /// <summary>
        /// None sits at 2, not 0, so a default-initialised value reads as fromPDF.
        /// </summary>
        public enum eInsertMode
        {
            fromPDF =0,
            Blank,
            None,
            
        }

        /// <summary>
        /// Values run from Word at 0 to CAD at 10.
        /// </summary>
        public enum eConvertMode
        {
            Word = 0,
            Excel,
            PowerPoint,
            Image,
            Txt,
            Svg,
            Xps,
            Epub,
            Html,
            PdfA,
            CAD

        }




        /// <summary>
        /// Apart from TRIAL_VERSION at 0, each value is a distinct single bit (1, 2, 4, 8, 16). The
        /// enum is not marked Flags, so ToString on a combined value prints a number rather than
        /// member names.
        /// </summary>
        public enum eREG_STATUS
        {
            TRIAL_VERSION = 0,
            REGISTERED = 1,
            REGISTERED_AND_IS_ABOUT_TOEXPIRE = 2,
            EXPIRED = 4,
            PIRATED = 8,
            VOLUME_COPY = 16,
        }
        /// <summary>
        /// A single named constant; cast it to int to get its number.
        /// </summary>
        public enum Client_Product_Version
        {
            APP_ID = 13281
        }

        /// <summary>
        /// Both members have the value 1, so a comparison against either name matches the same
        /// number, and ToString on 1 yields only one of the names.
        /// </summary>
        public enum ACTIVATION_STATUS
        {
            ONLINE_ACTIVATION_NEEDED = 1,
            ACTIVATION_TAKE_ACTION_ON_BASE_RETURNED_FLAGS = 1
        }

        /// <summary>
        /// Implicit members count up from the explicit -1: EVERYTHING_OK is 0, GOOD_CONTINUE 1,
        /// PIRATED 2, FALSE 3, BLOCKED 4, REFUND 5 and EXPIRED 6. The remaining members are
        /// explicit and gapped.
        /// </summary>
        public enum ACTIVATION_MESSAGES
        {
            MSG_KEY_RESERVED = -1,
            MSG_KEY_EVERYTHING_OK,
            MSG_KEY_GOOD_CONTINUE,
            MSG_KEY_PIRATED,
            MSG_KEY_FALSE,
            MSG_KEY_BLOCKED,
            MSG_KEY_REFUND,
            MSG_KEY_EXPIRED,
            /// <summary>
            /// It is declared before the value 8 but holds 15, so declaration order does not match
            /// numeric order from here on. MSG_REFUND, at 22, is a different number from
            /// MSG_KEY_REFUND, at 5.
            /// </summary>
            MSG_KEY_LIMIT_EXCEEDED = 15,
            MSG_KEY_ALREADY_NOT_IN_DB = 8,
            MSG_KEY_FOUND_FOR_OTHER_PRODUCT = 9,
            MSG_AUTO_EXPIRE_AFTER_TIME = 21,
            MSG_REFUND = 22,
            MSG_CHARGEBACK = 23,
            MSG_EXCEED_DOWNLOAD = 24,
            MSG_MISUSED = 25

        }



        /// <summary>
        /// AppLaunch is 0 and Register is 1.
        /// </summary>
        public enum eVerificationTime
        {
            AppLaunch = 0,
            Register 
        }

        public enum SizeType
        {
            Bytes = 0,
            KBytes,
            MBytes,
        }

        /// <summary>
        /// Every value from -1 to 25 is written out and contiguous. The first three match
        /// ACTIVATION_MESSAGES numerically; from 2 on they diverge, since 2 is KEY_BAD_EXPIRE_IT
        /// here but MSG_KEY_PIRATED there.
        /// </summary>
        public enum eKeyActionToTake
        {
            KEY_RESERVED = -1,
            KEY_EVERYTHING_OK = 0,
            KEY_GOOD_CONTINUE = 1,
            KEY_BAD_EXPIRE_IT = 2,
            KEY_BAD_DO_NOTHING = 3,
            KEY_BAD_ONLY_SHOW_MSG = 4,
            KEY_BAD_EXPIRE_IT_SHOW_MSG = 5,
            KEY_BAD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER = 6,
            KEY_BAD_ONLY_OPEN_BROWSER = 7,
            KEY_BAD_EXPIRE_IT_OPEN_BROWSER = 8,
            KEY_BAD_DOWNLOAD_EXE_AND_EXEC_SILENT = 9,
            KEY_BAD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT = 10,
            INSTALL_A_NEW_KEY = 11,
            SET_DEFAULT_KEY = 12,
            GET_AND_INSTALL_A_NEW_KEY_ONBASEOF_CURRENT_KEY = 13,
            EXTEND_KEY_EXPIRY_DAYS = 14,
            KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION = 15,
            KEY_GOOD_EXPIRE_IT = 16,
            KEY_GOOD_ONLY_SHOW_MSG = 17,
            KEY_GOOD_EXPIRE_IT_SHOW_MSG = 18,
            KEY_GOOD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER = 19,
            KEY_GOOD_ONLY_OPEN_BROWSER = 20,
            KEY_GOOD_EXPIRE_IT_OPEN_BROWSER = 21,
            KEY_GOOD_DOWNLOAD_EXE_AND_EXEC_SILENT = 22,
            KEY_GOOD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT = 23,
            KEY_BAD_MAKE_IT_GOOD =24,
            KEY_GOOD_DO_WE_HAVE_TO_SHOW_REMINDER = 25,

        }


        /// <summary>
        /// Values run from Free at 0 to Registered at 6. A default-initialised value reads as Free.
        /// </summary>
        public enum eLicenceStatus
        {
            Free =0,
            FreeTrial,
            FreeTrialExpired,
            FreeTrialPremium,
            PremiumExpired,
            Expired,
            Registered
        }
        /// <summary>
        /// Explicit values 0 and 1.
        /// </summary>
        public enum eLicRestrictionType
        {
            Days =0,
            ThreatCount = 1,
        }
        /// <summary>
        /// Values run 0 to 3 in declaration order.
        /// </summary>
        public enum eLicFileFields
        {
            IsFree = 0,
            FreeExpireOn,
            IsPremiumTrial,
            PremiumTrialExpireOn,
            
        }
        /// <summary>
        /// TrialExpired is set to +1, and the following members continue from it: Registered is 2,
        /// Expired 3, NotValidate 4, Paid 5, Standard 6 and TryOrBuy 7.
        /// </summary>
        public enum enProductStatus
        {
            Trial = 0,
            TrialExpired =    +1,
            Registered,
            Expired,
            NotValidate,
            Paid,
            Standard,
            TryOrBuy
        }

        /// <summary>
        /// None is 0 and Shown is 1.
        /// </summary>
        public enum eMessageControl
        {
            None = 0,
            Shown
        }

        /// <summary>
        /// Members are numbered 0 to 13. ToString of a member gives its name exactly as declared,
        /// including letter case.
        /// </summary>
        public enum eRegistryKeys
        {
            bNotShowDeleteConfirmation = 0,
            bNotShowAutoMarkConfirmation,
            bNotShowBackConfirmation,
            priority,
            fileTypes,
            minSize,
            FilesDeleted,
            isSimilar,
            matchingLevel,
            bitMapSizeValue,
            timeInterval,
            gpsValue,
            FreeAppTrialKey,
            ScanSystemStartup
        }
    }
}
