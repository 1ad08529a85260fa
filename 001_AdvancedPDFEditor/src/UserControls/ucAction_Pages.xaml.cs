/*
 * Code-behind for a page-actions toolbar. It puts a shared cActionPages object into
 * cGlobalSettings and binds it as DataContext, sets the localized texts, and switches controls on
 * or off from registry, feature, language and thumbnail-view state. Toggle buttons send their
 * eActionPages Tag to that shared object. The insert handlers (duplicate, blank, from PDF, from
 * scanner) pass through the same gate on the main window and the active thumbnail view, clear the
 * toggle flags, start the operation and record a tracking event. View-size buttons forward to the
 * main window, and handler exceptions are logged rather than rethrown.
 */
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.Views;
using AdvancedPDFEditor.Views.Scanner;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucAction_Pages.xaml
    /// </summary>
    public partial class ucAction_Pages : UserControl
    {
        Window _myWindow = null;
        public ucAction_Pages()
        {
            // InitializeComponent has to run first, because InitActionPages reaches UpdateUIData,
            // which reads cbfromScanner from the XAML.
            InitializeComponent();
            InitActionPages();
        }

        private void InitActionPages()
        {
            // When App.object_0 is null, no action object is created and the scanner check is
            // skipped. The Loaded handler later creates a new cActionPages anyway and replaces
            // this instance and the DataContext.
            if (((MainWindow)App.object_0) != null)
            {
                cGlobalSettings.ActionPages = new cActionPages();
                this.DataContext = cGlobalSettings.ActionPages;
                UpdateUIData();
            }
        }

        private void UpdateUIData()
        {
            try
            {
                // GetValue returns the default 0 when the value is absent and null when the key is
                // absent, and Convert.ToInt32(null) gives 0, so only a stored 1 takes this branch.
                // A non-numeric value throws in Convert, and the catch below leaves the scanner
                // entry visible.
                var iValue = Registry.GetValue("HKEY_CURRENT_USER\\Software\\Drarotec\\Drarotec PDF Editor", "erpf", 0);
                if (Convert.ToInt32(iValue) == 1)
                {
                    cbfromScanner.Visibility = Visibility.Collapsed;
                }
                else
                    if (FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Convert_ScannerToPDF) && !cGlobalSettings.ISStandardExe())
                    cbfromScanner.Visibility = Visibility.Collapsed;
            }
            catch (Exception Ex)
            {
                // On any failure the scanner entry keeps the visibility set in XAML.
                cGlobalSettings.cLogger_0.method_16("ucAction_pages:: UpdateUIData: ", Ex);
            }
        }
        /// <summary>
        /// Loaded calls this before SetToolBarMultilingual, because that method copies these label
        /// texts into tooltips and would otherwise copy stale text.
        /// </summary>
        private void SetTranslations()
        {
            btnRotateClk.Content = cResourceManager.GetString("IDS_PAGE_ROTAECLOCK");
            btnRotateAnclk.Content = cResourceManager.GetString("IDS_PAGE_ROTAEANTICLOCK");
            btnRemove.Content = cResourceManager.GetString("IDS_PAGE_REMOVE");
            btnSplit.Content = cResourceManager.GetString("IDS_SPLIT");
            btnMove.Content = cResourceManager.GetString("IDS_MOVE");
            btnExtract.Content = cResourceManager.GetString("IDS_PAGE_EXTRACT");
            cbInsert.Text = cResourceManager.GetString("IDS_PAGE_INSERT");
            cbDuplicatePage.Content = cResourceManager.GetString("IDS_PAGE_DUP");
            cbBlankPage.Content = cResourceManager.GetString("IDS_PAGE_BLANK");
            cbFromPDF.Content = cResourceManager.GetString("IDS_PAGE_FROMPDF");
            cbfromScanner.Content = cResourceManager.GetString("IDS_FROMSCANNER");
            btnSmallView.ToolTip = cResourceManager.GetString("IDS_PAGES_SV");
            btnMediumView.ToolTip = cResourceManager.GetString("IDS_PAGES_MV");
            btnLargeView.ToolTip = cResourceManager.GetString("IDS_PAGES_LV");
            lblSmallView.Text = cResourceManager.GetString("IDS_PAGES_SV");
            lblMediumView.Text = cResourceManager.GetString("IDS_PAGES_MV");
            lblLargeView.Text = cResourceManager.GetString("IDS_PAGES_LV");
            btnSplit.ToolTip = cResourceManager.GetString("IDS_PAGE_SPLIT_TIP");
            btnExtract.ToolTip = cResourceManager.GetString("IDS_PAGE_EXTRACT_TIP");
            cbInsert.ToolTip = cResourceManager.GetString("IDS_PAGE_INSERT_TIP");
            btnMove.ToolTip = cResourceManager.GetString("IDS_MOVE_PAGES");
        }
        private void SetToolBarMultilingual()
        {
            try
            {
                // method_16().method_0() is evaluated again for each comparison, up to twelve
                // times. A code outside this list, or a null result, leaves the default styles in
                // place.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "da" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja")
                {
                    // All five named buttons share the one style instance found by FindResource.
                    // btnMove is not part of this assignment.
                    btnRotateClk.Style = btnRotateAnclk.Style = btnRemove.Style = btnSplit.Style = btnExtract.Style = FindResource("pdfOptionButton_ML_Style") as Style;
                    lblSmallView.ToolTip = lblSmallView.Text;
                    lblMediumView.ToolTip = lblMediumView.Text;
                    lblLargeView.ToolTip = lblLargeView.Text;
                    // Labels are held to a fixed width of 50 and cut off with an ellipsis. The
                    // tooltips set just above still show the full translated text.
                    lblSmallView.Width = lblMediumView.Width = lblLargeView.Width = 50;
                    lblSmallView.TextTrimming = lblMediumView.TextTrimming = lblLargeView.TextTrimming = TextTrimming.CharacterEllipsis;
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Pages:: contentMultiLingual: ", Ex);
            }
        }
        /// <summary>
        /// The buttons are first all enabled and may then be disabled again, so each load
        /// recomputes their state from the current thumbnail view instead of keeping the result of
        /// an earlier load.
        /// </summary>
        private void ucAction_Pages_Loaded(object sender, RoutedEventArgs e)
        {
            _myWindow = Window.GetWindow(this);
            SetTranslations();
            SetToolBarMultilingual();
            // Any toggle flags on the previous cActionPages are discarded, because bindings now
            // point at this fresh instance.
            cGlobalSettings.ActionPages = new cActionPages();
            this.DataContext = cGlobalSettings.ActionPages;
            btnRotateClk.IsEnabled = true;
            btnRotateAnclk.IsEnabled = true;
            btnRemove.IsEnabled = true;
            btnSplit.IsEnabled = true;
            btnExtract.IsEnabled = true;
            btnMove.IsEnabled = true;
            cbInsert.IsEnabled = true;
            // smethod_126 may return null, and both checks below guard against that.
            ucSingleThumbNailView oSingleThumb = cGlobalSettings.smethod_126();
            if (oSingleThumb != null && oSingleThumb.bool_1 == true)
            {
                // With bool_1 set and the certification flags at ForbidChanges, the toolbar stays
                // enabled only when bool_2 is true. Otherwise every page action is disabled and
                // the method returns.
                if (oSingleThumb.cDigitalSign_0 != null && oSingleThumb.cDigitalSign_0.PermissionFlags == Syncfusion.Pdf.Security.PdfCertificationFlags.ForbidChanges)
                {
                    if (oSingleThumb.bool_2)//if doc is signed but signatures are validated, we should allow to edit the file
                    {
                        return;
                    }
                    btnRotateClk.IsEnabled = false;
                    btnRotateAnclk.IsEnabled = false;
                    btnRemove.IsEnabled = false;
                    btnSplit.IsEnabled = false;
                    btnExtract.IsEnabled = false;
                    cbInsert.IsEnabled = false;
                    btnMove.IsEnabled = false;
                    return;
                }
            }
            // This block is reached with bool_1 true only when the digital-sign object is null or
            // its flags are not ForbidChanges, and it disables the same seven controls. So with
            // bool_1 true, the only case that leaves them enabled is ForbidChanges plus bool_2.
            if (oSingleThumb != null && oSingleThumb.bool_1 == true)
            {
                btnRotateClk.IsEnabled = false;
                btnRotateAnclk.IsEnabled = false;
                btnRemove.IsEnabled = false;
                btnSplit.IsEnabled = false;
                btnExtract.IsEnabled = false;
                btnMove.IsEnabled = false;
                cbInsert.IsEnabled = false;
            }
        }


        /// <summary>
        /// Holds the last eActionPages taken from a clicked control's Tag. It is written only here
        /// in BtnAction_Click.
        /// </summary>
        public eActionPages _eActionPages;
        private void BtnAction_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If sender is not a Control, control is null and the Tag access throws. The catch
                // then only logs it.
                Control control = sender as Control;

                if (control.Tag != null)
                {
                    // A Tag of any other type is ignored, so only controls whose Tag is an
                    // eActionPages value can toggle an action.
                    if (control.Tag is eActionPages)
                    {
                        _eActionPages = (eActionPages)control.Tag;
                        // ToggleAction works on the shared object in cGlobalSettings, which is the
                        // same one bound as DataContext.
                        cGlobalSettings.ActionPages.ToggleAction(_eActionPages);
                    }
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Pages:: BtnAction_Click: ", Ex);
            }
        }

        private void cbDuplicatePage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // When method_47 returns true, the click does nothing at all: no reset, no
                // duplicate, no tracking.
                if (!((MainWindow)App.object_0).method_47())
                {
                    ucSingleThumbNailView thumbNailView = cGlobalSettings.smethod_126();
                    // When bool_6 is set and string_2 is empty, App.smethod_2 runs first for this
                    // tab with argument 1. If the main window's int_0 is 3 afterwards, the wait
                    // form is closed and the insert is abandoned. Any other int_0 value falls
                    // through to the insert.
                    if (thumbNailView.bool_6 && String.IsNullOrEmpty(thumbNailView.string_2))
                    {
                        // Dispatcher.Invoke runs the delegate synchronously, so int_0 is read only
                        // after smethod_2 has finished.
                        App.Current.Dispatcher.Invoke(() =>
                        {
                            App.smethod_2(App.Current.MainWindow, thumbNailView.TabItemID, 1);
                        });
                        if (((MainWindow)App.object_0).int_0 == 3)
                        {
                            if (((MainWindow)App.object_0).frmWait_0 != null)
                                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.Current.MainWindow);
                            return;
                        }
                    }
                    // The pending rotate, remove, split and extract flags are cleared before the
                    // insert, so no toggled mode remains active after it.
                    ResetPageActionFlags();
                    ((MainWindow)App.object_0).oMain.DuplicatePages();
                    // The tracking call follows DuplicatePages, so an exception in DuplicatePages
                    // skips tracking and goes to the log.
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.InsertDuplicatePageBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Pages:: cbDuplicatePage_PreviewMouseLeftButtonDown: ", Ex);
            }
        }

        private void cbBlankPage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Uses the same gate as the duplicate handler: skip when method_47 is true, and
                // run smethod_2 with an abort when int_0 becomes 3.
                if (!((MainWindow)App.object_0).method_47())
                {
                    ucSingleThumbNailView thumbNailView = cGlobalSettings.smethod_126();
                    if (thumbNailView.bool_6 && String.IsNullOrEmpty(thumbNailView.string_2))
                    {
                        App.Current.Dispatcher.Invoke(() =>
                        {
                            App.smethod_2(App.Current.MainWindow, thumbNailView.TabItemID, 1);
                        });
                        if (((MainWindow)App.object_0).int_0 == 3)
                        {
                            if (((MainWindow)App.object_0).frmWait_0 != null)
                                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.Current.MainWindow);
                            return;
                        }
                    }
                    ResetPageActionFlags();
                    // The blank page is inserted through the PDFActionManager instance from
                    // smethod_1, not through the main window's oMain.
                    PDFActionManager.smethod_1().method_61();
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.InsertBlankPageBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                }

            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Pages:: cbBlankPage_PreviewMouseLeftButtonDown: ", Ex);
            }
        }

        /// <summary>
        /// The handler is async void. The await sits inside the try, so a faulted save is caught
        /// and logged here rather than escaping to the dispatcher.
        /// </summary>
        private async void cbFromPDF_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.object_0).method_47())
                {
                    ucSingleThumbNailView thumbNailView = cGlobalSettings.smethod_126();
                    if (thumbNailView.bool_6 && String.IsNullOrEmpty(thumbNailView.string_2))
                    {
                        App.Current.Dispatcher.Invoke(() =>
                        {
                            App.smethod_2(App.Current.MainWindow, thumbNailView.TabItemID, 1);
                        });
                        if (((MainWindow)App.object_0).int_0 == 3)
                        {
                            if (((MainWindow)App.object_0).frmWait_0 != null)
                                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.Current.MainWindow);
                            return;
                        }
                    }
                    ResetPageActionFlags();

                    // Pending changes are saved first. method_62 runs only when the save reports
                    // true, but the tracking call below runs in either case.
                    bool bCountChanged = await ((MainWindow)App.object_0).oMain.SaveChangesBeforeProceedingAsync();
                    if (bCountChanged)
                        PDFActionManager.smethod_1().method_62();
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.InsertFromPDFBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Pages:: CbfromPDF_PreviewMouseLeftButtonDown: ", Ex);
            }
        }

        /// <summary>
        /// Clears five flags: extract, remove, rotate clockwise, rotate anticlockwise and split.
        /// Nothing else on the shared object is changed.
        /// </summary>
        private void ResetPageActionFlags()
        {
            cGlobalSettings.ActionPages.bExtract = false;
            cGlobalSettings.ActionPages.bRemove = false;
            cGlobalSettings.ActionPages.bRotateClk = false;
            cGlobalSettings.ActionPages.bRotateAntiClk = false;
            cGlobalSettings.ActionPages.bSplit = false;
        }

        /// <summary>
        /// Each view button passes its own eThumbView value, Small, Medium or large, to the main
        /// window. Errors are logged under the handler's name.
        /// </summary>
        private void BtnSmallView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).UpdateViezOptionPanel(eThumbView.Small);
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("BtnSmallView_Click", Ex);
            }
        }

        private void BtnMediumView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).UpdateViezOptionPanel(eThumbView.Medium);
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("BtnMediumView_Click", Ex);
            }
        }

        private void BtnLargeView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).UpdateViezOptionPanel(eThumbView.large);
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("BtnLargeView_Click", Ex);
            }
        }

        private void CbfromScanner_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                cClientEnum.enProductStatus status = ((MainWindow)App.object_0).GetProductStatus();
                // A Standard product launched with IsLaunchedFromEasyPDF gets the unlock-feature
                // nag instead of the scanner. Every other status goes on to the trial check.
                if (!(status == cClientEnum.enProductStatus.Standard && cGlobalSettings.IsLaunchedFromEasyPDF == true))
                {
                    // When ApplicationShouldTrialExpire returns true, the click ends silently with
                    // no nag and no tracking.
                    if (!((MainWindow)App.object_0).ApplicationShouldTrialExpire())
                    {
                        if (!((MainWindow)App.object_0).method_47())
                        {
                            ucSingleThumbNailView singleThumbNailView = cGlobalSettings.smethod_126();
                            // The same tab gate as the other insert handlers applies, including
                            // the abort when int_0 is 3. This handler does not call
                            // ResetPageActionFlags.
                            if (singleThumbNailView.bool_6 && String.IsNullOrEmpty(singleThumbNailView.string_2))
                            {
                                App.Current.Dispatcher.Invoke(() =>
                                {
                                    App.smethod_2(App.Current.MainWindow, singleThumbNailView.TabItemID, 1);
                                });
                                if (((MainWindow)App.object_0).int_0 == 3)
                                {
                                    if (((MainWindow)App.object_0).frmWait_0 != null)
                                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, App.Current.MainWindow);
                                    return;
                                }
                            }
                            ((MainWindow)App.object_0).frmGetImagesfromScanner_0 = new frmGetImagesfromScanner();
                            ((MainWindow)App.object_0).frmGetImagesfromScanner_0.eScannerMode = cClientEnum.eScannerMode.InsertFromScanner;
                            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmGetImagesfromScanner_0, App.Current.MainWindow, true);
                            // Before this call, a new scanner form is created on every click,
                            // stored on the main window, set to InsertFromScanner and passed to
                            // Show_Progress. Tracking is recorded only after Show_Progress returns
                            // without an exception.
                            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.InsertFromScannerBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
                        }
                    }
                }
                else
                    ((MainWindow)App.object_0).Show_UnlockProFeature(App.Current.MainWindow, cTrackingParameters.eNagName.UnlockFeatureNag_ScannerPDF.ToString());
            }
            catch (Exception Ex)
            {
                // Any failure in the status, trial, gate or scanner steps is logged under the
                // handler name and not shown to the user.
                cGlobalSettings.cLogger_0.method_16("CbfromScanner_PreviewMouseLeftButtonDown", Ex);
            }
        }


    }
}
