/*
 * Exposes the values stored for one session under Software\Obrotro\Ica\Session as typed read-only
 * properties. Each property carries a PolicySetting attribute that names the stored value, its
 * default and the session phase, and reads through FindSetting from PolicySettingsBase. A caller
 * gets an instance in one of two ways: the static Initialize pair builds one shared Settings
 * object, with optional preload caching, or a public constructor targets an explicit session id, a
 * session key, or given locking and caching settings. Every public path calls Init before any
 * property is read. Flags are stored as integers and tested against zero, and AppNames splits a
 * comma-separated string.
 */
namespace Obrotro.Cds.BrokerAgent.Accessors
{
    using System;
    using System.Collections.Generic;
    using Obrotro.GroupPolicy.Accessors;

    public class SessionParametersAccessors : PolicySettingsBase
    {
        /// <summary>
        /// The process-wide instance. It stays null until Initialize runs and is then set once,
        /// because the private setter leaves Initialize as the only writer.
        /// </summary>
        public static SessionParametersAccessors Settings { get; private set; }

        /// <summary>
        /// Keeps whatever Caching value the base class starts with, because preload is false and
        /// Initialize(bool) then skips the Caching assignment.
        /// </summary>
        public static void Initialize()
        {
            Initialize(preload: false);
        }

        /// <summary>
        /// Order matters here: the private constructor does not call Init, so Caching must be set
        /// first and Init called last for the preload choice to take effect. A second call throws
        /// InvalidOperationException whatever preload was passed the first time. Settings is
        /// assigned before Init runs, so if Init throws, Settings still holds the half-built object
        /// and a retry also throws.
        /// </summary>
        public static void Initialize(bool preload)
        {
            if (Settings != null)
            {
                throw new InvalidOperationException("SessionParametersAccessors.Initialize called repeatedly");
            }

            Settings = new SessionParametersAccessors();
            // Only true switches Caching to Preload; false leaves the base class's caching choice
            // untouched.
            if (preload == true)
            {
                Settings.Caching = CacheSetting.Preload;
            }
            Settings.Init();
        }

        /// <summary>
        /// Builds an instance for one given session id. It is independent of the shared Settings,
        /// so any number can exist alongside it, and each one runs its own Init.
        /// </summary>
        public SessionParametersAccessors(int sessionId)
        {
            this.ExplicitSession = sessionId;
            this.Init();
        }

        /// <summary>
        /// Same as the session-id constructor, but the session is chosen by its Guid key through
        /// ExplicitSessionKey instead.
        /// </summary>
        public SessionParametersAccessors(Guid sessionKey)
        {
            this.ExplicitSessionKey = sessionKey;
            this.Init();
        }

        /// <summary>
        /// Sets neither ExplicitSession nor ExplicitSessionKey. It only sets the locking and
        /// caching modes, both before Init so that Init sees them.
        /// </summary>
        public SessionParametersAccessors(LockSetting locking, CacheSetting caching)
        {
            this.Locking = locking;
            this.Caching = caching;
            this.Init();
        }

        /// <summary>
        /// Used only by Initialize. It leaves the object un-initialised, so Initialize can adjust
        /// Caching before calling Init itself.
        /// </summary>
        private SessionParametersAccessors()
        {
        }

        /// <summary>
        /// Every property below follows this pattern: Phase.Session, an empty Path and the same
        /// BasePath. Value names the stored entry and Default gives the attribute's fallback, typed
        /// to match the property.
        /// </summary>
        [PolicySetting(Phase = Phase.Session, Path = "", Value = "SessionGUID", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string SessionGUID => FindSetting<string>("SessionGUID");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientName", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string ClientName => FindSetting<string>("ClientName");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="DomainName", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string DomainName => FindSetting<string>("DomainName");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="UserName", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string UserName => FindSetting<string>("UserName");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="WorkDirectory", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string WorkDirectory => FindSetting<string>("WorkDirectory");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="InitialProgram", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string InitialProgram => FindSetting<string>("InitialProgram");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="DesktopName", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string DesktopName => FindSetting<string>("DesktopName");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientAddress", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string ClientAddress => FindSetting<string>("ClientAddress");
        // used to indicate what directory contains the client files on versions prior to the PLAIC Core Win32 client 11.2.0
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientDirectory", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string ClientDirectory => FindSetting<string>("ClientDirectory");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientLicense", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string ClientLicense => FindSetting<string>("ClientLicense");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientType", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string ClientType => FindSetting<string>("ClientType");
        // PLAIC Core client version 11.2.0 onwards, if the client has provided something valid. Format: 11.2.0.40 (same as Receiver)
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientVersion", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string ClientVersion => FindSetting<string>("ClientVersion");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="AudioDriverName", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string AudioDriverName => FindSetting<string>("AudioDriverName");
        /// <summary>
        /// The value is read as Int32 and any non-zero number counts as true, so 1 or -1 both give
        /// true and only 0 gives false. The other flag properties further down use the same test.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="INetClient", BasePath = @"Software\Obrotro\Ica\Session", Default = false)]
        public bool InternetClient => (FindSetting<Int32>("InternetClient") != 0);
        /// <summary>
        /// Read straight as the Encryption_Level enum, with ENC_NONE as the declared default. No
        /// range check happens here, so the value comes back as FindSetting converts it.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="EncryptionLevel", BasePath = @"Software\Obrotro\Ica\Session", Default = Encryption_Level.ENC_NONE)]
        public Encryption_Level EncryptionLevel => FindSetting<Encryption_Level>("EncryptionLevel");
        /// <summary>
        /// Uses INVALID as the declared default, so a caller can tell when no family was recorded.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientAddressFamily", BasePath = @"Software\Obrotro\Ica\Session", Default = Ip_Address_Family.INVALID)]
        public Ip_Address_Family ClientAddressFamily => FindSetting<Ip_Address_Family>("ClientAddressFamily");
        // not validated fro RDP61, may be ignored for RDP
        [PolicySetting(Phase=Phase.Session, Path = "", Value="VRes", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int VRes => FindSetting<int>("VRes");
        // not validated fro RDP61, may be ignored for RDP
        [PolicySetting(Phase=Phase.Session, Path = "", Value="HRes", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int HRes => FindSetting<int>("HRes");
        /// <summary>
        /// ColorDepth and NegotiatedColorDepth are separate entries. Both default to 0 and are
        /// returned without comparing one against the other.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ColorDepth", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int ColorDepth => FindSetting<int>("ColorDepth");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="NegotiatedColorDepth", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int NegotiatedColorDepth => FindSetting<int>("NegotiatedColorDepth");
        /// <summary>
        /// Plain integer with a default of 0. Like the other numeric entries here, it is returned
        /// as read with no validation.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="SerialNumber", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int SerialNumber => FindSetting<int>("SerialNumber");
        /// <summary>
        /// Declared default is PROT_NONE, so an unset protocol reads as that enum member.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ProtocolType", BasePath = @"Software\Obrotro\Ica\Session", Default = Protocol.PROT_NONE)]
        public Protocol ProtocolType => FindSetting<Protocol>("ProtocolType");
        // not validated fro RDP61, may be ignored for RDP
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientBuildNumber", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int ClientBuildNumber => FindSetting<int>("ClientBuildNumber");
        /// <summary>
        /// ClientHardwareId and ClientProductId are integers defaulting to 0, returned without
        /// interpretation.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientHardwareId", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int ClientHardwareId => FindSetting<int>("ClientHardwareId");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientProductId", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int ClientProductId => FindSetting<int>("ClientProductId");
        // not validated for RDP61, may be ignored for RDP
        [PolicySetting(Phase=Phase.Session, Path = "", Value="OutBufCountHost", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int OutBufCountHost => FindSetting<int>("OutBufCountHost");
        // not validated for RDP61, may be ignored for RDP
        [PolicySetting(Phase=Phase.Session, Path = "", Value="OutBufCountClient", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int OutBufCountClient => FindSetting<int>("OutBufCountClient");
        // not validated for RDP61, may be ignored for RDP
        [PolicySetting(Phase=Phase.Session, Path = "", Value="OutBufLength", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int OutBufLength => FindSetting<int>("OutBufLength");
        /// <summary>
        /// Keyboard layout and code page come back as raw integers with a default of 0; they are
        /// not mapped to culture objects here.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="KeyboardLayout", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int KeyboardLayout => FindSetting<int>("KeyboardLayout");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ClientCodePage", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int ClientCodePage => FindSetting<int>("ClientCodePage");
        /// <summary>
        /// The UIModule entries expose version, flags, font smoothing and preferred icon depth as
        /// raw integers; none of them is decoded into bit fields or enums in this class.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="UIModuleVersionH", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int UIModuleVersionH => FindSetting<int>("UIModuleVersionH");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="UIModuleFlags", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int UIModuleFlags => FindSetting<int>("UIModuleFlags");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="UIFontSmoothing", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int UIFontSmoothingType => FindSetting<int>("UIFontSmoothingType");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="UIPreferredIconBPP", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int UIPreferredIconBPP => FindSetting<int>("UIPreferredIconBPP");
        /// <summary>
        /// WDModuleVersionH and WDICABUfferLength are raw integers with a default of 0, keeping the
        /// stored spelling of their names.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="WDModuleVersionH", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int WDModuleVersionH => FindSetting<int>("WDModuleVersionH");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="WDICABUfferLength", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int WDICABUfferLength => FindSetting<int>("WDICABUfferLength");
        /// <summary>
        /// PublishedName and OEMID are plain strings defaulting to empty.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="PublishedName", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string PublishedName => FindSetting<string>("PublishedName");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="OEMID", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string OEMID => FindSetting<string>("OEMID");
        // Yes that means PUBLISHED APP
        [PolicySetting(Phase=Phase.Session, Path = "", Value="fPublishedApp", BasePath = @"Software\Obrotro\Ica\Session", Default = false)]
        public bool IsPublishedApp => (FindSetting<Int32>("IsPublishedApp") != 0);
        /// <summary>
        /// Declared default is SHADOW_DEFAULT, returned as the Enum_CTX_Shadow type.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="UserShadowSettings", BasePath = @"Software\Obrotro\Ica\Session", Default = Enum_CTX_Shadow.SHADOW_DEFAULT)]
        public Enum_CTX_Shadow UserShadowSettings => FindSetting<Enum_CTX_Shadow>("UserShadowSettings");
        /// <summary>
        /// The WD, Wsx and Cfg entries are returned as stored strings. No path resolution or file
        /// check takes place here.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="WDName", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string WDName => FindSetting<string>("WDName");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="WdDLL", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string WdDLL => FindSetting<string>("WdDLL");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="WsxDLL", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string WsxDLL => FindSetting<string>("WsxDLL");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="CfgDLL", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string CfgDLL => FindSetting<string>("CfgDLL");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="WdPrefix", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string WdPrefix => FindSetting<string>("WdPrefix");
        /// <summary>
        /// WdFlag and WdInputBufferLength are raw integers defaulting to 0.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="WdFlag", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int WdFlag => FindSetting<int>("WdFlag");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="WdInputBufferLength", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int WdInputBufferLength => FindSetting<int>("WdInputBufferLength");
        /// <summary>
        /// The value is stored as one string but exposed as a sequence, unlike AGTags, which is
        /// read directly as a sequence.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="AppNames", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public IEnumerable<string> AppNames
        {
            get 
            { 
                // Read once per property access; nothing is kept on the instance by this getter.
                string s = FindSetting<string>("AppNames");
                // A null or empty value yields an empty array, so callers can enumerate the result
                // without a null check.
                if (!string.IsNullOrEmpty(s))
                {
                    // Splits on commas with no trimming and no removal of empty entries. For
                    // example "a,b" gives two names, "a, b" gives "a" and " b", and "a,,b" gives
                    // three entries with an empty one in the middle.
                    return s.Split(',');
                }
                // A fresh empty array is returned on every call where nothing is stored.
                return new string[] {};
            }
        }
        /// <summary>
        /// An integer, not a boolean, so callers compare it themselves instead of getting a
        /// non-zero test.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="AGInUse", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int AGInUse => FindSetting<int>("AGInUse");
        /// <summary>
        /// AGFarm is a plain string defaulting to empty.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="AGFarm", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string AGFarm => FindSetting<string>("AGFarm");

        /// <summary>
        /// Declared default is an empty string array, and the value is requested directly as
        /// IEnumerable&lt;string&gt;. Whatever FindSetting returns is passed through without
        /// splitting or copying.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="AGTags", BasePath = @"Software\Obrotro\Ica\Session", Default = new string[]{})]
        public IEnumerable<string> AGTags => FindSetting<IEnumerable<string>>("AGTags");

        /// <summary>
        /// Plain string defaulting to empty; no format is checked here.
        /// </summary>
        [PolicySetting(Phase = Phase.Session, Path = "", Value = "SessionSharingKey", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string SessionSharingKey => FindSetting<string>("SessionSharingKey");

        /// <summary>
        /// Declared default is STATE_FAILED, so an unset entry reads as a failed state rather than
        /// a neutral one.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="AppState", BasePath = @"Software\Obrotro\Ica\Session", Default = App_State.STATE_FAILED)]
        public App_State AppState => FindSetting<App_State>("AppState");
        /// <summary>
        /// Kept as a string. No date parsing happens here, so the format is whatever was stored.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="AppStateChangeTime", BasePath=@"Software\Obrotro\Ica\Session", Default="")]
        public string AppStateChangeTime => FindSetting<string>("AppStateChangeTime");
        /// <summary>
        /// Non-zero integer means true, as with the other flags.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="WanScalersPresent", BasePath = @"Software\Obrotro\Ica\Session", Default = false)]
        public bool WanScalersPresent => (FindSetting<Int32>("WanScalersPresent") != 0);
        /// <summary>
        /// An integer rather than a flag, so any non-zero meaning is left to the caller.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="SessionInPreLogoff", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int SessionInPreLogoff => FindSetting<int>("SessionInPreLogoff");
        /// <summary>
        /// CtxSessionKey and UserSid are strings defaulting to empty; neither is parsed into a Guid
        /// or a security identifier here.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="CtxSessionKey", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string CtxSessionKey => FindSetting<string>("CtxSessionKey");
        [PolicySetting(Phase=Phase.Session, Path = "", Value="UserSid", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string UserSid => FindSetting<string>("UserSid");
        /// <summary>
        /// Returned as the stored string with no time conversion.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="UserLogonTime", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string UserLogonTime => FindSetting<string>("UserLogonTime");
        /// <summary>
        /// Declared default is STATE_NONE, returned as Session_State.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="SessionState", BasePath = @"Software\Obrotro\Ica\Session", Default = Session_State.STATE_NONE)]
        public Session_State SessionState => FindSetting<Session_State>("SessionState");
        /// <summary>
        /// Non-zero integer means the session counts as brokered.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="IsBrokered", BasePath = @"Software\Obrotro\Ica\Session", Default = false)]
        public bool IsBrokered => (FindSetting<Int32>("IsBrokered") != 0);
        /// <summary>
        /// Integer with a default of 0, returned as read.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="RDSCalId", BasePath = @"Software\Obrotro\Ica\Session", Default = 0)]
        public int RDSCalId => FindSetting<int>("RDSCalId");
        /// <summary>
        /// Kept as a string, paired with the address family entry that follows it; the two are not
        /// checked against each other.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ConnectedViaIpAddress", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string ConnectedViaIpAddress => FindSetting<string>("ConnectedViaIpAddress");
        /// <summary>
        /// Uses INVALID as the declared default, like ClientAddressFamily.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ConnectedViaIpAddressFamily", BasePath = @"Software\Obrotro\Ica\Session", Default = Ip_Address_Family.INVALID)]
        public Ip_Address_Family ConnectedViaIpAddressFamily => FindSetting<Ip_Address_Family>("ConnectedViaIpAddressFamily");
        /// <summary>
        /// IsPassThrough and IsAnonymousSession are both integer-backed flags, where any non-zero
        /// value gives true.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="IsPassThrough", BasePath = @"Software\Obrotro\Ica\Session", Default = false)]
        public bool IsPassThrough => (FindSetting<Int32>("IsPassThrough") != 0);
        [PolicySetting(Phase=Phase.Session, Path = "", Value="IsAnonymousSession", BasePath = @"Software\Obrotro\Ica\Session", Default = false)]
        public bool IsAnonymousSession => (FindSetting<Int32>("IsAnonymousSession") != 0);
        /// <summary>
        /// Declared default is CONN_MODE_UNKNOWN.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="ConnectionMode", BasePath = @"Software\Obrotro\Ica\Session", Default = Connection_Mode.CONN_MODE_UNKNOWN)]
        public Connection_Mode ConnectionMode => FindSetting<Connection_Mode>("ConnectionMode");
        /// <summary>
        /// Integer-backed flag, where non-zero means true.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="SessionToLingerAfterLastApp", BasePath = @"Software\Obrotro\Ica\Session", Default = false)]
        public bool SessionToLingerAfterLastApp => (FindSetting<Int32>("SessionToLingerAfterLastApp") != 0);
        /// <summary>
        /// Returned as a string even though it is named as an id, so it is not converted to a
        /// number.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="LegacySessionId", BasePath = @"Software\Obrotro\Ica\Session", Default = "")]
        public string LegacySessionId => FindSetting<string>("LegacySessionId");
        /// <summary>
        /// Integer-backed flag, where non-zero means true, and the last setting the class exposes.
        /// </summary>
        [PolicySetting(Phase=Phase.Session, Path = "", Value="IsNsapAllowed", BasePath = @"Software\Obrotro\Ica\Session", Default = false)]
        public bool IsNsapAllowed => (FindSetting<Int32>("IsNsapAllowed") != 0);


    }
}
