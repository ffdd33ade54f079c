/*
 * Acts as the worker-side IDynamicDataSink that relays change notifications to the broker. Notify
 * converts the Cbp request into a protobuf NotifyRequest and attaches the service references given
 * at construction. It sends the request as a Notify worker message through UDS.SendtoBroker and
 * parses the broker's answer back into a Cbp NotifyReply.
 */
using System.Collections.Generic;
using Google.Protobuf;
using Obrotro.Cds.LegacyCbp.CBPTypes;
using Obrotro.Cds.Protocol.Cbp;
using Obrotro.Cds.Protocol.Controller;
using Obrotro.Cds.Protocol;
using Cbp = Obrotro.Cds.Protocol.Cbp;

namespace Obrotro.Cds.LegacyCbp
{
    using ServiceReference = Obrotro.Cds.Protocol.Cbp.ServiceReference;
    using NotifyRequest = Obrotro.Cds.LegacyCbp.CBPTypes.NotifyRequest;
    using NotifyReply = Obrotro.Cds.LegacyCbp.CBPTypes.NotifyReply;
    public class ProxyDynamicDataSink : IDynamicDataSink
    {
        /// <summary>
        /// Service references supplied to the constructor and attached to every outgoing
        /// notification; the list is stored as given, not copied.
        /// </summary>
        private IList<ServiceReference> m_ServiceReferences;

        public ProxyDynamicDataSink(IList<ServiceReference> servicesReferences)
        {
            this.m_ServiceReferences = servicesReferences;
        }

        /// <summary>
        /// A null request becomes an empty NotifyRequest, so Notify can still attach its services
        /// and send it.
        /// </summary>
        public static NotifyRequest Convert2ProtobufNotifyRequest(Cbp.NotifyRequest request)
        {
            if (request == null)
            {
                return new NotifyRequest();
            }

            return new NotifyRequest()
            {
                QueryId = ProtobufCommon.Convert2ProtobufString(request.QueryId),
                ControllerData = ProtobufCommon.Convert2ProtobufString(request.ControllerData),
                TimeStamp = ProtobufCommon.Convert2ProtobufString(request.TimeStamp),
                PreviousTimeStamp = ProtobufCommon.Convert2ProtobufString(request.PreviousTimeStamp),
                Properties = { ProtobufCommon.Convert2ProtobufListOfPairOfStringString(request.Properties) },
            };
        }

        /// <summary>
        /// Null gives null; otherwise the cancel flag and keep-alive period are passed to the
        /// NotifyReply constructor.
        /// </summary>
        public static Cbp.NotifyReply Convert2CBPNotifyReply(CBPTypes.NotifyReply reply)
        {
            if (reply == null)
            {
                return null;
            }

            return new Obrotro.Cds.Protocol.Cbp.NotifyReply(reply.CancelRegistration, reply.KeepAlivePeriod);
        }

        /// <summary>
        /// Returns null when the broker sends nothing back or when its payload fails to parse as a
        /// NotifyReply. Parse errors are logged with their message and exception type and are not
        /// rethrown.
        /// </summary>
        public Obrotro.Cds.Protocol.Cbp.NotifyReply Notify(Obrotro.Cds.Protocol.Cbp.NotifyRequest request)
        {
            Obrotro.Cds.Protocol.Cbp.NotifyReply reply = null;

            NotifyRequest pbRequest = Convert2ProtobufNotifyRequest(request);
            // Services are appended here on every call because Convert2ProtobufNotifyRequest does
            // not fill them.
            pbRequest.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(this.m_ServiceReferences));
            ProtobufCommon.ProtobufMessage resultMessage = 
                UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(ControllerInterface.IdynamicDataSink, ControllerMethod.Notify, pbRequest.ToByteString()));

            if (resultMessage == null)
            {
                BrokerAgent.Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return reply;
            }

            try
            {
                reply = Convert2CBPNotifyReply(NotifyReply.Parser.ParseFrom(resultMessage.Data));
            }
            catch (InvalidProtocolBufferException ex)
            {
                BrokerAgent.Log.CBP.TraceError(ex.Message);
                BrokerAgent.Log.CBP.TraceError(ex.GetType().FullName);
            }
            return reply;
        }

    }
}
