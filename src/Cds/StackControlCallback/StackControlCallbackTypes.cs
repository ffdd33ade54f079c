/*
 * Declares the callback interface through which the ICA stack asks the agent to validate
 * connections and describe published apps, and tells it of session, app, listener and connect
 * events. It also declares the enums and data types those calls carry. The types come in two
 * kinds: sequential structs with fixed inline buffers, whose field order and sizes fix their byte
 * layout, and plain managed classes holding arrays and strings. The interface's methods use only
 * the managed classes and the enums, never the structs. Numbered versions grow by adding fields:
 * the structs by a separate layout, the classes by inheritance.
 */
using System;
using System.Runtime.InteropServices;

namespace Obrotro.StackControlCallback
{
    /// <summary>What the ICA stack asks of the agent and tells it, through the stack control callbacks.</summary>
    public interface IIcaStackControlCallback
    {
        /// <summary>
        /// All three validation methods take the same ConnectionDetails and return ever more
        /// derived results. A ValidationResult3 is also a ValidationResult2 and a ValidationResult,
        /// so it can stand wherever an earlier answer is expected.
        /// </summary>
        ValidationResult ValidateConnection(ConnectionDetails details);
        ValidationResult2 ValidateConnection2(ConnectionDetails details);
        ValidationResult3 ValidateConnection3(ConnectionDetails details);
        INITIAL_PROGRAM_TYPE IsPublishedApp(string browserName);
        /// <summary>
        /// GetAppLaunchInfo2 returns the derived AppLaunchInfo2, which adds only the AllowedUsers
        /// list to what GetAppLaunchInfo gives for the same browser name.
        /// </summary>
        AppLaunchInfo GetAppLaunchInfo(string browserName);
        AppLaunchInfo2 GetAppLaunchInfo2(string browserName);
        void NotifySessionEvent(Guid sessionKey, SESSION_EVENT sessionEvent, SESSION_EVENT_REASON sessionReasonCode, int rdsCalId);
        void NotifyAppEvent(Guid sessionKey, AppEvent appEvent, string browserName);
        void NotifyListenerStateChange(ListenerState listenerState, PROTOCOL_TYPE protocolType);
        void NotifyConnectEvent(PROTOCOL_TYPE protocolType);
        void ServiceShutdown();
        SessionResult ReversePrepareForConnection(ConnectionLeaseDetails connectionLeaseDetails);
    }

    public static class Consts
    {
        /// <summary>Characters of a session key in its text form, without the terminating null.</summary>
        public const int GUID_LENGTH = 36;
    }

    public static class StackControlService
    {
        /// <summary>
        /// Nested in a static class, so code outside names it as StackControlService.HDX_OVER_UDP.
        /// </summary>
        public enum HDX_OVER_UDP
        {
            Off = 0,
            Preferred = 1,
            On = 2
        }
    }

    public enum PROTOCOL_TYPE
    {
        PROTOCOL_CONSOLE = 0,
        PROTOCOL_ICA = 1,
        PROTOCOL_RDP = 2
    }

    public enum IP_ADDRESS_TYPE
    {
        IP_ADDRESS_IPV4 = 0,
        IP_ADDRESS_IPV6 = 1,
        IP_ADDRESS_FQDN = 2
    }

    public enum SESSION_EVENT
    {
        SESSION_EVENT_LOGON = 0,
        SESSION_EVENT_DISCONNECT = 1,
        SESSION_EVENT_RECONNECT = 2,
        SESSION_EVENT_LOGOFF = 3
    }

    public enum SESSION_EVENT_REASON
    {
        SESSION_EVENT_REASON_NONE = 0,
        SESSION_EVENT_REASON_USER = 1,
        SESSION_EVENT_REASON_ADMIN = 2,
        SESSION_EVENT_REASON_TIMEOUT = 3
    }

    public enum INITIAL_PROGRAM_TYPE
    {
        IP_TYPE_NONE = 0,
        IP_TYPE_PUBLISHED_APP = 1
    }

    /// <summary>
    /// Deny is 0, so a VALIDATE_RESULT field left at its default value denies the connection.
    /// </summary>
    public enum VALIDATE_RESULT
    {
        Deny = 0,
        Allow = 1,
        Unlicensed = 2
    }

    public enum ListenerState
    {
        Down = 0,
        Up = 1
    }

    public enum AppEvent
    {
        Started = 0,
        Ended = 1
    }

    /// <summary>A connection as the native stack hands it to the validation callback.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ISAC_CONNECTION_DETAILS_PI
    {
        /// <summary>
        /// ByValArray always marshals 64 bytes inline whatever the data, so the separate length
        /// field is what tells how many of those bytes count.
        /// </summary>
        public uint LaunchRefHashLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] LaunchRefHash;
        public uint TicketHashLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] TicketHash;
        public int SessionKeyCount;
        /// <summary>
        /// Eight slots of GUID_LENGTH + 1 bytes each, 8 × 37 = 296 bytes, room for eight text keys
        /// with their terminating nulls. SessionKeyCount tells how many slots are filled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8 * (Consts.GUID_LENGTH + 1))]
        public byte[] SessionKeys;
        /// <summary>
        /// ByValTStr stores the string inline in the struct. Under the default Ansi character set
        /// that is 256 bytes, and longer text is cut to 255 characters plus a null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ClientAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ClientName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string BrowserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 184)]
        public string UserSid;
        /// <summary>
        /// Enum fields marshal as 4-byte integers, so their numeric values must match the native
        /// side.
        /// </summary>
        public IP_ADDRESS_TYPE ClientAddressType;
        public PROTOCOL_TYPE Protocol;
        public uint ClientHardwareID;
        public uint RdsCalId;
    }

    /// <summary>The validation answer as the native stack takes it back.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VALIDATION_RESULT3
    {
        public int EncryptedPasswordLen;
        /// <summary>
        /// The pointer carries no size of its own, so EncryptedPasswordLen gives the byte count to
        /// read or write at it.
        /// </summary>
        public IntPtr EncryptedPassword;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string SessionKey;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string UserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Domain;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string LicenseMessageTitle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string LicenseMessage;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 184)]
        public string BrokeredUserSid;
        /// <summary>
        /// Without a MarshalAs attribute, a bool in a struct marshals as a 4-byte Win32 BOOL. This
        /// matches the int used for IsReconnect and IsSessionToLinger in the managed classes.
        /// </summary>
        public bool IsReconnect;
        public uint CredSecAlgorithm;
        public int EncryptionLevel;
        public int ValidateResult;
        public int ConnectionMode;
        public bool IsSessionToLinger;
        public int CredentialsType;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ISAC_IS_PUBLISHED_APP
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string BrowserName;
    }

    /// <summary>A published application's launch details as the native stack takes them; string lists are null-separated.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct APP_LAUNCH_INFO
    {
        public int Encryption;
        public int ConfiguredFTAsSize;
        public int ConfiguredFTAsCount;
        public IntPtr ConfiguredFTAs;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string DisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CommandLineExecutable;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string CommandLineArguments;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string WorkingDirectory;
        public int CpuPriorityLevel;
        public bool AudioRequired;
        public bool WaitForPrinterCreation;
    }

    /// <summary>
    /// AppLaunchInfo2 inserts the AllowedUsers block after ConfiguredFTAs and before DisplayName.
    /// Every later field therefore sits at a different offset than in APP_LAUNCH_INFO, and the two
    /// structs cannot be read as prefixes of one another.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct APP_LAUNCH_INFO2
    {
        public int Encryption;
        public int ConfiguredFTAsSize;
        public int ConfiguredFTAsCount;
        public IntPtr ConfiguredFTAs;
        public int AllowedUsersSize;
        public int AllowedUsersCount;
        public IntPtr AllowedUsers;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string DisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string CommandLineExecutable;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string CommandLineArguments;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string WorkingDirectory;
        public int CpuPriorityLevel;
        public bool AudioRequired;
        public bool WaitForPrinterCreation;
    }

    /// <summary>
    /// This is the managed form of ISAC_CONNECTION_DETAILS_PI. It drops the hash lengths and
    /// SessionKeyCount because its arrays carry their own length, and it holds the session keys as
    /// strings rather than a packed byte buffer.
    /// </summary>
    public class ConnectionDetails
    {
        public byte[] LaunchRefHash;
        public byte[] TicketHash;
        public string[] SessionKeys;
        public string ClientAddress;
        public string ClientName;
        public string BrowserName;
        public string UserSid;
        public IP_ADDRESS_TYPE ClientAddressType;
        public PROTOCOL_TYPE Protocol;
        /// <summary>
        /// ClientHardwareID and RdsCalId are int here but uint in the native struct. A value above
        /// 2,147,483,647 fits only through an unchecked cast, where it becomes negative.
        /// </summary>
        public int ClientHardwareID;
        public int RdsCalId;
    }

    /// <summary>
    /// SessionKey is a Guid here, while VALIDATION_RESULT3 carries it as 64 characters of text.
    /// RdsCal has no field in that struct.
    /// </summary>
    public class ValidationResult
    {
        public byte[] RdsCal;
        public byte[] EncryptedPassword;
        public Guid SessionKey;
        public string UserName;
        public string Domain;
        public string LicenseMessageTitle;
        public string LicenseMessage;
        public string BrokeredUserSid;
        /// <summary>
        /// This is an int rather than a bool, matching the 4-byte BOOL the native structs use.
        /// </summary>
        public int IsReconnect;
        public VALIDATE_RESULT LicenseResult;
        public int EncryptionLevel;
    }

    public class ValidationResult2 : ValidationResult
    {
        public VALIDATE_RESULT ValidateResult;
        public int IsSessionToLinger;
        public int ConnectionMode;
    }

    /// <summary>
    /// Sits at the end of the inheritance chain, so it holds every validation field: the base
    /// fields, ValidateResult, lingering and connection mode, plus the credentials type and
    /// algorithm.
    /// </summary>
    public class ValidationResult3 : ValidationResult2
    {
        public int CredentialsType;
        public uint CredSecAlgorithm;
    }

    public class AppLaunchInfo
    {
        public int Encryption;
        public string[] ConfiguredFTAs;
        public string DisplayName;
        public string CommandLineExecutable;
        public string CommandLineArguments;
        public string WorkingDirectory;
        public int CpuPriorityLevel;
        public bool AudioRequired;
        public bool WaitForPrinterCreation;
    }

    public class AppLaunchInfo2 : AppLaunchInfo
    {
        public string[] AllowedUsers;
    }

    public class UserInfo
    {
        public int UID;
        public string SID;
    }

    public class ConnectionLeaseDetails
    {
    }

    public class SessionResult
    {
    }
}
