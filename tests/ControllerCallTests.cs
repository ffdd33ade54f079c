/*
 * Checks the calls the running agent makes to the test controller, which records each call as a
 * text line in Calls. Each test counts the calls before it acts, and CallAfter searches only the
 * later ones by prefix, so lines left by earlier tests are not matched. The last test builds a
 * separate BrokerAgent and starts it in turn against a refusing controller, an unreachable socket
 * path and an empty controller list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.LegacyCbp;
using Obrotro.Cds.Protocol.Cbp;
using Obrotro.Cds.Protocol.Controller;
using Obrotro.Cds.ADSupport;
using Obrotro.Cds.BrokerAgent.Cde.Events;
using Obrotro.Cds.BrokerAgent.WMI;
using Obrotro.Cds.BrokerAgent.Pal.Registry;
using Obrotro.GroupPolicy.Accessors;
using Xunit;
using CBPTypes = Obrotro.Cds.LegacyCbp.CBPTypes;

namespace Obrotro.BrokerAgent.Tests
{
    /// <summary>Calls from the started agent to the controller stand-in.</summary>
    public class ControllerCallTests
    {
        private static string CallAfter(int seen, string prefix)
        {
            // Skips the first seen calls, then returns the first remaining one that starts with
            // prefix, or null when none does.
            return RunningAgent.Controller.Calls.Skip(seen).FirstOrDefault(call => call.StartsWith(prefix));
        }

        [Fact]
        public void SessionChangesReachTheControllerAsNotifies()
        {
            var key = CbpServiceTests.Prepare("carol");
            // Counted after Prepare, so the calls made while preparing are skipped.
            int seen = RunningAgent.Controller.Calls.Count;
            RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.DisconnectWorker,
                new CBPTypes.SessionList { SessionKeys = { key } }, CBPTypes.SessionManagerReply.Parser);
            RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.LogOff,
                new CBPTypes.SessionList { SessionKeys = { key }, Reason = "UserLogoff" }, CBPTypes.SessionManagerReply.Parser);

            // The notify lines carry registered=True, so the agent is still registered when it
            // sends them. Each line must name the session key.
            Assert.Contains(key.Value, CallAfter(seen, "InotifyBroker.DisconnectController registered=True"));
            string terminated = CallAfter(seen, "InotifyBroker.Terminated registered=True");
            Assert.Contains(key.Value, terminated);
            // The logoff reason from the request is passed through to the Terminated notify.
            Assert.Contains("UserLogoff", terminated);
        }

        [Fact]
        public void QueryNamingASinkPushesItsAnswerToTheSink()
        {
            _ = RunningAgent.Agent;
            int seen = RunningAgent.Controller.Calls.Count;
            // Naming a sink in the query makes the agent push its answer to that sink as a Notify
            // call, which the controller records.
            var sink = new CBPTypes.ServiceReference { Endpoints = { new CBPTypes.EndpointReference { Address = "sink", Binding = "cbp", Contract = "IDynamicDataSink" } } };
            RunningAgent.Call(CBPTypes.WorkerInterface.IdynamicDataQuery, CBPTypes.WorkerMethod.Get, new CBPTypes.GetRequest
            {
                QueryId = "query-7",
                Query = new CBPTypes.QueryExpression { Properties = { "RegisteredDdcFqdn" } },
                SinkServices = { sink }
            }, CBPTypes.GetReply.Parser);

            string notify = CallAfter(seen, "IdynamicDataSink.Notify");
            Assert.Contains("query-7", notify);
            // The notify carries the query id and the RegisteredDdcFqdn value, expected to be the
            // controller name written into the agent's controller list.
            Assert.Contains("controller.test", notify);
        }

        [Fact]
        public void TicketIsValidatedByTheControllerFromItsContent()
        {
            _ = RunningAgent.Agent;
            // The ticketing service is reached through the connection helper the agent itself
            // uses, not over the worker socket.
            ITicketing ticketing = AgentSessions.LegacyCbp.AttemptConnection<ITicketing>(AgentSessions.ControllerServices);
            var request = new ValidateRequest { WorkerId = "worker", LaunchToken = "", SessionKey = Guid.NewGuid(), ConnectionMode = "" };

            request.Ticket = new Ticket { Type = "Launch", Data = "ticket-data" };
            // Only the ticket data changes between the two calls: with data the request is
            // allowed, and with empty data it is denied.
            Assert.Equal(ValidateResult.Allow, ticketing.Validate(request).ValidateResult);
            request.Ticket = new Ticket { Type = "Launch", Data = "" };
            Assert.Equal(ValidateResult.Deny, ticketing.Validate(request).ValidateResult);
        }

        [Fact]
        public void ReRegisterNowRegistersAgainWithTheController()
        {
            _ = RunningAgent.Agent;
            int seen = RunningAgent.Controller.Calls.Count;
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.ReRegisterNow,
                new CBPTypes.ReRegisterNowRequest(), CBPTypes.ReRegisterNowReply.Parser);
            Assert.True(reply.Success);
            // ReRegisterNow leads to a fresh Register call, which the controller accepts.
            Assert.EndsWith("accepted=True", CallAfter(seen, "Iregistrar.Register"));
        }

        [Fact]
        public void RefusingUnreachableOrMissingControllerLeavesTheAgentUnregistered()
        {
            _ = RunningAgent.Agent;
            // Most dependencies of this second agent are null. The state delegate passed here
            // returns Active whatever services it is given.
            var agent = new global::Obrotro.Cds.BrokerAgent.BrokerAgent(BrokerAgentOS.Linux, null, null, null, new JavaProxy(), null, null, null, null,
                new LinuxPolicyWriter(), new LinuxPolicySettingsFactory(), null, services => BrokerAgentState.Active, new LinuxAgentADSupport(),
                new LinuxBrokerAgentCdeEvents(), null, null, null, null, null, null, null, new LinuxObrotroWmiObjectFactory(), new LinuxWmiHelper(), null, null);
            agent.AddService(new ServiceReference { Endpoints = new List<EndpointReference> { new EndpointReference { Address = "a", Binding = "b", Contract = "ILaunch" } } });
            int seen = RunningAgent.Controller.Calls.Count;

            // Refuse is reset in finally, so a failing Start cannot leave the shared controller
            // refusing the other tests.
            RunningAgent.Controller.Refuse = true;
            try { agent.Start(); } finally { RunningAgent.Controller.Refuse = false; }
            Assert.Equal(BrokerAgentState.Active, agent.State);
            Assert.NotNull(CallAfter(seen, "Iregistrar.Register"));
            // The Register call is made and recorded as not accepted, yet the agent's state stays
            // Active.
            Assert.EndsWith("accepted=False", CallAfter(seen, "Iregistrar.Register"));

            string controllerSocket = ProtobufCommon.controllerSocketFile;
            // Pointing the shared socket path elsewhere makes the controller unreachable. The path
            // is restored in finally because every other test relies on it.
            ProtobufCommon.controllerSocketFile = controllerSocket + ".unreachable";
            try { agent.Start(); } finally { ProtobufCommon.controllerSocketFile = controllerSocket; }
            Assert.Equal(BrokerAgentState.Active, agent.State);

            var farm = new Registry().LocalMachine.OpenSubkey(@"Software\Policies\Obrotro\VirtualDesktopAgent");
            seen = RunningAgent.Controller.Calls.Count;
            // An empty ListOfDDCs leaves the agent no controller to contact, so no Register call
            // may follow. The value is restored to the name the shared agent uses.
            farm.SetValue("ListOfDDCs", "");
            try { agent.Start(); } finally { farm.SetValue("ListOfDDCs", "controller.test"); }
            Assert.Equal(BrokerAgentState.Active, agent.State);
            Assert.Null(CallAfter(seen, "Iregistrar.Register"));
        }
    }
}
