/*
 * Holds what the agent knows about one controller: its name, DNS name, DN, SID and the registrar
 * endpoints it can be reached on. The names and SID can be set through the constructor or the
 * settable properties. The endpoint list is created once and exposed directly for callers to add
 * to.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;

using Obrotro.Cds.BrokerAgent.Log;

namespace Obrotro.Cds.ADSupport
{
    /// <summary>
    /// Controller info that is retrieved along with SID and BindingHelper. Used by ControllerRegistration.
    /// </summary>
    /// <remarks>
    /// Wraps possible set of controller registration attributes. We could use X509Certificate2 in future once ADProvider that returns certificate can be authored.
    /// </remarks>
    public class ADControllerInfo : IAgentADControllerInfo
    {
        /// <summary>
        /// Starts with empty name strings, a null SID and no endpoints.
        /// </summary>
        public ADControllerInfo()
            : this(String.Empty, String.Empty, null, null)
        {
        }

        private readonly List<IAgentRegistrarEndpointInfo> m_ControllerRegistrarInfo = new List<IAgentRegistrarEndpointInfo>();

        /// <summary>
        /// Use to specify values to be stored in this object
        /// </summary>
        /// <param name="inControllerName">NetBIOS name of the controller</param>
        /// <param name="inControllerDNS">DNS name of the controller (if available)</param>
        /// <param name="inControllerSid">Sid of the controller, derived from obejctSid for computer</param>
        /// <param name="registrarInfo">Registrar endpoints (if available) of the controller</param>
        public ADControllerInfo(String inControllerName, String inControllerDNS, SecurityIdentifier inControllerSid, IEnumerable<RegistrarEndpointInfo> registrarInfo)
        {
            ControllerName = inControllerName;
            ControllerDns = inControllerDNS;
            ControllerSid = inControllerSid;

            // A null endpoint sequence leaves the list empty.
            if (registrarInfo != null)
            {
                m_ControllerRegistrarInfo.AddRange(registrarInfo);
            }
        }

        /// <summary>
        /// Controller name
        /// </summary>
        public string ControllerName
        {
            get;
            set;
        }

        public string ControllerDns
        {
            get;
            set;
        }

        /// <summary>
        /// Neither constructor sets this property; only callers assign it, so it is null until
        /// then.
        /// </summary>
        public string ControllerDN
        {
            get;
            set;
        }

        public SecurityIdentifier ControllerSid
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the live list, not a copy, so adding to it changes this object; the list is
        /// never null.
        /// </summary>
        public List<IAgentRegistrarEndpointInfo> ControllerRegistrarInfo
        {
            get { return m_ControllerRegistrarInfo; }
        }
    }
}
