using System;

namespace AdvancedPDFEditor
{
    /// <summary>
    /// Which features the product's edition locks, decided from the edition in
    /// cGlobalSettings.cRegDetails: a lower (non-Pro) edition lacks them, registered or on trial (its
    /// callers add the trial check where the trial still sees them). Registration is not asked: a
    /// trial of the Pro edition sees them, and the handlers' own trial and expiry gates answer it.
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

        /// <summary>True when the feature is locked for this edition (every feature listed is a Pro feature).</summary>
        public static bool IsProductLowVersion(eFeaturesInApp feature)
        {
            return cGlobalSettings.cRegDetails.GetSubscriptionType() != eSubscriptionType.Pro;
        }

        /// <summary>True when this copy may use the feature.</summary>
        public static bool HasFeatureAccess(eFeaturesInApp feature)
        {
            return !IsProductLowVersion(feature);
        }
    }
}
