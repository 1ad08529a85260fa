/*
 * Fills the settings panel's labels from resource strings, copies stored preferences into its
 * checkboxes, and offers a three-entry language picker. On Loaded, InitUC runs LoadStrings,
 * LoadSettings, LoadLanguages and AdjustContentSnippet in that order. LoadSettings also calls the
 * RunHelperApp methods. When the state AppFunctions.smethod_48 reports for a task name differs
 * from a checkbox, they relaunch the running executable hidden with a create or delete switch and
 * block until it exits. Picking another language asks for confirmation through the main window's
 * alert box, then saves the tag and restarts the app, or puts the previous selection back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AppNotifier;
using AdvancedPDFEditor.Helper;
using Brushes = System.Windows.Media.Brushes;
using System.IO;
using MessageBox = System.Windows.MessageBox;
using FontFamily = System.Windows.Media.FontFamily;
using Orientation = System.Windows.Controls.Orientation;
using Path = System.Windows.Shapes.Path;
using Point = System.Windows.Point;
using Application = System.Windows.Application;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    public partial class ucGeneralSettings : UserControl
    {
        #region Member Variables

        /// <summary>
        /// LoadLanguages fills this list and cboLanguage_SelectionChanged indexes it directly by
        /// the combo's SelectedIndex, so each entry's position must equal its LanguageIdx.
        /// </summary>
        private List<LangData> _lstLanguages = null;

        #endregion

        public ucGeneralSettings()
        {
            InitializeComponent();
        }

        #region Private Methods

        private void InitUC()
        {
            try
            {
                // A new list is created on every Loaded, so a second Loaded event rebuilds the
                // entries instead of appending duplicates to the old ones.
                this._lstLanguages = new List<LangData>();
                // LoadStrings and LoadSettings catch their own exceptions, so only a failure in
                // LoadLanguages or AdjustContentSnippet reaches the catch below, and a throw in
                // LoadLanguages skips AdjustContentSnippet.
                this.LoadStrings();

                LoadSettings();

                this.LoadLanguages();
                this.AdjustContentSnippet();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucGeneralSettings:: Init: ", ex);
            }
        }

        /// <summary>
        /// Entries are added with LanguageIdx 0, 1 and 2 in list order; a new language must be
        /// appended with the next index to keep index lookups in the selection handler correct.
        /// </summary>
        private void LoadLanguages()
        {
            this._lstLanguages.Add(new LangData
            {
                LanguageIdx = 0,
                LanguageFlag = @"\Resources\Flags\English.png",
                LanguageName = "English",
                IsTranslated = "0",
                Tag = "en"
            });

            this._lstLanguages.Add(new LangData
            {
                LanguageIdx = 1,
                LanguageFlag = @"\Resources\Flags\Deutsch.png",
                LanguageName = "Deutsch (German)",
                IsTranslated = "0",
                Tag = "de"
            });

            this._lstLanguages.Add(new LangData
            {
                LanguageIdx = 2,
                LanguageFlag = @"\Resources\Flags\Spanish.png",
                LanguageName = "Español (Spanish)",
                IsTranslated = "0",
                Tag = "es"
            });


            this.cboLanguage.ItemsSource = this._lstLanguages;
            // ItemsSource must be set first. Setting SelectedIndex raises SelectionChanged, which
            // returns early because the tag matches the language in use (case-insensitive).
            this.cboLanguage.SelectedIndex = this._lstLanguages
                .Where(p => string.Compare(cGlobalSettings.cScanSettings_0.method_16().method_0(), p.Tag, true) == 0)
                .FirstOrDefault().LanguageIdx;            
        }

        private void LoadSettings()
        {
            try
            {
                // The conformance checkbox is hidden unless IsPrivateWork is true, but its
                // IsChecked is still loaded below either way.
                this.chkConformanceLevel.Visibility = cGlobalSettings.IsPrivateWork() ? Visibility.Visible : Visibility.Collapsed;

                this.chkUpdateAutomatically.IsChecked = cGlobalSettings.smethod_89();
                this.chkLaunchonSystemStartup.IsChecked = cGlobalSettings.smethod_91();
                this.chkExitonclose.IsChecked = cGlobalSettings.smethod_93();
                this.chkProductMsg.IsChecked = cGlobalSettings.smethod_95();
                this.chkConformanceLevel.IsChecked = cGlobalSettings.smethod_101();
                this.chkVirtualPrinter.IsChecked = cGlobalSettings.smethod_97();

                bool bFlag;
                // Passes the same stored value that sets chkProductMsg; the out flag is not used
                // afterwards.
                AppNotifier.Notifier.UpdateOtherProductNotificationSettings(cGlobalSettings.smethod_95(), out bFlag);

                bool isStartupUpdated;
                // The checkboxes were just set from stored values, so these calls start a helper
                // only when the stored preference disagrees with the state smethod_48 reports;
                // both results are discarded.
                this.RunHelperApp(out isStartupUpdated);

                bool isAutoUpdateUpdated;
                this.RunHelperApp_Updates(out isAutoUpdateUpdated);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucGeneralSettings:: LoadSettings: ", ex);
            }
        }

        /// <summary>
        /// The lookups run in order, so an exception part way leaves the remaining labels with
        /// whatever text they already had.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                this.txtBlkSelectLanguage.Text = cResourceManager.GetString("IDS_SELECT_LANGUAGE");
                this.txtBlkSettingsName.Text = cResourceManager.GetString("IDS_GENERAL_SETTINGS");
                this.txtBlkTheme.Text = cResourceManager.GetString("IDS_THEME");
                this.chkExitonclose.Content = cResourceManager.GetString("IDS_EXIT_ON_CLOSE");
                this.chkProductMsg.Content = cResourceManager.GetString("IDS_PRODUCT_MESSAGES");
                this.chkConformanceLevel.Content = cResourceManager.GetString("IDS_APPLY_CONFORMANCE");
                this.chkLaunchonSystemStartup.Content = cResourceManager.GetString("IDS_LAUNCH_ON_SYSTEM_STARTUP");
                this.chkUpdateAutomatically.Content = cResourceManager.GetString("IDS_UPDATE_AUTOMATICALLY");
                this.chkVirtualPrinter.Content = cResourceManager.GetString("IDS_VIRTUAL_PRINTER");
                this.txtLang.Text = cResourceManager.GetString("ID_LANGUAGE_SETTING");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucGeneralSettings:: LoadStrings: ", ex);
            }
        }

        private void AdjustContentSnippet()
        {
            // ToLower makes the match case-insensitive, so "PtBr" also widens the combo.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0().ToLower() == "ptbr")
                cboLanguage.Width = 260;
        }

        /// <summary>
        /// If English is already the language in use, the handler returns at its tag check and
        /// nothing else happens.
        /// </summary>
        public void UpdateUIData()
        {
            try
            {                
                // Selects English. If the language in use is different, this raises the restart
                // prompt in cboLanguage_SelectionChanged.
                this.cboLanguage.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucGeneralSettings:: UpdateUIData: ", ex);
            }
        }

        /// <summary>
        /// Runs the full initialisation each time the control is loaded, including the helper
        /// checks in LoadSettings.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitUC();
        }

        /// <summary>
        /// Returns true at once when nothing needs changing. Otherwise it returns true only if the
        /// helper started and WaitForExit returned without an exception. The out parameter is true
        /// only in that second case, so callers use it to tell a change from no work.
        /// </summary>
        public bool RunHelperApp(out bool bIsChecked)
        {
            // Compare(IsLaunchOnStartup, CurrentSelection) differs, update it otherwise nothing to update

            bool _bFlag = true;
            bIsChecked = false;

            if (AppFunctions.smethod_48(AppNotifier.Notifier.TaskNameStartup) != this.chkLaunchonSystemStartup.IsChecked.Value)
            {
                try
                {
                    string _exePath = Process.GetCurrentProcess().MainModule.FileName;
                    var _process = new Process();

                    // For an exe at C:\App\x.exe with the box checked, Arguments becomes
                    // /exepath"C:\App\x.exe" /createstartup, with no space between the switch and
                    // the opening quote.
                    _process.StartInfo = new ProcessStartInfo
                    {
                        FileName = _exePath,
                        Arguments = "/exepath\"" + _exePath + "\" " + (this.chkLaunchonSystemStartup.IsChecked.Value ? "/createstartup" : "/deletestartup"),
                        CreateNoWindow = true,
                        Verb = cGlobalSettings.smethod_21().Major < 6 ? "" : @"runas", //For Vista and above with UAC(User Account Control after installation/upgradation)
                        WindowStyle = ProcessWindowStyle.Hidden
                    };

                    _process.Start();
                    // Blocks the calling thread, which is the UI thread when reached from
                    // LoadSettings, until the helper process ends.
                    _process.WaitForExit();
                    bIsChecked = true;

                }
                catch (Exception ex) // security exception and other
                {
                    // With the runas verb, a declined elevation prompt makes Start throw. The
                    // exception is logged here and bIsChecked stays false.
                    cGlobalSettings.cLogger_0.method_16("RunHelperApp:: ", ex);
                }
            }
            else
            {
                bIsChecked = false;
                return _bFlag;
            }
            return bIsChecked;
        }

        /// <summary>
        /// Works the same way as RunHelperApp, but compares the task named by
        /// cTasksHelper._TaskNameAutoUpdate with chkUpdateAutomatically and uses the auto-update
        /// switches.
        /// </summary>
        public bool RunHelperApp_Updates(out bool bIsChecked)
        {
            // Compare(IsAutoUpdateOn, CurrentSelection) differs, update it otherwise nothing to update
            bool _bFlag = true;
            bIsChecked = false;

            if (AppFunctions.smethod_48(cTasksHelper._TaskNameAutoUpdate) != this.chkUpdateAutomatically.IsChecked.Value)
            {
                try
                {
                    string _exePath = Process.GetCurrentProcess().MainModule.FileName;
                    var _process = new Process
                    {
                        StartInfo = new ProcessStartInfo
                        {
                            FileName = _exePath,
                            Arguments = "/exepath\"" + _exePath + "\" " + (this.chkUpdateAutomatically.IsChecked.Value ? "/createautoupdate" : "/deleteautoupdate"),
                            CreateNoWindow = true,
                            Verb = cGlobalSettings.smethod_21().Major < 6 ? "" : @"runas", //For Vista and above with UAC(User Account Control after installation/upgradation)
                            WindowStyle = ProcessWindowStyle.Hidden
                        }
                    };

                    _process.Start();
                    _process.WaitForExit();
                    bIsChecked = true;

                }
                catch (Exception ex) // security exception and other
                {
                    cGlobalSettings.cLogger_0.method_16("RunHelperApp_Updates:: ", ex);
                }
            }
            else
            {
                bIsChecked = false;
                return _bFlag;
            }
            return bIsChecked;
        }

        /// <summary>
        /// Unlike the other two helpers, this one makes no comparison with the current state. It
        /// always launches the helper with the create or delete switch that matches
        /// chkVirtualPrinter, and the result is true only if the process started and exited without
        /// an exception.
        /// </summary>
        public bool RunHelperApp_VirtualPrinter(out bool bIsChecked)
        {
            bIsChecked = false;

            try
            {
                string _exePath = Process.GetCurrentProcess().MainModule.FileName;
                var _process = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = _exePath,
                        Arguments = "/exepath\"" + _exePath + "\" " + (this.chkVirtualPrinter.IsChecked.Value ? "/createvirtualprinter" : "/deletevirtualprinter"),
                        CreateNoWindow = true,
                        Verb = cGlobalSettings.smethod_21().Major < 6 ? "" : @"runas", //For Vista and above with UAC(User Account Control after installation/upgradation)
                        WindowStyle = ProcessWindowStyle.Hidden
                    }
                };
                _process.Start();
                _process.WaitForExit();
                bIsChecked = true;
            }
            catch (Exception ex) // security exception and other
            {
                cGlobalSettings.cLogger_0.method_16("RunHelperApp_VirtualPrinter:: ", ex);
            }

            return bIsChecked;
        }

        #endregion

        private void cboLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                string _tag;
                string _confirmMsg;

                // A SelectedIndex of -1 makes this indexer throw, which is caught and logged by
                // the handler's catch block.
                _tag = this._lstLanguages[cboLanguage.SelectedIndex].Tag;

                // A case-insensitive match means the user re-selected the language in use, so no
                // prompt is shown.
                if (string.Compare(cGlobalSettings.cScanSettings_0.method_16().method_0(), _tag, true) == 0)
                    return;

                _confirmMsg = cResourceManager.GetString("IDS_RESTART_CONFIRM_MSG");

                ((MainWindow)App.object_0).frmAlertBox_0 = new frmAlertBox(_confirmMsg, MessageBoxButton.YesNo, null, false);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, (Window)App.object_0, true);

                if (((MainWindow)App.object_0).int_0 == 0) // Yes
                {
                    // The tag is stored and saved before RestartApp is called with the current
                    // process id.
                    cGlobalSettings.cScanSettings_0.SetLanguage(_tag);
                    cGlobalSettings.cScanSettings_0.SaveSettings();

                    ((MainWindow)App.object_0).RestartApp(Process.GetCurrentProcess().Id);
                }
                else
                {
                    // Changing SelectedIndex re-enters this handler. The tag then equals the language
                    // in use, so it returns without asking again. This lookup compares tags
                    // case-sensitively.
                    Int32 _previouslySelectedIdx = this._lstLanguages.Where(p => p.Tag == cGlobalSettings.cScanSettings_0.method_16().method_0()).FirstOrDefault().LanguageIdx;
                    cboLanguage.SelectedIndex = _previouslySelectedIdx;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, through method_17 with a fixed
                // pipe-separated prefix, unlike the method_16 calls elsewhere that receive the
                // exception itself.
                cGlobalSettings.cLogger_0.method_17(String.Format("frmMain|cmLanguage_ItemClicked|{0}", ex.Message));
            }
        }

        /// <summary>
        /// Tag is compared with the language in use. LanguageFlag is a path bound to the
        /// flag image in the item template.
        /// </summary>
        private class LangData
        {
            public Int32 LanguageIdx { get; set; }
            public string LanguageFlag { get; set; }
            public string LanguageName { get; set; }
            public string IsTranslated { get; set; }
            public string Tag { get; set; }
        }
    }
}
