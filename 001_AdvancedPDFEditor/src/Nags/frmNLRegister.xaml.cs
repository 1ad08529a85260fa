/*
 * Collects an email address and a key, checks their format locally, verifies the key with a web
 * service, and shows the outcome through the main window's method_34. A click on the register
 * button runs isValidEntry first, then ValidateFreeKey, which calls VerifyKey, which calls
 * GetKeyStatus to build the query URL and turn the numeric reply into a FreeTrialKeyStatus. This
 * verification path runs only when the setup type is NL_ONE_TIME_EMAIL_REGISTER. ValidateFreeKey
 * records the outcome in cRegistrySettings flags, and on a successful verification it also stores
 * the email and key. After a failure, the key box is cleared.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Nags
{
	public partial class frmNLRegister
	{
        public frmNLRegister()
        {
            InitializeComponent();
        }
        private void Content_Multilingual()
        {            
            txtMsg1.Text = cResourceManager.GetString("IDS_NL_MSG1");
            // IDS_REGISTER_NOW is inserted into the IDS_NL_MSG2 template before the text goes to
            // smethod_36 with a dark gray brush and the value 14.
            AppFunctions.smethod_36(txtMsg2, string.Format(cResourceManager.GetString("IDS_NL_MSG2"), cResourceManager.GetString("IDS_REGISTER_NOW")), new SolidColorBrush(Color.FromRgb(61, 61, 61)), false, true, 14);
            lblEmail.Text = cResourceManager.GetString("IDS_NL_EMAIL");
            lblKey.Text = cResourceManager.GetString("IDS_NL_KEY");
            txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
            btnRegister.Content = cResourceManager.GetString("IDS_REGISTER_NOW");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Content_Multilingual();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).window_0, null);
        }

        private void txtKey_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The pattern is tested against the name of the Key enum value, such as "A" or "D1",
            // not against the typed character. The key press is swallowed only when that name
            // contains a character other than an ASCII letter, digit or whitespace.
            if (new Regex("[^a-zA-Z0-9\\s]").IsMatch(e.Key.ToString()))
                e.Handled = true;
        }

        #region one time Email swicth methods
        /// <summary>
        /// To validate the email for nag login
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        public static bool IsValidEmail(string emailAddress)
        {
            bool isValid = false;
            try
            {
                Regex regex = new Regex("^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,})+)$");
                Match match = regex.Match(emailAddress);
                if (match.Success)
                    isValid = true;
                else
                    isValid = false;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("RegexUtilities.cs|isEmailValid()", ex, true);
            }
            return isValid;
        }

        /// <summary>
        /// To validate the email for nag login
        /// </summary>
        /// <returns></returns>
        private bool isValidEntry()
        {
            string failMessage = string.Empty;
            bool isValid = true;
            // The error text is hidden first, so a message from an earlier attempt disappears once
            // both fields pass. The email is checked before the key, and only the first failure is
            // shown, with focus moved to the field that failed. A literal "\n" in the resource
            // text is turned into a real line break.
            txtErrorMsg.Visibility = Visibility.Hidden;
            try
            {
                if (!string.IsNullOrEmpty(txtEmail.Text) && IsValidEmail(txtEmail.Text))
                {
                    if (string.IsNullOrEmpty(txtKey.Text))
                    {
                        failMessage = cResourceManager.GetString("IDS_MSG_KEY_FALSE");
                        failMessage = failMessage.Replace("\\n", Environment.NewLine);
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = failMessage;
                        txtKey.Focus();
                        return false;
                    }
                }
                else
                {
                    failMessage = cResourceManager.GetString("PKS_EMAIL_ADDRESS_INVALID");
                    failMessage = failMessage.Replace("\\n", Environment.NewLine);
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = failMessage;
                    txtEmail.Focus();
                    return false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Register.cs|isValidEntry()", ex, true);
            }
            return isValid;
        }

        /// <summary>
        /// Validates the entered email and key, verifies the key with the key server
        /// and shows the result in a popup message
        /// </summary>
        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string key = string.Empty;
                string email = string.Empty;
                key = txtKey.Text;
                email = txtEmail.Text;
                // The click is reported to tracking before any validation, so rejected attempts
                // are counted too.
                App.cTracking_0.method_0($"{cTrackingParameters.eUTM_BTN_TYPE.RegisterNowBtn}", $"{cTrackingParameters.eProductName.NLWindow}", true, true, 0, eReminderEventType.None, eReminderOfType.APO);

                if (isValidEntry())
                {
                    if (cGlobalSettings.eSetupType_0 == eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        string msg = string.Empty;
                        bool returnvalue = false;
                        if (!string.IsNullOrEmpty(key))
                            returnvalue = ValidateFreeKey(email, key, out msg);
                        else
                        {
                            msg = cResourceManager.GetString("PKS_ENTER_VALID_EMAIL");

                            if (string.IsNullOrEmpty(key))
                                msg = cResourceManager.GetString("PKS_WRONGKEY");
                        }

                        // On success, the window is closed first and the server's message is
                        // replaced with the success text before it is shown. On failure, the
                        // message is shown, and the key box is cleared by a call queued on the
                        // dispatcher that runs after this handler finishes.
                        if (returnvalue)
                        {
                            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).window_0, null);
                            msg = cResourceManager.GetString("IDS_FREETRIALKEYSTATUS_SUCCESS");
                            ((MainWindow)App.object_0).method_34(msg, App.object_0, false);
                        }
                        else
                        {
                            ((MainWindow)App.object_0).method_34(msg, App.object_0, false);
                            Dispatcher.BeginInvoke(new Action(ResetErrorBox));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("NL|BtnRegister_Click()", ex, true);
            }
        }

        /// <summary>
        /// Validates the user key with the key server and stores the email and key on success
        /// </summary>
        /// <param name="email">contains value of user email address</param>
        /// <param name="key">conatins value of user key</param>
        /// <param name="message">message to show to the user</param>
        /// <returns></returns>

        public static bool ValidateFreeKey(string email, string key, out string message)
        {
            bool validKey = false;
            message = string.Empty;
            try
            {
                // This check runs before any request. If the server-informed flag is 0 and both
                // stored values match the entered ones (stored values trimmed, comparison
                // case-insensitive), IsFreeCleanDone becomes 1 and the message reports the key as
                // already used. The server is not contacted, and validKey stays false.
                if (cRegistrySettings.IsServerInformedForFreeCleaning == 0 && string.Compare(cGlobalSettings.cRegistrySettings_0.GetUserName().Trim(), email, true) == 0 && string.Compare(cRegistrySettings.GetFreeAppTrialKey().Trim(), key, true) == 0)
                {
                    cRegistrySettings.IsFreeCleanDone = 1;
                    message = cResourceManager.GetString("IDS_FREETRIALKEYSTATUS_KEY_ALREADY_USED");
                }
                else if ((validKey = VerifyKey(email, key, ref message)))
                {
                    // After a successful verification, a server-informed flag of 0 still yields
                    // the already-used message and IsFreeCleanDone 1, but validKey remains true.
                    // Any other flag value stores the email and key and resets IsFreeCleanDone to
                    // 0.
                    if (cRegistrySettings.IsServerInformedForFreeCleaning == 0)
                    {
                        cRegistrySettings.IsFreeCleanDone = 1;
                        message = cResourceManager.GetString("IDS_FREETRIALKEYSTATUS_KEY_ALREADY_USED");
                    }
                    else
                    {
                        cGlobalSettings.cRegistrySettings_0.SetUserName(email);
                        cRegistrySettings.SetFreeAppTrialKey(key);
                        cRegistrySettings.IsFreeCleanDone = 0;
                    }
                }
                else
                    cRegistrySettings.IsFreeCleanDone = 1;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("FreeAppTrialProtection:: ValidateFreeKey:", ex, true);
            }

            // If an exception is thrown, it is logged, and validKey keeps whatever value it had
            // when the exception occurred.
            return validKey;
        }

        public static bool VerifyKey(object email, string key, ref string message)
        {
            bool returnValue = false;

            try
            {
                FreeTrialKeyStatus status = GetKeyStatus(FreeKeyAction.VerifyKey, email, key);
                // The resource key is built from the status name. For example, SUCCESS reads
                // "IDS_FREETRIALKEYSTATUS_SUCCESS" and ERROR reads "IDS_FREETRIALKEYSTATUS_ERROR".
                // Only SUCCESS makes the method return true.
                message = cResourceManager.GetString("IDS_FREETRIALKEYSTATUS_" + status.ToString());
                switch (status)
                {
                    case FreeTrialKeyStatus.SUCCESS:
                        returnValue = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("VerifyKey", ex, true);
            }

            return returnValue;
        }

        public static FreeTrialKeyStatus GetKeyStatus(FreeKeyAction freeKeyAction_0, object object_0, string string_0 = "", int int_0 = 0)
        {
            string format = string.Empty;
            string cmd = string.Empty;
            WebClientEx webClientEx_0 = null;
            try
            {
                #region Setting format and cmd
                format = "";
                cmd = "";
                // Each action appends the FREEKEY_URL app setting to a query template. RequestKey
                // uses placeholders {0} to {7}, VerifyKey adds the key as {8}, and
                // UpdateCleanStatus also adds the clean count as {9}. string.Format ignores any
                // arguments that a template does not reference.
                switch (freeKeyAction_0)
                {
                    case FreeKeyAction.RequestKey:
                        format = System.Configuration.ConfigurationManager.AppSettings["FREEKEY_URL"] + "?action={0}&pid={1}&emailid={2}&appversion={3}&langcode={4}&langid={5}&macaddress={6}&osid={7}";
                        cmd = "requestkey";
                        break;
                    case FreeKeyAction.VerifyKey:
                        format = System.Configuration.ConfigurationManager.AppSettings["FREEKEY_URL"] + "?action={0}&pid={1}&emailid={2}&appversion={3}&langcode={4}&langid={5}&macaddress={6}&osid={7}&key={8}";
                        cmd = "verifykey";
                        break;
                    case FreeKeyAction.UpdateCleanStatus:
                        format = System.Configuration.ConfigurationManager.AppSettings["FREEKEY_URL"] + "?action={0}&pid={1}&emailid={2}&appversion={3}&langcode={4}&langid={5}&macaddress={6}&osid={7}&key={8}&cleancount={9}";
                        cmd = "updatecleanstatus";
                        break;
                }
                #endregion

                // The product ID is a fixed value for the NL_ONE_TIME_EMAIL_REGISTER setup and
                // comes from smethod_75 otherwise. The other arguments fill the email, version,
                // language, MAC address and OS placeholders in order.
                string url = string.Format(format, cmd,
                    cGlobalSettings.eSetupType_0 == eSetupType.NL_ONE_TIME_EMAIL_REGISTER ? 13281 : cGlobalSettings.smethod_75(), // product ID 
                    object_0, // Email 
                    cGlobalSettings.smethod_43(), // app ver
                    cGlobalSettings.cScanSettings_0.method_24(), // language code
                    (int)cGlobalSettings.cScanSettings_0.method_16().method_11(),// Langid 
                    NetworkCards.GetActiveMacAddress(), //  Mac address
                    (int)cGlobalSettings.eOS_0, // osid
                    string_0, // key
                    int_0 // cleanCount
                    );

                // send the request to the server
                webClientEx_0 = new WebClientEx();
                string result = webClientEx_0.DownloadString(url.ToString());

                // Parse the result and return suitable status
                int code = 0;
                // The reply body must be an integer that is defined in FreeTrialKeyStatus. A reply
                // such as "abc", an undefined number, or a request exception falls through to the
                // ERROR result at the end.
                if (int.TryParse(result, out code) && Enum.IsDefined(typeof(FreeTrialKeyStatus), code))
                {
                    return (FreeTrialKeyStatus)code;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("GetActionURL", ex, true);
            }
            finally
            {
                webClientEx_0 = null;
            }
            return FreeTrialKeyStatus.ERROR;
        }
        #endregion

        /// <summary>
        /// Only the key box is cleared, so the user keeps the email address and can retype just the
        /// key.
        /// </summary>
        private void ResetErrorBox()
        {
            txtKey.Text = "";
        }
    }
}
