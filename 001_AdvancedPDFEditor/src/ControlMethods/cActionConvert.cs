/*
 * Keeps the selection flags for the PDF-to-Word, Excel, PowerPoint, image and text conversion
 * buttons, and starts the chosen conversion on the main window. ToggleAction runs the work: it
 * checks that a file is available, saves and reloads the current view, clears the edit, annotate
 * and form tool flags, collapses the side panels, and only then calls the conversion for the
 * chosen format and records a tracking event. IsSelected is separate; it only updates the flags so
 * that at most one conversion button shows as selected. Both methods catch every exception and
 * send it to the shared logger instead of throwing it.
 */
using System;
using System.Windows;
using System.ComponentModel;
using AdvancedPDFEditor.Views;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.ControlMethods
{
    /// <summary>
    /// Binding source whose bool properties raise PropertyChanged, so a bound control redraws
    /// whenever a flag is assigned.
    /// </summary>
    class cActionConvert : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised only when a handler is attached, so assignments made before any
        /// binding exists notify no one.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// bool_0 to bool_5 hold bWord, bExcel, bPPT, bImage, bText and bBatch, in that order.
        /// </summary>
        bool bool_0;
        bool bool_1;
        bool bool_2;
        bool bool_3;
        bool bool_4;
        bool bool_5;

        /// <summary>
        /// The Id properties always return the same eActionConvert values, which match the cases in
        /// ToggleAction and IsSelected.
        /// </summary>
        public eActionConvert IdWord
        {
            get
            {
                return eActionConvert.ToWord;
            }
        }

        public eActionConvert IdExcel
        {
            get
            {
                return eActionConvert.ToExcel;
            }
        }

        public eActionConvert IdPPT
        {
            get
            {
                return eActionConvert.ToPPT;
            }
        }

        public eActionConvert IdImage
        {
            get
            {
                return eActionConvert.ToImage;
            }
        }

        public eActionConvert IdText
        {
            get
            {
                return eActionConvert.ToText;
            }
        }

        public eActionConvert BatchConvert
        {
            get
            {
                return eActionConvert.BatchConvert;
            }
        }

        public bool bWord
        {
            get
            {
                return bool_0;
            }
            // The setter does not compare old and new values, so assigning the same value still
            // raises PropertyChanged.
            set
            {
                bool_0 = value;
                OnPropertyChanged("bWord");
            }
        }

        public bool bExcel
        {
            get
            {
                return bool_1;
            }
            set
            {
                bool_1 = value;
                OnPropertyChanged("bExcel");
            }
        }

        public bool bPPT
        {
            get
            {
                return bool_2;
            }
            set
            {
                bool_2 = value;
                OnPropertyChanged("bPPT");
            }
        }

        public bool bImage
        {
            get
            {
                return bool_3;
            }
            set
            {
                bool_3 = value;
                OnPropertyChanged("bImage");
            }
        }

        public bool bText
        {
            get
            {
                return bool_4;
            }
            set
            {
                bool_4 = value;
                OnPropertyChanged("bText");
            }
        }

        public bool bBatch
        {
            get
            {
                return bool_5;
            }
            set
            {
                bool_5 = value;
                OnPropertyChanged("bBatch");
            }
        }

        /// <summary>
        /// Nothing changes when FileNotAvailableMessage returns true, and nothing changes when
        /// SaveAndReload returns false.
        /// </summary>
        internal void ToggleAction(eActionConvert ActionToUpdate)
        {
            try
            {
                if (!((MainWindow)App.Current.MainWindow).FileNotAvailableMessage())
                {
                    ucSingleThumbNailView currentDisplayedView = cGlobalSettings.smethod_126();
                    // When smethod_126 returns no view, the browse handler is called in its place
                    // and no conversion starts.
                    if (currentDisplayedView == null)
                    {
                        ((MainWindow)App.Current.MainWindow).oMain.btnBrowse_Click(null, null);
                        return;
                    }
                    // Every reset below, and the conversion call itself, runs only after
                    // SaveAndReload returns true for the current view.
                    if (((MainWindow)App.Current.MainWindow).oMain.SaveAndReload(currentDisplayedView))
                    {
                        App.smethod_3(false);
                        cGlobalSettings.IsMouseCaptureOn = false;
                        currentDisplayedView.singleThumbDocViewer.ForceCursor = false;
                        //to uncheck all actions other than conversion.
                        if (((MainWindow)App.Current.MainWindow).cActionEdit_0 != null && ((MainWindow)App.Current.MainWindow).cActionForm_0 != null)
                        {
                            ((MainWindow)App.Current.MainWindow).cActionEdit_0.bText =
                                ((MainWindow)App.Current.MainWindow).cActionEdit_0.bTextCallout =
                                ((MainWindow)App.Current.MainWindow).cActionAnnotate_0.bAddNotes =
                                ((MainWindow)App.Current.MainWindow).cActionForm_0.bText =
                                ((MainWindow)App.Current.MainWindow).cActionForm_0.bRadio =
                                ((MainWindow)App.Current.MainWindow).cActionForm_0.bCheck = false;

                        }
                        ((MainWindow)Application.Current.MainWindow).oMain.stkMain.Visibility =
                            ((MainWindow)Application.Current.MainWindow).oMain.stkEdit.Visibility =
                            ((MainWindow)Application.Current.MainWindow).oMain.stkSearchRedact.Visibility =
                            System.Windows.Visibility.Collapsed;
                        cGlobalSettings.IsEditSelected = false;
                        //to revert default setting of property and menu panel.
                        if (!((MainWindow)Application.Current.MainWindow).oMain.PropertyExpanded)
                            ((MainWindow)App.Current.MainWindow).oMain.btnPropertyExpander_Click(((MainWindow)App.Current.MainWindow).oMain.btnPropertyExpander, null);
                        // The view's sub action is reset before the switch, so it is None
                        // whichever format is chosen.
                        currentDisplayedView.eMainSubAction_0 = eMainSubAction.None;
                        // ToText and BatchConvert have no case, so for them the method ends after
                        // the resets above without a conversion call.
                        switch (ActionToUpdate)
                        {
                            case eActionConvert.ToWord:
                                ((MainWindow)App.Current.MainWindow).oMain.method_43(cClientEnum.eConvertExtensions.Docx);
                                // Tracking is recorded after method_43 returns; if method_43
                                // throws, this call is skipped and the exception goes to the catch
                                // below.
                                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdfToWord.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                                break;
                            case eActionConvert.ToExcel:
                                ((MainWindow)App.Current.MainWindow).oMain.method_43(cClientEnum.eConvertExtensions.Xlsx);
                                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoExcel.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                                break;
                            case eActionConvert.ToPPT:
                                ((MainWindow)App.Current.MainWindow).oMain.method_43(cClientEnum.eConvertExtensions.Pptx);
                                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoPPt.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                                break;
                            case eActionConvert.ToImage:
                                ((MainWindow)App.Current.MainWindow).oMain.method_43(cClientEnum.eConvertExtensions.Jpeg);
                                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.pdftoImage.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                                break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged together with the class and method name rather than
                // thrown to the caller.
                cGlobalSettings.cLogger_0.method_16("cActionConvert:: ToggleAction: ", ex, true);
            }
        }

        /// <summary>
        /// Sets the matching flag for ToWord, ToExcel, ToPPT or ToImage; any other value leaves all
        /// four flags false.
        /// </summary>
        public void IsSelected(eActionConvert ActionToUpdate)
        {
            try
            {
                // The chained assignment runs right to left, from bImage to bWord, so ToExcel
                // raises four notifications with false and then a fifth for bExcel with true;
                // bText and bBatch are left unchanged.
                bWord = bExcel = bPPT = bImage = false;//do not selet the batch convert button, as it will open batch convert wizard.
                switch (ActionToUpdate)
                {
                    case eActionConvert.ToWord:
                        bWord = true;
                        break;
                    case eActionConvert.ToExcel:
                        bExcel = true;
                        break;
                    case eActionConvert.ToPPT:
                        bPPT = true;
                        break;
                    case eActionConvert.ToImage:
                        bImage = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cActionConvert.cs:: IsSelected: ", ex, true);
            }

        }

    }
}
