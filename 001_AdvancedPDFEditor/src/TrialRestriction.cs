/*
 * Declares free-trial key status codes, discount levels, trial restriction bits and ignore
 * options.
 */
using System;

namespace AdvancedPDFEditor
{
    public enum FreeTrialKeyStatus
    {
        /// <summary>
        /// Codes are not sequential: ERROR is 0 and the rest use the explicit numbers shown, so
        /// casting an unlisted int yields a value with no name.
        /// </summary>
        ERROR = 0,
        SUCCESS = 1008, // Key successfully sent to email id
        EMAIL_ID_EMPTY = 2, // EmailID not provided
        INVALID_KEY = 810,
        PRODUCTID_INVALID = 4, // Invalid product id
        EMAIL_ALREADY_SEND = 811, // Key already sent to email id without any reason. Don't confuse with KEY_ALREADY_USED
        KEY_ALREADY_USED = 808,
        EMAIL_CANNOT_BE_SENT = 809,
    }

    public enum eDiscount
    {
        /// <summary>
        /// Each value equals its percentage, for example Percent_35 is 35, matching eDiscountOffers
        /// number for number.
        /// </summary>
        None = 0,
        Percent_20 = 20,
        Percent_35 = 35,
        Percent_50 = 50,
        Percent_70 = 70,        
    }
    public enum TrialRestrictionFlags
    {
        /// <summary>
        /// Apart from Default 0 and None -1, each value is a distinct power of two from 1 to 4096,
        /// so they combine with bitwise OR; None, as -1, has every bit set.
        /// </summary>
        Default = 0,

        EditContentRestricted = 1,
        OCRRestricted = 2 ,

        //Convert-Create-Protect-Unprotect-Compress
        BatchConvertRestricted = 4,
        BatchCreateRestricted = 8,
        BatchProtectRestricted = 16,
        BatchUnprotectRestricted = 32,
        BatchCompressRestricted = 64,

        ScannerRestricted = 128,
        AdvancedSecurityRestricted = 256,
        RepairRestricted = 512,

        AlwaysRestricted = 1024,
        BatchWatermarkRestricted = 2048,
        CompareRestricted = 4096,

        None = -1
    }

    public enum IgnoreOptions
    {
        IgnoredNone = 0,
        IgnoredFoldersHard,
        IgnoredFoldersSoft,
        IgnoredFilesHard,
        IgnoredFilesSoft,
        IgnoredExtensionsHard,
        IgnoredExtensionsSoft,
        IgnoredPathsHard,
        IgnoredExtensionForSmartOnly,
    }
}
