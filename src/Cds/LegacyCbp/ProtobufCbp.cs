/*
 * Dispatches protobuf messages from the broker to the static handler of the worker interface each
 * one names, and wraps outgoing payloads in controller messages. ParseToWorkerMessage switches on
 * the message's Interface field and passes both the message and the caller's socket to the
 * matching handler class. BuildWorkerMessage traces the interface and method and returns a new
 * ToControllerMessage holding them with the payload, without sending it.
 */
using Obrotro.Cds.BrokerAgent.Log;
using Obrotro.Cds.LegacyCbp.CBPTypes;
using Google.Protobuf;
using Google.Protobuf.Collections;
using System.Net.Sockets;

namespace Obrotro.Cds.LegacyCbp
{
    public class ProtobufCbp
    {
        public static void ParseToWorkerMessage(ToWorkerMessage message, Socket socket)
        {
            CBP.TraceInformation("ProtobufCbp.ParseToWorkerMessage: Got {0} message from Broker.", message.Interface.ToString());

            switch (message.Interface)
            {
                case WorkerInterface.Iconfiguration:
                    ProxyConfiguration.ProcessIConfigurationMessage(message, socket);
                    break;
                case WorkerInterface.IdynamicDataQuery:
                    ProxyDynamicDataQuery.ProcessIDynamicDataQueryMessage(message, socket);
                    break;
                case WorkerInterface.Ilaunch:
                    ProxyLaunch.ProcessILaunchMessage(message, socket);
                    break;
                case WorkerInterface.IqueryAgent:
                    ProxyQueryAgent.ProcessIQueryAgentMessage(message, socket);
                    break;
                case WorkerInterface.IsessionManager:
                    ProxySessionManager.ProcessISessionManagerMessage(message, socket);
                    break;
                // An interface with no case here is traced as an error, and the message is dropped
                // without any reply.
                default:
                    CBP.TraceError("ProtobufCbp.ParseToWorkerMessage: Interface: {0} not in Worker.", message.Interface.ToString());
                    break;
            }
        }

        public static ToControllerMessage BuildWorkerMessage(ControllerInterface controllerInterface,
            ControllerMethod controllerMethod,
            ByteString data)
        {
            CBP.TraceInformation("ProtobufCbp.BuildWorkerMessage: Build message interface: {0}, method: {1}, send to Broker.", controllerInterface.ToString(), controllerMethod.ToString());

            // The ByteString is stored as given; callers build it, for example with
            // ProtobufCommon.CopyToProtobufByteString.
            return new ToControllerMessage()
            {
                Interface = controllerInterface,
                Method = controllerMethod,
                Data = data
            };
        }
    }
}
