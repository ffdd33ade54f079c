/*
 * Farm whose Initialize ignores every argument and whose FindControllers always returns null, so
 * callers get no controller list from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Obrotro.Cds.BrokerAgent.Log;

namespace Obrotro.Cds.ADSupport
{
    public class LinuxAgentADFarm : IAgentADFarm
    {
        public void Initialize(
            System.Collections.ObjectModel.ReadOnlyCollection<string> ddcs,
            int port,
            System.Collections.ObjectModel.ReadOnlyCollection<string> sids,
            string endpointPattern,
            bool supportMultipleForestEnvironment,
            bool useCnameLookup,
            bool cnameSuppressOrgFqdnLookup)
        {
            
        }
        /// <summary>
        /// The finalizer only calls Dispose, which just suppresses finalization because nothing is
        /// held.
        /// </summary>
        ~LinuxAgentADFarm()
        {
            this.Dispose();
        }
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        public IList<IAgentADControllerInfo> FindControllers()
        {
            return null;                 
        }
    }
}
