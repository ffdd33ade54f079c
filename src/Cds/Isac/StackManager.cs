/*
 * Starts the native stack control once per process and answers the stack's callbacks. Start routes
 * the library import to the configured path, then runs StackControlCallback.Initialize on a
 * background thread. Connection validation walks the session keys the stack offers, matches each
 * one to AgentSessions.Sessions and asks the controller's ticketing service about it; the first
 * key that is allowed wins. Session events update the shared SessionData, then either go to the
 * broker through NotifyBroker or go to SessionManager. The remaining notifications are only
 * traced.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.Protocol.Cbp;
using Obrotro.Cds.Protocol.Controller;
using Obrotro.StackControlCallback;
using AppLaunchInfo = Obrotro.StackControlCallback.AppLaunchInfo;

namespace Obrotro.Cds.Isac
{
    /// <summary>
    /// The agent's side of the ICA stack control: validates the connections the stack reports against the
    /// sessions the controller prepared, asking the controller's ticketing service, and passes the stack's
    /// session events on to the session manager and NotifyBroker.
    /// </summary>
    public class StackManager : IIcaStackControlCallback
    {
        /// <summary>
        /// This flag is 0 until Start first runs and 1 afterwards.
        /// </summary>
        private static int s_Started;

        /// <summary>Loads the stack library the settings name and runs the stack control callbacks on their own thread.</summary>
        public static void Start(IIsacSettingsFactory settings)
        {
            // Interlocked.Exchange lets only the first caller continue, even when calls race.
            // Later calls return at once, and their settings are ignored.
            if (Interlocked.Exchange(ref s_Started, 1) == 1)
            {
                return;
            }
            // SetDllImportResolver throws if a resolver is already set for the assembly, so the
            // guard above is required. Only the Isac_Lib name is redirected; returning IntPtr.Zero
            // for any other name leaves default probing in place.
            NativeLibrary.SetDllImportResolver(typeof(NativeMethods).Assembly, (name, assembly, path) =>
                name == NativeMethods.Isac_Lib ? NativeLibrary.Load(settings.LibraryPath) : IntPtr.Zero);
            // The thread is a background thread, so it does not keep the process alive.
            new Thread(() =>
            {
                try
                {
                    // The library is resolved at its first native call, so load failures surface
                    // here. Only a missing library or a missing entry point is caught and logged;
                    // any other exception escapes the thread.
                    StackControlCallback.Initialize();
                }
                catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
                {
                    BrokerAgent.Log.BrokerAgent.TraceError("StackManager.Start: the stack library {0} cannot be used: {1}", settings.LibraryPath, e.Message);
                }
            }) { Name = "Stack Control", IsBackground = true }.Start();
        }

        public ValidationResult ValidateConnection(ConnectionDetails details)
        {
            // Both older entry points delegate to ValidateConnection3, so all three apply the same
            // rules.
            return ValidateConnection3(details);
        }

        public ValidationResult2 ValidateConnection2(ConnectionDetails details)
        {
            return ValidateConnection3(details);
        }

        /// <summary>Allows the first prepared session the connection names whose ticket the controller accepts.</summary>
        public ValidationResult3 ValidateConnection3(ConnectionDetails details)
        {
            // A null key list is treated as empty, and the method then falls through to Deny.
            foreach (string key in details.SessionKeys ?? new string[0])
            {
                // A key is skipped without logging if it is not a GUID or was never prepared on
                // this machine.
                if (!Guid.TryParse(key, out Guid sessionKey) || !AgentSessions.Sessions.TryGetValue(sessionKey, out SessionData session))
                {
                    continue;
                }
                // A missing launch token is sent as an empty string. Convert.ToHexString below
                // gives uppercase hex, so bytes 0x0A,0xFF become "0AFF", and a null hash becomes
                // "".
                AgentSessions.LaunchTokens.TryGetValue(sessionKey, out string launchToken);
                // If no controller is available, Controller returns null and reply stays null,
                // which the check below treats as a denial.
                ValidateReply reply = AgentSessions.Controller<ITicketing>()?.Validate(new ValidateRequest
                {
                    WorkerId = AgentSessions.WorkerId,
                    SessionKey = sessionKey,
                    LaunchToken = launchToken ?? "",
                    ConnectionMode = session.ConnectionMode ?? "",
                    Ticket = new Ticket { Type = "Launch", Data = Convert.ToHexString(details.TicketHash ?? new byte[0]) },
                    ClaimedSessionInformation = new ClientConnectionInfo { ClientName = details.ClientName, ClientAddress = details.ClientAddress, ClientHardwareID = details.ClientHardwareID.ToString(), RdsCalId = details.RdsCalId }
                });
                // Deny and Unlicensed are both rejected, and the loop moves on to the next key.
                if (reply == null || reply.ValidateResult != ValidateResult.Allow)
                {
                    BrokerAgent.Log.BrokerAgent.TraceWarning("StackManager: connection to {0} denied: {1}", sessionKey, reply?.ValidateResult.ToString() ?? "no controller");
                    continue;
                }
                // The state is read before anything here changes it. ClientName is written onto
                // the shared SessionData, so later Logon and Reconnect notifications carry the
                // name.
                bool isReconnect = session.ConnectionState == "Disconnected";
                session.ClientName = details.ClientName;
                // Credentials from the reply override the display name and domain, and each falls
                // back separately when null. IsReconnect is sent as 1 or 0.
                return new ValidationResult3
                {
                    SessionKey = sessionKey,
                    UserName = reply.Credentials?.Name ?? session.DisplayUserName,
                    Domain = reply.Credentials?.Domain ?? session.DisplayDomain,
                    RdsCal = reply.RdsCal,
                    IsReconnect = isReconnect ? 1 : 0,
                    ValidateResult = VALIDATE_RESULT.Allow,
                    LicenseResult = VALIDATE_RESULT.Allow
                };
            }
            // This is reached only when no key was allowed, and it leaves SessionKey at its
            // default.
            return new ValidationResult3 { ValidateResult = VALIDATE_RESULT.Deny, LicenseResult = VALIDATE_RESULT.Deny };
        }

        public INITIAL_PROGRAM_TYPE IsPublishedApp(string browserName)
        {
            // Answering this still needs a full ValidateApp round trip.
            return GetAppLaunchInfo2(browserName) == null ? INITIAL_PROGRAM_TYPE.IP_TYPE_NONE : INITIAL_PROGRAM_TYPE.IP_TYPE_PUBLISHED_APP;
        }

        public AppLaunchInfo GetAppLaunchInfo(string browserName)
        {
            // Older callers always receive an object here, never null.
            return GetAppLaunchInfo2(browserName) ?? new AppLaunchInfo();
        }

        /// <summary>The launch details the controller gives for a published application, or null when it knows none; asked of the ticketing services the last application session named.</summary>
        public AppLaunchInfo2 GetAppLaunchInfo2(string browserName)
        {
            // When AppTicketServices is set, the query goes through LegacyCbp to those services;
            // if LegacyCbp is null, ticketing is null and the method returns null. Otherwise the
            // query goes to the controller.
            ITicketing ticketing = AgentSessions.AppTicketServices != null ? AgentSessions.LegacyCbp?.AttemptConnection<ITicketing>(AgentSessions.AppTicketServices) : AgentSessions.Controller<ITicketing>();
            Protocol.Cbp.AppLaunchInfo info = ticketing?.ValidateApp(new ValidateAppRequest { WorkerId = AgentSessions.WorkerId, BrowserName = browserName })?.AppLaunchInfo;
            if (info == null)
            {
                return null;
            }
            // A value that fails to parse, or a null, yields 0, so "3" becomes 3 and "High"
            // becomes 0.
            int.TryParse(info.CpuPriorityLevel, out int cpuPriorityLevel);
            // Of each configured entry, only its Extension is passed on to the stack.
            return new AppLaunchInfo2
            {
                Encryption = info.Encryption,
                ConfiguredFTAs = info.ConfiguredFtaList?.Select(fta => fta.Extension).ToArray(),
                DisplayName = info.DisplayName,
                CommandLineExecutable = info.CommandLineExecutable,
                CommandLineArguments = info.CommandLineArguments,
                WorkingDirectory = info.WorkingDirectory,
                CpuPriorityLevel = cpuPriorityLevel,
                AudioRequired = info.AudioRequired,
                WaitForPrinterCreation = info.WaitForPrinterCreation,
                AllowedUsers = info.AllowedUsers?.ToArray()
            };
        }

        /// <summary>Logons and reconnects are told to the controller; disconnects and logoffs go through the session manager's bookkeeping.</summary>
        public void NotifySessionEvent(Guid sessionKey, SESSION_EVENT sessionEvent, SESSION_EVENT_REASON sessionReasonCode, int rdsCalId)
        {
            // Events for keys not in AgentSessions.Sessions are logged and then dropped.
            if (!AgentSessions.Sessions.TryGetValue(sessionKey, out SessionData session))
            {
                BrokerAgent.Log.BrokerAgent.TraceWarning("StackManager: {0} of unknown session {1}", sessionEvent, sessionKey);
                return;
            }
            // The switch has no default, so event kinds not listed change nothing.
            switch (sessionEvent)
            {
                case SESSION_EVENT.SESSION_EVENT_LOGON:
                    // The state and the UTC logon time are set before the broker is told.
                    // NextSequenceNumber gives each notification its own number.
                    session.ConnectionState = "Active";
                    session.LogonTime = DateTime.UtcNow;
                    AgentSessions.NotifyBroker(broker => broker.Logon(new LogonRequest
                    {
                        WorkerId = AgentSessions.WorkerId, SequenceNumber = AgentSessions.NextSequenceNumber(), Timestamp = DateTime.UtcNow,
                        SessionKey = sessionKey, Protocol = session.Protocol, IsBrokered = session.IsBrokered,
                        DisplayUserName = session.DisplayUserName, DisplayDomain = session.DisplayDomain,
                        ClientIp = session.ClientIp, ConnectedViaIp = session.ConnectedViaIp, ClientName = session.ClientName,
                        RdsCalId = rdsCalId, IsAnonymous = session.IsAnonymous, ConnectionMode = session.ConnectionMode
                    }));
                    break;
                case SESSION_EVENT.SESSION_EVENT_RECONNECT:
                    // Unlike logon, a reconnect leaves LogonTime unchanged.
                    session.ConnectionState = "Active";
                    AgentSessions.NotifyBroker(broker => broker.Reconnect(new ReconnectRequest
                    {
                        WorkerId = AgentSessions.WorkerId, SequenceNumber = AgentSessions.NextSequenceNumber(), Timestamp = DateTime.UtcNow,
                        SessionKey = sessionKey, Protocol = session.Protocol, IsBrokered = session.IsBrokered,
                        ClientIp = session.ClientIp, ConnectedViaIp = session.ConnectedViaIp, ClientName = session.ClientName,
                        RdsCalId = rdsCalId, ConnectionMode = session.ConnectionMode
                    }));
                    break;
                case SESSION_EVENT.SESSION_EVENT_DISCONNECT:
                    SessionManager.Disconnected(session);
                    break;
                case SESSION_EVENT.SESSION_EVENT_LOGOFF:
                    // TryRemove takes a recorded reason at most once. Without a recorded reason,
                    // the name of the stack's reason code is used instead.
                    AgentSessions.LogoffReasons.TryRemove(sessionKey, out string reason);
                    SessionManager.LoggedOff(session, reason ?? sessionReasonCode.ToString());
                    break;
            }
        }

        public void NotifyAppEvent(Guid sessionKey, AppEvent appEvent, string browserName)
        {
            BrokerAgent.Log.BrokerAgent.TraceInformation("StackManager: application {0} {1} in {2}", browserName, appEvent, sessionKey);
        }

        public void NotifyListenerStateChange(ListenerState listenerState, PROTOCOL_TYPE protocolType)
        {
            BrokerAgent.Log.BrokerAgent.TraceInformation("StackManager: {0} listener {1}", protocolType, listenerState);
        }

        public void NotifyConnectEvent(PROTOCOL_TYPE protocolType)
        {
            BrokerAgent.Log.BrokerAgent.TraceInformation("StackManager: {0} connection", protocolType);
        }

        public void ServiceShutdown()
        {
            BrokerAgent.Log.BrokerAgent.TraceInformation("StackManager: the stack service is shutting down");
        }

        public SessionResult ReversePrepareForConnection(ConnectionLeaseDetails connectionLeaseDetails)
        {
            // This returns a default SessionResult without doing any work.
            return new SessionResult();
        }
    }
}
