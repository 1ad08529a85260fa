/*
 * Turns the PDF editor's annotation tools on and off and keeps one selection flag per tool for the
 * toolbar bindings. ToggleAction handles each toolbar click. It needs a current document view and
 * a true result from SaveAndReload. It also handles a protected document, clears the flags of
 * competing edit and form tools, resets the side panels, and then toggles the chosen tool. A tool
 * is turned off when the viewer is already in its mode; otherwise it is turned on with colors and
 * slider values read from the main window's oMain panel. Turning a tool on records it in the
 * view's eMainSubAction_0 and sends a tracking event, and AddShapes and AddPencil apply the shape
 * and pen settings for their branches.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Syncfusion.Windows.PdfViewer;
using AdvancedPDFEditor.Views;
using AdvancedPDFEditor.UserControls;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.ControlMethods
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that the b* selection flags can drive toolbar button
    /// state through WPF bindings; all other state it changes lives on the main window and the
    /// current document view.
    /// </summary>
    class cActionAnnotate : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the nine b* properties; they start false, so no tool shows as
        /// selected until IsSelected or a setter runs.
        /// </summary>
        bool _Highlight;
        bool _Underline;
        bool _Strikethrough;
        bool _Pen;
        bool _Eraser;
        bool _Squiggly;
        bool _AddNotes;
        bool _Shapes;
        bool _Stamp;

        /// <summary>
        /// Raised by every b* setter on each assignment, even when the value is unchanged, so
        /// bindings refresh on every IsSelected call.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name; when nothing has subscribed, the null check
        /// makes the call do nothing.
        /// </summary>
        void NotifyPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }
        #region for highlight, underline,strickthrough,squiggly mode

        /// <summary>
        /// The Id* properties each return one fixed eActionAnnotation member and never change, so
        /// they raise no change notification; they let bound controls refer to a tool value without
        /// a literal.
        /// </summary>
        public eActionAnnotation IdPen
        {
            get
            {
                return eActionAnnotation.Pen;
            }
        }

        public eActionAnnotation IdEraser
        {
            get
            {
                return eActionAnnotation.Eraser;
            }
        }
        public eActionAnnotation IdHighlighter
        {
            get
            {
                return eActionAnnotation.Highlight;
            }
        }
        public eActionAnnotation IdUnderline
        {
            get
            {
                return eActionAnnotation.Underline;
            }
        }
        public eActionAnnotation IdStrickthrough
        {
            get
            {
                return eActionAnnotation.Strikethrough;
            }
        }
        public eActionAnnotation IdSquiggly
        {
            get
            {
                return eActionAnnotation.Squiggly;
            }
        }
        public eActionAnnotation IdAddNotes
        {
            get
            {
                return eActionAnnotation.AddNotes;
            }
        }
        public eActionAnnotation IdStamp
        {
            get
            {
                return eActionAnnotation.Stamp;
            }
        }
        public eActionAnnotation IdShapes
        {
            get
            {
                return eActionAnnotation.Shapes;
            }
        }

        /// <summary>
        /// Selection flag for the highlight tool; IsSelected sets it, and ToggleAction clears it
        /// again when highlight is switched off.
        /// </summary>
        public bool bHighlight
        {
            get
            {
                return (_Highlight);
            }
            set
            {
                _Highlight = value;
                NotifyPropertyChanged("bHighlight");
            }
        }

        public bool bUnderline
        {
            get
            {
                return (_Underline);
            }
            set
            {
                _Underline = value;
                NotifyPropertyChanged("bUnderline");
            }
        }

        /// <summary>
        /// The setter passes an empty name to NotifyPropertyChanged rather than "bStrickthrough",
        /// unlike the other b* setters.
        /// </summary>
        public bool bStrickthrough
        {
            get
            {
                return (_Strikethrough);
            }
            set
            {
                _Strikethrough = value;
                NotifyPropertyChanged("");
            }
        }

        public bool bSquiggly
        {
            get
            {
                return (_Squiggly);
            }
            set
            {
                _Squiggly = value;
                NotifyPropertyChanged("bSquiggly");
            }
        }
        public bool bPen
        {
            get
            {
                return (_Pen);
            }
            set
            {
                _Pen = value;
                NotifyPropertyChanged("bPen");
            }
        }

        public bool bEraser
        {
            get
            {
                return (_Eraser);
            }
            set
            {
                _Eraser = value;
                NotifyPropertyChanged("bEraser");
            }
        }

        public bool bStamp
        {
            get
            {
                return (_Stamp);
            }
            set
            {
                _Stamp = value;
                NotifyPropertyChanged("bStamp");
            }
        }
        public bool bShapes
        {
            get
            {
                return (_Shapes);
            }
            set
            {
                _Shapes = value;
                NotifyPropertyChanged("bShapes");
            }
        }

        public bool bAddNotes
        {
            get
            {
                return (_AddNotes);
            }
            set
            {
                _AddNotes = value;
                NotifyPropertyChanged("bAddNotes");
            }
        }


        #endregion

        #region Main method to action on toolbar button
        /// <summary>
        /// Entry point for a toolbar annotation click. When the viewer is already in the tool's
        /// mode, the tool is switched off; otherwise it is switched on. The whole body is wrapped
        /// in a try block, so any exception is logged through method_16 and swallowed, and the UI
        /// can be left with only some of the steps below applied.
        /// </summary>
        internal void ToggleAction(eActionAnnotation eActionAnnotation)
        {

            try
            {
                // Nothing at all happens when method_47 on the main window returns true; every
                // step below runs only when it returns false.
                if (!((MainWindow)Application.Current.MainWindow).method_47())
                {
                    #region other action
                    // With no current view, the click is turned into a browse request, so pressing
                    // an annotation tool with no open document opens the file picker and returns
                    // without changing any tool state.
                    AdvancedPDFEditor.Views.ucSingleThumbNailView oCurrentSingleThumbPdfView = cGlobalSettings.smethod_126();
                    if (oCurrentSingleThumbPdfView == null)
                    {
                        ((MainWindow)Application.Current.MainWindow).oMain.btnBrowse_Click(null, null);
                        return;
                    }
                    // SaveAndReload must return true before any tool is touched; on false the
                    // method stops with all flags and panels as they were.
                    if (!((MainWindow)Application.Current.MainWindow).oMain.SaveAndReload(oCurrentSingleThumbPdfView))
                    {
                        return;
                    }
                    #region First Check is Protection Enabled
                    // Runs only when bool_8 is true and string_2 is null or empty. App.smethod_2
                    // is called synchronously on the UI dispatcher with the view's TabItemID and
                    // 1, and the main window's int_0 is read only after that call returns.
                    if (oCurrentSingleThumbPdfView.bool_8 && string.IsNullOrEmpty(oCurrentSingleThumbPdfView.string_2))
                    {
                        Application.Current.MainWindow.Dispatcher.Invoke(() => App.smethod_2(Application.Current.MainWindow, oCurrentSingleThumbPdfView.TabItemID, 1));
                        // When int_0 is 3 after that call, any open wait form is closed and the
                        // click ends here; any other value lets the tool toggle continue.
                        if (((MainWindow)Application.Current.MainWindow).int_0 == 3)
                        {
                            if (((MainWindow)Application.Current.MainWindow).frmWait_0 != null)
                                ((MainWindow)Application.Current.MainWindow).Progress_Close(((MainWindow)Application.Current.MainWindow).frmWait_0, Application.Current.MainWindow);
                            return;
                        }
                    }
                    #endregion
                    #region set actions for other buttons
                    // ForceCursor is cleared before any mode change so the viewer does not keep a
                    // cursor forced by an earlier tool.
                    oCurrentSingleThumbPdfView.singleThumbDocViewer.ForceCursor = false;
                    // The competing tool flags on cActionEdit_0 and cActionForm_0 are cleared only
                    // when both objects exist. The bAddNotes reset on cActionAnnotate_0 sits
                    // inside the same condition, so it is skipped when either of those objects is
                    // null.
                    if (((MainWindow)Application.Current.MainWindow).cActionEdit_0 != null && ((MainWindow)Application.Current.MainWindow).cActionForm_0 != null)
                    {
                        ((MainWindow)Application.Current.MainWindow).cActionEdit_0.bText = false;
                        ((MainWindow)Application.Current.MainWindow).cActionForm_0.bText = false;
                        ((MainWindow)Application.Current.MainWindow).cActionAnnotate_0.bAddNotes = false;
                        ((MainWindow)Application.Current.MainWindow).cActionForm_0.bRadio = false;
                        ((MainWindow)Application.Current.MainWindow).cActionForm_0.bCheck = false;
                        ((MainWindow)Application.Current.MainWindow).cActionEdit_0.bTextCallout = false;
                    }
                    #endregion
                    #region

                    ((MainWindow)Application.Current.MainWindow).oMain.stkMain.Visibility = System.Windows.Visibility.Visible;
                    ((MainWindow)Application.Current.MainWindow).oMain.stkEdit.Visibility = System.Windows.Visibility.Collapsed;
                    ((MainWindow)Application.Current.MainWindow).oMain.stkSearchRedact.Visibility = System.Windows.Visibility.Collapsed;

                    // Cleared on every toolbar click that gets this far, before any tool-specific
                    // work.
                    cGlobalSettings.bool_1 = false;
                    // Eraser and AddNotes call btnPropertyExpander_Click when oMain.bool_1 is
                    // false, and every other tool calls it when bool_1 is true. Each click
                    // therefore ends with the expander toggled into the state its tool group
                    // expects.
                    if (eActionAnnotation == eActionAnnotation.Eraser || eActionAnnotation == eActionAnnotation.AddNotes)
                    {
                        if (!((MainWindow)Application.Current.MainWindow).oMain.bool_1)
                            ((MainWindow)Application.Current.MainWindow).oMain.btnPropertyExpander_Click(((MainWindow)Application.Current.MainWindow).oMain.btnPropertyExpander, null);
                    }
                    else
                    {
                        if (((MainWindow)Application.Current.MainWindow).oMain.bool_1)
                            ((MainWindow)Application.Current.MainWindow).oMain.btnPropertyExpander_Click(((MainWindow)Application.Current.MainWindow).oMain.btnPropertyExpander, null);
                    }
                    #endregion
                    ((MainWindow)Application.Current.MainWindow).oMain.stkHighlight.Visibility = System.Windows.Visibility.Collapsed;
                    ((MainWindow)Application.Current.MainWindow).oMain.stkUnderline.Visibility = System.Windows.Visibility.Collapsed;
                    ((MainWindow)Application.Current.MainWindow).oMain.stkStrike.Visibility = System.Windows.Visibility.Collapsed;
                    ((MainWindow)Application.Current.MainWindow).oMain.stkSquigly.Visibility = System.Windows.Visibility.Collapsed;
                    ((MainWindow)Application.Current.MainWindow).oMain.stkPencil.Visibility = System.Windows.Visibility.Collapsed;
                    ((MainWindow)Application.Current.MainWindow).oMain.stkNotes.Visibility = System.Windows.Visibility.Collapsed;
                    ((MainWindow)Application.Current.MainWindow).oMain.stkShapes.Visibility = System.Windows.Visibility.Collapsed;
                    ((MainWindow)Application.Current.MainWindow).oMain.stkRubberStamp.Visibility = System.Windows.Visibility.Collapsed;
                    // All eight tool panels were just collapsed, and IsSelected now marks only the
                    // clicked tool as selected. Each branch below then shows its own panel, so at
                    // most one tool panel is visible; Eraser and AddNotes show none. Because
                    // IsSelected runs first, the switch-off branches must clear the flag again
                    // afterwards.
                    IsSelected(eActionAnnotation);
                    switch (eActionAnnotation)
                    {
                        // Example of a second click on Highlight while the viewer is in Highlight
                        // mode: IsSelected sets bHighlight to true, this branch sets the mode to
                        // None and bHighlight back to false, and the highlight panel stays
                        // visible. eMainSubAction_0 is not reset in this branch, unlike the
                        // AddNotes and Stamp branches.
                        case eActionAnnotation.Highlight:
                            if (oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.Highlight)
                            {
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                bHighlight = false;
                                ((MainWindow)Application.Current.MainWindow).oMain.stkHighlight.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                ((MainWindow)Application.Current.MainWindow).oMain.stkHighlight.Visibility = System.Windows.Visibility.Visible;
                                // The color comes from the swatch border's background. The cast
                                // throws InvalidCastException if that background is not a
                                // SolidColorBrush, and the outer catch then logs it after the
                                // panel has already been shown.
                                Color highlightColor = ((SolidColorBrush)((MainWindow)Application.Current.MainWindow).oMain.bdHighlightColor.Background).Color;

                                ((MainWindow)Application.Current.MainWindow).oMain.SetHighlightColor(highlightColor);
                                // This branch sets no AnnotationMode itself; it hands the color to
                                // SetHighlightColor and records the sub-action for the view.
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.Highlight;
                                Trackings_(cTrackingParameters.eUTM_BTN_TYPE.HighlightBtn.ToString());
                            }
                            break;
                        // Same on/off pattern as Highlight, driven by the Underline annotation
                        // mode and the underline swatch color.
                        case eActionAnnotation.Underline:
                            if (oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.Underline)
                            {
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                bUnderline = false;
                                ((MainWindow)Application.Current.MainWindow).oMain.stkUnderline.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                ((MainWindow)Application.Current.MainWindow).oMain.stkUnderline.Visibility = System.Windows.Visibility.Visible;
                                Color underlineColor = ((SolidColorBrush)((MainWindow)Application.Current.MainWindow).oMain.bdUnderlineColor.Background).Color;
                                ((MainWindow)Application.Current.MainWindow).oMain.SetUnderlineColor(underlineColor);
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.Underline;
                                Trackings_(cTrackingParameters.eUTM_BTN_TYPE.UnderlineBtn.ToString());
                            }
                            break;
                        // Same on/off pattern, driven by the Strikethrough annotation mode and the
                        // strike swatch color.
                        case eActionAnnotation.Strikethrough:
                            if (oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.Strikethrough)
                            {
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                bStrickthrough = false;
                                ((MainWindow)Application.Current.MainWindow).oMain.stkStrike.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                ((MainWindow)Application.Current.MainWindow).oMain.stkStrike.Visibility = System.Windows.Visibility.Visible;
                                Color strikeColor = ((SolidColorBrush)((MainWindow)Application.Current.MainWindow).oMain.bdStrikeColor.Background).Color;
                                ((MainWindow)Application.Current.MainWindow).oMain.SetStrikeColor(strikeColor);
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.Strikethrough;
                                Trackings_(cTrackingParameters.eUTM_BTN_TYPE.StrikethroughBtn.ToString());
                            }
                            break;

                        // Same on/off pattern, driven by the Squiggly annotation mode and the
                        // squiggly swatch color.
                        case eActionAnnotation.Squiggly:
                            if (oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.Squiggly)
                            {
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                bSquiggly = false;
                                ((MainWindow)Application.Current.MainWindow).oMain.stkSquigly.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                ((MainWindow)Application.Current.MainWindow).oMain.stkSquigly.Visibility = System.Windows.Visibility.Visible;
                                Color squigglyColor = ((SolidColorBrush)((MainWindow)Application.Current.MainWindow).oMain.bdSquigglyColor.Background).Color;
                                ((MainWindow)Application.Current.MainWindow).oMain.SetSquigglyColor(squigglyColor);
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.Squiggly;
                                Trackings_(cTrackingParameters.eUTM_BTN_TYPE.SquigglyBtn.ToString());
                            }
                            break;
                        // Pen is detected as on by the viewer's Ink annotation mode rather than by
                        // a mode named after the pen.
                        case eActionAnnotation.Pen:
                            if (oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.Ink)
                            {
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                bPen = false;
                                ((MainWindow)Application.Current.MainWindow).oMain.stkPencil.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                ((MainWindow)Application.Current.MainWindow).oMain.stkPencil.Visibility = System.Windows.Visibility.Visible;
                                Color freeHandColor = ((SolidColorBrush)((MainWindow)Application.Current.MainWindow).oMain.bdPenColor.Background).Color;
                                // The opacity and width are read from the pen sliders as double
                                // and narrowed to float. AddPencil then writes the same values
                                // back into those sliders before passing them on.
                                AddPencil(freeHandColor, (float)((MainWindow)Application.Current.MainWindow).oMain.cmbPenTextOpacity.Value, (float)((MainWindow)Application.Current.MainWindow).oMain.cmbPenTextWIdth.Value);
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.FrehandLine;
                                Trackings_(cTrackingParameters.eUTM_BTN_TYPE.FreehandBtn.ToString());
                            }
                            break;
                        // Eraser is detected as on by the InkEraser mode. When switching it on,
                        // this branch shows no panel and leaves the expander open from the earlier
                        // step.
                        case eActionAnnotation.Eraser:
                            if (oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.InkEraser)
                            {
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                bEraser = false;
                            }
                            else
                            {
                                // method_5 receives the viewer returned by smethod_124, and
                                // smethod_127 runs only after it; the sub-action is recorded last.
                                PDFActionManager.smethod_1().method_5(cGlobalSettings.smethod_124());
                                cGlobalSettings.smethod_127();
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.Eraser;
                                Trackings_(cTrackingParameters.eUTM_BTN_TYPE.EraserBtn.ToString());
                            }
                            break;
                        // Unlike the mode-based tools, AddNotes and Stamp decide on/off from the
                        // view's eMainSubAction_0. Switching them off also resets eMainSubAction_0
                        // to None so that the next click switches them on again.
                        case eActionAnnotation.AddNotes:
                            if (eActionAnnotation == eActionAnnotation.AddNotes && oCurrentSingleThumbPdfView.eMainSubAction_0 == eMainSubAction.Notes)
                            {
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                bAddNotes = false;
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.None;
                            }
                            else
                            {
                                // The viewer from smethod_124 is put straight into StickyNote
                                // mode, and its cursor is cleared so it shows its default cursor.
                                PdfDocumentView oPdfView = cGlobalSettings.smethod_124();
                                oPdfView.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.StickyNote;
                                oPdfView.ForceCursor = false;
                                oPdfView.Cursor = null;
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.Notes;
                                Trackings_(cTrackingParameters.eUTM_BTN_TYPE.AddNotesBtn.ToString());
                            }
                            break;
                        case eActionAnnotation.Stamp:
                            if (eActionAnnotation == eActionAnnotation.Stamp && oCurrentSingleThumbPdfView.eMainSubAction_0 == eMainSubAction.Stamp)
                            {
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                bStamp = false;
                                ((MainWindow)Application.Current.MainWindow).oMain.stkRubberStamp.Visibility = System.Windows.Visibility.Visible;
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.None;
                            }
                            else
                            {
                                ((MainWindow)Application.Current.MainWindow).oMain.stkRubberStamp.Visibility = System.Windows.Visibility.Visible;
                                // The stamp opacity slider value is narrowed to float and passed
                                // with the current viewer and the selected stamp icon to method_3.
                                float float_0 = (float)((MainWindow)Application.Current.MainWindow).oMain.cmbRbStampOpacity.Value;
                                PDFActionManager.smethod_1().method_3(oCurrentSingleThumbPdfView.singleThumbDocViewer, ((MainWindow)Application.Current.MainWindow).oMain.pdfRubberStampAnnotationIcon_0, float_0);
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.Stamp;
                                Trackings_(cTrackingParameters.eUTM_BTN_TYPE.StampBtn.ToString());
                            }
                            break;
                        case eActionAnnotation.Shapes:
                            // Any of the five shape modes counts as the shapes tool being on, so a
                            // second click turns it off whichever shape was last picked.
                            if (oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.Line ||
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.Rectangle ||
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.Circle ||
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.Polygon ||
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode == PdfDocumentView.PdfViewerAnnotationMode.Polyline)
                            {
                                oCurrentSingleThumbPdfView.singleThumbDocViewer.AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                                bShapes = false;
                                // When switching shapes off, the expander is toggled again if
                                // bool_1 is false, after the earlier step already toggled it when
                                // bool_1 was true.
                                if (!((MainWindow)Application.Current.MainWindow).oMain.bool_1)
                                    ((MainWindow)Application.Current.MainWindow).oMain.btnPropertyExpander_Click(((MainWindow)Application.Current.MainWindow).oMain.btnPropertyExpander, null);
                            }
                            else
                            {
                                // Switching shapes on always starts from the arrow shape set up by
                                // AddShapes, not from the shape used last.
                                AddShapes();
                                oCurrentSingleThumbPdfView.eMainSubAction_0 = eMainSubAction.Shapes;
                                Trackings_(cTrackingParameters.eUTM_BTN_TYPE.ShapesBtn.ToString());
                            }
                            break;
                    }
                    #endregion
                }
            }
            catch (Exception ex) { cGlobalSettings.cLogger_0.method_16("cActionAnnotate:: ToggleAction: ", ex, true); }
        }
        #endregion

        /// <summary>
        /// Sends one tracking event for the given button name, with the MainWindow product name and
        /// fixed flags and reminder values. It is called only when a tool is switched on, never
        /// when one is switched off.
        /// </summary>
        void Trackings_(string strButtonType)
        {
            App.cTracking_0.method_0(strButtonType, cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
        }

        #region Method to Toggle toolbar button icon

        /// <summary>
        /// Clears all nine flags, then sets only the one that matches the action, so through this
        /// method at most one tool button shows as selected. A value outside the nine cases leaves
        /// every flag false. Each assignment raises PropertyChanged, so one call sends at least
        /// nine notifications.
        /// </summary>
        public void IsSelected(eActionAnnotation ActionToUpdate)
        {
            try
            {
                bHighlight = false;
                bUnderline = false;
                bStrickthrough = false;
                bPen = false;
                bEraser = false;
                bSquiggly = false;
                bAddNotes = false;
                bShapes = false;
                bStamp = false;
                switch (ActionToUpdate)
                {
                    case eActionAnnotation.Highlight:
                        bHighlight = true;
                        break;
                    case eActionAnnotation.Underline:
                        bUnderline = true;
                        break;
                    case eActionAnnotation.Strikethrough:
                        bStrickthrough = true;
                        break;
                    case eActionAnnotation.Squiggly:
                        bSquiggly = true;
                        break;
                    case eActionAnnotation.Pen:
                        bPen = true;
                        break;
                    case eActionAnnotation.Eraser:
                        bEraser = true;
                        break;
                    case eActionAnnotation.AddNotes:
                        bAddNotes = true;
                        break;
                    case eActionAnnotation.Stamp:
                        bStamp = true;
                        break;
                    case eActionAnnotation.Shapes:
                        bShapes = true;
                        break;
                }

            }
            catch (Exception ex) { cGlobalSettings.cLogger_0.method_16("cActionAnnotate.cs:: IsSelected: ", ex, true); }
        }

        #endregion

        #region Method to Add Annotation
        /// <summary>
        /// Prepares the shapes tool with the arrow button and the Line mode stored in
        /// pdfViewerAnnotationMode_0. It shows the fill panel and hides the stroke panel. It has no
        /// try block, so exceptions reach the caller; from ToggleAction they are logged there.
        /// </summary>
        public void AddShapes()
        {
            ((MainWindow)Application.Current.MainWindow).oMain.SelectShapeButton(eShapes.ARROW);
            ((MainWindow)Application.Current.MainWindow).oMain.pdfViewerAnnotationMode_0 = PdfDocumentView.PdfViewerAnnotationMode.Line;
            ((MainWindow)Application.Current.MainWindow).oMain.stkShapes.Visibility = System.Windows.Visibility.Visible;
            ((MainWindow)Application.Current.MainWindow).oMain.stkFill.Visibility = System.Windows.Visibility.Visible;
            ((MainWindow)Application.Current.MainWindow).oMain.stkStroke.Visibility = System.Windows.Visibility.Collapsed;
            // TryFindResource returns null rather than throwing when "arrowDrawingImage" is not
            // found, so the shapes image would then be cleared instead of causing an error.
            object arrowDrawingImageObj = Application.Current.MainWindow.TryFindResource("arrowDrawingImage");
            if (((MainWindow)Application.Current.MainWindow).oMain.imgShapes != null)
                ((MainWindow)Application.Current.MainWindow).oMain.imgShapes.Source = (System.Windows.Media.ImageSource)arrowDrawingImageObj;
            // Fill and stroke colors are applied only when cActionEdit_0 exists; both come from
            // swatch backgrounds and must be SolidColorBrush for the casts to succeed.
            if (Application.Current != null && ((MainWindow)Application.Current.MainWindow).cActionEdit_0 != null)
            {
                Color fillcolor = ((SolidColorBrush)((MainWindow)Application.Current.MainWindow).oMain.bdShapesFillColor.Background).Color;
                Color StrokeColor = ((SolidColorBrush)((MainWindow)Application.Current.MainWindow).oMain.bdShapesStrokeColor.Background).Color;
                ((MainWindow)Application.Current.MainWindow).oMain.ApplyShapeSettings(fillcolor, StrokeColor);
            }
        }

        /// <summary>
        /// Applies pen settings: color_0 is the stroke color, float_0 the opacity and float_1 the
        /// width. The color goes to the shared "Freehandbrush" resource and the pen swatch, the
        /// numbers go to the sliders and their labels, and then all three are passed to
        /// PDFActionManager for the current viewer.
        /// </summary>
        public void AddPencil(Color color_0, float float_0, float float_1)
        {

            try
            {
                // A new brush replaces the application-wide "Freehandbrush" resource, so every
                // element that uses it as a dynamic resource picks up the color.
                App.Current.Resources["Freehandbrush"] = new SolidColorBrush(color_0);
                ((MainWindow)Application.Current.MainWindow).oMain.bdPenColor.Background = new SolidColorBrush(color_0);
                ((MainWindow)Application.Current.MainWindow).oMain.cmbPenTextOpacity.Value = float_0;
                ((MainWindow)Application.Current.MainWindow).oMain.tbpencilOp.Text = Convert.ToString(Convert.ToInt16(((MainWindow)Application.Current.MainWindow).oMain.cmbPenTextOpacity.Value)) + "%";
                ((MainWindow)Application.Current.MainWindow).oMain.cmbPenTextWIdth.Value = float_1;
                ((MainWindow)Application.Current.MainWindow).oMain.tbpencilbdWidth.Text = Convert.ToString(Convert.ToInt16(((MainWindow)Application.Current.MainWindow).oMain.cmbPenTextWIdth.Value));
                // Runs last, after the UI has been updated. Convert.ToInt16 in the two label lines
                // rounds half to even, so an opacity of 37.5 shows as "38%" and 36.5 as "36%". A
                // value outside the Int16 range throws OverflowException, the catch logs it, and
                // this call is skipped.
                PDFActionManager.smethod_1().method_4(cGlobalSettings.smethod_124(), float_0, float_1, color_0);
            }
            catch (Exception ex) { cGlobalSettings.cLogger_0.method_16("cActionAnnotate.cs:: AddPencil: ", ex, true); }

        }
        #endregion
    }
}
