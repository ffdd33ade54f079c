/*
 * Provider variant that creates one VdaRegistryBasedFarm when constructed and returns that same
 * instance from both farm lookups, whatever GUID or DN is passed.
 */
using System;

using Obrotro.Cds.BrokerAgent.Log;

namespace Obrotro.Cds.ADSupport
{
    class LinuxVdaRegistryBasedADProvider : LinuxAgentADSupportProvider
    {
        public LinuxVdaRegistryBasedADProvider() : base()
        {
            m_farm = new VdaRegistryBasedFarm();
        }

        ~LinuxVdaRegistryBasedADProvider()
        {
            Dispose(false);
        }

        public override IAgentADFarm FindFarmByGuid(String farmGuid)
        {
            return m_farm;
        }

        public override IAgentADFarm FindFarmByDN(String distinguishedName)
        {
            return m_farm;
        }
    }
}
