// Stand-in for Aspose.Page (not served): the editor only sets its licence; the call accepts and licenses nothing.
using System.IO;

namespace Aspose.Page
{
    public class License
    {
        public void SetLicense(Stream stream) { }
    }
}
