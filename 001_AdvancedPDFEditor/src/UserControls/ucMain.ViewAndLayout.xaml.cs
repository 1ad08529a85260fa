/*
 * Part of the main user control that backs ribbon commands for the active document tab: redaction,
 * password protection, zoom modes, booklet and four-up page layouts, page reordering and rotation,
 * and switching the tab's left-pane layout. Each method reaches the main window through
 * App.object_0 cast to MainWindow. It finds the current tab through cGlobalSettings.smethod_126 or
 * the current viewer through cGlobalSettings.smethod_124. Dialogs are kept in MainWindow fields,
 * opened through Show_Progress and closed through Progress_Close, so the code that closes them
 * later can find them. The redaction, password, reorder and rotate methods catch exceptions and
 * log them through cLogger_0.method_16; the zoom, layout and booklet methods let exceptions
 * propagate.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AdvancedPDFEditor.Nags;
using AdvancedPDFEditor.Views;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using Syncfusion.Windows.PdfViewer;
using Syncfusion.Windows.Tools.Controls;
using Color = System.Windows.Media.Color;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;
using Window = System.Windows.Window;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucMain.xaml
    /// </summary>
    public partial class ucMain : UserControl
    {
        #region "RENAMED FUNCTIONS"

        /// <summary>
        /// Closes the progress dialog that MainWindow holds in nagConvertProgress_0.
        /// </summary>
        internal void method_46()
        {
            ((MainWindow)App.object_0).Progress_Close(
                ((MainWindow)App.object_0).nagConvertProgress_0);
        }

        /// <summary>
        /// Replaces any earlier confirmation dialog with a new NagConfirmation built from the
        /// message and convert action, and copies bool_4 (false when omitted) into IsLoadSaveLoad
        /// before showing it. The instance stays in nagConfirmation_0 so other code can reach it
        /// after it is shown.
        /// </summary>
        internal void method_47(string string_1, eActionConvert eActionConvert_0, bool bool_4 = false)
        {
            if (((MainWindow)App.object_0).nagConfirmation_0 != null) ((MainWindow)App.object_0).nagConfirmation_0 = null;
            ((MainWindow)App.object_0).nagConfirmation_0 = new NagConfirmation(string_1, eActionConvert_0);
            ((MainWindow)App.object_0).nagConfirmation_0.IsLoadSaveLoad = bool_4;
            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).nagConfirmation_0);
        }

        /// <summary>
        /// Returns a .pdf path in the same folder as fileName that does not exist yet, adding a "
        /// (n)" suffix when needed. The extension of the input is dropped and ".pdf" is always
        /// used. If anything throws, the error is logged and an empty string is returned.
        /// </summary>
        internal string GetFileNameWhenfilealreadyexist(string fileName)
        {
            string result = string.Empty;
            int FilesCount = 0;
            try
            {
                // Counts existing PDFs whose names start with the base name; the pattern also
                // matches longer names, such as "report-old.pdf" for "report".
                string[] savedFiles = Directory.GetFiles(System.IO.Path.GetDirectoryName(fileName), System.IO.Path.GetFileNameWithoutExtension(fileName) + "*.pdf");
                if (!(savedFiles != null && savedFiles.Count() > 0))
                    result = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName), System.IO.Path.GetFileNameWithoutExtension(fileName) + ".pdf");
                else
                {
                    FilesCount = savedFiles.Count();
                    // The first candidate number is the count of matching files. Example: with
                    // report.pdf and "report (1).pdf" present, the count is 2 and "report (2).pdf"
                    // is tried. The loop then increments the number until no file by that name
                    // exists.
                    result = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName), System.IO.Path.GetFileNameWithoutExtension(fileName) + " (" + FilesCount + ").pdf");
                    while (File.Exists(result))
                    {
                        FilesCount++;
                        result = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName), System.IO.Path.GetFileNameWithoutExtension(fileName) + " (" + FilesCount + ").pdf");
                    }

                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:GetFileNameWhenfilealreadyexist:", ex);
            }

            return result;

        }

        /// <summary>
        /// Starts the mark-for-redaction step. It returns at once when ApplicationShouldTrialExpire
        /// reports true. It may show the RedactionSteps dialog, then toggles the security ribbon's
        /// colour picker and pushes this control's redaction colour to the main control.
        /// </summary>
        internal void method_59()
        {
            try
            {
                if (((MainWindow)App.object_0).ApplicationShouldTrialExpire()) return;
                cGlobalSettings.smethod_124();
                // The steps dialog is shown only when cGlobalSettings.smethod_141 returns false; a
                // fresh RedactionSteps instance replaces any earlier one each time.
                if (!cGlobalSettings.smethod_141())
                {
                    if (((MainWindow)App.object_0).redactionSteps_0 != null) ((MainWindow)App.object_0).redactionSteps_0 = null;
                    ((MainWindow)App.object_0).redactionSteps_0 = new RedactionSteps();
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).redactionSteps_0, (Window)App.object_0, true);
                }

                try
                {
                    ColorPickerPalette securityColorPicker = (ColorPickerPalette)((MainWindow)App.object_0).ucAction_Security_0.cpSearchRedactBackColor;
                    // Each call flips the picker. An expanded picker is closed and hidden. A
                    // collapsed one is opened and shown while the main window is briefly made
                    // Topmost, and Topmost is set back to false afterwards.
                    if (securityColorPicker.IsExpanded)
                    {
                        ((MainWindow)App.object_0).ucAction_Security_0.colorPickerPopupSr.IsOpen = false;
                        securityColorPicker.IsExpanded = false;
                        securityColorPicker.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ((Window)App.object_0).Topmost = true;
                        ((MainWindow)App.object_0).ucAction_Security_0.colorPickerPopupSr.IsOpen = true;
                        securityColorPicker.IsExpanded = true;
                        securityColorPicker.Visibility = Visibility.Visible;
                        ((Window)App.object_0).Topmost = false;
                    }

                    // The colour is rebuilt from its A, R, G and B channels and passed to
                    // SearchRedactColorChanged1. bStepsRedact is then cleared, but that line is
                    // skipped if the picker code throws.
                    ColorPickerPalette backColor = (ColorPickerPalette)cpSearchRedactBackColor;
                    ((ucMain)((MainWindow)App.object_0).oMain).SearchRedactColorChanged1(Color.FromArgb(backColor.Color.A, backColor.Color.R, backColor.Color.G, backColor.Color.B));
                    ((MainWindow)App.object_0).cActionSecurity_0.bStepsRedact = false;
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("ucMain:: MarkRedaction: ", ex);
                }
            }
            catch (Exception ex)
            {
                // Failures outside the picker block are logged with the extra true argument;
                // failures inside it are logged without it.
                cGlobalSettings.cLogger_0.method_16("ucMain:: MarkRedaction: ", ex, true);
            }
        }

        /// <summary>
        /// Runs method_61 and logs anything it throws, so callers of this entry point never see an
        /// exception.
        /// </summary>
        internal void method_60()
        {
            try
            {
                method_61();
            }
            catch (Exception _exc)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: ApplyRedaction: ", _exc);
            }
        }

        /// <summary>
        /// Applies marked redactions to the current tab, or opens the RedactionApply dialog when
        /// cGlobalSettings.smethod_142 returns false. UI changes are marshalled through the main
        /// window's Dispatcher.
        /// </summary>
        private void method_61()
        {

            try
            {
                var ucSingleThumbNailView = cGlobalSettings.smethod_126();
                // When the tab's bool_8 is set and its string_2 is empty, the tab session is
                // refreshed on the UI thread first.
                if (ucSingleThumbNailView.bool_8 &&
                    string.IsNullOrEmpty(ucSingleThumbNailView.string_2))
                {
                    ((Window)App.object_0).Dispatcher.Invoke(new Action(ucSingleThumbNailView.RefreshTabSession));
                    // When MainWindow.int_0 is also 3, the method closes the wait dialog, if any,
                    // and stops without redacting or clearing bStepsRedact.
                    if (((MainWindow)App.object_0).int_0 == 3)
                    {
                        if (((MainWindow)App.object_0).frmWait_0 != null) ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
                        return;
                    }
                }

                PdfDocumentView documentView = ucSingleThumbNailView.singleThumbDocViewer;
                // Dispatcher.Invoke is synchronous, so method_101(true) has run before
                // ApplyRedaction starts. The closing Invoke re-enables the search and mark
                // buttons, closes both redaction dialogs and calls method_101(false) only after
                // the page count has been updated.
                if (cGlobalSettings.smethod_142())
                {
                    ((Window)App.object_0).Dispatcher.Invoke(new Action(() =>
                    {
                        ((MainWindow)App.object_0).method_101(true);
                    }));
                    documentView.PageRedactor.ApplyRedaction();
                    documentView.PageRedactor.EnableRedactionMode = false;
                    ((UIElement)((MainWindow)App.object_0).ucAction_Security_0.btnApply).IsEnabled = false;
                    PDFActionManager.smethod_1().UpdateTitleAsterisk(documentView);
                    PDFActionManager.smethod_1().UpdatePageCount(documentView);
                    ((Window)App.object_0).Dispatcher.Invoke(new Action(() =>
                    {
                        // this version's security ribbon has no dismiss button
                        ((MainWindow)App.object_0).ucAction_Security_0.btnSrchRedact.IsEnabled = true;
                        ((MainWindow)App.object_0).ucAction_Security_0.btnMark.IsEnabled = true;

                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).redactionApply_0);
                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).redactionSteps_0);
                        ((MainWindow)App.object_0).method_101(false);
                        SetRuleForCommentOptionsItems();
                    }));
                }
                else
                {
                    // Otherwise a fresh RedactionApply dialog is created, given method_1(false)
                    // and shown owned by the main window; the redaction itself is not applied
                    // here.
                    if (((MainWindow)App.object_0).redactionApply_0 != null) ((MainWindow)App.object_0).redactionApply_0 = null;
                    ((MainWindow)App.object_0).redactionApply_0 = new RedactionApply();
                    ((MainWindow)App.object_0).redactionApply_0.method_1(false);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).redactionApply_0, (Window)App.object_0, true);
                }

                ((MainWindow)App.object_0).cActionSecurity_0.bStepsRedact = false;
            }
            catch (Exception ex)
            {
                // On failure, the method calls method_101(false) and closes both redaction dialogs
                // on the UI thread. bStepsRedact keeps its value because the line that clears it
                // is skipped.
                cGlobalSettings.cLogger_0.method_16("MainWindow:: ApplyRedactionProcess: ", ex);
                ((Window)App.object_0).Dispatcher.Invoke(new Action(() =>
                {
                    ((MainWindow)App.object_0).method_101(false);
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).redactionApply_0, (Window)App.object_0);
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).redactionSteps_0);
                }));
            }
            
        }

        /// <summary>Applies the marked redactions of the current document without asking (the apply dialog hands over to it).</summary>
        internal void method_88()
        {
            try
            {
                // Unlike method_61, this applies to the viewer from smethod_124 with no
                // smethod_142 check and no dialog handling. It then turns redaction mode off,
                // disables Apply and refreshes the title asterisk and page count.
                PdfDocumentView documentView = cGlobalSettings.smethod_124();
                documentView.PageRedactor.ApplyRedaction();
                documentView.PageRedactor.EnableRedactionMode = false;
                ((MainWindow)App.object_0).ucAction_Security_0.btnApply.IsEnabled = false;
                PDFActionManager.smethod_1().UpdateTitleAsterisk(documentView);
                PDFActionManager.smethod_1().UpdatePageCount(documentView);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: ApplyRedaction: ", ex);
            }
        }

        /// <summary>
        /// Opens the password dialog for the current tab in Protect mode; nothing happens when no
        /// tab is selected.
        /// </summary>
        internal void method_62()
        {
            try
            {
                AdvancedPDFEditor.Views.ucSingleThumbNailView selectedTab =
                    cGlobalSettings.smethod_126();
                // One dialog instance is stored in both frmUserPassword_0 and
                // frmSetPasswordWithRestriction_0. It is owned by the main window and carries the
                // tab's TabItemID as text in Tag.
                if (selectedTab != null)
                {
                    ((MainWindow)App.object_0).frmUserPassword_0 = ((MainWindow)App.object_0).frmSetPasswordWithRestriction_0 = new frmSetPasswordWithRestriction { SecurityAction = eSecurityAction.Protect };
                    ((MainWindow)App.object_0).frmUserPassword_0.Owner = (Window)App.object_0;
                    ((MainWindow)App.object_0).frmUserPassword_0.Tag = selectedTab.TabItemID.ToString();
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmUserPassword_0, (Window)App.object_0);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: SetPassword: ", ex);
            }
        }

        /// <summary>
        /// Removes protection from the current tab and then refreshes the protect/unprotect icons
        /// from the tab's method_2 result.
        /// </summary>
        internal void method_63()
        {
            try
            {
                AdvancedPDFEditor.Views.ucSingleThumbNailView selectedTab =
                    cGlobalSettings.smethod_126();
                if (selectedTab != null)
                {
                    // Documents with a Security object whose Permissions differ from Default go
                    // through MainWindow.method_50. All others go through App.smethod_2 with the
                    // tab id and the value 2.
                    if (selectedTab.singleThumbDocViewer.LoadedDocument.Security != null &&
                         selectedTab.singleThumbDocViewer.LoadedDocument.Security.Permissions != PdfPermissionsFlags.Default)
                        ((MainWindow)App.object_0).method_50(selectedTab);
                    else
                        App.smethod_2((Window)App.object_0, selectedTab.TabItemID,
                            2);
                    ((MainWindow)App.object_0).SetProtectUnprotectIcons(selectedTab.method_2());
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: RemovePassword: ", ex);
            }
        }

        /// <summary>
        /// Each of the three zoom setters writes the mode both to the viewer and to the tab's
        /// zoomMode_0 so the two stay in step. Each sets the matching view button as focused and
        /// the others as not focused. No null check is made, so a missing tab throws.
        /// </summary>
        internal void method_64()
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView selectedTab =
                cGlobalSettings.smethod_126();
            selectedTab.singleThumbDocViewer.ZoomMode = ZoomMode.Default;
            // Default zoom shows int_1 in the zoom box, while FitWidth and FitPage show int_0.
            selectedTab.zoomMode_0 = ZoomMode.Default;
            ((TextBox)txtCurrentZoomPercent).Text = int_1.ToString();
            ((MainWindow)App.object_0).ucAction_Views_0.btnDefault.IsFocused = true;
            ((MainWindow)App.object_0).ucAction_Views_0.btnFitWidth.IsFocused = false;
            ((MainWindow)App.object_0).ucAction_Views_0.btnFitPage.IsFocused = false;
        }

        internal void method_65()
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView selectedTab =
                cGlobalSettings.smethod_126();
            selectedTab.singleThumbDocViewer.ZoomMode = ZoomMode.FitWidth;
            selectedTab.zoomMode_0 = ZoomMode.FitWidth;
            ((TextBox)txtCurrentZoomPercent).Text = int_0.ToString();
            ((MainWindow)App.object_0).ucAction_Views_0.btnDefault.IsFocused = false;
            ((MainWindow)App.object_0).ucAction_Views_0.btnFitWidth.IsFocused = true;
            ((MainWindow)App.object_0).ucAction_Views_0.btnFitPage.IsFocused = false;
        }

        internal void method_66()
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView selectedTab =
                cGlobalSettings.smethod_126();
            selectedTab.singleThumbDocViewer.ZoomMode = ZoomMode.FitPage;
            selectedTab.zoomMode_0 = ZoomMode.FitPage;
            ((TextBox)txtCurrentZoomPercent).Text = int_0.ToString();
            ((MainWindow)App.object_0).ucAction_Views_0.btnDefault.IsFocused = false;
            ((MainWindow)App.object_0).ucAction_Views_0.btnFitWidth.IsFocused = false;
            ((MainWindow)App.object_0).ucAction_Views_0.btnFitPage.IsFocused = true;
        }

        /// <summary>
        /// Same as method_64, but the button focus flags are set before the zoom and the viewer's
        /// scrollbar is made visible.
        /// </summary>
        internal void method_67()
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView selectedTab =
                cGlobalSettings.smethod_126();
            ((MainWindow)App.object_0).ucAction_Views_0.btnDefault.IsFocused = true;
            ((MainWindow)App.object_0).ucAction_Views_0.btnFitPage.IsFocused = false;
            ((MainWindow)App.object_0).ucAction_Views_0.btnFitWidth.IsFocused = false;
            selectedTab.singleThumbDocViewer.ZoomMode = ZoomMode.Default;
            selectedTab.zoomMode_0 = ZoomMode.Default;
            ((TextBox)txtCurrentZoomPercent).Text = int_1.ToString();
            selectedTab.singleThumbDocViewer.ShowScrollbar = true;
        }

        internal void method_68()
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView selectedTab =
                cGlobalSettings.smethod_126();
            ((MainWindow)App.object_0).ucAction_Views_0.btnDefault.IsFocused = false;
            ((MainWindow)App.object_0).ucAction_Views_0.btnFitPage.IsFocused = true;
            ((MainWindow)App.object_0).ucAction_Views_0.btnFitWidth.IsFocused = false;
            selectedTab.singleThumbDocViewer.ZoomMode = ZoomMode.FitPage;

            selectedTab.zoomMode_0 = ZoomMode.FitPage;
            ((TextBox)txtCurrentZoomPercent).Text = int_0.ToString();
            // Same as method_66, except that the scrollbar is hidden, because a fit-page view does
            // not need to scroll.
            selectedTab.singleThumbDocViewer.ShowScrollbar = false;
        }

        /// <summary>
        /// Resets to default zoom, then builds a booklet from the current document on 600 by 400
        /// sheets with the flag set to true. The result is saved to memory and loaded back into the
        /// same viewer, replacing the displayed document.
        /// </summary>
        internal void method_69()
        {
            method_64();
            PdfDocument document = Syncfusion.Pdf.PdfBookletCreator.CreateBooklet(
                cGlobalSettings.smethod_124().LoadedDocument,
                new System.Drawing.SizeF(600, 400), true);
            MemoryStream memoryStream_ = new MemoryStream();
            document.Save(memoryStream_);
            cGlobalSettings.smethod_124().Load(memoryStream_);
        }

        /// <summary>
        /// Lays the current pages out four to a sheet on new 600 by 400 landscape sheets with
        /// 10-unit margins. It copies the open document through a memory stream, draws its pages as
        /// templates and loads the result into the current viewer. Both documents are then closed.
        /// </summary>
        internal void method_70()
        {
            method_64();
            MemoryStream oldStream = new MemoryStream();
            cGlobalSettings.smethod_124().LoadedDocument.Save(oldStream);
            PdfLoadedDocument ld = new PdfLoadedDocument(oldStream);
            PdfDocument doc = new PdfDocument();
            doc.PageSettings.Orientation = PdfPageOrientation.Landscape;
            doc.PageSettings.Margins.All = 10;

            doc.PageSettings.Size = new System.Drawing.SizeF(600, 400);
            PdfPage page = doc.Pages.Add();
            int pagesPerSheets = 2;
            // Each cell is half the sheet size: 600 / 2 = 300 wide and 400 / 2 = 200 high.
            float newwidth = (float) (doc.Pages[0].Size.Width/2);
            float newheight = (float) (doc.Pages[0].Size.Height/2);
            //// x and y coordinate for positiioning the pages equally in a sheet
            float x = 0, y = 0;
            Syncfusion.Pdf.Graphics.PdfTemplate template = null; ////creates template of the imported document

            for (int i = 0; i < ld.Pages.Count; i++)
            {
                // With pagesPerSheets = 2, the modulus is 4. Pages 0 and 1 go to (0,0) and
                // (300,0), and pages 2 and 3 to (0,200) and (300,200). Page 4 starts a new sheet
                // with x and y reset. The i > 3 test keeps page 0 on the sheet added before the
                // loop.
                if ((i > 3) && (i%(pagesPerSheets*2)) == 0) ////creates new page for positioning remaining pages
                {
                    page = doc.Pages.Add();
                    y = 0;
                    x = 0;
                }

                // Every third page of a group moves to the lower row, at x = 0.
                if ((i%(pagesPerSheets*2)) == pagesPerSheets) ////shifts to middle page
                {
                    y += newheight;
                    x = 0;
                }

                template = ld.Pages[i].CreateTemplate();
                page.Graphics.DrawPdfTemplate(template, new System.Drawing.PointF(x, y),
                    new System.Drawing.SizeF(newwidth, newheight));
                x += newwidth;
            }
            MemoryStream newStream = new MemoryStream();
            doc.Save(newStream);
            cGlobalSettings.smethod_124().Load(newStream);
            doc.Close(true);
            ld.Close(true);
        }

        /// <summary>
        /// Rotates the current selection counter-clockwise through PDFActionManager and logs any
        /// failure. method_72 and method_73 above follow the same pattern for reordering and
        /// clockwise rotation.
        /// </summary>
        internal void method_72()
        {
            try
            {
                PDFActionManager.smethod_1().ReorderPages();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: RearrangePages: ", ex);
            }
        }

        internal void method_73()
        {
            try
            {
                PDFActionManager.smethod_1().RotateClockWise();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: RotateClockWise: ", ex);
            }
        }

        internal void method_74()
        {
            try
            {
                PDFActionManager.smethod_1().RotateCounterClockWise();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: RotateAntiClockWise: ", ex);
            }
        }

        #endregion


        #region "METHODS"

        /// <summary>
        /// Switches the current tab to a layout with the main column at zero star width, a 16-pixel
        /// second column and the right column at 3 stars. The page list uses single selection and
        /// no margin, and its header row is 35 pixels high. Only the pages grid stays visible among
        /// the side panels, and SelectionTypeLeftNavigate is set to 1.
        /// </summary>
        internal void method_80()
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView selectedTab = cGlobalSettings.smethod_126();
            if (selectedTab != null)
            {
                selectedTab.grdMainGrid.Visibility = Visibility.Visible;
                selectedTab.grdPages.Visibility = Visibility.Visible;
                selectedTab.grdBookmarks.Visibility = Visibility.Collapsed;
                selectedTab.grdComments.Visibility = Visibility.Collapsed;
                selectedTab.grdDigiSign.Visibility = Visibility.Collapsed;
                ((ucMain)((MainWindow)App.object_0).oMain).SelectionTypeLeftNavigate = 1;
                // The widths here and in method_81 are set together; changing one column without
                // the others upsets the split between the two panes.
                selectedTab.grdMainColumn.Width = new GridLength(0, GridUnitType.Star);
                selectedTab.grdMainGrid.ColumnDefinitions[1].Width = new GridLength(16, GridUnitType.Pixel);
                selectedTab.grdMainRightColumn.Width = new GridLength(3, GridUnitType.Star);
                selectedTab.lstpdfRearranger.SelectionMode = SelectionMode.Single;
                selectedTab.lstpdfRearranger.Margin = new Thickness(0);

                selectedTab.grdPages.RowDefinitions[0].Height = new GridLength(35, GridUnitType.Pixel);

            }

            selectedTab = null;
        }

        /// <summary>
        /// Mirror of method_80: the main column takes all the width (1 star), the second and right
        /// columns drop to zero, and the header row is hidden.
        /// </summary>
        internal void method_81()
        {

            AdvancedPDFEditor.Views.ucSingleThumbNailView selectedTab = cGlobalSettings.smethod_126();
            if (selectedTab != null)
            {
                selectedTab.grdMainGrid.Visibility = Visibility.Visible;
                selectedTab.grdPages.Visibility = Visibility.Visible;
                selectedTab.grdBookmarks.Visibility = Visibility.Collapsed;
                selectedTab.grdComments.Visibility = Visibility.Collapsed;
                selectedTab.grdDigiSign.Visibility = Visibility.Collapsed;
                ((ucMain)((MainWindow)App.object_0).oMain).SelectionTypeLeftNavigate = 1;
                selectedTab.grdMainColumn.Width = new GridLength(1, GridUnitType.Star);
                selectedTab.grdMainGrid.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Pixel);
                selectedTab.grdMainRightColumn.Width = new GridLength(0, GridUnitType.Star);
                // Extended selection allows several pages to be picked at once, and the 30-unit
                // top margin replaces the hidden header row's space.
                selectedTab.lstpdfRearranger.SelectionMode = SelectionMode.Extended;
                selectedTab.lstpdfRearranger.Margin = new Thickness(0, 30, 0, 0);
                selectedTab.grdPages.RowDefinitions[0].Height = new GridLength(0, GridUnitType.Pixel);
            }

            selectedTab = null;
        }
        #endregion
    }
}
