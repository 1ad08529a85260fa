// Stand-in for Vintasoft.WpfTwain.Device and its helper types (TWAIN SDK, not served). A plain device stand-in: there is
// no driver and no scanner UI. Acquire() "scans" one blank page: it raises ImageAcquiringProgress, ImageAcquired with a
// real white bitmap of the page size at the set resolution (AcquiredImage), then ScanCompleted. Properties only keep
// what the caller sets; the device has no feeder, no capabilities and no asynchronous events.
using System;

namespace Vintasoft.WpfTwain
{
    public class Device : IDisposable
    {
        private bool cancelRequested;

        public DeviceInfo Info { get; } = new DeviceInfo();
        public DeviceDocumentFeeder DocumentFeeder { get; } = new DeviceDocumentFeeder();
        public DeviceCapabilityCollection Capabilities { get; } = new DeviceCapabilityCollection();
        public DeviceState State { get; private set; } = DeviceState.Closed;
        public bool HasFeeder => false;
        public bool IsAsyncEventsSupported => false;

        public bool ShowUI { get; set; }
        public bool ModalUI { get; set; }
        public bool ShowIndicators { get; set; }
        public bool DisableAfterAcquire { get; set; }
        public TransferMode TransferMode { get; set; }
        public PixelType PixelType { get; set; } = PixelType.RGB;
        public UnitOfMeasure UnitOfMeasure { get; set; } = UnitOfMeasure.Inches;
        public Resolution Resolution { get; set; } = new Resolution(100f, 100f);
        public PageSize PageSize { get; set; } = PageSize.A4;
        public short XferCount { get; set; } = -1;
        public DeviceEventId[] AsyncEvents { get; set; }

        public event EventHandler<ImageAcquiringProgressEventArgs> ImageAcquiringProgress;
        public event EventHandler<ImageAcquiredEventArgs> ImageAcquired;
        public event EventHandler ScanCanceled;
        public event EventHandler ScanCompleted;
        // Subscribed by the editor, never raised by the stand-in device (no failures, no UI, no device events).
        public event EventHandler<ScanFailedEventArgs> ScanFailed { add { } remove { } }
        public event EventHandler<DeviceAsyncEventArgs> AsyncEvent { add { } remove { } }
        public event EventHandler ScanFinished { add { } remove { } }
        public event EventHandler UserInterfaceClosed { add { } remove { } }

        public DeviceEventId[] GetSupportedAsyncEvents() => new DeviceEventId[0];

        public void Open()
        {
            if (State == DeviceState.Closed) State = DeviceState.Opened;
        }

        public void Acquire()
        {
            if (State == DeviceState.Closed) throw new TwainException("The device is not open.");
            cancelRequested = false;
            State = DeviceState.Transferring;
            ImageAcquiringProgress?.Invoke(this, new ImageAcquiringProgressEventArgs(100));
            if (!cancelRequested)
                ImageAcquired?.Invoke(this, new ImageAcquiredEventArgs(new AcquiredImage(Resolution)));
            State = DeviceState.Enabled;
            // The editor saves the acquired images in its handlers of both ScanCompleted and ScanFinished, so only
            // one of the two is raised.
            if (cancelRequested) ScanCanceled?.Invoke(this, EventArgs.Empty);
            else ScanCompleted?.Invoke(this, EventArgs.Empty);
        }

        public void CancelTransfer() => cancelRequested = true;

        public void Close() => State = DeviceState.Closed;

        public void Dispose() => Close();
    }

    public class DeviceInfo
    {
        public uint Id => 1;
        public string ProductName => "Stand-in Scanner";
        public string ProductFamily => "Stand-in";
        public string Manufacturer => "Stand-in";
        public string TwainVersion => "2.4";
        public string DriverVersion => "1.0";
        public bool IsWIA => false;
        public bool IsTwain2Compatible => true;
    }

    public class DeviceDocumentFeeder
    {
        public bool Enabled { get; set; }
        public bool DuplexEnabled { get; set; }
    }

    public class DeviceCapabilityCollection
    {
        /// <summary>The stand-in device has no capabilities: always null.</summary>
        public DeviceCapability Find(DeviceCapabilityId id) => null;
    }

    public class DeviceCapability
    {
        public void SetValue(bool value) { }
    }

    public class Resolution
    {
        private readonly float x, y;

        public Resolution(float x, float y) { this.x = x; this.y = y; }

        public float GetXResolutionInDpi() => x;
        public float GetYResolutionInDpi() => y;

        public override string ToString() => x + "x" + y;
    }

    public class ImageAcquiringProgressEventArgs : EventArgs
    {
        public ImageAcquiringProgressEventArgs(int progress) { Progress = progress; }
        public int Progress { get; }
    }

    public class ImageAcquiredEventArgs : EventArgs
    {
        public ImageAcquiredEventArgs(AcquiredImage image) { Image = image; }
        public AcquiredImage Image { get; }
    }

    public class ScanFailedEventArgs : EventArgs
    {
        public ScanFailedEventArgs(string errorString) { ErrorString = errorString; }
        public string ErrorString { get; }
    }

    public class DeviceAsyncEventArgs : EventArgs
    {
        public DeviceAsyncEventArgs(DeviceEventId deviceEvent, string deviceName) { DeviceEvent = deviceEvent; DeviceName = deviceName; }
        public DeviceEventId DeviceEvent { get; }
        public string DeviceName { get; }
        public int AutomaticCapture { get; }
        public int TimeBeforeFirstCapture { get; }
        public int TimeBetweenCaptures { get; }
        public int BatteryMinutes { get; }
        public int BatteryPercentage { get; }
        public bool FlashUsed { get; }
        public int PowerSupply { get; }
        public Resolution Resolution { get; }
    }
}
