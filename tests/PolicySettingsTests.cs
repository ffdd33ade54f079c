/*
 * Checks the Linux policy settings store: values written through LinuxPolicyWriter are read back
 * through the accessor classes, covering caching, locking, cleaning and defaults for missing
 * values. Writer and accessors share one store, so a new accessor sees a write at once. A caching
 * accessor sees it only after RereadSettings.
 */
using Obrotro.Cds.BrokerAgent.Accessors;
using System.Collections.Generic;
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
            // Enum values are written as their int and read back as the enum type.
            writer.SetSetting<IVdaParametersAccessors>("Registered", (int)RegisteredValues.Registered);
            writer.SetSetting<IVdaParametersAccessors>("CbpVersion", (int)CbpVersionEnum.CBPv1_5);

            IVdaParametersAccessors vda = new LinuxPolicySettingsFactory().CreateVdaParametersAccessors(LockSetting.Default, CacheSetting.Default);
            Assert.Equal(RegisteredValues.Registered, vda.Registered);
            Assert.Equal(CbpVersionEnum.CBPv1_5, vda.CbpVersion);
        }

        [Fact]
        public void CachedSettingKeepsItsValueUntilRereadAndALockedOneKeepsItsDefault()
        {
            var writer = new LinuxPolicyWriter();
            writer.SetSetting<IVdaParametersAccessors>("ProductEdition", "PLT");
            // An accessor created with LockSetting.User reads ProductEdition as the empty default,
            // even though a value was just written.
            using (var locked = new VdaParametersAccessors(LockSetting.User, CacheSetting.NoCache))
                Assert.Equal("", locked.ProductEdition);

            using (var vda = new VdaParametersAccessors(LockSetting.None, CacheSetting.Cache))
            {
                Assert.Equal("PLT", vda.ProductEdition);
                var changed = new List<string>();
                // Collects the property names the accessor reports as changed, so the test can
                // check that the reread reports exactly ProductEdition.
                vda.PropertyChangeCompleted += (sender, args) => changed.AddRange(args.PropertiesChanged);

                writer.SetSetting<IVdaParametersAccessors>("ProductEdition", "ENT");
                // The caching accessor keeps the old value after the write until RereadSettings
                // refreshes it.
                Assert.Equal("PLT", vda.ProductEdition);
                writer.RereadSettings(vda);
                Assert.Equal("ENT", vda.ProductEdition);
                Assert.Equal(new[] { "ProductEdition" }, changed);
            }
        }

        [Fact]
        public void SettingWrittenForAnAccessorIsCleanedAndAMissingOneReadsAsItsDefault()
        {
            var writer = new LinuxPolicyWriter();
            // Here the setting is addressed through an accessor instance rather than a type
            // argument.
            writer.SetSetting(new LinuxPolicySettingsFactory().CreateAgentParametersAccessors(LockSetting.None, CacheSetting.NoCache), "TraceNotifications", 1);
            using (var agent = new AgentParametersAccessors(LockSetting.None, CacheSetting.NoCache))
            {
                Assert.True(agent.TraceNotifications);
                // CleanRegistry removes what was written for this accessor type, so the
                // non-caching accessor falls back to its false default.
                writer.CleanRegistry<AgentParametersAccessors>();
                Assert.False(agent.TraceNotifications);
            }

            // Session 71's key holds only its client name; session 72 has no key.
            writer.SetSetting(typeof(ISessionParametersAccessors), 71, "ClientName", "pc-71");
            using (var session = new SessionParametersAccessors(71))
                Assert.Equal("", session.UserName);
            using (var session = new SessionParametersAccessors(72))
            {
                // FindSettingWithResult reports Default when the session has no key at all, not
                // only when the value is missing.
                Assert.Equal("", session.FindSettingWithResult<string>("UserName", out PolicyResult result));
                Assert.Equal(PolicyResult.Default, result);
            }
        }
    }
}
