/*
 * Hands out a fresh LinuxClientChannel for each kind of proxy. The ref arguments are neither read
 * nor reassigned, so the caller's proxy reference is left as it was.
 */
using System.Security.AccessControl;
using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.BrokerAgent.Log;
using Obrotro.Cds.LegacyCbp;
using Obrotro.Cds.Protocol.Controller;

namespace Obrotro.Cds.LegacyCbp
{
    public class LinuxClientChannelFactory : IAgentClientChannelFactory
    {   
        public IAgentClientChannel CreateClientChannel(ref ITicketing ticketing)
        {
            return new LinuxClientChannel();
        }

        public IAgentClientChannel CreateClientChannel(ref IDynamicDataSink dynamicDataSink)
        {
            return new LinuxClientChannel();
        }


        public IAgentClientChannel CreateClientChannel(ref INotifyBroker notifyBroker)
        {
            return new LinuxClientChannel();
        }
    }
}
