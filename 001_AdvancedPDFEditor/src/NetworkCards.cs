/*
 * Reads six-byte adapter addresses directly from network devices through DeviceIoControl, and also
 * the current address of the first adapter that is up. GetOriginalMacAddresses asks WMI for
 * adapters that have a MAC and whose PNPDeviceID does not start with ROOT or USB. For each one, it
 * writes the adapter's properties to cLogger_0 and then reads the device path built from the
 * PNPDeviceID through GetPermanentMacAddress. GetPermanentMacAddresses opens devices by
 * NetworkInterface.Id instead. GetActiveMacAddress relies only on the .NET NetworkInterface API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;

namespace AdvancedPDFEditor
{
    internal class NetworkCards
    {
        /// <summary>
        /// Returns the device-read address of each qualifying adapter without dashes, as in
        /// "001a2b3c4d5e". The list is created before the query runs, so a failing query yields an
        /// empty list, and a failure on one adapter skips only that adapter.
        /// </summary>
        public static List<string> GetOriginalMacAddresses()
        {
            List<string> stringList = null;
            try
            {
                // Excludes adapters with no MAC and those whose PNPDeviceID begins with ROOT or
                // USB.
                string query =
                    "SELECT * FROM Win32_NetworkAdapter WHERE (MACAddress IS NOT NULL) AND (NOT (PNPDeviceID LIKE 'ROOT%')) AND (NOT (PNPDeviceID LIKE 'USB%'))";
                string pnpDeviceIdField = "PNPDeviceID";
                string captionField = "Caption";
                string descriptionField = "Description";
                string physicalAdapterField = "PhysicalAdapter";
                string systemNameField = "SystemName";
                string macAddressField = "MACAddress";
                string permanentAddressField = "PermanentAddress";
                string productNameField = "ProductName";
                stringList = new List<string>();
                using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(query))
                {
                    using (ManagementObjectCollection objectCollection = managementObjectSearcher.Get())
                    {
                        foreach (ManagementObject managementObject in objectCollection)
                        {
                            try
                            {
                                // The device ID is lowercased before it becomes a device path, and
                                // the same lowered value appears in the logged block.
                                string lower = cUtilityFunctions.ReadWmiValue<string>((ManagementBaseObject)managementObject,
                                    pnpDeviceIdField, string.Empty).ToLower().Trim();
                                // The property dump has its own try block, so a failure while
                                // logging does not stop the address read below.
                                try
                                {
                                    string systemName = cUtilityFunctions.ReadWmiValue<string>((ManagementBaseObject)managementObject,
                                        systemNameField, string.Empty);
                                    string caption = cUtilityFunctions.ReadWmiValue<string>((ManagementBaseObject)managementObject,
                                        captionField, string.Empty);
                                    string description = cUtilityFunctions.ReadWmiValue<string>((ManagementBaseObject)managementObject,
                                        descriptionField, string.Empty);
                                    string productName = cUtilityFunctions.ReadWmiValue<string>((ManagementBaseObject)managementObject,
                                        productNameField, string.Empty);
                                    string physicalAdapter = cUtilityFunctions.ReadWmiValue<string>((ManagementBaseObject)managementObject,
                                        physicalAdapterField, string.Empty);
                                    string macAddress = cUtilityFunctions.ReadWmiValue<string>((ManagementBaseObject)managementObject,
                                        macAddressField, string.Empty);
                                    string permanentAddress = cUtilityFunctions.ReadWmiValue<string>((ManagementBaseObject)managementObject,
                                        permanentAddressField, string.Empty);
                                    // Builds one multi-line block per adapter, framed by rows of
                                    // '=', and passes it to method_15.
                                    StringBuilder stringBuilder = new StringBuilder("\r\n============\r\nNetworkAdpater:\r\n============");
                                    stringBuilder.Append(string.Format("\r\nSystemName:{0}", (object)systemName));
                                    stringBuilder.Append(string.Format("\r\nCaption:{0}", (object)caption));
                                    stringBuilder.Append(string.Format("\r\nDescription:{0}", (object)description));
                                    stringBuilder.Append(string.Format("\r\nProductName:{0}", (object)productName));
                                    stringBuilder.Append(string.Format("\r\nPhysicalAdapter:{0}", (object)physicalAdapter));
                                    stringBuilder.Append(string.Format("\r\nMACAddress:{0}", (object)macAddress));
                                    stringBuilder.Append(string.Format("\r\nPermanentAddress:{0}", (object)permanentAddress));
                                    stringBuilder.Append(string.Format("\r\nPNPDeviceID:{0}", (object)lower));
                                    stringBuilder.Append("\r\n============");
                                    cGlobalSettings.cLogger_0.method_15(stringBuilder.ToString(), false, true);
                                    stringBuilder.Remove(0, stringBuilder.Length - 1);
                                    stringBuilder = null;
                                }
                                catch (Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("NetworkCards::GetOriginalMacAddresses", ex, true);
                                }

                                if (!string.IsNullOrEmpty(lower))
                                {
                                    // Passing isDeviceInterface as true adds the GUID suffix to
                                    // the path; an empty result means the device could not be
                                    // opened or queried.
                                    string mac = NetworkCards.GetPermanentMacAddress(lower, true);
                                    if (!string.IsNullOrEmpty(mac))
                                    {
                                        cGlobalSettings.cLogger_0.method_14(
                                            "NetworkCards::GetOriginalMacAddresses:Physical Adapter found with Mac Address:{0}",
                                            new object[1] { (object)mac });
                                        // Dashes are stripped, so "00-1a-2b-3c-4d-5e" becomes
                                        // "001a2b3c4d5e", and the letters stay lowercase.
                                        stringList.Add(mac.Replace("-", ""));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("ExecuteWmiQuery-1", ex, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ExecuteWmiQuery", ex, true);
            }

            return stringList;
        }

        /// <summary>
        /// Opens a device path and reads six bytes through DeviceIoControl, returning them as
        /// lowercase dash-separated hex, or an empty string if the open or the control call fails.
        /// Exceptions are not caught here, and the handle is closed in finally.
        /// </summary>
        private static string GetPermanentMacAddress(string deviceId, bool isDeviceInterface = false)
        {
            string str = string.Empty;
            uint handle = 0;
            try
            {
                // When isDeviceInterface is true, the ID gets the GUID suffix, every backslash
                // becomes '#', and then "\\.\" is prefixed, so "pci\ven_1\3&ab" becomes
                // "\\.\pci#ven_1#3&ab#{ad498944-…}". Otherwise the ID follows the prefix
                // unchanged.
                string devicePath =
                    "\\\\.\\" + (!isDeviceInterface ? deviceId : (deviceId + "#{ad498944-762f-11d0-8dcb-00c04fc3358c}").Replace("\\", "#"));
                handle = Win32Api.CreateFile(devicePath, 3221225472U, 3U, 0, 3U, 0U, 0);
                // uint.MaxValue is the failed-open value checked here, so only an open handle is
                // queried.
                if (handle != uint.MaxValue)
                {
                    byte[] numArray = new byte[6];
                    uint bytesReturned = 0;
                    int oid = 16843009;
                    // Sends a 4-byte input value and receives up to six bytes into numArray; a
                    // non-zero return counts as success.
                    if (Win32Api.DeviceIoControl(handle, 1507330U, ref oid, 4, numArray, 6, ref bytesReturned, 0) != 0)
                    {
                        string str1 = string.Empty;
                        foreach (byte num2 in numArray)
                        {
                            // Each byte becomes two lowercase hex digits, so 10 gives "0a"; the
                            // loop builds "-0a-1b-…", and the leading dash is trimmed afterwards.
                            str1 = Convert.ToString(num2, 16).PadLeft(2, '0');
                            str = str + "-" + str1;
                            str1 = string.Empty;
                        }

                        if (!string.IsNullOrEmpty(str))
                            str = str.TrimStart('-');
                    }
                }
            }
            finally
            {
                // A handle of 0 means CreateFile was never reached or returned 0, and in that case
                // nothing is closed.
                if (handle != 0U)
                    Win32Api.CloseHandle(handle);
            }

            return str;
        }

        /// <summary>
        /// Tries each NetworkInterface.Id as a plain device name (isDeviceInterface false) and
        /// joins the non-empty results with "||", as in "00-1a-…||00-2b-…". It returns an empty
        /// string when no address is read, and exceptions from the device calls are not caught
        /// here.
        /// </summary>
        public static string GetPermanentMacAddresses()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (NetworkInterface allNetworkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                string address = string.Empty;
                address = NetworkCards.GetPermanentMacAddress(allNetworkInterface.Id, false);
                if (!string.IsNullOrEmpty(address))
                    stringBuilder.AppendFormat("||{0}", (object)address);
            }

            // Drops the "||" added before the first entry; the length check keeps Remove from
            // running on an empty builder.
            if (stringBuilder.Length >= 2)
                stringBuilder.Remove(0, 2);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns PhysicalAddress.ToString of the first interface whose OperationalStatus is Up,
        /// in uppercase hex without separators, such as "001A2B3C4D5E". FirstOrDefault gives null
        /// when no interface is up, and an exception leaves the empty string.
        /// </summary>
        public static string GetActiveMacAddress()
        {
            string str = string.Empty;
            try
            {
                str = NetworkInterface.GetAllNetworkInterfaces().Where<NetworkInterface>((Func<NetworkInterface, bool>)(nic => nic.OperationalStatus == OperationalStatus.Up)).Select<NetworkInterface, string>((Func<NetworkInterface, string>)(nic => nic.GetPhysicalAddress().ToString())).FirstOrDefault<string>();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("AppFunctions:: GetMacAddress:", ex, true);
            }

            return str;
        }
    }
}
