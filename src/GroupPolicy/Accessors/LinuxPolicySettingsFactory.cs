/*
 * Creates Linux-specific settings accessors for the policy layer through IPolicySettingsFactory.
 * There are four accessor kinds: session parameters, VDA parameters, agent parameters and virtual
 * desktop agent. Each kind has three overloads, taking a numeric session id, a session key Guid,
 * or explicit lock and cache settings. Every method builds a new instance and passes its arguments
 * straight to the constructor, so any validation or session lookup happens in those constructors,
 * not here.
 */
using Obrotro.Cds.BrokerAgent.Accessors;
using System;

namespace Obrotro.GroupPolicy.Accessors
{
    public class LinuxPolicySettingsFactory : IPolicySettingsFactory
    {
        /// <summary>
        /// The session id is forwarded unchanged; this factory keeps no state and does no range
        /// checking.
        /// </summary>
        public ISessionParametersAccessors CreateSessionParametersAccessor(int sessionId)
        {
            return new LinuxSessionParametersAccessors(sessionId);
        }

        public ISessionParametersAccessors CreateSessionParametersAccessor(Guid sessionKey)
        {
            return new LinuxSessionParametersAccessors(sessionKey);
        }

        /// <summary>
        /// No session is named in this overload; only the locking and caching choices reach the
        /// accessor.
        /// </summary>
        public ISessionParametersAccessors CreateSessionParametersAccessor(LockSetting locking, CacheSetting caching)
        {
            return new LinuxSessionParametersAccessors(locking, caching);
        }

        /// <summary>
        /// The VDA, agent and virtual desktop agent groups below repeat the same three-overload
        /// pattern.
        /// </summary>
        public IVdaParametersAccessors CreateVdaParametersAccessors(int sessionId)
        {
            return new LinuxVdaParametersAccessors(sessionId);
        }

        public IVdaParametersAccessors CreateVdaParametersAccessors(Guid sessionKey)
        {
            return new LinuxVdaParametersAccessors(sessionKey);
        }

        public IVdaParametersAccessors CreateVdaParametersAccessors(LockSetting locking, CacheSetting caching)
        {
            return new LinuxVdaParametersAccessors(locking, caching);
        }

        public IAgentParametersAccessors CreateAgentParametersAccessors(int sessionId)
        {
            return new LinuxAgentParametersAccessors(sessionId);
        }

        public IAgentParametersAccessors CreateAgentParametersAccessors(Guid sessionKey)
        {
            return new LinuxAgentParametersAccessors(sessionKey);
        }

        public IAgentParametersAccessors CreateAgentParametersAccessors(LockSetting locking, CacheSetting caching)
        {
            return new LinuxAgentParametersAccessors(locking, caching);
        }

        public IVirtualDesktopAgentAccessors CreateVirtualDesktopAgentAccessors(int sessionId)
        {
            return new LinuxVirtualDesktopAgentAccessors(sessionId);
        }

        public IVirtualDesktopAgentAccessors CreateVirtualDesktopAgentAccessors(Guid sessionKey)
        {
            return new LinuxVirtualDesktopAgentAccessors(sessionKey);
        }

        public IVirtualDesktopAgentAccessors CreateVirtualDesktopAgentAccessors(LockSetting locking, CacheSetting caching)
        {
            return new LinuxVirtualDesktopAgentAccessors(locking, caching);
        }
    }
}
