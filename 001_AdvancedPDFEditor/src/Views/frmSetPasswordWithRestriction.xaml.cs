/*
 * Runs a WPF dialog that sets or removes an open password and a permission password, with print,
 * change, copy and encryption options, on the PDF in the current viewer. On load it fills in
 * localized text, adjusts widths for some languages and, for Unprotect, prefills the controls from
 * the fields stored on the viewer. The action button calls PasswordActionsPDF directly for Protect
 * and through RemovePassword otherwise. PasswordActionsPDF checks the input, clears the viewer's
 * stored passwords and flags, has ApplySecuritySettings write the dialog's choices onto the tab
 * view named by the window's Tag, then saves the document and closes the dialog through the main
 * window. The click handlers keep the password boxes, permission combos and action button enabled
 * or disabled together, and each password has a masked box and a plain text box shown in turn,
 * with the visible one read as the value.
 */
using AdvancedPDFEditor.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmSetPasswordWithRestriction.xaml
    /// </summary>
    public partial class frmSetPasswordWithRestriction : Window


    {
        #region Variables
        string strTempPageList = string.Empty;
        /// <summary>
        /// Starts as None; btnAction_Click only tests for Protect, so a dialog left at None takes
        /// the RemovePassword path.
        /// </summary>
        private eSecurityAction eSecurityAction_0 = eSecurityAction.None;

        /// <summary>
        /// Must be set before the window loads, because Window_Loaded reads it to pick the header
        /// and to decide whether to prefill from the document.
        /// </summary>
        public eSecurityAction SecurityAction
        {
            get { return eSecurityAction_0; }
            set
            {
                this.eSecurityAction_0 = value;
            }
        }

        /// <summary>
        /// Set by LoadValues when the viewer already held an open password; RemovePassword reads it
        /// to decide whether bool_0 on the viewer goes back to false.
        /// </summary>
        bool isOpenPwdSet = false;
        /// <summary>
        /// Set by LoadValues only when a permission password exists and the document's permissions
        /// differ from Default; RemovePassword reads it alongside isOpenPwdSet.
        /// </summary>
        bool isPermsnPwdSet = false;



        #endregion Variables

        #region Constructor
        public frmSetPasswordWithRestriction()
        {
            this.InitializeComponent();
        }
        #endregion Constructor


        #region Events


        /// <summary>
        /// LoadStrings must run before ContentMultilingual, which copies the description label's
        /// text into its tooltip, and LoadValues runs last so its level-specific description
        /// replaces the default one.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = cGlobalSettings.smethod_31();
            LoadStrings();
            ContentMultilingual();
            if (this.SecurityAction == eSecurityAction.Unprotect)
                LoadValues();
        }

        /// <summary>
        /// Matches the language code from the scan settings against fixed strings and widens or
        /// restyles controls whose translated text is longer; codes not listed keep the XAML
        /// layout. For example "it" matches the first block (cancel width 132) and the radio style
        /// block, but no branch of the final else-if chain.
        /// </summary>
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" ||
              cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" ||
              cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" ||
              cGlobalSettings.cScanSettings_0.method_16().method_0() == "da")
                btnCancel.Width = 132;

            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                btnAction.Width = 180;


            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
                btnCancel.Width = 132;

            // "ptbr" also matched the cancel-width check above, so that language gets both
            // changes.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" ||
                 cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" ||
                 cGlobalSettings.cScanSettings_0.method_16().method_0() == "da" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja")
                this.rdoExceptmetadata.Style = this.FindResource("SettingsRadioButtonStyle_ML") as Style;

            // Only one branch of this chain runs; each sets the same radio style as above plus a
            // language-specific width for the security level combo.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                this.rdoExceptmetadata.Style = this.FindResource("SettingsRadioButtonStyle_ML") as Style;
                this.cbSecurityLevel.Width = 195;
            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                this.rdoExceptmetadata.Style = this.FindResource("SettingsRadioButtonStyle_ML") as Style;
                this.cbSecurityLevel.Width = 265;
            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
            {
                this.rdoExceptmetadata.Style = this.FindResource("SettingsRadioButtonStyle_ML") as Style;
                this.cbSecurityLevel.Width = 210;
            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                // Russian also restyles the attachments radio and caps the description label with
                // ellipsis trimming; the full text goes into the tooltip so trimmed text can still
                // be read, which relies on LoadStrings having set Text first.
                this.rdoExceptmetadata.Style = this.FindResource("SettingsRadioButtonStyle_ML") as Style;
                this.rdoEncryptattachments.Style = this.FindResource("SettingsRadioButtonStyle_ML") as Style;
                this.cbSecurityLevel.Width = 290;
                this.lblDesEncryptionLevel.MaxWidth = 250;
                this.lblDesEncryptionLevel.MaxHeight = 30;
                this.lblDesEncryptionLevel.TextTrimming = TextTrimming.CharacterEllipsis;
                this.lblDesEncryptionLevel.ToolTip = this.lblDesEncryptionLevel.Text;
            }
        }

        /// <summary>
        /// Setting values for each control for specific language which are get from dictionary
        /// </summary>
        private void LoadStrings()
        {
            // An exception from any lookup is logged and stops the rest of the assignments, so
            // later controls keep their XAML content.
            try
            {
                object obj = null;

                if (this.SecurityAction == eSecurityAction.Unprotect)
                {
                    this.txtHeader.Text = cResourceManager.GetString("IDS_UNPROTECT_AS_HEADER");
                    // TryFindResource returns null when the key is missing, and casting null to
                    // ImageSource leaves the header image empty instead of throwing.
                    obj = System.Windows.Application.Current.MainWindow.TryFindResource("unpassword_iconDrawingImage");
                }
                else
                {
                    this.txtHeader.Text = cResourceManager.GetString("IDS_PROTECT_AS_HEADER");
                    obj = System.Windows.Application.Current.MainWindow.TryFindResource("password_iconDrawingImage");
                }

                this.ImgHeader.Source = (ImageSource)obj;


                this.chkOpenPwd.Content = cResourceManager.GetString("IDS_ASI_M1");
                this.chkAdvancedSecurity.Content = cResourceManager.GetString("IDS_ASI_M2");

                this.lblPrint.Text = cResourceManager.GetString("IDS_ASI_M3");
                this.cbPrint.Content = cResourceManager.GetString("IDS_ASI_PRINT1");
                this.cbLowerPrint.Content = cResourceManager.GetString("IDS_ASI_PRINT2");
                this.cbHigherPrint.Content = cResourceManager.GetString("IDS_ASI_PRINT3");

                this.lblChanges.Text = cResourceManager.GetString("IDS_ASI_M4");
                this.cbAllRestrict.Content = cResourceManager.GetString("IDS_ASI_ChangePer1");
                this.cbDocAssembly.Content = cResourceManager.GetString("IDS_ASI_ChangePer2");
                this.cbEditContent.Content = cResourceManager.GetString("IDS_ASI_ChangePer3");
                this.cbEditAnnot.Content = cResourceManager.GetString("IDS_ASI_ChangePer4");

                this.lblCompataible.Text = cResourceManager.GetString("IDS_ASI_M7");
                this.chkCopy.Content = cResourceManager.GetString("IDS_ASI_M5");
                this.chkAcccessCopy.Content = cResourceManager.GetString("IDS_ASI_M6");

                // Default description; cbSecurityLevel_SelectionChanged and LoadValues replace it
                // with the text for the chosen level.
                this.lblDesEncryptionLevel.Text = cResourceManager.GetString("IDS_ASI_F4_Des");

                this.rdoEncryptDefault.Content = cResourceManager.GetString("IDS_ASI_M8");
                this.rdoExceptmetadata.Content = cResourceManager.GetString("IDS_ASI_M9");
                this.rdoEncryptattachments.Content = cResourceManager.GetString("IDS_ASI_M10");

                this.cbAdobe6.Content = cResourceManager.GetString("IDS_ASI_F3_Header");
                this.cbAdobe7.Content = cResourceManager.GetString("IDS_ASI_F4_Header");
                this.cbAdobe9.Content = cResourceManager.GetString("IDS_ASI_F5_Header");

                this.btnAction.Content = cResourceManager.GetString("IDS_SAVE");
                this.btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
                // Hidden, not Collapsed, so the layout keeps the checkbox's space when smethod_168
                // returns false.
                if (!cGlobalSettings.smethod_168())
                    this.chkAcccessCopy.Visibility = Visibility.Hidden;
                else
                    this.chkAcccessCopy.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPasswordProtect:: LoadStrings: ", ex, true);
            }
        }

        /// <summary>
        /// Show the protection settings of existing pdf in current pdfviewer while opening this popup
        /// </summary>
        private void LoadValues()
        {
            try
            {
                // With no viewer returned the dialog keeps its XAML defaults.
                ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();

                if (ucSingleThumbNailView != null)
                {
                    // Both boxes start unchecked and are checked below only when the viewer holds
                    // the matching password, so they reflect the document rather than the XAML.
                    this.chkAdvancedSecurity.IsChecked = false;
                    this.chkOpenPwd.IsChecked = false;
                    this.txtPwdBox.Password = ucSingleThumbNailView.string_1;
                    this.txtMasterPwdBox.Password = ucSingleThumbNailView.string_2;

                    // Baseline with every permission control enabled; the attachments-only branch
                    // below disables them again.
                    this.txtMasterPwdBox.Visibility = Visibility.Visible;
                    this.txtMasterPassword.Visibility = Visibility.Hidden;
                    this.txtMasterPassword.IsEnabled = true;
                    this.txtMasterPwdBox.IsEnabled = true;
                    this.chkCopy.IsEnabled = true;
                    this.chkAcccessCopy.IsEnabled = true;
                    this.cbPrintPermission.IsEnabled = true;
                    this.cbChangesPermission.IsEnabled = true;
                    this.cbSecurityLevel.IsEnabled = true;
                    this.rdoEncryptDefault.IsEnabled = true;
                    this.rdoExceptmetadata.IsEnabled = true;
                    this.rdoEncryptattachments.IsEnabled = true;

                    this.txtPwdBox.Visibility = Visibility.Visible;
                    this.txtPassword.Visibility = Visibility.Hidden;

                    // Maps the stored level to the combo: RC4_128 to 0, AES_128 to 1, anything
                    // else to 2. Changing SelectedIndex raises cbSecurityLevel_SelectionChanged,
                    // which checks the encrypt-all radio, so the radios must be set after this
                    // block; the explicit description covers the case where the index does not
                    // change and no event fires.
                    if (ucSingleThumbNailView.eSecurityLevel_0 == eSecurityLevel.RC4_128)
                    {
                        this.cbSecurityLevel.SelectedIndex = 0;
                        lblDesEncryptionLevel.Text = cResourceManager.GetString("IDS_ASI_F3_Des");
                    }
                    else if (ucSingleThumbNailView.eSecurityLevel_0 == eSecurityLevel.AES_128)
                    {
                        this.cbSecurityLevel.SelectedIndex = 1;
                        lblDesEncryptionLevel.Text = cResourceManager.GetString("IDS_ASI_F4_Des");
                    }
                    else
                    {
                        this.cbSecurityLevel.SelectedIndex = 2;
                        lblDesEncryptionLevel.Text = cResourceManager.GetString("IDS_ASI_F5_Des");
                    }

                    // Attachments-only encryption disables the whole permission-password area and
                    // unchecks chkAdvancedSecurity, matching what rdoEncryptattachments_Click does
                    // when the user picks that option.
                    if (ucSingleThumbNailView.eEncryptLevel_0 == eEncryptLevel.All)
                        this.rdoEncryptDefault.IsChecked = true;
                    else if (ucSingleThumbNailView.eEncryptLevel_0 == eEncryptLevel.Except_Metadata)
                        this.rdoExceptmetadata.IsChecked = true;
                    else
                    {
                        this.rdoEncryptattachments.IsChecked = true;
                        this.txtMasterPwdBox.Visibility = Visibility.Visible;
                        this.txtMasterPassword.Visibility = Visibility.Hidden;
                        this.txtMasterPassword.IsEnabled = false;
                        this.txtMasterPwdBox.IsEnabled = false;
                        this.chkCopy.IsEnabled = false;
                        this.chkAcccessCopy.IsEnabled = false;
                        this.cbPrintPermission.IsEnabled = false;
                        this.cbChangesPermission.IsEnabled = false;
                        this.chkAdvancedSecurity.IsChecked = false;
                        this.chkAdvancedSecurity.IsEnabled = false;
                    }

                    // Recorded so RemovePassword can tell that the document started with an open
                    // password.
                    if (!string.IsNullOrEmpty(ucSingleThumbNailView.string_1))
                    {
                        this.isOpenPwdSet = true;
                        this.chkOpenPwd.IsChecked = true;
                    }
                    // A permission password whose permissions equal Default is treated as absent:
                    // the checkbox stays unchecked and isPermsnPwdSet stays false. Setting
                    // IsChecked from code raises no Click, so the enable states stay as set above.
                    if (!string.IsNullOrEmpty(ucSingleThumbNailView.string_2) && ucSingleThumbNailView.singleThumbDocViewer.LoadedDocument.Security != null
                        && ucSingleThumbNailView.singleThumbDocViewer.LoadedDocument.Security.Permissions != Syncfusion.Pdf.Security.PdfPermissionsFlags.Default)
                    {
                        this.isPermsnPwdSet = true;
                        this.chkAdvancedSecurity.IsChecked = true;
                        // Inverse of the print mapping in ApplySecuritySettings: bool_12 gives
                        // index 0, bool_13 gives 1, otherwise 2.
                        if (ucSingleThumbNailView.bool_12)
                            this.cbPrintPermission.SelectedIndex = 0;
                        else if (ucSingleThumbNailView.bool_13)
                            this.cbPrintPermission.SelectedIndex = 1;
                        else
                            this.cbPrintPermission.SelectedIndex = 2;

                        // The copy checkbox is checked when bool_10 is false, because
                        // ApplySecuritySettings sets bool_10 only for an unchecked box; bool_11
                        // and chkAcccessCopy follow the same rule.
                        if (ucSingleThumbNailView.bool_10)
                            this.chkCopy.IsChecked = false;
                        else
                            this.chkCopy.IsChecked = true;

                        if (ucSingleThumbNailView.bool_11)
                            this.chkAcccessCopy.IsChecked = false;
                        else
                            this.chkAcccessCopy.IsChecked = true;


                        // Inverse of the changes mapping in ApplySecuritySettings: 6, 7 and 8 give
                        // 0; 7 and 8 without 6 give 1; 6 and 8 without 7 give 2; 6 and 7 without 8
                        // give 3. Any other combination leaves the combo where it was.
                        if (ucSingleThumbNailView.bool_6 && ucSingleThumbNailView.bool_7 && ucSingleThumbNailView.bool_8)
                            this.cbChangesPermission.SelectedIndex = 0;
                        else if (ucSingleThumbNailView.bool_7 && ucSingleThumbNailView.bool_8 && !ucSingleThumbNailView.bool_6)
                            this.cbChangesPermission.SelectedIndex = 1;
                        else if (ucSingleThumbNailView.bool_6 && ucSingleThumbNailView.bool_8 && !ucSingleThumbNailView.bool_7)
                            this.cbChangesPermission.SelectedIndex = 2;
                        else if (ucSingleThumbNailView.bool_6 && ucSingleThumbNailView.bool_7 && !ucSingleThumbNailView.bool_8)
                            this.cbChangesPermission.SelectedIndex = 3;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSetPasswordWithRestriction.cs::LoadValues()", ex, true);
            }
        }

        /// <summary>
        /// Reveals the open password by copying it into the plain text box and swapping visibility;
        /// an empty box does nothing. PasswordActionsPDF reads whichever control is visible, so
        /// these swaps are what keep the two in step.
        /// </summary>
        private void txtPwdBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtPwdBox.Password))
            {
                this.txtPassword.Text = this.txtPwdBox.Password;
                this.txtPassword.Visibility = Visibility.Visible;
                this.txtPwdBox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Masks the password again by copying the plain text back into the PasswordBox, so edits
        /// made while revealed are kept.
        /// </summary>
        private void txtPassword_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtPassword.Text))
            {
                this.txtPwdBox.Password = this.txtPassword.Text;
                this.txtPassword.Visibility = Visibility.Hidden;
                this.txtPwdBox.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Same reveal swap as the open password, for the permission password.
        /// </summary>
        private void txtMasterPwdBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtMasterPwdBox.Password))
            {
                this.txtMasterPassword.Text = this.txtMasterPwdBox.Password;
                this.txtMasterPassword.Visibility = Visibility.Visible;
                this.txtMasterPwdBox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Same mask swap as the open password, for the permission password.
        /// </summary>
        private void txtMasterPassword_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtMasterPassword.Text))
            {
                this.txtMasterPwdBox.Password = this.txtMasterPassword.Text;
                this.txtMasterPassword.Visibility = Visibility.Hidden;
                this.txtMasterPwdBox.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Perform action if User provide permission for any password action
        /// </summary>
        public void PasswordActionsPDF()
        {
            // Compared with GetValueOrDefault, so an unchecked or indeterminate (null) checkbox
            // counts as false.
            bool boolDB = true;
            // Clears any error from an earlier attempt before validating again.
            this.txtErrorMsg.Visibility = Visibility.Hidden;
            ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();

            try
            {
                if (ucSingleThumbNailView != null)
                {
                    string passfield1 = string.Empty;
                    string passfield2 = string.Empty;
                    // Whichever of the masked and plain controls is visible holds the current
                    // value.
                    if (this.txtPassword.Visibility == Visibility.Visible)
                        passfield1 = this.txtPassword.Text;
                    else
                        passfield1 = this.txtPwdBox.Password;

                    if (this.txtMasterPassword.Visibility == Visibility.Visible)
                        passfield2 = this.txtMasterPassword.Text;
                    else
                        passfield2 = this.txtMasterPwdBox.Password;

                    bool? IsOpenPwd = this.chkOpenPwd.IsChecked;
                    bool? IsPermsnPwd = this.chkAdvancedSecurity.IsChecked;
                    // Validation returns before any viewer state is touched: a checked box with an
                    // empty password shows an error, with the open password checked first.
                    if (IsOpenPwd.GetValueOrDefault() == boolDB && string.IsNullOrEmpty(passfield1))
                    {
                        this.txtErrorMsg.Visibility = Visibility.Visible;
                        this.txtErrorMsg.Text = cResourceManager.GetString("IDS_PWD_BLANK");
                        return;
                    }

                    if (IsPermsnPwd.GetValueOrDefault() == boolDB && string.IsNullOrEmpty(passfield2))
                    {
                        this.txtErrorMsg.Visibility = Visibility.Visible;
                        this.txtErrorMsg.Text = cResourceManager.GetString("IDS_SECURITY_MP");
                        return;
                    }


                    // ApplySecuritySettings only ever turns flags on, so these resets are what let
                    // an option be switched off; bool_0 is cleared here and set true again on the
                    // main path.
                    ucSingleThumbNailView.string_1 = string.Empty;
                    ucSingleThumbNailView.string_2 = string.Empty;
                    ucSingleThumbNailView.bool_6 = false;
                    ucSingleThumbNailView.bool_7 = false;
                    ucSingleThumbNailView.bool_8 = false;
                    ucSingleThumbNailView.bool_9 = false;
                    ucSingleThumbNailView.bool_10 = false;
                    ucSingleThumbNailView.bool_11 = false;
                    ucSingleThumbNailView.bool_12 = false;
                    ucSingleThumbNailView.bool_13 = false;
                    ucSingleThumbNailView.bool_14 = false;
                    ucSingleThumbNailView.bool_0 = false;


                    // Unprotect of an attachments-only document with no permission password skips
                    // ApplySecuritySettings: it clears both passwords, restores Default
                    // permissions and EncryptAllContents, saves to the path from method_2, stores
                    // the document in dictionary_0 under method_0, refreshes the icons and closes.
                    // bool_0 stays false and no tracking call is made.
                    if (SecurityAction == eSecurityAction.Unprotect && ucSingleThumbNailView.eEncryptLevel_0 == eEncryptLevel.OnlyAttachments && string.IsNullOrEmpty(passfield2))
                    {
                        ucSingleThumbNailView.singleThumbDocViewer.LoadedDocument.Security.UserPassword = string.Empty;
                        ucSingleThumbNailView.singleThumbDocViewer.LoadedDocument.Security.OwnerPassword = string.Empty;
                        ucSingleThumbNailView.singleThumbDocViewer.LoadedDocument.Security.Permissions = Syncfusion.Pdf.Security.PdfPermissionsFlags.Default;
                        ucSingleThumbNailView.singleThumbDocViewer.LoadedDocument.Security.EncryptionOptions = Syncfusion.Pdf.Security.PdfEncryptionOptions.EncryptAllContents;
                        ucSingleThumbNailView.singleThumbDocViewer.LoadedDocument.Save(ucSingleThumbNailView.method_2());
                        cGlobalSettings.dictionary_0[ucSingleThumbNailView.method_0()] = ucSingleThumbNailView.singleThumbDocViewer.LoadedDocument;
                        ((MainWindow)App.object_0).SetProtectUnprotectIcons(ucSingleThumbNailView.method_2());
                        ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmSetPasswordWithRestriction_0, null);
                        return;
                    }

                    // Order matters: settings go onto the tab view first, then the viewer's
                    // document is swapped for what method_20 returns and saved to the method_2
                    // path, and only after the save is it replaced by what method_19 returns for
                    // the two passwords.
                    ApplySecuritySettings(passfield1, passfield2);
                    cGlobalSettings.smethod_124().LoadedDocument = PDFActionManager.smethod_1().method_20();
                    cGlobalSettings.smethod_124().Save(ucSingleThumbNailView.method_2());
                    cGlobalSettings.smethod_124().LoadedDocument = PDFActionManager.smethod_1().method_19(passfield1, passfield2);

                    // Keeps dictionary_0, keyed by method_0, pointing at the document now loaded
                    // in the viewer.
                    cGlobalSettings.dictionary_0[ucSingleThumbNailView.method_0()] = cGlobalSettings.smethod_124().LoadedDocument;
                    // RemovePassword may set this back to false right after this method returns.
                    cGlobalSettings.smethod_126().bool_0 = true;

                    // Saves again to the same path, this time through the thumbnail viewer's
                    // loaded document.
                    ucSingleThumbNailView.singleThumbDocViewer.LoadedDocument.Save(ucSingleThumbNailView.method_2());
                    // Records the set-password button use for the password protect window.
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SetPwdBtn.ToString(), cTrackingParameters.eProductName.PasswordProtectWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);

                    ((MainWindow)App.object_0).SetProtectUnprotectIcons(ucSingleThumbNailView.method_2());
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmSetPasswordWithRestriction_0, null);

                    // The permission alert opens only when smethod_140 returns false and a
                    // permission password remains on the viewer; a new instance replaces any
                    // earlier one.
                    if (!cGlobalSettings.smethod_140() && !string.IsNullOrEmpty(ucSingleThumbNailView.string_2))
                    {
                        ((MainWindow)App.object_0).frmPermissionAlert_0 = null;
                        ((MainWindow)App.object_0).frmPermissionAlert_0 = new frmPermissionAlert();
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmPermissionAlert_0, null, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and a file-in-use message is shown on the main window; the
                // dialog stays open when the failure comes before Progress_Close.
                cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::PasswordActionsPDF()", ex, true);

                ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_FILEINUSE"), (Window)App.object_0, false);
            }
        }
        /// <summary>
        /// Runs PasswordActionsPDF, then clears bool_0 when the protection the document started
        /// with is gone. Example: a document loaded with only an open password (isOpenPwdSet true,
        /// isPermsnPwdSet false) and the open box unchecked leaves string_1 empty, so bool_0
        /// becomes false. If validation failed, the stored passwords were never cleared, so these
        /// tests see the old values.
        /// </summary>
        public void RemovePassword()
        {
            try
            {
                ucSingleThumbNailView ucPdfViewer = cGlobalSettings.smethod_126();

                if (ucPdfViewer != null)
                {
                    PasswordActionsPDF();

                    // Three cases clear bool_0: only an open password at load and none now; only a
                    // permission password at load and none now with Default permissions; or no
                    // passwords at all now with Default permissions.
                    if ((isOpenPwdSet && string.IsNullOrEmpty(ucPdfViewer.string_1)) && !isPermsnPwdSet)
                        ucPdfViewer.bool_0 = false;
                    else if ((isPermsnPwdSet && string.IsNullOrEmpty(ucPdfViewer.string_2) && ucPdfViewer.singleThumbDocViewer.LoadedDocument.Security.Permissions == Syncfusion.Pdf.Security.PdfPermissionsFlags.Default) && !isOpenPwdSet)
                        ucPdfViewer.bool_0 = false;
                    else if (string.IsNullOrEmpty(ucPdfViewer.string_1) && string.IsNullOrEmpty(ucPdfViewer.string_2) && (ucPdfViewer.singleThumbDocViewer.LoadedDocument.Security.Permissions == Syncfusion.Pdf.Security.PdfPermissionsFlags.Default))
                        ucPdfViewer.bool_0 = false;
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSetPasswordWithRestriction.cs::RemovePassword()", ex, true);
            }
        }

        /// <summary>
        /// Closes through the main window using its stored instance of this dialog, not this
        /// reference.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmSetPasswordWithRestriction_0, null);
        }

        /// <summary>
        /// Protect runs PasswordActionsPDF directly; Unprotect and None go through RemovePassword.
        /// </summary>
        private void btnAction_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.SecurityAction == eSecurityAction.Protect)
                    PasswordActionsPDF();
                else
                    RemovePassword();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSetPasswordWithRestriction.cs::btnAction_Click()", ex, true);

            }
        }

        /// <summary>
        /// Same close path as btnClose_Click.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmSetPasswordWithRestriction_0, null);
        }

        /// <summary>
        /// Picking a level resets the encryption radios to encrypt-all and sets its description.
        /// Index 0 also disables the attachments-only option, so choosing 0 while that option was
        /// checked leaves encrypt-all checked and attachments disabled.
        /// </summary>
        private void cbSecurityLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectionChanged can fire while the XAML is still loading, before the radio
                // buttons exist, so the null check skips that first call.
                if (this.rdoEncryptDefault != null)
                {
                    this.rdoEncryptDefault.IsChecked = true;
                    this.rdoExceptmetadata.IsChecked = false;
                    this.rdoEncryptattachments.IsChecked = false;
                    this.rdoEncryptattachments.IsEnabled = true;

                    if (this.cbSecurityLevel.SelectedIndex == 0)
                    {
                        this.lblDesEncryptionLevel.Text = cResourceManager.GetString("IDS_ASI_F3_Des");
                        this.rdoEncryptattachments.IsEnabled = false;
                    }
                    else if (this.cbSecurityLevel.SelectedIndex == 1)
                    {
                        this.lblDesEncryptionLevel.Text = cResourceManager.GetString("IDS_ASI_F4_Des");
                    }
                    else if (this.cbSecurityLevel.SelectedIndex == 2)
                    {
                        this.lblDesEncryptionLevel.Text = cResourceManager.GetString("IDS_ASI_F5_Des");

                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("CbSecurityLevel_SelectionChanged()", ex, true);
            }


        }

        /// <summary>
        /// Checking enables both open-password controls; unchecking clears them, returns to the
        /// masked box and disables them so a stale value cannot be read later.
        /// </summary>
        private void chkOpenPwd_Click(object sender, RoutedEventArgs e)
        {
            var boolDB = true;
            bool? displayArea = chkOpenPwd.IsChecked;
            if (displayArea.GetValueOrDefault() == boolDB)
            {
                this.txtPwdBox.IsEnabled = true;
                this.txtPassword.IsEnabled = true;
            }
            else
            {
                this.txtPwdBox.Visibility = Visibility.Visible;
                this.txtPassword.Visibility = Visibility.Hidden;
                this.txtPassword.Text = string.Empty;
                this.txtPwdBox.Password = string.Empty;
                this.txtPwdBox.IsEnabled = false;
                this.txtPassword.IsEnabled = false;
            }

            // In Protect mode the action button is enabled while either password box is checked
            // and disabled when both are unchecked; Unprotect leaves it alone so removing every
            // password can still be saved.
            if (SecurityAction == eSecurityAction.Protect)
            {
                // Comparing bool? with true is false for null, so an indeterminate box counts as
                // unchecked.
                if (this.chkOpenPwd.IsChecked == boolDB)
                    this.btnAction.IsEnabled = true;
                else if (this.chkAdvancedSecurity.IsChecked == false)
                    this.btnAction.IsEnabled = false;
            }

        }

        /// <summary>
        /// Mirrors chkOpenPwd_Click for the permission password, and also enables or disables the
        /// copy and permission controls with it.
        /// </summary>
        private void chkAdvancedSecurity_Click(object sender, RoutedEventArgs e)
        {
            var boolDB = true;
            if (this.chkAdvancedSecurity.IsChecked == boolDB)
            {
                this.txtMasterPwdBox.IsEnabled = true;
                this.txtMasterPassword.IsEnabled = true;
                this.chkCopy.IsEnabled = true;
                this.chkAcccessCopy.IsEnabled = true;
                this.cbPrintPermission.IsEnabled = true;
                this.cbChangesPermission.IsEnabled = true;
            }
            else
            {
                this.txtMasterPwdBox.Visibility = Visibility.Visible;
                this.txtMasterPassword.Visibility = Visibility.Hidden;
                this.txtMasterPassword.Text = string.Empty;
                this.txtMasterPwdBox.Password = string.Empty;
                this.txtMasterPassword.IsEnabled = false;
                this.txtMasterPwdBox.IsEnabled = false;
                this.chkCopy.IsEnabled = false;
                this.chkAcccessCopy.IsEnabled = false;
                this.cbPrintPermission.IsEnabled = false;
                this.cbChangesPermission.IsEnabled = false;
            }

            if (SecurityAction == eSecurityAction.Protect)
            {
                if (this.chkAdvancedSecurity.IsChecked == boolDB)
                    this.btnAction.IsEnabled = true;
                else if (this.chkOpenPwd.IsChecked == false)
                    this.btnAction.IsEnabled = false;

            }
        }

        /// <summary>
        /// Opens the security info window through the main window's Show_Progress, with the main
        /// window as owner.
        /// </summary>
        private void ImgCompatibleInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            frmSecurityInfo frmSecurityInfo = new frmSecurityInfo();
            ((MainWindow)App.object_0).Show_Progress(frmSecurityInfo, (Window)App.object_0, true);
        }

        /// <summary>
        /// Undoes what rdoEncryptattachments_Click disabled and checks chkAdvancedSecurity; setting
        /// IsChecked from code raises no Click, so the enables that chkAdvancedSecurity_Click would
        /// set are applied here directly.
        /// </summary>
        private void rdoEncryptDefault_Click(object sender, RoutedEventArgs e)
        {
            this.btnAction.IsEnabled = true;
            this.chkAdvancedSecurity.IsEnabled = true;
            this.chkAdvancedSecurity.IsChecked = true;
            this.txtMasterPwdBox.IsEnabled = true;
            this.txtMasterPassword.IsEnabled = true;
            this.chkCopy.IsEnabled = true;
            this.chkAcccessCopy.IsEnabled = true;
            this.cbPrintPermission.IsEnabled = true;
            this.cbChangesPermission.IsEnabled = true;
        }

        /// <summary>
        /// Same as rdoEncryptDefault_Click; both choices allow a permission password.
        /// </summary>
        private void rdoExceptmetadata_Click(object sender, RoutedEventArgs e)
        {
            this.btnAction.IsEnabled = true;
            this.chkAdvancedSecurity.IsEnabled = true;
            this.chkAdvancedSecurity.IsChecked = true;
            this.txtMasterPwdBox.IsEnabled = true;
            this.txtMasterPassword.IsEnabled = true;
            this.chkCopy.IsEnabled = true;
            this.chkAcccessCopy.IsEnabled = true;
            this.cbPrintPermission.IsEnabled = true;
            this.cbChangesPermission.IsEnabled = true;
        }

        /// <summary>
        /// Attachments-only encryption allows no permission password, so it is unchecked, cleared
        /// and disabled with its options. The action button then depends only on the open password
        /// box, since that would be the only protection left.
        /// </summary>
        private void rdoEncryptattachments_Click(object sender, RoutedEventArgs e)
        {
            var boolDB = true;
            this.chkAdvancedSecurity.IsEnabled = false;
            this.chkAdvancedSecurity.IsChecked = false;
            this.txtMasterPwdBox.Visibility = Visibility.Visible;
            this.txtMasterPassword.Visibility = Visibility.Hidden;
            this.txtMasterPassword.Text = string.Empty;
            this.txtMasterPwdBox.Password = string.Empty;
            this.txtMasterPassword.IsEnabled = false;
            this.txtMasterPwdBox.IsEnabled = false;
            this.chkCopy.IsEnabled = false;
            this.chkAcccessCopy.IsEnabled = false;
            this.cbPrintPermission.IsEnabled = false;
            this.cbChangesPermission.IsEnabled = false;

            bool? displayArea = chkOpenPwd.IsChecked;
            if (displayArea.GetValueOrDefault() == boolDB)
                this.btnAction.IsEnabled = true;
            else
                this.btnAction.IsEnabled = false;
        }
        #endregion Events
        /// <summary>
        /// Reads the tab ID from the Tag of the main window's instance of this dialog; a missing
        /// Tag, unparsable text or a value of 0 or less gives 0 and nothing is written. The
        /// matching tab's content is cast to ucSingleThumbNailView, which throws if it is another
        /// control.
        /// </summary>
        private void ApplySecuritySettings(string openPassword, string permissionPassword)
        {
            bool boolDB = true;
            int selectedTabItemID = 0;
            if (((MainWindow)App.object_0).frmSetPasswordWithRestriction_0.Tag != null)
                int.TryParse(((MainWindow)App.object_0).frmSetPasswordWithRestriction_0.Tag.ToString(), out selectedTabItemID);
            if (selectedTabItemID > 0)
            {
                var selectedContentTab = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault(x => x.TabItemID == selectedTabItemID);
                if (selectedContentTab != null)
                {
                    var selectedSinglThumbView = ((ucSingleThumbNailView)(selectedContentTab.TabContentControl));
                    // Passwords are written on every call, even when empty; the flags below depend
                    // on the permission password.
                    selectedSinglThumbView.string_1 = openPassword;
                    selectedSinglThumbView.string_2 = permissionPassword;

                    // Print: index 0 sets bool_12, index 1 sets bool_13, and any other index,
                    // including -1, sets bool_14.
                    if (!string.IsNullOrEmpty(permissionPassword))
                    {
                        if (this.cbPrintPermission.SelectedIndex == 0)
                            selectedSinglThumbView.bool_12 = true;
                        else if (this.cbPrintPermission.SelectedIndex == 1)
                            selectedSinglThumbView.bool_13 = true;
                        else
                            selectedSinglThumbView.bool_14 = true;

                        // Changes: index 0 sets 6, 7, 8 and 9; index 1 sets 7, 8 and 9; index 2
                        // sets 6, 8 and 9; any other index sets 6 and 7. For example index 2 turns
                        // on bool_6, bool_8 and bool_9, which LoadValues reads back as index 2.
                        if (this.cbChangesPermission.SelectedIndex == 0)
                        {
                            selectedSinglThumbView.bool_6 = true;
                            selectedSinglThumbView.bool_7 = true;
                            selectedSinglThumbView.bool_8 = true;
                            selectedSinglThumbView.bool_9 = true;
                        }
                        else if (this.cbChangesPermission.SelectedIndex == 1)
                        {
                            selectedSinglThumbView.bool_7 = true;
                            selectedSinglThumbView.bool_8 = true;
                            selectedSinglThumbView.bool_9 = true;
                        }
                        else if (this.cbChangesPermission.SelectedIndex == 2)
                        {
                            selectedSinglThumbView.bool_6 = true;
                            selectedSinglThumbView.bool_8 = true;
                            selectedSinglThumbView.bool_9 = true;
                        }
                        else
                        {
                            selectedSinglThumbView.bool_7 = true;
                            selectedSinglThumbView.bool_6 = true;
                        }

                        // Comparing with false means only an unchecked box sets the flag; an
                        // indeterminate (null) box sets neither bool_10 nor bool_11.
                        if (this.chkCopy.IsChecked == !boolDB)
                            selectedSinglThumbView.bool_10 = true;
                        if (this.chkAcccessCopy.IsChecked == !boolDB)
                            selectedSinglThumbView.bool_11 = true;
                    }

                    // If neither of the first two radios is checked, the level falls to
                    // OnlyAttachments.
                    if (rdoEncryptDefault.IsChecked.GetValueOrDefault() == boolDB)
                        selectedSinglThumbView.eEncryptLevel_0 = eEncryptLevel.All;
                    else if (rdoExceptmetadata.IsChecked.GetValueOrDefault() == boolDB)
                        selectedSinglThumbView.eEncryptLevel_0 = eEncryptLevel.Except_Metadata;
                    else
                        selectedSinglThumbView.eEncryptLevel_0 = eEncryptLevel.OnlyAttachments;

                    // Inverse of LoadValues: index 0 gives RC4_128, 1 gives AES_128, and any other
                    // index, including -1, gives AES_256.
                    if (this.cbSecurityLevel.SelectedIndex == 0)
                        selectedSinglThumbView.eSecurityLevel_0 = eSecurityLevel.RC4_128;
                    else if (this.cbSecurityLevel.SelectedIndex == 1)
                        selectedSinglThumbView.eSecurityLevel_0 = eSecurityLevel.AES_128;
                    else
                        selectedSinglThumbView.eSecurityLevel_0 = eSecurityLevel.AES_256;


                }
            }
        }
    }

}
