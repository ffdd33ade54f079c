/*
 * Declares the managed side of a native shared library: the P/Invoke entry points, the status
 * codes they return, the structs they fill in through ref arguments, and the delegate types native
 * code calls back into. Most calls take an opaque IntPtr handle first and return a CTX_STATUS.
 * Their real results come back through ref arguments rather than the return value. The
 * IsacAgentServer* functions form a separate group: they hand managed delegates to native code,
 * which can invoke them after the setter has returned. Every declaration here must match the
 * native signature and struct layout exactly, since the marshaler checks neither.
 */
using System;
using System.Runtime.InteropServices;
using Obrotro.StackControlCallback;

namespace Obrotro.Cds.Isac
{
    /// <summary>
    /// Status codes returned by most imports in NativeMethods. 0 means success and other values
    /// report specific conditions. The members run from 0x0 to 0xe1 with no member for 0xc4 or
    /// 0xca, so a native return of either value casts to an unnamed CTX_STATUS and prints as a bare
    /// number. The numeric values must stay exactly as written, because the native int is
    /// reinterpreted as this enum without any translation.
    /// </summary>
    public enum CTX_STATUS
    {
        CTXSTATUS_SUCCESS = 0x0,
        CTXSTATUS_NO_PREV_STACK = 0x1,
        CTXSTATUS_NO_MORE_ITEMS = 0x2,
        CTXSTATUS_CANT_OPEN_CONFIGDB = 0x3,
        CTXSTATUS_CONFDB_KEY_EXISTS = 0x4,
        CTXSTATUS_BAD_PIPE = 0x5,
        CTXSTATUS_CONFDB_INCORRECT_TYPE = 0x6,
        CTXSTATUS_NOT_SUPPORTED = 0x7,
        CTXSTATUS_READ_FAULT = 0x8,
        CTXSTATUS_INVALID_BUFFER_SIZE = 0x9,
        CTXSTATUS_CANCELLED = 0xa,
        CTXSTATUS_INVALID_DEVICE_REQUEST = 0xb,
        CTXSTATUS_CALL_NOT_IMPLEMENTED = 0xc,
        CTXSTATUS_GEN_FAILURE = 0xd,
        CTXSTATUS_OBJECT_NAME_NOT_FOUND = 0xe,
        CTXSTATUS_INVALID_DATATYPE = 0xf,
        CTXSTATUS_BUSY = 0x10,
        CTXSTATUS_CTX_WINSTATION_NAME_INVALID = 0x11,
        CTXSTATUS_NOT_READY = 0x12,
        CTXSTATUS_NO_KEY = 0x13,
        CTXSTATUS_BAD_THREADID_ADDR = 0x14,
        CTXSTATUS_LOGON_FAILURE = 0x15,
        CTXSTATUS_SEEK = 0x16,
        CTXSTATUS_CTX_CLOSE_PENDING = 0x17,
        CTXSTATUS_LOGIN_NO_INITAPP = 0x18,
        CTXSTATUS_TRANS_FD_PASS_FAILED = 0x19,
        CTXSTATUS_CONNECTION_ABORTED = 0x1a,
        CTXSTATUS_INVALID_HANDLE = 0x1b,
        CTXSTATUS_CHANNEL_CLOSED = 0x1c,
        CTXSTATUS_LOCKED = 0x1d,
        CTXSTATUS_CONFDB_OPENKEYTABLE_FAILURE = 0x1e,
        CTXSTATUS_ALREADY_INITIALIZED = 0x1f,
        CTXSTATUS_CANTOPEN = 0x20,
        CTXSTATUS_WINSTATION_NAME_COLLISION = 0x21,
        CTXSTATUS_WINSTATION_NOT_FOUND = 0x22,
        CTXSTATUS_LOCK_VIOLATION = 0x23,
        CTXSTATUS_IO_TIMEOUT = 0x24,
        CTXSTATUS_DBM_NOT_FOUND = 0x25,
        CTXSTATUS_UNABLE_TO_CONVERT_UNICODE = 0x26,
        CTXSTATUS_INFO_LENGTH_MISMATCH = 0x27,
        CTXSTATUS_NOT_CONNECTED = 0x28,
        CTXSTATUS_BUFFER_TOO_SMALL = 0x29,
        CTXSTATUS_WINSTA_BROKEN_CONNECTION = 0x2a,
        CTXSTATUS_public_ERROR = 0x2b,
        CTXSTATUS_NEED_UNICODE_CONVERSION = 0x2c,
        CTXSTATUS_TIMEOUT = 0x2d,
        CTXSTATUS_TOO_MANY_FILES_OPEN = 0x2e,
        CTXSTATUS_DUPLICATE_WINSTATION_IDS = 0x2f,
        CTXSTATUS_FILE_NOT_FOUND = 0x30,
        CTXSTATUS_WINSTA_UNKNOWN_MSG = 0x31,
        CTXSTATUS_UNACCEPTED_CONNECTION = 0x32,
        CTXSTATUS_MARKED_FOR_DELETE = 0x33,
        CTXSTATUS_BAD_FORMAT = 0x34,
        CTXSTATUS_CONFDB_NO_KEY = 0x35,
        CTXSTATUS_BADKEY = 0x36,
        CTXSTATUS_WINSTATION_BUSY = 0x37,
        CTXSTATUS_INPUT_STRING_CORRUPT = 0x38,
        CTXSTATUS_INVALID_ACCESS = 0x39,
        CTXSTATUS_TIMER_NOT_ARMED = 0x3a,
        CTXSTATUS_WINSTA_CLOSE_CONNECTION = 0x3b,
        CTXSTATUS_PROCESS_IS_TERMINATING = 0x3c,
        CTXSTATUS_KMEM_OPEN_FAILED = 0x3d,
        CTXSTATUS_FM_SPX_JOIN_FAILED = 0x3e,
        CTXSTATUS_INSUFFICIENT_BUFFER = 0x3f,
        CTXSTATUS_FM_CANT_OPEN_SPX = 0x40,
        CTXSTATUS_WAIT_0 = 0x41,
        CTXSTATUS_DESTINATION_BUFFER_TOO_SMALL = 0x42,
        CTXSTATUS_PENDING = 0x43,
        CTXSTATUS_BAD_USERNAME = 0x44,
        CTXSTATUS_WRITE_FAULT = 0x45,
        CTXSTATUS_INVALID_PARAMETER = 0x46,
        CTXSTATUS_INVALID_INFO_CLASS = 0x47,
        CTXSTATUS_CTX_CLIENT_QUERY_TIMEOUT = 0x48,
        CTXSTATUS_BAD_LENGTH = 0x49,
        CTXSTATUS_WINSTA_NO_SERVER = 0x4a,
        CTXSTATUS_FM_SPX_NOT_STREAM = 0x4b,
        CTXSTATUS_NO_MORE_ENTRIES = 0x4c,
        CTXSTATUS_FAILURE = 0x4d,
        CTXSTATUS_CTX_WINSTATION_NAME_COLLISION = 0x4e,
        CTXSTATUS_KMEM_READ_FAILED = 0x4f,
        CTXSTATUS_INVALID_MESSAGE = 0x50,
        CTXSTATUS_MORE_DATA = 0x51,
        CTXSTATUS_INVALID_ADDRESS = 0x52,
        CTXSTATUS_NOT_ENOUGH_MEMORY = 0x53,
        CTXSTATUS_WINSTA_SHUTDOWN = 0x54,
        CTXSTATUS_WINSTA_NO_SESSION = 0x55,
        CTXSTATUS_NO_MEMORY = 0x56,
        CTXSTATUS_NO_DATA = 0x57,
        CTXSTATUS_UNUSED = 0x58,
        CTXSTATUS_INVALID_PASSWORD = 0x59,
        CTXSTATUS_ACCESS_DENIED = 0x5a,
        CTXSTATUS_CTLG_OPEN_FAILED = 0x5b,
        CTXSTATUS_LOGIN_NOT_AUTHORISED = 0x5c,
        CTXSTATUS_TRANS_EOF = 0x5d,
        CTXSTATUS_CTLG_CLOSE_FAILED = 0x5e,
        CTXSTATUS_STACK_EMPTY = 0x5f,
        CTXSTATUS_FMC_NOT_RUNNING = 0x60,
        CTXSTATUS_GETTIMEOFDAY_FAILED = 0x61,
        CTXSTATUS_ADDRESS_ALREADY_ASSOCIATED = 0x62,
        CTXSTATUS_SERVICE_DISABLED = 0x63,
        CTXSTATUS_INVALID_FUNCTION = 0x64,
        CTXSTATUS_BUFFER_OVERFLOW = 0x65,
        CTXSTATUS_VC_DISCONNECTED = 0x66,
        CTXSTATUS_CPM_PRINTER = 0x67,
        CTXSTATUS_ALREADY_EXISTS = 0x68,
        CTXSTATUS_CANNOT_MAKE = 0x69,
        CTXSTATUS_INCOMPATIBLE_VERSIONS = 0x6a,
        CTXSTATUS_WINSTA_EVENT_OVERFLOW = 0x6b,
        CTXSTATUS_VC_DISABLED = 0x6c,
        CTXSTATUS_VC_ALREADY_IN_USE = 0x6d,
        CTXSTATUS_CANT_SHADOW_SELF = 0x6e,
        CTXSTATUS_SHADOW_REFUSED = 0x6f,
        CTXSTATUS_SHADOW_DISABLED = 0x70,
        CTXSTATUS_CLIENT_NOT_FOUND = 0x71,
        CTXSTATUS_CLIENT_MISMATCH = 0x72,
        CTXSTATUS_SHADOW_BAD_TARGET = 0x73,
        CTXSTATUS_SHADOW_TARGET_SHADOWING = 0x74,
        CTXSTATUS_SHADOW_IN_SHADOW = 0x75,
        CTXSTATUS_SHADOW_TARGET_DISCONN = 0x76,
        CTXSTATUS_LISTENER_SESSION = 0x77,
        CTXSTATUS_MATCH_PART = 0x78,
        CTXSTATUS_MATCH_NONE = 0x79,
        CTXSTATUS_SHADOW_ENV_LOST = 0x7a,
        CTXSTATUS_USERID_NOT_FOUND = 0x7b,
        CTXSTATUS_TARGET_NOT_ACTIVE = 0x7c,
        CTXSTATUS_CLIENT_LICENSE_NOT_SET = 0x7d,
        CTXSTATUS_LICENSE_NOT_AVAILABLE = 0x7e,
        CTXSTATUS_LICENSE_NONE = 0x7f,
        CTXSTATUS_CLIENT_LICENSE_IN_USE = 0x80,
        CTXSTATUS_DELETE_GLOBAL_SECURITY = 0x81,
        CTXSTATUS_PRODUCT_SKU_NOT_FOUND = 0x82,
        CTXSTATUS_INVALID_CRC = 0x83,
        CTXSTATUS_NO_CRC = 0x84,
        CTXSTATUS_CANTWRITE = 0x85,
        CTXSTATUS_GENERATE_CRC_FAILED = 0x86,
        CTXSTATUS_WRITE_CRC_FAILED = 0x87,
        CTXSTATUS_SERIAL_NUMBER_INVALID = 0x88,
        CTXSTATUS_CHANGE_NOPOOL_ERROR = 0x89,
        CTXSTATUS_POOL_COUNT_INVALID_ERROR = 0x8a,
        CTXSTATUS_SET_POOL_COUNT_FAILED_ERROR = 0x8b,
        CTXSTATUS_LICENSE_NUMBER_INVALID = 0x8c,
        CTXSTATUS_LICENSE_BASE_INSTALLED = 0x8d,
        CTXSTATUS_LICENSE_BASE_NOT_INSTALLED = 0x8e,
        CTXSTATUS_LICENSE_ALREADY_INSTALLED = 0x8f,
        CTXSTATUS_LICENSE_NOT_REQUIRED = 0x90,
        CTXSTATUS_BAD_LICENSE_VERSION = 0x91,
        CTXSTATUS_CANNOT_ADD_BUMP = 0x92,
        CTXSTATUS_LICENSE_INSTALL_ERROR = 0x93,
        CTXSTATUS_LICENSE_REMOVE_ERROR = 0x94,
        CTXSTATUS_ACTIVATION_CODE_INVALID = 0x95,
        CTXSTATUS_LICENSE_BASE_NOT_REMOVED = 0x96,
        CTXSTATUS_CANNOT_REMOVE_ADD_ON = 0x97,
        CTXSTATUS_CHANNEL_NOT_BOUND = 0x98,
        CTXSTATUS_STAT_FAILED = 0x99,
        CTXSTATUS_BAD_PERMISSIONS = 0x9a,
        CTXSTATUS_PUB_APP_NAME_NOT_FOUND = 0x9b,
        CTXSTATUS_CANT_CREATE_PROCESS = 0x9c,
        CTXSTATUS_CANT_SHARE_SESSION = 0x9d,
        CTXSTATUS_SRC_TRUNCATED = 0x9e,
        CTXSTATUS_FULLY_COPIED = 0x9f,
        CTXSTATUS_FULLY_ADDED = 0xa0,
        CTXSTATUS_NOT_SHADOWER = 0xa1,
        CTXSTATUS_WINSTATION_DISCONNECTED = 0xa2,
        CTXSTATUS_LICENSE_NO_BASE_FOR_UPGRADE = 0xa3,
        CTXSTATUS_LICENSE_NO_UPGRADE_FOR_BASE = 0xa4,
        CTXSTATUS_MAXTRIES = 0xa5,
        CTXSTATUS_CRED_INSUF = 0xa6,
        CTXSTATUS_AUTH_UNAVAIL = 0xa7,
        CTXSTATUS_AUTH_ERR = 0xa8,
        CTXSTATUS_NEW_TOK_REQ = 0xa9,
        CTXSTATUS_BAD_SHELL = 0xaa,
        CTXSTATUS_BAD_HOME = 0xab,
        CTXSTATUS_LOGON_EXPIRED = 0xac,
        CTXSTATUS_NO_PERM = 0xad,
        CTXSTATUS_BAD_USERID = 0xae,
        CTXSTATUS_NO_OSLICENSE = 0xaf,
        CTXSTATUS_CANT_SEND_TWI_PACKET = 0xb0,
        CTXSTATUS_CANT_FIND_STRING = 0xb1,
        CTXSTATUS_KEYWORD_NOT_FOUND = 0xb2,
        CTXSTATUS_QUEUE_LIMIT_REACHED = 0xb3,
        CTXSTATUS_RSA_SETUP_FAILURE = 0xb4,
        CTXSTATUS_RSA_AUTH_FAILURE = 0xb5,
        CTXSTATUS_RSA_AUTH_NOLICENSE = 0xb6,
        CTXSTATUS_DROP_SESSION = 0xb7,
        CTXSTATUS_WRONG_SIZE = 0xb8,
        CTXSTATUS_NOT_INITIALIZED = 0xb9,
        CTXSTATUS_SHUTDOWN = 0xba,
        CTXSTATUS_BRAPI_FAILURE = 0xbb,
        CTXSTATUS_NAME_NOT_FOUND = 0xbc,
        CTXSTATUS_TRANSPORTFAILURE = 0xbd,
        CTXSTATUS_ALREADYREGISTERED = 0xbe,
        CTXSTATUS_AUTHFAILURE = 0xbf,
        CTXSTATUS_TOOMANY = 0xc0,
        CTXSTATUS_HANDSHAKEFAILURE = 0xc1,
        CTXSTATUS_STOPPED = 0xc2,
        CTXSTATUS_NO_MSD_SERVER = 0xc3,
        CTXSTATUS_COMUNICATIONS_ERROR = 0xc5,
        CTXSTATUS_MASTER_SERVER_NOT_REMOVABLE = 0xc6,
        CTXSTATUS_NO_SUCH_SERVER = 0xc7,
        CTXSTATUS_SERVER_ALREADY_EXISTS = 0xc8,
        CTXSTATUS_MASTER_NOT_AVAILABLE = 0xc9,
        CTXSTATUS_TRANS_MSG_INVALID = 0xcb,
        CTXSTATUS_DISCONNECT_ANON_INVALID = 0xcc,
        CTXSTATUS_WINSTA_NOT_LOCAL_SERVER = 0xcd,
        CTXSTATUS_JNI_FAILURE = 0xce,
        CTXSTATUS_INVALID_PROTOCOL = 0xcf,
        CTXSTATUS_BROKEN_CLIENT = 0xd0,
        CTXSTATUS_UNEXPECTED_REPLY = 0xd1,
        CTXSTATUS_DATA_NOT_FOUND = 0xd2,
        CTXSTATUS_DUPLICATE_ENTRY = 0xd3,
        CTXSTATUS_DNS_ERROR = 0xd4,
        CTXSTATUS_INVALID_UUID_STRING = 0xd5,
        CTXSTATUS_NOT_LOGGED_ON = 0xd6,
        CTXSTATUS_NOT_RECONNECT = 0xd7,
        CTXSTATUS_VALIDATION_DENIED = 0xd8,
        CTXSTATUS_DENIED_UNLICENSED = 0xd9,
        CTXSTATUS_GROUP_NOT_FOUND = 0xda,
        CTXSTATUS_DATA_ERROR = 0xdb,
        CTXSTATUS_LAUNCH_ERROR = 0xdc,
        CTXSTATUS_FORK_FAIL = 0xdd,
        CTXSTATUS_CHILD_LOST = 0xde,
        CTXSTATUS_EXIT_SIGNAL = 0xdf,
        CTXSTATUS_ERROR_SYSTEM = 0xe0,
        CTXSTATUS_NON_ZERO_EXIT_STATUS = 0xe1
    }

    /// <summary>
    /// A two-valued result with 0 for success and 1 for failure; the values are fixed so they can
    /// cross the native boundary as plain integers.
    /// </summary>
    public enum RendezvousResult
    {
        Success = 0,
        Failed = 1
    }

    /// <summary>
    /// Filled in by each IsacPrepareForConnection variant through a ref argument. With no
    /// StructLayout attribute, the struct uses the default sequential layout and Ansi character
    /// set, so field order and field types must match the native struct. Reordering or retyping a
    /// field silently shifts every later field.
    /// </summary>
    public struct ProtocolIPPortDetails
    {
        public uint IcaRdpPort;
        public uint CgpPort;
        public uint SslPort;
        public uint Html5Port;
        /// <summary>
        /// The address is an inline character array of 255 slots, not a pointer. When marshaled, at
        /// most 254 characters are kept plus a terminator, and a longer managed string is cut off.
        /// On the way back, the string ends at the first null in the buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string IpAddress;
        /// <summary>
        /// Marshaled as the underlying integer of IP_ADDRESS_TYPE, so that enum's size must match
        /// the native field.
        /// </summary>
        public IP_ADDRESS_TYPE IpAddressType;
    }

    /// <summary>
    /// Extra UDP endpoint data, passed only to IsacPrepareForConnection2 and
    /// IsacPrepareForConnection3. Every field is a uint or an enum, so the struct is blittable. The
    /// marshaler can therefore pin it and let native code write into it directly instead of
    /// copying.
    /// </summary>
    public struct ProtocolUdpPortDetails
    {
        public uint UdpIcaPort;
        public uint UdpCgpPort;
        public uint UdpDtlsPort;
        public uint UdpHtml5Port;
        public StackControlService.HDX_OVER_UDP HdxOverUdp;
    }

    /// <summary>
    /// Single status word written back by IsacPrepareRendezvousConnection through its ref argument.
    /// </summary>
    public struct RendezvousDetails
    {
        public uint Status;
    }

    /// <summary>
    /// Filled in by IsacQueryStackCapabilities. Because it holds a ByValTStr field, it is not
    /// blittable: the marshaler copies it out to native memory and back again on each call.
    /// </summary>
    public struct ISAC_STACK_CAPS
    {
        public uint supported_protocols;
        /// <summary>
        /// The version is an inline 32-slot buffer, so at most 31 characters survive, and the text
        /// stops at the first null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string stack_version;
        public uint stack_capabilities;
        public uint stack_max_cred_sec_alg;
    }

    /// <summary>
    /// Filled in by IsacGetUserInfo. It uses the same sequential Ansi layout rules as the other
    /// structs here, so field order must match the native definition.
    /// </summary>
    public struct ISAC_USER_INFO
    {
        public int UID;
        /// <summary>
        /// The SID is held inline in 184 character slots, so at most 183 characters plus a
        /// terminator fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 184)]
        public string SID;
        public uint ticket_cache_env_size;
        /// <summary>
        /// Only the address is marshaled here. The data it points to, whose size is given by
        /// ticket_cache_env_size, is not copied, and the caller has to read it from unmanaged
        /// memory.
        /// </summary>
        public IntPtr TicketCacheEnv;
    }

    public enum ISAC_PROTOCOL_TYPE
    {
        ISAC_PROTOCOL_TYPE_CONSOLE = 0,
        ISAC_PROTOCOL_TYPE_ICA = 1,
        ISAC_PROTOCOL_TYPE_RDP = 2
    }

    public enum ISAC_IP_ADDR_TYPE
    {
        ISAC_IP_ADDR_TYPE_IPV4 = 0,
        ISAC_IP_ADDR_TYPE_IPV6 = 1,
        ISAC_IP_ADDR_TYPE_FQDN = 2
    }

    /// <summary>
    /// Written back by IsacMsgToSession through its popup_result ref argument. The values must
    /// match the integers native code writes.
    /// </summary>
    public enum POPUP_RESULT
    {
        POPUP_RESULT_OK = 0,
        POPUP_RESULT_NONE = 1,
        POPUP_RESULT_TIMEOUT = 2,
        POPUP_RESULT_CANCEL = 3,
        POPUP_RESULT_YES = 4,
        POPUP_RESULT_NO = 5,
        POPUP_RESULT_APPLY = 6,
        POPUP_RESULT_REJECT = 7,
        POPUP_RESULT_CLOSE = 8,
        POPUP_RESULT_OTHER = 9,
        POPUP_RESULT_UNKNOWN = 10,
    }

    /// <summary>
    /// The delegate types below are the signatures native code calls into, each installed by one
    /// IsacAgentServerSet*Callback function. The marshaler turns a delegate instance into a native
    /// function pointer with this exact parameter and return shape. Changing a parameter type or
    /// order here breaks every call from native code.
    /// </summary>
    public delegate APP_LAUNCH_INFO2 get_app_launch_info2_callback(String browserName);

    public delegate APP_LAUNCH_INFO get_app_launch_info_callback(String browserName);

    /// <summary>
    /// The int returned by the managed handler is passed back to native code as is.
    /// </summary>
    public delegate int is_published_app_callback(ISAC_IS_PUBLISHED_APP isPublishedApp);

    /// <summary>
    /// String parameters arrive as native char* strings that the marshaler converts into new
    /// managed strings on each call.
    /// </summary>
    public delegate void notify_app_event_callback(String sessionKeyStr, AppEvent appEvent, String browserName);

    public delegate void notify_connect_event_callback(PROTOCOL_TYPE protocolType);

    public delegate void notify_listener_state_change_callback(ListenerState listenerState, PROTOCOL_TYPE protocolType);

    public delegate void notify_session_event_callback(String sessionKeyStr, SESSION_EVENT sessionEvent, SESSION_EVENT_REASON sessionReasonCode, int rdsCalId);

    public delegate void service_shutdown_callback();

    /// <summary>
    /// The VALIDATION_RESULT3 struct is returned by value to native code, so its layout must match
    /// what the native caller expects.
    /// </summary>
    public delegate VALIDATION_RESULT3 validate_connection3_callback(ISAC_CONNECTION_DETAILS_PI details);

    /// <summary>
    /// Raw extern declarations with no checking. Every import sets SetLastError = true, so the
    /// runtime captures the native error right after each call. It can be read with
    /// Marshal.GetLastWin32Error, but only before another interop call overwrites it.
    /// </summary>
    static public class NativeMethods
    {
        /// <summary>
        /// Every DllImport names this absolute path. The library is loaded from exactly there on
        /// the first call to any import, and a missing file surfaces as DllNotFoundException at
        /// that call.
        /// </summary>
        public const String Isac_Lib = "/opt/Obrotro/VDA/lib64/libisacs.so";

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern int CtxLogInit();

        /// <summary>
        /// ws is the opaque handle that most calls take first. The session key is marshaled as a
        /// null-terminated char* string that lives only for the duration of the call.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacDisconnectSessionKey(
            [In] IntPtr ws,
            [In][MarshalAs(UnmanagedType.LPStr)] String SessionKey);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacLogoffSessionKey(
            [In] IntPtr ws,
            [In][MarshalAs(UnmanagedType.LPStr)] String SessionKey);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacCancelPrepareForConnection(
            [In] IntPtr ws,
            [In][MarshalAs(UnmanagedType.LPStr)] String SessionKey);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacRestartVda(
            [In] IntPtr ws);

        /// <summary>
        /// Unlike the session calls, this takes no handle and returns a plain Int32 rather than a
        /// CTX_STATUS.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern Int32 IsacResetThreadNetworkResolverConf();

        /// <summary>
        /// Both feature words are passed by value, unchanged, as 32-bit unsigned integers.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacSetStackFeatures(
            [In] IntPtr ws,
            [In] UInt32 stack_features,
            [In] UInt32 hash_crypt_method);
        
        /// <summary>
        /// The caller's struct is sent to native code and copied back afterwards, so any initial
        /// field values are also visible to the native side.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacQueryStackCapabilities(
            [In] IntPtr ws,
            [In, Out] ref ISAC_STACK_CAPS stack_caps);

        /// <summary>
        /// The result comes back in the ref struct; the session key is passed as a char* string
        /// like the other session calls.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacGetUserInfo(
            [In] IntPtr ws,
            [In] [MarshalAs(UnmanagedType.LPStr)] String SessionKey,
            [In, Out] ref ISAC_USER_INFO userInfo);

        /// <summary>
        /// Returns two statuses: the CTX_STATUS return value and a separate integer written to
        /// error_code. is_reconnect is a managed bool, which is marshaled by default as a 4-byte
        /// BOOL. The three PrepareForConnection variants share the same leading parameters, so
        /// argument order must match each native signature exactly.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacPrepareForConnection(
            [In] IntPtr ws,
            [In] PROTOCOL_TYPE protocol_type,
            [In, MarshalAs(UnmanagedType.LPStr)] String SessionKey,
            [In] Boolean is_reconnect,
            [In] UInt32 timeout,
            [In, MarshalAs(UnmanagedType.LPStr)] String client_ip_addr,
            [In] IP_ADDRESS_TYPE address_type,
            [In, Out] ref int error_code,
            [In, Out] ref ProtocolIPPortDetails endpoint_details);
        
        /// <summary>
        /// Same as IsacPrepareForConnection, plus a blittable UDP details struct that native code
        /// fills directly.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacPrepareForConnection2(
            [In] IntPtr ws,
            [In] PROTOCOL_TYPE protocol_type,
            [In, MarshalAs(UnmanagedType.LPStr)] String SessionKey,
            [In] Boolean is_reconnect,
            [In] UInt32 timeout,
            [In, MarshalAs(UnmanagedType.LPStr)] String client_ip_addr,
            [In] IP_ADDRESS_TYPE address_type,
            [In, Out] ref int error_code,
            [In, Out] ref ProtocolIPPortDetails endpoint_details,
            [In, Out] ref ProtocolUdpPortDetails endpoint_udp_details);

        /// <summary>
        /// Adds rendezvous_enabled after the UDP details. Native code writes a 32-bit flag into it
        /// through the ref argument.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacPrepareForConnection3(
            [In] IntPtr ws,
            [In] PROTOCOL_TYPE protocol_type,
            [In, MarshalAs(UnmanagedType.LPStr)] String SessionKey,
            [In] Boolean is_reconnect,
            [In] UInt32 timeout,
            [In, MarshalAs(UnmanagedType.LPStr)] String client_ip_addr,
            [In] IP_ADDRESS_TYPE address_type,
            [In, Out] ref int error_code,
            [In, Out] ref ProtocolIPPortDetails endpoint_details,
            [In, Out] ref ProtocolUdpPortDetails endpoint_udp_details,
            [In, Out] ref UInt32 rendezvous_enabled);

        /// <summary>
        /// protocol is a plain Int32 here rather than PROTOCOL_TYPE, and port is a 16-bit value.
        /// The outcome comes back in rendezvous_details.Status as well as in the return value.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacPrepareRendezvousConnection(
            [In] IntPtr ws,
            [In] Int32 protocol,
            [In, MarshalAs(UnmanagedType.LPStr)] String token,
            [In, MarshalAs(UnmanagedType.LPStr)] String fqdn,
            [In] UInt16 port,
            [In, Out] ref RendezvousDetails rendezvous_details);

        /// <summary>
        /// Both count and sessionkeys are outputs: native code sets how many keys there are and
        /// where they are stored. The IntPtr is returned untouched, so the caller must read the key
        /// data from unmanaged memory using count.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacEnumerateSessions(
            [In] IntPtr ws,
            [In, Out] ref uint count,
            [In, Out] ref IntPtr sessionkeys);

        /// <summary>
        /// Title and message are passed as char* strings, while style and timeout are passed by
        /// value unchanged. wait is marshaled as a 4-byte BOOL. The popup outcome is read back from
        /// popup_result after the call returns.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern CTX_STATUS IsacMsgToSession(
            [In] IntPtr ws,
            [In, MarshalAs(UnmanagedType.LPStr)] String SessionKey,
            [In, MarshalAs(UnmanagedType.LPStr)] String title,
            [In, MarshalAs(UnmanagedType.LPStr)] String message,
            [In] UInt32 style,
            [In] UInt32 timeout,
            [In] bool wait,
            [In, Out] ref POPUP_RESULT popup_result);

        /// <summary>
        /// Takes no handle and returns a plain int. IsacAgentThreadAcceptServerTap below takes an
        /// int fd, also without a handle.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern int IsacAgentServerCreateServerTap();

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern void IsacAgentThreadAcceptServerTap(int fd);

        /// <summary>
        /// This and each setter after it store a native function pointer made from the given
        /// delegate. The caller must keep a managed reference to that delegate for as long as
        /// native code may invoke it. Otherwise the garbage collector can reclaim the delegate and
        /// leave native code calling into freed memory.
        /// </summary>
        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern void IsacAgentServerSetValidateConnection3Callback(
            validate_connection3_callback fn);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern void IsacAgentServerSetServiceShutdownCallback(
            service_shutdown_callback fn);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern void IsacAgentServerSetIsPublishedAppCallback(
            is_published_app_callback fn);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern void IsacAgentServerSetNotifySessionEventCallback(
            notify_session_event_callback fn);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern void IsacAgentServerSetNotifyConnectEventCallback(
            notify_connect_event_callback fn);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern void IsacAgentServerSetNotifyAppEventCallback(
            notify_app_event_callback fn);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern void IsacAgentServerSetNotifyListenerStateChangeCallback(
            notify_listener_state_change_callback fn);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern void IsacAgentServerSetGetAppLaunchInfoCallback(
            get_app_launch_info_callback fn);

        [DllImport(Isac_Lib, SetLastError = true)]
        public static extern void IsacAgentServerSetGetAppLaunchInfo2Callback(
            get_app_launch_info2_callback fn);
        }
}
