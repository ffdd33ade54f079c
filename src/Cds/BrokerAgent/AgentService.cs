/*
 * Builds the broker agent from Linux implementations of each platform service it needs, and passes
 * DoAgentStartWcfServices as the callback the agent uses to bring up its services. Start prepares
 * performance counters before it starts the agent. When the callback runs, it starts the worker
 * interface thread and forms a host:port address from the fully qualified host name and the
 * agent's controller port. It then maps each requested service id to a proxy manager type and, for
 * most ids, registers one HTTP endpoint on the agent. Both the callback and AddService read
 * m_BrokerAgent, so they depend on the constructor having assigned it.
 */
using System.Collections.Generic;

using Obrotro.Cds.ADSupport;
using Obrotro.Cds.BrokerAgent.Cde.Events;
using Obrotro.Cds.BrokerAgent.EventLogManagement;
using Obrotro.Cds.BrokerAgent.Log;
using Obrotro.Cds.BrokerAgent.Pal.LdapSearch;
using Obrotro.Cds.BrokerAgent.Pal.PerfCounter;
using Obrotro.Cds.BrokerAgent.Pal.PolicyTrigger;
using Obrotro.Cds.BrokerAgent.Pal.Plugin;
using Obrotro.Cds.BrokerAgent.Pal.Registry;
using Obrotro.Cds.BrokerAgent.Pal.SessionIdKeyConversion;
using Obrotro.Cds.BrokerAgent.WMI;
using Obrotro.Cds.LegacyCbp;
using Obrotro.Cds.Protocol.Cbp;
using Obrotro.Cds.ShortcutDiscovery;
using Obrotro.Cds.Util;
using Obrotro.GroupPolicy.Accessors;
using Obrotro.Cds.Isac;

namespace Obrotro.Cds.BrokerAgent
{
    /// <summary>
    /// Hosts the agent on Linux: it assembles the agent, starts it, and registers the WCF endpoints
    /// the agent asks for.
    /// </summary>
    public class AgentService
    {
        /// <summary>
        /// Assigned once in the constructor; the start callback later reads its controller port
        /// from it, and AddService registers endpoints with it.
        /// </summary>
        private IBrokerAgent m_BrokerAgent;

        public AgentService()
        {
            // DoAgentStartWcfServices is passed as a method group bound to this instance, so when
            // the agent invokes it, the call reaches this object's m_BrokerAgent.
            m_BrokerAgent = new BrokerAgent(BrokerAgentOS.Linux,
                                            new Registry(),
                                            new RegistryFactory(),
                                            new LdapProxy(),
                                            new JavaProxy(),
                                            new PolicyTrigger(),
                                            new ActivatePlugin(),
                                            new PerformanceCounterFactory(),
                                            new MemoryUsage(),
                                            new LinuxPolicyWriter(),
                                            new LinuxPolicySettingsFactory(),
                                            new IsacSettingsFactory(),
                                            DoAgentStartWcfServices,
                                            new LinuxAgentADSupport(),
                                            new LinuxBrokerAgentCdeEvents(),
                                            new LinuxEventLogManager(),
                                            new LinuxNTEventLog(),
                                            new LinuxThrottlingBehaviourFactory(),
                                            new LinuxTimeBasedSuppressConfigFactory(),
                                            new LinuxShortcutEnumerator(),
                                            new LinuxShortcutFactory(),
                                            new SessionIdKeyConversion(),
                                            new LinuxObrotroWmiObjectFactory(),
                                            new LinuxWmiHelper(),
                                            new LinuxAgentSHAFactory(),
                                            new LinuxClientChannelFactory());
        }

        /// <summary>
        /// Counters are set up before the agent starts, so they exist by the time the agent runs.
        /// </summary>
        public void Start()
        {
            // The counter factories are handed to MonitorManager before the category check, and
            // the check reads the category name from MonitorManager.
            MonitorManager.InitPerformanceCounters(new CounterCreationDataFactory(),
                                                   new CounterCreationDataCollectionFactory(),
                                                   new PerformanceCounterFactory(),
                                                   new PerformanceCounterCategoryFactory());
            // The categories are added only when the named category is missing, so a host where it
            // already exists skips creation.
            if (!PerformanceCounterCategory.GetInstance().Exists(MonitorManager.CategoryName))
            {
                MonitorManager.AddPerformanceCounterCategories();
            }
            m_BrokerAgent.Start();
        }

        /// <summary>
        /// Returns Active once every requested id has been handled, including unknown ids, which
        /// are only logged; any exception from the thread start, the script or a registration
        /// propagates to the caller instead.
        /// </summary>
        public BrokerAgentState DoAgentStartWcfServices(IList<ServiceId> servicesToStart)
        {
            Log.BrokerAgent.TraceInformation("DoAgentStartWcfServices: Setting up WCF services");

            // The worker thread starts before any endpoint is registered.
            Worker.StartWorkerInterfaceThread();

            //retrieve the address of the machine
            string hostAddress = AgentUtils.ExecScript("/bin/hostname", new[] {"-f"}) + ":" + m_BrokerAgent.GetControllerPortNumber();

            // hostAddress has the form name:port; for example, if the script prints h1 and the
            // controller port is 80, each endpoint is built on h1:80.
            foreach (var serviceId in servicesToStart)
            {
                InitAndStartWcfService(serviceId, hostAddress);
            }  

            return BrokerAgentState.Active;
        }

        /// <summary>
        /// Each case first sets the static ManagerType on that service's proxy class and then,
        /// where it applies, registers an endpoint named after the contract interface.
        /// </summary>
        private void InitAndStartWcfService(ServiceId serviceId, string hostAddress)
        {
            Log.BrokerAgent.TraceInformation("Setting up ALL {0} WCF service", serviceId);

            switch (serviceId)
            {
                case ServiceId.LaunchService:
                    ProxyLaunch.ManagerType = typeof(LaunchManager);
                    AddService(hostAddress, "ILaunch");
                    break;
                case ServiceId.ConfigurationService:
                    ProxyConfiguration.ManagerType = typeof(ConfigurationManagerService);
                    AddService(hostAddress, "IConfiguration");
                    break;
                case ServiceId.SessionManagerService:
                    ProxySessionManager.ManagerType = typeof(SessionManager);
                    AddService(hostAddress, "ISessionManager");
                    break;
                // The V1 query service only gets a manager type; no endpoint is registered for it.
                case ServiceId.QueryAgentV1Service:
                    ProxyDynamicDataQuery.ManagerType = typeof(QueryManagerCBPv1);
                    break;
                case ServiceId.QueryAgentV15Service:
                    ProxyQueryAgent.ManagerType = typeof(QueryManagerCBPv1_5);
                    AddService(hostAddress, "IQueryAgent");
                    break;
                // The monitor and admin ids are accepted but do nothing here.
                case ServiceId.MonitorService:
                    break;
                case ServiceId.AdminService:
                    break;
                // Unknown ids are logged and not thrown, so the other services in the list still
                // start.
                default:
                    Log.BrokerAgent.TraceError("Unknown ServiceId: {0}", serviceId);
                    break;
            }
        }

        /// <summary>
        /// Wraps exactly one endpoint in a ServiceReference and hands it to the agent;
        /// interfaceName is spliced into the URL path, the binding name and the contract name.
        /// </summary>
        private void AddService(string hostAddress, string interfaceName)
        {
            ServiceReference serviceReference = new ServiceReference();
            List<EndpointReference> listEndpoints = new List<EndpointReference>();

            //create a dynamic endpoint for each service (monitor, launch, etc.)
            EndpointReference endpoint = new EndpointReference();
            //add other metadata to endpoint.
            endpoint.Address = $"http://{hostAddress}/Obrotro/VirtualDesktopAgent/{interfaceName}";
            // For ILaunch the binding name becomes WsHttpBindingILaunchEndpointLinux.
            endpoint.Binding = $"WsHttpBinding{interfaceName}EndpointLinux";
            // For ILaunch the contract becomes the ILaunch type under the Protocol.Worker
            // namespace.
            endpoint.Contract = $"Obrotro.Cds.Protocol.Worker.{interfaceName}";
            listEndpoints.Add(endpoint);

            serviceReference.Endpoints = listEndpoints;

            // Each call registers a fresh reference, so a service appears once per matching id in
            // the start list.
            m_BrokerAgent.AddService(serviceReference);
        }
    }
}
