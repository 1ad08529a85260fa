/*
 * Checks a remote INI file for a newer build of the application, downloads the installer it names
 * and launches it. CheckForUpdate fetches the INI text, or reuses a copy cached in
 * availableDetails for int_14 minutes. It writes that text lowercased to Update.ini, reads the
 * offer, phone, logo and settings values from it, compares program_version with the installed
 * version and adds at most one entry to updateDetails. StartDownloadUpdates needs that check to
 * have run first: it calls DownloadUpdates, which verifies each file by MD5 and hands off to
 * InstallDatabaseUpdates and InstallApplicationUpdate, re-running the check between failed rounds.
 * The shared progressArgs object, the stop and Pause flags and raiseEvents tie the download loops
 * to the events raised through the Report methods.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Threading;
using ccUpdate.AppClasses;
using TelveVio;

namespace AdvancedPDFEditor.CheckForUpdate
{
	public class cUpdator
	{
		public string ProductCode { get; set; }

		/// <summary>
		/// Created on demand when an update is found; installers are saved here under the file name
		/// taken from the end of their URL.
		/// </summary>
		public string DownloadFolder { get; set; }

		/// <summary>
		/// Set once in the constructor; CheckForUpdate calls smethod_45 again itself rather than
		/// reading this property.
		/// </summary>
		public string UpdateServerUrl { get; set; }

		/// <summary>
		/// Appended directly to each server URL in CheckForUpdate, so it must carry any separator
		/// the server URL lacks.
		/// </summary>
		public string UpdateIniPath { get; set; }

		public uint ProductId { get; set; }

		public string ProductName
		{
			get
			{
				return this.productName;
			}
			set
			{
				this.productName = value;
			}
		}

		/// <summary>
		/// Set once in the constructor; the version comparison in CheckForUpdate calls smethod_43
		/// again instead of reading this property.
		/// </summary>
		public string CurrentVersion { get; set; }

		public string RegistrationKey { get; set; }

		public int LanguageId { get; set; }

		public string LanguageCode { get; set; }

		/// <summary>
		/// Polled by DownloadUpdates and both chunked download loops; once true they return
		/// DownloadAborted. Inside this class only the constructor resets it, so it stays set until
		/// a caller assigns false.
		/// </summary>
		public bool Stop
		{
			get
			{
				return this.stop;
			}
			set
			{
				this.stop = value;
			}
		}

		/// <summary>
		/// While true, the download methods sleep in 200 ms steps before starting and between
		/// chunks, holding the open connection meanwhile.
		/// </summary>
		public bool Pause { get; set; }

		/// <summary>
		/// Handlers are invoked directly on the calling thread inside the check and download loops,
		/// so a handler that blocks stalls the download.
		/// </summary>
		public event cUpdator.delUpdateInitalized UpdateInitalized;

		public event cUpdator.delUpdateProgress UpdateProgress;

		public event cUpdator.delUpdateTotalInitialized UpdateTotalInitialized;

		public event cUpdator.delUpdateTotalProgress UpdateTotalProgress;

		public event cUpdator.delUpdateFinished UpdateFinished;

		public event cUpdator.delUpdateInstallStatus UpdateInstallStatus;

		/// <summary>
		/// Reads version, server URL and download folder from cGlobalSettings once; stop and Pause
		/// start false and the availability cache starts empty.
		/// </summary>
		public cUpdator()
		{
			this.CurrentVersion = cGlobalSettings.smethod_43();
			this.UpdateServerUrl = cGlobalSettings.smethod_45();
			this.DownloadFolder = cGlobalSettings.smethod_47();
			this.updateKey = "UPDATE_KEY_PLACEHOLDER";
			this.Pause = false;
			this.stop = false;
			this.availableDetails.Clear();
		}

		/// <summary>
		/// Sets raiseEvents so that the progress, install-status and final UpdateFinished events
		/// raised later by StartDownloadUpdates and the Report methods fire; the two overloads
		/// below leave raiseEvents as it is.
		/// </summary>
		public cClientEnum.eUpdateStatus CheckForUpdate()
		{
			this.raiseEvents = true;
			return this.CheckForUpdate(this.raiseEvents);
		}

		/// <summary>
		/// Always passes Check_All_Servers; bNotify only controls the UpdateInitalized and
		/// UpdateFinished calls made by the check itself.
		/// </summary>
		public cClientEnum.eUpdateStatus CheckForUpdate(bool bNotify)
		{
			return this.CheckForUpdate(bNotify, cClientEnum.eCheckForUpdateType.Check_All_Servers);
		}

		/// <summary>
		/// Only the first availableDetails entry is consulted. If int_14 were 30, an entry fetched
		/// 10 minutes ago would be returned, while one fetched 45 minutes ago is dropped so the
		/// next check downloads afresh. Any exception is logged and treated as a cache miss.
		/// </summary>
		public bool TryGetCachedIni(out string iniContent)
		{
			iniContent = string.Empty;
			bool result = false;
			try
			{
				if (this.availableDetails.Count > 0)
				{
					TimeSpan timeSpan = DateTime.Now.Subtract(this.availableDetails[0].CheckedTime);
					if (timeSpan.TotalMinutes < cGlobalSettings.int_14)
					{
						iniContent = this.availableDetails[0].IniContent;
						result = true;
					}
					else
					{
						this.availableDetails.Clear();
					}
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("GetLastModifiedIniTime()|", e, true);
			}
			return result;
		}

		/// <summary>
		/// Returns null rather than throwing when the request fails, so callers must test the
		/// result before using it.
		/// </summary>
		public WebResponse GetResponseNoCache(Uri uri, int timeout)
		{
			WebRequest webRequest = null;
			WebResponse webResponse = null;
			try
			{
				// Replaces the process-wide ServicePointManager callback on every call, so it
				// governs all later HTTPS requests in the process: a certificate is accepted only
				// when SslPolicyErrors is None.
				ServicePointManager.ServerCertificateValidationCallback = ((object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None);
				webRequest = WebRequest.Create(uri);
				webRequest.Proxy = WebProxy.GetDefaultProxy();
				// A timeout of zero or less keeps the WebRequest default.
				if (timeout > 0)
				{
					webRequest.Timeout = timeout;
				}
				// NoCacheNoStore makes every request go to the server instead of being answered
				// from a cached copy of the INI or installer.
				HttpRequestCachePolicy cachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
				webRequest.CachePolicy = cachePolicy;
				webResponse = webRequest.GetResponse();
				Console.WriteLine("IsFromCache? {0}", webResponse.IsFromCache);
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("cUpdator:: GetResponseNoCache:", e, true);
			}
			return webResponse;
		}

		/// <summary>
		/// Opens the .NETFramework key under HKLM and looks for a DWORD LegacyWPADSupport equal to
		/// 1; access, I/O, security and disposal errors are swallowed.
		/// </summary>
		[RegistryPermission(SecurityAction.Assert, Read = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\.NETFramework")]
		private static void CheckLegacyWpadSupport()
		{
			try
			{
				using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\.NETFramework"))
				{
					try
					{
						if (registryKey.GetValueKind("LegacyWPADSupport") == RegistryValueKind.DWord && (int)registryKey.GetValue("LegacyWPADSupport") == 1)
						{
							return;
						}
					}
					catch (UnauthorizedAccessException)
					{
					}
					catch (IOException)
					{
					}
				}
			}
			catch (SecurityException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// Returns the status that callers act on. Any exception, such as a malformed version
		/// string or non-numeric program_size, is logged and reported as ConnectionError, the same
		/// status as a failed fetch.
		/// </summary>
		public cClientEnum.eUpdateStatus CheckForUpdate(bool bNotify, cClientEnum.eCheckForUpdateType checkType)
		{
			cClientEnum.eUpdateStatus result;
			try
			{
				if (this.UpdateInitalized != null && bNotify)
				{
					this.UpdateInitalized(string.Empty, true);
				}
				// Cleared before anything else, so a failed or up-to-date check leaves no stale
				// entry for StartDownloadUpdates.
				this.updateDetails.Clear();
				string iniContent = string.Empty;
				// The server list holds the single URL returned by smethod_45.
				List<string> servers = new List<string>();
				servers.Add(cGlobalSettings.smethod_45());
				bool found = this.TryGetCachedIni(out iniContent);
				if (!found)
				{
					// Makes UpdateRetryCount passes over the server list, sleeping
					// UpdateRetryDelay only after a pass in which every server failed; with
					// UpdateRetryCount at 0 nothing is fetched and the result is ConnectionError.
					for (int i = 0; i < cGlobalSettings.UpdateRetryCount; i++)
					{
						foreach (string server in servers)
						{
							if (this.DownloadWebPage(server + this.UpdateIniPath, out iniContent))
							{
								// Clearing first keeps availableDetails to a single entry, the one
								// TryGetCachedIni and StartDownloadUpdates read at index 0.
								this.availableDetails.Clear();
								this.availableDetails.Add(new cUpdator.cUpdateAvaiableDetails
								{
									IsAvailable = true,
									ServerUrl = server,
									IniContent = iniContent,
									CheckedTime = DateTime.Now
								});
								found = true;
								break;
							}
						}
						if (found)
						{
							break;
						}
						Thread.Sleep(cGlobalSettings.UpdateRetryDelay);
					}
				}
				if (!found)
				{
					if (this.UpdateFinished != null && bNotify)
					{
						this.UpdateFinished(new cProgressArgs(), true, false);
					}
					result = cClientEnum.eUpdateStatus.ConnectionError;
				}
				else
				{
					// The INI text goes to disk because cWin32APIs.IniReadValue and cIniFile read
					// from a file path. Lowercasing all of it means every key and value read
					// below, URLs and hashes included, comes back in lower case; FileMode.Create
					// overwrites the previous copy.
					string iniPath = Path.Combine(cGlobalSettings.smethod_52(), "Update.ini");
					FileStream fileStream = new FileStream(iniPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					StreamWriter streamWriter = new StreamWriter(fileStream);
					streamWriter.Write(iniContent.ToLower());
					streamWriter.Close();
					fileStream.Close();
					// Runs before any version test, so offerDetails is refreshed on every
					// successful fetch whether or not an update follows.
					this.ReadOfferSection(iniPath);
					string programVersion = string.Empty;
					programVersion = cWin32APIs.IniReadValue("application", "program_version", iniPath);
					string langCodes = cWin32APIs.IniReadValue("application", "langcodes", iniPath);
					string useLangCodesValue = cWin32APIs.IniReadValue("application", "b_uselangcodes", iniPath);
					bool useLangCodes = false;
					// b_uselangcodes turns the language filter on only when it parses to exactly
					// 1; missing or non-numeric text leaves it off.
					if (!string.IsNullOrEmpty(useLangCodesValue))
					{
						int useLangCodesFlag = 0;
						if (int.TryParse(useLangCodesValue, out useLangCodesFlag))
						{
							useLangCodes = (useLangCodesFlag == 1);
						}
					}
					Version installedVersion = new Version(cGlobalSettings.smethod_43());
					Version serverVersion = new Version(string.IsNullOrEmpty(programVersion) ? "1.0.0.0" : programVersion);
					this.phoneNoDetails = this.ReadPhoneSection(iniPath);
					this.showLogos = this.ReadShowLogos(iniPath);
					string newKey = string.Empty;
					// These reads have their own try, so a failure here leaves newKey empty
					// without ending the check.
					try
					{
						newKey = Convert.ToString(cWin32APIs.IniReadValue("application", "speph", iniPath));
						cGlobalSettings.string_13 = Convert.ToString(cWin32APIs.IniReadValue("application", "spekey", iniPath));
					}
					catch (Exception)
					{
					}
					if (!string.IsNullOrEmpty(newKey))
					{
						cGlobalSettings.string_11 = newKey.ToLower();
					}
					// A key change is reported only when string_11 is set, differs from
					// smethod_1() and the installed build is not older than the server's; when the
					// server version is newer, the application update path is taken instead.
					if (!string.IsNullOrEmpty(cGlobalSettings.string_11) && cGlobalSettings.string_11 != cGlobalSettings.smethod_1() && installedVersion >= serverVersion)
					{
						result = cClientEnum.eUpdateStatus.NewKeyUpdateAvailable;
					}
					else
					{
						if (serverVersion > installedVersion)
						{
							cUpdateDetails details = new cUpdateDetails();
							details.method_3(cWin32APIs.IniReadValue("application", "program_url", iniPath));
							// Convert.ToInt32 throws on non-numeric program_size or open_browser
							// text, which ends the whole check as ConnectionError; is_mandatory
							// instead falls back to 0 through TryParse.
							details.method_6(Convert.ToInt32(cWin32APIs.IniReadValue("application", "program_size", iniPath)));
							details.method_16(Convert.ToString(cWin32APIs.IniReadValue("application", "hash", iniPath)));
							details.method_14(Convert.ToInt32(cWin32APIs.IniReadValue("application", "open_browser", iniPath)));
							int isMandatory = 0;
							int.TryParse(cWin32APIs.IniReadValue("application", "is_mandatory", iniPath), out isMandatory);
							details.method_20(isMandatory);
							details.method_12(2);
							details.method_10(1);
							// Takes the text after the last '/', so a program_url ending in
							// /files/setup.exe yields setup.exe.
							string fileName = Path.GetFileName(details.method_2().Substring(details.method_2().LastIndexOf("/") + 1));
							if (!Directory.Exists(this.DownloadFolder))
							{
								Directory.CreateDirectory(this.DownloadFolder);
							}
							details.SetFilePath(Path.Combine(this.DownloadFolder, fileName));
							details.method_1(fileName);
							// The language filter is skipped when method_19 returns 1. Otherwise
							// langcodes such as "en, de ,fr" become en, de and fr, and if the
							// lowercased method_24 value is not among them the method returns
							// UptoDate at once with updateDetails left empty.
							if (details.method_19() != 1 && useLangCodes && !string.IsNullOrEmpty(useLangCodesValue))
							{
								List<string> langCodeList = (from x in langCodes.Split(new char[]
								{
									','
								})
								select x.Trim().ToLowerInvariant()).ToList<string>();
								if (!langCodeList.Contains(cGlobalSettings.cScanSettings_0.method_24().ToLower()))
								{
									result = cClientEnum.eUpdateStatus.UptoDate;
									return result;
								}
							}
							this.updateDetails.Add(details);
							details = null;
						}
						// Only the first entry decides the status: method_11 equal to 2 selects
						// the application-update family, method_13 equal to 1 the open-browser
						// variants and method_19 equal to 1 the mandatory ones; any other
						// method_11 value gives NewUpdateAvailable.
						if (this.updateDetails.Count > 0)
						{
							if (this.updateDetails[0].method_11() == 2)
							{
								if (this.updateDetails[0].method_13() == 1)
								{
									result = ((this.updateDetails[0].method_19() == 1) ? cClientEnum.eUpdateStatus.NewAppUpDateOpenBrowserMandatory : cClientEnum.eUpdateStatus.NewAppUpDateOpenBrowser);
								}
								else
								{
									result = ((this.updateDetails[0].method_19() == 1) ? cClientEnum.eUpdateStatus.NewAppUpdateAvailableMandatory : cClientEnum.eUpdateStatus.NewAppUpdateAvailable);
								}
							}
							else
							{
								result = cClientEnum.eUpdateStatus.NewUpdateAvailable;
							}
						}
						else
						{
							result = cClientEnum.eUpdateStatus.UptoDate;
						}
					}
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("CheckForUpdate()|", e, true);
				result = cClientEnum.eUpdateStatus.ConnectionError;
			}
			return result;
		}

		/// <summary>
		/// Writes the top-level telno value to both settings stores through smethod_69 and
		/// smethod_62 before the list is parsed; a failure part way is logged and the partly filled
		/// object is still returned.
		/// </summary>
		public cPhoneNoDetails ReadPhoneSection(string iniPath)
		{
			cPhoneNoDetails phoneDetails = null;
			try
			{
				phoneDetails = new cPhoneNoDetails();
				cIniFile iniFile = new cIniFile(iniPath);
				phoneDetails.method_1(Convert.ToString(iniFile.IniReadValue("telno", "telno")));
				cGlobalSettings.smethod_69("TELNO", phoneDetails.method_0(), RegistryValueKind.String);
				cGlobalSettings.smethod_62("TELNO", phoneDetails.method_0(), RegistryValueKind.String);
				// Each telnolist value of the form a:b maps a to b. Values without a colon are
				// skipped, only the first two colon-separated parts are used, so a:b:c maps a to
				// b, and a repeated key keeps its first value.
				List<string> list = (from x in iniFile.ReadSection("telnolist")
				select x.Value).ToList<string>();
				if (list.Count > 0)
				{
					phoneDetails.method_3(new Dictionary<string, string>());
					list.ForEach(delegate(string x)
					{
						if (x.IndexOf(":") > -1)
						{
							string[] parts = x.Split(new char[]
							{
								':'
							});
							if (!phoneDetails.method_2().ContainsKey(parts[0]))
							{
								phoneDetails.method_2().Add(parts[0], parts[1]);
							}
						}
					});
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("ReadPhoneSection()|", e, true);
			}
			return phoneDetails;
		}

		/// <summary>
		/// Copies one INI value into both settings stores, falling back to defaultValue when the
		/// value is empty or not an integer. With checkApp true it does nothing unless App.bool_0
		/// is set; value kinds not listed in the switch write nothing.
		/// </summary>
		internal void SetSettingsFromIni(string iniPath, string section, string key, RegistryValueKind valueKind, object defaultValue, bool checkApp)
		{
			try
			{
				if (checkApp && !App.bool_0)
				{
					return;
				}
				cIniFile iniFile = new cIniFile(iniPath);
				switch (valueKind)
				{
				case RegistryValueKind.String:
				case RegistryValueKind.ExpandString:
				case RegistryValueKind.MultiString:
				{
					string text = Convert.ToString(iniFile.IniReadValue(section, key));
					if (string.IsNullOrEmpty(text))
					{
						// For string kinds a numeric default such as 0 is stored as the text "0".
						text = Convert.ToString(defaultValue);
					}
					cGlobalSettings.smethod_69(key, text, valueKind);
					cGlobalSettings.smethod_62(key, text, valueKind);
					break;
				}
				case RegistryValueKind.Binary:
				case RegistryValueKind.DWord:
				case RegistryValueKind.QWord:
				{
					// defaultValue must be a boxed int; any other type throws InvalidCastException
					// here, which is caught and logged with nothing written. Binary and QWord
					// kinds are written from the same int.
					int value = (int)defaultValue;
					if (!int.TryParse(iniFile.IniReadValue(section, key), out value))
					{
						value = (int)defaultValue;
					}
					cGlobalSettings.smethod_69(key, value, valueKind);
					cGlobalSettings.smethod_62(key, value, valueKind);
					break;
				}
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("SetSettingsFromIni:: ", e, true);
			}
		}

		/// <summary>
		/// Besides building the logo flags, this writes a set of application and trial settings
		/// from the INI into both settings stores. The block gated on App.bool_6 runs only when
		/// that flag is set, and aftd is copied only when smethod_54 returns false for that name
		/// under the smethod_55 path in the current-user hive.
		/// </summary>
		public cShowLogos ReadShowLogos(string iniPath)
		{
			cShowLogos logos = null;
			try
			{
				logos = new cShowLogos();
				cIniFile iniFile = new cIniFile(iniPath);
				int isTelNoNeeded = 0;
				// istelnoneeded is applied only when it parses; ismslogoneeded is applied
				// regardless, as 0 when missing or non-numeric.
				if (int.TryParse(iniFile.IniReadValue("application", "istelnoneeded"), out isTelNoNeeded))
				{
					logos.method_1(isTelNoNeeded);
				}
				int isMsLogoNeeded = 0;
				int.TryParse(cWin32APIs.IniReadValue("application", "ismslogoneeded", iniPath), out isMsLogoNeeded);
				logos.method_3(isMsLogoNeeded);
				if (App.bool_6)
				{
					if (!AppFunctions.smethod_54(RegistryHive.CurrentUser, cGlobalSettings.smethod_55(), "aftd"))
					{
						this.SetSettingsFromIni(iniPath, "application", "aftd", RegistryValueKind.DWord, cGlobalSettings.int_22, false);
					}
					this.SetSettingsFromIni(iniPath, "application", "aat", RegistryValueKind.DWord, 1, false);
					this.SetSettingsFromIni(iniPath, "application", "bael", RegistryValueKind.DWord, 0, false);
					this.SetSettingsFromIni(iniPath, "trial", "tfpc", RegistryValueKind.DWord, 3, false);
					this.SetSettingsFromIni(iniPath, "trial", "tffc", RegistryValueKind.DWord, 3, false);
					this.SetSettingsFromIni(iniPath, "trial", "trf", RegistryValueKind.String, 0, false);
					this.SetSettingsFromIni(iniPath, "application", "shcl", RegistryValueKind.DWord, 0, false);
					this.SetSettingsFromIni(iniPath, "application", "shso", RegistryValueKind.DWord, 0, false);
					this.SetSettingsFromIni(iniPath, "application", "shpf", RegistryValueKind.DWord, 1, false);
					this.SetSettingsFromIni(iniPath, "application", "shpfn", RegistryValueKind.DWord, 1, false);
					this.SetSettingsFromIni(iniPath, "application", "shutp", RegistryValueKind.DWord, 1, false);
				}
				this.SetSettingsFromIni(iniPath, "application", "aaif", RegistryValueKind.DWord, 1, false);
				this.SetSettingsFromIni(iniPath, "application", "eacc", RegistryValueKind.DWord, 0, false);
				this.SetSettingsFromIni(iniPath, "application", "smof", RegistryValueKind.DWord, 0, false);
				this.SetSettingsFromIni(iniPath, "application", "stfrm", RegistryValueKind.DWord, 0, false);
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("ReadPhoneSection()|", e, true);
			}
			return logos;
		}

		/// <summary>
		/// Returns true only when it wrote a new number. The saved TELNO is used as a key into the
		/// method_2 map and, if found, its mapped value replaces the default from method_0: saved a
		/// with map a to b and default c gives b, while saved d with no entry gives c. Nothing is
		/// written when the result is empty or equals the saved value.
		/// </summary>
		public bool UpdateTelephoneNo(cPhoneNoDetails phoneDetails)
		{
			bool result = false;
			try
			{
				if (phoneDetails == null)
				{
					result = false;
				}
				else
				{
					string telNo = string.Empty;
					string savedTelNo = Convert.ToString(cGlobalSettings.smethod_65("TELNO", string.Empty));
					if (string.IsNullOrEmpty(savedTelNo))
					{
						telNo = phoneDetails.method_0();
					}
					else
					{
						telNo = phoneDetails.method_0();
						if (phoneDetails.method_2() != null && phoneDetails.method_2().Count > 0 && phoneDetails.method_2().ContainsKey(savedTelNo))
						{
							telNo = phoneDetails.method_2()[savedTelNo];
						}
					}
					if (!string.IsNullOrEmpty(telNo) && savedTelNo != telNo)
					{
						result = true;
						cGlobalSettings.smethod_69("TELNO", telNo, RegistryValueKind.String);
						cGlobalSettings.smethod_62("TELNO", telNo, RegistryValueKind.String);
					}
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("UpdateTelphoneNo()|", e, true);
			}
			return result;
		}

		public bool UpdateShowLogos(cShowLogos logos)
		{
			bool result = false;
			try
			{
				if (logos == null)
				{
					result = false;
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("UpdateTelphoneNo()|", e, true);
			}
			return result;
		}

		/// <summary>
		/// Fills a new offerDetails from the offer section. Numeric fields fall back to 1 and an
		/// unparseable expireson to DateTime.MaxValue; each flag is false only for the exact text
		/// 0, so a missing key sets it true. Each language's content is read from its own key with
		/// no selection made here.
		/// </summary>
		public void ReadOfferSection(string iniPath)
		{
			try
			{
				this.offerDetails = new cOfferDetails();
				int iterationDelay = 1;
				if (!int.TryParse(cWin32APIs.IniReadValue("offer", "eachiterationdelay", iniPath), out iterationDelay))
				{
					iterationDelay = 1;
				}
				this.offerDetails.method_3(iterationDelay);
				DateTime expiresOn = DateTime.MaxValue;
				if (!DateTime.TryParse(cWin32APIs.IniReadValue("offer", "expireson", iniPath), out expiresOn))
				{
					expiresOn = DateTime.MaxValue;
				}
				this.offerDetails.method_5(expiresOn);
				if (cWin32APIs.IniReadValue("offer", "ishtml", iniPath).Trim() == "0")
				{
					this.offerDetails.method_7(false);
				}
				else
				{
					this.offerDetails.method_7(true);
				}
				if (cWin32APIs.IniReadValue("offer", "ismultilangual", iniPath).Trim() == "0")
				{
					this.offerDetails.method_13(false);
				}
				else
				{
					this.offerDetails.method_13(true);
				}
				this.offerDetails.method_9(cWin32APIs.IniReadValue("offer", "offerhtmlurl", iniPath));
				if (cWin32APIs.IniReadValue("offer", "showtounregisteredusersonly", iniPath).Trim() == "0")
				{
					this.offerDetails.method_11(false);
				}
				else
				{
					this.offerDetails.method_11(true);
				}
				int totalIterations = 1;
				if (!int.TryParse(cWin32APIs.IniReadValue("offer", "totaliterations", iniPath), out totalIterations))
				{
					totalIterations = 1;
				}
				this.offerDetails.method_1(totalIterations);
				this.offerDetails.method_19(cWin32APIs.IniReadValue("offer", "offercontent_da", iniPath));
				this.offerDetails.method_25(cWin32APIs.IniReadValue("offer", "offercontent_de", iniPath));
				this.offerDetails.method_45(cWin32APIs.IniReadValue("offer", "offercontent_el", iniPath));
				this.offerDetails.method_15(cWin32APIs.IniReadValue("offer", "offercontent_en", iniPath));
				this.offerDetails.method_35(cWin32APIs.IniReadValue("offer", "offercontent_es", iniPath));
				this.offerDetails.method_39(cWin32APIs.IniReadValue("offer", "offercontent_fi", iniPath));
				this.offerDetails.method_23(cWin32APIs.IniReadValue("offer", "offercontent_fr", iniPath));
				this.offerDetails.method_27(cWin32APIs.IniReadValue("offer", "offercontent_it", iniPath));
				this.offerDetails.method_29(cWin32APIs.IniReadValue("offer", "offercontent_ja", iniPath));
				this.offerDetails.method_51(cWin32APIs.IniReadValue("offer", "offercontent_ko", iniPath));
				this.offerDetails.method_21(cWin32APIs.IniReadValue("offer", "offercontent_nl", iniPath));
				this.offerDetails.method_31(cWin32APIs.IniReadValue("offer", "offercontent_no", iniPath));
				this.offerDetails.method_49(cWin32APIs.IniReadValue("offer", "offercontent_pl", iniPath));
				this.offerDetails.method_41(cWin32APIs.IniReadValue("offer", "offercontent_pt", iniPath));
				this.offerDetails.method_33(cWin32APIs.IniReadValue("offer", "offercontent_ptbr", iniPath));
				this.offerDetails.method_43(cWin32APIs.IniReadValue("offer", "offercontent_ru", iniPath));
				this.offerDetails.method_37(cWin32APIs.IniReadValue("offer", "offercontent_sv", iniPath));
				this.offerDetails.method_47(cWin32APIs.IniReadValue("offer", "offercontent_tr", iniPath));
				this.offerDetails.method_53(cWin32APIs.IniReadValue("offer", "offercontent_zhcn", iniPath));
				this.offerDetails.method_17(cWin32APIs.IniReadValue("offer", "offercontent_zhtw", iniPath));
				this.offerDetails.method_55(cWin32APIs.IniReadValue("offer", "offerregkey", iniPath));
				this.offerDetails.method_57(cWin32APIs.IniReadValue("offer", "offerproductfoldername", iniPath));
				this.offerDetails.SetExeName(cWin32APIs.IniReadValue("offer", "offerexename", iniPath));
				this.offerDetails.method_60(cWin32APIs.IniReadValue("offer", "sregkeyvalueinstallpath", iniPath));
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("cUpdator:: ReadOfferSection: ", e, true);
			}
		}

		/// <summary>
		/// Builds the details for one entry of a section: index 0 or below reads version, url, size
		/// and hash, while index 2 reads version2, url2, size2 and hash2. Non-numeric version or
		/// size text throws inside the try, so the object comes back partly filled and the error is
		/// only logged.
		/// </summary>
		public cUpdateDetails GetDetailsFromIni(string section, string iniPath, cClientEnum.eUpdateType updateType, int index, int updateCategory)
		{
			cUpdateDetails details = new cUpdateDetails();
			try
			{
				details.method_18(Convert.ToInt32(cWin32APIs.IniReadValue(section, "version" + ((index <= 0) ? string.Empty : index.ToString()), iniPath)));
				details.method_3(cWin32APIs.IniReadValue(section, "url" + ((index > 0) ? index.ToString() : string.Empty), iniPath));
				details.method_6(Convert.ToInt32(cWin32APIs.IniReadValue(section, "size" + ((index > 0) ? index.ToString() : string.Empty), iniPath)));
				details.method_12((int)updateType);
				details.method_16(Convert.ToString(cWin32APIs.IniReadValue(section, "hash" + ((index > 0) ? index.ToString() : string.Empty), iniPath)));
				details.method_10(updateCategory);
				string fileName = Path.GetFileName(details.method_2().Substring(details.method_2().LastIndexOf("/") + 1));
				if (!Directory.Exists(this.DownloadFolder))
				{
					Directory.CreateDirectory(this.DownloadFolder);
				}
				details.SetFilePath(Path.Combine(this.DownloadFolder, fileName));
				details.method_1(fileName);
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("GetDetailsFromINI()|", e, true);
			}
			return details;
		}

		/// <summary>
		/// Works on the updateDetails left by a prior CheckForUpdate; with it empty nothing
		/// downloads and, when raiseEvents is set, UpdateFinished still fires with result false.
		/// </summary>
		public bool StartDownloadUpdates()
		{
			bool result = false;
			try
			{
				if (this.progressArgs == null)
				{
					this.progressArgs = new cProgressArgs();
				}
				// The starting server is derived by smethod_51 from the URL of the cached fetch,
				// falling back to Check_Primary_Server.
				cClientEnum.eCheckForUpdateType checkType = (this.availableDetails.Count > 0) ? cGlobalSettings.smethod_51(this.availableDetails[0].ServerUrl) : cClientEnum.eCheckForUpdateType.Check_Primary_Server;
				if (this.updateDetails.Count > 0)
				{
					// When method_13 returns 1 the URL is opened with Process.Start instead of
					// downloaded, matching the open-browser statuses.
					if (this.updateDetails[0].method_13() != 1)
					{
						bool retry = false;
						int attempt = 1;
						// Runs up to int_12 rounds of up to UpdateRetryCount attempts.
						// DownloadError and PartialDownload retry after UpdateRetryDelay; success,
						// abort, install error and low disk space end the round. A round that ends
						// with retry still set moves to the next server and re-runs the check
						// before the next round.
						while (attempt <= cGlobalSettings.int_12)
						{
							for (int i = 0; i < cGlobalSettings.UpdateRetryCount; i++)
							{
								// Reached when the re-check between rounds left no entry, since
								// CheckForUpdate clears updateDetails first.
								if (this.updateDetails.Count == 0)
								{
									result = false;
									retry = true;
									break;
								}
								cClientEnum.eDownloadStatus downloadStatus = this.DownloadUpdates();
								if (this.progressArgs == null)
								{
									this.progressArgs = new cProgressArgs();
								}
								switch (downloadStatus)
								{
								case cClientEnum.eDownloadStatus.DownloadSucessFull:
									result = true;
									retry = false;
									break;
								case cClientEnum.eDownloadStatus.DownloadAborted:
									retry = false;
									result = false;
									break;
								case cClientEnum.eDownloadStatus.DownloadError:
									retry = true;
									result = false;
									break;
								case cClientEnum.eDownloadStatus.PartialDownload:
									retry = true;
									result = false;
									break;
								case cClientEnum.eDownloadStatus.InstallError:
									retry = false;
									result = false;
									break;
								// Stops retrying while leaving result unchanged, which is false on
								// this path.
								case cClientEnum.eDownloadStatus.DownloadFailed_LowDiskSpace:
									retry = false;
									break;
								}
								// The last status is stored on progressArgs so UpdateFinished
								// handlers can read it.
								this.progressArgs.method_1(downloadStatus);
								this.progressArgs.SetPrintInNewLine(true);
								if (!retry)
								{
									break;
								}
								cGlobalSettings.cLogger_0.method_17("StartDownloadUpdates()|retrying download update retry no :" + i, false);
								Thread.Sleep(cGlobalSettings.UpdateRetryDelay);
							}
							if (!retry || result)
							{
								break;
							}
							if (attempt < cGlobalSettings.int_12)
							{
								// The logged name alternates with the round number: odd rounds
								// name Check_Alternate_Server_1, even rounds Check_Primary_Server.
								cGlobalSettings.cLogger_0.method_15("StartDownloadUpdates()|retrying check for update from alternate url : " + ((attempt % 2 != 0) ? cClientEnum.eCheckForUpdateType.Check_Alternate_Server_1.ToString() : cClientEnum.eCheckForUpdateType.Check_Primary_Server.ToString()), false, true);
								try
								{
									// checkType advances once through GetDownloadServer; if the
									// cached fetch is still within int_14 minutes it is recomputed
									// from that fetch's server instead. Clearing availableDetails
									// then forces the next CheckForUpdate to download the INI
									// again rather than reuse the cache.
									checkType = this.GetDownloadServer(checkType);
									if (this.availableDetails.Count > 0)
									{
										DateTime now = DateTime.Now;
										TimeSpan timeSpan = now.Subtract(this.availableDetails[0].CheckedTime);
										if (timeSpan.TotalMinutes < cGlobalSettings.int_14)
										{
											checkType = this.GetDownloadServer(cGlobalSettings.smethod_51(this.availableDetails[0].ServerUrl));
										}
										this.availableDetails.Clear();
									}
								}
								catch (Exception e)
								{
									cGlobalSettings.cLogger_0.method_16("StartDownloadUpdates()|checking LsLastUpdateCheckedStatus |", e, true);
								}
								// bNotify false keeps the re-check from raising UpdateInitalized
								// or UpdateFinished; it rebuilds updateDetails for the next round.
								this.CheckForUpdate(false, checkType);
							}
							attempt++;
						}
					}
					else
					{
						Process.Start(this.updateDetails[0].method_2());
						result = true;
					}
				}
				if (this.UpdateFinished != null && this.raiseEvents)
				{
					this.UpdateFinished(this.progressArgs, this.progressArgs.method_10(), result);
				}
			}
			catch (Exception e2)
			{
				cGlobalSettings.cLogger_0.method_16("|StartDownloadUpdates()|", e2, true);
			}
			return result;
		}

		/// <summary>
		/// Cycles Primary to Alternate_1 to Alternate_2 and back to Primary; Check_All_Servers maps
		/// to Primary and any other value to Check_All_Servers.
		/// </summary>
		public cClientEnum.eCheckForUpdateType GetDownloadServer(cClientEnum.eCheckForUpdateType checkType)
		{
			cClientEnum.eCheckForUpdateType result = cClientEnum.eCheckForUpdateType.Check_Alternate_Server_2;
			try
			{
				switch (checkType)
				{
				case cClientEnum.eCheckForUpdateType.Check_Primary_Server:
					result = cClientEnum.eCheckForUpdateType.Check_Alternate_Server_1;
					break;
				case cClientEnum.eCheckForUpdateType.Check_Alternate_Server_1:
					result = cClientEnum.eCheckForUpdateType.Check_Alternate_Server_2;
					break;
				case cClientEnum.eCheckForUpdateType.Check_Alternate_Server_2:
					result = cClientEnum.eCheckForUpdateType.Check_Primary_Server;
					break;
				default:
					result = cClientEnum.eCheckForUpdateType.Check_All_Servers;
					break;
				case cClientEnum.eCheckForUpdateType.Check_All_Servers:
					result = cClientEnum.eCheckForUpdateType.Check_Primary_Server;
					break;
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("cUpdator::GetDownloadServer", e, true);
			}
			return result;
		}

		/// <summary>
		/// Downloads each updateDetails entry in order and installs once all are verified. Stop is
		/// checked before starting and before each file. A file that already matches its MD5 is not
		/// fetched again; others are fetched with resume false, so a leftover partial file is
		/// deleted first. Any non-success download status is returned at once without installing.
		/// </summary>
		private cClientEnum.eDownloadStatus DownloadUpdates()
		{
			cClientEnum.eDownloadStatus downloadResult = cClientEnum.eDownloadStatus.DownloadSucessFull;
			cClientEnum.eDownloadStatus result;
			try
			{
				if (this.stop)
				{
					if (this.UpdateFinished != null)
					{
						this.UpdateFinished(this.progressArgs, true, true);
					}
					result = cClientEnum.eDownloadStatus.DownloadAborted;
				}
				else
				{
					if (this.updateDetails.Count == 0)
					{
						result = cClientEnum.eDownloadStatus.DownloadError;
					}
					else
					{
						// Free space is tested on the drive holding the smethod_52 folder, not on
						// DownloadFolder.
						if (!cWin32APIs.HasMinimumFreeSpace(Directory.GetDirectoryRoot(cGlobalSettings.smethod_52()), 600))
						{
							result = cClientEnum.eDownloadStatus.DownloadFailed_LowDiskSpace;
						}
						else
						{
							this.ReportTotalInitialized(string.Empty, this.updateDetails[0].method_0(), 100, 2, true);
							this.downloadedCount = 0;
							int i = 0;
							while (i < this.updateDetails.Count)
							{
								if (this.stop)
								{
									if (this.UpdateFinished != null)
									{
										this.UpdateFinished(this.progressArgs, true, true);
									}
									return cClientEnum.eDownloadStatus.DownloadAborted;
								}
								// downloadedCount is the position of the current file counting
								// from 1, so with two entries total progress reports 1 of 2, then
								// 2 of 2.
								this.downloadedCount++;
								cClientEnum.eDownloadStatus downloadStatus = cClientEnum.eDownloadStatus.DownloadError;
								if (this.updateDetails.Count > 1 && i > 0)
								{
									downloadStatus = cClientEnum.eDownloadStatus.PartialDownload;
								}
								string url = this.updateDetails[i].method_2();
								int bytesDownloaded = 0;
								if (this.CheckDownloadedUpdate(this.updateDetails[i]))
								{
									bytesDownloaded = this.updateDetails[i].method_5();
									downloadStatus = cClientEnum.eDownloadStatus.DownloadSucessFull;
								}
								else
								{
									downloadStatus = this.DownloadFile(url, this.updateDetails[i].method_4(), ref bytesDownloaded, this.updateDetails[i].method_0(), this.updateDetails[i], false);
								}
								// Raised before the file's status is checked, so a failed file is
								// still counted in the total progress.
								this.ReportTotalProgress(string.Empty, this.updateDetails[i].method_0(), this.updateDetails.Count, this.downloadedCount, true);
								if (!downloadStatus.Equals(cClientEnum.eDownloadStatus.DownloadSucessFull))
								{
									return downloadStatus;
								}
								// Entries with method_11 equal to 3 skip the hash recheck and
								// record method_5 through method_8; InstallDatabaseUpdates later
								// compares method_5 with method_7 for them. For other entries a
								// hash mismatch after download yields PartialDownload and no
								// install.
								if (this.updateDetails[i].method_11() == 3)
								{
									this.updateDetails[i].method_8(this.updateDetails[i].method_5());
								}
								else
								{
									if (!this.CheckDownloadedUpdate(this.updateDetails[i]))
									{
										downloadResult = cClientEnum.eDownloadStatus.PartialDownload;
										break;
									}
									this.updateDetails[i].method_8(bytesDownloaded);
								}
								i++;
							}
							if (downloadResult != cClientEnum.eDownloadStatus.DownloadSucessFull)
							{
								result = downloadResult;
							}
							else if (!this.InstallDatabaseUpdates())
							{
								result = cClientEnum.eDownloadStatus.InstallError;
							}
							else
							{
								result = downloadResult;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("DownloadUpdates()|", e, true);
				result = cClientEnum.eDownloadStatus.DownloadError;
			}
			return result;
		}

		/// <summary>
		/// Compares the MD5 of the file at method_4 with method_15, ignoring case; a missing file
		/// or any exception gives false.
		/// </summary>
		public bool CheckDownloadedUpdate(cUpdateDetails details)
		{
			bool result = false;
			try
			{
				if (File.Exists(details.method_4()) && cGlobalSettings.cFileHashAlgorithm_0.GetMd5Hash(details.method_4()).ToLower() == details.method_15().ToLower())
				{
					result = true;
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("CheckDownloadedUpdate |", e, true);
			}
			return result;
		}

		/// <summary>
		/// Opens the URL twice: GetResponseNoCache supplies only ContentLength, and
		/// WebClient.OpenRead streams the data. If GetResponseNoCache returned null, reading
		/// ContentLength throws and the result is DownloadError. The file is recreated on each call
		/// and left as written on abort or error.
		/// </summary>
		private cClientEnum.eDownloadStatus DownloadFileWithWebClient(string url, string filePath, ref int bytesDownloaded, string fileName, cUpdateDetails details)
		{
			while (this.Pause)
			{
				Thread.Sleep(200);
			}
			cClientEnum.eDownloadStatus result;
			if (this.stop)
			{
				result = cClientEnum.eDownloadStatus.DownloadAborted;
			}
			else
			{
				Stream fileStream = null;
				Stream responseStream = null;
				HttpWebResponse httpWebResponse = null;
				using (WebClient webClient = new WebClient())
				{
					try
					{
						httpWebResponse = (HttpWebResponse)this.GetResponseNoCache(new Uri(url), 20000);
						long contentLength = httpWebResponse.ContentLength;
						webClient.Proxy = WebProxy.GetDefaultProxy();
						responseStream = webClient.OpenRead(url);
						fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
						int read = 0;
						double received = 0.0;
						double percent = 0.0;
						byte[] buffer = new byte[16384];
						while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0)
						{
							while (this.Pause)
							{
								Thread.Sleep(200);
							}
							if (this.stop)
							{
								result = cClientEnum.eDownloadStatus.DownloadAborted;
								return result;
							}
							// Percent is computed before the current chunk is counted, so it
							// trails by one chunk; the report after the loop gives the final
							// figure.
							if (received > 0.0)
							{
								percent = Math.Round(bytesDownloaded * (100.0 / contentLength), 1);
							}
							if (this.UpdateProgress != null)
							{
								this.ReportProgress(string.Empty, url, received, contentLength, false, percent);
							}
							fileStream.Write(buffer, 0, read);
							received += read;
							bytesDownloaded += read;
						}
						if (this.UpdateProgress != null)
						{
							percent = Math.Round(bytesDownloaded * (100.0 / contentLength), 1);
							this.ReportProgress(string.Empty, url, received, contentLength, false, percent);
						}
					}
					catch (Exception e)
					{
						cGlobalSettings.cLogger_0.method_16("DonwloadFile()||", e, true);
						result = cClientEnum.eDownloadStatus.DownloadError;
						return result;
					}
					finally
					{
						if (httpWebResponse != null)
						{
							httpWebResponse.Close();
						}
						if (responseStream != null)
						{
							responseStream.Close();
						}
						if (fileStream != null)
						{
							fileStream.Close();
						}
					}
					result = cClientEnum.eDownloadStatus.DownloadSucessFull;
				}
			}
			return result;
		}

		/// <summary>
		/// Downloads url to filePath in 16 KB chunks, adding the bytes read to the caller's
		/// bytesDownloaded. With resume true an existing file no longer than method_5 is appended
		/// to and only the remaining range is requested; an empty or longer file, or resume false,
		/// starts from zero.
		/// </summary>
		private cClientEnum.eDownloadStatus DownloadFile(string url, string filePath, ref int bytesDownloaded, string fileName, cUpdateDetails details, bool resume = true)
		{
			bool deleteFile = false;
			while (this.Pause)
			{
				Thread.Sleep(200);
			}
			cClientEnum.eDownloadStatus result;
			if (this.stop)
			{
				result = cClientEnum.eDownloadStatus.DownloadAborted;
			}
			else
			{
				Stream responseStream = null;
				Stream fileStream = null;
				HttpWebRequest httpWebRequest = null;
				HttpWebResponse httpWebResponse = null;
				try
				{
					long existingLength = 0L;
					if (!resume && File.Exists(filePath))
					{
						File.Delete(filePath);
					}
					if (File.Exists(filePath))
					{
						FileInfo fileInfo = new FileInfo(filePath);
						existingLength = fileInfo.Length;
						fileInfo = null;
					}
					// For a 40000-byte file and method_5 of 100000, the stream appends and
					// AddRange(40000) asks for bytes from offset 40000 on; the response
					// ContentLength then covers only the remaining bytes.
					if (existingLength > 0L && existingLength <= details.method_5() && resume)
					{
						fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
					}
					else
					{
						existingLength = 0L;
						fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
					}
					httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
					if (existingLength > 0L)
					{
						httpWebRequest.AddRange((int)existingLength);
					}
					httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
					responseStream = httpWebResponse.GetResponseStream();
					long contentLength = httpWebResponse.ContentLength;
					int read = 0;
					double received = 0.0;
					double percent = 0.0;
					byte[] buffer = new byte[16384];
					while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0)
					{
						while (this.Pause)
						{
							Thread.Sleep(200);
						}
						if (this.stop)
						{
							result = cClientEnum.eDownloadStatus.DownloadAborted;
							return result;
						}
						// With ContentLength 32768 and bytesDownloaded starting at 0, the first
						// chunk reports 0, the second 50.0 and the report after the loop 100.0.
						if (received > 0.0)
						{
							percent = Math.Round(bytesDownloaded * (100.0 / contentLength), 1);
						}
						if (this.UpdateProgress != null)
						{
							this.ReportProgress(string.Empty, url, received, contentLength, false, percent);
						}
						fileStream.Write(buffer, 0, read);
						received += read;
						bytesDownloaded += read;
					}
					if (this.UpdateProgress != null)
					{
						percent = Math.Round(bytesDownloaded * (100.0 / contentLength), 1);
						this.ReportProgress(string.Empty, url, received, contentLength, false, percent);
					}
				}
				catch (WebException ex)
				{
					// A ProtocolError, where the server answered with an HTTP error status, marks
					// the file for deletion in finally so a later resume does not append to it;
					// other web errors keep the partial file.
					if (ex.Status == WebExceptionStatus.ProtocolError)
					{
						deleteFile = true;
					}
					cGlobalSettings.cLogger_0.method_16("DonwloadFile()|WebException|", ex, true);
					result = cClientEnum.eDownloadStatus.DownloadError;
					return result;
				}
				catch (Exception e)
				{
					cGlobalSettings.cLogger_0.method_16("DonwloadFile()|error|", e, true);
					result = cClientEnum.eDownloadStatus.DownloadError;
					return result;
				}
				finally
				{
					// Runs on every exit, including the early return on stop, closing the
					// response, stream and file before any deletion.
					if (httpWebResponse != null)
					{
						httpWebResponse.Close();
					}
					if (responseStream != null)
					{
						responseStream.Close();
					}
					if (fileStream != null)
					{
						fileStream.Close();
					}
					if (deleteFile && File.Exists(filePath))
					{
						File.Delete(filePath);
					}
				}
				result = cClientEnum.eDownloadStatus.DownloadSucessFull;
			}
			return result;
		}

		/// <summary>
		/// Appends to an existing file or creates a new one and requests the range from its current
		/// length, so a length of 0 asks for the whole file. There is no progress reporting, no
		/// Pause or Stop check and no catch, so request errors reach the caller after the file is
		/// closed.
		/// </summary>
		public void DownloadFileWithResume(string url, string filePath)
		{
			int bufferSize = 1024;
			bufferSize = 1024000;
			long existingLength = 0L;
			if (File.Exists(filePath))
			{
				FileInfo fileInfo = new FileInfo(filePath);
				existingLength = fileInfo.Length;
			}
			FileStream fileStream;
			if (existingLength > 0L)
			{
				fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
			}
			else
			{
				fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
			}
			try
			{
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				httpWebRequest.AddRange((int)existingLength);
				using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
				using (Stream responseStream = httpWebResponse.GetResponseStream())
				{
					long contentLength = httpWebResponse.ContentLength;
					byte[] buffer = new byte[bufferSize];
					int count;
					while ((count = responseStream.Read(buffer, 0, buffer.Length)) > 0)
					{
						fileStream.Write(buffer, 0, count);
					}
				}
			}
			finally
			{
				fileStream.Close();
			}
		}

		/// <summary>
		/// Returns true only when a response was obtained and read to the end. On a null response
		/// content stays empty; on an exception content holds the exception text rather than page
		/// data, so callers must check the return value before using it.
		/// </summary>
		public bool DownloadWebPage(string url, out string content)
		{
			content = string.Empty;
			try
			{
				WebResponse webResponse = GetResponseNoCache(new Uri(url), 0);
				if (webResponse != null)
				{
					Stream responseStream = webResponse.GetResponseStream();
					StreamReader streamReader = new StreamReader(responseStream);
					content = streamReader.ReadToEnd();
					streamReader.Close();
					responseStream.Close();
					webResponse.Close();
					return true;
				}

				return false;
			}
			catch (Exception e)
			{
				content = e.ToString();
				cGlobalSettings.cLogger_0.method_16("DownloadWebPage()|", e, true);
				return false;
			}
		}

		/// <summary>
		/// Walks updateDetails in order. An entry that fails its check (MD5 when method_11 is not
		/// 3, method_5 against method_7 when it is) stops the walk and false is returned. The first
		/// entry with method_11 of 2 or 3 goes to InstallApplicationUpdate; other entries are only
		/// checked, and false is also returned when none qualifies or an exception occurs.
		/// </summary>
		internal bool InstallDatabaseUpdates()
		{
			try
			{
				foreach (cUpdateDetails current in this.updateDetails)
				{
					if (current.method_11() != 3)
					{
						if (!this.CheckDownloadedUpdate(current))
						{
							cGlobalSettings.cLogger_0.method_15("InstallDatabaseUpdates()|error : update file size mismatch : " + current.method_0(), false, true);
							break;
						}
					}
					else if (current.method_5() != current.method_7())
					{
						cGlobalSettings.cLogger_0.method_15("InstallDatabaseUpdates()|error : update file size mismatch : |" + current.method_0(), false, true);
						break;
					}
					if (this.UpdateInstallStatus != null && this.raiseEvents)
					{
						this.UpdateInstallStatus(string.Empty, true);
					}
					if (current.method_11() == 2 || current.method_11() == 3)
					{
						this.InstallApplicationUpdate(current, true);
						return true;
					}
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("InstallDatabaseUpdates()|", e, true);
				return false;
			}
			finally
			{
				// Runs on every exit path, including the return true after the installer launch.
				Trace.WriteLine("update install end time:" + DateTime.Now.ToString("dd-MM-yy hh:mm:ss:fff"));
			}
			return false;
		}

		/// <summary>
		/// Starts the file at method_4 with /verysilent and then kills the current process, so when
		/// the launch succeeds the caller never regains control.
		/// </summary>
		public void InstallApplicationUpdate(object updateDetails, bool bExit)
		{
			try
			{
				cUpdateDetails details = (cUpdateDetails)updateDetails;
				string fileName = string.Empty;
				string arguments = string.Empty;
				fileName = details.method_4();
				arguments = "/verysilent";
				Process process = new Process();
				process.StartInfo.FileName = fileName;
				process.StartInfo.Arguments = arguments;
				// When the OS major version is above 5, the runas verb asks for elevation through
				// the shell, which Process uses by default on .NET Framework.
				if (Environment.OSVersion.Version.Major > 5)
				{
					process.StartInfo.Verb = "runas";
				}
				process.Start();
				// Kill ends this process at once, with no further events or cleanup in this class.
				Process.GetCurrentProcess().Kill();
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("InstallApplicationUpdate()|", e, true);
			}
		}

		/// <summary>
		/// Same launch as InstallApplicationUpdate, but the current process keeps running and the
		/// installer is not waited on.
		/// </summary>
		public void StartApplicationUpdate(object updateDetails)
		{
			try
			{
				cUpdateDetails details = (cUpdateDetails)updateDetails;
				bool waitForExit = false;
				string fileName = string.Empty;
				string arguments = string.Empty;
				fileName = details.method_4();
				arguments = "/verysilent";
				Process process = new Process();
				process.StartInfo.FileName = fileName;
				process.StartInfo.Arguments = arguments;
				if (Environment.OSVersion.Version.Major > 5)
				{
					process.StartInfo.Verb = "runas";
				}
				process.Start();
				if (waitForExit)
				{
					process.WaitForExit();
					process.Dispose();
				}
			}
			catch (Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("InstallApplicationUpdate()|Error : |", e, true);
			}
		}

		/// <summary>
		/// Sends a text-only update through ReportProgress with all amounts at zero.
		/// </summary>
		internal void ReportProgressMessage(string message, bool printInNewLine)
		{
			this.ReportProgress(message, string.Empty, 0.0, 0.0, printInNewLine, 0.0);
		}

		/// <summary>
		/// Every Report method overwrites the same progressArgs instance before raising, so a
		/// handler that keeps the object sees it change on the next report. Nothing is raised
		/// unless a handler is attached and raiseEvents is true.
		/// </summary>
		internal void ReportProgress(string message, string url, double received, double total, bool printInNewLine, double percent)
		{
			if (this.UpdateProgress != null && this.raiseEvents)
			{
				if (this.progressArgs == null)
				{
					this.progressArgs = new cProgressArgs();
				}
				this.progressArgs.method_5(message);
				this.progressArgs.SetPrintInNewLine(printInNewLine);
				this.progressArgs.method_3(url);
				this.progressArgs.method_7(DateTime.Now);
				this.progressArgs.method_19(percent);
				this.progressArgs.method_16(total);
				this.progressArgs.method_17(received);
				this.UpdateProgress(this.progressArgs);
			}
		}

		/// <summary>
		/// Passes total and current through as given; DownloadUpdates calls it with 100 and 2.
		/// </summary>
		internal void ReportTotalInitialized(string message, string fileName, int total, int current, bool printInNewLine)
		{
			if (this.UpdateTotalInitialized != null && this.raiseEvents)
			{
				if (this.progressArgs == null)
				{
					this.progressArgs = new cProgressArgs();
				}
				this.progressArgs.method_5(message);
				this.progressArgs.SetPrintInNewLine(printInNewLine);
				this.progressArgs.method_14(total);
				this.progressArgs.method_12(current);
				this.progressArgs.method_3(fileName);
				this.progressArgs.method_7(DateTime.Now);
				this.UpdateTotalInitialized(this.progressArgs, printInNewLine);
			}
		}

		internal void ReportTotalProgress(string message, string fileName, int total, int current, bool printInNewLine)
		{
			if (this.UpdateTotalProgress != null && this.raiseEvents)
			{
				if (this.progressArgs == null)
				{
					this.progressArgs = new cProgressArgs();
				}
				this.progressArgs.method_5(message);
				this.progressArgs.SetPrintInNewLine(printInNewLine);
				this.progressArgs.method_14(total);
				this.progressArgs.method_12(current);
				this.progressArgs.method_3(fileName);
				this.progressArgs.method_7(DateTime.Now);
				this.UpdateTotalProgress(this.progressArgs);
			}
		}

		private string productName;

		private bool stop;

		private string updateKey = string.Empty;

		/// <summary>
		/// Reset to 0 at the start of each DownloadUpdates run.
		/// </summary>
		private int downloadedCount = 0;

		/// <summary>
		/// Filled by CheckForUpdate and read by StartDownloadUpdates, DownloadUpdates and
		/// InstallDatabaseUpdates; only index 0 decides the status and the open-browser path.
		/// </summary>
		public List<cUpdateDetails> updateDetails = new List<cUpdateDetails>();

		/// <summary>
		/// Created lazily and shared by every event raised from this instance, including the final
		/// UpdateFinished.
		/// </summary>
		public cProgressArgs progressArgs = null;

		/// <summary>
		/// Gates the progress and install-status events and the final UpdateFinished of
		/// StartDownloadUpdates; the events inside CheckForUpdate use bNotify instead.
		/// </summary>
		public bool raiseEvents = true;

		/// <summary>
		/// Holds at most the last successful INI fetch; TryGetCachedIni and StartDownloadUpdates
		/// read only index 0.
		/// </summary>
		public List<cUpdator.cUpdateAvaiableDetails> availableDetails = new List<cUpdator.cUpdateAvaiableDetails>();

		public cPhoneNoDetails phoneNoDetails = null;

		public cShowLogos showLogos = null;

		public cOfferDetails offerDetails = null;

		private delegate void SetTextCallback(string text);

		private delegate void EnableBtnDownloadCallback();

		private delegate void UpdateProgessCallback(int filesRead, int totalFiles);

		public delegate void delUpdateFinished(cProgressArgs oProgress, bool PrintInNewLine, bool bSuccess);

		public delegate void delUpdateInitalized(string sMessage, bool PrintInNewLine);

		public delegate void delUpdateInstallStatus(string sMessage, bool PrintInNewLine);

		public delegate void delUpdateProgress(cProgressArgs oProgress);

		public delegate void delUpdateTotalInitialized(cProgressArgs oProgress, bool PrintInNewLine);

		public delegate void delUpdateTotalProgress(cProgressArgs oProgress);

		public delegate void delUpdateUI(int nNumber, cClientEnum.eDownloadStatus enumStatus);

		/// <summary>
		/// Records one successful INI fetch: the server it came from, its raw text and when it was
		/// fetched, which drives the int_14-minute cache.
		/// </summary>
		public class cUpdateAvaiableDetails
		{
			public bool IsAvailable { get; set; }

			public string ServerUrl { get; set; }

			public string IniContent { get; set; }

			public DateTime CheckedTime { get; set; }
		}
	}
}
