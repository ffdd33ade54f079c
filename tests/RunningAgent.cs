/*
 * Starts one agent for the whole test run and gives the tests a broker-side channel to it. The
 * first use of Agent, Stack or Call starts the test controller on the controller socket, writes
 * its name into the agent's controller list, starts the agent and then connects the simulated
 * stack. Call wraps a request in a ToWorkerMessage, sends it over a fresh connection to the worker
 * socket and parses the single reply. SimulatedStack speaks a line-per-command protocol on the
 * path named by OBROTRO_ISAC_TAP.
 */
using System;
using System.IO;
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

        /// <summary>
        /// Lazy runs this factory once per process, even if several tests touch Agent at the same
        /// time. The controller is listening and named in ListOfDDCs before the agent starts.
        /// </summary>
        private static readonly Lazy<AgentService> s_Agent = new Lazy<AgentService>(() =>
        {
            Controller.Start(ProtobufCommon.controllerSocketFile);
            new Registry().LocalMachine.CreateSubkey(@"Software\Policies\Obrotro\VirtualDesktopAgent").SetValue("ListOfDDCs", "controller.test");
            var agent = new AgentService();
            agent.Start();
            // The stack connects only after agent.Start, and s_Stack is assigned inside the
            // factory, so it is set before Agent first returns.
            s_Stack = new SimulatedStack();
            return agent;
        });
        private static SimulatedStack s_Stack;

        public static AgentService Agent => s_Agent.Value;

        /// <summary>The ICA stack the agent's stack library stand-in serves, with its ICA listener up.</summary>
        public static SimulatedStack Stack
        {
            // Touching Agent first ensures s_Stack has been assigned before it is returned.
            get { _ = Agent; return s_Stack; }
        }

        public static T Call<T>(CBPTypes.WorkerInterface workerInterface, CBPTypes.WorkerMethod method, IMessage request, MessageParser<T> parser)
            where T : IMessage<T>
        {
            _ = Agent;
            // The request is serialized once and wrapped with its interface and method. Each
            // attempt opens its own connection and reads one reply from it.
            var message = new CBPTypes.ToWorkerMessage { Interface = workerInterface, Method = method, Data = request.ToByteString() };
            for (int attempt = 0; ; attempt++)
            {
                using (var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP))
                {
                    try
                    {
                        // A failed connect is retried every 100 ms for up to 50 retries, about
                        // five seconds, while the agent's socket may not exist yet. After that,
                        // the exception reaches the test.
                        socket.Connect(new UnixDomainSocketEndPoint(ProtobufCommon.workerSocketFile));
                    }
                    catch (SocketException) when (attempt < 50)
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    UDS.SendAll(socket, message.ToByteArray());
                    // The reply must fit in MSG_LEN bytes. Only the size ReceiveAll returns is
                    // parsed.
                    byte[] buffer = new byte[ProtobufCommon.MSG_LEN];
                    int size = UDS.ReceiveAll(socket, buffer);
                    return parser.ParseFrom(buffer, 0, size);
                }
            }
        }
    }

    /// <summary>A simulated ICA stack on the stack library stand-in's tap: one line out, one line back.</summary>
    internal sealed class SimulatedStack
    {
        /// <summary>
        /// The five-second receive timeout makes a missing reply line fail the test instead of
        /// hanging it.
        /// </summary>
        private readonly Socket m_Socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP) { ReceiveTimeout = 5000 };
        private readonly StreamReader m_Reader;
        private readonly StreamWriter m_Writer;

        public SimulatedStack()
        {
            // Same retry as Call: up to 50 retries, 100 ms apart, while the tap socket may not
            // exist yet.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    m_Socket.Connect(new UnixDomainSocketEndPoint(Environment.GetEnvironmentVariable("OBROTRO_ISAC_TAP")));
                    break;
                }
                catch (SocketException) when (attempt < 50)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            var stream = new NetworkStream(m_Socket);
            m_Reader = new StreamReader(stream);
            // AutoFlush sends each line at once, and NewLine fixes the terminator to a single line
            // feed, since Send then blocks for the answer line.
            m_Writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
            // The first line announces a listener. Tests that take it down send this same line
            // again to restore it.
            Send("LISTENER 1 1 1494 2598");
        }

        public string Send(string line)
        {
            m_Writer.WriteLine(line);
            return ReadLine();
        }

        /// <summary>The next line the stack library wrote to the stack.</summary>
        public string ReadLine()
        {
            return m_Reader.ReadLine();
        }
    }
}
