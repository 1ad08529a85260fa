using System;

namespace AdvancedPDFEditor
{
    /// <summary>
    /// Which features the product's edition locks, decided from the licence state in
    /// cGlobalSettings.cRegDetails: only a registered, unexpired Pro copy has them; a trial, a
    /// Standard key or an expired key does not (callers then apply their own trial rules).
    /// </summary>
    public static class FeaturesAccessControl
    {
        public enum eFeaturesInApp
        {
            Convert_BatchProcess,
            Convert_ConvertFrom_PdfA,
            Convert_ConvertTo_PDfA,
            Convert_ScannerToPDF,
            Edit_Insert_BatesNumber,
            Secure_BatchProcess,
            Secure_DigitalSign,
            Secure_MarkRedaction_ChooseColor,
            Secure_SearchNRedact_ChooseColor,
            Tools_BactchProcess,
            Tools_More_BatesNumber,
            Tools_More_Forms,
            Tools_OCR_Convert_Excel,
            Tools_OCR_Convert_HTML,
            Tools_OCR_Convert_JPEG,
            Tools_OCR_Convert_PNG,
            Tools_OCR_Convert_PPT,
            Tools_OCR_Convert_RTF,
            Tools_OCR_Convert_Text,
            Tools_OCR_Convert_Word,
            Tools_OCR_ScanToEdit,
            Tools_Repair
        }

        /// <summary>True when the feature is locked for this copy (every feature listed is a Pro feature).</summary>
        public static bool IsProductLowVersion(eFeaturesInApp feature)
        {
            bool proLicence = cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.smethod_5()
                && cGlobalSettings.cRegDetails.GetSubscriptionType() == eSubscriptionType.Pro;
            return !proLicence;
        }

        /// <summary>True when this copy may use the feature.</summary>
        public static bool HasFeatureAccess(eFeaturesInApp feature)
        {
            return !IsProductLowVersion(feature);
        }
    }
}
