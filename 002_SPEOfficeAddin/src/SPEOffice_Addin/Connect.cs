/*
 * Office COM add-in class for Excel, Word, PowerPoint and Outlook. It adds a ribbon tab that turns
 * the current document or the selected mail into a PDF and opens PDFs in a separately installed
 * editor. OnConnection stores the host that loaded it in one of four application fields, and each
 * ribbon callback branches on those fields in the same order. A document export first checks an
 * expiry flag file, protection, unsaved changes and never-saved documents, then copies the file
 * into one shared helper folder. It settles the output path through SavePdfFileDialog and
 * CheckPathExist, and the modal frmProgressBar does the conversion, after which the PDF is opened,
 * shown in Explorer or attached to a new Outlook mail.
 */
using Extensibility;
using Microsoft.Win32;
using SPEOffice_Addin.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SPEOffice_Addin.Properties;
using System.Threading;

namespace SPEOffice_Addin
{
    /// <summary>
    /// The GUID is the fixed COM class ID, and the ProgId equals type.FullName, which
    /// RegisterFunction uses as the key name under each host's Addins key. Renaming the namespace
    /// or the class changes that key name, so the two have to change together.
    /// </summary>
    [ComVisible(true)]
    [Guid("82dab544-85db-44c1-b873-54ecfe9245e6")]
    [ProgId("SPEOffice_Addin.Connect")]
    public class Connect : IDTExtensibility2, Microsoft.Office.Core.IRibbonExtensibility
    {
        public string PdfFilePath = string.Empty;
        /// <summary>
        /// Set in OnConnection to the shared helper folder returned by CreateTempFolder.
        /// CreatePDFFromOutlookMessage builds its default output path inside it.
        /// </summary>
        public string TempFolderPath = string.Empty;

        /// <summary>
        /// OnConnection sets at most one of these four host references, depending on which Office
        /// application loaded the add-in. The ribbon handlers test them in the order Excel, Word,
        /// PowerPoint, Outlook to pick a branch, and FireUrlInBrowser uses the same order to choose
        /// its tracking key.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Application _excelApp;
        public Microsoft.Office.Interop.Word.Application _wordApp;
        public Microsoft.Office.Interop.Outlook.Application _outlookApp;
        public Microsoft.Office.Interop.PowerPoint.Application _powerPointApp;

        /// <summary>
        /// Held for later ribbon refreshes; only Ribbon_Load assigns it.
        /// </summary>
        private Microsoft.Office.Core.IRibbonUI ribbon;
        /// <summary>
        /// Owner window for the CustomMessageBox that CheckPathExist shows when an existing output
        /// file cannot be deleted. OnCreatePDFButtonClick sets it from the host's active window
        /// before calling CreatePDFFile, or to IntPtr.Zero when there is no active window.
        /// </summary>
        private IntPtr hwndParent;

        //Load PDF after Create
        public static string PdfTempFilePath = string.Empty;
        /// <summary>
        /// Backing values for the two ribbon checkboxes. They start as true each time the assembly
        /// loads and, being static, are shared by every Connect instance in the process.
        /// CreatePDFFile and CreatePDFFromOutlookMessage read them to decide whether to prompt for
        /// a path and whether to open the result.
        /// </summary>
        public static bool openPdfAfterCreation = true;
        public static bool openPdfPromptFile = true;

        // Office applications the add-in registers with
        public static string[] RegisterApps = { "Excel", "Word", "PowerPoint" };

        public static ExcelExportOption ExportOptions { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so code can add sheets to it without creating
        /// it first.
        /// </summary>
        public static List<Microsoft.Office.Interop.Excel.Worksheet> SelectedSheets { get; set; } = new List<Microsoft.Office.Interop.Excel.Worksheet>();

        /// <summary>
        /// The explicit numbers keep each mode's integer value stable when it is cast or stored as
        /// an int.
        /// </summary>
        public enum ExcelExportOption
        {
            ActiveSheet = 0,
            AllSheets = 1,
            SelectedArea = 2,
            CustomSheets = 3
        }

        #region Native imports for window focus

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        #endregion

        #region 302 Redirection

        /// <summary>
        /// Opens a web page with a utm_content query that names the host application. Example: in
        /// Excel with a registry suffix of '&amp;x=1', the URL 'U' becomes 'U?utm_content=&lt;Excel
        /// key&gt;&amp;x=1'. The suffix is appended with no separator of its own, so it has to
        /// carry its own leading '&amp;'.
        /// </summary>
        public void FireUrlInBrowser(string UrlToOpen)
        {
            try
            {
                string subKey = @"Software\Drarotec\Drarotec PDF Editor";
                string value = "finalparams";
                string urlParam = string.Empty;

                // A missing key leaves urlParam empty. Convert.ToString turns a missing value
                // (null) into an empty string, so both cases take the plain-query branch below.
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(subKey))
                {
                    if (rk != null)
                    {
                        urlParam = Convert.ToString(rk.GetValue(value));
                    }
                }
                string drarotecScriptKey = string.Empty;

                // The first non-null host field wins. With no field set, the key stays empty and
                // the query ends in 'utm_content='.
                if (_excelApp != null)
                {
                    drarotecScriptKey = "drarotecPDFExcel_addin";
                }
                else if (_wordApp != null)
                {
                    drarotecScriptKey = "drarotecPDFWord_addin";
                }
                else if (_powerPointApp != null)
                {
                    drarotecScriptKey = "drarotecPDFPPT_addin";
                }
                else if (_outlookApp != null)
                {
                    drarotecScriptKey = "drarotecPDFOutlook_addin";
                }

                if (!string.IsNullOrEmpty(urlParam))
                {
                    UrlToOpen = string.Format("{0}?utm_content={1}{2}", UrlToOpen, drarotecScriptKey, urlParam);
                }
                else
                {
                    UrlToOpen = string.Format("{0}?utm_content={1}", UrlToOpen, drarotecScriptKey);
                }
                // Process.Start with a single string goes through the shell, which hands a URL to
                // the registered default browser.
                Process.Start(UrlToOpen);
            }
            catch (System.Exception)
            {
                // Fallback: if anything above threw, Internet Explorer is started directly.
                // UrlToOpen already carries the query if the failure came from Process.Start, but
                // it is still the bare URL if the failure came earlier, for example from the
                // registry read.
                try
                {
                    //Fallback 
                    if (!string.IsNullOrEmpty(UrlToOpen))
                    {
                        Process.Start("IExplore.exe", UrlToOpen);
                    }
                }
                catch (Exception)
                { //supposing here user has no browser exists. Control should never reach this point               
                }
            }
        }
        #endregion

        #region Component registery

        #region Component registery

        /// <summary>
        /// Runs during COM registration of the assembly. For each host in RegisterApps it writes
        /// the same four values under both HKCU and HKLM. LoadBehavior 3 asks Office to load the
        /// add-in at startup, and CodeBase points at the assembly as a file URI. Outlook is not in
        /// RegisterApps, so this method registers no Outlook entry.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type type)
        {
            //Add or Read root key entry for each office application
            foreach (var offApp in RegisterApps)
            {
                // Example: 'Software\Microsoft\Office\Word\Addins\SPEOffice_Addin.Connect'.
                String keyPath = @"Software\Microsoft\Office\" + offApp + @"\Addins\" + type.FullName;
                try
                {
                    using (RegistryKey key =
                        Registry.CurrentUser.CreateSubKey(keyPath))
                    {
                        key.SetValue("FriendlyName", "Drarotec PDF Editor COM Add-in");
                        key.SetValue("Description", "Drarotec PDF Editor COM Add-in");
                        key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                        //Point the CodeBase key at the base code path
                        key.SetValue("CodeBase", new Uri(type.Assembly.CodeBase).AbsoluteUri);
                    }
                }
                catch (Exception)
                {
                }

                // Each hive is tried on its own and errors are ignored. Without administrator
                // rights the HKLM write fails silently while the HKCU entry still registers the
                // add-in for the current user.
                try
                {
                    using (RegistryKey key =
                        Registry.LocalMachine.CreateSubKey(keyPath))
                    {
                        key.SetValue("FriendlyName", "Drarotec PDF Editor COM Add-in");
                        key.SetValue("Description", "Drarotec PDF Editor COM Add-in");
                        key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                        //Point the CodeBase key at the base code path
                        key.SetValue("CodeBase", new Uri(type.Assembly.CodeBase).AbsoluteUri);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reverses RegisterFunction. It first removes a helper folder under the user's temp path
        /// and then deletes the add-in key for each host from both hives. Every step sits in its
        /// own try, so one failure does not stop the rest.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type type)
        {
            // Delete temp folder

            try
            {
                // Get the temp folder path
                string appDataPath = Path.Combine(Path.GetTempPath(), "TelveVio");

                // Check if the folder exists
                if (Directory.Exists(appDataPath))
                {
                    // Delete the folder and its contents
                    Directory.Delete(appDataPath, recursive: true);
                }
            }
            catch (Exception ex)
            {
                
            }

            //Attempt to delete sub-keys recursively for each Office based program
            foreach (var offApp in RegisterApps)
            {
                String keyPath = @"Software\Microsoft\Office\" + offApp + @"\Addins\" + type.FullName;
                try
                {
                    // Passing false makes a missing key a no-op. Other errors, such as lacking
                    // rights to HKLM, are swallowed by the catch.
                    Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
                }
                catch (Exception)
                {
                    //Ignore if key not found
                }

                try
                {
                    Registry.LocalMachine.DeleteSubKeyTree(keyPath, false);
                }
                catch (Exception)
                {
                    //Ignore if key not found
                }
            }
        }

        public static string VersionIndependentCommonRegKey
        {
            get
            {
                try
                {
                    string optionsKey = Application.UserAppDataRegistry.Name;
                    return optionsKey.Substring(0, optionsKey.LastIndexOf(@"\"));
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Registry.GetValue returns null when the key is missing and defaultValue when only the
        /// value is missing, so both cases come back as defaultValue. An exception returns an empty
        /// string instead of defaultValue, so callers can see either one.
        /// </summary>
        public static object GetCommonAppDataRegistryValue(string name, object defaultValue)
        {
            try
            {
                string keyName = VersionIndependentCommonRegKey;
                object resultValue = Microsoft.Win32.Registry.GetValue(keyName, name, defaultValue);
                if (resultValue == null)
                    return defaultValue;
                return resultValue;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same lookup through VersionIndependentRegKey, but with no catch, so registry or path
        /// errors reach the caller.
        /// </summary>
        public static object GetUserAppDataRegistryValue(string name, object defaultValue)
        {
            object resultValue = Microsoft.Win32.Registry.GetValue(VersionIndependentRegKey, name, defaultValue);
            if (resultValue == null)
                return defaultValue;
            return resultValue;
        }

        /// <summary>
        /// Makes sure the version-independent key exists under HKCU, using the hive-less path that
        /// CreateSubKey needs. It then writes the value through the hive-qualified path that
        /// Registry.SetValue needs.
        /// </summary>
        public static void SetUserAppDataRegistryValue(string name, object value, RegistryValueKind kind)
        {
            if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(VersionIndependentRegKeyNoHive) == null)
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(VersionIndependentRegKeyNoHive);
            }
            Microsoft.Win32.Registry.SetValue(VersionIndependentRegKey, name, value, kind);
        }

        /// <summary>
        /// Same derivation as VersionIndependentCommonRegKey but without its catch: the
        /// hive-qualified key with the last segment removed.
        /// </summary>
        public static string VersionIndependentRegKey
        {
            get
            {
                string optionsKey = Application.UserAppDataRegistry.Name;
                return optionsKey.Substring(0, optionsKey.LastIndexOf(@"\"));
            }
        }

        public static string VersionIndependentRegKeyNoHive
        {
            get
            {
                string optionsKey = Application.UserAppDataRegistry.Name;
                string keyWithHive = optionsKey.Substring(0, optionsKey.LastIndexOf(@"\"));
                return keyWithHive.Substring(keyWithHive.IndexOf(@"\") + 1);
            }
        }
        #endregion


        #endregion

        #region Implementation of IDTExtensibility2

        /// <summary>
        /// Called by Office when the add-in loads. It prepares the shared helper folder and removes
        /// files in it that are older than a day. Type tests on the host object then set the one
        /// matching application field that the ribbon handlers later branch on. A host of none of
        /// the four types leaves all fields null, and the handlers then show their no-document
        /// message.
        /// </summary>
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            //create add-in temp folder
            TempFolderPath = CreateTempFolder("SPE_AddInHelper");

            // after some X days, old files can be deleted from the temp folder to clean-up disk memory.
            CleanOldTempFiles(TempFolderPath, days: 1);

            if (application is Microsoft.Office.Interop.Excel.Application ex)
            {
                _excelApp = ex;
            }
            else if (application is Microsoft.Office.Interop.Word.Application wd)
            {
                _wordApp = wd;
            }
            else if (application is Microsoft.Office.Interop.Outlook.Application ol)
            {
                _outlookApp = ol;
            }
            else if (application is Microsoft.Office.Interop.PowerPoint.Application pp)
            {
                // PowerPoint is the only host that applies the Aspose.Slides license here. The
                // ribbon handlers later open presentations with Aspose through IsPptFileEncrypted.
                SetLicenseAspose();

                _powerPointApp = pp;
            }
        }

        private void _powerPointApp_PresentationOpen(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
           
        }

        /// <summary>
        /// This member and the next three are required by IDTExtensibility2 and do no work.
        /// </summary>
        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        public void OnStartupComplete(ref Array custom)
        {
        }

        public void OnBeginShutdown(ref Array custom)
        {
        }

        #region Save File dialog before exporting

        /// <summary>
        /// Makes sure outFilePath can be written by deleting any file already there. It returns Yes
        /// when the path is free, including when no file existed, and Cancel when the user gives
        /// up. Retry checks the same path again, while Yes asks for a new path through
        /// SavePdfFileDialog and passes it back through ref. Any other result from CustomMessageBox
        /// is returned as it is.
        /// </summary>
        public DialogResult CheckPathExist(ref string outFilePath)
        {
            DialogResult dlgAction = DialogResult.Yes;
            try
            {
                if (File.Exists(outFilePath))
                {
                    // File.Delete throws when the file is in use, for example still open in a
                    // viewer, and that sends control to the prompt below.
                    File.Delete(outFilePath);
                }
            }
            catch (Exception)
            {
                // Passes the host window handle set by OnCreatePDFButtonClick as the owner of the
                // prompt.
                dlgAction = CustomMessageBox.Show(hwndParent);
                if (dlgAction == DialogResult.Cancel)
                {
                    dlgAction = DialogResult.Cancel;
                }
                else if (dlgAction == DialogResult.Yes)
                {
                    dlgAction = DialogResult.Yes;

                    // ask for location in save dialog
                    string fileName = string.Format("{0}.pdf", Path.GetFileNameWithoutExtension(outFilePath));
                    // The proposed name keeps the old base name: for 'C:\Out\Report.pdf' the
                    // dialog suggests 'Report.pdf'. Recursion then checks the newly chosen path,
                    // and any result but Yes from it cancels the export.
                    if (SavePdfFileDialog(fileName, out outFilePath) == DialogResult.OK)
                    {
                        dlgAction = CheckPathExist(ref outFilePath);
                        if (dlgAction == DialogResult.Yes)
                        {
                            dlgAction = DialogResult.Yes;
                        }
                        else
                        {
                            dlgAction = DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        dlgAction = DialogResult.Cancel;
                    }
                }
                else if (dlgAction == DialogResult.Retry)
                {
                    // Retry checks the unchanged path again, so the user can close the locked file
                    // and repeat the attempt as often as needed.
                    dlgAction = CheckPathExist(ref outFilePath);
                }
            }
            return dlgAction;
        }

        #endregion

        #region Implementation of IRibbonExtensibility

        /// <summary>
        /// Returns the same ribbon XML for every ribbonID, so every host, and every Outlook window
        /// kind, gets this one tab. Office looks up each onAction, getImage and getPressed name on
        /// this class through COM. Renaming a public callback method therefore disconnects its
        /// control unless the XML is changed with it.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            //Customize Tabs, Groups and Buttons on Ribbon

            string customUI = @"
                <customUI xmlns='http://schemas.microsoft.com/office/2009/07/customui'>
                    <ribbon>
                        <tabs>
                            <tab id='DrarotecCustomTab' label='Drarotec PDF Editor'>
                                <group id='CustomGroup1' label='PDF Creation'>
                                    <button id='btnCreatePDF'
                                            label='Create PDF'
                                            onAction='OnCreatePDFButtonClick'
                                            size='large'                                            
                                            getImage='GetCreatePDFImage'/>

                                     <button id='btn'
                                            label='Create PDF and Email'
                                            onAction='OnSendPDFEmailButtonClick'
                                            size='large'
                                            getImage='SendEmailPDFImage'/>
                                  </group>

                                <group id='CustomGroup2' label='General Settings'>
                                    <checkBox id='chkPDFView'
                                              label='Open PDF File After Creation'  
                                              getPressed='GetPDFViewState'
                                              onAction='OnPDFViewChanged'/>

                                    <checkBox id='chkPromptFile'
                                              label='Prompt for File Name'  
                                              getPressed='GetPDFPromptFileState'  
                                              onAction='OnPromptFileChanged'/>
                                  </group>

                                <group id='CustomGroup3' label='Drarotec PDF Editor'>
                                    <button id='btnBuyNow'
                                            label='Buy Now'
                                            onAction='OnBuyNowButtonClick'
                                            size='normal'                                            
                                            getImage='GetBuyNowPDFImage'/>

                                     <button id='btnAbout'
                                            label='About Drarotec PDF Editor'
                                            onAction='OnAboutButtonClick'
                                            size='normal'
                                            getImage='GetAboutPDFImage'/>
                                  </group>
                            </tab>
                        </tabs>
                    </ribbon>
                </customUI>";

            return customUI;
        }

        // Callbacks for customization of Tabs and Groups.
        public bool GetPDFViewState(Microsoft.Office.Core.IRibbonControl control)
        {
            // getPressed callback: the checkbox shows the static flag, which starts as true.
            return openPdfAfterCreation;
        }

        public bool GetPDFPromptFileState(Microsoft.Office.Core.IRibbonControl control)
        {
            return openPdfPromptFile;
        }

        /// <summary>
        /// onAction for the file-name prompt checkbox. The new state applies from the next export
        /// on.
        /// </summary>
        public void OnPromptFileChanged(Microsoft.Office.Core.IRibbonControl control, bool isPressed)
        {
            openPdfPromptFile = isPressed;
        }
        /// <summary>
        /// onAction for the open-after-creation checkbox. It is read once a PDF exists, in
        /// CreatePDFFile and CreatePDFFromOutlookMessage.
        /// </summary>
        public void OnPDFViewChanged(Microsoft.Office.Core.IRibbonControl control, bool isPressed)
        {
            openPdfAfterCreation = isPressed;
        }

#endregion

        #region Implementation of custom methods to interact with office application

        /// <summary>
        /// Main export path for Word, Excel and PowerPoint. It copies the saved document into the
        /// helper folder and works from that copy. The output path comes from a save dialog when
        /// openPdfPromptFile is set, and is otherwise '&lt;helper folder&gt;\&lt;name&gt;.pdf'.
        /// After CheckPathExist clears that path, frmProgressBar produces the PDF modally. Example:
        /// 'C:\Docs\Report.docx' is copied to '&lt;helper&gt;\Report.docx' and exported by default
        /// to '&lt;helper&gt;\Report.pdf'.
        /// </summary>
        public void CreatePDFFile(string fileName, bool bSendEmail = false)
        {
            string outFileName;
            // Every call gets the same folder, so copies and outputs of earlier exports with the
            // same name are replaced here.
            string shortTempPath = CreateTempFolder("SPE_AddInHelper");
            try
            {
                // Determine input file name
                string originalInputFileName = Path.GetFileNameWithoutExtension(fileName);

                try
                {
                    // Work on a copy of the document in the short temp path
                    string tempInputFilePath = Path.Combine(shortTempPath, Path.GetFileName(fileName));
                    // An older copy is removed first because File.Copy without the overwrite flag
                    // throws when the target exists.
                    if (File.Exists(tempInputFilePath))
                    {
                        File.Delete(tempInputFilePath);
                    }
                    File.Copy(fileName, tempInputFilePath);
                    // fileName switches to the copy only if the copy really exists. If copying
                    // throws, the catch logs the error and the original path stays in use.
                    if (File.Exists(tempInputFilePath))
                    {
                        fileName = tempInputFilePath;
                    }
                    originalInputFileName = Path.GetFileNameWithoutExtension(fileName);
                }
                catch (Exception exe)
                {
                    Console.WriteLine(exe.ToString());
                }

                // Generate file name
                outFileName = Path.Combine(shortTempPath, string.Format("{0}.pdf", originalInputFileName));

                // ask for location in save dialog
                if (openPdfPromptFile)
                {
                    //getting dynamic directory from the user
                    if (SavePdfFileDialog(string.Format("{0}.pdf", originalInputFileName), out outFileName) == DialogResult.OK)
                    {
                        // The save dialog asks before overwriting, but the existing file may still
                        // be locked. CheckPathExist deletes it or lets the user pick another path,
                        // and any result but Yes ends the export.
                        if (CheckPathExist(ref outFileName) != DialogResult.Yes)
                            return;

                        // openedFilePath is the helper-folder copy when copying worked, and
                        // printFileName is just its file name.
                        frmProgressBar newfrm = new frmProgressBar();
                        newfrm.printFileName = Path.GetFileName(fileName);
                        newfrm.outPdfFilePath = outFileName;
                        newfrm._excelApp = _excelApp;
                        newfrm._wordApp = _wordApp;
                        newfrm._powerPointApp = _powerPointApp;
                        newfrm.openedFilePath = fileName;
                        // ShowDialog blocks, so the existence check below runs only after the form
                        // has closed.
                        newfrm.ShowDialog();
                    }
                    else
                    {
                        // Cancelling the dialog clears the path, which makes the IsNullOrEmpty
                        // test below end the method.
                        outFileName = string.Empty;
                    }
                }
                else
                {
                    //getting auto directory from the app
                    if (CheckPathExist(ref outFileName) != DialogResult.Yes)
                        return;

                    // Without a prompt, the default helper-folder path is used once CheckPathExist
                    // above has cleared any older PDF there.
                    frmProgressBar newfrm = new frmProgressBar();
                    newfrm.printFileName = Path.GetFileName(fileName);
                    newfrm.outPdfFilePath = outFileName;
                    newfrm._excelApp = _excelApp;
                    newfrm._wordApp = _wordApp;
                    newfrm._powerPointApp = _powerPointApp;
                    newfrm.openedFilePath = fileName;
                    newfrm.ShowDialog();
                }

                if (string.IsNullOrEmpty(outFileName))
                    return;

                // The follow-up steps run only when a file is at the output path once the form has
                // closed. If there is none, the method ends silently.
                if (File.Exists(outFileName))
                {
                    // Opening or revealing the file runs on its own thread, so this call can go on
                    // to the mail step without waiting. Opening in the editor takes precedence.
                    // Explorer's '/select,' argument opens the folder with the file highlighted,
                    // and it is used only when the file went to the helper folder without a prompt
                    // and no mail is being sent.
                    Thread thread = new Thread(() =>
                    {
                        // Perform the long-running task
                        if (openPdfAfterCreation)
                        {
                            RunSPEApplication(outFileName);
                        }
                        else if (!openPdfPromptFile && bSendEmail == false)
                        {
                            string arguments = "/select, \"" + outFileName + "\"";
                            System.Diagnostics.Process.Start("explorer.exe", arguments);
                        }
                    });

                    thread.Start();

                    // The mail step can start while the background thread is still launching the
                    // editor or Explorer.
                    if (bSendEmail)
                    {
                        // A separate Outlook Application object is created here, even under Word,
                        // Excel or PowerPoint, where the Outlook host field is null. Display(true)
                        // shows the mail modally, so this call returns only when the mail window
                        // closes.
                        Microsoft.Office.Interop.Outlook.Application outlookApp = new Microsoft.Office.Interop.Outlook.Application();
                        Microsoft.Office.Interop.Outlook._MailItem oMailItem = (Microsoft.Office.Interop.Outlook._MailItem)outlookApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                        oMailItem.Subject = "Generated PDF from Drarotec PDF Editor Add-in";
                        oMailItem.Body = "Shared using Drarotec PDF Editor";

                        // attachment 1
                        oMailItem.Attachments.Add(outFileName, Type.Missing, Type.Missing, Type.Missing);
                        oMailItem.Display(true);
                    }
                }
            }
            catch (Exception exe)
            {
                Console.WriteLine(exe.ToString());
            }
        }

        /// <summary>
        /// Treats the active document as protected when it has an open password, any editing
        /// protection, or is read-only. A COMException from these reads counts as protected only if
        /// its message mentions 'password'. Any other COM error leaves the result false, and the
        /// caller carries on.
        /// </summary>
        private bool IsWordFilePasswordProtected()
        {
            bool isPasswordProtected = false;
            try
            {
                try
                {
                    Microsoft.Office.Interop.Word.Document currentDoc = _wordApp.ActiveDocument;
                    if (currentDoc.HasPassword)
                    {
                        isPasswordProtected = true;
                    }

                    if (currentDoc.ProtectionType != Microsoft.Office.Interop.Word.WdProtectionType.wdNoProtection)
                    {
                        isPasswordProtected = true;
                    }

                    if (currentDoc.ReadOnly)
                    {
                        isPasswordProtected = true;
                    }
                }
                catch (COMException ex)
                {
                    if (ex.Message.Contains("password"))
                    {
                        isPasswordProtected = true;
                    }
                }

                return isPasswordProtected;
            }
            catch (COMException ex)
            {
                return true;
            }
        }

        /// <summary>
        /// Excel check: a workbook with a password, or one opened read-only, counts as protected,
        /// and so does any COMException while reading them. With no workbook open, ActiveWorkbook
        /// is null, and the NullReferenceException is not caught here, so it reaches the caller's
        /// catch.
        /// </summary>
        private bool IsExcelFilePasswordProtected()
        {
            bool isPasswordProtected = false;
            try
            {
                Microsoft.Office.Interop.Excel.Workbook currentDoc = _excelApp.ActiveWorkbook;

                if (currentDoc.HasPassword)
                {
                    isPasswordProtected = true;
                }

                if (currentDoc.ReadOnly)
                {
                    isPasswordProtected = true;
                }

                return isPasswordProtected;
            }
            catch (COMException ex)
            {
                return true;
            }
        }

        /// <summary>
        /// PowerPoint's ReadOnly is tri-state, and only msoTrue counts as protected. Any
        /// COMException while reading it also counts as protected.
        /// </summary>
        private bool IsPowerPointFilePasswordProtected()
        {
            bool isPasswordProtected = false;
            try
            {                
                if (_powerPointApp.ActivePresentation.ReadOnly == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    isPasswordProtected = true;
                }
                return isPasswordProtected;
            }
            catch (COMException ex)
            {
                return true;
            }
        }

        /// <summary>
        /// Probes a file by opening it in PowerPoint with ReadOnly, Untitled and WithWindow all
        /// msoFalse, then closing it straight away. Any COMException from the open counts as
        /// protected.
        /// </summary>
        private bool IsPptPasswordProtected(string filePath)
        {
            try
            {
                _powerPointApp.Presentations.Open(filePath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse).Close();
                return false;
            }
            catch (COMException ex)
            {                
                return true;
            }
        }

        /// <summary>
        /// Relies on the Office Open XML format: a plain .pptx is a ZIP package, while an encrypted
        /// one is stored in a different container that ZipFile cannot read, which raises
        /// InvalidDataException. Other errors, such as a missing file, are not caught here.
        /// </summary>
        public bool IsPptxPasswordProtected(string filePath)
        {
            try
            {
                using (ZipFile.OpenRead(filePath))
                {
                    return false;
                }
            }
            catch (InvalidDataException)
            {
                return true;
            }
        }

        /// <summary>
        /// XORs licBytes with key byte by byte, so the same call both encrypts and decrypts: 0x5A ^
        /// 0x0F = 0x55, and 0x55 ^ 0x0F = 0x5A. The key needs at least as many bytes as licBytes,
        /// or key[i] throws IndexOutOfRangeException. Extra key bytes are ignored.
        /// </summary>
        public static byte[] EncryptDecryptLicense(byte[] licBytes, byte[] key)
        {
            byte[] processedBytes = new byte[licBytes.Length];

            for (int i = 0; i < licBytes.Length; i++)
            {
                // XOR of two bytes gives an int from 0 to 255, so Convert.ToByte cannot overflow.
                processedBytes[i] = Convert.ToByte(licBytes[i] ^ key[i]);
            }

            return processedBytes;
        }

        /// <summary>
        /// Decodes the XOR key from GetDecryptKey's Base64 text, recovers the license bytes from
        /// the embedded resource and hands them to Aspose.Slides as a stream. Any error, such as
        /// invalid Base64 or a key shorter than the resource, is swallowed, and this call then sets
        /// no license.
        /// </summary>
        public static void SetLicenseAspose()
        {
            byte[] licBytes = null;
            byte[] keyBytes = null;
            try
            {
                licBytes = Properties.Resource.asplic;
                string keyStr = GetDecryptKey();
                keyBytes = Convert.FromBase64String(keyStr);

                if (licBytes != null)
                {
                    
                    MemoryStream ms = new MemoryStream(EncryptDecryptLicense(licBytes, keyBytes));
                    // Sets the position to 0 so SetLicense reads the stream from its first byte.
                    ms.Position = 0;

                    Aspose.Slides.License spLic = new Aspose.Slides.License();
                    spLic.SetLicense(ms);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Treats a presentation as encrypted whenever Aspose.Slides cannot open it. Every
        /// exception is caught, so missing, corrupt or unsupported files also return true and are
        /// reported as protected.
        /// </summary>
        private bool IsPptFileEncrypted(string filePath)
        {
            try
            {
                using (Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(filePath))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {                
                return true;
            }
        }

        /// <summary>
        /// Handler for the Create PDF ribbon button. After the license check it branches on the
        /// host. Excel, Word and PowerPoint reject protected or Protected View documents, offer to
        /// save unsaved changes, resolve never-saved documents through
        /// CheckBlankPagesOnApplication, record the host window and call CreatePDFFile. Outlook
        /// goes to CreatePDFFromOutlookMessage. Any exception shows the generic no-document
        /// message, which is how a host with nothing open gets reported.
        /// </summary>
        public void OnCreatePDFButtonClick(Microsoft.Office.Core.IRibbonControl control)
        {
            try
            {
                // When the flag file says the license has expired, the export stops here before
                // any host object is touched.
                if (IsAppExpired())
                {
                    System.Windows.Forms.MessageBox.Show("You don't have a valid license key. Please purchase to continue enjoying this feature.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (_excelApp != null)
                {
                    if (IsExcelFilePasswordProtected())
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // Blocks the command while a Protected View window is the active one.
                    if (_excelApp.ProtectedViewWindows.Count > 0 && _excelApp.ActiveProtectedViewWindow != null)
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The export works from the file on disk, so unsaved edits have to be saved
                    // first. Otherwise the export is abandoned.
                    if (!_excelApp.ActiveWorkbook.Saved)
                    {
                        DialogResult result = System.Windows.Forms.MessageBox.Show("Drarotec PDF Editor needs to save this document before continuing. Do you want to save this document and continue?", "Drarotec PDF Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                        {
                            _excelApp.ActiveWorkbook.Save();
                        }
                        else
                        {
                            return;
                        }
                    }
                    string note = this._excelApp.ActiveWorkbook.FullName;

                    // 2 is the Excel code for CheckBlankPagesOnApplication (1 is Word, 3 is
                    // PowerPoint). An empty result means the user declined to save a workbook that
                    // was never saved.
                    note = this.CheckBlankPagesOnApplication(note, 2);

                    if (!string.IsNullOrEmpty(note))
                    {
                        // ExcelRangeForm gets the Excel application reference, and only its OK
                        // result continues to the export.
                        ExcelRangeForm excelRangeForm = new ExcelRangeForm();
                        excelRangeForm._excelApp = _excelApp;
                        excelRangeForm.ShowDialog();

                        if (excelRangeForm._dialogResult == DialogResult.OK)
                        {
                            if (_excelApp.ActiveWindow != null)
                            {
                                // Window.Hwnd is an int; it is wrapped in an IntPtr to become the
                                // owner handle that CheckPathExist passes on.
                                hwndParent = new IntPtr(_excelApp.ActiveWindow.Hwnd);
                            }
                            else
                            {
                                hwndParent = IntPtr.Zero;
                            }
                            CreatePDFFile(note);
                        }
                    }
                }
                else if (_wordApp != null)
                {
                    // Word uses its own rules, under which document protection and read-only state
                    // also block the command.
                    if (IsWordFilePasswordProtected())
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (_wordApp.ProtectedViewWindows.Count > 0 && _wordApp.ActiveProtectedViewWindow != null)
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (!_wordApp.ActiveDocument.Saved)
                    {
                        DialogResult result = System.Windows.Forms.MessageBox.Show("Drarotec PDF Editor needs to save this document before continuing. Do you want to save this document and continue?", "Drarotec PDF Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                        {
                            _wordApp.ActiveDocument.Save();
                        }
                        else
                        {
                            return;
                        }
                    }
                    // FullName is the full path of a saved document, but only a bare name such as
                    // 'Document1' for one never saved. CheckBlankPagesOnApplication tells the two
                    // apart by the missing extension.
                    string note = _wordApp.ActiveDocument.FullName;

                    note = CheckBlankPagesOnApplication(note, 1);

                    if (!string.IsNullOrEmpty(note))
                    {
                        if (_wordApp.ActiveWindow != null)
                        {
                            hwndParent = new IntPtr(_wordApp.ActiveWindow.Hwnd);
                        }
                        else
                        {
                            hwndParent = IntPtr.Zero;
                        }
                        CreatePDFFile(note);
                    }
                }
                else if (_powerPointApp != null)
                {
                    // The encryption probe runs only when FullName names an existing file, so a
                    // never-saved presentation skips it.
                    string filePath = _powerPointApp.ActivePresentation.FullName;

                    if (File.Exists(filePath) && IsPptFileEncrypted(filePath))
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    var PPtApp = _powerPointApp.Presentations;
                    if (PPtApp.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because no document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (_powerPointApp.ProtectedViewWindows.Count > 0 && _powerPointApp.ActiveProtectedViewWindow != null)
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because no document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // ReadOnly is an MsoTriState. Convert.ToBoolean maps msoTrue (-1) to true and
                    // msoFalse (0) to false.
                    if (Convert.ToBoolean(_powerPointApp.ActivePresentation.ReadOnly))
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because no document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (_powerPointApp.ActivePresentation.Saved == Microsoft.Office.Core.MsoTriState.msoFalse)
                    {
                        DialogResult result = System.Windows.Forms.MessageBox.Show("Drarotec PDF Editor needs to save this document before continuing. Do you want to save this document and continue?", "Drarotec PDF Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                        {
                            _powerPointApp.ActivePresentation.Save();
                        }
                        else
                        {
                            return;
                        }
                    }

                    string note = _powerPointApp.ActivePresentation.FullName;
                    note = CheckBlankPagesOnApplication(note, 3);
                    if (!string.IsNullOrEmpty(note))
                    {

                        if (_powerPointApp.ActiveWindow != null)
                        {
                            // PowerPoint exposes the window handle as HWND rather than Hwnd.
                            hwndParent = new IntPtr(_powerPointApp.ActiveWindow.HWND);
                        }
                        else
                        {
                            hwndParent = IntPtr.Zero;
                        }
                        CreatePDFFile(note);
                    }
                }
                else if (_outlookApp != null)
                {
                    // In Outlook the selected mail, not a file on disk, is the source.
                    CreatePDFFromOutlookMessage();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("This command is not available because no document is open.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("This command is not available because no document is open.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Reports a Word document as read-only when the application has any Protected View window,
        /// when the document is ReadOnly, or when ReadOnlyRecommended is set. An error is shown in
        /// a message box and the result falls back to false.
        /// </summary>
        public static bool GetReadOnlyStatus(Microsoft.Office.Interop.Word.Document doc)
        {
            // If the document is in Protected view, it is ReadOnly.
            try
            {
                // If the Application has any protected view windows,
                // the document is in one because a document can only be
                // in one protected view window.
                if (doc.Application.ProtectedViewWindows.Count > 0)
                    return true;

                // Return the document's ReadOnly property.
                if (doc.ReadOnly)
                    return true;

                // Return the document's ReadOnlyRecommended property.
                if (doc.ReadOnlyRecommended)
                    return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("GetReadOnlyStatus: Error:-" + ex.Message.ToString());
            }
            return false;
        }

        /// <summary>
        /// Reports whether an Outlook profile exists by counting the subkeys of the Outlook
        /// Profiles key. The HKCU block returns from inside its using whether or not the key was
        /// found. The HKLM block therefore runs only when opening the HKCU key throws.
        /// </summary>
        public static bool OutlookProfileExists()
        {
            bool outlookExists = false;
            try
            {
                try
                {
                    using (RegistryKey outlookProfilePathKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\16.0\Outlook\Profiles"))
                    {
                        outlookExists = (outlookProfilePathKey != null && outlookProfilePathKey.SubKeyCount > 0);
                        return outlookExists;
                    }
                }
                catch (Exception)
                {
                    outlookExists = false;
                }

                try
                {
                    using (RegistryKey outlookProfilePathKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\16.0\Outlook\Profiles"))
                    {
                        outlookExists = (outlookProfilePathKey != null && outlookProfilePathKey.SubKeyCount > 0);
                        return outlookExists;
                    }
                }
                catch (Exception)
                {
                    outlookExists = false;
                }


            }
            catch (Exception e)
            {
            }
            return outlookExists;
        }

        /// <summary>
        /// Adds a live check to OutlookProfileExists. It gets an Outlook Application object through
        /// COM and reads the default store of the MAPI namespace. Any exception there, or no
        /// profile key at all, gives false, and the email handler then refuses to run.
        /// </summary>
        private bool IsOutlookProfileAvailable()
        {
            bool isAvailableProfile = false;
            try
            {
                bool isProfileAvailable = OutlookProfileExists();

                if (isProfileAvailable)
                {
                    var application = new Microsoft.Office.Interop.Outlook.Application();
                    Microsoft.Office.Interop.Outlook.Store defaultStore = application.GetNamespace("MAPI").DefaultStore;

                    isAvailableProfile = true;
                }
                else
                {
                    isAvailableProfile = false;
                }

            }
            catch
            {
                isAvailableProfile = false;
            }

            return isAvailableProfile;
        }

        #region License Expiry

        private const string SubKeyPath = @"SOFTWARE\\Drarotec\\Drarotec PDF Editor";
        private const string ValueName = "Expired";

        /// <summary>
        /// Returns '1' when the per-user expiry value is exactly '1'. Otherwise it returns whatever
        /// the machine-wide value holds, which is null when that key or value is missing. A
        /// per-user '0' therefore does not hide a machine-wide '1'.
        /// </summary>
        public static string GetExpiredValue()
        {
            string expired = ReadValue(Registry.CurrentUser);
            if (!string.IsNullOrEmpty(expired) && expired == "1")
            {
                return expired;
            }
            return ReadValue(Registry.LocalMachine);
        }

        /// <summary>
        /// Returns null when the key or the value is missing, and otherwise the value as text, so a
        /// DWORD 1 reads as '1'.
        /// </summary>
        private static string ReadValue(RegistryKey root)
        {
            RegistryKey key = root.OpenSubKey(SubKeyPath, false);
            if (key == null)
            {
                return null;
            }
            var obj = key.GetValue(ValueName);
            return obj == null ? null : obj.ToString();
        }

        #endregion

        /// <summary>
        /// Expiry comes from an INI file: key IsExpired in the [app] section. CommonDocuments is
        /// usually 'C:\Users\Public\Documents', so its parent is 'C:\Users\Public', and the vendor
        /// subfolder under it holds the file. Only a value that parses as the integer 1 means
        /// expired: '1', '01' and ' 1' count, while 'true', '2', an empty value or a missing file
        /// do not. Any exception also counts as not expired.
        /// </summary>
        public bool IsAppExpired()
        {
            bool isExpired = false;

            try
            {
                try
                {
                    string commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                    commonApplicationData = Path.Combine(Directory.GetParent(commonApplicationData).FullName, @"Drarotec\TelveVio\sperb.ini");

                    if (File.Exists(commonApplicationData))
                    {
                        //[app]
                        //IsExpired = 1
                        string value = IniReader.ReadValue("app", "IsExpired", commonApplicationData, "");
                        // TryParse leaves 0 when parsing fails, so text that is not a number reads
                        // as not expired.
                        int intValue = 0;
                        int.TryParse(value, out intValue);
                        isExpired = intValue == 1;
                    }
                }
                catch (Exception)
                {
                    isExpired = false;
                }
                return isExpired;
            }
            catch (Exception ex)
            {
                isExpired = false;
            }
            return isExpired;
        }


        /// <summary>
        /// Handler for the Create PDF and Email ribbon button. It runs the same host checks as
        /// OnCreatePDFButtonClick, with an Outlook profile check added up front. Each export is
        /// called with bSendEmail true, so the finished PDF is attached to a new mail.
        /// </summary>
        public void OnSendPDFEmailButtonClick(Microsoft.Office.Core.IRibbonControl control)
        {
            try
            {       
                if (IsAppExpired())
                {
                    System.Windows.Forms.MessageBox.Show("You don't have a valid license key. Please purchase to continue enjoying this feature.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Checked before any host work, so a user without a mail profile is not first
                // asked to save the document.
                if (!IsOutlookProfileAvailable())
                {
                    System.Windows.Forms.MessageBox.Show("An Outlook profile is not configured on your PC. Please set up an Outlook profile and try again.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (_excelApp != null)
                {
                    if (IsExcelFilePasswordProtected())
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (_excelApp.ProtectedViewWindows.Count > 0 && _excelApp.ActiveProtectedViewWindow != null)
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (!_excelApp.ActiveWorkbook.Saved)
                    {
                        DialogResult result = System.Windows.Forms.MessageBox.Show("Drarotec PDF Editor needs to save this document before continuing. Do you want to save this document and continue?", "Drarotec PDF Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                        {
                            _excelApp.ActiveWorkbook.Save();
                        }
                        else
                        {
                            return;
                        }
                    }
                    string note = this._excelApp.ActiveWorkbook.FullName;

                    note = this.CheckBlankPagesOnApplication(note, 2);

                    if (!string.IsNullOrEmpty(note))
                    {
                        // Show the form to view elements and make selections
                        ExcelRangeForm excelRangeForm = new ExcelRangeForm();
                        excelRangeForm._excelApp = _excelApp;
                        excelRangeForm.ShowDialog();
                        if (excelRangeForm._dialogResult == DialogResult.OK)
                        {
                            CreatePDFFile(note, true);
                        }
                    }
                }
                else if (_wordApp != null)
                {

                    if (IsWordFilePasswordProtected())
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (_wordApp.ProtectedViewWindows.Count > 0 && _wordApp.ActiveProtectedViewWindow != null)
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (!_wordApp.ActiveDocument.Saved)
                    {
                        DialogResult result = System.Windows.Forms.MessageBox.Show("Drarotec PDF Editor needs to save this document before continuing. Do you want to save this document and continue?", "Drarotec PDF Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                        {
                            _wordApp.ActiveDocument.Save();
                        }
                        else
                        {
                            return;
                        }
                    }
                    string note = _wordApp.ActiveDocument.FullName;

                    note = CheckBlankPagesOnApplication(note, 1);

                    if (!string.IsNullOrEmpty(note))
                    {
                        CreatePDFFile(note, true);
                    }
                }
                else if (_powerPointApp != null)
                {
                    string filePath = _powerPointApp.ActivePresentation.FullName;

                    if (IsPptFileEncrypted(filePath))
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    var PPtApp = _powerPointApp.Presentations;

                    if (PPtApp.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (_powerPointApp.ProtectedViewWindows.Count > 0 && _powerPointApp.ActiveProtectedViewWindow != null)
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (Convert.ToBoolean(_powerPointApp.ActivePresentation.ReadOnly))
                    {
                        System.Windows.Forms.MessageBox.Show("This command is not available because document is protected.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (_powerPointApp.ActivePresentation.Saved == Microsoft.Office.Core.MsoTriState.msoFalse)
                    {
                        DialogResult result = System.Windows.Forms.MessageBox.Show("Drarotec PDF Editor needs to save this document before continuing. Do you want to save this document and continue?", "Drarotec PDF Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == DialogResult.Yes)
                        {
                            _powerPointApp.ActivePresentation.Save();
                        }
                        else
                        {
                            return;
                        }
                    }

                    string note = _powerPointApp.ActivePresentation.FullName;
                    note = CheckBlankPagesOnApplication(note, 3);
                    if (!string.IsNullOrEmpty(note))
                    {
                        CreatePDFFile(note, true);
                    }
                }
                else if (_outlookApp != null)
                {
                    CreatePDFFromOutlookMessage(true);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("This command is not available because no document is open.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("This command is not available because no document is open.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Handles documents that were never saved, recognised by a FullName with no extension. The
        /// user is asked to save, and appType picks the SaveFileDialog filter: 1 Word, 2 Excel, 3
        /// PowerPoint, anything else PDF. The host then saves under the chosen name, which is
        /// returned. Declining either prompt returns an empty string. A name that already has an
        /// extension, or an empty name, is returned unchanged.
        /// </summary>
        public string CheckBlankPagesOnApplication(string fileName, int appType)
        {
            String returnPath = string.Empty;

            try
            {
                // Path.HasExtension is false for names such as 'Document1' or 'Book1'. A saved
                // 'C:\Docs\Report.docx' goes straight to the else branch and is returned as it is.
                if (!String.IsNullOrEmpty(fileName) && Path.HasExtension(fileName) == false)
                {
                    DialogResult blanckDialogResult = System.Windows.Forms.MessageBox.Show("Drarotec PDF Editor needs to save this document before continuing.\nDo you want to save this document and continue?",
                    "Drarotec PDF Editor", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);


                    if (blanckDialogResult == DialogResult.OK)
                    {
                        //User Clicked ok
                        //Save Dialog
                        SaveFileDialog oSaveFileDialog = new SaveFileDialog();
                        if (appType == 1)
                        {
                            oSaveFileDialog.Filter = "Word file (*.doc;*.docx)|*.doc;*.docx";
                        }
                        else if (appType == 2)
                        {
                            oSaveFileDialog.Filter = "Excel file (*.xls;*.xlsx)|*.xls;*.xlsx";
                        }
                        else if (appType == 3)
                        {
                            oSaveFileDialog.Filter = "Powerpoint file (*.ppt;*.pptx)|*.ppt;*.pptx";
                        }
                        else
                        {
                            oSaveFileDialog.Filter = "PDF Files (*.pdf)|*.pdf";
                        }

                        oSaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        oSaveFileDialog.OverwritePrompt = true;
                        oSaveFileDialog.Title = "Save Document as";
                        // The bare document name, such as 'Book1', is the suggested file name, and
                        // the dialog adds the extension of the selected filter.
                        oSaveFileDialog.FileName = fileName;
                        DialogResult fileDialogResult = oSaveFileDialog.ShowDialog();

                        if (fileDialogResult == DialogResult.OK)
                        {
                            returnPath = oSaveFileDialog.FileName;

                            if (appType == 1) // Word 
                            {
                                ((Microsoft.Office.Interop.Word.Document)this._wordApp.ActiveDocument).SaveAs2(oSaveFileDialog.FileName);
                            }
                            else if (appType == 2) //Excel
                            {
                                ((Microsoft.Office.Interop.Excel.Workbook)this._excelApp.ActiveWorkbook).SaveAs(oSaveFileDialog.FileName);
                            }
                            else if (appType == 3) // Powerpoint
                            {
                                ((Microsoft.Office.Interop.PowerPoint.Presentation)this._powerPointApp.ActiveWindow.Presentation).SaveAs(oSaveFileDialog.FileName);
                            }
                        }
                        else
                        {
                            returnPath = string.Empty;
                        }
                    }
                    else
                    {
                        returnPath = string.Empty;
                    }
                }
                else
                {
                    returnPath = fileName;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
            return returnPath;
        }




        /// <summary>
        /// Receives the ribbon object when the ribbon loads and keeps it for later refreshes.
        /// </summary>
        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            System.Windows.Forms.MessageBox.Show("Load Ribbon Items");
            this.ribbon = ribbonUI;
        }

        #endregion

        #endregion

        /// <summary>
        /// Opens the pricing page through FireUrlInBrowser, which appends the host tracking
        /// parameter.
        /// </summary>
        public void OnBuyNowButtonClick(Microsoft.Office.Core.IRibbonControl control)
        {
            FireUrlInBrowser(@"https://www.telvevio.example/price/");
        }

        /// <summary>
        /// Opens the product home page the same way.
        /// </summary>
        public void OnAboutButtonClick(Microsoft.Office.Core.IRibbonControl control)
        {
            FireUrlInBrowser(@"https://www.telvevio.example/");

        }

        /// <summary>
        /// Outlook handler that scans every item in the current folder, not only the selected ones,
        /// and opens each PDF attachment in the external editor. Each attachment is saved into the
        /// shared helper folder under its own file name, replacing an older file of that name.
        /// RunSPEApplication runs once per attachment, so a folder holding five PDFs launches the
        /// editor five times.
        /// </summary>
        public void OnOpenPDFFromFolderButtonClick(Microsoft.Office.Core.IRibbonControl control)
        {
            try
            {
                var application = new Microsoft.Office.Interop.Outlook.Application();
                var _explorers = application.ActiveExplorer();

                //Check if any email is present in selections
                if (_explorers == null || _explorers.CurrentFolder == null)
                {
                    System.Windows.Forms.MessageBox.Show("Please select one or more emails with PDF attachments.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Get Selected items and iterate them to find out recieved date
                Microsoft.Office.Interop.Outlook.Items selectedItems = _explorers.CurrentFolder.Items;
                bool foundPDF = false;

                foreach (object item in selectedItems)
                {
                    // Only MailItem entries are searched; other item types in the folder are
                    // skipped by the type test.
                    if (item is Microsoft.Office.Interop.Outlook.MailItem mailItem)
                    {
                        // Iterate through attachments
                        foreach (Microsoft.Office.Interop.Outlook.Attachment attachment in mailItem.Attachments)
                        {
                            // Check if the attachment is a PDF (you might want to refine this check)
                            if (attachment.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                            {
                                foundPDF = true;

                                //Create short file name                                
                                string tempDirectory = CreateTempFolder("SPE_AddInHelper");

                                // Specify the file path where you want to save the attachment
                                string savePath = Path.Combine(tempDirectory, Path.GetFileName(attachment.FileName));

                                try
                                {
                                    if (File.Exists(savePath))
                                    {
                                        // Cleanup old files from the Temp folder
                                        File.Delete(savePath);
                                    }
                                }
                                catch (Exception exe)
                                {
                                    Console.WriteLine(exe.ToString());
                                }

                                // Save the attachment to the specified path
                                attachment.SaveAsFile(savePath);
                                RunSPEApplication(savePath);
                            }
                        }
                    }
                }

                // This message appears only when no attachment had a .pdf extension in any item.
                if (!foundPDF)
                {
                    MessageBox.Show("No documents were detected that could be opened or created to PDF within the selected messages and folders.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("Error-" + e.ToString());
            }
        }

        /// <summary>
        /// Same as OnOpenPDFFromFolderButtonClick, but limited to the mails selected in the active
        /// explorer window.
        /// </summary>
        public void OnOpenPDFFromMessageButtonClick(Microsoft.Office.Core.IRibbonControl control)
        {
            try
            {
                var application = new Microsoft.Office.Interop.Outlook.Application();
                // ActiveExplorer returns null when Outlook has no explorer window. The
                // null-conditional test below then shows a message instead of throwing.
                var _explorers = application.ActiveExplorer();

                //Check if any email is present in selections
                if (_explorers?.Selection == null || _explorers.Selection.Count == 0)
                {
                    MessageBox.Show("No folder selected. Please navigate to the folder in Outlook.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Get Selected messages and iterate them to find out received date
                Microsoft.Office.Interop.Outlook.Selection selectedItems = _explorers.Selection;
                bool foundPDF = false;
                foreach (object item in selectedItems)
                {
                    if (item is Microsoft.Office.Interop.Outlook.MailItem mailItem)
                    {   
                        // Iterate through attachments
                        foreach (Microsoft.Office.Interop.Outlook.Attachment attachment in mailItem.Attachments)
                        {
                            // Check if the attachment is a PDF (you might want to refine this check)
                            if (attachment.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                            {
                                foundPDF = true;

                                //Create short file name                                
                                string tempDirectory = CreateTempFolder("SPE_AddInHelper");

                                // Specify the file path where you want to save the attachment
                                string savePath = Path.Combine(tempDirectory, Path.GetFileName(attachment.FileName));

                                try
                                {
                                    if (File.Exists(savePath))
                                    {
                                        // Cleanup old files from the Temp folder
                                        File.Delete(savePath);
                                    }
                                }
                                catch (Exception exe)
                                {
                                    Console.WriteLine(exe.ToString());
                                }

                                // Save the attachment to the specified path
                                attachment.SaveAsFile(savePath);
                                RunSPEApplication(savePath);
                            }
                        }
                    }
                }

                if (!foundPDF)
                {
                    System.Windows.Forms.MessageBox.Show("No documents were detected that could be opened or created to PDF within the selected messages and folders.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
            catch (System.Exception e)
            {
                Console.WriteLine("Error-" + e.ToString());
            }
        }

        /// <summary>
        /// Turns the selected Outlook mail into a PDF through frmProgressBar. The file name comes
        /// from the subject of the last MailItem in the selection, or from a new GUID when that
        /// subject is empty. With prompting on, a save dialog gives the path; otherwise the path is
        /// '&lt;TempFolderPath&gt;\&lt;subject&gt;.pdf', after any older file is cleared. A
        /// resulting PDF is attached to a new mail when bSendEmail is set, or else opened in the
        /// editor on this thread when openPdfAfterCreation is set.
        /// </summary>
        public void CreatePDFFromOutlookMessage(bool bSendEmail = false)
        {
            try
            {
                var application = new Microsoft.Office.Interop.Outlook.Application();
                var _explorers = application.ActiveExplorer();

                // Check if any message is present in selections
                if (_explorers?.Selection == null || _explorers.Selection.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("No documents were detected that could be opened or created to PDF within the selected messages and folders.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Get Selected messages and iterate them to find out recieved date
                Microsoft.Office.Interop.Outlook.Selection selectedItems = _explorers.Selection;
                string s_Subject = string.Empty;

                // Each MailItem overwrites s_Subject, so with several mails selected the last one
                // names the PDF. With no MailItem selected the subject stays empty.
                foreach (object item in selectedItems)
                {
                    if (item is Microsoft.Office.Interop.Outlook.MailItem mailItem)
                    {
                        s_Subject = mailItem.Subject;
                    }
                }

                // Create unique temp path for PDF
                string sCleanSubjectName = SanitizeFileName(s_Subject);
                // Example: the subject 'Q3: Plan/Review' becomes 'Q3_ Plan_Review.pdf'. An empty
                // result gets a '<guid>.pdf' name, so the path never ends in a bare '.pdf'.
                if (string.IsNullOrEmpty(sCleanSubjectName))
                {
                    sCleanSubjectName = System.Guid.NewGuid().ToString();
                }

                // This default path is kept only when no prompt is shown.
                string outFileName = Path.Combine(TempFolderPath, $"{sCleanSubjectName}.pdf");

                if (openPdfPromptFile)
                {
                    //getting dynamic directory from the user
                    string fileName = string.Format("{0}.pdf", sCleanSubjectName);
                    if (SavePdfFileDialog(fileName, out outFileName) == DialogResult.OK)
                    {
                        frmProgressBar newfrm = new frmProgressBar();
                        newfrm.printFileName = Path.GetFileName(outFileName);
                        newfrm.outPdfFilePath = outFileName;
                        newfrm._outlookApp = _outlookApp;
                        // Here openedFilePath is only a file name built from the subject, not the
                        // path of an existing document as in CreatePDFFile.
                        newfrm.openedFilePath = string.Format("{0}.pdf", sCleanSubjectName);
                        newfrm.ShowDialog();
                    }
                }
                else
                {
                    //getting auto directory from the app
                    try
                    {
                        // The automatic path deletes an old PDF itself and falls back to
                        // CheckPathExist only when that delete throws.
                        if (File.Exists(outFileName))
                        {
                            // Cleanup old files from the Temp folder
                            File.Delete(outFileName);
                        }
                    }
                    catch (Exception exe)
                    {
                        Console.WriteLine(exe.ToString());
                        if (CheckPathExist(ref outFileName) != DialogResult.Yes)
                            return;
                    }

                    frmProgressBar newfrm = new frmProgressBar();
                    newfrm.printFileName = Path.GetFileName(outFileName);
                    newfrm.outPdfFilePath = outFileName;
                    newfrm._outlookApp = _outlookApp;
                    newfrm.openedFilePath = string.Format("{0}.pdf", sCleanSubjectName);
                    newfrm.ShowDialog();
                }

                if (File.Exists(outFileName))
                {
                    if (bSendEmail)
                    {
                        // The mail is created through the Application object made above, not
                        // through the host field.
                        Microsoft.Office.Interop.Outlook._MailItem oMailItem = (Microsoft.Office.Interop.Outlook._MailItem)application.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                        oMailItem.Subject = "Generated PDF from Drarotec PDF Editor Add-in";
                        oMailItem.Body = "Shared using Drarotec PDF Editor";

                        // attachment 1
                        oMailItem.Attachments.Add(outFileName, Type.Missing, Type.Missing, Type.Missing);
                        oMailItem.Display(true);
                    }
                    else if (openPdfAfterCreation)
                    {
                        RunSPEApplication(outFileName);
                    }
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("Error-" + e.ToString());
            }
        }

        /// <summary>
        /// Replaces each character that is invalid in Windows file names with '_', then cuts the
        /// result to at most 50 characters; a 60-character subject keeps its first 50. The input
        /// must not be null, because Replace is called on it.
        /// </summary>
        private static string SanitizeFileName(string input)
        {
            // 1. Replace invalid filename characters
            char[] invalidChars = Path.GetInvalidFileNameChars();
            foreach (char c in invalidChars)
            {
                input = input.Replace(c, '_');
            }

            // 2. Limit length (optional, based on your needs)
            if (input.Length > 50)
            {
                input = input.Substring(0, 50);
            }

            return input;
        }

        /// <summary>
        /// Saves each selected mail as an HTML file with a GUID name in the helper folder and hands
        /// the whole list to frmProgressBar, which writes to one output path chosen in a save
        /// dialog. If a file exists there afterwards, it is opened in the external editor. The
        /// no-documents message appears only when the selection held no MailItem; cancelling the
        /// save dialog ends quietly.
        /// </summary>
        public void OnCreatePDFFromMessageButtonClick(Microsoft.Office.Core.IRibbonControl control)
        {
            try
            {
                var application = new Microsoft.Office.Interop.Outlook.Application();
                var _explorers = application.ActiveExplorer();

                //Check if any email is present in selections
                if (_explorers?.Selection == null || _explorers.Selection.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please select one or more emails with PDF attachments.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Get Selected items and iterate them to find out recieved date
                Microsoft.Office.Interop.Outlook.Selection selectedItems = _explorers.Selection;
                bool hasMail = false;

                // Paths are added in selection order, and that list is what frmProgressBar
                // receives.
                List<string> lstSavedPaths = new List<string>();

                foreach (object item in selectedItems)
                {
                    if (item is Microsoft.Office.Interop.Outlook.MailItem mailItem)
                    {
                        // The GUID name keeps files from different mails apart even when their
                        // subjects match. The HTML files stay in the helper folder until
                        // CleanOldTempFiles removes them, once older than a day, on a later
                        // connection.
                        string tempSavedFilePath = Path.Combine(CreateTempFolder("SPE_AddInHelper"), $"{System.Guid.NewGuid().ToString()}.html");
                        // Save the email as an HTML file
                        mailItem.SaveAs(tempSavedFilePath, Microsoft.Office.Interop.Outlook.OlSaveAsType.olHTML);

                        lstSavedPaths.Add(tempSavedFilePath);
                    }
                }

                if (lstSavedPaths.Count > 0)
                {
                    hasMail = true;
                    // Open File dialog to save PDF file
                    string outputFileName = string.Empty;
                    // An empty suggested name leaves the dialog's file name box blank.
                    DialogResult fileDialogResult = SavePdfFileDialog("", out outputFileName);
                    if (fileDialogResult == DialogResult.OK && !string.IsNullOrEmpty(outputFileName))
                    {
                        frmProgressBar newfrm = new frmProgressBar();
                        newfrm.printFileName = Path.GetFileName(outputFileName);
                        newfrm.outPdfFilePath = outputFileName;
                        newfrm._outlookApp = _outlookApp;
                        newfrm.lstSavedPaths = lstSavedPaths;
                        newfrm.ShowDialog();

                        if (File.Exists(outputFileName))
                        {
                            //Open pdf file if user wants
                            RunSPEApplication(outputFileName);
                        }
                    }
                }

                if (!hasMail)
                {
                    System.Windows.Forms.MessageBox.Show("No documents were detected that could be opened or created to PDF within the selected messages and folders.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("Error-" + e.ToString());
            }
        }

        /// <summary>
        /// Folder version of OnCreatePDFFromMessageButtonClick: every MailItem in the current
        /// Outlook folder is saved as HTML and passed to frmProgressBar as one list. An empty
        /// folder returns without a message. A folder that holds only non-mail items shows the
        /// no-documents message.
        /// </summary>
        public void OnCreatePDFFromFolderButtonClick(Microsoft.Office.Core.IRibbonControl control)
        {
            try
            {
                var application = new Microsoft.Office.Interop.Outlook.Application();
                //The active current window
                Microsoft.Office.Interop.Outlook.Explorer explorers = application.ActiveExplorer();
                // The 'as' cast gives null when there is no explorer or when the current folder is
                // not a Folder, and both cases get the select-a-folder message.
                Microsoft.Office.Interop.Outlook.Folder folder = (explorers?.CurrentFolder) as Microsoft.Office.Interop.Outlook.Folder;

                //Current folder walkthrough
                if (folder == null)
                {
                    System.Windows.Forms.MessageBox.Show("Please select an Outlook folder.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                Microsoft.Office.Interop.Outlook.Items items = folder.Items;
                if (items.Count == 0)
                {
                    return;
                }

                // Iterate the folder items
                bool hasMail = false;
                List<string> lstSavedPaths = new List<string>();

                foreach (object item in items)
                {
                    if (item is Microsoft.Office.Interop.Outlook.MailItem mailItem)
                    {
                        // Get the message body
                        string body = mailItem.HTMLBody ?? mailItem.Body;

                        string tempSavedFilePath = Path.Combine(CreateTempFolder("SPE_AddInHelper"), $"{System.Guid.NewGuid().ToString()}.html");
                        mailItem.SaveAs(tempSavedFilePath, Microsoft.Office.Interop.Outlook.OlSaveAsType.olHTML);

                        lstSavedPaths.Add(tempSavedFilePath);
                    }
                }

                if (lstSavedPaths.Count > 0)
                {
                    hasMail = true;

                    // Open File dialog to save PDF file
                    string outputFileName = string.Empty;
                    DialogResult fileDialogResult = SavePdfFileDialog("", out outputFileName);
                    if (fileDialogResult == DialogResult.OK && !string.IsNullOrEmpty(outputFileName))
                    {
                        frmProgressBar newfrm = new frmProgressBar();
                        newfrm.printFileName = Path.GetFileName(outputFileName);
                        newfrm.outPdfFilePath = outputFileName;
                        newfrm._outlookApp = _outlookApp;
                        newfrm.lstSavedPaths = lstSavedPaths;
                        newfrm.ShowDialog();

                        if (File.Exists(outputFileName))
                        {
                            //Open pdf file if user wants
                            RunSPEApplication(outputFileName);
                        }
                    }
                }

                if (!hasMail)
                {
                    System.Windows.Forms.MessageBox.Show("No documents were detected that could be opened or created to PDF within the selected messages and folders.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Ribbon image callbacks load PNG files embedded in the assembly. A manifest name is the
        /// default namespace, folder and file joined by dots. If a resource is moved or renamed,
        /// GetManifestResourceStream returns null and the Bitmap constructor throws.
        /// </summary>
        public Bitmap GetOpenPDFImageFromMessage(Microsoft.Office.Core.IRibbonControl control)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SPEOffice_Addin.Resources.messages.png"));
        }

        public Bitmap GetOpenPDFImageFromFolder(Microsoft.Office.Core.IRibbonControl control)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SPEOffice_Addin.Resources.folder_selected.png"));
        }

        public Bitmap GetCreatePDFImages(Microsoft.Office.Core.IRibbonControl control)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SPEOffice_Addin.Resources.create_pdf_1.png"));
        }

        public Bitmap GetOpenPDFImage(Microsoft.Office.Core.IRibbonControl control)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SPEOffice_Addin.Resources.open_pdf.png"));
        }

        /// <summary>
        /// Image for the Buy Now button, named by getImage in GetCustomUI.
        /// </summary>
        public Bitmap GetBuyNowPDFImage(Microsoft.Office.Core.IRibbonControl control)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SPEOffice_Addin.Resources.buy_now.png"));
        }

        /// <summary>
        /// Image for the About button, named by getImage in GetCustomUI.
        /// </summary>
        public Bitmap GetAboutPDFImage(Microsoft.Office.Core.IRibbonControl control)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SPEOffice_Addin.Resources.spe_16x16.png"));
        }

        /// <summary>
        /// Image for the Create PDF button, named by getImage in GetCustomUI.
        /// </summary>
        public Bitmap GetCreatePDFImage(Microsoft.Office.Core.IRibbonControl control)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SPEOffice_Addin.Resources.create_pdf.png"));
        }

        /// <summary>
        /// Image for the Create PDF and Email button, named by getImage in GetCustomUI.
        /// </summary>
        public Bitmap SendEmailPDFImage(Microsoft.Office.Core.IRibbonControl control)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SPEOffice_Addin.Resources.create_pdf_email.png"));
        }

        #region Common methods
        /// <summary>
        /// Returns the shared helper folder and creates it when missing. The path is
        /// 'SPE_AddInHelper' in the parent of the public Documents folder, usually
        /// 'C:\Users\Public\SPE_AddInHelper', whatever folderName is passed. All temporary copies,
        /// attachments, HTML files and default PDFs written in this class go to this one folder.
        /// </summary>
        public static string CreateTempFolder(string folderName = "SPE_AddInHelper")
        {
            // GetFullPath resolves the '..', turning '...\Public\Documents\..' into '...\Public'.
            string tempPath = Path.Combine(Path.GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "..")), "SPE_AddInHelper");
            //Use short Temp path to bypass long temp file name issues while creating PDF from office

            if (!Directory.Exists(tempPath))
            {
                //Create local directory to open pdf in add-in.
                Directory.CreateDirectory(tempPath);
            }

            return tempPath;
        }

        /// <summary>
        /// Deletes the files directly in folderPath whose creation time is older than now minus
        /// days; subfolders are not visited. A file that cannot be deleted, such as one still open,
        /// is skipped. With days set to 1, a file created 25 hours ago is deleted and one created
        /// 23 hours ago is kept. A missing folder is a no-op.
        /// </summary>
        public static void CleanOldTempFiles(string folderPath, int days = 1)
        {
            if (!Directory.Exists(folderPath))
                return;

            DateTime now = DateTime.Now;

            foreach (var file in Directory.GetFiles(folderPath))
            {
                FileInfo fi = new FileInfo(file);
                if (fi.CreationTime < now.AddDays(-days))
                {
                    try
                    {
                        fi.Delete();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Shows a PDF save dialog with no owner window and returns its result. outFilePath
        /// receives the dialog's FileName whatever the result, so callers check for OK before they
        /// use it. If showing the dialog throws, the result is Cancel and the path stays empty.
        /// </summary>
        public static DialogResult SavePdfFileDialog(string sPdfFileName, out string outFilePath)
        {
            DialogResult oDialogResult = DialogResult.Cancel;
            outFilePath = string.Empty;
            try
            {
                // add temp file to small size path
                SaveFileDialog oSaveFileDialog = new SaveFileDialog();
                oSaveFileDialog.Filter = "PDF Files (*.pdf)|*.pdf";
                oSaveFileDialog.OverwritePrompt = true;
                oSaveFileDialog.Title = "Save Document as";
                oSaveFileDialog.FileName = sPdfFileName;

                oDialogResult = oSaveFileDialog.ShowDialog();
                outFilePath = oSaveFileDialog.FileName;
                return oDialogResult;
            }
            catch (Exception exe)
            {
            }

            return oDialogResult;
        }

        /// <summary>
        /// Opens a PDF in the separately installed editor, whose folder is read from the
        /// InstalledPath value under the current user's vendor key. When that value is missing or
        /// empty, the call does nothing. Example: InstalledPath 'C:\Apps\Editor' and the file 'C:\a
        /// b.pdf' start the editor executable in 'C:\Apps\Editor' with the quoted argument '"C:\a
        /// b.pdf"', and the quotes keep the space intact. Errors during launch are swallowed.
        /// </summary>
        public static void RunSPEApplication(String pdfFilePath)
        {
            try
            {
                
                string subKey = @"Software\Drarotec\Drarotec PDF Editor";
                string value = "InstalledPath";
                string urlParam = string.Empty;

                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(subKey))
                {
                    if (rk != null)
                    {
                        urlParam = Convert.ToString(rk.GetValue(value));
                    }
                }

                if(string.IsNullOrEmpty(urlParam))
                {
                    return;
                }

                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = Path.Combine(urlParam, "TelveVio.exe");
                    startInfo.CreateNoWindow = true;
                    // With UseShellExecute false, FileName has to be a real executable path, which
                    // Path.Combine provides. CreateNoWindow only affects console programs.
                    startInfo.UseShellExecute = false;
                    startInfo.Arguments = "\"" + pdfFilePath + "\"";
                    Process.Start(startInfo);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Supplies the Base64 text that SetLicenseAspose decodes into the XOR key for the embedded
        /// license resource.
        /// </summary>
        public static string GetDecryptKey()
        {
            return "LICENSE_KEY_PLACEHOLDER";
        }
        #endregion
    }
}
