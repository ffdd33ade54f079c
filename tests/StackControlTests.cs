/*
 * Runs the connection path from the ICA stack side. The simulated stack writes a command line to
 * the stack library tap, the library calls the agent, and the test checks the answer line plus
 * what reached the test controller and the agent's session list. Other tests go the other way:
 * they make a broker call over the worker socket and read the line it causes to be written to the
 * stack. All tests share one stack connection, so each must read exactly the lines its own action
 * produced.
 */
using System;
using System.Linq;
using Obrotro.Cds.BrokerAgent;
using Obrotro.StackControlCallback;
using Xunit;
using CBPTypes = Obrotro.Cds.LegacyCbp.CBPTypes;

namespace Obrotro.BrokerAgent.Tests
{
    /// <summary>A simulated ICA stack talking to the stack library stand-in, which calls the agent back.</summary>
    public class StackControlTests
    {
        private static string CallAfter(int seen, string prefix)
        {
            // Skips the first seen recorded calls and returns the first later one starting with
            // prefix, or null.
            return RunningAgent.Controller.Calls.Skip(seen).FirstOrDefault(call => call.StartsWith(prefix));
        }

        [Fact]
        public void ValidatedConnectionLaunchesItsAppAndItsEventsReachTheSessionManagerAndTheController()
        {
            string key = CbpServiceTests.Prepare("dave").Value;
            var stack = RunningAgent.Stack;
            int seen = RunningAgent.Controller.Calls.Count;
            // The connect line carries the ticket ab12 and, as its last field, the prepared key.
            // The answer names that session's user and domain, followed by 0.
            Assert.Equal("ALLOW " + key + " dave CORP 0", stack.Send("CONNECT 1 10.0.0.5 client-1 ab12 " + key));
            // The ticket reaches the controller's Validate upper-cased, and the controller allows
            // it.
            Assert.EndsWith("ticket=AB12 Allow", CallAfter(seen, "Iticketing.Validate"));

            // The event with fields 0 0 is expected to produce a Logon notify. Later, 3 1 produces
            // a Terminated notify and removes the session from AgentSessions.Sessions.
            Assert.Equal("OK", stack.Send("EVENT " + key + " 0 0"));
            Assert.NotNull(CallAfter(seen, "InotifyBroker.Logon registered=True"));
            // Asking for Gedit returns the executable path, a space and an empty argument part.
            Assert.Equal("APP /usr/bin/gedit ", stack.Send("APP " + key + " Gedit"));
            Assert.Equal("OK", stack.Send("EVENT " + key + " 3 1"));
            Assert.Contains(key, CallAfter(seen, "InotifyBroker.Terminated registered=True"));
            Assert.False(AgentSessions.Sessions.ContainsKey(Guid.Parse(key)));
        }

        [Fact]
        public void AppSessionAnswersTheMachineAndNamesTheTicketingServicesOfItsApplications()
        {
            var ticketing = new CBPTypes.ServiceReference { Endpoints = { new CBPTypes.EndpointReference { Address = "apps.test", Binding = "cbp", Contract = "ITicketing" } } };
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.Ilaunch, CBPTypes.WorkerMethod.PrepareAppSession,
                new CBPTypes.PrepareAppRequest { TicketServices = { ticketing } }, CBPTypes.PrepareAppReply.Parser);
            // This reply carries a plain string result rather than an enum, and lists the agent's
            // worker id as its only address.
            Assert.Equal("Success", reply.Result);
            Assert.Equal(AgentSessions.WorkerId, reply.Addresses.Single().AddressValue);

            string key = CbpServiceTests.Prepare("ivan").Value;
            int seen = RunningAgent.Controller.Calls.Count;
            Assert.Equal("APP /usr/bin/gedit ", RunningAgent.Stack.Send("APP " + key + " Gedit"));
            // After PrepareAppSession named apps.test, application validation goes through that
            // ticketing service.
            Assert.EndsWith("via=apps.test", CallAfter(seen, "Iticketing.ValidateApp"));
        }

        [Fact]
        public void ConnectionIsDeniedForAnUnpreparedSessionOrARefusedTicket()
        {
            string key = CbpServiceTests.Prepare("erin").Value;
            int seen = RunningAgent.Controller.Calls.Count;
            // An unprepared key is refused by the agent before any ticket validation reaches the
            // controller.
            Assert.Equal("DENY", RunningAgent.Stack.Send("CONNECT 1 10.0.0.6 client-2 ab12 " + Guid.NewGuid()));
            Assert.Null(CallAfter(seen, "Iticketing.Validate"));

            // With the prepared key and the ticket -, the controller is asked and denies, and the
            // stack is told DENY.
            Assert.Equal("DENY", RunningAgent.Stack.Send("CONNECT 1 10.0.0.6 client-2 - " + key));
            Assert.EndsWith("Deny", CallAfter(seen, "Iticketing.Validate"));
        }

        [Fact]
        public void MessageToASessionIsWrittenToTheStack()
        {
            var key = CbpServiceTests.Prepare("frank");
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.SendMessage, new CBPTypes.SendMessageRequest
            {
                SessionList = new CBPTypes.SessionList { SessionKeys = { key }, MaximumWaitTime = 30 },
                Message = new CBPTypes.Message { Title = "Maintenance", Text = "Save your work", Style = CBPTypes.MessageStyle.Exclamation }
            }, CBPTypes.SessionManagerReply.Parser);
            Assert.Empty(reply.Failed);
            // The message line arrives on the stack connection without any command from the stack,
            // so it is read directly. The title and text are joined by a colon after the wait time
            // of 30.
            Assert.Equal("MESSAGE " + key.Value + " 2 30 Maintenance: Save your work", RunningAgent.Stack.ReadLine());
        }

        [Fact]
        public void RebootIsAcceptedByTheStack()
        {
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.Reboot, new CBPTypes.RebootRequest(), CBPTypes.RebootReply.Parser);
            Assert.True(reply.Success);
            // A reboot reaches the stack as a bare RESTART line, read the same way.
            Assert.Equal("RESTART", RunningAgent.Stack.ReadLine());
        }

        [Fact]
        public void RendezvousIsAnsweredByTheStackFromItsGatewayAndThenEnabledForPreparations()
        {
            var request = new CBPTypes.RendezvousRequest { Protocol = 1, Token = "token-1", RendezvousFqdn = "gateway.test", RendezvousPort = 443 };
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.Ilaunch, CBPTypes.WorkerMethod.PrepareRendezvousSession, request, CBPTypes.RendezvousReply.Parser);
            Assert.Equal(CBPTypes.RendezvousResult.SuccessRendezvousResult, reply.Result);
            // A stack preparation made after the rendezvous call reports enabled as 1.
            AgentSessions.Stack.PrepareForConnection3(PROTOCOL_TYPE.PROTOCOL_ICA, Guid.NewGuid(), false, 1, "", IP_ADDRESS_TYPE.IP_ADDRESS_IPV4, out uint enabled, out _);
            Assert.Equal(1u, enabled);

            // The same rendezvous request with port 0 must fail.
            request.RendezvousPort = 0;
            reply = RunningAgent.Call(CBPTypes.WorkerInterface.Ilaunch, CBPTypes.WorkerMethod.PrepareRendezvousSession, request, CBPTypes.RendezvousReply.Parser);
            Assert.Equal(CBPTypes.RendezvousResult.FailedRendezvousResult, reply.Result);
        }

        [Fact]
        public void SessionTheStackNoLongerHoldsOrAPreparationWithItsListenerDownFails()
        {
            // A one-second timeout followed by a 1.5-second wait lets the stack drop the prepared
            // session, so disconnecting it fails.
            var key = CbpServiceTests.Prepare("grace", timeout: 1);
            System.Threading.Thread.Sleep(1500);
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.DisconnectWorker,
                new CBPTypes.SessionList { SessionKeys = { key } }, CBPTypes.SessionManagerReply.Parser);
            Assert.Equal(new[] { key.Value }, reply.Failed);

            // Taking the listener down makes a new preparation fail. The finally block restores
            // the listener, since the stack connection is shared with every other test.
            Assert.Equal("OK", RunningAgent.Stack.Send("LISTENER 1 0"));
            try
            {
                var prepare = RunningAgent.Call(CBPTypes.WorkerInterface.Ilaunch, CBPTypes.WorkerMethod.PrepareSession, new CBPTypes.PrepareRequest
                {
                    SessionKey = new CBPTypes.Guid { Value = Guid.NewGuid().ToString() },
                    TenantId = new CBPTypes.Guid { Value = Guid.Empty.ToString() },
                    Protocol = "HDX"
                }, CBPTypes.PrepareReply.Parser);
                Assert.Equal(CBPTypes.PrepareResult.FailedPrepareResult, prepare.Result);
            }
            finally
            {
                RunningAgent.Stack.Send("LISTENER 1 1 1494 2598");
            }
        }
    }
}
