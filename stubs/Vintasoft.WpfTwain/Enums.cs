// Stand-in for the enums of the Vintasoft.WpfTwain TWAIN SDK (not served): only the values the editor's scanner code
// names. CountryCode and LanguageType are named in two spellings by the editor (Usa / CountryUsa, ...), so both are here
// with the same values.
namespace Vintasoft.WpfTwain
{
    public enum CountryCode
    {
        Usa = 1, Germany = 49, Spain = 34, France = 33, Italy = 39, Portugal = 351, Russia = 7,
        CountryUsa = Usa, CountryGermany = Germany, CountrySpain = Spain, CountryFrance = France,
        CountryItaly = Italy, CountryPortugal = Portugal, CountryRussia = Russia
    }

    public enum LanguageType
    {
        Usa = 1, German, Spanish, French, Italian, Portuguese, Russian,
        EnglishUSA = Usa, SpainSpanish = Spanish, PortugueseStandard = Portuguese
    }

    public enum PixelType { BW, Gray, RGB }

    public enum UnitOfMeasure { Inches }

    public enum TransferMode { Native, Memory }

    public enum DeviceState { Closed, Opened, Enabled, Transferring }

    public enum PageSize
    {
        None, A4, JISB5, USLetter, USLegal, A5, ISOB4, ISOB6, USLedger, USExecutive, A3, ISOB3, A6, C4, C5, C6,
        _4A0, _2A0, A0, A1, A2, A7, A8, A9, A10
    }

    public enum DeviceCapabilityId { IUndefinedImageSize }

    public enum DeviceEventId
    {
        CheckAutomaticCapture, CheckBattery, CheckDeviceOnline, CheckFlash, CheckPowerSupply, CheckResolution, PaperJam
    }
}
