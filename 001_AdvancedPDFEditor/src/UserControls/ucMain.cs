/*
 * Handles the main control's side-panel buttons (comments, page thumbnails, bookmarks), the
 * settings and about buttons, and stepping through search results. It also fills the bookmark tree
 * and converts the open document to one other format. Most handlers get the current view from
 * cGlobalSettings.smethod_126 and only go on when SaveAndReload on the main control returns true.
 * They then clear the editing and form-field mode flags on MainWindow, switch the side grids and
 * report the click through App.cTracking_0. The ucMain field bool_0 is shared by these handlers
 * and records whether the side column is collapsed: method_40 toggles it, and the panel buttons
 * clear it when switching from another panel. method_43 shows a progress window through method_45,
 * waits a second, runs the conversion on a worker thread and then shows a one-file summary.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Syncfusion.Windows.Controls.Input;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.ControlMethods;
using Syncfusion.Windows.PdfViewer;
using AdvancedPDFEditor.Nags;
using AdvancedPDFEditor.Views;
using Syncfusion.Licensing;
using System.Security;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Graphics;
using System.Windows.Interop;
using System.ServiceProcess;
using System.Management;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Controls.Primitives;
using System.Net.Http;
using System.Runtime.CompilerServices;
using AdvancedPDFEditor.UserControls;
using System.Net.Http.Headers;
using System.Web.Script.Serialization;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucMain.xaml
    /// </summary>
    public partial class ucMain : UserControl
    {
        /// <summary>
        /// Switches the side panel to comments. The mode reset and panel change happen only when
        /// SaveAndReload returns true for the current view; otherwise nothing changes and nothing
        /// is tracked. Any exception is logged through cLogger_0.method_16 and not rethrown.
        /// </summary>
        private void btnComment_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
                // The chained assignment after this check is evaluated right to left, so all six
                // flags on the edit, annotate and form action objects end up false. After that, no
                // text, callout, note or form-field placement mode is left active when the panel
                // changes.
                if (((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(oView))
                {
                    ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = ((MainWindow)App.object_0).cActionEdit_0.bText = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = ((MainWindow)App.object_0).cActionForm_0.bText = ((MainWindow)App.object_0).cActionForm_0.bRadio = ((MainWindow)App.object_0).cActionForm_0.bCheck = false;

                    // This line and the following ones up to the AnnotationMode reset put the
                    // viewer back into plain viewing: no forced cursor, no sub action and no
                    // annotation mode.
                    cGlobalSettings.bool_1 = false;
                    oView.singleThumbDocViewer.ForceCursor = false;
                    oView.eMainSubAction_0 = eMainSubAction.None;
                    // SelectionTypeLeftNavigate records which button was used last; in this file 0
                    // is comments, 1 thumbnails, 2 bookmarks, 4 settings and 5 about.
                    SelectionTypeLeftNavigate = 0;
                    oView.singleThumbDocViewer.AnnotationMode = PdfViewerAnnotationMode.None;
                    if (oView != null)
                    {
                        // When another panel (pages, bookmarks or signatures) is open, the click
                        // is a switch and not a toggle. The side column is forced open at
                        // 1*:16px:3* and bool_0 is cleared, so the next toggle collapses it.
                        // Example: in a 1000px grid the two star columns share 984px, giving 246px
                        // and 738px.
                        if (oView.grdPages.Visibility == Visibility.Visible || oView.grdBookmarks.Visibility == Visibility.Visible||oView.grdDigiSign.Visibility==Visibility.Visible)
                        {
                            bool_0 = false;
                            oView.grdMainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
                            oView.grdMainGrid.ColumnDefinitions[1].Width = new GridLength(16, GridUnitType.Pixel);
                            oView.grdMainGrid.ColumnDefinitions[2].Width = new GridLength(3, GridUnitType.Star);
                            PDFActionManager.smethod_1().LoadComments();
                        }
                        else
                        {
                            // When comments are already showing, or no panel is, method_40 toggles
                            // the column. Comments are reloaded only if the column ended up
                            // expanded (bool_0 false), so collapsing the column does not reload
                            // them.
                            method_40(oView);
                            if (!bool_0)
                                PDFActionManager.smethod_1().LoadComments();
                        }
                    }
                    // Whichever branch ran, the comments grid becomes the only visible side grid
                    // and the rearranger list returns to single selection.
                    oView.grdPages.Visibility = Visibility.Collapsed;
                    oView.grdBookmarks.Visibility = Visibility.Collapsed;
                    oView.grdComments.Visibility = Visibility.Visible;
                    oView.grdDigiSign.Visibility = Visibility.Collapsed;
                    oView.lstpdfRearranger.SelectionMode = SelectionMode.Single;
                    oView.eLeftNavigation_0 = eLeftNavigation.Home;

                    // An open signature list window is closed whenever this panel change goes
                    // through.
                    if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                        ((MainWindow)App.object_0).frmSignatureList_0.Close();
                    // Reports the click through App.cTracking_0.method_0 with the comment button
                    // type and MainWindow as product name; this runs only after the panel change
                    // succeeded.
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CommentBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnComment_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Switches the side panel to page thumbnails. It uses the same save gate and mode reset as
        /// btnComment_Click. In addition, setPdfPages builds the page list when the view's bool_4
        /// is false, before any layout change.
        /// </summary>
        internal void btnThumbnail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
                if (((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(oView))
                {
                    if (!oView.bool_4)
                        oView.setPdfPages();
                    ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = ((MainWindow)App.object_0).cActionEdit_0.bText = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = ((MainWindow)App.object_0).cActionForm_0.bText = ((MainWindow)App.object_0).cActionForm_0.bRadio = ((MainWindow)App.object_0).cActionForm_0.bCheck = false;
                    cGlobalSettings.bool_1 = false;
                    oView.singleThumbDocViewer.ForceCursor = false;
                    oView.eMainSubAction_0 = eMainSubAction.None;
                    SelectionTypeLeftNavigate = 1;
                    oView.singleThumbDocViewer.AnnotationMode = PdfViewerAnnotationMode.None;
                    if (oView != null)
                    {
                        // This is the same switch-versus-toggle rule as for comments. No extra
                        // load follows here, because the thumbnails come from setPdfPages above.
                        if (oView.grdBookmarks.Visibility == Visibility.Visible || oView.grdComments.Visibility == Visibility.Visible||oView.grdDigiSign.Visibility==Visibility.Visible)
                        {
                            bool_0 = false;
                            oView.grdMainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
                            oView.grdMainGrid.ColumnDefinitions[1].Width = new GridLength(16, GridUnitType.Pixel);
                            oView.grdMainGrid.ColumnDefinitions[2].Width = new GridLength(3, GridUnitType.Star);

                        }
                        else 
                        {
                            method_40(oView);

                        }
                    }
                    oView.grdPages.Visibility = Visibility.Visible;
                    // Fixes the header row of the pages grid at 35px. Together with the margin
                    // reset below, the thumbnail list starts from the same layout on every visit.
                    oView.grdPages.RowDefinitions[0].Height = new GridLength(35, GridUnitType.Pixel);
                    oView.grdBookmarks.Visibility = Visibility.Collapsed;
                    oView.grdComments.Visibility = Visibility.Collapsed;
                    oView.grdDigiSign.Visibility = Visibility.Collapsed;
                    oView.lstpdfRearranger.SelectionMode = SelectionMode.Single;
                    oView.lstpdfRearranger.Margin = new Thickness(0);
                    oView.eLeftNavigation_0 = eLeftNavigation.Pages;

                    if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                        ((MainWindow)App.object_0).frmSignatureList_0.Close();
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.PageThumbBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                }
            }
            catch (Exception ex)
            {
                // On failure, the error is logged first. Then, on the UI thread, the view's
                // navigation state is still set to Pages, so eLeftNavigation_0 matches the pressed
                // button even if the panel setup threw partway.
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnThumbnail_Click: ", ex, true);
                App.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
                    oView.eLeftNavigation_0 = eLeftNavigation.Pages;
                }));
            }
        }

        /// <summary>
        /// Switches the side panel to bookmarks. When MainWindow.method_47 returns true, the whole
        /// panel setup is skipped, but the signature list is still closed and the click is still
        /// tracked. When SaveAndReload returns false, the method returns and nothing is tracked.
        /// </summary>
        internal void btnBookmark_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.object_0).method_47())
                {
                    ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
                    if (((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(oView))
                    {
                        // Special case for when the view's bool_6 is set and string_2 is empty:
                        // the bookmarks grid is shown on the UI thread first. If MainWindow.int_0
                        // is 3, the wait window (if any) is closed and the method returns without
                        // the mode reset, layout change or tracking. With any other int_0 it
                        // continues into the normal path.
                        if ((oView.bool_6) && (string.IsNullOrEmpty(oView.string_2)))
                        {
                            App.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                oView.grdBookmarks.Visibility = Visibility.Visible;
                            }));
                            if (((MainWindow)App.object_0).int_0 == 3)
                            {
                                if (((MainWindow)App.object_0).frmWait_0 != null)
                                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
                                return;
                            }
                        }
                        ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = ((MainWindow)App.object_0).cActionEdit_0.bText = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = ((MainWindow)App.object_0).cActionForm_0.bText = ((MainWindow)App.object_0).cActionForm_0.bRadio = ((MainWindow)App.object_0).cActionForm_0.bCheck = false;
                        cGlobalSettings.bool_1 = false;
                        oView.singleThumbDocViewer.ForceCursor = false;
                        oView.eMainSubAction_0 = eMainSubAction.None;
                        SelectionTypeLeftNavigate = 2;
                        oView.singleThumbDocViewer.AnnotationMode = PdfViewerAnnotationMode.None;
                        if (oView != null)
                        {
                            // This is the same switch-versus-toggle rule as the other panel
                            // buttons. Only the grids change here; the bookmark tree itself is
                            // filled by method_41.
                            if (oView.grdPages.Visibility == Visibility.Visible || oView.grdComments.Visibility == Visibility.Visible||oView.grdDigiSign.Visibility==Visibility.Visible)
                            {
                                bool_0 = false;
                                oView.grdMainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
                                oView.grdMainGrid.ColumnDefinitions[1].Width = new GridLength(16, GridUnitType.Pixel);
                                oView.grdMainGrid.ColumnDefinitions[2].Width = new GridLength(3, GridUnitType.Star);

                            }
                            else
                            {
                                method_40(oView);

                            }
                        }
                        oView.grdPages.Visibility = Visibility.Collapsed;
                        oView.grdBookmarks.Visibility = Visibility.Visible;

                        oView.grdComments.Visibility = Visibility.Collapsed;
                        oView.grdDigiSign.Visibility = Visibility.Collapsed;
                        oView.eLeftNavigation_0 = eLeftNavigation.Bookmarks;
                    }
                    else
                        return;
                }
                if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                    ((MainWindow)App.object_0).frmSignatureList_0.Close();

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.BookmarksBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);



            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnBookmark_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Opens the settings window on the General tab. Unlike the panel buttons, there is no
        /// SaveAndReload gate: the mode flags are cleared and method_80 runs unconditionally before
        /// the window is shown.
        /// </summary>
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
                ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = ((MainWindow)App.object_0).cActionEdit_0.bText = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = ((MainWindow)App.object_0).cActionForm_0.bText = ((MainWindow)App.object_0).cActionForm_0.bRadio = ((MainWindow)App.object_0).cActionForm_0.bCheck = false;
                cGlobalSettings.bool_1 = false;
                oView.singleThumbDocViewer.ForceCursor = false;
                oView.eMainSubAction_0 = eMainSubAction.None;
                method_80();
                SelectionTypeLeftNavigate = 4;
                oView.singleThumbDocViewer.AnnotationMode = PdfViewerAnnotationMode.None;
                if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                    ((MainWindow)App.object_0).frmSignatureList_0.Close();
                ((MainWindow)App.object_0).Show_Setting((Window)App.object_0, frmSettings.enSettingsTabs.GeneralSetting);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SettingBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnSettings_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Opens the about window after the same mode reset as settings, but without method_80 and
        /// without a save gate.
        /// </summary>
        private void btnAboutUs_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
                ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = ((MainWindow)App.object_0).cActionEdit_0.bText = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = ((MainWindow)App.object_0).cActionForm_0.bText = ((MainWindow)App.object_0).cActionForm_0.bRadio = ((MainWindow)App.object_0).cActionForm_0.bCheck = false;
                cGlobalSettings.bool_1 = false;
                oView.singleThumbDocViewer.ForceCursor = false;
                oView.eMainSubAction_0 = eMainSubAction.None;
                SelectionTypeLeftNavigate = 5;
                oView.singleThumbDocViewer.AnnotationMode = PdfViewerAnnotationMode.None;
                if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                    ((MainWindow)App.object_0).frmSignatureList_0.Close();
                ((MainWindow)App.object_0).Show_AboutUs((Window)App.object_0);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AboutUsSettingBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnAboutUs_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Handles the next-search button. After the save gate and mode reset, if the rearranger
        /// uses extended selection, the toolbar is switched: method_80 runs,
        /// MainWindow.SelectionType becomes 3, stkChildrens holds only ucAction_Views_0, and
        /// stkMain and stkEdit are hidden.
        /// </summary>
        private void btnNextSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
                if (((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(oView))
                {
                    ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = ((MainWindow)App.object_0).cActionEdit_0.bText = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = ((MainWindow)App.object_0).cActionForm_0.bText = ((MainWindow)App.object_0).cActionForm_0.bRadio = ((MainWindow)App.object_0).cActionForm_0.bCheck = false;
                    cGlobalSettings.bool_1 = false;
                    oView.singleThumbDocViewer.ForceCursor = false;
                    oView.eMainSubAction_0 = eMainSubAction.None;
                    if (oView.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
                    {
                        method_80();
                        oView.singleThumbDocViewer.AnnotationMode = PdfViewerAnnotationMode.None;
                        ((MainWindow)App.object_0).SelectionType = 3;
                        // Clearing first leaves ucAction_Views_0 as the only child. WPF refuses to
                        // add an element that is still a panel's child, so clearing also detaches
                        // it if stkChildrens already held it.
                        stkChildrens.Children.Clear();
                        stkChildrens.Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
                        stkMain.Visibility = Visibility.Collapsed;
                        stkEdit.Visibility = Visibility.Collapsed;
                    }
                    // The search step is handed to PDFActionManager.smethod_1().method_11 with the
                    // value of cGlobalSettings.smethod_124(). The previous-search handler calls
                    // method_10 with the same argument instead.
                    PDFActionManager.smethod_1().method_11(cGlobalSettings.smethod_124());
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SearchNextBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnNextSearch_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Mirrors btnNextSearch_Click, written with an early return when SaveAndReload is false;
        /// the only other differences are method_10 and the tracked button type.
        /// </summary>
        private void btnPreviousSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
                if (!((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(oView))
                {
                    return;
                }
                ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = ((MainWindow)App.object_0).cActionEdit_0.bText = ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = ((MainWindow)App.object_0).cActionForm_0.bText = ((MainWindow)App.object_0).cActionForm_0.bRadio = ((MainWindow)App.object_0).cActionForm_0.bCheck = false;
                cGlobalSettings.bool_1 = false;
                oView.singleThumbDocViewer.ForceCursor = false;
                oView.eMainSubAction_0 = eMainSubAction.None;
                if (oView.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
                {
                    method_80();
                    oView.singleThumbDocViewer.AnnotationMode = PdfViewerAnnotationMode.None;
                    ((MainWindow)App.object_0).SelectionType = 3;
                    stkChildrens.Children.Clear();
                    stkChildrens.Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
                    stkMain.Visibility = Visibility.Collapsed;
                    stkEdit.Visibility = Visibility.Collapsed;
                }
                PDFActionManager.smethod_1().method_10(cGlobalSettings.smethod_124());
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SearchPreviousBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnPreviousSearch_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Toggles the side column of the view's main grid. bool_0 true means the column is
        /// collapsed: it is then opened to 1*:16px:3* and bool_0 is cleared. Otherwise the first
        /// column gets 0* width, the last takes all remaining space at 1*, and bool_0 is set. The
        /// 16px middle column stays in both states. Example: in an 800px grid, open gives 196px and
        /// 588px, collapsed gives 0px and 784px.
        /// </summary>
        public void method_40(ucSingleThumbNailView ucSingleThumbNailView_0)
        {
            try
            {
                if (bool_0)
                {
                    bool_0 = false;
                    ucSingleThumbNailView_0.grdMainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
                    ucSingleThumbNailView_0.grdMainGrid.ColumnDefinitions[1].Width = new GridLength(16, GridUnitType.Pixel);
                    ucSingleThumbNailView_0.grdMainGrid.ColumnDefinitions[2].Width = new GridLength(3, GridUnitType.Star);
                }
                else
                {
                    ucSingleThumbNailView_0.grdMainGrid.ColumnDefinitions[0].Width = new GridLength(0, GridUnitType.Star);
                    ucSingleThumbNailView_0.grdMainGrid.ColumnDefinitions[1].Width = new GridLength(16, GridUnitType.Pixel);
                    ucSingleThumbNailView_0.grdMainGrid.ColumnDefinitions[2].Width = new GridLength(1, GridUnitType.Star);
                    bool_0 = true;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: SetThumbnailStrecter: ", ex, true);
            }
        }
        /// <summary>
        /// Rebuilds the view's bookmark tree from the current document's top-level bookmarks and
        /// their children. Every UI change goes through a synchronous Dispatcher.Invoke, so the
        /// method can run on a worker thread. Reading the document happens on the calling thread.
        /// </summary>
        internal void method_41()
        {
            PdfLoadedDocument oDoc = null;
            PdfBookmarkBase oBookmarks = null;
            try
            {
                ucSingleThumbNailView oCurrentView = cGlobalSettings.smethod_126();
                // The document as the view holds it, with its unsaved bookmark changes; the file before it is loaded.
                if (oCurrentView.singleThumbDocViewer.LoadedDocument != null)
                    oDoc = oCurrentView.singleThumbDocViewer.LoadedDocument;
                else if (!string.IsNullOrEmpty(oCurrentView.string_1))
                    oDoc = new PdfLoadedDocument(oCurrentView.method_2(), oCurrentView.string_1);
                else
                    oDoc = new PdfLoadedDocument(oCurrentView.method_2());
                oBookmarks = oDoc.Bookmarks;
                // With no bookmarks, the tree is emptied and the no-bookmarks element is shown
                // instead of the pane and its scroll viewer. Otherwise the reverse happens, and
                // the tree is cleared before items are added, so repeated calls do not duplicate
                // entries.
                if (oBookmarks.Count <= 0)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        oCurrentView.tvBookmarks.Items.Clear();
                        oCurrentView.m_bookmarksPane.Visibility = Visibility.Collapsed;
                        oCurrentView.Bookmarks_ScrollViewer.Visibility = Visibility.Collapsed;
                        oCurrentView.m_nobookmarks.Visibility = Visibility.Visible;
                    }));
                }
                else
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        oCurrentView.tvBookmarks.Items.Clear();
                        oCurrentView.m_bookmarksPane.Visibility = Visibility.Visible;
                        oCurrentView.Bookmarks_ScrollViewer.Visibility = Visibility.Visible;
                        oCurrentView.m_nobookmarks.Visibility = Visibility.Collapsed;
                    }));
                    for (int i = 0; i < oBookmarks.Count; i++)
                    {
                        // Each top-level bookmark gets its own Invoke. obj is declared inside the
                        // loop, so every lambda captures its own bookmark and not the loop's last
                        // one.
                        PdfBookmark obj = (PdfBookmark)oBookmarks[i];
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            TreeViewItem itm = new TreeViewItem();
                            itm.Header = obj.Title;
                            itm.ItemsSource = obj;

                            // When cGlobalSettings.bool_13 is set, the item text uses the brush
                            // parsed from the first entry of cGlobalSettings.hexColor. The "as"
                            // cast gives null if the converter returns something other than a
                            // SolidColorBrush.
                            if (cGlobalSettings.bool_13)
                            {
                                itm.Foreground = new System.Windows.Media.BrushConverter().ConvertFrom(cGlobalSettings.hexColor[0]) as SolidColorBrush;
                            }
                            oCurrentView.tvBookmarks.Items.Add(itm);
                            // The style is looked up at run time with TryFindResource; if the key
                            // is missing, null is assigned and the default item style applies. The
                            // -27 left padding and -6 top margin shift each item left and up
                            // relative to that style.
                            itm.Style = Application.Current.TryFindResource("BookmarkstyleTreeView") as Style;
                            itm.Padding = new Thickness(-27, 0, 0, 0);
                            itm.Margin = new Thickness(12, -6, 0, 0);
                            // Children are added recursively by AddSubBookmarktoTreeView, which
                            // gets the same bool_13 flag so sub-items follow the same colour rule.
                            // The top item is expanded afterwards.
                            for (int j = 0; j < obj.Count; j++)
                            {
                                AddSubBookmarktoTreeView(itm, obj[j], cGlobalSettings.bool_13);
                            }
                            itm.IsExpanded = true;
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: ExportBookmarks: ", ex, true);
            }
            finally
            {
                // Only the local references are dropped here. When oDoc came from the viewer, the
                // viewer's document is left as it was.
                oDoc = null;
                oBookmarks = null;
            }
        }

        /// <summary>
        /// Searches a bookmark subtree depth first for an entry whose Title equals string_1 exactly
        /// (ordinal string equality) and writes it to pdfBookmark_1, which stays unchanged if
        /// nothing matches. When the node itself matches, only its first child is searched before
        /// the loop stops; otherwise every child is searched, and a later match overwrites an
        /// earlier one. Example: for root "A" with children "B" and "C", searching "C" recurses
        /// into B with no match, then into C, which sets pdfBookmark_1.
        /// </summary>
        public void method_42(PdfBookmark pdfBookmark_0, string string_1, ref PdfBookmark pdfBookmark_1)
        {
            bool bFound = false; ;
            PdfBookmark oChild;
            if (pdfBookmark_0.Title ==  string_1)
            {
                pdfBookmark_1 = pdfBookmark_0;
                bFound = true;
            }
            for (int i = 0; i < ((PdfBookmarkBase)pdfBookmark_0).Count; i++)
            {
                oChild = ((PdfBookmarkBase)pdfBookmark_0)[i];
                method_42(oChild, string_1, ref pdfBookmark_1);
                if (bFound) { break; }
            }
        }

        /// <summary>
        /// Open the Batch Convert window
        /// </summary>
        public void BatchConvert(int formatIndex = 0)
        {
            // Nothing happens when MainWindow.method_47 returns true. Otherwise each call creates
            // a new frmBatchConvert, sets bHomePageDefault and the requested format index (default
            // 0), stores it on MainWindow and shows it through Show_Progress with no owner.
            if (!((MainWindow)App.object_0).method_47())
            {
                ((MainWindow)App.object_0).frmBatchConvert_0 = new frmBatchConvert();
                ((MainWindow)App.object_0).frmBatchConvert_0.bHomePageDefault = true;
                ((MainWindow)App.object_0).frmBatchConvert_0.formatIndex = formatIndex;
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchConvert_0, null, true);
            }
        }
        /// <summary>
        /// Converts the open document to the chosen format. Being async void, it cannot be awaited
        /// by callers. Order: build cPdfDetails, map the extension to an action, set
        /// MainWindow.bool_0, show the progress window, wait, convert on the thread pool, clear the
        /// flag, call method_46 and show the summary. It returns at once when there is no current
        /// view.
        /// </summary>
        internal async void method_43(cClientEnum.eConvertExtensions eConvertExtensions_0)
        {
            ucSingleThumbNailView view = cGlobalSettings.smethod_126();
            if (view == null)
                return;
            string path = view.method_2();
            // The password is filled only when the view's bool_0 marks the file as protected;
            // otherwise an empty string is passed.
            cPdfDetails pdfDetails = new cPdfDetails
            {
                fileName = System.IO.Path.GetFileName(path),
                filePath = path,
                folderPath = System.IO.Path.GetDirectoryName(path),
                IsProtected = view.bool_0,
                password = view.bool_0 ? view.string_1 : string.Empty
            };
            string strOutputFolder = pdfDetails.folderPath;
            // Examples: Docx gives ".docx", gif gives ".gif" and dxf gives ".dxf". The PDF/A
            // members also get an extension, but the default branch below does not pass it on.
            string ext = "." + eConvertExtensions_0.ToString().ToLower();
            eActionConvert action = eActionConvert.None;
            bool result = false;
            // Several extensions share one action: Doc and Docx map to ToWord, and the six image
            // types map to ToImage. Any member not listed falls into the default, ToPDFA.
            switch (eConvertExtensions_0)
            {
                case cClientEnum.eConvertExtensions.Docx:
                case cClientEnum.eConvertExtensions.Doc:
                    action = eActionConvert.ToWord;
                    break;
                case cClientEnum.eConvertExtensions.Xlsx:
                case cClientEnum.eConvertExtensions.Xls:
                    action = eActionConvert.ToExcel;
                    break;
                case cClientEnum.eConvertExtensions.Pptx:
                case cClientEnum.eConvertExtensions.Ppt:
                    action = eActionConvert.ToPPT;
                    break;
                case cClientEnum.eConvertExtensions.Jpg:
                case cClientEnum.eConvertExtensions.Jpeg:
                case cClientEnum.eConvertExtensions.Png:
                case cClientEnum.eConvertExtensions.Tiff:
                case cClientEnum.eConvertExtensions.Bmp:
                case cClientEnum.eConvertExtensions.gif:
                    action = eActionConvert.ToImage;
                    break;
                case cClientEnum.eConvertExtensions.Txt:
                    action = eActionConvert.ToText;
                    break;
                case cClientEnum.eConvertExtensions.Html:
                    action = eActionConvert.ToHTML;
                    break;
                case cClientEnum.eConvertExtensions.Epub:
                    action = eActionConvert.ToEPUB;
                    break;
                case cClientEnum.eConvertExtensions.Svg:
                    action = eActionConvert.ToSVG;
                    break;
                case cClientEnum.eConvertExtensions.Xps:
                    action = eActionConvert.ToXPS;
                    break;
                case cClientEnum.eConvertExtensions.dxf:
                    action = eActionConvert.ToCAD;
                    break;
                default:
                    action = eActionConvert.ToPDFA;
                    break;
            }
            ((MainWindow)App.object_0).bool_0 = true;
            method_45(action);
            // Awaiting the one-second delay hands control back to the UI thread after the progress
            // window is shown. The conversion then runs on a thread-pool thread through Task.Run,
            // and result and strOutputFolder are read from the lambda's captured variables after
            // the await.
            await method_44();
            await Task.Run(() =>
            {
                // Each converter takes strOutputFolder by ref, so the output location it reports
                // is what the summary later reads.
                PdfConvert convert = PdfConvert.GetInstance();
                switch (action)
                {
                    case eActionConvert.ToWord:
                        result = convert.PdfToWordAspose(pdfDetails, ref strOutputFolder, ext);
                        break;
                    case eActionConvert.ToExcel:
                        result = convert.PdfToExcelAspose(pdfDetails, ref strOutputFolder, ext);
                        break;
                    case eActionConvert.ToPPT:
                        result = convert.PdfToPptAspose(pdfDetails, ref strOutputFolder, ext);
                        break;
                    case eActionConvert.ToImage:
                        result = convert.PdfToImagesAspose(pdfDetails, ref strOutputFolder, ext);
                        break;
                    case eActionConvert.ToText:
                        result = convert.PdfToText(pdfDetails, ref strOutputFolder, ext);
                        break;
                    case eActionConvert.ToHTML:
                        result = convert.PdfToOtherAspose(pdfDetails, ref strOutputFolder, ext, Aspose.Pdf.SaveFormat.Html);
                        break;
                    case eActionConvert.ToEPUB:
                        result = convert.PdfToEPUBAspose(pdfDetails, ref strOutputFolder, ext, Aspose.Pdf.SaveFormat.Epub);
                        break;
                    case eActionConvert.ToSVG:
                        result = convert.PdfToSVGAspose(pdfDetails, ref strOutputFolder, ext);
                        break;
                    case eActionConvert.ToXPS:
                        result = convert.PdfToOtherAspose(pdfDetails, ref strOutputFolder, ext, Aspose.Pdf.SaveFormat.Xps);
                        break;
                    case eActionConvert.ToCAD:
                        result = convert.PdfToCADAspose(pdfDetails, ref strOutputFolder, ext);
                        break;
                    default:
                        // The PDF/A level counts from pdf1a. For example, pdf1a itself gives 0 + 1
                        // = 1, and a member whose value is one above pdf1a gives 2.
                        result = convert.PdfTopdfAAspose(pdfDetails, ref strOutputFolder, (int)eConvertExtensions_0 - (int)cClientEnum.eConvertExtensions.pdf1a + 1);
                        break;
                }
            });
            ((MainWindow)App.object_0).bool_0 = false;
            // method_46 runs after MainWindow.bool_0 is cleared and before the summary is built.
            method_46();
            BatchSummaryData batchSummaryData = new BatchSummaryData();
            batchSummaryData.ActionConvert = action;
            batchSummaryData.TotalFiles = 1;
            // The summary always counts exactly one file; result decides whether it is counted as
            // successful or failed.
            batchSummaryData.SuccessfulFiles = result ? 1 : 0;
            batchSummaryData.FailedFiles = result ? 0 : 1;
            batchSummaryData.OutputSourceFolder = true;
            // OutputPath is the parent directory of whatever strOutputFolder holds after
            // conversion. For example, a value of "Docs\report" gives "Docs".
            batchSummaryData.OutputPath = System.IO.Path.GetDirectoryName(strOutputFolder);
            // The global batch-process kind is set to Convert before the summary window is opened.
            cGlobalSettings.eBatchProcess_0 = eBatchProcess.Convert;
            ((MainWindow)App.object_0).ShowBatchProcessSummary((Window)App.object_0, batchSummaryData);
        }

        /// <summary>
        /// Wait for some time
        /// </summary>
        /// <returns></returns>
        async Task<bool> method_44()
        {
            // Waits one second without blocking the calling thread; the returned true carries no
            // other information.
            await Task.Delay(1000);
            return true;
        }

        public void BatchCreate()
        {
            // Follows the same pattern as BatchConvert, without a format index: nothing happens
            // when method_47 returns true; otherwise a new frmBatchCreate is created with
            // bHomePageDefault set and shown with no owner.
            if (!((MainWindow)App.object_0).method_47())
            {
                ((MainWindow)App.object_0).frmBatchCreate_0 = new frmBatchCreate();
                ((MainWindow)App.object_0).frmBatchCreate_0.bHomePageDefault = true;
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmBatchCreate_0, null, true);
            }
        }

        /// <summary>
        /// Open NagConvertProgress window with required message
        /// </summary>
        /// <param name="eActionConvert_0"></param>
        internal void method_45(eActionConvert eActionConvert_0)
        {
            // Only the reference to a previous progress window is dropped here; it is not closed.
            // A new NagConvertProgress is then built for the action and shown through
            // Show_Progress with MainWindow as owner and false as the last argument, where the
            // batch windows pass true.
            if (((MainWindow)App.object_0).nagConvertProgress_0 != null)
                ((MainWindow)App.object_0).nagConvertProgress_0 = null;
            ((MainWindow)App.object_0).nagConvertProgress_0 = new NagConvertProgress(eActionConvert_0);
            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).nagConvertProgress_0, (Window)App.object_0, false);
        }
    }
}
