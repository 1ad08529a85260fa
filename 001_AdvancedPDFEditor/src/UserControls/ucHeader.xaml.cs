/*
 * Implements the header bar of the main window: window controls (close, maximize/restore,
 * minimize, drag), document commands (open, save, print, undo, redo, back to home), the activation
 * button, a language menu and a user guide link. Almost every handler reaches the main window by
 * casting App.object_0 to MainWindow, then works on its fields and child controls such as oMain,
 * oHome, frmAlertBox_0 and frmClose_0. Yes/No/Cancel dialogs are opened through Show_Progress, and
 * the chosen answer is read from MainWindow.int_0 right after that call. _parent is set only in
 * the Loaded handler, so the window-state handlers depend on Loaded having run first. Most button
 * handlers end by recording the click through App.cTracking_0.method_0.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using Syncfusion.Windows.PdfViewer;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucHeader.xaml
    /// </summary>
    public partial class ucHeader : UserControl
    {
        #region Fields declaration  

        /// <summary>
        /// Window that hosts this control. It is filled in by UserControl_Loaded and stays null
        /// until then; btn_maximise_Click checks for null, but btn_minimise_Click and the drag
        /// handler use it directly.
        /// </summary>
        internal Window _parent = null;

        #endregion

        public ucHeader()
        {
            InitializeComponent();
            // Tooltips are set here and not in XAML because the named controls exist only after
            // InitializeComponent has run.
            SetToolTipForControls();
        }

        #region Events and Methods

        #region UI Methods

        // method registered for loaded event
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Window.GetWindow can find the hosting window only once the control is in the visual
            // tree, which is why this lookup happens on Loaded and not in the constructor.
            _parent = Window.GetWindow(this);
            //Binding title from resource file
            txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
            // Refreshes the register button for the current product status, then shows the flag
            // for the saved language.
            UpdateUIData();
            SetLanguageFlagImage();
        }

        public void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            // While user settings are in progress, the window is hidden to the tray icon with a
            // balloon tip instead of being closed; every other path goes through the tab checks
            // below.
            if (!cGlobalSettings.IsUserSettingsInProgress())
            {
                #region Multi Tab
                // Branches: more than one tab with at least one unsaved tab opens frmClose; more
                // than one tab with none unsaved calls smethod_0 and method_32 directly; exactly
                // one tab goes to Btn_close_ClickAsync; a null or empty tab list falls to the same
                // smethod_0/method_32 pair.
                if ((App.AppViewModel.TabsViewModel.MultiTabItems != null) && (App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0))
                {
                    if (App.AppViewModel.TabsViewModel.MultiTabItems.Count > 1)
                    {
                        // Any single tab whose IsSaveOptionEnabled is true is enough to show the
                        // close prompt instead of closing straight away.
                        var fileDetails = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(x => x.IsSaveOptionEnabled == true);
                        if (fileDetails != null)
                        {
                            //Prompt to close the files
                            if (((MainWindow)App.object_0).frmClose_0 != null)
                            {
                                ((MainWindow)App.object_0).frmClose_0 = null;
                            }

                            ((MainWindow)App.object_0).frmClose_0 = new Views.frmClose();
                            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmClose_0, null, true);
                        }
                        else
                        {
                            App.smethod_0();
                            ((MainWindow)App.object_0).method_32();
                        }
                    }
                    else
                    {
                        // Btn_close_ClickAsync is async void and is not awaited, so the tracking
                        // call below runs as soon as that method reaches its first await or
                        // returns.
                        Btn_close_ClickAsync();
                    }
                }
                #endregion
                else
                {
                    App.smethod_0();
                    ((MainWindow)App.object_0).method_32();
                }
            }
            else
            {
                ((MainWindow)App.object_0).NotifyIcon.Visibility = Visibility.Visible;
                ((MainWindow)App.object_0).NotifyIcon.ShowBalloonTip(cGlobalSettings.smethod_40(), cResourceManager.GetString("IDS_HOME_ALERT_RUNINBACKGROUND_MSG"), Hardcodet.Wpf.TaskbarNotification.BalloonIcon.Info);
                ((Window)App.object_0).Hide();
            }
            // Runs on every path, including the hide-to-tray path and the one that opens the close
            // prompt.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true);
        }

        #region Handling Close Button Event
        /// <summary>
        /// Close the current file
        /// </summary>
        public async void Btn_close_ClickAsync(bool bcloseAll = false)
        {
            // Acts only on the tab marked IsSelected; when no tab is selected, nothing happens.
            try
            {
                var currentTab = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(x => x.IsSelected == true);
                if (currentTab != null)
                {
                    // The chained assignment clears six tool flags across cActionForm_0,
                    // cActionAnnotate_0 and cActionEdit_0 in one statement, so no form, note,
                    // callout or text tool stays active for the tab being closed.
                    if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
                    {
                        ((MainWindow)App.object_0).cActionForm_0.bCheck = ((MainWindow)App.object_0).cActionForm_0.bRadio = ((MainWindow)App.object_0).cActionForm_0.bText = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = ((MainWindow)App.object_0).cActionEdit_0.bText = false;
                    }

                    if (currentTab.IsSaveOptionEnabled)
                    {
                        // PdfName fills the placeholder in the IDS_BEFORESAVE text, so the prompt
                        // names the file.
                        string URL = currentTab.PdfName;
                        String sResourceMsg = cResourceManager.GetString("IDS_BEFORESAVE");
                        String sMessage = string.Format(sResourceMsg, URL);
                        // Any open frmClose dialog is closed first, so only the save prompt is
                        // left on screen.
                        if (((MainWindow)App.object_0).frmClose_0 != null)
                            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmClose_0, null);
                        if (((MainWindow)App.object_0).frmAlertBox_0 != null) ((MainWindow)App.object_0).frmAlertBox_0 = null;
                        ((MainWindow)App.object_0).frmAlertBox_0 = new frmAlertBox(sMessage, MessageBoxButton.YesNoCancel);
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, (Window)App.object_0, true);

                        // Result codes: 1 closes the tab without saving; 3 closes it only when
                        // bcloseAll is set; 0 saves and then closes only when bcloseAll is set.
                        // Any other value leaves the tab open.
                        if (((MainWindow)App.object_0).int_0 == 1)
                        {
                            App.AppViewModel.TabsViewModel.CloseCurrentTab(true);
                        }
                        else if (((MainWindow)App.object_0).int_0 == 3)
                        {
                            if (bcloseAll)
                                App.AppViewModel.TabsViewModel.CloseCurrentTab(true);
                        }
                        else if (((MainWindow)App.object_0).int_0 == 0)
                        {
                            // The save runs on a thread-pool thread so the UI is not blocked. The
                            // await resumes on the UI thread before CloseCurrentTab touches the
                            // view model.
                            await Task.Run(() =>
                            {
                                ((ucMain)((MainWindow)App.object_0).oMain).Save(currentTab.PdfFullPath, true);
                            });
                            if (bcloseAll)
                                App.AppViewModel.TabsViewModel.CloseCurrentTab(true);
                        }
                    }
                    else
                        App.AppViewModel.TabsViewModel.CloseCurrentTab(true);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Because this method is async void, an
                // exception that escaped here would go straight to the dispatcher instead of to
                // the caller.
                cGlobalSettings.cLogger_0.method_16($"ucHeader:: closeCurrrenttab: ", ex, true);
            }
        }

        /// <summary>
        /// Close the given file, asking to save it first when it has changes
        /// </summary>
        public async Task CloseTabAsync(TabItemModel currentTab, bool bcloseAll = false)
        {
            try
            {
                // A null tab returns at once. Unlike Btn_close_ClickAsync, this method works on
                // the tab it is given, not on the selected one, and returns a Task that a caller
                // can await until the save finishes.
                if (currentTab == null)
                    return;

                if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
                {
                    ((MainWindow)App.object_0).cActionForm_0.bCheck = ((MainWindow)App.object_0).cActionForm_0.bRadio = ((MainWindow)App.object_0).cActionForm_0.bText = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = ((MainWindow)App.object_0).cActionEdit_0.bText = false;
                }

                // A tab with IsSaveOptionEnabled false is closed through CloseTab without any
                // prompt.
                if (!currentTab.IsSaveOptionEnabled)
                {
                    App.AppViewModel.TabsViewModel.CloseTab(currentTab);
                    return;
                }

                string sMessage = string.Format(cResourceManager.GetString("IDS_BEFORESAVE"), currentTab.PdfName);
                if (((MainWindow)App.object_0).frmClose_0 != null)
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmClose_0, null);
                if (((MainWindow)App.object_0).frmAlertBox_0 != null) ((MainWindow)App.object_0).frmAlertBox_0 = null;
                ((MainWindow)App.object_0).frmAlertBox_0 = new frmAlertBox(sMessage, MessageBoxButton.YesNoCancel);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, (Window)App.object_0, true);

                // Reads the same result codes as Btn_close_ClickAsync, but closes the given tab
                // through CloseTab. It also passes false to Save where Btn_close_ClickAsync passes
                // true.
                switch (((MainWindow)App.object_0).int_0)
                {
                    case 1:
                        App.AppViewModel.TabsViewModel.CloseTab(currentTab);
                        break;
                    case 3:
                        if (bcloseAll)
                            App.AppViewModel.TabsViewModel.CloseTab(currentTab);
                        break;
                    case 0:
                        // The tab is captured by the lambda, so PdfFullPath is read on the worker
                        // thread when Save starts.
                        await Task.Run(() => ((ucMain)((MainWindow)App.object_0).oMain).Save(currentTab.PdfFullPath, false));
                        if (bcloseAll)
                            App.AppViewModel.TabsViewModel.CloseTab(currentTab);
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16($"ucHeader:: closeCurrrenttab: ", ex, true);
            }
        }
        #endregion Close Button


        /// <summary>
        /// Toggles between maximized and normal. Each direction also moves the home page margins
        /// and swaps the button icon, its hover image and its tooltip.
        /// </summary>
        private void btn_maximise_Click(object sender, RoutedEventArgs e)
        {
            object resource = null;
            object hoverresource = null;

            if (_parent != null)
            {
                // Maximizing narrows the left margins of the home page lists to 70; restoring sets
                // them back to 112 and 115.
                if (_parent.WindowState != WindowState.Maximized)
                {
                    //To adjust the window maximize and we need to change the margine
                    ((ucHome)((MainWindow)App.object_0).oHome).txtRecommendedTools.Margin = new Thickness(70, 0, 100, 0);
                    ((ucHome)((MainWindow)App.object_0).oHome).grdrecentlist.Margin = new Thickness(70, 0, 40, 0);

                    resource = System.Windows.Application.Current.MainWindow.TryFindResource("restore_appDrawingImage");
                    hoverresource = System.Windows.Application.Current.MainWindow.TryFindResource("restore_apphoverDrawingImage");

                    btn_maximise.ToolTip = cResourceManager.GetString("IDS_RESTORE");


                    // EnsureHandle creates the native window handle if it does not exist yet, so
                    // MonitorFromWindow always gets a valid handle.
                    IntPtr handle = new WindowInteropHelper(_parent).EnsureHandle();
                    var monitor = NativeMethods.MonitorFromWindow(handle, 2); // MONITOR_DEFAULTTONEAREST
                    var primaryMonitor = NativeMethods.MonitorFromWindow(IntPtr.Zero, 1); // MONITOR_DEFAULTTOPRIMARY

                    // When the window is nearest to a monitor other than the primary one, its size
                    // limits come from the whole virtual screen and not from the primary screen
                    // alone.
                    if (monitor != primaryMonitor)
                    {
                        // dual monitor
                        var allScreens = System.Windows.Forms.Screen.AllScreens;
                        if (allScreens != null && allScreens.Length > 1)
                        {
                            // not primary monitor 
                            var secondaryScreen = allScreens.FirstOrDefault(s => !s.Primary);
                            if (secondaryScreen != null)
                            {
                                // h1 is the height the system reserves outside the working area.
                                // For example, Bounds.Height 1080 and WorkingArea.Height 1040 give
                                // h1 = 40; with a caption height of 23, MaxHeight becomes
                                // VirtualScreenHeight minus 17.
                                double h1 = secondaryScreen.Bounds.Height - secondaryScreen.WorkingArea.Height;
                                _parent.MaxHeight = SystemParameters.VirtualScreenHeight - (h1 - SystemParameters.WindowCaptionHeight);
                                _parent.MaxWidth = SystemParameters.VirtualScreenWidth;
                            }
                        }

                    }
                    else
                    {
                        // On the primary monitor the limits are 5 units smaller than the maximized
                        // primary screen size in each direction.
                        _parent.MaxHeight = SystemParameters.MaximizedPrimaryScreenHeight - 5;
                        _parent.MaxWidth = SystemParameters.MaximizedPrimaryScreenWidth - 5;
                    }

                    // The state is set after MaxHeight and MaxWidth so the maximized window is
                    // sized within those limits.
                    _parent.WindowState = WindowState.Maximized;
                }
                else
                {
                    //To adjust the window maximize and we need to change the margine
                    ((ucHome)((MainWindow)App.object_0).oHome).txtRecommendedTools.Margin = new Thickness(112, 0, 100, 0);
                    ((ucHome)((MainWindow)App.object_0).oHome).grdrecentlist.Margin = new Thickness(115, 0, 40, 0);

                    resource = System.Windows.Application.Current.MainWindow.TryFindResource("maximize_appDrawingImage");
                    hoverresource = System.Windows.Application.Current.MainWindow.TryFindResource("maximize_hoverappDrawingImage");

                    _parent.WindowState = WindowState.Normal;

                    btn_maximise.ToolTip = cResourceManager.GetString("IDS_MAXIMIZE");
                }
                // Content holds the normal icon and Tag holds the hover icon. TryFindResource
                // gives null when a key is missing, and the casts pass that null through.
                if (btn_maximise != null)
                {
                    //To change Icon
                    btn_maximise.Content = (System.Windows.Media.DrawingImage)resource;
                    btn_maximise.Tag = (System.Windows.Media.DrawingImage)hoverresource;
                }
            }
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.MaximizeBtn.ToString(), cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true);
        }

        private void btn_minimise_Click(object sender, RoutedEventArgs e)
        {
            // Dereferences _parent without a check, so this handler depends on Loaded having
            // already set it.
            _parent.WindowState = WindowState.Minimized;
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.MinimizeBtn.ToString(), cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true);
        }

        public void UpdateUIData()
        {
            try
            {
                // The button is collapsed first, so any status other than the three listed leaves
                // it hidden. The method is public so it can be called again after the status
                // changes.
                btn_registerNow.Visibility = Visibility.Collapsed;

                // to apply trial version reminder logic
                switch (((MainWindow)App.object_0).GetProductStatus())
                {
                    case cClientEnum.enProductStatus.Trial:
                        btn_registerNow.Visibility = Visibility.Visible;
                        break;
                    case cClientEnum.enProductStatus.TrialExpired:
                        btn_registerNow.Visibility = Visibility.Visible;
                        break;
                    case cClientEnum.enProductStatus.Expired:
                        btn_registerNow.Visibility = Visibility.Visible;
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16($"ucHeader:: UpdateUIData: ", ex, true);
            }
        }

        private void SetToolTipForControls()
        {
            //Main Header
            btnHome.ToolTip = cResourceManager.GetString("IDS_HOME");
            btnUndo.ToolTip = cResourceManager.GetString("IDS_UNDO");
            btnRedo.ToolTip = cResourceManager.GetString("IDS_REDO");
            btnSave.ToolTip = cResourceManager.GetString("IDS_SAVE");
            btnOpen.ToolTip = cResourceManager.GetString("IDS_BTN_OPEN");
            btnPrint.ToolTip = cResourceManager.GetString("IDS_PRINT");

            btn_registerNow.ToolTip = cResourceManager.GetString("IDS_ACTIVATION");
            btn_minimise.ToolTip = cResourceManager.GetString("IDS_MINIMIZE");
            btn_maximise.ToolTip = cResourceManager.GetString("IDS_MAXIMIZE");
            btnUserGuide.ToolTip = cResourceManager.GetString("IDS_USERGUIDE");

            // Language names are fixed strings in their own language rather than resource lookups,
            // so the menu reads the same whatever the UI language is.
            mnuEnglish.Header = "English";
            mnuJapanese.Header = "日本語 (Japanese)";
            mnuGerman.Header = "Deutsch (German)";
            mnuSpanish.Header = "Español (Spanish)";
            mnuSwedish.Header = "Svenska (Swedish)";
            mnuItalian.Header = "Italiano (Italian)";
            mnuNorwegian.Header = "Norsk (Norwegian)";
            mnuFrench.Header = "Français (French)";
            mnuFinnish.Header = "Suomi (Finnish)";
            mnuPortuguese.Header = "Português Brasileiro (Portuguese)";
            mnuDutch.Header = "Nederlands (Dutch)";
            mnuRussian.Header = "Русский (Russian)";
            mnuDanish.Header = "Danske (Danish)";
        }

        private void btn_registerNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Show_Activation((Window)App.object_0); // modalwindow
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ActivateBtn.ToString(), cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true);
        }

        internal void btnUndo_Click(object sender, RoutedEventArgs e)
        {
            // smethod_126 returns the viewer host. When its comViewer is visible, undo goes
            // through ComPdfKit; otherwise it goes through PDFActionManager on the single-thumb
            // PdfDocumentView.
            var comViewer = cGlobalSettings.smethod_126();
            if (comViewer.comViewer.Visibility != Visibility.Collapsed)
            {
                // After undoing, the page is redrawn and scrolled back to the selected page.
                ComPdfKit.Undo();
                ComPdfKit.RefreshPage(comViewer);
                ComPdfKit.ScrollToSelectedPage(comViewer);
            }
            else
            {
                var pdfDocumentView = (PdfDocumentView)comViewer.singleThumbDocViewer;
                PDFActionManager.smethod_1().Undo(pdfDocumentView);
                // After undoing, the enable state and annotation state are refreshed from the
                // view's new history.
                PDFActionManager.smethod_1().SetEnableStatus(pdfDocumentView);
                PDFActionManager.smethod_1().SetAnnotationsStatus(pdfDocumentView);
            }
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UndoBtn.ToString(), cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true);
        }

        internal void btnRedo_Click(object sender, RoutedEventArgs e)
        {
            var comViewer = cGlobalSettings.smethod_126();
            // Same split as btnUndo_Click with the test reversed. On this branch the document view
            // comes from smethod_124 rather than from singleThumbDocViewer.
            if (comViewer.comViewer.Visibility == Visibility.Collapsed)
            {
                var pdfDocumentView = cGlobalSettings.smethod_124();
                PDFActionManager.smethod_1().Redo(pdfDocumentView);
                PDFActionManager.smethod_1().SetEnableStatus(pdfDocumentView);
                PDFActionManager.smethod_1().SetAnnotationsStatus(pdfDocumentView);
            }
            else
            {
                ComPdfKit.Redo();
                ComPdfKit.RefreshPage(comViewer);
                ComPdfKit.ScrollToSelectedPage(comViewer);
            }
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RedoBtn.ToString(), cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true);
        }


        #endregion

        #region Events

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).cHome_0.ShowPDFFileDialog();
                ((MainWindow)App.object_0).DefaultSettings(eMainAction.Views, eLeftNavigation.Home);
                cGlobalSettings.smethod_124().AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16($"ucHeader::btnOpen_Click:", ex, true);
            }
        }


        #region Menu

        private void btn_menu_Click(object sender, RoutedEventArgs e)
        {
            // Both branches call method_35 with the current value of bool_2.
            if (((MainWindow)App.object_0).bool_2) //open
                ((MainWindow)App.object_0).method_35(true);
            else
                ((MainWindow)App.object_0).method_35(false);
        }
        /// <summary>
        /// Printing the document
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Printing runs on a new STA thread, because WPF UI and print dialogs need a
                // single-threaded apartment. The catch below covers only creating and starting
                // that thread, not PrintCommand itself.
                ThreadStart start = () => ((MainWindow)App.object_0).PrintCommand();
                var thread = new Thread(start) { ApartmentState = ApartmentState.STA };
                thread.Start();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16($"ucHeader::btnPrint_Click:", ex, true);
            }
        }

        /// <summary>
        /// Save the document
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal async void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // method_2 supplies the save path; the save then runs off the UI thread.
                string url = cGlobalSettings.smethod_126().method_2();//Get Save file path

                await Task.Run(() =>
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).Save(url, true);
                });


                // Reached only when the save completes without an exception, so a failed save is
                // logged but not tracked.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SaveBtn.ToString(), cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHeader::btnSave_Click:", ex, true);
            }

        }

        /// <summary>
        /// Reset the Home Page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var comViewer = cGlobalSettings.smethod_126();
                // If SaveAndReload returns false, the handler returns and the user stays in the
                // document view; when there is no viewer, it goes straight to the home page.
                if (comViewer != null)
                {
                    if (((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(comViewer))
                    {
                        cGlobalSettings.smethod_124().AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                    }
                    else
                        return;
                }
                // Giving oHome a higher z-index than oMain (101 over 100) brings the home page to
                // the front without unloading the main view.
                Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oMain, 100);
                Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oHome, 101);
                ((ucMain)((MainWindow)App.object_0).oMain).grdBottom.Visibility = Visibility.Visible;
                ((ucMain)((MainWindow)App.object_0).oMain).grdDropImage.Visibility = Visibility.Collapsed;

                ((ucHome)((MainWindow)App.object_0).oHome).zControl_Loaded(null, null);
                ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Collapsed;
                ((MainWindow)App.object_0).btnHome.Visibility = Visibility.Visible;
                ((MainWindow)App.object_0).SelectionType = (int)SelectionTypes.None;     // To show grid on the left side of Home
                ((MainWindow)App.object_0).UpdateSaveSaveAsOtherOptions(true);
                // Any open signature list window is closed so it does not remain over the home
                // page.
                if (((MainWindow)App.object_0).frmSignatureList_0 != null) // if user clicks on home button then close signature window
                    ((MainWindow)App.object_0).frmSignatureList_0.Close();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BacktoHomeBtn.ToString(), cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16($"ucHeader::btnHome_Click:", ex, true);
            }

        }
        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove must only be called while the left button is down, or it throws; that
                // is why it is checked here.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    _parent.DragMove();
                // A double click on a Border (the empty header area, not a button) toggles
                // maximize through the same handler as the button, passing null sender and args.
                if (e.ClickCount >= 2)
                {
                    if (e.OriginalSource is Border)
                    {
                        btn_maximise_Click(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16($"ucHeader::UserControl_MouseLeftButtonDown:", ex, true);
            }
        }
        #endregion



        #region Menu Language ContextMenu
        private void stkLang_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // Opens the language menu directly below the language panel on a left click,
                // instead of waiting for a right-click context menu.
                this.mnuLang.IsOpen = true;
                this.mnuLang.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                this.mnuLang.PlacementTarget = this.stkLang;
            }
        }

        private void SetLanguageFlagImage()
        {
            // method_24 returns the saved language code. Each known code selects a flag resource,
            // and any other code, including null, shows the English flag.
            switch (cGlobalSettings.cScanSettings_0.method_24())
            {
                case "de":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Deutsch.png", UriKind.Relative));
                    break;
                case "en":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/English.png", UriKind.Relative));
                    break;
                case "ja":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Japanese.png", UriKind.Relative));
                    break;
                case "es":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Spanish.png", UriKind.Relative));
                    break;
                case "sv":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Swedish.png", UriKind.Relative));
                    break;
                case "it":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Italiano.png", UriKind.Relative));
                    break;
                case "no":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Norsk.png", UriKind.Relative));
                    break;
                case "fr":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Francais.png", UriKind.Relative));
                    break;
                case "fi":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Finnish.png", UriKind.Relative));
                    break;
                case "ptbr":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Portugues.png", UriKind.Relative));
                    break;
                case "nl":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Nederlands.png", UriKind.Relative));
                    break;
                case "ru":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Russian.png", UriKind.Relative));
                    break;
                case "da":
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/Danske.png", UriKind.Relative));
                    break;
                default:
                    imgLang.Source = new BitmapImage(new Uri(@"/Resources/Flags/English.png", UriKind.Relative));
                    break;
            }
        }

        /// <summary>
        /// Handles a language menu click by reading the language code from the clicked item's Tag;
        /// an item with no Tag does nothing.
        /// </summary>
        private void mnuDanish_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                object tagInfo = (e.Source as MenuItem).Tag;
                if (tagInfo != null)
                {
                    string sLanguage = tagInfo.ToString();
                    // The comparison ignores case, and picking the language already in use does
                    // nothing, so no restart is offered.
                    if (string.Compare(cGlobalSettings.cScanSettings_0.method_24(), sLanguage, true) != 0)
                    {
                        string sMessage = cResourceManager.GetString("IDS_RESTART_CONFIRM_MSG");
                        ((MainWindow)App.object_0).frmAlertBox_0 = new frmAlertBox(sMessage, MessageBoxButton.YesNo);
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, (Window)App.object_0, true);
                        // Only result 0 continues; any other answer leaves the language unchanged.
                        if (((MainWindow)App.object_0).int_0 != 0)
                            return;
                        else
                        {
                            // The language is stored and saved before RestartApp, so the new
                            // process starts with the chosen language.
                            cGlobalSettings.cScanSettings_0.SetLanguage(sLanguage);
                            cGlobalSettings.cScanSettings_0.SaveSettings();
                            ((MainWindow)App.object_0).RestartApp(Process.GetCurrentProcess().Id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this logs through method_17 with only the exception
                // message.
                cGlobalSettings.cLogger_0.method_17($"frmMain|cmLanguage_ItemClicked|{ex.Message}", false);
            }
        }
        #endregion


        #endregion


        private void btnUserGuide_Click(object sender, RoutedEventArgs e)
        {
            // Opens the user guide address through AppFunctions.smethod_1.
            AppFunctions.smethod_1("https://www.docs-vendor.example/user-guide/");
        }
        #endregion
    }
}
