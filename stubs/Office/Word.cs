// Stand-in for Microsoft.Office.Interop.Word (not served) and for Word itself, the host program: the interfaces
// keep the interop's names and shapes for the members the add-in calls; ApplicationClass is a stand-in Word that
// holds real document files (no window, no layout engine). ExportAsFixedFormat writes a real PDF of the
// document's text through StandIn.Documents (OpenXml to read, PDFsharp to write). A document's protection is read
// from the file when it opens: an encrypted package (password to open), and the settings part's documentProtection
// (editing restrictions) and writeProtection (read-only recommended; with no user to give its password to modify,
// the document opens read-only).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using StandIn.Documents;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public enum WdProtectionType
    {
        wdNoProtection = -1,
        wdAllowOnlyRevisions = 0,
        wdAllowOnlyComments = 1,
        wdAllowOnlyFormFields = 2,
        wdAllowOnlyReading = 3
    }

    public enum WdExportFormat
    {
        wdExportFormatPDF = 17
    }

    [ComImport, Guid("5B0E2C1A-6F3D-4C0B-9E61-2A7D1F4B8C01"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        Documents Documents { get; }
        Document ActiveDocument { get; }
        Window ActiveWindow { get; }
        ProtectedViewWindows ProtectedViewWindows { get; }
        ProtectedViewWindow ActiveProtectedViewWindow { get; }
    }

    public interface Documents
    {
        Document Open(object FileName);
    }

    public interface Document
    {
        Application Application { get; }
        string FullName { get; }
        bool HasPassword { get; }
        WdProtectionType ProtectionType { get; }
        bool ReadOnly { get; }
        bool ReadOnlyRecommended { get; }
        bool Saved { get; set; }
        void Save();
        void SaveAs2(object FileName);
        void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat);
        void Close(object SaveChanges = null);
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

    /// <summary>Stand-in Word: the open documents, the last opened one active.</summary>
    public class ApplicationClass : Application, Documents, Window, ProtectedViewWindows
    {
        readonly List<DocumentClass> documents = new List<DocumentClass>();

        public Documents Documents => this;

        public Document Open(object FileName)
        {
            string path = Path.GetFullPath(Convert.ToString(FileName));
            if (!File.Exists(path))
                throw new COMException("Sorry, we couldn't find your file. (" + path + ")");
            var doc = new DocumentClass(this, path);
            documents.Add(doc);
            return doc;
        }

        internal void Remove(DocumentClass doc) => documents.Remove(doc);

        /// <summary>As in Word, asking for the active document with none open is a COM error.</summary>
        public Document ActiveDocument
        {
            get
            {
                if (documents.Count == 0)
                    throw new COMException("This command is not available because no document is open.");
                return documents[documents.Count - 1];
            }
        }

        public Window ActiveWindow => documents.Count == 0 ? null : this;
        public int Hwnd => 0;

        public ProtectedViewWindows ProtectedViewWindows => this;
        /// <summary>Documents the stand-in shows in Protected View (set by a host).</summary>
        public int ProtectedViewCount { get; set; }
        int ProtectedViewWindows.Count => ProtectedViewCount;
        public ProtectedViewWindow ActiveProtectedViewWindow => ProtectedViewCount > 0 ? new ProtectedViewWindowClass() : null;

        class ProtectedViewWindowClass : ProtectedViewWindow { }
    }

    /// <summary>A document file open in the stand-in Word; its protection is read from the file when it opens.</summary>
    public class DocumentClass : Document
    {
        static readonly Dictionary<string, WdProtectionType> Restrictions = new Dictionary<string, WdProtectionType>
        {
            { "trackedChanges", WdProtectionType.wdAllowOnlyRevisions },
            { "comments", WdProtectionType.wdAllowOnlyComments },
            { "forms", WdProtectionType.wdAllowOnlyFormFields },
            { "readOnly", WdProtectionType.wdAllowOnlyReading }
        };

        readonly ApplicationClass app;

        public DocumentClass(ApplicationClass app, string path)
        {
            this.app = app;
            FullName = path;
            ReadOnly = new FileInfo(path).IsReadOnly;
            HasPassword = DocumentText.IsEncryptedPackage(path);
            if (HasPassword)
                return;
            using (var doc = WordprocessingDocument.Open(path, false))
            {
                var settings = doc.MainDocumentPart.DocumentSettingsPart?.Settings;
                var edit = settings?.GetFirstChild<W.DocumentProtection>();
                if (edit?.Enforcement?.Value == true && edit.Edit != null && Restrictions.TryGetValue(edit.Edit.InnerText, out var type))
                    ProtectionType = type;
                var write = settings?.GetFirstChild<W.WriteProtection>();
                ReadOnlyRecommended = write?.Recommended?.Value == true;
                ReadOnly |= write?.HashValue != null || write?.Hash != null;
            }
        }

        public Application Application => app;
        public string FullName { get; private set; }
        public bool HasPassword { get; }
        public WdProtectionType ProtectionType { get; } = WdProtectionType.wdNoProtection;
        public bool ReadOnly { get; private set; }
        public bool ReadOnlyRecommended { get; }
        public bool Saved { get; set; } = true;

        public void Save()
        {
            if (ReadOnly)
                throw new COMException("This file is read only.");
            Saved = true;
        }

        public void SaveAs2(object FileName)
        {
            string path = Path.GetFullPath(Convert.ToString(FileName));
            if (path != FullName)
                File.Copy(FullName, path, true);
            FullName = path;
            ReadOnly = false;
            Saved = true;
        }

        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat)
        {
            DocumentText.WritePdf(OutputFileName, DocumentText.ReadText(FullName));
        }

        public void Close(object SaveChanges = null) => app.Remove(this);
    }
}
