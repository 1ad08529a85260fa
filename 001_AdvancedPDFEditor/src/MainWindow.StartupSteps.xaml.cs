/*
 * Copies bundled helper files and folders from the directory given by cGlobalSettings.smethod_74
 * into the one given by cGlobalSettings.smethod_52, and holds small parameterless startup actions.
 * Each copy step runs in its own try block. A failed step is logged through
 * cGlobalSettings.cLogger_0 and the next step still runs. The other methods each wrap one action:
 * launching the helper, showing the window, starting backgroundWorker_0, checking key status,
 * activating from a file, unregistering, registering a key, and refreshing the UI. Most of them
 * log exceptions instead of letting them escape. They share state through the static fields on App
 * and cGlobalSettings and through the oHeader and oHome controls.
 */
using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.Views;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Windows.Shell;
using System.ComponentModel;
using AdvancedPDFEditor.ViewModel;
using System.Web.Script.Serialization;
using ComPDFKit.PDFDocument;
using TelveVio;

namespace AdvancedPDFEditor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        #region Dependency Properties

        // using a dependency property as the backing store for SelectionType
        // this enables animation, styling, binding, etc
        static MainWindow()
        {
            // Registration sits in the static constructor, so it runs once per AppDomain before
            // any MainWindow exists; a newly created window reads -1 until the property is set.
            dependencyProperty_0 = DependencyProperty.Register("SelectionType", typeof(int), typeof(MainWindow),
                new PropertyMetadata(-1));
        }

        #endregion Dependency Properties

        /// <summary>
        /// Each item is copied only when its destination is absent, so an existing copy of a single
        /// file is never replaced. Steps run in a fixed order, and one failing step does not stop
        /// the later ones.
        /// </summary>
        public void SyncAdditionalFiles()
        {
            try
            {
                try
                {
                    string sourcePath = Path.Combine(cGlobalSettings.smethod_74(), "SetUserFTA.exe");
                    string destination = Path.Combine(cGlobalSettings.smethod_52(), "SetUserFTA.exe");
                    // File.Copy is called without overwrite, so this existence check is what stops
                    // an IOException. A missing source file still throws, and the catch below logs
                    // it.
                    if (!File.Exists(destination))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy FTA files from appexepath to appdata", false, true);
                        File.Copy(sourcePath, destination);
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy FTA files", ex, true);
                }
                try
                {
                    string icon = Path.Combine(cGlobalSettings.smethod_74(), "signature_file_icon.png");
                    string newIcon = Path.Combine(cGlobalSettings.smethod_52(), "signature_file_icon.png");
                    string defaultIcon = Path.Combine(cGlobalSettings.smethod_74(), "signature_icon_bg-2.png");
                    string bgIcon = Path.Combine(cGlobalSettings.smethod_52(), "signature_icon_bg-2.png");
                    // The two images are checked separately, so whichever one is missing is
                    // restored without touching the other.
                    if (!File.Exists(newIcon))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy dsc files from appexepath to appdata", false, true);
                        File.Copy(icon, newIcon);

                    }
                    if (!File.Exists(bgIcon))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy dsc files from appexepath to appdata", false, true);
                        File.Copy(defaultIcon, bgIcon);

                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy Dsc files", ex, true);
                }
                try
                {
                    string sourceIni = Path.Combine(cGlobalSettings.smethod_74(), "Update.ini");
                    string destinationIni = Path.Combine(cGlobalSettings.smethod_52(), "Update.ini");
                    if (!File.Exists(destinationIni))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy iNi_Update files from appexepath to appdata", false, true);
                        File.Copy(sourceIni, destinationIni);
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy update ini files", ex, true);
                }
                try
                {
                    string sourceIni = Path.Combine(cGlobalSettings.smethod_74(), "spehkey.ini");
                    string destinationIni = Path.Combine(cGlobalSettings.smethod_52(), "spehkey.ini");
                    if (!File.Exists(destinationIni))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy iNi_spehkey files from appexepath to appdata", false, true);
                        File.Copy(sourceIni, destinationIni);
                    }

                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy spehkey ini files", ex, true);
                }
                try
                {
                    string x64bitqpdfpath = string.Empty;
                    string sourceQpdfls = Path.Combine(cGlobalSettings.smethod_74(), "qpdf");
                    string destinationQpdf = Path.Combine(cGlobalSettings.smethod_52(), "qpdf");
                    // The architecture-specific exe is only the marker that decides whether to
                    // copy. For example, on 64-bit the check is <smethod_52>\qpdf\x64\qpdf.exe; if
                    // that file is missing, the whole source qpdf tree is copied, x86 and x64
                    // alike, and existing files there are overwritten.
                    if (!Utility.Is64BitOperatingSystem())
                    {
                        x64bitqpdfpath = "qpdf\\x86\\qpdf.exe";
                        cGlobalSettings.cLogger_0.method_17("32 bit OS", false);
                    }
                    else
                    {
                        x64bitqpdfpath = "qpdf\\x64\\qpdf.exe";
                        cGlobalSettings.cLogger_0.method_17("64 bit OS", false);
                    }
                    string destination = Path.Combine(cGlobalSettings.smethod_52(), x64bitqpdfpath);

                    if (!File.Exists(destination))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy qpdf from appexepath to appdata", false, true);
                        if (!Directory.Exists(destinationQpdf))
                            Directory.CreateDirectory(destinationQpdf);

                        DirectoryInfo sourceofQpdf = new DirectoryInfo(sourceQpdfls);
                        DirectoryInfo qpdfDir = new DirectoryInfo(destinationQpdf);
                        CopyAll(sourceofQpdf, qpdfDir);

                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy Qpdf", ex, true);
                }
                try
                {
                    string defaultPath = Path.Combine(cGlobalSettings.smethod_74(), "Helper");
                    string helperPath = Path.Combine(cGlobalSettings.smethod_52(), "Helper");
                    string destinationPath = Path.Combine(cGlobalSettings.smethod_52(), "Helper\\OCRHelper");
                    string sourcePath = Path.Combine(cGlobalSettings.smethod_74(), "Helper\\OCRHelper");

                    // The marker is the OCRHelper subfolder, but the whole Helper folder is
                    // copied. When the source OCRHelper folder is absent, the step is skipped
                    // without a log entry.
                    if (!Directory.Exists(destinationPath) && Directory.Exists(sourcePath))
                    {
                        cGlobalSettings.cLogger_0.method_15("Copy Searchable Pdf from appexepath to appdata", false, true);
                        if (!Directory.Exists(helperPath))
                            Directory.CreateDirectory(helperPath);

                        DirectoryInfo OcrpdfPath = new DirectoryInfo(defaultPath);
                        DirectoryInfo qpdfDir = new DirectoryInfo(helperPath);
                        CopyAll(OcrpdfPath, qpdfDir);

                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to copy Searchable Pdf", ex, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("SyncAdditionalFiles()", ex, true);
            }
        }
        /// <summary>
        /// Copies recursively, depth first. Files already in the target are overwritten, and files
        /// that exist only in the target are left alone. An exception, such as an unreadable
        /// subfolder, propagates to the caller and leaves the copy partly done.
        /// </summary>
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            // CreateDirectory does nothing when the folder already exists, so repeated syncs are
            // harmless here.
            Directory.CreateDirectory(target.FullName);

            // Copy each file into the new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                // Writes only to the console; the cLogger_0 log does not get these per-file lines.
                Console.WriteLine(@"Copying {0}\{1}", target.FullName, fi.Name);
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                // CreateSubdirectory returns the existing folder if it is already there, so nested
                // copies also work into a populated target.
                var nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }

        /// <summary>
        /// Keeps a failure to start the helper from escaping into the startup path; it is logged
        /// instead.
        /// </summary>
        private void method_102()
        {
            try
            {
                RunHelper32bitApp();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Unable to Launch 32 bit helper exe:", ex, true);
            }
        }
        private void method_103()
        {
            ShowWindow();
        }

        /// <summary>
        /// Calling RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException, so a
        /// second call while the worker runs is simply ignored. The false value reaches the DoWork
        /// handler as its argument.
        /// </summary>
        private void method_104()
        {
            if (!backgroundWorker_0.IsBusy)
                backgroundWorker_0.RunWorkerAsync(false);
        }

        private void method_101()
        {
            SyncAdditionalFiles();
        }

        private void method_105()
        {
            try
            {
                cGlobalSettings.cLogger_0.method_15("...param actrefresh loaded...", false, true);
                // An empty string is passed, in contrast to the key-bearing calls to
                // RegisterbyCommandlineKey below.
                Check_KeyStatus(string.Empty);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("error:", ex, true);
            }
        }
        private void nGdffqjonbP()
        {
            try
            {
                cGlobalSettings.cLogger_0.method_15("...param activate loaded...", false, true);
                // Nothing happens unless the file at App.string_3 exists. Its full text becomes
                // the second argument to RegisterbyCommandlineKey, and the key comes from section
                // "app", entry "Key" of ActInfo.ini under the common application data folder.
                if (File.Exists(App.string_3))
                {
                    cGlobalSettings.cLogger_0.method_15("...App.strXmlPathAction:..." + App.string_3, false, true);
                    string xmlpath = File.ReadAllText(App.string_3);
                    string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    string kvopath = Path.Combine(commonPath, "Drarotec", "TelveVio");
                    string actInfoPath = Path.Combine(kvopath, "ActInfo.ini");
                    // The cIniFile object is created before the existence check, but it is only
                    // read when the file exists.
                    var myIni = new cIniFile(actInfoPath);
                    if (File.Exists(actInfoPath))
                    {
                        string key = (myIni.IniReadValue("app", "Key"));
                        // The key is trimmed first, so stray whitespace in the ini value does not
                        // reach registration.
                        RegisterbyCommandlineKey(key.Trim(), xmlpath);

                        // The service receives the command only if KVO.smethod_4 accepts its name
                        // and it is currently running. ExecuteCommand sends a custom control code,
                        // which Windows limits to 128 through 255.
                        if (KVO.smethod_4("DrarotecAgentService"))
                        {
                            ServiceController sc = new ServiceController("DrarotecAgentService");
                            if (sc.Status == ServiceControllerStatus.Running)
                                sc.ExecuteCommand(151);
                        }

                        cGlobalSettings.cLogger_0.method_15("...xml activation completed....", false, true);
                    }
                    else
                        cGlobalSettings.cLogger_0.method_15("...actinfo.ini not found....", false, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("error:", ex, true);
            }
        }
        private void method_106()
        {
            try
            {
                cGlobalSettings.cLogger_0.method_15("...param unregister loaded...", false, true);
                UnregisterApp();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("error:", ex, true);
            }
        }
        private void method_107()
        {
            try
            {
                // Registration runs only for a non-empty App.string_4. The empty second argument
                // separates this key-only path from the file-based one above.
                if (!string.IsNullOrEmpty(App.string_4))
                {
                    cGlobalSettings.cLogger_0.method_15("...param licensekey loaded...", false, true);
                    cGlobalSettings.cLogger_0.method_15("...App.strLicenseKey received...", false, true);
                    RegisterbyCommandlineKey(App.string_4, string.Empty);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("error:", ex, true);
            }
        }
        /// <summary>
        /// The null checks let this run before the header or home control has been created. If
        /// oHome is not a ucHome, the as cast yields null and the method_2 call throws.
        /// </summary>
        private void method_108()
        {
            if(oHeader != null)
                this.oHeader.UpdateUIData();
            if (this.oHome != null)
                (oHome as ucHome).method_2();
            // Besides this window's own controls, this also refreshes the header of the MainWindow
            // held in App.object_0, which may be a different instance.
            if ((App.object_0 != null))
            {
                (App.object_0 as MainWindow).UpdateHeaderUIData();
            }
        }
        /// <summary>
        /// Same refresh as method_108, without touching the window held in App.object_0.
        /// </summary>
        private void method_109()
        {
            if (oHeader != null)
                this.oHeader.UpdateUIData();
            if (this.oHome != null)
                (oHome as ucHome).method_2();
        }
        /// <summary>
        /// App.object_0 only gates the change; the button and label that are hidden or cleared
        /// belong to this window.
        /// </summary>
        private void method_110()
        {
            if ((App.object_0 != null))
            {
                btn_upgradertofullver.Visibility = Visibility.Collapsed;
                this.lblRemainingDays.Text = string.Empty;
            }
        }
    }
}
