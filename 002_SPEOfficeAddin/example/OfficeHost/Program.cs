// Example host: plays Office's part for the add-in, and no more. It starts a stand-in Word, Excel or PowerPoint
// (by the file's extension) with the document given on the command line open, loads the add-in (Connect) as
// Office loads a COM add-in, reads its ribbon XML and invokes the callbacks the XML names, by name, as Office
// does: the images and check-box states, "Prompt for File Name" switched off for an unattended run, then
// "Create PDF" (and, with "email", "Create PDF and Email"). It reports the PDF, the hand-off to the editor and
// the mail. Where the add-in shows a dialog, the user's part is played too: OK on the Excel range form, and any
// message box is reported and closed.
//
//   xvfb-run -a mono OfficeHost.exe <file.docx|file.xlsx|file.pptx> [email]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Win32;
using SPEOffice_Addin;
using SPEOffice_Addin.Forms;
using StandIn.Documents;
using Excel = Microsoft.Office.Interop.Excel;
using Outlook = Microsoft.Office.Interop.Outlook;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeHost
{
    class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id) => Id = id;
        public string Id { get; }
    }

    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1 || !File.Exists(args[0]))
            {
                Console.WriteLine("usage: OfficeHost.exe <file.docx|file.xlsx|file.pptx> [email]");
                return 2;
            }
            string file = Path.GetFullPath(args[0]);
            bool email = args.Skip(1).Contains("email");

            // Office: start the host application with the document open.
            object app;
            string ribbonId;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".docx":
                    var word = new Word.Application();
                    word.Documents.Open(file);
                    app = word; ribbonId = "Microsoft.Word.Document";
                    break;
                case ".xlsx":
                    var excel = new Excel.Application();
                    excel.Workbooks.Open(file);
                    app = excel; ribbonId = "Microsoft.Excel.Workbook";
                    break;
                case ".pptx":
                    var powerPoint = new PowerPoint.Application();
                    powerPoint.Presentations.Open(file, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
                    app = powerPoint; ribbonId = "Microsoft.PowerPoint.Presentation";
                    break;
                default:
                    Console.WriteLine("host: no stand-in Office application opens " + Path.GetExtension(file));
                    return 2;
            }
            Console.WriteLine("host: " + app.GetType().FullName + " opened " + file);

            const string profile = @"Software\Microsoft\Office\16.0\Outlook\Profiles\OfficeHost";
            if (email)
            {
                // Office with Outlook set up has a mail profile (removed again when the host ends).
                Registry.CurrentUser.CreateSubKey(profile).Close();
                Console.WriteLine(@"host: Outlook profile present (HKCU\" + profile + ")");
            }

            // Office: load the COM add-in.
            var connect = new Connect();
            Array custom = new object[0];
            ((IDTExtensibility2)connect).OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            ((IDTExtensibility2)connect).OnStartupComplete(ref custom);

            // The user's part in dialogs the add-in shows.
            var user = new Timer { Interval = 300 };
            user.Tick += (s, e) => PlayUser();
            user.Start();

            // Office: build the ribbon from the add-in's XML and call back by name.
            XDocument ui = XDocument.Parse(((IRibbonExtensibility)connect).GetCustomUI(ribbonId));
            var controls = ui.Descendants().Where(x => x.Attribute("id") != null && (x.Name.LocalName == "button" || x.Name.LocalName == "checkBox")).ToList();
            foreach (XElement control in controls)
            {
                var ctl = new RibbonControl((string)control.Attribute("id"));
                string label = (string)control.Attribute("label");
                if (control.Attribute("getImage") != null)
                {
                    var image = (System.Drawing.Image)Call(connect, (string)control.Attribute("getImage"), ctl);
                    Console.WriteLine($"ribbon: button '{label}' image {image.Width}x{image.Height}");
                }
                if (control.Attribute("getPressed") != null)
                    Console.WriteLine($"ribbon: checkBox '{label}' pressed={Call(connect, (string)control.Attribute("getPressed"), ctl)}");
            }

            // The user unticks "Prompt for File Name" (Office calls onAction with the new state).
            XElement prompt = controls.Single(x => (string)x.Attribute("label") == "Prompt for File Name");
            Call(connect, (string)prompt.Attribute("onAction"), new RibbonControl((string)prompt.Attribute("id")), false);
            Console.WriteLine($"ribbon: checkBox 'Prompt for File Name' -> pressed={Call(connect, (string)prompt.Attribute("getPressed"), new RibbonControl((string)prompt.Attribute("id")))}");

            Click(connect, controls, "Create PDF");
            if (email)
                Click(connect, controls, "Create PDF and Email");

            user.Stop();
            ((IDTExtensibility2)connect).OnBeginShutdown(ref custom);
            ((IDTExtensibility2)connect).OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            if (email)
                Registry.CurrentUser.DeleteSubKeyTree(profile, false);
            return 0;
        }

        static object Call(Connect connect, string method, params object[] args)
        {
            MethodInfo m = typeof(Connect).GetMethod(method);
            if (m == null)
                throw new MissingMethodException("The ribbon names " + method + ", which the add-in lacks.");
            return m.Invoke(connect, args);
        }

        static void Click(Connect connect, System.Collections.Generic.List<XElement> controls, string label)
        {
            XElement button = controls.Single(x => (string)x.Attribute("label") == label);
            DateTime start = DateTime.Now.AddSeconds(-1);
            Console.WriteLine($"ribbon: click '{label}' -> {(string)button.Attribute("onAction")}");
            Call(connect, (string)button.Attribute("onAction"), new RibbonControl((string)button.Attribute("id")));

            var pdf = Directory.Exists(connect.TempFolderPath)
                ? new DirectoryInfo(connect.TempFolderPath).GetFiles("*.pdf").Where(f => f.LastWriteTime >= start).OrderBy(f => f.LastWriteTime).LastOrDefault()
                : null;
            if (pdf == null)
            {
                Console.WriteLine("result: no PDF was written");
                return;
            }
            string text = string.Join(" ", DocumentText.ReadPdfPages(pdf.FullName));
            Console.WriteLine($"result: PDF {pdf.FullName} ({pdf.Length} bytes): {(text.Length > 120 ? text.Substring(0, 120) + "..." : text)}");

            string installed = Convert.ToString(Registry.CurrentUser.OpenSubKey(@"Software\Drarotec\Drarotec PDF Editor")?.GetValue("InstalledPath"));
            if (!Connect.openPdfAfterCreation)
                Console.WriteLine("result: open-after-creation is off: no hand-off to the editor");
            else if (string.IsNullOrEmpty(installed))
                Console.WriteLine(@"result: hand-off: no InstalledPath in HKCU\Software\Drarotec\Drarotec PDF Editor, so the add-in starts no editor");
            else if (!File.Exists(Path.Combine(installed, "TelveVio.exe")))
                Console.WriteLine($"result: hand-off: {Path.Combine(installed, "TelveVio.exe")} does not exist, so starting the editor fails (silently)");
            else
                Console.WriteLine($"result: hand-off: the add-in starts {Path.Combine(installed, "TelveVio.exe")} \"{pdf.FullName}\"");

            foreach (Outlook.MailItemClass mail in Outlook.ApplicationClass.Displayed)
                Console.WriteLine($"result: mail shown: subject '{mail.Subject}', body '{mail.Body}', attachments: {string.Join(", ", mail.Attachments.Cast<Outlook.AttachmentClass>().Select(a => a.Source))}");
            Outlook.ApplicationClass.Displayed.Clear();
        }

        /// <summary>OK on the Excel range form; any other dialog of the add-in (a message box) is reported and closed.</summary>
        static void PlayUser()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is ExcelRangeForm range)
                {
                    Console.WriteLine("user: OK on the Excel range form (active sheet)");
                    ((IButtonControl)range.AcceptButton).PerformClick();
                }
                else if (!(form is frmProgressBar) && form.Visible)
                {
                    string text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;
                    Console.WriteLine($"user: closes dialog '{form.Text}': {text}");
                    form.Close();
                }
            }
        }
    }
}
