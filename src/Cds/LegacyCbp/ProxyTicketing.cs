/*
 * Bridges the CBP ticketing interface to the broker over protobuf. Validate, ValidateApp, GetIcons
 * and GetResourceDetails each follow the same path. They convert the CBP request into its protobuf
 * counterpart and append the service references given at construction. The bytes are wrapped in a
 * worker message tagged with the Iticketing interface and the method, and sent through
 * UDS.SendtoBroker. The reply bytes are parsed into the matching protobuf reply and converted back
 * into CBP objects. Converters toward protobuf turn a null object into an empty message.
 * Converters back to CBP map a null object to null and a null list to an empty list.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Xml;

using Google.Protobuf;

using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.Protocol.Cbp;
using Obrotro.Cds.Protocol.Controller;

using CbpCommon = Obrotro.Cds.Protocol.Cbp.Common;

namespace Obrotro.Cds.LegacyCbp
{
    /// <summary>
    /// Implements ITicketing as a client of the broker; the only state an instance holds is the
    /// service reference list.
    /// </summary>
    public class ProxyTicketing : ITicketing
    {
        /// <summary>
        /// Service references attached to every request this proxy forwards. The list is held by
        /// reference, so changes the caller makes later show up in later requests.
        /// </summary>
        private IList<ServiceReference> m_ServiceReferences;

        public ProxyTicketing(IList<ServiceReference> servicesReferences)
        {
            m_ServiceReferences = servicesReferences;
        }

        /// <summary>
        /// A null ticket yields an empty message, so the ValidateRequest initializer always
        /// receives an instance. Both string fields pass through
        /// ProtobufCommon.Convert2ProtobufString.
        /// </summary>
        public static CBPTypes.Ticket Convert2ProtobufTicket(Ticket ticket)
        {
            if (ticket == null)
                return new CBPTypes.Ticket();

            return new CBPTypes.Ticket
            {
                Type = ProtobufCommon.Convert2ProtobufString(ticket.Type),
                Data = ProtobufCommon.Convert2ProtobufString(ticket.Data)
            };
        }

        /// <summary>
        /// Copies the client's claimed connection details: the string fields go through the string
        /// converter, while RdsCalId is assigned unchanged.
        /// </summary>
        private static CBPTypes.ClientConnectionInfo Convert2ProtobufClientConnectionInfo(ClientConnectionInfo info)
        {
            if (info == null)
                return new CBPTypes.ClientConnectionInfo();

            return new CBPTypes.ClientConnectionInfo
            {
                ClientName = ProtobufCommon.Convert2ProtobufString(info.ClientName),
                ClientAddress = ProtobufCommon.Convert2ProtobufString(info.ClientAddress),
                ClientHardwareId = ProtobufCommon.Convert2ProtobufString(info.ClientHardwareID),
                RdsCalId = info.RdsCalId
            };
        }

        private static CBPTypes.ConnectionProtocol Convert2ProtobufConnectionProtocol(Protocol.Cbp.ConnectionProtocol protocol)
        {
            // Starting from Ica means any value that matches neither case below, for example an
            // out-of-range cast, still maps to Ica.
            CBPTypes.ConnectionProtocol prot = CBPTypes.ConnectionProtocol.Ica;

            switch (protocol)
            {
                case Protocol.Cbp.ConnectionProtocol.Ica:
                    prot = CBPTypes.ConnectionProtocol.Ica;
                    break;
                case Protocol.Cbp.ConnectionProtocol.Rdp:
                    prot = CBPTypes.ConnectionProtocol.Rdp;
                    break;
            }
            return prot;
        }

        /// <summary>
        /// Converts the connection details detected on the worker, including the protocol via
        /// Convert2ProtobufConnectionProtocol. A null input becomes an empty message.
        /// </summary>
        private static CBPTypes.WorkerConnectionInfo Convert2ProtobufWorkerConnectionInfo(WorkerConnectionInfo info)
        {
            if (info == null)
                return new CBPTypes.WorkerConnectionInfo();

            CBPTypes.WorkerConnectionInfo workerInfo = new CBPTypes.WorkerConnectionInfo
            {
                Protocol = Convert2ProtobufConnectionProtocol(info.Protocol),
                SessionId = ProtobufCommon.Convert2ProtobufString(info.SessionId),
                SessionStartTime = ProtobufCommon.Convert2ProtobufString(info.SessionStartTime),
                User = ProtobufCommon.Convert2ProtobufString(info.User),
                DesktopId = ProtobufCommon.Convert2ProtobufString(info.DesktopId),
                DisplayUserName = ProtobufCommon.Convert2ProtobufString(info.DisplayUserName),
                DisplayDomain = ProtobufCommon.Convert2ProtobufString(info.DisplayDomain)
            };
            // Groups is copied only when present, because adding a null sequence to a protobuf
            // repeated field throws. A null list leaves the field empty.
            if (info.Groups != null)
            {
                workerInfo.Groups.Add(info.Groups);
            }
            return workerInfo;
        }

        /// <summary>
        /// Builds the validate request from the nested converters, each of which turns a null part
        /// into an empty message. The Services field stays empty here and is filled by Validate
        /// before sending.
        /// </summary>
        public static CBPTypes.ValidateRequest Convert2ProtobufValidateRequest(ValidateRequest request)
        {
            if (request == null)
                return new CBPTypes.ValidateRequest();

            return new CBPTypes.ValidateRequest
            {
                LaunchReference = ProtobufCommon.Convert2ProtobufString(request.LaunchReference),
                Ticket = Convert2ProtobufTicket(request.Ticket),
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                LaunchToken = ProtobufCommon.Convert2ProtobufString(request.LaunchToken),
                ClaimedSessionInformation = Convert2ProtobufClientConnectionInfo(request.ClaimedSessionInformation),
                DetectedSessionInformation = Convert2ProtobufWorkerConnectionInfo(request.DetectedSessionInformation),
                SessionKey = ProtobufCommon.Convert2ProtobufGuid(request.SessionKey),
                ConnectionMode = ProtobufCommon.Convert2ProtobufString(request.ConnectionMode),
            };
        }

        /// <summary>
        /// Only WorkerId and BrowserName are carried over; Services is appended later by
        /// ValidateApp.
        /// </summary>
        public static CBPTypes.ValidateAppRequest Convert2ProtobufValidateAppRequest(ValidateAppRequest request)
        {
            if (request == null)
                return new CBPTypes.ValidateAppRequest();

            return new CBPTypes.ValidateAppRequest
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                BrowserName = ProtobufCommon.Convert2ProtobufString(request.BrowserName)
            };
        }

        public static CBPTypes.GetIconsRequest Convert2ProtobufGetIconsRequest(GetIconsRequest request)
        {
            if (request == null)
                return new CBPTypes.GetIconsRequest();

            // The collection initializer calls Add on the existing repeated field, copying every
            // entry of IconsToFetch.
            return new CBPTypes.GetIconsRequest
            {
                IconsToFetch = { request.IconsToFetch }
            };
        }

        /// <summary>
        /// Carries the same two fields as the ValidateApp request; the service references are
        /// appended by GetResourceDetails.
        /// </summary>
        public static CBPTypes.GetResourceDetailsRequest Convert2ProtobufGetResourceDetailsRequest(GetResourceDetailsRequest request)
        {
            if (request == null)
                return new CBPTypes.GetResourceDetailsRequest();

            return new CBPTypes.GetResourceDetailsRequest
            {
                WorkerId = ProtobufCommon.Convert2ProtobufString(request.WorkerId),
                BrowserName = ProtobufCommon.Convert2ProtobufString(request.BrowserName)
            };
        }

        private static Protocol.Cbp.ValidateResult Convert2CBPValidateResult(CBPTypes.ValidateResult result)
        {
            // Deny is the starting value, so a broker result outside the three handled cases is
            // treated as a denial rather than an allow.
            Protocol.Cbp.ValidateResult res = Obrotro.Cds.Protocol.Cbp.ValidateResult.Deny;

            switch (result)
            {
                case CBPTypes.ValidateResult.Allow:
                    res = Protocol.Cbp.ValidateResult.Allow;
                    break;
                case CBPTypes.ValidateResult.Deny:
                    res = Protocol.Cbp.ValidateResult.Deny;
                    break;
                case CBPTypes.ValidateResult.Unlicensed:
                    res = Protocol.Cbp.ValidateResult.Unlicensed;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Unlike the outgoing converters, a missing credentials message stays null in the CBP
        /// reply.
        /// </summary>
        private static Credentials Convert2CBPCredentials(CBPTypes.Credentials credentials)
        {
            if (credentials == null)
                return null;

            return new Credentials
            {
                Name = ProtobufCommon.Convert2CBPString(credentials.Name),
                Domain = ProtobufCommon.Convert2CBPString(credentials.Domain),
                Password = ProtobufCommon.Convert2CBPString(credentials.Password)
            };
        }

        /// <summary>
        /// Renders the protobuf settings as a TicketResolveSettings XML element. It holds
        /// LicensingResult, an optional EncryptionLevel, an empty SessionSettings/Config block, and
        /// PolicyInputValues with desktop data and session tags. The XML is first written as text
        /// with XmlWriter and then parsed, because the caller needs an XmlElement. Returns null
        /// when the reply carried no settings.
        /// </summary>
        public static XmlElement Convert2CBPSettings(CBPTypes.ValidateReplySettings settings)
        {
            if (settings == null)
                return null;

            var strB = new System.Text.StringBuilder();
            var writer = XmlWriter.Create(strB);
            // The root carries the TicketResolveSettings.xsd namespace; every element written
            // below is nested inside it until the last WriteEndElement.
            writer.WriteStartElement("TicketResolveSettings", "TicketResolveSettings.xsd");
            writer.WriteStartElement("LicensingResult");
            // Result is always written as true; only the annoyance profile comes from the
            // settings.
            writer.WriteElementString("Result", "true");
            writer.WriteElementString("AnnoyanceProfile", settings.AnnoyanceProfile);
            writer.WriteEndElement();

            // EncryptionLevel and, further down, BrokeringUserSid are written only when the
            // session is brokered.
            if (settings.IsBrokered)
                writer.WriteElementString("EncryptionLevel", settings.EncryptionLevel);

            // SessionSettings is always emitted, with an empty Config child.
            writer.WriteStartElement("SessionSettings");
            writer.WriteStartElement("Config");
            writer.WriteEndElement(); //Config element
            writer.WriteEndElement(); //SessionSettings element

            writer.WriteStartElement("PolicyInputValues");

            if (settings.IsBrokered)
                writer.WriteElementString("BrokeringUserSid", settings.BrokeringUserSid);
            writer.WriteElementString("DesktopTypeUUID", settings.DesktopTypeUUID);
            writer.WriteElementString("DesktopKind", settings.DesktopKind);
            // DesktopTags is written even when there are no tags, giving an empty element.
            writer.WriteStartElement("DesktopTags"); //DesktopTags
            foreach (var tag in settings.DesktopTags)
            {
                writer.WriteElementString("Tag", tag);
            }
            writer.WriteEndElement();
            // SessionContext appears only when at least one access tag entry exists; a null or
            // empty collection omits it entirely.
            if (settings.SessionAccessTags != null && settings.SessionAccessTags.Count != 0)
            {
                writer.WriteStartElement("SessionContext");
                foreach (CBPTypes.KeyValuePairStringList kv in settings.SessionAccessTags)
                {
                    // Keys with no values are skipped, so SessionContext can still end up empty if
                    // every entry has an empty list.
                    if (kv.Value.Count > 0)
                    {
                        writer.WriteStartElement("Tag");
                        writer.WriteAttributeString("name", kv.Key);
                        // One value becomes the Tag's text and several become Item children. For
                        // example, key a with [x] gives <Tag name="a">x</Tag>, and key b with [y,
                        // z] gives <Tag name="b"><Item>y</Item><Item>z</Item></Tag>.
                        if (kv.Value.Count > 1)
                        {
                            foreach (String val in kv.Value)
                            {
                                writer.WriteElementString("Item", val);
                            }
                        }
                        else
                        {
                            writer.WriteString(kv.Value[0]);
                        }
                        writer.WriteEndElement(); //Tag element
                    }
                }
                writer.WriteEndElement(); //Context
            }
            writer.WriteEndElement(); //PolicyInputValues element
            writer.WriteEndElement(); //TicketResolveSettings element

            // Closing flushes the writer into strB; reading the StringBuilder before this could
            // miss buffered output.
            writer.Close();

            String xmlString = strB.ToString();

            Log.CBP.TraceInformation("Validate: settings XML string is : {0}", xmlString);

            // Parsing the text yields a document whose root, the TicketResolveSettings element, is
            // what gets returned.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlString);
            return doc.DocumentElement;
        }


        /// <summary>
        /// Converts the broker's validate reply for the CBP caller. The result, credentials and
        /// settings go through the helpers above. RdsCal becomes a byte array, empty when the field
        /// is unset, and the command queue messages are converted by ProxyRegistrar.
        /// </summary>
        public static ValidateReply Convert2CBPValidateReply(CBPTypes.ValidateReply reply)
        {
            if (reply == null)
                return null;

            return new ValidateReply
            {
                ValidateResult = Convert2CBPValidateResult(reply.ValidateResult),
                Credentials = Convert2CBPCredentials(reply.Credentials),
                Settings = Convert2CBPSettings(reply.Settings),
                RequestType = ProtobufCommon.Convert2CBPString(reply.RequestType),
                RdsCal = reply.RdsCal.ToByteArray(),
                Messages = ProxyRegistrar.Convert2CBPListOfCommandQueueMessage(reply.Messages)
            };
        }

        private static Protocol.Cbp.ConfiguredFta Convert2CBPConfiguredFta(CBPTypes.ConfiguredFta configuredFta)
        {
            if (configuredFta == null)
                return null;

            return new Protocol.Cbp.ConfiguredFta
            {
                Extension = ProtobufCommon.Convert2CBPString(configuredFta.Extension),
                Description = ProtobufCommon.Convert2CBPString(configuredFta.Description),
                Handler = ProtobufCommon.Convert2CBPString(configuredFta.Handler),
                MimeType = ProtobufCommon.Convert2CBPString(configuredFta.MimeType),
                OpenArguments = ProtobufCommon.Convert2CBPString(configuredFta.OpenArguments)
            };
        }

        /// <summary>
        /// A null list yields an empty list rather than null. Null entries are converted to null
        /// elements, keeping the list's length and order.
        /// </summary>
        public static IList<Protocol.Cbp.ConfiguredFta> Convert2CBPListOfConfiguredFta(
            IList<CBPTypes.ConfiguredFta> list)
        {
            IList<Protocol.Cbp.ConfiguredFta> configuredFtaList = new List<Protocol.Cbp.ConfiguredFta>();
            if (list == null)
                return configuredFtaList;

            foreach (CBPTypes.ConfiguredFta info in list)
            {
                configuredFtaList.Add(Convert2CBPConfiguredFta(info));
            }
            return configuredFtaList;
        }

        /// <summary>
        /// Maps the application launch details. CpuPriorityLevel goes through the string converter
        /// here, and ConfiguredFtaList comes from Convert2CBPListOfConfiguredFta, so it is never
        /// null.
        /// </summary>
        private static AppLaunchInfo Convert2CBPAppLaunchInfo(CBPTypes.AppLaunchInfo info)
        {
            if (info == null)
                return null;

            return new Protocol.Cbp.AppLaunchInfo
            {
                DisplayName = ProtobufCommon.Convert2CBPString(info.DisplayName),
                AudioRequired = info.AudioRequired,
                Encryption = info.Encryption,
                WaitForPrinterCreation = info.WaitForPrinterCreation,

                CommandLineExecutable = ProtobufCommon.Convert2CBPString(info.CommandLineExecutable),
                CommandLineArguments = ProtobufCommon.Convert2CBPString(info.CommandLineArguments),
                WorkingDirectory = ProtobufCommon.Convert2CBPString(info.WorkingDirectory),
                CpuPriorityLevel = ProtobufCommon.Convert2CBPString(info.CpuPriorityLevel),
                ConfiguredFtaList = Convert2CBPListOfConfiguredFta(info.ConfiguredFtaList),
            };
        }

        /// <summary>
        /// ValidateAppResult passes through as a string. The nested launch info converts to null
        /// when the broker sent none.
        /// </summary>
        public static ValidateAppReply Convert2CBPValidateAppReply(CBPTypes.ValidateAppReply reply)
        {
            if (reply == null)
                return null;
            return new ValidateAppReply
            {
                ValidateAppResult = ProtobufCommon.Convert2CBPString(reply.ValidateAppResult),
                AppLaunchInfo = Convert2CBPAppLaunchInfo(reply.AppLaunchInfo)
            };
        }

        public static GetIconsReply Convert2CBPGetIconsReply(CBPTypes.GetIconsReply reply)
        {
            if (reply == null)
                return null;

            return new GetIconsReply
            {
                Icons = ProtobufCommon.Convert2CBPMapOfIntBytes(reply.Icons)
            };
        }

        /// <summary>
        /// Mirrors Convert2CBPAppLaunchInfo, except that CpuPriorityLevel is copied without
        /// conversion and AllowedUsers is assigned directly from the protobuf message.
        /// </summary>
        public static AppDetails Convert2CBPAppDetails(CBPTypes.AppDetails appDetails)
        {
            if (appDetails == null)
                return null;

            return new AppDetails
            {
                DisplayName = ProtobufCommon.Convert2CBPString(appDetails.DisplayName),
                AudioRequired = appDetails.AudioRequired,
                Encryption = appDetails.Encryption,
                WaitForPrinterCreation = appDetails.WaitForPrinterCreation,

                CommandLineExecutable = ProtobufCommon.Convert2CBPString(appDetails.CommandLineExecutable),
                CommandLineArguments = ProtobufCommon.Convert2CBPString(appDetails.CommandLineArguments),
                WorkingDirectory = ProtobufCommon.Convert2CBPString(appDetails.WorkingDirectory),
                CpuPriorityLevel = appDetails.CpuPriorityLevel,
                ConfiguredFtaList = Convert2CBPListOfConfiguredFta(appDetails.ConfiguredFtaList),
                AllowedUsers = appDetails.AllowedUsers
            };
        }

        public static GetResourceDetailsReply Convert2CBPGetResourceDetailsReply(CBPTypes.GetResourceDetailsReply reply)
        {
            if (reply == null)
                return null;

            return new GetResourceDetailsReply
            {
                ResourceType = ProtobufCommon.Convert2CBPString(reply.ResourceType),
                AppDetails = Convert2CBPAppDetails(reply.AppDetails)
            };
        }

        /// <summary>
        /// Sends a validate request to the broker and waits for its answer. Returns null when no
        /// message comes back or the bytes cannot be parsed as a ValidateReply; parse errors are
        /// logged rather than thrown.
        /// </summary>
        public ValidateReply Validate(ValidateRequest request)
        {
            ValidateReply reply = null;
            var req = Convert2ProtobufValidateRequest(request);
            // Every request carries this proxy's service references, converted by ProxyRegistrar
            // and appended to the repeated Services field.
            req.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));

            // The payload is tagged with the Iticketing interface and the Validate method.
            // SendtoBroker opens a new connection, sends the frame and blocks until a reply frame
            // is read or the exchange fails.
            var msg = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(
                  CBPTypes.ControllerInterface.Iticketing, CBPTypes.ControllerMethod.Validate,
                  req.ToByteString()));

            if (msg == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return reply;
            }
            // Only protobuf parse failures are caught here; reply stays null in that case and
            // other exceptions propagate.
            try
            {
                reply = Convert2CBPValidateReply(
                      CBPTypes.ValidateReply.Parser.ParseFrom(msg.Data));
            }
            catch (Google.Protobuf.InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }
            return reply;
        }

        /// <summary>
        /// Follows the same send-and-parse sequence as Validate, with the ValidateApp method tag
        /// and the ValidateAppReply parser.
        /// </summary>
        public ValidateAppReply ValidateApp(ValidateAppRequest request)
        {
            ValidateAppReply reply = null;
            var req = Convert2ProtobufValidateAppRequest(request);
            req.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));
            var msg = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(
                  CBPTypes.ControllerInterface.Iticketing, CBPTypes.ControllerMethod.ValidateApp,
                  req.ToByteString()));

            if (msg == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return reply;
            }
            try
            {
                reply = Convert2CBPValidateAppReply(
                      CBPTypes.ValidateAppReply.Parser.ParseFrom(msg.Data));
            }
            catch (Google.Protobuf.InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }
            return reply;
        }

        /// <summary>
        /// Same sequence for icons, tagged with the GetIcons method; a parse failure is logged and
        /// null is returned.
        /// </summary>
        public GetIconsReply GetIcons(GetIconsRequest request)
        {
            GetIconsReply reply = null;
            var req = Convert2ProtobufGetIconsRequest(request);
            req.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));
            var msg = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(
                  CBPTypes.ControllerInterface.Iticketing, CBPTypes.ControllerMethod.GetIcons,
                  req.ToByteString()));

            if (msg == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return reply;
            }
            try
            {
                reply = Convert2CBPGetIconsReply(
                      CBPTypes.GetIconsReply.Parser.ParseFrom(msg.Data));
            }
            catch (Google.Protobuf.InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }
            return reply;
        }

        /// <summary>
        /// Same sequence for resource details, tagged with the GetResourceDetails method; the
        /// reply's AppDetails is converted through Convert2CBPAppDetails.
        /// </summary>
        public GetResourceDetailsReply GetResourceDetails(GetResourceDetailsRequest request)
        {
            GetResourceDetailsReply reply = null;
            var req = Convert2ProtobufGetResourceDetailsRequest(request);
            req.Services.Add(ProxyRegistrar.Convert2ProtobufListOfServiceReference(m_ServiceReferences));
            var msg = UDS.SendtoBroker(ProtobufCbp.BuildWorkerMessage(
                  CBPTypes.ControllerInterface.Iticketing, CBPTypes.ControllerMethod.GetResourceDetails,
                  req.ToByteString()));

            if (msg == null)
            {
                Log.CBP.TraceInformation("Got zero byte or null reply from Broker");
                return reply;
            }
            try
            {
                reply = Convert2CBPGetResourceDetailsReply(
                      CBPTypes.GetResourceDetailsReply.Parser.ParseFrom(msg.Data));
            }
            catch (Google.Protobuf.InvalidProtocolBufferException e)
            {
                Log.CBP.TraceError(e.Message);
                Log.CBP.TraceError(e.GetType().FullName);
            }
            return reply;
        }

        public GetServiceDetailsReply GetServiceDetails(GetServiceDetailsRequest request)
        {
            return null;
        }

        public ReversePrepareSessionReply ReversePrepareSession(ReversePrepareSessionRequest request)
        {
            return null;
        }
    }
}
