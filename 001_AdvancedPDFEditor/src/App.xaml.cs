using System.Windows;

namespace TelveVio
{
    public partial class App : Application
    {
    }
}
