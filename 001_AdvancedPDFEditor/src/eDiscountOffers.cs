/*
 * Declares discount offers whose values equal their percentage, from None at 0 up to 70.
 */
namespace AdvancedPDFEditor
{
    public enum eDiscountOffers
    {
        None = 0,
        Percent_20 = 20,
        Percent_35 = 35,
        Percent_50 = 50,
        Percent_70 = 70,
    }
}
