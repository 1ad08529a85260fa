/*
 * Partial class of a WPF user control that reacts to clicks on the PDF viewer and to the bookmarks
 * pane. AnnotateEvents reads tool flags on the main window, reached by casting App.object_0 to
 * MainWindow, and places a signature, callout, note or form field at point_0. The bookmark
 * handlers share pdfBookmark_0, the selected bookmark: tree clicks and context menu items set it,
 * the add and remove handlers read it, and EnableControls clears it. EnableControls then updates
 * the Clear and Remove buttons and rebinds the tree. Each handler catches its own exceptions and
 * logs them through cLogger_0.method_16 with its name as prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;
using AdvancedPDFEditor.UserControls;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for ucSingleThumbNailView.xaml
    /// </summary>
    public partial class ucSingleThumbNailView : UserControl
    {
        /// <summary>
        /// Checks each tool flag in turn, not as exclusive cases, so every set flag acts on the
        /// same click point_0. An exception in any branch skips every later check and goes to the
        /// logger.
        /// </summary>
        private void AnnotateEvents()
        {
            try
            {
                // A new SignaturePanel replaces any earlier one. bSignPDF is cleared only once a
                // signature is actually placed, so if path_0 is null in the first branch the tool
                // stays armed for the next click.
                if (((MainWindow)App.object_0).cActionEdit_0.bSignPDF)
                {
                    if (((MainWindow)App.object_0).signaturePanel_0 != null) ((MainWindow)App.object_0).signaturePanel_0 = null;
                    singleThumbDocViewer.ForceCursor = false;
                    ((MainWindow)App.object_0).signaturePanel_0 = new SignaturePanel();

					// The first branch runs when int_5 is not 1 or string_9 is empty, and places
					// path_0. Otherwise string_9 goes through method_5.
					if (cGlobalSettings.int_5 != 1 ? true : string.IsNullOrEmpty(cGlobalSettings.string_9))
                    {
						if (cGlobalSettings.path_0 != null)
						{

                            ((MainWindow)App.object_0).signaturePanel_0.method_4(singleThumbDocViewer, point_0, cGlobalSettings.path_0, cGlobalSettings.bool_9);
                            ((MainWindow)App.object_0).cActionEdit_0.bSignPDF = false;
                            eMainSubAction_0 = eMainSubAction.None;
                        }
					}
					else
					{
                        ((MainWindow)App.object_0).signaturePanel_0.method_5(singleThumbDocViewer, point_0, cGlobalSettings.string_9, cGlobalSettings.bool_9);
                        ((MainWindow)App.object_0).cActionEdit_0.bSignPDF = false;
                        eMainSubAction_0 = eMainSubAction.None;
                    }
                }
                if (((MainWindow)App.object_0).cActionEdit_0.bTextCallout)
                {
                    PDFActionManager.smethod_1().method_60(this.int_6);


                    // When oMain.bool_1 is set, btnPropertyExpander_Click is invoked with a null
                    // event argument before the free-text panel is shown.
                    if (((MainWindow)App.object_0).oMain.bool_1) ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click(((MainWindow)App.object_0).oMain.btnPropertyExpander, null);
                    ((MainWindow)App.object_0).oMain.stkFreeText.Visibility = Visibility.Visible;
                    // Default border colour is white with zero alpha, which stays in use when
                    // bdFreeTextbdColor has no background.
                    System.Windows.Media.Color bordercolor = System.Windows.Media.Color.FromArgb(0, 255, 255, 255);
                    // These casts assume a SolidColorBrush background. Any other brush type
                    // throws, and the exception is caught and logged below.
                    System.Windows.Media.Color FillColor = ((System.Windows.Media.SolidColorBrush)(((MainWindow)App.object_0).oMain.bdFreeTextFillColor.Background)).Color;
                    if (((MainWindow)App.object_0).oMain.bdFreeTextbdColor.Background != null) bordercolor = ((System.Windows.Media.SolidColorBrush)(((MainWindow)App.object_0).oMain.bdFreeTextbdColor.Background)).Color;
                    System.Windows.Media.Color FontColor = ((System.Windows.Media.SolidColorBrush)(((MainWindow)App.object_0).oMain.bdFreeTextfntColor.Background)).Color;
                    ((MainWindow)App.object_0).oMain.stkTextBorder.Visibility = Visibility.Collapsed;
                    ((MainWindow)App.object_0).oMain.stkTextCalloutBorder.Visibility = Visibility.Visible;
                    ((MainWindow)App.object_0).cActionEdit_0.method_2(FillColor, bordercolor, FontColor, true);


                }

                if (((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes)
                {
                    // Same expander step as the callout branch, then the notes panel is shown and
                    // seeded with the colour from bdNotesColor.
                    if (((MainWindow)App.object_0).oMain.bool_1) ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click(((MainWindow)App.object_0).oMain.btnPropertyExpander, null);

                    ((MainWindow)App.object_0).oMain.stkNotes.Visibility = Visibility.Visible;
                    System.Windows.Media.Color NoteColor = ((System.Windows.Media.SolidColorBrush)(((MainWindow)App.object_0).oMain.bdNotesColor.Background)).Color;
                    ((MainWindow)App.object_0).oMain.AddNoteColor(NoteColor);
                }

                // A fresh frmFormsProperties is built with FieldValue Text and shown before the
                // text box field is added at point_0. bText is not cleared here.
                if (((MainWindow)App.object_0).cActionForm_0.bText)
                {
                    eMainSubAction_0 = eMainSubAction.FormsText;
                    if (((MainWindow)App.object_0).frmFormsProperties_0 != null) ((MainWindow)App.object_0).frmFormsProperties_0 = null;
                    ((MainWindow)App.object_0).frmFormsProperties_0 = new frmFormsProperties();
                    ((MainWindow)App.object_0).frmFormsProperties_0.FieldValue = eFormFields.Text;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmFormsProperties_0, (Window)App.object_0, true);
                    ((MainWindow)App.object_0).cActionForm_0.AddTextBoxField(this, point_0);
                }

                // Check box fields are added without a properties form, and bCheck stays set.
                if (((MainWindow)App.object_0).cActionForm_0.bCheck)
                {
                    ((MainWindow)App.object_0).cActionForm_0.AddCheckBoxField(this, point_0);
                    eMainSubAction_0 = eMainSubAction.FormsCheck;
                }

                // Combo and list fields follow the same form-then-add sequence, but their flags
                // are cleared afterwards, so each click adds only one field.
                if (((MainWindow)App.object_0).cActionForm_0.bCombo)
                {
                    if (((MainWindow)App.object_0).frmFormsProperties_0 != null) ((MainWindow)App.object_0).frmFormsProperties_0 = null;
                    ((MainWindow)App.object_0).frmFormsProperties_0 = new frmFormsProperties();
                    ((MainWindow)App.object_0).frmFormsProperties_0.FieldValue = eFormFields.Combo;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmFormsProperties_0, (Window)App.object_0, true);
                    ((MainWindow)App.object_0).cActionForm_0.AddComboBoxField(this, point_0);
                    ((MainWindow)App.object_0).cActionForm_0.bCombo = false;
                    singleThumbDocViewer.ForceCursor = false;
                }

                if (((MainWindow)App.object_0).cActionForm_0.bList)
                {
                    if (((MainWindow)App.object_0).frmFormsProperties_0 != null) ((MainWindow)App.object_0).frmFormsProperties_0 = null;
                    ((MainWindow)App.object_0).frmFormsProperties_0 = new frmFormsProperties();
                    ((MainWindow)App.object_0).frmFormsProperties_0.FieldValue = eFormFields.List;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmFormsProperties_0, (Window)App.object_0, true);
                    ((MainWindow)App.object_0).cActionForm_0.AddListBoxField(this, point_0);
                    ((MainWindow)App.object_0).cActionForm_0.bList = false;
                    singleThumbDocViewer.ForceCursor = false;
                }

                if (((MainWindow)App.object_0).cActionForm_0.bRadio)
                {
                    // Radio buttons are written straight into the loaded Syncfusion document
                    // instead of going through cActionForm_0.
                    eMainSubAction_0 = eMainSubAction.FormsRadio;
                    Syncfusion.Pdf.Graphics.PdfUnitConvertor unitConvertor = new Syncfusion.Pdf.Graphics.PdfUnitConvertor();
                    // Undoes the zoom to get pixels at 100%. For example, point (300,150) at
                    // ZoomPercentage 150 gives (200,100), which ConvertFromPixels turns into PDF
                    // points, 150 by 75 on a 96 DPI display.
                    System.Drawing.PointF pointPN = new System.Drawing.PointF((float)point_0.X / (float)singleThumbDocViewer.ZoomPercentage * 100f, (float)point_0.Y / (float)singleThumbDocViewer.ZoomPercentage * 100f);
                    System.Drawing.PointF point = unitConvertor.ConvertFromPixels(pointPN, Syncfusion.Pdf.Graphics.PdfGraphicsUnit.Point);
                    float X = point.X;
                    float Y = point.Y;
                    Syncfusion.Pdf.Parsing.PdfLoadedDocument loadedDoc = this.singleThumbDocViewer.LoadedDocument;
                    // CurrentPageIndex is one-based while Pages is zero-based, hence the minus
                    // one.
                    PdfPageBase PdfP = loadedDoc.Pages[this.singleThumbDocViewer.CurrentPageIndex - 1];

                    // The first radio click after a group name is set creates the group with one
                    // item of value "0". Clearing bRadioGroupSet makes later clicks append to that
                    // group.
                    if (((MainWindow)App.object_0).cActionForm_0.bRadioGroupSet)
                    {
                        Syncfusion.Pdf.Interactive.PdfRadioButtonListField radio = new PdfRadioButtonListField(PdfP, ((MainWindow)App.object_0).cActionForm_0.sRadioGroupName);
                        PdfRadioButtonListItem pdfrad = new PdfRadioButtonListItem("0");
                        // Each radio item is a 20 by 20 point square whose top-left corner is the
                        // converted click point.
                        pdfrad.Bounds = new System.Drawing.RectangleF(X, Y, 20, 20);
                        radio.Items.Add(pdfrad);
                        loadedDoc.Form.Fields.Add(radio);
                        ((MainWindow)App.object_0).cActionForm_0.bRadioGroupSet = false;
                    }
                    else
                    {
                        // Only a radio group on this page whose name matches sRadioGroupName
                        // receives the item. If none is found, the click adds nothing.
                        foreach (PdfField field in loadedDoc.Form.Fields)
                        {
                            if (field.Page == PdfP && field is Syncfusion.Pdf.Interactive.PdfRadioButtonListField && field.Name == ((MainWindow)App.object_0).cActionForm_0.sRadioGroupName)
                            {
                                PdfRadioButtonListField Rad = field as PdfRadioButtonListField;
                                // The new item's value is the current item count, so a group
                                // holding "0" and "1" gets "2".
                                int count = Rad.Items.Count;
                                PdfRadioButtonListItem pdfrad1 = new PdfRadioButtonListItem(count.ToString());
                                pdfrad1.Bounds = new System.Drawing.RectangleF(X, Y, 20, 20);
                                Rad.Items.Add(pdfrad1);
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("AnnotateEvents: ", exception_, true);
            }
        }




		/// <summary>
		/// Acts only when the click lands on a TextBoxView, that is, on an item's text. Clicks
		/// elsewhere in the tree leave the selection and the Remove button as they were.
		/// </summary>
		private void tvBookmarks_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			PdfBookmark pdfBookmark = null;
			try
			{
				string fullName = e.OriginalSource.GetType().FullName;
				if (fullName == "System.Windows.Controls.TextBoxView")
				{
					// Remove is disabled first, so a failed lookup or an exception leaves it off.
					btnRemovebookmarks.IsEnabled = false;
					DependencyObject dependencyObject = e.OriginalSource as DependencyObject;
					// Walks up the visual tree from the clicked text to the TreeViewItem that
					// contains it. The walk stops with null at the root if there is none.
					while (dependencyObject != null && !(dependencyObject is TreeViewItem))
					{
						dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
					}
					TreeViewItem treeViewItem = dependencyObject as TreeViewItem;
					if (dependencyObject != null)
					{
						TreeView treeView = sender as TreeView;
						if (treeView != null)
						{
							// The bookmark comes from the item's ItemsSource. A direct Destination
							// is preferred over a NamedDestination, and with neither set no
							// navigation happens but the bookmark is still selected.
							pdfBookmark = (PdfBookmark)treeViewItem.ItemsSource;
							if (pdfBookmark.Destination != null)
							{
								this.singleThumbDocViewer.GoToPageAtIndex(pdfBookmark.Destination.PageIndex);
							}
							else if (pdfBookmark.NamedDestination != null)
							{
								this.singleThumbDocViewer.GoToPageAtIndex(pdfBookmark.NamedDestination.Destination.PageIndex);
							}
							// Storing the selection here is what lets btnAddbookmarks_Click add a
							// child and btnRemovebookmarks_Click remove it.
							this.pdfBookmark_0 = pdfBookmark;
							this.btnRemovebookmarks.IsEnabled = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("tvBookmarks_PreviewMouseLeftButtonDown: ", ex, true);
			}
			finally
			{
				pdfBookmark = null;
			}
		}
        /// <summary>
        /// Calls the same cGlobalSettings.smethod_127 that EnableControls calls after bookmark
        /// changes.
        /// </summary>
        private void PdfViewer_RedactionMarkAdded(object sender, Syncfusion.Windows.PdfViewer.RedactionEventArgs e)
        {
            cGlobalSettings.smethod_127();
        }
        private void Thumbpages_ScrollViewer_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            try
            {
                // Each wheel notch moves a fixed 100 units up or down regardless of the size of
                // Delta. Handled stops the ScrollViewer's own wheel scrolling from adding to it.
                System.Windows.Controls.ScrollViewer scv = (System.Windows.Controls.ScrollViewer)sender;
                if (e.Delta > 0)
                    scv.ScrollToVerticalOffset(scv.VerticalOffset - 100);
                else
                    scv.ScrollToVerticalOffset(scv.VerticalOffset + 100);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Thumbpages_ScrollViewer_PreviewMouseWheel: ", ex, true);
            }
        }





        private void tvBookmarks_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // Here the offset moves by Delta itself, so a notch of +120 scrolls up 120 units. The
            // event is not marked handled.
            Bookmarks_ScrollViewer.ScrollToVerticalOffset(Bookmarks_ScrollViewer.VerticalOffset - e.Delta);
        }

        /// <summary>
        /// With no bookmark selected, a top-level bookmark is added. With pdfBookmark_0 set, from a
        /// tree click or MnuAddChild_Click, the new bookmark becomes its child.
        /// </summary>
        private void btnAddbookmarks_Click(object sender, RoutedEventArgs e)
        {
            PdfPageBase page = null;
            PdfBookmarkBase bookmarks = null;
            try
            {
                this.m_bookmarksPane.Visibility = Visibility.Visible;
                this.m_nobookmarks.Visibility = Visibility.Collapsed;
                IsReadOnly = 1;
                bookmarks =this.singleThumbDocViewer.LoadedDocument.Bookmarks;
                PdfBookmark parentBookmark = null;
                if (pdfBookmark_0 != null)
                {
                    ((MainWindow)App.object_0).frmBookmarks_0 = new frmBookmarks();
                    ((MainWindow)App.object_0).frmBookmarks_0.Reason = eBookmarkReason.Add;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBookmarks_0, null, true);
                    // The dialog's Action is read after Show_Progress returns, and only
                    // eBookmarkAction.Add changes anything.
                    if (((MainWindow)App.object_0).frmBookmarks_0.Action == eBookmarkAction.Add)
                    {
                        // method_42 receives each top-level bookmark and the selected title and
                        // reports a match through the ref argument. The loop stops at the first
                        // match, so with duplicate titles the first one found becomes the parent.
                        foreach (PdfBookmark currentBookmark in bookmarks)
                        {
                            ((MainWindow)App.object_0).oMain.method_42(currentBookmark, pdfBookmark_0.Title, ref parentBookmark);
                            if (parentBookmark != null)
                            {
                                break;
                            }
                        }
                        // If no parent is found, nothing is added, but EnableControls still runs
                        // and clears the selection.
                        if (parentBookmark != null)
                        {
                            PdfBookmark target = parentBookmark.Add(((MainWindow)App.object_0).frmBookmarks_0.Title);
                            // The dialog's Index is a one-based page number: Index 3 selects
                            // Pages[2] as the destination.
                            page = singleThumbDocViewer.LoadedDocument.Pages[((MainWindow)App.object_0).frmBookmarks_0.Index - 1];
                            PdfDestination destination = new PdfDestination(page);
                            target.Destination = destination;
                        }
                        EnableControls();
                        pdfBookmark_0 = null;
                    }
                }
                else
                {
                    ((MainWindow)App.object_0).frmBookmarks_0 = new frmBookmarks();
                    ((MainWindow)App.object_0).frmBookmarks_0.Reason = eBookmarkReason.Add;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBookmarks_0, null, true);
                    if (((MainWindow)App.object_0).frmBookmarks_0.Action == eBookmarkAction.Add)
                    {
                        // Unlike the child path, a new top-level bookmark is also pushed straight
                        // into tvBookmarks.Items before EnableControls runs.
                        PdfBookmark pdfBookmark = bookmarks.Add(((MainWindow)App.object_0).frmBookmarks_0.Title);
                        page = singleThumbDocViewer.LoadedDocument.Pages[((MainWindow)App.object_0).frmBookmarks_0.Index - 1];
                        PdfDestination destination = new PdfDestination(page);
                        pdfBookmark.Destination = destination;
                        this.tvBookmarks.Items.Add(pdfBookmark);
                        this.tvBookmarks.UpdateLayout();
                        EnableControls();
                    }
                }
                this.btnRemovebookmarks.IsEnabled = false;

                // The add-bookmark usage event is sent even when the dialog was cancelled.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddBookmrkBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);

            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("btnAddbookmarks_Click: ", exception_, true);
            }
            finally
            {
                bookmarks = null;
                page = null;
            }
        }

        private void btnRemovebookmarks_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PdfBookmark target = null;
                // Removal is by title through the collection that owns the bookmark, not by object
                // reference.
                PdfBookmarkBase pdfBookmarkBase = this.singleThumbDocViewer.LoadedDocument.Bookmarks;
                if (pdfBookmark_0 != null)
                {
                    // method_42 only confirms that a bookmark with the selected title exists.
                    // FindBookmarkOwner then finds the collection that holds it, falling back to
                    // the root collection when it returns null.
                    foreach (PdfBookmark current in pdfBookmarkBase)
                    {
                        ((MainWindow)App.object_0).oMain.method_42(current, pdfBookmark_0.Title, ref target);
                        if (target != null)
                        {
                            (FindBookmarkOwner(pdfBookmarkBase, pdfBookmark_0.Title) ?? pdfBookmarkBase).Remove(pdfBookmark_0.Title);
                            break;
                        }
                    }
                    // The selection and button resets run only when something was selected, while
                    // the usage event below is sent either way.
                    EnableControls();
                    pdfBookmark_0 = null;
                    this.btnRemovebookmarks.IsEnabled = false;
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.DeleteBookmarkBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);

            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("btnRemovebookmarks_Click: ", exception_, true);
            }
        }

        /// <summary>
        /// Depth-first search that returns the collection directly holding the first bookmark with
        /// the given title, or null if none does. Each entry is checked before its children, and a
        /// whole subtree is searched before the next sibling. For root [A [B]] and title "B", A
        /// does not match, the recursion into A finds B at index 0, and A is returned.
        /// </summary>
        private static PdfBookmarkBase FindBookmarkOwner(PdfBookmarkBase parent, string title)
        {
            for (int i = 0; i < parent.Count; i++)
            {
                if (parent[i].Title == title) return parent;
                PdfBookmarkBase owner = FindBookmarkOwner(parent[i], title);
                if (owner != null) return owner;
            }
            return null;
        }

        private void btnClearBookmarks_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PdfBookmarkBase bookmarks =this.singleThumbDocViewer.LoadedDocument.Bookmarks;
                // An empty or absent bookmark collection leaves everything untouched, including
                // the button states.
                if (bookmarks != null && bookmarks.Count > 0)
                {
                    bookmarks.Clear();
                    EnableControls();
                }
            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("BtnClearBookmarks_Click: ", exception_, true);
            }
        }

        private void MnuAddChild_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MenuItem menuItem = (MenuItem)sender;
                if (menuItem.Tag != null)
                {
                    // The menu item's Tag carries the bookmark it was opened on. Making it the
                    // selection turns the add handler into an add-child action.
                    pdfBookmark_0 = (PdfBookmark)menuItem.Tag;
                    // The add handler ignores its sender and event arguments, so nulls are enough
                    // here.
                    btnAddbookmarks_Click(null, null);
                    return;
                }
            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("MnuAddChild_Click: ", exception_, true);
            }
        }

        private void MnuEdit_Click(object sender, RoutedEventArgs e)
        {
            PdfBookmarkBase bookmarks = null;
            PdfBookmark target = null;
            try
            {
                MenuItem menuItem = (MenuItem)sender;
                // Without a Tag there is nothing to edit, and the handler returns before touching
                // the selection.
                if (menuItem.Tag == null) return;
                pdfBookmark_0 = (PdfBookmark)menuItem.Tag;
                bookmarks = this.singleThumbDocViewer.LoadedDocument.Bookmarks;
                if (pdfBookmark_0 != null)
                {
                    ((MainWindow)App.object_0).frmBookmarks_0 = new frmBookmarks();
                    ((MainWindow)App.object_0).frmBookmarks_0.Reason = eBookmarkReason.Edit;
                    ((MainWindow)App.object_0).frmBookmarks_0.Title = pdfBookmark_0.Title;
                    // PageIndex is zero-based, so the dialog is prefilled with a one-based page
                    // number. With no Destination, the dialog's own Index is left unchanged.
                    if (pdfBookmark_0.Destination != null)
                        ((MainWindow)App.object_0).frmBookmarks_0.Index = pdfBookmark_0.Destination.PageIndex + 1;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBookmarks_0, null, true);
                    if (((MainWindow)App.object_0).frmBookmarks_0.Action == eBookmarkAction.Add)
                    {
                        // The bookmark is found again by its old title through method_42, and the
                        // first match takes the new title from the dialog.
                        foreach (PdfBookmark current in bookmarks)
                        {
                            ((MainWindow)App.object_0).oMain.method_42(current, pdfBookmark_0.Title, ref target);
                            if (target != null)
                            {
                                target.Title = ((MainWindow)App.object_0).frmBookmarks_0.Title;
                                break;
                            }
                        }
                        EnableControls();
                        pdfBookmark_0 = null;
                    }
                }
            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("MnuEdit_Click: ", exception_, true);
            }
        }

        private void MnuRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MenuItem menuItem = (MenuItem)sender;
                if (menuItem.Tag == null) return;
                // The tagged bookmark becomes the selection, and the button handler performs the
                // title-based removal.
                pdfBookmark_0 = (PdfBookmark)menuItem.Tag;
                btnRemovebookmarks_Click(null, null);
            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("MnuRemove_Click: ", exception_, true);
            }
        }

        /// <summary>
        /// Called after each bookmark change. It clears pdfBookmark_0 first so that no stale
        /// selection carries over to the next add or remove.
        /// </summary>
        private async void EnableControls()
        {
            pdfBookmark_0 = null;
            PdfBookmarkBase obj = this.singleThumbDocViewer.LoadedDocument.Bookmarks;
            // Clear and Remove are both disabled when no bookmarks remain. When some remain, only
            // Clear is enabled, and Remove keeps whatever state its caller set.
            if (obj == null || obj.Count <= 0)
            {
                this.btnClearBookmarks.IsEnabled = false;
                this.btnRemovebookmarks.IsEnabled = false;
            }
            else
            {
                this.btnClearBookmarks.IsEnabled = true;
            }
            // Every bookmark add, rename, remove and clear ends here: the document now differs from its file, and the
            // pane shows its bookmarks again.
            cGlobalSettings.smethod_127();
            // The tree is rebound from the document so it shows the changes made through the
            // Syncfusion bookmark objects.
            RebindBoomarks();
        }

        private void btnPerformOCR_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // OCR is delegated entirely to the object returned by
                // PDFActionManager.smethod_1(), and any failure is only logged.
                PDFActionManager.smethod_1().PerformOCR();
            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("btnPerformOCR_Click: ", exception_, true);
            }
        }

    }
}
