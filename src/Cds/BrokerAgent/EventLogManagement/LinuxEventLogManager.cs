/*
 * Satisfies IAgentEventLogManager without keeping any event groups. Adds store nothing, the Has
 * and Remove queries report true for any name, and every Detected call drops its event.
 */
using System;

namespace Obrotro.Cds.BrokerAgent.EventLogManagement
{
    public class LinuxEventLogManager : IAgentEventLogManager
    {
        /// <summary>
        /// Neither groupId nor the throttling behaviours are kept, so a later HasEventGroup cannot
        /// tell whether this ran.
        /// </summary>
        public void AddEventGroup(string groupId, params object [] throttlingBehaviours)
        {
        }

        public bool HasEventGroup(string groupId)
        {
            // Returns true for any groupId, including one never added or null.
            return true;
        }

        public bool RemoveEventGroup(string groupId)
        {
            // Reports success even though there is nothing to remove.
            return true;
        }

        /// <summary>
        /// The handler is not stored or invoked, so it never runs.
        /// </summary>
        public void AddDynamicEventGroup(string groupPrefix, CreateEventLogGroupHandler createEventLogGroupHandler)
        {
        }

        public bool HasDynamicEventGroup(string groupPrefix)
        {
            return true;
        }

        /// <summary>
        /// The event id and args are discarded; the same holds for every DetectedWarning and
        /// DetectedError overload below.
        /// </summary>
        public void DetectedInfo(string groupId, Enum eventId, params object[] args)
        {
        }

        public void DetectedInfo(string groupId1, string groupId2, Enum eventId, params object[] args)
        {
        }

        public void DetectedInfo(string groupId1, string groupId2, string groupId3, Enum eventId, params object[] args)
        {
        }

        public void DetectedInfo(string groupId1, string groupId2, string groupId3, string groupId4, Enum eventId, params object[] args)
        {
        }

        public void DetectedWarning(string groupId, Enum eventId, params object[] args)
        {
        }

        public void DetectedWarning(string groupId1, string groupId2, Enum eventId, params object[] args)
        {
        }

        public void DetectedWarning(string groupId1, string groupId2, string groupId3, Enum eventId, params object[] args)
        {
        }

        public void DetectedError(string groupId, Enum eventId, params object[] args)
        {
        }

        public void DetectedError(string groupId1, string groupId2, Enum eventId, params object[] args)
        {
        }

        public void DetectedError(string groupId1, string groupId2, string groupId3, Enum eventId, params object [] args)
        {
        }

        public void Dispose()
        {
        }
    }
}
