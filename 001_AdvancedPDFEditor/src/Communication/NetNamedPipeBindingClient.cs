/*
 * Builds once a named-pipe binding with no security and ten-minute send, close, open and receive
 * timeouts plus the endpoint address; GetChannel then creates a new proxy for contract
 * TChannelFactory on every call, leaving its disposal to the caller.
 */
using System;
using System.ServiceModel;

namespace Communication
{
    public class NetNamedPipeBindingClient<TChannelFactory>
    {
        NetNamedPipeBinding netNamedPipeBinding = null;
        EndpointAddress endPointAddr = null;

        public NetNamedPipeBindingClient(string uri)
        {
            netNamedPipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            netNamedPipeBinding.SendTimeout = netNamedPipeBinding.CloseTimeout = netNamedPipeBinding.OpenTimeout = netNamedPipeBinding.ReceiveTimeout = new TimeSpan(00, 10, 00);
            endPointAddr = new EndpointAddress(uri);
        }

        public TChannelFactory GetChannel()
        {
            return ChannelFactory<TChannelFactory>.CreateChannel(netNamedPipeBinding, endPointAddr);
        }
    }
}
