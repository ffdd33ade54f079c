/*
 * Turns session lifecycle events (logon, logon complete, disconnect, reconnect, pre-logoff,
 * termination, application change and user notifications) into protobuf messages and sends each
 * one to the broker over UDS.SendtoBroker, then maps the broker's reply back into a
 * Protocol.Cbp.NotifyBrokerReply. Every INotifyBroker method follows the same steps: convert the
 * request with its static Convert2Protobuf helper, append the service references the instance was
 * built with, wrap the bytes in a worker message tagged with the InotifyBroker interface and a
 * controller method, send it and parse the reply. The only state shared across calls is the
 * readonly-in-practice trio of fields set by the constructors, and UserNotify and UserNotify2 are
 * the only calls that also read the ticket cache and uid. A null reply or a reply that fails
 * protobuf parsing yields a null result after logging, so callers must handle null.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using Google.Protobuf;
using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.Protocol.Cbp;
using Obrotro.Cds.Protocol.Controller;
using Google.Protobuf.Collections;

namespace Obrotro.Cds.LegacyCbp
{
    /// ProxyNotifyBroker
    public class ProxyNotifyBroker : INotifyBroker
    {
        /// constructor
        public ProxyNotifyBroker(IList<ServiceReference> servicesReferences)
        {
            // Only the service list is set here, so m_TicketCache and m_Uid keep their field
            // initializer values from ProtobufCommon, and those are what UserNotify and
            // UserNotify2 will send.
            m_ServiceReferences = servicesReferences;
        }

        /// constructor
        public ProxyNotifyBroker(IList<ServiceReference> servicesReferences, string TicketCache, int Uid)
        {
            // The list is stored by reference, not copied, so changes the caller later makes to it
            // show up in every message sent after that.
            m_ServiceReferences = servicesReferences;
            // The value is later assigned straight into a generated protobuf string field, whose
            // setter rejects null, so a non-null string is expected here.
            m_TicketCache = TicketCache;
            m_Uid = Uid;
        }

        /// <see cref="Protocol.Cbp.LogonRequest"/>
        public static CBPTypes.LogonRequest Convert2ProtobufLogonRequest(LogonRequest request)
        {
            // A null request still produces a message: an empty LogonRequest, which Logon then
            // fills with services and sends like any other.
            if (request == null)
            {
                return new CBPTypes.LogonRequest();
            }

            // Strings, timestamps, GUIDs, IP addresses and byte arrays go through ProtobufCommon
            // helpers, while numeric and boolean fields are copied as they are; RdsCal and
            // SessionToken are byte payloads copied into ByteStrings.
            return new CBPTypes.LogonRequest
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                SequenceNumber = request.SequenceNumber,
                Timestamp = ProtobufCommon.Convert2ProtobufDateTime(request.Timestamp),
                SessionKey = ProtobufCommon.Convert2ProtobufGuid(request.SessionKey),
                Protocol = ProtobufCommon.Convert2ProtobufString(request.Protocol),
                IsBrokered = request.IsBrokered,
                AppState = ProtobufCommon.Convert2ProtobufString(request.AppState),
                UserSid = ProtobufCommon.Convert2ProtobufString(request.UserSid),
                DisplayUserName = ProtobufCommon.Convert2ProtobufString(request.DisplayUserName),
                DisplayDomain = ProtobufCommon.Convert2ProtobufString(request.DisplayDomain),
                ClientIp = ProtobufCommon.Convert2ProtobufIPAddress(request.ClientIp),
                ConnectedViaIp = ProtobufCommon.Convert2ProtobufIPAddress(request.ConnectedViaIp),
                ClientName = ProtobufCommon.Convert2ProtobufString(request.ClientName),
                ClientHardwareId = request.ClientHardwareId,
                ClientProductId = request.ClientProductId,
                ClientVersion = ProtobufCommon.Convert2ProtobufString(request.ClientVersion),
                ClientBuildNumber = ProtobufCommon.Convert2ProtobufString(request.ClientBuildNumber),
                EncryptionLevel = request.EncryptionLevel,
                DisplayHorizontalResolution = request.DisplayHorizontalResolution,
                DisplayVerticalResolution = request.DisplayVerticalResolution,
                RdsCalId = request.RdsCalId,
                RdsCal = ProtobufCommon.CopyToProtobufByteString(request.RdsCal),
                LogonComplete = request.LogonComplete,
                IsAnonymous = request.IsAnonymous,
                ConnectionMode = ProtobufCommon.Convert2ProtobufString(request.ConnectionMode),
                SessionToken = ProtobufCommon.CopyToProtobufByteString(request.SessionToken),
            };
        }

        /// <see cref="Protocol.Cbp.LogonCompleteRequest"/>        
        public static CBPTypes.LogonCompleteRequest Convert2ProtobufLogonCompleteRequest(LogonCompleteRequest request)
        {
            // As with every request converter here, null input yields an empty protobuf message
            // rather than null, so the calling INotifyBroker method never has to check for null
            // before adding services.
            if (request == null)
            {
                return new CBPTypes.LogonCompleteRequest();
            }

            // Only the four header fields common to all notifications are carried: worker id,
            // sequence number, timestamp and session key.
            return new CBPTypes.LogonCompleteRequest
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                SequenceNumber = request.SequenceNumber,
                Timestamp = ProtobufCommon.Convert2ProtobufDateTime(request.Timestamp),
                SessionKey = ProtobufCommon.Convert2ProtobufGuid(request.SessionKey),
            };
        }

        /// <see cref="Protocol.Cbp.DisconnectRequest"/>
        public static CBPTypes.DisconnectRequest Convert2ProtobufDisconnectRequest(DisconnectRequest request)
        {
            // A null DisconnectRequest becomes an empty message that is still sent to the broker
            // with the service list attached.
            if (request == null)
            {
                return new CBPTypes.DisconnectRequest();
            }

            return new CBPTypes.DisconnectRequest
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                SequenceNumber = request.SequenceNumber,
                Timestamp = ProtobufCommon.Convert2ProtobufDateTime(request.Timestamp),
                SessionKey = ProtobufCommon.Convert2ProtobufGuid(request.SessionKey),
            };
        }

        /// <see cref="Protocol.Cbp.ReconnectRequest"/>
        public static CBPTypes.ReconnectRequest Convert2ProtobufReconnectRequest(ReconnectRequest request)
        {
            if (request == null)
            {
                return new CBPTypes.ReconnectRequest();
            }

            // Carries the header fields plus the client and display details a reconnect may
            // change, but, unlike the logon message, no user identity, app state or session token.
            return new CBPTypes.ReconnectRequest
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                SequenceNumber = request.SequenceNumber,
                Timestamp = ProtobufCommon.Convert2ProtobufDateTime(request.Timestamp),
                SessionKey = ProtobufCommon.Convert2ProtobufGuid(request.SessionKey),
                Protocol = ProtobufCommon.Convert2ProtobufString(request.Protocol),
                IsBrokered = request.IsBrokered,
                ClientIp = ProtobufCommon.Convert2ProtobufIPAddress(request.ClientIp),
                ConnectedViaIp = ProtobufCommon.Convert2ProtobufIPAddress(request.ConnectedViaIp),
                ClientName = ProtobufCommon.Convert2ProtobufString(request.ClientName),
                ClientHardwareId = request.ClientHardwareId,
                ClientProductId = request.ClientProductId,
                ClientVersion = ProtobufCommon.Convert2ProtobufString(request.ClientVersion),
                ClientBuildNumber = ProtobufCommon.Convert2ProtobufString(request.ClientBuildNumber),
                EncryptionLevel = request.EncryptionLevel,
                DisplayHorizontalResolution = request.DisplayHorizontalResolution,
                DisplayVerticalResolution = request.DisplayVerticalResolution,
                RdsCalId = request.RdsCalId,
                RdsCal = ProtobufCommon.CopyToProtobufByteString(request.RdsCal),
                ConnectionMode = ProtobufCommon.Convert2ProtobufString(request.ConnectionMode),
            };
        }

        /// <see cref="Protocol.Cbp.PreLogoffRequest"/>
        public static CBPTypes.PreLogoffRequest Convert2ProtobufPreLogoffRequest(PreLogoffRequest request)
        {
            // Null input returns an empty PreLogoffRequest so the caller can still append services
            // to it.
            if (request == null)
            {
                return new CBPTypes.PreLogoffRequest();
            }

            return new CBPTypes.PreLogoffRequest
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                SequenceNumber = request.SequenceNumber,
                Timestamp = ProtobufCommon.Convert2ProtobufDateTime(request.Timestamp),
                SessionKey = ProtobufCommon.Convert2ProtobufGuid(request.SessionKey),

            };
        }

        /// <see cref="Protocol.Cbp.TerminatedRequest"/>
        public static CBPTypes.TerminatedRequest Convert2ProtobufTerminatedRequest(TerminatedRequest request)
        {
            if (request == null)
            {
                return new CBPTypes.TerminatedRequest();
            }

            // The header fields are copied along with TerminatedReason, which passes through the
            // same string helper as the other text fields.
            return new CBPTypes.TerminatedRequest
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                SequenceNumber = request.SequenceNumber,
                Timestamp = ProtobufCommon.Convert2ProtobufDateTime(request.Timestamp),
                SessionKey = ProtobufCommon.Convert2ProtobufGuid(request.SessionKey),
                TerminatedReason = ProtobufCommon.Convert2ProtobufString(request.TerminatedReason),
            };
        }

        /// <see cref="Protocol.Cbp.SessionApplication"/>        
        private static CBPTypes.SessionApplication Convert2ProtobufSessionApplication(SessionApplication application)
        {
            // A null application value becomes an empty message instead of null, so the dictionary
            // built by the map converter holds no null values, which protobuf map fields do not
            // accept.
            if (application == null)
            {
                return new CBPTypes.SessionApplication();
            }

            return new CBPTypes.SessionApplication
            {
                Instances = application.Instances,
            };
        }

        /// <see cref="Protocol.Cbp.SessionApplication"/>                
        public static IDictionary<string, CBPTypes.SessionApplication> Convert2ProtobufMapOfStringSessionApplication(IDictionary<string, SessionApplication> dict)
        {
            // A new dictionary is built on each call, so the result never aliases the caller's
            // dictionary.
            IDictionary<string, CBPTypes.SessionApplication> dictNew = new Dictionary<string, CBPTypes.SessionApplication>();

            // A null dictionary gives an empty map, and AppChange then adds no application
            // entries.
            if (dict == null)
            {
                return dictNew;
            }

            foreach (KeyValuePair<string, SessionApplication> kvp in dict)
            {
                // Keys are copied unchanged and each value is converted on its own; for example
                // {"a": Instances 2, "b": null} becomes {"a": Instances 2, "b": empty
                // SessionApplication}.
                dictNew.Add(kvp.Key, Convert2ProtobufSessionApplication(kvp.Value));
            }

            return dictNew;
        }

        /// <see cref="Protocol.Cbp.AppChangeRequest"/>
        public static CBPTypes.AppChangeRequest Convert2ProtobufAppChangeRequest(AppChangeRequest request)
        {
            if (request == null)
            {
                return new CBPTypes.AppChangeRequest();
            }

            // The message is held in a local here, unlike the other converters, because its
            // Applications map cannot be set in an object initializer and must be filled after
            // construction.
            CBPTypes.AppChangeRequest cbpTypeRequest = new CBPTypes.AppChangeRequest
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                SequenceNumber = request.SequenceNumber,
                Timestamp = ProtobufCommon.Convert2ProtobufDateTime(request.Timestamp),
                SessionKey = ProtobufCommon.Convert2ProtobufGuid(request.SessionKey),
                AppState = ProtobufCommon.Convert2ProtobufString(request.AppState),
            };

            // Adds every converted entry to the protobuf map at once; since the map starts empty
            // and the source keys come from one dictionary, no key is added twice.
            cbpTypeRequest.Applications.Add(Convert2ProtobufMapOfStringSessionApplication(request.Applications));

            return cbpTypeRequest;
        }

        /// <see cref="Protocol.Cbp.UserNotifyRequest"/>
        public static CBPTypes.UserNotifyRequest Convert2ProtobufUserNotifyRequest(UserNotifyRequest request)
        {
            // Null input gives an empty UserNotifyRequest; TicketCache and Uid are not set here
            // but by UserNotify from the instance fields.
            if (request == null)
            {
                return new CBPTypes.UserNotifyRequest();
            }

            // No Timestamp is set on this message, unlike the session-event converters.
            return new CBPTypes.UserNotifyRequest
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                SequenceNumber = request.SequenceNumber,
                SessionKey = ProtobufCommon.Convert2ProtobufGuid(request.SessionKey),
                UserSid = ProtobufCommon.Convert2ProtobufString(request.UserSid),
                LogonComplete = request.LogonComplete,

            };
        }

        /// <see cref="Protocol.Cbp.UserNotifyRequest2"/>
        public static CBPTypes.UserNotifyRequest2 Convert2ProtobufUserNotifyRequest2(UserNotifyRequest2 request)
        {
            // Null input gives an empty UserNotifyRequest2, to which UserNotify2 later adds
            // services, TicketCache and Uid.
            if (request == null)
            {
                return new CBPTypes.UserNotifyRequest2();
            }

            // Extends the UserNotifyRequest fields with UserToken and LocalUserSid, both passed
            // through the string helper.
            return new CBPTypes.UserNotifyRequest2
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                SequenceNumber = request.SequenceNumber,
                SessionKey = ProtobufCommon.Convert2ProtobufGuid(request.SessionKey),
                UserSid = ProtobufCommon.Convert2ProtobufString(request.UserSid),
                LogonComplete = request.LogonComplete,
                UserToken = ProtobufCommon.Convert2ProtobufString(request.UserToken),
                LocalUserSid = ProtobufCommon.Convert2ProtobufString(request.LocalUserSid),
            };
        }

        /// <see cref="Protocol.Cbp.NotifyBrokerReply"/>
        public static Protocol.Cbp.NotifyBrokerReply Convert2CBPNotifyBrokerReply(CBPTypes.NotifyBrokerReply reply)
        {
            // Unlike the request converters, a null reply maps to null rather than an empty
            // object.
            if (reply == null)
            {
                return null;
            }

            // Result is copied directly and the queued messages are converted by ProxyRegistrar's
            // list converter.
            return new Protocol.Cbp.NotifyBrokerReply
            {
                Result = reply.Result,
                Messages = ProxyRegistrar.Convert2CBPListOfCommandQueueMessage(reply.Messages),
            };
        }

        /// INotifyBroker.Logon
        public Protocol.Cbp.NotifyBrokerReply Logon(LogonRequest request)
        {
            // Starts as null so every failure path (no reply, or a parse error) falls through and
            // returns null.
            Protocol.Cbp.NotifyBrokerReply response = null;

            // The converter never returns null, so the Services call below is safe even when
            // request is null.
            CBPTypes.LogonRequest cbpRequest = Convert2ProtobufLogonRequest(request);
            // The service references from the constructor are appended to the repeated Services
            // field; every notification method does this before sending.
            cbpRequest.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));

            // The request is serialized to bytes and wrapped with the interface and method tags
            // that tell the broker which handler to run; this call blocks until SendtoBroker
            // returns.
            ProtobufCommon.ProtobufMessage reply = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.InotifyBroker, CBPTypes.ControllerMethod.Logon, cbpRequest.ToByteString()));

            // Only a null reply is checked here; a reply whose Data is empty goes on to parsing.
            if (reply == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return response;
            }

            try
            {
                // Parsing goes through the generated NotifyBrokerReply parser; a malformed payload
                // throws InvalidProtocolBufferException, which is caught below.
                response = Convert2CBPNotifyBrokerReply(CBPTypes.NotifyBrokerReply.Parser.ParseFrom(reply.Data));
            }
            catch (InvalidProtocolBufferException e)
            {
                // The message and the full exception type name are logged as two separate trace
                // errors, and response is left null.
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }

            return response;
        }

        /// INotifyBroker.LogonComplete
        public Protocol.Cbp.NotifyBrokerReply LogonComplete(LogonCompleteRequest request)
        {
            Protocol.Cbp.NotifyBrokerReply response = null;

            // Same flow as Logon, but with a request that carries only the four header fields.
            CBPTypes.LogonCompleteRequest cbpRequest = Convert2ProtobufLogonCompleteRequest(request);
            cbpRequest.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));

            // Tagged with ControllerMethod.LogonComplete so the broker can tell this from the
            // initial Logon.
            ProtobufCommon.ProtobufMessage reply = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.InotifyBroker, CBPTypes.ControllerMethod.LogonComplete, cbpRequest.ToByteString()));

            if (reply == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return response;
            }

            try
            {
                response = Convert2CBPNotifyBrokerReply(CBPTypes.NotifyBrokerReply.Parser.ParseFrom(reply.Data));
            }
            catch (InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }

            return response;
        }

        /// INotifyBroker.Disconnect
        public Protocol.Cbp.NotifyBrokerReply Disconnect(DisconnectRequest request)
        {
            Protocol.Cbp.NotifyBrokerReply response = null;

            // A null request still results in a disconnect notification with services attached.
            CBPTypes.DisconnectRequest cbpRequest = Convert2ProtobufDisconnectRequest(request);
            cbpRequest.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));

            // The method tag is ControllerMethod.DisconnectController, and the broker routes on
            // this value, so it must stay in step with the broker side.
            ProtobufCommon.ProtobufMessage reply = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.InotifyBroker, CBPTypes.ControllerMethod.DisconnectController, cbpRequest.ToByteString()));

            if (reply == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return response;
            }

            try
            {
                response = Convert2CBPNotifyBrokerReply(CBPTypes.NotifyBrokerReply.Parser.ParseFrom(reply.Data));
            }
            catch (InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }

            // Disconnect, Reconnect, PreLogoff and Terminated also trace the Result of a parsed
            // reply; the other methods return without that log line.
            if (response != null)
            {
                Log.CBP.TraceInformation("isResult {0}", response.Result);
            }

            return response;
        }

        /// INotifyBroker.Reconnect
        public Protocol.Cbp.NotifyBrokerReply Reconnect(ReconnectRequest request)
        {
            Protocol.Cbp.NotifyBrokerReply response = null;

            // Same steps as Disconnect: convert, attach services, send with the Reconnect tag,
            // parse and log the result.
            CBPTypes.ReconnectRequest cbpRequest = Convert2ProtobufReconnectRequest(request);
            cbpRequest.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));

            ProtobufCommon.ProtobufMessage reply = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.InotifyBroker, CBPTypes.ControllerMethod.Reconnect, cbpRequest.ToByteString()));

            if (reply == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return response;
            }

            try
            {
                response = Convert2CBPNotifyBrokerReply(CBPTypes.NotifyBrokerReply.Parser.ParseFrom(reply.Data));
            }
            catch (InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }

            if (response != null)
            {
                Log.CBP.TraceInformation("isResult {0}", response.Result);
            }

            return response;
        }

        /// INotifyBroker.PreLogoff
        public Protocol.Cbp.NotifyBrokerReply PreLogoff(PreLogoffRequest request)
        {
            Protocol.Cbp.NotifyBrokerReply response = null;

            // Pre-logoff carries only the header fields plus services.
            CBPTypes.PreLogoffRequest cbpRequest = Convert2ProtobufPreLogoffRequest(request);
            cbpRequest.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));

            ProtobufCommon.ProtobufMessage reply = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.InotifyBroker, CBPTypes.ControllerMethod.PreLogoff, cbpRequest.ToByteString()));

            if (reply == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return response;
            }

            try
            {
                response = Convert2CBPNotifyBrokerReply(CBPTypes.NotifyBrokerReply.Parser.ParseFrom(reply.Data));
            }
            catch (InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }

            if (response != null)
            {
                Log.CBP.TraceInformation("isResult {0}", response.Result);
            }

            return response;
        }

        /// INotifyBroker.Terminated
        public Protocol.Cbp.NotifyBrokerReply Terminated(TerminatedRequest request)
        {
            Protocol.Cbp.NotifyBrokerReply response = null;

            // The terminated reason goes along with the header fields and services.
            CBPTypes.TerminatedRequest cbpRequest = Convert2ProtobufTerminatedRequest(request);
            cbpRequest.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));

            ProtobufCommon.ProtobufMessage reply = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.InotifyBroker, CBPTypes.ControllerMethod.Terminated, cbpRequest.ToByteString()));

            if (reply == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return response;
            }

            try
            {
                response = Convert2CBPNotifyBrokerReply(CBPTypes.NotifyBrokerReply.Parser.ParseFrom(reply.Data));
            }
            catch (InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }

            // Logged only when parsing worked, since response stays null on both failure paths.
            if (response != null)
            {
                Log.CBP.TraceInformation("isResult {0}", response.Result);
            }

            return response;
        }

        /// INotifyBroker.AppChange
        public Protocol.Cbp.NotifyBrokerReply AppChange(AppChangeRequest request)
        {
            Protocol.Cbp.NotifyBrokerReply response = null;

            // The converted application map is already in the message when services are appended
            // here.
            CBPTypes.AppChangeRequest cbpRequest = Convert2ProtobufAppChangeRequest(request);
            cbpRequest.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));

            ProtobufCommon.ProtobufMessage reply = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.InotifyBroker, CBPTypes.ControllerMethod.AppChange, cbpRequest.ToByteString()));

            if (reply == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return response;
            }

            try
            {
                response = Convert2CBPNotifyBrokerReply(CBPTypes.NotifyBrokerReply.Parser.ParseFrom(reply.Data));
            }
            catch (InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }

            return response;
        }

        /// INotifyBroker.UserNotify
        public Protocol.Cbp.NotifyBrokerReply UserNotify(UserNotifyRequest request)
        {
            Protocol.Cbp.NotifyBrokerReply response = null;

            CBPTypes.UserNotifyRequest cbpRequest = Convert2ProtobufUserNotifyRequest(request);
            cbpRequest.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));
            // Set after conversion, so these values come from the instance and not the request;
            // with the one-argument constructor they are the ProtobufCommon defaults.
            cbpRequest.TicketCache = m_TicketCache;
            cbpRequest.Uid = m_Uid;

            // Tagged UserNotify; the same reply handling as every other method follows.
            ProtobufCommon.ProtobufMessage reply = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.InotifyBroker, CBPTypes.ControllerMethod.UserNotify, cbpRequest.ToByteString()));

            if (reply == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return response;
            }

            try
            {
                response = Convert2CBPNotifyBrokerReply(CBPTypes.NotifyBrokerReply.Parser.ParseFrom(reply.Data));
            }
            catch (InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }

            return response;
        }

        /// INotifyBroker.UserNotify2
        public Protocol.Cbp.NotifyBrokerReply UserNotify2(UserNotifyRequest2 request)
        {
            Protocol.Cbp.NotifyBrokerReply response = null;

            CBPTypes.UserNotifyRequest2 cbpRequest = Convert2ProtobufUserNotifyRequest2(request);
            cbpRequest.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));
            // As in UserNotify, ticket cache and uid come from the constructor; the request itself
            // has no field for them.
            cbpRequest.TicketCache = m_TicketCache;
            cbpRequest.Uid = m_Uid;

            ProtobufCommon.ProtobufMessage reply = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.InotifyBroker, CBPTypes.ControllerMethod.UserNotify2, cbpRequest.ToByteString()));

            if (reply == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return response;
            }

            try
            {
                response = Convert2CBPNotifyBrokerReply(CBPTypes.NotifyBrokerReply.Parser.ParseFrom(reply.Data));
            }
            catch (InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }

            return response;
        }

        /// <summary>
        /// Shared by every notification method and appended to each outgoing message; set once by
        /// either constructor.
        /// </summary>
        private IList<ServiceReference> m_ServiceReferences;
        /// <summary>
        /// Defaults to ProtobufCommon.STRING_NULL when the one-argument constructor is used; read
        /// only by UserNotify and UserNotify2.
        /// </summary>
        private string m_TicketCache = ProtobufCommon.STRING_NULL;
        /// <summary>
        /// Defaults to ProtobufCommon.INT_NULL when the one-argument constructor is used; sent as
        /// Uid by UserNotify and UserNotify2.
        /// </summary>
        private int m_Uid = ProtobufCommon.INT_NULL;
    }
}
#pragma warning restore 1591
