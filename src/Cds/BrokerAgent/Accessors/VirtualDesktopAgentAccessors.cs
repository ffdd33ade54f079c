/*
 * Exposes Virtual Desktop Agent policy values as typed read-only properties on top of
 * PolicySettingsBase. Callers use either one process-wide instance created by Initialize, or
 * instances built by the public constructors for a session number, a session key, or a chosen
 * locking and caching mode. Each PolicySetting attribute gives the policy phase (machine or user),
 * the path and value name the setting is stored under, and its default. Each getter fetches its
 * setting from FindSetting by the property's own name. Flags are read as integers and turned into
 * booleans in the getter.
 */
using System;

using Obrotro.GroupPolicy.Accessors;

namespace Obrotro.Cds.BrokerAgent.Accessors
{
    /// <summary>
    /// Wrapper class around PolicySettings class.
    /// Provides access to the machine policy settings for Virtual Desktop Agent
    /// </summary>
    public class VirtualDesktopAgentAccessors : PolicySettingsBase
    {
        /// <summary>
        /// Shared instance created by Initialize; it stays null until Initialize runs and can only
        /// be assigned from inside this class.
        /// </summary>
        public static VirtualDesktopAgentAccessors Settings
        {
            get;
            private set;
        }

        /// <summary>
        /// Initialize Settings without preloading accessors
        /// Users can then decide the CacheSetting they want to use
        /// </summary>
        public static void Initialize()
        {
            // Same as Initialize(false): Caching is left at whatever value the base class starts
            // with.
            Initialize(false);
        }

        /// <summary>
        /// Initialize Settings and optionally preload all accessors
        /// Preloading is recommended for applications that can keep the Settings object around.
        /// Non-preloading is recommended for applications that are callback-driven
        /// to avoid waking up the app when it's otherwise sitting idle.
        /// </summary>
        /// <param name="preload">Whether or not to preload all accessors</param>
        public static void Initialize(bool preload)
        {
            // Only one shared instance may exist per process, so a second call to either overload
            // throws InvalidOperationException and leaves the existing instance in place.
            if (VirtualDesktopAgentAccessors.Settings != null)
            {
                throw new InvalidOperationException("VirtualDesktopAgentAccessors.Initialize called repeatedly");
            }

            // Settings is assigned before Init runs, so if Init throws, the field is already set
            // and any later Initialize call throws instead of trying again.
            Settings = new VirtualDesktopAgentAccessors();
            if (preload)
            {
                // Caching is switched to load-ahead before Init so the choice is already in place
                // when Init runs; without preload the value is not touched.
                Settings.Caching = CacheSetting.Preload;
            }

            Settings.Init();
        }

        /// <summary>
        /// The session number is recorded before Init is called, so it is already set when Init
        /// runs.
        /// </summary>
        public VirtualDesktopAgentAccessors(int sessionId)
        {
            this.ExplicitSession = sessionId;
            this.Init();
        }

        /// <summary>
        /// Follows the same pattern as the session-number constructor, but identifies the session
        /// by a Guid key.
        /// </summary>
        public VirtualDesktopAgentAccessors(Guid sessionKey)
        {
            this.ExplicitSessionKey = sessionKey;
            this.Init();
        }

        /// <summary>
        /// Lets the caller choose both locking and caching; like the singleton path, both are
        /// assigned before Init.
        /// </summary>
        public VirtualDesktopAgentAccessors(LockSetting locking, CacheSetting caching)
        {
            this.Locking = locking;
            this.Caching = caching;
            this.Init();
        }

        /// <summary>
        /// Default constructor for singleton use.
        /// Enclosing code is expected to preload all settings and use caching.
        /// </summary>
        private VirtualDesktopAgentAccessors()
        {
        }

        #region External Facing Virtual Desktop Agent Settings

        /// <summary>
        /// The getter asks FindSetting for "SiteGUID", the property name, while the attribute
        /// stores the value as FarmGUID; every getter in this class passes the property name rather
        /// than the attribute's Value.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "VirtualDesktopAgent", Value = "FarmGUID", Default = "")]
        public string SiteGUID
        {
            get { return this.FindSetting<String>("SiteGUID"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = "VirtualDesktopAgent", Value = "OnlyUseIPv6ControllerRegistration", Default = false)]
        public bool OnlyUseIPv6ControllerRegistration
        {
            // Stored as an integer flag: any non-zero value, not only 1, reads as true, and 0
            // reads as false.
            get { return this.FindSetting<int>("OnlyUseIPv6ControllerRegistration") != 0; }
        }

        [PolicySetting(Phase = Phase.Machine, Path = "VirtualDesktopAgent", Value = "ControllerRegistrationIPv6Netmask", Default = "")]
        public string ControllerRegistrationIPv6Netmask
        {
            get { return this.FindSetting<string>("ControllerRegistrationIPv6Netmask"); }
        }

        /// <summary>
        /// Returns the configured controller list as one raw string; splitting it into separate
        /// names is left to the caller.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "VirtualDesktopAgent", Value = "ListOfDDCs", Default = "")]
        public string Controllers
        {
            get { return this.FindSetting<String>("Controllers"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = "VirtualDesktopAgent", Value = "ListOfSIDs", Default = "")]
        public string ControllerSIDs
        {
            get { return this.FindSetting<String>("ControllerSIDs"); }
        }

        /// <summary>
        /// The attribute's default for this port is 80.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = "VirtualDesktopAgent", Value = "ControllerRegistrarPort", Default = 80)]
        public int ControllerRegistrationPort
        {
            get { return this.FindSetting<int>("ControllerRegistrationPort"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = "VirtualDesktopAgent", Value = "EnableAutoUpdateOfControllers", Default = true)]
        public bool EnableAutoUpdateOfControllers
        {
            get { return this.FindSetting<int>("EnableAutoUpdateOfControllers") != 0; }
        }

        [PolicySetting(Phase = Phase.Machine, Path = @"VirtualDesktopAgent\Conditions", Value = "CPU_Enable", Default = true)]
        public bool CPUUsageMonitoring_Enable
        {
            get { return this.FindSetting<int>("CPUUsageMonitoring_Enable") != 0; }
        }

        [PolicySetting(Phase = Phase.Machine, Path = @"VirtualDesktopAgent\Conditions", Value = "CPU_ThresholdPercent", Default = 95)]
        public int CPUUsageMonitoring_Threshold
        {
            get { return this.FindSetting<int>("CPUUsageMonitoring_Threshold"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = @"VirtualDesktopAgent\Conditions", Value = "CPU_PeriodSeconds", Default = 60)]
        public int CPUUsageMonitoring_Period
        {
            get { return this.FindSetting<int>("CPUUsageMonitoring_Period"); }
        }

        /// <summary>
        /// This setting and the next five belong to the User phase, unlike the machine-phase
        /// settings around them.
        /// </summary>
        [PolicySetting(Phase = Phase.User, Path = @"VirtualDesktopAgent\Conditions", Value = "ICALatency_Enable", Default = true)]
        public bool ICALatencyMonitoring_Enable
        {
            get { return this.FindSetting<int>("ICALatencyMonitoring_Enable") != 0; }
        }

        [PolicySetting(Phase = Phase.User, Path = @"VirtualDesktopAgent\Conditions", Value = "ICALatency_ThresholdMs", Default = 200)]
        public int ICALatencyMonitoring_Threshold
        {
            get { return this.FindSetting<int>("ICALatencyMonitoring_Threshold"); }
        }

        [PolicySetting(Phase = Phase.User, Path = @"VirtualDesktopAgent\Conditions", Value = "ICALatency_PeriodSeconds", Default = 30)]
        public int ICALatencyMonitoring_Period
        {
            get { return this.FindSetting<int>("ICALatencyMonitoring_Period"); }
        }

        [PolicySetting(Phase = Phase.User, Path = @"VirtualDesktopAgent\Conditions", Value = "UPMLogonTime_Enable", Default = true)]
        public bool ProfileLoadTimeMonitoring_Enable
        {
            get { return this.FindSetting<int>("ProfileLoadTimeMonitoring_Enable") != 0; }
        }

        [PolicySetting(Phase = Phase.User, Path = @"VirtualDesktopAgent\Conditions", Value = "UPMLogonTime_ThresholdSec", Default = 60)]
        public int ProfileLoadTimeMonitoring_Threshold
        {
            get { return this.FindSetting<int>("ProfileLoadTimeMonitoring_Threshold"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = @"VirtualDesktopAgent\Monitoring", Value = "EnableResourceMonitoring", Default = true)]
        public bool EnableResourceMonitoring
        {
            get { return this.FindSetting<int>("EnableResourceMonitoring") != 0; }
        }

        [PolicySetting(Phase = Phase.Machine, Path = @"VirtualDesktopAgent\Monitoring", Value = "EnableProcessMonitoring", Default = false)]
        public bool EnableProcessMonitoring
        {
            get { return this.FindSetting<int>("EnableProcessMonitoring") != 0; }
        }

        /// <summary>
        /// Unlike the other Enable settings, this one is returned as a raw int rather than turned
        /// into a bool, so callers see the whole stored number.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = @"VirtualDesktopAgent\Monitoring", Value = "EnableAppFailureMonitoring", Default = 3)]
        public int EnableAppFailureMonitoring
        {
            get { return this.FindSetting<int>("EnableAppFailureMonitoring"); }
        }

        [PolicySetting(Phase = Phase.Machine, Path = @"VirtualDesktopAgent\Monitoring", Value = "EnableWorkstationVDAFaultMonitoring", Default = false)]
        public bool EnableWorkstationVDAFaultMonitoring
        {
            get { return this.FindSetting<int>("EnableWorkstationVDAFaultMonitoring") != 0; }
        }

        /// <summary>
        /// Returned as one unsplit string, with an empty string as the default.
        /// </summary>
        [PolicySetting(Phase = Phase.Machine, Path = @"VirtualDesktopAgent\Monitoring", Value = "AppFailureExclusionList", Default = "")]
        public string AppFailureExclusionList
        {
            get { return this.FindSetting<String>("AppFailureExclusionList"); }
        }

        #endregion
    }
}
