namespace SPEOffice_Addin.Properties
{
    /// <summary>
    /// The add-in's resources. asplic is the scrambled Aspose licence; none ships with this tree, so it is null
    /// and SetLicenseAspose sets no licence.
    /// </summary>
    internal static class Resource
    {
        internal static byte[] asplic => null;
    }
}
