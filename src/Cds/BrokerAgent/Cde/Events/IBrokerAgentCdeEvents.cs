/*
 * Declares the diagnostic events the agent raises, one method per occurrence, each taking the
 * values that describe it. They cover load-evaluation changes, the registration cycle, controller
 * probes and pings, session lifecycle calls from the controller, queries, and administrative
 * commands such as messages, logoff, reboot and session recording. The changed-value methods take
 * the new value together with the last reported one, so a handler can show both. In the shown
 * code, only BrokerAgent.Register raises any of these.
 */
namespace Obrotro.Cds.BrokerAgent.Cde.Events
{
    public interface IBrokerAgentCdeEvents
    {
        void Trace(string trace);
        /// <summary>
        /// Takes the rule's new load index, the last reported one and the threshold as separate
        /// values.
        /// </summary>
        void LoadIndexUpdateThresholdExceeded(string ruleName, int newLoadIndex, int lastReportedLoadIndex, int loadIndexUpdateThreshold);
        void WorkerStateChanged(string newState, string lastReportedState);
        void ServerFullyLoaded(string ruleName);
        void LoadRuleChanged(string ruleName);
        void MaxNumberOfSessionsChanged(int newMax, int lastReportedMax);
        void ConcurrentLogonsToleranceChanged(int newTolerance, int lastReportedTolerance);
        void RdsMaintenanceModeChanged(string newRdsMode, string lastReportedRdsMode);
        /// <summary>
        /// Register passes "Registry", space-joined controller names and SIDs, an empty
        /// bad-controller list, an attempt count of 1 and false.
        /// </summary>
        void BrokerAgentRegisterStart(string siteDiscoveryMethod, string listOfDDCs, string listOfSids, string badControllers, int attemptCount, bool fallbackToNonAutoListOfDdcs);
        /// <summary>
        /// Receives the accepting controller's DNS name as given by the farm.
        /// </summary>
        void BrokerAgentRegisterSuccess(string registeredDdc);
        /// <summary>
        /// Receives the running count of failed controllers within one Register call, starting at
        /// 1.
        /// </summary>
        void BrokerAgentRegisterFailure(int failureCount);
        void BrokerAgentDeRegister(string reason);
        void BrokerAgentProbe(bool brokerSupportsCbp1_5);
        void Ping2Now(string ping2Reason);
        void Ping2Sent(bool success);
        void BrokerAgentValidate(string ticket, string launchRef, string sessionKey, string validationResult);
        void BrokerAgentValidateApp(string browserName, string result);
        void BrokerAgentGetIcons(int numberOfIconsToFetch, int numberOfIconsFetched);
        void BrokerAgentGetResourceDetails(string browserName, bool result);
        /// <summary>
        /// Session lifecycle events take the session key and a sequence number along with their
        /// outcome as a bool.
        /// </summary>
        void BrokerAgentLogon(string sessionKey, long sequenceNumber, bool isBrokered, string displayUserName, string clientName, bool logonComplete, bool result);
        void BrokerAgentLogonComplete(string sessionKey, long sequenceNumber, bool result);
        void BrokerAgentUserNotify(string sessionKey, long sequenceNumber, bool logonComplete, string userSid, bool result);
        void BrokerAgentReconnect(string sessionKey, long sequenceNumber, bool isBrokered, string clientName, bool result);
        void BrokerAgentDisconnect(string sessionKey, long sequenceNumber, bool result);
        void BrokerAgentPrelogoff(string sessionKey, long sequenceNumber, bool result);
        void BrokerAgentTerminate(string sessionKey, long sequenceNumber, string terminateReason, bool result);
        void BrokerAgentAppChange(string sessionKey, long sequenceNumber, string appState, bool result);
        void BrokerAgentNotify(string queryId);
        /// <summary>
        /// The sessions and the result are passed as strings, so the caller formats them.
        /// </summary>
        void BrokerAgentQueryAllSessions(string sessionsReturned, int numberOfRdsCalsReturned, long sequenceNumber, string result);
        void BrokerAgentQueryUsers(string userSessionsRequested, string result);
        void BrokerAgentQueryAllFtas(int numberOfFtasReturned);
        void BrokerAgentQueryAllStartMenuShortcuts(int numberOfShortcutsReturned);
        void BrokerAgentQueryStartMenuShortcutIcon(string shortcutPath, bool iconReturned);
        void BrokerAgentTest();
        void BrokerAgentPrepareSession(string sessionKey, bool isReconnect, string launchToken, string brokeringToken, string userName, string domainName, bool isAnonymous, string result);
        void BrokerAgentCancelSession();
        /// <summary>
        /// Takes the controller and SID lists, plus the catalog and group names that a Set request
        /// carries.
        /// </summary>
        void BrokerAgentSet(string listOfDDCs, string listOfSids, string desktopCatalogName, string desktopGroupName, string result);
        void BrokerAgentDisconnectSessions(string disconnectedSessions, string failedSessions);
        void BrokerAgentLogoffSessions(string logoffedSessions, string failedSessions);
        void BrokerAgentSendMessage(string sessionsToSendMessagesTo, string messageTitle, string messageContent, string failedSessions);
        void BrokerAgentReboot(bool result);
        void BrokerAgentExecuteCommands(string serviceName, string messages);
        void BrokerAgentReRegisterNow();
        void BrokerAgentStartSessionsRecording(string startSessionsRecorded, string failedSessions);
        void BrokerAgentStopSessionsRecording(string stopSessionsRecorded, string failedSessions);
        void BrokerAgentGetSessionRecordingStatus(string sessionRecordingStatus, string failedSessions);
    }
}
