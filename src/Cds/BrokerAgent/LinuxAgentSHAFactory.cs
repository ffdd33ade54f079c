/*
 * Supplies the broker agent with a new managed SHA-256 hasher on each call.
 */
using System.Security.Cryptography;

namespace Obrotro.Cds.BrokerAgent
{
    public class LinuxAgentSHAFactory : IAgentSHAFactory
    {
        public SHA256 CreateSHA256()
        {
            return new SHA256Managed();
        }
    }
}
