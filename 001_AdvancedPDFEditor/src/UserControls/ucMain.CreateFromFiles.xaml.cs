/*
 * Each method lets the user pick a source file in an open dialog, converts it to PDF on a
 * background task through PdfCreate.Instance, and then shows the result in the tab view. All five
 * follow one sequence: disable the main window, call method_45 with the conversion kind, derive
 * the output path, and await the conversion. On success the output path goes to method_47 and
 * TabsViewModel.method_19, the multi-tab view is pointed at the selected tab or created, and the
 * bottom grid and page viewer are shown. A false result or any exception calls method_46,
 * re-enables the window and shows the IDS_CREATE_EXCEPTION_MSG text through method_34. SvgToPdf
 * alone accepts several files and sends them to one conversion.
 */
using AdvancedPDFEditor.AppClasses;
using Microsoft.Win32;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using AdvancedPDFEditor.Views;
using AdvancedPDFEditor.ViewModel;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using TelveVio;



namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucMain.xaml
    /// </summary>
    public partial class ucMain : UserControl
    {
        /// <summary>
        /// Converts one .txt file. Because the method is async void, callers cannot await it or
        /// catch its exceptions, so every failure has to be handled by the try block inside it.
        /// </summary>
        public async void TextToPdf()
        {
            try
            {
                string initpath = string.Empty;
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Text file (*.txt)|*.txt";
                openFileDialog1.Multiselect = false;
                openFileDialog1.Title = "Open";
                // ShowDialog returns a nullable bool. Comparing it with true means both cancel
                // (false) and null do nothing: no window state changes and no message appears.
                var dialogResult = openFileDialog1.ShowDialog();
                if (dialogResult == true)
                {
                    // Disabling the whole main window blocks input while the conversion runs.
                    // Every later branch, including the catch, sets IsEnabled back to true; if one
                    // did not, the window would stay unusable.
                    App.Current.MainWindow.IsEnabled = false;
                    // After this call, method_46 runs on each later path (success, false result or
                    // exception), so the two calls stay paired.
                    method_45(eActionConvert.TextToPDF);
                    bool conversionStatus = false;
                    // The returned path is both the conversion target and OutputFilePath, so the
                    // file written is the same file handed to method_47 and method_19 afterwards.
                    initpath = GetFileNameWhenfilealreadyexist(openFileDialog1.FileName);
                    string OutputFilePath = initpath;
                    // Task.Run keeps the conversion off the UI thread. The await resumes on the
                    // WPF dispatcher context, which is why the code after it can touch window
                    // controls directly.
                    conversionStatus = await Task.Run(() => PdfCreate.Instance.AsposeTxtToPdfConvert(openFileDialog1.FileName, initpath));
                    // A false return takes the else branch. An exception inside the task is
                    // rethrown by the await and reaches the catch instead, which shows the same
                    // message.
                    if (conversionStatus)
                    {
                        // method_46 runs before method_47 and method_19 receive the output path
                        // and the conversion kind, keeping the same order as on the failure paths.
                        method_46();
                        method_47(OutputFilePath, eActionConvert.TextToPDF, false);
                        App.AppViewModel.TabsViewModel.method_19(OutputFilePath);
                        // SingleOrDefault yields null when no tab is selected and throws if more
                        // than one is. In that case the catch re-enables the window and shows the
                        // error message even though the conversion returned true.
                        var _currentTabItem = App.AppViewModel.TabsViewModel.MultiTabItems
                        .Where(x => x.IsSelected)
                        .SingleOrDefault();
                        // With no selected tab, the tab view is neither selected nor created, but
                        // the visibility changes below still run.
                        if (_currentTabItem != null)
                        {
                            // When a tab view exists, TabItemID is turned into a zero-based index
                            // by subtracting one, so an item with ID 3 selects index 2. Otherwise
                            // a new view is created and added to grdTab, and SelectedIndex is not
                            // set.
                            if (((MainWindow)App.Current.MainWindow).ucMultiTabView_0 != null)
                            {
                                ((MainWindow)App.Current.MainWindow).ucMultiTabView_0.tabControl.SelectedIndex = _currentTabItem.TabItemID - 1;
                            }
                            else
                            {
                                ((MainWindow)App.Current.MainWindow).ucMultiTabView_0 = new Views.ucMultiTabView();
                                ((MainWindow)App.Current.MainWindow).oMain.grdTab.Children.Add(((MainWindow)App.Current.MainWindow).ucMultiTabView_0);
                            }
                        }
                        ((MainWindow)App.Current.MainWindow).oMain.grdBottom.Visibility = Visibility.Visible;
                        ((MainWindow)App.Current.MainWindow).oMain.grdDropImage.Visibility = Visibility.Collapsed;
                        ((MainWindow)App.Current.MainWindow).oMain.stkPageViewer.Visibility = Visibility.Visible;
                        // Re-enabling comes after the visibility changes, so the window accepts
                        // input only once the page viewer is showing.
                        App.Current.MainWindow.IsEnabled = true;
                    }
                    else
                    {
                        // method_46 runs and the window is enabled again before the message is
                        // shown, the same order the catch uses.
                        method_46();
                        App.Current.MainWindow.IsEnabled = true;
                        ((MainWindow)App.Current.MainWindow).method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.Current.MainWindow, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception object is not inspected. A failure in the dialog, the conversion
                // or the tab lookup gets the same message as a false result, and method_46 runs
                // here even if the exception came before method_45 was called.
                method_46();
                App.Current.MainWindow.IsEnabled = true;
                ((MainWindow)App.Current.MainWindow).method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.Current.MainWindow, false);
            }
        }

        /// <summary>
        /// Follows the same sequence as TextToPdf; only the filter, the EpubToPDF kind and the
        /// AsposeEpubToPdfConvert call differ.
        /// </summary>
        public async void EpubToPdf()
        {
            try
            {
                string initpath = string.Empty;
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                // Only one file can be chosen, so FileName alone identifies the source for the
                // conversion below.
                openFileDialog1.Filter = "Epub file (*.Epub)|*.Epub";
                openFileDialog1.Multiselect = false;
                openFileDialog1.Title = "Open";
                var dialogResult = openFileDialog1.ShowDialog();
                if (dialogResult == true)
                {
                    App.Current.MainWindow.IsEnabled = false;
                    method_45(eActionConvert.EpubToPDF);
                    bool conversionStatus = false;
                    initpath = GetFileNameWhenfilealreadyexist(openFileDialog1.FileName);
                    string OutputFilePath = initpath;
                    // The background conversion returns a bool, so an epub that cannot be
                    // converted is reported either through the else branch or, if it throws,
                    // through the catch.
                    conversionStatus = await Task.Run(() => PdfCreate.Instance.AsposeEpubToPdfConvert(openFileDialog1.FileName, initpath));
                    if (conversionStatus)
                    {
                        method_46();
                        method_47(OutputFilePath, eActionConvert.EpubToPDF, false);
                        App.AppViewModel.TabsViewModel.method_19(OutputFilePath);
                        var _currentTabItem = App.AppViewModel.TabsViewModel.MultiTabItems
                        .Where(x => x.IsSelected)
                        .SingleOrDefault();
                        if (_currentTabItem != null)
                        {
                            // Same tab handling as TextToPdf: an existing view is pointed at
                            // TabItemID minus one; otherwise a view is created and added.
                            if (((MainWindow)App.Current.MainWindow).ucMultiTabView_0 != null)
                            {
                                ((MainWindow)App.Current.MainWindow).ucMultiTabView_0.tabControl.SelectedIndex = _currentTabItem.TabItemID - 1;
                            }
                            else
                            {
                                ((MainWindow)App.Current.MainWindow).ucMultiTabView_0 = new Views.ucMultiTabView();
                                ((MainWindow)App.Current.MainWindow).oMain.grdTab.Children.Add(((MainWindow)App.Current.MainWindow).ucMultiTabView_0);
                            }
                        }
                        ((MainWindow)App.Current.MainWindow).oMain.grdBottom.Visibility = Visibility.Visible;
                        ((MainWindow)App.Current.MainWindow).oMain.grdDropImage.Visibility = Visibility.Collapsed;
                        ((MainWindow)App.Current.MainWindow).oMain.stkPageViewer.Visibility = Visibility.Visible;
                        // The window is re-enabled only here, after the viewer areas are switched,
                        // or in one of the two failure branches below.
                        App.Current.MainWindow.IsEnabled = true;
                    }
                    else
                    {
                        method_46();
                        App.Current.MainWindow.IsEnabled = true;
                        ((MainWindow)App.Current.MainWindow).method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.Current.MainWindow, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one rethrown from the awaited conversion, ends here
                // with the window enabled again.
                method_46();
                App.Current.MainWindow.IsEnabled = true;
                ((MainWindow)App.Current.MainWindow).method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.Current.MainWindow, false);
            }
        }

        /// <summary>
        /// Same sequence as TextToPdf, with the CADToPDF kind and AsposeCadToPdfConvert.
        /// </summary>
        public async void DwgToPdf()
        {
            try
            {
                string initpath = string.Empty;
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                // The single filter entry lists three extensions, so .dwg, .dxf and .dwf files all
                // reach the same AsposeCadToPdfConvert call and the CADToPDF kind.
                openFileDialog1.Filter = "AutoCAD file(*.dwg; *.dxf;*.dwf;)| *.dwg; *.dxf;*.dwf;";
                openFileDialog1.Multiselect = false;
                openFileDialog1.Title = "Open";
                var dialogResult = openFileDialog1.ShowDialog();
                if (dialogResult == true)
                {
                    App.Current.MainWindow.IsEnabled = false;
                    method_45(eActionConvert.CADToPDF);
                    bool conversionStatus = false;
                    initpath = GetFileNameWhenfilealreadyexist(openFileDialog1.FileName);
                    string OutputFilePath = initpath;
                    // Whatever the drawing format, the output path comes from
                    // GetFileNameWhenfilealreadyexist on the chosen file, as in the other methods.
                    conversionStatus = await Task.Run(() => PdfCreate.Instance.AsposeCadToPdfConvert(openFileDialog1.FileName, initpath));
                    if (conversionStatus)
                    {
                        method_46();
                        method_47(OutputFilePath, eActionConvert.CADToPDF, false);
                        App.AppViewModel.TabsViewModel.method_19(OutputFilePath);
                        var _currentTabItem = App.AppViewModel.TabsViewModel.MultiTabItems
                        .Where(x => x.IsSelected)
                        .SingleOrDefault();
                        // A null selection skips the tab step but still shows the bottom grid and
                        // page viewer.
                        if (_currentTabItem != null)
                        {
                            if (((MainWindow)App.Current.MainWindow).ucMultiTabView_0 != null)
                            {
                                ((MainWindow)App.Current.MainWindow).ucMultiTabView_0.tabControl.SelectedIndex = _currentTabItem.TabItemID - 1;
                            }
                            else
                            {
                                ((MainWindow)App.Current.MainWindow).ucMultiTabView_0 = new Views.ucMultiTabView();
                                ((MainWindow)App.Current.MainWindow).oMain.grdTab.Children.Add(((MainWindow)App.Current.MainWindow).ucMultiTabView_0);
                            }
                        }
                        ((MainWindow)App.Current.MainWindow).oMain.grdBottom.Visibility = Visibility.Visible;
                        ((MainWindow)App.Current.MainWindow).oMain.grdDropImage.Visibility = Visibility.Collapsed;
                        ((MainWindow)App.Current.MainWindow).oMain.stkPageViewer.Visibility = Visibility.Visible;
                        App.Current.MainWindow.IsEnabled = true;
                    }
                    else
                    {
                        // A false result from the CAD conversion shows the same generic resource
                        // message as every other format.
                        method_46();
                        App.Current.MainWindow.IsEnabled = true;
                        ((MainWindow)App.Current.MainWindow).method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.Current.MainWindow, false);
                    }
                }
            }
            catch (Exception ex)
            {
                method_46();
                App.Current.MainWindow.IsEnabled = true;
                ((MainWindow)App.Current.MainWindow).method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.Current.MainWindow, false);
            }
        }

        /// <summary>
        /// Same sequence as TextToPdf, with the HtmlToPDF kind and AsposeHtmlToPdfConvert.
        /// </summary>
        public async void HtmlToPdf()
        {
            try
            {
                string initpath = string.Empty;
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                // Two separate filter entries show .html and .htm files under different choices,
                // one at a time. Both lead to the same conversion call.
                openFileDialog1.Filter = "Html file (*.html)|*.html|Html file (*.htm)|*.htm";
                openFileDialog1.Multiselect = false;
                openFileDialog1.Title = "Open";
                var dialogResult = openFileDialog1.ShowDialog();
                if (dialogResult == true)
                {
                    App.Current.MainWindow.IsEnabled = false;
                    method_45(eActionConvert.HtmlToPDF);
                    bool conversionStatus = false;
                    initpath = GetFileNameWhenfilealreadyexist(openFileDialog1.FileName);
                    string OutputFilePath = initpath;
                    // Only the HTML file path is passed to the converter; the output location is
                    // the initpath computed just above.
                    conversionStatus = await Task.Run(() => PdfCreate.Instance.AsposeHtmlToPdfConvert(openFileDialog1.FileName, initpath));
                    if (conversionStatus)
                    {
                        method_46();
                        method_47(OutputFilePath, eActionConvert.HtmlToPDF, false);
                        App.AppViewModel.TabsViewModel.method_19(OutputFilePath);
                        var _currentTabItem = App.AppViewModel.TabsViewModel.MultiTabItems
                        .Where(x => x.IsSelected)
                        .SingleOrDefault();
                        if (_currentTabItem != null)
                        {
                            if (((MainWindow)App.Current.MainWindow).ucMultiTabView_0 != null)
                            {
                                ((MainWindow)App.Current.MainWindow).ucMultiTabView_0.tabControl.SelectedIndex = _currentTabItem.TabItemID - 1;
                            }
                            else
                            {
                                ((MainWindow)App.Current.MainWindow).ucMultiTabView_0 = new Views.ucMultiTabView();
                                ((MainWindow)App.Current.MainWindow).oMain.grdTab.Children.Add(((MainWindow)App.Current.MainWindow).ucMultiTabView_0);
                            }
                        }
                        ((MainWindow)App.Current.MainWindow).oMain.grdBottom.Visibility = Visibility.Visible;
                        ((MainWindow)App.Current.MainWindow).oMain.grdDropImage.Visibility = Visibility.Collapsed;
                        ((MainWindow)App.Current.MainWindow).oMain.stkPageViewer.Visibility = Visibility.Visible;
                        // Reaching this line means the conversion succeeded and the viewer areas
                        // were switched without throwing.
                        App.Current.MainWindow.IsEnabled = true;
                    }
                    else
                    {
                        method_46();
                        App.Current.MainWindow.IsEnabled = true;
                        ((MainWindow)App.Current.MainWindow).method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.Current.MainWindow, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the exception arrived after the window was disabled, this line is what makes
                // it usable again.
                method_46();
                App.Current.MainWindow.IsEnabled = true;
                ((MainWindow)App.Current.MainWindow).method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.Current.MainWindow, false);
            }
        }
        /// <summary>
        /// The only method here that allows multiple selection: all chosen files go into one
        /// conversion call and one output file.
        /// </summary>
        public async void SvgToPdf()
        {
            try
            {
                string initpath = string.Empty;
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Svg file (*.svg)|*.svg";
                // Multiselect is true, so FileNames can hold several paths while FileName returns
                // only the first of them.
                openFileDialog1.Multiselect = true;
                openFileDialog1.Title = "Open";
                var dialogResult = openFileDialog1.ShowDialog();
                if (dialogResult == true)
                {   
                    App.Current.MainWindow.IsEnabled = false;
                    method_45(eActionConvert.SvgToPdf);
                    bool conversionStatus = false;
                    // The output name comes only from FileName, the first entry of FileNames. For
                    // example, if FileNames holds a.svg and b.svg, the output path is derived from
                    // a.svg alone.
                    initpath = GetFileNameWhenfilealreadyexist(openFileDialog1.FileName);
                    string OutputFilePath = initpath;
                    // The whole FileNames array is passed in, so a single bool reports success or
                    // failure for the entire selection, and one OutputFilePath is opened
                    // afterwards.
                    conversionStatus = await Task.Run(() => PdfCreate.Instance.AsposeSvgToPdfConvert(openFileDialog1.FileNames, initpath));
                    if (conversionStatus)
                    {
                        method_46();
                        // method_47 and method_19 receive the single combined output path, not one
                        // path per selected SVG.
                        method_47(OutputFilePath, eActionConvert.SvgToPdf, false);
                        App.AppViewModel.TabsViewModel.method_19(OutputFilePath);
                        var _currentTabItem = App.AppViewModel.TabsViewModel.MultiTabItems
                        .Where(x => x.IsSelected)
                        .SingleOrDefault();
                        if (_currentTabItem != null)
                        {
                            if (((MainWindow)App.Current.MainWindow).ucMultiTabView_0 != null)
                            {
                                ((MainWindow)App.Current.MainWindow).ucMultiTabView_0.tabControl.SelectedIndex = _currentTabItem.TabItemID - 1;
                            }
                            else
                            {
                                ((MainWindow)App.Current.MainWindow).ucMultiTabView_0 = new Views.ucMultiTabView();
                                ((MainWindow)App.Current.MainWindow).oMain.grdTab.Children.Add(((MainWindow)App.Current.MainWindow).ucMultiTabView_0);
                            }
                        }
                        ((MainWindow)App.Current.MainWindow).oMain.grdBottom.Visibility = Visibility.Visible;
                        ((MainWindow)App.Current.MainWindow).oMain.grdDropImage.Visibility = Visibility.Collapsed;
                        ((MainWindow)App.Current.MainWindow).oMain.stkPageViewer.Visibility = Visibility.Visible;
                        // As in the other methods, input is re-enabled only after the page viewer
                        // is made visible.
                        App.Current.MainWindow.IsEnabled = true;
                    }
                    else
                    {
                        // A false result for the batch gives one message, not one per file.
                        method_46();
                        App.Current.MainWindow.IsEnabled = true;
                        ((MainWindow)App.Current.MainWindow).method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.Current.MainWindow, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception raised while converting any of the selected files ends the whole
                // batch here with the generic message.
                method_46();
                App.Current.MainWindow.IsEnabled = true;
                ((MainWindow)App.Current.MainWindow).method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.Current.MainWindow, false);
            }
        }
    }
}
