// Stand-in for Syncfusion.Licensing (not served): the editor names it only in using directives; nothing is registered.
namespace Syncfusion.Licensing
{
    /// <summary>Empty: the editor names this namespace only in using directives.</summary>
    public static class NamespaceHolder { }
}
