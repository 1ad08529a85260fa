using AdvancedPDFEditor;
using System;
using System.ServiceModel;
using System.Windows;
using TelveVio;
using static TelveVio.GlobalResInclude;

namespace Communication
{
    /// <summary>
    /// What the scanner helper tells the main UI over net.pipe://localhost/APE/APEMAINUI: the
    /// result of an acquisition (the reply cAPERequestCaller's wait event stands for) and the
    /// file it saved, which the scanner window's ShowFinalMessage takes.
    /// </summary>
    [ServiceContract]
    public interface IAPEMainUI
    {
        [OperationContract]
        void ImageAcquireCompleted(TelveVio.GlobalResInclude.eErrorCodes errorCode);

        [OperationContract]
        void ScanSaved(string savePath);
    }

    public class cAPEMainUIService : IAPEMainUI
    {
        public void ImageAcquireCompleted(TelveVio.GlobalResInclude.eErrorCodes errorCode)
        {
            cGlobalSettings.cAPERequestCaller_0?.waitEventStartImageAcquire?.Set(errorCode);
        }

        public void ScanSaved(string savePath)
        {
            Application.Current?.Dispatcher.Invoke(async () =>
            {
                if (App.object_0?.frmGetImagesfromScanner_0 != null)
                    await App.object_0.frmGetImagesfromScanner_0.ShowFinalMessage(savePath);
            });
        }
    }

    /// <summary>The main UI's pipe server (cGlobalSettings.cBroadCaster), started at load.</summary>
    public class cBroadCaster
    {
        public NetNamedPipeBindingServer<cAPEMainUIService, IAPEMainUI> server = null;

        /// <summary>Starts the server and makes the client to the scanner helper.</summary>
        public void InitServer()
        {
            if (cGlobalSettings.cAPERequestCaller_0 == null)
                cGlobalSettings.cAPERequestCaller_0 = new cAPERequestCaller();
            if (server == null)
                server = new NetNamedPipeBindingServer<cAPEMainUIService, IAPEMainUI>(APE_UI_SERVERPORT);
        }
    }
}
