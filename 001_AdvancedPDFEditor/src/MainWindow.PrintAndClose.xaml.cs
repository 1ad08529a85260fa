/*
 * Handles the window-level work of the main editor: messages forwarded from another launch of the
 * app, hit testing and clicks around the header's maximise button, printing the selected document,
 * closing the window, keyboard shortcuts, and a few header and security button states. WndProc
 * reads an action code from wParam. It first calls ReadInstanceParams to split a stored '|'
 * parameter string into cGlobalSettings.InstanceParams and App fields, then opens a file, shows
 * settings or the window, assigns a printer or starts a worker thread. StartPrintPDFOperation
 * depends on LoadPDFDocumentForPrint to fill pdfDocumentView_0 from the selected thumbnail view;
 * it seeds a print dialog from stored preferences, prints, saves the chosen settings back, and
 * drops the view at the end. Most members reach the window through App.object_0 cast to MainWindow
 * rather than through this, and they log errors through cGlobalSettings.cLogger_0 instead of
 * rethrowing them.
 */
#region Using Directives

using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.PdfViewer;
using AdvancedPDFEditor.ControlMethods;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Diagnostics;
using AdvancedPDFEditor.AppClasses;
using System.Windows.Interop;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using Microsoft.Win32;
using TelveVio;
using cSingleInstanceAppMutex;

#endregion

namespace AdvancedPDFEditor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// WM_NCHITTEST (0x84) is the message Windows sends to ask which part of the window lies
        /// under the cursor; WndProc answers it for the area around the header's maximise button.
        /// </summary>
        private const int WM_NCHITTEST = 132;
        /// <summary>
        /// WM_NCLBUTTONDOWN (0xA1) reports a left-button press inside an area that hit testing
        /// classed as non-client.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 161;
        /// <summary>
        /// HTMAXBUTTON is the standard hit-test code for the maximize button, returned from the
        /// WM_NCHITTEST branch below.
        /// </summary>
        private const int HTMAXBUTTON = 9;

        #region DECLARATION

        /// <summary>
        /// The signature matches the WPF HwndSourceHook delegate. Setting bHandled to true stops
        /// default processing and makes the returned pointer the message result; when it stays
        /// false the returned value is not used.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr
                         lParam, ref bool bHandled)
        {
            // Any exception is logged with the message number, and the method still returns zero.
            try
            {
                // A message from another instance carries an action code in wParam, and each
                // branch below picks its work from that code.
                if (((WinSingleInstance.WM_SHOWFIRSTINSTANCE == msg)))
                {
                    // The parameters are read before any branch runs, so the App fields the
                    // branches use (InputPDFPath, VirtualPrinterName, UserEmail,
                    // VirtualDriverPath) already hold this message's values. The action code is
                    // passed through so that codes 1 and 11 can take their positional value.
                    ReadInstanceParams((int)wParam);
                    cGlobalSettings.cLogger_0.method_17("WM_SHOWFIRSTINSTANCE call, m.WParam: " + wParam, false);
                    // Code 1 opens the file named by the first parameter and swaps the main area
                    // to the views action panel: it shows the bottom grid and hides the drop-image
                    // grid.
                    if (wParam.ToInt32() == 1)
                    {
                        OpenLateState(App.InputPDFPath);
                        SelectionType = 3;
                        ((ucMain)oMain).stkChildrens.Children.Clear();                      
                        ((ucMain)oMain).stkChildrens.Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
                        ((ucMain)((MainWindow)App.object_0).oMain).grdBottom.Visibility = Visibility.Visible;
                        ((ucMain)((MainWindow)App.object_0).oMain).grdDropImage.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // The remaining codes are as follows: 2 opens the general settings tab, 3
                        // shows the window, 4 assigns the default printer and shows the window, 5
                        // assigns the printer only, 6 to 10 start worker threads, and 11 handles
                        // the virtual printer.
                        if (wParam.ToInt32() == 2)
                        {
                            // Only this branch, code 5, code 1 and unknown codes reach
                            // ResetInstanceParams. The other branches return with the values read
                            // above still in place.
                            ResetInstanceParams();
                            Show_Setting(this, Views.frmSettings.enSettingsTabs.GeneralSetting);
                            return System.IntPtr.Zero;
                        }
                        else if (wParam.ToInt32() == 3)
                        {
                            ShowWindow();
                            return System.IntPtr.Zero;
                        }
                        else if (wParam.ToInt32() == 4)
                        {
                            AssignDefaultPrinter(App.UserEmail, App.VirtualDriverPath, -1);
                            ShowWindow();
                            return System.IntPtr.Zero;
                        }
                        else if (wParam.ToInt32() == 6)
                        {
                            // ProcessIOFile runs on its own thread, so the message returns at
                            // once. App.ProcessMessage is cleared right after the thread starts,
                            // not when it finishes.
                            var fileconversionThread = new Thread((ThreadStart) ProcessIOFile);
                            fileconversionThread.Start();
                            App.ProcessMessage = false;
                            return System.IntPtr.Zero;
                        }
                        else if (wParam.ToInt32() == 5)
                        {
                            // Code 5 does not return here. It continues to the ResetInstanceParams
                            // call after the if-chain.
                            AssignDefaultPrinter(App.UserEmail, App.VirtualDriverPath, -1);
                        }
                        else if (wParam.ToInt32() == 7)
                        {
                            // Codes 7 to 10 each start one method on a new thread and return at
                            // once, without waiting for it to finish.
                            new Thread(new ThreadStart(print_pdf)).Start();
                            return System.IntPtr.Zero;
                        }
                        else if (wParam.ToInt32() == 8)
                        {
                            new Thread(new ThreadStart(printdialog_pdf)).Start();
                            return System.IntPtr.Zero;
                        }
                        else if (wParam.ToInt32() == 9)
                        {
                            new Thread(new ThreadStart(imagestopdf)).Start();
                            return System.IntPtr.Zero;
                        }
                        else if (wParam.ToInt32() == 10)
                        {
                            new Thread(new ThreadStart(settings_pdf)).Start();
                            return System.IntPtr.Zero;
                        }
                        else if (wParam.ToInt32() == 11)
                        {
                            // For code 11, ReadInstanceParams(11) has already copied the first
                            // parameter into App.VirtualPrinterName. The system printer is changed
                            // only when that value is non-empty.
                            cGlobalSettings.cLogger_0.method_15("...param virtual printer loaded...", isMSG: false, isConsole: true);
                            try
                            {
                                if (!string.IsNullOrEmpty(App.VirtualPrinterName))
                                {
                                    cGlobalSettings.cLogger_0.method_15("...virtual printer path..." + App.VirtualPrinterName, isMSG: false, isConsole: true);

                                    AssignDefaultToSystemPrinter();
                                }
                            }
                            catch (Exception ex)
                            {
                                // The exception is logged locally, so a printer failure still ends
                                // with a normal zero return instead of reaching the outer handler.
                                cGlobalSettings.cLogger_0.method_16("error:", ex, isNotDispatcher: true);
                            }
                            return System.IntPtr.Zero;
                        }
                    }
                    // This point is reached by code 1, code 5 and any code not listed above.
                    ResetInstanceParams();
                    return System.IntPtr.Zero;
                }
                // The branch answers hit tests only for an area around the header's maximise
                // button.
                if (Int32.Equals(msg, WM_NCHITTEST))
                {
                    try
                    {
                        // lParam packs screen coordinates: the low 16 bits hold X and the high 16
                        // bits hold Y. For example, 0x01F40320 gives X = 0x0320 = 800 and Y =
                        // 0x01F4 = 500.
                        int mouseX = lParam.ToInt32() & 0xFFFF;
                        int mouseY = (int)(lParam.ToInt32() >> 16);
                        ucHeader ucHeadert;
                        if (this.WindowState == WindowState.Maximized)
                        {
                            ucHeadert = ((MainWindow)App.object_0).oHeader;
                        }
                        else
                        {
                            ucHeadert = ((MainWindow)App.object_0).oHeader;
                        }
                        // The box starts at the button's top-left corner on screen and is 1.5
                        // times the button's Width and Height. For example, a 46x30 button gives a
                        // 69x45 box that reaches right and down from that corner.
                        var screenLocationOfControl = ucHeadert.btn_maximise.PointToScreen(new Point());
                        var mouseOverControl = new Rect(screenLocationOfControl, new Size(ucHeadert.btn_maximise.Width * 1.5, ucHeadert.btn_maximise.Height * 1.5));
                        if (mouseOverControl.Contains(new Point(mouseX, mouseY)))
                        {
                            // HTMAXBUTTON is returned in every case, but it only takes effect when
                            // bHandled is true, meaning the cursor is inside the box. Otherwise
                            // default hit testing decides.
                            bHandled = true;
                        }
                        return (IntPtr)HTMAXBUTTON;
                    }
                    catch (OverflowException)
                    {
                        bHandled = true;
                    }
                }
                else if (msg == WM_NCLBUTTONDOWN)
                {
                    // Because the hit test reports this area as the maximize button, a press there
                    // arrives as a non-client message instead of a WPF mouse event. It is checked
                    // against the same 1.5x box as above.
                    int mouseX = lParam.ToInt32() & 0xFFFF;
                    int mouseY = (int)(lParam.ToInt32() >> 16);
                    ucHeader ucHeadert;
                    if (this.WindowState == WindowState.Maximized)
                    {
                        ucHeadert = ((MainWindow)App.object_0).oHeader;
                    }
                    else
                    {
                        ucHeadert = ((MainWindow)App.object_0).oHeader;
                    }
                    var screenLocationOfControl = ucHeadert.btn_maximise.PointToScreen(new Point());
                    var mouseOverControl = new Rect(screenLocationOfControl, new Size(ucHeadert.btn_maximise.Width * 1.5, ucHeadert.btn_maximise.Height * 1.5));
                    if (mouseOverControl.Contains(new Point(mouseX, mouseY)))
                    {
                        bHandled = true;
                        // The WPF button's click is raised through its UI Automation invoke
                        // pattern, so the button's own handler performs the maximise or restore.
                        var p = new ButtonAutomationPeer((Button)ucHeadert.btn_maximise).GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                        if (p != null)
                            p.Invoke();
                    }
                }
                else
                {
                    // Every other message is left for default processing.
                    bHandled = false;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and bHandled keeps whatever value it had
                // when the error happened.
                cGlobalSettings.cLogger_0.method_17(string.Format("WndProc({0})|Error:{1}", msg.ToString(), ex.Message), false);

            }
            return System.IntPtr.Zero;
        }

        /// <summary>
        /// Reads the "param" setting (empty by default), splits it on '|', and stores the parts in
        /// cGlobalSettings.InstanceParams for other code to use. Named values are found by a
        /// case-insensitive prefix match, and the value is the text after the first '='. For
        /// example, "C:\a.pdf|nagname=x|path=C:\in.txt" gives InstanceParams[0] = "C:\a.pdf",
        /// App.UserEmail = "x" and App.InputFilePath = "C:\in.txt".
        /// </summary>
        public void ReadInstanceParams(int action_id = -1)
        {
            try
            {
                string command_line = string.Empty;
                command_line = Convert.ToString(cGlobalSettings.smethod_63("param", string.Empty));
                cGlobalSettings.InstanceParams = command_line.Split('|').ToList();
                // FindIndex returns the first matching entry or -1. Because the match is by
                // prefix, a longer key starting with the same letters would also match.
                int index = cGlobalSettings.InstanceParams.FindIndex(delegate (string x) { return x.ToLower().StartsWith("nagname".ToLower()); });

                if (index > -1)
                {
                    string _key2 = cGlobalSettings.InstanceParams[index];
                    // When an entry has no '=', IndexOf returns -1, so Substring(0) keeps the
                    // whole entry.
                    App.UserEmail = _key2.Substring(_key2.IndexOf('=') + 1);
                }

                index = cGlobalSettings.InstanceParams.FindIndex(delegate (string x) { return x.ToLower().StartsWith("licensekey".ToLower()); });

                if (index > -1)
                {
                    string _key2 = cGlobalSettings.InstanceParams[index];
                    App.LicenseKey = _key2.Substring(_key2.IndexOf('=') + 1);
                }

                index = cGlobalSettings.InstanceParams.FindIndex(delegate (string x) { return x.ToLower().StartsWith("path".ToLower()); });

                if (index > -1)
                {
                    string _key2 = cGlobalSettings.InstanceParams[index];
                    App.InputFilePath = _key2.Substring(_key2.IndexOf('=') + 1);
                }

                // Codes 1 and 11 take the first entry by position. An empty setting still splits
                // into one empty string, so index 0 always exists.
                if (action_id == 1)
                    App.InputPDFPath = cGlobalSettings.InstanceParams[0];

                if (action_id == 11)
                    App.VirtualPrinterName = cGlobalSettings.InstanceParams[0];
            }
            catch (Exception Ex)
            {
                // A failure part-way leaves any App fields already set in place.
                cGlobalSettings.cLogger_0.method_16("ReadInstanceParams:: ", Ex, isNotDispatcher: true);
            }
        }
        /// <summary>
        /// Opens a file in a new tab and brings the editor view forward. It returns quietly when
        /// the path is null or the file does not exist.
        /// </summary>
        private void OpenLateState(string stringInputPath = null)
        {
            try
            {
                if (!File.Exists(stringInputPath))
                {
                    return;
                }

                // The main view gets z-index 101 and the home view 100, so the main view draws on
                // top without the home view being removed.
                Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oMain, 101);
                Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oHome, 100);
                ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
                ((ucMain)((MainWindow)App.object_0).oMain).stkPageViewer.Visibility = Visibility.Visible;
                string filePath = stringInputPath;
                // The tab view is created only once and added to grdTab, and later files reuse it.
                App.AppViewModel.TabsViewModel.method_19(filePath);
                if (((MainWindow)App.object_0).ucMultiTabView_0 == null)
                {
                    ((MainWindow)App.object_0).ucMultiTabView_0 = new Views.ucMultiTabView();
                    ((ucMain)((MainWindow)App.object_0).oMain).grdTab.Children.Add(((MainWindow)App.object_0).ucMultiTabView_0);
                }
                // TabItemID counts from 1 while SelectedIndex counts from 0, so an item with ID 3
                // selects index 2. If more than one item is marked selected, SingleOrDefault
                // throws and the error is logged.
                var dta = App.AppViewModel.TabsViewModel.MultiTabItems.Where(x => x.IsSelected).SingleOrDefault();
                if (dta != null)
                    ((MainWindow)App.object_0).ucMultiTabView_0.tabControl.SelectedIndex = dta.TabItemID - 1;
                // After a file opens, the current view's annotation mode is reset to None.
                cGlobalSettings.smethod_124().AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow::OpenPDFViaExplorerMenu", ex, isNotDispatcher: true);
            }
        }
        /// <summary>
        /// Dispatcher.Invoke runs UpdateHeaderUIData on the UI thread and blocks until it finishes,
        /// so this method can be called from worker threads.
        /// </summary>
        public void ChangeRegistrationLinksState(bool bIsFreeTrial)
        {
            try
            {
                this.Dispatcher.Invoke(new Action(UpdateHeaderUIData));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ActivationViewModel.cs:: ChangeRegistrationLinksState(): ", ex, isNotDispatcher: true);
            }
        }

        /// <summary>
        /// Decides the status from two registration checks and a count. Both smethod_1 and
        /// smethod_5 true gives Expired. smethod_1 true alone gives Registered. Otherwise GetNtdr()
        /// above zero gives Trial and zero or less gives TrialExpired. On an exception the value
        /// set so far is returned, starting from Trial.
        /// </summary>
        public cClientEnum.enProductStatus GetProductStatus()
        {
            cClientEnum.enProductStatus _enStatus = cClientEnum.enProductStatus.Trial;
            try
            {
                if (cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.smethod_5())
                    _enStatus = cClientEnum.enProductStatus.Registered;
                else
                    if (cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.smethod_5())
                    _enStatus = cClientEnum.enProductStatus.Expired;
                else
                        if (cGlobalSettings.GetNtdr() > 0)
                    _enStatus = cClientEnum.enProductStatus.Trial;
                else
                    _enStatus = cClientEnum.enProductStatus.TrialExpired;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: GetProductStatus: ", ex, isNotDispatcher: true);
            }
            return _enStatus;
        }
        /// <summary>
        /// Runs on the calling thread. It loads the selected document into a fresh view, seeds a
        /// WinForms print dialog from saved preferences and the document, prints with the user's
        /// choices, and stores those choices for next time.
        /// </summary>
        public void StartPrintPDFOperation()
        {
            try
            {
                AdvancedPDFEditor.Views.ucSingleThumbNailView thumbNailView = cGlobalSettings.smethod_126();

                // cHome_0 is created lazily and is only used here to read and write print
                // preferences.
                if (cHome_0 == null)
                    cHome_0 = new cHome();
                observableCollection_6 = new ObservableCollection<PrintPrefrences>();
                if (pdfDocumentView_0 == null)
                    pdfDocumentView_0 = new PdfDocumentView();
                // The view may be left without a document when loading fails or a tab refresh
                // aborts it; in that case nothing is printed, and the finally block still clears
                // the view.
                LoadPDFDocumentForPrint(thumbNailView);
                if (pdfDocumentView_0.LoadedDocument == null)
                    return;

                System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();

                if (pdfDocumentView_0.PrinterSettings.PageOrientation == PdfViewerPrintOrientation.Landscape)
                    printDialog.PrinterSettings.DefaultPageSettings.Landscape = true;

                // The dialog is set to the full page range, 1 to PageCount. AllowSomePages lets
                // the user narrow it, and the result is read back below.
                printDialog.PrinterSettings.Copies = (short)pdfDocumentView_0.PrinterSettings.Copies;
                int num = pdfDocumentView_0.PageCount;
                printDialog.AllowPrintToFile = true;
                printDialog.AllowSomePages = true;
                printDialog.PrinterSettings.FromPage = 1;
                printDialog.PrinterSettings.ToPage = num;
                printDialog.PrinterSettings.MaximumPage = num;
                printDialog.PrinterSettings.MinimumPage = 1;
                printDialog.UseEXDialog = true;
                System.Drawing.Printing.PrinterSettings.PaperSizeCollection paperSizes = printDialog.PrinterSettings.PaperSizes;
                System.Drawing.Printing.PrinterSettings.PaperSourceCollection paperSources = printDialog.PrinterSettings.PaperSources;
                try
                {
                    // Only the first stored preference entry is used.
                    observableCollection_6 = cHome_0.GetPreferenceData();
                    if (observableCollection_6 != null && observableCollection_6.Count > 0)
                    {
                        if (printDialog.PrinterSettings.DefaultPageSettings != null)
                        {
                            printDialog.PrinterSettings.DefaultPageSettings.Color = observableCollection_6[0].bColor;
                            printDialog.PrinterSettings.DefaultPageSettings.Landscape = observableCollection_6[0].bLandscape;
                        }
                        // A stored duplex value that matches none of these cases leaves the
                        // dialog's default duplex unchanged.
                        switch (observableCollection_6[0].Duplex)
                        {
                            case (int)System.Drawing.Printing.Duplex.Default:
                                printDialog.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Default;
                                break;
                            case (int)System.Drawing.Printing.Duplex.Simplex:
                                printDialog.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Simplex;
                                break;
                            case (int)System.Drawing.Printing.Duplex.Vertical:
                                printDialog.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Vertical;
                                break;
                            case (int)System.Drawing.Printing.Duplex.Horizontal:
                                printDialog.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Horizontal;
                                break;
                        }
                        // Paper size and source are matched by RawKind against what the chosen
                        // printer offers. If nothing matches, the printer default stays.
                        foreach (System.Drawing.Printing.PaperSize paperSize in paperSizes)
                        {
                            if (paperSize.RawKind == observableCollection_6[0].PaperSize)
                            {
                                printDialog.PrinterSettings.DefaultPageSettings.PaperSize = paperSize;
                                break;
                            }
                        }
                        foreach (System.Drawing.Printing.PaperSource paperSource in paperSources)
                        {
                            if (paperSource.RawKind == observableCollection_6[0].PaperSource)
                            {
                                printDialog.PrinterSettings.DefaultPageSettings.PaperSource = paperSource;
                                break;
                            }
                        }
                    }
                    // The collection is cleared so the save step below always builds a new
                    // single-entry list.
                    observableCollection_6 = null;
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("Unable to get print preferrences:", ex, isNotDispatcher: true);
                }
                // A hidden WinForms form is shown, activated and set topmost, then used as the
                // dialog's owner.
                var hiddenFormForDialog = new System.Windows.Forms.Form();
                hiddenFormForDialog.Show();
                hiddenFormForDialog.Activate();
                hiddenFormForDialog.TopMost = true;
                hiddenFormForDialog.Focus();
                hiddenFormForDialog.Visible = false;
                if (printDialog.ShowDialog(hiddenFormForDialog) == System.Windows.Forms.DialogResult.OK)
                {
                    hiddenFormForDialog.Close();
                    // A landscape document is printed in portrait if the user turns landscape off,
                    // but a portrait document is never switched to landscape.
                    if (pdfDocumentView_0.PrinterSettings.PageOrientation == PdfViewerPrintOrientation.Landscape && !printDialog.PrinterSettings.DefaultPageSettings.Landscape)
                        pdfDocumentView_0.PrinterSettings.PageOrientation = PdfViewerPrintOrientation.Portrait;
                    pdfDocumentView_0.PrinterSettings.PageSize = PdfViewerPrintSize.ActualSize;
                    pdfDocumentView_0.PrintFromPage = printDialog.PrinterSettings.FromPage;
                    pdfDocumentView_0.PrintToPage = printDialog.PrinterSettings.ToPage;
                    // The page height and width for the view are taken from the selected paper
                    // size. With no break, the last entry with a matching RawKind wins.
                    // System.Drawing reports these sizes in hundredths of an inch.
                    if (printDialog.PrinterSettings.PaperSources.Count > 0)
                    {
                        int num1 = printDialog.PrinterSettings.DefaultPageSettings.PaperSize.RawKind;
                        foreach (System.Drawing.Printing.PaperSize paperSize in paperSizes)
                        {
                            if (paperSize.RawKind == num1)
                            {
                                pdfDocumentView_0.PrintHeight = (int)paperSize.Height;
                                pdfDocumentView_0.PrintWidth = (int)paperSize.Width;
                            }
                        }
                    }
                    pdfDocumentView_0.PrinterSettings.ShowPrintStatusDialog = false;
                    System.Drawing.Printing.PageSettings pageSettings = new System.Drawing.Printing.PageSettings();
                    pageSettings.PrinterSettings = printDialog.PrinterSettings;
                    System.Drawing.Printing.PrinterResolution printerResolution = new System.Drawing.Printing.PrinterResolution();
                    // bool_13 chooses low resolution, otherwise bool_14 chooses high, and Custom
                    // is used when neither is set.
                    if (thumbNailView.bool_13)
                    {
                        printerResolution.Kind = System.Drawing.Printing.PrinterResolutionKind.Low;
                    }
                    else if (thumbNailView.bool_14)
                    {
                        printerResolution.Kind = System.Drawing.Printing.PrinterResolutionKind.High;
                    }
                    else printerResolution.Kind = System.Drawing.Printing.PrinterResolutionKind.Custom;
                    pageSettings.PrinterResolution = printerResolution;
                    pdfDocumentView_0.Print(printDialog.PrinterSettings.PrinterName, pageSettings);
                    // After printing, the dialog's final settings are saved as a single preference
                    // entry, replacing what was stored. A save failure is logged but does not
                    // affect the print.
                    try
                    {
                        if (observableCollection_6 != null)
                        {
                            observableCollection_6.Clear();
                            observableCollection_6 = null;
                        }
                        observableCollection_6 = new ObservableCollection<PrintPrefrences>();
                        var preferences = new PrintPrefrences()
                        {
                            bColor = printDialog.PrinterSettings.DefaultPageSettings.Color,
                            bLandscape = printDialog.PrinterSettings.DefaultPageSettings.Landscape,
                            PaperSize = printDialog.PrinterSettings.DefaultPageSettings.PaperSize.RawKind,
                            PaperSource = printDialog.PrinterSettings.DefaultPageSettings.PaperSource.RawKind,
                            Duplex = (int)printDialog.PrinterSettings.Duplex
                        };
                        observableCollection_6.Add(preferences);
                        cHome_0.SetPreferenceData(observableCollection_6);
                        observableCollection_6 = null;
                    }

                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("Unable to save print preferrences:", ex, isNotDispatcher: true);
                    }
                    return;
                }
                // When the dialog is cancelled, the hidden owner form is closed and nothing is
                // printed.
                hiddenFormForDialog.Close();
                return;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("StartPrintPDFOperation:", ex, isNotDispatcher: true);
            }
            finally
            {
                // pdfDocumentView_0 is set to null on every exit path, so the next print starts
                // with a new view.
                try
                {
                    this.Dispatcher.Invoke(() =>
                    {
                    });
                    pdfDocumentView_0 = null;
                }
                finally
                {

                }
            }
        }
        /// <summary>
        /// Builds a fresh in-memory copy of the selected tab's document and loads it into
        /// pdfDocumentView_0. The key from thumbNailView.method_0() must exist in dictionary_0, or
        /// the lookup throws and only a log entry results.
        /// </summary>
        private void LoadPDFDocumentForPrint(AdvancedPDFEditor.Views.ucSingleThumbNailView thumbNailView)
        {
            try
            {
                if (cGlobalSettings.dictionary_0[thumbNailView.method_0()] != null)
                {
                    // When bool_12 is set and string_2 is empty, the tab session is refreshed on
                    // the UI thread first. Loading stops if int_0 is then 3, leaving the view
                    // without a document.
                    if (thumbNailView.bool_12 && string.IsNullOrEmpty(thumbNailView.string_2))
                    {
                        this.Dispatcher.Invoke(new Action(thumbNailView.RefreshTabSession));
                        if (((MainWindow)App.object_0).int_0 == 3)
                            return;

                    }
                    // Any document already in the view is unloaded before the new one is loaded.
                    if (pdfDocumentView_0 != null && pdfDocumentView_0.LoadedDocument != null)
                        pdfDocumentView_0.Unload(true);
                    PdfDocument pdfDocument = null;
                    MemoryStream memoryStream = new MemoryStream();
                    PdfLoadedDocument pdfLoadedDocument = null;
                    try
                    {
                        pdfDocument = new PdfDocument();
                        // When bool_0 is set, string_1 is passed as the second constructor
                        // argument; the same flag decides the protect button state in
                        // SetProtectUnprotectIcons.
                        if (thumbNailView.bool_0)
                            pdfLoadedDocument = new PdfLoadedDocument(thumbNailView.method_2(), thumbNailView.string_1);
                        else
                            pdfLoadedDocument = new PdfLoadedDocument(thumbNailView.method_2());


                        // All pages are copied into a new PdfDocument, which is saved to the
                        // stream and loaded into the view. For a 5-page file, ImportPageRange
                        // copies pages 0 to 4.
                        if (pdfLoadedDocument.Pages.Count == 1)
                            pdfDocument.ImportPage(pdfLoadedDocument, pdfLoadedDocument.Pages[0]);
                        else
                            pdfDocument.ImportPageRange(pdfLoadedDocument, 0, pdfLoadedDocument.Pages.Count - 1);

                        pdfDocument.Save(memoryStream);
                        pdfDocumentView_0.Load(memoryStream);

                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("MainWindow:: Window_Closing: ", ex, isNotDispatcher: true);
                    }
                    finally
                    {
                        try
                        {
                            // Both documents are closed whether or not loading worked. The memory
                            // stream is only flushed, not disposed, because it is the stream the
                            // view was loaded from.
                            if (pdfDocument != null)
                                pdfDocument.Close(true);
                            pdfDocument = null;
                            if (pdfLoadedDocument != null)
                                pdfLoadedDocument.Close(true);
                            pdfLoadedDocument = null;
                            if (memoryStream != null)
                                memoryStream.Flush();
                        }
                        finally
                        {

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: LoadPDFDocumentForPrintInner: ", ex, isNotDispatcher: true);

            }
        }
        /// <summary>
        /// The close request is always cancelled first, so the window stays open even if a later
        /// step throws. Closing is then done by the paths below.
        /// </summary>
        private void zControl_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                // A minimized window is restored so any prompt that follows can be seen.
                if (this.WindowState == WindowState.Minimized)
                    this.WindowState = WindowState.Normal;
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    // With one tab, the header's close handler takes over. With several, a
                    // frmClose prompt appears only if some tab has IsSaveOptionEnabled; otherwise
                    // App.smethod_0 and method_32 run straight away.
                    if (App.AppViewModel.TabsViewModel.MultiTabItems.Count == 1)
                    {
                        ((MainWindow)App.object_0).oHeader.Btn_close_ClickAsync(false);
                    }
                    else
                    {
                        var item = App.AppViewModel.TabsViewModel.MultiTabItems.Where(x => x.IsSaveOptionEnabled).FirstOrDefault();
                        if (item != null)
                        {
                            // A new frmClose replaces any earlier one on every close attempt.
                            if (((MainWindow)App.object_0).frmClose_0 != null)
                                ((MainWindow)App.object_0).frmClose_0 = null;
                            ((MainWindow)App.object_0).frmClose_0 = new Views.frmClose();
                            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmClose_0, null, true);
                        }
                        else
                        {
                            App.smethod_0();
                            ((MainWindow)App.object_0).method_32();
                        }
                    }
                }
                else
                {
                    // With no tabs open, the window takes the same path as several tabs with
                    // nothing to save.
                    App.smethod_0();
                    ((MainWindow)App.object_0).method_32();
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: Window_Closing: ", ex, isNotDispatcher: true);
            }
        }
        /// <summary>
        /// Returns true whenever smethod_5() is true, whatever smethod_1() returns, and shows the
        /// activation window before returning.
        /// </summary>
        public bool ApplicationShouldTrialExpire()
        {
            if (!cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.smethod_5())
            {
                ((MainWindow)App.object_0).Show_Activation((Window)App.object_0);
                return true;
            }
            if (cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.smethod_5())
            {
                ((MainWindow)App.object_0).Show_Activation((Window)App.object_0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ctrl+Z, Ctrl+Y and Ctrl+F act only while at least one tab is open. The modifier test
        /// also matches combinations that include Ctrl, such as Ctrl+Shift+Z. The event is not
        /// marked handled, so the key keeps routing.
        /// </summary>
        private void zControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Undo and redo go through the header's click handlers with null arguments, so
                // they take the same path as the toolbar buttons.
                if (e.Key == Key.Z && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                        ((MainWindow)App.object_0).oHeader.btnUndo_Click(null, null);
                if (e.Key == Key.Y && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                        ((MainWindow)App.object_0).oHeader.btnRedo_Click(null, null);
                if (e.Key == Key.F && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                        ((ucMain)((MainWindow)App.object_0).oMain).txtSearch.Focus();

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: Window_PreviewKeyDown: ", ex, isNotDispatcher: true);
            }
        }
        /// <summary>
        /// Refreshes the current document view's title asterisk and page count, then updates the
        /// undo and redo state.
        /// </summary>
        internal void SetAsterikWithUndoRedo()
        {
            try
            {
                var documentView = cGlobalSettings.smethod_124();
                PDFActionManager.smethod_1().UpdateTitleAsterisk(documentView);
                PDFActionManager.smethod_1().UpdatePageCount(documentView);

                cGlobalSettings.RefreshUndoRedoState();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainWindow:: SetAsterikWithUndoRedo: ", ex, isNotDispatcher: true);
            }
        }
        /// <summary>
        /// The protect and unprotect buttons are always enabled opposite to each other. When the
        /// current item has bool_0 set, only Unprotect is enabled. When it is clear or there is no
        /// current item, only Protect is enabled.
        /// </summary>
        internal void SetProtectUnprotectIcons(string value)
        {
            try
            {
                var item = cGlobalSettings.smethod_126();
                if (item != null && item.bool_0)
                {
                    ((MainWindow)App.object_0).ucAction_Security_0.btnProtect.IsEnabled = false;
                    ((MainWindow)App.object_0).ucAction_Security_0.btnUnprotect.IsEnabled = true;
                }
                else
                {
                    ((MainWindow)App.object_0).ucAction_Security_0.btnProtect.IsEnabled = true;
                    ((MainWindow)App.object_0).ucAction_Security_0.btnUnprotect.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("SetProtectUnprotectIcons:", ex, isNotDispatcher: true);
            }
        }
        #endregion
    }
}
