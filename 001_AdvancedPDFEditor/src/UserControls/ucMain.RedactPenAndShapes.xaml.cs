/*
 * Partial ucMain handlers that drive the redaction fill color, the freehand pen and the shape
 * tools of the PDF viewer, plus a property-panel toggle and an image file picker. Each UI event
 * reads its settings from the controls (swatch backgrounds, sliders, picker colors) and forwards
 * them. Pen changes go to cActionAnnotate_0.AddPencil, shape changes go through ApplyShapeSettings
 * to PDFActionManager, and redaction colors go to the PdfDocumentView returned by
 * cGlobalSettings.smethod_124(). Shape state lives in pdfViewerAnnotationMode_0, set by
 * btnShapes_Click, and in which shape button has IsFocused, set by SelectShapeButton; both must be
 * set before ApplyShapeSettings runs. Several handlers first check that App.object_0 and one of
 * its action objects are non-null, and several catch exceptions and log them through
 * cGlobalSettings.cLogger_0.method_16.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using Syncfusion.Windows.PdfViewer;
using Syncfusion.Windows.Tools.Controls;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucMain.xaml
    /// </summary>
    public partial class ucMain : UserControl
    {
        #region Event Handler
        /// <summary>        
        /// Opens the redactions settings.        
        /// </summary>
        private void btnOpenRedactionsettings_Click(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Runs only when the main window object and its cActionSecurity_0 are both set;
            // otherwise the event does nothing.
            if (((MainWindow)App.object_0) != null)
            {
                if (((MainWindow)App.object_0).cActionSecurity_0 != null)
                {
                    // Each call flips the picker between open and closed; the popup, the expanded
                    // state and the visibility change together so they stay in step.
                    if (cpSearchRedactBackColor.IsExpanded)
                    {
                        colorPickerPopupSr.IsOpen = false;
                        cpSearchRedactBackColor.IsExpanded = false;
                        cpSearchRedactBackColor.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        colorPickerPopupSr.IsOpen = true;
                        cpSearchRedactBackColor.IsExpanded = true;
                        cpSearchRedactBackColor.Visibility = Visibility.Visible;
                    }

                    // Runs after either branch, so closing the picker also re-applies its current
                    // color, alpha included, to the preview swatch and to the viewer's redaction
                    // fill.
                    this.bdSearchRedactColor.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(cpSearchRedactBackColor.Color.A, cpSearchRedactBackColor.Color.R, cpSearchRedactBackColor.Color.G, cpSearchRedactBackColor.Color.B));
                    SearchRedactColorChanged(System.Windows.Media.Color.FromArgb(cpSearchRedactBackColor.Color.A, cpSearchRedactBackColor.Color.R, cpSearchRedactBackColor.Color.G, cpSearchRedactBackColor.Color.B));
                }
            }
        }

        /// <summary>        
        /// Sets the redaction color.        
        /// </summary>        
        /// <param name="color">The color.</param>
        /// <returns>System.Void.</returns>
        public void SearchRedactColorChanged(System.Windows.Media.Color color)
        {
            // The fill color is assigned before MarkRegions and EnableRedactionMode run, so both
            // calls already see the new color in RedactionSettings.
            PdfDocumentView pdfViewer = cGlobalSettings.smethod_124();
            List<System.Drawing.RectangleF> searchRects = new List<RectangleF>();
            pdfViewer.RedactionSettings.FillColor = color;
            // The rectangle list is always empty here, so no regions are passed in from this
            // method; the call targets only the viewer's current page.
            pdfViewer.PageRedactor.MarkRegions(pdfViewer.CurrentPageIndex, searchRects, false);
            pdfViewer.PageRedactor.EnableRedactionMode = true;

        }
        /// <summary>        
        /// Sets the redaction color from the security panel's color picker.        
        /// </summary>        
        /// <param name="color">The color.</param>
        /// <returns>System.Void.</returns>
        public void SearchRedactColorChanged1(System.Windows.Media.Color color)
        {
            // The color actually used comes from the SelectedBrush of the security panel's picker
            // and overwrites the passed-in value; the cast throws if that brush is not a
            // SolidColorBrush.
            var brush = ((MainWindow)App.object_0).ucAction_Security_0.cpSearchRedactBackColor.SelectedBrush;
            var myBrush = (SolidColorBrush)brush;
            color = myBrush.Color;
            PdfDocumentView pdfViewer = cGlobalSettings.smethod_124();
            List<System.Drawing.RectangleF> searchRects = new List<RectangleF>();
            pdfViewer.RedactionSettings.FillColor = color;
            pdfViewer.PageRedactor.MarkRegions(pdfViewer.CurrentPageIndex, searchRects, false);

            ((MainWindow)App.object_0).ucAction_Security_0.btnApply.IsEnabled = true;
            // Unlike SearchRedactColorChanged, this variant also enables the security panel's
            // Apply button before turning redaction mode on.
            pdfViewer.PageRedactor.EnableRedactionMode = true;

        }

        /// <summary>        
        /// Hides the up/down border of the redaction color picker.        
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void cpSearchRedactBackColor_OpenPopup(object sender, RoutedEventArgs e)
        {
            // Looks up the template part named UpDownBorder and collapses it; if the template has
            // no such part, the lookup yields null and nothing changes.
            Border b = (sender as ColorPickerPalette).Template.FindName("UpDownBorder", cpPenTextBackColor) as Border;
            if (b != null)  
                b.Visibility = Visibility.Collapsed;
        }

        /// <summary>        
        /// Handles the PreviewMouseUp event of the pen opacity slider.        
        /// </summary>
        private void cmbPenTextOpacity_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {

                if (((MainWindow)App.object_0) != null)
                {
                    if (((MainWindow)App.object_0).cActionEdit_0 != null)
                    {
                        // Convert.ToInt16 rounds to the nearest whole number with ties to even, so
                        // a slider value of 37.5 shows as 38% and 36.5 as 36%.
                        tbpencilOp.Text = Convert.ToString(Convert.ToInt16(this.cmbPenTextOpacity.Value)) + "%";
                        // The pen color comes from the bdPenColor swatch; if its Background is not
                        // a SolidColorBrush, the cast throws and the catch below logs it. Opacity
                        // and width go to AddPencil as the raw slider values, not the rounded
                        // label values.
                        System.Windows.Media.Color colorPen = ((System.Windows.Media.SolidColorBrush)bdPenColor.Background).Color;
                        ((MainWindow)App.object_0).cActionAnnotate_0.AddPencil(colorPen, (float)cmbPenTextOpacity.Value, (float)cmbPenTextWIdth.Value);

                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failed update leaves the UI
                // running.
                cGlobalSettings.cLogger_0.method_16("ucMain:: cmbPenTextOpacity_PreviewMouseUp: ", ex, true);
            }
        }

        /// <summary>
        /// Same flow as the opacity handler: refresh the width label, then resend color, opacity
        /// and width together, so each AddPencil call gets all three current values.
        /// </summary>
        private void cmbPenTextWIdth_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0) != null)
                {
                    if (((MainWindow)App.object_0).cActionEdit_0 != null)
                    {
                        // The width label shows the rounded value with no percent sign.
                        tbpencilbdWidth.Text = Convert.ToString(Convert.ToInt16(this.cmbPenTextWIdth.Value));
                        System.Windows.Media.Color colorPen = ((System.Windows.Media.SolidColorBrush)bdPenColor.Background).Color;
                        ((MainWindow)App.object_0).cActionAnnotate_0.AddPencil(colorPen, (float)cmbPenTextOpacity.Value, (float)cmbPenTextWIdth.Value);

                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: cmbPenTextWIdth_PreviewMouseUp: ", ex, true);
            }
        }

        /// <summary>
        /// Each fixed swatch sends its own hard-coded RGB color with the current slider opacity and
        /// width. These handlers do not change bdPenColor, whose color the slider handlers read.
        /// </summary>
        private void bdpenYellow_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ((MainWindow)App.object_0).cActionAnnotate_0.AddPencil(System.Windows.Media.Color.FromRgb(255, 200, 1), (float)cmbPenTextOpacity.Value, (float)cmbPenTextWIdth.Value);
        }

        /// <summary>
        /// Same pattern as the other fixed swatches, with its own color.
        /// </summary>
        private void bdpenRed_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ((MainWindow)App.object_0).cActionAnnotate_0.AddPencil(System.Windows.Media.Color.FromRgb(253, 0, 1), (float)cmbPenTextOpacity.Value, (float)cmbPenTextWIdth.Value);
        }

        private void bdpenBlue_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ((MainWindow)App.object_0).cActionAnnotate_0.AddPencil(System.Windows.Media.Color.FromRgb(255, 1, 114), (float)cmbPenTextOpacity.Value, (float)cmbPenTextWIdth.Value);
        }

        private void bdpenPink_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ((MainWindow)App.object_0).cActionAnnotate_0.AddPencil(System.Windows.Media.Color.FromRgb(1, 170, 242), (float)cmbPenTextOpacity.Value, (float)cmbPenTextWIdth.Value);
        }

        /// <summary>        
        /// Handles the color change of the pen color picker.        
        /// </summary>
        /// <param name="d">The color picker.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void cpPenTextBackColor_ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {


                if (((MainWindow)App.object_0) != null)
                {
                    if (((MainWindow)App.object_0).cActionAnnotate_0 != null)
                    {
                        // Each color change also toggles the picker, so picking a color while it
                        // is open closes it.
                        if (cpPenTextBackColor.IsExpanded)
                        {
                            cpPenTextBackColor.IsExpanded = false;
                            cpPenTextBackColor.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            cpPenTextBackColor.IsExpanded = true;
                            cpPenTextBackColor.Visibility = Visibility.Visible;
                        }
                        ((MainWindow)App.object_0).cActionAnnotate_0.AddPencil(System.Windows.Media.Color.FromArgb(cpPenTextBackColor.Color.A, cpPenTextBackColor.Color.R, cpPenTextBackColor.Color.G, cpPenTextBackColor.Color.B), (float)cmbPenTextOpacity.Value, (float)cmbPenTextWIdth.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: cpPenTextBackColor_ColorChanged: ", ex, true);
            }
        }
        /// <summary>        
        /// Toggles the pen color picker.        
        /// </summary>
        private void bdpenMore_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Plain open/close toggle; unlike the color-change handler, it sends nothing to
            // AddPencil.
            if (!cpPenTextBackColor.IsExpanded)
            {
                cpPenTextBackColor.IsExpanded = true;
                cpPenTextBackColor.Visibility = Visibility.Visible;
            }
            else
            {
                cpPenTextBackColor.IsExpanded = false;
                cpPenTextBackColor.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>        
        /// Hides the up/down border of the shapes color picker.        
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void cpShapes_OpenColorPalette(object sender, RoutedEventArgs e)
        {
            // Same template change as the redaction picker, with the part looked up against
            // cpShapes.
            Border b = (sender as ColorPickerPalette).Template.FindName("UpDownBorder", cpShapes) as Border;
            if (b != null)  
                b.Visibility = Visibility.Collapsed;
        }

        private void cpShapes_ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (((MainWindow)App.object_0) != null)
            {
                if (((MainWindow)App.object_0).cActionEdit_0 != null)
                {
                    ColorPickerPalette p = d as ColorPickerPalette;
                    // Transparent is the reset value written at the end of this handler. Skipping
                    // it keeps that reset from being applied as a real color, and because the
                    // property changes back from Transparent, the same color can be picked again
                    // next time.
                    if (p.Tag != null && p.Color != System.Windows.Media.Colors.Transparent)
                    {
                        // Tag is set by OpenColorPlateShapes from the clicked swatch's Tag. "0"
                        // sends the color to the fill swatch and any other value sends it to the
                        // stroke swatch. FromRgb keeps only R, G and B, so the stored color is
                        // fully opaque.
                        if (p.Tag.ToString() == "0")
                            this.bdShapesFillColor.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(cpShapes.Color.R, cpShapes.Color.G, cpShapes.Color.B));
                        else
                            this.bdShapesStrokeColor.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(cpShapes.Color.R, cpShapes.Color.G, cpShapes.Color.B));

                        // Toggles the picker; when it was open, this closes it after the pick.
                        if (!cpShapes.IsExpanded)
                        {
                            cpShapes.IsExpanded = true;
                            cpShapes.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            cpShapes.IsExpanded = false;
                            cpShapes.Visibility = Visibility.Hidden;
                        }

                        // Both colors are read back from the swatches, so the one not just picked
                        // keeps its previous value.
                        System.Windows.Media.Color colorFill = ((System.Windows.Media.SolidColorBrush)bdShapesFillColor.Background).Color;
                        System.Windows.Media.Color colorStroke = ((System.Windows.Media.SolidColorBrush)bdShapesStrokeColor.Background).Color;
                        this.ApplyShapeSettings(colorFill, colorStroke);
                        p.Color = System.Windows.Media.Colors.Transparent;
                    }
                }
            }
        }

        #region Shape color picker
        /// <summary>
        /// The clicked border passes its Tag string on; a border with no Tag does not open the
        /// picker.
        /// </summary>
        private void btnShapesStrokeColor_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Border a = sender as Border;
            if (a.Tag != null)
            {
                string s = Convert.ToString(a.Tag);
                OpenColorPlateShapes(s);
            }
        }
        /// <summary>
        /// Identical to the stroke handler; only the Tag on the clicked border decides fill or
        /// stroke.
        /// </summary>
        private void btnShapesFillColor_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Border a = sender as Border;
            if (a.Tag != null)
            {
                string s = Convert.ToString(a.Tag);
                OpenColorPlateShapes(s);
            }
        }
        private void OpenColorPlateShapes(string st)
        {
            try
            {
                // The Tag is stored before toggling, so cpShapes_ColorChanged later knows which
                // swatch to update. Clicking either swatch while the picker is open closes it but
                // still overwrites the Tag.
                cpShapes.Tag = st;

                if (cpShapes.IsExpanded)
                {
                    cpShapes.IsExpanded = false;
                    cpShapes.Visibility = Visibility.Hidden;
                }
                else
                {
                    cpShapes.IsExpanded = true;
                    cpShapes.Visibility = Visibility.Visible;
                }


            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: OpenColorPlateShapes: ", ex, true);
            }


        }
        #endregion


        private void cmbShapesWIdth_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0) != null)
                {
                    if (((MainWindow)App.object_0).cActionEdit_0 != null)
                    {

                        // The label shows the rounded width, while ApplyShapeSettings reads the
                        // full slider value itself.
                        tbShapesbdWidth.Text = Convert.ToString(Convert.ToInt16(this.cmbShapesWIdth.Value));
                        System.Windows.Media.Color colorFill = ((System.Windows.Media.SolidColorBrush)bdShapesFillColor.Background).Color;
                        System.Windows.Media.Color colorStroke = ((System.Windows.Media.SolidColorBrush)bdShapesStrokeColor.Background).Color;
                        this.ApplyShapeSettings(colorFill, colorStroke);

                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: cmbShapesWIdth_PreviewMouseUp: ", ex, true);
            }
        }
        private void cmbShapesOpacity_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0) != null )
                {
                    if (((MainWindow)App.object_0).cActionEdit_0 != null)
                    {
                        // Only the swatch colors are passed on; ApplyShapeSettings reads width and
                        // opacity from the sliders directly.
                        tbShapesOp.Text = Convert.ToString(Convert.ToInt16(this.cmbShapesOpacity.Value));
                        System.Windows.Media.Color colorFill = ((System.Windows.Media.SolidColorBrush)bdShapesFillColor.Background).Color;
                        System.Windows.Media.Color colorStroke = ((System.Windows.Media.SolidColorBrush)bdShapesStrokeColor.Background).Color;
                        this.ApplyShapeSettings(colorFill, colorStroke);

                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: cmbShapesOpacity_PreviewMouseUp: ", ex, true);
            }
        }

        /// <summary>        
        /// Handles the click event of the btnShapes control.        
        /// </summary>        
        /// <param name="sender">The source of the event.</param>
        private void btnShapes_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stays null for a Tag outside 0 to 5. That clears imgShapes and leaves
                // pdfViewerAnnotationMode_0 unchanged.
                ImageSource imgSource = null;

                AdvancedPDFEditor.ExtendedControls.ImageButtonNew btn = (AdvancedPDFEditor.ExtendedControls.ImageButtonNew)sender;
                // Both option panels are hidden first, and each case shows only the ones its shape
                // uses: fill for tags 0 to 4, stroke for tags 2 to 5.
                stkFill.Visibility = Visibility.Collapsed;
                stkStroke.Visibility = Visibility.Collapsed;

                if (btn.Tag != null)
                {
                    // Convert.ToInt32 throws for a non-numeric Tag; the catch logs it, and both
                    // panels stay collapsed.
                    int shape = Convert.ToInt32(btn.Tag);
                    switch (shape)
                    {
                        // Arrow and line both set Line mode. They are told apart only by
                        // btnArrow.IsFocused, which ApplyShapeSettings turns into its last
                        // argument to method_2.
                        case 0: // arrow
                            SelectShapeButton(eShapes.ARROW);
                            stkFill.Visibility = Visibility.Visible;
                            imgSource = (ImageSource)System.Windows.Application.Current.MainWindow.TryFindResource("arrowDrawingImage");
                            pdfViewerAnnotationMode_0 = PdfDocumentView.PdfViewerAnnotationMode.Line;
                            break;

                        case 1: // line
                            SelectShapeButton(eShapes.LINE);
                            stkFill.Visibility = Visibility.Visible;
                            imgSource = (ImageSource)System.Windows.Application.Current.MainWindow.TryFindResource("lineDrawingImage");
                            pdfViewerAnnotationMode_0 = PdfDocumentView.PdfViewerAnnotationMode.Line;
                            break;

                        case 2: // Rectangle
                            SelectShapeButton(eShapes.RECTANGLE);
                            stkFill.Visibility = Visibility.Visible;
                            stkStroke.Visibility = Visibility.Visible;
                            imgSource = (ImageSource)System.Windows.Application.Current.MainWindow.TryFindResource("ractangleDrawingImage");
                            pdfViewerAnnotationMode_0 = PdfDocumentView.PdfViewerAnnotationMode.Rectangle;
                            break;

                        case 3: // Circle
                            SelectShapeButton(eShapes.CIRCLE);
                            stkFill.Visibility = Visibility.Visible;
                            stkStroke.Visibility = Visibility.Visible;
                            imgSource = (ImageSource)System.Windows.Application.Current.MainWindow.TryFindResource("cricleDrawingImage");
                            pdfViewerAnnotationMode_0 = PdfDocumentView.PdfViewerAnnotationMode.Circle;
                            break;

                        case 4: // Polygone
                            SelectShapeButton(eShapes.POLYGON);
                            stkFill.Visibility = Visibility.Visible;
                            stkStroke.Visibility = Visibility.Visible;
                            imgSource = (ImageSource)System.Windows.Application.Current.MainWindow.TryFindResource("poligoneDrawingImage");
                            pdfViewerAnnotationMode_0 = PdfDocumentView.PdfViewerAnnotationMode.Polygon;
                            break;

                        // Polyline shows only the stroke panel and, as the only case here, no fill
                        // panel.
                        case 5: // Polyline
                            SelectShapeButton(eShapes.POLYLINE);
                            pdfViewerAnnotationMode_0 = PdfDocumentView.PdfViewerAnnotationMode.Polyline;
                            stkStroke.Visibility = Visibility.Visible;
                            imgSource = (ImageSource)System.Windows.Application.Current.MainWindow.TryFindResource("polylineDrawingImage");
                            break;
                    }

                    // The preview image is assigned only when imgShapes exists, and a null
                    // imgSource clears it.
                    if (this.imgShapes != null)
                        this.imgShapes.Source = imgSource;

                    if (((MainWindow)App.object_0) != null)
                    {
                        if (((MainWindow)App.object_0).cActionEdit_0 != null)
                        {
                            // The new mode is applied right away with the current swatch colors,
                            // so switching shape takes effect without a further color or slider
                            // change.
                            System.Windows.Media.Color colorFill = ((System.Windows.Media.SolidColorBrush)bdShapesFillColor.Background).Color;
                            System.Windows.Media.Color colorStroke = ((System.Windows.Media.SolidColorBrush)bdShapesStrokeColor.Background).Color;
                            this.ApplyShapeSettings(colorFill, colorStroke);

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnShapes_Click: ", ex, true);
            }
        }


        /// <summary>
        /// Clears IsFocused on all six shape buttons, then sets it on the one matching shape, so at
        /// most one stays set; a value outside the six cases leaves all of them cleared.
        /// </summary>
        public void SelectShapeButton(eShapes shape)
        {
            ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnArrow).IsFocused = false;
            ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnLine).IsFocused = false;
            ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnRect).IsFocused = false;
            ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnCircle).IsFocused = false;
            ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnPolygone).IsFocused = false;
            ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnPolyLine).IsFocused = false;

            switch (shape)
            {
                case eShapes.ARROW:
                    ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnArrow).IsFocused = true;
                    break;
                case eShapes.LINE:
                    ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnLine).IsFocused = true;
                    break;
                case eShapes.RECTANGLE:
                    ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnRect).IsFocused = true;
                    break;
                case eShapes.CIRCLE:
                    ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnCircle).IsFocused = true;
                    break;
                case eShapes.POLYGON:
                    ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnPolygone).IsFocused = true;
                    break;
                case eShapes.POLYLINE:
                    ((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)this.btnPolyLine).IsFocused = true;
                    break;
            }
        }
        /// <summary>        
        /// Applies the shape colors, width and opacity to the active pane.        
        /// </summary>        
        /// <param name="fillColor">The fill color.</param>
        /// <param name="strokeColor">The stroke color.</param>
        /// <returns>System.Void.</returns>
        public void ApplyShapeSettings(System.Windows.Media.Color fillColor, System.Windows.Media.Color strokeColor)
        {


            // Example: with the arrow selected, width 5 and opacity 100, method_2 gets Line mode,
            // pw 5, op 100 and true; the same values with the line selected pass false.
            float pw = (float)this.cmbShapesWIdth.Value;
            float op = (float)this.cmbShapesOpacity.Value;
            if (!((AdvancedPDFEditor.ExtendedControls.ImageButtonNew)btnArrow).IsFocused)
                PDFActionManager.smethod_1().method_2(cGlobalSettings.smethod_124(), pdfViewerAnnotationMode_0, fillColor, strokeColor, op, pw, false);
            else
                PDFActionManager.smethod_1().method_2(cGlobalSettings.smethod_124(), pdfViewerAnnotationMode_0, fillColor, strokeColor, op, pw, true);
        }
        private void btnShapesReset_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (cpShapes.IsExpanded)
                {
                    cpShapes.IsExpanded = false;
                    cpShapes.Visibility = Visibility.Hidden;
                }
                // Restores the default swatch colors, width 5 and opacity 100. Setting slider
                // values in code raises no PreviewMouseUp, so the labels are updated here by hand.
                bdShapesFillColor.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 232, 209));
                bdShapesStrokeColor.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(244, 35, 109));
                this.cmbShapesWIdth.Value = 5.0;
                this.tbShapesbdWidth.Text = Convert.ToString(5);
                this.cmbShapesOpacity.Value = (Double)100;
                // After the reset, AddShapes is called on cActionAnnotate_0 rather than
                // ApplyShapeSettings.
                tbShapesOp.Text = Convert.ToString(Convert.ToInt16(this.cmbShapesOpacity.Value)) + "%";
                ((MainWindow)App.object_0).cActionAnnotate_0.AddShapes();

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: BtnShapesReset_Click: ", ex, true);
            }
        }

        #region Btn_Show Property

        /// <summary>        
        /// Handles the Click event of the btnPropertyExpander control.        
        /// </summary>        
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void btnPropertyExpander_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ImageSource imgSource = null;

                System.Windows.Controls.Button btn = sender as System.Windows.Controls.Button;
                // The arrow image is found in the button's template. If it is missing, img is null
                // and the Source assignment at the end throws after the column width has already
                // changed, and the catch logs it.
                System.Windows.Controls.Image img = btn.Template.FindName("imgPropExapand", btn) as System.Windows.Controls.Image;


                // A true bool_1 means the property column is collapsed: the click widens column 3
                // of grdBottom to 231 pixels and clears the flag. Otherwise the column shrinks to
                // 0 pixels and the flag is set.
                if (bool_1)
                {
                    imgSource = (ImageSource)System.Windows.Application.Current.MainWindow.TryFindResource("doube_arrow_nextDrawingImage");
                    bool_1 = false;
                    ((Grid)this.grdBottom).ColumnDefinitions[3].Width = new GridLength(231, GridUnitType.Pixel);
                }
                else
                {
                    imgSource = (ImageSource)System.Windows.Application.Current.MainWindow.TryFindResource("doube_arrow_backDrawingImage");
                    ((Grid)this.grdBottom).ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Pixel);
                    bool_1 = true;
                }
                img.Source = imgSource;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnPropertyExpander_Click: ", ex, true);
            }
        }

        #endregion

        /// <summary>        
        /// Opens the popup for image.        
        /// </summary>
        public void OpenPopupforImage()
        {
            try
            {
                // Cleared first so that a cancelled dialog leaves no earlier path in string_0.
                string_0 = string.Empty;


                bool? result = false;

                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Image Files|*.jpg;*.jpeg;*.png;*.gif;*.tiff;*.bmp;";
                dlg.Title = "Select a file";

                result = dlg.ShowDialog();
                // ShowDialog returns bool?; anything but true, false or null alike, counts as
                // cancel.
                if (result != true)
                {
                    // On cancel, the cursor goes back to HandTool when
                    // SelectionTypeCursorsNavigate is nonzero and to SelectTool otherwise;
                    // ForceCursor and bImage are then cleared.
                    if (((ucMain)((MainWindow)App.object_0).oMain).SelectionTypeCursorsNavigate != 0)
                        cGlobalSettings.smethod_124().CursorMode = PdfViewerCursorMode.HandTool;
                    else
                        cGlobalSettings.smethod_124().CursorMode = PdfViewerCursorMode.SelectTool;
                    cGlobalSettings.smethod_124().ForceCursor = false;
                    ((MainWindow)App.object_0).cActionEdit_0.bImage = false;
                    return;
                }
                else
                {
                    // The chosen path is stored in string_0 before cGlobalSettings.smethod_127()
                    // is called.
                    string_0 = dlg.FileName;
                    cGlobalSettings.smethod_127();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: OpenPopupforImage: ", ex, true);
            }
        }

        #endregion
    }
}
