/*
 * Carries session-manager requests from a worker channel to an ISessionManager implementation and
 * sends the replies back. ProcessISessionManagerMessage picks a case by message.Method and parses
 * message.Data into a CBPTypes protobuf request. It converts that request to the matching Cbp type
 * and calls a static forwarder, which runs it on a newly created manager. The Cbp reply is
 * converted back to a protobuf message, and its bytes are written to the socket through
 * UDS.SendAll. ManagerType must be set before any message arrives. Most conversions toward Cbp
 * return null for null input, while every reply conversion turns a null reply into an empty
 * message, so a matched method always has bytes to send.
 */
using System;
using System.Net.Sockets;

using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.LegacyCbp.CBPTypes;
using CBPTypes = Obrotro.Cds.LegacyCbp.CBPTypes;
using Google.Protobuf;
using Obrotro.Cds.Protocol.Cbp;
using Cbp = Obrotro.Cds.Protocol.Cbp;
using Obrotro.Cds.Protocol.Worker;

namespace Obrotro.Cds.LegacyCbp
{
    public class ProxySessionManager
    {
        /// <summary>
        /// Defaults to null, in which case Activator.CreateInstance in Manager throws
        /// ArgumentNullException, so this must be assigned before the first forwarded call.
        /// </summary>
        static public Type ManagerType { get; set; } = null;

        static public ISessionManager Manager
        {
            // Builds a new instance on every read, so no state carries over between calls, and the
            // type needs a public parameterless constructor. If the type does not implement
            // ISessionManager, the "as" cast yields null and the forwarder that reads this throws.
            get { return Activator.CreateInstance(ManagerType) as ISessionManager; }
        }

        /// <summary>
        /// Sessions is copied as is, while SessionKeys and Reason go through the ProtobufCommon
        /// helpers.
        /// </summary>
        static public Cbp.SessionList Convert2CBPSessionList(CBPTypes.SessionList pbRequest)
        {
            if (pbRequest == null)
                return null;

            return new Cbp.SessionList()
            {
                Sessions = pbRequest.Sessions,
                SessionKeys = ProtobufCommon.Convert2CBPArrayOfGuid(pbRequest.SessionKeys),
                MaximumWaitTime = pbRequest.MaximumWaitTime,
                Reason = ProtobufCommon.Convert2CBPString(pbRequest.Reason)
            };
        }

        static private Cbp.MessageStyle Convert2CBPMessageStyle(CBPTypes.MessageStyle messageStyle)
        {
            // Critical is both the first case and the fallback: any value no case matches, such as
            // an undefined numeric enum value, is sent on as Critical.
            Cbp.MessageStyle result = Cbp.MessageStyle.Critical;
            switch (messageStyle)
            {
                case CBPTypes.MessageStyle.Critical:
                    result = Cbp.MessageStyle.Critical;
                    break;

                case CBPTypes.MessageStyle.Question:
                    result = Cbp.MessageStyle.Question;
                    break;

                case CBPTypes.MessageStyle.Exclamation:
                    result = Cbp.MessageStyle.Exclamation;
                    break;

                case CBPTypes.MessageStyle.Information:
                    result = Cbp.MessageStyle.Information;
                    break;
            }
            return result;
        }

        static public Cbp.Message Convert2CBPMessage(CBPTypes.Message pbRequest)
        {
            if (pbRequest == null)
                return null;

            return new Cbp.Message()
            {
                Text = ProtobufCommon.Convert2CBPString(pbRequest.Text),
                Title = ProtobufCommon.Convert2CBPString(pbRequest.Title),
                Style = ProxySessionManager.Convert2CBPMessageStyle(pbRequest.Style),
            };
        }

        /// <summary>
        /// The input is ignored and nothing is copied from it, so even a null request yields a new
        /// empty Cbp request.
        /// </summary>
        static public Cbp.RebootRequest Convert2CBPRebootRequest(CBPTypes.RebootRequest pbRequest)
        {
            return new Cbp.RebootRequest();
        }

        static private Cbp.SynchronousMessage Convert2CBPSynchronousMessage(CBPTypes.SynchronousMessage message)
        {
            if (message == null)
                return null;

            // ToByteArray turns the protobuf ByteString into the plain byte array the Cbp type
            // holds.
            return new Cbp.SynchronousMessage()
            {
                CommandName = ProtobufCommon.Convert2CBPString(message.CommandName),
                GZippedMessage = message.GZippedMessage.ToByteArray()
            };
        }

        static private System.Collections.Generic.IList<Cbp.SynchronousMessage> Convert2CBPListOfSynchronousMessage(System.Collections.Generic.IList<CBPTypes.SynchronousMessage> list)
        {
            if (list == null)
                return null;

            // A null entry converts to null and is still added, so the output keeps the input's
            // count and order.
            System.Collections.Generic.IList<Cbp.SynchronousMessage> newlist = new System.Collections.Generic.List<Cbp.SynchronousMessage>();
            foreach (CBPTypes.SynchronousMessage message in list)
            {
                newlist.Add(ProxySessionManager.Convert2CBPSynchronousMessage(message));
            }
            return newlist;
        }

        static public Cbp.SynchronousMessageList Convert2CBPSynchronousMessageList(CBPTypes.SynchronousMessageList pbRequest)
        {
            if (pbRequest == null)
                return null;

            return new Cbp.SynchronousMessageList()
            {
                MessageList = ProxySessionManager.Convert2CBPListOfSynchronousMessage(pbRequest.MessageList)
            };
        }

        static public Cbp.ReRegisterNowRequest Convert2CBPReRegisterNowRequest(CBPTypes.ReRegisterNowRequest pbRequest)
        {
            return new Cbp.ReRegisterNowRequest();
        }

        /// <summary>
        /// Unlike the conversions toward Cbp, a null reply becomes an empty message rather than
        /// null, so ToByteArray in the dispatcher always has an object to serialize.
        /// </summary>
        static public CBPTypes.SessionManagerReply Convert2ProtobufSessionManagerReply(Cbp.Reply reply)
        {
            if (reply == null)
                return new CBPTypes.SessionManagerReply();

            // DummyValue is set to true only on this path, and the null path above leaves it at
            // its default. FailedSessionKeys uses collection-initializer syntax, which calls Add
            // on the existing field.
            CBPTypes.SessionManagerReply response = new CBPTypes.SessionManagerReply()
            {
                RecordingStatus = reply.RecordingStatus,
                DummyValue = true,
                FailedSessionKeys = { ProtobufCommon.Convert2ProtobufListOfGuid(reply.FailedSessionKeys) },
            };

            // Failed and FailedSessionKeysWithReason are filled with Add after construction, in
            // the same way FailedSessionKeys is filled by its initializer.
            response.Failed.Add(reply.Failed);
            response.FailedSessionKeysWithReason.Add(ProtobufCommon.Convert2ProtobufMapOfGuidString(reply.FailedSessionKeysWithReason));

            return response;
        }

        static public CBPTypes.RebootReply Convert2ProtobufRebootReply(Obrotro.Cds.Protocol.Cbp.RebootReply reply)
        {
            if (reply == null)
                return new CBPTypes.RebootReply();

            return new CBPTypes.RebootReply()
            {
                Success = reply.Success
            };
        }

        static private CBPTypes.SuccessStatus Convert2ProtobufSuccessStatus(Cbp.SuccessStatus status)
        {
            // Fail is both the first case and the fallback for any status no case matches.
            CBPTypes.SuccessStatus result = CBPTypes.SuccessStatus.Fail;
            switch (status)
            {
                case Cbp.SuccessStatus.Fail:
                    result = CBPTypes.SuccessStatus.Fail;
                    break;

                case Cbp.SuccessStatus.Ok:
                    result = CBPTypes.SuccessStatus.Ok;
                    break;

                case Cbp.SuccessStatus.InvalidCommand:
                    result = CBPTypes.SuccessStatus.InvalidCommand;
                    break;
            }
            return result;
        }

        static private CBPTypes.SynchronousMessageResponse Convert2ProtobufSynchronousMessageResponse(Cbp.SynchronousMessageResponse synchronousMessageResponse)
        {
            // A null element becomes an empty response whose fields keep their defaults, so the
            // list never contains null.
            if (synchronousMessageResponse == null)
                return new CBPTypes.SynchronousMessageResponse();

            return new CBPTypes.SynchronousMessageResponse()
            {
                Status = ProxySessionManager.Convert2ProtobufSuccessStatus(synchronousMessageResponse.Status),
                ErrorMessage = synchronousMessageResponse.ErrorMessage,
                GZippedMessage = ProtobufCommon.CopyToProtobufByteString(synchronousMessageResponse.GZippedMessage)
            };
        }

        static private System.Collections.Generic.IList<CBPTypes.SynchronousMessageResponse> Convert2ProtobufListOfSynchronousMessageResponse(System.Collections.Generic.IList<Cbp.SynchronousMessageResponse> list)
        {
            // The empty list is created before the null check, so a null input gives an empty list
            // rather than null. That keeps the Add in the ResponseList initializer below from
            // receiving null.
            System.Collections.Generic.IList<CBPTypes.SynchronousMessageResponse> newlist = new System.Collections.Generic.List<CBPTypes.SynchronousMessageResponse>();
            if (list == null)
                return newlist;

            foreach (Cbp.SynchronousMessageResponse response in list)
            {
                newlist.Add(ProxySessionManager.Convert2ProtobufSynchronousMessageResponse(response));
            }
            return newlist;
        }

        static public CBPTypes.SynchronousMessageResponseList Convert2ProtobufSynchronousMessageResponseList(Cbp.SynchronousMessageResponseList reply)
        {
            if (reply == null)
                return new CBPTypes.SynchronousMessageResponseList();

            return new CBPTypes.SynchronousMessageResponseList()
            {
                ResponseList = { ProxySessionManager.Convert2ProtobufListOfSynchronousMessageResponse(reply.ResponseList) }
            };
        }

        static public CBPTypes.ReRegisterNowReply Convert2ProtobufReRegisterNowReply(Obrotro.Cds.Protocol.Cbp.ReRegisterNowReply reply)
        {
            if (reply == null)
                return new CBPTypes.ReRegisterNowReply();

            return new CBPTypes.ReRegisterNowReply()
            {
                Success = reply.Success
            };
        }

        /// <summary>
        /// Every forwarder below reads Manager, so each call runs on its own freshly created
        /// manager instance.
        /// </summary>
        static public Cbp.Reply Disconnect(Cbp.SessionList sessions)
        {
            return ProxySessionManager.Manager.Disconnect(sessions);
        }

        static public Cbp.Reply LogOff(Cbp.SessionList sessions)
        {
            return ProxySessionManager.Manager.LogOff(sessions);
        }

        static public Cbp.Reply SendMessage(Cbp.SessionList sessions, Cbp.Message message)
        {
            return ProxySessionManager.Manager.SendMessage(sessions, message);
        }

        static public Obrotro.Cds.Protocol.Cbp.RebootReply Reboot(Cbp.RebootRequest request)
        {
            return ProxySessionManager.Manager.Reboot(request);
        }

        static public Cbp.SynchronousMessageResponseList ExecuteCommands(string serviceName, Cbp.SynchronousMessageList messages)
        {
            return ProxySessionManager.Manager.ExecuteCommands(serviceName, messages);
        }

        static public Cbp.ReRegisterNowReply ReRegisterNow(Cbp.ReRegisterNowRequest request)
        {
            return ProxySessionManager.Manager.ReRegisterNow(request);
        }

        static public Cbp.Reply StartRecording(Cbp.SessionList sessions, bool notifyUser)
        {
            return ProxySessionManager.Manager.StartRecording(sessions, notifyUser);
        }

        static public Cbp.Reply StopRecording(Cbp.SessionList sessions)
        {
            return ProxySessionManager.Manager.StopRecording(sessions);
        }

        static public Cbp.Reply GetRecordingStatus(Cbp.SessionList sessions)
        {
            return ProxySessionManager.Manager.GetRecordingStatus(sessions);
        }

        /// <summary>
        /// Replies go out only for the methods listed in the switch. ParseFrom throws on malformed
        /// data, and the exception then leaves this method before any bytes are sent and before
        /// TraceExit.
        /// </summary>
        static public void ProcessISessionManagerMessage(ToWorkerMessage message, Socket socket)
        {
            Log.CBP.TraceEntry("ProcessISessionManagerMessage");
            byte[] replyBytes = null;

            // Most cases follow one pattern: parse, convert to Cbp, forward, convert back,
            // serialize. A Method with no case leaves replyBytes null.
            switch (message.Method)
            {
                case WorkerMethod.DisconnectWorker:
                    // Disconnect, LogOff, StopRecording and GetRecordingStatus all take a bare
                    // SessionList payload and answer with a SessionManagerReply.
                    replyBytes = ProxySessionManager.Convert2ProtobufSessionManagerReply(
                        ProxySessionManager.Disconnect(Convert2CBPSessionList(CBPTypes.SessionList.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;

                case WorkerMethod.LogOff:
                    replyBytes = ProxySessionManager.Convert2ProtobufSessionManagerReply(
                        ProxySessionManager.LogOff(Convert2CBPSessionList(CBPTypes.SessionList.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;

                case WorkerMethod.SendMessage:
                    // The payload wraps both a session list and a message. An absent part converts
                    // to null and is passed to the manager as null.
                    SendMessageRequest sendMessageRequest = SendMessageRequest.Parser.ParseFrom(message.Data);
                    Cbp.SessionList targetSessions = Convert2CBPSessionList(sendMessageRequest.SessionList);
                    Cbp.Message userMessage = Convert2CBPMessage(sendMessageRequest.Message);
                    replyBytes = ProxySessionManager.Convert2ProtobufSessionManagerReply(
                        ProxySessionManager.SendMessage(targetSessions, userMessage)).ToByteArray();
                    break;

                case WorkerMethod.Reboot:
                    replyBytes = ProxySessionManager.Convert2ProtobufRebootReply(
                        ProxySessionManager.Reboot(Convert2CBPRebootRequest(CBPTypes.RebootRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;

                case WorkerMethod.ExecuteCommands:
                    // ServiceName is passed straight through. Only the message list goes through
                    // conversion, and a null Messages yields a null Cbp list.
                    ExecuteCommandsRequest executeCommandsRequest = ExecuteCommandsRequest.Parser.ParseFrom(message.Data);
                    Cbp.SynchronousMessageList commandMessages = Convert2CBPSynchronousMessageList(executeCommandsRequest.Messages);
                    replyBytes = ProxySessionManager.Convert2ProtobufSynchronousMessageResponseList(
                        ProxySessionManager.ExecuteCommands(executeCommandsRequest.ServiceName, commandMessages)).ToByteArray();
                    break;

                case WorkerMethod.ReRegisterNow:
                    // As with Reboot, the parsed request carries nothing forward, but it is still
                    // parsed, so malformed data still throws here.
                    replyBytes = ProxySessionManager.Convert2ProtobufReRegisterNowReply(
                        ProxySessionManager.ReRegisterNow(Convert2CBPReRegisterNowRequest(CBPTypes.ReRegisterNowRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;

                case WorkerMethod.StartRecording:
                    // NotifyUser is a plain bool and is forwarded without conversion beside the
                    // converted session list.
                    StartRecordingRequest startRecordingRequest = StartRecordingRequest.Parser.ParseFrom(message.Data);
                    replyBytes = ProxySessionManager.Convert2ProtobufSessionManagerReply(
                        ProxySessionManager.StartRecording(
                            Convert2CBPSessionList(startRecordingRequest.SessionList),
                            startRecordingRequest.NotifyUser)).ToByteArray();
                    break;

                case WorkerMethod.StopRecording:
                    replyBytes = ProxySessionManager.Convert2ProtobufSessionManagerReply(
                        ProxySessionManager.StopRecording(Convert2CBPSessionList(CBPTypes.SessionList.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;

                case WorkerMethod.GetRecordingStatus:
                    replyBytes = ProxySessionManager.Convert2ProtobufSessionManagerReply(
                        ProxySessionManager.GetRecordingStatus(Convert2CBPSessionList(CBPTypes.SessionList.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;
            }

            // Null here means only that no case matched, because every reply conversion returns a
            // message even when the manager returned null.
            if (replyBytes != null)
            {
                Log.CBP.TraceInformation("Sending {0} bytes to CBP Proxy.", replyBytes.Length);
                UDS.SendAll(socket, replyBytes);
            }

            // Reached only when no exception was thrown above, whether or not a reply was sent.
            Log.CBP.TraceExit("ProcessISessionManagerMessage");
        }
    }
}
