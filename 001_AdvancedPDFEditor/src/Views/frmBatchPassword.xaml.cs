/*
 * A dialog that unlocks one password-protected PDF during a batch by trying either a password the
 * user types or each entry of cGlobalSettings.list_1. On OK, the chosen mode calls
 * CheckPasswordProtectedDocumentEncrypted, which opens the file with Syncfusion's
 * PdfLoadedDocument and, on success, writes the working password, page count and unlocked flags
 * into the cPdfDetails given to the constructor. Failures show a localized error under the active
 * radio option and leave the window open. Two image handlers swap between a masked box and a plain
 * text box, keeping their contents in step, because OK reads whichever one is visible.
 */
using AdvancedPDFEditor.AppClasses;
using Syncfusion.Pdf.Parsing;
using System;
using Syncfusion.Pdf;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    public partial class frmBatchPassword : Window
    {
        #region Global Declaration

        /// <summary>
        /// The file record being unlocked; it is both read and updated by the password check.
        /// </summary>
        cPdfDetails objcPDF = null;
        object objMinMax = null;
        #endregion

        #region Constructor
        public frmBatchPassword(cPdfDetails cPDF)
        {
            InitializeComponent();
            objcPDF = cPDF;
        }
        #endregion

        #region Methods
        void SetTextContent()
        {
            this.txtHeaderMsg.Text = cResourceManager.GetString("IDS_BATCH_PASSWORD_HEADER_MSG");
            // The file name is wrapped in literal double quotes before being placed into the
            // format string, so report.pdf is shown as "report.pdf" in the message.
            string strFileName = "\"" + objcPDF.fileName + "\"";
            AppFunctions.smethod_36(this.txtMsg, string.Format(cResourceManager.GetString("IDS_BATCH_PASSWORD_MSG"), strFileName), new SolidColorBrush(Color.FromRgb(0, 0, 0)), false, true, 14);
            this.lblPassword.Text = cResourceManager.GetString("IDS_PWD");
            this.lblUse.Text = cResourceManager.GetString("IDS_USE");
            this.btnPresetPwd.Content = cResourceManager.GetString("IDS_PRESET");
            this.btnOK.Content = cResourceManager.GetString("IDS_BTN_OPEN").ToUpper();
            this.btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL").ToUpper();
            this.txtPwdBox.Tag = cResourceManager.GetString("IDS_SHOWPWD"); ;
        }
        #endregion

        #region Events

        /// <summary>
        /// Window Loaded Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //Set Text content
                this.txtErrorMsgManual.Visibility = Visibility.Collapsed;
                this.txtErrorMsgPreset.Visibility = Visibility.Collapsed;
                this.SetTextContent();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchPassword:: Window_Loaded: ", ex);
            }
        }

        /// <summary>
        /// Btn Ok Click 
        /// Document Encrypted with Password
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool bRes = false;
                string filePwd = string.Empty;
                // The password is taken from whichever of the two boxes is visible; the reveal
                // handlers copy text between them, so the visible one holds the current entry.
                if (txtPassword.Visibility == Visibility.Visible) filePwd = txtPassword.Text;
                else filePwd = txtPwdBox.Password;
                // Old errors are cleared first, so only the result of this attempt is shown.
                this.txtErrorMsgManual.Visibility = Visibility.Collapsed;
                this.txtErrorMsgPreset.Visibility = Visibility.Collapsed;
                if (this.rdoManual.IsChecked == true)
                {
                    // An empty manual password never reaches the PDF check and shows IDS_PWD_BLANK
                    // instead.
                    if (!string.IsNullOrEmpty(filePwd))
                    {
                        #region Manual Password

                        // Passing true makes the check try only filePwd, once.
                        if (!CheckPasswordProtectedDocumentEncrypted(ref bRes, objcPDF, filePwd, true))
                        {
                            string strInvalidPdfMessage = cResourceManager.GetString("IDS_INVALID_PASSWORD");
                            // bRes is set only when opening failed with an exception other than
                            // the two Syncfusion password/document exceptions, so that case is
                            // reported as an invalid PDF rather than a wrong password.
                            if (bRes)
                            {
                                strInvalidPdfMessage = cResourceManager.GetString("IDS_INVALID_PDF");
                            }
                            this.txtErrorMsgManual.Visibility = Visibility.Visible;
                            this.txtErrorMsgManual.Text = strInvalidPdfMessage;
                            return;
                        }
                        #endregion
                    }
                    else
                    {
                        this.txtErrorMsgManual.Visibility = Visibility.Visible;
                        this.txtErrorMsgManual.Text = cResourceManager.GetString("IDS_PWD_BLANK");
                        return;
                    }

                }

                else
                {
                    #region Preset Password

                    // Passing false makes the check ignore filePwd and try each entry of
                    // cGlobalSettings.list_1 in turn.
                    if (!CheckPasswordProtectedDocumentEncrypted(ref bRes, objcPDF, filePwd, false))
                    {
                        this.txtErrorMsgPreset.Visibility = Visibility.Visible;
                        this.txtErrorMsgPreset.Text = cResourceManager.GetString("IDS_INVALID_PRESET_PASSWORDS");
                        return;

                    }
                    #endregion

                }
                // Reached only when the active mode succeeded; every failure path above returns
                // and keeps the dialog open.
                this.Close();

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.OpenBtn.ToString(), cTrackingParameters.eProductName.BatchPasswordWindow.ToString(),
                   true, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchPassword:: btnOK_Click: ", ex);
            }
        }

       
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closes without calling the check, so objcPDF is left unchanged.
                this.Close();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.BatchPasswordWindow.ToString(),
                         true, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchPassword:: btnCancel_Click: ", ex);
            }

        }


        /// <summary>
        /// Close Btn click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.BatchPasswordWindow.ToString(),
                       true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }

        private void PwdImageMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Nothing happens when the masked box is empty, so the plain text box is never shown
            // blank.
            if (!string.IsNullOrEmpty(txtPwdBox.Password))
            {
                txtPassword.Text = txtPwdBox.Password;
                txtPassword.Visibility = Visibility.Visible;
                txtPwdBox.Visibility = Visibility.Collapsed;
            }
        }

        private void TxtImageMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtPassword.Text))
            {
                // Copying back before the swap keeps any edits made in the plain text box.
                txtPwdBox.Password = txtPassword.Text;
                txtPassword.Visibility = Visibility.Collapsed;
                txtPwdBox.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Method checks for password protected document encryption type
        /// </summary>
        /// <param name="bRes"></param>
        /// <param name="cPDF"></param>
        /// <param name="strPWD"></param>
        /// <param name="bCheckPreset"></param>
        /// <returns></returns>
        private bool CheckPasswordProtectedDocumentEncrypted(ref bool bRes, cPdfDetails cPDF, string strPWD, bool bCheckPreset = false)
        {
            // bRes is reset on entry, so a value left from an earlier call cannot leak into this
            // result.
            bool result = false;
            bRes = false;
            PdfLoadedDocument loadedDocument = null;
            if (!bCheckPreset)
            {
                // Entries are tried in list order and the first that opens the file wins. For
                // example, with {"", "abc", "xyz"} and a file that opens with "xyz", the empty
                // entry is skipped, "abc" throws and is ignored, and "xyz" is stored in
                // cPDF.password before the loop breaks.
                foreach (string strPassword in cGlobalSettings.list_1)
                {
                    if (!string.IsNullOrEmpty(strPassword))
                    {
                        // Every exception is swallowed here so that the next entry is still tried.
                        // If the list is empty or no entry works, the result stays false and bRes
                        // stays false.
                        try
                        {
                            loadedDocument = new PdfLoadedDocument(cPDF.filePath, strPassword);

                            // These fields are written only after the constructor returned without
                            // throwing, so a failed attempt leaves cPDF as it was.
                            cPDF.password = strPassword;
                            cPDF.pagecount = loadedDocument.Pages.Count;
                            cPDF.bProtect = Visibility.Collapsed;
                            cPDF.bEditable = true;
                            result = true;
                            break;
                        }
                        catch (PdfInvalidPasswordException )
                        {

                        }
                        catch (PdfDocumentException )
                        {
                        }
                        catch (Exception )
                        {
                        }
                    }
                }
            }
            else
            {
                try
                {
                    // In this branch each failure returns at once and does not reach the Close
                    // call at the end.
                    loadedDocument = new PdfLoadedDocument(cPDF.filePath, strPWD);

                    cPDF.password = strPWD;
                    cPDF.pagecount = loadedDocument.Pages.Count;
                    cPDF.bProtect = Visibility.Collapsed;
                    cPDF.bEditable = true;
                    result = true;
                }

                catch (PdfInvalidPasswordException )
                {
                    return false;
                }
                catch (PdfDocumentException )
                {
                    return false;
                }
                catch (Exception )
                {
                    // Only this catch sets bRes, which btnOK uses to choose IDS_INVALID_PDF over
                    // IDS_INVALID_PASSWORD.
                    bRes = true;
                    return false;
                }
            }
            // loadedDocument stays null unless a constructor call succeeded, so only an opened
            // document is closed; the details read from it were already copied into cPDF.
            if (loadedDocument != null)
                loadedDocument.Close(true);
            return result;
        }

        private void rdoManual_Click(object sender, RoutedEventArgs e)
        {
            // Switching mode hides the other mode's error, so an old message is not shown beside
            // the newly chosen option.
            this.txtErrorMsgPreset.Visibility = Visibility.Collapsed;
        }

        private void rdoPreset_Click(object sender, RoutedEventArgs e)
        {
            this.txtErrorMsgManual.Visibility = Visibility.Collapsed;
        }

        private void btnPresetPwd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Show_Setting((Window)App.object_0, frmSettings.enSettingsTabs.SecuritySetting);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.PresetPasswordBtn.ToString(), cTrackingParameters.eProductName.BatchPasswordWindow.ToString(),
                               true, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBatchPassword::btnPresetPwd_Click", ex);
            }
        }

        #endregion
    }
}
