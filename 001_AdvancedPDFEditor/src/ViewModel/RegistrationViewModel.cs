/*
 * Backs the registration window. The activate command stores the entered key and checks it on the
 * calling thread, first with a KVO.CallKVOrequest call that carries the hardware hash and then
 * with KeyValidatorMethodTrueFile. If that check passes, a BackgroundWorker runs VerifyLicense
 * under a wait cursor and passes the result to MainWindow.ActivationProcess; when it finishes and
 * the product reports as registered, the feature values and the storage handler are loaded. The
 * trial, close and purchase commands each set cGlobalSettings.form_RETURN_CODES_0. Trial and close
 * also hide the window, and close and purchase report a tracking event.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Controls;
using AdvancedPDFEditor.Views;
using System.Linq.Expressions;
using Tweak.MvvmToolkit.Converters;
using Tweak.MvvmToolkit.Light;
using Tweak.MvvmToolkit.Light.Command;
using Tweak.MvvmToolkit.Light.Messaging;
using Tweak.MvvmToolkit.Light.Helpers;
using System.Windows.Interop;
using System.Windows.Automation;
using System.ServiceProcess;
using System.Windows.Threading;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;




namespace AdvancedPDFEditor.ViewModel
{
    public class RegistrationViewModel : ViewModelBase
    {
        #region "Global Variables"
        /// <summary>
        /// Must be assigned before a key is verified, because VerifyActivationKey reads the key
        /// through this window's Dispatcher and uses the window as owner of its message boxes.
        /// While it is null that read throws, and the exception is only logged.
        /// </summary>
        Window _registerActivate_Window = null;
        internal Window RegisterActivateWindow_
        {
            get { return _registerActivate_Window; }
            set
            {
                _registerActivate_Window = value;
            }
        }

        int _Key_ValidPeriod = 0;
        /// <summary>
        /// Unlike the properties below, this raises no change notification.
        /// </summary>
        public int Key_ValidPeriod
        {
            get { return _Key_ValidPeriod; }
            set
            {
                _Key_ValidPeriod = value;
            }
        }
        #endregion
        #region "Commands"

        public RelayCommand CloseAppCommand { get; private set; }
        
        public RelayCommand ContinueFreeTrial { get; private set; }

        public RelayCommand PurchaseNowCommand { get; private set; }


        #endregion

        #region
        private string _activationKey;
        public string ActivationKey
        {
            get { return _activationKey; }
            set
            {
                // Every set raises PropertyChanged, even when the value has not changed.
                _activationKey = value;
                RaisePropertyChanged("ActivationKey");
            }
        }

        private bool _bCorrectActivationKey = true;
        public bool bCorrectActivationKey
        {
            get { return _bCorrectActivationKey; }
            set
            {
                _bCorrectActivationKey = value;
                RaisePropertyChanged("bCorrectActivationKey");
            }
        }

        private bool _IVisibilityExpireControl = false;
        public bool IVisibilityExpireControl
        {
            get { return _IVisibilityExpireControl; }
            set
            {
                _IVisibilityExpireControl = value;
                RaisePropertyChanged("IVisibilityExpireControl");
            }
        }
        #endregion

        public RelayCommand<String> ActivationNowCommand { get; private set; }

        /// <summary>
        /// One worker is reused for every verification. SetUPBackgroundWorker builds a new one on
        /// each call, and its handlers are attached only to that new worker.
        /// </summary>
        private BackgroundWorker _oBgActivationChecker = null;

        private cArmadilloHelper _armadilloHelper = new cArmadilloHelper();

        #region "constructor"
        public RegistrationViewModel()
        {
            this.SetUPBackgroundWorker();
            ContinueFreeTrial = new RelayCommand(this.ContinueFreeTrialExecute, false);
            CloseAppCommand = new RelayCommand(this.CloseAppExecute, false);

            this.ActivationNowCommand = new RelayCommand<string>(this.ActivationNowFunction, null, false);

            // Purchase leaves the window open. It sets DO_NOTHING, passes the nag name and
            // UpgradeNow to MainWindow.method_56, and reports the click.
            PurchaseNowCommand = new RelayCommand(() =>
            {
                cGlobalSettings.form_RETURN_CODES_0 = FORM_RETURN_CODES.DO_NOTHING;
                ((MainWindow)App.object_0).method_56(cTrackingParameters.eNagName.registeractivatenow.ToString(), cTrackingParameters.eNagActionType.UpgradeNow.ToString());
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UpgradeNowBtn.ToString(), cTrackingParameters.eProductName.ActivationWindow.ToString(), true, true, 0, eReminderEventType.Action2, eReminderOfType.APO);
            }, false);
        }

        #endregion

        #region "CloseTrialPurchaseNag"

        private void CloseTrialPurchaseNag()
        {
            try
            {
                // Hide keeps the window object usable, so later message boxes can still use it as
                // their owner.
                if (RegisterActivateWindow_ != null)
                    RegisterActivateWindow_.Hide();
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("TrialOrPurchaseViewModel::CloseTrialPurchaseNag", exp);
            }
        }
        #endregion

        /// <summary>
        /// Creates the background worker that verifies the activation key
        /// </summary>
        public void SetUPBackgroundWorker()
        {
            _oBgActivationChecker = new BackgroundWorker();
            _oBgActivationChecker.DoWork += new DoWorkEventHandler(OBgActivationChecker_DoWork);
            _oBgActivationChecker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OBgActivationChecker_RunWorkerCompleted);
        }

        /// <summary>
        /// Loads the feature values and storage handler once the product is registered
        /// </summary>
        private void OBgActivationChecker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                cGlobalSettings.cLogger_0.method_14("Activation Completed");
                // smethod_1 is read again after DoWork has ended; when it returns false,
                // completion only writes the log line.
                if (cGlobalSettings.cRegDetails.smethod_1())
                {
                    cGlobalSettings.clsFeatureControl_0.method_10();
                    App.InitiateStorageHandler();
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ActivationViewModel.cs::ActivationCompleted()", exp);
            }
        }

        /// <summary>
        /// Key validation for Registration/About form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OBgActivationChecker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The window handle is read through a blocking Dispatcher.Invoke, because DoWork
                // runs on a pool thread rather than the UI thread.
                IntPtr IntPtr1 = IntPtr.Zero;
                App.object_0.Dispatcher.Invoke(new Action(() =>
                {
                    IntPtr1 = new WindowInteropHelper(App.object_0).Handle;
                }));

                // VerifyActivationKey passes { SetLogPath, key }, and only index 1 is read.
                string[] param = (string[])e.Argument;
                string strLicense = param[1];
                cClientEnum.eKeyActionToTake _eAction = cClientEnum.eKeyActionToTake.KEY_RESERVED;
                int iSecondsLeft = 0;

                int nValidityDays = 0;
                int iRetVal = 0;

                // The handle goes both to the HourGlass, as the target of WM_SETCURSOR, and to
                // VerifyLicense. Unless another HourGlass is alive, the wait cursor clears as soon
                // as VerifyLicense returns, before ActivationProcess runs.
                using (HourGlass hourGlass = new HourGlass(ref IntPtr1))
                    iRetVal = this._armadilloHelper.VerifyLicense(strLicense, string.Empty, IntPtr1, (int)FSProductRegCode.eRegPdfEditor, cClientEnum.eVerificationTime.Register, out _eAction, out iSecondsLeft, out nValidityDays);

                ((MainWindow)App.object_0).ActivationProcess(iRetVal, strLicense, _eAction, RegisterActivateWindow_, true);
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ActivationViewModel.cs:: OBgActivationChecker_DoWork: ", exp);
            }

        }

        #region "Register Now Click function"

        /// <summary>
        /// Verifies the entered activation key, or tells the user that no key was entered
        /// </summary>
        private void RegisterNow()
        {
            try
            {
                // A key made only of spaces passes this check; the trimmed test in
                // VerifyActivationKey then catches it and shows the same message.
                if (!string.IsNullOrEmpty(ActivationKey))
                {
                    this.VerifyActivationKey();
                }
                else
                {
                    string sMessage = string.Empty;
                    sMessage = cResourceManager.GetString("IDS_REGISTRATION_KEY_NOT_FOUND");
                    MessageBox.Show(RegisterActivateWindow_, sMessage, cGlobalSettings.smethod_31(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ActivationViewModel.cs::ActivationNow()", exp);
            }
        }


        /// <summary>
        /// verification of entered key
        /// </summary>
        public void VerifyActivationKey()
        {
            string SetLogPath = "";
            String str_input = "";
            try
            {
                // Reading ActivationKey through the window's Dispatcher lets this method run off
                // the UI thread. SetLogPath stays empty and is only handed to the worker.
                RegisterActivateWindow_.Dispatcher.Invoke(new Action(() =>
                {
                    SetLogPath = "";
                    str_input = ActivationKey.Trim();
                }));

                if (string.IsNullOrEmpty(str_input))
                {
                    App.object_0.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(this.RegisterActivateWindow_, cResourceManager.GetString("IDS_REGISTRATION_KEY_NOT_FOUND"), cGlobalSettings.smethod_31(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                    return;
                }
                // Under a terminal server session the service command and the KVO request are
                // skipped, while the key check below runs in every case.
                if (!cWin32APIs.IsRunninginterminalServer())
                {
                    // When KVO.smethod_4 reports the service and the service is running, custom
                    // command 152 is sent to it and the controller is closed; a service that is
                    // not running gets no command.
                    if (KVO.smethod_4("DrarotecAgentService"))
                    {
                        ServiceController sc = new ServiceController("DrarotecAgentService");
                        if (sc.Status == ServiceControllerStatus.Running)
                        {
                            sc.ExecuteCommand(152);
                            sc.Close();
                        }
                    }
                    // iTrues is 1 only when smethod_1 is true and smethod_5 is false, and 0
                    // otherwise; it is sent as the string "1" or "0".
                    int iTrues = 0;
                    if (cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.smethod_5())
                        iTrues = 1;
                    KVO.CallKVOrequest(Convert.ToString(iTrues), HardwareHash.GetUserHardwareHash(), string.Empty, str_input);
                }

                // Only a key that KeyValidatorMethodTrueFile accepts starts the worker.
                // RunWorkerAsync throws InvalidOperationException while an earlier check is still
                // running, and the catch below logs that error.
                if (this._armadilloHelper.KeyValidatorMethodTrueFile(string.Empty, str_input, false))
                {
                    this._oBgActivationChecker.RunWorkerAsync(new string[] { SetLogPath, str_input });
                }
                else
                {
                    // A rejected key that matches the stored key, ignoring case, on a registered
                    // product gets IDS_UNREGISTERMESSAGE; every other rejected key gets
                    // IDS_ENTERVALIDKEY. Example: a stored "ABC-1" and a typed " abc-1 " both
                    // become "abc-1" after the trim and lower-casing.
                    if ((cGlobalSettings.cRegDetails.smethod_1()) && (cGlobalSettings.cRegDetails.Key.ToLower() == str_input.ToLower()))
                    {
                        App.object_0.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox.Show(this.RegisterActivateWindow_, cResourceManager.GetString("IDS_UNREGISTERMESSAGE"), cGlobalSettings.smethod_31(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }));
                    }
                    else
                    {
                        App.object_0.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox.Show(this.RegisterActivateWindow_, cResourceManager.GetString("IDS_ENTERVALIDKEY"), cGlobalSettings.smethod_31(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }));
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ActivationViewModel.cs:: RegisterNow: ", exp);
            }
        }

        #endregion

        #region
        private void ContinueFreeTrialExecute()
        {
            try
            {
                cGlobalSettings.form_RETURN_CODES_0 = FORM_RETURN_CODES.CONTINUE_TRIAL;
            }
            catch (Exception)
            {

            }
        
            // The window is hidden even if setting the code failed, because the empty catch
            // swallows any error.
            CloseTrialPurchaseNag();
        }

        // close the registration window
        private void CloseAppExecute()
        {
            // The window is hidden before the tracking call, so it disappears even if tracking
            // throws; nothing here catches that error.
            cGlobalSettings.form_RETURN_CODES_0 = FORM_RETURN_CODES.CLOSE;
            CloseTrialPurchaseNag();
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.ActivationWindow.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
        }
        
        /// <summary>
        /// Registers the product with the entered activation key
        /// </summary>
        /// <param name="sActivationKey">Entered activation key</param>
        private void ActivationNowFunction(String sActivationKey)
        {

            try
            {
                // RegisterNow catches its own exceptions, so the ActivateNowBtn event is reported
                // after every attempt, including an empty or rejected key.
                this.ActivationKey = sActivationKey;
                this.RegisterNow();               
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ActivateNowBtn.ToString(), cTrackingParameters.eProductName.ActivationWindow.ToString(), true, true, 0, eReminderEventType.Action1, eReminderOfType.APO);
            }
            catch (Exception)
            {
            }
        }
        #endregion

    }
}
