/*
 * Implements IAgentNTEventLog with methods that discard every id and argument and register no
 * source, so nothing is logged.
 */
using System;

namespace Obrotro.Cds.BrokerAgent.EventLogManagement
{
    public class LinuxNTEventLog
        : IAgentNTEventLog
    {
        public void LogError(Enum id, params object[] args)
        {
        }


        public void LogWarning(Enum id, params object[] args)
        {
        }


        public void LogInfo(Enum id, params object[] args)
        {
        }


        /// <summary>
        /// eventLogSource is ignored.
        /// </summary>
        public void RegisterEventSource(string eventLogSource)
        {
        }
    }
}
