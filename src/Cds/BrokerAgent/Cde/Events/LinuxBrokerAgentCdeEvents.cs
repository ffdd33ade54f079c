/*
 * Implements IBrokerAgentCdeEvents with methods that accept every event's arguments and return
 * without recording, tracing or forwarding anything, so calls through this type have no side
 * effects.
 */
namespace Obrotro.Cds.BrokerAgent.Cde.Events
{
    public class LinuxBrokerAgentCdeEvents : IBrokerAgentCdeEvents
    {
        /// <summary>
        /// The trace text is discarded and nothing is written anywhere.
        /// </summary>
        public void Trace(string trace)
        {
        }


        /// <summary>
        /// No comparison of newLoadIndex with lastReportedLoadIndex against
        /// loadIndexUpdateThreshold happens here; all four values are ignored.
        /// </summary>
        public void LoadIndexUpdateThresholdExceeded(string ruleName, int newLoadIndex, int lastReportedLoadIndex, int loadIndexUpdateThreshold)
        {
        }


        /// <summary>
        /// Both state strings are ignored, so no change between them is detected or reported.
        /// </summary>
        public void WorkerStateChanged(string newState, string lastReportedState)
        {
        }


        public void ServerFullyLoaded(string ruleName)
        {
        }


        public void LoadRuleChanged(string ruleName)
        {
        }


        /// <summary>
        /// Neither count is checked: newMax equal to lastReportedMax is handled the same as a real
        /// change, by doing nothing.
        /// </summary>
        public void MaxNumberOfSessionsChanged(int newMax, int lastReportedMax)
        {
        }


        public void ConcurrentLogonsToleranceChanged(int newTolerance, int lastReportedTolerance)
        {
        }

        public void RdsMaintenanceModeChanged(string newRdsMode, string lastReportedRdsMode)
        {
        }

        /// <summary>
        /// Registration inputs such as the controller lists, attemptCount and the fallback flag are
        /// dropped without being stored.
        /// </summary>
        public void BrokerAgentRegisterStart(string siteDiscoveryMethod, string listOfDDCs, string listOfSids, string badControllers, int attemptCount, bool fallbackToNonAutoListOfDdcs)
        {
        }

        public void BrokerAgentRegisterSuccess(string registeredDdc)
        {
        }

        /// <summary>
        /// failureCount is not accumulated or compared; each call is independent and empty.
        /// </summary>
        public void BrokerAgentRegisterFailure(int failureCount)
        {
        }

        public void BrokerAgentDeRegister(string reason)
        {
        }

        /// <summary>
        /// The brokerSupportsCbp1_5 flag is ignored, and nothing here depends on it.
        /// </summary>
        public void BrokerAgentProbe(bool brokerSupportsCbp1_5)
        {
        }

        public void Ping2Now(string ping2Reason)
        {
        }

        public void Ping2Sent(bool success)
        {
        }

        /// <summary>
        /// The ticket, launch reference and session key are neither stored nor written out.
        /// </summary>
        public void BrokerAgentValidate(string ticket, string launchRef, string sessionKey, string validationResult)
        {
        }

        public void BrokerAgentValidateApp(string browserName, string result)
        {
        }

        public void BrokerAgentGetIcons(int numberOfIconsToFetch, int numberOfIconsFetched)
        {
        }

        public void BrokerAgentGetResourceDetails(string browserName, bool result)
        {
        }

        /// <summary>
        /// None of the logon details, including sequenceNumber and result, are kept, so no ordering
        /// of session events is tracked.
        /// </summary>
        public void BrokerAgentLogon(string sessionKey, long sequenceNumber, bool isBrokered, string displayUserName, string clientName, bool logonComplete, bool result)
        {
        }

        public void BrokerAgentLogonComplete(string sessionKey, long sequenceNumber, bool result)
        {
        }

        public void BrokerAgentUserNotify(string sessionKey, long sequenceNumber, bool logonComplete, string userSid, bool result)
        {
        }

        public void BrokerAgentReconnect(string sessionKey, long sequenceNumber, bool isBrokered, string clientName, bool result)
        {
        }

        public void BrokerAgentDisconnect(string sessionKey, long sequenceNumber, bool result)
        {
        }

        public void BrokerAgentPrelogoff(string sessionKey, long sequenceNumber, bool result)
        {
        }

        /// <summary>
        /// terminateReason and result are ignored, like the other session event arguments.
        /// </summary>
        public void BrokerAgentTerminate(string sessionKey, long sequenceNumber, string terminateReason, bool result)
        {
        }

        public void BrokerAgentAppChange(string sessionKey, long sequenceNumber, string appState, bool result)
        {
        }

        public void BrokerAgentNotify(string queryId)
        {
        }

        /// <summary>
        /// numberOfRdsCalsReturned and sequenceNumber are ignored along with the session list.
        /// </summary>
        public void BrokerAgentQueryAllSessions(string sessionsReturned, int numberOfRdsCalsReturned, long sequenceNumber, string result)
        {
        }

        public void BrokerAgentQueryUsers(string userSessionsRequested, string result)
        {
        }

        public void BrokerAgentQueryAllFtas(int numberOfFtasReturned)
        {
        }

        public void BrokerAgentQueryAllStartMenuShortcuts(int numberOfShortcutsReturned)
        {
        }

        public void BrokerAgentQueryStartMenuShortcutIcon(string shortcutPath, bool iconReturned)
        {
        }

        /// <summary>
        /// Takes no arguments and does nothing.
        /// </summary>
        public void BrokerAgentTest()
        {
        }

        /// <summary>
        /// The user, domain and token values passed here are discarded without being copied or
        /// logged.
        /// </summary>
        public void BrokerAgentPrepareSession(string sessionKey, bool isReconnect, string launchToken, string brokeringToken, string userName, string domainName, bool isAnonymous, string result)
        {
        }

        public void BrokerAgentCancelSession()
        {
        }

        public void BrokerAgentSet(string listOfDDCs, string listOfSids, string desktopCatalogName, string desktopGroupName, string result)
        {
        }

        public void BrokerAgentDisconnectSessions(string disconnectedSessions, string failedSessions)
        {
        }

        public void BrokerAgentLogoffSessions(string logoffedSessions, string failedSessions)
        {
        }

        /// <summary>
        /// The message title and content are ignored, as are the lists of target and failed
        /// sessions.
        /// </summary>
        public void BrokerAgentSendMessage(string sessionsToSendMessagesTo, string messageTitle, string messageContent, string failedSessions)
        {
        }

        public void BrokerAgentReboot(bool result)
        {
        }

        /// <summary>
        /// serviceName and messages are ignored, and no command is run.
        /// </summary>
        public void BrokerAgentExecuteCommands(string serviceName, string messages)
        {
        }

        public void BrokerAgentReRegisterNow()
        {
        }

        public void BrokerAgentStartSessionsRecording(string startSessionsRecorded, string failedSessions)
        {
        }

        public void BrokerAgentStopSessionsRecording(string stopSessionsRecorded, string failedSessions)
        {
        }

        /// <summary>
        /// As with the start and stop recording methods above, the status and failure lists are
        /// dropped.
        /// </summary>
        public void BrokerAgentGetSessionRecordingStatus(string sessionRecordingStatus, string failedSessions)
        {
        }
    }
}
