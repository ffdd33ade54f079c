/*
 * Declares the contracts for turning configured controller names into registration endpoints. A
 * support object makes providers that are disposed after use. A provider exposes a farm and
 * lookups of this computer and of directory objects. Once initialized with controller names, a
 * port and SIDs, the farm lists controller infos, and each info carries registrar endpoints with
 * an address, binding and contract.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Principal;

namespace Obrotro.Cds.ADSupport
{
    public interface IAgentADSupport
    {
        IAgentADSupportProvider CreateProvider();
        IAgentADSupportProvider CreateVdaRegistryBasedProvider();
    }

    public interface IAgentADSupportProvider : IDisposable
    {
        IAgentADFarm Farm { get; }
        string FindThisComputerSid();
        string FindThisComputerDN();
        AgentComputerAttributes FindAttributesForComputerSid(SecurityIdentifier computerSid);
        IAgentADFarm FindFarmByGuid(String farmGuid);
        IAgentADFarm FindFarmByDN(String distinguishedName);
        String FindObjectDN(string objectGuid);
        Guid? FindThisComputerParentOU();
    }

    public interface IAgentADFarm : IDisposable
    {
        /// <summary>
        /// The agent core passes null for sids when none are configured, null as the endpoint
        /// pattern and false for all three options, then calls FindControllers on the same farm.
        /// </summary>
        void Initialize(ReadOnlyCollection<string> ddcs, int port, ReadOnlyCollection<string> sids, string endpointPattern,
                        bool supportMultipleForestEnvironment, bool useCnameLookup, bool cnameSuppressOrgFqdnLookup);
        IList<IAgentADControllerInfo> FindControllers();
    }

    public interface IAgentADControllerInfo
    {
        string ControllerName { get; set; }
        string ControllerDns { get; set; }
        string ControllerDN { get; set; }
        SecurityIdentifier ControllerSid { get; set; }
        /// <summary>
        /// Get-only. BrokerAgent.Register reads only element 0 of this list for each controller.
        /// </summary>
        List<IAgentRegistrarEndpointInfo> ControllerRegistrarInfo { get; }
    }

    public interface IAgentRegistrarEndpointInfo
    {
        String Address { get; set; }
        String Binding { get; set; }
        String Contract { get; set; }
    }

    /// <summary>Directory attributes of a computer; the Linux provider finds none.</summary>
    public class AgentComputerAttributes
    {
    }
}
