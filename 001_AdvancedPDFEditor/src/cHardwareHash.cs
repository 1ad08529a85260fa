using System.Collections.Generic;

namespace AdvancedPDFEditor
{
    // Computes this machine's hardware hash from the WMI queries and fields HardwareHash lists
    // (HardwareHash.GetUserHardwareHash caches it in the registry).
    public class cHardwareHash
    {
        // Adapter addresses MACAddress skips: all zeros and the Microsoft loopback adapter.
        public static string[] string_7 = new string[] { "00-00-00-00-00-00", "02-00-4C-4F-4F-50" };

        public string GetUserHardwareHash()
        {
            List<string> list = new List<string>();
            list.AddRange(WMIFunctions.ExecuteWmiQuery(HardwareHash.BiosQuery, HardwareHash.BiosFields));
            list.AddRange(WMIFunctions.ExecuteWmiQuery(HardwareHash.BaseBoardQuery, HardwareHash.BaseBoardFields));
            list.AddRange(WMIFunctions.ExecuteWmiQuery(HardwareHash.NetworkAdapterQuery, HardwareHash.NetworkAdapterFields));
            list.AddRange(WMIFunctions.ExecuteWmiQuery(HardwareHash.ComputerSystemQuery, HardwareHash.ComputerSystemFields));
            return UtilityFunctions.GetSha1HashFromString(string.Join("|", list));
        }
    }
}
