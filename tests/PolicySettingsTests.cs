using Obrotro.Cds.BrokerAgent.Accessors;
using Obrotro.GroupPolicy.Accessors;
using Xunit;

namespace Obrotro.BrokerAgent.Tests
{
    public class PolicySettingsTests
    {
        [Fact]
        public void ValueWrittenThroughTheWriterIsReadThroughTheFactory()
        {
            var writer = new LinuxPolicyWriter();
            writer.SetSetting<IVdaParametersAccessors>("Registered", (int)RegisteredValues.Registered);
            writer.SetSetting<IVdaParametersAccessors>("CbpVersion", (int)CbpVersionEnum.CBPv1_5);

            IVdaParametersAccessors vda = new LinuxPolicySettingsFactory().CreateVdaParametersAccessors(LockSetting.Default, CacheSetting.Default);
            Assert.Equal(RegisteredValues.Registered, vda.Registered);
            Assert.Equal(CbpVersionEnum.CBPv1_5, vda.CbpVersion);
        }
    }
}
