/*
 * Wires the ribbon and File-menu buttons of the main window to the editor. The Convert, Security,
 * Forms, Tools and Merge buttons switch the editor into a work mode, and Split, Extract, Remove
 * and Rotate are page actions. The format menu items export through oMain.method_43, and other
 * handlers create a blank PDF, open a file or save. When tabs are open, the mode handlers raise
 * oMain above oHome and save and reload the active thumbnail view from
 * cGlobalSettings.smethod_126. Only if that succeeds do they set SelectionType, swap the action
 * panel and tag the view with an eMainAction. With no tabs they fall back to
 * SetSelectionTypeAndAdd, and most window state is reached through App.object_0 cast to
 * MainWindow.
 */
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.UserControls;
using AdvancedPDFEditor.Views;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.PdfViewer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IComponentConnector, IStyleConnector
    {
        #region Events

        #region Top Ribbon Menu's

        /// <summary>
        /// BtnConvert_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConvert_Click(object sender, RoutedEventArgs e)
        {
            // Declared outside the if so it is only assigned on the open-tabs path; the no-tabs
            // branch never fetches a thumbnail view.
            AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNail;

            try
            {
                // Open tabs decide the path: with at least one tab the current document is
                // switched into Convert mode in place, and with a null or empty tab list the
                // Convert panel is added through SetSelectionTypeAndAdd instead.
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    // The main editor gets z-index 101 and the home screen 100, so the editor is
                    // drawn on top of the home view while both stay in the tree.
                    Panel.SetZIndex(((MainWindow)App.object_0).oMain, 101);
                    Panel.SetZIndex(((MainWindow)App.object_0).oHome, 100);
                    ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
                    ((MainWindow)App.object_0).btnHome.Visibility = Visibility.Collapsed;
                    ((MainWindow)App.object_0).btnFile.Visibility = Visibility.Visible;
                    // Runs before SaveAndReload, so the save menu options are already updated even
                    // if the save step fails and the handler returns early.
                    this.UpdateSaveSaveAsOtherOptions(false);
                    // smethod_126 supplies the thumbnail view that SaveAndReload acts on and that
                    // later receives the mode tag and annotation reset.
                    ucSingleThumbNail = cGlobalSettings.smethod_126();
                    // A false result from SaveAndReload ends the handler through the else-return,
                    // skipping the panel swap and the tracking call below.
                    if (((MainWindow)App.object_0).oMain.SaveAndReload(ucSingleThumbNail))
                    {
                        ((PdfDocumentView)ucSingleThumbNail.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                        // Convert mode is recorded as selection type 7. The sibling handlers use 8
                        // for Security, 16 for Forms, 13 for Tools, 15 for Merge, and 9 to 12 for
                        // Split, Extract, Remove and Rotate.
                        this.SelectionType = 7;
                        ((MainWindow)App.object_0).oMain.stkChildrens.Children.Clear();
                        ((MainWindow)App.object_0).oMain.stkChildrens.Children.Add((UIElement)((MainWindow)App.object_0).ucAction_Convert_0);
                        ucSingleThumbNail.eMainAction_0 = eMainAction.Convert;
                        ((MainWindow)App.object_0).oMain.stkMain.Visibility = Visibility.Collapsed;
                        ((MainWindow)App.object_0).oMain.stkEdit.Visibility = Visibility.Collapsed;
                        // When oMain.bool_1 is false the property expander handler is invoked
                        // directly with a null event argument, so that handler must cope with null
                        // args.
                        if (!((MainWindow)App.object_0).oMain.bool_1)
                            ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click((object)((MainWindow)App.object_0).oMain.btnPropertyExpander, (RoutedEventArgs)null);
                        // method_80 is only called when the page rearranger list allows extended
                        // (multi-item) selection; in single or multiple mode it is skipped.
                        if (ucSingleThumbNail.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
                            ((MainWindow)App.object_0).oMain.method_80();
                        // An open signature list window is closed when entering this mode; when
                        // frmSignatureList_0 is null nothing happens.
                        if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                            ((MainWindow)App.object_0).frmSignatureList_0.Close();
                    }
                    else
                        return;
                }
                else
                    this.SetSelectionTypeAndAdd(eMainAction.Convert, (UserControl)((MainWindow)App.object_0).ucAction_Convert_0);
                // Tracking is reached on both the open-tabs success path and the no-tabs path, but
                // not when SaveAndReload returned false.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ConvertPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                // Any exception in the mode switch is logged with a handler prefix and swallowed,
                // so the UI may be left partly switched.
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnConvert_Click: ", ex, true);
            }
        }

        /// <summary>
        /// BtnSecurity_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSecurity_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as Convert, but targeting the Security panel and eMainAction.Security.
            AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNail;
            cTrackingParameters.eProductName eProductName;
            try
            {
                // With no open tabs the Security panel is added via SetSelectionTypeAndAdd instead
                // of the in-place switch.
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    Panel.SetZIndex(((MainWindow)App.object_0).oMain, 101);
                    Panel.SetZIndex(((MainWindow)App.object_0).oHome, 100);
                    ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
                    ((MainWindow)App.object_0).btnHome.Visibility = Visibility.Collapsed;
                    ((MainWindow)App.object_0).btnFile.Visibility = Visibility.Visible;
                    // The same order as Convert holds here: menu options are updated, then the
                    // thumbnail view is fetched and saved and reloaded before any panel change.
                    this.UpdateSaveSaveAsOtherOptions(false);
                    ucSingleThumbNail = cGlobalSettings.smethod_126();
                    if (((MainWindow)App.object_0).oMain.SaveAndReload(ucSingleThumbNail))
                    {
                        ((PdfDocumentView)ucSingleThumbNail.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                        // Security mode is stored as selection type 8.
                        this.SelectionType = 8;
                        ((MainWindow)App.object_0).oMain.stkChildrens.Children.Clear();
                        ((MainWindow)App.object_0).oMain.stkChildrens.Children.Add((UIElement)((MainWindow)App.object_0).ucAction_Security_0);
                        ucSingleThumbNail.eMainAction_0 = eMainAction.Security;
                        ((MainWindow)App.object_0).oMain.stkMain.Visibility = Visibility.Collapsed;
                        ((MainWindow)App.object_0).oMain.stkEdit.Visibility = Visibility.Collapsed;
                        if (!((MainWindow)App.object_0).oMain.bool_1)
                            ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click((object)((MainWindow)App.object_0).oMain.btnPropertyExpander, (RoutedEventArgs)null);
                        if (ucSingleThumbNail.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
                            ((MainWindow)App.object_0).oMain.method_80();
                        if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                            ((MainWindow)App.object_0).frmSignatureList_0.Close();
                    }
                    else
                        return;
                }
                else
                    this.SetSelectionTypeAndAdd(eMainAction.Security, (UserControl)((MainWindow)App.object_0).ucAction_Security_0);
                // The tracking arguments are built step by step here, but the call matches the
                // Convert handler apart from the SecureMenuBtn button name.
                cTracking cTracking0 = App.cTracking_0;
                string button = cTrackingParameters.eUTM_BTN_TYPE.SecureMenuBtn.ToString();
                eProductName = cTrackingParameters.eProductName.MainWindow;
                string ProductName = eProductName.ToString();
                cTracking0.method_0(button, ProductName, true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnSecurity_Click: ", ex, true);
            }
        }

        /// <summary>
        /// BtnForms_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnForms_Click(object sender, RoutedEventArgs e)
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNail;
            cTrackingParameters.eProductName eProductName;
            try
            {
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    Panel.SetZIndex(((MainWindow)App.object_0).oMain, 101);
                    Panel.SetZIndex(((MainWindow)App.object_0).oHome, 100);
                    ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
                    ((MainWindow)App.object_0).btnHome.Visibility = Visibility.Collapsed;
                    ((MainWindow)App.object_0).btnFile.Visibility = Visibility.Visible;
                    this.UpdateSaveSaveAsOtherOptions(false);
                    ucSingleThumbNail = cGlobalSettings.smethod_126();
                    // The Forms handler inverts the SaveAndReload test into an early return, with
                    // the same effect: a failed save leaves the current mode untouched and skips
                    // tracking.
                    if (!((MainWindow)App.object_0).oMain.SaveAndReload(ucSingleThumbNail))
                        return;
                    ((PdfDocumentView)ucSingleThumbNail.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                    // Forms mode is stored as selection type 16, not the next number after
                    // Security.
                    this.SelectionType = 16;
                    ((MainWindow)App.object_0).oMain.stkChildrens.Children.Clear();
                    ((MainWindow)App.object_0).oMain.stkChildrens.Children.Add((UIElement)((MainWindow)App.object_0).ucAction_Forms_0);
                    ucSingleThumbNail.eMainAction_0 = eMainAction.Forms;
                    ((MainWindow)App.object_0).oMain.stkMain.Visibility = Visibility.Collapsed;
                    ((MainWindow)App.object_0).oMain.stkEdit.Visibility = Visibility.Collapsed;
                    if (!((MainWindow)App.object_0).oMain.bool_1)
                        ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click((object)((MainWindow)App.object_0).oMain.btnPropertyExpander, (RoutedEventArgs)null);
                    if (ucSingleThumbNail.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
                        ((MainWindow)App.object_0).oMain.method_80();
                    if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                        ((MainWindow)App.object_0).frmSignatureList_0.Close();
                }
                else
                    this.SetSelectionTypeAndAdd(eMainAction.Forms, (UserControl)((MainWindow)App.object_0).ucAction_Forms_0);
                // Tracking uses the FormsBtn button name and is recorded only when the handler did
                // not return early.
                cTracking cTracking0 = App.cTracking_0;
                string button = cTrackingParameters.eUTM_BTN_TYPE.FormsBtn.ToString();
                eProductName = cTrackingParameters.eProductName.MainWindow;
                string ProductName = eProductName.ToString();
                cTracking0.method_0(button, ProductName, true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: BtnForms_Click: ", ex, true);
            }
        }

        /// <summary>
        /// BtnTools_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTools_Click(object sender, RoutedEventArgs e)
        {
            // The Tools handler has no try/catch, so any exception here propagates to the caller
            // instead of being logged.
            if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
            {
                Panel.SetZIndex(((MainWindow)App.object_0).oMain, 101);
                Panel.SetZIndex(((MainWindow)App.object_0).oHome, 100);
                ucSingleThumbNailView ucSingleThumbNail = cGlobalSettings.smethod_126();
                ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
                ((MainWindow)App.object_0).btnHome.Visibility = Visibility.Collapsed;
                ((MainWindow)App.object_0).btnFile.Visibility = Visibility.Visible;
                this.UpdateSaveSaveAsOtherOptions(false);
                // The thumbnail view is fetched before the header changes here, but the
                // save-and-reload gate still comes before any panel swap.
                if (!((MainWindow)App.object_0).oMain.SaveAndReload(ucSingleThumbNail))
                    return;
                ((PdfDocumentView)ucSingleThumbNail.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                // Tools mode is stored as selection type 13 and shows ucAction_Tools_0 in
                // stkChildrens.
                this.SelectionType = 13;
                ((MainWindow)App.object_0).oMain.stkChildrens.Children.Clear();
                ((MainWindow)App.object_0).oMain.stkChildrens.Children.Add((UIElement)((MainWindow)App.object_0).ucAction_Tools_0);
                ucSingleThumbNail.eMainAction_0 = eMainAction.Tools;
                ((MainWindow)App.object_0).oMain.stkMain.Visibility = Visibility.Collapsed;
                ((MainWindow)App.object_0).oMain.stkEdit.Visibility = Visibility.Collapsed;
                if (!((MainWindow)App.object_0).oMain.bool_1)
                    ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click((object)((MainWindow)App.object_0).oMain.btnPropertyExpander, (RoutedEventArgs)null);
                if (ucSingleThumbNail.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
                    ((MainWindow)App.object_0).oMain.method_80();
                if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                    ((MainWindow)App.object_0).frmSignatureList_0.Close();
            }
            else
                this.SetSelectionTypeAndAdd(eMainAction.Tools, (UserControl)((MainWindow)App.object_0).ucAction_Tools_0);
            // Tracking uses the ToolsMenuBtn name, after either the in-place switch or the
            // SetSelectionTypeAndAdd fallback.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ToolsMenuBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
        }

        /// <summary>
        /// BtnMerge_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMerge_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Merge does not add a panel to stkChildrens itself; on both branches it hands off
                // to oMain.btnCombine_Click with null arguments.
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    Panel.SetZIndex(((MainWindow)App.object_0).oMain, 101);
                    Panel.SetZIndex(((MainWindow)App.object_0).oHome, 100);
                    ucSingleThumbNailView ucSingleThumbNail = cGlobalSettings.smethod_126();
                    ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
                    ((MainWindow)App.object_0).btnHome.Visibility = Visibility.Collapsed;
                    ((MainWindow)App.object_0).btnFile.Visibility = Visibility.Visible;
                    this.UpdateSaveSaveAsOtherOptions(false);
                    // Only when the save and reload succeeds are selection type 15 and the Merge
                    // action set. On failure the handler falls through silently with no tracking
                    // call.
                    if (((MainWindow)App.object_0).oMain.SaveAndReload(ucSingleThumbNail))
                    {
                        ((PdfDocumentView)ucSingleThumbNail.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
                        this.SelectionType = 15;
                        // The Merge tag is set on the view before btnCombine_Click runs, so the
                        // combine handler can see eMainAction.Merge on it.
                        ucSingleThumbNail.eMainAction_0 = eMainAction.Merge;
                        ((MainWindow)App.object_0).oMain.btnCombine_Click(null, null);
                        ((MainWindow)App.object_0).oMain.stkMain.Visibility = Visibility.Collapsed;
                        ((MainWindow)App.object_0).oMain.stkEdit.Visibility = Visibility.Collapsed;
                        if (!((MainWindow)App.object_0).oMain.bool_1)
                            ((MainWindow)App.object_0).oMain.btnPropertyExpander_Click((object)((MainWindow)App.object_0).oMain.btnPropertyExpander, (RoutedEventArgs)null);
                        // Unlike the other mode handlers, Merge does not close the signature list
                        // window.
                        if (ucSingleThumbNail.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
                            ((MainWindow)App.object_0).oMain.method_80();
                    }
                }
                else
                {
                    ((MainWindow)App.object_0).oMain.btnCombine_Click(null, null);
                    ((MainWindow)App.object_0).oMain.grdBottom.Visibility = Visibility.Visible;
                    ((MainWindow)App.object_0).oMain.grdDropImage.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                // Merge sends no tracking event; any exception is only logged.
                cGlobalSettings.cLogger_0.method_16("MainWIndow:: BtnMerge_Click: ", ex, true);
            }
        }

        /// <summary>
        /// BtnSplit_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSplit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Split is a page action: it goes through the Pages mode first and then narrows
                // the selection type, so it needs no save or reload of its own.
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    // btnPages_Click runs first so the Pages view is active before the
                    // split-specific selection type and action are applied over it.
                    this.btnPages_Click((object)null, (RoutedEventArgs)null);
                    AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNail = cGlobalSettings.smethod_126();
                    // Selection type 9 marks Split, overriding whatever btnPages_Click set.
                    this.SelectionType = 9;
                    ucSingleThumbNail.eMainAction_0 = eMainAction.Split;
                    // Clearing the local has no effect on the view, which keeps the Split action
                    // tag.
                    ucSingleThumbNail = (AdvancedPDFEditor.Views.ucSingleThumbNailView)null;
                }
                else
                    this.SetSelectionTypeAndAdd(eMainAction.Views, (UserControl)null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: BtnSplit_Click: ", ex, true);
            }
        }

        /// <summary>
        /// BtnExtract_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExtract_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Extract follows the Split pattern: Pages mode first, then selection type 10 and
                // the Extract action on the thumbnail view.
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    this.btnPages_Click((object)null, (RoutedEventArgs)null);
                    AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNail = cGlobalSettings.smethod_126();
                    // Selection type 10 marks Extract.
                    this.SelectionType = 10;
                    ucSingleThumbNail.eMainAction_0 = eMainAction.Extract;
                    ucSingleThumbNail = (AdvancedPDFEditor.Views.ucSingleThumbNailView)null;
                }
                else
                    this.SetSelectionTypeAndAdd(eMainAction.Views, (UserControl)null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: BtnExtract_Click: ", ex, true);
            }
        }

        /// <summary>
        /// BtnRemove_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Remove follows the Split pattern with selection type 11 and eMainAction.Remove.
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    this.btnPages_Click((object)null, (RoutedEventArgs)null);
                    AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNail = cGlobalSettings.smethod_126();
                    // Selection type 11 marks Remove, set after the Pages switch so it is not
                    // overwritten.
                    this.SelectionType = 11;
                    ucSingleThumbNail.eMainAction_0 = eMainAction.Remove;
                    ucSingleThumbNail = (AdvancedPDFEditor.Views.ucSingleThumbNailView)null;
                }
                else
                    this.SetSelectionTypeAndAdd(eMainAction.Views, (UserControl)null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: BtnRemove_Click: ", ex, true);
            }
        }

        /// <summary>
        /// BtnRotate_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRotate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Rotate follows the Split pattern with selection type 12 and eMainAction.Rotate.
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    this.btnPages_Click((object)null, (RoutedEventArgs)null);
                    AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNail = cGlobalSettings.smethod_126();
                    // Selection type 12 marks Rotate.
                    this.SelectionType = 12;
                    ucSingleThumbNail.eMainAction_0 = eMainAction.Rotate;
                    ucSingleThumbNail = (AdvancedPDFEditor.Views.ucSingleThumbNailView)null;
                }
                else
                    this.SetSelectionTypeAndAdd(eMainAction.Views, (UserControl)null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: BtnRotate_Click: ", ex, true);
            }
        }

        #endregion Top Ribbon Menu's

        #region File Menu

        #region Save Process

        /// <summary>
        /// MnuWord_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuWord_Click(object sender, RoutedEventArgs e)
        {
            // Each export menu item only chooses a target format and passes it to oMain.method_43;
            // the conversion itself happens there.
            try
            {
                ((MainWindow)App.object_0).oMain.method_43(cClientEnum.eConvertExtensions.Docx);
            }
            catch (Exception ex)
            {
                // The log prefix is the handler name from nameof, so a rename updates the log text
                // too.
                cGlobalSettings.cLogger_0.method_16(nameof(mnuWord_Click), ex, true);
            }
        }

        /// <summary>
        /// MnuExcel_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).oMain.method_43(cClientEnum.eConvertExtensions.Xlsx);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(nameof(mnuExcel_Click), ex, true);
            }
        }

        /// <summary>
        /// MnuPPT_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuPPT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).oMain.method_43(cClientEnum.eConvertExtensions.Pptx);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(nameof(mnuPPT_Click), ex, true);
            }
        }

        /// <summary>
        /// MnuText_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).oMain.method_43(cClientEnum.eConvertExtensions.Txt);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(nameof(mnuText_Click), ex, true);
            }
        }

        /// <summary>
        /// MnuImage_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).oMain.method_43(cClientEnum.eConvertExtensions.Jpeg);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(nameof(mnuImage_Click), ex, true);
            }
        }

        /// <summary>
        /// MnuPDFA_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuPDFA_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // PDF/A export alone checks ApplicationShouldTrialExpire first; a true result
                // returns before method_43 is called.
                if (((MainWindow)App.object_0).ApplicationShouldTrialExpire())
                    return;
                ((MainWindow)App.object_0).oMain.method_43(cClientEnum.eConvertExtensions.pdf1a);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(nameof(mnuPDFA_Click), ex, true);
            }
        }

        /// <summary>
        /// MnuHtml_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuHtml_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).oMain.method_43(cClientEnum.eConvertExtensions.Html);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(nameof(mnuHtml_Click), ex, true);
            }
        }

        /// <summary>
        /// MnuSvg_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSvg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).oMain.method_43(cClientEnum.eConvertExtensions.Svg);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(nameof(mnuSvg_Click), ex, true);
            }
        }
        /// <summary>
        /// MnuEpub_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEpub_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).oMain.method_43(cClientEnum.eConvertExtensions.Epub);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(nameof(mnuEpub_Click), ex, true);
            }
        }

        /// <summary>
        /// MnuXps_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuXps_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).oMain.method_43(cClientEnum.eConvertExtensions.Xps);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(nameof(mnuXps_Click), ex, true);
            }
        }

        #endregion Save Process

        /// <summary>
        /// menuBlankPdf_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuBlankPdf_Click(object sender, RoutedEventArgs e)
        {
            // The three disposable objects are declared here so the finally block can release
            // whichever were created before a failure.
            MemoryStream memoryStream = (MemoryStream)null;
            PdfDocument document = (PdfDocument)null;
            PdfLoadedDocument pdfLoadedDocument = (PdfLoadedDocument)null;
            string str1 = string.Empty;
            string str2 = ".pdf";
            int number;
            try
            {
                // A true result from method_47 stops the blank-document flow before any file is
                // touched.
                if (((MainWindow)App.object_0).method_47())
                    return;
                // The file count seeds the numbering. With "New Document.pdf" and "New Document
                // (1).pdf" present the count is 2, so "New Document (2).pdf" is tried first, then
                // 3, 4 and so on while the name exists.
                string[] files = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "New Document*");
                // If no file matches, the plain name "New Document.pdf" is used without a number.
                if (files != null && ((IEnumerable<string>)files).Count<string>() > 0)
                {
                    // The count includes any file starting with "New Document", of any extension,
                    // so the first number tried can skip over unused numbers.
                    number = ((IEnumerable<string>)files).Count<string>();
                    str1 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "New Document (" + (object)number + ")" + str2);
                    // The loop moves past names that already exist, so an existing file is never
                    // overwritten, even when the matched files are numbered out of order.
                    while (System.IO.File.Exists(str1))
                    {
                        ++number;
                        str1 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "New Document (" + (object)number + ")" + str2);
                    }
                }
                else
                    str1 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "New Document" + str2);
                // A one-page document is built in memory and then reloaded as a loaded document,
                // so the saved file comes from the loaded-document save path.
                memoryStream = new MemoryStream();
                document = new PdfDocument();
                document.Pages.Add();
                document.Save((Stream)memoryStream);
                // Loads the in-memory PDF just written by document.Save.
                pdfLoadedDocument = new PdfLoadedDocument((Stream)memoryStream);
                // When smethod_101 returns true the conformance level is cleared to None before
                // saving; otherwise it keeps what loading produced.
                if (cGlobalSettings.smethod_101())
                    pdfLoadedDocument.Conformance = PdfConformanceLevel.None;
                // Writes the new blank file to the user's Personal folder at the chosen path.
                pdfLoadedDocument.Save(str1);
                pdfLoadedDocument.Dispose();
                // Setting the reference to null after disposal keeps the finally block from
                // disposing the loaded document a second time.
                pdfLoadedDocument = null;
                // cHome_0 is created on demand, so opening the new file works even if the home
                // helper was never set up.
                if (((MainWindow)App.object_0).cHome_0 == null)
                    ((MainWindow)App.object_0).cHome_0 = new cHome();
                ((MainWindow)App.object_0).cHome_0.OpenPDFFile(str1);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16(nameof(menuBlankPdf_Click), ex, true);
            }
            finally
            {
                // Each cleanup step is null-checked because a failure can happen before any of
                // these objects exist.
                if (pdfLoadedDocument != null)
                    pdfLoadedDocument.Dispose();
                if (document != null)
                    document.Close(true);
                if (memoryStream != null)
                    memoryStream.Dispose();
                // Nulling the locals after disposal only drops the references; the objects are
                // already released above.
                memoryStream = (MemoryStream)null;
                document = (PdfDocument)null;
                pdfLoadedDocument = (PdfLoadedDocument)null;
                str2 = (string)null;
                str1 = (string)null;
            }
        }

        #region OPEN

        /// <summary>
        /// MenuOpenRecent_SubmenuOpened
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuOpenRecent_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).oMain.method_4();
        }

        /// <summary>
        /// CmdExecuted_Open
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdExecuted_Open(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The open command shows the file dialog through cHome_0, then resets the window to
            // the Views action and Home navigation, then calls method_4, the same call the Open
            // Recent submenu makes.
            try
            {
                ((MainWindow)App.object_0).cHome_0.ShowPDFFileDialog();
                ((MainWindow)App.object_0).DefaultSettings(eMainAction.Views, eLeftNavigation.Home);
                ((MainWindow)App.object_0).oMain.method_4();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain::CmdExecuted_Open:", ex, true);
            }
        }

        /// <summary>
        /// CmdExecuted_Save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdExecuted_Save(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The save command reuses the header's save button handler with null sender and args,
            // so both paths run the same save logic.
            this.oHeader.btnSave_Click(null, null);
        }

        #endregion OPEN
        #endregion File Menu
        #endregion Events
    }
}
