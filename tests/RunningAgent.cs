using System;
using System.Net.Sockets;
using Google.Protobuf;
using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.BrokerAgent.Pal.Registry;
using Obrotro.Stubs.Controller;
using Obrotro.Cds.LegacyCbp;
using CBPTypes = Obrotro.Cds.LegacyCbp.CBPTypes;

namespace Obrotro.BrokerAgent.Tests
{
    /// <summary>One agent started as the program starts it, shared by the tests, and a broker-side call to it.</summary>
    internal static class RunningAgent
    {
        /// <summary>The controller the agent registers with, named in the agent's controller list.</summary>
        public static readonly ControllerStandIn Controller = new ControllerStandIn();

        private static readonly Lazy<AgentService> s_Agent = new Lazy<AgentService>(() =>
        {
            Controller.Start(ProtobufCommon.controllerSocketFile);
            new Registry().LocalMachine.CreateSubkey(@"Software\Policies\Obrotro\VirtualDesktopAgent").SetValue("ListOfDDCs", "controller.test");
            var agent = new AgentService();
            agent.Start();
            return agent;
        });

        public static AgentService Agent => s_Agent.Value;

        public static T Call<T>(CBPTypes.WorkerInterface workerInterface, CBPTypes.WorkerMethod method, IMessage request, MessageParser<T> parser)
            where T : IMessage<T>
        {
            _ = Agent;
            var message = new CBPTypes.ToWorkerMessage { Interface = workerInterface, Method = method, Data = request.ToByteString() };
            for (int attempt = 0; ; attempt++)
            {
                using (var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP))
                {
                    try
                    {
                        socket.Connect(new UnixDomainSocketEndPoint(ProtobufCommon.workerSocketFile));
                    }
                    catch (SocketException) when (attempt < 50)
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    UDS.SendAll(socket, message.ToByteArray());
                    byte[] buffer = new byte[ProtobufCommon.MSG_LEN];
                    int size = UDS.ReceiveAll(socket, buffer);
                    return parser.ParseFrom(buffer, 0, size);
                }
            }
        }
    }
}
