/*
 * Serves query requests that arrive as protobuf worker messages from the CBP proxy.
 * ProcessIQueryAgentMessage chooses a branch from message.Method, then runs a fixed chain: it
 * parses message.Data into the matching CBPTypes request, converts that into the unqualified
 * request type, and passes it to an IQueryAgent created from ManagerType. It then converts the
 * reply back into the CBPTypes message, serializes it and writes the bytes to the socket.
 * ManagerType is the only shared state and must be set before any query runs. The converters map a
 * null object to an empty message and a null list to an empty list.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Google.Protobuf;

using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.Protocol.Worker;
using Obrotro.Cds.Protocol.Cbp;

namespace Obrotro.Cds.LegacyCbp
{
    public class ProxyQueryAgent
    {
        /// <summary>
        /// Static and shared by every caller, so one assignment decides which agent type serves all
        /// queries. If it is still null when Manager is read, Activator.CreateInstance throws
        /// ArgumentNullException.
        /// </summary>
        public static Type ManagerType { get; set; }

        /// <summary>
        /// Each read builds a new instance, so no agent state carries over from one query to the
        /// next. The type needs a public parameterless constructor. If it does not implement
        /// IQueryAgent, the `as` cast yields null and the forwarding calls below throw
        /// NullReferenceException.
        /// </summary>
        public static IQueryAgent Manager => Activator.CreateInstance(ManagerType) as IQueryAgent;

        /// <summary>
        /// The request carries no fields, so pbRequest is ignored and even a null argument yields a
        /// fresh request.
        /// </summary>
        public static QueryAllSessionsRequest Convert2CBPQueryAllSessionsRequest(CBPTypes.QueryAllSessionsRequest pbRequest)
        {
            return new QueryAllSessionsRequest();
        }

        /// <summary>
        /// A null message gives null here, and QueryUsers passes that null on to the agent
        /// unchanged; otherwise only the session keys are copied, via ProtobufCommon.
        /// </summary>
        public static QueryUsersRequest Convert2CBPQueryUsersRequest(CBPTypes.QueryUsersRequest pbRequest)
        {
            if (pbRequest == null)
            {
                return null;
            }

            return new QueryUsersRequest { SessionKeys = ProtobufCommon.Convert2CBPArrayOfGuid(pbRequest.SessionKeys) };
        }

        /// <summary>
        /// Like the all-sessions request, nothing is copied, so the argument is never read.
        /// </summary>
        public static QueryAllFtasRequest Convert2CBPQueryAllFtasRequest(CBPTypes.QueryAllFtasRequest pbRequest)
        {
            return new QueryAllFtasRequest();
        }

        /// <summary>
        /// Same as the other empty requests: a new instance regardless of pbRequest.
        /// </summary>
        public static QueryAllStartMenuShortcutsRequest Convert2CBPQueryAllStartMenuShortcutsRequest(CBPTypes.QueryAllStartMenuShortcutsRequest pbRequest)
        {
            return new QueryAllStartMenuShortcutsRequest();
        }

        /// <summary>
        /// Only ShortcutPath is copied, and the string is assigned directly rather than through
        /// Convert2ProtobufString; null input returns null.
        /// </summary>
        public static QueryStartMenuShortcutIconRequest Convert2CBPQueryStartMenuShortcutIconRequest(CBPTypes.QueryStartMenuShortcutIconRequest pbRequest)
        {
            if (pbRequest == null)
            {
                return null;
            }

            return new QueryStartMenuShortcutIconRequest { ShortcutPath = pbRequest.ShortcutPath };
        }

        /// <summary>
        /// Builds one protobuf SessionData per input element, keeping list order. A null list
        /// returns an empty list, so the caller's AddRange never receives null. Strings, GUIDs,
        /// times, durations and IP addresses go through ProtobufCommon helpers, while booleans and
        /// numeric fields such as the resolutions and IdleDuration are copied as they are.
        /// </summary>
        private static IList<CBPTypes.SessionData> Convert2ProtobufListOfSessionData(IList<SessionData> sessions)
        {
            IList<CBPTypes.SessionData> pbCollection = new List<CBPTypes.SessionData>();

            if (sessions == null)
            {
                return pbCollection;
            }

            foreach (SessionData session in sessions)
            {
                CBPTypes.SessionData pbSessionData = new CBPTypes.SessionData
                {
                    SessionKey = ProtobufCommon.Convert2ProtobufGuid(session.SessionKey),
                    SessionSharingKey = ProtobufCommon.Convert2ProtobufString(session.SessionSharingKey),
                    Protocol = ProtobufCommon.Convert2ProtobufString(session.Protocol),
                    IsBrokered = session.IsBrokered,
                    ConnectionState = ProtobufCommon.Convert2ProtobufString(session.ConnectionState),
                    PreLogoff = session.PreLogoff,
                    AppState = ProtobufCommon.Convert2ProtobufString(session.AppState),
                    AppStateDuration = ProtobufCommon.Convert2ProtobufTimeSpan(session.AppStateDuration),
                    UserSid = ProtobufCommon.Convert2ProtobufString(session.UserSid),
                    DisplayUserName = ProtobufCommon.Convert2ProtobufString(session.DisplayUserName),
                    DisplayDomain = ProtobufCommon.Convert2ProtobufString(session.DisplayDomain),
                    LogonTime = ProtobufCommon.Convert2ProtobufDateTime(session.LogonTime),
                    ClientIp = ProtobufCommon.Convert2ProtobufIPAddress(session.ClientIp),
                    ConnectedViaIp = ProtobufCommon.Convert2ProtobufIPAddress(session.ConnectedViaIp),
                    ClientName = ProtobufCommon.Convert2ProtobufString(session.ClientName),
                    ClientHardwareId = session.ClientHardwareId,
                    ClientProductId = session.ClientProductId,
                    ClientVersion = ProtobufCommon.Convert2ProtobufString(session.ClientVersion),
                    ClientBuildNumber = ProtobufCommon.Convert2ProtobufString(session.ClientBuildNumber),
                    EncryptionLevel = session.EncryptionLevel,
                    DisplayHorizontalResolution = session.DisplayHorizontalResolution,
                    DisplayVerticalResolution = session.DisplayVerticalResolution,
                    IsAnonymous = session.IsAnonymous,
                    ConnectionMode = ProtobufCommon.Convert2ProtobufString(session.ConnectionMode),
                    SessionToken = ProtobufCommon.CopyToProtobufByteString(session.SessionToken),
                    TenantId = ProtobufCommon.Convert2ProtobufGuid(session.TenantId),
                    UserId = ProtobufCommon.Convert2ProtobufString(session.UserId),
                    IdleDuration = session.IdleDuration,
                };
                // Applications is filled after the initializer by adding the converted map into
                // the new message's own Applications field.
                pbSessionData.Applications.Add(ProxyNotifyBroker.Convert2ProtobufMapOfStringSessionApplication(session.Applications));
                pbCollection.Add(pbSessionData);
            }

            return pbCollection;
        }

        /// <summary>
        /// A null reply becomes an empty message with default fields. It still serializes and is
        /// sent, as a zero-length payload.
        /// </summary>
        public static CBPTypes.QueryAllSessionsReply Convert2ProtobufQueryAllSessionsReply(QueryAllSessionsReply reply)
        {
            if (reply == null)
            {
                return new CBPTypes.QueryAllSessionsReply();
            }

            CBPTypes.QueryAllSessionsReply pbReply = new CBPTypes.QueryAllSessionsReply
            {
                QueryResult = ProtobufCommon.Convert2ProtobufString(reply.QueryResult),
                SequenceNumber = reply.SequenceNumber,
            };
            // SessionData is a repeated field, so the converted list is appended to it rather than
            // assigned.
            pbReply.SessionData.AddRange(Convert2ProtobufListOfSessionData(reply.SessionData));
            // RdsCals is filled the same way, from an int-keyed map that ProtobufCommon converts.
            pbReply.RdsCals.Add(ProtobufCommon.Convert2ProtobufMapOfIntBytes(reply.RdsCals));
            return pbReply;
        }

        /// <summary>
        /// Only QueryResult is carried over, and it is assigned without the string helper used
        /// elsewhere; a null reply yields an empty message.
        /// </summary>
        public static CBPTypes.QueryUsersReply Convert2ProtobufQueryUsersReply(QueryUsersReply reply)
        {
            if (reply == null)
            {
                return new CBPTypes.QueryUsersReply();
            }

            return new CBPTypes.QueryUsersReply { QueryResult = reply.QueryResult };
        }

        /// <summary>
        /// A null entry becomes an empty FtaFileType rather than null, so the list built from these
        /// results never holds a null element. That matters because a protobuf repeated field
        /// throws on null items.
        /// </summary>
        private static CBPTypes.FtaFileType Convert2ProtobufFtaFileType(FtaFileType type)
        {
            if (type == null)
            {
                return new CBPTypes.FtaFileType();
            }

            return new CBPTypes.FtaFileType
            {
                Name = ProtobufCommon.Convert2ProtobufString(type.Name),
                Description = ProtobufCommon.Convert2ProtobufString(type.Description),
                Open = ProtobufCommon.Convert2ProtobufString(type.Open),
                OpenExecutable = ProtobufCommon.Convert2ProtobufString(type.OpenExecutable),
                OpenArgs = ProtobufCommon.Convert2ProtobufString(type.OpenArgs),
                Edit = ProtobufCommon.Convert2ProtobufString(type.Edit),
                EditExecutable = ProtobufCommon.Convert2ProtobufString(type.EditExecutable),
                EditArgs = ProtobufCommon.Convert2ProtobufString(type.EditArgs),
                Print = ProtobufCommon.Convert2ProtobufString(type.Print),
                PrintTo = ProtobufCommon.Convert2ProtobufString(type.PrintTo),
            };
        }

        /// <summary>
        /// A null list gives an empty list. Each element is converted in order, and null elements
        /// come back as empty messages.
        /// </summary>
        private static IList<CBPTypes.FtaFileType> Convert2ProtobufListOfFtaFileType(IList<FtaFileType> list)
        {
            IList<CBPTypes.FtaFileType> pbCollection = new List<CBPTypes.FtaFileType>();

            if (list == null)
            {
                return pbCollection;
            }

            foreach (FtaFileType item in list)
            {
                pbCollection.Add(Convert2ProtobufFtaFileType(item));
            }

            return pbCollection;
        }

        /// <summary>
        /// Same null rule as the file-type converter. FileTypes is filled through the collection
        /// initializer, which adds the converted list to the repeated field, so nested file types
        /// come across in their original order.
        /// </summary>
        private static CBPTypes.FtaExtension Convert2ProtobufFtaExtension(FtaExtension fta)
        {
            if (fta == null)
            {
                return new CBPTypes.FtaExtension();
            }

            return new CBPTypes.FtaExtension
            {
                ExtensionName = ProtobufCommon.Convert2ProtobufString(fta.ExtensionName),
                ContentType = ProtobufCommon.Convert2ProtobufString(fta.ContentType),
                PerceivedType = ProtobufCommon.Convert2ProtobufString(fta.PerceivedType),
                FileTypes = { Convert2ProtobufListOfFtaFileType(fta.FileTypes) }
            };
        }

        /// <summary>
        /// Mirrors the file-type list converter: null list to empty list, and null items to empty
        /// messages.
        /// </summary>
        private static IList<CBPTypes.FtaExtension> Convert2ProtobufListOfFtaExtension(IList<FtaExtension> list)
        {
            IList<CBPTypes.FtaExtension> pbCollection = new List<CBPTypes.FtaExtension>();

            if (list == null)
            {
                return pbCollection;
            }

            foreach (FtaExtension item in list)
            {
                pbCollection.Add(Convert2ProtobufFtaExtension(item));
            }

            return pbCollection;
        }

        /// <summary>
        /// Null reply to empty message; otherwise the extensions, with their nested file types, are
        /// added to the repeated Extensions field.
        /// </summary>
        public static CBPTypes.QueryAllFtasReply Convert2ProtobufQueryAllFtasReply(QueryAllFtasReply reply)
        {
            if (reply == null)
            {
                return new CBPTypes.QueryAllFtasReply();
            }

            return new CBPTypes.QueryAllFtasReply { Extensions = { Convert2ProtobufListOfFtaExtension(reply.Extensions) } };
        }

        /// <summary>
        /// A null shortcut becomes an empty message, which keeps nulls out of the repeated
        /// Shortcuts field. Each string passes through Convert2ProtobufString.
        /// </summary>
        private static CBPTypes.StartMenuShortcut Convert2ProtobufStartMenuShortcut(StartMenuShortcut shortcut)
        {
            if (shortcut == null)
            {
                return new CBPTypes.StartMenuShortcut();
            }

            return new CBPTypes.StartMenuShortcut
            {
                Description = ProtobufCommon.Convert2ProtobufString(shortcut.Description),
                DisplayName = ProtobufCommon.Convert2ProtobufString(shortcut.DisplayName),
                CommandLineExecutable = ProtobufCommon.Convert2ProtobufString(shortcut.CommandLineExecutable),
                CommandLineArguments = ProtobufCommon.Convert2ProtobufString(shortcut.CommandLineArguments),
                WorkingDirectory = ProtobufCommon.Convert2ProtobufString(shortcut.WorkingDirectory),
                ShortcutPath = ProtobufCommon.Convert2ProtobufString(shortcut.ShortcutPath),
            };
        }

        /// <summary>
        /// Converts in order. A null list yields an empty one, so the reply's Shortcuts is then
        /// empty rather than failing.
        /// </summary>
        private static IList<CBPTypes.StartMenuShortcut> Convert2ProtobufListOfStartMenuShortcut(IList<StartMenuShortcut> list)
        {
            IList<CBPTypes.StartMenuShortcut> pbCollection = new List<CBPTypes.StartMenuShortcut>();

            if (list == null)
            {
                return pbCollection;
            }

            foreach (StartMenuShortcut item in list)
            {
                pbCollection.Add(Convert2ProtobufStartMenuShortcut(item));
            }

            return pbCollection;
        }

        /// <summary>
        /// Null reply to empty message, otherwise every shortcut is added to Shortcuts.
        /// </summary>
        public static CBPTypes.QueryAllStartMenuShortcutsReply Convert2ProtobufQueryAllStartMenuShortcutsReply(QueryAllStartMenuShortcutsReply reply)
        {
            if (reply == null)
            {
                return new CBPTypes.QueryAllStartMenuShortcutsReply();
            }

            return new CBPTypes.QueryAllStartMenuShortcutsReply { Shortcuts = { Convert2ProtobufListOfStartMenuShortcut(reply.Shortcuts) } };
        }

        /// <summary>
        /// Only the icon bytes are carried over, copied into a ByteString through ProtobufCommon.
        /// </summary>
        public static CBPTypes.QueryStartMenuShortcutIconReply Convert2ProtobufQueryStartMenuShortcutIconReply(QueryStartMenuShortcutIconReply reply)
        {
            if (reply == null)
            {
                return new CBPTypes.QueryStartMenuShortcutIconReply();
            }

            return new CBPTypes.QueryStartMenuShortcutIconReply { Icon = ProtobufCommon.CopyToProtobufByteString(reply.Icon) };
        }

        /// <summary>
        /// Each of these forwarders reads Manager once, so every call runs on a newly created agent
        /// and fails at once if ManagerType is unset.
        /// </summary>
        public static QueryAllSessionsReply QueryAllSessions(QueryAllSessionsRequest request)
        {
            return Manager.QueryAllSessions(request);
        }

        public static QueryUsersReply QueryUsers(QueryUsersRequest request)
        {
            return Manager.QueryUsers(request);
        }

        public static QueryAllFtasReply QueryAllFtas(QueryAllFtasRequest request)
        {
            return Manager.QueryAllFtas(request);
        }

        public static QueryAllStartMenuShortcutsReply QueryAllStartMenuShortcuts(QueryAllStartMenuShortcutsRequest request)
        {
            return Manager.QueryAllStartMenuShortcuts(request);
        }

        public static QueryStartMenuShortcutIconReply QueryStartMenuShortcutIcon(QueryStartMenuShortcutIconRequest request)
        {
            return Manager.QueryStartMenuShortcutIcon(request);
        }

        /// <summary>
        /// Handles one message: parse, convert, query, convert back, serialize, send. Any
        /// exception, such as a protobuf parse error from ParseFrom or a failure inside the agent,
        /// leaves the method before TraceExit and before anything is written to the socket.
        /// </summary>
        public static void ProcessIQueryAgentMessage(CBPTypes.ToWorkerMessage message, Socket socket)
        {
            Log.CBP.TraceEntry();

            // Stays null only when no case matches, which is the signal used below to skip
            // sending.
            byte[] byteMessage = null;
            // Methods other than the five listed fall through the switch untouched, so they get no
            // reply at all.
            switch (message.Method)
            {
                case CBPTypes.WorkerMethod.QueryAllSessions:
                    // The whole round trip happens in one expression. For example, a
                    // QueryAllSessions message with empty Data parses to an empty request, the
                    // agent's reply is converted, and the resulting bytes are sent.
                    byteMessage = Convert2ProtobufQueryAllSessionsReply(QueryAllSessions(Convert2CBPQueryAllSessionsRequest(CBPTypes.QueryAllSessionsRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;
                case CBPTypes.WorkerMethod.QueryUsers:
                    byteMessage = Convert2ProtobufQueryUsersReply(QueryUsers(Convert2CBPQueryUsersRequest(CBPTypes.QueryUsersRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;
                case CBPTypes.WorkerMethod.QueryAllFtas:
                    byteMessage = Convert2ProtobufQueryAllFtasReply(QueryAllFtas(Convert2CBPQueryAllFtasRequest(CBPTypes.QueryAllFtasRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;
                case CBPTypes.WorkerMethod.QueryAllStartMenuShortcuts:
                    byteMessage = Convert2ProtobufQueryAllStartMenuShortcutsReply(QueryAllStartMenuShortcuts(Convert2CBPQueryAllStartMenuShortcutsRequest(CBPTypes.QueryAllStartMenuShortcutsRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;
                case CBPTypes.WorkerMethod.QueryStartMenuShortcutIcon:
                    byteMessage = Convert2ProtobufQueryStartMenuShortcutIconReply(QueryStartMenuShortcutIcon(Convert2CBPQueryStartMenuShortcutIconRequest(CBPTypes.QueryStartMenuShortcutIconRequest.Parser.ParseFrom(message.Data)))).ToByteArray();
                    break;
            }

            // A null or empty reply still serializes to a zero-length array, which is not null, so
            // it is sent. Only unmatched methods skip the send.
            if (byteMessage != null)
            {
                Log.CBP.TraceInformation("Sending {0} bytes to CBP Proxy.", byteMessage.Length);
                // The serialized reply is written on the same socket the request came from.
                UDS.SendAll(socket, byteMessage);
            }

            Log.CBP.TraceExit();
        }
    }
}
