/*
 * Builds the list of controllers the agent can register with from configured names rather than
 * from the directory. Initialize takes the controller names and, when asked, replaces or extends
 * each one with its DNS host name and aliases. It passes the result to CreateControllerInfo, which
 * turns each name into an ADControllerInfo with one HTTP registrar endpoint on the given port.
 * FindControllers then returns that stored list. Operations that would change the directory, and
 * reading the current machine DN, throw ADSupportException with InvalidOperation, and the group
 * SID is always null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Security.Principal;

using Obrotro.Cds.BrokerAgent.Log;
using Obrotro.Cds.BrokerAgent.Pal.LdapSearch;
using Obrotro.Cds.Util;

namespace Obrotro.Cds.ADSupport
{
    public class VdaRegistryBasedFarm : IAgentADFarm
    {
        // Defaults
        private const string DefaultRegistrarAddressFormat = @"http://{0}:{1}/Obrotro/CdsController/IRegistrar";
        /// <summary>
        /// Every controller gets exactly this binding and the contract below; only the address
        /// differs from one controller to another.
        /// </summary>
        private const string DefaultRegistrarBinding = "WsHttpBindingIRegistrarEndpoint";
        private const string DefaultRegistrarContract = "Obrotro.Cds.Protocol.Controller.IRegistrar";

        // Only used in the case that configuration is specified and we need to find the Sids of the controllers
        private readonly object m_ControllerSidLock;

        /// <summary>
        /// Null until an Initialize call produces at least one controller, and left unchanged when
        /// a later call produces none.
        /// </summary>
        private List<IAgentADControllerInfo> m_ControllerInfoList;

        internal VdaRegistryBasedFarm()
        {
            m_ControllerSidLock = new object();
        }

        ~VdaRegistryBasedFarm()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {            
        }

        public void AddControllerToFarm(String controllerDn)
        {
            BrokerAgent.Log.BrokerAgent.TraceError("VDARegistryBasedFarm - AddControllerToFarm not implemented");
            // The NotImplementedException is carried as the inner exception, so ComErrorCode on
            // the thrown exception is null; the same holds for the other throwing members below.
            throw new ADSupportException(ADSupportError.InvalidOperation, new NotImplementedException("Cannot add controllers to a registry-based farm"));
        }

        public void RemoveControllerFromFarm(String controllerDn)
        {
            BrokerAgent.Log.BrokerAgent.TraceError("VDARegistryBasedFarm - RemoveControllerFromFarm not implemented");
            throw new ADSupportException(ADSupportError.InvalidOperation, new NotImplementedException("Cannot remove controllers from a registry-based farm"));
        }


        public void UpdateControllerScp(String controllerDn, IList<RegistrarEndpointInfo> wcfEndpoints)
        {
            BrokerAgent.Log.BrokerAgent.TraceError("VDARegistryBasedFarm - UpdateControllerScp not implemented");
            throw new ADSupportException(ADSupportError.InvalidOperation, new NotImplementedException("Cannot update controller SCP in a registry-based farm"));
        }

        public void DisableStaleScpsForCurrentController()
        {
            BrokerAgent.Log.BrokerAgent.TraceError("VDARegistryBasedFarm - DisableStaleScpsForCurrentController not implemented");
            throw new ADSupportException(ADSupportError.InvalidOperation, new NotImplementedException("Cannot disable controllers SCP's in a registry-based farm"));
        }

        /// <summary>
        /// DN of the object in AD that represents this computer
        /// </summary>
        public String CurrentMachineDN
        {
            get 
            {
                BrokerAgent.Log.BrokerAgent.TraceError("VDARegistryBasedFarm - CurrentMachineDN not implemented");
                throw new ADSupportException(ADSupportError.InvalidOperation, new NotImplementedException("Cannot retrieve controllers CN in a registry-based farm"));
            }
        }

        /// <summary>
        /// Returns the list of controller information as found when the farm is initialized.
        /// </summary>
        /// <returns>List of controller information for the aggregate of controllers under the base OU(s) configurated</returns>
        /// <remarks>
        /// This must be called after Initialize
        /// </remarks>
        public IList<IAgentADControllerInfo> FindControllers()
        {
            // Returns the stored list itself, so callers share one instance; before a successful
            // Initialize, or when no controller was found, the result is null rather than an empty
            // list.
            BrokerAgent.Log.BrokerAgent.TraceEntry("VDARegistryBasedFarm - FindControllers");

            BrokerAgent.Log.BrokerAgent.TraceExit("VDARegistryBasedFarm - FindControllers");

            return m_ControllerInfoList;
        }

        /// <summary>
        /// Return sid for group named "Servers" in AD.
        /// </summary>
        public SecurityIdentifier ControllersGroupSid
        {
            get { return null; }
        }


        /// <summary>
        /// Given a bunch of parameters, initialize the AD farm
        /// </summary>
        /// <param name="ddcs"></param>
        /// <param name="port"></param>
        /// <param name="sids"></param>
        /// <param name="endpointPattern"></param>
        /// <param name="supportMultipleForestEnvironment"></param>
        /// <param name="useCnameLookup"></param>
        /// <param name="cnameSuppressOrgFqdnLookup"></param>
        public void Initialize(
            ReadOnlyCollection<string> ddcs, 
            int port, 
            ReadOnlyCollection<string> sids, 
            string endpointPattern, 
            bool supportMultipleForestEnvironment, 
            bool useCnameLookup, 
            bool cnameSuppressOrgFqdnLookup)
        {
            BrokerAgent.Log.BrokerAgent.TraceEntry("VDARegistryBasedFarm.Initialize");

            // Stays null on every path and is passed to CreateControllerInfo as it is.
            List<SecurityIdentifier> hardcodedSIDs = null;
            // A null ddcs skips all the work, so any list from an earlier call is kept.
            if (ddcs != null)
            {
                foreach (string ddc in ddcs)
                {
                    BrokerAgent.Log.BrokerAgent.TraceInformation(string.Format(CultureInfo.InvariantCulture, "\t{0}", ddc));
                }

                List<String> controllerList = new List<string>();

                // When SIDs are supplied, the names are used exactly as configured with no DNS
                // lookup; the SID strings themselves are not parsed here.
                if (sids != null)
                {
                    BrokerAgent.Log.BrokerAgent.TraceInformation("VDARegistryBasedFarm.Initialize - Found hard-coded list of SIDs: {0}", sids);
                    controllerList.AddRange(ddcs);
                }
                else
                {
                    //Attempt to build known ddc names to properly handle for aliases
                    foreach (var ddc in ddcs)
                    {
                        try
                        {
                            // When CNAME lookup is off, the try block does nothing and only the
                            // finally block below adds the configured name.
                            if (useCnameLookup)
                            {
                                var hostEntry = System.Net.Dns.GetHostEntry(ddc);
                                BrokerAgent.Log.BrokerAgent.TraceInformation("VDARegistryBasedFarm.Initialize - Using CNAME Lookup: ddc {0} got dns {1}", ddc, hostEntry.HostName);
                                // The canonical host name and every alias are added with no
                                // duplicate check, so two configured names that resolve to the
                                // same host add that host twice.
                                controllerList.Add(hostEntry.HostName);
                                controllerList.AddRange(hostEntry.Aliases);
                                foreach (string alias in hostEntry.Aliases)
                                {
                                    BrokerAgent.Log.BrokerAgent.TraceInformation("VDARegistryBasedFarm.Initialize - ddc {0} got dns alias {1}", ddc, alias);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // The lookup failure is logged and swallowed; the finally block
                            // decides whether the configured name still goes into the list.
                            BrokerAgent.Log.BrokerAgent.TraceError("VDARegistryBasedFarm.Initialize - Failed to find '{0}' in DNS; discarding from list. Exception: {1}", ddc, e);
                        }
                        finally
                        {
                            // With suppression on, only names returned by DNS are kept, so a name
                            // that fails to resolve is dropped entirely; otherwise the configured
                            // name is added unless already present. Example: ddc1 resolving to
                            // ddc1.example.com with no aliases gives [ddc1.example.com, ddc1]
                            // without suppression and [ddc1.example.com] with it.
                            if (useCnameLookup && cnameSuppressOrgFqdnLookup)
                            {
                                BrokerAgent.Log.BrokerAgent.TraceInformation("VDARegistryBasedFarm.Initialize - CNameSuppressOrgFqdnLookup is set");
                            }
                            else
                            {
                                // List.Contains compares strings ordinally, so a name that differs
                                // from a DNS result only in letter case is still added.
                                if (!controllerList.Contains(ddc))
                                {
                                    controllerList.Add(ddc);
                                }
                            }
                        }
                    }
                }
                
                // Runs even when the list is empty, in which case the stored list is left as it
                // was.
                CreateControllerInfo(controllerList, hardcodedSIDs, port);
            }

            BrokerAgent.Log.BrokerAgent.TraceExit("VDARegistryBasedFarm.Initialize");
        }

        /// <summary>
        /// Used by Initalize to perform the controller discovery portion of the initialization.
        /// </summary>
        private void CreateControllerInfo(IList<String> controllers, List<SecurityIdentifier> hardcodedSIDs, int port)
        {
            List<IAgentADControllerInfo> controllerInfo = new List<IAgentADControllerInfo>();

            BrokerAgent.Log.BrokerAgent.TraceInformation("Creating controller info for {0} controllers", controllers.Count);
            foreach (string controller in controllers)
            {
                ADControllerInfo adControllerInfo = new ADControllerInfo();

                // Every controller gets the same constant DN text, and its DNS name and name are
                // both set to the list entry.
                adControllerInfo.ControllerDN = "Fake DN";
                adControllerInfo.ControllerDns = controller;
                adControllerInfo.ControllerName = controller;
                
                RegistrarEndpointInfo wcfEndpoint = new RegistrarEndpointInfo
                {
                    Address = String.Format(CultureInfo.InvariantCulture, DefaultRegistrarAddressFormat, adControllerInfo.ControllerDns, port),
                    Binding = DefaultRegistrarBinding,
                    Contract = DefaultRegistrarContract
                };
                
                // Exactly one endpoint is added per controller, which is why the trace below can
                // read index 0.
                adControllerInfo.ControllerRegistrarInfo.Add(wcfEndpoint);

                controllerInfo.Add(adControllerInfo);
                BrokerAgent.Log.BrokerAgent.TraceInformation("Adding controller to list: {0}, {1}, {2}",
                                                        adControllerInfo.ControllerDns, adControllerInfo.ControllerName, adControllerInfo.ControllerRegistrarInfo[0].Address);
            }

            // An empty result does not overwrite the field, so FindControllers keeps returning the
            // earlier list, or null after a first call that found nothing.
            if (controllerInfo.Count > 0)
            {
                m_ControllerInfoList = controllerInfo;
            }

        }        
    }
}
