/*
 * Handles the UI events of a single-document thumbnail view. Picking a page in the page list moves
 * the document viewer to that page. The comment panel's save, cancel and remove buttons update
 * entries in the MainWindow's observableCollection_4 and the matching annotations in the loaded
 * PDF. Annotation-change events from the viewer mark the document as modified through
 * SetAsterikWithUndoRedo, and a drawn shape is turned into a crop or signature rectangle when the
 * cGlobalSettings flags bool_3 or bool_1 are set. Key handlers map Ctrl+V and Delete to page
 * duplication and removal, which are blocked under a certification that forbids changes, and map
 * Ctrl+Z and Ctrl+Y to undo and redo. All shared state is reached through the MainWindow cast from
 * App.object_0 and static cGlobalSettings fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.Windows.PdfViewer;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Security;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.UserControls;
using TextBox = System.Windows.Controls.TextBox;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for ucSingleThumbNailView.xaml
    /// </summary>
    public partial class ucSingleThumbNailView : UserControl
    {
        #region Event Handler

        /// <summary>
        /// Moves the viewer to the selected page, but only when the list is not in Extended
        /// selection mode, and only for the first selected item.
        /// </summary>
        private void lstpdfRearranger_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (lstpdfRearranger.SelectionMode != SelectionMode.Extended && lstpdfRearranger.SelectedItems != null && lstpdfRearranger.SelectedItems.Count > 0)
                {
                    try
                    {
                        if (lstpdfRearranger.SelectedItems.Count > 0)
                        {
                            var Document = (cPDFLoadDoc)lstpdfRearranger.SelectedItems[0];
                            // Navigation happens only when the item's method_1() equals this
                            // view's method_0(); any other item makes the handler return without
                            // moving the viewer.
                            if (Document != null && Document.method_1() == method_0())
                            {
                                // PageVisibleIndex, not the item's position in the list, is the
                                // index passed to GoToPageAtIndex.
                                var index = Document.PageVisibleIndex;
                                // The IsLoaded check stops navigation from being attempted before
                                // the viewer has finished loading.
                                if (singleThumbDocViewer != null && singleThumbDocViewer.IsLoaded)
                                    singleThumbDocViewer.GoToPageAtIndex(index);
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("ucSingleThmbNailView.cs::LstPDFPages_SelectionChanged()", ex, true);
                    }
                }


            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("lstpdfRearranger_SelectionChanged: ", ex, true);
            }
        }

        /// <summary>
        /// Commits the edited text of one comment to both the side-panel entry and the PDF
        /// annotation with the same Name. The button's Tag carries the cCommentDetails entry being
        /// edited.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var myButton = sender as Button;
                if (myButton.Tag != null)
                {
                    // The comment's own box fills its Comments as the user types: that text is saved, not the last box typed in.
                    AdvancedPDFEditor.AppClasses.cCommentDetails SelectedAnnotation = (cCommentDetails)myButton.Tag;

                    // Iterates a ToList snapshot of entries that have an Auther, so the loop is
                    // not enumerating the live collection. The break means that when two entries
                    // share a Name, only the first one is updated.
                    foreach (var item in ((MainWindow)App.object_0).observableCollection_4.Where(x => x.Auther != null).ToList())
                    {
                        if (item.Name == SelectedAnnotation.Name)
                        {
                            item.Comments = SelectedAnnotation.Comments;
                            // Swapping these two visibilities moves the entry out of edit mode and
                            // back into display mode.
                            item.DisableComments = System.Windows.Visibility.Collapsed;
                            item.EnableComments = System.Windows.Visibility.Visible;
                            break;
                        }

                    }

                    // PageIndex selects the page in the loaded document. An index outside the page
                    // range throws, and the catch below logs it.
                    PdfAnnotationCollection PdfAnnotations = cGlobalSettings.smethod_124().LoadedDocument.Pages[SelectedAnnotation.PageIndex].Annotations;

                    foreach (PdfAnnotation pAnnotation in PdfAnnotations)
                    {
                        // Annotations with no author are skipped, which matches the Auther filter
                        // on the panel list, so only user comments are rewritten.
                        if (pAnnotation.Author != null && !string.IsNullOrEmpty(pAnnotation.Author) && pAnnotation.Name == SelectedAnnotation.Name)
                        {
                            pAnnotation.Text = SelectedAnnotation.Comments;
                            break;
                        }

                    }

                    // smethod_127 is called only after both the panel entry and the PDF annotation
                    // have been updated.
                    cGlobalSettings.smethod_127();

                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CommentsSaveBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("btnSave_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Closes a comment's edit area without writing anything to the PDF. The row heights are
        /// changed on the entry that has the same Name as the button's Tag.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var myButton = sender as Button;
                if (myButton.Tag != null)
                {
                    AdvancedPDFEditor.AppClasses.cCommentDetails SelectedAnnotation = (cCommentDetails)myButton.Tag;

                    foreach (var item in ((MainWindow)App.object_0).observableCollection_4.Where(x => x.Auther != null).ToList())
                    {
                        if (item.Name == SelectedAnnotation.Name)
                        {
                            // CommentRowHeight becomes zero, and MainRowHeight loses 100 each time
                            // with no lower bound. For example, a height of 250 becomes 150 and
                            // then 50 on a second cancel.
                            item.CommentRowHeight = 0;
                            item.MainRowHeight = item.MainRowHeight - 100;
                            break;
                        }
                    }
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CommentsCancelBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true);
                }
            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("btnCancel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Replaces the default wheel scrolling of the comments panel with a fixed step of 100
        /// units per notch, whatever the size of the delta.
        /// </summary>
        private void Thumbcomments_ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // A sender that is not a ScrollViewer gives null here, and the exception this
                // causes is logged by the catch.
                ScrollViewer sv = sender as ScrollViewer;
                //The Mousewheel delta is in units of 120.            
                if (e.Delta > 0) sv.ScrollToVerticalOffset(sv.VerticalOffset - 100.0);
                else sv.ScrollToVerticalOffset(sv.VerticalOffset + 100.0);

                // Marking the event handled stops the normal scroll from being applied on top of
                // the fixed step.
                e.Handled = true;
            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("Thumbcomments_ScrollViewer_PreviewMouseWheel: ", ex, true);
            }
        }

        private void singleThumbDocViewer_InkAnnotationChanged(object sender, InkAnnotationChangedEventArgs e)
        {
            // Only additions and removals mark the document as modified. Selecting or other
            // actions on an ink annotation leave it unmarked.
            if (e.Action == AnnotationChangedAction.Add || e.Action == AnnotationChangedAction.Remove)
                ((MainWindow)App.object_0).SetAsterikWithUndoRedo();
        }

        private void singleThumbDocViewer_TextMarkupAnnotationChanged(object sender, TextMarkupAnnotationChangedEventArgs e)
        {
            if (e.Action == AnnotationChangedAction.Add || e.Action == AnnotationChangedAction.Remove)
                ((MainWindow)App.object_0).SetAsterikWithUndoRedo();
        }

        private void singleThumbDocViewer_StickyNoteAnnotationChanged(object sender, StickyNoteAnnotationChangedEventArgs e)
        {
            // Sticky notes follow the same rule: only Add and Remove set the modified marker.
            if (e.Action == AnnotationChangedAction.Add ||
                e.Action == AnnotationChangedAction.Remove)
                ((MainWindow)App.object_0).SetAsterikWithUndoRedo();
        }

        /// <summary>
        /// Reuses the shape tool in three ways, chosen by global flags. When bool_1 is set, the
        /// shape becomes a signature rectangle. When bool_3 is set, it becomes a crop rectangle.
        /// Otherwise it is treated as an ordinary shape edit.
        /// </summary>
        private void singleThumbDocViewer_ShapeAnnotationChanged(object sender, ShapeAnnotationChangedEventArgs e)
        {
            if (e.Action == AnnotationChangedAction.Add || e.Action == AnnotationChangedAction.Remove)
            {
                if (!cGlobalSettings.bool_1)
                {
                    // Crop path. The drawn bounds are stored in rectangleF_0, and a new page-range
                    // form, built from the viewer's page count and set to the Crop process, is
                    // shown. The temporary shape is then deleted and the tool is switched off.
                    if (cGlobalSettings.bool_3)
                    {
                        // The bounds must be stored before DeleteAnnotation removes the shape they
                        // came from.
                        cGlobalSettings.rectangleF_0 = e.NewBounds;
                        ((MainWindow)App.object_0).frmCustomPageRangeSettings_0 = null;
                        ((MainWindow)App.object_0).frmCustomPageRangeSettings_0 = new frmCustomPageRangeSettings();
                        ((MainWindow)App.object_0).frmCustomPageRangeSettings_0.method_1(singleThumbDocViewer.PageCount);


                        ((MainWindow)App.object_0).frmCustomPageRangeSettings_0.SetProcess(eCustomPageRangeProcess.Crop);

                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmCustomPageRangeSettings_0, null, true);

                        // Removing the helper shape keeps the rectangle, which only marked out the
                        // crop area, out of the document.
                        singleThumbDocViewer.DeleteAnnotation(e.Name);
                        singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                        // Clearing bool_3 means the next shape drawn is handled as an ordinary
                        // annotation again.
                        cGlobalSettings.bool_3 = false;
                    }
                    else
                    {
                        ((MainWindow)App.object_0).SetAsterikWithUndoRedo();
                    }
                }
                else
                {
                    // Signature path. rectangleF_0 ends up holding the bounds converted from
                    // pixels to PDF points, so the raw value assigned here is overwritten a few
                    // lines later.
                    cGlobalSettings.rectangleF_0 = e.NewBounds;
                    PdfUnitConvertor convertor = new PdfUnitConvertor();
                    RectangleF rec = new RectangleF(e.NewBounds.X, e.NewBounds.Y, e.NewBounds.Width, e.NewBounds.Height);

                    // ConvertFromPixels scales by the convertor's pixels-per-inch against 72
                    // points per inch. At 96 pixels per inch, a width of 96 pixels becomes 72
                    // points.
                    RectangleF rec1 = convertor.ConvertFromPixels(rec, PdfGraphicsUnit.Point);

                    cGlobalSettings.rectangleF_0 = rec1;
                    // The temporary shape is deleted and the tool reset before the signature form
                    // opens, which then uses rectangleF_0 as the placement area.
                    singleThumbDocViewer.DeleteAnnotation(e.Name);
                    singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                    ((MainWindow)App.object_0).SetAsterikWithUndoRedo();
                    ((MainWindow)App.object_0).OpenDigiSignForm();
                }
            }
        }
        /// <summary>
        /// Unlike the other annotation handlers, this one marks the document modified for every
        /// free-text action, including Add. Select, Remove and Deselect also reset the tool state.
        /// </summary>
        private void singleThumbDocViewer_FreeTextAnnotationChanged(object sender, FreeTextAnnotationChangedEventArgs e)
        {
            try
            {
                if (e.Action == AnnotationChangedAction.Select
                   || e.Action == AnnotationChangedAction.Remove
                   || e.Action == AnnotationChangedAction.Deselect)
                {
                    // Turning ForceCursor off lets the viewer show its normal cursor again once a
                    // free-text box is selected or released.
                    singleThumbDocViewer.ForceCursor = false;
                    // The chained assignment sets five tool flags to false in one statement: text
                    // callout, add notes, form text, radio and check. The flags are cleared only
                    // when both the edit and form action objects exist.
                    if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
                    {
                        ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = ((MainWindow)App.object_0).cActionForm_0.bText = ((MainWindow)App.object_0).cActionForm_0.bRadio = ((MainWindow)App.object_0).cActionForm_0.bCheck = false;
                    }

                    // When oMain.bool_1 is false, the property expander's click handler is invoked
                    // directly, as if its button had been clicked.
                    if (!((MainWindow)App.object_0).oMain.bool_1)
                        ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click(((MainWindow)App.object_0).oMain.btnPropertyExpander, null);

                    // Passes this view's int_6 to method_60 on the action manager after the flags
                    // and expander have been updated.
                    PDFActionManager.smethod_1().method_60(int_6);
                }
                ((MainWindow)App.object_0).SetAsterikWithUndoRedo();
            }
            catch (Exception exception_0)
            {
                cGlobalSettings.cLogger_0.method_16("ucSingleThumbnailView::singleThumbDocViewer_FreeTextAnnotationChanged:", exception_0, true);
            }
        }

        /// <summary>
        /// Page shortcuts for the thumbnail list. Ctrl+V duplicates pages and Delete removes them.
        /// Both require at least one open tab and a current selection type of DocViewer,
        /// ThumbnailView, ThumbnailViewControl, Comments or Signatures.
        /// </summary>
        private void lstpdfRearranger_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (sender is ListView)
                {
                    if (e.Key == Key.V && (System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    {
                        if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0 && (((MainWindow)App.object_0).SelectionType == (int)eSelectionType.DocViewer || ((MainWindow)App.object_0).SelectionType == (int)eSelectionType.ThumbnailView || ((MainWindow)App.object_0).SelectionType == (int)eSelectionType.ThumbnailViewControl || ((MainWindow)App.object_0).SelectionType == (int)eSelectionType.Comments || ((MainWindow)App.object_0).SelectionType == (int)eSelectionType.Signatures))
                        {
                            // The target view comes from cGlobalSettings.smethod_126(), which is
                            // not necessarily this instance, so the checks below read that view's
                            // state.
                            ucSingleThumbNailView ucThumb = cGlobalSettings.smethod_126();

                            // When bool_6 is set and string_2 is empty, method_0 runs
                            // synchronously on the MainWindow dispatcher before anything else
                            // happens.
                            if (ucThumb.bool_6 && string.IsNullOrEmpty(ucThumb.string_2))
                            {
                                ((MainWindow)App.object_0).Dispatcher.Invoke(new Action(() => ucThumb.method_0()));

                                // If int_0 is 3 after method_0, any open wait form is closed and
                                // the paste is abandoned.
                                if (((MainWindow)App.object_0).int_0 == 3)
                                {
                                    if (((MainWindow)App.object_0).frmWait_0 != null)
                                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
                                    return;
                                }
                            }

                            // Duplication is blocked only when bool_1 is set and the signature's
                            // certification flags are ForbidChanges. In every other combination
                            // the pages are duplicated.
                            if (!ucThumb.bool_1)
                                ((MainWindow)App.object_0).oMain.DuplicatePages();
                            else if (!(ucThumb.cDigitalSign_0.PermissionFlags == PdfCertificationFlags.ForbidChanges))
                                ((MainWindow)App.object_0).oMain.DuplicatePages();
                        }
                    }

                    // The Delete branch runs the same tab, selection-type and method_0 checks as
                    // the Ctrl+V branch.
                    if (e.Key == Key.Delete)
                    {
                        if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0 && (((MainWindow)App.object_0).SelectionType == (int)eSelectionType.DocViewer || ((MainWindow)App.object_0).SelectionType == (int)eSelectionType.ThumbnailView || ((MainWindow)App.object_0).SelectionType == (int)eSelectionType.ThumbnailViewControl || ((MainWindow)App.object_0).SelectionType == (int)eSelectionType.Comments || ((MainWindow)App.object_0).SelectionType == (int)eSelectionType.Signatures))
                        {
                            ucSingleThumbNailView ucThumb = cGlobalSettings.smethod_126();
                            if (ucThumb.bool_6 && string.IsNullOrEmpty(ucThumb.string_2))
                            {
                                ((MainWindow)App.object_0).Dispatcher.Invoke(new Action(() => ucThumb.method_0()));

                                if (((MainWindow)App.object_0).int_0 == 3)
                                {
                                    if (((MainWindow)App.object_0).frmWait_0 != null)
                                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
                                    return;
                                }
                            }

                            // As with duplication, removal is blocked only under a certification
                            // that forbids changes. Neither branch marks the key as handled, so
                            // the list view still receives it.
                            if (ucThumb.bool_1)
                            {
                                if (!(ucThumb.cDigitalSign_0.PermissionFlags == PdfCertificationFlags.ForbidChanges))
                                {
                                    PDFActionManager.smethod_1().RemovePage();
                                }
                            }
                            else
                                PDFActionManager.smethod_1().RemovePage();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucSingleThumbnailView::lstpdfRearranger_PreviewKeyDown:", ex, true);
            }
        }

        #endregion

        /// <summary>
        /// The modifier test requires exactly Control, so Ctrl+Shift+Z or Ctrl+Alt+Y fall through
        /// untouched.
        /// </summary>
        private void comViewer_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (System.Windows.Input.Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (e.Key == Key.Z)
                {
                    if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                        ((MainWindow)App.object_0).oHeader.btnUndo_Click(null, null);
                    // The key is marked handled even when no tab is open, so Ctrl+Z never reaches
                    // the viewer's own handling.
                    e.Handled = true;
                }
                else if (e.Key == Key.Y)
                {
                    if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                        ((MainWindow)App.object_0).oHeader.btnRedo_Click(null, null);
                    // Redo works the same way: the header's redo handler is called with null
                    // arguments, and the key is swallowed whether or not a tab exists.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Gives the signatures panel the same fixed 100-unit wheel step as the comments panel, for
        /// the same reasons.
        /// </summary>
        private void ThumbSign_ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                ScrollViewer sv = sender as ScrollViewer;
                //The Mousewheel delta is in units of 120.            
                if (e.Delta > 0) sv.ScrollToVerticalOffset(sv.VerticalOffset - 100.0);
                else sv.ScrollToVerticalOffset(sv.VerticalOffset + 100.0);

                e.Handled = true;
            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("ThumbSign_ScrollViewer_PreviewMouseWheel: ", ex, true);
            }
        }

        /// <summary>
        /// Opens a fresh validation form for the signature stored in the clicked text block's Tag.
        /// The MainWindow reference is replaced each time rather than reused.
        /// </summary>
        private void txtSignDetails_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var currentTextBlock = sender as TextBlock;
                if (currentTextBlock.Tag == null)                
                    return;

                var digitalSign = (cDigitalSign)currentTextBlock.Tag;
                ((MainWindow)App.object_0).frmSignValidation_0 = null;
                ((MainWindow)App.object_0).frmSignValidation_0 = new frmSignValidation();
                ((MainWindow)App.object_0).frmSignValidation_0.Data = digitalSign;
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmSignValidation_0, (MainWindow)App.object_0, true);
            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("TxtSignDetails_MouseLeftButtonDown: ", ex, true);
            }
        }

        private void btnViewSignBottom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).oMain.btnDigiSign_Click(null, null);
            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("BtnViewSign_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Asks for confirmation through method_34 and reads the outcome from MainWindow.int_0.
        /// </summary>
        private void btnEnableEditing_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_PDFA_MSG_PREVENT"), (MainWindow)App.object_0, false);
                // Only a value of 2 unlocks editing: bool_5 is cleared, bool_2 is set and the
                // menus are enabled. Any other value leaves the view unchanged.
                if (((MainWindow)App.object_0).int_0 == 2)
                {
                   bool_5 = false;

                    bool_2 = true;
                    ((MainWindow)App.object_0).MenusEnabledDisabledBasedOnValue(true);
                }
            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("BtnEnableEditing_Click: ", ex, true);
            }

        }

        /// <summary>
        /// Hides the top banner by setting grid row 0 to zero height. The row keeps its content and
        /// reappears if a height is set again.
        /// </summary>
        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                grdDocView.RowDefinitions[0].Height = new GridLength(0);
            }

            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("ImgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void imgCloseButtonBottom_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Row 2 is the bottom banner. If the grid has fewer rows, the index throws and the
                // catch logs it.
                grdDocView.RowDefinitions[2].Height = new GridLength(0);
            }

            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("ImgCloseButtonBottom_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// string_0 keeps only the text of whichever comment box changed last, and it is
        /// overwritten on every keystroke.
        /// </summary>
        private void txtComments_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox CurrentTextBox = (TextBox)sender;
            this.string_0 = CurrentTextBox.Text;
        }

        /// <summary>
        /// Clicking a comment's header selects the matching annotation in the viewer, looked up by
        /// the Name of the cCommentDetails in the Tag.
        /// </summary>
        private void gdTopComments_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var CurrentGrid = sender as Grid;
                if (CurrentGrid.Tag != null)
                {
                    // With the as cast, a Tag of another type becomes null, and the exception from
                    // reading Name is logged rather than raised.
                    var cDigitalSignWidget = CurrentGrid.Tag as cCommentDetails;
                    singleThumbDocViewer.SelectAnnotation(cDigitalSignWidget.Name, true);
                }
            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("GdTopComments_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// Clicking the comment text selects the annotation in the same way, and a block without a
        /// Tag is ignored.
        /// </summary>
        private void txtComments_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var CurrentTextBox = sender as TextBlock;
                if (CurrentTextBox.Tag == null)
                    return;

                var cDigitalSignWidget = CurrentTextBox.Tag as cCommentDetails;
                singleThumbDocViewer.SelectAnnotation(cDigitalSignWidget.Name, true);

            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("TxtComments_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// Deletes the annotation from the viewer first, then removes the entry from the shared
        /// collection, then rebuilds the panel from the entries that still have an Auther.
        /// </summary>
        private void btnAnnotRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var myButton = sender as Button;
                if (myButton.Tag != null)
                {
                    var cDigitalSignWidget = myButton.Tag as cCommentDetails;
                    this.singleThumbDocViewer.DeleteAnnotation(cDigitalSignWidget.Name);
                    ((MainWindow)App.object_0).observableCollection_4.Remove(cDigitalSignWidget);
                    List<cCommentDetails> lstcCommentDetails = ((MainWindow)App.object_0).observableCollection_4.Where(x => x.Auther != null).ToList();
                    // When no authored comments remain, for example after deleting the only one,
                    // the list is hidden and the empty placeholder is shown.
                    if (lstcCommentDetails == null || lstcCommentDetails.Count <= 0)
                    {
                        Thumbcomments_ScrollViewer.Visibility = Visibility.Collapsed;
                        m_noComments.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Thumbcomments_ScrollViewer.Visibility = Visibility.Visible;
                        m_noComments.Visibility = Visibility.Collapsed;
                        // ItemsSource is set to a LINQ query sorted by PageIndex, not to the
                        // collection itself. It does not raise change notifications, so later
                        // edits need a rebind like this one to appear.
                        lvComments.ItemsSource = ((MainWindow)App.object_0).observableCollection_4.Where(x => x.Auther != null).OrderBy(x => x.PageIndex);
                        lvComments.UpdateLayout();
                    }
                    // smethod_127 runs after both the viewer and the panel reflect the removal, as
                    // it does after saving a comment.
                    cGlobalSettings.smethod_127();
                }
            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("BtnAnnotRemove_Click: ", ex, true);
            }
        }

        /// <summary>
        /// A click anywhere in the viewer closes the redact colour picker if it is open: the popup
        /// closes, the expander collapses and is hidden. Because the event is not marked handled,
        /// the click still reaches the viewer.
        /// </summary>
        private void singleThumbDocViewer_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((MainWindow)App.object_0).ucAction_Security_0.cpSearchRedactBackColor.IsExpanded)
                {
                    ((MainWindow)App.object_0).ucAction_Security_0.colorPickerPopupSr.IsOpen=false;
                    ((MainWindow)App.object_0).ucAction_Security_0.cpSearchRedactBackColor.IsExpanded = false;
                    ((MainWindow)App.object_0).ucAction_Security_0.cpSearchRedactBackColor.Visibility = Visibility.Hidden;                   
                }                
            }

            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("SingleThumbDocViewer_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        /// <summary>
        /// Same unlock flow as btnEnableEditing_Click, but with the digital-signature confirmation
        /// message. A result of 2 in int_0 clears bool_5, sets bool_2 and enables the menus.
        /// </summary>
        private void btnDigiSignEnableEditing_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_DIGISIGN_ENABLEEDITING"), (MainWindow)App.object_0, false);
                if (((MainWindow)App.object_0).int_0 == 2)
                {
                    bool_5 = false;
                    bool_2 = true;
                    ((MainWindow)App.object_0).MenusEnabledDisabledBasedOnValue(true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("BtnDigiSignEnableEditing_Click: ", ex, true);
            }
        }
    }
}
