/*
 * Defines the enum types of the Obrotro.Cds.LegacyCbp.CBPTypes namespace for protobuf messages,
 * where each member's integer value is what gets encoded, so a member's number, not its C# name,
 * must stay fixed. Every member carries an OriginalName attribute from Google.Protobuf.Reflection
 * holding its name in the proto definition. Google.Protobuf's reflection and its JSON formatter
 * and parser use that string, so JSON shows for example "Success_PrepareResult" rather than
 * SuccessPrepareResult. Each enum numbers its members contiguously from zero, and an enum field
 * that was never set reads back as its zero member. Renumbering or reusing a value changes how
 * already encoded data is read.
 */
using Google.Protobuf.Reflection;

namespace Obrotro.Cds
{
    namespace LegacyCbp
    {
        namespace CBPTypes
        {
            /// <summary>
            /// Member names follow System.Net.Sockets.AddressFamily, but the numbers differ:
            /// InterNetwork is 3 here but 2 there, and InterNetworkV6 is 25 here but 23 there. A
            /// plain integer cast between the two enums therefore does not keep the member.
            /// </summary>
            public enum AddressFamily
            {
                /// <summary>
                /// Unknown takes zero, so an address family field that was never set reads as
                /// Unknown rather than Unspecified.
                /// </summary>
                [OriginalName("UNKNOWN")] Unknown = 0,
                [OriginalName("UNSPECIFIED")] Unspecified = 1,
                [OriginalName("UNIX")] Unix = 2,
                [OriginalName("INTER_NETWORK")] InterNetwork = 3,
                [OriginalName("IMP_LINK")] ImpLink = 4,
                [OriginalName("PUP")] Pup = 5,
                [OriginalName("CHAOS")] Chaos = 6,
                [OriginalName("NS")] Ns = 7,
                [OriginalName("IPX")] Ipx = 8,
                [OriginalName("ISO")] Iso = 9,
                [OriginalName("OSI")] Osi = 10,
                [OriginalName("ECMA")] Ecma = 11,
                [OriginalName("DATA_KIT")] DataKit = 12,
                [OriginalName("CCITT")] Ccitt = 13,
                [OriginalName("SNA")] Sna = 14,
                [OriginalName("DEC_NET")] DecNet = 15,
                [OriginalName("DATA_LINK")] DataLink = 16,
                [OriginalName("LAT")] Lat = 17,
                [OriginalName("HYPER_CHANNEL")] HyperChannel = 18,
                [OriginalName("APPLE_TALK")] AppleTalk = 19,
                [OriginalName("NET_BIOS")] NetBios = 20,
                [OriginalName("VOICE_VIEW")] VoiceView = 21,
                [OriginalName("FIRE_FOX")] FireFox = 22,
                [OriginalName("BANYAN")] Banyan = 23,
                [OriginalName("ATM")] Atm = 24,
                [OriginalName("INTER_NETWORK_V_6")] InterNetworkV6 = 25,
                [OriginalName("CLUSTER")] Cluster = 26,
                [OriginalName("IEEE_12844")] Ieee12844 = 27,
                [OriginalName("IRDA")] Irda = 28,
                [OriginalName("NETWORK_DESIGNERS")] NetworkDesigners = 29,
                /// <summary>
                /// Max is an ordinary member with value 30, so Enum.GetValues on this type also
                /// returns it.
                /// </summary>
                [OriginalName("MAX")] Max = 30
            }

            /// <summary>
            /// DottedQuad is zero, so an unset address type reads as DottedQuad and cannot be told
            /// apart from an explicit DottedQuad.
            /// </summary>
            public enum AddressType
            {
                [OriginalName("DottedQuad")] DottedQuad = 0,
                [OriginalName("FullyQualifiedDomainName")] FullyQualifiedDomainName = 1,
                /// <summary>
                /// The proto name keeps the spelling IPv6 while the C# member is Ipv6; JSON text
                /// uses IPv6.
                /// </summary>
                [OriginalName("IPv6")] Ipv6 = 2
            }

            public enum Capability
            {
                [OriginalName("DesktopDelivery")] DesktopDelivery = 0,
                [OriginalName("IcaProtocol")] IcaProtocol = 1
            }

            /// <summary>
            /// Ica is zero, so an unset protocol reads as Ica.
            /// </summary>
            public enum ConnectionProtocol
            {
                [OriginalName("Ica")] Ica = 0,
                [OriginalName("Rdp")] Rdp = 1
            }

            /// <summary>
            /// The C# names lower-case the letter after the leading I, so IRegistrar becomes
            /// Iregistrar. The OriginalName keeps the proto spelling, which is the spelling that
            /// JSON text and name lookups through reflection use.
            /// </summary>
            public enum ControllerInterface
            {
                [OriginalName("IRegistrar")] Iregistrar = 0,
                [OriginalName("ITicketing")] Iticketing = 1,
                [OriginalName("IDynamicDataSink")] IdynamicDataSink = 2,
                [OriginalName("INotifyBroker")] InotifyBroker = 3
            }

            /// <summary>
            /// Values run from Probe at 0 to UserNotify2 at 18, and an unset method field reads as
            /// Probe.
            /// </summary>
            public enum ControllerMethod
            {
                [OriginalName("Probe")] Probe = 0,
                [OriginalName("Register")] Register = 1,
                [OriginalName("Ping")] Ping = 2,
                [OriginalName("Deregister")] Deregister = 3,
                [OriginalName("Ping2")] Ping2 = 4,
                [OriginalName("Validate")] Validate = 5,
                [OriginalName("ValidateApp")] ValidateApp = 6,
                [OriginalName("GetIcons")] GetIcons = 7,
                [OriginalName("GetResourceDetails")] GetResourceDetails = 8,
                [OriginalName("Notify")] Notify = 9,
                [OriginalName("Logon")] Logon = 10,
                [OriginalName("LogonComplete")] LogonComplete = 11,
                /// <summary>
                /// Proto enum value names share one scope per package, so this name carries a
                /// _Controller suffix to differ from Disconnect_Worker in WorkerMethod. The C# name
                /// drops the underscore.
                /// </summary>
                [OriginalName("Disconnect_Controller")] DisconnectController = 12,
                [OriginalName("Reconnect")] Reconnect = 13,
                [OriginalName("PreLogoff")] PreLogoff = 14,
                [OriginalName("Terminated")] Terminated = 15,
                [OriginalName("AppChange")] AppChange = 16,
                [OriginalName("UserNotify")] UserNotify = 17,
                [OriginalName("UserNotify2")] UserNotify2 = 18
            }

            /// <summary>
            /// The numbers match System.DateTimeKind (Unspecified 0, Utc 1, Local 2), so an integer
            /// cast between the two keeps the meaning; for example, Utc 1 casts to
            /// DateTimeKind.Utc.
            /// </summary>
            public enum DateTimeKind
            {
                [OriginalName("Unspecified")] Unspecified = 0,
                [OriginalName("Utc")] Utc = 1,
                [OriginalName("Local")] Local = 2
            }

            /// <summary>
            /// ShutDown is zero, so an unset reason reads as ShutDown.
            /// </summary>
            public enum DeregisterReason
            {
                [OriginalName("ShutDown")] ShutDown = 0,
                [OriginalName("Suspending")] Suspending = 1,
                [OriginalName("Failback")] Failback = 2,
                [OriginalName("SettingsFailure")] SettingsFailure = 3
            }

            public enum MessageStyle
            {
                [OriginalName("Critical")] Critical = 0,
                [OriginalName("Question")] Question = 1,
                [OriginalName("Exclamation")] Exclamation = 2,
                [OriginalName("Information")] Information = 3
            }

            /// <summary>
            /// Both is its own member with value 2, not a flag combination: Computer | User gives 0
            /// | 1 = 1, which is User.
            /// </summary>
            public enum PolicyScope
            {
                [OriginalName("Computer")] Computer = 0,
                [OriginalName("User")] User = 1,
                [OriginalName("Both")] Both = 2
            }

            /// <summary>
            /// Zero is SuccessPrepareResult, so an unset result reads as success. Every failure or
            /// retry outcome has a value from 1 to 11.
            /// </summary>
            public enum PrepareResult
            {
                /// <summary>
                /// The _PrepareResult suffix keeps this proto name apart from the success values of
                /// RendezvousResult and SetResult in the same proto scope.
                /// </summary>
                [OriginalName("Success_PrepareResult")] SuccessPrepareResult = 0,
                [OriginalName("Failed_PrepareResult")] FailedPrepareResult = 1,
                [OriginalName("Overloaded")] Overloaded = 2,
                [OriginalName("ReservationMismatch")] ReservationMismatch = 3,
                [OriginalName("ProtocolMismatch")] ProtocolMismatch = 4,
                [OriginalName("RetryReconnectRequired")] RetryReconnectRequired = 5,
                [OriginalName("RetryReconnectNotAllowed")] RetryReconnectNotAllowed = 6,
                [OriginalName("RetryLaunchRequestNotAllowedInRegisteredMode")] RetryLaunchRequestNotAllowedInRegisteredMode = 7,
                [OriginalName("RetryLaunchRequestNotAllowedInUnRegisteredMode")] RetryLaunchRequestNotAllowedInUnRegisteredMode = 8,
                [OriginalName("ConnectionModeNotSupported")] ConnectionModeNotSupported = 9,
                [OriginalName("CredentialsTypeNotSupported")] CredentialsTypeNotSupported = 10,
                /// <summary>
                /// The proto spelling ends in IDs, while the C# member ends in Ids.
                /// </summary>
                [OriginalName("MismatchTenantOrAnonymousIDs")] MismatchTenantOrAnonymousIds = 11
            }

            /// <summary>
            /// StartUp is zero, so an unset reason reads as StartUp.
            /// </summary>
            public enum RegisterReason
            {
                [OriginalName("StartUp")] StartUp = 0,
                [OriginalName("Redirected")] Redirected = 1,
                [OriginalName("Failover")] Failover = 2,
                [OriginalName("DataChanged")] DataChanged = 3,
                [OriginalName("BrokerRequested")] BrokerRequested = 4
            }

            public enum RendezvousResult
            {
                /// <summary>
                /// As in PrepareResult, zero is success, so an unset rendezvous result reads as
                /// SuccessRendezvousResult.
                /// </summary>
                [OriginalName("Success_RendezvousResult")] SuccessRendezvousResult = 0,
                [OriginalName("Failed_RendezvousResult")] FailedRendezvousResult = 1
            }

            /// <summary>
            /// Unlike PrepareResult and RendezvousResult, zero is a separate Default member and
            /// success is 1, so an unset result does not read as success.
            /// </summary>
            public enum SetResult
            {
                /// <summary>
                /// The C# name is Default, while JSON text and reflection use the proto name
                /// SetResult_DEFAULT.
                /// </summary>
                [OriginalName("SetResult_DEFAULT")] Default = 0,
                [OriginalName("Success_SetResult")] SuccessSetResult = 1,
                [OriginalName("InvalidFormat")] InvalidFormat = 2,
                [OriginalName("DeniedByLocalPolicy")] DeniedByLocalPolicy = 3,
                [OriginalName("Rejected")] Rejected = 4
            }

            /// <summary>
            /// Fail is zero, so an unset status reads as Fail. InvalidCommand at 2 is a third
            /// outcome, distinct from both Fail and Ok.
            /// </summary>
            public enum SuccessStatus
            {
                [OriginalName("Fail")] Fail = 0,
                [OriginalName("Ok")] Ok = 1,
                [OriginalName("InvalidCommand")] InvalidCommand = 2
            }

            /// <summary>
            /// Deny is zero, so an unset result reads as Deny.
            /// </summary>
            public enum ValidateResult
            {
                [OriginalName("Deny")] Deny = 0,
                [OriginalName("Allow")] Allow = 1,
                [OriginalName("Unlicensed")] Unlicensed = 2
            }

            /// <summary>
            /// Uses the same I-prefix naming as ControllerInterface: IQueryAgent becomes
            /// IqueryAgent in C#, while OriginalName keeps the proto spelling.
            /// </summary>
            public enum WorkerInterface
            {
                [OriginalName("IConfiguration")] Iconfiguration = 0,
                [OriginalName("ILaunch")] Ilaunch = 1,
                [OriginalName("ISessionManager")] IsessionManager = 2,
                [OriginalName("IDynamicDataQuery")] IdynamicDataQuery = 3,
                [OriginalName("IQueryAgent")] IqueryAgent = 4
            }

            /// <summary>
            /// Values run from Set at 0 to QueryStartMenuShortcutIcon at 19, and an unset method
            /// field reads as Set.
            /// </summary>
            public enum WorkerMethod
            {
                [OriginalName("Set")] Set = 0,
                [OriginalName("PrepareSession")] PrepareSession = 1,
                [OriginalName("PrepareAppSession")] PrepareAppSession = 2,
                [OriginalName("CancelLaunch")] CancelLaunch = 3,
                [OriginalName("PrepareRendezvousSession")] PrepareRendezvousSession = 4,
                /// <summary>
                /// The _Worker suffix keeps this name distinct from Disconnect_Controller in
                /// ControllerMethod; the C# name is DisconnectWorker.
                /// </summary>
                [OriginalName("Disconnect_Worker")] DisconnectWorker = 5,
                [OriginalName("LogOff")] LogOff = 6,
                [OriginalName("SendMessage")] SendMessage = 7,
                [OriginalName("Reboot")] Reboot = 8,
                [OriginalName("ExecuteCommands")] ExecuteCommands = 9,
                [OriginalName("ReRegisterNow")] ReRegisterNow = 10,
                [OriginalName("StartRecording")] StartRecording = 11,
                [OriginalName("StopRecording")] StopRecording = 12,
                [OriginalName("GetRecordingStatus")] GetRecordingStatus = 13,
                [OriginalName("Get")] Get = 14,
                [OriginalName("QueryAllSessions")] QueryAllSessions = 15,
                [OriginalName("QueryUsers")] QueryUsers = 16,
                [OriginalName("QueryAllFtas")] QueryAllFtas = 17,
                [OriginalName("QueryAllStartMenuShortcuts")] QueryAllStartMenuShortcuts = 18,
                [OriginalName("QueryStartMenuShortcutIcon")] QueryStartMenuShortcutIcon = 19
            }
        }
    }

}
