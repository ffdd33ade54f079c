/*
 * Builds the agent core from injected platform services and drives its start-up. Start marks the
 * agent Starting and asks the start-services delegate to start every ServiceId. Only when the
 * delegate returns Active does Start register with a controller and start the stack manager.
 * Register reads the controller list and SIDs from the settings and has a registry-based AD
 * provider's farm turn them into controller infos. It then tries each controller's first registrar
 * endpoint in order until one accepts. On acceptance it sets the state to Registered and stores
 * the reply's controller services in AgentSessions, which the session services need to reach the
 * controller. It then applies any settings in the reply and records the registration in the VDA
 * parameters, WMI and CDE events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Obrotro.Cds.ADSupport;
using Obrotro.Cds.BrokerAgent.Accessors;
using Obrotro.Cds.BrokerAgent.Cde.Events;
using Obrotro.Cds.BrokerAgent.EventLogManagement;
using Obrotro.Cds.BrokerAgent.Pal.LdapSearch;
using Obrotro.Cds.BrokerAgent.Pal.PerfCounter;
using Obrotro.Cds.BrokerAgent.Pal.PolicyTrigger;
using Obrotro.Cds.BrokerAgent.Pal.Plugin;
using Obrotro.Cds.BrokerAgent.Pal.Registry;
using Obrotro.Cds.BrokerAgent.Pal.SessionIdKeyConversion;
using Obrotro.Cds.BrokerAgent.WMI;
using Obrotro.Cds.Isac;
using Obrotro.Cds.Protocol.Cbp;
using Obrotro.Cds.Protocol.Controller;
using Obrotro.Cds.Protocol.ServiceContract;
using Obrotro.Cds.ShortcutDiscovery;
using Obrotro.Cds.Util;
using Obrotro.GroupPolicy.Accessors;

namespace Obrotro.Cds.BrokerAgent
{
    /// <summary>
    /// Only written into the start-up trace line in this class.
    /// </summary>
    public enum BrokerAgentOS
    {
        Windows,
        Linux
    }

    /// <summary>
    /// The state is Stopped until Start runs and Starting while services start. The start-services
    /// delegate returns the next state, and a successful Register sets Registered.
    /// </summary>
    public enum BrokerAgentState
    {
        Stopped,
        Starting,
        Active,
        Registered
    }

    /// <summary>The services the agent offers to the controller.</summary>
    public enum ServiceId
    {
        /// <summary>
        /// Start hands every member to the start-services delegate, so adding a member here also
        /// requests that the new service start.
        /// </summary>
        LaunchService,
        ConfigurationService,
        SessionManagerService,
        QueryAgentV1Service,
        QueryAgentV15Service,
        MonitorService,
        AdminService
    }

    /// <summary>Starts the given services and says the state the agent is in afterwards.</summary>
    public delegate BrokerAgentState StartServicesHandler(IList<ServiceId> servicesToStart);

    public interface IBrokerAgent
    {
        BrokerAgentState State { get; }
        void Start();
        int GetControllerPortNumber();
        void AddService(ServiceReference service);
    }

    /// <summary>
    /// The agent core: starts the agent's services, then registers the machine with the first
    /// controller that the AD support finds from the configured controller list.
    /// </summary>
    public class BrokerAgent : IBrokerAgent
    {
        private readonly BrokerAgentOS m_OS;
        private readonly ILegacyCbp m_LegacyCbp;
        private readonly IPolicyWriter m_PolicyWriter;
        private readonly IPolicySettingsFactory m_PolicySettingsFactory;
        /// <summary>
        /// Decides which requested services start and returns the resulting state. Registration
        /// happens only if it returns Active.
        /// </summary>
        private readonly StartServicesHandler m_StartServices;
        private readonly IAgentADSupport m_ADSupport;
        private readonly IBrokerAgentCdeEvents m_CdeEvents;
        private readonly IObrotroWmiObjectFactory m_WmiObjectFactory;
        private readonly IWmiHelper m_WmiHelper;
        private readonly IIsacSettingsFactory m_IsacSettingsFactory;
        /// <summary>
        /// Filled by AddService and sent as Services in every registration request, so services
        /// added before Register are announced to the controller.
        /// </summary>
        private readonly List<ServiceReference> m_Services = new List<ServiceReference>();

        public BrokerAgent(BrokerAgentOS os, IRegistry registry, IRegistryFactory registryFactory, ILdapSearch ldapSearch,
                           ILegacyCbp legacyCbp, IPolicyTrigger policyTrigger, IActivatePlugin activatePlugin,
                           IPerformanceCounterFactory performanceCounterFactory, IMemoryUsage memoryUsage,
                           IPolicyWriter policyWriter, IPolicySettingsFactory policySettingsFactory,
                           IIsacSettingsFactory isacSettingsFactory, StartServicesHandler startServices,
                           IAgentADSupport adSupport, IBrokerAgentCdeEvents cdeEvents, IAgentEventLogManager eventLogManager,
                           IAgentNTEventLog ntEventLog, IAgentThrottlingBehaviourFactory throttlingBehaviourFactory,
                           IAgentTimeBasedSuppressConfigFactory timeBasedSuppressConfigFactory,
                           IShortcutEnumerator shortcutEnumerator, IShortcutFactory shortcutFactory,
                           ISessionIdKeyConversion sessionIdKeyConversion, IObrotroWmiObjectFactory wmiObjectFactory,
                           IWmiHelper wmiHelper, IAgentSHAFactory shaFactory, IAgentClientChannelFactory clientChannelFactory)
        {
            m_OS = os;
            m_LegacyCbp = legacyCbp;
            // This is static, so each agent constructed replaces it, while Current below keeps the
            // first agent.
            AgentSessions.LegacyCbp = legacyCbp;
            m_PolicyWriter = policyWriter;
            m_PolicySettingsFactory = policySettingsFactory;
            m_StartServices = startServices;
            m_ADSupport = adSupport;
            m_CdeEvents = cdeEvents;
            m_WmiObjectFactory = wmiObjectFactory;
            m_WmiHelper = wmiHelper;
            m_IsacSettingsFactory = isacSettingsFactory;
            ShortcutEnumerator = shortcutEnumerator;
            ShortcutFactory = shortcutFactory;
            // Only the first agent constructed becomes Current, so ReRegisterNow and the shortcut
            // queries act on that agent.
            if (Current == null)
            {
                Current = this;
            }
        }

        /// <summary>The agent of this process (the program makes one), for the controller's calls that act on it.</summary>
        internal static BrokerAgent Current { get; private set; }

        /// <summary>The machine's start menu, as the agent was given it.</summary>
        internal IShortcutEnumerator ShortcutEnumerator { get; }
        internal IShortcutFactory ShortcutFactory { get; }

        public BrokerAgentState State { get; private set; } = BrokerAgentState.Stopped;

        /// <summary>
        /// Each read asks the factory for a new accessor. Register reads it once into a local so
        /// that all its values come from one accessor.
        /// </summary>
        private IVirtualDesktopAgentAccessors Settings
        {
            // The Linux registry store has no policy lock to take.
            get { return m_PolicySettingsFactory.CreateVirtualDesktopAgentAccessors(LockSetting.None, CacheSetting.Default); }
        }

        public void Start()
        {
            Log.BrokerAgent.TraceInformation("BrokerAgent.Start: starting on {0}", m_OS);
            State = BrokerAgentState.Starting;
            // Enum.GetValues yields all ServiceId members. The delegate's returned state replaces
            // Starting, and any state other than Active skips both registration and the stack
            // manager.
            State = m_StartServices((ServiceId[])Enum.GetValues(typeof(ServiceId)));
            if (State == BrokerAgentState.Active)
            {
                // Register's result is not used here. If no controller accepts, the state stays
                // Active and the stack manager is still started.
                Register(RegisterReason.StartUp);
                StackManager.Start(m_IsacSettingsFactory);
            }
            Log.BrokerAgent.TraceInformation("BrokerAgent.Start: started on {0}, controller port {1}, state {2}",
                AgentSessions.WorkerId, GetControllerPortNumber(), State);
        }

        public int GetControllerPortNumber()
        {
            // Reads the port from a newly made settings accessor on every call.
            return Settings.ControllerRegistrationPort;
        }

        public void AddService(ServiceReference service)
        {
            m_Services.Add(service);
        }

        /// <summary>Registers with the first controller of the configured list that accepts; says whether one did.</summary>
        internal bool Register(RegisterReason reason)
        {
            IVirtualDesktopAgentAccessors settings = Settings;
            // For example, "a,b  c" splits into a, b and c; separators that follow one another
            // leave no empty names.
            string[] controllers = (settings.Controllers ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] sids = (settings.ControllerSIDs ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            IList<IAgentADControllerInfo> found;
            // The provider is disposed as soon as the controllers are found, so only the returned
            // infos are used after this block.
            using (IAgentADSupportProvider provider = m_ADSupport.CreateVdaRegistryBasedProvider())
            {
                provider.Farm.Initialize(new ReadOnlyCollection<string>(controllers), settings.ControllerRegistrationPort,
                    sids.Length > 0 ? new ReadOnlyCollection<string>(sids) : null, null, false, false, false);
                found = provider.Farm.FindControllers();
            }
            // Raised after the lookup, with the discovery method "Registry", names and SIDs joined
            // by spaces, no bad controllers and an attempt count of 1.
            m_CdeEvents.BrokerAgentRegisterStart("Registry", string.Join(" ", controllers), string.Join(" ", sids), "", 1, false);
            // A null or empty result returns false without any failure event, and the state is
            // left unchanged.
            if (found == null || found.Count == 0)
            {
                Log.BrokerAgent.TraceWarning("BrokerAgent.Register: no controller is configured");
                return false;
            }

            // Counts the controllers that refused or threw, and each failure event carries the
            // running total. Two failing controllers raise failure events with 1, then 2.
            int failures = 0;
            foreach (IAgentADControllerInfo controller in found)
            {
                // Only the first registrar endpoint is tried. An empty list throws here, outside
                // the try, so the exception leaves Register and the remaining controllers are not
                // tried.
                IAgentRegistrarEndpointInfo info = controller.ControllerRegistrarInfo[0];
                var endpoint = new EndpointReference { Address = info.Address, Binding = info.Binding, Contract = info.Contract };
                try
                {
                    // If the connection yields null, the reply is null and the controller counts
                    // as refused. Exceptions from connecting or registering are caught below.
                    IRegistrar registrar = m_LegacyCbp.AttemptConnection<IRegistrar>(endpoint, false, false, string.Empty, false);
                    Reply reply = registrar?.Register(NewRegisterRequest(reason));
                    if (reply != null && reply.Result)
                    {
                        State = BrokerAgentState.Registered;
                        // This makes AgentSessions.Controller return connections, so session
                        // notifications and pushes to the controller start working from this
                        // point.
                        AgentSessions.ControllerServices = reply.Services;
                        if (reply.SetRequest != null)
                        {
                            // The reply's settings are written through a new
                            // ConfigurationManagerService, and its SetResult is not checked.
                            new ConfigurationManagerService().Set(reply.SetRequest);
                        }
                        m_PolicyWriter.SetSetting<IVdaParametersAccessors>("Registered", (int)RegisteredValues.Registered);
                        m_PolicyWriter.SetSetting<IVdaParametersAccessors>("RegisteredDdcFqdn", controller.ControllerDns);
                        m_WmiHelper.Fire(m_WmiObjectFactory.CreateObrotroVdaRegistrationEvent(VdaRegistrationType.Registered));
                        m_CdeEvents.BrokerAgentRegisterSuccess(controller.ControllerDns);
                        Log.BrokerAgent.TraceInformation("BrokerAgent.Register: registered with {0}", controller.ControllerDns);
                        // The first controller that accepts ends the loop; later controllers in
                        // the list are not contacted.
                        return true;
                    }
                    Log.BrokerAgent.TraceWarning("BrokerAgent.Register: {0} refused: {1}", controller.ControllerDns, reply?.RejectionCode);
                }
                catch (Exception e)
                {
                    Log.BrokerAgent.TraceError("BrokerAgent.Register: {0} is unreachable: {1}", controller.ControllerDns, e.Message);
                }
                // Reached both for a refusal and for a caught exception.
                m_CdeEvents.BrokerAgentRegisterFailure(++failures);
            }
            return false;
        }

        private RegisterRequest NewRegisterRequest(RegisterReason reason)
        {
            // Id is the machine's fully qualified host name, and every call gets a new transaction
            // Guid. The replica, capability, worker-capability and policy lists are all sent
            // empty.
            return new RegisterRequest
            {
                Id = AgentSessions.WorkerId,
                Reason = reason,
                Services = m_Services,
                ReplicasTried = new List<ServiceReference>(),
                Capabilities = new List<CapabilityDescription>(),
                WorkerCapabilities = new List<string>(),
                Policies = new List<Guid>(),
                TransactionId = Guid.NewGuid()
            };
        }
    }
}
