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
    }
}
