/*
 * Makes SHA-256 hash objects for the agent through an injectable factory.
 */
using System.Security.Cryptography;

namespace Obrotro.Cds.BrokerAgent
{
    public interface IAgentSHAFactory
    {
        SHA256 CreateSHA256();
    }
}
