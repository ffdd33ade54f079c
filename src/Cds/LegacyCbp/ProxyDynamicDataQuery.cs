/*
 * Serves dynamic data queries from the CBP proxy. ProcessIDynamicDataQueryMessage parses the
 * payload as a CBPTypes.GetRequest, converts it to the Cbp GetRequest and calls Get on a manager
 * instantiated from ManagerType. It then converts the Cbp reply back to a protobuf GetReply,
 * serializes it and writes it to the socket. Sink service references are converted by
 * ProxyRegistrar and strings by ProtobufCommon. ManagerType is shared static state and must be set
 * before any query arrives.
 */
using Obrotro.Cds.Protocol.Cbp;
using System;
using Google.Protobuf;
using Obrotro.Cds.LegacyCbp.CBPTypes;
using Obrotro.Cds.Protocol;
using Cbp = Obrotro.Cds.Protocol.Cbp;

namespace Obrotro.Cds.LegacyCbp
{
    public class ProxyDynamicDataQuery
    {
        public static Type ManagerType
        {
            get;
            set;
        }

        /// <summary>
        /// A new IDynamicDataQuery instance is created on every read, so nothing is kept across
        /// queries.
        /// </summary>
        public static Obrotro.Cds.Protocol.Worker.IDynamicDataQuery Manager
        {
            get
            {
                return Activator.CreateInstance(ManagerType) as Obrotro.Cds.Protocol.Worker.IDynamicDataQuery;
            }
        }

        /// <summary>
        /// A null expression stays null; otherwise the property collection is assigned as it is,
        /// with no conversion.
        /// </summary>
        private static Cbp.QueryExpression Convert2CBPQueryExpression(Obrotro.Cds.LegacyCbp.CBPTypes.QueryExpression query)
        {
            if (query == null)

            {
                return null;
            }

            return new Cbp.QueryExpression()
            {
                Properties = query.Properties,
            };
        }

        /// <summary>
        /// A null request gives null. String fields pass through ProtobufCommon and sink services
        /// through ProxyRegistrar, while the three timing values are copied unchanged.
        /// </summary>
        public static Cbp.GetRequest Convert2CBPGetRequest(Obrotro.Cds.LegacyCbp.CBPTypes.GetRequest pbRequest)
        {
           
            if (pbRequest == null)
            {
                return null;
            }

            return new Cbp.GetRequest()
            {
                Query = Convert2CBPQueryExpression(pbRequest.Query),
                QueryId = ProtobufCommon.Convert2CBPString(pbRequest.QueryId),
                ControllerData = ProtobufCommon.Convert2CBPString(pbRequest.ControllerData),
                StartFromTimestamp = ProtobufCommon.Convert2CBPString(pbRequest.StartFromTimestamp),
                SinkServices = ProxyRegistrar.Convert2CBPListOfServiceReference(pbRequest.SinkServices),
                KeepAlivePeriod = pbRequest.KeepAlivePeriod,
                CallbackDelay = pbRequest.CallbackDelay,
                MinimumDelayBetweenCallbacks = pbRequest.MinimumDelayBetweenCallbacks,     
            };          
        }

        /// <summary>
        /// Unlike the request direction, a null reply becomes an empty GetReply rather than null,
        /// so the caller always has a message to serialize.
        /// </summary>
        public static CBPTypes.GetReply Convert2ProtobufGetReply(Cbp.GetReply reply)
        {
            if (reply == null)
            {
                return new CBPTypes.GetReply();
            }

            return new CBPTypes.GetReply()
            {
                Timestamp = ProtobufCommon.Convert2ProtobufString(reply.Timestamp),
                Properties = { ProtobufCommon.Convert2ProtobufListOfPairOfStringString(reply.Properties) },
            };
        }

        public static Cbp.GetReply Get(Cbp.GetRequest request)
        {
            return Manager.Get(request);
        }

        /// <summary>
        /// Only WorkerMethod.Get produces bytes to send; for other methods nothing is written to
        /// the socket.
        /// </summary>
        public static void ProcessIDynamicDataQueryMessage(ToWorkerMessage message, System.Net.Sockets.Socket socket)
        {
            BrokerAgent.Log.CBP.TraceEntry();
            Byte[] reply = null;
            switch (message.Method)
            {
                case WorkerMethod.Get:
                    {
                        reply = Convert2ProtobufGetReply(Get(Convert2CBPGetRequest(CBPTypes.GetRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                        break;
                    }
            }

            if (reply != null)
            {
                BrokerAgent.Log.CBP.TraceInformation("Sending {0} bytes to CBP Proxy.", reply.Length);
                UDS.SendAll(socket, reply);
            }
            BrokerAgent.Log.CBP.TraceExit();
        }
    }
}
