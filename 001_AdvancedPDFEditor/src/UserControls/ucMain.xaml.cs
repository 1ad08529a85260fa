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
                ((MainWindow)App.object_0).UpdateHeaderUIData();
                ContentMultilingual();

                if (App.glEnOxfulL.FfafIhnHwLD.MultiTabItems != null && App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.Count > 0)
                {
                    ((MainWindow)App.object_0).btnHome.Visibility = Visibility.Collapsed;

                    ((MainWindow)App.object_0).SelectionType = 3;

                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Views_0);

                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnDefault).IsFocused = true;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnFitWidth).IsFocused = false;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnFitPage).IsFocused = false;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnSingleScrolling).IsFocused = true;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnSingleView).IsFocused = false;
                }
                else
                {
                    ((MainWindow)App.object_0).btnHome.Visibility = Visibility.Visible;

                    ((MainWindow)App.object_0).SelectionType = 14;
                    ((MainWindow)App.object_0).UpdateSaveSaveAsOtherOptions(true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: zControl_Loaded: ", ex);
            }
        }

        private void btnPlus_Click(object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView pdfDocumentView = null;

            try
            {
                var ct = cGlobalSettings.smethod_126();
                ct.eMainSubAction_0 = eMainSubAction.None;

                if (((MainWindow)App.object_0).SelectionType == 4)
                {
                    method_80();

                    ((MainWindow)App.object_0).SelectionType = 3;

                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
                }

                pdfDocumentView = cGlobalSettings.smethod_124();

                int_0 += 25;
                if (int_0 > pdfDocumentView.MaximumZoomPercentage)
                    int_0 = pdfDocumentView.MaximumZoomPercentage;

                pdfDocumentView.ZoomTo(int_0);
                App.cTracking_0.method_0(
                    cTrackingParameters.eUTM_BTN_TYPE.ZoomPlusBtn.ToString(),
                    cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnPlus_Click: ", ex);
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
                var subAction = cGlobalSettings.smethod_126();
                subAction.eMainSubAction_0 = eMainSubAction.None;

                if (((MainWindow)App.object_0).SelectionType == 4)
                {
                    method_80();

                    ((MainWindow)App.object_0).SelectionType = 3;

                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
                }

                pdfDocumentView = cGlobalSettings.smethod_124();

                int_0 -= 25;
                if (int_0 < pdfDocumentView.MinimumZoomPercentage)
                    int_0 = pdfDocumentView.MinimumZoomPercentage;

                pdfDocumentView.ZoomTo(int_0);
                App.cTracking_0.method_0(
                    cTrackingParameters.eUTM_BTN_TYPE.ZoomMinusBtn.ToString(),
                    cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnMinus_Click: ", ex);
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
                if (!((MainWindow)App.object_0).CloseIfOtherWindowsOpen())
                {
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Tools_0.btnBookmarks).IsFocused = false;

                    cGlobalSettings.smethod_124().AnnotationMode = Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.None;

                    method_80();

                    if (((MainWindow)App.object_0).frmCompressPDF_0 != null)
                        ((MainWindow)App.object_0).frmCompressPDF_0 = null;
                    ((MainWindow)App.object_0).frmCompressPDF_0 = new Views.frmCompressPDF();
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmCompressPDF_0, null);
                }
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CompressPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnCompress_Click: ", ex);
            }
        }

        internal void btnCombine_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.object_0).CloseIfOtherWindowsOpen())
                {
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Tools_0.btnBookmarks).IsFocused = false;

                    if (App.glEnOxfulL.FfafIhnHwLD.MultiTabItems != null && App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.Count > 0)
                    {
                        cGlobalSettings.smethod_124().AnnotationMode = Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.None;
                        method_80();
                    }

                    if (((MainWindow)App.object_0).openCombinePDF_0 != null)
                        ((MainWindow)App.object_0).openCombinePDF_0 = null;
                    ((MainWindow)App.object_0).openCombinePDF_0 = new Nags.OpenCombinePDF();
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).openCombinePDF_0, null);
                }
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CombinePdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnCombinePDF_Click: ", ex);
            }
        }

        internal void FillChildfromMenu(eMainAction mainAction, Views.ucSingleThumbNailView thumbNailView)
        {
            try
            {
                switch (mainAction)
                {
                    case eMainAction.File:
                        ((MainWindow)App.object_0).SelectionType = 0;
                        break;
                    case eMainAction.Annotate:
                        ((MainWindow)App.object_0).SelectionType = 1;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Annotate_0);
                        break;
                    case eMainAction.Edit:
                        ((MainWindow)App.object_0).SelectionType = 2;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Edit_0);
                        break;
                    case eMainAction.Views:
                        ((MainWindow)App.object_0).SelectionType = 3;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
                        break;
                    case eMainAction.Pages:
                        ((MainWindow)App.object_0).SelectionType = 4;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
                        break;
                    default:
                        ((MainWindow)App.object_0).SelectionType = 1;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Annotate_0);
                        break;
                    case eMainAction.Convert:
                        ((MainWindow)App.object_0).SelectionType = 7;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Convert_0);
                        break;
                    case eMainAction.Security:
                        ((MainWindow)App.object_0).SelectionType = 8;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Security_0);
                        break;
                    case eMainAction.Split:
                        ((MainWindow)App.object_0).SelectionType = 9;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
                        break;
                    case eMainAction.Extract:
                        ((MainWindow)App.object_0).SelectionType = 10;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
                        break;
                    case eMainAction.Remove:
                        ((MainWindow)App.object_0).SelectionType = 11;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
                        break;
                    case eMainAction.Rotate:
                        ((MainWindow)App.object_0).SelectionType = 12;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
                        break;
                    case eMainAction.Tools:
                        ((MainWindow)App.object_0).SelectionType = 13;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Tools_0);
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: FillChildfromMenu: ", ex);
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
                if (App.object_0 != null)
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
                cGlobalSettings.cLogger_0.method_16("ucMain:: SynCpHighlight_ColorChanged: ", ex);
            }
        }
        private void bdHighYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdHighGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdHighBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdHighPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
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
            PDFActionManager.smethod_1().SetAnnotationColor(cGlobalSettings.smethod_124(), Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.Highlight, color);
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
                if (App.object_0 != null)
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
                cGlobalSettings.cLogger_0.method_16("ucMain:: SynCpUnderline_ColorChanged: ", ex);
            }
        }
        private void bdUnderYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdUnderGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdUnderBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdUnderPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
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
            PDFActionManager.smethod_1().SetAnnotationColor(cGlobalSettings.smethod_124(),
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
                if (App.object_0 != null)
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
                cGlobalSettings.cLogger_0.method_16("ucMain:: SynCpUnderline_ColorChanged: ", ex);
            }
        }
        private void bdStrikeYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdStrikeGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdStrikeBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdStrikePink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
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
            PDFActionManager.smethod_1().SetAnnotationColor(cGlobalSettings.smethod_124(),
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
                if (App.object_0 != null)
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
                cGlobalSettings.cLogger_0.method_16("ucMain:: SynCpUnderline_ColorChanged: ", ex);
            }
        }
        private void bdSquiglyYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdSquiglyGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdSquiglyBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdSquiglyPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(1, 170, 242));
        }
        #region Members the pieces and their callers use that no piece defined
        internal Syncfusion.Pdf.Interactive.PdfRubberStampAnnotationIcon pdfRubberStampAnnotationIcon_0 = Syncfusion.Pdf.Interactive.PdfRubberStampAnnotationIcon.Approved;
        internal Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode pdfViewerAnnotationMode_0;
        /// <summary>Zoom percentage shown in the zoom box (btnPlus/btnMinus/method_84).</summary>
        internal int int_0 = 100;
        internal int int_1 = 100;
        internal bool bool_0;
        /// <summary>True while the property panel is collapsed (btnPropertyExpander_Click).</summary>
        internal bool bool_1;
        internal bool bool_2;
        internal string string_0;
        internal Pen pen_0 = new Pen();
        internal int SelectionTypeLeftNavigate;
        internal int SelectionTypeCursorsNavigate;

        public bool PropertyExpanded
        {
            get { return !bool_1; }
        }

        private void btnCursorArrow_Click(object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView view = cGlobalSettings.smethod_124();
            if (view != null)
                view.CursorMode = Syncfusion.Windows.PdfViewer.PdfViewerCursorMode.SelectTool;
            SelectionTypeCursorsNavigate = 0;
        }

        private void btnCursorHand_Click(object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView view = cGlobalSettings.smethod_124();
            if (view != null)
                view.CursorMode = Syncfusion.Windows.PdfViewer.PdfViewerCursorMode.HandTool;
            SelectionTypeCursorsNavigate = 1;
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            btnNextSearch.IsEnabled = btnPreviousSearch.IsEnabled = !string.IsNullOrEmpty(txtSearch.Text);
        }

        private void txtCurrentPage_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                method_83();
        }

        private void txtCurrentZoomPercent_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                method_84();
        }

        /// <summary>Goes to the page typed in the page box.</summary>
        internal void method_83()
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView view = cGlobalSettings.smethod_124();
            int page;
            if (view != null && int.TryParse(txtCurrentPage.Text.Trim(), out page) && page >= 1 && page <= view.PageCount)
                view.GoToPageAtIndex(page - 1);
        }

        /// <summary>Zooms to the percentage typed in the zoom box.</summary>
        internal void method_84()
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView view = cGlobalSettings.smethod_124();
            int zoom;
            if (view != null && int.TryParse(txtCurrentZoomPercent.Text.Trim().TrimEnd('%'), out zoom))
            {
                int_0 = Math.Max(view.MinimumZoomPercentage, Math.Min(view.MaximumZoomPercentage, zoom));
                view.ZoomTo(int_0);
            }
        }

        private void btnWord_MouseEnter(object sender, MouseEventArgs e) { btnHoverWord.Visibility = Visibility.Visible; }
        private void btnExcel_MouseEnter(object sender, MouseEventArgs e) { btnHoverExcel.Visibility = Visibility.Visible; }
        private void btnPPT_MouseEnter(object sender, MouseEventArgs e) { btnHoverPPT.Visibility = Visibility.Visible; }
        private void btnImage_MouseEnter(object sender, MouseEventArgs e) { btnHoverImage.Visibility = Visibility.Visible; }
        private void btnHoverWord_MouseLeave(object sender, MouseEventArgs e) { btnHoverWord.Visibility = Visibility.Collapsed; }
        private void btnHoverExcel_MouseLeave(object sender, MouseEventArgs e) { btnHoverExcel.Visibility = Visibility.Collapsed; }
        private void btnHoverPPT_MouseLeave(object sender, MouseEventArgs e) { btnHoverPPT.Visibility = Visibility.Collapsed; }
        private void btnHoverImage_MouseLeave(object sender, MouseEventArgs e) { btnHoverImage.Visibility = Visibility.Collapsed; }
        private void btnHoverWord_Click(object sender, RoutedEventArgs e) { ToWord(); }
        private void btnHoverExcel_Click(object sender, RoutedEventArgs e) { ToExcel(); }
        private void btnHoverPPT_Click(object sender, RoutedEventArgs e) { ToPPT(); }
        private void btnHoverImage_Click(object sender, RoutedEventArgs e) { ToImage(); }

        // Export of the open document (cActionCreate, the hover buttons): the single-file conversion.
        internal void ToWord() { method_43(cClientEnum.eConvertExtensions.Docx); }
        internal void ToExcel() { method_43(cClientEnum.eConvertExtensions.Xlsx); }
        internal void ToPPT() { method_43(cClientEnum.eConvertExtensions.Pptx); }
        internal void ToImage() { method_43(cClientEnum.eConvertExtensions.Jpeg); }

        private void svPropertyMenu_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            svPropertyMenu.ScrollToVerticalOffset(svPropertyMenu.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        /// <summary>Search and redact pane: redacts the matches that btnSrch_Click listed.</summary>
        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            System.Collections.Generic.List<AdvancedPDFEditor.AppClasses.SearchRedact> redacts = lstSearch.DataContext as System.Collections.Generic.List<AdvancedPDFEditor.AppClasses.SearchRedact>;
            if (redacts != null)
                PDFActionManager.smethod_1().method_23(redacts, true);
            btnClear_Click(sender, e);
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            txtSearchRedact.Text = string.Empty;
            lstSearch.DataContext = null;
            lstSearch.Items.Refresh();
            scvItems.Visibility = Visibility.Collapsed;
            btnApply.IsEnabled = false;
        }

        /// <summary>PDFs dropped on the empty working area are opened in tabs.</summary>
        private void grdDropImage_Drop(object sender, DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null)
                return;
            foreach (string file in files)
            {
                if (string.Equals(System.IO.Path.GetExtension(file), ".pdf", StringComparison.OrdinalIgnoreCase))
                    App.glEnOxfulL.FfafIhnHwLD.method_19(file);
            }
        }

        /// <summary>Asks for PDFs and opens them (used when a tool is chosen with no document open).</summary>
        internal void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).method_27();
        }

        // ucMain.11 declares the XAML connector interfaces, but ucMain.7's InitializeComponent builds the
        // layout in code and hooks every handler itself: there is nothing for a connector to connect.
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) { }
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) { }

        /// <summary>
        /// Saves the open document to string_1 (header Save, Save As, closing a tab), as the closures jr, js
        /// and jt of ucMain.11 lay out: saving notice, save of the loaded document, saved notice, recent-file size (callers may run it off the UI thread).
        /// </summary>
        internal async void Save(string string_1, bool bool_3)
        {
            jr jr = new jr();
            jr.string_0 = string_1;
            js js = new js();
            js.bcf = jr;
            jt jt = new jt();
            jt.RuUywpfdluj = js;
            jt.ucSingleThumbNailView_0 = Dispatcher.Invoke(() => cGlobalSettings.smethod_126());
            if (jt.ucSingleThumbNailView_0 == null)
                return;
            Dispatcher.Invoke(new Action(jr.method_0));
            await System.Threading.Tasks.Task.Run(new Action(jt.method_0));
            if (js.bool_0)
            {
                Dispatcher.Invoke(new Action(jt.method_1));
                Dispatcher.Invoke(new Action(jt.method_2));
            }
        }

        /// <summary>Creates a PDF from a Word file (ucAction_Convert's "from Word").</summary>
        internal async void method_48()
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog { Filter = "Word file (*.docx;*.doc;*.rtf)|*.docx;*.doc;*.rtf", Multiselect = false, Title = "Open" };
            if (openFileDialog.ShowDialog() != true)
                return;
            App.object_0.IsEnabled = false;
            method_45(eActionConvert.WordToPDF);
            string outputPath = GetFileNameWhenfilealreadyexist(openFileDialog.FileName);
            bool converted = await System.Threading.Tasks.Task.Run(() => AdvancedPDFEditor.AppClasses.PdfCreate.Instance.AsposeWordToPdfConvert(openFileDialog.FileName, outputPath));
            method_46();
            App.object_0.IsEnabled = true;
            if (converted)
            {
                method_47(outputPath, eActionConvert.WordToPDF, false);
                App.glEnOxfulL.FfafIhnHwLD.method_19(outputPath);
            }
            else
                App.object_0.method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.object_0, false);
        }

        // Update check when the working area loads: MainWindow's update worker runs the check; nothing to add here.
        private void CheckIsUpdateAvailable()
        {
        }

        // Per-language layout tweaks, as the windows' ContentMultilingual: the code-built layout needs none.
        private void ContentMultilingual()
        {
        }

        /// <summary>Footer page box and page count from the open document (after page operations).</summary>
        internal void UpdateFooterUIPageNo()
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView view = cGlobalSettings.smethod_124();
            if (view == null || view.LoadedDocument == null)
                return;
            txtCurrentPage.Text = Convert.ToString(view.CurrentPageIndex);
            txtTotalPages.Text = Convert.ToString(view.PageCount);
        }

        /// <summary>Search and redact pane opened (cActionSecurity): starts from an empty search.</summary>
        internal void SearchAndRedact()
        {
            btnClear_Click(null, null);
            txtSearchRedact.Focus();
        }

        /// <summary>Child bookmarks under their parent in the bookmarks tree (method_41): the parent item's ItemsSource is its
        /// bookmark, so BookmarkstyleTreeView's item template shows each child, and theirs, with their bookmarks; the
        /// children take the parent's foreground.</summary>
        private void AddSubBookmarktoTreeView(TreeViewItem treeViewItem_0, Syncfusion.Pdf.Interactive.PdfBookmark pdfBookmark_0, bool bool_3)
        {
        }

        /// <summary>A rectangle given on the page as shown, in the unrotated page space (signature bounds, ucMain.6).</summary>
        private static System.Drawing.RectangleF smethod_1(Syncfusion.Pdf.PdfLoadedPage pdfLoadedPage_0, System.Drawing.RectangleF rectangleF_0)
        {
            System.Drawing.SizeF size = pdfLoadedPage_0.Size;
            switch (pdfLoadedPage_0.Rotation)
            {
                case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle90:
                    return new System.Drawing.RectangleF(rectangleF_0.Y, size.Height - rectangleF_0.X - rectangleF_0.Width, rectangleF_0.Height, rectangleF_0.Width);
                case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle180:
                    return new System.Drawing.RectangleF(size.Width - rectangleF_0.X - rectangleF_0.Width, size.Height - rectangleF_0.Y - rectangleF_0.Height, rectangleF_0.Width, rectangleF_0.Height);
                case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle270:
                    return new System.Drawing.RectangleF(size.Width - rectangleF_0.Y - rectangleF_0.Height, rectangleF_0.X, rectangleF_0.Height, rectangleF_0.Width);
                default:
                    return rectangleF_0;
            }
        }

        /// <summary>Opens the repair window (ucAction_Tools.BtnRepair_Click).</summary>
        internal void btnRepair_Click()
        {
            if (!((MainWindow)App.object_0).method_47())
            {
                ((MainWindow)App.object_0).frmRepairPdf_0 = new AdvancedPDFEditor.Views.frmRepairPdf();
                ((MainWindow)App.object_0).frmRepairPdf_0.bHomePageDefault = true;
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmRepairPdf_0, null, true);
            }
        }

        /// <summary>After a redaction is applied (method_61): the comment pane, when shown, lists the annotations that remain.</summary>
        internal void SetRuleForCommentOptionsItems()
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
            if (oView != null)
                PDFActionManager.smethod_1().SetAnnotationsStatus(oView.singleThumbDocViewer);
        }

        /// <summary>The splitter beside the side pane of the tab MainWindow._splitterguid names (else the current tab):
        /// the pane counts as closed (bool_0) when its column has no width left.</summary>
        internal void ucSingleThumbNailView_SplitterDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
            foreach (AdvancedPDFEditor.ViewModel.TabItemModel tabItemModel in App.glEnOxfulL.FfafIhnHwLD.MultiTabItems)
            {
                if (tabItemModel.TabItemID.ToString() == MainWindow._splitterguid && tabItemModel.TabContentControl is AdvancedPDFEditor.Views.ucSingleThumbNailView)
                    oView = (AdvancedPDFEditor.Views.ucSingleThumbNailView)tabItemModel.TabContentControl;
            }
            if (oView != null)
                bool_0 = oView.grdMainGrid.ColumnDefinitions[0].Width.Value == 0;
        }
        #endregion
    }
}
