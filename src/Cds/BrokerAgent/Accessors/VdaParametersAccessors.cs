/*
 * Exposes a fixed set of machine-phase agent settings as typed, read-only properties. Each
 * property carries a PolicySetting attribute that gives its location (BasePath plus Path), the
 * entry name (Value) and a default, and its getter reads the value through the inherited
 * FindSetting with a string key. A process-wide instance is created once through Initialize and
 * then reached through Settings, while the public constructors build separate instances for a
 * session ID, a session key, or explicit locking and caching choices. Initialize and every public
 * constructor assign their configuration before calling Init, and the properties are meant to be
 * read only after Init has run. Boolean settings are read as integers and compared with zero.
 */
using System;
using System.Collections.Generic;
using Obrotro.GroupPolicy.Accessors;

namespace Obrotro.Cds.BrokerAgent.Accessors
{
    /// <summary>
    /// Strongly typed wrapper for reading VDA policy settings.
    /// </summary>
    public class VdaParametersAccessors : PolicySettingsBase
    {
        /// <summary>
        /// Create and initialize the instance.
        /// This must be called before accessing any of the information.
        /// </summary>
        public static void Initialize()
        {
            // Delegates with preload off, so Caching is left as the private constructor leaves it
            // rather than being forced to Preload.
            Initialize(false);
        }

        /// <summary>
        /// Create and initialize the instance.
        /// This must be called before accessing any of the information.
        /// </summary>
        public static void Initialize(bool preload)
        {
            // Allows one successful call per process. A second call, with either argument, throws
            // instead of replacing an instance that callers may already hold.
            if (Settings != null)
            {
                throw new InvalidOperationException("VdaParametersAccessors.Initialize called repeatedly");
            }
            // Settings is assigned before Init runs, so if Init throws, the partly set up instance
            // stays in Settings and any later Initialize call fails the guard above.
            Settings = new VdaParametersAccessors();
            // Caching is changed after construction but before Init, so Init runs with Preload in
            // effect; when preload is false this step is skipped entirely.
            if (preload)
            {
                // Preload any settings that might need to be used when there isn't an active
                // user session.
                Settings.Caching = CacheSetting.Preload;
            }
            // Runs last so it sees the Caching value chosen above; the private constructor does
            // not call Init, which is why Initialize must.
            Settings.Init();
        }

        /// <summary>
        /// Return the singleton instance. If Initialize hasn't
        /// been called then this property will be null.
        /// </summary>
        public static VdaParametersAccessors Settings { get; private set; }

        /// <summary>
        /// Create a new instance that fetches information specific to
        /// the given session ID.
        /// </summary>
        public VdaParametersAccessors(int sessionId)
        {
            // Stored before Init so the instance is already tied to this session when
            // initialisation runs. These constructors never touch Settings, so any number of such
            // instances can exist alongside the singleton.
            ExplicitSession = sessionId;
            Init();
        }

        /// <summary>
        /// Create a new instance that fetches information specific to
        /// the given session key.
        /// </summary>
        public VdaParametersAccessors(Guid sessionKey)
        {
            // Same order as the session ID constructor: the key is set first and Init runs
            // afterwards.
            ExplicitSessionKey = sessionKey;
            Init();
        }

        /// <summary>
        /// Create a new instance that fetches policy, configured using the
        /// given settings for locking and caching behaviour.
        /// </summary>
        public VdaParametersAccessors(LockSetting locking, CacheSetting caching)
        {
            // Both choices are applied before Init, so the instance starts with the caller's
            // locking and caching instead of the values Initialize would set.
            Locking = locking;
            Caching = caching;
            Init();
        }

        /// <summary>
        /// Called only from Initialize within this class; it skips Init so that Initialize can
        /// adjust Caching first and then call Init itself.
        /// </summary>
        private VdaParametersAccessors()
        {
        }

        /// <summary>
        /// Each attribute names an entry (Value) under BasePath and Path, marks it Phase.Machine
        /// and supplies a default. The string passed to FindSetting follows the property name,
        /// which matches Value for this entry but not for every entry, for example
        /// AgentInstallFolder and the PvdStatus group.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "BrokerVersion", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string BrokerVersion
        {
            // Returns whatever FindSetting yields for the key; this getter does no trimming,
            // parsing or validation.
            get { return FindSetting<string>("BrokerVersion"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "DesktopCatalogId", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string DesktopCatalogId
        {
            get { return FindSetting<string>("DesktopCatalogId"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "DesktopCatalogName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string DesktopCatalogName
        {
            get { return FindSetting<string>("DesktopCatalogName"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "FarmId", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string FarmId
        {
            get { return FindSetting<string>("FarmId"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "FarmName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string FarmName
        {
            get { return FindSetting<string>("FarmName"); }
        }

        /// <summary>
        /// Id and Name settings (catalog, farm, group, hypervisor connection) are separate string
        /// properties, and nothing here checks that a pair agrees.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "DesktopGroupId", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string DesktopGroupId
        {
            get { return FindSetting<string>("DesktopGroupId"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "DesktopGroupName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string DesktopGroupName
        {
            get { return FindSetting<string>("DesktopGroupName"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "DesktopKind", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string DesktopKind
        {
            get { return FindSetting<string>("DesktopKind"); }
        }
        
        /// <summary>
        /// The attribute default is false, but the getter requests an int from FindSetting.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "HasValidLicense", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = false)]
        public bool HasValidLicense
        {
            // Any nonzero integer maps to true: a stored 1 or -1 both give true, and only 0 gives
            // false.
            get { return FindSetting<int>("HasValidLicense") != 0; }
        }
        
        /// <summary>
        /// Unlike the Pvd and credential int settings, which default to 0, this port defaults to
        /// 27000.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "LicenseServerPort", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = 27000)]
        public int LicenseServerPort
        {
            get { return FindSetting<int>("LicenseServerPort"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "LicenseServerName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string LicenseServerName
        {
            get { return FindSetting<string>("LicenseServerName"); }
        }
        
        /// <summary>
        /// Kept as the raw stored string; no date parsing happens here, so callers must interpret
        /// the format themselves.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "LicenseBurnInDate", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string LicenseBurnInDate
        {
            get { return FindSetting<string>("LicenseBurnInDate"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "LicensingModel", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string LicensingModel
        {
            get { return FindSetting<string>("LicensingModel"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "ProductLicenseName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string ProductLicenseName
        {
            get { return FindSetting<string>("ProductLicenseName"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "DesktopId", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string DesktopId
        {
            get { return FindSetting<string>("DesktopId"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "ProductEdition", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string ProductEdition
        {
            get { return FindSetting<string>("ProductEdition"); }
        }
        
        /// <summary>
        /// Enum settings default to default(RegisteredValues), which is the enum's zero value
        /// whether or not a named member has that value.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "Registered", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = default(RegisteredValues))]
        public RegisteredValues Registered
        {
            get { return FindSetting<RegisteredValues>("Registered"); }
        }
        
        /// <summary>
        /// Like Registered, this State entry has no PreviousState counterpart in this class.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "SiteDiscoveryMethod", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = default(SiteDiscoveryValues))]
        public SiteDiscoveryValues SiteDiscoveryMethod
        {
            get { return FindSetting<SiteDiscoveryValues>("SiteDiscoveryMethod"); }
        }
        
        /// <summary>
        /// Returned as a string, not a DateTime, so comparisons between this and
        /// PreviousRegisteredTime are text comparisons unless the caller parses them.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "RegisteredTime", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string RegisteredTime
        {
            get { return FindSetting<string>("RegisteredTime"); }
        }
        
        /// <summary>
        /// List settings default to a new empty string array, so the declared default is an empty
        /// sequence rather than null.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "DesktopTags", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = new string[] { })]
        public IEnumerable<string> DesktopTags
        {
            get { return FindSetting<IEnumerable<string>>("DesktopTags"); }
        }
        
        /// <summary>
        /// Stored and returned as a plain string; no host name checking is done here.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "RegisteredDdcFqdn", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string RegisteredDdcFqdn
        {
            get { return FindSetting<string>("RegisteredDdcFqdn"); }
        }
        
        /// <summary>
        /// Lives under State2 rather than State, but uses the same nonzero test as HasValidLicense
        /// and the property name as its key.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State2", Value = "InHighAvailabilityMode", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = false)]
        public bool InHighAvailabilityMode
        {
            get { return FindSetting<int>("InHighAvailabilityMode") != 0; }
        }

        /// <summary>
        /// Also under State2; neither State2 entry has a PreviousState counterpart.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State2", Value = "IdentityLocation", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string IdentityLocation
        {
            get { return FindSetting<string>("IdentityLocation"); }
        }
        
        /// <summary>
        /// The entry is Value "Location" under InstallData, but the getter asks FindSetting for
        /// "AgentInstallFolder", so here the key and the entry name differ.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "InstallData", Value = "Location", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string AgentInstallFolder
        {
            get { return FindSetting<string>("AgentInstallFolder"); }
        }
        
        /// <summary>
        /// The split differs from the rest of the class: VirtualDesktopAgent appears in Path
        /// instead of BasePath, and there is no State subpath.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "VirtualDesktopAgent", Value = "RemoteFxEnable", BasePath = "SOFTWARE\\Obrotro", Default = false)]
        public bool RemoteFxEnable
        {
            // Same integer-to-bool rule as the other flags: nonzero is true.
            get { return FindSetting<int>("RemoteFxEnable") != 0; }
        }
        
        /// <summary>
        /// Defaults to the zero value of CbpVersionEnum.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "CbpVersion", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = default(CbpVersionEnum))]
        public CbpVersionEnum CbpVersion
        {
            get { return FindSetting<CbpVersionEnum>("CbpVersion"); }
        }
        
        /// <summary>
        /// The property has the same name as its enum type; C# resolves this case, and inside
        /// default(...) the name means the type.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "BrokeredSessionMode", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = default(BrokeredSessionMode))]
        public BrokeredSessionMode BrokeredSessionMode
        {
            get { return FindSetting<BrokeredSessionMode>("BrokeredSessionMode"); }
        }
        
        /// <summary>
        /// Has no PreviousState counterpart, unlike most State entries.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "AgentOperationalMode", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = default(AgentOperationalMode))]
        public AgentOperationalMode AgentOperationalMode
        {
            get { return FindSetting<AgentOperationalMode>("AgentOperationalMode"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "HypervisorConnectionName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string HypervisorConnectionName
        {
            get { return FindSetting<string>("HypervisorConnectionName"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "HypervisorConnectionId", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string HypervisorConnectionId
        {
            get { return FindSetting<string>("HypervisorConnectionId"); }
        }
        
        /// <summary>
        /// Held as a free-form string rather than an enum, so no set of allowed values is enforced
        /// here.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "AssignmentType", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string AssignmentType
        {
            get { return FindSetting<string>("AssignmentType"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "ImageOutOfDate", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = false)]
        public bool ImageOutOfDate
        {
            // Nonzero is true; a stored 0 gives false.
            get { return FindSetting<int>("ImageOutOfDate") != 0; }
        }
        
        /// <summary>
        /// PreviousState mirrors most State entries, adding a Previous prefix to both the entry
        /// name and the FindSetting key, and each mirror keeps the type and default of its current
        /// counterpart. Registered, SiteDiscoveryMethod and AgentOperationalMode from State have no
        /// such counterpart here.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousBrokerVersion", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousBrokerVersion
        {
            get { return FindSetting<string>("PreviousBrokerVersion"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousDesktopCatalogId", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousDesktopCatalogId
        {
            get { return FindSetting<string>("PreviousDesktopCatalogId"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousDesktopCatalogName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousDesktopCatalogName
        {
            get { return FindSetting<string>("PreviousDesktopCatalogName"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousFarmId", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousFarmId
        {
            get { return FindSetting<string>("PreviousFarmId"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousFarmName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousFarmName
        {
            get { return FindSetting<string>("PreviousFarmName"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousDesktopGroupId", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousDesktopGroupId
        {
            get { return FindSetting<string>("PreviousDesktopGroupId"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousDesktopGroupName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousDesktopGroupName
        {
            get { return FindSetting<string>("PreviousDesktopGroupName"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousDesktopKind", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousDesktopKind
        {
            get { return FindSetting<string>("PreviousDesktopKind"); }
        }
        
        /// <summary>
        /// As with HasValidLicense, an int is read and compared with zero despite the false default
        /// in the attribute.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousHasValidLicense", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = false)]
        public bool PreviousHasValidLicense
        {
            get { return FindSetting<int>("PreviousHasValidLicense") != 0; }
        }
        
        /// <summary>
        /// Keeps the same 27000 default as LicenseServerPort.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousLicenseServerPort", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = 27000)]
        public int PreviousLicenseServerPort
        {
            get { return FindSetting<int>("PreviousLicenseServerPort"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousLicenseServerName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousLicenseServerName
        {
            get { return FindSetting<string>("PreviousLicenseServerName"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousLicenseBurnInDate", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousLicenseBurnInDate
        {
            get { return FindSetting<string>("PreviousLicenseBurnInDate"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousLicensingModel", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousLicensingModel
        {
            get { return FindSetting<string>("PreviousLicensingModel"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousProductLicenseName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousProductLicenseName
        {
            get { return FindSetting<string>("PreviousProductLicenseName"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousDesktopId", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousDesktopId
        {
            get { return FindSetting<string>("PreviousDesktopId"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousProductEdition", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousProductEdition
        {
            get { return FindSetting<string>("PreviousProductEdition"); }
        }
        
        /// <summary>
        /// Defaults to the zero value of CbpVersionEnum, matching CbpVersion.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousCbpVersion", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = default(CbpVersionEnum))]
        public CbpVersionEnum PreviousCbpVersion
        {
            get { return FindSetting<CbpVersionEnum>("PreviousCbpVersion"); }
        }
        
        /// <summary>
        /// Uses the BrokeredSessionMode enum type and its zero default, like the current
        /// BrokeredSessionMode property.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousBrokeredSessionMode", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = default(BrokeredSessionMode))]
        public BrokeredSessionMode PreviousBrokeredSessionMode
        {
            get { return FindSetting<BrokeredSessionMode>("PreviousBrokeredSessionMode"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousRegisteredTime", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousRegisteredTime
        {
            get { return FindSetting<string>("PreviousRegisteredTime"); }
        }
        
        /// <summary>
        /// Defaults to an empty string array, like DesktopTags.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousDesktopTags", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = new string[] { })]
        public IEnumerable<string> PreviousDesktopTags
        {
            get { return FindSetting<IEnumerable<string>>("PreviousDesktopTags"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousHypervisorConnectionName", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousHypervisorConnectionName
        {
            get { return FindSetting<string>("PreviousHypervisorConnectionName"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousHypervisorConnectionId", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousHypervisorConnectionId
        {
            get { return FindSetting<string>("PreviousHypervisorConnectionId"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousAssignmentType", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousAssignmentType
        {
            get { return FindSetting<string>("PreviousAssignmentType"); }
        }
        
        /// <summary>
        /// Nonzero is true, as for ImageOutOfDate.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousImageOutOfDate", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = false)]
        public bool PreviousImageOutOfDate
        {
            get { return FindSetting<int>("PreviousImageOutOfDate") != 0; }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousRegisteredDdcFqdn", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PreviousRegisteredDdcFqdn
        {
            get { return FindSetting<string>("PreviousRegisteredDdcFqdn"); }
        }
        
        /// <summary>
        /// In every PvdStatus property the entry names are short (Status, PercentDone, ErrorText,
        /// EstimatedTime) while the FindSetting keys are longer, so key and Value always differ
        /// within this group. The property again shares its name with its enum type.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PvdStatus", Value = "Status", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = default(PvdStatus))]
        public PvdStatus PvdStatus
        {
            get { return FindSetting<PvdStatus>("PvdStatus"); }
        }
        
        /// <summary>
        /// Defaults to 0 and is returned as read; nothing here clamps it to a 0 to 100 range.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PvdStatus", Value = "PercentDone", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = 0)]
        public int PvdPercentDone
        {
            get { return FindSetting<int>("PvdPercentDone"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PvdStatus", Value = "ErrorText", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = "")]
        public string PvdErrorText
        {
            get { return FindSetting<string>("PvdErrorText"); }
        }
        
        /// <summary>
        /// Returned as an int defaulting to 0; no time unit or conversion is applied here.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PvdStatus", Value = "EstimatedTime", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = 0)]
        public int PvdEstimatedTimeToCompletion
        {
            get { return FindSetting<int>("PvdEstimatedTimeToCompletion"); }
        }
        
        /// <summary>
        /// These entries use the StackAgentInfo base path instead of VirtualDesktopAgent;
        /// SessionMode reuses the BrokeredSessionMode enum and its zero default.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "StackInfo", Value = "SessionMode", BasePath = "SOFTWARE\\Obrotro\\StackAgentInfo", Default = default(BrokeredSessionMode))]
        public BrokeredSessionMode SessionMode
        {
            get { return FindSetting<BrokeredSessionMode>("SessionMode"); }
        }
        
        /// <summary>
        /// Integer setting defaulting to 0, read from StackInfo.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "StackInfo", Value = "MaxCredSecAlg", BasePath = "SOFTWARE\\Obrotro\\StackAgentInfo", Default = 0)]
        public int MaxCredSecAlg
        {
            get { return FindSetting<int>("MaxCredSecAlg"); }
        }
        
        /// <summary>
        /// Reads from AgentInfo under the same base path, not from StackInfo, and also defaults to
        /// 0.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "AgentInfo", Value = "NegCredSecAlg", BasePath = "SOFTWARE\\Obrotro\\StackAgentInfo", Default = 0)]
        public int NegCredSecAlg
        {
            get { return FindSetting<int>("NegCredSecAlg"); }
        }
        
        /// <summary>
        /// Both feature lists default to empty string arrays and are exposed as
        /// IEnumerable&lt;string&gt;, so callers get no count or indexing without enumerating.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "DefinedFeatures", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = new string[] { })]
        public IEnumerable<string> DefinedFeatures
        {
            get { return FindSetting<IEnumerable<string>>("DefinedFeatures"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "State", Value = "EnabledFeatures", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = new string[] { })]
        public IEnumerable<string> EnabledFeatures
        {
            get { return FindSetting<IEnumerable<string>>("EnabledFeatures"); }
        }
        
        /// <summary>
        /// Previous feature lists follow the same Previous prefix rule and empty-array default as
        /// the current lists.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousDefinedFeatures", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = new string[] { })]
        public IEnumerable<string> PreviousDefinedFeatures
        {
            get { return FindSetting<IEnumerable<string>>("PreviousDefinedFeatures"); }
        }
        
        [PolicySetting(Phase = Phase.Machine, Path = "PreviousState", Value = "PreviousEnabledFeatures", BasePath = "SOFTWARE\\Obrotro\\VirtualDesktopAgent", Default = new string[] { })]
        public IEnumerable<string> PreviousEnabledFeatures
        {
            get { return FindSetting<IEnumerable<string>>("PreviousEnabledFeatures"); }
        }
    }
}
