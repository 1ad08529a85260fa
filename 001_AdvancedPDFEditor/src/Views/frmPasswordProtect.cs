/*
 * A WPF dialog asks for a PDF password and, depending on SecurityMode, uses it to open a tab's
 * document, to record it as a user or owner password on the tab's view, or to strip all security
 * and save the file. Window_Loaded fills the texts and icon through LoadStrings, then adjusts
 * button sizes for some languages. The action button leads to Unlock_PasswordProtectPDF, which
 * branches on the mode. Every branch finds its tab the same way: it parses App.kwMnjaqlJr.Tag as
 * an integer and matches it against TabItemID in MultiTabItems. SecurityMode is read at load time,
 * so set it before the window is shown.
 */
using AdvancedPDFEditor.ViewModel;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmPasswordProtect.xaml
    /// </summary>
    public partial class frmPasswordProtect : Window
    {
        /// <summary>
        /// Selects the dialog's behaviour: 0 is user-password unlock, 1 is permission (owner)
        /// password, and any other value means remove password. Cancel and close pass true to
        /// App.smethod_3 only for 0.
        /// </summary>
        public int SecurityMode { get; set; }

        /// <summary>
        /// Set in LoadStrings from cGlobalSettings.smethod_126(). The remove-password branch later
        /// reads and writes through it.
        /// </summary>
        private ucSingleThumbNailView activeView = null;

        /// <summary>
        /// Starting value of the local password in Unlock_PasswordProtectPDF. It is overwritten
        /// there by whichever input box is visible.
        /// </summary>
        private string enteredPassword = string.Empty;

        public frmPasswordProtect()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            base.Title = cGlobalSettings.smethod_31();
            // LoadStrings picks the mode-dependent texts. ContentMultilingual then only changes
            // sizes.
            LoadStrings();
            ContentMultilingual();
        }

        private void ContentMultilingual()
        {
            // The code returned by method_16().method_0() is compared with language codes.
            // Matching languages get a 100-wide cancel button; other codes keep the sizes from the
            // XAML. For example, "de" only widens the button, while "fr" also changes the action
            // font at 45.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "da")
            {
                btnCancel.Width = 100.0;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                btnAction.FontSize = 16.0;
                btnCancel.Width = 100.0;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
            {
                btnCancel.Width = 100.0;
            }
        }

        private void LoadStrings()
        {
            try
            {
                txt_productName.Text = cGlobalSettings.smethod_31();
                txtPwdBox.Tag = cResourceManager.GetString("IDS_SHOWPWD");
                btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
                // This is the default action text. The remove branch at 83 replaces it.
                btnAction.Content = cResourceManager.GetString("IDS_UNLOCK");
                // The text is always set, but the label is made Visible only in the remove branch
                // at 81.
                lblAdvancedSecurity.Text = cResourceManager.GetString("IDS_AS_USERPWD3");
                DrawingImage drawingImage = null;
                activeView = cGlobalSettings.smethod_126();
                // With no active view, the icon and both messages keep their XAML values.
                if (activeView != null)
                {
                    if (SecurityMode == 0)
                    {
                        // TryFindResource returns null for a missing key, and the "as" cast yields
                        // null for another type. In either case imgIcon gets no image.
                        drawingImage = (Application.Current.MainWindow.TryFindResource("unlock_pdfDrawingImage_New") as DrawingImage);
                        txtMsg1.Text = cResourceManager.GetString("IDS_UNLOCK");
                        txtMsg2.Text = cResourceManager.GetString("IDS_UNLOCK_MSG2");
                    }
                    else if (SecurityMode == 1)
                    {
                        drawingImage = (Application.Current.MainWindow.TryFindResource("unlock_pdfDrawingImage_New") as DrawingImage);
                        txtMsg1.Text = cResourceManager.GetString("IDS_UNLOCK");
                        txtMsg2.Text = cResourceManager.GetString("IDS_UNLOCK_PERMISSIONPWD");
                    }
                    else
                    {
                        lblAdvancedSecurity.Visibility = Visibility.Visible;
                        drawingImage = (Application.Current.MainWindow.TryFindResource("remove_passwordDrawingImage") as DrawingImage);
                        btnAction.Content = cResourceManager.GetString("IDS_REMOVEPWD");
                        txtMsg1.Text = cResourceManager.GetString("IDS_REMOVEPWD");
                        txtMsg2.Text = cResourceManager.GetString("IDS_REMOVEPWD_MSG2");
                    }
                    imgIcon.Source = drawingImage;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPasswordProtect:: LoadStrings: ", ex, true);
            }
        }

        /// <summary>
        /// Swaps the masked box for the plain one, carrying the text over. An empty box does
        /// nothing, so the views never switch without text.
        /// </summary>
        private void Image_Display_Pass_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtPwdBox.Password))
            {
                txtPassword.Text = txtPwdBox.Password;
                txtPassword.Visibility = Visibility.Visible;
                txtPwdBox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Reverse of the show handler: copies the visible text back into the password box and
        /// hides the plain box.
        /// </summary>
        private void Image_Hide_Pass_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtPassword.Text))
            {
                txtPwdBox.Password = txtPassword.Text;
                txtPassword.Visibility = Visibility.Hidden;
                txtPwdBox.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Mode 0 passes true to App.smethod_3. Modes 1 and above pass false.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (SecurityMode == 0)
            {
                App.smethod_3(true);
            }
            else
            {
                App.smethod_3(false);
            }
        }

        public void Unlock_PasswordProtectPDF()
        {
            string text = enteredPassword;
            PdfLoadedDocument pdfLoadedDocument = null;
            try
            {
                // Reads whichever box is currently shown, because that is the one the user types
                // into after toggling. For example, after "show", edits land in txtPassword and
                // are read from there.
                if (txtPassword.Visibility == Visibility.Visible)
                {
                    text = txtPassword.Text;
                }
                else
                {
                    text = txtPwdBox.Password;
                }
                // An empty password reaches no branch and only shows IDS_PWD_BLANK.
                if (!string.IsNullOrEmpty(text))
                {
                    if (SecurityMode == 0)
                    {
                        ApplyUserPassword(text, eSecurityPasswordType.UserPassword);
                        // This runs whether or not the password opened the document.
                        // ApplyUserPassword catches its own load failure and returns normally.
                        App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UnlockPdfBtn.ToString(), cTrackingParameters.eProductName.PasswordProtectWindow.ToString(), true, true);
                    }
                    else if (SecurityMode == 1)
                    {
                        try
                        {
                            // ApplyOwnerPassword handles its own exceptions, so the next statement
                            // on the main window also runs after a failed attempt.
                            ApplyOwnerPassword(text, eSecurityPasswordType.OwnerPassword);
                            ((MainWindow)App.object_0).int_0 = 2;
                        }
                        catch (Exception)
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString("");
                        }
                    }
                    else
                    {
                        try
                        {
                            // A missing or non-numeric Tag leaves val at 0. Then nothing happens
                            // and no message is shown. For example, Tag "3" selects the tab whose
                            // TabItemID is 3.
                            int val = 0;

                            if (App.kwMnjaqlJr.Tag != null)
                                int.TryParse(App.kwMnjaqlJr.Tag.ToString(), out val);
                            if (val > 0)
                            {
                                TabItemModel tabItemModel = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault((TabItemModel x) => x.TabItemID == val);
                                if (tabItemModel != null)
                                {
                                    // Opening with a wrong password throws, and the catch below
                                    // shows the error text instead.
                                    pdfLoadedDocument = new PdfLoadedDocument((tabItemModel.TabContentControl as ucSingleThumbNailView).method_2(), text);
                                    PdfSecurity security = pdfLoadedDocument.Security;
                                    // Empty owner and user passwords with default permissions make
                                    // Syncfusion save the document without encryption.
                                    security.OwnerPassword = string.Empty;
                                    security.UserPassword = string.Empty;
                                    security.Permissions = PdfPermissionsFlags.Default;
                                    // The indexer assignment replaces any earlier document stored
                                    // under this view's key instead of throwing on a duplicate.
                                    cGlobalSettings.dictionary_0[activeView.method_0()] = pdfLoadedDocument;
                                    activeView.bool_0 = false;
                                    // This is the same field ApplyUserPassword fills with the user
                                    // password, so the view no longer carries one.
                                    activeView.string_1 = string.Empty;
                                    // Writes the unsecured document to activeView.method_2(), and
                                    // only after the dictionary and view fields are updated.
                                    pdfLoadedDocument.Save(activeView.method_2());
                                    ((MainWindow)App.object_0).Progress_Close(App.kwMnjaqlJr, (Window)App.object_0);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString("");
                        }
                    }
                }
                else
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_PWD_BLANK");
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::UnlockPasswordProtectPDF()", ex, true);
            }
        }

        /// <summary>
        /// The constructor throws if the password opens nothing. That case shows the error and
        /// returns before App.smethod_3. A password equal to the owner password, with non-zero
        /// permissions, is stored in both string_2 and string_1. A password equal only to the user
        /// password goes into string_1. For example, with owner "a" and user "b", entering "b" sets
        /// only string_1.
        /// </summary>
        private void ApplyUserPassword(string password, eSecurityPasswordType passwordType)
        {
            int val = 0;

            if (App.kwMnjaqlJr.Tag != null)
                int.TryParse(App.kwMnjaqlJr.Tag.ToString(), out val);
            if (val > 0)
            {
                TabItemModel tabItemModel = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault((TabItemModel x) => x.TabItemID == val);
                if (tabItemModel != null)
                {
                    PdfLoadedDocument pdfLoadedDocument = null;
                    try
                    {
                        pdfLoadedDocument = new PdfLoadedDocument((tabItemModel.TabContentControl as ucSingleThumbNailView).method_2(), password);
                        // The discarded read of Attachments sits inside the try, so any exception
                        // it raises becomes the on-screen error instead of escaping.
                        _ = pdfLoadedDocument.Attachments;
                        if (pdfLoadedDocument.Security != null && !string.IsNullOrEmpty(pdfLoadedDocument.Security.OwnerPassword) && pdfLoadedDocument.Security.Permissions != 0 && pdfLoadedDocument.Security.OwnerPassword == password)
                        {
                            (tabItemModel.TabContentControl as ucSingleThumbNailView).string_2 = password;
                            (tabItemModel.TabContentControl as ucSingleThumbNailView).string_1 = password;
                        }
                        else if (pdfLoadedDocument.Security != null && !string.IsNullOrEmpty(pdfLoadedDocument.Security.UserPassword) && pdfLoadedDocument.Security.UserPassword == password)
                        {
                            (tabItemModel.TabContentControl as ucSingleThumbNailView).string_1 = password;
                        }
                        pdfLoadedDocument = null;
                    }
                    catch (Exception)
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("");
                        return;
                    }
                    // Reached only after a successful load. A tab id of 0 or an unknown tab skips
                    // this call and shows no message.
                    App.smethod_3(false);
                }
            }
        }

        /// <summary>
        /// If the document reports no owner password, the error is shown and App.smethod_3 is not
        /// called. Otherwise App.smethod_3(false) runs even when the entered text differs from the
        /// owner password; only a match stores it in string_2.
        /// </summary>
        private void ApplyOwnerPassword(string password, eSecurityPasswordType passwordType)
        {
            int val = 0;

            if (App.kwMnjaqlJr.Tag != null)
                int.TryParse(App.kwMnjaqlJr.Tag.ToString(), out val);
            if (val > 0)
            {
                TabItemModel tabItemModel = App.AppViewModel.TabsViewModel.MultiTabItems.FirstOrDefault((TabItemModel x) => x.TabItemID == val);
                if (tabItemModel != null)
                {
                    PdfLoadedDocument pdfLoadedDocument = null;
                    try
                    {
                        pdfLoadedDocument = new PdfLoadedDocument((tabItemModel.TabContentControl as ucSingleThumbNailView).method_2(), password);
                        if (pdfLoadedDocument.Security != null && string.IsNullOrEmpty(pdfLoadedDocument.Security.OwnerPassword))
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString("");
                        }
                        else
                        {
                            if (pdfLoadedDocument.Security != null && !string.IsNullOrEmpty(pdfLoadedDocument.Security.OwnerPassword) && pdfLoadedDocument.Security.OwnerPassword == password)
                            {
                                (tabItemModel.TabContentControl as ucSingleThumbNailView).string_2 = password;
                            }
                            pdfLoadedDocument = null;
                            App.smethod_3(false);
                        }
                    }
                    catch (Exception)
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("");
                    }
                }
            }
        }

        /// <summary>
        /// Same mode check as the cancel button: true only for mode 0.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (SecurityMode == 0)
            {
                App.smethod_3(true);
            }
            else
            {
                App.smethod_3(false);
            }
        }

        private void btnAction_Click(object sender, RoutedEventArgs e)
        {
            Unlock_PasswordProtectPDF();
        }

        private void lblAdvancedSecurity_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The unprotect dialog opens when the product status is non-zero or advanced
                // security is not disabled. Otherwise the pro-feature prompt is shown.
                if (((MainWindow)App.object_0).GetProductStatus() != 0 || !cGlobalSettings.bAdvancedSecurityDisable)
                {
                    // The view is fetched again here rather than taken from activeView. If it is
                    // null, nothing opens.
                    ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
                    if (ucSingleThumbNailView != null)
                    {
                        ((MainWindow)App.object_0).Progress_Close(App.kwMnjaqlJr, (Window)App.object_0);
                        ((MainWindow)App.object_0).frmSetPasswordWithRestriction_0 = new frmSetPasswordWithRestriction();
                        ((MainWindow)App.object_0).frmSetPasswordWithRestriction_0.Owner = (Window)App.object_0;
                        ((MainWindow)App.object_0).frmSetPasswordWithRestriction_0.SecurityAction = eSecurityAction.Unprotect;
                        ((MainWindow)App.object_0).frmSetPasswordWithRestriction_0.Tag = ucSingleThumbNailView.TabItemID.ToString();
                        ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmSetPasswordWithRestriction_0, (Window)App.object_0, true);
                    }
                }
                else
                {
                    ((MainWindow)App.object_0).Show_UnlockProFeature((Window)App.object_0, cTrackingParameters.eNagName.UnlockFeatureNag_AdvancedSecurity.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening the restriction dialog is logged with the handler's
                // name, and the click is not acted on further.
                cGlobalSettings.cLogger_0.method_16("LblAdvancedSecurity_PreviewMouseLeftButtonDown:", ex, true);
            }
        }
    }
}
