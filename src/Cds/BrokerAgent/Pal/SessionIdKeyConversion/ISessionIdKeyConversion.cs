/*
 * Declares a two-way mapping between Windows session IDs and GUID session keys.
 */
using System;

namespace Obrotro.Cds.BrokerAgent.Pal.SessionIdKeyConversion
{
    public interface ISessionIdKeyConversion
    {
        Guid SessionIdToSessionKey(int windowsSessionId);
        int SessionKeyToSessionId(Guid sessionKey);
    }
}
