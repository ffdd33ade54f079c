// The service contracts between the agent and the controller (Controller: what the agent calls on
// the broker) and between the controller and the agent (Worker: what the agent offers).
using System;
using System.Collections.Generic;
using Obrotro.Cds.Protocol.Cbp;

namespace Obrotro.Cds.Protocol.Controller
{
    /// <summary>
    /// Register and Probe take the same RegisterRequest and both answer with the shared Reply type,
    /// so a caller tells them apart only by which method it invokes. Ping is keyed by a bare id
    /// string, while Ping2 has its own request and reply types.
    /// </summary>
    public interface IRegistrar
    {
        Reply Register(RegisterRequest request);
        Reply Probe(RegisterRequest request);
        Reply Ping(string id);
        /// <summary>
        /// Deregister returns void, so it gives the caller no reply to inspect.
        /// </summary>
        void Deregister(DeregisterRequest request);
        Ping2Reply Ping2(Ping2Request request);
    }

    public interface ITicketing
    {
        ValidateReply Validate(ValidateRequest request);
        ValidateAppReply ValidateApp(ValidateAppRequest request);
        GetIconsReply GetIcons(GetIconsRequest request);
        GetResourceDetailsReply GetResourceDetails(GetResourceDetailsRequest request);
        GetServiceDetailsReply GetServiceDetails(GetServiceDetailsRequest request);
        ReversePrepareSessionReply ReversePrepareSession(ReversePrepareSessionRequest request);
    }

    /// <summary>
    /// Every event method here answers with the same NotifyBrokerReply, so one reply handler can
    /// serve all of them. UserNotify and UserNotify2 differ only in their request types.
    /// </summary>
    public interface INotifyBroker
    {
        NotifyBrokerReply Logon(LogonRequest request);
        NotifyBrokerReply LogonComplete(LogonCompleteRequest request);
        NotifyBrokerReply Disconnect(DisconnectRequest request);
        NotifyBrokerReply Reconnect(ReconnectRequest request);
        NotifyBrokerReply PreLogoff(PreLogoffRequest request);
        NotifyBrokerReply Terminated(TerminatedRequest request);
        NotifyBrokerReply AppChange(AppChangeRequest request);
        NotifyBrokerReply UserNotify(UserNotifyRequest request);
        NotifyBrokerReply UserNotify2(UserNotifyRequest2 request);
    }

    public interface IDynamicDataSink
    {
        NotifyReply Notify(NotifyRequest request);
    }

}

namespace Obrotro.Cds.Protocol.Worker
{
    public interface ILaunch
    {
        PrepareReply PrepareSession(PrepareRequest request);
        PrepareAppReply PrepareAppSession(PrepareAppRequest request);
        CancelLaunchReply CancelLaunch(CancelLaunchRequest request);
        RendezvousReply PrepareRendezvousSession(RendezvousRequest request);
    }

    public interface IConfiguration
    {
        SetResult Set(SetRequest request);
    }

    public interface IDynamicDataQuery
    {
        GetReply Get(GetRequest request);
    }

    public interface IQueryAgent
    {
        QueryAllSessionsReply QueryAllSessions(QueryAllSessionsRequest request);
        QueryUsersReply QueryUsers(QueryUsersRequest request);
        QueryAllFtasReply QueryAllFtas(QueryAllFtasRequest request);
        QueryAllStartMenuShortcutsReply QueryAllStartMenuShortcuts(QueryAllStartMenuShortcutsRequest request);
        QueryStartMenuShortcutIconReply QueryStartMenuShortcutIcon(QueryStartMenuShortcutIconRequest request);
    }

    /// <summary>
    /// Disconnect, LogOff, SendMessage and the three recording methods act on a SessionList and
    /// return the plain Reply. Reboot and ReRegisterNow use their own request and reply pairs.
    /// ExecuteCommands instead takes a service name and a batch of messages and answers with a
    /// response list.
    /// </summary>
    public interface ISessionManager
    {
        Reply Disconnect(SessionList sessions);
        Reply LogOff(SessionList sessions);
        Reply SendMessage(SessionList sessions, Message message);
        RebootReply Reboot(RebootRequest request);
        SynchronousMessageResponseList ExecuteCommands(string serviceName, SynchronousMessageList messages);
        ReRegisterNowReply ReRegisterNow(ReRegisterNowRequest request);
        Reply StartRecording(SessionList sessions, bool notifyUser);
        Reply StopRecording(SessionList sessions);
        Reply GetRecordingStatus(SessionList sessions);
    }
}

namespace Obrotro.Cds.Protocol.ServiceContract
{
    /// <summary>
    /// This interface extends IDisposable, so whoever gets an instance is responsible for disposing
    /// it. Each overload returns a T constrained to a reference type. The first two take a list of
    /// service references, the second also passing TicketCache and Uid. The third targets a single
    /// EndpointReference and takes flags for throwing on error, allowing NTLM, connecting through a
    /// given IP address and caching the factory.
    /// </summary>
    public interface ILegacyCbp : IDisposable
    {
        T AttemptConnection<T>(IList<ServiceReference> servicesReferences) where T : class;
        T AttemptConnection<T>(IList<ServiceReference> servicesReferences, string TicketCache, int Uid) where T : class;
        T AttemptConnection<T>(EndpointReference endpoint, bool throwOnError, bool allowNtlmAuthentication, string connectUsingIpThisIpAddress, bool cacheFactory) where T : class;
    }
}

namespace Obrotro.Cds.Protocol.Cbp.Common
{
}
