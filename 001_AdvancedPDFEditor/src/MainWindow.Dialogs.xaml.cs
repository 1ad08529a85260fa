/*
 * Drives the main window's startup and the shared helpers other code uses to show dialogs, send
 * tracking events and reset the main view. The Loaded handler does its steps in a fixed order: it
 * closes the splash, builds the action panels, starts worker threads, checks the license, imports
 * virtual-printer files or opens the input file, applies a registry agent key, and arms two
 * timers. Many steps reach the window through App.object_0 cast to MainWindow rather than through
 * this, and they share cGlobalSettings state. Each dialog helper builds a fresh window and hands
 * it to Show_Progress and then Progress_Close.
 */
using AdvancedPDFEditor.ExtendedControls;
using AdvancedPDFEditor.Nags;
using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.Views;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.ViewModel;
using Microsoft.Win32;
using Syncfusion.Windows.PdfViewer;
using TelveVio;

namespace AdvancedPDFEditor
{
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        #region Control Events

        /// <summary>
        /// Startup sequence run when the main window has loaded. It is wrapped in one outer try, so
        /// an exception in any unguarded step is logged and every later step is skipped. The steps
        /// that have their own try/catch (virtual printer, agent key, weekly timer) fail without
        /// stopping the rest.
        /// </summary>
        private void zControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The splash form is closed and its reference dropped so the closed window is not
                // reached again through frmSplash_0.
                if (frmSplash_0 != null)
                    frmSplash_0.Close();

                frmSplash_0 = null;

                cGlobalSettings.cBroadCaster.InitServer();

                // The native handle is read here because WindowInteropHelper only returns a real
                // HWND once the window's source exists, which is true by the Loaded event.
                intptr_0 = new WindowInteropHelper(this).Handle;

                oHeader.stkMainHeaderPanel.Visibility = Visibility.Collapsed;

                // The action panels must exist before VirtualPrinterProcess or DefaultSettings
                // runs, because DefaultSettings adds ucAction_Views_0 to stkChildrens and
                // Children.Add throws on a null element.
                ucAction_Annotate_0 = new ucAction_Annotate();
                ucAction_Edit_0 = new ucAction_Edit();
                ucAction_Views_0 = new ucAction_Views();
                ucAction_Convert_0 = new ucAction_Convert();
                ucAction_Create_0 = new ucAction_Create();
                ucAction_Security_0 = new ucAction_Security();
                ucAction_Pages_0 = new ucAction_Pages();
                ucAction_Tools_0 = new ucAction_Tools();
                ucAction_Forms_0 = new ucAction_Forms();

                // A plain Thread is a foreground thread by default, so SyncAdditionalFiles keeps
                // the process alive until it returns even if the window closes first.
                Thread oThreadAdditionalFile = new Thread(new ThreadStart(SyncAdditionalFiles));
                oThreadAdditionalFile.Name = "SyncAdditionalFiles";
                oThreadAdditionalFile.Start();
                if (cGlobalSettings.UnableToLoadPDFfromChrome())
                {
                    Show_ActivationWithKey((Window)App.object_0);
                }
                // The key check runs inline on the UI thread only when backgroundWorker_0 is not
                // busy.
                if (!backgroundWorker_0.IsBusy)
                {
                    Check_KeyStatus(string.Empty);
                }
                // App.bool_8 gates the upload of the file at App.string_7.
                if (App.bool_8)
                {
                    UploadCrashFile(App.string_7);
                }

                // The inner try keeps a failed virtual-printer import from aborting the remaining
                // startup steps through the outer catch.
                try
                {
                    if (App.bool_3)
                        VirtualPrinterProcess();
                }
                catch (Exception exVP)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to process pdf via virtual printer ::", exVP, true);
                }
                // File.Exists returns false for a null or empty path, so with no input path this
                // branch is skipped and no document opens.
                if (File.Exists(App.InputPDFPath))
                {
                    OpenLateState(App.InputPDFPath);
                    DefaultSettings(eMainAction.Views, eLeftNavigation.Home);
                }

                ActivityMonitor();
                Process_SpaceOptimiser();
                InstallSPCFile();
                method_104();
                try
                {
                    object instdate = null;
                    // The subkey is opened for writing and is null when it does not exist. In that
                    // case instdate stays null and App.string_6 keeps its current value.
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Drarotec\SPE", true);
                    if (key != null)
                    {
                        instdate = key.GetValue("agentkey");
                    }
                    if (instdate != null)
                        App.string_6 = System.Convert.ToString(instdate);
                    // Only a non-empty agent key triggers activation, and any failure in it is
                    // logged under its own catch.
                    if (!string.IsNullOrEmpty(App.string_6))
                    {
                        cGlobalSettings.cLogger_0.method_15("...param agentkey loaded...", false, true);
                        cGlobalSettings.cLogger_0.method_15("...App.strAgentKey:...", false, true);
                        cGlobalSettings.cLogger_0.method_17("key is taken from agentkey...", false);

                        RegisterbyCommandlineKey(App.string_6, string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Direct activation by agentkey not done ::", ex, true);
                }

                // Save As Other stays visible only for the offline build that IsOfflineMSIB
                // reports.
                if (!cGlobalSettings.IsOfflineMSIB())
                {
                    menuSaveAsOther.Visibility = Visibility.Collapsed;
                }
                else
                {
                    menuSaveAsOther.Visibility = Visibility.Visible;
                }
                Topmost = false;
                // timer_1 acts as a one-shot 500 ms delay, because timer_1_Tick disables it on the
                // first tick.
                timer_1.Interval = 500;
                timer_1.Tick += timer_1_Tick;
                timer_1.Enabled = true;

                try
                {
                    // 604800000 ms = 7 × 24 × 3600 × 1000, so the license is checked again every
                    // seven days while the window stays open.
                    timer_0.Interval = 604800000;
                    timer_0.Tick += checkForTime_Elapsed;
                    timer_0.Enabled = true;
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to set timer for check activation in 7 days:", ex, true);
                }
                // Registry.GetValue returns the default 0 when the value is missing and null when
                // the key is missing. Convert.ToInt32(null) is also 0, so in both cases the helper
                // thread is started.
                object defaultLoadMode = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Drarotec\Drarotec PDF Editor", @"erpf", 0);
                if (Convert.ToInt32(defaultLoadMode) == 0)
                {
                    Thread oHelper32bit = new Thread(new ThreadStart(RunHelper32bitApp));
                    oHelper32bit.Name = "Helper32bitexe_Launch";
                    oHelper32bit.Start();
                }
                cGlobalSettings.cLogger_0.method_15("Application version is:" + cGlobalSettings.smethod_43(), false, true);
            }
            catch (Exception exMainScreent)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: Window_Loaded: ", exMainScreent, true);
            }
        }

        #endregion

        #region Virtual Printer Opration

        /// <summary>
        /// Imports the files listed in the INI at App.string_0 into a documents subfolder and opens
        /// each one as a tab. Any exception is caught and logged, and files not yet processed are
        /// skipped.
        /// </summary>
        private void VirtualPrinterProcess()
        {
            try
            {
                // The destination is a folder named by the IDS_DU_APP_NAME resource under My
                // Documents, created on first use.
                string docPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), cResourceManager.GetString("IDS_DU_APP_NAME"));
                if (!Directory.Exists(docPath))
                {
                    Directory.CreateDirectory(docPath);
                }

                cIniFile oFile = new cIniFile(App.string_0);
                // A missing count reads as 0 and the loop does nothing, while a non-numeric value
                // throws and is logged by the catch.
                int count = Convert.ToInt16(oFile.IniReadValue("PDF", "FileCount"));
                // Giving oMain a higher Z-index (101) than oHome (100) places the editor surface
                // above the home screen.
                Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oMain, 101);
                Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oHome, 100);
                ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
                ((ucMain)((MainWindow)App.object_0).oMain).stkPageViewer.Visibility = Visibility.Visible;
                ((ucMain)((MainWindow)App.object_0).oMain).grdBottom.Visibility = Visibility.Visible;
                ((ucMain)((MainWindow)App.object_0).oMain).grdDropImage.Visibility = Visibility.Collapsed;
                // The entries are read as File0, File1, … File(count-1) from the PDF section.
                for (int i = 0; i < count; i++)
                {
                    string _File = oFile.IniReadValue("PDF", "File" + i);
                    string fNameext = Path.GetFileName(_File);
                    string _FileWithOutExt = Path.GetFileNameWithoutExtension(_File);
                    // The original extension is replaced, for example C:\tmp\report.ps becomes
                    // report.pdf in the documents folder.
                    string dest_File = _FileWithOutExt + ".pdf";
                    string dest_path = Path.Combine(docPath, dest_File);
                    // Overwrite is true, so a later entry with the same base name replaces the
                    // earlier copy.
                    System.IO.File.Copy(_File, dest_path, true);
                    App.AppViewModel.TabsViewModel.method_19(dest_path);
                    // The multi-tab view is created and attached to grdTab only once, on the first
                    // imported file.
                    if (((MainWindow)App.object_0).ucMultiTabView_0 == null)
                    {
                        ((MainWindow)App.object_0).ucMultiTabView_0 = new ucMultiTabView();
                        ((Panel)((ucMain)((MainWindow)App.object_0).oMain).grdTab).Children.Add(((MainWindow)App.object_0).ucMultiTabView_0);
                    }
                    // SingleOrDefault throws if more than one tab is selected, which ends the
                    // import through the catch.
                    var selectTab = App.AppViewModel.TabsViewModel.MultiTabItems.Where(x => x.IsSelected == true).SingleOrDefault();
                    // TabItemID is one-based, so tab ID 3 selects index 2.
                    if (selectTab != null)
                    {
                        ((MainWindow)App.object_0).ucMultiTabView_0.tabControl.SelectedIndex = (selectTab.TabItemID - 1);
                    }
                }
                ((MainWindow)App.object_0).DefaultSettings(eMainAction.Views, eLeftNavigation.Home);
                // After the import, the Standard-to-Pro upsell is shown only when smethod_1 is
                // true, the subscription is Standard and trial days remain.
                if (cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.GetSubscriptionType() == eSubscriptionType.Standard)
                {
                    if (cGlobalSettings.IsTrailDaysRemain())
                    {
                        ((MainWindow)App.object_0).Show_UnlockProFeature((MainWindow)App.object_0);
                    }
                }
            }
            catch (Exception exMainScreent)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: VirtualPrinterProcess: ", exMainScreent, true);
            }
        }

        /// <summary>
        /// Runs once, 500 ms after load. It shows the reminder or expiry nag and may then show the
        /// default-viewer prompt.
        /// </summary>
        private void timer_1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is disabled first so the nags are not shown again every 500 ms.
                timer_1.Enabled = false;
                try
                {
                    // A nag failure is logged separately so the default-viewer check below still
                    // runs.
                    ShowReminderAndExpireNag();
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("MainWindow:: Unable to load Expired Nag: ", ex, true);
                }
                // The default-viewer window is offered only when method_52 is true, smethod_144 is
                // false and PDFActionManager reports no default.
                if (method_52() && !cGlobalSettings.smethod_144() && !PDFActionManager.smethod_1().IsDefaultExist())
                {
                    if (((MainWindow)App.object_0).frmDefaultViewer_0 != null)
                        ((MainWindow)App.object_0).frmDefaultViewer_0 = null;
                    ((MainWindow)App.object_0).frmDefaultViewer_0 = new frmDefaultViewer();
                    Show_Progress(((MainWindow)App.object_0).frmDefaultViewer_0, (MainWindow)App.object_0, true);
                }
            }
            catch (Exception exception)
            {
                cGlobalSettings.cLogger_0.method_16("oTimerSetasDefault_Tick ::", exception, true);
            }
        }
        #endregion

        #region Check Activation Status

        /// <summary>
        /// Background worker entry point that runs the same key check as startup, with its
        /// exceptions logged instead of ending the worker.
        /// </summary>
        private void oBgCheckActivation_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Check_KeyStatus(string.Empty);
            }
            catch (System.Exception exception)
            {
                cGlobalSettings.cLogger_0.method_16("oBgCheckActivation_DoWork ::", exception, true);
            }
        }

        /// <summary>
        /// Tick handler for the seven-day timer_0, which repeats the license check.
        /// </summary>
        private void checkForTime_Elapsed(object sender, EventArgs e)
        {
            try
            {
                Check_KeyStatus(string.Empty);
            }
            catch (Exception exception)
            {
                cGlobalSettings.cLogger_0.method_16("checkForTime_Elapsed ::", exception, true);
            }
        }

        /// <summary>
        /// Verifies the stored key only when smethod_1 or IsActivatedEval is true. A failed result
        /// whose status requires expiry is reported and then method_3(false) is called. Feature
        /// control is refreshed and the KVO request is sent in every case, and no exceptions are
        /// caught here, so callers wrap the call.
        /// </summary>
        private void Check_KeyStatus(string explicitKey)
        {
            if (cGlobalSettings.cRegDetails.smethod_1() || cGlobalSettings.cRegDetails.IsActivatedEval())
            {
                // keyCheck.intptr_0 starts at IntPtr.Zero and is read after method_0 runs on the
                // dispatcher, then passed to VerifyLicense as the window handle argument.
                MainWindow.fk keyCheck = new MainWindow.fk();
                keyCheck.mainWindow_0 = this;
                cArmadilloHelper oArmaHelper = new cArmadilloHelper();
                keyCheck.intptr_0 = IntPtr.Zero;
                // Dispatcher.Invoke runs the delegate directly when already on the UI thread and
                // marshals it there when called from the background worker.
                Dispatcher.Invoke(new Action(keyCheck.method_0));
                cClientEnum.eKeyActionToTake oKeyStatus = cClientEnum.eKeyActionToTake.KEY_RESERVED;
                int OfflineRetVal = 0;
                int OnlineRetVal = 0;
                cGlobalSettings.cLogger_0.method_15("frmMain:: Check for online activation status: START", false, true);
                // VerifyLicense returns a result code and also outputs the key action status plus
                // separate online and offline return values.
                int res = oArmaHelper.VerifyLicense(cGlobalSettings.cRegDetails.Key, explicitKey, keyCheck.intptr_0, 33,
                                                    cClientEnum.eVerificationTime.AppLaunch, out oKeyStatus, out OnlineRetVal, out OfflineRetVal);
                cGlobalSettings.cLogger_0.method_15("frmMain:: Check for online activation status: DONE", false, true);

                cGlobalSettings.cLogger_0.method_14("frmMain:: oOnlineRetVal: {0}", new object[] { res });

                // A result of 0 leaves the license untouched, and only non-zero results are
                // checked for expiry.
                if (res != 0)
                {
                    if (oArmaHelper.IsKeyNeedToExpire(oKeyStatus))
                    {
                        try
                        {
                            string ExpireReasonWithKeyStatus = string.Format("oArmaDilloHelper.IsKeyNeedToExpire(oKeyStatus):{0}", oArmaHelper.IsKeyNeedToExpire(oKeyStatus));
                            KVO.ReportExpireCurrentKeyReason(cGlobalSettings.smethod_75(), ExpireReasonWithKeyStatus, KVO.ReportExpireCurrentKeyReasonType.OnLaunchHasKeyButFoundExpired);
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("oBgCheckActivation_DoWork", ex, true);
                        }

                        // method_3(false) runs even when the expiry report above throws, because
                        // that report has its own catch.
                        oArmaHelper.method_3(false);
                    }
                }
            }

            // Feature flags are reapplied after verification so that restrictions follow the key
            // state just checked.
            if (cGlobalSettings.clsFeatureControl_0 != null)
            {
                cGlobalSettings.clsFeatureControl_0.method_10();
                App.DoFeatureControl();
                GetFreeRestrictFeature();
            }

            // The flag passed here is the same condition that sets userType to 1 below.
            Server_UpgradeLicense_Notification(cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.IsActivatedEval());

            // userType is 1 only when smethod_1 is true and the key is not an evaluation key, and
            // 0 otherwise. It is sent as the string "0" or "1".
            int userType = 0; //In trial
            if (cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.IsActivatedEval())
                userType = 1;
            KVO.CallKVOrequest(Convert.ToString(userType), HardwareHash.GetUserHardwareHash(), string.Empty, cGlobalSettings.cRegDetails.Key);
        }
        #endregion

        #region Open Sub Windows

        /// <summary>
        /// Each dialog helper replaces its field with a new window, then calls Show_Progress
        /// followed by Progress_Close with that window.
        /// </summary>
        public void Show_AboutUs(Window owner)
        {
            if (frmAboutUs_0 != null)
                frmAboutUs_0 = null;
            frmAboutUs_0 = new frmAboutUs();
            frmAboutUs_0.Owner = owner;
            Show_Progress(frmAboutUs_0, base.Owner);
            Progress_Close(frmAboutUs_0, owner);
        }

        /// <summary>
        /// The settings window opens on the tab given by SettingTabs, passed as its integer value,
        /// with General settings as the default.
        /// </summary>
        public void Show_Setting(Window owner, frmSettings.enSettingsTabs SettingTabs = frmSettings.enSettingsTabs.GeneralSetting)
        {
            try
            {
                if (frmSettings_0 != null)
                    frmSettings_0 = null;
                frmSettings_0 = new frmSettings();
                frmSettings_0.Owner = owner;
                frmSettings_0.LeftMenuItemType = (int)SettingTabs;
                Show_Progress(frmSettings_0, owner);
                Progress_Close(frmSettings_0, owner);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenSetting:: ", ex, true);
            }
        }

        public void Show_Activation(Window owner)
        {
            try
            {
                if (frmActivation_0 != null)
                    frmActivation_0 = null;
                frmActivation_0 = new frmActivation();
                frmActivation_0.Owner = owner;
                Show_Progress(frmActivation_0, owner);
                Progress_Close(frmActivation_0, owner);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenActivation:: ", ex, true);
            }
        }

        /// <summary>
        /// FromApp records the caller's sender string on the unlock window before it is shown.
        /// </summary>
        public void Show_UnlockProFeature(Window owner, string sender)
        {
            try
            {
                if (frmActivationUnlockFeature_0 != null)
                    frmActivationUnlockFeature_0 = null;
                frmActivationUnlockFeature_0 = new frmActivationUnlockFeature();
                frmActivationUnlockFeature_0.FromApp = sender;
                frmActivationUnlockFeature_0.Owner = owner;
                Show_Progress(frmActivationUnlockFeature_0, owner);
                Progress_Close(frmActivationUnlockFeature_0, owner);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenActivationUnockFeature:: ", ex, true);
            }
        }

        public void Show_ActivationWithKey(Window owner)
        {
            try
            {
                if (frmActivationOnlyKey_0 != null)
                    frmActivationOnlyKey_0 = null;
                frmActivationOnlyKey_0 = new frmActivationOnlyKey();
                frmActivationOnlyKey_0.Owner = owner;
                Show_Progress(frmActivationOnlyKey_0, owner);
                Progress_Close(frmActivationOnlyKey_0, owner);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenActivationWithKeyOnly:: ", ex, true);
            }
        }

        /// <summary>
        /// The owner is stored on flObj, and both progress calls read it back from there.
        /// </summary>
        public void Show_TrialFeatureList(Window owner)
        {
            MainWindow.fl flObj = new MainWindow.fl();
            flObj.mainWindow_0 = this;
            flObj.window_0 = owner;
            try
            {
                if (frmTrailFeatureListNew_0 != null)
                    frmTrailFeatureListNew_0 = null;
                // frmTrailFeatureListNew_0 is read only after method_0 has run on the dispatcher.
                // If it is still null, Show_Progress does nothing.
                Dispatcher.Invoke(new Action(flObj.method_0));
                Show_Progress(frmTrailFeatureListNew_0, flObj.window_0);
                Progress_Close(frmTrailFeatureListNew_0, flObj.window_0);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenTrailFeatureList:: ", ex, true);
            }
        }

        public void Show_TrialFeatureWithPro(Window owner)
        {
            MainWindow.fm flObj = new MainWindow.fm();
            flObj.mainWindow_0 = this;
            flObj.window_0 = owner;
            try
            {
                if (frmTrialFeatureWIthPro_0 != null)
                    frmTrialFeatureWIthPro_0 = null;

                // As in Show_TrialFeatureList, frmTrialFeatureWIthPro_0 is read only after
                // method_0 has run on the dispatcher.
                Dispatcher.Invoke(new Action(flObj.method_0));
                Show_Progress(frmTrialFeatureWIthPro_0, flObj.window_0);
                Progress_Close(frmTrialFeatureWIthPro_0, flObj.window_0);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenTrailFeatureWithPro:: ", ex, true);
            }
        }

        /// <summary>
        /// This overload takes only an owner and opens frmStandardtoPro, unlike the two-argument
        /// overload that opens frmActivationUnlockFeature.
        /// </summary>
        public void Show_UnlockProFeature(Window owner)
        {
            try
            {
                if (frmStandardtoPro_0 != null)
                    frmStandardtoPro_0 = null;
                frmStandardtoPro_0 = new frmStandardtoPro();
                frmStandardtoPro_0.Owner = owner;
                Show_Progress(frmStandardtoPro_0, owner);
                Progress_Close(frmStandardtoPro_0, owner);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenTrailFeatureWithPro:: ", ex, true);
            }
        }

        public void Show_FeatureProList(Window owner)
        {
            try
            {
                if (frmFeatureProList_0 != null)
                    frmFeatureProList_0 = null;
                frmFeatureProList_0 = new frmFeatureProList();
                frmFeatureProList_0.Owner = owner;
                Show_Progress(frmFeatureProList_0, owner);
                Progress_Close(frmFeatureProList_0, owner);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenTrailFeatureWithPro:: ", ex, true);
            }
        }
        #endregion

        #region FireEventTrackingPixel
        /// <summary>
        /// Queues the event on the thread pool so the caller does not wait. The catch only covers
        /// failure to queue, not errors inside the work item.
        /// </summary>
        public void FireEventTrackingPixelInThread(string eventCode, params object[] args)
        {
            MainWindow.fn _fn = new MainWindow.fn();
            _fn.mainWindow_0 = this;
            _fn.string_0 = eventCode;
            _fn.object_0 = args;
            try
            {
                ThreadPool.QueueUserWorkItem(_fn.method_0);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(string.Format("{0}|FireEventTrackingPixelInThread()|Error:{1}", Name, ex.Message), ex, true);
            }
        }

        /// <summary>
        /// Builds the event code with string.Format and sends it as a button-click event with count
        /// 1.
        /// </summary>
        private void FireEventTrackingPixelFormat(string format, params object[] args)
        {
            try
            {
                // A placeholder without a matching argument, such as "{0}_{1}" with one argument,
                // throws FormatException, which is logged and no event is fired.
                string formattedCode = string.Format(format, args);
                FireEventTrackingPixel(formattedCode, "", "btnclick", 1);
            }
            catch (System.Exception exception)
            {
                cGlobalSettings.cLogger_0.method_16("frmMain::FireEventTrackingPixel-format", exception, true);
            }
        }

        /// <summary>
        /// Packs the event fields into foObj and runs its method_0 synchronously on the application
        /// dispatcher.
        /// </summary>
        private void FireEventTrackingPixel(string eventCode, string label = "", string action = "btnclick", int count = 1)
        {
            try
            {
                MainWindow.fo foObj = new MainWindow.fo();
                foObj.string_0 = label;
                foObj.string_1 = eventCode;
                foObj.string_2 = action;
                foObj.int_0 = count;
                foObj.mainWindow_0 = this;
                // InvokeOnDispatcher swallows exceptions raised by the dispatched work, so they
                // never reach the catch below.
                InvokeOnDispatcher(foObj.method_0);
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("{0}|FireEventTrackingPixel()|Error:{1}", Name, ex.Message), false);
            }
        }

        /// <summary>
        /// Sets flag to true when condition is false and leaves it unchanged otherwise, so once set
        /// it stays true.
        /// </summary>
        private void SetFlagIfFalse(bool condition, ref bool flag)
        {
            if (!condition)
                flag = true;
        }

        /// <summary>
        /// Disposes a WinForms WebBrowser once its document has finished loading. Senders of any
        /// other type are ignored.
        /// </summary>
        private void oBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                if (!(sender is System.Windows.Forms.WebBrowser))
                {
                    return;
                }
                ((System.Windows.Forms.WebBrowser)sender).Dispose();
                // This clears only the local parameter and has no effect on the caller's
                // reference.
                sender = null;
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("{0}|oBrowser_DocumentCompleted()|exception:{1}", this, ex.Message), false);
            }
        }

        /// <summary>
        /// Wraps the URL in an fp object inside an fq object with bool_0 fixed to false, whatever
        /// silent is.
        /// </summary>
        public void SilentUrlfire(string url, bool silent = false)
        {
            MainWindow.fp foObj = new MainWindow.fp();
            foObj.mainWindow_0 = this;
            foObj.string_0 = url;
            try
            {
                var dd = new MainWindow.fq();
                dd.aob = foObj;
                dd.bool_0 = false;
                // BeginInvoke queues the work and returns at once, so the caller never waits for
                // the URL to load.
                this.Dispatcher.BeginInvoke(new System.Action(dd.method_0));
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("{0}|SilentUrlfire()|exception:{1}", this, ex.Message), false);
            }
        }

        /// <summary>
        /// Unlike SilentUrlfire, the silent argument is passed through to ftObj. The work is posted
        /// asynchronously to this window's dispatcher.
        /// </summary>
        public void LoadUrlForTrackingSilently(string url, bool silent = false)
        {
            try
            {
                MainWindow.ft ftObj = new MainWindow.ft();
                ftObj.bool_0 = silent;
                ftObj.mainWindow_0 = this;
                ftObj.string_0 = url;
                this.Dispatcher.BeginInvoke(new System.Action(ftObj.method_0));
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("{0}|LoadUrlForTrackingSilently()|exception:{1}", this, ex.Message), false);
            }
        }

        /// <summary>
        /// Runs the action synchronously on the application dispatcher and discards any exception,
        /// including one from a null Application.Current.
        /// </summary>
        public static void InvokeOnDispatcher(System.Action action)
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(action);
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Does nothing when window is null. Otherwise it passes both windows and the option flag
        /// to fu.method_0 and waits for that call to finish on the dispatcher.
        /// </summary>
        public void Show_Progress(Window window, Window owner = null, bool option = true)
        {
            MainWindow.fu flObj = new MainWindow.fu();
            flObj.window_0 = owner;
            flObj.window_1 = window;
            flObj.mainWindow_0 = this;
            flObj.bool_0 = option;
            try
            {
                if (flObj.window_1 != null)
                {
                    Dispatcher.Invoke(new Action(flObj.method_0));
                }
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Progress_Show:: ", ex, true);
            }
        }

        /// <summary>
        /// Calls RestoreOwnerAndHide synchronously through the application dispatcher for the given
        /// window and owner.
        /// </summary>
        public void Progress_Close(Window window, Window owner = null)
        {
            MainWindow.fv _fv = new MainWindow.fv();
            _fv.window_0 = owner;
            _fv.window_1 = window;
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(_fv.RestoreOwnerAndHide));
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Progress_Close:: ", ex, true);
            }
        }

        /// <summary>
        /// Only reports whether another window is visible and closes nothing. It returns true at
        /// the first visible window other than this and exceptWindow, and false otherwise or when
        /// enumeration throws.
        /// </summary>
        public bool CloseIfOtherWindowsOpen(Window exceptWindow = null)
        {
            bool isOtherOpen = false;
            try
            {
                foreach (Window window in System.Windows.Application.Current.Windows)
                {
                    if (window != this && window.Visibility == Visibility.Visible)
                    {
                        // A null exceptWindow excludes nothing, so any other visible window
                        // counts.
                        if (!(exceptWindow != null && window == exceptWindow))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("{0}|CloseIfOtherWindowsOpen()|Error:{1}", Name, ex.Message), false);
            }
            return isOtherOpen;
        }
        #region Defaults

        /// <summary>
        /// Resets the main view for the current tab: zoom text, no annotate or edit tool, an
        /// expanded property panel, and the Views action panel. It then shows either the home state
        /// or the default view buttons, depending on whether any tabs exist.
        /// </summary>
        public void DefaultSettings(eMainAction eMain = eMainAction.Views, eLeftNavigation eNavigation = eLeftNavigation.Home)
        {
            try
            {

                // If smethod_126 returns null, the next line throws, and the catch logs it and
                // skips every later reset step.
                ucSingleThumbNailView oTab = cGlobalSettings.smethod_126();
                ((ucMain)((MainWindow)App.object_0).oMain).txtCurrentZoomPercent.Text = oTab.int_1.ToString();
                ((MainWindow)App.object_0).cActionAnnotate_0.IsSelected(eActionAnnotation.None);
                ((MainWindow)App.object_0).cActionEdit_0.IsFocused(eActionEdit.None);
                ((ucMain)((MainWindow)App.object_0).oMain).stkMain.Visibility = Visibility.Collapsed;
                ((ucMain)((MainWindow)App.object_0).oMain).stkEdit.Visibility = Visibility.Collapsed;
                // Clicking the expander in code opens the property panel only while bool_1 is
                // false, so an already open panel is not toggled closed.
                if (!((ucMain)((MainWindow)App.object_0).oMain).bool_1)
                    ((ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander_Click(((ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander, null);
                SelectionType = (int)eMain;
                ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Clear();
                ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Views_0);

                // The title asterisk and page count are refreshed from the current tab's viewer
                // before the home or tab branch runs.
                PDFActionManager.smethod_1().UpdateTitleAsterisk(oTab.singleThumbDocViewer);
                PDFActionManager.smethod_1().UpdatePageCount(oTab.singleThumbDocViewer);

                // With no tabs, the home button is shown and the selection becomes Home. Otherwise
                // the home button is hidden and the Default and Single Scrolling buttons are
                // marked focused before the tab-specific defaults are applied.
                if (!(App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0))
                {
                    ((UIElement)((MainWindow)App.object_0).btnHome).Visibility = System.Windows.Visibility.Visible;
                    ((MainWindow)App.object_0).SelectionType = (int)eMainAction.Home;
                }
                else
                {
                    ((UIElement)((MainWindow)App.object_0).btnHome).Visibility = System.Windows.Visibility.Collapsed;
                    ((MainWindow)App.object_0).SelectionType = (int)eMain;
                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
                    ((ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnDefault).IsFocused = true;
                    ((ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnFitWidth).IsFocused = false;
                    ((ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnFitPage).IsFocused = false;
                    ((ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnSingleScrolling).IsFocused = true;
                    ((ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnSingleView).IsFocused = false;
                    ((MainWindow)App.object_0).DefaultSettingsforSwitchTabs(oTab);
                }
                // cGlobalSettings.bool_1 and the viewer's ForceCursor are cleared on both
                // branches.
                cGlobalSettings.bool_1 = false;
                oTab.singleThumbDocViewer.ForceCursor = false;
                UpdateSaveSaveAsOtherOptions(false);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("DefaultSettings", ex, true);
            }
        }
        #endregion
    }
}
