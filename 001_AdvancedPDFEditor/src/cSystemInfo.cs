/*
 * Gathers hardware and operating-system details from WMI queries, the Visual Basic ComputerInfo
 * class and a kernel32 export, and returns them in one cSystemInfoObjects. GetSystemInfo runs the
 * queries in a fixed order, reading each through GetFirstManagementObject, then derives the model
 * fallback, the virtual-machine flag and the manufacturer enum from the values it has read.
 * SaveSystemInfo fills cGlobalSettings.cSystemInfoObjects_0 once if it is still null, then passes
 * each field to smethod_61. Is64 caches its answer in the static is64 field after the first call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Management;
using System.ServiceProcess;
using System.Windows.Media.Imaging;

namespace AdvancedPDFEditor
{
	public class cSystemInfo
	{
		/// <summary>
		/// The members are numbered from 0 in the order listed. SaveSystemInfo stores the numeric
		/// value, so inserting or reordering names changes what is stored. GetLogo matches against
		/// the lowercase member names.
		/// </summary>
		public enum eManufacturer
		{
			UNKNOWN = 0, ACER, ALIENWARE, AMD, ASROCK, ASUS, ASUSTek, ATI, BENQ, BIOSTAR, BOARDMARKER, CASPER, CLEVO, COMMON, COMPAL,
			COMPAQ, DELL, DIGIBOARD, DIGIBRAS, DIGILITE, ECS, EPSON, E_MACHINES, FOXCONN, FUJITSU, GATEWAY, GIGABYTE, HCL, HP, IBALL,
			IBM, INTEL, INTELBRAS, ITAUTEC, KOBIAN, LENOVO, LG_ELECTRONICS, LITEON, LOGIN_INFORMATICA, MATSUSHITA, MEDION, MICROSOFT,
			MOUSE_COMPUTER, MSI, NEC, NVIDIA, OEM, ONKYO, PACKARD_BELL, PANASONIC, PCCHIPS, PEGATRON, PHILCO, POSITIVO, QUANTA, SAMSUNG,
			SONY, STI, TOSHIBA, UNITCOM, VAIO, WINVISTA, WIPRO, WISTRON, ZOTAC
		}

		#region [Public DLLImport Methods]
		[DllImport("kernel32", SetLastError = true)]
		public static extern IntPtr LoadLibrary(string librayName);

		/// <summary>
		/// GetProcAddress only accepts ANSI export names, so the lookup marshals the name as ANSI
		/// with ExactSpelling.
		/// </summary>
		[DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
		#endregion

		#region [Public Methods]
		/// <summary>
		/// The result object is created before any query runs. If a later step throws, the
		/// exception is logged through method_16 and the partly filled object is still returned.
		/// </summary>
		public static cSystemInfoObjects GetSystemInfo()
		{
			cSystemInfoObjects ucSystemInfoObjects = null;

			try
			{
				ucSystemInfoObjects = new cSystemInfoObjects();

				//query system info from Win32_ComputerSystem
				string computerModel;
				// The Model from Win32_ComputerSystem is kept in a local only as a fallback for an
				// empty baseboard Model.
				using (ManagementObject win32ComputerSystem = GetFirstManagementObject("Select * from Win32_ComputerSystem"))
				{
					ucSystemInfoObjects.ComputerCaption = Convert.ToString(win32ComputerSystem["Caption"]);
					computerModel = Convert.ToString(win32ComputerSystem["Model"]);
				}

				//query system info from Win32_BaseBoard
				using (ManagementObject win32BaseBoard = GetFirstManagementObject("SELECT Manufacturer, Model FROM Win32_BaseBoard"))
				{
					ucSystemInfoObjects.Manufacturer = Convert.ToString(win32BaseBoard["Manufacturer"]);
					ucSystemInfoObjects.Model = Convert.ToString(win32BaseBoard["Model"]);
				}
				// If the baseboard reports no model, the computer-system model is used. The
				// placeholder "System Product Name" (matched without regard to case) is replaced
				// by the IDS_NO_DETAILS_AVAILABLE resource text.
				if (string.IsNullOrEmpty(ucSystemInfoObjects.Model))
				{
					ucSystemInfoObjects.Model = computerModel;
					if (string.Compare(ucSystemInfoObjects.Model, "System Product Name", true) == 0)
						ucSystemInfoObjects.Model = cResourceManager.GetString("IDS_NO_DETAILS_AVAILABLE");
				}

				// The machine is flagged as virtual when the Model contains "virtual" in any case,
				// or the Manufacturer contains "vmware". No flag is set when the Model is empty.
				if (!string.IsNullOrEmpty(ucSystemInfoObjects.Model))
					if (ucSystemInfoObjects.Model.ToLower().Contains("virtual") || ucSystemInfoObjects.Manufacturer.ToLower().Contains("vmware") || ucSystemInfoObjects.Model == "VirtualBox")
						ucSystemInfoObjects.IsVirtualMachine = true;


				//query system info from Win32_Processor
				using (ManagementObject win32ManagementObject = GetFirstManagementObject("select Name from Win32_Processor"))
					ucSystemInfoObjects.ProcessorName = Convert.ToString(win32ManagementObject["Name"]);


				// GetLogo reads Manufacturer and ProcessorName, so this call must stay after the
				// baseboard and processor queries.
				eManufacturer ucEManufacturer;
				ucSystemInfoObjects.Caption = GetOSFriendlyName();
				ucSystemInfoObjects.Logo = GetLogo(ucSystemInfoObjects.Manufacturer, ucSystemInfoObjects.ProcessorName, out ucEManufacturer);
				ucSystemInfoObjects.ManufacturerType = ucEManufacturer;

				Microsoft.VisualBasic.Devices.ComputerInfo computerInfo = new Microsoft.VisualBasic.Devices.ComputerInfo();
				ucSystemInfoObjects.OSFriendlyName = computerInfo.OSFullName;
				ucSystemInfoObjects.TotalPhysicalMemory = (long)computerInfo.TotalPhysicalMemory;
				// TotalPhysicalMemory keeps the raw byte count, and RAM holds the same value as
				// display text.
				ucSystemInfoObjects.RAM = cSystemInfo.GetHumanReadableByteCount(computerInfo.TotalPhysicalMemory);

				//query system info from Win32_DisplayConfiguration
				using (ManagementObject win32ManagementObject1 = GetFirstManagementObject("SELECT Description FROM Win32_DisplayConfiguration"))
					ucSystemInfoObjects.DisplayDescription = Convert.ToString(win32ManagementObject1["Description"]);

				ucSystemInfoObjects.OSImage = GetOsImage();
				ucSystemInfoObjects.LastBootTime = GetLastBootTime();
				ucSystemInfoObjects.WindowsVersion = cGlobalSettings.smethod_21();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucSystemInfo:: GetSystemInfo: ", ex, true);
			}

			return ucSystemInfoObjects;
		}

		/// <summary>
		/// Any exception here is swallowed without logging, so a failed save leaves no trace.
		/// </summary>
		public static void SaveSystemInfo()
		{
			try
			{
				if (cGlobalSettings.cSystemInfoObjects_0 == null)
					cGlobalSettings.cSystemInfoObjects_0 = GetSystemInfo();

				// The OSFriendlyName entry receives Caption, the name built from eOS_0, not the
				// OSFullName string.
				cGlobalSettings.smethod_61("OSFriendlyName", cGlobalSettings.cSystemInfoObjects_0.Caption, Microsoft.Win32.RegistryValueKind.String);
				cGlobalSettings.smethod_61("RAM", cGlobalSettings.cSystemInfoObjects_0.RAM, Microsoft.Win32.RegistryValueKind.String);
				cGlobalSettings.smethod_61("ProcessorName", cGlobalSettings.cSystemInfoObjects_0.ProcessorName, Microsoft.Win32.RegistryValueKind.String);
				cGlobalSettings.smethod_61("Model", cGlobalSettings.cSystemInfoObjects_0.Model, Microsoft.Win32.RegistryValueKind.String);
				// The manufacturer is written as its enum number, stored as a DWord.
				cGlobalSettings.smethod_61("Manufacturer", (int)cGlobalSettings.cSystemInfoObjects_0.ManufacturerType, Microsoft.Win32.RegistryValueKind.DWord);
				cGlobalSettings.smethod_61("ManufacturerName", cGlobalSettings.cSystemInfoObjects_0.Manufacturer, Microsoft.Win32.RegistryValueKind.String);
				// The boot time is written twice: as dd-MM-yyyy HH:mm:ss text under pcrts, and as
				// a Ticks count under pcrt.
				cGlobalSettings.smethod_61("pcrts", cGlobalSettings.cSystemInfoObjects_0.LastBootTime.ToString("dd-MM-yyyy HH:mm:ss"), Microsoft.Win32.RegistryValueKind.String);
				cGlobalSettings.smethod_61("pcrt", cGlobalSettings.cSystemInfoObjects_0.LastBootTime.Ticks, Microsoft.Win32.RegistryValueKind.String);
			}
			catch (Exception) { }

		}

		/// <summary>
		/// Returns default(DateTime), year 1, when the query fails or finds no row. If several rows
		/// match, the last one wins.
		/// </summary>
		private static DateTime GetLastBootTime()
		{
			DateTime ret = new DateTime();
			try
			{
				SelectQuery query = new SelectQuery("SELECT LastBootUpTime FROM Win32_OperatingSystem WHERE Primary='true'");
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
				foreach (ManagementObject mo in searcher.Get())
					ret = ManagementDateTimeConverter.ToDateTime(mo.Properties["LastBootUpTime"].Value.ToString());

				return ret;
			}
			catch (Exception)
			{
				return ret;
			}
		}

		/// <summary>
		/// Builds a map from each eManufacturer value to its lowercase name. The processor name is
		/// tried first and the manufacturer string second, so "Intel(R) Core i5" on "Dell Inc."
		/// yields INTEL, not DELL.
		/// </summary>
		private static Image GetLogo(string Manufacturer, string ProcessorName, out eManufacturer eManufacturer)
		{
			Image image = null;
			eManufacturer = eManufacturer.UNKNOWN;
			Dictionary<int, string> productManufacturers = new Dictionary<int, string>();
			try
			{
				productManufacturers = new Dictionary<int, string>();

				foreach (int val in Enum.GetValues(typeof(eManufacturer)))
					productManufacturers.Add(val, ((eManufacturer)val).ToString().ToLower());

				// This is a substring match anywhere in the lowercased processor name. An empty
				// Value in the result means no name matched.
				KeyValuePair<int, string> processorKeyVal = productManufacturers.Where(x => ProcessorName.ToLower().Contains(x.Value)).SingleOrDefault();

				if (string.IsNullOrEmpty(processorKeyVal.Value))
				{
					// This is a prefix match on the lowercased baseboard manufacturer; for
					// example, "Dell Inc." begins with "dell".
					KeyValuePair<int, string> manufacturerKeyVal = productManufacturers.Where(x => Manufacturer.ToLower().StartsWith(x.Value)).FirstOrDefault();

					eManufacturer = EnumUtils.GetEnumValue<eManufacturer>(manufacturerKeyVal.Value);
				}
				else
					eManufacturer = EnumUtils.GetEnumValue<eManufacturer>(processorKeyVal.Value);

				image = null;
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("cSystemInfo:: GetLogo: ", ex, true);
			}
			finally
			{
				if (productManufacturers != null)
					productManufacturers.Clear();

				productManufacturers = null;
			}
			return image;
		}

		private static BitmapImage GetOsImage()
		{
			BitmapImage image = null;
			switch (cGlobalSettings.eOS_0)
			{
				case eOS.other:
					break;
				case eOS.XP:
					break;
				case eOS.XP64:
					break;
				case eOS.Vista:
					break;
				case eOS.Win7:
					break;
				case eOS.Win8:
					break;
				case eOS.Win8_1:
					break;
				case eOS.Win10:
					break;
				default:
					break;
			}
			return image;
		}

		/// <summary>
		/// XP and XP64 both map to "Windows XP". eOS.other and any unlisted value give "Other".
		/// </summary>
		private static string GetOSFriendlyName()
		{
			string name = "Other";

			switch (cGlobalSettings.eOS_0)
			{
				case eOS.XP: name = "Windows XP"; break;
				case eOS.XP64: name = "Windows XP"; break;
				case eOS.Vista: name = "Windows Vista"; break;
				case eOS.Win7: name = "Windows 7"; break;
				case eOS.Win8: name = "Windows 8"; break;
				case eOS.Win8_1: name = "Windows 8.1"; break;
				case eOS.Win10: name = "Windows 10"; break;
				case eOS.other:
					break;
				default:
					break;
			}
			return name;
		}

		/// <summary>
		/// The OS counts as 64-bit when the process itself is 64-bit (8-byte pointers), or when a
		/// 32-bit process runs under WOW64. The result is computed once per process.
		/// </summary>
		public static bool Is64() //Check wether OS is 64bit.
		{
			if (!is64.HasValue)
			{
				if (IntPtr.Size == 8 ||
					(IntPtr.Size == 4 && Is32BitProcessOn64BitProcessor()))
					is64 = true;
				else
					is64 = false;

				return is64.Value;
			}
			else
				return is64.Value;

		}

		#endregion

		#region [Private General Methods]

		private delegate bool IsWow64ProcessDelegate([In] IntPtr handle, [Out] out bool isWow64Process);

		/// <summary>
		/// IsWow64Process is resolved at run time rather than through DllImport. If kernel32 lacks
		/// the export, this returns null instead of failing to bind.
		/// </summary>
		private static IsWow64ProcessDelegate GetIsWow64ProcessDelegate()
		{
			IntPtr handle = LoadLibrary("kernel32");

			if (handle != IntPtr.Zero)
			{
				IntPtr fnPtr = GetProcAddress(handle, "IsWow64Process");

				if (fnPtr != IntPtr.Zero)
					return (IsWow64ProcessDelegate)Marshal.GetDelegateForFunctionPointer(fnPtr, typeof(IsWow64ProcessDelegate));
			}

			return null;
		}

		private static bool Is32BitProcessOn64BitProcessor()
		{
			IsWow64ProcessDelegate fnDelegate = GetIsWow64ProcessDelegate();

			if (fnDelegate == null)
				return false;

			bool isWow64;
			// If the call fails, the result is treated as not WOW64.
			bool retVal = fnDelegate.Invoke(Process.GetCurrentProcess().Handle, out isWow64);

			if (retVal == false)
				return false;
			else
				return isWow64;
		}
		private static bool? is64;

		/// <summary>
		/// First() throws InvalidOperationException when the query returns no rows. In
		/// GetSystemInfo, that lands in its catch block.
		/// </summary>
		private static ManagementObject GetFirstManagementObject(string query)
		{
			using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
			using (ManagementObjectCollection results = searcher.Get())
				return results.Cast<ManagementObject>().First();
		}

		/// <summary>
		/// Divides by 1024 until the value is below 1024 or has reached GB, then rounds up. For
		/// example, 500 gives "500 Bytes", 1536 gives 1.5 rounded up to "2 KB", and 8589934592
		/// gives 8 and "8.00 GB".
		/// </summary>
		public static string GetHumanReadableByteCount(double length)
		{
			int unit = 1024;
			double len = length;
			string finalSize = string.Empty;
			if (len >= unit)
			{
				len = len / 1024;
				if (len < unit)
				{
					len = Math.Ceiling(len);
					finalSize = len.ToString("0") + " KB";
				}
				else
				{
					len = len / 1024;
					if (len < unit)
					{
						len = Math.Ceiling(len);
						finalSize = len.ToString("0") + " MB";
					}
					else
					{
						len = len / 1024;
						len = Math.Ceiling(len);
						// The value is rounded up to a whole number before the two-decimal format,
						// so 7.2 GB shows as "8.00 GB".
						finalSize = len.ToString("0.00") + " GB";
					}
				}
			}
			else
			{
				len = Math.Ceiling(len);
				finalSize = len.ToString() + " Bytes";
			}
			return finalSize;
		}

		#endregion

		/// <summary>
		/// Caption holds the OS name derived from eOS_0, OSFriendlyName holds
		/// ComputerInfo.OSFullName, and ComputerCaption holds the Win32_ComputerSystem caption.
		/// </summary>
		public class cSystemInfoObjects
		{
			public string Manufacturer { get; set; }

			public Image Logo { get; set; }

			public eManufacturer ManufacturerType { get; set; }

			public string Model { get; set; }
			public string OSFriendlyName { get; set; }
			public string Caption { get; set; }

			public string ComputerCaption { get; set; }

			public string ProcessorName { get; set; }

			public long TotalPhysicalMemory { get; set; }

			public string RAM { get; set; }

			public string DisplayDescription { get; set; }

			public BitmapImage OSImage { get; set; }

			public DateTime LastBootTime { get; set; }

			public bool IsVirtualMachine { get; set; }

			public Version WindowsVersion { get; set; }
		}
	}
}
