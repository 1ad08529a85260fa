/*
 * Handles the main control's annotation tool panels: free-text styling, rubber-stamp icon and
 * opacity, sticky-note colour and opacity, squiggly colour and search-redact colour. Most
 * free-text handlers follow one path: first update a label from a slider, then read the fill,
 * border and font swatches (the Background brushes of three Borders) and hand all three colours to
 * App.object_0.cActionEdit_0.method_2. Those swatches are the shared state of the free-text panel:
 * the palette handler writes into them, and every method_2 call in this file reads them back.
 * Stamp, note and squiggly settings go instead to the object returned by
 * PDFActionManager.smethod_1(), each call keyed by cGlobalSettings.smethod_124(). Each colour
 * palette is shown or hidden by setting IsExpanded and Visibility together, so the two stay in
 * step.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucMain.xaml
    /// </summary>
    public partial class ucMain : UserControl
    {
        /// <summary>
        /// Toggles the squiggly colour palette. IsExpanded and Visibility are flipped together, so
        /// a closed palette is also collapsed and takes no layout space.
        /// </summary>
        private void bdSquiglyMore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (SynCpSquiggly.IsExpanded)
            {
                SynCpSquiggly.IsExpanded = false;
                SynCpSquiggly.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                SynCpSquiggly.IsExpanded = true;
                SynCpSquiggly.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Runs on mouse release, and only for the left button, so dragging the slider sends one
        /// update when it is let go. The label uses Convert.ToInt16, which rounds: a slider value
        /// of 72.6 shows as "73%". The opacity itself is not an argument to method_2; only the
        /// three swatch colours are passed.
        /// </summary>
        private void cmbFreeTextOpacity_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                tbFreeTextOp.Text = Convert.ToString(Convert.ToInt16(cmbFreeTextOpacity.Value)) + "%";
                // The label above is updated even when the app object or its edit action is null;
                // only the method_2 call is skipped.
                if (App.object_0 != null && App.object_0.cActionEdit_0 != null)
                {
                    // These casts assume every swatch Background is a SolidColorBrush, which is
                    // the only brush type this file assigns to them.
                    Color freeTextFillCol = ((SolidColorBrush)bdFreeTextFillColor.Background).Color;
                    Color freeTextBorderCol = ((SolidColorBrush)bdFreeTextbdColor.Background).Color;
                    Color freeTextFntCol = ((SolidColorBrush)bdFreeTextfntColor.Background).Color;
                    // Every free-text handler in this file passes false as the last argument.
                    App.object_0.cActionEdit_0.method_2(freeTextFillCol, freeTextBorderCol, freeTextFntCol, false);
                }
            }
        }

        /// <summary>
        /// Same flow as the opacity handler, for the border width. The (int) cast truncates, so a
        /// slider value of 2.9 shows as "2".
        /// </summary>
        private void cmbFreeTextWIdth_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                int intVal = (int)cmbFreeTextWIdth.Value;
                tbFreeTextBdWidth.Text = Convert.ToString(intVal);
                if (App.object_0 != null && App.object_0.cActionEdit_0 != null)
                {
                    Color freeTextFillCol = ((SolidColorBrush)bdFreeTextFillColor.Background).Color;
                    Color freeTextBorderCol = ((SolidColorBrush)bdFreeTextbdColor.Background).Color;
                    Color freeTextFntCol = ((SolidColorBrush)bdFreeTextfntColor.Background).Color;
                    App.object_0.cActionEdit_0.method_2(freeTextFillCol, freeTextBorderCol, freeTextFntCol, false);
                }
            }
        }

        /// <summary>
        /// Same flow for the callout border width. btnReset_Click returns this slider to 1, but the
        /// plain border width to 0.
        /// </summary>
        private void cmbFreeTextCalloutWIdth_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                int intVal = (int)cmbFreeTextCalloutWIdth.Value;
                tbFreeTextCalloutBdWidth.Text = Convert.ToString(intVal);
                if (App.object_0 != null && App.object_0.cActionEdit_0 != null)
                {
                    Color freeTextFillCol = ((SolidColorBrush)bdFreeTextFillColor.Background).Color;
                    Color freeTextBorderCol = ((SolidColorBrush)bdFreeTextbdColor.Background).Color;
                    Color freeTextFntCol = ((SolidColorBrush)bdFreeTextfntColor.Background).Color;
                    App.object_0.cActionEdit_0.method_2(freeTextFillCol, freeTextBorderCol, freeTextFntCol, false);
                }
            }
        }

        /// <summary>
        /// Applies a colour picked in the shared free-text palette to the swatch that opened it,
        /// then pushes all three swatch colours to method_2. The palette's Tag is set by
        /// OpenColorPlate from the clicked button's Tag, and it chooses the target: "0" is fill,
        /// "1" is border, and any other value is the font swatch.
        /// </summary>
        private void cpFreeText_ActualSelectedColorChanged(DependencyObject sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (App.object_0 != null && App.object_0.cActionEdit_0 != null)
            {
                Syncfusion.Windows.Tools.Controls.ColorPickerPalette source = sender as Syncfusion.Windows.Tools.Controls.ColorPickerPalette;
                // Transparent is skipped because this handler sets the palette to Transparent at
                // its end. Without this check, that reset would overwrite a swatch.
                if (source.Tag != null && source.Color != Colors.Transparent)
                {
                    // FromRgb drops the alpha channel, so every swatch colour set here is fully
                    // opaque.
                    if (source.Tag.ToString() == "0")
                        bdFreeTextFillColor.Background = new SolidColorBrush(Color.FromRgb(cpFreeText.Color.R, cpFreeText.Color.G, cpFreeText.Color.B));
                    else if (source.Tag.ToString() == "1")
                        bdFreeTextbdColor.Background = new SolidColorBrush(Color.FromRgb(cpFreeText.Color.R, cpFreeText.Color.G, cpFreeText.Color.B));
                    else
                        bdFreeTextfntColor.Background = new SolidColorBrush(Color.FromRgb(cpFreeText.Color.R, cpFreeText.Color.G, cpFreeText.Color.B));

                    // Flips the palette's open state, the same toggle OpenColorPlate performs.
                    if (cpFreeText.IsExpanded)
                    {
                        cpFreeText.IsExpanded = false;
                        cpFreeText.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        cpFreeText.IsExpanded = true;
                        cpFreeText.Visibility = System.Windows.Visibility.Visible;

                    }
                    // Read only after the swatch update, so the newly picked colour is among the
                    // three sent.
                    Color freeTextFillCol = ((SolidColorBrush)bdFreeTextFillColor.Background).Color;
                    Color freeTextBorderCol = ((SolidColorBrush)bdFreeTextbdColor.Background).Color;
                    Color freeTextFntCol = ((SolidColorBrush)bdFreeTextfntColor.Background).Color;
                    App.object_0.cActionEdit_0.method_2(freeTextFillCol, freeTextBorderCol, freeTextFntCol, false);
                    // Resetting to Transparent means that picking the same colour again still
                    // counts as a change for the palette. The Transparent check at the top ignores
                    // this reset.
                    source.Color = Colors.Transparent;
                }
            }
        }

        /// <summary>
        /// Hides the element named UpDownBorder in the palette's template when the pointer enters.
        /// The lookup uses cpFreeText as the templated parent, and if no such element exists the
        /// result is null and nothing is hidden.
        /// </summary>
        private void ColourPD_MouseEnter(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Border ctrl = (Border)(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)sender).Template.FindName("UpDownBorder", cpFreeText));
            if (ctrl != null)
                ctrl.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The new font family is not passed here; the handler resends the three swatch colours to
        /// method_2. Any exception, such as a swatch holding a brush that is not solid, is logged
        /// through cLogger_0.method_16 instead of being rethrown.
        /// </summary>
        private void cmbFreeTextFontFamily_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (App.object_0 != null && App.object_0.cActionEdit_0 != null)
                {
                    Color freeTextFillCol = ((SolidColorBrush)bdFreeTextFillColor.Background).Color;
                    Color freeTextBorderCol = ((SolidColorBrush)bdFreeTextbdColor.Background).Color;
                    Color freeTextFntCol = ((SolidColorBrush)bdFreeTextfntColor.Background).Color;
                    App.object_0.cActionEdit_0.method_2(freeTextFillCol, freeTextBorderCol, freeTextFntCol, false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: cmbFreeTextFontFamily_SelectionChanged: ", ex, true);
            }
        }

        /// <summary>
        /// Same flow as the font-family handler, for the font size.
        /// </summary>
        private void cmbFreeTextFontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (App.object_0 != null && App.object_0.cActionEdit_0 != null)
                {
                    Color freeTextFillCol = ((SolidColorBrush)bdFreeTextFillColor.Background).Color;
                    Color freeTextBorderCol = ((SolidColorBrush)bdFreeTextbdColor.Background).Color;
                    Color freeTextFntCol = ((SolidColorBrush)bdFreeTextfntColor.Background).Color;
                    App.object_0.cActionEdit_0.method_2(freeTextFillCol, freeTextBorderCol, freeTextFntCol, false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: cmbFreeTextFontSize_SelectionChanged: ", ex, true);
            }
        }

        /// <summary>
        /// The three colour buttons behave the same way. Each Border's Tag names the swatch the
        /// palette should write to, and a Border with no Tag does nothing.
        /// </summary>
        private void btnFillColor_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Border b = (Border)sender;
            if (b.Tag != null)
            {
                string strTag = Convert.ToString(b.Tag);
                OpenColorPlate(strTag);
            }
        }

        /// <summary>
        /// Same as the fill button; only the Tag value differs.
        /// </summary>
        private void btnBorderColor_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Border b = (Border)sender;
            if (b.Tag != null)
            {
                string strTag = Convert.ToString(b.Tag);
                OpenColorPlate(strTag);
            }
        }

        /// <summary>
        /// Same as the fill button; only the Tag value differs.
        /// </summary>
        private void btnFontColor_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Border b = (Border)sender;
            if (b.Tag != null)
            {
                string strTag = Convert.ToString(b.Tag);
                OpenColorPlate(strTag);
            }
        }
        // method to open or close the Color Plate on Button Click
        private void OpenColorPlate(string currentBtnTag)
        {
            // The Tag is stored before the toggle. So even a click that closes the palette changes
            // which swatch the next pick will target.
            try
            {
                cpFreeText.Tag = currentBtnTag;
                if (!cpFreeText.IsExpanded)
                {
                    cpFreeText.IsExpanded = true;
                    cpFreeText.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    cpFreeText.IsExpanded = false;
                    cpFreeText.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: OpenColorPlate: ", ex, true);
            }
        }

        /// <summary>
        /// Restores the free-text defaults and closes the palette if it is open. Setting slider
        /// values in code raises no PreviewMouseUp, so each label is written here by hand. This
        /// method makes no direct method_2 call.
        /// </summary>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (cpFreeText.IsExpanded)
                {
                    cpFreeText.IsExpanded = false;
                    cpFreeText.Visibility = System.Windows.Visibility.Collapsed;
                }

                bdFreeTextFillColor.Background = new SolidColorBrush(Color.FromRgb(0, 232, 209));
                bdFreeTextbdColor.Background = new SolidColorBrush(Color.FromRgb(255, 200, 1));
                bdFreeTextfntColor.Background = new SolidColorBrush(Color.FromRgb(255, 0, 114));
                cmbFreeTextCalloutWIdth.Value = 1;
                tbFreeTextCalloutBdWidth.Text = Convert.ToString(1);
                cmbFreeTextWIdth.Value = 0;
                tbFreeTextBdWidth.Text = Convert.ToString(0);
                cmbFreeTextOpacity.Value = 100;
                // Produces the label through the same Convert.ToInt16 rounding as the opacity
                // handler, giving "100%".
                tbFreeTextOp.Text = Convert.ToString(Convert.ToInt16(cmbFreeTextOpacity.Value)) + "%";
                cmbFreeTextFontFamily.SelectedIndex = 0;
                cmbFreeTextFontSize.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: BtnReset_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Sets the squiggly colour in three places: the stroke of the Path inside the WavyBrush
        /// resource, the squiggly swatch, and the annotation settings for Squiggly mode. If
        /// WavyBrush is missing or is not a VisualBrush, only the last two are set.
        /// </summary>
        public void SetSquigglyColor(System.Windows.Media.Color color_0)
        {
            SolidColorBrush brushColor = new SolidColorBrush(color_0);

            VisualBrush visualBrush = this.Resources["WavyBrush"] as VisualBrush;
            if (visualBrush != null)
            {
                System.Windows.Shapes.Path visual = visualBrush.Visual as System.Windows.Shapes.Path;
                visual.Stroke = brushColor;
            }

            bdSquigglyColor.Background = new SolidColorBrush(color_0);
            PDFActionManager.smethod_1().SetAnnotationColor(cGlobalSettings.smethod_124(), Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.Squiggly, color_0);
        }

        /// <summary>
        /// Sends the stamp opacity together with the icon currently chosen. The (int) cast
        /// truncates before the value becomes a float, so 72.6 is sent as 72, while the label,
        /// rounded by Convert.ToInt16, shows "73%". The guard checks cActionAnnotate_0, but the
        /// call goes through PDFActionManager.
        /// </summary>
        private void cmbRbStampOpacity_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (App.object_0 != null && App.object_0.cActionAnnotate_0 != null)
                {
                    tbRbStampOp.Text = Convert.ToString(Convert.ToInt16(cmbRbStampOpacity.Value)) + '%';
                    float rgStampOpacity = (int)cmbRbStampOpacity.Value;
                    PDFActionManager.smethod_1().method_3(cGlobalSettings.smethod_124(), pdfRubberStampAnnotationIcon_0, rgStampOpacity);
                }
            }
            catch (Exception exception)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: cmbRbStampOpacity_PreviewMouseUp: ", exception, true);
            }
        }

        /// <summary>
        /// Maps the combo index to a rubber-stamp icon and to a preview image taken from the main
        /// window's resources, so the item order in cbStampIcon must match these cases. For an
        /// index outside 0–17, such as -1 when nothing is selected, the icon field keeps its
        /// previous value and the preview is set to null. A resource key that is not found also
        /// gives null from TryFindResource. Nothing is sent to PDFActionManager here; that happens
        /// when the drop-down closes.
        /// </summary>
        private void cbStampIcon_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (App.object_0 != null && App.object_0.cActionAnnotate_0 != null)
                {
                    object resource = null;
                    switch (cbStampIcon.SelectedIndex)
                    {
                        case 0:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.Approved;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("approvedDrawingImage");
                            break;
                        case 1:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.AsIs;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("As_isDrawingImage");
                            break;
                        case 2:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.Confidential;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("ConfidentialDrawingImage");
                            break;
                        case 3:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.Departmental;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("DepartmentalDrawingImage");
                            break;
                        case 4:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.Draft;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("DraftDrawingImage");
                            break;
                        case 5:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.Experimental;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("ExperimentalDrawingImage");
                            break;
                        case 6:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.Expired;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("ExpiredDrawingImage");
                            break;
                        case 7:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.Final;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("FinalDrawingImage");
                            break;
                        case 8:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.ForComment;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("For_commentDrawingImage");
                            break;
                        case 9:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.ForPublicRelease;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("for_public_releaseDrawingImage");
                            break;
                        case 10:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.NotApproved;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("Not_ApprovedDrawingImage");
                            break;
                        case 11:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.NotForPublicRelease;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("Not_for_Public_ReleseDrawingImage");
                            break;
                        case 12:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.Sold;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("SoldDrawingImage");
                            break;
                        case 13:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.TopSecret;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("Top_SecretDrawingImage");
                            break;
                        case 14:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.Completed;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("completedDrawingImage");
                            break;
                        case 15:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.Void;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("voidDrawingImage");
                            break;
                        case 16:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.InformationOnly;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("Information_OnlyDrawingImage");
                            break;
                        case 17:
                            pdfRubberStampAnnotationIcon_0 = PdfRubberStampAnnotationIcon.PreliminaryResults;
                            resource = System.Windows.Application.Current.MainWindow.TryFindResource("Preliminary_ResultsDrawingImage");
                            break;
                    }
                    // A resource that exists but is not an ImageSource makes this cast throw, and
                    // the catch below logs it.
                    if (imgStmpIcon != null) imgStmpIcon.Source = (ImageSource)resource;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: cbStampIcon_SelectionChanged: ", ex, true);
            }
        }

        /// <summary>
        /// Sends the icon chosen by the selection handler together with the opacity. Unlike the
        /// opacity handler, this passes the slider value without truncation, so 72.6 is sent as
        /// 72.6.
        /// </summary>
        private void cbStampIcon_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                if (App.object_0 != null && App.object_0.cActionAnnotate_0 != null)
                {
                    float rgStampOpacity = (float)cmbRbStampOpacity.Value;
                    PDFActionManager.smethod_1().method_3(cGlobalSettings.smethod_124(), pdfRubberStampAnnotationIcon_0, rgStampOpacity);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: cbStampIcon_DropDownClosed: ", ex, true);
            }
        }

        /// <summary>
        /// Same template lookup as ColourPD_MouseEnter, here hiding UpDownBorder in the notes
        /// palette.
        /// </summary>
        private void ColourPDNotes_MouseEnter(object sender, RoutedEventArgs e)
        {
            Border ctrl = (Border)(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)sender).Template.FindName("UpDownBorder", cpNotesBackColor));
            if (ctrl != null)
                ctrl.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Toggles the notes colour palette, flipping IsExpanded and Visibility together.
        /// </summary>
        private void bdNotesMore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (cpNotesBackColor.IsExpanded)
            {
                cpNotesBackColor.IsExpanded = false;
                cpNotesBackColor.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                cpNotesBackColor.IsExpanded = true;
                cpNotesBackColor.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Applies a colour picked in the notes palette and flips the palette's open state. Unlike
        /// the free-text palette, this keeps the alpha channel. The colour goes through
        /// AddNoteColor, which updates the swatch and sends it with the current opacity.
        /// </summary>
        private void cpNotesBackColor_ActualSelectedColorChanged(DependencyObject sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (App.object_0 != null && App.object_0.cActionEdit_0 != null)
            {
                if (cpNotesBackColor.IsExpanded)
                {
                    cpNotesBackColor.IsExpanded = false;
                    cpNotesBackColor.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    cpNotesBackColor.IsExpanded = true;
                    cpNotesBackColor.Visibility = System.Windows.Visibility.Visible;
                }
                AddNoteColor(Color.FromArgb(cpNotesBackColor.Color.A, cpNotesBackColor.Color.R, cpNotesBackColor.Color.G, cpNotesBackColor.Color.B));
            }
        }

        /// <summary>
        /// Sends the note opacity with the colour read back from the notes swatch. The swatch
        /// therefore has to hold the last colour given to AddNoteColor.
        /// </summary>
        private void cmbNotesOpacity_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (App.object_0 != null && App.object_0.cActionEdit_0 != null)
                {
                    tbnotesOp.Text = Convert.ToString(Convert.ToInt16(cmbNotesOpacity.Value)) + '%';
                    float noteOpacity = (float)cmbNotesOpacity.Value;
                    Color noteColor = ((SolidColorBrush)bdNotesColor.Background).Color;
                    PDFActionManager.smethod_1().addStickyNote(cGlobalSettings.smethod_124(), noteOpacity, noteColor);
                }
            }
            catch (Exception exception)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: cmbNotesOpacity_PreviewMouseUp: ", exception, true);
            }
        }

        /// <summary>
        /// The fixed preset colours go through AddNoteColor, the same way as a palette pick.
        /// </summary>
        private void bdNotesYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AddNoteColor(Color.FromRgb(255, 200, 1));
        }

        private void bdNotesGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AddNoteColor(Color.FromRgb(253, 00, 01));
        }

        private void bdNotesBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AddNoteColor(Color.FromRgb(255, 1, 114));
        }

        private void bdNotesPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AddNoteColor(Color.FromRgb(1, 170, 242));
        }

        /// <summary>
        /// The swatch is updated even when the app objects are missing. The choice is kept there
        /// and read later by cmbNotesOpacity_PreviewMouseUp. Each call sends the current opacity
        /// slider value as a float, without rounding.
        /// </summary>
        public void AddNoteColor(Color col)
        {
            bdNotesColor.Background = new SolidColorBrush(col);

            if (App.object_0 != null && App.object_0.cActionEdit_0 != null)
            {
                float noteOpacity = (float)cmbNotesOpacity.Value;
                PDFActionManager.smethod_1().addStickyNote(cGlobalSettings.smethod_124(), noteOpacity, col);
            }
        }

        /// <summary>
        /// Same template lookup as ColourPD_MouseEnter, here hiding UpDownBorder in the
        /// search-redact palette.
        /// </summary>
        private void GridPatResin_MouseEnter(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Border ctrl = (Border)(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)sender).Template.FindName("UpDownBorder", cpSearchRedactBackColor));
            if (ctrl != null)
                ctrl.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Each preset writes its colour to the search-redact swatch and passes the same colour to
        /// SearchRedactColorChanged.
        /// </summary>
        private void bdSearchRedactYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bdSearchRedactColor.Background = new SolidColorBrush(Color.FromRgb(255, 200, 1));
            SearchRedactColorChanged(Color.FromRgb(255, 200, 1));
        }

        private void bdSearchRedactGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bdSearchRedactColor.Background = new SolidColorBrush(Color.FromRgb(253, 0, 1));
            SearchRedactColorChanged(Color.FromRgb(253, 0, 1));
        }

        private void bdSearchRedactBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bdSearchRedactColor.Background = new SolidColorBrush(Color.FromRgb(255, 1, 114));
            SearchRedactColorChanged(Color.FromRgb(255, 1, 114));
        }

        private void bdSearchRedactPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bdSearchRedactColor.Background = new SolidColorBrush(Color.FromRgb(1, 170, 242));
            SearchRedactColorChanged(Color.FromRgb(1, 170, 242));
        }

        /// <summary>
        /// Toggles the search-redact palette. The popup colorPickerPopupSr is opened or closed in
        /// step with the palette's IsExpanded and Visibility. Any exception here is swallowed
        /// without logging.
        /// </summary>
        private void bdSearchRedactMore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!cpSearchRedactBackColor.IsExpanded)
                {
                    colorPickerPopupSr.IsOpen = true;
                    cpSearchRedactBackColor.IsExpanded = true;
                    cpSearchRedactBackColor.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    colorPickerPopupSr.IsOpen = false;
                    cpSearchRedactBackColor.IsExpanded = false;
                    cpSearchRedactBackColor.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
