// Stand-in for Aspose.Cells (Aspose.Cells, .Rendering; not served), with the members the editor calls.
// A Workbook reads the cell texts of each sheet of an .xlsx/.xlsm through DocumentFormat.OpenXml, or the lines of a
// .csv/.txt; binary .xls is not read (the constructor throws). Saving with PdfSaveOptions writes a PDF (PDFsharp):
// each sheet from a new page, its name first, then one line per row. The option values do not change the output.
// The licence class accepts the call and licenses nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn.Documents;

namespace Aspose.Cells
{
    public class License
    {
        public void SetLicense(Stream stream) { }
    }

    public class PdfSaveOptions
    {
        public bool AllColumnsInOnePagePerSheet { get; set; }
        public Rendering.PdfOptimizationType OptimizationType { get; set; }
        public bool CheckFontCompatibility { get; set; }
        public bool CheckWorkbookDefaultFont { get; set; }
    }

    public class Workbook
    {
        readonly List<KeyValuePair<string, List<string[]>>> sheets;

        public Workbook(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".xlsx" || ext == ".xlsm")
                sheets = DocumentText.ReadXlsxSheets(file);
            else if (ext == ".csv" || ext == ".txt")
                sheets = new List<KeyValuePair<string, List<string[]>>> {
                    new KeyValuePair<string, List<string[]>>(Path.GetFileNameWithoutExtension(file),
                        File.ReadAllLines(file).Select(l => l.Split(ext == ".csv" ? ',' : '\t')).ToList()) };
            else
                throw new NotSupportedException("The Aspose.Cells stand-in does not read " + ext + " files.");
        }

        IEnumerable<string> Paragraphs()
        {
            for (int i = 0; i < sheets.Count; i++)
            {
                if (i > 0) yield return "\f";
                yield return sheets[i].Key;
                yield return "";
                foreach (var row in sheets[i].Value)
                    yield return string.Join("    ", row);
            }
        }

        public void Save(string fileName, PdfSaveOptions saveOptions) => DocumentText.WritePdf(fileName, Paragraphs());

        public void Save(Stream stream, PdfSaveOptions saveOptions) => DocumentText.WritePdf(stream, Paragraphs());
    }
}

namespace Aspose.Cells.Rendering
{
    public enum PdfOptimizationType { MinimumSize }
}
