/*
 * Tracks which edit-toolbar action is active through six change-notifying flags, and switches the
 * current document view between those actions. method_1 is the entry point. It either turns off an
 * already active Edit, Text, callout or signing mode, or it does the following in order: resets
 * the other toolbars' flags, arranges the panels and property expander, marks the chosen flag
 * through IsFocused, and starts the mode. EditText, method_4 and the crop settings are the ways
 * that mode gets started. method_1 and EditText share state held on the main window: the wait
 * form, the alert box and the dialog result int_0. EditText may also save the document before
 * handing the view to ComPdfKit.smethod_3. method_2 and method_3 pass free-text settings and image
 * insertion on to the viewer and the main page.
 */
using Syncfusion.Windows.PdfViewer;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TelveVio;

namespace AdvancedPDFEditor.ControlMethods
{
    /// <summary>
    /// bind actionbutton
    /// </summary>
    internal class cActionEdit : INotifyPropertyChanged
    {

        #region Data Members

        /// <summary>
        /// Raised by method_0 from every flag setter so that bound controls re-read the flag.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing fields in order: bool_0 for bText, bool_1 for bEdit, bool_2 for bTextCallout,
        /// bool_3 for bImage, bool_4 for bSignPDF, bool_5 for bCropPDF. bool_1 here is unrelated to
        /// cGlobalSettings.bool_1 and oMain.bool_1, which method_1 also uses.
        /// </summary>
        private bool bool_0;

        private bool bool_1;

        private bool bool_2;

        private bool bool_3;

        private bool bool_4;

        private bool bool_5;

        #endregion

        #region Events

        /// <summary>
        /// raise the property changed event
        /// </summary>
        /// <param name="string_0"></param>
        private void method_0(string string_0)
        {
            // With no subscribers the event is null and nothing is raised. The string must match
            // the property name exactly, or bindings on that property will not refresh.
            if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs(string_0));
        }
        #endregion Events


        #region Public Properties

        /// <summary>
        /// gets the image enum.
        /// </summary>
        public eActionEdit IdImage
        {
            // Each Id property returns one fixed eActionEdit value and never raises a
            // notification, because it cannot change.
            get
            {
                return eActionEdit.Image;
            }
        }

        /// <summary>
        /// gets the text enum.
        /// </summary>
        public eActionEdit IdText
        {
            get
            {
                return eActionEdit.Text;
            }
        }

        /// <summary>
        /// gets the TextCallout enum.
        /// </summary>
        public eActionEdit IdTextCallout
        {
            get
            {
                return eActionEdit.TextCallout;
            }
        }

        /// <summary>
        /// gets the Sign enum.
        /// </summary>
        public eActionEdit IdSignPDF
        {
            get
            {
                return eActionEdit.SignPDF;
            }
        }

        /// <summary>
        /// gets the Crop enum.
        /// </summary>
        public eActionEdit IdCropPDF
        {
            get
            {
                return eActionEdit.CropPDF;
            }
        }

        /// <summary>
        /// gets the Edit enum.
        /// </summary>
        public eActionEdit IdEdit
        {
            get
            {
                return eActionEdit.Edit;
            }
        }

        /// <summary>
        /// Add text boolean
        /// </summary>
        public bool bText
        {
            get
            {
                return bool_0;
            }
            set
            {
                bool_0 = value;
                // The notification is raised on every set, even when the value is unchanged.
                // IsFocused clears and then sets a flag, so the chosen flag raises twice.
                this.method_0("bText");
            }
        }

        /// <summary>
        /// Edit text boolean
        /// </summary>

        public bool bEdit
        {
            get
            {

                return bool_1;

            }
            set
            {
                bool_1 = value;
                this.method_0("bEdit");
            }
        }

        /// <summary>
        /// Edit TextCallout boolean
        /// </summary>
        public bool bTextCallout
        {
            get
            {
                return bool_2;
            }
            set
            {
                bool_2 = value;
                this.method_0("bTextCallout");
            }

        }

        /// <summary>
        /// Add Image Boolean
        /// </summary>
        public bool bImage
        {
            get
            {
                return bool_3;
            }
            set
            {
                bool_3 = value;
                this.method_0("bImage");
            }
        }

        /// <summary>
        /// Sign Pdf boolean
        /// </summary>

        public bool bSignPDF
        {
            get
            {
                return bool_4;
            }
            set
            {
                bool_4 = value;
                this.method_0("bSignPDF");
            }
        }

        /// <summary>
        /// Crop Pdf boolean
        /// </summary>

        public bool bCropPDF
        {
            get
            {
                return bool_5;
            }
            set
            {
                bool_5 = value;
                this.method_0("bCropPDF");
            }
        }

        #endregion Public Properties

        #region Internal Methods

        /// <summary>
        /// Toggle Action
        /// </summary>
        /// <param name="eActionEdit_0"></param>
        internal void method_1(eActionEdit eActionEdit_0)
        {
            #region try
            try
            {
                // The whole action runs only when method_47 returns false. Otherwise the call does
                // nothing.
                if (!((MainWindow)App.object_0).method_47())
                {
                    // A null view means no document view is available, and the else branch at the
                    // end calls btnBrowse_Click instead.
                    var ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();
                    if (ucSingleThumbNailView_0 != null)
                    {

                        // A second click on Edit while the view's sub-action is already Edit and
                        // comViewer is visible turns the mode off. It returns to None, clears
                        // bEdit and leaves every panel unchanged.
                        if (eActionEdit_0 == eActionEdit.Edit && ucSingleThumbNailView_0.eMainSubAction_0 == eMainSubAction.Edit && ucSingleThumbNailView_0.comViewer.Visibility == Visibility.Visible)
                        {
                            ucSingleThumbNailView_0.eMainSubAction_0 = eMainSubAction.None;
                            this.bEdit = false;
                            return;
                        }
                        else if (eActionEdit_0 == eActionEdit.Text && ucSingleThumbNailView_0.eMainSubAction_0 == eMainSubAction.FreeText && ucSingleThumbNailView_0.comViewer.Visibility == Visibility.Visible)
                        {
                            // Turning off Text clears both the annotation mode and the ComPDFKit
                            // edit-create type, then returns before any panel or flag is reset.
                            ucSingleThumbNailView_0.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                            ucSingleThumbNailView_0.comViewer.SetPDFEditCreateType(ComPDFKit.PDFPage.CPDFEditType.NONE);
                            ucSingleThumbNailView_0.eMainSubAction_0 = eMainSubAction.None;
                            this.bText = false;
                            return;
                        }
                        else
                        {
                            // SaveAndReload is required only for TextCallout, SignPDF and CropPDF.
                            // If it returns false, the action stops before any UI change. Edit,
                            // Text and Image skip it because they go through EditText, which has
                            // its own save prompt.
                            if (eActionEdit_0 != eActionEdit.Edit && eActionEdit_0 != eActionEdit.Text && eActionEdit_0 != eActionEdit.Image &&
                                !((MainWindow)App.object_0).oMain.SaveAndReload(ucSingleThumbNailView_0)) return;

                            // Cleared on every path that activates an action, so the viewer uses
                            // its normal cursor again.
                            ucSingleThumbNailView_0.singleThumbDocViewer.ForceCursor = false;

                            // Reset the button if its not choosed.


                            if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
                            {
                                ((MainWindow)App.object_0).cActionEdit_0.bTextCallout
                                = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes
                                = ((MainWindow)App.object_0).cActionForm_0.bText
                                = ((MainWindow)App.object_0).cActionForm_0.bRadio
                                = ((MainWindow)App.object_0).cActionForm_0.bCheck
                                = false;
                            }
                            ((MainWindow)App.object_0).oMain.stkMain.Visibility = Visibility.Collapsed;
                            ((MainWindow)App.object_0).oMain.stkEdit.Visibility = Visibility.Visible;
                            ((MainWindow)App.object_0).oMain.stkSearchRedact.Visibility = Visibility.Collapsed;
                            // Also cleared again inside EditText, so the value is false whichever
                            // path runs.
                            cGlobalSettings.bool_1 = false;
                            // The expander click runs only when oMain.bool_1 does not match the
                            // wanted state. For these five actions it runs when oMain.bool_1 is
                            // false. For CropPDF it runs when oMain.bool_1 is true.
                            if (eActionEdit_0 == eActionEdit.Edit || eActionEdit_0 == eActionEdit.Image || eActionEdit_0 == eActionEdit.SignPDF || eActionEdit_0 == eActionEdit.Text || eActionEdit_0 == eActionEdit.TextCallout)
                            {
                                if (!((MainWindow)App.object_0).oMain.bool_1)
                                    ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click(((MainWindow)App.object_0).oMain.btnPropertyExpander, null);
                            }
                            else
                            {
                                if (((MainWindow)App.object_0).oMain.bool_1)
                                    ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click(((MainWindow)App.object_0).oMain.btnPropertyExpander, null);
                            }
                            // Any open signature list is closed here so it does not stay on screen
                            // when another action is chosen. method_4 always creates a new one.
                            if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                                ((MainWindow)App.object_0).frmSignatureList_0.Close();
                            ((MainWindow)App.object_0).oMain.stkFreeText.Visibility = Visibility.Collapsed;
                            ((MainWindow)App.object_0).oMain.stkPencil.Visibility = Visibility.Collapsed;
                            // After this call exactly one flag, the chosen one, is true. The
                            // switch below reads bText from this state.
                            this.IsFocused(eActionEdit_0);
                            switch (eActionEdit_0)
                            {
                                case eActionEdit.Text:
                                case eActionEdit.TextCallout:
                                    {
                                        // A second click on TextCallout while FreeTextCallout is
                                        // active turns it off. That undoes the bTextCallout flag
                                        // that IsFocused just set, and resets the sub-action to
                                        // None.
                                        if (eActionEdit_0 == eActionEdit.TextCallout && ucSingleThumbNailView_0.eMainSubAction_0 == eMainSubAction.FreeTextCallout)
                                        {
                                            ucSingleThumbNailView_0.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                            this.bTextCallout = false;
                                            if (!((MainWindow)App.object_0).oMain.bool_1)
                                                ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click(((MainWindow)App.object_0).oMain.btnPropertyExpander, null);
                                            ucSingleThumbNailView_0.eMainSubAction_0 = eMainSubAction.None;
                                            return;
                                        }
                                        // When the view's bool_7 is set and string_2 is empty,
                                        // App.smethod_2 runs synchronously on the UI thread
                                        // through Dispatcher.Invoke. The result is then read from
                                        // the main window's shared int_0. The same guard appears
                                        // for Image, SignPDF, Edit and CropPDF. SignPDF and
                                        // CropPDF test bool_9 instead of bool_7.
                                        if ((ucSingleThumbNailView_0.bool_7 && string.IsNullOrEmpty(ucSingleThumbNailView_0.string_2)))
                                        {
                                            App.object_0.Dispatcher.Invoke(() =>
                                            {
                                                App.smethod_2(App.object_0, ucSingleThumbNailView_0.TabItemID);
                                            });
                                            // A Yes result abandons the action: any wait form is
                                            // closed and nothing else changes. The flag set by
                                            // IsFocused stays as it is.
                                            if (((MainWindow)App.object_0).int_0 == (int)enumDialogResult.Yes)
                                            {
                                                if (((MainWindow)App.object_0).frmWait_0 != null) ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.object_0);
                                                return;
                                            }
                                        }

                                        // IsFocused sets bText only for Text. So Text takes this
                                        // branch, and TextCallout leaves bText false and takes the
                                        // else branch.
                                        if (bText)
                                        {
                                            var singleThumbDocViewer = ucSingleThumbNailView_0.singleThumbDocViewer;
                                            singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                            // EditText is async void. It returns to this method at
                                            // its first pending await, so the sub-action below can
                                            // be set before any save and ComPdfKit setup inside
                                            // EditText have finished.
                                            this.EditText(true, false);
                                            // Records the button use through cTracking_0 with the
                                            // button and product names as strings.
                                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddTextBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                                            ucSingleThumbNailView_0.eMainSubAction_0 = eMainSubAction.FreeText;
                                        }
                                        else
                                        {
                                            // No EditText call for the callout: only the
                                            // sub-action changes, and the annotation settings come
                                            // from method_2 when used.
                                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddFreeCalloutBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                                            ucSingleThumbNailView_0.eMainSubAction_0 = eMainSubAction.FreeTextCallout;
                                        }
                                    }
                                    break;

                                case eActionEdit.Image:
                                    {
                                        if ((ucSingleThumbNailView_0.bool_7 && string.IsNullOrEmpty(ucSingleThumbNailView_0.string_2)))
                                        {
                                            App.object_0.Dispatcher.Invoke(() =>
                                            {
                                                App.smethod_2(App.object_0, ucSingleThumbNailView_0.TabItemID);
                                            });
                                            if (((MainWindow)App.object_0).int_0 == (int)enumDialogResult.Yes)
                                            {
                                                if (((MainWindow)App.object_0).frmWait_0 != null) ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.object_0);
                                                return;
                                            }
                                        }
                                        // Arguments false, true mean add-image, not add-text, when
                                        // passed on to ComPdfKit.smethod_3.
                                        EditText(false, true);
                                        ucSingleThumbNailView_0.eMainSubAction_0 = eMainSubAction.AddImage;
                                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddImageBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                                    }
                                    break;

                                case eActionEdit.SignPDF:
                                    {
                                        // The signing guard tests bool_9, the same flag as
                                        // CropPDF, rather than bool_7.
                                        if ((ucSingleThumbNailView_0.bool_9 && string.IsNullOrEmpty(ucSingleThumbNailView_0.string_2)))
                                        {
                                            App.object_0.Dispatcher.Invoke(() =>
                                            {
                                                App.smethod_2(App.object_0, ucSingleThumbNailView_0.TabItemID);
                                            });
                                            if (((MainWindow)App.object_0).int_0 == (int)enumDialogResult.Yes)
                                            {
                                                if (((MainWindow)App.object_0).frmWait_0 != null) ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.object_0);
                                                return;
                                            }
                                        }
                                        // Inside this case eActionEdit_0 is always SignPDF, so
                                        // only the sub-action decides. A second click closes the
                                        // list, clears bSignPDF and resets to None.
                                        if (eActionEdit_0 == eActionEdit.SignPDF && ucSingleThumbNailView_0.eMainSubAction_0 == eMainSubAction.SignPdf)
                                        {
                                            if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                                                ((MainWindow)App.object_0).frmSignatureList_0.Close();
                                            this.bSignPDF = false;
                                            ucSingleThumbNailView_0.eMainSubAction_0 = eMainSubAction.None;
                                            return;
                                        }
                                        // Annotation mode is cleared on the view returned by
                                        // smethod_124 before method_4 opens a new signature list.
                                        var pdfDocumentView_0 = cGlobalSettings.smethod_124();
                                        pdfDocumentView_0.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                        this.method_4();
                                        ucSingleThumbNailView_0.eMainSubAction_0 = eMainSubAction.SignPdf;
                                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SignPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                                    }
                                    break;

                                case eActionEdit.Edit:
                                    {
                                        // The product status is read on each click, so a change in
                                        // status applies at the next Edit click.
                                        var eStatus = ((MainWindow)App.object_0).GetProductStatus();
                                        // Content editing goes ahead unless the status is Paid and
                                        // cGlobalSettings.bool_16 is true. In that one combination
                                        // only the unlock prompt is shown, and the sub-action
                                        // keeps its value.
                                        if (!((eStatus == cClientEnum.enProductStatus.Paid) && cGlobalSettings.bool_16))
                                        {
                                            if ((ucSingleThumbNailView_0.bool_7 && string.IsNullOrEmpty(ucSingleThumbNailView_0.string_2)))
                                            {
                                                App.object_0.Dispatcher.Invoke(() =>
                                                {
                                                    App.smethod_2(App.object_0, ucSingleThumbNailView_0.TabItemID);
                                                });
                                                if (((MainWindow)App.object_0).int_0 == (int)enumDialogResult.Yes)
                                                {
                                                    if (((MainWindow)App.object_0).frmWait_0 != null) ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.object_0);
                                                    return;
                                                }
                                            }
                                            // Arguments false, false give plain editing with
                                            // neither add-text nor add-image.
                                            this.EditText(false, false);
                                            ucSingleThumbNailView_0.eMainSubAction_0 = eMainSubAction.Edit;
                                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.EditBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                                        }
                                        else
                                        {
                                            ((MainWindow)App.object_0).Show_UnlockProFeature(App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_EditContent.ToString());
                                        }
                                    }
                                    break;

                                case eActionEdit.CropPDF:
                                    {
                                        if ((ucSingleThumbNailView_0.bool_9 && string.IsNullOrEmpty(ucSingleThumbNailView_0.string_2)))
                                        {
                                            App.object_0.Dispatcher.Invoke(() =>
                                            {
                                                App.smethod_2(App.object_0, ucSingleThumbNailView_0.TabItemID);
                                            });
                                            if (((MainWindow)App.object_0).int_0 == (int)enumDialogResult.Yes)
                                            {
                                                if (((MainWindow)App.object_0).frmWait_0 != null) ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.object_0);
                                                return;
                                            }
                                        }
                                        var pdfDocumentView_0 = cGlobalSettings.smethod_124();
                                        pdfDocumentView_0.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;

                                        // The mode is set to None and then to CropPages, so the
                                        // viewer receives a change even if it was already in
                                        // CropPages.
                                        pdfDocumentView_0.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.CropPages;
                                        // Raised for the crop flow. Nothing in this class clears
                                        // it.
                                        cGlobalSettings.bool_3 = true;
                                        ucSingleThumbNailView_0.eMainSubAction_0 = eMainSubAction.CropPdf;
                                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CropPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
                                    }
                                    break;
                            }
                        }
                    }
                    else ((MainWindow)App.object_0).oMain.btnBrowse_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining steps, so panels and flags may already be
                // partly updated. Logging goes through cLogger_0.method_16 with the context string
                // and true.
                cGlobalSettings.cLogger_0.method_16("cActionEdit.cs:: ToggleAction: ", ex, true);
            }
            #endregion
        }

        #endregion Internal Methods

        #region Public Methods

        /// <summary>
        /// handle the edit 
        /// </summary>
        public async void EditText(bool IsAddtext = false, bool IsAddImage = false)
        {
            // The try covers the code both before and after the await, so exceptions from the
            // background save are also logged here.
            try
            {
                // The tab model comes from smethod_125. The cast throws if its TabContentControl
                // is not a ucSingleThumbNailView, and the catch below logs that and closes the
                // wait form.
                var tabItemModel = cGlobalSettings.smethod_125();
                var ucSingleThumbNailView_0 = (Views.ucSingleThumbNailView)tabItemModel.TabContentControl;
                var singleThumbDocViewer = ucSingleThumbNailView_0.singleThumbDocViewer;

                singleThumbDocViewer.ForceCursor = false;

                // Annotation mode is cleared before content editing, so no annotation tool stays
                // active.
                singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;

                // Same reset of the other toolbars' flags as in method_1, so EditText gives the
                // same state when called on its own.
                if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
                {
                    ((MainWindow)App.object_0).cActionEdit_0.bTextCallout
                    = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes
                    = ((MainWindow)App.object_0).cActionForm_0.bText
                    = ((MainWindow)App.object_0).cActionForm_0.bRadio
                    = ((MainWindow)App.object_0).cActionForm_0.bCheck
                    = false;
                }
                cGlobalSettings.bool_1 = false;

                // The save prompt appears only when the tab has unsaved changes to offer and
                // comViewer is still collapsed. Otherwise the code goes straight to the ComPdfKit
                // setup.
                if (tabItemModel.IsSaveOptionEnabled && ucSingleThumbNailView_0.comViewer.Visibility == Visibility.Collapsed)
                {
                    var msg = cResourceManager.GetString("IDS_SAVEFIRST");
                    // Only the reference is dropped; a new wait form is created and shown with
                    // false as the last argument.
                    if (((MainWindow)App.object_0).frmWait_0 != null) ((MainWindow)App.object_0).frmWait_0 = null;
                    ((MainWindow)App.object_0).frmWait_0 = new Views.frmWait(cResourceManager.GetString("IDS_WAIT"));
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, App.object_0, false);

                    // The alert box offers OK and Cancel with the IDS_SAVEFIRST text and is shown
                    // with true as the last argument. The outcome is then read from int_0.
                    if (((MainWindow)App.object_0).frmAlertBox_0 != null) ((MainWindow)App.object_0).frmAlertBox_0 = null;
                    ((MainWindow)App.object_0).frmAlertBox_0 = new Views.frmAlertBox(msg, MessageBoxButton.OKCancel);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, App.object_0, true);

                    // Yes closes the wait form and brings the window to the top without saving. Ok
                    // saves first. Any other value skips both and still continues to the setup
                    // below.
                    if (((MainWindow)App.object_0).int_0 == (int)enumDialogResult.Yes)
                    {
                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.object_0);
                        App.object_0.Topmost = true;
                    }
                    else
                    {
                        if (((MainWindow)App.object_0).int_0 == (int)enumDialogResult.Ok)
                        {
                            // Save runs on a thread-pool thread so the UI stays responsive. Under
                            // WPF the await resumes on the UI thread, so the Topmost change and
                            // smethod_128 run there.
                            await Task.Run(() =>
                            {
                                ((MainWindow)App.object_0).oMain.Save(ucSingleThumbNailView_0.method_2(), false);
                            });
                            App.object_0.Topmost = true;
                            cGlobalSettings.smethod_128();
                        }
                    }
                    msg = null;
                }

                // The two flags choose between add-text, add-image or plain editing for the view.
                ComPdfKit.smethod_3(ucSingleThumbNailView_0, bAdd: IsAddtext, bAddImage: IsAddImage);
                ucSingleThumbNailView_0.textEditPanel?.SetEvent(null);
                // int_1 is treated as a percentage: 150 becomes a zoom of 1.5.
                ucSingleThumbNailView_0.comViewer.Zoom(Convert.ToDouble(ucSingleThumbNailView_0.int_1) / 100);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.object_0);
            }
            catch (Exception ex)
            {
                // The wait form is closed here too, so a failure does not leave it on screen.
                cGlobalSettings.cLogger_0.method_16("EditText", ex, true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.object_0);
            }
        }

        /// <summary>
        /// hanlde the action for free text annotation
        /// </summary>
        /// <param name="color_0"></param>
        /// <param name="color_1"></param>
        /// <param name="color_2"></param>
        public void method_2(Color color_0, Color color_1, Color color_2, bool bool_6 = false)
        {
            // Also logs when the font-size combo has nothing selected, because the cast and the
            // Content access then throw.
            try
            {
                // The casts truncate the control values, for example 2.7 becomes 2. The width is
                // written back so the slider and text box show the same whole number that is used.
                int int_0 = (int)((MainWindow)App.object_0).oMain.cmbFreeTextOpacity.Value;
                int int_1 = (int)((MainWindow)App.object_0).oMain.cmbFreeTextWIdth.Value;
                ((MainWindow)App.object_0).oMain.cmbFreeTextWIdth.Value = int_1;
                ((MainWindow)App.object_0).oMain.tbFreeTextBdWidth.Text = Convert.ToString(int_1);

                // For a callout (bool_6 true), the callout width control replaces the free-text
                // width, and only that control is written back.
                if (bool_6)
                {
                    int_1 = (int)((MainWindow)App.object_0).oMain.cmbFreeTextCalloutWIdth.Value;
                    ((MainWindow)App.object_0).oMain.cmbFreeTextCalloutWIdth.Value = int_1;
                    ((MainWindow)App.object_0).oMain.tbFreeTextCalloutBdWidth.Text = Convert.ToString(int_1);
                }

                ComboBoxItem comboBox_3 = (ComboBoxItem)((MainWindow)App.object_0).oMain.cmbFreeTextFontSize.SelectedItem;
                string string_1 = comboBox_3.Content.ToString();
                string string_2 = ((MainWindow)App.object_0).oMain.cmbFreeTextFontFamily.SelectedItem.ToString();
                // The default of 5 is kept only when the text is empty. int.TryParse sets the
                // result to 0 on text that is not a number, for example "12" gives 12 and "abc"
                // gives 0.
                int result = 5;
                if (!string.IsNullOrEmpty(string_1))
                    int.TryParse(string_1, out result);
                // The font size is stored on the view's FreeTextAnnotationSettings. The raw text
                // string_1 is also passed on below, not the parsed number.
                cGlobalSettings.smethod_124().FreeTextAnnotationSettings.FontSize = result;
                // Opacity and width go on as floats, along with the three colors in the order
                // given and the callout flag.
                PDFActionManager.smethod_1().method_6(cGlobalSettings.smethod_124(), (float)int_0, (float)int_1, string_1, string_2, color_0, color_1, color_2, bool_6);

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cActionEdit.cs:: AddFreeText: ", ex, true);
            }
        }


        /// <summary>
        /// Add image annotation
        /// </summary>
        /// <param name="pdfDocumentView_0"></param>
        public void method_3(PdfDocumentView pdfDocumentView_0)
        {
            try
            {
                // The annotation tool is cleared first so it does not act while the image popup is
                // open.
                pdfDocumentView_0.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                ((MainWindow)App.object_0).oMain.OpenPopupforImage();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cActionEdit.cs:: AddImageAnnotation: ", ex, true);
            }
        }

        /// <summary>
        ///Add Sign Pdf Annotation
        /// </summary>
        public void method_4()
        {
            try
            {
                // Any earlier list is only dereferenced here, not closed. method_1 closes it
                // before calling this.
                if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                    ((MainWindow)App.object_0).frmSignatureList_0 = null;
                ((MainWindow)App.object_0).frmSignatureList_0 = new Views.frmSignatureList();
                ((MainWindow)App.object_0).frmSignatureList_0.Show();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cActionEdit.cs:: AddSignPdfAnnotation: ", ex, true);
            }
        }

        /// <summary>
        /// Makes ActionToUpdate the only true flag. A value outside the six cases leaves all six
        /// false.
        /// </summary>
        public void IsFocused(eActionEdit ActionToUpdate)
        {
            try
            {
                // All flags are cleared first, so the last action chosen wins and no earlier flag
                // stays true.
                bText = false;
                bTextCallout = false;
                bSignPDF = false;
                bImage = false;
                bEdit = false;
                bCropPDF = false;

                switch (ActionToUpdate)
                {
                    case eActionEdit.Text:
                        bText = true;
                        break;

                    case eActionEdit.TextCallout:
                        bTextCallout = true;
                        break;

                    case eActionEdit.Image:
                        bImage = true;
                        break;

                    case eActionEdit.SignPDF:
                        bSignPDF = true;
                        break;

                    case eActionEdit.Edit:
                        bEdit = true;
                        break;

                    case eActionEdit.CropPDF:
                        bCropPDF = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cActionEdit.cs:: IsFocused: ", ex, true);
            }
        }


        #endregion Public Methods

    }
}
