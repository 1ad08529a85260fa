/*
 * Declares the action, category and value names for tracked events.
 */
namespace AdvancedPDFEditor
{
    public enum eEventAction
    {
        btnClick,
        NagShown
    }

    public enum eEventCategory
    {
        rb_winapp
    }

    public enum eEventValue
    {
        TotalSize
    }
}
