/*
 * Tracks which form-field tool is selected (text, combo, list, check, radio or button) through
 * change-notifying flags, and inserts new AcroForm fields into the PDF shown in the active viewer
 * tab. ToggleAction is the entry point for choosing a tool. It saves and reloads the active tab,
 * clears other editing flags, marks the chosen tool via IsSelected, and then either arms the
 * viewer with a select cursor or, on a repeated press of text, check or radio, turns that tool
 * off. Each Add*Field method takes a position, converts it from zoomed screen pixels to PDF points
 * on the current page, builds a Syncfusion field from the settings in frmFormsProperties_0, adds
 * it to the form and reloads the viewer. For radio buttons, ChkRadioBtn_Checked runs during
 * ToggleAction and stores the next group name in sRadioGroupName.
 */
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;
namespace AdvancedPDFEditor.ControlMethods
{
    using AdvancedPDFEditor;
    using AdvancedPDFEditor.UserControls;
    using AdvancedPDFEditor.Views;
    using System;
    using System.Drawing;
    using System.IO;
    using Syncfusion.Pdf;
    using Syncfusion.Pdf.Graphics;
    using Syncfusion.Pdf.Interactive;
    using Syncfusion.Pdf.Parsing;
    using Syncfusion.Windows.PdfViewer;
    using Syncfusion.Windows.Tools.Controls;
    using System.Windows;
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Drawing.Imaging;
    using System.Runtime.Versioning;
    using System.ServiceModel;
    using System.Windows.Threading;
    using Microsoft.Win32;
    using Syncfusion.DocIO;
    using Syncfusion.DocIO.DLS;
    using Syncfusion.Pdf.Security;

    internal class cActionForm : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name. The null check skips raising when
        /// nothing has subscribed, since invoking a null delegate would throw.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Highest radio group number seen so far. It lives on this instance, so it persists across
        /// calls and documents and only ever grows; ChkRadioBtn_Checked uses it as the base for the
        /// next group name.
        /// </summary>
        private int iRadioGroup = 0;
        /// <summary>
        /// Written only by ChkRadioBtn_Checked within this class, in the form RadioListGroup-N.
        /// </summary>
        public string sRadioGroupName = string.Empty;
        /// <summary>
        /// Set to true once a group name has been computed; nothing in this class sets it back to
        /// false.
        /// </summary>
        public bool bRadioGroupSet = false;

        /// <summary>
        /// These read-only properties each return one fixed eActionForm member and hold no state,
        /// so anything holding this instance can get the value to pass to ToggleAction or
        /// IsSelected.
        /// </summary>
        public eActionForm IdText
        {
            get
            {
                return eActionForm.TextBox;
            }
        }

        public eActionForm IdCombo
        {
            get
            {
                return eActionForm.ComboBox;
            }
        }

        public eActionForm IdList
        {
            get
            {
                return eActionForm.ListBox;
            }
        }

        public eActionForm Idradio
        {
            get
            {
                return eActionForm.RadioBox;
            }
        }

        public eActionForm IdCheck
        {
            get
            {
                return eActionForm.Checkbox;
            }
        }

        public eActionForm IdButton
        {
            get
            {
                return eActionForm.Button;
            }
        }

        private bool _bText;

        /// <summary>
        /// Each b* flag setter stores the value and raises PropertyChanged even when the value has
        /// not changed; IsSelected keeps at most one of the six true.
        /// </summary>
        public bool bText
        {
            get
            {
                return this._bText;
            }
            set
            {
                this._bText = value;
                this.NotifyPropertyChanged("bText");
            }
        }

        private bool _bList;

        public bool bList
        {
            get
            {
                return this._bList;
            }
            set
            {
                this._bList = value;
                this.NotifyPropertyChanged("bList");
            }
        }

        private bool _bCombo;

        public bool bCombo
        {
            get
            {
                return this._bCombo;
            }
            set
            {
                this._bCombo = value;
                this.NotifyPropertyChanged("bCombo");
            }
        }

        private bool _bRadio;

        public bool bRadio
        {
            get
            {
                return this._bRadio;
            }
            set
            {
                this._bRadio = value;
                this.NotifyPropertyChanged("bRadio");
            }
        }

        private bool _bCheck;

        public bool bCheck
        {
            get
            {
                return this._bCheck;
            }
            set
            {
                this._bCheck = value;
                this.NotifyPropertyChanged("bCheck");
            }
        }

        private bool _bButton;

        public bool bButton
        {
            get
            {
                return this._bButton;
            }
            set
            {
                this._bButton = value;
                this.NotifyPropertyChanged("bButton");
            }
        }

        /// <summary>
        /// Switches the active viewer into placement mode for one field type, or out of it on a
        /// repeated press. Work happens only when method_47 returns false and SaveAndReload
        /// succeeds on the active tab. With no active tab, btnBrowse_Click runs instead; a false
        /// SaveAndReload returns with nothing changed. Exceptions are logged and not rethrown.
        /// </summary>
        internal void ToggleAction(eActionForm action)
        {
            try
            {
                if (!((MainWindow)App.object_0).method_47())
                {
                    // A null result from smethod_126 skips the whole block and falls through to
                    // btnBrowse_Click.
                    ucSingleThumbNailView viewer = cGlobalSettings.smethod_126();
                    if (viewer != null)
                    {
                        // All later steps depend on the tab being saved and reloaded first; when
                        // this returns false, the return after the block ends the call.
                        if (((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(viewer))
                        {
                            // When bool_9 is set and string_2 is empty, App.smethod_2 runs on the
                            // main window's dispatcher with this tab's ID. If int_0 is then 3, the
                            // wait window is closed if present and no tool is armed.
                            if (viewer.bool_9 && string.IsNullOrEmpty(viewer.string_2))
                            {
                                ((MainWindow)App.object_0).Dispatcher.Invoke(new Action(delegate
                                 {
                                     App.smethod_2((MainWindow)App.object_0, viewer.TabItemID, 1);
                                 }));
                                if (((MainWindow)App.object_0).int_0 == 3)
                                {
                                    if (((MainWindow)App.object_0).frmWait_0 != null)
                                    {
                                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);                                        
                                    }
                                    return;
                                }
                            }

                            (viewer.singleThumbDocViewer).ForceCursor = false;

                            // The chained assignment evaluates right to left, so all six flags
                            // (bText, bTextCallout, bAddNotes and the form's bText, bRadio,
                            // bCheck) become false and no other placement tool stays active. It
                            // runs only when cActionEdit_0 and cActionForm_0 are both non-null.
                            if ((((MainWindow)App.object_0).cActionEdit_0 != null) && (((MainWindow)App.object_0).cActionForm_0 != null))
                            {
                                ((MainWindow)App.object_0).cActionEdit_0.bText
                                    = ((MainWindow)App.object_0).cActionEdit_0.bTextCallout
                                    = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes
                                    = ((MainWindow)App.object_0).cActionForm_0.bText
                                    = ((MainWindow)App.object_0).cActionForm_0.bRadio
                                    = ((MainWindow)App.object_0).cActionForm_0.bCheck
                                    = false;
                            }

                            ((ucMain)((MainWindow)App.object_0).oMain).stkMain.Visibility = System.Windows.Visibility.Visible;
                            ((ucMain)((MainWindow)App.object_0).oMain).stkEdit.Visibility = System.Windows.Visibility.Collapsed;
                            ((ucMain)((MainWindow)App.object_0).oMain).stkSearchRedact.Visibility = System.Windows.Visibility.Collapsed;

                            cGlobalSettings.bool_1 = false;

                            // btnPropertyExpander_Click is invoked only while ucMain.bool_1 is
                            // false, with the expander button as sender and null event args.
                            if (!((ucMain)((MainWindow)App.object_0).oMain).bool_1)
                                ((ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander_Click(((ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander, null);


                            // IsSelected runs before the switch so exactly one b* flag is true;
                            // the toggle-off branches below then clear that same flag again.
                            IsSelected(action);

                            var pdfviewer = (PdfDocumentView)viewer.singleThumbDocViewer;
                            // Annotation mode is reset to None for every action, so form-field
                            // placement never runs alongside an annotation tool.
                            pdfviewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;

                            switch (action)
                            {
                                case eActionForm.TextBox:
                                    // Inside this case the action test always holds, so the
                                    // viewer's sub-action alone decides. If it is already
                                    // FormsText, the press turns the tool off: the flag IsSelected
                                    // just set is cleared, cursor forcing stops and the sub-action
                                    // returns to None.
                                    if ((eActionForm.TextBox == action) && viewer.eMainSubAction_0 == eMainSubAction.FormsText)
                                    {
                                        ((PdfDocumentView)viewer.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                        bText = false;
                                        viewer.singleThumbDocViewer.ForceCursor = false;
                                        viewer.eMainSubAction_0 = eMainSubAction.None;
                                    }
                                    else
                                    {
                                        // Otherwise the viewer is armed. ForceCursor makes the
                                        // cursor built from the select resource bytes override
                                        // child elements over the page, and the press is passed to
                                        // App.cTracking_0.method_0 as TextBoxBtn.
                                        viewer.singleThumbDocViewer.ForceCursor = true;
                                        pdfviewer.Cursor = new System.Windows.Input.Cursor(new MemoryStream(AdvancedPDFEditor.Properties.Resources.select));
                                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.TextBoxBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                                    }
                                    break;

                                case eActionForm.ComboBox:

                                    // Combo and list have no toggle-off branch. Each press resets
                                    // the sub-action to None and re-arms the select cursor, so a
                                    // second press leaves bCombo or bList true.
                                    viewer.eMainSubAction_0 = eMainSubAction.None;
                                    viewer.singleThumbDocViewer.ForceCursor = true;
                                    pdfviewer.Cursor = new System.Windows.Input.Cursor(new MemoryStream(AdvancedPDFEditor.Properties.Resources.select));
                                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ComboBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                                    break;

                                case eActionForm.ListBox:

                                    viewer.eMainSubAction_0 = eMainSubAction.None;
                                    viewer.singleThumbDocViewer.ForceCursor = true;
                                    pdfviewer.Cursor = new System.Windows.Input.Cursor(new MemoryStream(AdvancedPDFEditor.Properties.Resources.select));
                                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ListBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                                    break;

                                case eActionForm.Checkbox:
                                    // Same toggle pattern as the text box, keyed on the FormsCheck
                                    // sub-action and clearing bCheck.
                                    if ((eActionForm.Checkbox == action) && viewer.eMainSubAction_0 == eMainSubAction.FormsCheck)
                                    {
                                        ((PdfDocumentView)viewer.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                        bCheck = false;
                                        viewer.singleThumbDocViewer.ForceCursor = false;
                                        viewer.eMainSubAction_0 = eMainSubAction.None;

                                    }
                                    else
                                    {
                                        viewer.singleThumbDocViewer.ForceCursor = true;
                                        pdfviewer.Cursor = new System.Windows.Input.Cursor(new MemoryStream(AdvancedPDFEditor.Properties.Resources.select));
                                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CheckBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                                    }
                                    break;

                                case eActionForm.RadioBox:
                                    // Same toggle pattern, keyed on FormsRadio. When arming,
                                    // ChkRadioBtn_Checked runs first, so sRadioGroupName and
                                    // bRadioGroupSet are set before the cursor is forced.
                                    if ((eActionForm.RadioBox == action) && viewer.eMainSubAction_0 == eMainSubAction.FormsRadio)
                                    {
                                        ((PdfDocumentView)viewer.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                        bRadio = false;
                                        viewer.singleThumbDocViewer.ForceCursor = false;
                                        viewer.eMainSubAction_0 = eMainSubAction.None;

                                    }
                                    else
                                    {
                                        ChkRadioBtn_Checked(viewer);
                                        viewer.singleThumbDocViewer.ForceCursor = true;
                                        pdfviewer.Cursor = new System.Windows.Input.Cursor(new MemoryStream(AdvancedPDFEditor.Properties.Resources.select));
                                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RadioBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                                    }
                                    break;

                                case eActionForm.Button:
                                    // Button only passes SubmitBtn to the tracking call. The
                                    // cursor stays unforced and the sub-action is left as it was.
                                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SubmitBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                                    break;
                            }
                            return;
                        }

                        return;
                    }
                    ((ucMain)((MainWindow)App.object_0).oMain).btnBrowse_Click(null, null);
                }
            }
            catch (Exception exception)
            {
                // Any exception is logged with this tag and swallowed, including a failed cast of
                // App.object_0 or oMain.
                cGlobalSettings.cLogger_0.method_16("cActionForms:: ToggleAction: ", exception, true);
            }
        }

        /// <summary>
        /// Clears all six flags, then sets the one matching ActionToUpdate; any other value leaves
        /// all six false. Each assignment raises PropertyChanged, so a bound view sees the selected
        /// flag go false and then true.
        /// </summary>
        public void IsSelected(eActionForm ActionToUpdate)
        {
            try
            {
                bText = false;
                bList = false;
                bCheck = false;
                bRadio = false;
                bButton = false;
                bCombo = false;
                switch (ActionToUpdate)
                {
                    case eActionForm.TextBox:
                        {
                            bText = true;
                            break;
                        }
                    case eActionForm.ComboBox:
                        {
                            bCombo = true;
                            break;
                        }
                    case eActionForm.ListBox:
                        {
                            bList = true;
                            break;
                        }
                    case eActionForm.Checkbox:
                        {
                            bCheck = true;
                            break;
                        }
                    case eActionForm.RadioBox:
                        {
                            bRadio = true;
                            break;
                        }
                    case eActionForm.Button:
                        {
                            bButton = true;
                            break;
                        }
                }
            }
            catch (Exception exception)
            {
                cGlobalSettings.cLogger_0.method_16("cActionForms.cs:: IsSelected: ", exception, true);
            }
        }

        /// <summary>
        /// Places a text box at position on the current page, styled from frmFormsProperties_0. The
        /// viewer is then reloaded from the same PdfLoadedDocument so the field appears. Errors are
        /// logged here and not passed to the caller.
        /// </summary>
        public async void AddTextBoxField(ucSingleThumbNailView currentTab, System.Windows.Point position)
        {
            MemoryStream stream = null;
            PdfLoadedDocument document = null;
            float height = 20f;
            try
            {
                document = currentTab.singleThumbDocViewer.LoadedDocument;
                // A document without an AcroForm gets one created, so Form.Fields exists when the
                // field is added below.
                if (document.Form == null)
                    document.CreateForm();


                // CurrentPageIndex is treated as one-based and Pages as zero-based, so viewer page
                // 3 maps to Pages[2].
                var page = document.Pages[currentTab.singleThumbDocViewer.CurrentPageIndex - 1] as PdfLoadedPage;
                global::Syncfusion.Pdf.Graphics.PdfUnitConvertor unitConvertor = new global::Syncfusion.Pdf.Graphics.PdfUnitConvertor();
                // The position is in zoomed screen pixels. Dividing by ZoomPercentage and
                // multiplying by 100 gives unzoomed pixels: X 300 at 150 percent becomes 200.
                // ConvertFromPixels then expresses that in PDF points, which at 96 DPI is 150.
                System.Drawing.PointF imageLocation = new System.Drawing.PointF((float)position.X / currentTab.singleThumbDocViewer.ZoomPercentage * 100f, (float)position.Y / currentTab.singleThumbDocViewer.ZoomPercentage * 100f);
                PointF pixel = unitConvertor.ConvertFromPixels(imageLocation, PdfGraphicsUnit.Point);


                PdfTextBoxField txtBox = new PdfTextBoxField(page, "Name");
                // The font family and style are fixed at Times Roman Regular; only the size comes
                // from fntSize.
                PdfFont font = new PdfStandardFont(PdfFontFamily.TimesRoman, (float)((MainWindow)App.object_0).frmFormsProperties_0.fntSize, PdfFontStyle.Regular);
                txtBox.Font = font;
                txtBox.SpellCheck = true;
                // Password masks the typed text. Multiline also raises the box height from 20 to
                // 40 points.
                txtBox.Password = ((MainWindow)App.object_0).frmFormsProperties_0.ShowPassword;
                txtBox.Multiline = ((MainWindow)App.object_0).frmFormsProperties_0.MultiLine;
                if (txtBox.Multiline)
                    height = 40f;

                // Stroke, fill and font colours are copied channel by channel, alpha included,
                // into PdfColor values for the border, background and text.
                PdfColor borderColor = new PdfColor(System.Drawing.Color.FromArgb(((MainWindow)App.object_0).frmFormsProperties_0.textStrokeColor.A, ((MainWindow)App.object_0).frmFormsProperties_0.textStrokeColor.R, ((MainWindow)App.object_0).frmFormsProperties_0.textStrokeColor.G, ((MainWindow)App.object_0).frmFormsProperties_0.textStrokeColor.B));
                PdfColor backColor = new PdfColor(System.Drawing.Color.FromArgb(((MainWindow)App.object_0).frmFormsProperties_0.textFillColor.A, ((MainWindow)App.object_0).frmFormsProperties_0.textFillColor.R, ((MainWindow)App.object_0).frmFormsProperties_0.textFillColor.G, ((MainWindow)App.object_0).frmFormsProperties_0.textFillColor.B));
                PdfColor foreColor = new PdfColor(System.Drawing.Color.FromArgb(((MainWindow)App.object_0).frmFormsProperties_0.textFontColor.A, ((MainWindow)App.object_0).frmFormsProperties_0.textFontColor.R, ((MainWindow)App.object_0).frmFormsProperties_0.textFontColor.G, ((MainWindow)App.object_0).frmFormsProperties_0.textFontColor.B));

                txtBox.BackColor = backColor;
                txtBox.BorderColor = borderColor;
                txtBox.ForeColor = foreColor;

                // FreeBox chooses between a 1-point border and no border.
                if (((MainWindow)App.object_0).frmFormsProperties_0.FreeBox)
                    txtBox.BorderWidth = 1f;
                else
                    txtBox.BorderWidth = 0f;



                // Bounds begin at the converted point, with a fixed width of 200 points and the 20
                // or 40 point height chosen above.
                txtBox.Bounds = new RectangleF((float)pixel.X, (float)pixel.Y, 200, height);

                document.Form.Fields.Add(txtBox);               

                // The document, now holding the new field, is written to a memory stream. The
                // viewer is then unloaded if it is loaded and reloaded from the same document
                // object so the field is rendered.
                stream = new MemoryStream();
                document.Save(stream);
                if (currentTab.singleThumbDocViewer.IsLoaded)
                    currentTab.singleThumbDocViewer.Unload();
                currentTab.singleThumbDocViewer.Load(document);

                stream = null;
                cGlobalSettings.smethod_127();                
                page = null; unitConvertor = null; imageLocation = new System.Drawing.PointF();
                pixel = new PointF(); txtBox = null; font = null;
                borderColor = new PdfColor(); backColor = new PdfColor();
                foreColor = new PdfColor();
            }
            catch (Exception exception2)
            {
                Exception exception = exception2;
                Exception exception3 = exception;
                cGlobalSettings.cLogger_0.method_16("cActionForms:: AddTextBoxField: ", exception3, true);
            }
            finally
            {
                // Only local references are dropped here; the document itself remains held by the
                // viewer.
                document = null;
                stream = null;
            }
        }

        /// <summary>
        /// Follows the same steps as AddTextBoxField. The field is a checkbox named CheckBox with
        /// fixed 10 by 10 point bounds and default styling; no setting from the properties form is
        /// read.
        /// </summary>
        public async void AddCheckBoxField(ucSingleThumbNailView currentTab, System.Windows.Point position)
        {
            MemoryStream stream = null;
            PdfLoadedDocument document = null;
            float height = 20f;
            try
            {
                document = currentTab.singleThumbDocViewer.LoadedDocument;
                if (document.Form == null)
                    document.CreateForm();


                var page = document.Pages[currentTab.singleThumbDocViewer.CurrentPageIndex - 1] as PdfLoadedPage;
                global::Syncfusion.Pdf.Graphics.PdfUnitConvertor unitConvertor = new global::Syncfusion.Pdf.Graphics.PdfUnitConvertor();                
                // Uses the same zoom-then-points conversion as the text box to get the checkbox's
                // starting point.
                System.Drawing.PointF cLocation = new System.Drawing.PointF((float)position.X / currentTab.singleThumbDocViewer.ZoomPercentage * 100f, (float)position.Y / currentTab.singleThumbDocViewer.ZoomPercentage * 100f);
                PointF pixel = unitConvertor.ConvertFromPixels(cLocation, PdfGraphicsUnit.Point);

                PdfCheckBoxField chk = new PdfCheckBoxField(page, "CheckBox");
                chk.Bounds = new RectangleF((float)pixel.X, (float)pixel.Y, 10f, 10f);                

                document.Form.Fields.Add(chk);

                stream = new MemoryStream();
                document.Save(stream);
                if (currentTab.singleThumbDocViewer.IsLoaded)
                    currentTab.singleThumbDocViewer.Unload();
                currentTab.singleThumbDocViewer.Load(document);
                stream = null;
                cGlobalSettings.smethod_127();
                page = null; unitConvertor = null; cLocation = new System.Drawing.PointF();
                pixel = new PointF(); chk = null;                
            }
            catch (Exception exception2)
            {
                Exception exception = exception2;
                Exception exception3 = exception;
                cGlobalSettings.cLogger_0.method_16("cActionForms:: AddCheckBoxField: ", exception3, true);
            }
            finally
            {
                document = null;
                stream = null;
            }
        }

        /// <summary>
        /// Places a 100 by 20 point combo box named JobTitle. Each string in
        /// frmFormsProperties_0.Items becomes both the display text and the value of one entry, and
        /// the first entry is selected. If Items is null, the loop throws, the catch logs it and no
        /// field is added.
        /// </summary>
        public async void AddComboBoxField(ucSingleThumbNailView currentTab, System.Windows.Point position)
        {
            MemoryStream stream = null;
            PdfLoadedDocument document = null;
            float height = 20f;
            try
            {
                document = currentTab.singleThumbDocViewer.LoadedDocument;
                if (document.Form == null)
                    document.CreateForm();
                var page = document.Pages[currentTab.singleThumbDocViewer.CurrentPageIndex - 1] as PdfLoadedPage;

                global::Syncfusion.Pdf.Graphics.PdfUnitConvertor unitConvertor = new global::Syncfusion.Pdf.Graphics.PdfUnitConvertor();                
                System.Drawing.PointF lLocation = new System.Drawing.PointF((float)position.X / currentTab.singleThumbDocViewer.ZoomPercentage * 100f, (float)position.Y / currentTab.singleThumbDocViewer.ZoomPercentage * 100f);
                PointF pixel = unitConvertor.ConvertFromPixels(lLocation, PdfGraphicsUnit.Point);

                PdfComboBoxField combo = new PdfComboBoxField(page, "JobTitle");

                combo.Bounds = new RectangleF((float)pixel.X, (float)pixel.Y, 100f, 20);
                foreach (var item in ((MainWindow)App.object_0).frmFormsProperties_0.Items)
                    combo.Items.Add(new PdfListFieldItem(item, item));
                combo.SelectedIndex = 0;

                document.Form.Fields.Add(combo);
                stream = new MemoryStream();
                document.Save(stream);
                if (currentTab.singleThumbDocViewer.IsLoaded)
                    currentTab.singleThumbDocViewer.Unload();
                currentTab.singleThumbDocViewer.Load(document);
                stream = null;
                cGlobalSettings.smethod_127();
                page = null; unitConvertor = null;
                pixel = new PointF(); combo = null;                
            }
            catch (Exception exception2)
            {
                Exception exception = exception2;
                Exception exception3 = exception;
                cGlobalSettings.cLogger_0.method_16("cActionForms:: AddComboBoxField: ", exception3, true);
            }
            finally
            {
                // Items is set to null in finally whether or not the insert succeeded, so each
                // combo or list placement needs a new list from the properties form.
                document = null;
                stream = null;
                ((MainWindow)App.object_0).frmFormsProperties_0.Items = null;
            }
        }

        /// <summary>
        /// List box counterpart of AddComboBoxField, with the same item handling and the same
        /// clearing of Items afterwards. The field is named list1 and sized 100 by 60 points.
        /// </summary>
        public async void AddListBoxField(ucSingleThumbNailView currentTab, System.Windows.Point position)
        {
            MemoryStream stream = null;
            PdfLoadedDocument document = null;
            float height = 20f;
            try
            {
                document = currentTab.singleThumbDocViewer.LoadedDocument;
                if (document.Form == null)
                    document.CreateForm();
                var page = document.Pages[currentTab.singleThumbDocViewer.CurrentPageIndex - 1] as PdfLoadedPage;

                global::Syncfusion.Pdf.Graphics.PdfUnitConvertor unitConvertor = new global::Syncfusion.Pdf.Graphics.PdfUnitConvertor();                
                System.Drawing.PointF lLocation = new System.Drawing.PointF((float)position.X / currentTab.singleThumbDocViewer.ZoomPercentage * 100f, (float)position.Y / currentTab.singleThumbDocViewer.ZoomPercentage * 100f);
                PointF pixel = unitConvertor.ConvertFromPixels(lLocation, PdfGraphicsUnit.Point);

                PdfListBoxField listBox = new PdfListBoxField(page, "list1");

                listBox.Bounds = new RectangleF((float)pixel.X, (float)pixel.Y, 100f, 60);
                foreach (var item in ((MainWindow)App.object_0).frmFormsProperties_0.Items)
                    listBox.Items.Add(new PdfListFieldItem(item, item));
                listBox.SelectedIndex = 0;

                document.Form.Fields.Add(listBox);

                stream = new MemoryStream();
                document.Save(stream);
                if (currentTab.singleThumbDocViewer.IsLoaded)
                    currentTab.singleThumbDocViewer.Unload();
                currentTab.singleThumbDocViewer.Load(document);

                stream = null;
                cGlobalSettings.smethod_127();
                page = null; unitConvertor = null;
                pixel = new PointF(); listBox = null;                
            }
            catch (Exception exception2)
            {
                Exception exception = exception2;
                Exception exception3 = exception;

                cGlobalSettings.cLogger_0.method_16("cActionForms:: AddListBoxField: ", exception3, true);
            }
            finally
            {
                // As in AddComboBoxField, Items is cleared even after a failure.
                document = null;
                stream = null;
                ((MainWindow)App.object_0).frmFormsProperties_0.Items = null;
            }
        }

        /// <summary>
        /// Picks the next radio group name as "RadioListGroup-" plus a number. Both new and loaded
        /// radio list fields are scanned. The number comes from the largest number that parses in
        /// any name, or the counter if that is larger. With groups "-5" then "-2" in field order,
        /// the result is "RadioListGroup-6".
        /// </summary>
        public void ChkRadioBtn_Checked(ucSingleThumbNailView _CurrentTab)
        {
            try
            {
                PdfLoadedDocument document = _CurrentTab.singleThumbDocViewer.LoadedDocument;


                // With no form or no fields, the else branch only increments the counter. On an
                // empty document the first call yields RadioListGroup-1 and a second call
                // RadioListGroup-2, because iRadioGroup is kept on this instance.
                if (document.Form != null && document.Form.Fields != null && document.Form.Fields.Count > 0)
                {
                    foreach (var item in document.Form.Fields)
                    {
                        // Both newly created and loaded radio list field types are matched; every
                        // other field type is skipped.
                        if (item is PdfRadioButtonListField || item is PdfLoadedRadioButtonListField)
                        {
                            if (!string.IsNullOrEmpty(((PdfField)(item)).Name))
                            {
                                // Only the segment after the first dash is tried.
                                // RadioListGroup-12 gives 12, while a name with no dash, or one
                                // like A-B-3 whose second segment is B, contributes nothing.
                                string[] parts = ((PdfField)(item)).Name.Split('-');
                                string count = parts.Length > 1 ? parts[1] : null;

                                short result;
                                // TryParse into short rejects non-numeric text and numbers above
                                // 32767, so those names are ignored. Only a parsed value greater
                                // than the current counter replaces it.
                                if (!string.IsNullOrEmpty(count) && short.TryParse(count, out result) && result > iRadioGroup)
                                {
                                    iRadioGroup = result;
                                }
                            }
                        }
                    }

                    // Incrementing after the scan puts the new name one past the largest number
                    // seen, so it never matches any group number that parsed.
                    iRadioGroup++;
                    sRadioGroupName = "RadioListGroup-" + iRadioGroup;
                }
                else
                {
                    iRadioGroup++;
                    sRadioGroupName = "RadioListGroup-" + iRadioGroup;
                }


                // Set on both branches. An exception thrown before this point leaves the flag as
                // it was.
                bRadioGroupSet = true;

            }
            catch (Exception ex)
            {
                // Failures are logged and the progress window held in frmWait_0 is closed.
                cGlobalSettings.cLogger_0.method_16("ucAction_Forms:: ChkRadioBtn_Checked: ", ex, true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
            }
        }
    }
}
