/*
 * Provides AD support for the Linux agent. A factory hands out either a plain provider or one
 * backed by a registry-based farm, and the provider answers directory questions. Only the machine
 * SID lookup does real work: it runs hostname -f and searches LDAP for a computer with that DNS
 * host name. The other lookups return empty attributes, null or Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;

using Obrotro.Cds.BrokerAgent.Log;
using Obrotro.Cds.Util;

namespace Obrotro.Cds.ADSupport
{
    public class LinuxAgentADSupport : IAgentADSupport
    {
        public IAgentADSupportProvider CreateProvider()
        {
            return new LinuxAgentADSupportProvider();
        }

        public IAgentADSupportProvider CreateVdaRegistryBasedProvider()
        {
            return new LinuxVdaRegistryBasedADProvider();
        }
    }

    public class LinuxAgentADSupportProvider : IAgentADSupportProvider
    {
        /// <summary>
        /// Null for the plain provider; the registry-based subclass fills it in its constructor,
        /// and Dispose(true) releases it.
        /// </summary>
        protected IAgentADFarm m_farm;

        public IAgentADFarm Farm
        {
            get { return m_farm; }
        }

        ~LinuxAgentADSupportProvider()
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
            // The farm is disposed only by an explicit Dispose call, not by the finalizer, and the
            // field is then cleared so repeated calls do nothing.
            if (disposing && m_farm != null)
            {
                m_farm.Dispose();
                m_farm = null;
            }
        }
        
        public string FindThisComputerSid()
        {
            String mySidString = null;            

            BrokerAgent.Pal.LdapSearch.ILdapSearch search = new BrokerAgent.Pal.LdapSearch.LdapProxy();
            // The filter puts the output of FindThisComputerDN, the fully qualified host name,
            // into dNSHostName; only the first objectSid value returned is used.
            IList<string> machineSid = search.Search("NONE", "(&(objectclass=computer)(dNSHostName=" + FindThisComputerDN() + "))", "objectSid");
            // With a null or empty result the method returns null.
            if (machineSid != null && machineSid.Count > 0)
                mySidString = machineSid[0];
            BrokerAgent.Log.BrokerAgent.TraceInformation("FindThisComputerSid: found as {0}", mySidString);

            return mySidString;
        }

        public string FindThisComputerDN()
        {
            string command = "/bin/hostname";
            string[] arguments = new string[] { "-f" };
            return AgentUtils.ExecScript(command, arguments);
        }

        public AgentComputerAttributes FindAttributesForComputerSid(SecurityIdentifier computerSid)
        {
            return new AgentComputerAttributes();
        }

        public virtual IAgentADFarm FindFarmByGuid(String farmGuid)
        {
            return null;
        }

        public virtual IAgentADFarm FindFarmByDN(String distinguishedName)
        {
            return null;
        }

        public virtual String FindObjectDN(string objectGuid)
        {
            return null;
        }

        public Guid? FindThisComputerParentOU()
        {
            return Guid.Empty;
        }
    }
}
