/*
 * Exposes agent-wide settings through IVirtualDesktopAgentAccessors by wrapping a
 * VirtualDesktopAgentAccessors instance built by one of three constructors, from a session id, a
 * session key, or lock and cache settings. Every property forwards directly to the inner object on
 * each read, and Dispose and RereadSettings are empty, so this class holds no state beyond that
 * reference.
 */
using Obrotro.GroupPolicy.Accessors;
using System;

namespace Obrotro.Cds.BrokerAgent.Accessors
{
    public class LinuxVirtualDesktopAgentAccessors : IVirtualDesktopAgentAccessors
    {

        /// <summary>
        /// Set only in the constructors and never reassigned; every getter depends on it being
        /// present.
        /// </summary>
        private VirtualDesktopAgentAccessors m_VirtualDesktopAgentAccessors;
        public LinuxVirtualDesktopAgentAccessors(int sessionId)
        {
            m_VirtualDesktopAgentAccessors = new VirtualDesktopAgentAccessors(sessionId);
        }

        public LinuxVirtualDesktopAgentAccessors(Guid sessionKey)
        {
            m_VirtualDesktopAgentAccessors = new VirtualDesktopAgentAccessors(sessionKey);
        }

        public LinuxVirtualDesktopAgentAccessors(LockSetting locking, CacheSetting caching)
        {
            m_VirtualDesktopAgentAccessors = new VirtualDesktopAgentAccessors(locking, caching);
        }

        /// <summary>
        /// Does nothing, leaving the inner accessor in place so getters continue to forward.
        /// </summary>
        public void Dispose()
        {
        }

        public void RereadSettings()
        {
        }

        /// <summary>
        /// Straight forwarders with no conversion: Controllers and ControllerSIDs are single
        /// strings returned exactly as the inner object gives them, with no splitting or parsing
        /// here.
        /// </summary>
        public string SiteGUID { get { return m_VirtualDesktopAgentAccessors.SiteGUID; } }
        public bool OnlyUseIPv6ControllerRegistration { get { return m_VirtualDesktopAgentAccessors.OnlyUseIPv6ControllerRegistration; } }
        public string ControllerRegistrationIPv6Netmask { get { return m_VirtualDesktopAgentAccessors.ControllerRegistrationIPv6Netmask; } }
        public string Controllers { get { return m_VirtualDesktopAgentAccessors.Controllers; } }
        public string ControllerSIDs { get { return m_VirtualDesktopAgentAccessors.ControllerSIDs; } }
        public int ControllerRegistrationPort { get { return m_VirtualDesktopAgentAccessors.ControllerRegistrationPort; } }
        public bool EnableAutoUpdateOfControllers { get { return m_VirtualDesktopAgentAccessors.EnableAutoUpdateOfControllers; } }
        public bool CPUUsageMonitoring_Enable { get { return m_VirtualDesktopAgentAccessors.CPUUsageMonitoring_Enable; } }
        /// <summary>
        /// Threshold and period values are plain ints taken unchecked from the inner object, so
        /// zero or negative values are passed on without adjustment.
        /// </summary>
        public int CPUUsageMonitoring_Threshold { get { return m_VirtualDesktopAgentAccessors.CPUUsageMonitoring_Threshold; } }
        public int CPUUsageMonitoring_Period { get { return m_VirtualDesktopAgentAccessors.CPUUsageMonitoring_Period; } }
        public bool ICALatencyMonitoring_Enable { get { return m_VirtualDesktopAgentAccessors.ICALatencyMonitoring_Enable; } }
        public int ICALatencyMonitoring_Threshold { get { return m_VirtualDesktopAgentAccessors.ICALatencyMonitoring_Threshold; } }
        public int ICALatencyMonitoring_Period { get { return m_VirtualDesktopAgentAccessors.ICALatencyMonitoring_Period; } }
        public bool ProfileLoadTimeMonitoring_Enable { get { return m_VirtualDesktopAgentAccessors.ProfileLoadTimeMonitoring_Enable; } }
        public int ProfileLoadTimeMonitoring_Threshold { get { return m_VirtualDesktopAgentAccessors.ProfileLoadTimeMonitoring_Threshold; } }
        public bool EnableResourceMonitoring { get { return m_VirtualDesktopAgentAccessors.EnableResourceMonitoring; } }
        public bool EnableProcessMonitoring { get { return m_VirtualDesktopAgentAccessors.EnableProcessMonitoring; } }
        /// <summary>
        /// Unlike the neighbouring Enable members this one is an int rather than a bool, forwarded
        /// as it is, so callers get the raw number and not a true or false.
        /// </summary>
        public int EnableAppFailureMonitoring { get { return m_VirtualDesktopAgentAccessors.EnableAppFailureMonitoring; } }
        public bool EnableWorkstationVDAFaultMonitoring { get { return m_VirtualDesktopAgentAccessors.EnableWorkstationVDAFaultMonitoring; } }
        public string AppFailureExclusionList { get { return m_VirtualDesktopAgentAccessors.AppFailureExclusionList; } }

    }
}
