/*
 * Exposes four machine-level trace flags read through the base class's FindSetting, either from
 * one shared instance built by Initialize or from instances bound to a session id, a session key,
 * or explicit lock and cache settings. Every path calls Init only after its own state is assigned.
 */
using Obrotro.GroupPolicy.Accessors;

namespace Obrotro.Cds.BrokerAgent.Accessors
{
    public class AgentParametersAccessors : PolicySettingsBase
    {
        /// <summary>
        /// Null until Initialize runs, and the private setter means only this class can assign it.
        /// </summary>
        public static AgentParametersAccessors Settings { get; private set; }

        public static void Initialize()
        {
            Initialize(false);
        }

        public static void Initialize(bool preload)
        {
            // A second call throws rather than replacing the shared instance, so Settings is
            // assigned at most once.
            if (Settings != null)
                throw new System.InvalidOperationException("AgentParametersAccessors.Initialize called repeatedly");

            // The private constructor does not call Init, so Caching can be switched to Preload
            // before Init runs below.
            Settings = new AgentParametersAccessors();

            if (preload)
                Settings.Caching = CacheSetting.Preload;

            Settings.Init();
        }

        public AgentParametersAccessors(int sessionId)
        {
            ExplicitSession = sessionId;
            Init();
        }

        public AgentParametersAccessors(System.Guid sessionKey)
        {
            ExplicitSessionKey = sessionKey;
            Init();
        }

        /// <remarks>For unit testing and building custom code</remarks>
        public AgentParametersAccessors(LockSetting locking, CacheSetting caching)
        {
            Locking = locking;
            Caching = caching;
            Init();
        }

        private AgentParametersAccessors() { }

        [PolicySetting(Phase = Phase.Machine, Path = @"Trace", Value = "TraceSessionParameters", BasePath = @"SOFTWARE\Obrotro\VirtualDesktopAgent", Default = false)]
        public bool TraceSessionParameters { get { return FindSetting<int>("TraceSessionParameters") != 0; } }

        [PolicySetting(Phase = Phase.Machine, Path = @"Trace", Value = "TraceGroupPolicyLoadBalancing", BasePath = @"SOFTWARE\Obrotro\VirtualDesktopAgent", Default = false)]
        public bool TraceLoadBalancingGroupPolicy { get { return FindSetting<int>("TraceLoadBalancingGroupPolicy") != 0; } }

        [PolicySetting(Phase = Phase.Machine, Path = @"Trace", Value = "TraceLoadBalancing", BasePath = @"SOFTWARE\Obrotro\VirtualDesktopAgent", Default = false)]
        public bool TraceLoadBalancing { get { return FindSetting<int>("TraceLoadBalancing") != 0; } }

        [PolicySetting(Phase = Phase.Machine, Path = @"Trace", Value = "TraceNotifications", BasePath = @"SOFTWARE\Obrotro\VirtualDesktopAgent", Default = false)]
        public bool TraceNotifications { get { return FindSetting<int>("TraceNotifications") != 0; } }
    }
}
