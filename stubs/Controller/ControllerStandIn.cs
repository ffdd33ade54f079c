// Stand-in for the controller (broker), which is outside this project: it listens on the CBP
// controller socket that the agent's proxies send to (OBROTRO_CBP_CONTROLLER_SOCKET), answers
// registration, NotifyBroker, Ticketing and DynamicDataSink calls from their content, and prints
// one line per call. OBROTRO_CONTROLLER_REFUSE=1 makes it refuse registrations.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Google.Protobuf;
using Obrotro.Cds.LegacyCbp;
using Obrotro.Cds.LegacyCbp.CBPTypes;
using AddressFamily = System.Net.Sockets.AddressFamily;
using DateTime = System.DateTime;
using Guid = Obrotro.Cds.LegacyCbp.CBPTypes.Guid;

namespace Obrotro.Stubs.Controller
{
    public class ControllerStandIn
    {
        private readonly ConcurrentDictionary<string, System.DateTime> m_Registered = new ConcurrentDictionary<string, DateTime>();
        private readonly System.Guid m_SiteGuid = new System.Guid("6f1d3c2a-5b7e-4c9d-8a1f-0e2b4c6d8f10");
        private readonly Socket m_Listener = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);

        /// <summary>One line for each call the controller got: interface, method and what it answered.</summary>
        public BlockingCollection<string> Calls { get; } = new BlockingCollection<string>();

        public bool Refuse { get; set; } = Environment.GetEnvironmentVariable("OBROTRO_CONTROLLER_REFUSE") == "1";

        public static void Main()
        {
            var controller = new ControllerStandIn();
            controller.Start(ProtobufCommon.controllerSocketFile);
            foreach (string call in controller.Calls.GetConsumingEnumerable())
            {
                Console.WriteLine(call);
            }
        }

        public void Start(string socketFile)
        {
            File.Delete(socketFile);
            m_Listener.Bind(new UnixDomainSocketEndPoint(socketFile));
            m_Listener.Listen(5);
            new Thread(() =>
            {
                while (true)
                {
                    Socket connection = m_Listener.Accept();
                    new Thread(() => Serve(connection)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private void Serve(Socket connection)
        {
            using (connection)
            {
                byte[] buffer = new byte[ProtobufCommon.MSG_LEN];
                int size = UDS.ReceiveAll(connection, buffer);
                var message = ToControllerMessage.Parser.ParseFrom(buffer, 0, size);
                IMessage reply = Answer(message, out string summary);
                Calls.Add(message.Interface + "." + message.Method + " " + summary);
                UDS.SendAll(connection, reply.ToByteArray());
            }
        }

        private IMessage Answer(ToControllerMessage message, out string summary)
        {
            ByteString data = message.Data;
            switch (message.Method)
            {
                case ControllerMethod.Register:
                case ControllerMethod.Probe:
                    var register = RegisterRequest.Parser.ParseFrom(data);
                    bool accepted = !Refuse && register.Id.Length > 0 && register.Services.Count > 0;
                    if (accepted && message.Method == ControllerMethod.Register)
                    {
                        m_Registered[register.Id] = System.DateTime.UtcNow;
                    }
                    summary = register.Id + " services=" + register.Services.Count + " accepted=" + accepted;
                    var reply = new Reply { Result = accepted, RejectionCode = accepted ? "" : "Refused", HeartbeatPeriod = 60, SiteGuid = new Guid { Value = m_SiteGuid.ToString() } };
                    if (accepted)
                    {
                        // The controller services the agent reports to, all on this controller socket.
                        foreach (string contract in new[] { "INotifyBroker", "ITicketing", "IDynamicDataSink" })
                        {
                            reply.Services.Add(new ServiceReference { Endpoints = { new EndpointReference { Address = ProtobufCommon.controllerSocketFile, Binding = "cbp", Contract = contract } } });
                        }
                        // The settings of the machine's desktop group, named after the machine.
                        reply.SetRequest = new SetRequest
                        {
                            WorkerSettings = new WorkerSettings
                            {
                                FarmName = "StandInSite",
                                DesktopGroupName = register.Id + " group",
                                DesktopCatalogName = register.Id + " catalog",
                                DesktopTypeUuid = new Guid { Value = System.Guid.Empty.ToString() },
                                BrokerVersion = new Obrotro.Cds.LegacyCbp.CBPTypes.Version { Major = 1 }
                            }
                        };
                    }
                    return reply;
                case ControllerMethod.Deregister:
                    var deregister = DeregisterRequest.Parser.ParseFrom(data);
                    summary = deregister.Id + " removed=" + m_Registered.TryRemove(deregister.Id, out _);
                    return new Reply { SiteGuid = new Guid { Value = m_SiteGuid.ToString() } };
                case ControllerMethod.Ping2:
                    var ping = Ping2Request.Parser.ParseFrom(data);
                    summary = ping.WorkerId + " known=" + m_Registered.ContainsKey(ping.WorkerId);
                    return new Ping2Reply { Result = m_Registered.ContainsKey(ping.WorkerId), MinHeartbeatPeriod = 30, MaxHeartbeatPeriod = 60 };
                case ControllerMethod.Validate:
                    var validate = ValidateRequest.Parser.ParseFrom(data);
                    bool allow = validate.Ticket != null && validate.Ticket.Data.Length > 0;
                    summary = "ticket=" + validate.Ticket?.Data + " " + (allow ? "Allow" : "Deny");
                    return new ValidateReply { ValidateResult = allow ? ValidateResult.Allow : ValidateResult.Deny };
                case ControllerMethod.ValidateApp:
                    var app = ValidateAppRequest.Parser.ParseFrom(data);
                    // A registered worker's application is run from /usr/bin under its browser name.
                    bool published = m_Registered.ContainsKey(app.WorkerId) && app.BrowserName.Length > 0;
                    summary = app.BrowserName + " published=" + published + " via=" + string.Join(",", app.Services.Select(service => service.Endpoints[0].Address));
                    return published
                        ? new ValidateAppReply { ValidateAppResult = "Success", AppLaunchInfo = new AppLaunchInfo { DisplayName = app.BrowserName, CommandLineExecutable = "/usr/bin/" + app.BrowserName.ToLowerInvariant(), CommandLineArguments = "", WorkingDirectory = "/", CpuPriorityLevel = "0" } }
                        : new ValidateAppReply { ValidateAppResult = "Failed" };
                case ControllerMethod.Notify:
                    var notify = NotifyRequest.Parser.ParseFrom(data);
                    summary = notify.ToString();
                    return new NotifyReply { CancelRegistration = m_Registered.IsEmpty, KeepAlivePeriod = 60 };
                default:
                    if (message.Interface == ControllerInterface.InotifyBroker)
                    {
                        IMessage session = message.Method == ControllerMethod.DisconnectController ? DisconnectRequest.Parser.ParseFrom(data)
                            : message.Method == ControllerMethod.Terminated ? TerminatedRequest.Parser.ParseFrom(data) : null;
                        summary = "registered=" + !m_Registered.IsEmpty + " " + (session?.ToString() ?? data.Length + " bytes");
                        return new NotifyBrokerReply { Result = !m_Registered.IsEmpty };
                    }
                    summary = "not handled";
                    return new Reply { SiteGuid = new Guid { Value = m_SiteGuid.ToString() } };
            }
        }
    }
}
