/*
 * Checks license keys and runs online activation for the product. Stored-key lookups and day
 * counts go through KeyValidator, and each such call logs any exception and returns a default
 * instead of throwing. VerifyLicense is the main path. It gates on the verification time and the
 * current registration state, strips known key prefixes and requires a connection. It then fills
 * an ACTIVATION_DATA block from global settings and passes it by reference to GetActivationStat,
 * which calls KVO and reads back the status fields that call leaves in the block. The
 * eKeyActionToTake values that come back are classified by IsKeyNeedToExpire, KeyActionChecker and
 * IsClientAllowedToRegister, and turned into user text by GetKeyErrorMessage and
 * GetActivationMessage.
 */
using System;
using System.Runtime.InteropServices;
using TelveVio;

namespace AdvancedPDFEditor
{
	public class cArmadilloHelper
	{
		/// <summary>
		/// Sequential layout means fields are marshalled in exactly the declared order, so
		/// reordering, adding or removing a field changes the native block KVO receives. Unicode
		/// charset makes each inline character two bytes wide.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct ACTIVATION_DATA
		{
			public IntPtr WindowHandle;

			/// <summary>
			/// MarshalAs Bool sends each flag as a 4-byte Win32 BOOL rather than a single byte,
			/// which keeps the following int fields at their expected offsets.
			/// </summary>
			[MarshalAs(UnmanagedType.Bool)]
			public bool IsRegistration;

			[MarshalAs(UnmanagedType.Bool)]
			public bool ReservedFlag;

			public int ProductId;

			public int SubProductId;

			public int Reserved1;

			public int RegStatus;

			public int ClientStatus;

			public int KeyStatus;

			public int Reserved2;

			public int InstallInfo;

			public int Reserved3;

			public int Reserved4;

			public int ResponseValue;

			/// <summary>
			/// ByValTStr fields are fixed inline buffers of SizeConst characters including the
			/// terminator, so a longer string such as a 100-character key is cut to fit.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
			public string Key;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string RegType;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
			public string ReservedText1;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string RegistryPath;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string ReservedText2;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string ReservedText3;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string ProductInfo;
		}

		/// <summary>
		/// Always true, so method_1 always falls back to KeyValidator when settings hold no key.
		/// </summary>
		public bool IsKeyValidatorEnabled()
		{
			return true;
		}

		/// <summary>Registered: a stored key that the key validator accepts.</summary>
		public bool method_0()
		{
			string key = method_1();
			// Short-circuits on an empty key, so the validator is not called. The empty product
			// name and the silent flag are not used by KeyValidatorMethodTrueFile.
			return !string.IsNullOrEmpty(key) && KeyValidatorMethodTrueFile(string.Empty, key, true);
		}

		public string method_1()
		{
			string text = string.Empty;
			try
			{
				// Convert.ToString turns a missing (null) setting into an empty string, which lets
				// the fallback below run.
				text = Convert.ToString(cGlobalSettings.smethod_64("key"));
				if (string.IsNullOrEmpty(text) && IsKeyValidatorEnabled())
				{
					text = KeyValidator.smethod_18();
				}
			}
			catch (Exception ex)
			{
				// On an exception the method still returns whatever text held at that point:
				// empty, or the settings value if only the fallback threw.
				cGlobalSettings.cLogger_0.method_16("UserKey()|error:{0}", ex, true);
			}
			return text;
		}

		public long method_2()
		{
			int result = 0;
			try
			{
				// The int count is widened to long. Because 0 is also returned after a logged
				// exception, 0 cannot tell "no days" from a failure.
				result = KeyValidator.smethod_32();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("DaysLeft()|error:{0}", ex, true);
			}
			return result;
		}

		/// <summary>
		/// Always false; there is no expiry check here.
		/// </summary>
		public bool Expired()
		{
			return false;
		}

		public bool method_3(bool notify = false)
		{
			bool result = false;
			try
			{
				// The second step runs only if the first returns normally. An exception from
				// either is logged, and the result stays false on every path.
				KeyValidator.smethod_30(notify);
				KeyValidator.wOomdQoAH();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("SetExpireKey()|error:{0}", ex, true);
			}
			return result;
		}

		public bool DaysInstalled(string productName, string key, bool silent)
		{
			bool result = false;
			try
			{
				// Only key is used. The result is true when smethod_37 returns a positive number,
				// and false for zero, a negative number or a logged exception.
				result = KeyValidator.smethod_37(key) > 0;
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("DaysInstalled ::", ex, true);
			}
			return result;
		}

		public bool KeyValidatorMethodTrueFile(string productName, string key, bool silent)
		{
			bool result = false;
			try
			{
				// Same rule as DaysInstalled, but against smethod_38: true only for a positive
				// return.
				result = KeyValidator.smethod_38(key) > 0;
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("IsValidKey ::", ex, true);
			}
			return result;
		}

		internal bool GetActivationStat(ref ACTIVATION_DATA activationData, string b2bKey)
		{
			bool result = false;
			cHardwareHash hardwareHash = new cHardwareHash();
			// The machine hash is sent on both activation paths, and it is logged before the call.
			string text = HardwareHash.GetUserHardwareHash();
			cGlobalSettings.cLogger_0.method_14("GetActivationStat:: userMachineId: {0}", new object[1] { text });
			// A null or empty b2bKey selects the standard call. ProductId and SubProductId are
			// narrowed to short on both paths, so they must stay within -32768..32767 to arrive
			// unchanged.
			if (!string.IsNullOrEmpty(b2bKey))
			{
				cGlobalSettings.cLogger_0.method_17("Calling ActivationB2BWithResponse for activation process.", false);
				result = KVO.smethod_6(b2bKey, ref activationData, (short)activationData.ProductId, (short)activationData.SubProductId, activationData.ReservedText3, activationData.Key, text, activationData.RegistryPath, activationData.ProductInfo, activationData.RegStatus, activationData.IsRegistration, activationData.ReservedFlag);
			}
			else
			{
				result = KVO.smethod_1(ref activationData, (short)activationData.ProductId, (short)activationData.SubProductId, activationData.ReservedText3, activationData.Key, text, activationData.RegistryPath, activationData.ProductInfo, activationData.RegStatus, activationData.IsRegistration, activationData.ReservedFlag);
			}
			return result;
		}

		public string CheckAndRemovePrependedKey(string key)
		{
			// Upper-casing first makes the prefix tests case-insensitive and makes the returned
			// key uppercase. A null key throws here, outside the try, so the caller sees the
			// exception.
			string text = key.ToUpper();
			try
			{
				// The checks run in a fixed order, each on the result of the one before.
				// "pb-asp-x1" becomes "PB-ASP-X1", then "ASP-X1", then "X1". For "ASO-ASP-1", the
				// ASP test fails and the ASO test strips to "ASP-1", which keeps its ASP- because
				// that test has already run. The length test leaves a bare "PB-" unchanged.
				if (text.StartsWith("PB-") && text.Length > 3)
				{
					text = text.Substring(3);
				}
				if (text.StartsWith("ASP-") && text.Length > 4)
				{
					text = text.Substring(4);
				}
				if (text.StartsWith("ASO-") && text.Length > 4)
				{
					text = text.Substring(4);
				}
			}
			catch (Exception)
			{
			}
			return text;
		}

		public int VerifyLicense(string key, string b2bKey, IntPtr windowHandle, int subProductId, cClientEnum.eVerificationTime verificationTime, out cClientEnum.eKeyActionToTake keyStatus, out int activationResult, out int responseValue)
		{
			// Every out value is given a default first, so each early return and the catch path
			// leave them assigned.
			responseValue = 0;
			keyStatus = cClientEnum.eKeyActionToTake.KEY_RESERVED;
			// A value of 2 survives when there is no connection, or when an exception is thrown
			// before the server call.
			activationResult = 2;
			int result = 0;
			try
			{
				if (verificationTime == cClientEnum.eVerificationTime.Register)
				{
					// A Register run needs a key. Without one it returns 0 and makes no server
					// call.
					if (string.IsNullOrEmpty(key))
					{
						cGlobalSettings.cLogger_0.method_15("Activation:: eVerificationTime.Register: Key is empty. Activation Failed.", false, true);
						activationResult = 0;
						return activationResult;
					}
				}
				else if (!cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.smethod_5())
				{
					activationResult = 1;
					return activationResult;
				}
				cGlobalSettings.cLogger_0.method_15("Activation:: CheckAndRemovePrependedKey. Start.", false, true);
				key = CheckAndRemovePrependedKey(key);
				cGlobalSettings.cLogger_0.method_15("Activation:: CheckAndRemovePrependedKey. Done.", false, true);
				cGlobalSettings.cLogger_0.method_15("Activation:: IsInternetConnected.", false, true);
				// This is the check logged above as IsInternetConnected. If it fails,
				// activationResult stays 2 and the method returns 0.
				if (AppFunctions.smethod_46())
				{
					bool isRegistration = verificationTime == cClientEnum.eVerificationTime.Register;
					ACTIVATION_DATA activationData = new ACTIVATION_DATA
					{
						WindowHandle = windowHandle,
						IsRegistration = isRegistration,
						ReservedFlag = false,
						ProductId = 13281,
						SubProductId = subProductId,
						Reserved1 = 0
					};
					cClientEnum.eREG_STATUS regStatus = cClientEnum.eREG_STATUS.TRIAL_VERSION;
					// The value set just above is always replaced. smethod_1 true with smethod_5
					// false gives REGISTERED; otherwise smethod_5 true gives EXPIRED; otherwise
					// TRIAL_VERSION.
					regStatus = ((cGlobalSettings.cRegDetails.smethod_1() && !cGlobalSettings.cRegDetails.smethod_5()) ? cClientEnum.eREG_STATUS.REGISTERED : (cGlobalSettings.cRegDetails.smethod_5() ? cClientEnum.eREG_STATUS.EXPIRED : cClientEnum.eREG_STATUS.TRIAL_VERSION));
					activationData.RegStatus = (int)regStatus;
					activationData.ClientStatus = 0;
					activationData.KeyStatus = 0;
					activationData.Reserved2 = 0;
					// A smethod_3 value that cannot convert to int throws into the outer catch, so
					// the method returns 0.
					activationData.InstallInfo = Convert.ToInt32(cGlobalSettings.cRegDetails.smethod_3());
					activationData.Reserved3 = 0;
					activationData.Reserved4 = 0;
					activationData.ResponseValue = 0;
					activationData.Key = key;
					// RegType depends on smethod_1 alone, so it can read "Registered" while
					// RegStatus says EXPIRED.
					activationData.RegType = (cGlobalSettings.cRegDetails.smethod_1() ? "Registered" : "Trial");
					activationData.ReservedText1 = string.Empty;
					// Lower-cases the path and removes the hive name. For example,
					// "HKEY_CURRENT_USER\Software\X" becomes "software\x". Replace removes every
					// occurrence, not only a leading one.
					activationData.RegistryPath = cGlobalSettings.smethod_53().ToLower().Replace("hkey_current_user\\", "");
					activationData.ReservedText2 = string.Empty;
					activationData.ReservedText3 = string.Empty;
					activationData.ProductInfo = cGlobalSettings.smethod_35();
					cGlobalSettings.cLogger_0.method_15("Activation:: GetActivationStat: Start", false, true);
					// Passing the block by ref is what lets the KVO call hand back ResponseValue,
					// KeyStatus and ClientStatus, which are read below.
					if (GetActivationStat(ref activationData, b2bKey))
					{
						responseValue = activationData.ResponseValue;
						// Enum.Parse of the numeric string gives the enum value for any int,
						// including one with no named member. Such a value reaches the default
						// branches of the classifiers.
						keyStatus = (cClientEnum.eKeyActionToTake)Enum.Parse(typeof(cClientEnum.eKeyActionToTake), activationData.KeyStatus.ToString());
						cClientEnum.eKeyActionToTake clientStatus = (cClientEnum.eKeyActionToTake)Enum.Parse(typeof(cClientEnum.eKeyActionToTake), activationData.ClientStatus.ToString());
						activationResult = 1;
						result = 1;
						// Only non-registration runs can trigger the expiry handling below. The
						// agent-record removal after it applies to both kinds of run.
						if (verificationTime != cClientEnum.eVerificationTime.Register)
						{
							// All four conditions must hold. A failure while reporting the reason
							// is logged and does not stop smethod_30(false) from running.
							if (activationData.RegStatus != 0 && cGlobalSettings.cRegDetails.smethod_5() && (this.IsKeyNeedToExpire(clientStatus) || this.IsKeyNeedToExpire(keyStatus)) && cGlobalSettings.cRegDetails.smethod_8() == cClientEnum.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED)
							{
								try
								{
									cGlobalSettings.cLogger_0.method_17("key bad expite it..", false);
									string text = $"clientStatus:{clientStatus}, IsKeyNeedToExpire(clientStatus):{this.IsKeyNeedToExpire(clientStatus)}, oKeyStatus:{keyStatus}, IsKeyNeedToExpire(oKeyStatus):{this.IsKeyNeedToExpire(keyStatus)}";
									KVO.ReportExpireCurrentKeyReason(cGlobalSettings.smethod_75(), text, KVO.ReportExpireCurrentKeyReasonType.StoreProductExpiryInfo);
								}
								catch (Exception ex)
								{
									cGlobalSettings.cLogger_0.method_16("ActivateOnline:: ", ex, true);
								}
								KeyValidator.smethod_30(false);
							}
						}
						try
						{
							// Only the exact KEY_BAD_EXPIRE_IT value removes the agent record. The
							// _SHOW_MSG and other expire variants do not. A failed cast or removal
							// is logged, and 1 is still returned.
							if (keyStatus == cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT)
							{
								cGlobalSettings.cLogger_0.method_17("key bad expite it..remove agent key", false);
								((MainWindow)App.object_0).RemoveAgentRecordingWithID();
							}
						}
						catch (Exception ex2)
						{
							cGlobalSettings.cLogger_0.method_16("Unable to delete agent key in case of bad expire key is ::", ex2, true);
						}
						return result;
					}
					else
					{
						cGlobalSettings.cLogger_0.method_15("Activation:: GetActivationStat: Done -- ACTIVATION_CHECK_FAILED", false, true);
						// This falls through to the final return, so the caller gets 0 with
						// activationResult 0.
						activationResult = 0;
					}
				}
				else
				{
					cGlobalSettings.cLogger_0.method_15("Activation:: No Internet Connected. ACTIVATION_CHECK_FAILED", false, true);
				}
			}
			catch (Exception ex3)
			{
				cGlobalSettings.cLogger_0.method_16(" cArmadilloHelper :: ActivateOnline : ::", ex3, true);
			}
			// Every path that does not return early or succeed at the server call ends here with
			// 0.
			return 0;
		}

		/// <summary>
		/// True for the five KEY_BAD_EXPIRE_IT variants and for
		/// KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION. Any value not listed, including an unnamed
		/// number, stays false.
		/// </summary>
		public bool IsKeyNeedToExpire(cClientEnum.eKeyActionToTake keyAction)
		{
			bool result = false;
			try
			{
				switch (keyAction)
				{
				case cClientEnum.eKeyActionToTake.KEY_RESERVED:
				case cClientEnum.eKeyActionToTake.KEY_EVERYTHING_OK:
				case cClientEnum.eKeyActionToTake.KEY_GOOD_CONTINUE:
				case cClientEnum.eKeyActionToTake.KEY_BAD_DO_NOTHING:
				case cClientEnum.eKeyActionToTake.KEY_BAD_ONLY_SHOW_MSG:
				case cClientEnum.eKeyActionToTake.KEY_BAD_ONLY_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cClientEnum.eKeyActionToTake.INSTALL_A_NEW_KEY:
				case cClientEnum.eKeyActionToTake.SET_DEFAULT_KEY:
				case cClientEnum.eKeyActionToTake.GET_AND_INSTALL_A_NEW_KEY_ONBASEOF_CURRENT_KEY:
				case cClientEnum.eKeyActionToTake.EXTEND_KEY_EXPIRY_DAYS:
					result = false;
					break;
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cClientEnum.eKeyActionToTake.KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION:
					result = true;
					break;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16(" cArmadilloHelper :: IsKeyNeedToExpire : ::", ex, true);
			}
			return result;
		}

		/// <summary>
		/// Unlike IsKeyNeedToExpire, this also gives false for bad keys that are not expired, such
		/// as KEY_BAD_DO_NOTHING. Unlisted values stay true.
		/// </summary>
		public bool KeyActionChecker(cClientEnum.eKeyActionToTake keyAction)
		{
			bool result = true;
			try
			{
				switch (keyAction)
				{
				case cClientEnum.eKeyActionToTake.KEY_RESERVED:
				case cClientEnum.eKeyActionToTake.KEY_EVERYTHING_OK:
				case cClientEnum.eKeyActionToTake.KEY_GOOD_CONTINUE:
				case cClientEnum.eKeyActionToTake.INSTALL_A_NEW_KEY:
				case cClientEnum.eKeyActionToTake.SET_DEFAULT_KEY:
				case cClientEnum.eKeyActionToTake.GET_AND_INSTALL_A_NEW_KEY_ONBASEOF_CURRENT_KEY:
				case cClientEnum.eKeyActionToTake.EXTEND_KEY_EXPIRY_DAYS:
					result = true;
					break;
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT:
				case cClientEnum.eKeyActionToTake.KEY_BAD_DO_NOTHING:
				case cClientEnum.eKeyActionToTake.KEY_BAD_ONLY_SHOW_MSG:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_ONLY_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cClientEnum.eKeyActionToTake.KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION:
					result = false;
					break;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16(" cArmadilloHelper :: IsKeyAllowedToRegister : ::", ex, true);
			}
			return result;
		}

		/// <summary>
		/// The true and false sets match IsKeyNeedToExpire exactly, with unlisted values true here
		/// and false there, so for every input this returns the opposite of IsKeyNeedToExpire.
		/// </summary>
		public bool IsClientAllowedToRegister(cClientEnum.eKeyActionToTake keyAction)
		{
			bool result = true;
			try
			{
				switch (keyAction)
				{
				case cClientEnum.eKeyActionToTake.KEY_BAD_DO_NOTHING:
				case cClientEnum.eKeyActionToTake.KEY_BAD_ONLY_SHOW_MSG:
				case cClientEnum.eKeyActionToTake.KEY_BAD_ONLY_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_DOWNLOAD_EXE_AND_EXEC_SILENT:
					result = true;
					break;
				case cClientEnum.eKeyActionToTake.KEY_RESERVED:
				case cClientEnum.eKeyActionToTake.KEY_EVERYTHING_OK:
				case cClientEnum.eKeyActionToTake.KEY_GOOD_CONTINUE:
				case cClientEnum.eKeyActionToTake.INSTALL_A_NEW_KEY:
				case cClientEnum.eKeyActionToTake.SET_DEFAULT_KEY:
				case cClientEnum.eKeyActionToTake.GET_AND_INSTALL_A_NEW_KEY_ONBASEOF_CURRENT_KEY:
				case cClientEnum.eKeyActionToTake.EXTEND_KEY_EXPIRY_DAYS:
					result = true;
					break;
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cClientEnum.eKeyActionToTake.KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION:
					result = false;
					break;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16(" cArmadilloHelper :: IsClientAllowedToRegister : ::", ex, true);
			}
			return result;
		}

		/// <summary>
		/// An empty string means no error. Good and install actions give it,
		/// KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION gives "already used", and bad actions plus any
		/// unnamed value (through default) give "not valid".
		/// </summary>
		public string GetKeyErrorMessage(cClientEnum.eKeyActionToTake keyAction)
		{
			string result = string.Empty;
			try
			{
				switch (keyAction)
				{
				default:
					result = "Entered Key is not valid";
					break;
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT:
				case cClientEnum.eKeyActionToTake.KEY_BAD_DO_NOTHING:
				case cClientEnum.eKeyActionToTake.KEY_BAD_ONLY_SHOW_MSG:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_ONLY_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_OPEN_BROWSER:
				case cClientEnum.eKeyActionToTake.KEY_BAD_DOWNLOAD_EXE_AND_EXEC_SILENT:
				case cClientEnum.eKeyActionToTake.KEY_BAD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT:
					result = "Entered Key is not valid";
					break;
				case cClientEnum.eKeyActionToTake.KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION:
					result = "Entered Key is already used";
					break;
				case cClientEnum.eKeyActionToTake.KEY_RESERVED:
				case cClientEnum.eKeyActionToTake.KEY_EVERYTHING_OK:
				case cClientEnum.eKeyActionToTake.KEY_GOOD_CONTINUE:
				case cClientEnum.eKeyActionToTake.INSTALL_A_NEW_KEY:
				case cClientEnum.eKeyActionToTake.SET_DEFAULT_KEY:
				case cClientEnum.eKeyActionToTake.GET_AND_INSTALL_A_NEW_KEY_ONBASEOF_CURRENT_KEY:
				case cClientEnum.eKeyActionToTake.EXTEND_KEY_EXPIRY_DAYS:
					break;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16(" cArmadilloHelper :: GetKeyErrorMessage : ::", ex, true);
			}
			return result;
		}

		/// <summary>
		/// Several codes share one text. MSG_KEY_RESERVED, MSG_KEY_EVERYTHING_OK,
		/// MSG_KEY_GOOD_CONTINUE and any code not listed return an empty string.
		/// </summary>
		public string GetActivationMessage(cClientEnum.ACTIVATION_MESSAGES activationMessage)
		{
			string empty = string.Empty;
			try
			{
				switch (activationMessage)
				{
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_PIRATED:
					empty = "This license key has expired. Please purchase a new key.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_FALSE:
					empty = "Please enter a valid license key.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_BLOCKED:
					empty = "This license key has been blocked.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_REFUND:
					empty = "This license key has been deactivated.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_EXPIRED:
					empty = "This license key has expired. Please purchase a new key.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_ALREADY_NOT_IN_DB:
					empty = "Please enter a valid license key.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_FOUND_FOR_OTHER_PRODUCT:
					empty = "Please enter a valid license key.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_LIMIT_EXCEEDED:
					empty = "You have exceeded maximum number of allowed machines for the key.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_AUTO_EXPIRE_AFTER_TIME:
					empty = "This license key has expired. Please purchase a new key.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_REFUND:
					empty = "This license key has been deactivated.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_CHARGEBACK:
					empty = "This license key has been deactivated.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_EXCEED_DOWNLOAD:
					empty = "This license key has been deactivated.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_MISUSED:
					empty = "This license key has been deactivated.";
					break;
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_RESERVED:
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_EVERYTHING_OK:
				case cClientEnum.ACTIVATION_MESSAGES.MSG_KEY_GOOD_CONTINUE:
					break;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("GetActivationMessege()|error:{0}", ex, true);
			}
			return empty;
		}
	}
}
