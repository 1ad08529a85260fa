using ScannerDeviceNS;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using static TelveVio.GlobalResInclude;

namespace Communication
{
    /// <summary>
    /// What the main UI asks the 32-bit scanner helper (SPEScannerHelper.exe) over
    /// net.pipe://localhost/APE/APESCANNERUI, as cAPERequestCaller calls it.
    /// </summary>
    [ServiceContract]
    public interface IAPERequest
    {
        [OperationContract]
        void Register(string user, string email, string regCode);

        [OperationContract]
        Tuple<eErrorCodes, List<DeviceRecord>> GetAttachedDevices();

        [OperationContract]
        eErrorCodes StartImageAcquire(DeviceRecord dRecord, ScannerProperties oScannerProp);
    }
}
