/*
 * Provides IAgentThrottlingBehaviourFactory methods that each return null regardless of their
 * arguments, so no throttling object is ever built. Any caller that dereferences a result would
 * get a NullReferenceException.
 */
using System;

namespace Obrotro.Cds.BrokerAgent.EventLogManagement
{
    public class LinuxThrottlingBehaviourFactory : IAgentThrottlingBehaviourFactory
    {
        public object CreateSuppressEventGroupAfterNOccurrence()
        {
            return null;
        }


        public object CreateSuppressEventGroupAfterNOccurrence(int n, TimeSpan throttleThresholdPeriod, Enum throttleThresholdReachedMessage,
            TimeSpan idleResetPeriod, Enum idleResetMessage)
        {
            // No argument is validated: an n of 0 or a negative TimeSpan is accepted and still
            // yields null.
            return null;
        }


        public object CreateSuppressEventGroupAfterNOccurrence(int n, TimeSpan throttleThresholdPeriod, Enum throttleThresholdReachedMessage,
            object[] throttlingMessageArgs, TimeSpan idleResetPeriod)
        {
            // Returns the same null result; throttlingMessageArgs is neither copied nor inspected.
            return null;
        }


        public object CreateSuppressEventGroupAfterNOccurrence(int n, TimeSpan throttleThresholdPeriod, Enum throttleThresholdReachedMessage,
            object[] throttlingMessageArgs, TimeSpan idleResetPeriod, Enum idleResetMessage, object[] idleResetMessageArgs)
        {
            return null;
        }


        public object CreateSuppressInfoMessagesUntilProblemsOccurs()
        {
            return null;
        }


        /// <summary>
        /// Also returns null, so even a request to suppress all messages produces no behaviour
        /// object.
        /// </summary>
        public object CreateSuppressAllMessages()
        {
            return null;
        }


        public object CreateSuppressRepeatedMessages()
        {
            return null;
        }


        public object CreateSuppressRepeatedInfoMessages()
        {
            return null;
        }


        /// <summary>
        /// The criteria are ignored and the result is null, as with the overload that takes no
        /// criteria.
        /// </summary>
        public object CreateSuppressRepeatedInfoMessages(AgentEventComparisonCriteria criteria)
        {
            return null;
        }


        public object CreateSuppressRepeatedMessages(AgentEventComparisonCriteria criteria)
        {
            return null;
        }


        public object CreateSuppressRepeatedMessages(AgentEventComparisonCriteria criteria, Enum suppressEventId, AgentSuppressEventArg suppressEventArg)
        {
            // suppressEventId and suppressEventArg are ignored along with the criteria.
            return null;
        }
    }
}
