/*
 * Translates configuration pushes from the CBP proxy, which arrive as protobuf messages, into the
 * Cbp protocol types. It hands them to a configuration manager and maps the manager's result back
 * into a protobuf reply. ProcessIConfigurationMessage drives the path: it parses the payload as a
 * CBPTypes.SetRequest and converts it through Convert2CBPSetRequest and its helpers for worker
 * settings, policies and protocol settings. It then calls Set on a manager created from
 * ManagerType, and converts, serializes and writes the result to the socket. ManagerType is static
 * state shared by every call and must be assigned before any message is processed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Obrotro.Cds.LegacyCbp.CBPTypes;
using Obrotro.Cds.Protocol.Cbp;
using Google.Protobuf;
using System.Xml;
using Cbp = Obrotro.Cds.Protocol.Cbp;

namespace Obrotro.Cds.LegacyCbp
{
    using PolicyScope = Obrotro.Cds.Protocol.Cbp.PolicyScope;
    using PolicyDefinition = Obrotro.Cds.Protocol.Cbp.PolicyDefinition;
    using WorkerSettings = Obrotro.Cds.Protocol.Cbp.WorkerSettings;
    using ProtocolSettings = Obrotro.Cds.Protocol.Cbp.ProtocolSettings;
    using SetRequest = Obrotro.Cds.Protocol.Cbp.SetRequest;
    using XmlElement = System.Xml.XmlElement;

    public class ProxyConfiguration
    {
        /// <summary>
        /// Concrete type whose instances serve configuration requests. Manager reads it on every
        /// access, so it must name a type with a public parameterless constructor that implements
        /// IConfiguration.
        /// </summary>
        public static Type ManagerType
        {
            get;
            set;
        }

        /// <summary>
        /// Each read builds a fresh instance through Activator, so no manager state carries over
        /// between calls. The as cast yields null when ManagerType does not implement
        /// IConfiguration.
        /// </summary>
        public static Obrotro.Cds.Protocol.Worker.IConfiguration Manager
        {
            get
            {
                return Activator.CreateInstance(ManagerType) as Obrotro.Cds.Protocol.Worker.IConfiguration;
            }
        }

        /// <summary>
        /// Maps the legacy scope enum onto the Cbp enum case by case. A value matching none of the
        /// three cases keeps the initial Both.
        /// </summary>
        private static PolicyScope Convert2CBPPolicyScope(CBPTypes.PolicyScope scope)
        {
            PolicyScope policyScope = PolicyScope.Both;
            switch (scope)
            {
                case CBPTypes.PolicyScope.Both:
                {
                    policyScope = PolicyScope.Both;
                    break;
                }
                case CBPTypes.PolicyScope.Computer:
                {
                    policyScope = PolicyScope.Computer;
                    break;
                }
                case CBPTypes.PolicyScope.User:
                {
                    policyScope = PolicyScope.User;
                    break;
                }
            }

            return policyScope;
        }

        /// <summary>
        /// A null definition yields null, and Convert2CBPListOfPolicyDefinition adds that null to
        /// its output in the same slot. Otherwise the id goes through ProtobufCommon's Guid
        /// conversion, and the policy data is copied out of the protobuf ByteString into a byte
        /// array.
        /// </summary>
        private static PolicyDefinition Convert2CBPPolicyDefinition(CBPTypes.PolicyDefinition policyDefinition)
        {
            if (policyDefinition == null)
            {
                return null;
            }

            return new PolicyDefinition()
            {
                Id = ProtobufCommon.Convert2CBPGuid(policyDefinition.Id),
                Name = policyDefinition.Name,
                Priority = policyDefinition.Priority,
                Scope = Convert2CBPPolicyScope(policyDefinition.Scope),
                PolicyData = policyDefinition.PolicyData.ToByteArray()
            };
        }

        /// <summary>
        /// A null input list gives an empty list, not null. Otherwise items are converted in order,
        /// one output per input, and a null item becomes a null entry.
        /// </summary>
        public static IList<PolicyDefinition> Convert2CBPListOfPolicyDefinition(IList<CBPTypes.PolicyDefinition> policyDefinitions)
        {
            IList<PolicyDefinition> out_PolicyDefinitions = new List<PolicyDefinition>();

            if (policyDefinitions == null)
            {
                return out_PolicyDefinitions;
            }
            else
            {
                foreach (var item in policyDefinitions)
                {
                    out_PolicyDefinitions.Add(Convert2CBPPolicyDefinition(item));
                }
                return out_PolicyDefinitions;
            }

        }

        /// <summary>
        /// Null worker settings give null. Most fields are copied directly, but some go through
        /// converters: Guids, the tag array, the broker version and the controller group lists pass
        /// through ProtobufCommon, and policy rules are copied out as bytes. Policies go through
        /// Convert2CBPListOfPolicyDefinition, so a null policy list arrives as an empty list.
        /// </summary>
        public static WorkerSettings Convert2CBPWorkerSettings(CBPTypes.WorkerSettings worker)
        {
            if (worker == null)
            {
                return null;
            }

            return new Cbp.WorkerSettings()
            {
                ProductEdition = worker.ProductEdition,
                ProductLicenseName = worker.ProductLicenseName,
                LicensingModel = worker.LicensingModel,
                LicenseBurnInDate = worker.LicenseBurnInDate,
                HasValidLicense = worker.HasValidLicense,
                LicenseServerName = worker.LicenseServerName,
                LicenseServerPort = worker.LicenseServerPort,
                PolicyRules = worker.PolicyRules.ToByteArray(),
                CurrentPolicyRuleVersion = worker.CurrentPolicyRuleVersion,
                DesktopTypeUuid = ProtobufCommon.Convert2CBPGuid(worker.DesktopTypeUuid),
                DesktopKind = worker.DesktopKind,
                DesktopTags = ProtobufCommon.Convert2CBPArrayOfGuid(worker.DesktopTags),
                DesktopGroupName = worker.DesktopGroupName,
                DesktopGroupId = worker.DesktopGroupId,
                FarmName = worker.FarmName,
                FarmId = worker.FarmId,
                BrokerVersion = ProtobufCommon.Convert2CBPVersion(worker.BrokerVersion),
                DesktopCatalogName = worker.DesktopCatalogName,
                DesktopCatalogId = worker.DesktopCatalogId,
                Policies = Convert2CBPListOfPolicyDefinition(worker.Policies),
                HypervisorConnectionName = worker.HypervisorConnectionName,
                HypervisorConnectionId = worker.HypervisorConnectionId,
                AssignmentType = worker.AssignmentType,
                Controllers = worker.Controllers,
                ControllerSids = worker.ControllerSids,
                ImageOutOfDate = worker.ImageOutOfDate,
                ControllerGroups = ProtobufCommon.Convert2CBPListOfListOfString(worker.ControllerGroups),
                DefinedFeatures = worker.DefinedFeatures,
                EnabledFeatures = worker.EnabledFeatures,
                LogonType = worker.LogonType,
            };
        }
        
        static XmlElement Convert2CBPProtocolSettingsSetting(Obrotro.Cds.LegacyCbp.CBPTypes.XmlElement setting)
        {
            StringBuilder builder = new StringBuilder();
            XmlWriter writer = XmlWriter.Create(builder);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(builder.ToString());
            return xmlDoc.DocumentElement;
        }
        /// <summary>
        /// Null input gives null. Only the protocol name is carried over, via ProtobufCommon's
        /// string conversion, and Settings is left null in the result.
        /// </summary>
        static ProtocolSettings Convert2CBPProtocolSettings(Obrotro.Cds.LegacyCbp.CBPTypes.ProtocolSettings protocolSetting)
        {
            if (protocolSetting == null)
            {
                return null;
            }

            return new Cbp.ProtocolSettings()
            {
                ProtocolName = ProtobufCommon.Convert2CBPString(protocolSetting.ProtocolName),
                Settings = null,
            };
        }

        /// <summary>
        /// Unlike the policy list conversion, a null or empty input returns null instead of an
        /// empty list, so consumers of the SetRequest must handle a null ProtocolSettings. A
        /// non-empty input yields one entry per item, in order.
        /// </summary>
        public static IList<ProtocolSettings> Convert2CBPListOfProtocolSettings(IList<Obrotro.Cds.LegacyCbp.CBPTypes.ProtocolSettings> protocolSettings)
        {
            IList<ProtocolSettings> result = new List<ProtocolSettings>();
            if((protocolSettings == null)|| (protocolSettings.Count == 0))
            {
                return null;
            }

            foreach (var memberSetting in protocolSettings)
            {
                result.Add(Convert2CBPProtocolSettings(memberSetting));
            }
            return result;
        }

        /// <summary>
        /// Assembles the Cbp request from its converted parts and passes ControllerCapabilities
        /// through unchanged. Example: if the legacy request has no protocol settings and its
        /// worker settings have a null policy list, the result has ProtocolSettings null and
        /// Policies as an empty list.
        /// </summary>
        public static SetRequest Convert2CBPSetRequest(Obrotro.Cds.LegacyCbp.CBPTypes.SetRequest setRequest)
        {

            return new SetRequest()
            {
                WorkerSettings = Convert2CBPWorkerSettings(setRequest.WorkerSettings),
                ProtocolSettings = Convert2CBPListOfProtocolSettings(setRequest.ProtocolSettings),
                ControllerCapabilities = setRequest.ControllerCapabilities,
            };
        }

        /// <summary>
        /// Maps the Cbp set result onto the protobuf enum and wraps it in a SetResultMsg. Success
        /// becomes SuccessSetResult, the other three listed cases keep their names, and any other
        /// value leaves Default in the reply.
        /// </summary>
        public static CBPTypes.SetResultMsg Convert2ProtobufSetResult(Obrotro.Cds.Protocol.Cbp.SetResult reply)
        {

            CBPTypes.SetResult result = CBPTypes.SetResult.Default;
            switch (reply)
            {
                case Obrotro.Cds.Protocol.Cbp.SetResult.Success:
                {
                    result = CBPTypes.SetResult.SuccessSetResult;
                    break;
                }
                case Obrotro.Cds.Protocol.Cbp.SetResult.Rejected:
                {
                    result = CBPTypes.SetResult.Rejected;
                    break;
                }
                case Obrotro.Cds.Protocol.Cbp.SetResult.DeniedByLocalPolicy:
                {
                    result = CBPTypes.SetResult.DeniedByLocalPolicy;
                    break;
                }
                case Obrotro.Cds.Protocol.Cbp.SetResult.InvalidFormat:
                {
                    result = CBPTypes.SetResult.InvalidFormat;
                    break;
                }
            }


            return new CBPTypes.SetResultMsg()
            {
                Result = result,
            };
        }

        /// <summary>
        /// Forwards to a newly created manager. If ManagerType is unset, Activator throws while
        /// reading Manager, before Set runs.
        /// </summary>
        public static Obrotro.Cds.Protocol.Cbp.SetResult Set(Obrotro.Cds.Protocol.Cbp.SetRequest request)
        {
            return Manager.Set(request);
        }

        /// <summary>
        /// Handles one message from the CBP proxy on the given socket. Only WorkerMethod.Set
        /// produces a reply. For any other method the reply stays null, nothing is written back,
        /// and entry and exit are still traced.
        /// </summary>
        public static void ProcessIConfigurationMessage(ToWorkerMessage message, System.Net.Sockets.Socket socket)
        {
            BrokerAgent.Log.CBP.TraceEntry();
            Byte[] reply = null;
            switch (message.Method)
            {
                case WorkerMethod.Set:
                    {
                        // Runs in a fixed order: parse, convert, call the manager, convert back,
                        // serialize. Any exception from these steps leaves this method with
                        // nothing sent.
                        reply = Convert2ProtobufSetResult(Set(Convert2CBPSetRequest(CBPTypes.SetRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                        break;
                    }
            }

            if (reply != null)
            {
                BrokerAgent.Log.CBP.TraceInformation("ProcessIConfigurationMessage: Sending {0} bytes to CBP Proxy.", reply.Length);
                // Reached only when a reply was produced; the whole serialized SetResultMsg is
                // passed to UDS.SendAll.
                UDS.SendAll(socket, reply);
            }
            BrokerAgent.Log.CBP.TraceExit();
        }
    }
}
