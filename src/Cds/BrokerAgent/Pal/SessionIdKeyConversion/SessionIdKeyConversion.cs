/*
 * Converts between a Windows session id and a Guid session key using two local-machine registry
 * keys, one for each direction. Each public method looks up one direction, then confirms the
 * reverse lookup, and returns Guid.Empty or -1 when the two disagree.
 */
using System;
using System.Globalization;
using Obrotro.Cds.BrokerAgent.Pal.Registry;

namespace Obrotro.Cds.BrokerAgent.Pal.SessionIdKeyConversion
{
    public class SessionIdKeyConversion
    : ISessionIdKeyConversion
    {
        const string m_ctxSessionKey      = @"Software\Obrotro\Ica\Session\CtxSessions";
        const string m_ctxSessionParam    = @"Software\Obrotro\Ica\Session\";

        public Guid SessionIdToSessionKey(int windowsSessionId)
        {
            Guid sessionKey = SessionIdToSessionKeyInternal(windowsSessionId);

            // Check if the conversion exists in both the Registry keys
            if ((sessionKey != Guid.Empty) && (SessionKeyToSessionIdInternal(sessionKey) != windowsSessionId))
                sessionKey = Guid.Empty;

            return sessionKey;
        }

        Guid SessionIdToSessionKeyInternal(int windowsSessionId)
        {
            string sessionKeyName = m_ctxSessionParam + windowsSessionId.ToString(CultureInfo.InvariantCulture) + @"\Connection\";
            IRegistryKey subKey = new RegistryFactory().NewInstance().LocalMachine.OpenSubkey(sessionKeyName);
            if (subKey == null)
                throw new ArgumentException(@"Could not open key " + m_ctxSessionParam, @"windowsSessionId");

            String sessionKey = subKey.GetValue("CtxSessionKey") as string;
            subKey.Close();

            // A missing or non-string value yields Guid.Empty, while a malformed string makes
            // Guid.Parse throw FormatException.
            return sessionKey == null ? Guid.Empty : Guid.Parse(sessionKey);
        }

        public int SessionKeyToSessionId(Guid sessionKey)
        {
            int windowsSessionId = SessionKeyToSessionIdInternal(sessionKey);

            // Check if the conversion exists in both the Registry keys
            if ((windowsSessionId != -1) && (SessionIdToSessionKeyInternal(windowsSessionId) != sessionKey))
                windowsSessionId = -1;

            return windowsSessionId;
        }

        int SessionKeyToSessionIdInternal(Guid sessionKey)
        {
            int windowsSessionId = -1;

            if (sessionKey == Guid.Empty)
                throw new ArgumentNullException("sessionKey");

            IRegistryKey subKey = new RegistryFactory().NewInstance().LocalMachine.OpenSubkey(m_ctxSessionKey);
            if (subKey == null)
                throw new ArgumentException(@"Could not open key " + m_ctxSessionKey,"m_ctxSessionKey");

            // Guid.ToString() gives lower-case hex with hyphens, so the value name is the
            // upper-cased form wrapped in braces.
            String skey = "{" + sessionKey.ToString().ToUpper() + "}";
            // A value that is absent or not an int falls back to -1.
            windowsSessionId = subKey.GetValue(skey) as int? ?? -1;
            subKey.Close();

            return windowsSessionId;
        }
    }
}
