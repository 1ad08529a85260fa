// Stand-in for Syncfusion.XPS (not served): no served package reads XPS here, so Convert is a plain stand-in that
// throws NotSupportedException (the editor's callers catch and log it); no PDF is made.
using System;
using Syncfusion.Pdf;

namespace Syncfusion.XPS
{
    public class XPSToPdfConverter
    {
        public PdfDocument Convert(string path)
        {
            throw new NotSupportedException("XPS to PDF is not available: no XPS reader is served here (" + path + ").");
        }
    }
}
