// Stand-in for Aspose.Slides (not served): the licence call accepts and licenses nothing; Presentation opens a
// presentation file and fails only where the file is missing or is not an Open XML package (an encrypted or
// password-protected presentation is stored as an OLE2 compound file).
using System;
using System.IO;

namespace Aspose.Slides
{
    public class License
    {
        public void SetLicense(Stream stream) { }
        public void SetLicense(string path) { }
    }

    public class Presentation : IDisposable
    {
        public Presentation(string path)
        {
            using (var fs = File.OpenRead(path))
            {
                var head = new byte[4];
                if (fs.Read(head, 0, 4) < 4 || head[0] != 0x50 || head[1] != 0x4B)
                    throw new InvalidDataException("The presentation is encrypted or not a presentation file.");
            }
        }

        public void Dispose() { }
    }
}

namespace Aspose.Slides.Charts
{
    /// <summary>Named by a using line only.</summary>
    internal static class ChartsNamespace { }
}
