using System;
using System.Windows;
using System.ComponentModel;
using AdvancedPDFEditor.Views;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.ControlMethods
{
    /// <summary>
    /// Provides properties and methods for tool action buttons.
    /// </summary>
    internal class cActionTools : INotifyPropertyChanged
    {
        /// <summary>
        /// delegate declaration for the property changed notification.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Notify Property changes.
        /// </summary>
        /// <param name="Name">name of property.</param>
        private void NotifyPropertyChanged(string Name)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(Name));
        }

        #endregion

        /// <summary>
        /// Get property for Combine
        /// </summary>
        public eActionTools IdCombine
        {
            get
            {
                // Each Id property always returns the same fixed eActionTools value and holds no
                // state.
                return eActionTools.Combine;
            }
        }

        /// <summary>
        /// Get property for Compress
        /// </summary>
        public eActionTools IdCompress
        {
            get
            {
                return eActionTools.Compress;
            }
        }

        /// <summary>
        /// Get property for Bookmarks
        /// </summary>
        public eActionTools IdBookmarks
        {
            get
            {
                return eActionTools.Bookmarks;
            }
        }

        /// <summary>
        /// Get property for Apply OCR
        /// </summary>
        public eActionTools IdPerformOCR
        {
            get
            {
                return eActionTools.OCR;
            }
        }

        /// <summary>
        /// Get property for repair PDF
        /// </summary>
        public eActionTools IdRepair
        {
            get
            {
                return eActionTools.Repair;
            }
        }

        /// <summary>
        /// backing field for repair PDF
        /// </summary>
        bool _isRepair;

        /// <summary>
        /// Gets or sets the repair PDF.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is repair PDF]; otherwise, <c>false</c>.
        /// </value>
        public bool bRepair
        {
            get
            {
                return this._isRepair;
            }
            set
            {
                this._isRepair = value;
                // Every set raises PropertyChanged, even when the value is unchanged.
                this.NotifyPropertyChanged("bRepair");
            }
        }

        /// <summary>
        /// backing field for combine.
        /// </summary>
        bool _isCombine;

        /// <summary>
        /// Gets or sets the combine.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is combine]; otherwise, <c>false</c>.
        /// </value>
        public bool bCombine
        {
            get
            {
                return this._isCombine;
            }
            set
            {
                this._isCombine = value;
                this.NotifyPropertyChanged("bCombine");
            }
        }

        /// <summary>
        /// backing field for compress.
        /// </summary>
        bool _isCompress;

        /// <summary>
        /// Gets or sets the compress.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is compress]; otherwise, <c>false</c>.
        /// </value>
        public bool bCompress
        {
            get
            {
                return this._isCompress;
            }
            set
            {
                this._isCompress = value;
                this.NotifyPropertyChanged("bCompress");
            }
        }

        /// <summary>
        /// backing field for Bookmarks.
        /// </summary>
        bool _isBookmarks;

        /// <summary>
        /// Gets or sets the Bookmarks.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is Bookmarks]; otherwise, <c>false</c>.
        /// </value>
        public bool bBookmarks
        {
            get
            {
                return this._isBookmarks;
            }
            set
            {
                this._isBookmarks = value;
                this.NotifyPropertyChanged("bBookmarks");
            }
        }

        /// <summary>
        /// backing field for apply OCR
        /// </summary>
        bool _isOCR;

        /// <summary>
        /// Gets or sets the apply OCR.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is OCR]; otherwise, <c>false</c>.
        /// </value>
        public bool bOCRPerform
        {
            get
            {
                return this._isOCR;
            }
            set
            {
                this._isOCR = value;
                this.NotifyPropertyChanged("bOCRPerform");
            }
        }

        /// <summary>
        /// Toggles the action.
        /// </summary>
        /// <param name="eActionTools">Tool action.</param>
        internal void ToggleAction(eActionTools eActionTools)
        {
            try
            {
                // While the main window is in background mode, every tool action is ignored.
                if (!((MainWindow)App.object_0).method_47())
                {

                    ucSingleThumbNailView currentTab = cGlobalSettings.smethod_126();

                    // With no open tab, the browse dialog opens instead and nothing else changes.
                    if (currentTab == null)
                    {
                        ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnBrowse_Click(null, null);
                        return;
                    }
                    currentTab.singleThumbDocViewer.ForceCursor = false;

                    //If form/linetool selected then .. unselect it.
                    if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
                    {
                        ((MainWindow)App.object_0).cActionEdit_0.bText = false;
                        ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = false;
                        ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = false;
                        ((MainWindow)App.object_0).cActionForm_0.bText = false;
                        ((MainWindow)App.object_0).cActionForm_0.bRadio = false;
                        ((MainWindow)App.object_0).cActionForm_0.bCheck = false;
                    }

                    ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).stkMain.Visibility = Visibility.Collapsed;
                    ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).stkEdit.Visibility = Visibility.Collapsed;
                    ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).stkSearchRedact.Visibility = Visibility.Collapsed;
                    // The panels are collapsed and the tool state is cleared before any tool
                    // branch runs.
                    cGlobalSettings.isAnyToolActive = false;

                    // The expander click flips the panel, so it is called only when the panel is
                    // closed. Every tool action leaves it open.
                    if (!((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).PropertyExpanded)
                        ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnPropertyExpander_Click(((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnPropertyExpander, null);

                    currentTab.eMainSubAction_0 = eMainSubAction.None;

                    // Only Compress, Bookmarks and OCR do anything here. Other values stop after
                    // the panel reset above. This method never calls IsSelected, so the highlight
                    // flags are not changed here.
                    switch (eActionTools)
                    {
                        case eActionTools.Compress:
                            ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnCompress_Click(null, null);
                            return;

                        case eActionTools.Bookmarks:
                            ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnBookmark_Click(null, null);
                            return;

                        case eActionTools.OCR:

                            // The OCR settings dialog appears only when OCR is possible and the
                            // tab has no searchable source yet. Otherwise OCR runs directly.
                            if (currentTab.bool_7 && string.IsNullOrEmpty(currentTab.string_2))
                            {
                                ((MainWindow)App.object_0).Dispatcher.Invoke(() => { App.smethod_2(((MainWindow)App.object_0), currentTab.TabItemID, 1); });
                                // A dialog result of 3 stops here. Any open wait box is closed,
                                // and neither OCR nor tracking runs.
                                if (((MainWindow)App.object_0).int_0 == 3)
                                {
                                    if (((MainWindow)App.object_0).frmWait_0 != null) ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
                                    return;
                                }

                            }

                            // OCR also runs when the settings dialog was skipped. Only this tool
                            // branch records a usage event.
                            PDFActionManager.smethod_1().PerformOCR();

                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.PerformOcrBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cActionTools.cs:: ToggleAction: ", ex, true);
            }
        }

        /// <summary>
        /// Update menu icons of highlight as per active action.
        /// </summary>
        public void IsSelected(eActionTools ActionToUpdate)
        {
            try
            {
                // The four flags are cleared first, so at most one highlight stays on. Other
                // values, such as Repair, leave all four false.
                bCombine = false;
                bCompress = false;
                bBookmarks = false;
                bOCRPerform = false;

                switch (ActionToUpdate)
                {
                    case eActionTools.Combine:
                        bCombine = true;
                        break;

                    case eActionTools.Compress:
                        bCompress = true;
                        break;

                    case eActionTools.Bookmarks:
                        bBookmarks = true;
                        break;

                    case eActionTools.OCR:
                        bOCRPerform = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cActionTools.cs:: IsSelected: ", ex, true);
            }
        }
    }
}
