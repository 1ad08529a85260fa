/*
 * Builds lowercase SHA-1 hex digests of strings, runs WMI queries into flat lists of lowercased
 * property values, and returns a hardware hash string that is stored under the "macid" setting
 * after it is first computed. UtilityFunctions and cUtilityFunctions hold the same hashing code,
 * and cUtilityFunctions has the same query pair as WMIFunctions. In each class, ExecuteWmiQuery
 * calls that class's own ReadWmiValue once per object and field. HardwareHash pairs each query
 * string with a field list that names the columns the query selects. Every public method catches
 * its own exceptions and falls back to an empty or default result.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Management;

namespace AdvancedPDFEditor
{
    internal class UtilityFunctions
    {
        /// <summary>
        /// Hashes the UTF-16LE bytes of input and returns the 20-byte digest as 40 lowercase hex
        /// characters with no separators; null or empty input, or any exception, yields an empty
        /// string.
        /// </summary>
        public static string GetSha1HashFromString(string input)
        {
            string str = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(input))
                {
                    // Encoding.Unicode is UTF-16 little-endian, so "ab" is hashed as the four
                    // bytes 61 00 62 00; any hash compared against this one must be built with the
                    // same encoding.
                    byte[] bytes = System.Text.Encoding.Unicode.GetBytes(input);
                    using (System.Security.Cryptography.SHA1 shA1 = System.Security.Cryptography.SHA1.Create())
                    {
                        // A single TransformFinalBlock over the whole buffer completes the hash,
                        // which is what lets Hash be read on the next line.
                        shA1.TransformFinalBlock(bytes, 0, bytes.Length);
                        byte[] hash = shA1.Hash;
                        // BitConverter.ToString gives uppercase pairs joined by dashes, such as
                        // "A9-4A-…"; removing the dashes and lowering the case turns that into
                        // "a94a…".
                        str = BitConverter.ToString(hash);
                        str = str.Replace("-", string.Empty);
                        if (!string.IsNullOrEmpty(str))
                            str = str.ToLower();
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(
                    string.Format("HardwareHash|GetSha1HashFromString|Exception {0}", (object)ex.Message), false);
            }

            return str;
        }
    }

    /// <summary>
    /// Stateless WMI helpers; failures in this class's ReadWmiValue are written to the console,
    /// unlike cUtilityFunctions.ReadWmiValue, which passes them to cLogger_0.
    /// </summary>
    public class WMIFunctions
    {
        /// <summary>
        /// Runs the WQL query and flattens the result: for each returned object in turn, each named
        /// field is read as a string, lowercased and trimmed, and kept only if it is non-empty. For
        /// example, two objects with the five BIOS fields give up to ten entries, duplicates
        /// included. A failure on one field skips only that field, and a failure of the query
        /// itself returns whatever was collected so far.
        /// </summary>
        public static List<string> ExecuteWmiQuery(string query, List<string> fieldNames)
        {
            // The list starts empty and is returned even after a query failure, so callers must
            // treat an empty list as "no data".
            List<string> stringList = new List<string>();
            try
            {
                using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(query))
                {
                    using (ManagementObjectCollection objectCollection = managementObjectSearcher.Get())
                    {
                        foreach (ManagementObject managementObject in objectCollection)
                        {
                            foreach (string fieldName in fieldNames)
                            {
                                try
                                {
                                    // A property whose value is null converts to null, so ToLower
                                    // throws here and the inner catch drops only that field.
                                    string lower = WMIFunctions.ReadWmiValue<string>((ManagementBaseObject)managementObject,
                                        fieldName, string.Empty).ToLower().Trim();
                                    if (!string.IsNullOrEmpty(lower))
                                        stringList.Add(lower);
                                }
                                catch (Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("ExecuteWmiQuery-1", ex, true);
                                }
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
        /// Reads one property and converts it with Convert.ChangeType. A null object returns
        /// defaultValue at once. An unknown property name or a failed conversion is caught, and
        /// obj1 keeps defaultValue.
        /// </summary>
        public static T ReadWmiValue<T>(ManagementBaseObject wmiObject, string propertyName, T defaultValue)
        {
            T obj1 = defaultValue;
            try
            {
                if (wmiObject == null)
                    return defaultValue;
                // Properties[...] throws for a name the object does not carry, which is why each
                // field list must match the columns its query selects.
                object obj2 = wmiObject.Properties[propertyName].Value;
                obj1 = (T)Convert.ChangeType(obj2, typeof(T));
            }
            catch (Exception ex)
            {
                Console.WriteLine("WMIFunctions:" + ex.ToString());
            }

            return obj1;
        }
    }

    public class HardwareHash
    {
        /// <summary>
        /// These are the columns selected by BiosQuery, in the same order; pass this list together
        /// with that query to ExecuteWmiQuery.
        /// </summary>
        public static readonly List<string> BiosFields = new List<string>()
        {
            "Name",
            "Manufacturer",
            "SMBIOSBIOSVersion",
            "SerialNumber",
            "ReleaseDate"
        };

        public static readonly List<string> BaseBoardFields = new List<string>()
        {
            "Product",
            "Manufacturer",
            "SerialNumber",
            "Version"
        };

        /// <summary>
        /// Only the MAC column is read; the name column that NetworkAdapterQuery also selects is
        /// not in this list.
        /// </summary>
        public static readonly List<string> NetworkAdapterFields = new List<string>() { "macaddress" };

        public static readonly List<string> ComputerSystemFields = new List<string>()
        {
            "Model",
            "Manufacturer"
        };

        /// <summary>
        /// The selected columns match BiosFields one for one, so every field read finds a property.
        /// </summary>
        public static readonly string BiosQuery =
            "Select Name, Manufacturer, SMBIOSBIOSVersion, SerialNumber, ReleaseDate from Win32_BIOS";

        public static readonly string BaseBoardQuery =
            "Select Product, Manufacturer, SerialNumber, Version from Win32_BaseBoard";

        /// <summary>
        /// Keeps adapters that have a connection ID and a MAC address, whose Manufacturer is not
        /// 'Microsoft', and whose PNPDeviceID does not start with ROOT and a backslash; the C#
        /// literal puts two backslash characters into the query text.
        /// </summary>
        public static readonly string NetworkAdapterQuery =
            "select name, macaddress from Win32_NetworkAdapter where netconnectionid<>NULL and macaddress<>NULL and Manufacturer <> 'Microsoft' AND NOT PNPDeviceID LIKE 'ROOT\\\\%'";

        public static readonly string ComputerSystemQuery =
            "Select Model, Manufacturer from Win32_ComputerSystem";

        /// <summary>
        /// Holds the last hash returned by GetUserHardwareHash; it is shared static state and keeps
        /// its earlier value if a later call fails.
        /// </summary>
        public static string CachedHash = string.Empty;

        /// <summary>
        /// Returns the stored "macid" setting when it is non-empty. Otherwise it computes a hash
        /// with a new cHardwareHash and stores it under the same name as a RegistryValueKind.String
        /// before returning it. Exceptions go to cLogger_0.method_16, and CachedHash is returned as
        /// it stands, which is empty if the first call fails.
        /// </summary>
        public static string GetUserHardwareHash()
        {
            try
            {
                // Convert.ToString turns a null setting into an empty string, so a missing value
                // falls through to the branch that computes the hash.
                string str1 = Convert.ToString(cGlobalSettings.smethod_63("macid", string.Empty));
                if (!string.IsNullOrEmpty(str1))
                {
                    HardwareHash.CachedHash = str1.ToString();
                }
                else
                {
                    cHardwareHash cHardwareHash = new cHardwareHash();
                    HardwareHash.CachedHash = cHardwareHash.GetUserHardwareHash();
                    // The hash is stored under the same "macid" name that the first branch reads.
                    cGlobalSettings.smethod_61("macid", HardwareHash.CachedHash, RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("GetUserHardwareHash", ex, true);
            }

            return HardwareHash.CachedHash;
        }
    }

    /// <summary>
    /// Has the same query, read and hash logic as WMIFunctions and UtilityFunctions; NetworkCards
    /// reads adapter properties through this class's ReadWmiValue.
    /// </summary>
    internal class cUtilityFunctions
    {
        /// <summary>
        /// Returns values in the same order and with the same filtering as
        /// WMIFunctions.ExecuteWmiQuery, but reads each field through this class's ReadWmiValue.
        /// </summary>
        public static List<string> ExecuteWmiQuery(string query, List<string> fieldNames)
        {
            List<string> stringList = new List<string>();
            try
            {
                using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(query))
                {
                    using (ManagementObjectCollection objectCollection = managementObjectSearcher.Get())
                    {
                        foreach (ManagementObject managementObject in objectCollection)
                        {
                            foreach (string fieldName in fieldNames)
                            {
                                try
                                {
                                    string lower = cUtilityFunctions.ReadWmiValue<string>((ManagementBaseObject)managementObject,
                                        fieldName, string.Empty).ToLower().Trim();
                                    if (!string.IsNullOrEmpty(lower))
                                        stringList.Add(lower);
                                }
                                catch (Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("ExecuteWmiQuery-1", ex, true);
                                }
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

        public static T ReadWmiValue<T>(ManagementBaseObject wmiObject, string propertyName, T defaultValue)
        {
            T obj1 = defaultValue;
            try
            {
                if (wmiObject == null)
                    return defaultValue;
                // A missing property name throws here and is caught below, so the caller gets
                // defaultValue back.
                object obj2 = wmiObject.Properties[propertyName].Value;
                obj1 = (T)Convert.ChangeType(obj2, typeof(T));
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("NetworkCards::ReadWmiValue", ex, true);
            }

            return obj1;
        }

        public static string GetSha1HashFromString(string input)
        {
            string str = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(input))
                {
                    // Uses the same UTF-16LE encoding as UtilityFunctions, so both methods give
                    // the same digest for the same input.
                    byte[] bytes = System.Text.Encoding.Unicode.GetBytes(input);
                    using (System.Security.Cryptography.SHA1 shA1 = System.Security.Cryptography.SHA1.Create())
                    {
                        shA1.TransformFinalBlock(bytes, 0, bytes.Length);
                        byte[] hash = shA1.Hash;
                        str = BitConverter.ToString(hash);
                        str = str.Replace("-", string.Empty);
                        if (!string.IsNullOrEmpty(str))
                            str = str.ToLower();
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(
                    string.Format("HardwareHash|GetSha1HashFromString|Exception {0}", (object)ex.Message), false);
            }

            return str;
        }
    }
}
