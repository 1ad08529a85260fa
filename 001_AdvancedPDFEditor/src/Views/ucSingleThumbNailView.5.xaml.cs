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
namespace AdvancedPDFEditor.Views
{
    public partial class ucSingleThumbNailView : UserControl, IComponentConnector, IStyleConnector
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.zControl = (ucSingleThumbNailView)target;
                    ((FrameworkElement)this.zControl).Loaded += new RoutedEventHandler(this.zControl_Loaded);
                    break;
                case 2:
                    this.grdLoading = (Grid)target;
                    break;
                case 3:
                    this.imgScanProgress = (Image)target;
                    break;
                case 4:
                    this.txtLoadMsg = (TextBlock)target;
                    break;
                case 5:
                    this.grdMainGrid = (Grid)target;
                    break;
                case 6:
                    this.grdMainColumn = (ColumnDefinition)target;
                    break;
                case 7:
                    this.grdMainRightColumn = (ColumnDefinition)target;
                    break;
                case 8:
                    this.grdPages = (Grid)target;
                    break;
                case 9:
                    this.bdDetails = (Border)target;
                    break;
                case 10:
                    this.lblPages = (TextBlock)target;
                    break;
                case 11:
                    this.Thumbpages_ScrollViewer = (ScrollViewer)target;
                    ((ScrollViewer)this.Thumbpages_ScrollViewer).ScrollChanged += new ScrollChangedEventHandler(this.Thumbpages_ScrollViewer_ScrollChanged);
                    ((UIElement)this.Thumbpages_ScrollViewer).PreviewMouseWheel += new MouseWheelEventHandler(this.Thumbpages_ScrollViewer_PreviewMouseWheel);
                    break;
                case 12:
                    this.brd_listPages = (Border)target;
                    break;
                case 13:
                    this.lstpdfRearranger = (ListView)target;
                    ((Selector)this.lstpdfRearranger).SelectionChanged += new SelectionChangedEventHandler(this.lstpdfRearranger_SelectionChanged);
                    ((UIElement)this.lstpdfRearranger).PreviewKeyDown += new KeyEventHandler(this.dDgfHtJiQy9);
                    break;
                case 17:
                    this.grdBookmarks = (Grid)target;
                    break;
                case 18:
                    this.lblBookmarks = (TextBlock)target;
                    break;
                case 19:
                    this.btnAddbookmarks = (Button)target;
                    ((ButtonBase)this.btnAddbookmarks).Click += new RoutedEventHandler(this.btnAddbookmarks_Click);
                    break;
                case 20:
                    this.btnRemovebookmarks = (Button)target;
                    ((ButtonBase)this.btnRemovebookmarks).Click += new RoutedEventHandler(this.btnRemovebookmarks_Click);
                    break;
                case 21:
                    this.btnClearBookmarks = (Button)target;
                    ((ButtonBase)this.btnClearBookmarks).Click += new RoutedEventHandler(this.btnClearBookmarks_Click);
                    break;
                case 22:
                    this.m_bookmarksPane = (Grid)target;
                    break;
                case 23:
                    this.Bookmarks_ScrollViewer = (ScrollViewer)target;
                    break;
                case 24:
                    this.tvBookmarks = (TreeView)target;
                    ((UIElement)this.tvBookmarks).PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.tvBookmarks_PreviewMouseLeftButtonDown);
                    ((UIElement)this.tvBookmarks).PreviewMouseWheel += new MouseWheelEventHandler(this.tvBookmarks_PreviewMouseWheel);
                    break;
                case 28:
                    this.m_nobookmarks = (Grid)target;
                    break;
                case 29:
                    this.lblNoBookmark = (TextBlock)target;
                    break;
                case 30:
                    this.grdComments = (Grid)target;
                    break;
                case 31:
                    this.bdcommentDetails = (Border)target;
                    break;
                case 32:
                    this.lblComments = (TextBlock)target;
                    break;
                case 33:
                    this.Thumbcomments_ScrollViewer = (ScrollViewer)target;
                    ((UIElement)this.Thumbcomments_ScrollViewer).PreviewMouseWheel += new MouseWheelEventHandler(this.Thumbcomments_ScrollViewer_PreviewMouseWheel);
                    break;
                case 34:
                    this.lvComments = (ListView)target;
                    break;
                case 41:
                    this.m_noComments = (Grid)target;
                    break;
                case 42:
                    this.lblNoComments = (TextBlock)target;
                    break;
                case 43:
                    this.grdDigiSign = (Grid)target;
                    break;
                case 44:
                    this.bdSignDetails = (Border)target;
                    break;
                case 45:
                    this.lblSign = (TextBlock)target;
                    break;
                case 46:
                    this.ThumbSign_ScrollViewer = (ScrollViewer)target;
                    ((UIElement)this.ThumbSign_ScrollViewer).PreviewMouseWheel += new MouseWheelEventHandler(this.ThumbSign_ScrollViewer_PreviewMouseWheel);
                    break;
                case 47:
                    this.lvSign = (ListView)target;
                    break;
                case 49:
                    this.m_noSign = (Grid)target;
                    break;
                case 50:
                    this.lblNoSign = (TextBlock)target;
                    break;
                case 51:
                    this.grdSplitter = (GridSplitter)target;
                    break;
                case 52:
                    this.grdDocView = (Grid)target;
                    break;
                case 53:
                    this.object_0 = (Grid)target;
                    break;
                case 54:
                    this.txtScannedPdfMsg = (TextBlock)target;
                    break;
                case 55:
                    this.btnPerformOCR = (Button)target;
                    ((ButtonBase)this.btnPerformOCR).Click += new RoutedEventHandler(this.btnPerformOCR_Click);
                    break;
                case 56:
                    this.imgCloseOCrButton = (Image)target;
                    ((UIElement)this.imgCloseOCrButton).PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.imgCloseButton_PreviewMouseLeftButtonDown);
                    break;
                case 57:
                    this.object_1 = (Grid)target;
                    break;
                case 58:
                    this.textBlock_0 = (TextBlock)target;
                    break;
                case 59:
                    this.btnEnableEditing = (Button)target;
                    ((ButtonBase)this.btnEnableEditing).Click += new RoutedEventHandler(this.btnEnableEditing_Click);
                    break;
                case 60:
                    this.imgClosepdfaButton = (Image)target;
                    ((UIElement)this.imgClosepdfaButton).PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.imgCloseButton_PreviewMouseLeftButtonDown);
                    break;
                case 61:
                    this.stkDigitalSignMsg = (Grid)target;
                    break;
                case 62:
                    this.ImgDIgiSIgnStatus = (Image)target;
                    break;
                case 63:
                    this.txtDigiSignMsg = (TextBlock)target;
                    break;
                case 64:
                    this.btnViewSign = (Button)target;
                    ((ButtonBase)this.btnViewSign).Click += new RoutedEventHandler(this.btnViewSignBottom_Click);
                    break;
                case 65:
                    this.btnDigiSignEnableEditing = (Button)target;
                    ((ButtonBase)this.btnDigiSignEnableEditing).Click += new RoutedEventHandler(this.btnDigiSignEnableEditing_Click);
                    break;
                case 66:
                    this.imgCloseButton = (Image)target;
                    ((UIElement)this.imgCloseButton).PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.imgCloseButton_PreviewMouseLeftButtonDown);
                    break;
                case 67:
                    this.stkDigitalSignMsgBottom = (Grid)target;
                    break;
                case 68:
                    this.ImgDIgiSIgnStatusBottom = (Image)target;
                    break;
                case 69:
                    this.txtDigiSignMsgBottom = (TextBlock)target;
                    break;
                case 70:
                    this.btnViewSignBottom = (Button)target;
                    ((ButtonBase)this.btnViewSignBottom).Click += new RoutedEventHandler(this.btnViewSignBottom_Click);
                    break;
                case 71:
                    this.imgCloseButtonBottom = (Image)target;
                    ((UIElement)this.imgCloseButtonBottom).PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.imgCloseButtonBottom_PreviewMouseLeftButtonDown);
                    break;
                case 72:
                    this.singleThumbDocViewer = (PdfDocumentView)target;
                    ((UIElement)this.singleThumbDocViewer).PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.singleThumbDocViewer_PreviewMouseLeftButtonDown);
                    break;
                case 73:
                    this.BotaContainer = (Border)target;
                    break;
                case 74:
                    this.grdSplitterFindReplace = (GridSplitter)target;
                    break;
                case 75:
                    this.comViewer = (CPDFViewer)target;
                    ((UIElement)this.comViewer).PreviewKeyUp += new KeyEventHandler(this.comViewer_PreviewKeyUp);
                    break;
                case 76:
                    this.AnnotCtrlBd = (Border)target;
                    break;
                case 77:
                    this.AnnotCtrlGrid = (Grid)target;
                    break;
                default:
                    this.bool_17 = true;
                    break;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IStyleConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 25:
                    ((MenuItem)target).Click += new RoutedEventHandler(this.method_35);
                    break;
                case 26:
                    ((MenuItem)target).Click += new RoutedEventHandler(this.method_36);
                    break;
                case 27:
                    ((MenuItem)target).Click += new RoutedEventHandler(this.method_37);
                    break;
                case 35:
                    ((UIElement)(Grid)target).PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.method_47);
                    break;
                case 36:
                    ((ButtonBase)(System.Windows.Controls.Button)target).Click += new RoutedEventHandler(this.method_49);
                    break;
                case 37:
                    ((System.Windows.Controls.TextBox)target).TextChanged += new TextChangedEventHandler(this.method_46);
                    break;
                case 38:
                    ((ButtonBase)(System.Windows.Controls.Button)target).Click += new RoutedEventHandler(this.method_39);
                    break;
                case 39:
                    ((ButtonBase)(System.Windows.Controls.Button)target).Click += new RoutedEventHandler(this.btnCancel_Click);
                    break;
                case 40:
                    ((UIElement)(TextBlock)target).PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.method_48);
                    break;
                case 48:
                    ((UIElement)(TextBlock)target).MouseLeftButtonDown += new MouseButtonEventHandler(this.method_45);
                    break;
                default:
                    switch (connectionId - 14)
                    {
                        case 0:
                            ((ButtonBase)(System.Windows.Controls.Button)target).Click += new RoutedEventHandler(this.method_32);
                            break;
                        case 1:
                            ((ButtonBase)(System.Windows.Controls.Button)target).Click += new RoutedEventHandler(this.method_33);
                            break;
                        case 2:
                            ((ButtonBase)(System.Windows.Controls.Button)target).Click += new RoutedEventHandler(this.method_34);
                            break;
                    }
                    break;
            }
        }
       static ucSingleThumbNailView()
        {
            ucSingleThumbNailView.dependencyProperty_0 = DependencyProperty.Register("IsReadOnly", typeof(int), typeof(ucSingleThumbNailView), new PropertyMetadata(-1));
        }
        private bool IsCurrentTab(TabItemModel tabItemModel_0) => tabItemModel_0.TabItemID == this.TabItemID;
        private async void UpdatePanel(string loadDocPath, PdfLoadedDocument oDuplicateDoc = null)
        {
            try
            {
                this.Dispatcher.Invoke(new Action(this.ShowLoadingPanel));
                bool loaded = await this.method_10(loadDocPath, oDuplicateDoc);
                if (!loaded && !string.IsNullOrEmpty(this.string_1))
                    loaded = await this.method_10(loadDocPath, oDuplicateDoc);
                this.Dispatcher.Invoke(new Action(this.HideLoadingPanel));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs:: UpdatePanel(): ", ex, true);
            }
            finally
            {
                App.smethod_0();
            }
        }
        private void ShowLoadingPanel()
        {
            ((UIElement)this.grdLoading).Visibility = Visibility.Visible;
            this.txtLoadMsg.Text = cResourceManager.GetString("IDS_PDF_WAIT");
            ((UIElement)this.grdMainGrid).Visibility = Visibility.Collapsed;
            ((MainWindow)App.object_0).ucMultiTabView_0.IsEnabled = false;
        }
        private void HideLoadingPanel()
        {
            ((UIElement)this.grdLoading).Visibility = Visibility.Collapsed;
            ((UIElement)this.grdMainGrid).Visibility = Visibility.Visible;
            ((MainWindow)App.object_0).ucMultiTabView_0.IsEnabled = true;
        }
        private void CloseTabIfNotLoaded()
        {
            if (string.IsNullOrEmpty(this.string_1) && !AdvancedPDFEditor.AppClasses.PdfConvert.smethod_0().method_24((object)this))
                App.smethod_2((Window)App.object_0, this.TabItemID, 0);
        }
        private void PromptRepairInvalidPdf()
        {
            if (((MainWindow)App.object_0).frmAlertBox_0 != null)
                ((MainWindow)App.object_0).frmAlertBox_0 = (frmAlertBox)null;
            ((MainWindow)App.object_0).frmAlertBox_0 = new frmAlertBox(cResourceManager.GetString("IDS_INVALID_PDF_REPAIR"), MessageBoxButton.YesNo);
            ((MainWindow)App.object_0).method_23(((MainWindow)App.object_0).frmAlertBox_0, (Window)App.object_0, true);
            if (((MainWindow)App.object_0).int_0 == 1 || ((MainWindow)App.object_0).int_0 == 3)
            {
                TabItemModel tabItemModel = App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.FirstOrDefault<TabItemModel>(new Func<TabItemModel, bool>(this.IsTabToClose));
                App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.Remove(tabItemModel);
                if (App.glEnOxfulL.FfafIhnHwLD.MultiTabItems != null && App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.Count > 0)
                {
                    TabItemModel itemModel = App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.LastOrDefault<TabItemModel>();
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
            else if (((MainWindow)App.object_0).int_0 == 0)
            {
                AdvancedPDFEditor.AppClasses.PDFRepair pdfRepair = new AdvancedPDFEditor.AppClasses.PDFRepair();
                string outPath = Path.GetDirectoryName(this.method_2());
                if (!pdfRepair.method_4(this.method_2(), ref outPath))
                {
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_INVALID_PDF"), (Window)App.object_0);
                    TabItemModel tabItemModel = App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.FirstOrDefault<TabItemModel>(new Func<TabItemModel, bool>(this.IsTabToCloseAfterRepairFailure));
                    App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.Remove(tabItemModel);
                    if (App.glEnOxfulL.FfafIhnHwLD.MultiTabItems != null && App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.Count > 0)
                    {
                        TabItemModel itemModel = App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.LastOrDefault<TabItemModel>();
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
                    Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oMain, 101);
                    Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oHome, 100);
                    ((UIElement)((MainWindow)App.object_0).oHeader.stkMainHeaderPanel).Visibility = Visibility.Visible;
                    App.glEnOxfulL.FfafIhnHwLD.method_19(outPath);
                    if (((MainWindow)App.object_0).ucMultiTabView_0 == null)
                    {
                        ((MainWindow)App.object_0).ucMultiTabView_0 = new ucMultiTabView();
                        ((Panel)((UserControls.ucMain)((MainWindow)App.object_0).oMain).grdTab).Children.Add((UIElement)((MainWindow)App.object_0).ucMultiTabView_0);
                    }
                    TabItemModel tabItemModel = App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.Where<TabItemModel>((Func<TabItemModel, bool>)(x => x.IsSelected)).SingleOrDefault<TabItemModel>();
                    if (tabItemModel != null)
                        ((Selector)((MainWindow)App.object_0).ucMultiTabView_0.tabControl).SelectedIndex = tabItemModel.TabItemID - 1;
                }
            }
        }
        private bool IsTabToClose(TabItemModel tabItemModel_0) => tabItemModel_0.TabItemID == this.TabItemID;
        private bool IsTabToCloseAfterRepairFailure(TabItemModel tabItemModel_0) => tabItemModel_0.TabItemID == this.TabItemID;
        private void RefreshTabSession() { App.smethod_2((Window)App.object_0, this.TabItemID, 1); }
        private void RefreshTabSessionOnReload() { App.smethod_2((Window)App.object_0, this.TabItemID, 1); }
        private void RefreshTabSessionOnRepair() { App.smethod_2((Window)App.object_0, this.TabItemID, 1); }
        private bool IsCurrentTabItem(TabItemModel tabItemModel_0) => tabItemModel_0.TabItemID == this.TabItemID;
    }
}
