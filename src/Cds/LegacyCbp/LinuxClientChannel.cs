/*
 * Provides an agent client channel whose close and Abort do nothing, so callers can invoke either
 * without side effects.
 */
using System.Security.AccessControl;
using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.BrokerAgent.Log;
using Obrotro.Cds.LegacyCbp;
using Obrotro.Cds.Protocol.Controller;

namespace Obrotro.Cds.LegacyCbp
{
    public class LinuxClientChannel : IAgentClientChannel
    {
        public void close()
        {
        }

        public void Abort()
        {
        }
    }
}
