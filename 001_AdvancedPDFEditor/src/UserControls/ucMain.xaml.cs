using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AdvancedPDFEditor.UserControls
{
    public partial class ucMain : UserControl
    {
        private void zControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckIsUpdateAvailable();
                ManualCheckLicense();
                ContentMultilingual();

                if (App.TabManager.TabHost.MultiTabItems != null && App.TabManager.TabHost.MultiTabItems.Count > 0)
                {
                    ((MainWindow)App.MainWindowInstance).btnHome.Visibility = Visibility.Collapsed;

                    ((MainWindow)App.MainWindowInstance).SelectionType = 3;

                    ((Panel)((ucMain)((MainWindow)App.MainWindowInstance).oMain).stkChildrens).Children.Clear();
                    ((Panel)((ucMain)((MainWindow)App.MainWindowInstance).oMain).stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionViews);

                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.MainWindowInstance).ActionViews.btnDefault).IsFocused = true;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.MainWindowInstance).ActionViews.btnFitWidth).IsFocused = false;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.MainWindowInstance).ActionViews.btnFitPage).IsFocused = false;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.MainWindowInstance).ActionViews.btnSingleScrolling).IsFocused = true;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.MainWindowInstance).ActionViews.btnSingleView).IsFocused = false;
                }
                else
                {
                    ((MainWindow)App.MainWindowInstance).btnHome.Visibility = Visibility.Visible;

                    ((MainWindow)App.MainWindowInstance).SelectionType = 14;
                    ((MainWindow)App.MainWindowInstance).ShowHomepage(true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("ucMain:: zControl_Loaded: ", ex);
            }
        }

        private void btnPlus_Click(object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView pdfDocumentView = null;

            try
            {
                var ct = cGlobalSettings.GetThumbNailView();
                ct.MainSubAction = eMainSubAction.None;

                if (((MainWindow)App.MainWindowInstance).SelectionType == 4)
                {
                    HideThumbNailViewer();

                    ((MainWindow)App.MainWindowInstance).SelectionType = 3;

                    ((Panel)((ucMain)((MainWindow)App.MainWindowInstance).oMain).stkChildrens).Children.Clear();
                    ((Panel)((ucMain)((MainWindow)App.MainWindowInstance).oMain).stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionViews);
                }

                pdfDocumentView = cGlobalSettings.GetDocumentView();

                int_0 += 25;
                if (int_0 > pdfDocumentView.MaximumZoomPercentage)
                    int_0 = pdfDocumentView.MaximumZoomPercentage;

                pdfDocumentView.ZoomTo(int_0);
                App.Tracking.TrackEvent(
                    cTrackingParameters.eUTM_BTN_TYPE.ZoomPlusBtn.ToString(),
                    cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("ucMain:: btnPlus_Click: ", ex);
            }
            finally
            {
                pdfDocumentView = null;
            }
        }

        private void btnMinus_Click(object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView pdfDocumentView = null;

            try
            {
                var subAction = cGlobalSettings.GetThumbNailView();
                subAction.MainSubAction = eMainSubAction.None;

                if (((MainWindow)App.MainWindowInstance).SelectionType == 4)
                {
                    HideThumbNailViewer();

                    ((MainWindow)App.MainWindowInstance).SelectionType = 3;

                    ((Panel)((ucMain)((MainWindow)App.MainWindowInstance).oMain).stkChildrens).Children.Clear();
                    ((Panel)((ucMain)((MainWindow)App.MainWindowInstance).oMain).stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionViews);
                }

                pdfDocumentView = cGlobalSettings.GetDocumentView();

                int_0 -= 25;
                if (int_0 < pdfDocumentView.MinimumZoomPercentage)
                    int_0 = pdfDocumentView.MinimumZoomPercentage;

                pdfDocumentView.ZoomTo(int_0);
                App.Tracking.TrackEvent(
                    cTrackingParameters.eUTM_BTN_TYPE.ZoomMinusBtn.ToString(),
                    cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("ucMain:: btnMinus_Click: ", ex);
            }
            finally
            {
                pdfDocumentView = null;
            }
        }

        internal void btnCompress_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.MainWindowInstance).isOpenForm())
                {
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.MainWindowInstance).ActionTools.btnBookmarks).IsFocused = false;

                    cGlobalSettings.GetDocumentView().AnnotationMode = Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.None;

                    HideThumbNailViewer();

                    if (((MainWindow)App.MainWindowInstance).CompressPdfForm != null)
                        ((MainWindow)App.MainWindowInstance).CompressPdfForm = null;
                    ((MainWindow)App.MainWindowInstance).CompressPdfForm = new Views.frmCompressPDF();
                    ((MainWindow)App.MainWindowInstance).CreateOpenForm(((MainWindow)App.MainWindowInstance).CompressPdfForm, null);
                }
                App.Tracking.TrackEvent(cTrackingParameters.eUTM_BTN_TYPE.CompressPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("ucMain:: btnCompress_Click: ", ex);
            }
        }

        internal void btnCombine_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.MainWindowInstance).isOpenForm())
                {
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.MainWindowInstance).ActionTools.btnBookmarks).IsFocused = false;

                    if (App.TabManager.TabHost.MultiTabItems != null && App.TabManager.TabHost.MultiTabItems.Count > 0)
                    {
                        cGlobalSettings.GetDocumentView().AnnotationMode = Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.None;
                        HideThumbNailViewer();
                    }

                    if (((MainWindow)App.MainWindowInstance).CombinePdfForm != null)
                        ((MainWindow)App.MainWindowInstance).CombinePdfForm = null;
                    ((MainWindow)App.MainWindowInstance).CombinePdfForm = new Nags.OpenCombinePDF();
                    ((MainWindow)App.MainWindowInstance).CreateOpenForm(((MainWindow)App.MainWindowInstance).CombinePdfForm, null);
                }
                App.Tracking.TrackEvent(cTrackingParameters.eUTM_BTN_TYPE.CombinePdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("ucMain:: btnCombinePDF_Click: ", ex);
            }
        }

        internal void FillChildfromMenu(eMainAction mainAction, Views.ucSingleThumbNailView thumbNailView)
        {
            try
            {
                switch (mainAction)
                {
                    case eMainAction.File:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 0;
                        break;
                    case eMainAction.Annotate:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 1;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionAnnotate);
                        break;
                    case eMainAction.Edit:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 2;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionEdit);
                        break;
                    case eMainAction.Views:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 3;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionViews);
                        break;
                    case eMainAction.Pages:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 4;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionPages);
                        break;
                    default:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 1;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionAnnotate);
                        break;
                    case eMainAction.Convert:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 7;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionConvert);
                        break;
                    case eMainAction.Security:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 8;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionSecurity);
                        break;
                    case eMainAction.Split:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 9;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionPages);
                        break;
                    case eMainAction.Extract:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 10;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionPages);
                        break;
                    case eMainAction.Remove:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 11;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionPages);
                        break;
                    case eMainAction.Rotate:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 12;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionPages);
                        break;
                    case eMainAction.Tools:
                        ((MainWindow)App.MainWindowInstance).SelectionType = 13;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.MainWindowInstance).ActionTools);
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("ucMain:: FillChildfromMenu: ", ex);
            }
        }

        private void SynCpHighlight_Loaded(object sender, RoutedEventArgs e)
        {
            Border border1 = (Border)((Control)(sender as Syncfusion.Windows.Tools.Controls.ColorPickerPalette)).Template.FindName("UpDownBorder", (Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight);
            if (border1 != null)
                border1.Visibility = Visibility.Collapsed;
        }
        private void SynCpHighlight_ColorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            try
            {
                if (App.MainWindowInstance != null)
                {
                    if (((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded)
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded = false;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded = true;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Visibility = Visibility.Visible;
                    }
                    SetHighlightColor(System.Windows.Media.Color.FromArgb(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Color.A, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Color.R, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Color.G, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Color.B));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("ucMain:: SynCpHighlight_ColorChanged: ", ex);
            }
        }
        private void bdHighYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdHighGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdHighBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdHighPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(1, 170, 242));
        }
        private void bdHighMore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded)
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded = true;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Visibility = Visibility.Visible;
            }
            else
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded = false;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Visibility = Visibility.Hidden;
            }
        }
        public void SetHighlightColor(System.Windows.Media.Color color)
        {
            System.Windows.Media.SolidColorBrush solidColorBrush = new System.Windows.Media.SolidColorBrush(color);
            brdSampleHighlight.Background = solidColorBrush;
            bdHighlightColor.Background = new System.Windows.Media.SolidColorBrush(color);
            PDFActionManager.GetInstance().SetAnnotationColor(cGlobalSettings.GetDocumentView(), Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.Highlight, color);
        }

        private void SynCpUnderline_Loaded(object sender, RoutedEventArgs e)
        {
            Border border1 = (Border)((Control)(sender as Syncfusion.Windows.Tools.Controls.ColorPickerPalette)).Template.FindName("UpDownBorder", (Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline);
            if (border1 != null)
                border1.Visibility = Visibility.Collapsed;
        }
        private void SynCpUnderline_ColorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            try
            {
                if (App.MainWindowInstance != null)
                {
                    if (!((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded)
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded = true;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded = false;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Visibility = Visibility.Hidden;
                    }
                    SetUnderlineColor(System.Windows.Media.Color.FromArgb(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Color.A, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Color.R, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Color.G, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Color.B));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("ucMain:: SynCpUnderline_ColorChanged: ", ex);
            }
        }
        private void bdUnderYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdUnderGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdUnderBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdUnderPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(1, 170, 242));
        }
        private void bdUnderMore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded)
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded = true;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Visibility = Visibility.Visible;
            }
            else
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded = false;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Visibility = Visibility.Hidden;
            }
        }

        public void SetUnderlineColor(System.Windows.Media.Color color)
        {
            System.Windows.Media.SolidColorBrush solidColorBrush = new System.Windows.Media.SolidColorBrush(color);
            brdSampleUnline.BorderBrush = solidColorBrush;
            bdUnderlineColor.Background = new System.Windows.Media.SolidColorBrush(color);
            PDFActionManager.GetInstance().SetAnnotationColor(cGlobalSettings.GetDocumentView(),
                Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.Underline, color);
        }

        private void SynCpStrike_Loaded(object sender, RoutedEventArgs e)
        {
            Border border1 = (Border)((Control)(sender as Syncfusion.Windows.Tools.Controls.ColorPickerPalette)).Template.FindName("UpDownBorder", (Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike);
            if (border1 != null)
                border1.Visibility = Visibility.Collapsed;
        }
        private void SynCpStrike_ColorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            try
            {
                if (App.MainWindowInstance != null)
                {
                    if (((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded)
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded = false;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded = true;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Visibility = Visibility.Visible;
                    }
                    SetStrikeColor(System.Windows.Media.Color.FromArgb(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Color.A, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Color.R, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Color.G, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Color.B));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("ucMain:: SynCpUnderline_ColorChanged: ", ex);
            }
        }
        private void bdStrikeYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdStrikeGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdStrikeBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdStrikePink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(1, 170, 242));
        }
        private void bdStrikeMore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded)
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded = false;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Visibility = Visibility.Hidden;
            }
            else
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded = true;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Visibility = Visibility.Visible;
            }
        }
        public void SetStrikeColor(System.Windows.Media.Color color)
        {
            System.Windows.Media.SolidColorBrush solidColorBrush = new System.Windows.Media.SolidColorBrush(color);
            pen_0.Brush = solidColorBrush;
            bdStrikeColor.Background = new System.Windows.Media.SolidColorBrush(color);
            PDFActionManager.GetInstance().SetAnnotationColor(cGlobalSettings.GetDocumentView(),
                 Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.Strikethrough, color);
        }

        private void SynCpSquiggly_Loaded(object sender, RoutedEventArgs e)
        {
            Border border1 = (Border)((Control)(sender as Syncfusion.Windows.Tools.Controls.ColorPickerPalette)).Template.FindName("UpDownBorder", (Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly);
            if (border1 != null)
                border1.Visibility = Visibility.Collapsed;
        }
        private void SynCpSquiggly_ColorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            try
            {
                if (App.MainWindowInstance != null)
                {
                    if (!((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).IsExpanded)
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).IsExpanded = true;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).IsExpanded = false;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Visibility = Visibility.Hidden;
                    }
                    SetSquigglyColor(System.Windows.Media.Color.FromArgb(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Color.A, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Color.R, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Color.G, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Color.B));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.Logger.LogError("ucMain:: SynCpUnderline_ColorChanged: ", ex);
            }
        }
        private void bdSquiglyYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdSquiglyGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdSquiglyBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdSquiglyPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.MainWindowInstance).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(1, 170, 242));
        }
    }
}
