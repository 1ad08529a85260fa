// Stand-in for Microsoft.Office.Interop.PowerPoint (not served) and for PowerPoint itself, the host program: the
// interfaces keep the interop's names and shapes for the members the add-in calls; ApplicationClass is a stand-in
// PowerPoint that holds real presentation files (no slide rendering). SaveAs with ppSaveAsPDF writes a real PDF of
// the slides' text through StandIn.Documents (OpenXml to read, PDFsharp to write), one page per slide.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using StandIn.Documents;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSaveAsFileType
    {
        ppSaveAsDefault = 11,
        ppSaveAsPDF = 32
    }

    [ComImport, Guid("5B0E2C1A-6F3D-4C0B-9E61-2A7D1F4B8C03"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        Presentations Presentations { get; }
        Presentation ActivePresentation { get; }
        DocumentWindow ActiveWindow { get; }
        ProtectedViewWindows ProtectedViewWindows { get; }
        ProtectedViewWindow ActiveProtectedViewWindow { get; }
    }

    public interface Presentations
    {
        int Count { get; }
        Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow);
    }

    public interface Presentation
    {
        string FullName { get; }
        MsoTriState ReadOnly { get; }
        MsoTriState Saved { get; set; }
        void Save();
        void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault);
        void Close();
    }

    public interface DocumentWindow
    {
        int HWND { get; }
        Presentation Presentation { get; }
    }

    public interface ProtectedViewWindows
    {
        int Count { get; }
    }

    public interface ProtectedViewWindow
    {
    }

    /// <summary>Stand-in PowerPoint: the open presentations; the last one opened with a window is active.</summary>
    public class ApplicationClass : Application, Presentations, ProtectedViewWindows
    {
        readonly List<PresentationClass> presentations = new List<PresentationClass>();

        public Presentations Presentations => this;
        int Presentations.Count => presentations.Count;

        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            string path = Path.GetFullPath(FileName);
            if (!File.Exists(path))
                throw new COMException("PowerPoint can't open " + path + ".");
            var pres = new PresentationClass(this, path)
            {
                ReadOnly = ReadOnly == MsoTriState.msoTrue || new FileInfo(path).IsReadOnly ? MsoTriState.msoTrue : MsoTriState.msoFalse,
                HasWindow = WithWindow == MsoTriState.msoTrue
            };
            presentations.Add(pres);
            return pres;
        }

        internal void Remove(PresentationClass pres) => presentations.Remove(pres);

        PresentationClass Active => presentations.LastOrDefault(p => p.HasWindow);

        /// <summary>As in PowerPoint, asking for the active presentation with no window open is a COM error.</summary>
        public Presentation ActivePresentation => Active ?? throw new COMException("Application (unknown member) : Invalid request.  There is no active presentation.");
        public DocumentWindow ActiveWindow => Active;

        public ProtectedViewWindows ProtectedViewWindows => this;
        /// <summary>Presentations the stand-in shows in Protected View (set by a host).</summary>
        public int ProtectedViewCount { get; set; }
        int ProtectedViewWindows.Count => ProtectedViewCount;
        public ProtectedViewWindow ActiveProtectedViewWindow => ProtectedViewCount > 0 ? new ProtectedViewWindowClass() : null;

        class ProtectedViewWindowClass : ProtectedViewWindow { }
    }

    /// <summary>A presentation file open in the stand-in PowerPoint (also its window when opened with one).</summary>
    public class PresentationClass : Presentation, DocumentWindow
    {
        readonly ApplicationClass app;

        public PresentationClass(ApplicationClass app, string path)
        {
            this.app = app;
            FullName = path;
        }

        public string FullName { get; private set; }
        public MsoTriState ReadOnly { get; set; } = MsoTriState.msoFalse;
        public MsoTriState Saved { get; set; } = MsoTriState.msoTrue;
        internal bool HasWindow { get; set; }

        public int HWND => 0;
        public Presentation Presentation => this;

        public void Save()
        {
            if (ReadOnly == MsoTriState.msoTrue)
                throw new COMException("Presentation.Save : The presentation is read-only.");
            Saved = MsoTriState.msoTrue;
        }

        public void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault)
        {
            string path = Path.GetFullPath(FileName);
            if (FileFormat == PpSaveAsFileType.ppSaveAsPDF)
            {
                // One page per slide: a form feed between slides starts a new page.
                var slides = DocumentText.ReadText(FullName);
                DocumentText.WritePdf(path, slides.SelectMany((s, i) => i == 0 ? new[] { s } : new[] { "\f", s }), 14);
                return;
            }
            if (path != FullName)
                File.Copy(FullName, path, true);
            FullName = path;
            ReadOnly = MsoTriState.msoFalse;
            Saved = MsoTriState.msoTrue;
        }

        public void Close() => app.Remove(this);
    }
}
