/*
 * Turns a chosen security action (protect, unprotect, redaction steps, apply redaction,
 * search-and-redact, digital signature, metadata removal) into changes on the main window, and
 * keeps one bindable flag per action so menu highlights can follow the choice. ToggleAction is the
 * entry point: it needs an open tab (otherwise it invokes the browse handler), clears form and
 * annotation tool flags, collapses toolbar panels, sets the property panel, resets flags through
 * IsSelected, then dispatches on the action to a main-view method and sends a tracking event.
 * Metadata removal runs asynchronously: it asks the user, loads the tab's file, blanks XMP and
 * Info metadata on a worker thread, saves over the same path and reloads the viewer on the UI
 * thread. All of this works through the shared main window in App.object_0 and static state in
 * cGlobalSettings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.ComponentModel;
using AdvancedPDFEditor.Views;
using AdvancedPDFEditor.Properties;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Xmp;
using Syncfusion.Pdf;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.ControlMethods
{
    /// <summary>
    /// Provides properties and methods for security action of PDF.
    /// </summary>
    internal class cActionSecurity : INotifyPropertyChanged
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
            // The handler is copied to a local first, so a subscriber that detaches between the
            // null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(Name));
        }

        #endregion

        /// <summary>
        /// Get property for protect
        /// </summary>
        public eActionSecurity IdProtect
        {
            // This is read-only and constant, like the other Id properties below, so it never
            // raises a change notification.
            get
            {
                return eActionSecurity.Protect;
            }
        }

        /// <summary>
        /// Get property for unprotect
        /// </summary>
        public eActionSecurity IdUnprotect
        {
            get
            {
                return eActionSecurity.Unprotect;
            }
        }

        /// <summary>
        /// Get property for Redact Apply Steps
        /// </summary>
        public eActionSecurity IdRedactSteps
        {
            get
            {
                return eActionSecurity.StepsRedact;
            }
        }

        /// <summary>
        /// Get property for Redact Apply
        /// </summary>
        public eActionSecurity IdRedactApply
        {
            get
            {
                return eActionSecurity.ApplyRedact;
            }
        }

        /// <summary>
        /// Get property for SearchRedact
        /// </summary>
        public eActionSecurity IdSrchRedact
        {
            get
            {
                return eActionSecurity.SearchRedact;
            }
        }

        /// <summary>
        /// Get property for Digital Sign
        /// </summary>
        public eActionSecurity IdAddDigiSign
        {
            get
            {
                return eActionSecurity.AddDigiSign;
            }
        }

        /// <summary>
        /// Get property for Remove Metadata
        /// </summary>
        public eActionSecurity IdRemoveMeta
        {
            get
            {
                return eActionSecurity.RemoveMeta;
            }
        }

        /// <summary>
        /// backing field for remove Metadata
        /// </summary>
        bool _isRemoveMeta;

        /// <summary>
        /// Gets or sets the remove Metadata.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is Remove Meta]; otherwise, <c>false</c>.
        /// </value>
        public bool bRemoveMeta
        {
            get
            {
                return this._isRemoveMeta;
            }
            set
            {
                // The setter raises PropertyChanged on every assignment, even when the value is
                // unchanged, so IsSelected's reset-then-set always notifies bound controls.
                this._isRemoveMeta = value;
                this.NotifyPropertyChanged("bRemoveMeta");
            }
        }

        /// <summary>
        /// backing field for protect PDF
        /// </summary>
        bool _isProtect;

        /// <summary>
        /// Gets or sets the protect PDF.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [isbProtect]; otherwise, <c>false</c>.
        /// </value>
        public bool bProtect
        {
            get
            {
                return this._isProtect;
            }
            set
            {
                this._isProtect = value;
                this.NotifyPropertyChanged("bProtect");
            }
        }

        /// <summary>
        /// backing field for Unprotect PDF
        /// </summary>
        bool _isUnprotect;

        /// <summary>
        /// Gets or sets the Unprotect PDF.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [isbUnprotect]; otherwise, <c>false</c>.
        /// </value>
        public bool bUnprotect
        {
            get
            {
                return this._isUnprotect;
            }
            set
            {
                this._isUnprotect = value;
                this.NotifyPropertyChanged("bUnprotect");
            }
        }

        /// <summary>
        /// backing field for Redact Apply Steps
        /// </summary>
        bool _isRedactSteps;

        /// <summary>
        /// Gets or sets the Redact Apply Steps.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [isbRedactSteps]; otherwise, <c>false</c>.
        /// </value>
        public bool bStepsRedact
        {
            get
            {
                return this._isRedactSteps;
            }
            set
            {
                this._isRedactSteps = value;
                this.NotifyPropertyChanged("bStepsRedact");
            }
        }

        /// <summary>
        /// backing field for Redact Apply
        /// </summary>
        bool _isRedactApply;

        /// <summary>
        /// Gets or sets the Redact Apply.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [isbRedactApply]; otherwise, <c>false</c>.
        /// </value>
        public bool bApplyRedact
        {
            get
            {
                return this._isRedactApply;
            }
            set
            {
                this._isRedactApply = value;
                this.NotifyPropertyChanged("bApplyRedact");
            }
        }

        /// <summary>
        /// backing field for SearchRedact
        /// </summary>
        bool _isSrchRedact;

        /// <summary>
        /// Gets or sets the SearchRedact.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [isbSrchRedact]; otherwise, <c>false</c>.
        /// </value>
        public bool bSrchRedact
        {
            get
            {
                return this._isSrchRedact;
            }
            set
            {
                this._isSrchRedact = value;
                this.NotifyPropertyChanged("bSrchRedact");
            }
        }

        /// <summary>
        /// backing field for AddDigitalSign
        /// </summary>
        bool _isAddDigiSign;

        /// <summary>
        /// Gets or sets the AddDigitalSign.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [isbAddDigiSign]; otherwise, <c>false</c>.
        /// </value>
        public bool bAddDigiSign
        {
            get
            {
                return this._isAddDigiSign;
            }
            set
            {
                this._isAddDigiSign = value;
                this.NotifyPropertyChanged("bAddDigiSign");
            }
        }

        /// <summary>
        /// Toggles the action.
        /// </summary>
        /// <param name="eActionSecurity">security action.</param>
        internal void ToggleAction(eActionSecurity eActionSecurity)
        {
            try
            {
                // When method_47 returns true, the whole action is skipped without any message or
                // logging.
                if (!((MainWindow)App.object_0).method_47())
                {

                    // Every later step works on this tab, and RemoveMetadataProcess receives it
                    // too.
                    ucSingleThumbNailView currentTab = cGlobalSettings.smethod_126();
                    // With no open tab, the browse handler runs instead and the requested action
                    // is dropped, not retried after a file opens.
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
                    // This is cleared before dispatch. Only the AddDigiSign branch sets it back to
                    // true, so every other action leaves no tool marked active.
                    cGlobalSettings.isAnyToolActive = false;

                    // Search-and-redact is the only action with a trial check before the panel and
                    // dispatch steps. In this method, AddDigiSign is the only other action that
                    // checks the trial, and it does so inside its case.
                    if (eActionSecurity == eActionSecurity.SearchRedact)
                    {
                        // When the trial check is true, this returns after the panels were
                        // collapsed and tool flags cleared, but before IsSelected runs or anything
                        // is dispatched.
                        if (((MainWindow)App.object_0).ApplicationShouldTrialExpire()) return;

                        // Calling the expander click flips the panel, so each branch checks
                        // PropertyExpanded first. Search-and-redact opens the property panel, where
                        // its pane is, and every other action closes it.
                        if (((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).PropertyExpanded)
                            ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnPropertyExpander_Click(((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnPropertyExpander, null);
                    }
                    else
                    {
                        // For every action other than search-and-redact, the expander is clicked
                        // only while the panel is collapsed, so these actions end with the panel
                        // expanded.
                        if (!((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).PropertyExpanded)
                            ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnPropertyExpander_Click(((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnPropertyExpander, null);
                    }


                    // All highlight flags are reset before dispatch. Only SearchRedact ends with
                    // its flag set.
                    IsSelected(eActionSecurity);

                    // The tab's sub-action is reset to None for every action that gets this far,
                    // including RemoveMeta.
                    currentTab.eMainSubAction_0 = eMainSubAction.None;

                    // Each case calls one main-view method and then records tracking. An exception
                    // in the action call skips the tracking call and goes to the catch below.
                    switch (eActionSecurity)
                    {
                        case eActionSecurity.Protect:
                            ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_62();

                            // The tracking event is keyed by button type. The same call, with a
                            // different button type, repeats in the other cases.
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ProtectPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            return;

                        case eActionSecurity.Unprotect:
                            ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_63();

                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UnprotectPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            return;

                        case eActionSecurity.StepsRedact:
                            ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_59();

                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.MarkRedactionBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            return;

                        case eActionSecurity.ApplyRedact:
                            ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_60();

                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ApplyRedctionBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            return;

                        case eActionSecurity.SearchRedact:
                            ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).stkSearchRedact.Visibility = Visibility.Visible;
                            ((AdvancedPDFEditor.UserControls.ucMain)(((MainWindow)App.object_0).oMain)).SearchAndRedact();

                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SearchAndRedactBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            return;

                        case eActionSecurity.AddDigiSign:

                            // Digital signing is gated by the trial check and records tracking
                            // only when it passes. If the trial has expired, the case just
                            // returns.
                            if (!((MainWindow)App.object_0).ApplicationShouldTrialExpire())
                            {
                                // The notice box is shown only when smethod_143 returns false.
                                // Signing mode is still entered either way.
                                if(!cGlobalSettings.smethod_143()) ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_DIGISIGN_MOVEMSG"), (MainWindow)App.object_0, true);
                                
                                // Unlike every other branch, this one leaves a tool marked active,
                                // and it also sets bool_1.
                                cGlobalSettings.isAnyToolActive = true;
                                cGlobalSettings.bool_1 = true;
                                // This switches the viewer returned by smethod_124 into
                                // digital-signature annotation mode. The signing itself is done
                                // through the viewer, not in this method.
                                cGlobalSettings.smethod_124().AnnotationMode = Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.DigitalSignature;

                                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddDigitalSign.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                            }

                            return;

                        case eActionSecurity.RemoveMeta:
                            // RemoveMetadataProcess is async void, so this returns at its first
                            // await, and its later exceptions are handled inside it rather than by
                            // the catch below. No tracking event is sent for this action.
                            RemoveMetadataProcess(currentTab);
                            return;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. Panel and flag changes made before it
                // stay in place.
                cGlobalSettings.cLogger_0.method_16("cActionSecurity:: ToggleAction: ", ex, true);
            }
        }

        /// <summary>
        /// Update menu icons of highlight as per active action.
        /// </summary>
        public void IsSelected(eActionSecurity ActionToUpdate)
        {
            try
            {
                // Every flag is set to false first, and each assignment raises PropertyChanged.
                bProtect = false;
                bUnprotect = false;
                bStepsRedact = false;
                bApplyRedact = false;
                bSrchRedact = false;
                bAddDigiSign = false;
                bRemoveMeta = false;

                // Only SearchRedact sets a flag. The other listed cases break and leave all flags
                // false, and so does any value that is not listed.
                switch (ActionToUpdate)
                {
                    case eActionSecurity.SearchRedact:
                        bSrchRedact = true; return;

                    case eActionSecurity.Protect:
                        break;

                    case eActionSecurity.Unprotect:
                        break;

                    case eActionSecurity.StepsRedact:
                        break;

                    case eActionSecurity.ApplyRedact:
                        break;

                    case eActionSecurity.AddDigiSign:
                        break;

                    case eActionSecurity.RemoveMeta:
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cActionSecurity:: IsSelected: ", ex, true);
            }
        }

        /// <summary>
        /// This runs on the UI thread up to the await: it confirms with the user, opens the tab's
        /// file, shows a wait form, then awaits the worker. The local functions below capture these
        /// locals, so the finally closes pdfLoadedDocument only after the worker and the reload it
        /// invokes have both finished.
        /// </summary>
        private async void RemoveMetadataProcess(ucSingleThumbNailView currentTab)
        {
            // These are declared outside the try so the finally can reach them on every path,
            // including the early return after the prompt, when the document is still null.
            Syncfusion.Pdf.Parsing.PdfLoadedDocument pdfLoadedDocument = null;
            PdfCompressionOptions compressionOptions = null;
            XmpMetadata xmpData = null;

            try
            {
                // The earlier alert reference is dropped before a new form is made. The old form
                // object is not closed here.
                if(((MainWindow)App.object_0).frmAlertBox_0 != null)
                    ((MainWindow)App.object_0).frmAlertBox_0 = null;

                ((MainWindow)App.object_0).frmAlertBox_0 = new Views.frmAlertBox(cResourceManager.GetString("IDS_METADATA_MSG"), MessageBoxButton.YesNo, null, false);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, (MainWindow)App.object_0, true);

                // int_0 is read as the prompt's result. Any nonzero value ends the process here
                // without loading the file, and the finally still runs.
                if (((MainWindow)App.object_0).int_0 != 0) return;

                // bool_0 picks the constructor: when it is true, string_1 is passed as the
                // password argument to PdfLoadedDocument.
                if (!currentTab.bool_0)
                    pdfLoadedDocument = new PdfLoadedDocument(currentTab.method_2());
                else
                    pdfLoadedDocument = new PdfLoadedDocument(currentTab.method_2(), currentTab.string_1);

                // As with the alert box, the earlier wait-form reference is replaced rather than
                // closed.
                if (((MainWindow)App.object_0).frmWait_0 != null)
                    ((MainWindow)App.object_0).frmWait_0 = null;

                ((MainWindow)App.object_0).frmWait_0 = new Views.frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0, false);


                // The edit and save run on a thread-pool thread so the wait form stays responsive.
                // The await resumes on the UI thread, where the wait form is then closed.
                await Task.Run(() => RemoveMetadataProcess_Inner());
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cActionSecurity:: RemoveMetadataProcess: ", ex, true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
            }
            finally
            {
                // Close(true) disposes the loaded document fully, whether loading, saving or the
                // reload succeeded or failed.
                if (pdfLoadedDocument != null)
                    pdfLoadedDocument.Close(true);
                pdfLoadedDocument = null;
                compressionOptions = null;
                xmpData = null;
            }


            // This runs on the worker thread: it writes the metadata changes, saves, then blocks
            // on Dispatcher.Invoke until the viewer reload finishes on the UI thread. Its
            // exceptions are logged and caught here, so the awaited task completes normally.
            void RemoveMetadataProcess_Inner()
            {
                try
                {
                    // The XMP fields are blanked rather than deleted, and MetadataDate is set to
                    // the current time, not cleared.
                    xmpData = pdfLoadedDocument.DocumentInformation.XmpMetadata;
                    xmpData.PDFSchema.Producer = string.Empty;
                    xmpData.PDFSchema.PDFVersion = string.Empty;
                    xmpData.PDFSchema.Keywords = string.Empty;
                    BasicSchema basic = xmpData.BasicSchema;
                    // BaseURL takes a Uri, so about:blank is assigned where the other fields get
                    // an empty string.
                    basic.BaseURL = new Uri("about:blank");
                    basic.CreatorTool = string.Empty;
                    basic.Label = string.Empty;
                    basic.MetadataDate = DateTime.Now;

                    // These eight keys are removed from the Info dictionary. Separately, the
                    // compression option below asks the library to drop metadata on save.
                    pdfLoadedDocument.DocumentInformation.Remove("Author");
                    pdfLoadedDocument.DocumentInformation.Remove("Creator");
                    pdfLoadedDocument.DocumentInformation.Remove("Keywords");
                    pdfLoadedDocument.DocumentInformation.Remove("Title");
                    pdfLoadedDocument.DocumentInformation.Remove("ModificationDate");
                    pdfLoadedDocument.DocumentInformation.Remove("Producer");
                    pdfLoadedDocument.DocumentInformation.Remove("Subject");
                    pdfLoadedDocument.DocumentInformation.Remove("CreationDate");

                    // The options are stored in the outer local, so the finally can null them
                    // after the await.
                    compressionOptions = new PdfCompressionOptions();
                    compressionOptions.RemoveMetadata = true;
                    pdfLoadedDocument.CompressionOptions = compressionOptions;
                    // The save goes back to the same path the document was loaded from,
                    // overwriting the file on disk while pdfLoadedDocument is still open.
                    pdfLoadedDocument.Save(currentTab.method_2());

                    ((MainWindow)App.object_0).Dispatcher.Invoke(new Action(RemoveMetadataProcess_Inner_1));
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("cActionSecurity:: RemoveMetadataProcess_Inner: ", ex, true);
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                }
            }

            // This runs on the UI thread through Dispatcher.Invoke, because it touches the viewer
            // control. It unloads the viewer if it is loaded, then reloads from the saved path.
            void RemoveMetadataProcess_Inner_1()
            {
                try
                {
                    // The viewer is unloaded only when it is already loaded, so Load always starts
                    // from an empty viewer.
                    if (currentTab.singleThumbDocViewer.IsLoaded)
                        currentTab.singleThumbDocViewer.Unload();

                    currentTab.singleThumbDocViewer.Load(currentTab.method_2());
                    // The shared cache entry keyed by method_0 is replaced with the viewer's newly
                    // loaded document, so later lookups get the reloaded instance instead of the
                    // one from before the save.
                    cGlobalSettings.dictionary_0[currentTab.method_0()] = currentTab.singleThumbDocViewer.LoadedDocument;
                }
                catch (Exception ex)
                {
                    // The failure is logged and the wait form closed. The Dispatcher.Invoke call
                    // then returns normally to the worker.
                    cGlobalSettings.cLogger_0.method_16("cActionSecurity:: RemoveMetadataProcess_Inner_1: ", ex, true);
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                }
            }
        }
    }
}
