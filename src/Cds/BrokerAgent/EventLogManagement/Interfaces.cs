/*
 * Declares event-log plumbing with throttling. A manager keeps named event groups, each added with
 * behaviour objects, and reports info, warning and error events to several groups in one call.
 * Dynamic groups are made on first use under a prefix, through a handler that supplies their
 * behaviours. A factory makes the behaviours as untyped objects: suppression after N occurrences
 * within a period, suppression of repeated messages by id or by id and arguments, and suppression
 * of all messages. Separate interfaces write to the NT event log and hold a time-based suppress
 * configuration.
 */
using System;

namespace Obrotro.Cds.BrokerAgent.EventLogManagement
{
    public interface IAgentEventLogManager : IDisposable
    {
        /// <summary>
        /// Behaviours are passed as plain objects, the same type the throttling factory returns.
        /// </summary>
        void AddEventGroup(string groupId, params object [] throttlingBehaviours);
        bool HasEventGroup(string groupId);
        bool RemoveEventGroup(string groupId);
        /// <summary>
        /// The handler receives the full group id and returns that group's behaviours.
        /// </summary>
        void AddDynamicEventGroup(string groupPrefix, CreateEventLogGroupHandler createEventLogGroupHandler);
        bool HasDynamicEventGroup(string groupPrefix);
        /// <summary>
        /// Info has overloads for one to four groups; Warning and Error have overloads for one to
        /// three.
        /// </summary>
        void DetectedInfo(string groupId, Enum eventId, params object[] args);
        void DetectedInfo(string groupId1, string groupId2, Enum eventId, params object[] args);
        void DetectedInfo(string groupId1, string groupId2, string groupId3, Enum eventId, params object[] args);
        void DetectedInfo(string groupId1, string groupId2, string groupId3, string groupId4, Enum eventId, params object[] args);
        void DetectedWarning(string groupId, Enum eventId, params object[] args);
        void DetectedWarning(string groupId1, string groupId2, Enum eventId, params object[] args);
        void DetectedWarning(string groupId1, string groupId2, string groupId3, Enum eventId, params object[] args);
        void DetectedError(string groupId, Enum eventId, params object[] args);
        void DetectedError(string groupId1, string groupId2, Enum eventId, params object[] args);
        void DetectedError(string groupId1, string groupId2, string groupId3, Enum eventId, params object [] args);
    }

    public interface IAgentNTEventLog
    {
        void LogError(Enum id, params object[] args);
        void LogWarning(Enum id, params object[] args);
        void LogInfo(Enum id, params object[] args);
        void RegisterEventSource(string eventLogSource);
    }

    public interface IAgentThrottlingBehaviourFactory
    {
        object CreateSuppressEventGroupAfterNOccurrence();
        /// <summary>
        /// Suppression after n occurrences within the threshold period, with a message when
        /// suppression starts and another after the idle reset period.
        /// </summary>
        object CreateSuppressEventGroupAfterNOccurrence(int n, TimeSpan throttleThresholdPeriod, Enum throttleThresholdReachedMessage, TimeSpan idleResetPeriod, Enum idleResetMessage);
        object CreateSuppressEventGroupAfterNOccurrence(int n, TimeSpan throttleThresholdPeriod, Enum throttleThresholdReachedMessage, object[] throttlingMessageArgs, TimeSpan idleResetPeriod);
        object CreateSuppressEventGroupAfterNOccurrence(int n, TimeSpan throttleThresholdPeriod, Enum throttleThresholdReachedMessage, object[] throttlingMessageArgs, TimeSpan idleResetPeriod, Enum idleResetMessage, object[] idleResetMessageArgs);
        object CreateSuppressInfoMessagesUntilProblemsOccurs();
        object CreateSuppressAllMessages();
        object CreateSuppressRepeatedMessages();
        object CreateSuppressRepeatedInfoMessages();
        object CreateSuppressRepeatedInfoMessages(AgentEventComparisonCriteria criteria);
        /// <summary>
        /// The criteria decide whether repeats are matched on the event id alone or on the id with
        /// its arguments.
        /// </summary>
        object CreateSuppressRepeatedMessages(AgentEventComparisonCriteria criteria);
        /// <summary>
        /// Can name an event to report the suppression, optionally with the suppressed count as its
        /// argument.
        /// </summary>
        object CreateSuppressRepeatedMessages(AgentEventComparisonCriteria criteria, Enum suppressEventId, AgentSuppressEventArg suppressEventArg);
    }

    public interface IAgentTimeBasedSuppressConfig
    {
        TimeSpan RemoveSuppressQuietDuration { get; set; }
        int SuppressThresholdCount { get; set; }
        TimeSpan ThresholdWindowDuration { get; set; }
    }

    public interface IAgentTimeBasedSuppressConfigFactory
    {
        /// <summary>
        /// Takes the count, window and quiet duration in a different order from the properties
        /// above.
        /// </summary>
        IAgentTimeBasedSuppressConfig CreateTimeBasedSuppressConfig(int thresholdCount, TimeSpan thresholdWindow, TimeSpan quietDuration);
    }

    /// <summary>Gives the throttling behaviours of an event group created on first use under a dynamic prefix.</summary>
    public delegate object[] CreateEventLogGroupHandler(string groupId);

    public enum AgentEventComparisonCriteria
    {
        EventId,
        EventIdAndArguments
    }

    public enum AgentSuppressEventArg
    {
        None,
        SuppressedCount
    }
}
