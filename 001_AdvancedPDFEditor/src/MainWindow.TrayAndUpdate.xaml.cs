/*
 * Part of the main window that toggles the action buttons, opens PDF files into tabs, responds to
 * the tray icon, shuts the application down, slides the right-hand menu in and out, and runs the
 * update check and the after-install/after-update URL calls. Most members reach controls through
 * App.object_0 cast to MainWindow rather than through this, so they act on whichever window App
 * holds. The update path starts in backgroundWorker_0_DoWork, which checks for updates off the UI
 * thread, hands the outcome to the UI thread through Dispatcher.Invoke, and can start method_33 on
 * its own thread. backgroundWorker_0_RunWorkerCompleted then reads e.Result and either calls
 * UpdateApp or ends the process. Exit requests go through method_31, which either defers to a
 * close dialog or the header's close flow, or calls method_32 to stop helper processes and end the
 * process; bool_2 is the shared flag for whether the right menu is hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using AdvancedPDFEditor.CheckForUpdate;
using TelveVio;

namespace AdvancedPDFEditor
{
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Sets IsEnabled to bool_5 on a fixed set of controls in every action panel (annotate,
        /// edit, security, pages, tools), plus the two menus, the bookmark and comment buttons on
        /// ucMain and btnMerge, whichever panel is currently shown. Unlike
        /// MenusEnabledDisabledBasedOnValue, it also covers btnProtect, btnUnprotect and btnApply,
        /// and it never touches btnAddDigiSign.
        /// </summary>
        public void method_26(bool bool_5)
        {
            // All assignments share one try, so if one control throws, the controls before it are
            // already changed and the ones after it keep their old state.
            try
            {
                ((UIElement)((MainWindow)App.object_0).menuDupPdf).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).menuConvertTo).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnHighlight).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnUnderline).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnStrikethrough).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnSquiggly).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnPencil).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnEraser).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnShapes).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnRubberStamp).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnNotes).IsEnabled = bool_5;

                ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnFreeText).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnEdit).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnFreeTextcallout).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnImage).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnSign).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnCropPdf).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.cbInsert).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.cbWatermark).IsEnabled = bool_5;

                ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnProtect).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnUnprotect).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnMark).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnApply).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnSrchRedact).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.cbBatchProcess).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnRemoveMetadata).IsEnabled = bool_5;

                ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnRotateClk).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnRotateAnclk).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnRemove).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnSplit).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnExtract).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnMove).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.cbInsert).IsEnabled = bool_5;

                ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.btnBookmarks).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.btnCompress).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.btnOCRPerform).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.btnMerge).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.btnRepair).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.cbBatchProcess).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.cbOthers).IsEnabled = bool_5;

                ((UIElement)((UserControls.ucMain)((MainWindow)App.object_0).oMain).btnBookmark).IsEnabled = bool_5;
                ((UIElement)((UserControls.ucMain)((MainWindow)App.object_0).oMain).btnComment).IsEnabled = bool_5;
                ((UIElement)((MainWindow)App.object_0).btnMerge).IsEnabled = bool_5;
            }

            catch (System.Exception ex)
            {
                // The log tag passed here is a fixed string and differs from this method's name.
                cGlobalSettings.cLogger_0.method_16("SetMenusBasedOnDigialSignPermission:: ", ex, true);
            }
        }
        /// <summary>
        /// Copies the per-tab state held by ctab into the shared ucMain controls so the UI matches
        /// the tab being switched to. A null ctab throws on the first line, and that exception is
        /// caught and logged below.
        /// </summary>
        public void DefaultSettingsforSwitchTabs(AdvancedPDFEditor.Views.ucSingleThumbNailView ctab)
        {
            // The order is zoom text, then the action-panel refresh through FillChildfromMenu,
            // then the left-navigation selection, then the view-option panel.
            try
            {
                ((TextBox)((UserControls.ucMain)((MainWindow)App.object_0).oMain).txtCurrentZoomPercent).Text = ctab.int_1.ToString();
                ((UserControls.ucMain)((MainWindow)App.object_0).oMain).FillChildfromMenu(ctab.eMainAction_0, ctab);
                ((UserControls.ucMain)((MainWindow)App.object_0).oMain).SelectionTypeLeftNavigate = (int)ctab.eLeftNavigation_0;
                // Each of the three listed thumb views makes the same UpdateViezOptionPanel call;
                // any other eThumbView value leaves the view-option panel unchanged.
                switch (ctab.eThumbView_0)
                {
                    case eThumbView.Page:
                        ((MainWindow)App.object_0).UpdateViezOptionPanel(ctab.eThumbView_0);
                        break;
                    case eThumbView.Outline:
                        ((MainWindow)App.object_0).UpdateViezOptionPanel(ctab.eThumbView_0);
                        break;
                    case eThumbView.Annotate:
                        ((MainWindow)App.object_0).UpdateViezOptionPanel(ctab.eThumbView_0);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure part way leaves the UI partly
                // switched.
                cGlobalSettings.cLogger_0.method_16("DefaultSettingsforSwitchTabs", ex, true);
            }

        }

        /// <summary>
        /// Enables or disables only the buttons of the action panel that belongs to the current
        /// single view, unlike method_26, which covers every panel. The bookmark and comment
        /// buttons are set first in every case.
        /// </summary>
        public void MenusEnabledDisabledBasedOnValue(bool bValue)
        {
            try
            {
                // The current view comes from cGlobalSettings. Because the switch below reads
                // eMainAction_0 from it, a null result throws after the bookmark and comment
                // buttons have already been set.
                AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
                ((UIElement)((UserControls.ucMain)((MainWindow)App.object_0).oMain).btnBookmark).IsEnabled = bValue;
                ((UIElement)((UserControls.ucMain)((MainWindow)App.object_0).oMain).btnComment).IsEnabled = bValue;

                // Views has no buttons to change, and action values not listed here leave every
                // panel untouched.
                switch (ucSingleThumbNailView.eMainAction_0)
                {
                    case eMainAction.Pages:
                        ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnRotateClk).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnRotateAnclk).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnRemove).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnSplit).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnExtract).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.btnMove).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Pages_0.cbInsert).IsEnabled = bValue;
                        break;
                    case eMainAction.Views:
                        break;
                    case eMainAction.Edit:
                        ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnFreeText).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnEdit).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnFreeTextcallout).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnImage).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnSign).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.btnCropPdf).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.cbInsert).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Edit_0.cbWatermark).IsEnabled = bValue;
                        break;
                    case eMainAction.Security:
                        {
                            ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnMark).IsEnabled = bValue;
                            ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnSrchRedact).IsEnabled = bValue;
                            ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.cbBatchProcess).IsEnabled = bValue;
                            ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnRemoveMetadata).IsEnabled = bValue;
                            // btnAddDigiSign follows bValue only when bool_1 is false. When bool_1
                            // is true, the button is enabled even if bValue is false, unless a
                            // cDigitalSign_0 exists with PermissionFlags equal to ForbidChanges,
                            // in which case it is disabled.
                            if (!(ucSingleThumbNailView != null ? ucSingleThumbNailView.bool_1 : false))
                                ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnAddDigiSign).IsEnabled = bValue;
                            else if (!(ucSingleThumbNailView.cDigitalSign_0 == null ? false : ucSingleThumbNailView.cDigitalSign_0.PermissionFlags == Syncfusion.Pdf.Security.PdfCertificationFlags.ForbidChanges))
                                ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnAddDigiSign).IsEnabled = true;
                            else
                                ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnAddDigiSign).IsEnabled = false;
                            ((MainWindow)App.object_0).SetProtectUnprotectIcons(ucSingleThumbNailView.method_2());
                            // SetProtectUnprotectIcons receives the view's method_2 result, so the
                            // protect/unprotect icons are refreshed each time the Security panel
                            // is toggled.
                            break;
                        }
                    case eMainAction.Annotate:
                        ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnHighlight).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnUnderline).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnStrikethrough).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnSquiggly).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnPencil).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnEraser).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnShapes).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnRubberStamp).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Annotate_0.btnNotes).IsEnabled = bValue;
                        break;
                    case eMainAction.Tools:
                        ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.btnBookmarks).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.btnCompress).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.btnOCRPerform).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.btnMerge).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.btnRepair).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.cbBatchProcess).IsEnabled = bValue;
                        ((UIElement)((MainWindow)App.object_0).ucAction_Tools_0.cbOthers).IsEnabled = bValue;
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MenusEnabledDisabledBasedOnValue", ex, true);
            }
        }
        /// <summary>
        /// Shows a multi-select PDF open dialog and returns the chosen paths. It returns null when
        /// the dialog is cancelled or an exception occurs, so callers must check for null before
        /// passing the result to method_28.
        /// </summary>
        public List<string> method_27()
        {
            // flag holds the value the dialog result must equal for the selection to be accepted.
            bool flag = true;
            List<string> result = null;
            try
            {
                // The dialog is created once and kept in openFileDialog_0, so later calls reuse
                // the same instance and its settings.
                if (openFileDialog_0 == null)
                {
                    openFileDialog_0 = new Microsoft.Win32.OpenFileDialog();
                    openFileDialog_0.Multiselect = true;
                    openFileDialog_0.DefaultExt = ".pdf";
                    openFileDialog_0.Filter = "PDF documents (.pdf)|*.pdf";
                }
                bool? flag2 = openFileDialog_0.ShowDialog();
                // This accepts only a non-null true result; false (cancel) and null both leave
                // result as null.
                if (flag2.GetValueOrDefault() == flag && flag2.HasValue)
                    result = openFileDialog_0.FileNames.ToList<string>();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow::ShowFileDialog", ex, true);
            }
            return result;
        }
        /// <summary>
        /// Opens each path in list_2 through TabsViewModel.method_19, in list order, then makes
        /// sure the multi-tab view exists and switches the UI to the Views/Home layout. An empty
        /// list still shows the page viewer; a null list throws on Count, which is caught and
        /// logged before anything is shown.
        /// </summary>
        public void method_28(List<string> list_2)
        {
            try
            {
                for (int i = 0; i < list_2.Count; i++)
                {
                    string text = list_2[i];
                    App.AppViewModel.TabsViewModel.method_19(text);
                }
                // The multi-tab view is created and added to grdTab only once; later calls reuse
                // it, so grdTab never gets a second copy.
                if (((MainWindow)App.object_0).ucMultiTabView_0 == null)
                {
                    ((MainWindow)App.object_0).ucMultiTabView_0 = new Views.ucMultiTabView();
                    ((Panel)((UserControls.ucMain)((MainWindow)App.object_0).oMain).grdTab).Children.Add(((MainWindow)App.object_0).ucMultiTabView_0);
                }
                ((UserControls.ucMain)((MainWindow)App.object_0).oMain).stkPageViewer.Visibility = Visibility.Visible;
                ((MainWindow)App.object_0).DefaultSettings(eMainAction.Views, eLeftNavigation.Home);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: OpenNewPDFFiles: ", ex, true);
            }
        }

        /// <summary>
        /// Formats a size given as a numeric string in KB into a two-decimal string with a KB or MB
        /// suffix. The input is parsed as a double with the current culture and truncated to an
        /// int, so "1500.7" becomes 1500. On a parse failure the error is logged and an empty
        /// string is returned.
        /// </summary>
        public string method_29(string string_3)
        {
            string text = string.Empty;
            try
            {
                int num = (int)double.Parse(string_3);
                // num * 1024 >= 1,024,000 holds exactly when num >= 1000. For "2048", 2048 * 1024
                // = 2,097,152 passes, and the MB branch gives 2048 / 1024 = 2.00 MB.
                if (num * 1024f >= 1.024E+06f)
                {
                    // Multiplying by 1024 and then dividing twice by 1024 comes to num / 1024. For
                    // example, 1500 gives 1.46 and 1000 gives 0.98.
                    double num2 = (double)((float)num * 1024f / 1024f / 1024f);
                    text = string.Format("{0:0.00}", num2);
                    text = text + " " + eSizeUnit.MB;
                }
                else
                {
                    // Below the threshold the KB value is printed as is; for example, "500"
                    // becomes "500.00 KB". The enum value's name supplies the unit text.
                    text = string.Format("{0:0.00}", num);
                    text = text + " " + eSizeUnit.KB;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: GetfileSize: ", ex, true);
            }
            return text;
        }

        /// <summary>
        /// Collapses the tray icon's popup whenever it opens, so opening the tray popup shows
        /// nothing.
        /// </summary>
        private void object_0_TrayPopupOpen(object sender, RoutedEventArgs e)
        {
            ((Hardcodet.Wpf.TaskbarNotification.TaskbarIcon)object_0).TrayPopup.Visibility = Visibility.Collapsed;
            // Leaving Handled false lets the routed event keep travelling to other handlers.
            e.Handled = false;
        }

        /// <summary>
        /// A left click released on the tray icon brings the main window back through ShowWindow.
        /// </summary>
        private void object_0_TrayLeftMouseUp(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowWindow();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OTaskbarIcon_TrayBalloonTipClicked:: ", ex, true);
            }
        }

        /// <summary>
        /// Restores and brings the main window to the front from the tray. It can be called from
        /// any thread.
        /// </summary>
        public void ShowWindow()
        {
            try
            {
                // When called off the UI thread, it hands the work to method_103 through a
                // synchronous Dispatcher.Invoke and returns without running the code below on the
                // calling thread.
                if (!base.CheckAccess())
                {
                    base.Dispatcher.Invoke(new Action(method_103));
                    return;
                }
                // The window reappears on the taskbar before it is shown.
                base.ShowInTaskbar = true;
                if (base.WindowState == WindowState.Minimized)
                {
                    // Topmost is set on and then off around Show so the window comes to the front
                    // but does not stay above other windows afterward. A minimized window is also
                    // restored to Normal.
                    base.Topmost = true;
                    base.Show();
                    base.WindowState = WindowState.Normal;
                    base.Topmost = false;
                    return;
                }
                base.Topmost = true;
                base.Show();
                base.Topmost = false;
            }
            catch (Exception ex)
            {
                // Errors are logged through method_17 with the window's Name and the exception
                // message, not the full exception.
                cGlobalSettings.cLogger_0.method_17(string.Format("{0}|ShowWindow()|Error:{1}", base.Name, ex.Message), false);
            }
        }

        /// <summary>
        /// Click handler for the buttons in the tray icon's context menu. The action depends on the
        /// clicked button's Name, compared in lower case.
        /// </summary>
        private void method_30(object sender, RoutedEventArgs e)
        {
            try
            {
                // The context menu is closed first so it does not stay open over the window or
                // dialog that the action opens.
                if (object_0 != null)
                    ((FrameworkElement)object_0).ContextMenu.IsOpen = false;
                // Sender must be a Button; any other sender throws here, and the exception is
                // caught and logged below. Names not listed in the switch do nothing.
                string a = ((Button)sender).Name.ToLower();
                switch (a)
                {
                    case "btn_openapp":
                        ShowWindow();
                        return;
                    case "btn_exit":
                        method_31();
                        return;
                    // Settings first restores the window and then opens the settings form on its
                    // General tab, so the form has a visible owner.
                    case "btn_settings":
                        ShowWindow();
                        Show_Setting(this, Views.frmSettings.enSettingsTabs.GeneralSetting);
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: Button_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Handles an exit request. With more than one tab open and at least one tab having
        /// IsSaveOptionEnabled, it shows the close dialog instead of exiting. With exactly one tab,
        /// it uses the header's close flow. In every other case, it calls App.smethod_0 and then
        /// method_32, which ends the process.
        /// </summary>
        private void method_31()
        {
            try
            {
                // A null MultiTabItems collection counts as no open tabs.
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null ? App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0 : false)
                {
                    ShowWindow();
                    // The window is shown before any dialog so the close dialog has a visible
                    // owner.
                    if (App.AppViewModel.TabsViewModel.MultiTabItems.Count > 1)
                    {
                        AdvancedPDFEditor.ViewModel.TabItemModel ctab = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(
                            (AdvancedPDFEditor.ViewModel.TabItemModel x) => x.IsSaveOptionEnabled);

                        if (ctab != null)
                        {
                            // Any earlier close dialog reference is dropped and a new frmClose is
                            // created for each exit request.
                            if (((MainWindow)App.object_0).frmClose_0 != null)
                                ((MainWindow)App.object_0).frmClose_0 = null;
                            ((MainWindow)App.object_0).frmClose_0 = new Views.frmClose();
                            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmClose_0, null, true);
                        }
                        else
                        {
                            // With several tabs and none needing a save, the app exits at once, as
                            // it does when no tabs are open.
                            App.smethod_0();
                            ((MainWindow)App.object_0).method_32();
                        }
                    }
                    else
                    {
                        ((MainWindow)App.object_0).oHeader.Btn_close_ClickAsync(false);
                    }
                }
                else
                {
                    App.smethod_0();
                    method_32();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ExitApp:: ", ex, true);
            }
        }

        /// <summary>
        /// Ends the application. It kills every process named SPEScannerHelper on a separate
        /// thread, hides and releases the tray icon, asks WPF to shut down, waits for the kill
        /// thread, and then exits with code 0.
        /// </summary>
        public void method_32()
        {
            try
            {
                // The kill loop shares one try, so if one Kill call throws, the remaining matching
                // processes are not attempted; the failure is only logged.
                Thread killHelpers = new Thread(delegate ()
                {
                    try
                    {
                        Process[] processesByName = Process.GetProcessesByName("SPEScannerHelper");
                        for (int i = 0; i < processesByName.Length; i++)
                        {
                            Process process = processesByName[i];
                            process.Kill();
                        }
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("Unable to kill 32 bit helper exe:", ex, true);
                    }
                })
                {
                    Name = "Helper32bitexe"
                };
                killHelpers.Start();
                // The tray icon is hidden before shutdown and the field is cleared so later code
                // sees no icon.
                if (object_0 != null)
                {
                    ((UIElement)object_0).Visibility = Visibility.Hidden;
                    object_0 = null;
                }
                // Shutdown(0) requests the WPF shutdown. Environment.Exit(0) after the Join then
                // ends the process with exit code 0 regardless of what the dispatcher does next.
                Application.Current.Shutdown(0);
                // The helpers are killed before the process ends.
                killHelpers.Join();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ForceApplicationExit:: ", ex, true);
            }
        }

        /// <summary>
        /// Chooses whether and how to send the after-install or after-update tracking URL, or start
        /// UpdateApp, based on several App and global flags. Nothing happens unless App.bool_0 is
        /// true. App.bool_7 selects the AfterUpdate branch; otherwise the AfterInstall branch runs.
        /// </summary>
        private void method_33(bool bool_5 = false)
        {
            try
            {
                if (App.bool_0)
                {
                    if (!App.bool_7)
                    {
                        // When AFTER_INSTALL_STATUS is already true, no AfterInstall URL is sent;
                        // UpdateApp runs on a new thread instead.
                        if (!cGlobal.AFTER_INSTALL_STATUS)
                        {
                            // With cGlobalSettings.bool_0 set: if App.bool_1 is true, the URL goes
                            // to AppFunctions.smethod_1; if App.bool_1 is false, it is loaded
                            // silently only when App.bool_2 is true; if both are false, nothing is
                            // sent.
                            if (cGlobalSettings.bool_0)
                            {
                                if (!App.bool_1)
                                {
                                    if (App.bool_2)
                                    {
                                        string address = clsUrls.AppendDownloadUrl(cGlobal.AFTER_INSTALL_URL, "AfterInstall", false, false, "");
                                        LoadUrlForTrackingSilently(address, false);
                                    }
                                }
                                else
                                {
                                    string text = clsUrls.AppendDownloadUrl(cGlobal.AFTER_INSTALL_URL, "AfterInstall", false, false, "");
                                    AppFunctions.smethod_1(text);
                                }
                            }
                            else if (bool_5)
                            {
                                // Without cGlobalSettings.bool_0, bool_5 chooses between the
                                // silent load and AppFunctions.smethod_1.
                                string address2 = clsUrls.AppendDownloadUrl(cGlobal.AFTER_INSTALL_URL, "AfterInstall", false, false, "");
                                LoadUrlForTrackingSilently(address2, false);
                            }
                            else
                            {
                                string text4 = clsUrls.AppendDownloadUrl(cGlobal.AFTER_INSTALL_URL, "AfterInstall", false, false, "");
                                AppFunctions.smethod_1(text4);
                            }
                        }
                        else
                        {
                            // UpdateApp gets the same bool_5 this method received and runs on an
                            // unnamed new thread.
                            new Thread(delegate () { UpdateApp(bool_5); }).Start();
                        }
                    }
                    else if (bool_5)
                    {
                        // In the AfterUpdate branch, bool_5 forces the silent load. Otherwise,
                        // cGlobalSettings.smethod_145 decides: false sends the URL to
                        // AppFunctions.smethod_1, and true loads it silently.
                        string url = clsUrls.AppendDownloadUrl(cGlobal.AFTER_UPDATE_URL, "AfterUpdate", false, false, "");
                        LoadUrlForTrackingSilently(url, false);
                    }
                    else if (!cGlobalSettings.smethod_145())
                    {
                        string text2 = clsUrls.AppendDownloadUrl(cGlobal.AFTER_UPDATE_URL, "AfterUpdate", false, false, "");
                        AppFunctions.smethod_1(text2);
                    }
                    else
                    {
                        string text3 = clsUrls.AppendDownloadUrl(cGlobal.AFTER_UPDATE_URL, "AfterUpdate", false, false, "");
                        LoadUrlForTrackingSilently(text3, false);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: While fire after install url", ex, true);
            }
        }

        /// <summary>
        /// Shows a message in a new frmAlertBox with an OK button, owned by window_1, and passes
        /// bool_5 on to the alert box. The earlier alert reference is replaced on each call.
        /// </summary>
        internal void method_34(string string_3, Window window_1, bool bool_5 = false)
        {
            try
            {
                if (((MainWindow)App.object_0).frmAlertBox_0 != null)
                    ((MainWindow)App.object_0).frmAlertBox_0 = null;
                ((MainWindow)App.object_0).frmAlertBox_0 = new Views.frmAlertBox(string_3, MessageBoxButton.OK, window_1, bool_5);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, window_1, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ShowErrorMsg:", ex, true);
            }
        }

        /// <summary>
        /// Slides the right-hand menu in (bool_5 true) or out using the window's storyboard
        /// resources. It updates bool_2 (true means hidden) and the blur before starting the
        /// animation. There is no handler here, so a missing storyboard resource throws to the
        /// caller.
        /// </summary>
        public void method_35(bool bool_5)
        {
            System.Windows.Media.Animation.Storyboard storyboard = null;
            if (bool_5)
            {
                storyboard = (base.Resources["sbShowRightMenu"] as System.Windows.Media.Animation.Storyboard);
                bool_2 = false;
            }
            else
            {
                storyboard = (base.Resources["sbHideRightMenu"] as System.Windows.Media.Animation.Storyboard);
                bool_2 = true;
            }
            // The main content is blurred while the menu is shown and unblurred when it is hidden.
            method_36(!bool_2);
            storyboard.Begin((FrameworkElement)pnlRightMenu);
        }
        /// <summary>
        /// Applies a blur with radius 5 to stkMainControlload when bool_5 is true and removes it
        /// when false. Exceptions are rethrown to the caller.
        /// </summary>
        public void method_36(bool bool_5)
        {
            System.Windows.Media.Effects.BlurEffect blurEffect = null;
            try
            {
                if (bool_5)
                {
                    blurEffect = new System.Windows.Media.Effects.BlurEffect();
                    blurEffect.Radius = 5.0;
                    ((UIElement)((MainWindow)App.object_0).stkMainControlload).Effect = blurEffect;
                }
                else
                    ((UIElement)((MainWindow)App.object_0).stkMainControlload).Effect = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (blurEffect != null)
                    blurEffect = null;
            }
        }

        /// <summary>
        /// Toggles the right menu: when bool_2 says it is hidden, it is shown; otherwise it is
        /// hidden.
        /// </summary>
        private void method_37(object sender, MouseButtonEventArgs e)
        {
            if (bool_2)
                method_35(true);
            else
                method_35(false);
        }

        /// <summary>
        /// While the right menu is open, any mouse press on the main content closes it.
        /// </summary>
        private void stkMainControlload_PreviewMouseDown_1(object sender, MouseButtonEventArgs e)
        {
            if (!bool_2)
            {
                method_35(false);
                // Because this is a Preview (tunnelling) handler, marking the event handled stops
                // the click from reaching the controls under it, so a click that closes the menu
                // does nothing else.
                e.Handled = true;
            }
        }


        /// <summary>
        /// Background update check. It reads an optional stop flag from the argument and stores it
        /// in App.bool_9, checks for updates unless cGlobalSettings.smethod_44 returns true, and
        /// passes the result to the UI thread. e.Result starts as false, and RunWorkerCompleted
        /// relies on that value.
        /// </summary>
        private void backgroundWorker_0_DoWork(object sender, DoWorkEventArgs e)
        {
            bool stopApp;
            try
            {
                // Setting the default first means every early return and every caught error still
                // leaves a bool in e.Result for the completed handler to cast.
                e.Result = false;
                stopApp = false;
                if (e.Argument != null)
                {
                    stopApp = Convert.ToBoolean(e.Argument);
                    App.bool_9 = stopApp;
                }
                // smethod_44 is checked before the update request and again after it. If it
                // becomes true while the request is running, the result is discarded and e.Result
                // stays false.
                if (!cGlobalSettings.smethod_44())
                {
                    cUpdator cUpdator = new cUpdator();
                    cClientEnum.eUpdateStatus eStatus = cUpdator.CheckForUpdate(false);
                    // An update counts as available only when the status is not UptoDate and
                    // updateDetails has at least one entry. For example, a non-UptoDate status
                    // with an empty list still gives None.
                    eUpdation eUpdateStatus_ = eStatus != cClientEnum.eUpdateStatus.UptoDate && cUpdator.updateDetails.Count > 0 ? eUpdation.Available : eUpdation.None;
                    // method_38 is called when UpdateShowLogos returns true; its try block is
                    // empty.
                    if (cUpdator.UpdateShowLogos(cUpdator.showLogos))
                        method_38();
                    if (cGlobalSettings.smethod_44())
                        return;
                    // This action runs only if fx.method_0 invokes it. When an update is
                    // available, it clears bool_1, sets App.bool_10, calls
                    // cGlobalSettings.smethod_23 and starts method_33(false) on a thread named
                    // updateapp.
                    Action action_0 = delegate ()
                    {
                        if (eUpdateStatus_ == eUpdation.Available)
                        {
                            bool_1 = false;
                            App.bool_10 = true;
                            cGlobalSettings.smethod_23();
                            // This assigns the captured local stopApp. fx received its own copy of
                            // the value when it was constructed below, so the assignment does not
                            // change that copy.
                            stopApp = false;
                            new Thread(delegate ()
                            {
                                method_33(false);
                            })
                            {
                                Name = "updateapp"
                            }.Start();
                        }
                    };
                    // The synchronous Invoke runs fx.method_0 on the UI thread with the updater,
                    // raw status, action and stop flag. fw carries this window and the DoWork
                    // args, so the UI step can reach them while the worker thread waits.
                    Dispatcher.Invoke(new Action(new fx { cUpdator_0 = cUpdator, eUpdateStatus_0 = eStatus, action_0 = action_0, stopApp = stopApp, aoe = new fw { mainWindow_0 = this, doWorkEventArgs_0 = e } }.method_0));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("{0}|oBgCheckForUpdate_DoWork()|Error:{1}", base.Name, ex.Message), false);
            }
        }
        /// <summary>
        /// The try block is empty, so calling this method has no effect.
        /// </summary>
        private void method_38()
        {
            try
            {
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: UpdateUIData: ", ex, true);
            }
        }

        /// <summary>
        /// Acts on the worker's bool result. For false, it ends the app through method_32 only when
        /// both App.bool_11 and App.bool_10 are true. For true, it runs UpdateApp(false) on the UI
        /// thread.
        /// </summary>
        private void backgroundWorker_0_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                bool flag = (bool)e.Result;
                if (!flag)
                {
                    if (App.bool_11 && App.bool_10)
                        method_32();
                }
                else
                {
                    // Dispatcher.Invoke makes UpdateApp run on the window's thread whichever
                    // thread raised this event.
                    Dispatcher.Invoke(delegate ()
                    {
                        UpdateApp(false);
                    });
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("{0}|oBgCheckForUpdate_RunWorkerCompleted()|Error:{1}", base.Name, ex.Message), false);
            }
        }

        /// <summary>
        /// Runs an update check on a below-normal-priority thread named CheckUpdate. If the app is
        /// up to date and bool_5 is true, it shows a "latest version" alert; if up to date and
        /// bool_5 is false, it does nothing; otherwise it calls method_33 from that thread.
        /// </summary>
        public void method_39(bool bool_5)
        {
            try
            {
                new Thread(delegate ()
                {
                    // Only the UptoDate status counts as current; any other status takes the
                    // method_33 path.
                    bool flag = new cUpdator().CheckForUpdate(false) == cClientEnum.eUpdateStatus.UptoDate;
                    if (flag)
                    {
                        if (bool_5)
                        {
                            Dispatcher.Invoke(delegate () { method_34("You are using the latest version", (Window)App.object_0); });
                            return;
                        }
                    }
                    else
                    {
                        // flag is always false in this branch, so method_33 always receives false
                        // here.
                        method_33(flag);
                    }
                })
                {
                    // The catch below covers only creating and starting the thread; exceptions
                    // thrown inside the thread body are not caught by it.
                    Name = "CheckUpdate",
                    Priority = ThreadPriority.BelowNormal
                }.Start();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: CheckForUpdate: ", ex, true);
            }
        }


        /// <summary>
        /// The window handle exists only from this point, so the Win32 message hook is attached
        /// here, after the base call. From then on, every message sent to the window also passes
        /// through WndProc.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource hwndSource = PresentationSource.FromVisual(this) as HwndSource;
            hwndSource.AddHook(new HwndSourceHook(WndProc));
        }
    }
}
