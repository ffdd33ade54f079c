using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.BrokerAgent.Accessors;
using Obrotro.GroupPolicy.Accessors;
using Obrotro.Cds.BrokerAgent.Pal.PerfCounter;
using Xunit;
using CBPTypes = Obrotro.Cds.LegacyCbp.CBPTypes;

namespace Obrotro.BrokerAgent.Tests
{
    public class AgentStartTests
    {
        [Fact]
        public void StartedAgentHasItsCountersAndAnswersTheBroker()
        {
            Assert.NotNull(RunningAgent.Agent);
            Assert.True(PerformanceCounterCategory.GetInstance().Exists(MonitorManager.CategoryName));

            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.IqueryAgent, CBPTypes.WorkerMethod.QueryAllSessions,
                new CBPTypes.QueryAllSessionsRequest(), CBPTypes.QueryAllSessionsReply.Parser);
            Assert.Equal("Success", reply.QueryResult);
        }

        [Fact]
        public void StartedAgentRegistersWithTheConfiguredController()
        {
            Assert.NotNull(RunningAgent.Agent);
            Assert.Contains(RunningAgent.Controller.Calls, call => call.StartsWith("Iregistrar.Register") && call.EndsWith("accepted=True"));

            IVdaParametersAccessors vda = new LinuxPolicySettingsFactory().CreateVdaParametersAccessors(LockSetting.Default, CacheSetting.Default);
            Assert.Equal(RegisteredValues.Registered, vda.Registered);
            Assert.Equal("controller.test", vda.RegisteredDdcFqdn);
            // Only the group name's ending is fixed here, so any name ending in " group" passes.
            Assert.EndsWith(" group", vda.DesktopGroupName);
        }
    }
}
