/*
 * Bridges the native ISAC agent server and the managed stack manager. Initialize keeps a delegate
 * for each native callback in a static field, registers them, creates the server tap, then accepts
 * on a separate thread and joins it, so it blocks until that accept returns. Each callback
 * converts native structures to managed types and forwards to StackManager, which is created
 * lazily unless set first. It logs inputs and results in a finally block when stack logging is on,
 * then copies the result back into a native layout. The ValidateConnection, ValidateConnection2
 * and ReversePrepareForConnection methods are not registered with the native side and take managed
 * types directly.
 */
using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.BrokerAgent.Log;
using Obrotro.Cds.Isac;
using Obrotro.Cds.LegacyCbp;
using Obrotro.Log;
using Obrotro.ServiceMonitoring;
using System;
using System.IO.Pipes;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using Obrotro.StackControlCallback;

namespace Obrotro.Cds.Isac
{
    [ComVisible(true)]
    [Guid("122CEBD5-E7B5-468E-9D3E-08DFC2C2818C")]
    [ProgId("XenApp.StackControlCallback3.1")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class StackControlCallback
    {
        /// <summary>
        /// Guards the lazy creation and the replacement of m_StackManager.
        /// </summary>
        private static readonly object Lock = new object();
        /// <summary>
        /// Null until the first read of StackManager or an explicit set.
        /// </summary>
        private static IIcaStackControlCallback m_StackManager;
        private static Thread m_IsacAgentThread;
        /// <summary>
        /// Handle from IsacAgentServerCreateServerTap; it is assigned before the accept thread
        /// starts and is read by that thread.
        /// </summary>
        private static int m_IsacAgentFd;

        /// <summary>
        /// The delegates live in static fields because native code keeps only function pointers to
        /// them, and a delegate held only in a local could be garbage collected while the native
        /// side can still call it.
        /// </summary>
        private static validate_connection3_callback m_ValidateConnection3Callback;
        private static is_published_app_callback m_IsPublishedAppCallback;
        private static notify_session_event_callback m_NotifySessionEventCallback;
        private static service_shutdown_callback m_ServiceShutdownCallback;
        private static notify_app_event_callback m_NotifyAppEventCallback;
        private static notify_connect_event_callback m_NotifyConnectEventCallback;
        private static notify_listener_state_change_callback m_NotifyListenerStateChangeCallback;
        private static get_app_launch_info_callback m_GetAppLaunchInfoCallback;
        private static get_app_launch_info2_callback m_GetAppLaunchInfo2Callback;

        /// <summary>
        /// The order is fixed: create the delegates, register all of them, create the server tap,
        /// then accept on a thread. All callbacks are therefore in place before accepting begins.
        /// </summary>
        public static void Initialize()
        {
            //instatiate the delegates
            m_ValidateConnection3Callback = ValidateConnection3;
            m_IsPublishedAppCallback = IsPublishedApp;
            m_ServiceShutdownCallback = ServiceShutdown;
            m_NotifyAppEventCallback = NotifyAppEvent;
            m_NotifySessionEventCallback = NotifySessionEvent;
            m_NotifyConnectEventCallback = NotifyConnectEvent;
            m_NotifyListenerStateChangeCallback = NotifyListenerStateChange;
            m_GetAppLaunchInfoCallback = GetAppLaunchInfo;
            m_GetAppLaunchInfo2Callback = GetAppLaunchInfo2;

            //register the delegates with the native code
            NativeMethods.IsacAgentServerSetValidateConnection3Callback(m_ValidateConnection3Callback);
            NativeMethods.IsacAgentServerSetIsPublishedAppCallback(m_IsPublishedAppCallback);
            NativeMethods.IsacAgentServerSetServiceShutdownCallback(m_ServiceShutdownCallback);
            NativeMethods.IsacAgentServerSetNotifyAppEventCallback(m_NotifyAppEventCallback);
            NativeMethods.IsacAgentServerSetNotifySessionEventCallback(m_NotifySessionEventCallback);
            NativeMethods.IsacAgentServerSetNotifyConnectEventCallback(m_NotifyConnectEventCallback);
            NativeMethods.IsacAgentServerSetNotifyListenerStateChangeCallback(m_NotifyListenerStateChangeCallback);
            NativeMethods.IsacAgentServerSetGetAppLaunchInfoCallback(m_GetAppLaunchInfoCallback);
            NativeMethods.IsacAgentServerSetGetAppLaunchInfo2Callback(m_GetAppLaunchInfo2Callback);

            //create a handle and start the ISAC server
            m_IsacAgentFd = NativeMethods.IsacAgentServerCreateServerTap();

            // The thread is named so it can be picked out in thread listings and dumps.
            m_IsacAgentThread = new Thread(IsacThreadFunc) { Name = "Isac Server Thread" };
            m_IsacAgentThread.Start();
            // Join blocks the caller until IsacAgentThreadAcceptServerTap returns, so Initialize
            // does not return while the server is accepting.
            m_IsacAgentThread.Join();
        }

        public static void IsacThreadFunc()
        {
            NativeMethods.IsacAgentThreadAcceptServerTap(m_IsacAgentFd);
        }

        /// <summary>
        /// Double-checked locking: the first null test avoids the lock once the instance exists,
        /// and the second, inside the lock, ensures that only one thread stores the singleton. A
        /// value set earlier through the setter is returned as is; setting null makes the next read
        /// fall back to the singleton.
        /// </summary>
        public static IIcaStackControlCallback StackManager
        {
            get
            {
                if (m_StackManager == null)
                {
                    lock (Lock)
                    {
                        if (m_StackManager == null)
                        {
                            var instance = Singleton<StackManager>.Instance;

                            m_StackManager = instance;
                            return instance;
                        }
                    }
                }

                return m_StackManager;
            }
            // Takes the same lock, so a replacement cannot interleave with the getter's lazy
            // assignment.
            set
            {
                lock (Lock)
                {
                    m_StackManager = value;
                }
            }
        }

        /// <summary>
        /// Converts the native connection details into ConnectionDetails, asks the stack manager to
        /// validate them, logs both sides, and copies the managed result into the native
        /// VALIDATION_RESULT3.
        /// </summary>
        public static VALIDATION_RESULT3 ValidateConnection3(ISAC_CONNECTION_DETAILS_PI details_pi)
        {
            VALIDATION_RESULT3 result = new VALIDATION_RESULT3();

            ConnectionDetails details = new ConnectionDetails();

            BrokerAgent.Log.BrokerAgent.TraceEntry("StackControlCallback ValidateConnection3");
            ValidationResult3 validationResult = new ValidationResult3();

            // Array assignment copies only the reference; Array.Resize then allocates a new array
            // of the declared length when that length differs from the buffer's, so the hash is
            // cut or zero-padded to it. A 64-byte buffer with length 20, for example, gives a
            // 20-byte hash.
            details.LaunchRefHash = details_pi.LaunchRefHash;
            Array.Resize(ref details.LaunchRefHash, (int)details_pi.LaunchRefHashLength);
            details.TicketHash = details_pi.TicketHash;
            Array.Resize(ref details.TicketHash, (int)details_pi.TicketHashLength);

            byte[] sessionKeyByteArray = new byte[Consts.GUID_LENGTH + 1];  //+1 for null termination
            // A SessionKeyCount of zero gives an empty array and skips the loop.
            details.SessionKeys = new string[details_pi.SessionKeyCount];
            for (int I = 0; I < details_pi.SessionKeyCount; I++)
            {
                Buffer.BlockCopy(details_pi.SessionKeys, I * (Consts.GUID_LENGTH + 1), sessionKeyByteArray, 0, Consts.GUID_LENGTH + 1);
                details.SessionKeys[I] = Encoding.UTF8.GetString(sessionKeyByteArray, 0, Consts.GUID_LENGTH);
            }
            details.ClientAddress = details_pi.ClientAddress;
            details.ClientName = details_pi.ClientName;
            details.BrowserName = details_pi.BrowserName;
            details.UserSid = details_pi.UserSid;
            details.ClientAddressType = details_pi.ClientAddressType;
            details.Protocol = details_pi.Protocol;
            details.ClientHardwareID = (int)details_pi.ClientHardwareID;
            details.RdsCalId = (int)details_pi.RdsCalId;

            // The finally block logs even when the stack manager throws. In that case the log
            // shows the default ValidationResult3, the exception still propagates, and no native
            // result is built.
            try
            {
                validationResult = StackManager.ValidateConnection3(details);
            }
            finally
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackValidateConnection3(TracePrefix.Isac,
                                                             (details.SessionKeys != null) ? string.Join<string>(",", details.SessionKeys) : string.Empty,
                                                             details.TicketHash,
                                                             details.LaunchRefHash,
                                                             details.Protocol.ToString(),
                                                             details.ClientAddress,
                                                             details.ClientName,
                                                             details.ClientHardwareID,
                                                             details.ClientAddressType.ToString(),
                                                             details.RdsCalId,
                                                             details.UserSid,
                                                             details.BrowserName,
                                                             validationResult.RdsCal,
                                                             validationResult.EncryptedPassword,
                                                             validationResult.SessionKey,
                                                             validationResult.UserName,
                                                             validationResult.Domain,
                                                             validationResult.CredentialsType,
                                                             validationResult.LicenseMessageTitle,
                                                             validationResult.LicenseMessage,
                                                             validationResult.BrokeredUserSid,
                                                             validationResult.IsReconnect,
                                                             validationResult.ValidateResult.ToString(),
                                                             validationResult.EncryptionLevel.ToString(),
                                                             validationResult.IsSessionToLinger,
                                                             validationResult.ConnectionMode.ToString());
                }
            }

            // The password bytes are copied into unmanaged memory of exactly their length, and
            // this method does not free that memory. When the password is null, both the pointer
            // and the length keep their defaults.
            if (validationResult.EncryptedPassword != null)
            {
                result.EncryptedPasswordLen = validationResult.EncryptedPassword.Length;

                result.EncryptedPassword = Marshal.AllocHGlobal(result.EncryptedPasswordLen);
                Marshal.Copy(validationResult.EncryptedPassword, 0, result.EncryptedPassword, result.EncryptedPasswordLen);
            }

            result.SessionKey = validationResult.SessionKey.ToString();
            result.UserName = validationResult.UserName;
            result.Domain = validationResult.Domain;
            result.LicenseMessageTitle = validationResult.LicenseMessageTitle;
            result.LicenseMessage = validationResult.LicenseMessage;
            result.BrokeredUserSid = validationResult.BrokeredUserSid;
            // IsReconnect and IsSessionToLinger are integers on the managed side; only exactly 1
            // becomes true, so 0 or 2 both become false.
            result.IsReconnect = validationResult.IsReconnect == 1;
            result.CredSecAlgorithm = validationResult.CredSecAlgorithm;
            // The enum values cross to native code as their integer values.
            result.EncryptionLevel = (int)validationResult.EncryptionLevel;
            result.ValidateResult = (int)validationResult.ValidateResult;
            result.ConnectionMode = (int)validationResult.ConnectionMode;
            result.IsSessionToLinger = validationResult.IsSessionToLinger == 1;
            result.CredentialsType = validationResult.CredentialsType;
            return result;
        }

        /// <summary>
        /// progType starts as IP_TYPE_NONE, so if the lookup throws, the finally block logs NONE
        /// before the exception propagates. The result reaches native code as an int.
        /// </summary>
        public static int IsPublishedApp(ISAC_IS_PUBLISHED_APP isPublishedApp)
        {
            INITIAL_PROGRAM_TYPE progType = INITIAL_PROGRAM_TYPE.IP_TYPE_NONE;
            string browserName = isPublishedApp.BrowserName;

            try
            {
                progType = StackManager.IsPublishedApp(browserName);
            }
            finally 
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackIsPublishedApp(TracePrefix.Isac,
                                                        browserName,
                                                        progType.ToString());
                }
            }
            return (int)progType;
        }

        /// <summary>
        /// new Guid throws on a null or malformed key string before the try is entered, so such a
        /// call reaches neither the stack manager nor the log.
        /// </summary>
        public static void NotifySessionEvent(string sessionKeyStr, SESSION_EVENT sessionEvent, SESSION_EVENT_REASON sessionReasonCode, int rdsCalId)
        {
            Guid sessionKey = new Guid(sessionKeyStr);

            try
            {
                StackManager.NotifySessionEvent(sessionKey, sessionEvent, sessionReasonCode, rdsCalId);
            }
            finally
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackNotifySessionEvent(TracePrefix.Isac,
                                                            sessionKey,
                                                            sessionEvent.ToString(),
                                                            sessionReasonCode.ToString(),
                                                            rdsCalId);
                }
            }
        }

        /// <summary>
        /// Takes managed details directly and returns the stack manager's result unchanged. If the
        /// call throws, the log records the default ValidationResult.
        /// </summary>
        public static ValidationResult ValidateConnection(ConnectionDetails details)
        {
            BrokerAgent.Log.BrokerAgent.TraceEntry("StackControlCallback ValidateConnection");
            ValidationResult validationResult = new ValidationResult();
            try
            {
                validationResult = StackManager.ValidateConnection(details);
            }
            finally
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackValidateConnection(TracePrefix.Isac,
                                                            (details.SessionKeys != null) ? string.Join<string>(",", details.SessionKeys) : string.Empty,
                                                            details.TicketHash,
                                                            details.LaunchRefHash,
                                                            details.Protocol.ToString(),
                                                            details.ClientAddress,
                                                            details.ClientName,
                                                            details.ClientHardwareID,
                                                            details.ClientAddressType.ToString(),
                                                            details.RdsCalId,
                                                            details.UserSid,
                                                            details.BrowserName,
                                                            validationResult.RdsCal,
                                                            validationResult.EncryptedPassword,
                                                            validationResult.SessionKey,
                                                            validationResult.UserName,
                                                            validationResult.Domain,
                                                            validationResult.LicenseMessageTitle,
                                                            validationResult.LicenseMessage,
                                                            validationResult.BrokeredUserSid,
                                                            validationResult.IsReconnect,
                                                            validationResult.LicenseResult.ToString(),
                                                            validationResult.EncryptionLevel.ToString());
                }
            }

            return validationResult;
        }

        /// <summary>
        /// Same pattern as ValidateConnection; this version's log also carries ValidateResult,
        /// IsSessionToLinger and ConnectionMode.
        /// </summary>
        public static ValidationResult2 ValidateConnection2(ConnectionDetails details)
        {
            BrokerAgent.Log.BrokerAgent.TraceEntry("StackControlCallback ValidateConnection2");
            ValidationResult2 validationResult = new ValidationResult2();
            try
            {
                validationResult = StackManager.ValidateConnection2(details);
            }
            finally 
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackValidateConnection2(TracePrefix.Isac,
                                                             (details.SessionKeys != null) ? string.Join<string>(",", details.SessionKeys) : string.Empty,
                                                             details.TicketHash,
                                                             details.LaunchRefHash,
                                                             details.Protocol.ToString(),
                                                             details.ClientAddress,
                                                             details.ClientName,
                                                             details.ClientHardwareID,
                                                             details.ClientAddressType.ToString(),
                                                             details.RdsCalId,
                                                             details.UserSid,
                                                             details.BrowserName,
                                                             validationResult.RdsCal,
                                                             validationResult.EncryptedPassword,
                                                             validationResult.SessionKey,
                                                             validationResult.UserName,
                                                             validationResult.Domain,
                                                             validationResult.LicenseMessageTitle,
                                                             validationResult.LicenseMessage,
                                                             validationResult.BrokeredUserSid,
                                                             validationResult.IsReconnect,
                                                             validationResult.ValidateResult.ToString(),
                                                             validationResult.EncryptionLevel.ToString(),
                                                             validationResult.IsSessionToLinger,
                                                             validationResult.ConnectionMode.ToString());
                }
            }

            return validationResult;
        }

        /// <summary>
        /// Fetches launch data for a browser name and copies it into the native APP_LAUNCH_INFO.
        /// The browser name is logged through TraceBrowserName rather than raw, and null FTA lists
        /// are logged as an empty string.
        /// </summary>
        public static APP_LAUNCH_INFO GetAppLaunchInfo(string browserName)
        {
            AppLaunchInfo appLaunchInfo = new AppLaunchInfo();

            APP_LAUNCH_INFO appLaunchInfoLocal = new APP_LAUNCH_INFO();

            try
            {
                appLaunchInfo = StackManager.GetAppLaunchInfo(browserName);
            }
            finally 
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackGetAppLaunchInfo(TracePrefix.Isac,
                                                          AgentTraceSupportMethods.TraceBrowserName(browserName),
                                                          (appLaunchInfo.ConfiguredFTAs != null) ? string.Join<string>(",", appLaunchInfo.ConfiguredFTAs) : string.Empty,
                                                          appLaunchInfo.DisplayName,
                                                          appLaunchInfo.CommandLineExecutable,
                                                          appLaunchInfo.CommandLineArguments,
                                                          appLaunchInfo.WorkingDirectory,
                                                          appLaunchInfo.CpuPriorityLevel,
                                                          appLaunchInfo.AudioRequired,
                                                          appLaunchInfo.WaitForPrinterCreation);
                }
            }

            // MarshalStringArray receives the managed FTA array together with the native size,
            // count and pointer fields it is given by ref to set.
            appLaunchInfoLocal.Encryption = appLaunchInfo.Encryption;

            MarshalStringArray(appLaunchInfo.ConfiguredFTAs, 
                               ref appLaunchInfoLocal.ConfiguredFTAsSize, 
                               ref appLaunchInfoLocal.ConfiguredFTAsCount,
                               ref appLaunchInfoLocal.ConfiguredFTAs);

            appLaunchInfoLocal.DisplayName = appLaunchInfo.DisplayName;
            appLaunchInfoLocal.CommandLineExecutable = appLaunchInfo.CommandLineExecutable;
            appLaunchInfoLocal.CommandLineArguments = appLaunchInfo.CommandLineArguments;
            appLaunchInfoLocal.WorkingDirectory = appLaunchInfo.WorkingDirectory;
            appLaunchInfoLocal.CpuPriorityLevel = appLaunchInfo.CpuPriorityLevel;
            appLaunchInfoLocal.AudioRequired = appLaunchInfo.AudioRequired;
            appLaunchInfoLocal.WaitForPrinterCreation = appLaunchInfo.WaitForPrinterCreation;
            return appLaunchInfoLocal;
        }

        /// <summary>
        /// Like GetAppLaunchInfo, but also carries AllowedUsers, marshalled into its own size,
        /// count and pointer fields; here the browser name is logged as passed.
        /// </summary>
        public static APP_LAUNCH_INFO2 GetAppLaunchInfo2(string browserName)
        {
            AppLaunchInfo2 appLaunchInfo2 = new AppLaunchInfo2();

            APP_LAUNCH_INFO2 appLaunchInfoLocal = new APP_LAUNCH_INFO2();

            try
            {
                appLaunchInfo2 = StackManager.GetAppLaunchInfo2(browserName);
            }
            finally 
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackGetAppLaunchInfo2(TracePrefix.Isac,
                                                           browserName,
                                                           (appLaunchInfo2.ConfiguredFTAs != null) ? string.Join<string>(",", appLaunchInfo2.ConfiguredFTAs) : string.Empty,
                                                           appLaunchInfo2.DisplayName,
                                                           appLaunchInfo2.CommandLineExecutable,
                                                           appLaunchInfo2.CommandLineArguments,
                                                           appLaunchInfo2.WorkingDirectory,
                                                           appLaunchInfo2.CpuPriorityLevel,
                                                           appLaunchInfo2.AudioRequired,
                                                           appLaunchInfo2.WaitForPrinterCreation,
                                                           (appLaunchInfo2.AllowedUsers != null) ? string.Join<string>(",", appLaunchInfo2.AllowedUsers) : string.Empty);
                }
            }

            appLaunchInfoLocal.Encryption = appLaunchInfo2.Encryption;

            MarshalStringArray(appLaunchInfo2.ConfiguredFTAs, 
                               ref appLaunchInfoLocal.ConfiguredFTAsSize, 
                               ref appLaunchInfoLocal.ConfiguredFTAsCount,
                               ref appLaunchInfoLocal.ConfiguredFTAs);

            MarshalStringArray(appLaunchInfo2.AllowedUsers,
                               ref appLaunchInfoLocal.AllowedUsersSize,
                               ref appLaunchInfoLocal.AllowedUsersCount,
                               ref appLaunchInfoLocal.AllowedUsers);

            appLaunchInfoLocal.DisplayName = appLaunchInfo2.DisplayName;
            appLaunchInfoLocal.CommandLineExecutable = appLaunchInfo2.CommandLineExecutable;
            appLaunchInfoLocal.CommandLineArguments = appLaunchInfo2.CommandLineArguments;
            appLaunchInfoLocal.WorkingDirectory = appLaunchInfo2.WorkingDirectory;
            appLaunchInfoLocal.CpuPriorityLevel = appLaunchInfo2.CpuPriorityLevel;
            appLaunchInfoLocal.AudioRequired = appLaunchInfo2.AudioRequired;
            appLaunchInfoLocal.WaitForPrinterCreation = appLaunchInfo2.WaitForPrinterCreation;
            return appLaunchInfoLocal;
        }

        /// <summary>
        /// Forwards directly, with no try/finally and no logging.
        /// </summary>
        public static void ServiceShutdown()
        {
            StackManager.ServiceShutdown();
        }

        /// <summary>
        /// As in NotifySessionEvent, the key string is parsed before the try, so a malformed key is
        /// neither forwarded nor logged.
        /// </summary>
        public static void NotifyAppEvent(string sessionKeyStr, AppEvent appEvent, string browserName)
        {
            Guid sessionKey = new Guid(sessionKeyStr);
            try
            {
                StackManager.NotifyAppEvent(sessionKey, appEvent, browserName);
            }
            finally 
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackNotifyApp(TracePrefix.Isac,
                                                   sessionKey,
                                                   appEvent.ToString(),
                                                   browserName);
                }
            }
        }

        /// <summary>
        /// Forwards the state change and logs both enum values by name, whether or not the call
        /// succeeds.
        /// </summary>
        public static void NotifyListenerStateChange(ListenerState listenerState, PROTOCOL_TYPE protocolType)
        {
            try
            {
                StackManager.NotifyListenerStateChange(listenerState, protocolType);
            }
            finally 
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackNotifyListenerStateChange(TracePrefix.Isac,
                                                                   listenerState.ToString(),
                                                                   protocolType.ToString());
                }
            }
        }

        /// <summary>
        /// Forwards the connect notification; the protocol is logged even if the stack manager
        /// throws.
        /// </summary>
        public static void NotifyConnectEvent(PROTOCOL_TYPE protocolType)
        {
            try 
            {
                StackManager.NotifyConnectEvent(protocolType);
            }
            finally
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackNotifyConnectEvent(TracePrefix.Isac,
                                                            protocolType.ToString());
                }
            }
        }

        /// <summary>
        /// Returns a default SessionResult only if logging completes after a throw; in that case
        /// the exception still propagates. The log line carries just the trace prefix, with no
        /// lease details or result.
        /// </summary>
        public static SessionResult ReversePrepareForConnection(ConnectionLeaseDetails connectionLeaseDetails)
        {
            SessionResult sessionResult = new SessionResult();
            try
            {
                sessionResult = StackManager.ReversePrepareForConnection(connectionLeaseDetails);
            }
            finally 
            {
                if (StackLogging.IsEnabled)
                {
                    StackLogging.LogStackReversePrepareForConnection(TracePrefix.Isac);                    
                }
            }

            return sessionResult;
        }
    }
}
