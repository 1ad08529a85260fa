// Stand-in for Microsoft.Office.Core (office.dll, not served): the ribbon contract an add-in implements and the
// tri-state Office uses for its flags. Only the types and members the add-in names.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }

    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    /// <summary>Named as a type only (the ribbon's onLoad argument).</summary>
    public interface IRibbonUI
    {
    }

    /// <summary>Passed to every ribbon callback; the add-in reads none of its members.</summary>
    public interface IRibbonControl
    {
    }
}
