/*
 * Hosts service type TServiceHost on one named-pipe endpoint for contract TServiceEndpoint at the
 * given address and opens it in the constructor. The binding has no security, ten-minute timeouts
 * and accepts messages up to 52428800 bytes (50 MiB). Any exception during setup is swallowed, so
 * serviceHost may be null or left unopened; check its state before relying on it.
 */
using System;
using System.ServiceModel;

namespace Communication
{
    public class NetNamedPipeBindingServer<TServiceHost, TServiceEndpoint> where TServiceEndpoint : class
    {
        public ServiceHost serviceHost = null;

        public NetNamedPipeBindingServer(string uri)
        {
            try
            {
                serviceHost = new ServiceHost(typeof(TServiceHost));

                NetNamedPipeBinding namedPipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);

                namedPipeBinding.ReceiveTimeout = namedPipeBinding.OpenTimeout = namedPipeBinding.SendTimeout = namedPipeBinding.CloseTimeout = new System.TimeSpan(00, 10, 00);
                namedPipeBinding.MaxReceivedMessageSize = 52428800;

                serviceHost.AddServiceEndpoint(typeof(TServiceEndpoint), namedPipeBinding, uri);

                serviceHost.Open();
            }
            catch (Exception e)
            {
            }
        }

        void serviceHost_Faulted(object sender, EventArgs e)
        {
        }

        void serviceHost_Closing(object sender, EventArgs e)
        {
        }
    }
}
