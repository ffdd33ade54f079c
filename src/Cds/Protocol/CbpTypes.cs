// The plain protocol types that the agent's managers work with; the CBP proxies convert them to
// and from the protobuf messages of Obrotro.Cds.LegacyCbp.CBPTypes.
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;

namespace Obrotro.Cds.Protocol.Cbp
{
    /// <summary>
    /// All three strings are unvalidated, and any of them may be null.
    /// </summary>
    public class EndpointReference
    {
        public string Address { get; set; }
        public string Binding { get; set; }
        public string Contract { get; set; }
    }

    /// <summary>
    /// Endpoints starts out null, like every collection property in these types, so readers must
    /// null-check it.
    /// </summary>
    public class ServiceReference
    {
        public IList<EndpointReference> Endpoints { get; set; }
    }

    /// <summary>
    /// Data belongs to the XmlDocument that created it, so placing it in another document requires
    /// ImportNode.
    /// </summary>
    public class CapabilityDescription
    {
        public Capability Name { get; set; }
        public XmlElement Data { get; set; }
    }

    /// <summary>
    /// The count defaults to 0. Instances are stored as dictionary values keyed by string, in
    /// SessionData.Applications and AppChangeRequest.Applications.
    /// </summary>
    public class SessionApplication
    {
        public int Instances { get; set; }
    }

    /// <summary>
    /// QueryAllSessionsResult embeds a complete QueryAllSessionsReply, so a registration can carry
    /// a snapshot of all sessions. TransactionId defaults to Guid.Empty.
    /// </summary>
    public class RegisterRequest
    {
        public string Id { get; set; }
        public RegisterReason Reason { get; set; }
        public IList<ServiceReference> ReplicasTried { get; set; }
        public ServiceReference CurrentReplica { get; set; }
        public IList<ServiceReference> Services { get; set; }
        public IList<CapabilityDescription> Capabilities { get; set; }
        public IList<string> WorkerCapabilities { get; set; }
        public XmlElement WorkerInformation { get; set; }
        public int CredentialSecurityVersion { get; set; }
        public IList<Guid> Policies { get; set; }
        public byte[] HygieneBlob { get; set; }
        public QueryAllSessionsReply QueryAllSessionsResult { get; set; }
        public Guid TransactionId { get; set; }
        public EndpointReference Endpoint { get; set; }
        public string IpAddress { get; set; }
    }

    /// <summary>
    /// Registration reply. SetRequest can carry worker settings inline, and failures are reported
    /// both as a key list and as a Guid-to-reason map.
    /// </summary>
    public class Reply
    {
        public bool Result { get; set; }
        public IList<string> RegistrationServices { get; set; }
        public int HeartbeatPeriod { get; set; }
        public string RejectionCode { get; set; }
        public IList<ServiceReference> Services { get; set; }
        public IList<string> ControllerCapabilities { get; set; }
        public int CredentialSecurityVersion { get; set; }
        public Guid SiteGuid { get; set; }
        public byte[] HygieneBlob { get; set; }
        public bool LhcActive { get; set; }
        public SetRequest SetRequest { get; set; }
        public IList<Guid> QueryUserTokensForSessionKeys { get; set; }
        public IList<string> Failed { get; set; }
        public bool RecordingStatus { get; set; }
        public IList<Guid> FailedSessionKeys { get; set; }
        public IDictionary<Guid, string> FailedSessionKeysWithReason { get; set; }
        public string RegistrationResult { get; set; }
    }

    /// <summary>
    /// Deregistration request. Reason defaults to ShutDown, because that member is 0.
    /// </summary>
    public class DeregisterRequest
    {
        public string Id { get; set; }
        public DeregisterReason Reason { get; set; }
        public EndpointReference Endpoint { get; set; }
        public string IpAddress { get; set; }
    }

    /// <summary>
    /// Pairs a rule name with an integer load. Ping2Request carries a list of these.
    /// </summary>
    public class LoadRuleIndex
    {
        public string RuleName { get; set; }
        public int Load { get; set; }
    }

    /// <summary>
    /// Payload is opaque bytes. The same message type travels in pings, validate and notify
    /// replies, and prepare requests.
    /// </summary>
    public class CommandQueueMessage
    {
        public string ComponentName { get; set; }
        public string CommandName { get; set; }
        public byte[] Payload { get; set; }
    }

    /// <summary>
    /// SessionIdleTimes is keyed by session key. The Pvd fields are plain values that are not
    /// checked here.
    /// </summary>
    public class Ping2Request
    {
        public string WorkerId { get; set; }
        public IList<LoadRuleIndex> Load { get; set; }
        public string WorkerState { get; set; }
        public string RdsMaintenanceMode { get; set; }
        public int MaxNumberOfSessions { get; set; }
        public int ConcurrentLogonsTolerance { get; set; }
        public IList<CommandQueueMessage> Messages { get; set; }
        public int PvdPercentDone { get; set; }
        public string PvdErrorText { get; set; }
        public int PvdEstimatedTimeToCompletion { get; set; }
        public string MachineMetaData { get; set; }
        public string SessionMetaData { get; set; }
        public IDictionary<Guid, int> SessionIdleTimes { get; set; }
        public EndpointReference Endpoint { get; set; }
        public string IpAddress { get; set; }
    }

    /// <summary>
    /// The heartbeat period bounds are plain ints, and nothing here enforces that the minimum is at
    /// most the maximum.
    /// </summary>
    public class Ping2Reply
    {
        public bool Result { get; set; }
        public int MinHeartbeatPeriod { get; set; }
        public int MaxHeartbeatPeriod { get; set; }
        public int UpdateThreshold { get; set; }
        public IList<CommandQueueMessage> Messages { get; set; }
        public bool ImageOutOfDate { get; set; }
    }

    /// <summary>
    /// ValidateConnection3 sends Type "Launch" with Data set to the uppercase hex of the ticket
    /// hash.
    /// </summary>
    public class Ticket
    {
        public string Type { get; set; }
        public string Data { get; set; }
    }

    public class ClientConnectionInfo
    {
        public string ClientName { get; set; }
        public string ClientAddress { get; set; }
        /// <summary>
        /// This is a string, filled by ToString() of the stack's value, whereas
        /// LogonRequest.ClientHardwareId is an int.
        /// </summary>
        public string ClientHardwareID { get; set; }
        public int RdsCalId { get; set; }
    }

    /// <summary>
    /// SessionStartTime is held as a string, not a DateTime.
    /// </summary>
    public class WorkerConnectionInfo
    {
        public ConnectionProtocol Protocol { get; set; }
        public string SessionId { get; set; }
        public string SessionStartTime { get; set; }
        public string User { get; set; }
        public IList<string> Groups { get; set; }
        public string DesktopId { get; set; }
        public string DisplayUserName { get; set; }
        public string DisplayDomain { get; set; }
    }

    /// <summary>
    /// ValidateConnection3 fills WorkerId, SessionKey, LaunchToken, ConnectionMode, Ticket and
    /// ClaimedSessionInformation. LaunchReference, DetectedSessionInformation and Services stay
    /// null.
    /// </summary>
    public class ValidateRequest
    {
        public string LaunchReference { get; set; }
        public Ticket Ticket { get; set; }
        public string WorkerId { get; set; }
        public string LaunchToken { get; set; }
        public ClientConnectionInfo ClaimedSessionInformation { get; set; }
        public WorkerConnectionInfo DetectedSessionInformation { get; set; }
        public Guid SessionKey { get; set; }
        public string ConnectionMode { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    /// <summary>
    /// ValidateConnection3 reads only Name and Domain from this type.
    /// </summary>
    public class Credentials
    {
        public string Name { get; set; }
        public string Domain { get; set; }
        public string Password { get; set; }
    }

    public class ValidateReply
    {
        /// <summary>
        /// ValidateResult defaults to Deny, because Deny is 0, so a reply whose result was never
        /// set reads as a denial.
        /// </summary>
        public ValidateResult ValidateResult { get; set; }
        public Credentials Credentials { get; set; }
        public XmlElement Settings { get; set; }
        public string RequestType { get; set; }
        /// <summary>
        /// RdsCal is passed through unchanged into ValidationResult3.RdsCal.
        /// </summary>
        public byte[] RdsCal { get; set; }
        public IList<CommandQueueMessage> Messages { get; set; }
    }

    /// <summary>
    /// GetAppLaunchInfo2 sets WorkerId and BrowserName; Services stays null.
    /// </summary>
    public class ValidateAppRequest
    {
        public string WorkerId { get; set; }
        public string BrowserName { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    /// <summary>
    /// Of these fields, GetAppLaunchInfo2 keeps only Extension.
    /// </summary>
    public class ConfiguredFta
    {
        public string Extension { get; set; }
        public string Description { get; set; }
        public string Handler { get; set; }
        public string MimeType { get; set; }
        public string OpenArguments { get; set; }
    }

    /// <summary>
    /// Its name clashes with the stack control's AppLaunchInfo. StackManager aliases the stack's
    /// type, so code there must write this one as Protocol.Cbp.AppLaunchInfo.
    /// </summary>
    public class AppLaunchInfo
    {
        public string DisplayName { get; set; }
        public bool AudioRequired { get; set; }
        public int Encryption { get; set; }
        public bool WaitForPrinterCreation { get; set; }
        public string CommandLineExecutable { get; set; }
        public string CommandLineArguments { get; set; }
        public string WorkingDirectory { get; set; }
        /// <summary>
        /// This is a string; StackManager parses it with int.TryParse, which gives 0 on failure.
        /// </summary>
        public string CpuPriorityLevel { get; set; }
        public IList<ConfiguredFta> ConfiguredFtaList { get; set; }
        public IList<string> AllowedUsers { get; set; }
    }

    /// <summary>
    /// GetAppLaunchInfo2 ignores ValidateAppResult and checks only whether AppLaunchInfo is null.
    /// </summary>
    public class ValidateAppReply
    {
        public string ValidateAppResult { get; set; }
        public AppLaunchInfo AppLaunchInfo { get; set; }
    }

    /// <summary>
    /// Icons are requested by integer id, and GetIconsReply maps each id to its bytes.
    /// </summary>
    public class GetIconsRequest
    {
        public IList<int> IconsToFetch { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    public class GetIconsReply
    {
        public IDictionary<int, byte[]> Icons { get; set; }
    }

    /// <summary>
    /// Shaped like ValidateAppRequest, but it asks for resource details instead.
    /// </summary>
    public class GetResourceDetailsRequest
    {
        public string WorkerId { get; set; }
        public string BrowserName { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    /// <summary>
    /// Has the same members as AppLaunchInfo but is a separate type, so a change to one is not
    /// reflected in the other.
    /// </summary>
    public class AppDetails
    {
        public string DisplayName { get; set; }
        public bool AudioRequired { get; set; }
        public int Encryption { get; set; }
        public bool WaitForPrinterCreation { get; set; }
        public string CommandLineExecutable { get; set; }
        public string CommandLineArguments { get; set; }
        public string WorkingDirectory { get; set; }
        public string CpuPriorityLevel { get; set; }
        public IList<ConfiguredFta> ConfiguredFtaList { get; set; }
        public IList<string> AllowedUsers { get; set; }
    }

    /// <summary>
    /// ResourceType is free text; nothing here restricts its values.
    /// </summary>
    public class GetResourceDetailsReply
    {
        public string ResourceType { get; set; }
        public AppDetails AppDetails { get; set; }
    }

    /// <summary>
    /// The timestamps are strings, and no format is enforced here.
    /// </summary>
    public class NotifyRequest
    {
        public string QueryId { get; set; }
        public string ControllerData { get; set; }
        public string TimeStamp { get; set; }
        public string PreviousTimeStamp { get; set; }
        public IList<KeyValuePair<string, string>> Properties { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    /// <summary>
    /// The only constructor takes both values. A declared constructor removes the implicit
    /// parameterless one, so new NotifyReply() and NotifyReply { ... } with no arguments do not
    /// compile.
    /// </summary>
    public class NotifyReply
    {
        public bool CancelRegistration { get; set; }
        public int KeepAlivePeriod { get; set; }

        public NotifyReply(bool cancelRegistration, int keepAlivePeriod)
        {
            CancelRegistration = cancelRegistration;
            KeepAlivePeriod = keepAlivePeriod;
        }
    }

    /// <summary>
    /// The LOGON path in StackManager fills only part of this type. AppState, UserSid, RdsCal,
    /// SessionToken, LogonComplete and the client version and display fields stay at their
    /// defaults.
    /// </summary>
    public class LogonRequest
    {
        public string WorkerId { get; set; }
        public long SequenceNumber { get; set; }
        public DateTime Timestamp { get; set; }
        public Guid SessionKey { get; set; }
        public string Protocol { get; set; }
        public bool IsBrokered { get; set; }
        public string AppState { get; set; }
        public string UserSid { get; set; }
        public string DisplayUserName { get; set; }
        public string DisplayDomain { get; set; }
        public IPAddress ClientIp { get; set; }
        public IPAddress ConnectedViaIp { get; set; }
        public string ClientName { get; set; }
        public int ClientHardwareId { get; set; }
        public int ClientProductId { get; set; }
        public string ClientVersion { get; set; }
        public string ClientBuildNumber { get; set; }
        public int EncryptionLevel { get; set; }
        public int DisplayHorizontalResolution { get; set; }
        public int DisplayVerticalResolution { get; set; }
        public int RdsCalId { get; set; }
        public byte[] RdsCal { get; set; }
        public bool LogonComplete { get; set; }
        public bool IsAnonymous { get; set; }
        public string ConnectionMode { get; set; }
        public byte[] SessionToken { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    /// <summary>
    /// Result defaults to false.
    /// </summary>
    public class NotifyBrokerReply
    {
        public bool Result { get; set; }
        public IList<CommandQueueMessage> Messages { get; set; }
    }

    /// <summary>
    /// These notification requests share WorkerId, SequenceNumber and Timestamp, and StackManager
    /// fills them from NextSequenceNumber and DateTime.UtcNow.
    /// </summary>
    public class LogonCompleteRequest
    {
        public string WorkerId { get; set; }
        public long SequenceNumber { get; set; }
        public DateTime Timestamp { get; set; }
        public Guid SessionKey { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    public class DisconnectRequest
    {
        public string WorkerId { get; set; }
        public long SequenceNumber { get; set; }
        public DateTime Timestamp { get; set; }
        public Guid SessionKey { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    /// <summary>
    /// Unlike LogonRequest, this type has no DisplayUserName, DisplayDomain or IsAnonymous, and
    /// StackManager's reconnect path sends none of them.
    /// </summary>
    public class ReconnectRequest
    {
        public string WorkerId { get; set; }
        public long SequenceNumber { get; set; }
        public DateTime Timestamp { get; set; }
        public Guid SessionKey { get; set; }
        public string Protocol { get; set; }
        public bool IsBrokered { get; set; }
        public IPAddress ClientIp { get; set; }
        public IPAddress ConnectedViaIp { get; set; }
        public string ClientName { get; set; }
        public int ClientHardwareId { get; set; }
        public int ClientProductId { get; set; }
        public string ClientVersion { get; set; }
        public string ClientBuildNumber { get; set; }
        public int EncryptionLevel { get; set; }
        public int DisplayHorizontalResolution { get; set; }
        public int DisplayVerticalResolution { get; set; }
        public int RdsCalId { get; set; }
        public byte[] RdsCal { get; set; }
        public string ConnectionMode { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    public class PreLogoffRequest
    {
        public string WorkerId { get; set; }
        public long SequenceNumber { get; set; }
        public DateTime Timestamp { get; set; }
        public Guid SessionKey { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    /// <summary>
    /// TerminatedReason is free text.
    /// </summary>
    public class TerminatedRequest
    {
        public string WorkerId { get; set; }
        public long SequenceNumber { get; set; }
        public DateTime Timestamp { get; set; }
        public Guid SessionKey { get; set; }
        public string TerminatedReason { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    /// <summary>
    /// Applications maps a string key to an instance count.
    /// </summary>
    public class AppChangeRequest
    {
        public string WorkerId { get; set; }
        public long SequenceNumber { get; set; }
        public DateTime Timestamp { get; set; }
        public Guid SessionKey { get; set; }
        public string AppState { get; set; }
        public IDictionary<string, SessionApplication> Applications { get; set; }
        public IList<ServiceReference> Services { get; set; }
    }

    /// <summary>
    /// Unlike the other notifications, this type carries no Timestamp.
    /// </summary>
    public class UserNotifyRequest
    {
        public string WorkerId { get; set; }
        public long SequenceNumber { get; set; }
        public Guid SessionKey { get; set; }
        public string UserSid { get; set; }
        public bool LogonComplete { get; set; }
        public IList<ServiceReference> Services { get; set; }
        public string TicketCache { get; set; }
        public int Uid { get; set; }
    }

    /// <summary>
    /// Adds UserToken and LocalUserSid to the members of UserNotifyRequest.
    /// </summary>
    public class UserNotifyRequest2
    {
        public string WorkerId { get; set; }
        public long SequenceNumber { get; set; }
        public Guid SessionKey { get; set; }
        public string UserSid { get; set; }
        public bool LogonComplete { get; set; }
        public string UserToken { get; set; }
        public string LocalUserSid { get; set; }
        public IList<ServiceReference> Services { get; set; }
        public string TicketCache { get; set; }
        public int Uid { get; set; }
    }


    /// <summary>
    /// Scope defaults to Computer, because that member is 0.
    /// </summary>
    public class PolicyDefinition
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public int Priority { get; set; }
        public PolicyScope Scope { get; set; }
        public byte[] PolicyData { get; set; }
    }

    /// <summary>
    /// These are plain values with no validation here. ControllerGroups is a list of lists, and
    /// each level may be null.
    /// </summary>
    public class WorkerSettings
    {
        public string ProductEdition { get; set; }
        public string ProductLicenseName { get; set; }
        public string LicensingModel { get; set; }
        public string LicenseBurnInDate { get; set; }
        public bool HasValidLicense { get; set; }
        public string LicenseServerName { get; set; }
        public int LicenseServerPort { get; set; }
        public byte[] PolicyRules { get; set; }
        public int CurrentPolicyRuleVersion { get; set; }
        public Guid DesktopTypeUuid { get; set; }
        public string DesktopKind { get; set; }
        public IList<Guid> DesktopTags { get; set; }
        public string DesktopGroupName { get; set; }
        public string DesktopGroupId { get; set; }
        public string FarmName { get; set; }
        public string FarmId { get; set; }
        public System.Version BrokerVersion { get; set; }
        public string DesktopCatalogName { get; set; }
        public string DesktopCatalogId { get; set; }
        public IList<PolicyDefinition> Policies { get; set; }
        public string HypervisorConnectionName { get; set; }
        public string HypervisorConnectionId { get; set; }
        public string AssignmentType { get; set; }
        public IList<string> Controllers { get; set; }
        public IList<string> ControllerSids { get; set; }
        public bool ImageOutOfDate { get; set; }
        public IList<IList<string>> ControllerGroups { get; set; }
        public IList<string> DefinedFeatures { get; set; }
        public IList<string> EnabledFeatures { get; set; }
        public string LogonType { get; set; }
    }

    public class ProtocolSettings
    {
        public string ProtocolName { get; set; }
        public XmlElement Settings { get; set; }
    }

    public class SetRequest
    {
        public WorkerSettings WorkerSettings { get; set; }
        public IList<ProtocolSettings> ProtocolSettings { get; set; }
        public IList<string> ControllerCapabilities { get; set; }
    }

    /// <summary>
    /// Timeout is a bare int; this type gives it no unit.
    /// </summary>
    public class ReservationToken
    {
        public string Token { get; set; }
        public int Timeout { get; set; }
    }

    /// <summary>
    /// Icon bytes and IconUid sit side by side, and nothing here ties them together.
    /// </summary>
    public class ReverseSeamlessApp
    {
        public string DisplayName { get; set; }
        public string BrowserName { get; set; }
        public string Description { get; set; }
        public string CommandLineExecutable { get; set; }
        public string CommandLineArguments { get; set; }
        public string WorkingDirectory { get; set; }
        public bool AddToStartMenu { get; set; }
        public string StartMenuFolder { get; set; }
        public bool AddToClientDesktop { get; set; }
        public byte[] Icon { get; set; }
        public int IconUid { get; set; }
        public bool UseArbitraryParameters { get; set; }
        public IList<ConfiguredFta> Extensions { get; set; }
    }

    public class ResourceDetails
    {
        public string BrowserName { get; set; }
        public string ResourceType { get; set; }
        public AppDetails AppDetails { get; set; }
    }

    /// <summary>
    /// The largest request type. Every member is optional at this level: Guid members default to
    /// Guid.Empty, booleans to false and collections to null.
    /// </summary>
    public class PrepareRequest
    {
        public Ticket Ticket { get; set; }
        public int Timeout { get; set; }
        public string LaunchToken { get; set; }
        public ReservationToken ReservationToken { get; set; }
        public string BrokeringToken { get; set; }
        public bool DirtyWorkstationOnConnect { get; set; }
        public IList<ServiceReference> TicketServices { get; set; }
        public IList<AddressType> AddressTypesRequested { get; set; }
        public IList<KeyValuePair<string, string>> SessionProperties { get; set; }
        public XmlElement Settings { get; set; }
        public string Protocol { get; set; }
        public IList<ReverseSeamlessApp> ReverseSeamlessApps { get; set; }
        public ResourceDetails ResourceDetails { get; set; }
        public byte[] EncryptedPassword { get; set; }
        public string CredentialsType { get; set; }
        public string UserName { get; set; }
        public string Domain { get; set; }
        public byte[] TicketHash { get; set; }
        public byte[] LaunchRefHash { get; set; }
        public Guid SessionKey { get; set; }
        public string SessionSharingKey { get; set; }
        public bool IsReconnect { get; set; }
        public bool IsSessionSharingAppLaunch { get; set; }
        public IList<CommandQueueMessage> Messages { get; set; }
        public bool IsAnonymous { get; set; }
        public string ConnectionMode { get; set; }
        public bool LingerSessionAfterLastApp { get; set; }
        public bool DisableAnonymousAutoLogoff { get; set; }
        public Guid TenantId { get; set; }
        public string UserId { get; set; }
        public IList<KeyValuePair<string, string>> SessionData { get; set; }
        public string UserToken { get; set; }
    }

    /// <summary>
    /// One address can list several ports.
    /// </summary>
    public class Address
    {
        public AddressType AddressType { get; set; }
        public string AddressValue { get; set; }
        public IList<int> Ports { get; set; }
    }

    /// <summary>
    /// Result defaults to Success, because Success is 0, so an unset reply reads as a success.
    /// HdxOverUdp is a string, not a flag.
    /// </summary>
    public class PrepareReply
    {
        public PrepareResult Result { get; set; }
        public IList<Address> Addresses { get; set; }
        public string HdxOverUdp { get; set; }
        public bool RendezvousEnabled { get; set; }
    }

    public class PrepareAppRequest
    {
        public IList<ServiceReference> TicketServices { get; set; }
    }

    public class PrepareAppReply
    {
        public string Result { get; set; }
        public IList<Address> Addresses { get; set; }
    }

    /// <summary>
    /// Takes a list of launch tokens, so several launches can be cancelled at once.
    /// </summary>
    public class CancelLaunchRequest
    {
        public IList<string> LaunchTokens { get; set; }
    }

    public class CancelLaunchReply
    {
    }

    /// <summary>
    /// RendezvousPort is an int, but IsacStackControl.PrepareRendezvousConnection takes a ushort,
    /// so a value outside 0 to 65535 must be range-checked before it is passed on.
    /// </summary>
    public class RendezvousRequest
    {
        public int Protocol { get; set; }
        public string Token { get; set; }
        public string RendezvousFqdn { get; set; }
        public int RendezvousPort { get; set; }
        public Address VdaAddress { get; set; }
    }

    /// <summary>
    /// Result defaults to Success, because Success is 0.
    /// </summary>
    public class RendezvousReply
    {
        public RendezvousResult Result { get; set; }
    }

    /// <summary>
    /// Holds sessions both as strings and as keys, next to an integer wait time and a reason.
    /// </summary>
    public class SessionList
    {
        public IList<string> Sessions { get; set; }
        public IList<Guid> SessionKeys { get; set; }
        public int MaximumWaitTime { get; set; }
        public string Reason { get; set; }
    }


    /// <summary>
    /// Style defaults to Critical, because Critical is 0.
    /// </summary>
    public class Message
    {
        public string Text { get; set; }
        public string Title { get; set; }
        public MessageStyle Style { get; set; }
    }


    public class RebootRequest
    {
    }

    public class RebootReply
    {
        public bool Success { get; set; }
    }

    /// <summary>
    /// The message is kept as the bytes given in GZippedMessage; this type does no compression.
    /// </summary>
    public class SynchronousMessage
    {
        public string CommandName { get; set; }
        public byte[] GZippedMessage { get; set; }
    }

    public class SynchronousMessageList
    {
        public IList<SynchronousMessage> MessageList { get; set; }
    }


    /// <summary>
    /// Status defaults to Fail, because Fail is 0, so a response whose status was never set reads
    /// as a failure.
    /// </summary>
    public class SynchronousMessageResponse
    {
        public SuccessStatus Status { get; set; }
        public string ErrorMessage { get; set; }
        public byte[] GZippedMessage { get; set; }
    }

    public class SynchronousMessageResponseList
    {
        public IList<SynchronousMessageResponse> ResponseList { get; set; }
    }

    public class ReRegisterNowRequest
    {
    }

    public class ReRegisterNowReply
    {
        public bool Success { get; set; }
    }


    public class QueryExpression
    {
        public IList<string> Properties { get; set; }
    }

    /// <summary>
    /// The callback timing values are bare ints with no unit given here.
    /// </summary>
    public class GetRequest
    {
        public QueryExpression Query { get; set; }
        public string QueryId { get; set; }
        public string ControllerData { get; set; }
        public string StartFromTimestamp { get; set; }
        public IList<ServiceReference> SinkServices { get; set; }
        public int KeepAlivePeriod { get; set; }
        public int CallbackDelay { get; set; }
        public int MinimumDelayBetweenCallbacks { get; set; }
    }

    public class GetReply
    {
        public string Timestamp { get; set; }
        public IList<KeyValuePair<string, string>> Properties { get; set; }
    }

    public class QueryAllSessionsRequest
    {
    }

    /// <summary>
    /// StackManager keeps these records in AgentSessions.Sessions. ValidateConnection3 writes
    /// ClientName, and NotifySessionEvent writes ConnectionState and LogonTime.
    /// </summary>
    public class SessionData
    {
        public Guid SessionKey { get; set; }
        public string SessionSharingKey { get; set; }
        public string Protocol { get; set; }
        public bool IsBrokered { get; set; }
        /// <summary>
        /// StackManager compares this with plain string equality, which is ordinal and
        /// case-sensitive, against "Disconnected" and writes "Active"; any other spelling is not
        /// recognised as a reconnect.
        /// </summary>
        public string ConnectionState { get; set; }
        public bool PreLogoff { get; set; }
        public string AppState { get; set; }
        public TimeSpan AppStateDuration { get; set; }
        public IDictionary<string, SessionApplication> Applications { get; set; }
        public string UserSid { get; set; }
        public string DisplayUserName { get; set; }
        public string DisplayDomain { get; set; }
        /// <summary>
        /// NotifySessionEvent sets this from DateTime.UtcNow.
        /// </summary>
        public DateTime LogonTime { get; set; }
        public IPAddress ClientIp { get; set; }
        public IPAddress ConnectedViaIp { get; set; }
        public string ClientName { get; set; }
        public int ClientHardwareId { get; set; }
        public int ClientProductId { get; set; }
        public string ClientVersion { get; set; }
        public string ClientBuildNumber { get; set; }
        public int EncryptionLevel { get; set; }
        public int DisplayHorizontalResolution { get; set; }
        public int DisplayVerticalResolution { get; set; }
        public bool IsAnonymous { get; set; }
        public string ConnectionMode { get; set; }
        public byte[] SessionToken { get; set; }
        public Guid TenantId { get; set; }
        public string UserId { get; set; }
        public int IdleDuration { get; set; }
    }

    /// <summary>
    /// RdsCals is keyed by an integer id, and SessionData is a list of full session records.
    /// </summary>
    public class QueryAllSessionsReply
    {
        public string QueryResult { get; set; }
        public long SequenceNumber { get; set; }
        public IList<SessionData> SessionData { get; set; }
        public IDictionary<int, byte[]> RdsCals { get; set; }
    }

    public class QueryUsersRequest
    {
        public IList<Guid> SessionKeys { get; set; }
    }

    public class QueryUsersReply
    {
        public string QueryResult { get; set; }
    }

    public class QueryAllFtasRequest
    {
    }

    /// <summary>
    /// Holds the open, edit and print verbs, each with its executable and arguments split into
    /// separate strings.
    /// </summary>
    public class FtaFileType
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Open { get; set; }
        public string OpenExecutable { get; set; }
        public string OpenArgs { get; set; }
        public string Edit { get; set; }
        public string EditExecutable { get; set; }
        public string EditArgs { get; set; }
        public string Print { get; set; }
        public string PrintTo { get; set; }
    }

    /// <summary>
    /// FileTypes lists every file type registered for one extension.
    /// </summary>
    public class FtaExtension
    {
        public string ExtensionName { get; set; }
        public string ContentType { get; set; }
        public string PerceivedType { get; set; }
        public IList<FtaFileType> FileTypes { get; set; }
    }

    public class QueryAllFtasReply
    {
        public IList<FtaExtension> Extensions { get; set; }
    }

    public class QueryAllStartMenuShortcutsRequest
    {
    }

    /// <summary>
    /// ShortcutPath is the value a QueryStartMenuShortcutIconRequest passes back to fetch the icon.
    /// </summary>
    public class StartMenuShortcut
    {
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public string CommandLineExecutable { get; set; }
        public string CommandLineArguments { get; set; }
        public string WorkingDirectory { get; set; }
        public string ShortcutPath { get; set; }
    }

    public class QueryAllStartMenuShortcutsReply
    {
        public IList<StartMenuShortcut> Shortcuts { get; set; }
    }

    public class QueryStartMenuShortcutIconRequest
    {
        public string ShortcutPath { get; set; }
    }

    public class QueryStartMenuShortcutIconReply
    {
        public byte[] Icon { get; set; }
    }

    /// <summary>
    /// Every enum in this namespace sets its values explicitly, so reordering members does not
    /// change the number each one carries.
    /// </summary>
    public enum AddressType
    {
        DottedQuad = 0,
        FullyQualifiedDomainName = 1,
        Ipv6 = 2
    }

    public enum Capability
    {
        DesktopDelivery = 0,
        IcaProtocol = 1
    }

    /// <summary>
    /// Ica is 0, so an unset protocol reads as Ica.
    /// </summary>
    public enum ConnectionProtocol
    {
        Ica = 0,
        Rdp = 1
    }

    public enum DeregisterReason
    {
        ShutDown = 0,
        Suspending = 1,
        Failback = 2,
        SettingsFailure = 3
    }

    public enum MessageStyle
    {
        Critical = 0,
        Question = 1,
        Exclamation = 2,
        Information = 3
    }

    public enum PolicyScope
    {
        Computer = 0,
        User = 1,
        Both = 2
    }

    /// <summary>
    /// Success is 0, and every other member is a distinct failure or retry case.
    /// </summary>
    public enum PrepareResult
    {
        Success = 0,
        Failed = 1,
        Overloaded = 2,
        ReservationMismatch = 3,
        ProtocolMismatch = 4,
        RetryReconnectRequired = 5,
        RetryReconnectNotAllowed = 6,
        RetryLaunchRequestNotAllowedInRegisteredMode = 7,
        RetryLaunchRequestNotAllowedInUnRegisteredMode = 8,
        ConnectionModeNotSupported = 9,
        CredentialsTypeNotSupported = 10,
        MismatchTenantOrAnonymousIds = 11
    }

    public enum RegisterReason
    {
        StartUp = 0,
        Redirected = 1,
        Failover = 2,
        DataChanged = 3,
        BrokerRequested = 4
    }

    public enum RendezvousResult
    {
        Success = 0,
        Failed = 1
    }

    /// <summary>
    /// Default (0) is separate from Success (1), so an unset result is not a success.
    /// </summary>
    public enum SetResult
    {
        Default = 0,
        Success = 1,
        InvalidFormat = 2,
        DeniedByLocalPolicy = 3,
        Rejected = 4
    }

    /// <summary>
    /// InvalidCommand is separate from Fail.
    /// </summary>
    public enum SuccessStatus
    {
        Fail = 0,
        Ok = 1,
        InvalidCommand = 2
    }

    /// <summary>
    /// ValidateConnection3 accepts only Allow; Deny and Unlicensed both lead to a denial there.
    /// </summary>
    public enum ValidateResult
    {
        Deny = 0,
        Allow = 1,
        Unlicensed = 2
    }
}

namespace Obrotro.Cds.Protocol.Cbp
{
    /// <summary>
    /// These four types have no members.
    /// </summary>
    public class GetServiceDetailsRequest
    {
    }

    public class GetServiceDetailsReply
    {
    }

    public class ReversePrepareSessionRequest
    {
    }

    public class ReversePrepareSessionReply
    {
    }
}
