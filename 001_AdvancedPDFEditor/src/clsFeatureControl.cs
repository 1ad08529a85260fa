/*
 * Tracks the application's licence state as a single shared object: a trial or registered status,
 * plus flags and limits that the getters expose. method_11 copies stored registration values into
 * cGlobalSettings.cRegDetails. method_14 then derives the status from those details, after
 * method_15 has written a matching marker value and day count back to settings. method_12 writes a
 * licence file of encrypted 'id:value' lines, and LoadLicenceFile parses it back into
 * _licenseInfo. method_16 recalculates trial days from an install date that smethod_1 reads from
 * settings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AdvancedPDFEditor
{
    public sealed class clsFeatureControl
    {
        #region Variables

        /// <summary>
        /// Holds the one instance handed out by smethod_0, and stays null until the first call.
        /// </summary>
        private static clsFeatureControl _instance = null;
        /// <summary>
        /// Starts as FreeTrial. method_13, method_14 and method_15 overwrite it, and any case they
        /// do not match leaves the previous value in place.
        /// </summary>
        private cClientEnum.eLicenceStatus _appLicenceStatus = cClientEnum.eLicenceStatus.FreeTrial;
        private bool _optionA = false;
        private bool _optionB = true;
        private bool _optionC = false;
        private bool _optionD = false;
        private int _licenceLimit = 30;
        private int _licenceRemaining = 30;
        private cClientEnum.eLicRestrictionType _restrictionType = cClientEnum.eLicRestrictionType.Days;
        private bool _optionE = false;
        private bool _optionF = false;
        /// <summary>
        /// Licence file location under the current user's application data folder. method_12
        /// creates the directory when it writes.
        /// </summary>
        private string _licenceFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ExampleVendor\\Advanced PDF Manager\\apmlic.lic");
        /// <summary>
        /// The same key encrypts lines in method_12 and decrypts them in LoadLicenceFile, so both
        /// sides must use it for a written file to load.
        /// </summary>
        private readonly string _licenceFileKey = "<LICENCE-FILE-KEY>";
        /// <summary>
        /// Starts null. method_12 replaces it with the object it is given, and LoadLicenceFile and
        /// CreateLicenceFile set its fields in place.
        /// </summary>
        private LicenseInfo _licenseInfo = null;
        public static int int_2 = 30;

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so instances come only from smethod_0.
        /// </summary>
        private clsFeatureControl()
        {
            try
            {
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("clsFeatureControl::clsFeatureControl()", ex, true);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the instance on the first call; later calls return the same object with whatever
        /// state it has reached.
        /// </summary>
        public static clsFeatureControl smethod_0()
        {
            if (_instance == null)
                _instance = new clsFeatureControl();
            return _instance;
        }

        /// <summary>
        /// Current status as last set by the status methods. method_15 reads it here to choose the
        /// marker it writes.
        /// </summary>
        public cClientEnum.eLicenceStatus method_0()
        {
            return _appLicenceStatus;
        }

        public bool method_1()
        {
            return _optionA;
        }

        public bool method_2()
        {
            return _optionB;
        }

        public bool method_3()
        {
            return _optionC;
        }

        public int method_4()
        {
            return _licenceLimit;
        }

        public int method_5()
        {
            return _licenceRemaining;
        }

        public cClientEnum.eLicRestrictionType method_6()
        {
            return _restrictionType;
        }

        public bool method_7()
        {
            return _optionD;
        }

        #region Licence File

        /// <summary>
        /// Parses the licence file into _licenseInfo, or sets trial defaults through
        /// CreateLicenceFile when no file exists.
        /// </summary>
        private void LoadLicenceFile()
        {
            string str1 = string.Empty;
            string str2 = string.Empty;
            int num1 = 0;
            try
            {
                if (File.Exists(_licenceFilePath))
                {
                    using (StreamReader streamReader = new StreamReader(_licenceFilePath))
                    {
                        while ((str2 = streamReader.ReadLine()) != null)
                        {
                            // Each line is decrypted on its own. A null result shows an error and
                            // stops reading, but fields parsed from earlier lines stay set.
                            str1 = clsEncryptDecrypt.DecryptString(str2, _licenceFileKey);
                            if (str1 == null)
                            {
                                MessageBox.Show("Invalid License File");
                                break;
                            }
                            // Decrypted lines have the form 'id:value', e.g. '3:1' sets oN4UgMdBwb
                            // to 1. A line without a colon makes strArray[1] throw, which the
                            // inner catch logs before reading the next line.
                            string[] strArray = str1.Split(':');
                            try
                            {
                                int num3 = 0;
                                // Ids 0 and 2 hold integers turned into booleans, so any nonzero
                                // value is true; ids 1 and 3 hold integers. A non-numeric or
                                // unknown id is skipped and not counted.
                                if (int.TryParse(strArray[0], out num3))
                                {
                                    if (num3 == 0)
                                    {
                                        _licenseInfo.eanAPwDOZ5 = Convert.ToBoolean(Convert.ToInt32(strArray[1]));
                                        ++num1;
                                    }
                                    else if (num3 != 1)
                                    {
                                        if (num3 != 2)
                                        {
                                            if (num3 == 3)
                                            {
                                                _licenseInfo.oN4UgMdBwb = Convert.ToInt32(strArray[1]);
                                                ++num1;
                                            }
                                        }
                                        else
                                        {
                                            _licenseInfo.B9yA80maDx = Convert.ToBoolean(Convert.ToInt32(strArray[1]));
                                            ++num1;
                                        }
                                    }
                                    else
                                    {
                                        _licenseInfo.DvqA5IdpHA = Convert.ToInt32(strArray[1]);
                                        ++num1;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("cGlobalSettings.cs:: Inner of LoadLicFile()", ex, true);
                            }
                        }
                        // num1 counts recognised lines, so a file with fewer valid fields than
                        // eLicFileFields has names is reported as invalid. A repeated id counts
                        // again toward that total.
                        if (num1 < Enum.GetNames(typeof(cClientEnum.eLicFileFields)).Length)
                        {
                            MessageBox.Show("Invalid Licence File");
                        }
                    }
                }
                else
                    CreateLicenceFile();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cGlobalSettings.cs::LoadLicFile()", ex, true);
            }
        }

        /// <summary>
        /// Fills _licenseInfo with trial defaults: the id 0 flag set, the id 2 flag cleared, and
        /// both the id 1 and id 3 values set to what smethod_19 returns for 30 days from today in
        /// local time.
        /// </summary>
        private void CreateLicenceFile()
        {
            long num = 0L;
            DateTime dateTime = DateTime.Today;
            try
            {
                _licenseInfo.eanAPwDOZ5 = true;
                dateTime = DateTime.Today.AddDays(30);
                num = cGlobalSettings.smethod_19(dateTime, DateTimeKind.Local);
                _licenseInfo.DvqA5IdpHA = num;
                _licenseInfo.B9yA80maDx = false;
                _licenseInfo.oN4UgMdBwb = num;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cGlobalSettings.cs::CreateLicenceFile()", ex, true);
            }
        }

        /// <summary>
        /// Calls smethod_172 and then recomputes the status; any exception is dropped without
        /// logging.
        /// </summary>
        public void method_10()
        {
            try
            {
                cGlobalSettings.smethod_172();
                method_14();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies stored registration values into cRegDetails. Expired and REGVER become true only
        /// when they equal 1, so a missing value falls back to 0 and gives false.
        /// </summary>
        public void method_11()
        {
            int num1 = 0;
            int num2 = 0;
            string key1 = string.Empty;
            int num3 = 0;
            try
            {
                num1 = Convert.ToInt32(cGlobalSettings.smethod_63("Expired", 0));
                num2 = Convert.ToInt32(cGlobalSettings.smethod_63("REGVER", 0));
                key1 = Convert.ToString(cGlobalSettings.smethod_63("Key", string.Empty));
                num3 = cGlobalSettings.GetNtdr();
                cGlobalSettings.cRegDetails.Key = key1;
                cGlobalSettings.cRegDetails.smethod_6(num1 == 1);
                cGlobalSettings.cRegDetails.smethod_2(num2 == 1);
                cGlobalSettings.cRegDetails.smethod_4(num3);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("clsFeatureControls::GetDefaultRegistrationSettings()", ex, true);
            }
        }

        /// <summary>
        /// Writes the given licence as four encrypted lines, ids 0 to 3 in the form LoadLicenceFile
        /// reads, joined by newlines with none at the end.
        /// </summary>
        public void method_12(LicenseInfo licenseInfo_1)
        {
            string str1 = null;
            string str2 = string.Empty;
            string textToBeEncrypted = string.Empty;
            string str3 = string.Empty;
            try
            {
                textToBeEncrypted = _licenceFileKey;
                str1 = "";
                // Booleans are stored as 1 or 0 so that LoadLicenceFile can turn them back with
                // Convert.ToBoolean.
                str2 = clsEncryptDecrypt.EncryptString(string.Format("{0}:{1}", 0, Convert.ToInt32(licenseInfo_1.eanAPwDOZ5)), textToBeEncrypted);
                str1 = str3 + string.Format("{0}", str2);
                str2 = clsEncryptDecrypt.EncryptString(string.Format("{0}:{1}", 1, Convert.ToInt32(licenseInfo_1.DvqA5IdpHA)), textToBeEncrypted);
                str3 = str1 + string.Format("\n{0}", str2);
                str1 = str3;
                str2 = clsEncryptDecrypt.EncryptString(string.Format("{0}:{1}", 2, Convert.ToInt32(licenseInfo_1.B9yA80maDx)), textToBeEncrypted);
                str3 = str1 + string.Format("\n{0}", str2);
                str1 = str3;
                str2 = clsEncryptDecrypt.EncryptString(string.Format("{0}:{1}", 3, Convert.ToInt32(licenseInfo_1.oN4UgMdBwb)), textToBeEncrypted);
                str3 = str1 + string.Format("\n{0}", str2);
                str1 = str3;
                // The folder is created first because File.AppendAllText does not create missing
                // directories. The text is appended after any content already in the file.
                Directory.CreateDirectory(new FileInfo(_licenceFilePath).Directory.FullName);
                File.AppendAllText(_licenceFilePath, str1);

                // The passed object becomes the held licence, and the status is recomputed
                // straight away.
                _licenseInfo = licenseInfo_1;
                method_14();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cGlobalSettings.cs::UpdateLicenceFile()", ex, true);
            }
        }
        #endregion

        #endregion

        #region Licence Status

        /// <summary>
        /// Sets the status from the registration details alone: registered and not expired gives
        /// Registered, registered and expired gives Expired, and a trial that is not expired gives
        /// FreeTrial. Any other combination leaves the status unchanged, and each branch logs its
        /// own number.
        /// </summary>
        public void method_13()
        {
            try
            {
                if (cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.smethod_5())
                {
                    cGlobalSettings.cLogger_0.method_17("SetAppLicenceStatus::1", false);
                    _appLicenceStatus = cClientEnum.eLicenceStatus.Registered;
                }
                else if (cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.smethod_5())
                {
                    cGlobalSettings.cLogger_0.method_17("SetAppLicenceStatus::2", false);
                    _appLicenceStatus = cClientEnum.eLicenceStatus.Expired;
                }
                else if (cGlobalSettings.IsFreeTrial() && !cGlobalSettings.cRegDetails.smethod_5())
                {
                    cGlobalSettings.cLogger_0.method_17("SetAppLicenceStatus::3", false);
                    _appLicenceStatus = cClientEnum.eLicenceStatus.FreeTrial;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("clsFeatures::GetDefaultAppLicenceStatus()", ex, true);
            }
        }

        /// <summary>
        /// Runs method_15 first, so the marker it writes reflects the status held before this call.
        /// Then, for example, a trial that is not registered or expired becomes FreeTrial and calls
        /// smethod_116(true). An expired trial becomes FreeTrialExpired, and an unregistered
        /// non-trial keeps its status.
        /// </summary>
        public void method_14()
        {
            try
            {
                method_15();
                if (!cGlobalSettings.cRegDetails.smethod_1() || cGlobalSettings.cRegDetails.smethod_5())
                {
                    if (cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.smethod_5())
                        _appLicenceStatus = cClientEnum.eLicenceStatus.Expired;
                    else if (!cGlobalSettings.IsFreeTrial() || cGlobalSettings.cRegDetails.smethod_5())
                    {
                        if (cGlobalSettings.IsFreeTrial() && cGlobalSettings.cRegDetails.smethod_5())
                            _appLicenceStatus = cClientEnum.eLicenceStatus.FreeTrialExpired;
                    }
                    else
                    {
                        _appLicenceStatus = cClientEnum.eLicenceStatus.FreeTrial;
                        cGlobalSettings.smethod_116(true);
                    }
                }
                else
                    _appLicenceStatus = cClientEnum.eLicenceStatus.Registered;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("clsFeatures::SetAppLicenceStatus()", ex, true);
            }
        }

        /// <summary>
        /// Has no catch of its own, so exceptions reach the caller; method_14 logs them.
        /// </summary>
        public void method_15()
        {
            // Registered but expired forces Expired and writes the marker -1 under string_35.
            if (cGlobalSettings.cRegDetails.smethod_1() && cGlobalSettings.cRegDetails.smethod_5())
            {
                _appLicenceStatus = cClientEnum.eLicenceStatus.Expired;
                cGlobalSettings.smethod_61(cGlobalSettings.string_35, "-1", RegistryValueKind.String);
            }
            else
            {
                // These two conditions together cover every case that reaches here, so smethod_115
                // always receives the day count from smethod_3.
                if (!cGlobalSettings.cRegDetails.smethod_1() || cGlobalSettings.cRegDetails.smethod_5())
                    cGlobalSettings.smethod_115((int)cGlobalSettings.cRegDetails.smethod_3());
                else if (!cGlobalSettings.cRegDetails.smethod_5())
                    cGlobalSettings.smethod_115((int)cGlobalSettings.cRegDetails.smethod_3());
                // Marker values: 1 for a Registered status, 0 for any other status while not
                // expired, and -1 when expired.
                if (!cGlobalSettings.cRegDetails.smethod_5())
                {
                    if (method_0() == cClientEnum.eLicenceStatus.Registered)
                        cGlobalSettings.smethod_61(cGlobalSettings.string_35, "1", RegistryValueKind.String);
                    else
                        cGlobalSettings.smethod_61(cGlobalSettings.string_35, "0", RegistryValueKind.String);
                }
                else
                    cGlobalSettings.smethod_61(cGlobalSettings.string_35, "-1", RegistryValueKind.String);
            }
            cGlobalSettings.cLogger_0.method_17(string.Format("CheckFreeTrialAccess::_applicencestatus:{0},IsRegistered:{1},IsExpired:{2},DaysLeft:{3}", _appLicenceStatus, cGlobalSettings.cRegDetails.smethod_1(), cGlobalSettings.cRegDetails.smethod_5(), cGlobalSettings.cRegDetails.smethod_3()), false);
        }

        /// <summary>
        /// Recomputes trial days left from the stored install date and writes that date back. It
        /// returns at once outside a free trial.
        /// </summary>
        public void method_16()
        {
            try
            {
                if (!cGlobalSettings.IsFreeTrial()) return;

                DateTime dateTime1;
                dateTime1 = smethod_1();
                DateTime utcNow = DateTime.UtcNow;
                if (cGlobalSettings.IsFreeTrial())
                {
                    // A missing install date is taken as now, so a first run starts the full
                    // interval and stores now as the install date.
                    if (dateTime1 == DateTime.MinValue)
                        dateTime1 = utcNow;
                }
                else if (dateTime1 == DateTime.MinValue)
                    dateTime1 = utcNow;

                // Days are counted between local times and truncated to whole days. With an
                // interval of 30, 12 days 5 hours since install gives 30 - 12 = 18, and 31 days
                // gives -1. An install date in the future skips this update but is still written
                // back below.
                if (dateTime1 <= DateTime.UtcNow)
                {
                    int trialToIntervalDays = cGlobalSettings.smethod_118();
                    DateTime dateTime2 = DateTime.UtcNow;
                    dateTime2 = dateTime2.ToLocalTime();
                    TimeSpan timeSpan = dateTime2.Subtract(dateTime1.ToLocalTime());
                    cGlobalSettings.smethod_115(trialToIntervalDays - timeSpan.Days);
                }

                // The date is written back on every run as the long from smethod_19, so a value
                // stored as a date string is replaced by the numeric form.
                long _installDate_Ticks = cGlobalSettings.smethod_19(dateTime1, DateTimeKind.Utc);
                cGlobalSettings.smethod_61(cGlobalSettings.string_33, _installDate_Ticks, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("TrialLimit::ValidateRemainingDays()", ex, true);
            }
        }

        /// <summary>
        /// Reads the install date under string_33: a value that parses as a long goes through
        /// smethod_20, and any other value is parsed as a date string. A missing value, or a
        /// conversion that throws, yields DateTime.MinValue.
        /// </summary>
        public static DateTime smethod_1()
        {
            long result = 0L;
            DateTime result2 = DateTime.MinValue;
            try
            {
                if (cGlobalSettings.smethod_64(cGlobalSettings.string_33) != null)
                {
                    if (long.TryParse(cGlobalSettings.smethod_64(cGlobalSettings.string_33).ToString(), out result))
                        result2 = cGlobalSettings.smethod_20(Convert.ToInt64(cGlobalSettings.smethod_64(cGlobalSettings.string_33)), false);
                    else
                        result2 = Convert.ToDateTime(cGlobalSettings.smethod_64(cGlobalSettings.string_33));
                }
                return result2;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("TrialLimit::GetInstallDate()", ex, true);
                return DateTime.MinValue;
            }
        }

        #endregion
    }
}
