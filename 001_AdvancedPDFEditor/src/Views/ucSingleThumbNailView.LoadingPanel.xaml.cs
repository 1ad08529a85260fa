/*
 * Manages the loading overlay of one document tab and handles a file that will not open.
 * UpdatePanel shows the overlay and disables the multi-tab view. It awaits LoadPdfDocument,
 * retrying once when string_1 is set, then hides the overlay and calls App.smethod_0 whether or
 * not loading succeeded. PromptRepairInvalidPdf asks the user through an alert box. It then either
 * removes this tab, or repairs the file and opens the result. When no tabs remain, the home screen
 * is raised above the main one. Small helpers match tabs by TabItemID or pass this tab's ID to
 * App.smethod_2.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.ViewModel;
using ComPDFKitViewer.PdfViewer;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.PdfViewer;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using TelveVio;
namespace AdvancedPDFEditor.Views
{
    public partial class ucSingleThumbNailView : UserControl, IComponentConnector, IStyleConnector
    {
       /// <summary>
       /// Registers the int IsReadOnly dependency property with a default of -1. The static
       /// constructor ensures registration happens once, before any instance touches the property.
       /// </summary>
       static ucSingleThumbNailView()
        {
            ucSingleThumbNailView.IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(int), typeof(ucSingleThumbNailView), new PropertyMetadata(-1));
        }
        /// <summary>
        /// Predicate that picks the tab model whose TabItemID equals this view's.
        /// </summary>
        private bool IsCurrentTab(TabItemModel tabItemModel_0) => tabItemModel_0.TabItemID == this.TabItemID;
        /// <summary>
        /// Declared async void, so callers cannot await it. Every exception is caught here so the
        /// overlay is always removed and the tab view re-enabled.
        /// </summary>
        internal async void UpdatePanel(string loadDocPath, PdfLoadedDocument oDuplicateDoc = null)
        {
            try
            {
                // Dispatcher.Invoke runs the overlay change synchronously on the UI thread before
                // the load starts.
                this.Dispatcher.Invoke(new Action(this.ShowLoadingPanel));
                bool loaded = await this.LoadPdfDocument(loadDocPath, oDuplicateDoc);
                // Retries only when the first attempt returned false and string_1 is non-empty.
                // With string_1 empty, a failed load is not retried.
                if (!loaded && !string.IsNullOrEmpty(this.string_1))
                    loaded = await this.LoadPdfDocument(loadDocPath, oDuplicateDoc);
                this.Dispatcher.Invoke(new Action(this.HideLoadingPanel));
            }
            catch (Exception ex)
            {
                // Hiding the panel after logging keeps the tab view from staying disabled after a
                // failure.
                cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs:: UpdatePanel(): ", ex, true);
                this.Dispatcher.Invoke(new Action(this.HideLoadingPanel));
            }
            finally
            {
                App.smethod_0();
            }
        }
        /// <summary>
        /// Covers the document area with the wait message and disables the multi-tab view, so tabs
        /// cannot be switched mid-load.
        /// </summary>
        private void ShowLoadingPanel()
        {
            ((UIElement)this.grdLoading).Visibility = Visibility.Visible;
            this.txtLoadMsg.Text = cResourceManager.GetString("IDS_PDF_WAIT");
            ((UIElement)this.grdMainGrid).Visibility = Visibility.Collapsed;
            ((MainWindow)App.object_0).ucMultiTabView_0.IsEnabled = false;
        }
        /// <summary>
        /// Reverses ShowLoadingPanel, restoring the main grid and re-enabling the multi-tab view.
        /// </summary>
        private void HideLoadingPanel()
        {
            ((UIElement)this.grdLoading).Visibility = Visibility.Collapsed;
            ((UIElement)this.grdMainGrid).Visibility = Visibility.Visible;
            ((MainWindow)App.object_0).ucMultiTabView_0.IsEnabled = true;
        }
        /// <summary>
        /// Passes 0 to App.smethod_2 for this tab, only when string_1 is empty and CheckAutoPwds
        /// returns false.
        /// </summary>
        private void CloseTabIfNotLoaded()
        {
            if (string.IsNullOrEmpty(this.string_1) && !AdvancedPDFEditor.AppClasses.PdfConvert.GetInstance().CheckAutoPwds(this))
                App.smethod_2((Window)App.object_0, this.TabItemID, 0);
        }
        /// <summary>
        /// Shows the repair prompt, then branches on the MainWindow's int_0 as it stands once
        /// Show_Progress returns.
        /// </summary>
        private void PromptRepairInvalidPdf()
        {
            // Drops any earlier alert reference so the new yes/no box replaces it.
            if (((MainWindow)App.object_0).frmAlertBox_0 != null)
                ((MainWindow)App.object_0).frmAlertBox_0 = (frmAlertBox)null;
            ((MainWindow)App.object_0).frmAlertBox_0 = new frmAlertBox(cResourceManager.GetString("IDS_INVALID_PDF_REPAIR"), MessageBoxButton.YesNo);
            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, (Window)App.object_0, true);
            // Values 1 and 3 remove this tab without attempting a repair.
            if (((MainWindow)App.object_0).int_0 == 1 || ((MainWindow)App.object_0).int_0 == 3)
            {
                TabItemModel tabItemModel = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault<TabItemModel>(new Func<TabItemModel, bool>(this.IsTabToClose));
                App.AppViewModel.TabsViewModel.MultiTabItems.Remove(tabItemModel);
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    TabItemModel itemModel = App.AppViewModel.TabsViewModel.MultiTabItems.LastOrDefault<TabItemModel>();
                    if (itemModel != null)
                        ((Selector)((MainWindow)App.object_0).ucMultiTabView_0.tabControl).SelectedIndex = itemModel.TabItemID - 1;
                }
                else
                {
                    // With no tabs left, clears dictionary_0, lifts oHome (101) above oMain (100),
                    // reloads the home control and hides the header.
                    if (cGlobalSettings.dictionary_0 != null)
                        cGlobalSettings.dictionary_0.Clear();
                    Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oMain, 100);
                    Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oHome, 101);
                    ((UserControls.ucHome)((MainWindow)App.object_0).oHome).zControl_Loaded((object)null, (RoutedEventArgs)null);
                    ((UIElement)((MainWindow)App.object_0).oHeader.stkMainHeaderPanel).Visibility = Visibility.Collapsed;
                }
            }
            else if (((MainWindow)App.object_0).int_0 == 0)
            {
                // Value 0 attempts a repair of the file returned by method_2.
                AdvancedPDFEditor.AppClasses.PDFRepair pdfRepair = new AdvancedPDFEditor.AppClasses.PDFRepair();
                // outPath starts as the source file's folder and is passed by ref. Whatever
                // RepairPDFFile leaves in it is later handed to TabsViewModel.method_19.
                string outPath = Path.GetDirectoryName(this.method_2());
                if (!pdfRepair.RepairPDFFile(this.method_2(), ref outPath))
                {
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_INVALID_PDF"), (Window)App.object_0);
                    // On repair failure, shows the invalid-PDF message, then removes the tab the
                    // same way as the 1/3 branch.
                    TabItemModel tabItemModel = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault<TabItemModel>(new Func<TabItemModel, bool>(this.IsTabToCloseAfterRepairFailure));
                    App.AppViewModel.TabsViewModel.MultiTabItems.Remove(tabItemModel);
                    if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                    {
                        TabItemModel itemModel = App.AppViewModel.TabsViewModel.MultiTabItems.LastOrDefault<TabItemModel>();
                        if (itemModel != null)
                            ((Selector)((MainWindow)App.object_0).ucMultiTabView_0.tabControl).SelectedIndex = itemModel.TabItemID - 1;
                    }
                    else
                    {
                        if (cGlobalSettings.dictionary_0 != null)
                            cGlobalSettings.dictionary_0.Clear();
                        Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oMain, 100);
                        Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oHome, 101);
                        ((UserControls.ucHome)((MainWindow)App.object_0).oHome).zControl_Loaded((object)null, (RoutedEventArgs)null);
                        ((UIElement)((MainWindow)App.object_0).oHeader.stkMainHeaderPanel).Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    // Swaps the z-order so oMain (101) sits above oHome (100) and the header is
                    // visible again.
                    Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oMain, 101);
                    Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oHome, 100);
                    ((UIElement)((MainWindow)App.object_0).oHeader.stkMainHeaderPanel).Visibility = Visibility.Visible;
                    App.AppViewModel.TabsViewModel.method_19(outPath);
                    // Creates the multi-tab view on first use and adds it to grdTab, so the
                    // selection below has a control to act on.
                    if (((MainWindow)App.object_0).ucMultiTabView_0 == null)
                    {
                        ((MainWindow)App.object_0).ucMultiTabView_0 = new ucMultiTabView();
                        ((Panel)((UserControls.ucMain)((MainWindow)App.object_0).oMain).grdTab).Children.Add((UIElement)((MainWindow)App.object_0).ucMultiTabView_0);
                    }
                    // SingleOrDefault returns null when no tab is selected and throws when more
                    // than one is.
                    TabItemModel tabItemModel = App.AppViewModel.TabsViewModel.MultiTabItems.Where<TabItemModel>((Func<TabItemModel, bool>)(x => x.IsSelected)).SingleOrDefault<TabItemModel>();
                    if (tabItemModel != null)
                        ((Selector)((MainWindow)App.object_0).ucMultiTabView_0.tabControl).SelectedIndex = tabItemModel.TabItemID - 1;
                }
            }
        }
        private bool IsTabToClose(TabItemModel tabItemModel_0) => tabItemModel_0.TabItemID == this.TabItemID;
        private bool IsTabToCloseAfterRepairFailure(TabItemModel tabItemModel_0) => tabItemModel_0.TabItemID == this.TabItemID;
        /// <summary>
        /// Passes this tab's ID with 1 to App.smethod_2; the two private variants below make the
        /// identical call.
        /// </summary>
        internal void RefreshTabSession() { App.smethod_2((Window)App.object_0, this.TabItemID, 1); }
        private void RefreshTabSessionOnReload() { App.smethod_2((Window)App.object_0, this.TabItemID, 1); }
        private void RefreshTabSessionOnRepair() { App.smethod_2((Window)App.object_0, this.TabItemID, 1); }
        private bool IsCurrentTabItem(TabItemModel tabItemModel_0) => tabItemModel_0.TabItemID == this.TabItemID;
    }
}
