// Stand-in for Microsoft.Office.Interop.Excel (not served) and for Excel itself, the host program: the interfaces
// keep the interop's names and shapes for the members the add-in calls; ApplicationClass is a stand-in Excel that
// holds real workbook files (no window, no calculation). ExportAsFixedFormat writes a real PDF of the cells' text
// through StandIn.Documents (OpenXml to read, PDFsharp to write); like Excel, a workbook export skips hidden sheets.
// With no user to select cells, the stand-in's selection is the active sheet's used range. A workbook's protection is
// read from the file when it opens: an encrypted package (password to open), and fileSharing's password to modify
// (with no user to give it, the workbook opens read-only).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using StandIn.Documents;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFixedFormatType
    {
        xlTypePDF = 0
    }

    public enum XlSheetVisibility
    {
        xlSheetVisible = -1,
        xlSheetHidden = 0
    }

    [ComImport, Guid("5B0E2C1A-6F3D-4C0B-9E61-2A7D1F4B8C02"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        Workbooks Workbooks { get; }
        Workbook ActiveWorkbook { get; }
        object ActiveSheet { get; }
        object Selection { get; }
        Window ActiveWindow { get; }
        ProtectedViewWindows ProtectedViewWindows { get; }
        ProtectedViewWindow ActiveProtectedViewWindow { get; }
    }

    public interface Workbooks
    {
        Workbook Open(string Filename);
    }

    public interface Workbook
    {
        string FullName { get; }
        bool HasPassword { get; }
        bool ReadOnly { get; }
        bool Saved { get; set; }
        Sheets Worksheets { get; }
        void Save();
        void SaveAs(object Filename);
        void ExportAsFixedFormat(XlFixedFormatType Type, object Filename);
    }

    public interface Sheets : IEnumerable
    {
    }

    public interface Worksheet
    {
        string Name { get; }
        XlSheetVisibility Visible { get; set; }
        void ExportAsFixedFormat(XlFixedFormatType Type, object Filename);
    }

    public interface Range
    {
        void ExportAsFixedFormat(XlFixedFormatType Type, object Filename);
    }

    public interface Window
    {
        int Hwnd { get; }
    }

    public interface ProtectedViewWindows
    {
        int Count { get; }
    }

    public interface ProtectedViewWindow
    {
    }

    /// <summary>Stand-in Excel: the open workbooks, the last opened one active.</summary>
    public class ApplicationClass : Application, Workbooks, Window, ProtectedViewWindows
    {
        readonly List<WorkbookClass> workbooks = new List<WorkbookClass>();

        public Workbooks Workbooks => this;

        public Workbook Open(string Filename)
        {
            string path = Path.GetFullPath(Filename);
            if (!File.Exists(path))
                throw new COMException("Sorry, we couldn't find " + path + ".");
            var wb = new WorkbookClass(path);
            workbooks.Add(wb);
            return wb;
        }

        /// <summary>Null with no workbook open, as in Excel.</summary>
        public Workbook ActiveWorkbook => workbooks.LastOrDefault();
        public object ActiveSheet => workbooks.LastOrDefault()?.ActiveSheet;
        public object Selection => ActiveSheet == null ? null : new RangeClass((WorksheetClass)ActiveSheet);

        public Window ActiveWindow => workbooks.Count == 0 ? null : this;
        public int Hwnd => 0;

        public ProtectedViewWindows ProtectedViewWindows => this;
        /// <summary>Workbooks the stand-in shows in Protected View (set by a host).</summary>
        public int ProtectedViewCount { get; set; }
        int ProtectedViewWindows.Count => ProtectedViewCount;
        public ProtectedViewWindow ActiveProtectedViewWindow => ProtectedViewCount > 0 ? new ProtectedViewWindowClass() : null;

        class ProtectedViewWindowClass : ProtectedViewWindow { }
    }

    /// <summary>A workbook file open in the stand-in Excel; its sheets and protection are read from the file when it opens.</summary>
    public class WorkbookClass : Workbook, Sheets
    {
        readonly List<WorksheetClass> sheets = new List<WorksheetClass>();

        public WorkbookClass(string path)
        {
            FullName = path;
            ReadOnly = new FileInfo(path).IsReadOnly;
            HasPassword = DocumentText.IsEncryptedPackage(path);
            if (HasPassword)
                return;
            sheets = DocumentText.ReadXlsxSheets(path).Select(s => new WorksheetClass(s.Key, s.Value)).ToList();
            using (var doc = SpreadsheetDocument.Open(path, false))
            {
                var sharing = doc.WorkbookPart.Workbook.FileSharing;
                ReadOnly |= sharing?.ReservationPassword != null || sharing?.HashValue != null;
            }
        }

        public string FullName { get; private set; }
        public bool HasPassword { get; }
        public bool ReadOnly { get; private set; }
        public bool Saved { get; set; } = true;

        public Sheets Worksheets => this;
        public IEnumerator GetEnumerator() => sheets.GetEnumerator();
        public object ActiveSheet => sheets.FirstOrDefault();

        public void Save()
        {
            if (ReadOnly)
                throw new COMException("The file is read-only.");
            Saved = true;
        }

        public void SaveAs(object Filename)
        {
            string path = Path.GetFullPath(Convert.ToString(Filename));
            if (path != FullName)
                File.Copy(FullName, path, true);
            FullName = path;
            ReadOnly = false;
            Saved = true;
        }

        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename)
        {
            var visible = sheets.Where(s => s.Visible == XlSheetVisibility.xlSheetVisible).ToList();
            if (visible.Count == 0)
                throw new COMException("There is nothing to print.");
            WorksheetClass.Export(Type, Filename, visible.SelectMany(s => s.Rows));
        }
    }

    public class WorksheetClass : Worksheet
    {
        public WorksheetClass(string name, List<string[]> rows)
        {
            Name = name;
            Rows = rows;
        }

        public string Name { get; }
        internal List<string[]> Rows { get; }
        public XlSheetVisibility Visible { get; set; } = XlSheetVisibility.xlSheetVisible;

        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename) => Export(Type, Filename, Rows);

        internal static void Export(XlFixedFormatType type, object filename, IEnumerable<string[]> rows)
        {
            DocumentText.WritePdf(Convert.ToString(filename), rows.Select(r => string.Join("   ", r)));
        }
    }

    public class RangeClass : Range
    {
        readonly WorksheetClass sheet;
        public RangeClass(WorksheetClass sheet) => this.sheet = sheet;
        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename) => sheet.ExportAsFixedFormat(Type, Filename);
    }
}
