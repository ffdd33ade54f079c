/*
 * Wraps one AgentParametersAccessors built from the same constructor arguments and forwards each
 * trace flag of IAgentParametersAccessors to it. Dispose and RereadSettings are empty, so they
 * neither release nor refresh the wrapped instance.
 */
using System;
using Obrotro.GroupPolicy.Accessors;

namespace Obrotro.Cds.BrokerAgent.Accessors
{
    public class LinuxAgentParametersAccessors : IAgentParametersAccessors
    {
        /// <summary>
        /// Assigned once by whichever constructor runs and never replaced, so every getter reads
        /// the same instance.
        /// </summary>
        private AgentParametersAccessors m_AgentParametersAccessors;

        public LinuxAgentParametersAccessors(int sessionId)
        {
            m_AgentParametersAccessors = new AgentParametersAccessors(sessionId);
        }

        public LinuxAgentParametersAccessors(System.Guid sessionKey)
        {
            m_AgentParametersAccessors = new AgentParametersAccessors(sessionKey);
        }

        /// <remarks>For unit testing and building custom code</remarks>
        public LinuxAgentParametersAccessors(LockSetting locking, CacheSetting caching)
        {
            m_AgentParametersAccessors = new AgentParametersAccessors(locking, caching);
        }

        #region IAgentParametersAccessors interface
        public void Dispose()
        {
        }

        /// <summary>
        /// Does nothing; flag values come from whatever the wrapped instance returns on each read.
        /// </summary>
        public void RereadSettings()
        {
        }

        public bool TraceSessionParameters
        {
            // Reads straight through on every call; no value is kept here.
            get { return m_AgentParametersAccessors.TraceSessionParameters; }
        }

        public bool TraceLoadBalancingGroupPolicy
        {
            get { return m_AgentParametersAccessors.TraceLoadBalancingGroupPolicy; }
        }

        public bool TraceLoadBalancing
        {
            get { return m_AgentParametersAccessors.TraceLoadBalancing; }
        }

        public bool TraceNotifications
        {
            get { return m_AgentParametersAccessors.TraceNotifications; }
        }
        #endregion
    }
}
