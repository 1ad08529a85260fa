// The program's own helper around the ComPDFKit content editor and converters (callers: PDFActionManager.PerformOCR,
// MainWindow.ShowBatchOCRForm and menuRevertToSave_Click, cActionEdit.EditText, ucHeader undo/redo, ucMain.SaveAndReload).
// The document shown in a tab's comViewer is opened from the tab's file; edits are saved back into that file.
using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.Views;
using ComPDFKit.ErrorCode;
using ComPDFKit.NativeMethod;
using ComPDFKit.PDFDocument;
using ComPDFKit.PDFPage;
using ComPDFKit.PDFPage.Edit;
using Syncfusion.Pdf.Parsing;
using System;
using System.IO;
using System.Windows;
using TelveVio;

namespace AdvancedPDFEditor
{
    internal static class ComPdfKit
    {
        // The program's ComPDFKit key is not in this tree and none is made: the verification refuses.
        internal static bool InitializeLicense()
        {
            bool bRetVal = false;
            try
            {
                LicenseErrorCode licenseErrorCode = LicenseVerifier.Verify(string.Empty);
                bRetVal = licenseErrorCode == LicenseErrorCode.Success;
                if (!bRetVal)
                    cGlobalSettings.cLogger_0.method_17("ComPdfKit:: InitializeLicense: " + licenseErrorCode.ToString(), false);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ComPdfKit:: InitializeLicense: ", ex, true);
            }
            return bRetVal;
        }

        // Batch OCR: the converters need the same licence call as the single OCR.
        internal static void Init_Setting()
        {
            InitializeLicense();
        }

        // Content editing of the tab's document: Edit (false, false), add text (true, false), add image (false, true).
        // Already editing: only the mode changes, so unsaved edits stay.
        internal static void smethod_3(ucSingleThumbNailView view, bool bAdd = false, bool bAddImage = false)
        {
            if (view.comViewer.Visibility == Visibility.Visible && view.comViewer.Document != null)
                view.comViewer.SetPDFEditCreateType(bAdd ? CPDFEditType.EditText : (bAddImage ? CPDFEditType.EditImage : CPDFEditType.NONE));
            else
                ReloadDocument(view, bAdd, bAddImage, false);
        }

        // Opens the tab's file in comViewer and shows it in place of the Syncfusion viewer; with bKeepEditType the
        // current create type stays (revert to saved), else it follows bAdd / bAddImage.
        internal static void ReloadDocument(ucSingleThumbNailView view, bool bAdd, bool bAddImage, bool bKeepEditType)
        {
            try
            {
                CPDFEditType editType = view.comViewer.EditCreateType;
                if (!bKeepEditType)
                    editType = bAdd ? CPDFEditType.EditText : (bAddImage ? CPDFEditType.EditImage : CPDFEditType.NONE);
                view.comViewer.Document?.Close();
                CPDFDocument document = CPDFDocument.Open(view.method_2(), view.bool_0 ? view.string_1 : null);
                view.comViewer.InitDocument(document);
                view.comViewer.SetPDFEditCreateType(editType);
                view.comViewer.PDFEditSelected -= EditSelected;
                view.comViewer.PDFEditSelected += EditSelected;
                view.comViewer.PDFEdited -= Edited;
                view.comViewer.PDFEdited += Edited;
                view.singleThumbDocViewer.Visibility = Visibility.Collapsed;
                view.comViewer.Visibility = Visibility.Visible;
                if (view.textEditPanel != null && !view.AnnotCtrlGrid.Children.Contains(view.textEditPanel))
                    view.AnnotCtrlGrid.Children.Add(view.textEditPanel);
                view.AnnotCtrlBd.Visibility = Visibility.Visible;
                view.grdDocView.ColumnDefinitions[3].Width = GridLength.Auto;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ComPdfKit:: ReloadDocument: ", ex, true);
            }
        }

        // A text block picked in the content editor: the edit panel shows and changes its attributes.
        private static void EditSelected(object sender, PDFEditEvent e)
        {
            cGlobalSettings.smethod_126()?.textEditPanel?.SetEvent(e);
        }

        // Any edit marks the tab changed (NewSaveAlerts then offers to save it) and refreshes undo / redo.
        private static void Edited(object sender, EventArgs e)
        {
            cGlobalSettings.smethod_127();
            cGlobalSettings.RefreshUndoRedoState();
        }

        internal static void Undo()
        {
            try
            {
                cGlobalSettings.smethod_126()?.comViewer.Document?.Undo();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ComPdfKit:: Undo: ", ex, true);
            }
        }

        internal static void Redo()
        {
            try
            {
                cGlobalSettings.smethod_126()?.comViewer.Document?.Redo();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ComPdfKit:: Redo: ", ex, true);
            }
        }

        // Shows the document again after a change, on the same page.
        internal static void RefreshPage(ucSingleThumbNailView view)
        {
            try
            {
                int index = view.comViewer.CurrentIndex;
                view.comViewer.InitDocument(view.comViewer.Document);
                view.comViewer.GoToPage(index);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ComPdfKit:: RefreshPage: ", ex, true);
            }
        }

        // Goes to the page in the page box of the working area.
        internal static void ScrollToSelectedPage(ucSingleThumbNailView view)
        {
            try
            {
                int pageNumber;
                if (int.TryParse(((ucMain)((MainWindow)App.object_0).oMain).txtCurrentPage.Text, out pageNumber))
                    view.comViewer.GoToPage(pageNumber - 1);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ComPdfKit:: ScrollToSelectedPage: ", ex, true);
            }
        }

        // Leaving content editing with unsaved changes: Yes saves them into the file and reloads the Syncfusion viewer,
        // No leaves without saving, Cancel stays (false).
        internal static bool NewSaveAlerts(ucSingleThumbNailView view)
        {
            bool bRetVal = false;
            PdfLoadedDocument loadDoc = null;
            try
            {
                string message = string.Format(cResourceManager.GetString("IDS_BEFORESAVE"), Path.GetFileName(view.method_2()));
                if (((MainWindow)App.object_0).frmAlertBox_0 != null)
                    ((MainWindow)App.object_0).frmAlertBox_0 = null;
                ((MainWindow)App.object_0).frmAlertBox_0 = new frmAlertBox(message, MessageBoxButton.YesNoCancel, null, false);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, App.object_0, true);
                if (((MainWindow)App.object_0).int_0 == (int)enumDialogResult.Cancel)
                    return false;

                view.singleThumbDocViewer.Visibility = Visibility.Visible;
                view.comViewer.Visibility = Visibility.Collapsed;
                view.AnnotCtrlGrid.Children.Clear();
                view.AnnotCtrlBd.Visibility = Visibility.Collapsed;

                if (((MainWindow)App.object_0).int_0 == (int)enumDialogResult.Yes && view.comViewer.Document != null)
                {
                    view.comViewer.Document.Save(view.method_2());
                    loadDoc = !view.bool_0 ? new PdfLoadedDocument(view.method_2()) : new PdfLoadedDocument(view.method_2(), view.string_1);
                    MemoryStream ms = new MemoryStream();
                    loadDoc.Save(ms);
                    if (view.singleThumbDocViewer.IsLoaded)
                        view.singleThumbDocViewer.Unload();
                    if (!view.bool_0)
                        view.singleThumbDocViewer.Load(ms);
                    else
                        view.singleThumbDocViewer.Load(ms, view.string_1);
                    cGlobalSettings.dictionary_0[view.method_0()] = view.singleThumbDocViewer.LoadedDocument;
                    view.setPdfPages(null);
                    cGlobalSettings.smethod_128();
                }
                bRetVal = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ComPdfKit:: NewSaveAlerts: ", ex, true);
            }
            finally
            {
                loadDoc = null;
            }
            return bRetVal;
        }
    }
}
