/*
 * Carries the address, binding name and contract name needed to reach one registrar endpoint, as
 * plain settable strings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;

using Obrotro.Cds.BrokerAgent.Log;

namespace Obrotro.Cds.ADSupport
{
    /// <summary>
    /// A simple class to encapsulate what is needed to contact a registrar over WCF
    /// </summary>
    [Serializable]
    public class RegistrarEndpointInfo : IAgentRegistrarEndpointInfo
    {
        private String m_Address;
        private String m_Binding;
        private String m_Contract;

        /// <summary>
        /// The parameterless constructor sets all three values to empty strings, and
        /// object-initializer callers then overwrite them.
        /// </summary>
        public RegistrarEndpointInfo()
        {
            m_Address = String.Empty;
            m_Binding = String.Empty;
            m_Contract = String.Empty;
        }

        /// <summary>
        /// The values are stored as given with no checks, so nulls are accepted.
        /// </summary>
        public RegistrarEndpointInfo(String inAddress, String inBinding, String inContract)
        {
            m_Address = inAddress;
            m_Binding = inBinding;
            m_Contract = inContract;
        }

        public String Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }

        public String Binding
        {
            get { return m_Binding; }
            set { m_Binding = value; }
        }

        public String Contract
        {
            get { return m_Contract; }
            set { m_Contract = value; }
        }
    }
}
