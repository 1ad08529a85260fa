/*
 * Holds the on/off state of seven page actions (split, remove, rotate clockwise, rotate
 * anticlockwise, insert, extract, move) and runs a chosen action against the main window.
 * IsSelected clears every flag and then sets the one matching the given action, so at most one
 * flag is true. Each flag raises PropertyChanged when set. ToggleAction works on the shared main
 * window reached through App.object_0: it may stop early, then resets other editing modes and
 * collapses panels before calling the page operation on ucMain and sending a tracking event. Both
 * methods log any exception instead of rethrowing it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.ControlMethods
{
    internal class cActionPages : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check means raising the event with no subscribers does nothing. The name passed
        /// in must match the property name exactly, or listeners will not match the notification to
        /// the property.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The Id properties expose each eActionPages value as a read-only instance property, so
        /// the values can be reached through this object by property name.
        /// </summary>
        public eActionPages IdSplit => eActionPages.Split;

        public eActionPages IdRemove => eActionPages.Remove;

        public eActionPages IdRotateClk => eActionPages.RotateClk;

        public eActionPages IdRotateAnticlk => eActionPages.RotateAnticlk;

        public eActionPages IdInsert => eActionPages.Insert;

        public eActionPages IdExtract => eActionPages.Extract;

        public eActionPages IdMove => eActionPages.Move;

        /// <summary>
        /// The seven backing fields are written only through their properties, so every change goes
        /// through NotifyPropertyChanged.
        /// </summary>
        private bool _bRemove;

        private bool _bSplit;

        private bool _bRotateClk;

        private bool _bRotateAntiClk;

        private bool _bInsert;

        private bool _bExtract;

        private bool _bMove;

        /// <summary>
        /// Sets and gets bRemove value.
        /// </summary>
        public bool bRemove
        {
            get { return _bRemove; }
            // The event is raised on every set, even when the value is unchanged.
            set { _bRemove = value; NotifyPropertyChanged("bRemove"); }
        }

        /// <summary>
        /// Sets and gets bSplit value.
        /// </summary>
        public bool bSplit
        {
            get { return _bSplit; }
            set { _bSplit = value; NotifyPropertyChanged("bSplit"); }
        }

        public bool bRotateClk
        {
            get { return _bRotateClk; }
            set { _bRotateClk = value; NotifyPropertyChanged("bRotateClk"); }
        }

        public bool bRotateAntiClk
        {
            get { return _bRotateAntiClk; }
            set { _bRotateAntiClk = value; NotifyPropertyChanged("bRotateAntiClk"); }
        }

        public bool bInsert
        {
            get { return _bInsert; }
            set { _bInsert = value; NotifyPropertyChanged("bInsert"); }
        }

        public bool bExtract
        {
            get { return _bExtract; }
            set { _bExtract = value; NotifyPropertyChanged("bExtract"); }
        }

        public bool bMove
        {
            get { return _bMove; }
            set { _bMove = value; NotifyPropertyChanged("bMove"); }
        }

        /// <summary>
        /// Runs the page operation for the given action on the main window and records a tracking
        /// event for it. Nothing happens when the main window's method_47 returns true.
        /// </summary>
        internal void ToggleAction(eActionPages action)
        {
            try
            {
                if (!((MainWindow)App.object_0).method_47())
                {
                    // The view returned by smethod_126 is the source of the flags checked below,
                    // of the tab id passed to App.smethod_2, and of the document viewer whose
                    // cursor is reset.
                    Views.ucSingleThumbNailView thumbNailView = cGlobalSettings.smethod_126();
                    // When bool_6 is set and string_2 is empty, App.smethod_2 runs on the UI
                    // dispatcher first. If the main window's int_0 then equals 3, any open wait
                    // window is closed and the method returns before any action runs.
                    if (thumbNailView.bool_6 && string.IsNullOrEmpty(thumbNailView.string_2))
                    {
                        ((MainWindow)App.object_0).Dispatcher.Invoke(delegate ()
                        {
                            App.smethod_2((Window)App.object_0, thumbNailView.TabItemID, 1);
                        });

                        if (((MainWindow)App.object_0).int_0 == 3)
                        {
                            if (((MainWindow)App.object_0).frmWait_0 != null)
                                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);

                            return;
                        }
                    }

                    // From here on the action will run. Cursor forcing is switched off on the
                    // viewer first.
                    thumbNailView.singleThumbDocViewer.ForceCursor = false;
                    // The edit, annotate and form text, callout, note, radio and check modes are
                    // cleared only when both the edit and form action objects exist, so those
                    // modes do not stay active while a page action runs.
                    if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
                    {
                        ((MainWindow)App.object_0).cActionEdit_0.bText = false;
                        ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = false;
                        ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = false;
                        ((MainWindow)App.object_0).cActionForm_0.bText = false;
                        ((MainWindow)App.object_0).cActionForm_0.bRadio = false;
                        ((MainWindow)App.object_0).cActionForm_0.bCheck = false;
                    }

                    ((UserControls.ucMain)((MainWindow)App.object_0).oMain).stkMain.Visibility = Visibility.Collapsed;
                    ((UserControls.ucMain)((MainWindow)App.object_0).oMain).stkEdit.Visibility = Visibility.Collapsed;
                    ((UserControls.ucMain)((MainWindow)App.object_0).oMain).stkSearchRedact.Visibility = Visibility.Collapsed;
                    // The main, edit and search-redact panels are collapsed and this global flag
                    // is cleared before the page action starts.
                    cGlobalSettings.bool_1 = false;
                    // When ucMain.bool_1 is false, the method calls the property expander's click
                    // handler directly, as if the button had been clicked, so the panel is toggled
                    // from code.
                    if (!((UserControls.ucMain)((MainWindow)App.object_0).oMain).bool_1)
                        ((UserControls.ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander_Click(((UserControls.ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander, null);

                    // The view's sub-action is reset to None, so it does not carry over from an
                    // earlier mode.
                    thumbNailView.eMainSubAction_0 = eMainSubAction.None;
                    // Each case first calls the matching ucMain method and then sends a tracking
                    // event through method_0 with a button type specific to the action and the
                    // same remaining arguments. Any other value does nothing.
                    switch (action)
                    {
                        case eActionPages.Remove:
                            ((UserControls.ucMain)((MainWindow)App.object_0).oMain).RemovePages();
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RemovePageBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            break;
                        case eActionPages.RotateClk:
                            ((UserControls.ucMain)((MainWindow)App.object_0).oMain).method_73();
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RotateClockwiseBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            break;
                        case eActionPages.RotateAnticlk:
                            ((UserControls.ucMain)((MainWindow)App.object_0).oMain).method_74();
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RotateAntiClockwiseBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            break;
                        case eActionPages.Split:
                            ((UserControls.ucMain)((MainWindow)App.object_0).oMain).SplitPages();
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SplitPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            break;
                        // Insert calls no ucMain method here. It only sends its tracking event.
                        case eActionPages.Insert:
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.InsertPageBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            break;
                        case eActionPages.Extract:
                            ((UserControls.ucMain)((MainWindow)App.object_0).oMain).ExtractPages();
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ExtractPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            break;
                        case eActionPages.Move:
                            ((UserControls.ucMain)((MainWindow)App.object_0).oMain).MovePages();
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.MovePdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is logged with a method prefix and swallowed.
                // Steps that ran before the failure are not undone.
                cGlobalSettings.cLogger_0.method_16("cActionPages:: ToggleAction: ", ex, true);
            }
        }

        /// <summary>
        /// Makes the flags show only the given action as selected. For example,
        /// IsSelected(eActionPages.Move) sets all seven flags false and then bMove true, which
        /// raises eight PropertyChanged events in all.
        /// </summary>
        public void IsSelected(eActionPages ActionToUpdate)
        {
            try
            {
                // All flags are cleared first, so a flag left over from a previous selection
                // cannot stay true next to the new one.
                bSplit = false;
                bRemove = false;
                bRotateClk = false;
                bRotateAntiClk = false;
                bInsert = false;
                bExtract = false;
                bMove = false;

                switch (ActionToUpdate)
                {
                    case eActionPages.Remove:
                        bRemove = true;
                        break;
                    case eActionPages.RotateClk:
                        bRotateClk = true;
                        break;
                    case eActionPages.RotateAnticlk:
                        bRotateAntiClk = true;
                        break;
                    case eActionPages.Split:
                        bSplit = true;
                        break;
                    case eActionPages.Insert:
                        bInsert = true;
                        break;
                    case eActionPages.Extract:
                        bExtract = true;
                        break;
                    case eActionPages.Move:
                        bMove = true;
                        break;
                    // A value with no matching case leaves every flag false, which shows no action
                    // as selected.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failure can leave the flags partly
                // cleared.
                cGlobalSettings.cLogger_0.method_16("cActionPages:: IsSelected: ", ex, true);
            }
        }
    }
}
