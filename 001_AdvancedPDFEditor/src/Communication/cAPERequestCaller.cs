/*
 * Sends scanner requests through IAPERequest over a named pipe to the APE_SCANNER_CLIENT_UI
 * address, creating and disposing a fresh channel per request. Each request kind is guarded by a
 * cWaitEvent whose write lock is tried with zero timeout, so a second concurrent request of that
 * kind is rejected, not queued, and the event is reset before the call. StartImageAcquire and
 * Register share waitEventStartImageAcquire and so exclude each other; GetAttachedDevices uses
 * waitEventAttachedDevice.
 */
using ScannerDeviceNS;
using System;
using System.Collections.Generic;
using TelveVio;
using static TelveVio.GlobalResInclude;

namespace Communication
{
    public class cAPERequestCaller
    {
        NetNamedPipeBindingClient<IAPERequest> apeRequest = null;
        public cWaitEvent<eErrorCodes> waitEventAttachedDevice = null;
        public cWaitEvent<eErrorCodes> waitEventStartImageAcquire = null;

        public cAPERequestCaller()
        {
            waitEventStartImageAcquire = new cWaitEvent<eErrorCodes>(false);
            waitEventAttachedDevice = new cWaitEvent<eErrorCodes>(false);
            
            apeRequest = new NetNamedPipeBindingClient<IAPERequest>(APE_SCANNER_CLIENT_UI);
        }


        /// <summary>
        /// Returns REQUEST_ALREADY_IN_PROCESS when another thread holds this event's write lock. On
        /// SUCCESS the event stays reset, so a waiter keeps waiting for a later Set; any other
        /// returned code sets it with defaultRetVal to release waiters. If clientRequestFn throws,
        /// the event stays reset and the result is FAILED, or CLIENT_SERVICE_NOT_RUNNING for a
        /// faulted channel.
        /// </summary>
        public eErrorCodes BaseFn<Tinput, Toutput>(Tinput input, ref cWaitEvent<Toutput> waitEvent, Func<Tinput, eErrorCodes> clientRequestFn, Toutput defaultRetVal)
        {
            eErrorCodes retVal = eErrorCodes.FAILED;
            if (waitEvent == null)
                waitEvent = new cWaitEvent<Toutput>(false);

            if (!waitEvent.lockObject.TryEnterWriteLock(0))
                return eErrorCodes.REQUEST_ALREADY_IN_PROCESS;

            try
            {
                //reset the reply read event effectively. set when reply is available.
                waitEvent.Reset();
                retVal = clientRequestFn(input);
                if (retVal != eErrorCodes.SUCCESS)
                {
                    waitEvent.Set(defaultRetVal);
                    return retVal;
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException e)
            {
                retVal = eErrorCodes.CLIENT_SERVICE_NOT_RUNNING;
            }
            catch (Exception e) { }
            finally { waitEvent.lockObject.SafeExitWriteLock(); }

            return retVal;
        }

        /// <summary>
        /// Unlike BaseFn, a busy lock gives plain FAILED, clientRequestFn's return value is
        /// discarded and the event is never set; SUCCESS only means the call returned without
        /// throwing, and a faulted channel gives CLIENT_COMMUNICATION_FAILED.
        /// </summary>
        eErrorCodes CallBaseOutputParam<Toutput>(ref cWaitEvent<eErrorCodes> waitEvent, Func<Toutput> clientRequestFn)
        {
            eErrorCodes retVal = eErrorCodes.FAILED;
            if (!waitEvent.lockObject.TryEnterWriteLock(0))
                return eErrorCodes.FAILED;

            
            try
            {
                //reset the reply read event effectively. set when reply is available.
                waitEvent.Reset();
                clientRequestFn();
                retVal = eErrorCodes.SUCCESS;
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException e)
            {
                retVal = eErrorCodes.CLIENT_COMMUNICATION_FAILED;
            }
            catch (Exception e) { retVal = eErrorCodes.FAILED; }
            finally { waitEvent.lockObject.SafeExitWriteLock(); }

            return retVal;
        }

        public Tuple< eErrorCodes, List<DeviceRecord> > GetAttachedDevices()
        {
            List<ScannerDeviceNS.DeviceRecord> list = null;
            // Starts as (NONE, null) and is replaced inside the lambda only when the proxy call
            // returns, so a busy lock or any failure yields (NONE, null); the code from
            // CallBaseOutputParam is discarded.
            Tuple<eErrorCodes, List<ScannerDeviceNS.DeviceRecord>> tuple = new Tuple<eErrorCodes, List<ScannerDeviceNS.DeviceRecord>>(eErrorCodes.NONE, list);
            try
            {
                CallBaseOutputParam(ref waitEventAttachedDevice, () =>
                {
                    IAPERequest proxy = apeRequest.GetChannel();
                    using (proxy as IDisposable)
                    {
                        Tuple<eErrorCodes, List<ScannerDeviceNS.DeviceRecord>> retVal = proxy.GetAttachedDevices();
                        list = retVal.Item2;
                        tuple = retVal;

                        return list;
                    }
                });
                return tuple;
            }
            catch (Exception e) { }

            return tuple;
        }

        public eErrorCodes StartImageAcquire(ScannerDeviceNS.DeviceRecord dRecord, ScannerProperties oScannerProp)
        {
            // The input is null and unused, since the lambda captures dRecord and oScannerProp; a
            // non-SUCCESS reply sets the event with FAILED.
            return BaseFn<ScannerProperties, eErrorCodes>(null, ref waitEventStartImageAcquire, (xinput) =>
            {
                IAPERequest proxy = apeRequest.GetChannel();
                using (proxy as IDisposable)
                {
                    eErrorCodes retVal = proxy.StartImageAcquire(dRecord, oScannerProp);

                    return retVal;
                }

            }, GlobalResInclude.eErrorCodes.FAILED);
        }

        public void Register(string user, string email, string regCode)
        {
            // The result is discarded, so a busy lock or a failure passes silently, and any
            // Register call that returns counts as SUCCESS.
            BaseFn<ScannerProperties, eErrorCodes>(null, ref waitEventStartImageAcquire, (xinput) =>
            {
                IAPERequest proxy = apeRequest.GetChannel();
                using (proxy as IDisposable)
                {
                    proxy.Register(user, email, regCode);

                    return eErrorCodes.SUCCESS;
                }

            }, GlobalResInclude.eErrorCodes.FAILED);
        }

    }
}
