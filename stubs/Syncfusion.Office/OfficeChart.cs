// Stand-in for Syncfusion.OfficeChart and Syncfusion.OfficeChartToImageConverter (not served): the editor names them
// only in using directives and in the alias `using Text = Syncfusion.OfficeChart.Text;`, so they hold empty types.
namespace Syncfusion.OfficeChart
{
    public class Text { }
}

namespace Syncfusion.OfficeChartToImageConverter
{
    /// <summary>Empty: the editor names this namespace only in using directives.</summary>
    public static class NamespaceHolder { }
}
