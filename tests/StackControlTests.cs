using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Obrotro.Cds.BrokerAgent;
using Xunit;

namespace Obrotro.BrokerAgent.Tests
{
    /// <summary>A simulated ICA stack talking to the stack library stand-in, which calls the agent back.</summary>
    public class StackControlTests
    {
        private sealed class Stack : IDisposable
        {
            private readonly Socket m_Socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);
            private readonly StreamReader m_Reader;
            private readonly StreamWriter m_Writer;

            public Stack()
            {
                _ = RunningAgent.Agent;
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
                m_Writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
                Assert.Equal("OK", Send("LISTENER 1 1"));
            }

            public string Send(string line)
            {
                m_Writer.WriteLine(line);
                return m_Reader.ReadLine();
            }

            public void Dispose()
            {
                m_Socket.Dispose();
            }
        }

        private static string CallAfter(int seen, string prefix)
        {
            return RunningAgent.Controller.Calls.Skip(seen).FirstOrDefault(call => call.StartsWith(prefix));
        }

        [Fact]
        public void ValidatedConnectionLaunchesItsAppAndItsEventsReachTheSessionManagerAndTheController()
        {
            string key = CbpServiceTests.Prepare("dave").Value;
            using (var stack = new Stack())
            {
                int seen = RunningAgent.Controller.Calls.Count;
                Assert.Equal("ALLOW " + key + " dave CORP 0", stack.Send("CONNECT 1 10.0.0.5 client-1 ab12 " + key));
                Assert.EndsWith("ticket=AB12 Allow", CallAfter(seen, "Iticketing.Validate"));

                Assert.Equal("OK", stack.Send("EVENT " + key + " 0 0"));
                Assert.NotNull(CallAfter(seen, "InotifyBroker.Logon registered=True"));
                Assert.Equal("APP /usr/bin/gedit ", stack.Send("APP " + key + " Gedit"));
                Assert.Equal("OK", stack.Send("EVENT " + key + " 3 1"));
                Assert.Contains(key, CallAfter(seen, "InotifyBroker.Terminated registered=True"));
                Assert.False(AgentSessions.Sessions.ContainsKey(Guid.Parse(key)));
            }
        }

        [Fact]
        public void ConnectionIsDeniedForAnUnpreparedSessionOrARefusedTicket()
        {
            string key = CbpServiceTests.Prepare("erin").Value;
            using (var stack = new Stack())
            {
                int seen = RunningAgent.Controller.Calls.Count;
                Assert.Equal("DENY", stack.Send("CONNECT 1 10.0.0.6 client-2 ab12 " + Guid.NewGuid()));
                Assert.Null(CallAfter(seen, "Iticketing.Validate"));

                Assert.Equal("DENY", stack.Send("CONNECT 1 10.0.0.6 client-2 - " + key));
                Assert.EndsWith("Deny", CallAfter(seen, "Iticketing.Validate"));
            }
        }
    }
}
