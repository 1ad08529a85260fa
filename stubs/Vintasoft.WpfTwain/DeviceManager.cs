// Stand-in for Vintasoft.WpfTwain.DeviceManager, DeviceCollection and TwainGlobalSettings (TWAIN SDK, not served).
// A plain device stand-in: no TWAIN driver is used; once opened, the manager lists one device (Device), which "scans" a
// blank page. TwainGlobalSettings.Register is the SDK's licence call: it accepts the call and licenses nothing.
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace Vintasoft.WpfTwain
{
    public static class TwainGlobalSettings
    {
        public static void Register(string user, string email, string registrationCode) { }
    }

    public class DeviceManager : IDisposable
    {
        public DeviceManager(CountryCode country, LanguageType language) { }

        public DeviceManager(Window parentWindow, CountryCode country, LanguageType language) : this(country, language) { }

        public DeviceCollection Devices { get; private set; }
        public Device DefaultDevice => Devices != null && Devices.Count > 0 ? Devices[0] : null;
        public bool IsTwainAvailable => true;
        public bool IsTwain2Compatible { get; set; }
        public bool Are32BitDevicesUsed => false;
        public string ApplicationProductName { get; set; }
        public bool TopMostUiWindow { get; set; }

        public void Open()
        {
            Devices = new DeviceCollection();
            Devices.Add(new Device());
        }

        public void Use32BitDevices() { }

        public void Close() => Devices = null;

        public void Dispose() => Close();
    }

    public class DeviceCollection : Collection<Device>
    {
        public Device Find(string deviceName)
        {
            foreach (Device d in this)
                if (d.Info.ProductName == deviceName) return d;
            return null;
        }
    }

    public class TwainException : Exception
    {
        public TwainException(string message) : base(message) { }
    }

    public class TwainDeviceManagerException : TwainException
    {
        public TwainDeviceManagerException(string message) : base(message) { }
    }

    public class TwainDeviceCapabilityException : TwainException
    {
        public TwainDeviceCapabilityException(string message) : base(message) { }
    }
}
