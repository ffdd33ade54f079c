/*
 * Builds a new LinuxTimeBasedSuppressConfig from the three values on each call, so callers never
 * share one config object.
 */
using System;

namespace Obrotro.Cds.BrokerAgent.EventLogManagement
{
    public class LinuxTimeBasedSuppressConfigFactory : IAgentTimeBasedSuppressConfigFactory
    {
        public IAgentTimeBasedSuppressConfig CreateTimeBasedSuppressConfig(int thresholdCount, TimeSpan thresholdWindow, TimeSpan quietDuration)
        {
            return new LinuxTimeBasedSuppressConfig(thresholdCount, thresholdWindow, quietDuration);
        }
    }
}
