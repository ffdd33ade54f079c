/*
 * Exposes one session's parameters through ISessionParametersAccessors by wrapping a single
 * SessionParametersAccessors instance and handing every property read straight to it. A
 * constructor picks how that inner instance is built, from a session id, a session key, or lock
 * and cache settings, and passes its argument along unchanged. After construction the wrapper
 * holds no state of its own beyond that one reference, so each getter returns exactly what the
 * inner object returns at the moment of the call. Dispose and RereadSettings have empty bodies and
 * do not reach the inner object.
 */
using Obrotro.GroupPolicy.Accessors;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Principal;
using uint32_t = System.UInt32;

namespace Obrotro.Cds.BrokerAgent.Accessors
{
    /// <summary>
    /// No member computes, converts or checks a value, so a null string or an empty sequence from
    /// the inner object reaches the caller as it is.
    /// </summary>
    public class LinuxSessionParametersAccessors : ISessionParametersAccessors
    {
        /// <summary>
        /// Set once by whichever constructor runs and never reassigned in this class, so it is
        /// non-null for the life of the wrapper; every property getter reads through it.
        /// </summary>
        private SessionParametersAccessors m_SessionParametersAccessors;
        /// <summary>
        /// No range check is made here, so any id, including zero or a negative one, goes to
        /// SessionParametersAccessors unchanged.
        /// </summary>
        public LinuxSessionParametersAccessors(int sessionId)
        {
             m_SessionParametersAccessors = new SessionParametersAccessors(sessionId);
        }

        /// <summary>
        /// Same pattern keyed by a Guid; the key is not inspected here and is handed to the inner
        /// constructor as given.
        /// </summary>
        public LinuxSessionParametersAccessors(Guid sessionKey)
        {
            m_SessionParametersAccessors = new SessionParametersAccessors(sessionKey);
        }

        /// <summary>
        /// Takes no session identifier at all and hands both settings to the inner constructor in
        /// the same order they were received.
        /// </summary>
        public LinuxSessionParametersAccessors(LockSetting locking, CacheSetting caching)
        {
            m_SessionParametersAccessors = new SessionParametersAccessors(locking,caching);
        }

        /// <summary>
        /// Empty body: calling it releases nothing and leaves the wrapped accessor in place, and
        /// calling it again has no further effect; getters keep working afterwards because the
        /// field is not cleared.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// Empty body: it calls nothing on the wrapped accessor, so whether later reads see fresh
        /// values depends only on how the inner object behaves.
        /// </summary>
        public void RereadSettings()
        {
        }
        /// <summary>
        /// From here on each property is a pure pass-through that reads the matching inner member
        /// on every access and keeps no copy, so two reads can differ if the inner value changes
        /// between them.
        /// </summary>
        public string SessionGUID { get { return m_SessionParametersAccessors.SessionGUID; } }
        public string ClientName { get { return m_SessionParametersAccessors.ClientName; } }
        public string DomainName { get { return m_SessionParametersAccessors.DomainName; } }
        public string UserName { get { return m_SessionParametersAccessors.UserName; } }
        public string WorkDirectory { get { return m_SessionParametersAccessors.WorkDirectory; } }
        public string InitialProgram { get { return m_SessionParametersAccessors.InitialProgram; } }
        public string DesktopName { get { return m_SessionParametersAccessors.DesktopName; } }
        public string ClientAddress { get { return m_SessionParametersAccessors.ClientAddress; } }
        public string ClientDirectory { get { return m_SessionParametersAccessors.ClientDirectory; } }
        public string ClientLicense { get { return m_SessionParametersAccessors.ClientLicense; } }
        public string ClientType { get { return m_SessionParametersAccessors.ClientType; } }
        public string ClientVersion { get { return m_SessionParametersAccessors.ClientVersion; } }
        public string AudioDriverName { get { return m_SessionParametersAccessors.AudioDriverName; } }
        public bool InternetClient { get { return m_SessionParametersAccessors.InternetClient; } }
        /// <summary>
        /// Enum-typed members return the inner value with no mapping, so each return type here has
        /// to stay identical to the type of the inner member it reads.
        /// </summary>
        public Encryption_Level EncryptionLevel { get { return m_SessionParametersAccessors.EncryptionLevel; } }
        public Ip_Address_Family ClientAddressFamily { get { return m_SessionParametersAccessors.ClientAddressFamily; } }
        public int VRes { get { return m_SessionParametersAccessors.VRes; } }
        public int HRes { get { return m_SessionParametersAccessors.HRes; } }
        public int ColorDepth { get { return m_SessionParametersAccessors.ColorDepth; } }
        public int NegotiatedColorDepth { get { return m_SessionParametersAccessors.NegotiatedColorDepth; } }
        public int SerialNumber { get { return m_SessionParametersAccessors.SerialNumber; } }
        public Protocol ProtocolType { get { return m_SessionParametersAccessors.ProtocolType; } }
        public int ClientBuildNumber { get { return m_SessionParametersAccessors.ClientBuildNumber; } }
        public int ClientHardwareId { get { return m_SessionParametersAccessors.ClientHardwareId; } }
        public int ClientProductId { get { return m_SessionParametersAccessors.ClientProductId; } }
        public int OutBufCountHost { get { return m_SessionParametersAccessors.OutBufCountHost; } }
        public int OutBufCountClient { get { return m_SessionParametersAccessors.OutBufCountClient; } }
        public int OutBufLength { get { return m_SessionParametersAccessors.OutBufLength; } }
        public int KeyboardLayout { get { return m_SessionParametersAccessors.KeyboardLayout; } }
        public int ClientCodePage { get { return m_SessionParametersAccessors.ClientCodePage; } }
        public int UIModuleVersionH { get { return m_SessionParametersAccessors.UIModuleVersionH; } }
        public int UIModuleFlags { get { return m_SessionParametersAccessors.UIModuleFlags; } }
        public int UIFontSmoothingType { get { return m_SessionParametersAccessors.UIFontSmoothingType; } }
        public int UIPreferredIconBPP { get { return m_SessionParametersAccessors.UIPreferredIconBPP; } }
        public int WDModuleVersionH { get { return m_SessionParametersAccessors.WDModuleVersionH; } }
        public int WDICABUfferLength { get { return m_SessionParametersAccessors.WDICABUfferLength; } }
        public string PublishedName { get { return m_SessionParametersAccessors.PublishedName; } }
        public string OEMID { get { return m_SessionParametersAccessors.OEMID; } }
        public bool IsPublishedApp { get { return m_SessionParametersAccessors.IsPublishedApp; } }
        public Enum_CTX_Shadow UserShadowSettings { get { return m_SessionParametersAccessors.UserShadowSettings; } }
        public string WDName { get { return m_SessionParametersAccessors.WDName; } }
        public string WdDLL { get { return m_SessionParametersAccessors.WdDLL; } }
        public string WsxDLL { get { return m_SessionParametersAccessors.WsxDLL; } }
        public string CfgDLL { get { return m_SessionParametersAccessors.CfgDLL; } }
        public string WdPrefix { get { return m_SessionParametersAccessors.WdPrefix; } }
        public int WdFlag { get { return m_SessionParametersAccessors.WdFlag; } }
        public int WdInputBufferLength { get { return m_SessionParametersAccessors.WdInputBufferLength; } }
        /// <summary>
        /// Sequence members return whatever reference the inner accessor gives; this wrapper takes
        /// no snapshot of its own, so enumerating later reflects what that sequence holds at that
        /// time.
        /// </summary>
        public IEnumerable<string> AppNames { get { return m_SessionParametersAccessors.AppNames; } }
        public int AGInUse { get { return m_SessionParametersAccessors.AGInUse; } }
        public string AGFarm { get { return m_SessionParametersAccessors.AGFarm; } }
        public IEnumerable<string> AGTags { get { return m_SessionParametersAccessors.AGTags; } }
        public string SessionSharingKey { get { return m_SessionParametersAccessors.SessionSharingKey; } }
        public App_State AppState { get { return m_SessionParametersAccessors.AppState; } }
        public string AppStateChangeTime { get { return m_SessionParametersAccessors.AppStateChangeTime; } }
        public bool WanScalersPresent { get { return m_SessionParametersAccessors.WanScalersPresent; } }
        public int SessionInPreLogoff { get { return m_SessionParametersAccessors.SessionInPreLogoff; } }
        public string CtxSessionKey { get { return m_SessionParametersAccessors.CtxSessionKey; } }
        public string UserSid { get { return m_SessionParametersAccessors.UserSid; } }
        public string UserLogonTime { get { return m_SessionParametersAccessors.UserLogonTime; } }
        public Session_State SessionState { get { return m_SessionParametersAccessors.SessionState; } }
        public bool IsBrokered { get { return m_SessionParametersAccessors.IsBrokered; } }
        public int RDSCalId { get { return m_SessionParametersAccessors.RDSCalId; } }
        public string ConnectedViaIpAddress { get { return m_SessionParametersAccessors.ConnectedViaIpAddress; } }
        public Ip_Address_Family ConnectedViaIpAddressFamily { get { return m_SessionParametersAccessors.ConnectedViaIpAddressFamily; } }
        public bool IsPassThrough { get { return m_SessionParametersAccessors.IsPassThrough; } }
        public bool IsAnonymousSession { get { return m_SessionParametersAccessors.IsAnonymousSession; } }
        public Connection_Mode ConnectionMode { get { return m_SessionParametersAccessors.ConnectionMode; } }
        public bool SessionToLingerAfterLastApp { get { return m_SessionParametersAccessors.SessionToLingerAfterLastApp; } }
        public string LegacySessionId { get { return m_SessionParametersAccessors.LegacySessionId; } }
        /// <summary>
        /// Last forwarder; any member added to ISessionParametersAccessors needs a matching line
        /// here that reads the same-named inner member, following the pattern above.
        /// </summary>
        public bool IsNsapAllowed { get { return m_SessionParametersAccessors.IsNsapAllowed; } }
    }
}
