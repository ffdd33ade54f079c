/// \file    ProxyRegistrar.cs
/// \brief   This file defins ProxyRegistrar class.
///

using System;
using System.Collections.Generic;
using Obrotro.Cds.Protocol.Controller;
using Obrotro.Cds.Protocol.Cbp;
using CBPTypes = Obrotro.Cds.LegacyCbp.CBPTypes;
using Google.Protobuf;
using Obrotro.Cds.BrokerAgent;
using System.Xml;

namespace Obrotro.Cds.LegacyCbp
{
    /// <summary>
    /// Translates the worker's CBP registrar calls into protobuf messages, sends them to the broker
    /// over UDS, and turns the broker's protobuf replies back into CBP objects. Outbound converters
    /// replace null inputs with empty messages or empty lists, while inbound converters return null
    /// for null. Each public call builds its request, stamps it with the endpoint and IP address
    /// fixed at construction, and wraps it with BuildWorkerMessage under interface Iregistrar and
    /// the matching ControllerMethod before sending. Register, Probe, Ping and Ping2 log and return
    /// null when the broker reply is null or fails protobuf parsing, and Deregister discards the
    /// broker's reply.
    /// </summary>
    public class ProxyRegistrar : IRegistrar
    {
        /// <summary>
        /// Converted afresh and attached as the Endpoint of every outgoing request, so all five
        /// public calls identify this worker by the same endpoint.
        /// </summary>
        private EndpointReference m_Endpoint;
        /// <summary>
        /// Copied into the IpAddress field of every outgoing request.
        /// </summary>
        private string m_IpAddress;

        /// <summary>
        /// Stores both values without checks. A null endpoint still sends, because
        /// Convert2ProtobufEndpointReference turns it into an empty message. The IP address goes
        /// straight into generated protobuf string fields, whose setters reject null, so it must be
        /// non-null for any call to succeed.
        /// </summary>
        public ProxyRegistrar(EndpointReference endpoint, string connectUsingIpThisIpAddress)
        {
            this.m_Endpoint = endpoint;
            this.m_IpAddress = connectUsingIpThisIpAddress;
        }

        /// <summary>
        /// Maps each listed CBP reason to the protobuf member of the same name. Any value not
        /// listed, such as an undefined integer cast to RegisterReason, keeps the initial StartUp.
        /// </summary>
        private static CBPTypes.RegisterReason Convert2ProtobufRegisterReason(RegisterReason reason)
        {
            CBPTypes.RegisterReason value = CBPTypes.RegisterReason.StartUp;
            switch (reason)
            {
                case RegisterReason.StartUp:
                    value = CBPTypes.RegisterReason.StartUp;
                    break;
                case RegisterReason.BrokerRequested:
                    value = CBPTypes.RegisterReason.BrokerRequested;
                    break;
                case RegisterReason.DataChanged:
                    value = CBPTypes.RegisterReason.DataChanged;
                    break;
                case RegisterReason.Failover:
                    value = CBPTypes.RegisterReason.Failover;
                    break;
                case RegisterReason.Redirected:
                    value = CBPTypes.RegisterReason.Redirected;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Only DesktopDelivery and IcaProtocol are mapped. Any other Capability value falls back
        /// to DesktopDelivery, the initial value.
        /// </summary>
        private static CBPTypes.Capability Convert2ProtobufCapability(Capability capability)
        {
            CBPTypes.Capability value = CBPTypes.Capability.DesktopDelivery;
            switch (capability)
            {
                case Capability.DesktopDelivery:
                    value = CBPTypes.Capability.DesktopDelivery;
                    break;
                case Capability.IcaProtocol:
                    value = CBPTypes.Capability.IcaProtocol;
                    break;
            }
            return value;
        }

        /// <summary>
        /// A null description yields a default-valued message rather than null, so the list
        /// converter always adds one element per input and never adds a null. Only Name is carried
        /// across.
        /// </summary>
        private static CBPTypes.CapabilityDescription Convert2ProtobufCapabilityDescription(Obrotro.Cds.Protocol.Cbp.CapabilityDescription capabilityDescription)
        {
            if (capabilityDescription == null)
            {
                return new CBPTypes.CapabilityDescription();
            }
            return new CBPTypes.CapabilityDescription
            {
                Name = Convert2ProtobufCapability(capabilityDescription.Name)
            };
        }

        /// <summary>
        /// A null list gives an empty list, not null. Otherwise the output has the same count and
        /// order as the input, for example three descriptions give three messages.
        /// </summary>
        private static IList<CBPTypes.CapabilityDescription> Convert2ProtobufListOfCapabilityDescription(IList<Obrotro.Cds.Protocol.Cbp.CapabilityDescription> capabilityDescriptions)
        {
            IList<CBPTypes.CapabilityDescription> list = new List<CBPTypes.CapabilityDescription>();
            if (capabilityDescriptions == null)
            {
                return list;
            }
            foreach (Obrotro.Cds.Protocol.Cbp.CapabilityDescription capabilityDescription in capabilityDescriptions)
            {
                list.Add(Convert2ProtobufCapabilityDescription(capabilityDescription));
            }
            return list;
        }

        /// <summary>
        /// GetElementsByTagName searches every descendant at any depth, so a matching tag nested
        /// anywhere under ele counts. With duplicates, only the first in document order is used.
        /// When none match, ProtobufCommon.STRING_NULL is returned in place of text.
        /// </summary>
        private static string GetValueFromXmlElement(XmlElement ele, string tag)
        {
            XmlNodeList xmlNodeList = ele.GetElementsByTagName(tag);
            if (xmlNodeList == null || xmlNodeList.Count==0)
            {
                return ProtobufCommon.STRING_NULL;
            }
            return xmlNodeList.Item(0).InnerText;
        }

        /// <summary>
        /// Reads six values out of the XML element by tag name into the flat protobuf message, and
        /// a null element yields an empty message.
        /// </summary>
        private static CBPTypes.WorkerInformation Convert2ProtobufWorkerInformation(XmlElement workerInformation)
        {
            if (workerInformation == null)
            {
                return new CBPTypes.WorkerInformation();
            }
            // CurrentSettingsVersion goes through Convert.ToInt32(string), which gives 0 for a
            // null string and throws FormatException or OverflowException for non-numeric or
            // out-of-range text. Nothing here catches those, so they propagate out of Register or
            // Probe. For example, text "12" becomes 12.
            return new CBPTypes.WorkerInformation
            {
                CDSAgentVersion = GetValueFromXmlElement(workerInformation, "CDSAgentVersion"),
                OsType = GetValueFromXmlElement(workerInformation, "OsType"),
                Version = GetValueFromXmlElement(workerInformation, "Version"),
                WorkerSid = GetValueFromXmlElement(workerInformation, "WorkerSid"),
                BaseOuGuid = GetValueFromXmlElement(workerInformation, "BaseOuGuid"),
                CurrentSettingsVersion = Convert.ToInt32(GetValueFromXmlElement(workerInformation, "CurrentSettingsVersion")),
            };
        }

        /// <summary>
        /// A null service gives an empty message. The three strings each go through
        /// ProtobufCommon.Convert2ProtobufString rather than being assigned directly.
        /// </summary>
        private static CBPTypes.EndpointReference Convert2ProtobufEndpointReference(EndpointReference service)
        {
            if (service == null)
            {
                return new CBPTypes.EndpointReference();
            }
            return new CBPTypes.EndpointReference
            {
                Address = ProtobufCommon.Convert2ProtobufString(service.Address),
                Binding = ProtobufCommon.Convert2ProtobufString(service.Binding),
                Contract = ProtobufCommon.Convert2ProtobufString(service.Contract)
            };
        }

        private static IList<CBPTypes.EndpointReference> Convert2ProtobufListOfEndpointReference(IList<EndpointReference> endpoints)
        {
            IList<CBPTypes.EndpointReference> list = new List<CBPTypes.EndpointReference>();
            if (endpoints == null)
            {
                return list;
            }
            foreach (EndpointReference endpoint in endpoints)
            {
                list.Add(Convert2ProtobufEndpointReference(endpoint));
            }
            return list;
        }

        /// <summary>
        /// A null service gives a ServiceReference with no endpoints. Endpoints is appended with
        /// AddRange because generated repeated fields are read-only properties and cannot be
        /// assigned in an initializer.
        /// </summary>
        public static CBPTypes.ServiceReference Convert2ProtobufServiceReference(ServiceReference service)
        {
            CBPTypes.ServiceReference serviceReference = new CBPTypes.ServiceReference();
            if (service == null)
            {
                return serviceReference;
            }
            serviceReference.Endpoints.AddRange(Convert2ProtobufListOfEndpointReference(service.Endpoints));
            return serviceReference;
        }

        /// <summary>
        /// One output per input in the same order, and a null list gives an empty list.
        /// </summary>
        public static IList<CBPTypes.ServiceReference> Convert2ProtobufListOfServiceReference(IList<ServiceReference> services)
        {
            IList<CBPTypes.ServiceReference> list = new List<CBPTypes.ServiceReference>();
            if (services == null)
            {
                return list;
            }
            foreach (ServiceReference service in services)
            {
                list.Add(Convert2ProtobufServiceReference(service));
            }
            return list;
        }

        /// <summary>
        /// A null request gives a default-valued message. Singular fields are set in the
        /// initializer, and repeated fields are appended afterwards because they have no setter.
        /// Endpoint and IpAddress are left unset here; Register and Probe fill them in after this
        /// returns. Session results come from
        /// ProxyQueryAgent.Convert2ProtobufQueryAllSessionsReply.
        /// </summary>
        public static CBPTypes.RegisterRequest Convert2ProtobufRegisterRequest(RegisterRequest request)
        {
            if (request == null)
            {
                return new CBPTypes.RegisterRequest();
            }
            CBPTypes.RegisterRequest registerRequest = new CBPTypes.RegisterRequest
            {
                Id = ProtobufCommon.Convert2ProtobufString(request.Id),
                RegisterReason = Convert2ProtobufRegisterReason(request.Reason),
                CurrentReplica = Convert2ProtobufServiceReference(request.CurrentReplica),
                WorkerInformation = Convert2ProtobufWorkerInformation(request.WorkerInformation),
                CredentialSecurityVersion = request.CredentialSecurityVersion,
                HygienBlob = ProtobufCommon.CopyToProtobufByteString(request.HygieneBlob),
                QueryAllSessionsResults = ProxyQueryAgent.Convert2ProtobufQueryAllSessionsReply(request.QueryAllSessionsResult),
                TransactionId = ProtobufCommon.Convert2ProtobufGuid(request.TransactionId),
            };
            // WorkerCapabilities is added as-is, with no converter, so its element type must
            // already match the protobuf field. Unlike the lists below, it gets no null-to-empty
            // substitution.
            registerRequest.WorkerCapabilites.AddRange(request.WorkerCapabilities);
            registerRequest.ReplicasTried.AddRange(Convert2ProtobufListOfServiceReference(request.ReplicasTried));
            registerRequest.Services.AddRange(Convert2ProtobufListOfServiceReference(request.Services));
            registerRequest.Capbilities.AddRange(Convert2ProtobufListOfCapabilityDescription(request.Capabilities));
            // Policy GUIDs are converted by ProtobufCommon, so their wire form is decided there.
            registerRequest.Policies.AddRange(ProtobufCommon.Convert2ProtobufListOfGuid(request.Policies));
            return registerRequest;
        }

        /// <summary>
        /// Maps the four listed reasons by name, and any other value keeps the initial ShutDown.
        /// </summary>
        private static CBPTypes.DeregisterReason Convert2ProtobufDeregisterReason(DeregisterReason reason)
        {
            CBPTypes.DeregisterReason value = CBPTypes.DeregisterReason.ShutDown;
            switch (reason)
            {
                case DeregisterReason.ShutDown:
                    value = CBPTypes.DeregisterReason.ShutDown;
                    break;
                case DeregisterReason.Suspending:
                    value = CBPTypes.DeregisterReason.Suspending;
                    break;
                case DeregisterReason.Failback:
                    value = CBPTypes.DeregisterReason.Failback;
                    break;
                case DeregisterReason.SettingsFailure:
                    value = CBPTypes.DeregisterReason.SettingsFailure;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Carries only Id and reason, and a null request gives an empty message. Endpoint and
        /// IpAddress are added by Deregister.
        /// </summary>
        public static CBPTypes.DeregisterRequest Convert2ProtobufDeregisterRequest(DeregisterRequest request)
        {
            if (request == null)
            {
                return new CBPTypes.DeregisterRequest();
            }
            return new CBPTypes.DeregisterRequest
            {
                Id = ProtobufCommon.Convert2ProtobufString(request.Id),
                DeregisterReason = Convert2ProtobufDeregisterReason(request.Reason)
            };
        }

        /// <summary>
        /// A null rule gives a default-valued entry, so the converted list keeps one entry per
        /// input rule. Load is copied unchanged.
        /// </summary>
        private static CBPTypes.LoadRuleIndex Convert2ProtobufLoadRuleIndex(LoadRuleIndex loadRule)
        {
            if (loadRule == null)
            {
                return new CBPTypes.LoadRuleIndex();
            }
            return new CBPTypes.LoadRuleIndex
            {
                RuleName = ProtobufCommon.Convert2ProtobufString(loadRule.RuleName),
                Load = loadRule.Load
            };
        }

        /// <summary>
        /// One output per input in the same order, and a null list gives an empty list.
        /// </summary>
        private static IList<CBPTypes.LoadRuleIndex> Convert2ProtobufListOfLoadRuleIndex(IList<LoadRuleIndex> loadRules)
        {
            IList<CBPTypes.LoadRuleIndex> list = new List<CBPTypes.LoadRuleIndex>();
            if (loadRules == null)
            {
                return list;
            }
            foreach (LoadRuleIndex loadRule in loadRules)
            {
                list.Add(Convert2ProtobufLoadRuleIndex(loadRule));
            }
            return list;
        }

        /// <summary>
        /// Names go through Convert2ProtobufString, and Payload is copied into a ByteString by
        /// ProtobufCommon.CopyToProtobufByteString. A null message gives an empty one.
        /// </summary>
        private static CBPTypes.CommandQueueMessage Convert2ProtobufCommandQueueMessage(CommandQueueMessage message)
        {
            if (message == null)
            {
                return new CBPTypes.CommandQueueMessage();
            }
            return new CBPTypes.CommandQueueMessage
            {
                ComponentName = ProtobufCommon.Convert2ProtobufString(message.ComponentName),
                CommandName = ProtobufCommon.Convert2ProtobufString(message.CommandName),
                Payload = ProtobufCommon.CopyToProtobufByteString(message.Payload)
            };
        }

        /// <summary>
        /// One output per input in the same order, and a null list gives an empty list.
        /// </summary>
        private static IList<CBPTypes.CommandQueueMessage> Convert2ProtobufListOfCommandQueueMessage(IList<CommandQueueMessage> messages)
        {
            IList<CBPTypes.CommandQueueMessage> list = new List<CBPTypes.CommandQueueMessage>();
            if (messages == null)
            {
                return list;
            }
            foreach (CommandQueueMessage message in messages)
            {
                list.Add(Convert2ProtobufCommandQueueMessage(message));
            }
            return list;
        }

        /// <summary>
        /// Scalar fields are copied directly, while strings go through Convert2ProtobufString.
        /// Load, Messages and SessionIdleTimes are repeated or map fields, so they are filled after
        /// construction. Endpoint and IpAddress are set later by Ping2.
        /// </summary>
        public static CBPTypes.Ping2Request Convert2ProtobufPing2Request(Ping2Request request)
        {
            if (request == null)
            {
                return new CBPTypes.Ping2Request();
            }
            CBPTypes.Ping2Request ping2Request = new CBPTypes.Ping2Request
            {
                WorkerId = request.WorkerId,
                WorkerState = request.WorkerState,
                RdsMaintenanceMode = request.RdsMaintenanceMode,
                MaxNumberOfSessions = request.MaxNumberOfSessions,
                ConcurrentLogonsTolerance = request.ConcurrentLogonsTolerance,
                PvdPercentDone = request.PvdPercentDone,
                PvdErrorText = ProtobufCommon.Convert2ProtobufString(request.PvdErrorText),
                PvdEstimatedTimeToCompletion = request.PvdEstimatedTimeToCompletion,
                MachineMetaData = ProtobufCommon.Convert2ProtobufString(request.MachineMetaData),
                SessionMetaData = ProtobufCommon.Convert2ProtobufString(request.SessionMetaData),
            };
            ping2Request.Load.AddRange(Convert2ProtobufListOfLoadRuleIndex(request.Load));
            ping2Request.Messages.AddRange(Convert2ProtobufListOfCommandQueueMessage(request.Messages));
            // The map field starts empty on the new message, so Add copies every entry of the
            // converted GUID-to-int dictionary into it.
            ping2Request.SessionIdleTimes.Add(ProtobufCommon.Convert2ProtobufMapOfGuidInt(request.SessionIdleTimes));
            return ping2Request;
        }

        /// <summary>
        /// In this inbound direction, null maps to null rather than to an empty object, the reverse
        /// of the outbound converters.
        /// </summary>
        private static EndpointReference Convert2CBPEndpointReference(CBPTypes.EndpointReference endpoint)
        {
            if (endpoint == null)
            {
                return null;
            }
            return new EndpointReference
            {
                Address = ProtobufCommon.Convert2CBPString(endpoint.Address),
                Binding = ProtobufCommon.Convert2CBPString(endpoint.Binding),
                Contract = ProtobufCommon.Convert2CBPString(endpoint.Contract)
            };
        }

        /// <summary>
        /// One output per input in the same order, and a null list gives an empty list.
        /// </summary>
        private static IList<EndpointReference> Convert2CBPListOfEndpointReference(IList<CBPTypes.EndpointReference> references)
        {
            IList<EndpointReference> list = new List<EndpointReference>();
            if (references == null)
            {
                return list;
            }
            foreach (CBPTypes.EndpointReference reference in references)
            {
                list.Add(Convert2CBPEndpointReference(reference));
            }
            return list;
        }

        /// <summary>
        /// A null service gives null. Otherwise the endpoints are rebuilt through
        /// Convert2CBPListOfEndpointReference.
        /// </summary>
        public static ServiceReference Convert2CBPServiceReference(CBPTypes.ServiceReference service)
        {
            if (service == null)
            {
                return null;
            }
            return new ServiceReference
            {
                Endpoints = Convert2CBPListOfEndpointReference(service.Endpoints)
            };
        }

        /// <summary>
        /// One output per input in the same order, and a null list gives an empty list.
        /// </summary>
        public static IList<ServiceReference> Convert2CBPListOfServiceReference(IList<CBPTypes.ServiceReference> services)
        {
            IList<ServiceReference> list = new List<ServiceReference>();
            if (services == null)
            {
                return list;
            }
            foreach (CBPTypes.ServiceReference service in services)
            {
                list.Add(Convert2CBPServiceReference(service));
            }
            return list;
        }

        /// <summary>
        /// Rebuilds the CBP Reply shared by Register, Probe and Ping, and a null input gives null.
        /// HygieneBlob.ToByteArray copies the bytes, and an unset proto3 bytes field is empty, so
        /// this yields a zero-length array rather than null. SetRequest is converted by
        /// ProxyConfiguration, and the session-key GUIDs and site GUID by ProtobufCommon.
        /// </summary>
        public static Reply Convert2CBPReply(CBPTypes.Reply pbReply)
        {
            if (pbReply == null)
            {
                return null;
            }
            return new Reply
            {
                Result = pbReply.Result,
                RegistrationServices = pbReply.RegistrationServices,
                HeartbeatPeriod = pbReply.HeartbeatPeriod,
                RejectionCode = ProtobufCommon.Convert2CBPString(pbReply.RejectionCode),
                Services = Convert2CBPListOfServiceReference(pbReply.Services),
                ControllerCapabilities = pbReply.ControllerCapabilities,
                CredentialSecurityVersion = pbReply.CredentialSecurityVersion,
                SiteGuid = ProtobufCommon.Convert2CBPGuid(pbReply.SiteGuid),
                HygieneBlob = pbReply.HygieneBlob.ToByteArray(),
                LhcActive = pbReply.LhcActive,
                SetRequest = ProxyConfiguration.Convert2CBPSetRequest(pbReply.SetRequest),
                QueryUserTokensForSessionKeys = ProtobufCommon.Convert2CBPListOfGuid(pbReply.QueryUserTokenForSessionKeys),
                RegistrationResult = ProtobufCommon.Convert2CBPString(pbReply.RegistrationResult)
            };
        }

        /// <summary>
        /// A null message gives null. Payload is copied out of the ByteString into a new array, so
        /// the CBP object does not share the protobuf buffer.
        /// </summary>
        private static CommandQueueMessage Convert2CBPCommandQueueMessage(CBPTypes.CommandQueueMessage message)
        {
            if (message == null)
            {
                return null;
            }
            return new CommandQueueMessage
            {
                ComponentName = ProtobufCommon.Convert2CBPString(message.ComponentName),
                CommandName = ProtobufCommon.Convert2CBPString(message.CommandName),
                Payload = message.Payload.ToByteArray(),
            };
        }

        /// <summary>
        /// Public so other reply converters can reuse it. It gives one output per input in the same
        /// order, and a null list gives an empty list.
        /// </summary>
        public static IList<CommandQueueMessage> Convert2CBPListOfCommandQueueMessage(IList<CBPTypes.CommandQueueMessage> messages)
        {
            IList<CommandQueueMessage> list = new List<CommandQueueMessage>();
            if (messages == null)
            {
                return list;
            }
            foreach (CBPTypes.CommandQueueMessage message in messages)
            {
                list.Add(Convert2CBPCommandQueueMessage(message));
            }
            return list;
        }

        /// <summary>
        /// Carries the heartbeat window, the update threshold and any queued command messages from
        /// the broker back to the worker, and a null input gives null.
        /// </summary>
        public static Ping2Reply Convert2CBPPing2Reply(CBPTypes.Ping2Reply pbReply)
        {
            if (pbReply == null)
            {
                return null;
            }
            return new Ping2Reply
            {
                Result = pbReply.Result,
                MinHeartbeatPeriod = pbReply.MinHeartbeatPeriod,
                MaxHeartbeatPeriod = pbReply.MaxHeartbeatPeriod,
                UpdateThreshold = pbReply.UpdateThreshold,
                Messages = Convert2CBPListOfCommandQueueMessage(pbReply.Messages),
                ImageOutOfDate = pbReply.ImageOutOfDate,
            };
        }

        /// <summary>
        /// Converts the request, then sets Endpoint and IpAddress on the converted message,
        /// overwriting nothing because the converter leaves them unset. Even a null request is
        /// sent, as an empty message carrying only these two fields.
        /// </summary>
        public Reply Register(Obrotro.Cds.Protocol.Cbp.RegisterRequest request)
        {
            Reply result = null;
            CBPTypes.RegisterRequest message = Convert2ProtobufRegisterRequest(request);
            message.Endpoint = Convert2ProtobufEndpointReference(m_Endpoint);
            message.IpAddress = m_IpAddress;
            // The serialized request travels as opaque bytes inside a worker message tagged
            // Iregistrar/Register, which tells the broker which handler and reply type apply.
            ProtobufCommon.ProtobufMessage brokerMessage = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.Iregistrar, CBPTypes.ControllerMethod.Register, message.ToByteString()));
            if (brokerMessage == null)
            {
                // A null broker message is logged at information level, not as an error, and the
                // caller receives null.
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return result;
            }
            try
            {
                // Only InvalidProtocolBufferException is caught. It logs the message and the
                // exception type name, and result stays null. Any other exception, including ones
                // from the converters, reaches the caller.
                result = Convert2CBPReply(CBPTypes.Reply.Parser.ParseFrom(brokerMessage.Data));
            }
            catch (InvalidProtocolBufferException exc)
            {
                Log.CBP.TraceError(exc.Message);
                Log.CBP.TraceError(exc.GetType().FullName);
            }
            return result;
        }

        /// <summary>
        /// Sends the same message shape as Register and parses the same Reply type; it differs only
        /// in being tagged ControllerMethod.Probe.
        /// </summary>
        public Reply Probe(Obrotro.Cds.Protocol.Cbp.RegisterRequest request)
        {
            Reply result = null;
            CBPTypes.RegisterRequest message = Convert2ProtobufRegisterRequest(request);
            message.Endpoint = Convert2ProtobufEndpointReference(m_Endpoint);
            message.IpAddress = m_IpAddress;
            ProtobufCommon.ProtobufMessage brokerMessage = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.Iregistrar, CBPTypes.ControllerMethod.Probe, message.ToByteString()));
            if (brokerMessage == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return result;
            }
            try
            {
                result = Convert2CBPReply(CBPTypes.Reply.Parser.ParseFrom(brokerMessage.Data));
            }
            catch (InvalidProtocolBufferException exc)
            {
                Log.CBP.TraceError(exc.Message);
                Log.CBP.TraceError(exc.GetType().FullName);
            }
            return result;
        }

        /// <summary>
        /// Builds a PingRequest directly, with no converter. id is assigned straight to a generated
        /// string field, so a null id makes the setter throw before anything is sent.
        /// </summary>
        public Reply Ping(string id)
        {
            Reply result = null;
            CBPTypes.PingRequest message = new CBPTypes.PingRequest
            {
                Id = id,
                Endpoint = Convert2ProtobufEndpointReference(m_Endpoint),
                IpAddress = m_IpAddress
            };
            // Tagged ControllerMethod.Ping, and the reply is parsed as the same Reply type used by
            // Register.
            ProtobufCommon.ProtobufMessage brokerMessage = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.Iregistrar, CBPTypes.ControllerMethod.Ping, message.ToByteString()));
            if (brokerMessage == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return result;
            }
            try
            {
                result = Convert2CBPReply(CBPTypes.Reply.Parser.ParseFrom(brokerMessage.Data));
            }
            catch (InvalidProtocolBufferException exc)
            {
                Log.CBP.TraceError(exc.Message);
                Log.CBP.TraceError(exc.GetType().FullName);
            }
            return result;
        }

        /// <summary>
        /// Fire-and-forget: the broker's reply is discarded with no null check or parsing, so the
        /// caller cannot tell whether deregistration was received.
        /// </summary>
        public void Deregister(DeregisterRequest request)
        {
            CBPTypes.DeregisterRequest message = Convert2ProtobufDeregisterRequest(request);
            message.Endpoint = Convert2ProtobufEndpointReference(m_Endpoint);
            message.IpAddress = m_IpAddress;
            UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.Iregistrar, CBPTypes.ControllerMethod.Deregister, message.ToByteString()));
        }

        /// <summary>
        /// Follows the same send and parse steps as Register, but tags the message
        /// ControllerMethod.Ping2 and parses the reply as Ping2Reply rather than Reply.
        /// </summary>
        public Ping2Reply Ping2(Ping2Request request)
        {
            Ping2Reply result = null;
            CBPTypes.Ping2Request message = Convert2ProtobufPing2Request(request);
            message.Endpoint = Convert2ProtobufEndpointReference(m_Endpoint);
            message.IpAddress = m_IpAddress;
            ProtobufCommon.ProtobufMessage brokerMessage = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(CBPTypes.ControllerInterface.Iregistrar, CBPTypes.ControllerMethod.Ping2, message.ToByteString()));
            if (brokerMessage == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return result;
            }
            try
            {
                // A Ping2Reply that fails to parse is logged, and null is returned just as when no
                // reply arrives, so callers cannot tell these two cases apart.
                result = Convert2CBPPing2Reply(CBPTypes.Ping2Reply.Parser.ParseFrom(brokerMessage.Data));
            }
            catch (InvalidProtocolBufferException exc)
            {
                Log.CBP.TraceError(exc.Message);
                Log.CBP.TraceError(exc.GetType().FullName);
            }
            return result;
        }
    }
}
