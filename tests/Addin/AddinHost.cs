// Helpers for the add-in tests: documents made with OpenXml, the stand-in Office applications around them, a
// user who answers the add-in's dialogs, and logging stand-ins for the programs the add-in starts (the editor,
// Explorer, the browser). The add-in's modal dialogs block, so each click runs on its own STA thread whose
// WinForms timer plays the user: it picks an option on the Excel range form and closes every other dialog
// (message boxes, file dialogs) as Cancel, recording what it saw.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using Microsoft.Win32;
using SPEOffice_Addin;
using SPEOffice_Addin.Forms;
using StandIn.Documents;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using S = DocumentFormat.OpenXml.Spreadsheet;
using Excel = Microsoft.Office.Interop.Excel;
using Outlook = Microsoft.Office.Interop.Outlook;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;
using Xunit;

namespace Tests.Addin
{
    [CollectionDefinition("Addin", DisableParallelization = true)]
    public class AddinCollection { }

    public class RibbonControl : IRibbonControl
    {
    }

    public static class Samples
    {
        public static void Docx(string path, params string[] paragraphs) => DocumentText.WriteDocx(path, paragraphs);

        public static void Xlsx(string path, params (string Name, string Text)[] sheets)
        {
            using (var doc = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var wb = doc.AddWorkbookPart();
                wb.Workbook = new S.Workbook(new S.Sheets());
                uint id = 1;
                foreach (var sheet in sheets)
                {
                    var ws = wb.AddNewPart<WorksheetPart>();
                    ws.Worksheet = new S.Worksheet(new S.SheetData(new S.Row(new S.Cell
                    {
                        DataType = S.CellValues.InlineString,
                        InlineString = new S.InlineString(new S.Text(sheet.Text))
                    })));
                    wb.Workbook.Sheets.Append(new S.Sheet { Id = wb.GetIdOfPart(ws), SheetId = id++, Name = sheet.Name });
                }
                wb.Workbook.Save();
            }
        }

        public static void Pptx(string path, params string[] slides)
        {
            using (var doc = PresentationDocument.Create(path, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                var pp = doc.AddPresentationPart();
                pp.Presentation = new P.Presentation();
                var ids = new P.SlideIdList();
                uint id = 256;
                foreach (string text in slides)
                {
                    var sp = pp.AddNewPart<SlidePart>();
                    sp.Slide = new P.Slide(new P.CommonSlideData(new P.ShapeTree(
                        new P.NonVisualGroupShapeProperties(new P.NonVisualDrawingProperties { Id = 1, Name = "" }, new P.NonVisualGroupShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
                        new P.GroupShapeProperties(),
                        new P.Shape(
                            new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = 2, Name = "Title" }, new P.NonVisualShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
                            new P.ShapeProperties(),
                            new P.TextBody(new A.BodyProperties(), new A.Paragraph(new A.Run(new A.Text(text))))))));
                    ids.Append(new P.SlideId { Id = id++, RelationshipId = pp.GetIdOfPart(sp) });
                }
                pp.Presentation.Append(ids, new P.SlideSize { Cx = 9144000, Cy = 6858000 }, new P.NotesSize { Cx = 6858000, Cy = 9144000 });
                pp.Presentation.Save();
            }
        }
    }

    /// <summary>One test's world: a scratch folder, the add-in's registry values and PATH, restored on Dispose.</summary>
    public sealed class AddinHost : IDisposable
    {
        const string ProductKey = @"Software\Drarotec\Drarotec PDF Editor";
        const string ProfileKey = @"Software\Microsoft\Office\16.0\Outlook\Profiles\StandInTest";

        public string Dir { get; } = Path.Combine(Path.GetTempPath(), "addin-test-" + Guid.NewGuid().ToString("N"));
        public List<string> Dialogs { get; } = new List<string>();
        /// <summary>The Excel range form option the user picks (a radio button name); null = Cancel.</summary>
        public string RangeChoice = "rbActiveSheet";
        public string[] RangeSheets = new string[0];

        readonly object installed, finalparams;
        readonly string path = Environment.GetEnvironmentVariable("PATH");
        readonly List<string> pdfs = new List<string>();
        readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();

        public AddinHost()
        {
            Directory.CreateDirectory(Dir);
            using (var key = Registry.CurrentUser.CreateSubKey(ProductKey))
            {
                installed = key.GetValue("InstalledPath");
                finalparams = key.GetValue("finalparams");
                key.SetValue("InstalledPath", Dir);
                key.DeleteValue("finalparams", false);
            }
            Registry.CurrentUser.DeleteSubKeyTree(ProfileKey, false);
            Logger("TelveVio.exe");
            Logger("explorer.exe");
            Logger("IExplore.exe");
            Environment.SetEnvironmentVariable("PATH", Dir + Path.PathSeparator + path);
            Connect.openPdfAfterCreation = true;
            Connect.openPdfPromptFile = false;
            Connect.ExportOptions = Connect.ExcelExportOption.ActiveSheet;
            Connect.SelectedSheets = new List<Excel.Worksheet>();
            Outlook.ApplicationClass.Displayed.Clear();
            Outlook.ApplicationClass.Explorer.Selection.Clear();
            Outlook.ApplicationClass.Explorer.CurrentFolder = null;
        }

        /// <summary>A stand-in program that appends its arguments to &lt;name&gt;.log in the scratch folder.</summary>
        void Logger(string name)
        {
            string file = Path.Combine(Dir, name);
            File.WriteAllText(file, "#!/bin/sh\nprintf '%s\\n' \"$*\" >> '" + file + ".log'\n");
            Process.Start("chmod", "+x '" + file + "'").WaitForExit();
        }

        /// <summary>The lines a stand-in program logged, waiting up to 10 s for the first (it runs on the add-in's thread).</summary>
        public string[] Log(string name, bool wait = true)
        {
            string file = Path.Combine(Dir, name + ".log");
            for (int i = 0; wait && i < 100 && !File.Exists(file); i++)
                Thread.Sleep(100);
            Thread.Sleep(200);
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        public string PathOf(string name) => Path.Combine(Dir, name);

        public void OutlookProfile() => Registry.CurrentUser.CreateSubKey(ProfileKey).Close();

        public void FinalParams(string value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(ProductKey))
                key.SetValue("finalparams", value);
        }

        /// <summary>Where the add-in writes the PDF of a document (prompt off): its temp folder.</summary>
        public string PdfFor(string document)
        {
            string temp = Connect.CreateTempFolder("SPE_AddInHelper");
            string pdf = Path.Combine(temp, Path.GetFileNameWithoutExtension(document) + ".pdf");
            pdfs.Add(pdf);
            pdfs.Add(Path.Combine(temp, Path.GetFileName(document)));
            return pdf;
        }

        public static string PdfText(string pdf) => string.Join(" ", DocumentText.ReadPdfPages(pdf));

        public Word.ApplicationClass Word(string file)
        {
            var app = new Word.ApplicationClass();
            app.Documents.Open(file);
            return app;
        }

        public Excel.ApplicationClass Excel(string file)
        {
            var app = new Excel.ApplicationClass();
            app.Workbooks.Open(file);
            return app;
        }

        public PowerPoint.ApplicationClass PowerPoint(string file)
        {
            var app = new PowerPoint.ApplicationClass();
            app.Presentations.Open(file, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
            return app;
        }

        /// <summary>Office loads the add-in into the host application.</summary>
        public static Connect Load(object app)
        {
            var connect = new Connect();
            Array custom = new object[0];
            connect.OnConnection(app, Extensibility.ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
            return connect;
        }

        /// <summary>Runs a ribbon click on an STA thread while the user answers the dialogs it shows.</summary>
        public void Click(Action<IRibbonControl> callback)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var user = new System.Windows.Forms.Timer { Interval = 200 };
                user.Tick += (s, e) => PlayUser();
                user.Start();
                try { callback(new RibbonControl()); }
                catch (Exception ex) { error = ex; }
                user.Stop();
                user.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("The click did not return (a dialog is still open).");
            if (error != null)
                throw error;
        }

        void PlayUser()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is frmProgressBar || !form.Visible)
                    continue;
                if (form is ExcelRangeForm range)
                {
                    Dialogs.Add("ExcelRangeForm");
                    if (RangeChoice == null)
                    {
                        ((IButtonControl)range.CancelButton).PerformClick();
                        continue;
                    }
                    ((RadioButton)range.Controls[RangeChoice]).Checked = true;
                    var list = (CheckedListBox)range.Controls["lstSheets"];
                    for (int i = 0; i < list.Items.Count; i++)
                        list.SetItemChecked(i, RangeSheets.Contains((string)list.Items[i]));
                    ((IButtonControl)range.AcceptButton).PerformClick();
                    continue;
                }
                // Mono draws a message box's text itself; its form keeps the text in a private field.
                string text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;
                if (text == null)
                {
                    // Other dialogs (Mono's file dialog fills its list on a worker thread that calls back into the
                    // form): give them time to settle before closing.
                    if (!seen.ContainsKey(form))
                        seen[form] = DateTime.Now;
                    if (DateTime.Now - seen[form] < TimeSpan.FromSeconds(1.5))
                        continue;
                }
                Dialogs.Add(text ?? form.GetType().Name + ": " + form.Text);
                form.Close();
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", path);
            using (var key = Registry.CurrentUser.CreateSubKey(ProductKey))
            {
                if (installed == null) key.DeleteValue("InstalledPath", false); else key.SetValue("InstalledPath", installed);
                if (finalparams == null) key.DeleteValue("finalparams", false); else key.SetValue("finalparams", finalparams);
            }
            Registry.CurrentUser.DeleteSubKeyTree(ProfileKey, false);
            Connect.openPdfAfterCreation = true;
            Connect.openPdfPromptFile = true;
            foreach (string pdf in pdfs)
                if (File.Exists(pdf)) File.Delete(pdf);
            foreach (string f in Directory.GetFiles(Dir))
                File.SetAttributes(f, FileAttributes.Normal);
            Directory.Delete(Dir, true);
        }
    }
}
