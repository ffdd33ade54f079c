/*
 * Holds three suppression values, a threshold count and two durations, as a mutable object. The
 * constructor copies them in, and each property reads or overwrites its field without validation.
 */
using System;

namespace Obrotro.Cds.BrokerAgent.EventLogManagement
{
    public class LinuxTimeBasedSuppressConfig : IAgentTimeBasedSuppressConfig
    {
        private int m_SuppressThresholdCount;
        private TimeSpan m_ThresholdWindowDuration;
        private TimeSpan m_RemoveSuppressQuietDuration;
        public TimeSpan RemoveSuppressQuietDuration { get {return m_RemoveSuppressQuietDuration;} set { m_RemoveSuppressQuietDuration = value; } }
        public int SuppressThresholdCount { get { return m_SuppressThresholdCount; } set { m_SuppressThresholdCount = value; } }
        public TimeSpan ThresholdWindowDuration { get { return m_ThresholdWindowDuration; } set { m_ThresholdWindowDuration = value; } }

        /// <summary>
        /// Values are stored as given: a negative count or a TimeSpan.Zero window is kept
        /// unchanged.
        /// </summary>
        public LinuxTimeBasedSuppressConfig(int thresholdCount, TimeSpan thresholdWindow, TimeSpan quietDuration)
        {
            m_SuppressThresholdCount = thresholdCount;
            m_ThresholdWindowDuration = thresholdWindow;
            m_RemoveSuppressQuietDuration = quietDuration;
        }
    }
}
