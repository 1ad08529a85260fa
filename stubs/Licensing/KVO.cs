// Stand-in for the licensing library's activation-server client (KVO). It answers as an
// activation server that always refuses: no activation succeeds, no key is accepted or made,
// and reports are not sent anywhere. Only the members the editor calls.
using System;
using System.Linq;
using System.ServiceProcess;

namespace AdvancedPDFEditor
{
    public static class KVO
    {
        public enum ReportExpireCurrentKeyReasonType
        {
            OnLaunchHasKeyButFoundExpired,
            StoreProductExpiryInfo
        }

        /// <summary>Whether a Windows service of this name is installed.</summary>
        public static bool smethod_4(string serviceName)
        {
            try
            {
                return ServiceController.GetServices().Any(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Online activation: the server refuses; activationData is left as it was.</summary>
        public static bool smethod_1<T>(ref T activationData, short productId, short subProductId, string reservedText, string key, string machineId,
            string registryPath, string productInfo, int regStatus, bool isRegistration, bool reservedFlag)
        {
            return false;
        }

        /// <summary>B2B online activation: the server refuses.</summary>
        public static bool smethod_6<T>(string b2bKey, ref T activationData, short productId, short subProductId, string reservedText, string key,
            string machineId, string registryPath, string productInfo, int regStatus, bool isRegistration, bool reservedFlag)
        {
            return false;
        }

        /// <summary>Key-status request to the server: refused.</summary>
        public static bool CallKVOrequest(string option, string machineId, string productVersion, string key)
        {
            return false;
        }

        /// <summary>Report of an expired key: the stand-in server takes nothing.</summary>
        public static void ReportExpireCurrentKeyReason(object kvid, string reason, ReportExpireCurrentKeyReasonType reasonType)
        {
        }
    }
}
