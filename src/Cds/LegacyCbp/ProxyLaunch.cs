/*
 * Serves launch-related calls that arrive as worker messages on a socket. The protobuf payload is
 * parsed according to the message's method and converted into the matching request type from
 * Obrotro.Cds.Protocol.Cbp. That request is passed to a launch manager built by reflection from
 * ManagerType, and the reply is converted back to protobuf, serialized and written to the same
 * socket. Converters toward the Cbp types return null for null input, while converters toward
 * protobuf return empty messages or lists. Every enum mapping falls back to a fixed default for
 * unlisted values. ManagerType is shared static state and must be set before any message is
 * processed.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Google.Protobuf;

using Obrotro.Cds.Protocol.Cbp;

namespace Obrotro.Cds.LegacyCbp {
    public class ProxyLaunch {
        /// <summary>
        /// Must name a type that implements ILaunch and has a public parameterless constructor.
        /// Activator.CreateInstance throws on a null type, and the as-cast yields null for a type
        /// that does not implement the interface.
        /// </summary>
        public static Type ManagerType { get; set; }

        /// <summary>
        /// A new manager object is created on every read of this property. Each PrepareSession,
        /// PrepareAppSession, CancelLaunch or PrepareRendezvousSession call therefore works on its
        /// own instance, and instance fields of the manager do not carry over from one request to
        /// the next.
        /// </summary>
        public static Obrotro.Cds.Protocol.Worker.ILaunch Manager {
            get {
                return Activator.CreateInstance(ManagerType) as Obrotro.Cds.Protocol.Worker.ILaunch;
            }
        }

        /// <summary>
        /// Null input gives null, so the PrepareRequest built below carries a null Ticket when the
        /// protobuf request had none.
        /// </summary>
        private static Ticket Convert2CBPTicket(CBPTypes.Ticket pbTicket) {
            if (pbTicket == null) {
                return null;
            }
            return new Ticket {
                Type = ProtobufCommon.Convert2CBPString(pbTicket.Type),
                Data = ProtobufCommon.Convert2CBPString(pbTicket.Data)
            };
        }

        /// <summary>
        /// Timeout is copied as is, while Token goes through the shared string conversion used for
        /// every string field here.
        /// </summary>
        private static ReservationToken Convert2CBPReservationToken(CBPTypes.ReservationToken pbToken) {
            if (pbToken == null) {
                return null;
            }
            return new ReservationToken {
                Token = ProtobufCommon.Convert2CBPString(pbToken.Token),
                Timeout = pbToken.Timeout
            };
        }

        /// <summary>
        /// The result starts as DottedQuad, so any protobuf value not listed in the switch also
        /// maps to DottedQuad.
        /// </summary>
        private static AddressType Convert2CBPAddressType(CBPTypes.AddressType pbAddressType) {
            AddressType addressType = AddressType.DottedQuad;
            switch (pbAddressType) {
                case CBPTypes.AddressType.DottedQuad:
                    addressType = AddressType.DottedQuad;
                    break;
                case CBPTypes.AddressType.FullyQualifiedDomainName:
                    addressType = AddressType.FullyQualifiedDomainName;
                    break;
                case CBPTypes.AddressType.Ipv6:
                    addressType = AddressType.Ipv6;
                    break;
            }
            return addressType;
        }

        /// <summary>
        /// The result list is allocated before the null check, but a null input still returns null,
        /// not an empty list. Items keep their order, and each is mapped by Convert2CBPAddressType.
        /// </summary>
        private static IList<AddressType> Convert2CBPListOfAddressType(IList<CBPTypes.AddressType> list) {
            IList<AddressType> result = new List<AddressType>();
            if (list == null) {
                return null;
            }
            for (int i = 0; i < list.Count; i++) {
                CBPTypes.AddressType item = list[i];
                result.Add(Convert2CBPAddressType(item));
            }
            return result;
        }

        /// <summary>
        /// An unset Icon is a protobuf ByteString, which defaults to empty rather than null, so
        /// Icon becomes a zero-length array. Extensions are converted by the helper in
        /// ProxyTicketing.
        /// </summary>
        private static ReverseSeamlessApp Convert2CBPReverseSeamlessApp(CBPTypes.ReverseSeamlessApp app) {
            if (app == null) {
                return null;
            }
            return new ReverseSeamlessApp {
                DisplayName = ProtobufCommon.Convert2CBPString(app.DisplayName),
                BrowserName = ProtobufCommon.Convert2CBPString(app.BrowserName),
                Description = ProtobufCommon.Convert2CBPString(app.Description),
                CommandLineExecutable = ProtobufCommon.Convert2CBPString(app.CommandLineExecutable),
                CommandLineArguments = ProtobufCommon.Convert2CBPString(app.CommandLineArguments),
                WorkingDirectory = ProtobufCommon.Convert2CBPString(app.WorkingDirectory),
                AddToStartMenu = app.AddToStartMenu,
                AddToClientDesktop = app.AddToClientDesktop,
                Icon = app.Icon.ToByteArray(),
                IconUid = app.IconUid,
                UseArbitraryParameters = app.UseArbitraryParameters,
                Extensions = ProxyTicketing.Convert2CBPListOfConfiguredFta(app.Extensions)
            };
        }

        /// <summary>
        /// As with the address-type list, null input gives null, and each element is converted in
        /// order, so a null element becomes a null entry.
        /// </summary>
        private static IList<ReverseSeamlessApp> Convert2CBPListOfReverseSeamlessApp(IList<CBPTypes.ReverseSeamlessApp> list) {
            IList<ReverseSeamlessApp> result = new List<ReverseSeamlessApp>();
            if (list == null) {
                return null;
            }
            foreach (CBPTypes.ReverseSeamlessApp item in list) {
                result.Add(Convert2CBPReverseSeamlessApp(item));
            }
            return result;
        }

        /// <summary>
        /// AppDetails is converted by ProxyTicketing, and the two string fields by the shared
        /// string conversion.
        /// </summary>
        private static ResourceDetails Convert2CBPResourceDetails(CBPTypes.ResourceDetails details) {
            if (details == null) {
                return null;
            }
            return new ResourceDetails {
                BrowserName = ProtobufCommon.Convert2CBPString(details.BrowserName),
                ResourceType = ProtobufCommon.Convert2CBPString(details.ResourceType),
                AppDetails = ProxyTicketing.Convert2CBPAppDetails(details.AppDetails)
            };
        }

        /// <summary>
        /// Builds the Cbp PrepareRequest field by field, delegating nested types to helpers in this
        /// class, ProxyRegistrar, ProxyTicketing and ProtobufCommon. The byte fields
        /// EncryptedPassword, TicketHash and LaunchRefHash become zero-length arrays when unset.
        /// LingerSessionAfterLastApp is filled from the protobuf field SessionToLingerAfterLastApp.
        /// </summary>
        public static PrepareRequest Convert2CBPPrepareRequest(CBPTypes.PrepareRequest pbRequest) {
            if (pbRequest == null) {
                return null;
            }
            PrepareRequest request = new PrepareRequest {
                Ticket = Convert2CBPTicket(pbRequest.Ticket),
                Timeout = pbRequest.Timeout,
                LaunchToken = ProtobufCommon.Convert2CBPString(pbRequest.LaunchToken),
                ReservationToken = Convert2CBPReservationToken(pbRequest.ReservationToken),
                BrokeringToken = ProtobufCommon.Convert2CBPString(pbRequest.BrokeringToken),
                DirtyWorkstationOnConnect = pbRequest.DirtyWorkstationOnConnect,
                TicketServices = ProxyRegistrar.Convert2CBPListOfServiceReference(pbRequest.TicketServices),
                AddressTypesRequested = Convert2CBPListOfAddressType(pbRequest.AddressTypesRequested),
                SessionProperties = ProtobufCommon.Convert2CBPListOfPairOfStringString(pbRequest.SessionProperties),
                Settings = ProxyTicketing.Convert2CBPSettings(pbRequest.Settings),
                Protocol = ProtobufCommon.Convert2CBPString(pbRequest.Protocol),
                ReverseSeamlessApps = Convert2CBPListOfReverseSeamlessApp(pbRequest.ReverseSeamlessApps),
                ResourceDetails = Convert2CBPResourceDetails(pbRequest.ResourceDetails),
                EncryptedPassword = pbRequest.EncryptedPassword.ToByteArray(),
                CredentialsType = ProtobufCommon.Convert2CBPString(pbRequest.CredentialsType),
                UserName = ProtobufCommon.Convert2CBPString(pbRequest.UserName),
                Domain = ProtobufCommon.Convert2CBPString(pbRequest.Domain),
                TicketHash = pbRequest.TicketHash.ToByteArray(),
                LaunchRefHash = pbRequest.LaunchRefHash.ToByteArray(),
                SessionKey = ProtobufCommon.Convert2CBPGuid(pbRequest.SessionKey),
                SessionSharingKey = ProtobufCommon.Convert2CBPString(pbRequest.SessionSharingKey),
                IsReconnect = pbRequest.IsReconnect,
                IsSessionSharingAppLaunch = pbRequest.IsSessionSharingAppLaunch,
                Messages = ProxyRegistrar.Convert2CBPListOfCommandQueueMessage(pbRequest.Messages),
                IsAnonymous = pbRequest.IsAnonymous,
                ConnectionMode = ProtobufCommon.Convert2CBPString(pbRequest.ConnectionMode),
                LingerSessionAfterLastApp = pbRequest.SessionToLingerAfterLastApp,
                DisableAnonymousAutoLogoff = pbRequest.DisableAnonymousAutoLogoff,
                TenantId = ProtobufCommon.Convert2CBPGuid(pbRequest.TenantId)
            };
            // These three fields are assigned after the initializer, with the same effect as
            // setting them inside it.
            request.UserId = ProtobufCommon.Convert2CBPString(pbRequest.UserId);
            request.SessionData = ProtobufCommon.Convert2CBPListOfPairOfStringString(pbRequest.SessionData);
            request.UserToken = ProtobufCommon.Convert2CBPString(pbRequest.UserToken);
            return request;
        }

        /// <summary>
        /// Only TicketServices is carried across; the Cbp request gets no other values from the
        /// protobuf message.
        /// </summary>
        public static PrepareAppRequest Convert2CBPPrepareAppRequest(CBPTypes.PrepareAppRequest pbRequest) {
            if (pbRequest == null) {
                return null;
            }
            return new PrepareAppRequest {
                TicketServices = ProxyRegistrar.Convert2CBPListOfServiceReference(pbRequest.TicketServices)
            };
        }

        public static CancelLaunchRequest Convert2CBPCancelLaunchRequest(CBPTypes.CancelLaunchRequest pbRequest) {
            if (pbRequest == null) {
                return null;
            }
            // LaunchTokens is assigned directly, with no per-item conversion.
            return new CancelLaunchRequest {
                LaunchTokens = pbRequest.LaunchTokens
            };
        }

        /// <summary>
        /// AddressType goes through the enum mapping, so unknown values become DottedQuad, while
        /// Ports is assigned directly.
        /// </summary>
        private static Address Convert2CBPAddress(CBPTypes.Address pbAddress) {
            if (pbAddress == null) {
                return null;
            }
            return new Address {
                AddressType = Convert2CBPAddressType(pbAddress.AddressType),
                AddressValue = ProtobufCommon.Convert2CBPString(pbAddress.AddressValue),
                Ports = pbAddress.Ports
            };
        }

        public static RendezvousRequest Convert2CBPRendezvousRequest(CBPTypes.RendezvousRequest pbRequest) {
            if (pbRequest == null) {
                return null;
            }
            // Protocol is assigned as is, unlike Token and RendezvousFqdn, which pass through the
            // string conversion.
            return new RendezvousRequest {
                Protocol = pbRequest.Protocol,
                Token = ProtobufCommon.Convert2CBPString(pbRequest.Token),
                RendezvousFqdn = ProtobufCommon.Convert2CBPString(pbRequest.RendezvousFqdn),
                RendezvousPort = pbRequest.RendezvousPort,
                VdaAddress = Convert2CBPAddress(pbRequest.VdaAddress)
            };
        }

        /// <summary>
        /// Starts as FailedPrepareResult, so a PrepareResult value missing from this switch reaches
        /// the client as a failure. For example, PrepareResult.Overloaded maps to Overloaded, but
        /// an unlisted value maps to FailedPrepareResult.
        /// </summary>
        private static CBPTypes.PrepareResult Convert2ProtobufPrepareResult(PrepareResult prepareResult) {
            CBPTypes.PrepareResult result = CBPTypes.PrepareResult.FailedPrepareResult;
            switch (prepareResult) {
                case PrepareResult.Success:
                    result = CBPTypes.PrepareResult.SuccessPrepareResult;
                    break;
                case PrepareResult.Failed:
                    result = CBPTypes.PrepareResult.FailedPrepareResult;
                    break;
                case PrepareResult.Overloaded:
                    result = CBPTypes.PrepareResult.Overloaded;
                    break;
                case PrepareResult.ReservationMismatch:
                    result = CBPTypes.PrepareResult.ReservationMismatch;
                    break;
                case PrepareResult.ProtocolMismatch:
                    result = CBPTypes.PrepareResult.ProtocolMismatch;
                    break;
                case PrepareResult.RetryReconnectRequired:
                    result = CBPTypes.PrepareResult.RetryReconnectRequired;
                    break;
                case PrepareResult.RetryReconnectNotAllowed:
                    result = CBPTypes.PrepareResult.RetryReconnectNotAllowed;
                    break;
                case PrepareResult.RetryLaunchRequestNotAllowedInRegisteredMode:
                    result = CBPTypes.PrepareResult.RetryLaunchRequestNotAllowedInRegisteredMode;
                    break;
                case PrepareResult.RetryLaunchRequestNotAllowedInUnRegisteredMode:
                    result = CBPTypes.PrepareResult.RetryLaunchRequestNotAllowedInUnRegisteredMode;
                    break;
                case PrepareResult.ConnectionModeNotSupported:
                    result = CBPTypes.PrepareResult.ConnectionModeNotSupported;
                    break;
                case PrepareResult.CredentialsTypeNotSupported:
                    result = CBPTypes.PrepareResult.CredentialsTypeNotSupported;
                    break;
                case PrepareResult.MismatchTenantOrAnonymousIds:
                    result = CBPTypes.PrepareResult.MismatchTenantOrAnonymousIds;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Mirror of Convert2CBPAddressType: DottedQuad is both the first case and the fallback.
        /// </summary>
        private static CBPTypes.AddressType Convert2ProtobufAddressType(AddressType type) {
            CBPTypes.AddressType result = CBPTypes.AddressType.DottedQuad;
            switch (type) {
                case AddressType.DottedQuad:
                    result = CBPTypes.AddressType.DottedQuad;
                    break;
                case AddressType.FullyQualifiedDomainName:
                    result = CBPTypes.AddressType.FullyQualifiedDomainName;
                    break;
                case AddressType.Ipv6:
                    result = CBPTypes.AddressType.Ipv6;
                    break;
            }
            return result;
        }

        /// <summary>
        /// A null address becomes an empty message instead of null. Protobuf repeated fields reject
        /// null elements, so the Addresses initializers in the reply converters would throw
        /// otherwise. Ports = { ... } appends every port to the new message's repeated field.
        /// </summary>
        private static CBPTypes.Address Convert2ProtobufAddress(Address address) {
            if (address == null) {
                return new CBPTypes.Address();
            }
            return new CBPTypes.Address {
                AddressType = Convert2ProtobufAddressType(address.AddressType),
                AddressValue = ProtobufCommon.Convert2ProtobufString(address.AddressValue),
                Ports = { address.Ports }
            };
        }

        /// <summary>
        /// Unlike the Cbp-side list converters, null input gives an empty list. The Addresses = {
        /// ... } collection initializers that consume this result need a non-null sequence.
        /// </summary>
        private static IList<CBPTypes.Address> Convert2ProtobufListOfAddress(IList<Address> list) {
            IList<CBPTypes.Address> result = new List<CBPTypes.Address>();
            if (list == null) {
                return result;
            }
            foreach (Address item in list) {
                result.Add(Convert2ProtobufAddress(item));
            }
            return result;
        }

        /// <summary>
        /// A null reply yields an empty PrepareReply, which still serializes. The caller then sends
        /// a zero-length payload rather than nothing.
        /// </summary>
        public static CBPTypes.PrepareReply Convert2ProtobufPrepareReply(PrepareReply reply) {
            if (reply == null) {
                return new CBPTypes.PrepareReply();
            }
            return new CBPTypes.PrepareReply {
                Result = Convert2ProtobufPrepareResult(reply.Result),
                HdxOverUdp = ProtobufCommon.Convert2ProtobufString(reply.HdxOverUdp),
                RendezvousEnabled = reply.RendezvousEnabled,
                Addresses = { Convert2ProtobufListOfAddress(reply.Addresses) }
            };
        }

        /// <summary>
        /// Result is a string here, not an enum, so it passes through the string conversion instead
        /// of an enum switch.
        /// </summary>
        public static CBPTypes.PrepareAppReply Convert2ProtobufPrepareAppReply(PrepareAppReply reply) {
            if (reply == null) {
                return new CBPTypes.PrepareAppReply();
            }
            return new CBPTypes.PrepareAppReply {
                Result = ProtobufCommon.Convert2ProtobufString(reply.Result),
                Addresses = { Convert2ProtobufListOfAddress(reply.Addresses) }
            };
        }

        /// <summary>
        /// Both branches return an empty message, so nothing from the manager's CancelLaunchReply
        /// is carried to the client.
        /// </summary>
        public static CBPTypes.CancelLaunchReply Convert2ProtobufCancelLaunchReply(CancelLaunchReply reply) {
            if (reply == null) {
                return new CBPTypes.CancelLaunchReply();
            }
            return new CBPTypes.CancelLaunchReply();
        }

        /// <summary>
        /// Only Success maps to SuccessRendezvousResult; Failed and every unlisted value give
        /// FailedRendezvousResult.
        /// </summary>
        private static CBPTypes.RendezvousResult Convert2ProtobufRendezvousResult(RendezvousResult rendezvousResult) {
            CBPTypes.RendezvousResult result = CBPTypes.RendezvousResult.FailedRendezvousResult;
            switch (rendezvousResult) {
                case RendezvousResult.Success:
                    result = CBPTypes.RendezvousResult.SuccessRendezvousResult;
                    break;
                case RendezvousResult.Failed:
                    result = CBPTypes.RendezvousResult.FailedRendezvousResult;
                    break;
            }
            return result;
        }

        public static CBPTypes.RendezvousReply Convert2ProtobufRendezvousReply(RendezvousReply reply) {
            if (reply == null) {
                return new CBPTypes.RendezvousReply();
            }
            // Only Result is carried back; a null reply gives an empty RendezvousReply.
            return new CBPTypes.RendezvousReply {
                Result = Convert2ProtobufRendezvousResult(reply.Result)
            };
        }

        /// <summary>
        /// Each of these four wrappers reads Manager, creating a fresh instance, and returns the
        /// manager's reply unchanged, including null.
        /// </summary>
        public static PrepareReply PrepareSession(PrepareRequest request) {
            return Manager.PrepareSession(request);
        }

        public static PrepareAppReply PrepareAppSession(PrepareAppRequest request) {
            return Manager.PrepareAppSession(request);
        }

        public static CancelLaunchReply CancelLaunch(CancelLaunchRequest request) {
            return Manager.CancelLaunch(request);
        }

        public static RendezvousReply PrepareRendezvousSession(RendezvousRequest request) {
            return Manager.PrepareRendezvousSession(request);
        }

        /// <summary>
        /// Each case runs the same chain: parse message.Data with the method's protobuf parser,
        /// convert to the Cbp request, call the manager, convert back, and serialize. A method not
        /// listed leaves replyBytes null, so nothing is written to the socket. An exception from
        /// parsing or from the manager propagates to the caller, skipping the send and the exit
        /// trace.
        /// </summary>
        public static void ProcessILaunchMessage(CBPTypes.ToWorkerMessage message, Socket socket) {
            BrokerAgent.Log.CBP.TraceEntry("ProcessILaunchMessage");
            byte[] replyBytes = null;
            switch (message.Method) {
                case CBPTypes.WorkerMethod.PrepareSession:
                    replyBytes = Convert2ProtobufPrepareReply(PrepareSession(Convert2CBPPrepareRequest(CBPTypes.PrepareRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;
                case CBPTypes.WorkerMethod.PrepareAppSession:
                    replyBytes = Convert2ProtobufPrepareAppReply(PrepareAppSession(Convert2CBPPrepareAppRequest(CBPTypes.PrepareAppRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;
                case CBPTypes.WorkerMethod.CancelLaunch:
                    replyBytes = Convert2ProtobufCancelLaunchReply(CancelLaunch(Convert2CBPCancelLaunchRequest(CBPTypes.CancelLaunchRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;
                case CBPTypes.WorkerMethod.PrepareRendezvousSession:
                    replyBytes = Convert2ProtobufRendezvousReply(PrepareRendezvousSession(Convert2CBPRendezvousRequest(CBPTypes.RendezvousRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;
            }
            // The reply converters never return null, so every listed method reaches this send,
            // even when the serialized reply is zero bytes long.
            if (replyBytes != null) {
                BrokerAgent.Log.CBP.TraceInformation("Sending {0} bytes to CBP Proxy.", replyBytes.Length);
                UDS.SendAll(socket, replyBytes);
            }
            BrokerAgent.Log.CBP.TraceExit("ProcessILaunchMessage");
        }
    }
}
