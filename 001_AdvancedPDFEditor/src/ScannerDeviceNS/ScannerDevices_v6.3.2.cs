/*
 * Enumerates attached TWAIN scanners and runs one scan session whose pages end up in a single PDF.
 * GetAttachedAllScannerDevices calls GetDevices with different TWAIN 2.x and 32-bit flags and
 * merges the resulting DeviceRecord lists; each of those calls opens and closes its own
 * short-lived DeviceManager. StartAcquireImage builds a fresh manager, finds the device by name
 * and attaches event handlers. When the driver UI is hidden it also pushes page size, pixel type,
 * resolution, feeder and transfer-count settings, and then calls Acquire. Acquired images collect
 * in acquiredImages through the ImageAcquired handler; the finish handlers save them through
 * SaveAcquiredImagesAsync, raise ScanFinishedNotification on success and close ActiveDevice.
 * CurrentScannerProperties is static and has to be set by StartAcquireImage before the save runs,
 * because the encoder settings are read from it.
 */
using static AdvancedPDFEditor.cGlobalSettings;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Vintasoft.WpfTwain;
using Vintasoft.WpfTwain.ImageEncoders;
using TelveVio;
using AdvancedPDFEditor.Views.Scanner;

namespace ScannerDeviceNS
{
    public partial class ScannerDevices
    {
        #region Properties   
        /// <summary>
        /// Raised with no arguments once the acquired images were written to disk successfully; a
        /// failed save leaves subscribers unnotified.
        /// </summary>
        public event DeviceScanFinished ScanFinishedNotification;
        private object stateObject;
        /// <summary>
        /// Last outcome reported by the device event handlers; starts as ScanCompleted and is
        /// overwritten by the failed, canceled and finished handlers.
        /// </summary>
        private ScannerDevices.DeviceScanStatus scanStatus;
        /// <summary>
        /// Device currently being scanned from. Set by StartAcquireImage after the lookup by name
        /// succeeds, and cleared by CloseDevice, which both closes and disposes it.
        /// </summary>
        public Device ActiveDevice;
        /// <summary>
        /// True from the start of StartAcquireImage until Acquire returns or fails; a failed device
        /// lookup or device open also clears it, and so does method_10.
        /// </summary>
        public bool IsAcquiring;
        /// <summary>
        /// Once ClosingEvent sets this during a transfer, the progress and acquired handlers cancel
        /// the transfer instead of keeping images.
        /// </summary>
        private bool isCancelRequested;
        /// <summary>
        /// Images delivered by the ImageAcquired handler for the current session; cleared and
        /// disposed at the start of each scan and on closing, so pages from two sessions are not
        /// mixed.
        /// </summary>
        private AcquiredImageCollection acquiredImages;
        /// <summary>
        /// Starts at -1; only the single-image branch of SaveAcquiredImagesAsync indexes with it.
        /// </summary>
        private int currentImageIndex;
        /// <summary>
        /// Folder taken from ScannerProperties.Output; the PDF is written here under the base name
        /// Scanned.
        /// </summary>
        private string outputFolder;
        /// <summary>
        /// Full path chosen by the last save; reset to empty when a new scan starts and set before
        /// the write, so after a failed write it still holds the attempted path.
        /// </summary>
        internal string savedFileName;

        /// <summary>
        /// Shared by all instances: StartAcquireImage stores the caller's settings here and
        /// SaveAcquiredImagesAsync reads the PDF options back, so a save running before any
        /// StartAcquireImage would find it null.
        /// </summary>
        public static ScannerProperties CurrentScannerProperties;
        #endregion
        /// <summary>
        /// Starts in the completed state with an empty image collection and no output folder, so
        /// ClosingEvent can run before any scan.
        /// </summary>
        public ScannerDevices()
        {
            scanStatus = ScannerDevices.DeviceScanStatus.ScanCompleted;
            acquiredImages = new AcquiredImageCollection();
            currentImageIndex = -1;
            outputFolder = string.Empty;
            savedFileName = string.Empty;
        }
        #region static properties
        /// <summary>
        /// Leaves the shared scanner properties unset until the first scan stores them.
        /// </summary>
        static ScannerDevices()
        {
            ScannerDevices.CurrentScannerProperties = null;
        }             
        #endregion
        /// <summary>
        /// Passes fixed registration values to TwainGlobalSettings.Register; being static, it
        /// applies to every ScannerDevices instance.
        /// </summary>
        public static void RegisterTwain()
        {
            Vintasoft.WpfTwain.
                    TwainGlobalSettings.Register(
                    "Drarotec Software",
                    "registration@company.example",
                    "YOUR-VINTASOFT-LICENSE-KEY");
        }

        /// <summary>
        /// Fills scannerDevices with the scanners found across the TWAIN 1.x/2.x and 32/64-bit
        /// combinations, and returns whether the enumeration ran. Each record's IsDefaultDevice
        /// flag marks the manager's default device.
        /// </summary>
        public bool GetAttachedAllScannerDevices(ref List<DeviceRecord> scannerDevices, ref int DefaultDeviceIndex)
        {
            try
            {
                // The parameter is by ref, so a list created here for a null argument is handed
                // back to the caller.
                if (scannerDevices == null) scannerDevices = new List<DeviceRecord>();
                var Is32BitProcess = false;
                var LogMessage = "";
                // 32 bit Process:
                //     Scanners getting 32/64 bit
                if (!Environment.Is64BitProcess)
                {
                    // In a 32-bit process the manager is queried twice, first with TWAIN 2.x
                    // compatibility and then without it, so both 2.x and 1.x data sources are
                    // seen. Their return values are ignored, so a failure in one pass does not
                    // stop the other.
                    Is32BitProcess = true;
                    LogMessage = "32 bit Process - TWAIN 2.x devices get Failed";
                    GetDevices(ref scannerDevices, true, false, true, true, LogMessage);
                    Is32BitProcess = false;
                    LogMessage = "32 bit Process - TWAIN 1.x devices get Failed";
                    GetDevices(ref scannerDevices, false, false, true, true, LogMessage);
                    // Removes duplicates that both passes may report, using DeviceRecord's own
                    // equality.
                    scannerDevices = (from x in scannerDevices select x).Distinct().ToList();
                    return true;
                }
                //64 bit Process:
                //     Scanners getting first 64 then 32 bit

                Is32BitProcess = true;
                // In a 64-bit process the first pass lists devices with TWAIN 2.x on and no 32-bit
                // switch; a false result, meaning the manager could not be created or opened, ends
                // the whole call with false.
                LogMessage = "64 bit Process - 64 bit devices get Failed";
                if (!GetDevices(ref scannerDevices, true, false, false, false, LogMessage)) return false;

                LogMessage = "64 bit Process - 32 bit devices get Failed";
                // Is32BitProcess is still true here, so it goes in as the TWAIN 2.x flag, and
                // GetDevices is asked to switch to 32-bit devices. Records from this pass carry
                // Is32BitDeviceon64bitProcess, so StartAcquireImage can make the same switch
                // later.
                if (!GetDevices(ref scannerDevices, Is32BitProcess, true, false, true, LogMessage)) return false;

                // Deduplicates the two 64-bit passes; records added below from the helper are
                // appended after this and are not deduplicated.
                scannerDevices = (from x in scannerDevices select x).Distinct().ToList();

                try
                {
                    LogMessage = "64 bit Process started => 32 bit process - 32 bit devices get Failed";

                    // A further device list is requested through cAPERequestCaller_0, registered
                    // first with the same values as RegisterTwain. A failure here is only
                    // reported, and the records already collected are still returned with true.
                    AdvancedPDFEditor.cGlobalSettings.cAPERequestCaller_0.Register(
                        "Drarotec Software",
                        "registration@company.example",
                        "YOUR-VINTASOFT-LICENSE-KEY");

                    // GetAttachedDevices returns a tuple whose Item2 holds device records; a null
                    // or empty list adds nothing.
                    var returnscannerdevs = AdvancedPDFEditor.cGlobalSettings.cAPERequestCaller_0.GetAttachedDevices();
                     var _scannerDevices = returnscannerdevs.Item2;
                    if (_scannerDevices != null ? _scannerDevices.Count > 0 : false)
                        scannerDevices.AddRange(_scannerDevices);
                }
                catch (Exception ex)
                {
                    cLogger_0.method_16("GetAttachedAllScannerDevices- DeviceManager - 64 bit devices on 32 bit process get Failed", ex, true);
                }
                return true;
            }
            catch (Exception e)
            {
                // Any other exception is reported and the method falls through to false, leaving
                // whatever records were already added in the list.
                cLogger_0.method_16("GetAttachedAllScannerDevices", e, true);
            }
            return false;
        }
        #region Device Method Region

        /// <summary>
        /// This is an initial function for the creation of DeviceManager with product name an to show UI
        /// </summary>
        private bool InitDeviceManager(ref DeviceManager deviceManager)
        {
            try
            {
                // Any manager passed in is closed and disposed first, so calling this with a live
                // manager does not leave two open.
                this.CloseDeviceManager(ref deviceManager);
                CountryCode country;
                LanguageType language;

                // Country and language come from the current UI culture, defaulting to USA; see
                // GetCountryAndLanguage.
                GetCountryAndLanguage(out country, out language);
                deviceManager = new DeviceManager(country, language);

                deviceManager.ApplicationProductName = "Drarotec PDF Editor";
                // Asks for the device UI window to stay top-most.
                deviceManager.TopMostUiWindow = true;
                return true;
            }
            catch (Exception e)
            {
                cLogger_0.method_16("InitDeviceManager", e, true);
            }
            // Reached only when construction or setup throws; the exception is reported and
            // deviceManager may be null or half set up.
            return false;
        }
        /// <summary>
        /// Opens a temporary DeviceManager in the requested mode, appends one DeviceRecord per
        /// device and closes the manager in the finally block. It returns false only when the
        /// manager cannot be created or opened. An unavailable TWAIN 2.x layer, a manager without
        /// 32-bit devices or an error while reading devices still returns true, with nothing or
        /// part of the list added. The is32BitProcess and is32BitDevice arguments are only copied
        /// into each record.
        /// </summary>
        public bool GetDevices(ref List<DeviceRecord> devices, bool twain2Compatible, bool use32BitDevices, bool is32BitProcess, bool is32BitDevice, string logMessage)
        {
            try
            {
                DeviceManager deviceManager = null;
                try
                {
                    if (!InitDeviceManager(ref deviceManager)) return false;

                    try
                    {
                        if (twain2Compatible)
                        {
                            // TWAIN 2.x mode is set before Open. If the manager then reports TWAIN
                            // as unavailable, the pass ends with true and no records, so the
                            // caller moves on to its next pass.
                            deviceManager.IsTwain2Compatible = true;
                            if (!deviceManager.IsTwainAvailable) return true;
                        }
                    }
                    catch (Exception arg7)
                    {
                        // A failure to switch TWAIN 2.x mode is reported with the caller's log
                        // message and ends the pass with true, so later passes still run.
                        cLogger_0.method_16("GetDevices - DeviceManager - GetDevices Twain2 Compatible - failed: " + logMessage, arg7, true);
                        return true;
                    }

                    try
                    {
                        deviceManager.Open();
                    }
                    catch (Exception argg7)
                    {
                        cLogger_0.method_16("GetDevices - DeviceManager - Open Failed: " + logMessage, argg7, true);
                        // An Open failure is what makes this method return false, which stops
                        // GetAttachedAllScannerDevices in the 64-bit path.
                        return false;
                    }

                    if (use32BitDevices)
                    {
                        // With use32BitDevices set, the list is switched to 32-bit devices only
                        // when Are32BitDevicesUsed is true; otherwise the pass adds nothing and
                        // still returns true.
                        if (!deviceManager.Are32BitDevicesUsed) return true;
                        deviceManager.Use32BitDevices();
                    }

                    var _devices = deviceManager.Devices;
                    // A null or empty device list adds no records and still counts as success.
                    if (_devices != null ? _devices.Count > 0 : false)
                    {
                        for (int i = 0; i < _devices.Count; i++)
                        {
                            DeviceRecord oRecord = new DeviceRecord();
                            oRecord.Id = _devices[i].Info.Id;
                            oRecord.Manufacturer = _devices[i].Info.Manufacturer;
                            oRecord.ProductFamily = _devices[i].Info.ProductFamily;
                            oRecord.ProductName = _devices[i].Info.ProductName;
                            oRecord.TwainVersion = _devices[i].Info.TwainVersion;
                            oRecord.DriverVersion = _devices[i].Info.DriverVersion;
                            oRecord.DriverVersion = _devices[i].Info.DriverVersion;
                            oRecord.IsWIA = _devices[i].Info.IsWIA;
                            oRecord.IsTwain2Compatible = _devices[i].Info.IsTwain2Compatible;
                            // Compared by reference against the manager's DefaultDevice so callers
                            // can preselect that scanner from the merged list.
                            oRecord.IsDefaultDevice = _devices[i] == deviceManager.DefaultDevice;
                            oRecord.Is32BitProcess = is32BitProcess;
                            oRecord.Is32BitDevice = is32BitDevice;
                            // Marks records that came from the 32-bit switch; StartAcquireImage
                            // repeats Use32BitDevices for such records before looking the device
                            // up.
                            oRecord.Is32BitDeviceon64bitProcess = use32BitDevices;
                            devices.Add(oRecord);
                        }
                        return true;
                    }
                    return true;
                }
                finally
                {
                    try
                    {
                        // Runs on every exit path, including the early returns above, so each pass
                        // leaves no manager open; a close failure is only reported.
                        this.CloseDeviceManager(ref deviceManager);
                    }
                    catch (Exception argg7)
                    {
                        cLogger_0.method_16("GetDevices - DeviceManager - Close Failed: " + logMessage, argg7, true);
                    }
                }
            }
            catch (Exception argg7)
            {
                cLogger_0.method_16("ScannerDevices-GetDevices: " + logMessage, argg7, true);
            }
            // Reached after an unexpected exception has been reported; the method still returns
            // true.
            return true;
        }

        #endregion

        #region Device Scanning Region
        /// <summary>
        /// Starts one scan on the device named in oScannerProp.DeviceName with the settings in
        /// oScannerProp, using dRecord for the TWAIN 2.x and 32-bit modes. It returns FAILED when
        /// no manager can be created, no device matches the name, Acquire throws or anything else
        /// throws outside the inner handlers; otherwise it returns SUCCESS. Failures while opening
        /// the manager or device, or while applying any single setting, are reported and the method
        /// carries on. Images come back through the attached event handlers, which save them when
        /// the scan finishes.
        /// </summary>
        public GlobalResInclude.eErrorCodes StartAcquireImage(DeviceRecord dRecord, ScannerProperties oScannerProp)
        {
            GlobalResInclude.eErrorCodes Status = GlobalResInclude.eErrorCodes.SUCCESS;
            try
            {
                cLogger_0.method_15("Scanning 32 bit Start....", false, true);
                savedFileName = string.Empty;
                // Images of any earlier session are disposed before the shared properties and
                // output folder are replaced, so the next save writes only this session's pages.
                acquiredImages.ClearAndDisposeItems();
                ScannerDevices.CurrentScannerProperties = oScannerProp;
                outputFolder = oScannerProp.Output;
                IsAcquiring = true;
                // Handlers on a previous device are removed so its events stop reaching this
                // instance once ActiveDevice is replaced.
                if (ActiveDevice != null) DetachDeviceEvents(ActiveDevice);

                DeviceManager deviceManager = null;
                if (InitDeviceManager(ref deviceManager))
                {
                    // The manager uses the same TWAIN 2.x mode the record was found in, so its
                    // device list is built the same way as during enumeration.
                    deviceManager.IsTwain2Compatible = dRecord.IsTwain2Compatible;

                    // Open the device manager.
                    try
                    {
                        deviceManager.Open();
                    }
                    catch (TwainDeviceManagerException e)
                    {
                        this.CloseDeviceManager(ref deviceManager);
                        cLogger_0.method_16("StartAcquireImage-TwainDeviceManagerException", e, true);
                    }
                    catch (Exception e)
                    {
                        this.CloseDeviceManager(ref deviceManager);
                        cLogger_0.method_16("StartAcquireImage", e, true);
                    }

                    cLogger_0.method_15("Devive Manager Open....", false, true);
                    // Records found through the 32-bit switch in GetDevices get the same switch
                    // here before the lookup by name; it is applied only if the manager reports
                    // Are32BitDevicesUsed.
                    if (dRecord.Is32BitDeviceon64bitProcess && deviceManager.Are32BitDevicesUsed) deviceManager.Use32BitDevices();
                    string DeviceName = oScannerProp.DeviceName;
                    // Devices.Find looks the device up by its name; an empty or null device list
                    // gives null, which ends the call with FAILED below.
                    var oDevice = deviceManager.Devices != null && deviceManager.Devices.Count > 0 ? deviceManager.Devices.Find(DeviceName) : null;
                    cLogger_0.method_15("DeviveName is...." + DeviceName, false, true);
                    if (oDevice == null || deviceManager.Devices.Count == 0)
                    {
                        IsAcquiring = false;
                        Status = GlobalResInclude.eErrorCodes.FAILED;
                        cLogger_0.method_15("No device found!", false, true);
                        return GlobalResInclude.eErrorCodes.FAILED;
                    }

                    ActiveDevice = oDevice;
                    // Handlers are attached before Open and Acquire, so image, failure and finish
                    // events from this session reach this instance.
                    AttachDeviceEvents(ActiveDevice);
                    oDevice.ShowUI = oScannerProp.ShowUI;
                    // The UI is non-modal, indicators are shown, the device stays enabled after
                    // acquiring, and pages are transferred in TWAIN buffered memory mode.
                    oDevice.ModalUI = false;
                    oDevice.ShowIndicators = true;
                    oDevice.DisableAfterAcquire = false;
                    oDevice.TransferMode = TransferMode.Memory;
                    try
                    {
                        cLogger_0.method_17("Device opening....", false);
                        oDevice.Open();
                        cLogger_0.method_17("Device opened....", false);
                    }
                    catch (TwainException twainException)
                    {
                        IsAcquiring = false;
                        cLogger_0.method_16("Exception:", twainException, true);
                    }
                    catch (Exception e)
                    {
                        IsAcquiring = false;
                        cLogger_0.method_16("Exception:", e, true);
                    }

                    // Settings are pushed only when the driver UI is hidden; with ShowUI true the
                    // device keeps whatever the user picks in its own dialog. Each setting has its
                    // own try, so an unsupported capability skips only that setting.
                    if (!oDevice.ShowUI)
                    {
                        cLogger_0.method_15("!device.ShowUI: Started", false, true);
                        try
                        {
                            cLogger_0.method_15("PageSize: Started", false, true);
                            var pageSize = oDevice.PageSize;
                            // Maps the stored page-size index through GetPageSize; for example 3
                            // becomes USLetter.
                            oDevice.PageSize = GetPageSize(oScannerProp.PageSize);
                            cLogger_0.method_15("PageSize: End", false, true);

                        }
                        catch (Exception exception20)
                        {
                            cLogger_0.method_16("Unable to set PageSize:", exception20, true);
                        }
                        finally
                        {

                        }

                        // set pixel type
                        try
                        {
                            cLogger_0.method_15("PixelType: Started", false, true);
                            // Pixel type 1 selects Gray and 2 selects RGB; any other value keeps
                            // black and white. The capability is written only when it differs from
                            // the device's current value.
                            PixelType Type = PixelType.BW;
                            try
                            {
                                var pixelType = oDevice.PixelType;
                                if (oScannerProp.pixelType == 1) Type = PixelType.Gray;
                                else if (oScannerProp.pixelType == 2) Type = PixelType.RGB;
                                if (oDevice.PixelType != Type) oDevice.PixelType = Type;
                            }
                            catch (Exception exception21)
                            {
                                cLogger_0.method_16(string.Format("Pixel type \"{0}\" is not supported.", Type), exception21, true);
                            }
                        }
                        finally
                        {

                        }

                        try
                        {
                            cLogger_0.method_15("unit of measure: Started", false, true);
                            try
                            {
                                var unitOfmeasure = oDevice.UnitOfMeasure;
                                // Units are set to inches; the write happens only if the device
                                // reports another unit.
                                if (oDevice.UnitOfMeasure != UnitOfMeasure.Inches) oDevice.UnitOfMeasure = UnitOfMeasure.Inches;
                            }
                            catch (Exception exception22)
                            {
                                cLogger_0.method_16(string.Format("device.UnitOfMeasure \"{0}\" is not supported.", UnitOfMeasure.Inches), exception22, true);
                            }
                        }
                        finally
                        {

                        }
                        //
                        // Scanner Dpi Initialization
                        //
                        try
                        {
                            cLogger_0.method_15("Set Resolution: Started", false, true);
                            // Defaults to 100 dpi; ResolutionId 1, 2, 3 and 4 give 150, 200, 300
                            // and 600 dpi on both axes.
                            Resolution resolution1 = new Resolution(100f, 100f);
                            try
                            {
                                var resolution = oDevice.Resolution;
                                if (oScannerProp.ResolutionId == 1) resolution1 = new Resolution(150f, 150f);
                                else if (oScannerProp.ResolutionId == 2) resolution1 = new Resolution(200f, 200f);
                                else if (oScannerProp.ResolutionId == 3) resolution1 = new Resolution(300f, 300f);
                                else if (oScannerProp.ResolutionId == 4) resolution1 = new Resolution(600f, 600f);
                                // Written only when either axis differs. For example, ResolutionId
                                // 3 with a device at 200 by 200 sets 300 by 300, while a device
                                // already at 300 by 300 is left untouched.
                                if (oDevice.Resolution.GetXResolutionInDpi() != resolution1.GetXResolutionInDpi() || oDevice.Resolution.GetYResolutionInDpi() != resolution1.GetYResolutionInDpi()) oDevice.Resolution = resolution1;
                            }
                            catch (Exception exception2)
                            {
                                cLogger_0.method_16(string.Format("Resolution \"{0}\" is not supported.", resolution1), exception2, true);
                            }
                        }
                        finally
                        {

                        }

                        try
                        {
                            cLogger_0.method_15("FUJITSU: Started", false, true);
                            // For product names starting with FUJITSU in any letter case, the
                            // undefined-image-size capability is switched on if the device lists
                            // it. In TWAIN this lets the device deliver pages whose length is not
                            // known in advance. A failure is only reported.
                            if (oDevice.Info.ProductName.ToUpper().StartsWith("FUJITSU"))
                            {
                                DeviceCapability deviceCapability = oDevice.Capabilities.Find(DeviceCapabilityId.IUndefinedImageSize);
                                if (deviceCapability != null)
                                {
                                    try
                                    {
                                        deviceCapability.SetValue(true);
                                    }
                                    catch (TwainDeviceCapabilityException twainDeviceCapabilityException)
                                    {
                                        cLogger_0.method_16("FUJITSU Scanner Handling", twainDeviceCapabilityException, true);
                                    }
                                }
                            }
                        }
                        catch (Exception exceptionsto)
                        {
                            cLogger_0.method_16("FUJITSU Scanner Handling", exceptionsto, true);
                        }

                        try
                        {
                            cLogger_0.method_15("IsWIA & HasFeeder: Started", false, true);
                            cLogger_0.method_15("IsWIA & HasFeeder: GetInfo", false, true);
                            var oInfo = oDevice.Info;
                            cLogger_0.method_15("IsWIA & HasFeeder: IsWIA", false, true);
                            var isWIA = oDevice.Info.IsWIA;
                            cLogger_0.method_15("IsWIA & HasFeeder: HasFeeder", false, true);
                            var hasFeeder = oDevice.HasFeeder;
                            // Feeder and duplex are set only on non-WIA devices that report a
                            // feeder. Each is written only when it differs from useADF or
                            // useDuplex, and each has its own try, so a feeder failure does not
                            // stop the duplex step.
                            if (!oDevice.Info.IsWIA && oDevice.HasFeeder)
                            {
                                cLogger_0.method_15("IsWIA & HasFeeder: Entered", false, true);
                                try
                                {
                                    cLogger_0.method_15("IsWIA & HasFeeder: DocumentFeeder", false, true);
                                    var documentfeeder = oDevice.DocumentFeeder;
                                    cLogger_0.method_15("IsWIA & HasFeeder: DocumentFeeder.Enabled", false, true);
                                    var feederenabled = oDevice.DocumentFeeder.Enabled;

                                    if (oDevice.DocumentFeeder.Enabled != oScannerProp.useADF) oDevice.DocumentFeeder.Enabled = oScannerProp.useADF;
                                }
                                catch (Exception ex)
                                {
                                    cLogger_0.method_16("IsWIA & HasFeeder DocumentFeeder Error", ex, true);
                                }
                                try
                                {
                                    cLogger_0.method_15("IsWIA & HasFeeder: DuplexEnabled", false, true);
                                    var duplexenabled = oDevice.DocumentFeeder.DuplexEnabled;
                                    if (oDevice.DocumentFeeder.DuplexEnabled != oScannerProp.useDuplex) oDevice.DocumentFeeder.DuplexEnabled = oScannerProp.useDuplex;
                                }
                                catch (Exception ex)
                                {
                                    cLogger_0.method_16("IsWIA & HasFeeder - Duplex Error", ex, true);
                                }
                            }
                            try
                            {
                                cLogger_0.method_15("Acquire All Images Started", false, true);
                                // When useacquireAll is true, the device's own transfer count is
                                // left as is. Otherwise xferCount from the settings is written as
                                // the number of pages the device is asked to deliver.
                                if (!oScannerProp.useacquireAll)
                                {
                                    cLogger_0.method_15("Acquire All Images == false", false, true);
                                    short xferCount = oScannerProp.xferCount;
                                    cLogger_0.method_15("Acquire All Images - device.Info", false, true);
                                    var deviceinfo = oDevice.Info;
                                    cLogger_0.method_15("Acquire All Images - device.Info.ProductName", false, true);
                                    var productname = oDevice.Info.ProductName;

                                    // For a product name starting with KODAK, with the UI shown
                                    // and a count of 1, the count becomes -1, which in TWAIN asks
                                    // for all available pages.
                                    if (oDevice.Info != null && !String.IsNullOrEmpty(oDevice.Info.ProductName) && oDevice.Info.ProductName.ToUpper().StartsWith("KODAK")) if (oDevice.ShowUI && xferCount == 1) xferCount = -1;
                                    oDevice.XferCount = xferCount;
                                }
                            }
                            catch (Exception ex)
                            {
                                cLogger_0.method_16("IsWIA & HasFeeder - AcquireAllImages - selected Pages Error", ex, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            cLogger_0.method_16("IsWIA & HasFeeder", ex, true);
                        }
                        if (oDevice.IsAsyncEventsSupported)
                        {
                            try
                            {
                                cLogger_0.method_15("device.IsAsyncEventsSupported Started", false, true);
                                // Subscribes to every asynchronous event the device supports, so
                                // paper jams and other notices reach device_AsyncEvent.
                                oDevice.AsyncEvents = oDevice.GetSupportedAsyncEvents();
                            }
                            catch (Exception ex)
                            {
                                cLogger_0.method_16("device.IsAsyncEventsSupported", ex, true);
                            }
                        }

                    }


                    try
                    {
                        cLogger_0.method_15("Device Accquring....Started", false, true);
                        // Status is SUCCESS whenever Acquire returns without throwing; the pages
                        // are saved in the finish handlers, not here.
                        oDevice.Acquire();
                        IsAcquiring = false;
                        Status = GlobalResInclude.eErrorCodes.SUCCESS;
                        cLogger_0.method_15("Device Accquring....Ended", false, true);
                    }
                    catch (Exception e)
                    {
                        IsAcquiring = false;
                        Status = GlobalResInclude.eErrorCodes.FAILED;
                        cLogger_0.method_16("Device Accquring....Failed", e, true);
                    }
                }
                else
                {
                    // No device manager could be created, so nothing was opened and there is
                    // nothing to close.
                    return GlobalResInclude.eErrorCodes.FAILED;
                }

            }
            catch (Exception e)
            {
                cLogger_0.method_16("StartAcquireImage", e, true);
                Status = GlobalResInclude.eErrorCodes.FAILED;
            }
            finally
            {
                cLogger_0.method_15("Scanner exit", false, true);
            }

            // Returns the status set above; an unexpected exception anywhere in the body has
            // turned it into FAILED.
            return Status;
        }
        // This method converts index id in page size to enumes for Twain
        private PageSize GetPageSize(int Index)
        {
            // 0 maps to PageSize.None. Any index without a case below, such as 8, a negative value
            // or anything above 25, falls back to A4.
            PageSize pageSize = PageSize.A4;
            try
            {
                switch (Index)
                {
                    case 0:
                        pageSize = PageSize.None;
                        break;
                    case 1:
                        pageSize = PageSize.A4;
                        break;
                    case 2:
                        pageSize = PageSize.JISB5;
                        break;
                    case 3:
                        pageSize = PageSize.USLetter;
                        break;
                    case 4:
                        pageSize = PageSize.USLegal;
                        break;
                    case 5:
                        pageSize = PageSize.A5;
                        break;
                    case 6:
                        pageSize = PageSize.ISOB4;
                        break;
                    case 7:
                        pageSize = PageSize.ISOB6;
                        break;
                    case 9:
                        pageSize = PageSize.USLedger;
                        break;
                    case 10:
                        pageSize = PageSize.USExecutive;
                        break;
                    case 11:
                        pageSize = PageSize.A3;
                        break;
                    case 12:
                        pageSize = PageSize.ISOB3;
                        break;
                    case 13:
                        pageSize = PageSize.A6;
                        break;
                    case 14:
                        pageSize = PageSize.C4;
                        break;
                    case 15:
                        pageSize = PageSize.C5;
                        break;
                    case 16:
                        pageSize = PageSize.C6;
                        break;
                    case 17:
                        pageSize = PageSize._4A0;
                        break;
                    case 18:
                        pageSize = PageSize._2A0;
                        break;
                    case 19:
                        pageSize = PageSize.A0;
                        break;
                    case 20:
                        pageSize = PageSize.A1;
                        break;
                    case 21:
                        pageSize = PageSize.A2;
                        break;
                    case 22:
                        pageSize = PageSize.A7;
                        break;
                    case 23:
                        pageSize = PageSize.A8;
                        break;
                    case 24:
                        pageSize = PageSize.A9;
                        break;
                    case 25:
                        return PageSize.A10;
                    default:
                        pageSize = PageSize.A4;
                        break;
                }
            }
            catch (Exception e)
            {
                cLogger_0.method_16("frmGetImagesfromScanner|GetPageSize", e, true);
            }
            return pageSize;
        }
        /// <summary>
        /// Ends the session when the scanner window closes. If the device is past the Enabled state
        /// a transfer is under way, so the method only cancels it and sets isCancelRequested,
        /// leaving the handlers attached so later events cancel too. Otherwise it detaches the
        /// handlers, closes and disposes the device, clears IsAcquiring and disposes the collected
        /// images.
        /// </summary>
        public void ClosingEvent()
        {
            try
            {
                cLogger_0.method_15("ClosingEvent", false, true);
                if (ActiveDevice != null)
                {
                    if (ActiveDevice.State > DeviceState.Enabled)
                    {
                        ActiveDevice.CancelTransfer();
                        isCancelRequested = true;
                        return;
                    }
                    DetachDeviceEvents(ActiveDevice);
                    CloseDevice();
                }
                method_10();
                acquiredImages.ClearAndDisposeItems();
            }
            catch (Exception ex)
            {
                cLogger_0.method_16("ScannerDevices-ClosingEvent", ex, true);
            }
        }
        /// <summary>
        /// Clears the acquiring flag only; ClosingEvent calls it after the device is closed.
        /// </summary>
        private void method_10()
        {
            IsAcquiring = false;
        }
        /// <summary>
        /// Subscribes this instance to the device's progress, image, failure, cancel, async,
        /// finish, completion and UI-closed events. DetachDeviceEvents removes exactly the same
        /// set, so the two have to change together.
        /// </summary>
        private void AttachDeviceEvents(Device device)
        {
            if (device != null)
            {
                device.ImageAcquiringProgress += this._device_ImageAcquiringProgress;
                device.ImageAcquired += this._device_ImageAcquired;
                device.ScanFailed += this.Device_ScanFailed;
                device.ScanCanceled += this.Device_ScanCanceled;
                device.AsyncEvent += this.device_AsyncEvent;
                device.ScanFinished += this.device_ScanFinished;
                device.ScanCompleted += this.device_ScanCompleted;
                device.UserInterfaceClosed += Device_UserInterfaceClosed;
            }
        }
        public void DetachDeviceEvents(Device device)
        {
            if (device != null)
            {
                device.ImageAcquiringProgress -= this._device_ImageAcquiringProgress;
                device.ImageAcquired -= this._device_ImageAcquired;
                device.ScanFailed -= this.Device_ScanFailed;
                device.ScanCanceled -= this.Device_ScanCanceled;
                device.AsyncEvent -= this.device_AsyncEvent;
                device.ScanFinished -= this.device_ScanFinished;
                device.ScanCompleted -= this.device_ScanCompleted;
                device.UserInterfaceClosed -= this.Device_UserInterfaceClosed;
            }
        }

        /// <summary>
        /// Progress events are where a requested cancel takes effect during a transfer; with no
        /// cancel requested, the handler does nothing.
        /// </summary>
        private void _device_ImageAcquiringProgress(object sender, ImageAcquiringProgressEventArgs e)
        {
            try
            {
                if (!isCancelRequested) return;
                ActiveDevice.CancelTransfer();
            }
            catch (Exception ex)
            {
                cLogger_0.method_16("_device_ImageAcquiringProgress", ex, true);
            }
            
        }

        /// <summary>
        /// Keeps each delivered image in acquiredImages for saving at the end of the scan. After a
        /// cancel request the image is not kept and the transfer is canceled.
        /// </summary>
        private void _device_ImageAcquired(object sender, ImageAcquiredEventArgs e)
        {
            try
            {
                if (!isCancelRequested)
                {
                    acquiredImages.Add(e.Image);
                    return;
                }
                ActiveDevice.CancelTransfer();
            }
            catch (Exception ex)
            {
                cLogger_0.method_16("_device_ImageAcquired", ex, true);
            }
        }

        private void Device_ScanFailed(object sender, ScanFailedEventArgs e)
        {
            // Records the failure and reports the driver's error string; no save follows from this
            // handler.
            scanStatus = ScannerDevices.DeviceScanStatus.ScanFailed;
            cLogger_0.method_15(e.ErrorString + "Scan is failed", false, true);
        }

        /// <summary>
        /// Records the cancellation; images collected so far stay in acquiredImages until the next
        /// scan or ClosingEvent disposes them.
        /// </summary>
        private void Device_ScanCanceled(object sender, EventArgs e) => scanStatus = ScannerDevices.DeviceScanStatus.ScanCanceled;

        /// <summary>
        /// Attached and detached with the other handlers but takes no action.
        /// </summary>
        private void Device_UserInterfaceClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reports each device notice along with the fields that belong to its kind, such as
        /// battery minutes and percentage for a battery check. Notices without a case of their own
        /// are reported with device name and event only.
        /// </summary>
        private void device_AsyncEvent(object sender, DeviceAsyncEventArgs e)
        {
            try
            {
                switch (e.DeviceEvent)
                {
                    case DeviceEventId.PaperJam:
                        cLogger_0.method_15("Paper is jammed", false, true);
                        break;
                    case DeviceEventId.CheckAutomaticCapture:
                        // DeviceAutomaticCapture occurs when scanner software starts scanning a new capture in the automatic capture session. 
                        cLogger_0.method_15(string.Format("DeviceEvent: Device={0}, Event={1}, AutomaticCapture={2}, TimeBeforeFirstCapture={3}, TimeBetweenCaptures={4}", new object[]
                        {
                                        e.DeviceName,
                                        e.DeviceEvent,
                                        e.AutomaticCapture,
                                        e.TimeBeforeFirstCapture,
                                        e.TimeBetweenCaptures
                        }), false, true);
                        break;
                    case DeviceEventId.CheckBattery:
                        cLogger_0.method_15(string.Format("DeviceEvent: Device={0}, Event={1}, BatteryMinutes={2}, BatteryPercentage={3}", new object[]
                        {
                                        e.DeviceName,
                                        e.DeviceEvent,
                                        e.BatteryMinutes,
                                        e.BatteryPercentage
                        }), false, true);
                        break;
                    case DeviceEventId.CheckDeviceOnline:
                        cLogger_0.method_15("Check that device is online.", false, true);
                        break;
                    case DeviceEventId.CheckFlash:
                        cLogger_0.method_15(string.Format("DeviceEvent: Device={0}, Event={1}, FlashUsed={2}", e.DeviceName, e.DeviceEvent, e.FlashUsed), false, true);
                        break;
                    case DeviceEventId.CheckPowerSupply:
                        cLogger_0.method_15(string.Format("DeviceEvent: Device={0}, Event={1}, PowerSupply={2}", e.DeviceName, e.DeviceEvent, e.PowerSupply), false, true);
                        break;
                    case DeviceEventId.CheckResolution:
                        cLogger_0.method_15(string.Format("DeviceEvent: Device={0}, Event={1}, Resolution={2}", e.DeviceName, e.DeviceEvent, e.Resolution), false, true);
                        break;
                    default:
                        cLogger_0.method_15(string.Format("DeviceEvent: Device={0}, Event={1}", e.DeviceName, e.DeviceEvent), false, true);
                        break;
                }
                // After any notice, a device whose state has dropped below Enabled is closed and
                // disposed through CloseDevice, which also clears ActiveDevice.
                if (ActiveDevice.State < DeviceState.Enabled)
                {
                    cLogger_0.method_15("device_AsyncEvent - Close", false, true);
                    this.CloseDevice();
                }
            }
            catch (Exception ex)
            {
                cLogger_0.method_16("device_AsyncEvent", ex, true);
            }
        }

        /// <summary>
        /// Completes a session: it marks the scan completed, writes the collected images as one PDF
        /// and raises ScanFinishedNotification only when the save succeeded. It then maximizes the
        /// owner of the scanner dialog on the UI thread if the dialog exists, and finally closes
        /// and disposes ActiveDevice whatever happened. Being async void, it cannot pass exceptions
        /// to its caller, so all of them are caught and reported here.
        /// </summary>
        private async void device_ScanFinished(object sender, EventArgs e)
        {
            try
            {
                cLogger_0.method_15("device_ScanFinished - Entered", false, true);
                scanStatus = ScannerDevices.DeviceScanStatus.ScanCompleted;
                bool isFileSaveSucceeded = await this.SaveAcquiredImagesAsync();
                if (isFileSaveSucceeded)
                    ScanFinishedNotification?.Invoke();
                cLogger_0.method_15("9", false, true);
                // Dispatcher.Invoke blocks until the lambda has run on the UI thread at Background
                // priority; the dialog is read from the main window's frmGetImagesfromScanner_0
                // field.
                Application.Current.Dispatcher.Invoke(
                DispatcherPriority.Background,
                            new Action(() =>
                            {
                                frmGetImagesfromScanner prompt = ((AdvancedPDFEditor.MainWindow)App.object_0).frmGetImagesfromScanner_0;
                                if (prompt != null) 
                                    prompt.Owner.WindowState = WindowState.Maximized;
                            }));
                cLogger_0.method_15("retuns?", false, true);
            }
            catch (Exception ex)
            {
                cLogger_0.method_16("device_ScanFinished", ex, true);
            }
            finally
            {
                // Runs even after a failed save, so later handlers find ActiveDevice null.
                CloseDevice();
            }
        }

        /// <summary>
        /// Close comes before Dispose, and the field is nulled so that repeated calls do nothing.
        /// </summary>
        private void CloseDevice()
        {
            if (ActiveDevice != null)
            {
                ActiveDevice.Close();
                ActiveDevice.Dispose();
                ActiveDevice = null;
            }
        }
        /// <summary>
        /// Same pattern for a manager passed by ref: the caller's variable is set to null, so
        /// callers can close without checking first.
        /// </summary>
        private void CloseDeviceManager(ref Vintasoft.WpfTwain.DeviceManager deviceManager)
        {
            if (deviceManager != null)
            {
                deviceManager.Close();
                deviceManager.Dispose();
                deviceManager = null;
            }
        }

        /// <summary>
        /// Takes the same path as ScanFinished, so either event saves the images and closes the
        /// device. The try here only covers starting the async handler, not its later work.
        /// </summary>
        private void device_ScanCompleted(object sender, EventArgs e)
        {
            try
            {
                cLogger_0.method_15("device_ScanCompleted - Entered", false, true);
                this.device_ScanFinished(sender, e);
            }
            catch (Exception ex)
            {
                cLogger_0.method_16("device_ScanCompleted", ex, true);
            }
        }
        
        /// <summary>
        /// Writes acquiredImages to one PDF under outputFolder and returns whether that succeeded;
        /// a null or empty collection writes nothing and returns true. The method contains no
        /// await, so it finishes before returning its task. The encoder options come from
        /// CurrentScannerProperties.
        /// </summary>
        private async Task<bool> SaveAcquiredImagesAsync()
        {
            TwainPdfEncoderSettings twainPdfEncoderSettings = null;
            string path;
            string fileName;
            bool fileAlreadyExists;
            bool isPdfSaveSucceeded;
            TwainException twainException2;
            Exception ex;
            try
            {
                if (this.acquiredImages != null ? this.acquiredImages.Count > 0 : false)
                {
                    // The base path is outputFolder\Scanned; GetFileNameWhenfilealreadyexist turns
                    // it into an unused .pdf name.
                    path = Path.Combine(this.outputFolder, "Scanned");
                    fileName = this.GetFileNameWhenfilealreadyexist(path);
                    fileAlreadyExists = File.Exists(fileName);
                    isPdfSaveSucceeded = true;
                    twainPdfEncoderSettings = new TwainPdfEncoderSettings();
                    twainPdfEncoderSettings.PdfMultiPage = true;
                    twainPdfEncoderSettings.PdfACompatible = ScannerDevices.CurrentScannerProperties.PdfACompatible;
                    // With OptimizeImage off, compression is Auto. With it on, ImageCompressionId
                    // 0 gives CCITT Group 4, 1 and 2 give none, 3 gives JPEG, 4 gives Flate, and 5
                    // gives Auto with the configured JpegQuality. Any other id keeps the encoder's
                    // default compression.
                    if (ScannerDevices.CurrentScannerProperties.OptimizeImage)
                    {
                        if (ScannerDevices.CurrentScannerProperties.ImageCompressionId == 0)
                            twainPdfEncoderSettings.PdfImageCompression = TwainPdfImageCompression.Ccitt4;
                        else if (!(ScannerDevices.CurrentScannerProperties.ImageCompressionId == 1))
                        {
                            if (ScannerDevices.CurrentScannerProperties.ImageCompressionId == 2)
                                twainPdfEncoderSettings.PdfImageCompression = TwainPdfImageCompression.None;
                            else if (!(ScannerDevices.CurrentScannerProperties.ImageCompressionId == 5))
                            {
                                if (ScannerDevices.CurrentScannerProperties.ImageCompressionId == 3)
                                    twainPdfEncoderSettings.PdfImageCompression = TwainPdfImageCompression.Jpeg;
                                else if (ScannerDevices.CurrentScannerProperties.ImageCompressionId == 4)
                                    twainPdfEncoderSettings.PdfImageCompression = TwainPdfImageCompression.Flate;
                            }
                            else
                            {
                                twainPdfEncoderSettings.PdfImageCompression = TwainPdfImageCompression.Auto;
                                twainPdfEncoderSettings.JpegQuality = ScannerDevices.CurrentScannerProperties.JpegQuality;
                            }
                        }
                        else
                            twainPdfEncoderSettings.PdfImageCompression = TwainPdfImageCompression.None;
                    }
                    else
                        twainPdfEncoderSettings.PdfImageCompression = TwainPdfImageCompression.Auto;
                    // Stored before writing, so savedFileName names the target even if the write
                    // then fails.
                    this.savedFileName = fileName;
                    if (isPdfSaveSucceeded)
                    {
                        // The first image creates the file, and every later image is saved to the
                        // same path with multi-page PDF on, so all pages end up in one document in
                        // the order received; three images give one three-page file.
                        this.acquiredImages[0].Save(fileName, twainPdfEncoderSettings);
                        twainPdfEncoderSettings.PdfMultiPage = true;
                        for (int i = 1;
                              i < this.acquiredImages.Count; ++i)
                        {
                            this.acquiredImages[i].Save(fileName, twainPdfEncoderSettings);
                        }
                    }
                    else
                    {
                        this.acquiredImages[this.currentImageIndex].Save(fileName, twainPdfEncoderSettings);
                    }
                }
                return true;
            }
            catch (TwainException ex1)
            {
                twainException2 = ex1;
                // Encoder errors from the TWAIN library are reported separately from other errors,
                // but both make the save return false, which suppresses ScanFinishedNotification.
                cLogger_0.method_16("Unable to Twain Save",twainException2, true);
                return false;
            }
            catch (Exception ex1)
            {
                ex = ex1;
                cLogger_0.method_16("Unable to Save", ex, true);
                return false;
            }
        }

        #endregion
       
        /// <summary>
        /// Picks a .pdf path next to fileName that does not exist yet, numbering it by how many
        /// files start with the base name. For outputFolder\Scanned with no match it returns
        /// outputFolder\Scanned.pdf. If Scanned.pdf and Scanned (1).pdf exist, the count of 2 gives
        /// Scanned (2).pdf, and the loop keeps increasing the number while that name is taken. If
        /// the folder lookup throws, for example for a missing folder, the error is reported and an
        /// empty string is returned.
        /// </summary>
        internal string GetFileNameWhenfilealreadyexist(string fileName)
        {
            string fileNameToUse = string.Empty;
            int existingFileCount = 0;
            String[] existingFilenames;
            try
            {
                // The wildcard also counts other names that start with the base, such as
                // ScannedOld.pdf, which only raises the starting number before the existence loop.
                existingFilenames = Directory.GetFiles(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + "*.pdf");
                if (existingFilenames != null && existingFilenames.Count() > 0)
                {
                    existingFileCount = existingFilenames.Count();
                    fileNameToUse = Path.Combine(Path.GetDirectoryName(fileName),
                        Path.GetFileNameWithoutExtension(fileName) + " (" + existingFileCount + ").pdf");

                    while (File.Exists(fileNameToUse))
                    {
                        existingFileCount++;
                        fileNameToUse = Path.Combine(Path.GetDirectoryName(fileName),
                            Path.GetFileNameWithoutExtension(fileName) + " (" + existingFileCount + ").pdf");
                    }
                }
                else
                {
                    fileNameToUse = Path.Combine(Path.GetDirectoryName(fileName),
                        Path.GetFileNameWithoutExtension(fileName) + ".pdf");
                }
            }
            catch (Exception ex)
            {
                cLogger_0.method_16("GetFileNameWhenfilealreadyexist", ex, true);
            }
            return fileNameToUse;
        }
        #region Language and Country Regions
        /// <summary>
        /// Maps the parent of the current UI culture to a TWAIN country and language. A culture
        /// such as de-DE has the parent de and yields Germany and German, and es, fr, it, pt and ru
        /// map the same way. Any other culture, or an exception, keeps the USA defaults set first.
        /// </summary>
        public void GetCountryAndLanguage(out CountryCode country,
                                          out LanguageType language)
        {
            country = CountryCode.Usa;
            language = LanguageType.Usa;

            try
            {
                var languageType = CultureInfo.CurrentUICulture.Parent.IetfLanguageTag;
                switch (languageType)
                {
                    case "de":
                        country = CountryCode.Germany;
                        language = LanguageType.German;
                        break;
                    case "es":
                        country = CountryCode.Spain;
                        language = LanguageType.Spanish;
                        break;
                    case "fr":
                        country = CountryCode.France;
                        language = LanguageType.French;
                        break;
                    case "it":
                        country = CountryCode.Italy;
                        language = LanguageType.Italian;
                        break;
                    case "pt":
                        country = CountryCode.Portugal;
                        language = LanguageType.Portuguese;
                        break;
                    case "ru":
                        country = CountryCode.Russia;
                        language = LanguageType.Russian;
                        break;
                }
            }
            catch (Exception e)
            {
                cLogger_0.method_16("GetCountryAndLanguage", e, true);
            }
        }
        #endregion
                
        #region Enumes for Device

        /// <summary>
        /// Generic delegate types that take some of their arguments by reference, in several
        /// arities.
        /// </summary>
        private delegate void ActionRef<T>(ref T item, bool item1, bool item2);
        private delegate void ActionRef1<T1, T2>(ref T1 arg1, T2 arg2);
        private delegate void ActionRef2<T1, T2>(T1 arg1, ref T2 arg2);
        private delegate void ActionRef3<T1, T2>(ref T1 arg1, ref T2 arg2);

        private delegate void ActionRef4<T>(ref T item);
        /// <summary>
        /// Values written to scanStatus by the device handlers.
        /// </summary>
        private enum DeviceScanStatus
        {
            ScanCompleted,
            ScanCanceled,
            ScanFailed
        }
        /// <summary>
        /// Signature of ScanFinishedNotification; subscribers get no data, and the written file's
        /// path is in savedFileName.
        /// </summary>
        public delegate void DeviceScanFinished();
        
        #endregion
    }
}
