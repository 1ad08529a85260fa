/*
 * Shows the batch conversion settings window for one target format (Word, Excel or PowerPoint),
 * chosen by the mode passed to the constructor. On load it shows only the matching panel and fills
 * its controls from the values held by cPdfConvertSettings. OK writes the edited values back to
 * cPdfConvertSettings and, for Word and Excel, mirrors them onto MainWindow's frmBatchConvert_0
 * when it exists. OK, Cancel and Close all hand the window to MainWindow.Progress_Close and report
 * the button to App.cTracking_0.
 */
using Aspose.Pdf;
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using AdvancedPDFEditor.AppClasses;
using System.Windows.Controls;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmBatchSettings.xaml
    /// </summary>
    public partial class frmBatchSettings : System.Windows.Window
    {

        /// <summary>
        /// Target format that picks which panel Content shows and which settings btnOK_Click saves;
        /// the Word default is replaced by the constructor argument.
        /// </summary>
        cClientEnum.eConvertMode eConvertMode = cClientEnum.eConvertMode.Word;

        /// <summary>
        /// Initializes a new instance of the frmBatchSettings class.
        /// </summary>
        public frmBatchSettings(cClientEnum.eConvertMode eConvertMode)
        {
            InitializeComponent();
            // Content reads this field only when the Loaded event fires, so the value set here
            // decides what the window shows.
            this.eConvertMode = eConvertMode;
        }

        /// <summary>
        /// This method will fill with contents
        /// It will load a content from resource manger
        /// </summary>
        void Content()
        {
            // Fills the shared labels and buttons, then collapses all three format panels so the
            // switch below can reveal exactly one; a mode matching no case leaves every panel
            // collapsed and the header text unset.
            lblX.Text = cResourceManager.GetString("IDS_RESOLUTIONX");
            lblY.Text = cResourceManager.GetString("IDS_RESOLUTIONY");
            btnOK.Content = cResourceManager.GetString("IDS_OK");
            btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL").ToUpper();
            stkWordSettings.Visibility = System.Windows.Visibility.Collapsed;
            stkExcelSettings.Visibility = System.Windows.Visibility.Collapsed;
            stkPptSettings.Visibility = System.Windows.Visibility.Collapsed;

            switch (eConvertMode)
            {
                case cClientEnum.eConvertMode.Word:
                    stkWordSettings.Visibility = System.Windows.Visibility.Visible;
                    Img.Source = new BitmapImage(new Uri("/Resources/word_format.png", UriKind.Relative));
                    lblHeaderText.Text = cResourceManager.GetString("IDS_CONVERTOWORD");
                    // The two stored number settings are shown as plain text in the resolution
                    // boxes, so btnOK_Click must parse them back with Convert.ToInt32.
                    txtResoltionX.Text = Convert.ToString(cPdfConvertSettings.GetNumberSetting1());
                    txtResoltionY.Text = Convert.ToString(cPdfConvertSettings.GetNumberSetting2());
                    rdoText.ToolTip = cResourceManager.GetString("IDS_TEXTBOX_FLOW");
                    rdoFlow.ToolTip = cResourceManager.GetString("IDS_FLOWMODE_FLOW");
                    rdoEnFlow.ToolTip = cResourceManager.GetString("IDS_ENHANCEDFLOW_FLOW");

                    // Checks the radio button matching the stored recognition mode; a stored value
                    // matching none of the three cases leaves the radios as the XAML sets them.
                    switch (cPdfConvertSettings.GetRecognitionMode())
                    {
                        case DocSaveOptions.RecognitionMode.Textbox:
                            rdoText.IsChecked = true;
                            break;
                        case DocSaveOptions.RecognitionMode.Flow:
                            rdoFlow.IsChecked = true;
                            break;
                        case DocSaveOptions.RecognitionMode.EnhancedFlow:
                            rdoEnFlow.IsChecked = true;
                            break;
                    }
                    break;

                case cClientEnum.eConvertMode.Excel:
                    stkExcelSettings.Visibility = System.Windows.Visibility.Visible;
                    Img.Source = new BitmapImage(new Uri("/Resources/excel_format.png", UriKind.Relative));
                    lblHeaderText.Text = cResourceManager.GetString("IDS_CONVERTOEXCEL");
                    // The Excel checkboxes load from the stored flags 1 and 2, the same flags
                    // btnOK_Click writes back.
                    chkBlank.IsChecked = cPdfConvertSettings.GetFlag1();
                    chkBlank.ToolTip = cResourceManager.GetString("IDS_BLANKATFIRST");
                    chkMinimize.IsChecked = cPdfConvertSettings.GetFlag2();
                    chkMinimize.ToolTip = cResourceManager.GetString("IDS_MINIMIZESHEETS");
                    break;

                case cClientEnum.eConvertMode.PowerPoint:
                    stkPptSettings.Visibility = System.Windows.Visibility.Visible;
                    Img.Source = new BitmapImage(new Uri("/Resources/ppt_format.png", UriKind.Relative));
                    lblHeaderText.Text = cResourceManager.GetString("IDS_CONVERTOPPT");
                    // The PowerPoint checkboxes load from the stored flags 3 and 4.
                    chlSlides.IsChecked = cPdfConvertSettings.GetFlag3();
                    chlSlides.ToolTip = cResourceManager.GetString("IDS_SLIDESASIMAGE");
                    chlSeperateImages.IsChecked = cPdfConvertSettings.GetFlag4();
                    chlSeperateImages.ToolTip = cResourceManager.GetString("IDS_SEPERATEIMAGES");
                    break;
            }
        }

        /// <summary>
        /// Create language wise form view using ContentMultilingual function,
        /// it will handles accordingly.
        /// </summary>
        void ContentMultilingual()
        {
            // Widens the resolution boxes to 180 when the code returned by method_16().method_0()
            // is it, fr or ptbr; any other code keeps the widths set in XAML unless the next check
            // applies.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
            {
                txtResoltionX.Width = 180;
                txtResoltionY.Width = 180;
            }


            // For ru or es both boxes are set to 100 instead; these codes match neither list
            // above, so at most one of the two blocks runs.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")
            {
                txtResoltionX.Width = 100;
                txtResoltionY.Width = 100;
            }
        }

        /// <summary>
        /// Loaded event is generated after the elements tree is constructed, 
        /// layout is complete and the element is ready for user interaction.
        /// It can respond with loaded content of window.
        /// </summary>
        /// <param name="sender">Loaded event args</param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Content runs first because it fills the text boxes; if it throws,
                // ContentMultilingual is skipped and the exception is logged instead of closing
                // the window.
                Content();
                ContentMultilingual();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchSettings:: Window_Loaded: ", ex, true);
            }
        }

        /// <summary>
        /// The btnOk click event will handle a closing batch settings window 
        /// and saving a generated convert settings.
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed Event Args</param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                switch (eConvertMode)
                {
                    case cClientEnum.eConvertMode.Word:
                        // Each box is trimmed and parsed, so "300 " becomes 300; empty or
                        // non-numeric text makes Convert.ToInt32 throw, and the catch logs it
                        // without closing the window. If X parses but Y fails, X has already been
                        // stored.
                        cPdfConvertSettings.SetNumberSetting1(Convert.ToInt32(txtResoltionX.Text.Trim()));
                        cPdfConvertSettings.SetNumberSetting2(Convert.ToInt32(txtResoltionY.Text.Trim()));
                        // GetWordConvertMode turns the radio buttons into a recognition mode
                        // before the value is read back below.
                        cPdfConvertSettings.SetRecognitionMode(GetWordConvertMode());

                        if (((MainWindow)App.object_0).frmBatchConvert_0 != null)
                        {
                            // Only Flow and Textbox are mirrored onto the batch convert window;
                            // when EnhancedFlow is stored, that window's radio buttons are left
                            // unchanged.
                            if (cPdfConvertSettings.GetRecognitionMode() == DocSaveOptions.RecognitionMode.Flow)
                                ((MainWindow)App.object_0).frmBatchConvert_0.rdoFlow.IsChecked = true;
                            else if (cPdfConvertSettings.GetRecognitionMode() == DocSaveOptions.RecognitionMode.Textbox)
                                ((MainWindow)App.object_0).frmBatchConvert_0.rdoText.IsChecked = true;
                        }
                        break;

                    case cClientEnum.eConvertMode.Excel:
                        // Saves both Excel flags and then copies the stored values onto the batch
                        // convert window's checkboxes when that window exists.
                        cPdfConvertSettings.SetFlag1(chkBlank.IsChecked.Value);
                        cPdfConvertSettings.SetFlag2(chkMinimize.IsChecked.Value);

                        if (((MainWindow)App.object_0).frmBatchConvert_0 != null)
                        {
                            ((MainWindow)App.object_0).frmBatchConvert_0.chkBlank.IsChecked = cPdfConvertSettings.GetFlag1();
                            ((MainWindow)App.object_0).frmBatchConvert_0.chkMinimize.IsChecked = cPdfConvertSettings.GetFlag2();
                        }
                        break;

                    case cClientEnum.eConvertMode.PowerPoint:
                        // The PowerPoint flags are stored but not mirrored onto any other window.
                        cPdfConvertSettings.SetFlag3(chlSlides.IsChecked.Value);
                        cPdfConvertSettings.SetFlag4(chlSeperateImages.IsChecked.Value);
                        break;
                }
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatchSettings_0, null);
                // Reports the OK button with reminder type None; Cancel below uses the same call,
                // while Close reports eReminderEventType.Close.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.OkBtn.ToString(), cTrackingParameters.eProductName.BatchConvertSettingsWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchSettings:: btnOK_Click: ", ex, true);
            }
        }

        /// <summary>
        /// The btnCancel click event will handle a closing batch settings window.
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed Event Args</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatchSettings_0, null);
                // Cancel closes without writing anything, so edits made in the window are dropped.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.BatchConvertSettingsWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchPassword:: btnCancel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// The btnClose click event will handle a closing batch settings window.
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Routed Event Args</param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmBatchSettings_0, null);
            // Close behaves like Cancel but sends the Close reminder event type to tracking.
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.BatchConvertSettingsWindow.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }

        /// <summary>
        /// Maps the radio buttons to a recognition mode by checking Textbox first and then Flow; if
        /// neither is checked, the result is EnhancedFlow, even when no radio is checked.
        /// </summary>
        private DocSaveOptions.RecognitionMode GetWordConvertMode()
        {
            if (rdoText.IsChecked == true)
                return DocSaveOptions.RecognitionMode.Textbox;
            else if (rdoFlow.IsChecked == true)
                return DocSaveOptions.RecognitionMode.Flow;
            else
                return DocSaveOptions.RecognitionMode.EnhancedFlow;
        }

        /// <summary>
        /// Filters keys before the text box receives them, keeping the resolution text numeric so
        /// Convert.ToInt32 in btnOK_Click can parse it.
        /// </summary>
        private void txtResoltionY_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Top-row digits, keypad digits, Delete and Backspace pass through untouched; any
            // other key, including Tab and the arrow keys, is marked handled and so is not
            // processed by the box.
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Delete || e.Key == Key.Back)
            {

            }
            else
                e.Handled = true;
        }
    }
}
