/*
 * Declares read-only, typed views of stored agent settings. Each view is disposable and extends
 * IPolicySettingsBase, and a settings factory makes it with a lock and a cache choice. The agent
 * core reads controller registration values from the virtual desktop agent view. Writes go by
 * setting name through a policy writer typed with the view, for example
 * SetSetting<IVdaParametersAccessors>("FarmName", ...), so a setting's name and the property's
 * name are expected to match. QueryManagerCBPv1 also finds IVdaParametersAccessors properties by
 * their exact names, so these names form part of what a controller can query.
 */
using System;
using System.Collections.Generic;
using Obrotro.GroupPolicy.Accessors;

namespace Obrotro.Cds.BrokerAgent.Accessors
{
    public interface IAgentParametersAccessors : IPolicySettingsBase, IDisposable
    {
        bool TraceSessionParameters { get; }
        bool TraceLoadBalancingGroupPolicy { get; }
        bool TraceLoadBalancing { get; }
        bool TraceNotifications { get; }
    }

    /// <summary>
    /// The controller's CBP v1 Get looks each requested name up here by reflection and turns the
    /// value into text with Convert.ToString. A name with no matching public property is skipped,
    /// and renaming a property stops queries for the old name from being answered.
    /// </summary>
    public interface IVdaParametersAccessors : IPolicySettingsBase, IDisposable
    {
        string BrokerVersion { get; }
        string DesktopCatalogId { get; }
        /// <summary>
        /// ConfigurationManagerService.Set writes DesktopCatalogName, FarmName and DesktopGroupName
        /// from the controller's worker settings, and writes an empty string where a name is null.
        /// </summary>
        string DesktopCatalogName { get; }
        string FarmId { get; }
        string FarmName { get; }
        string DesktopGroupId { get; }
        string DesktopGroupName { get; }
        string DesktopKind { get; }
        bool HasValidLicense { get; }
        int LicenseServerPort { get; }
        string LicenseServerName { get; }
        string LicenseBurnInDate { get; }
        string LicensingModel { get; }
        string ProductLicenseName { get; }
        string DesktopId { get; }
        string ProductEdition { get; }
        /// <summary>
        /// Set to the integer value of RegisteredValues.Registered when a controller accepts
        /// registration.
        /// </summary>
        RegisteredValues Registered { get; }
        SiteDiscoveryValues SiteDiscoveryMethod { get; }
        string RegisteredTime { get; }
        IEnumerable<string> DesktopTags { get; }
        /// <summary>
        /// Written with the accepting controller's ControllerDns during registration.
        /// </summary>
        string RegisteredDdcFqdn { get; }
        bool InHighAvailabilityMode { get; }
        string IdentityLocation { get; }
        string AgentInstallFolder { get; }
        bool RemoteFxEnable { get; }
        CbpVersionEnum CbpVersion { get; }
        BrokeredSessionMode BrokeredSessionMode { get; }
        AgentOperationalMode AgentOperationalMode { get; }
        string HypervisorConnectionName { get; }
        string HypervisorConnectionId { get; }
        string AssignmentType { get; }
        bool ImageOutOfDate { get; }
        string PreviousBrokerVersion { get; }
        string PreviousDesktopCatalogId { get; }
        string PreviousDesktopCatalogName { get; }
        string PreviousFarmId { get; }
        string PreviousFarmName { get; }
        string PreviousDesktopGroupId { get; }
        string PreviousDesktopGroupName { get; }
        string PreviousDesktopKind { get; }
        bool PreviousHasValidLicense { get; }
        int PreviousLicenseServerPort { get; }
        string PreviousLicenseServerName { get; }
        string PreviousLicenseBurnInDate { get; }
        string PreviousLicensingModel { get; }
        string PreviousProductLicenseName { get; }
        string PreviousDesktopId { get; }
        string PreviousProductEdition { get; }
        CbpVersionEnum PreviousCbpVersion { get; }
        BrokeredSessionMode PreviousBrokeredSessionMode { get; }
        string PreviousRegisteredTime { get; }
        IEnumerable<string> PreviousDesktopTags { get; }
        string PreviousHypervisorConnectionName { get; }
        string PreviousHypervisorConnectionId { get; }
        string PreviousAssignmentType { get; }
        bool PreviousImageOutOfDate { get; }
        string PreviousRegisteredDdcFqdn { get; }
        PvdStatus PvdStatus { get; }
        int PvdPercentDone { get; }
        string PvdErrorText { get; }
        int PvdEstimatedTimeToCompletion { get; }
        BrokeredSessionMode SessionMode { get; }
        int MaxCredSecAlg { get; }
        int NegCredSecAlg { get; }
        IEnumerable<string> DefinedFeatures { get; }
        IEnumerable<string> EnabledFeatures { get; }
        IEnumerable<string> PreviousDefinedFeatures { get; }
        IEnumerable<string> PreviousEnabledFeatures { get; }
    }

    public interface ISessionParametersAccessors : IPolicySettingsBase, IDisposable
    {
        string SessionGUID { get; }
        string ClientName { get; }
        string DomainName { get; }
        string UserName { get; }
        string WorkDirectory { get; }
        string InitialProgram { get; }
        string DesktopName { get; }
        string ClientAddress { get; }
        string ClientDirectory { get; }
        string ClientLicense { get; }
        string ClientType { get; }
        string ClientVersion { get; }
        string AudioDriverName { get; }
        bool InternetClient { get; }
        Encryption_Level EncryptionLevel { get; }
        Ip_Address_Family ClientAddressFamily { get; }
        int VRes { get; }
        int HRes { get; }
        int ColorDepth { get; }
        int NegotiatedColorDepth { get; }
        int SerialNumber { get; }
        Protocol ProtocolType { get; }
        int ClientBuildNumber { get; }
        int ClientHardwareId { get; }
        int ClientProductId { get; }
        int OutBufCountHost { get; }
        int OutBufCountClient { get; }
        int OutBufLength { get; }
        int KeyboardLayout { get; }
        int ClientCodePage { get; }
        int UIModuleVersionH { get; }
        int UIModuleFlags { get; }
        int UIFontSmoothingType { get; }
        int UIPreferredIconBPP { get; }
        int WDModuleVersionH { get; }
        int WDICABUfferLength { get; }
        string PublishedName { get; }
        string OEMID { get; }
        bool IsPublishedApp { get; }
        Enum_CTX_Shadow UserShadowSettings { get; }
        string WDName { get; }
        string WdDLL { get; }
        string WsxDLL { get; }
        string CfgDLL { get; }
        string WdPrefix { get; }
        int WdFlag { get; }
        int WdInputBufferLength { get; }
        IEnumerable<string> AppNames { get; }
        int AGInUse { get; }
        string AGFarm { get; }
        IEnumerable<string> AGTags { get; }
        string SessionSharingKey { get; }
        App_State AppState { get; }
        string AppStateChangeTime { get; }
        bool WanScalersPresent { get; }
        int SessionInPreLogoff { get; }
        string CtxSessionKey { get; }
        string UserSid { get; }
        string UserLogonTime { get; }
        Session_State SessionState { get; }
        bool IsBrokered { get; }
        int RDSCalId { get; }
        string ConnectedViaIpAddress { get; }
        Ip_Address_Family ConnectedViaIpAddressFamily { get; }
        bool IsPassThrough { get; }
        bool IsAnonymousSession { get; }
        Connection_Mode ConnectionMode { get; }
        bool SessionToLingerAfterLastApp { get; }
        string LegacySessionId { get; }
        bool IsNsapAllowed { get; }
    }

    /// <summary>
    /// Supplies what BrokerAgent.Register needs to find controllers; the agent reads it through a
    /// fresh accessor made with LockSetting.None.
    /// </summary>
    public interface IVirtualDesktopAgentAccessors : IPolicySettingsBase, IDisposable
    {
        string SiteGUID { get; }
        bool OnlyUseIPv6ControllerRegistration { get; }
        string ControllerRegistrationIPv6Netmask { get; }
        /// <summary>
        /// One string of names that Register splits on spaces and commas, dropping empty entries.
        /// For example, "ddc1, ddc2 ddc3" gives three controllers; null or empty gives none, and
        /// then Register returns false.
        /// </summary>
        string Controllers { get; }
        /// <summary>
        /// Split the same way as Controllers. When the split leaves nothing, Register passes null
        /// rather than an empty list to the farm.
        /// </summary>
        string ControllerSIDs { get; }
        /// <summary>
        /// Used both as the farm's registration port and as the value that GetControllerPortNumber
        /// reports.
        /// </summary>
        int ControllerRegistrationPort { get; }
        bool EnableAutoUpdateOfControllers { get; }
        bool CPUUsageMonitoring_Enable { get; }
        int CPUUsageMonitoring_Threshold { get; }
        int CPUUsageMonitoring_Period { get; }
        bool ICALatencyMonitoring_Enable { get; }
        int ICALatencyMonitoring_Threshold { get; }
        int ICALatencyMonitoring_Period { get; }
        bool ProfileLoadTimeMonitoring_Enable { get; }
        int ProfileLoadTimeMonitoring_Threshold { get; }
        bool EnableResourceMonitoring { get; }
        bool EnableProcessMonitoring { get; }
        int EnableAppFailureMonitoring { get; }
        bool EnableWorkstationVDAFaultMonitoring { get; }
        string AppFailureExclusionList { get; }
    }
}
