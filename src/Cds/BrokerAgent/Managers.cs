/*
 * Implements the services a controller calls on the agent, all sharing the static state in
 * AgentSessions. That state holds prepared sessions and their launch tokens by session key,
 * pending logoff reasons, recording flags, the CBP channel and the controller services from
 * registration. LaunchManager asks the ICA stack to prepare a connection and records the session.
 * SessionManager turns controller commands into stack calls through AgentSessions.Apply, which
 * collects the keys it does not hold or the stack refused. When the stack reports back,
 * Disconnected and LoggedOff update the table and tell the controller. ConfigurationManagerService
 * writes controller settings into the VDA parameters. The query managers answer from VDA
 * parameters by reflection, from the session table and from the start menu of BrokerAgent.Current.
 * Notifications reach the controller only after a registration has set ControllerServices.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Obrotro.Cds.BrokerAgent.Accessors;
using Obrotro.Cds.Isac;
using Obrotro.Cds.Protocol.Cbp;
using Obrotro.Cds.Protocol.Controller;
using Obrotro.Cds.Protocol.ServiceContract;
using Obrotro.Cds.Protocol.Worker;
using Obrotro.Cds.ShortcutDiscovery;
using Obrotro.Cds.Util;
using Obrotro.GroupPolicy.Accessors;
using Obrotro.StackControlCallback;

namespace Obrotro.Cds.BrokerAgent
{
    /// <summary>The sessions the agent has prepared for the controller, by session key.</summary>
    public static class AgentSessions
    {
        /// <summary>
        /// PrepareSession adds entries or replaces them under the same key. CancelLaunch and
        /// LoggedOff remove them, and QueryAllSessions lists every entry, including sessions that
        /// are only prepared.
        /// </summary>
        public static readonly ConcurrentDictionary<Guid, SessionData> Sessions = new ConcurrentDictionary<Guid, SessionData>();
        /// <summary>
        /// Shares keys with Sessions. CancelLaunch finds sessions by token value, not by key.
        /// </summary>
        public static readonly ConcurrentDictionary<Guid, string> LaunchTokens = new ConcurrentDictionary<Guid, string>();
        /// <summary>The controller's reason for each logoff the agent has asked the stack for, until the stack reports it.</summary>
        public static readonly ConcurrentDictionary<Guid, string> LogoffReasons = new ConcurrentDictionary<Guid, string>();
        /// <summary>
        /// Starts at 0, so the first number handed out is 1.
        /// </summary>
        private static long s_SequenceNumber;

        /// <summary>The agent's channel to the controller, and the controller services its registration reply named.</summary>
        public static ILegacyCbp LegacyCbp { get; set; }
        /// <summary>
        /// Null until a registration reply is accepted, which keeps Controller and NotifyBroker
        /// inactive until then.
        /// </summary>
        public static IList<ServiceReference> ControllerServices { get; set; }

        /// <summary>The ticketing services the controller named for application sessions; the registration's serve until it does.</summary>
        public static IList<ServiceReference> AppTicketServices { get; set; }

        /// <summary>The sessions being recorded, with whether their users are told.</summary>
        public static readonly ConcurrentDictionary<Guid, bool> Recorded = new ConcurrentDictionary<Guid, bool>();

        /// <summary>The ICA stack the agent's services act through.</summary>
        public static IStackControl3 Stack
        {
            // Every caller gets the same shared IsacStackControl instance.
            get { return Singleton<IsacStackControl>.Instance; }
        }

        /// <summary>The machine's name, as the agent names itself to the controller.</summary>
        public static string WorkerId
        {
            // Each read runs the script again; the value is not cached here.
            get { return AgentUtils.ExecScript("/bin/hostname", new[] { "-f" }); }
        }

        /// <summary>A controller service the registration reply named, or null while the agent is not registered.</summary>
        public static T Controller<T>() where T : class
        {
            // Gives null when not registered or when no channel has been set; otherwise the
            // connection is attempted against the list of services from the reply.
            return ControllerServices == null ? null : LegacyCbp?.AttemptConnection<T>(ControllerServices);
        }

        /// <summary>Tells the controller the agent registered with of a session change.</summary>
        public static void NotifyBroker(Func<INotifyBroker, NotifyBrokerReply> notify)
        {
            INotifyBroker broker = Controller<INotifyBroker>();
            // With no connection, the notification is dropped without error.
            if (broker != null)
            {
                notify(broker);
            }
        }

        public static long NextSequenceNumber()
        {
            // Atomic, so concurrent callers get distinct, increasing numbers.
            return System.Threading.Interlocked.Increment(ref s_SequenceNumber);
        }

        /// <summary>Applies a change to the sessions a session list names; gives the names of those the agent does not hold or the stack refused.</summary>
        public static IList<string> Apply(SessionList sessions, Action<SessionData> change)
        {
            // A null list counts as empty and gives no failures. Only ExternalException from a
            // change is caught; any other exception leaves Apply and skips the remaining keys. For
            // example, keys A (held, accepted) and B (not held) give ["B" as a Guid string].
            var failed = new List<string>();
            foreach (Guid key in sessions?.SessionKeys ?? new List<Guid>())
            {
                if (Sessions.TryGetValue(key, out SessionData session))
                {
                    try
                    {
                        change(session);
                    }
                    catch (ExternalException e)
                    {
                        Log.BrokerAgent.TraceWarning("The stack refused a change to {0}: {1}", key, e.Message);
                        failed.Add(key.ToString());
                    }
                }
                else
                {
                    failed.Add(key.ToString());
                }
            }
            return failed;
        }
    }

    /// <summary>Prepares this machine for the sessions the controller launches on it.</summary>
    public class LaunchManager : ILaunch
    {
        public PrepareReply PrepareSession(PrepareRequest request)
        {
            // Rejected before the stack is touched, so nothing is recorded.
            if (request == null || request.SessionKey == Guid.Empty)
            {
                return new PrepareReply { Result = PrepareResult.Failed, Addresses = new List<Address>() };
            }
            ProtocolIPPortDetails endpoint;
            ProtocolUdpPortDetails udp;
            uint rendezvousEnabled;
            try
            {
                // A protocol of "RDP" selects RDP and anything else selects ICA. The request asks
                // the stack to listen on any IPv4 address.
                endpoint = AgentSessions.Stack.PrepareForConnection3(request.Protocol == "RDP" ? PROTOCOL_TYPE.PROTOCOL_RDP : PROTOCOL_TYPE.PROTOCOL_ICA,
                    request.SessionKey, request.IsReconnect, (uint)request.Timeout, System.Net.IPAddress.Any.ToString(), IP_ADDRESS_TYPE.IP_ADDRESS_IPV4,
                    out rendezvousEnabled, out udp);
            }
            catch (ExternalException e)
            {
                Log.BrokerAgent.TraceWarning("PrepareSession: the stack cannot take {0}: {1}", request.SessionKey, e.Message);
                return new PrepareReply { Result = PrepareResult.Failed, Addresses = new List<Address>() };
            }
            // Recorded only after the stack accepted, so a failed prepare leaves no entry. Client
            // addresses start as IPAddress.Any.
            AgentSessions.Sessions[request.SessionKey] = new SessionData
            {
                SessionKey = request.SessionKey,
                SessionSharingKey = request.SessionSharingKey,
                Protocol = request.Protocol,
                IsBrokered = true,
                ConnectionState = "Prepared",
                DisplayUserName = request.UserName,
                DisplayDomain = request.Domain,
                IsAnonymous = request.IsAnonymous,
                ConnectionMode = request.ConnectionMode,
                TenantId = request.TenantId,
                UserId = request.UserId,
                ClientIp = System.Net.IPAddress.Any,
                ConnectedViaIp = System.Net.IPAddress.Any,
                Applications = new Dictionary<string, SessionApplication>()
            };
            // Kept under the session key so that CancelLaunch can find this session by its token.
            AgentSessions.LaunchTokens[request.SessionKey] = request.LaunchToken;
            return new PrepareReply
            {
                Result = PrepareResult.Success,
                Addresses = new List<Address>
                {
                    new Address
                    {
                        // FQDN and IPv6 map to their own types, and every other address type is
                        // reported as dotted quad.
                        AddressType = endpoint.IpAddressType == IP_ADDRESS_TYPE.IP_ADDRESS_FQDN ? AddressType.FullyQualifiedDomainName
                            : endpoint.IpAddressType == IP_ADDRESS_TYPE.IP_ADDRESS_IPV6 ? AddressType.Ipv6 : AddressType.DottedQuad,
                        AddressValue = endpoint.IpAddress,
                        Ports = new[] { endpoint.IcaRdpPort, endpoint.CgpPort, endpoint.SslPort, endpoint.Html5Port }.Where(port => port != 0).Select(port => (int)port).ToList()
                    }
                },
                HdxOverUdp = udp.HdxOverUdp.ToString(),
                RendezvousEnabled = rendezvousEnabled != 0
            };
        }

        /// <summary>Keeps the ticketing services the stack's application validation calls, and answers the machine's address.</summary>
        public PrepareAppReply PrepareAppSession(PrepareAppRequest request)
        {
            if (request == null)
            {
                return new PrepareAppReply { Result = "Failed", Addresses = new List<Address>() };
            }
            // Only a non-empty list replaces the stored services, so an empty or missing list
            // keeps the earlier ones.
            if (request.TicketServices?.Count > 0)
            {
                AgentSessions.AppTicketServices = request.TicketServices;
            }
            return new PrepareAppReply
            {
                Result = "Success",
                Addresses = new List<Address> { new Address { AddressType = AddressType.FullyQualifiedDomainName, AddressValue = AgentSessions.WorkerId, Ports = new List<int>() } }
            };
        }

        public CancelLaunchReply CancelLaunch(CancelLaunchRequest request)
        {
            // ToList takes a snapshot of the matches before they are removed. A null request or
            // token list matches nothing, and the reply is still returned empty.
            foreach (var launch in AgentSessions.LaunchTokens.Where(l => request?.LaunchTokens?.Contains(l.Value) == true).ToList())
            {
                AgentSessions.LaunchTokens.TryRemove(launch.Key, out _);
                // The session is forgotten before the stack cancel, so it is gone even if the
                // stack refuses the cancel.
                AgentSessions.Sessions.TryRemove(launch.Key, out _);
                try
                {
                    AgentSessions.Stack.CancelPrepareForConnection(launch.Key);
                }
                catch (ExternalException e)
                {
                    Log.BrokerAgent.TraceWarning("CancelLaunch: {0}", e.Message);
                }
            }
            return new CancelLaunchReply();
        }

        public RendezvousReply PrepareRendezvousSession(RendezvousRequest request)
        {
            // A null request fails without calling the stack. Success needs the call to return 0
            // and the details status to be 0.
            bool ready = request != null
                && AgentSessions.Stack.PrepareRendezvousConnection(request.Protocol, request.Token, request.RendezvousFqdn, (ushort)request.RendezvousPort, out RendezvousDetails details) == 0
                && details.Status == 0;
            return new RendezvousReply { Result = ready ? Protocol.Cbp.RendezvousResult.Success : Protocol.Cbp.RendezvousResult.Failed };
        }
    }

    /// <summary>Takes the settings the controller sends after registration into the machine's VDA parameters.</summary>
    public class ConfigurationManagerService : IConfiguration
    {
        public SetResult Set(SetRequest request)
        {
            WorkerSettings settings = request?.WorkerSettings;
            if (settings == null)
            {
                // Nothing is written when the request carries no worker settings.
                return SetResult.InvalidFormat;
            }
            // Null names are written as empty strings. The result is Success unless a write
            // throws.
            var writer = new LinuxPolicyWriter();
            writer.SetSetting<IVdaParametersAccessors>("FarmName", settings.FarmName ?? "");
            writer.SetSetting<IVdaParametersAccessors>("DesktopGroupName", settings.DesktopGroupName ?? "");
            writer.SetSetting<IVdaParametersAccessors>("DesktopCatalogName", settings.DesktopCatalogName ?? "");
            return SetResult.Success;
        }
    }

    /// <summary>Acts on the agent's sessions for the controller.</summary>
    public class SessionManager : ISessionManager
    {
        private static Reply Change(SessionList sessions, Action<SessionData> change)
        {
            IList<string> failed = AgentSessions.Apply(sessions, change);
            // Result is true only when no key failed, for example when every key is held and every
            // stack call succeeded.
            return new Reply { Result = failed.Count == 0, Failed = failed };
        }

        /// <summary>Has the stack disconnect the sessions; it reports each disconnect back (see Disconnected).</summary>
        public Reply Disconnect(SessionList sessions)
        {
            // Only asks the stack. The session's state changes when the stack reports back through
            // Disconnected.
            return Change(sessions, s => AgentSessions.Stack.Disconnect(s.SessionKey));
        }

        /// <summary>The stack disconnected a session: the agent marks it and tells the controller.</summary>
        internal static void Disconnected(SessionData s)
        {
            // Marked before notifying, so the local state changes even when no controller is
            // reachable.
            s.ConnectionState = "Disconnected";
            AgentSessions.NotifyBroker(broker => broker.Disconnect(new DisconnectRequest
            {
                WorkerId = AgentSessions.WorkerId,
                SequenceNumber = AgentSessions.NextSequenceNumber(),
                Timestamp = DateTime.UtcNow,
                SessionKey = s.SessionKey
            }));
        }

        /// <summary>Has the stack log the sessions off; it reports each logoff back, told with the controller's reason (see LoggedOff).</summary>
        public Reply LogOff(SessionList sessions)
        {
            return Change(sessions, s =>
            {
                // Stored before the stack call and removed again if the stack refuses, so only
                // logoffs the stack accepted keep a reason. The rethrow lets Apply list the key as
                // failed.
                AgentSessions.LogoffReasons[s.SessionKey] = sessions.Reason;
                try
                {
                    AgentSessions.Stack.LogoffUser(s.SessionKey);
                }
                catch (ExternalException)
                {
                    AgentSessions.LogoffReasons.TryRemove(s.SessionKey, out _);
                    throw;
                }
            });
        }

        /// <summary>The stack logged a session off: the agent forgets it and tells the controller why.</summary>
        internal static void LoggedOff(SessionData s, string reason)
        {
            // Removes only the session entry; its launch token, recording flag and logoff reason
            // stay in their tables here.
            AgentSessions.Sessions.TryRemove(s.SessionKey, out _);
            AgentSessions.NotifyBroker(broker => broker.Terminated(new TerminatedRequest
            {
                WorkerId = AgentSessions.WorkerId,
                SequenceNumber = AgentSessions.NextSequenceNumber(),
                Timestamp = DateTime.UtcNow,
                SessionKey = s.SessionKey,
                TerminatedReason = reason
            }));
        }

        public Reply SendMessage(SessionList sessions, Message message)
        {
            // A null message sends a null title and text with style 0. The wait time is passed to
            // the stack as uint.
            return Change(sessions, s => AgentSessions.Stack.SendMessageToSession(s.SessionKey, message?.Title, message?.Text, (uint)(message?.Style ?? 0), (uint)sessions.MaximumWaitTime));
        }

        /// <summary>Asks the stack to restart the VDA; the reply says whether it accepted.</summary>
        public RebootReply Reboot(RebootRequest request)
        {
            try
            {
                AgentSessions.Stack.RestartVda();
                // Success means only that the stack call did not throw.
                return new RebootReply { Success = true };
            }
            catch (ExternalException e)
            {
                Log.BrokerAgent.TraceWarning("Reboot: {0}", e.Message);
                return new RebootReply { Success = false };
            }
        }

        public SynchronousMessageResponseList ExecuteCommands(string serviceName, SynchronousMessageList messages)
        {
            // Every command gets InvalidCommand and an empty payload, and a null list gives an
            // empty response list.
            return new SynchronousMessageResponseList
            {
                ResponseList = (messages?.MessageList ?? new List<SynchronousMessage>()).Select(m => new SynchronousMessageResponse
                {
                    Status = SuccessStatus.InvalidCommand,
                    ErrorMessage = "No command " + m.CommandName + " for " + serviceName,
                    GZippedMessage = new byte[0]
                }).ToList()
            };
        }

        /// <summary>Registers again with the configured controllers; the reply says whether one accepted.</summary>
        public ReRegisterNowReply ReRegisterNow(ReRegisterNowRequest request)
        {
            // False when there is no current agent or no controller accepts.
            return new ReRegisterNowReply { Success = BrokerAgent.Current?.Register(RegisterReason.BrokerRequested) == true };
        }

        public Reply StartRecording(SessionList sessions, bool notifyUser)
        {
            // Setting the flag again for a session already recorded replaces its notify-user
            // value.
            return Change(sessions, s => AgentSessions.Recorded[s.SessionKey] = notifyUser);
        }

        public Reply StopRecording(SessionList sessions)
        {
            // Removing a session that was not recorded is not a failure.
            return Change(sessions, s => AgentSessions.Recorded.TryRemove(s.SessionKey, out _));
        }

        /// <summary>Whether all the named sessions the agent holds are being recorded.</summary>
        public Reply GetRecordingStatus(SessionList sessions)
        {
            int held = 0, recorded = 0;
            IList<string> failed = AgentSessions.Apply(sessions, s =>
            {
                held++;
                recorded += AgentSessions.Recorded.ContainsKey(s.SessionKey) ? 1 : 0;
            });
            // Result is always true. For keys A (recorded), B (not recorded) and C (not held),
            // held is 2 and recorded is 1, so the status is false and Failed lists C. When no key
            // is held, the status is false.
            return new Reply { Result = true, RecordingStatus = held > 0 && recorded == held, Failed = failed };
        }
    }

    /// <summary>Answers the controller's queries for VDA parameters (CBP v1).</summary>
    public class QueryManagerCBPv1 : IDynamicDataQuery
    {
        public GetReply Get(GetRequest request)
        {
            // A fresh accessor is made for each query.
            IVdaParametersAccessors vda = new LinuxPolicySettingsFactory().CreateVdaParametersAccessors(LockSetting.Default, CacheSetting.Default);
            var properties = new List<KeyValuePair<string, string>>();
            foreach (string name in request?.Query?.Properties ?? new List<string>())
            {
                var property = typeof(IVdaParametersAccessors).GetProperty(name);
                if (property != null)
                {
                    // Names must match a public property exactly. A null value becomes an empty
                    // string through Convert.ToString.
                    properties.Add(new KeyValuePair<string, string>(name, Convert.ToString(property.GetValue(vda))));
                }
            }
            // Round-trip UTC text; it is also sent as the sink's TimeStamp.
            var reply = new GetReply { Timestamp = DateTime.UtcNow.ToString("O"), Properties = properties };
            // A query that names sink services gets its answer pushed to the sink as well.
            if (request?.SinkServices?.Count > 0)
            {
                // The same properties are pushed to the sink; a null channel or a null connection
                // skips the push.
                AgentSessions.LegacyCbp?.AttemptConnection<IDynamicDataSink>(request.SinkServices)?.Notify(new NotifyRequest
                {
                    QueryId = request.QueryId,
                    ControllerData = request.ControllerData,
                    TimeStamp = reply.Timestamp,
                    PreviousTimeStamp = request.StartFromTimestamp,
                    Properties = properties
                });
            }
            return reply;
        }
    }

    /// <summary>Answers the controller's queries for sessions, users and applications (CBP v1.5).</summary>
    public class QueryManagerCBPv1_5 : IQueryAgent
    {
        public QueryAllSessionsReply QueryAllSessions(QueryAllSessionsRequest request)
        {
            return new QueryAllSessionsReply
            {
                QueryResult = "Success",
                SequenceNumber = AgentSessions.NextSequenceNumber(),
                SessionData = AgentSessions.Sessions.Values.ToList(),
                RdsCals = new Dictionary<int, byte[]>()
            };
        }

        public QueryUsersReply QueryUsers(QueryUsersRequest request)
        {
            var users = (request?.SessionKeys ?? new List<Guid>())
                .Where(AgentSessions.Sessions.ContainsKey)
                .Select(key => AgentSessions.Sessions[key].DisplayDomain + "\\" + AgentSessions.Sessions[key].DisplayUserName);
            return new QueryUsersReply { QueryResult = string.Join(";", users) };
        }

        public QueryAllFtasReply QueryAllFtas(QueryAllFtasRequest request)
        {
            // Needs BrokerAgent.Current to be set; otherwise this throws NullReferenceException.
            return new QueryAllFtasReply { Extensions = LinuxFileTypes.QueryAll(BrokerAgent.Current.ShortcutEnumerator.EnumerateShortcuts()) };
        }

        public QueryAllStartMenuShortcutsReply QueryAllStartMenuShortcuts(QueryAllStartMenuShortcutsRequest request)
        {
            return new QueryAllStartMenuShortcutsReply
            {
                Shortcuts = BrokerAgent.Current.ShortcutEnumerator.EnumerateShortcuts().Select(BrokerAgent.Current.ShortcutFactory.CreateShortcut).Where(shortcut => shortcut != null).ToList()
            };
        }

        public QueryStartMenuShortcutIconReply QueryStartMenuShortcutIcon(QueryStartMenuShortcutIconRequest request)
        {
            // The request must not be null, because its shortcut path is read directly.
            return new QueryStartMenuShortcutIconReply { Icon = BrokerAgent.Current.ShortcutFactory.GetIcon(request.ShortcutPath) };
        }
    }
}
