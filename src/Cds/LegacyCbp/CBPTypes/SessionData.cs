/*
 * Holds one session record as a protocol buffer message with 29 numbered fields: session keys,
 * connection state, user identity, client details, display size, a token, a tenant and idle time.
 * It also keeps any unrecognised fields. Bytes come in through the static Parser, which builds an
 * empty instance and fills it with MergeFrom(CodedInputStream). Bytes go out through WriteTo, and
 * its length prefixes rely on CalculateSize counting exactly what WriteTo emits. All methods share
 * the private backing fields, where "", false, 0 or null marks a field as unset and keeps it off
 * the wire. Clone, Equals, GetHashCode and both MergeFrom overloads walk the same field list, so a
 * new field must be added to each of them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using Google.Protobuf.Collections;
using Google.Protobuf;
namespace Obrotro.Cds.LegacyCbp.CBPTypes
{
    #region Messages
    /// <summary>
    /// Implements IMessage&lt;SessionData&gt;, so the protobuf runtime can parse, write, size,
    /// merge, compare and describe instances. All message state lives in the private fields below.
    /// </summary>
    public sealed class SessionData : pb::IMessage<SessionData> {
        /// <summary>
        /// One shared parser for the type. Its factory returns a fresh empty SessionData, which the
        /// runtime then fills through MergeFrom(CodedInputStream), so each parse starts from
        /// default values.
        /// </summary>
        private static readonly pb::MessageParser<SessionData> _parser = new pb::MessageParser<SessionData>(() => new SessionData());
        /// <summary>
        /// Stays null until the stream parser meets a tag with no case in its switch. WriteTo,
        /// CalculateSize and GetHashCode check for null before touching it, and the retained
        /// entries are written back out after the known fields.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<SessionData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Takes entry 90 of the reflection descriptor's message list. That index has to match
            // this message's position in the list, or reflection and JSON formatting would
            // describe a different type.
            get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[90]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public SessionData() {
        }

        /// <summary>
        /// Deep copy. Nested messages and the map are cloned, so edits to those parts of the copy
        /// do not reach the original. Strings, ints, bools and the ByteString token are immutable
        /// and are assigned directly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public SessionData(SessionData other) : this() {
            // Message fields may be null, meaning unset, so each one is cloned only when present.
            // A null stays null and does not become an empty instance, which would otherwise
            // serialize as a zero-length field.
            sessionKey_ = other.sessionKey_ != null ? other.sessionKey_.Clone() : null;
            sessionSharingKey_ = other.sessionSharingKey_;
            protocol_ = other.protocol_;
            isBrokered_ = other.isBrokered_;
            connectionState_ = other.connectionState_;
            preLogoff_ = other.preLogoff_;
            appState_ = other.appState_;
            appStateDuration_ = other.appStateDuration_ != null ? other.appStateDuration_.Clone() : null;
            // applications_ is readonly and initialised at declaration, so it is never null here
            // and is cloned without a check.
            applications_ = other.applications_.Clone();
            userSid_ = other.userSid_;
            displayUserName_ = other.displayUserName_;
            displayDomain_ = other.displayDomain_;
            logonTime_ = other.logonTime_ != null ? other.logonTime_.Clone() : null;
            clientIp_ = other.clientIp_ != null ? other.clientIp_.Clone() : null;
            connectedViaIp_ = other.connectedViaIp_ != null ? other.connectedViaIp_.Clone() : null;
            clientName_ = other.clientName_;
            clientHardwareId_ = other.clientHardwareId_;
            clientProductId_ = other.clientProductId_;
            clientVersion_ = other.clientVersion_;
            clientBuildNumber_ = other.clientBuildNumber_;
            encryptionLevel_ = other.encryptionLevel_;
            displayHorizontalResolution_ = other.displayHorizontalResolution_;
            displayVerticalResolution_ = other.displayVerticalResolution_;
            isAnonymous_ = other.isAnonymous_;
            connectionMode_ = other.connectionMode_;
            sessionToken_ = other.sessionToken_;
            tenantId_ = other.tenantId_ != null ? other.tenantId_.Clone() : null;
            userId_ = other.userId_;
            idleDuration_ = other.idleDuration_;
            // Unknown fields are copied as well, so the clone serializes to the same bytes as the
            // source.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public SessionData Clone() {
            return new SessionData(this);
        }

        /// <summary>
        /// Field 1 is a nested message from this namespace, not System.Guid. A null value is unset
        /// and is neither written nor hashed, but any non-null instance, even an empty one, is
        /// written as tag 10 plus a length.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid SessionKey {
            get { return sessionKey_; }
            // Unlike the string setters there is no null check, because null is the legitimate
            // unset state for message fields.
            set {
                sessionKey_ = value;
            }
        }

        /// <summary>
        /// Field numbers fix the wire tags as (number &lt;&lt; 3) | wire type. Field 1 as a
        /// length-delimited message gives 1*8+2 = 10, the value matched in
        /// MergeFrom(CodedInputStream).
        /// </summary>
        public const int SessionKeyFieldNumber = 1;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid sessionKey_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string SessionSharingKey {
            get { return sessionSharingKey_; }
            set {
                // CheckNotNull throws ArgumentNullException on null. Every string setter does
                // this, so string fields are never null and the Length checks in WriteTo,
                // CalculateSize, GetHashCode and MergeFrom need no null guards. Assign "" to clear
                // a field.
                sessionSharingKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int SessionSharingKeyFieldNumber = 2;
        /// <summary>
        /// An empty string is the unset default and is skipped on write, so a receiver cannot tell
        /// "" apart from an absent field.
        /// </summary>
        private string sessionSharingKey_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Protocol {
            get { return protocol_; }
            set {
                protocol_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int ProtocolFieldNumber = 3;
        private string protocol_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsBrokered {
            get { return isBrokered_; }
            set {
                isBrokered_ = value;
            }
        }

        /// <summary>
        /// Field 4 is a varint bool with tag 4*8+0 = 32. Only true is written, as byte 32 followed
        /// by byte 1.
        /// </summary>
        public const int IsBrokeredFieldNumber = 4;
        private bool isBrokered_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ConnectionState {
            get { return connectionState_; }
            set {
                connectionState_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int ConnectionStateFieldNumber = 5;
        private string connectionState_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool PreLogoff {
            get { return preLogoff_; }
            set {
                preLogoff_ = value;
            }
        }

        public const int PreLogoffFieldNumber = 6;
        private bool preLogoff_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string AppState {
            get { return appState_; }
            set {
                appState_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int AppStateFieldNumber = 7;
        private string appState_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.TimeSpan AppStateDuration {
            get { return appStateDuration_; }
            set {
                appStateDuration_ = value;
            }
        }

        public const int AppStateDurationFieldNumber = 8;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.TimeSpan appStateDuration_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::MapField<string, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication> Applications {
            get { return applications_; }
        }

        public const int ApplicationsFieldNumber = 9;
        /// <summary>
        /// Codec for map field 9. Each entry is written as a nested record under tag 9*8+2 = 74.
        /// The record holds the string key as its field 1 (tag 10) and the SessionApplication value
        /// as its field 2 (tag 18), which is read back with that type's parser.
        /// </summary>
        private static readonly pbc::MapField<string, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication>.Codec _map_applications_codec
            = new pbc::MapField<string, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication.Parser), 74);
        /// <summary>
        /// Always present and starts empty. An empty map writes nothing and adds nothing to
        /// CalculateSize.
        /// </summary>
        private readonly pbc::MapField<string, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication> applications_ = new pbc::MapField<string, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication>();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string UserSid {
            get { return userSid_; }
            set {
                userSid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int UserSidFieldNumber = 10;
        private string userSid_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DisplayUserName {
            get { return displayUserName_; }
            set {
                displayUserName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int DisplayUserNameFieldNumber = 11;
        private string displayUserName_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DisplayDomain {
            get { return displayDomain_; }
            set {
                displayDomain_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int DisplayDomainFieldNumber = 12;
        private string displayDomain_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime LogonTime {
            get { return logonTime_; }
            set {
                logonTime_ = value;
            }
        }

        public const int LogonTimeFieldNumber = 13;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime logonTime_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress ClientIp {
            get { return clientIp_; }
            set {
                clientIp_ = value;
            }
        }

        public const int ClientIpFieldNumber = 14;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress clientIp_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress ConnectedViaIp {
            get { return connectedViaIp_; }
            set {
                connectedViaIp_ = value;
            }
        }

        public const int ConnectedViaIpFieldNumber = 15;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress connectedViaIp_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ClientName {
            get { return clientName_; }
            set {
                clientName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Fields 16 and up need a two-byte tag. Field 16 as a string gives 16*8+2 = 130, which is
        /// written as the varint bytes 130, 1 and read back as the single tag value 130.
        /// </summary>
        public const int ClientNameFieldNumber = 16;
        private string clientName_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ClientHardwareId {
            get { return clientHardwareId_; }
            set {
                clientHardwareId_ = value;
            }
        }

        public const int ClientHardwareIdFieldNumber = 17;
        private int clientHardwareId_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ClientProductId {
            get { return clientProductId_; }
            set {
                clientProductId_ = value;
            }
        }

        public const int ClientProductIdFieldNumber = 18;
        private int clientProductId_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ClientVersion {
            get { return clientVersion_; }
            set {
                clientVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int ClientVersionFieldNumber = 19;
        private string clientVersion_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ClientBuildNumber {
            get { return clientBuildNumber_; }
            set {
                clientBuildNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int ClientBuildNumberFieldNumber = 20;
        private string clientBuildNumber_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EncryptionLevel {
            get { return encryptionLevel_; }
            set {
                encryptionLevel_ = value;
            }
        }

        public const int EncryptionLevelFieldNumber = 21;
        private int encryptionLevel_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int DisplayHorizontalResolution {
            get { return displayHorizontalResolution_; }
            set {
                displayHorizontalResolution_ = value;
            }
        }

        public const int DisplayHorizontalResolutionFieldNumber = 22;
        private int displayHorizontalResolution_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int DisplayVerticalResolution {
            get { return displayVerticalResolution_; }
            set {
                displayVerticalResolution_ = value;
            }
        }

        public const int DisplayVerticalResolutionFieldNumber = 23;
        private int displayVerticalResolution_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsAnonymous {
            get { return isAnonymous_; }
            set {
                isAnonymous_ = value;
            }
        }

        public const int IsAnonymousFieldNumber = 24;
        private bool isAnonymous_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ConnectionMode {
            get { return connectionMode_; }
            set {
                connectionMode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int ConnectionModeFieldNumber = 25;
        private string connectionMode_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pb::ByteString SessionToken {
            get { return sessionToken_; }
            set {
                sessionToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int SessionTokenFieldNumber = 26;
        /// <summary>
        /// Starts as ByteString.Empty, not null, so SessionToken.Length can always be read.
        /// </summary>
        private pb::ByteString sessionToken_ = pb::ByteString.Empty;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid TenantId {
            get { return tenantId_; }
            set {
                tenantId_ = value;
            }
        }

        public const int TenantIdFieldNumber = 27;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid tenantId_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string UserId {
            get { return userId_; }
            set {
                userId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int UserIdFieldNumber = 28;
        private string userId_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int IdleDuration {
            get { return idleDuration_; }
            set {
                idleDuration_ = value;
            }
        }

        public const int IdleDurationFieldNumber = 29;
        private int idleDuration_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as SessionData);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(SessionData other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!object.Equals(SessionKey, other.SessionKey)) return false;
            if (SessionSharingKey != other.SessionSharingKey) return false;
            if (Protocol != other.Protocol) return false;
            if (IsBrokered != other.IsBrokered) return false;
            if (ConnectionState != other.ConnectionState) return false;
            if (PreLogoff != other.PreLogoff) return false;
            if (AppState != other.AppState) return false;
            if (!object.Equals(AppStateDuration, other.AppStateDuration)) return false;
            if (!Applications.Equals(other.Applications)) return false;
            if (UserSid != other.UserSid) return false;
            if (DisplayUserName != other.DisplayUserName) return false;
            if (DisplayDomain != other.DisplayDomain) return false;
            if (!object.Equals(LogonTime, other.LogonTime)) return false;
            if (!object.Equals(ClientIp, other.ClientIp)) return false;
            if (!object.Equals(ConnectedViaIp, other.ConnectedViaIp)) return false;
            if (ClientName != other.ClientName) return false;
            if (ClientHardwareId != other.ClientHardwareId) return false;
            if (ClientProductId != other.ClientProductId) return false;
            if (ClientVersion != other.ClientVersion) return false;
            if (ClientBuildNumber != other.ClientBuildNumber) return false;
            if (EncryptionLevel != other.EncryptionLevel) return false;
            if (DisplayHorizontalResolution != other.DisplayHorizontalResolution) return false;
            if (DisplayVerticalResolution != other.DisplayVerticalResolution) return false;
            if (IsAnonymous != other.IsAnonymous) return false;
            if (ConnectionMode != other.ConnectionMode) return false;
            // ByteString overloads != to compare contents, so two tokens holding the same bytes
            // are equal even when they are different instances.
            if (SessionToken != other.SessionToken) return false;
            if (!object.Equals(TenantId, other.TenantId)) return false;
            if (UserId != other.UserId) return false;
            if (IdleDuration != other.IdleDuration) return false;
            // Unknown fields take part as well, so two messages with identical known fields but
            // different retained unknown data are unequal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            if (sessionKey_ != null) hash ^= SessionKey.GetHashCode();
            if (SessionSharingKey.Length != 0) hash ^= SessionSharingKey.GetHashCode();
            if (Protocol.Length != 0) hash ^= Protocol.GetHashCode();
            if (IsBrokered != false) hash ^= IsBrokered.GetHashCode();
            if (ConnectionState.Length != 0) hash ^= ConnectionState.GetHashCode();
            if (PreLogoff != false) hash ^= PreLogoff.GetHashCode();
            if (AppState.Length != 0) hash ^= AppState.GetHashCode();
            if (appStateDuration_ != null) hash ^= AppStateDuration.GetHashCode();
            // The map is hashed unconditionally because it is never null.
            hash ^= Applications.GetHashCode();
            if (UserSid.Length != 0) hash ^= UserSid.GetHashCode();
            if (DisplayUserName.Length != 0) hash ^= DisplayUserName.GetHashCode();
            if (DisplayDomain.Length != 0) hash ^= DisplayDomain.GetHashCode();
            if (logonTime_ != null) hash ^= LogonTime.GetHashCode();
            if (clientIp_ != null) hash ^= ClientIp.GetHashCode();
            if (connectedViaIp_ != null) hash ^= ConnectedViaIp.GetHashCode();
            if (ClientName.Length != 0) hash ^= ClientName.GetHashCode();
            if (ClientHardwareId != 0) hash ^= ClientHardwareId.GetHashCode();
            if (ClientProductId != 0) hash ^= ClientProductId.GetHashCode();
            if (ClientVersion.Length != 0) hash ^= ClientVersion.GetHashCode();
            if (ClientBuildNumber.Length != 0) hash ^= ClientBuildNumber.GetHashCode();
            if (EncryptionLevel != 0) hash ^= EncryptionLevel.GetHashCode();
            if (DisplayHorizontalResolution != 0) hash ^= DisplayHorizontalResolution.GetHashCode();
            if (DisplayVerticalResolution != 0) hash ^= DisplayVerticalResolution.GetHashCode();
            if (IsAnonymous != false) hash ^= IsAnonymous.GetHashCode();
            if (ConnectionMode.Length != 0) hash ^= ConnectionMode.GetHashCode();
            if (SessionToken.Length != 0) hash ^= SessionToken.GetHashCode();
            if (tenantId_ != null) hash ^= TenantId.GetHashCode();
            if (UserId.Length != 0) hash ^= UserId.GetHashCode();
            if (IdleDuration != 0) hash ^= IdleDuration.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            // Renders the message as JSON text through the protobuf diagnostic formatter, for
            // logging and debugging rather than for exchange.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            if (sessionKey_ != null) {
                // Tag 10 comes first. WriteMessage then writes a length taken from the nested
                // message's own CalculateSize, followed by its bytes.
                output.WriteRawTag(10);
                output.WriteMessage(SessionKey);
            }
            if (SessionSharingKey.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(SessionSharingKey);
            }
            if (Protocol.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(Protocol);
            }
            if (IsBrokered != false) {
                output.WriteRawTag(32);
                output.WriteBool(IsBrokered);
            }
            if (ConnectionState.Length != 0) {
                output.WriteRawTag(42);
                output.WriteString(ConnectionState);
            }
            if (PreLogoff != false) {
                output.WriteRawTag(48);
                output.WriteBool(PreLogoff);
            }
            if (AppState.Length != 0) {
                output.WriteRawTag(58);
                output.WriteString(AppState);
            }
            if (appStateDuration_ != null) {
                output.WriteRawTag(66);
                output.WriteMessage(AppStateDuration);
            }
            // The map writes its own entries, one tag-74 record per key, and writes nothing when
            // empty. It sits between fields 8 and 10 to keep the ascending order.
            applications_.WriteTo(output, _map_applications_codec);
            if (UserSid.Length != 0) {
                output.WriteRawTag(82);
                output.WriteString(UserSid);
            }
            if (DisplayUserName.Length != 0) {
                output.WriteRawTag(90);
                output.WriteString(DisplayUserName);
            }
            if (DisplayDomain.Length != 0) {
                output.WriteRawTag(98);
                output.WriteString(DisplayDomain);
            }
            if (logonTime_ != null) {
                output.WriteRawTag(106);
                output.WriteMessage(LogonTime);
            }
            if (clientIp_ != null) {
                output.WriteRawTag(114);
                output.WriteMessage(ClientIp);
            }
            if (connectedViaIp_ != null) {
                output.WriteRawTag(122);
                output.WriteMessage(ConnectedViaIp);
            }
            if (ClientName.Length != 0) {
                // Two-byte tag for field 16: (16 << 3) | 2 = 130, varint-encoded as 130 then 1.
                output.WriteRawTag(130, 1);
                output.WriteString(ClientName);
            }
            if (ClientHardwareId != 0) {
                // Field 17 is a varint: (17 << 3) | 0 = 136, encoded as 136, 1.
                output.WriteRawTag(136, 1);
                output.WriteInt32(ClientHardwareId);
            }
            if (ClientProductId != 0) {
                output.WriteRawTag(144, 1);
                output.WriteInt32(ClientProductId);
            }
            if (ClientVersion.Length != 0) {
                output.WriteRawTag(154, 1);
                output.WriteString(ClientVersion);
            }
            if (ClientBuildNumber.Length != 0) {
                output.WriteRawTag(162, 1);
                output.WriteString(ClientBuildNumber);
            }
            if (EncryptionLevel != 0) {
                output.WriteRawTag(168, 1);
                output.WriteInt32(EncryptionLevel);
            }
            if (DisplayHorizontalResolution != 0) {
                output.WriteRawTag(176, 1);
                output.WriteInt32(DisplayHorizontalResolution);
            }
            if (DisplayVerticalResolution != 0) {
                output.WriteRawTag(184, 1);
                output.WriteInt32(DisplayVerticalResolution);
            }
            if (IsAnonymous != false) {
                output.WriteRawTag(192, 1);
                output.WriteBool(IsAnonymous);
            }
            if (ConnectionMode.Length != 0) {
                output.WriteRawTag(202, 1);
                output.WriteString(ConnectionMode);
            }
            if (SessionToken.Length != 0) {
                // Field 26 holds bytes: (26 << 3) | 2 = 210, encoded as 210, 1. WriteBytes then
                // prefixes the token with its length.
                output.WriteRawTag(210, 1);
                output.WriteBytes(SessionToken);
            }
            if (tenantId_ != null) {
                output.WriteRawTag(218, 1);
                output.WriteMessage(TenantId);
            }
            if (UserId.Length != 0) {
                output.WriteRawTag(226, 1);
                output.WriteString(UserId);
            }
            if (IdleDuration != 0) {
                output.WriteRawTag(232, 1);
                output.WriteInt32(IdleDuration);
            }
            // Retained unknown fields go last, unchanged, so data this class does not model
            // survives a parse-and-write cycle.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            if (sessionKey_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(SessionKey);
            }
            if (SessionSharingKey.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(SessionSharingKey);
            }
            if (Protocol.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Protocol);
            }
            if (IsBrokered != false) {
                // A bool always encodes as one byte, so tag plus value is a fixed 1 + 1.
                size += 1 + 1;
            }
            if (ConnectionState.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnectionState);
            }
            if (PreLogoff != false) {
                size += 1 + 1;
            }
            if (AppState.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(AppState);
            }
            if (appStateDuration_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(AppStateDuration);
            }
            // The map computes its own size, including each entry's tag and length, so no tag byte
            // is added here.
            size += applications_.CalculateSize(_map_applications_codec);
            if (UserSid.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(UserSid);
            }
            if (DisplayUserName.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayUserName);
            }
            if (DisplayDomain.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayDomain);
            }
            if (logonTime_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(LogonTime);
            }
            if (clientIp_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClientIp);
            }
            if (connectedViaIp_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(ConnectedViaIp);
            }
            if (ClientName.Length != 0) {
                // From field 16 onward the tag costs 2 bytes, matching the two-byte WriteRawTag
                // calls in WriteTo.
                size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientName);
            }
            if (ClientHardwareId != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(ClientHardwareId);
            }
            if (ClientProductId != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(ClientProductId);
            }
            if (ClientVersion.Length != 0) {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientVersion);
            }
            if (ClientBuildNumber.Length != 0) {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientBuildNumber);
            }
            if (EncryptionLevel != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(EncryptionLevel);
            }
            if (DisplayHorizontalResolution != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(DisplayHorizontalResolution);
            }
            if (DisplayVerticalResolution != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(DisplayVerticalResolution);
            }
            if (IsAnonymous != false) {
                size += 2 + 1;
            }
            if (ConnectionMode.Length != 0) {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(ConnectionMode);
            }
            if (SessionToken.Length != 0) {
                // ComputeBytesSize counts the length prefix plus the bytes, so a 20-byte token
                // gives 2 + (1 + 20) = 23.
                size += 2 + pb::CodedOutputStream.ComputeBytesSize(SessionToken);
            }
            if (tenantId_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(TenantId);
            }
            if (UserId.Length != 0) {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(UserId);
            }
            if (IdleDuration != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(IdleDuration);
            }
            if (_unknownFields != null) {
                // Unknown fields add their own encoded size, the same bytes WriteTo copies out.
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(SessionData other) {
            if (other == null) {
                return;
            }
            // When both sides have a SessionKey, the keys are merged field by field rather than
            // replaced, so fields set only in this key survive.
            if (other.sessionKey_ != null) {
                if (sessionKey_ == null) {
                    sessionKey_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid();
                }
                SessionKey.MergeFrom(other.SessionKey);
            }
            if (other.SessionSharingKey.Length != 0) {
                // Assigning through the property re-runs the null check, although the value is
                // already known to be non-empty here.
                SessionSharingKey = other.SessionSharingKey;
            }
            if (other.Protocol.Length != 0) {
                Protocol = other.Protocol;
            }
            if (other.IsBrokered != false) {
                IsBrokered = other.IsBrokered;
            }
            if (other.ConnectionState.Length != 0) {
                ConnectionState = other.ConnectionState;
            }
            if (other.PreLogoff != false) {
                PreLogoff = other.PreLogoff;
            }
            if (other.AppState.Length != 0) {
                AppState = other.AppState;
            }
            if (other.appStateDuration_ != null) {
                if (appStateDuration_ == null) {
                    appStateDuration_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.TimeSpan();
                }
                AppStateDuration.MergeFrom(other.AppStateDuration);
            }
            // Copies every entry of other's map into this one, so keys present only in this map
            // stay.
            applications_.Add(other.applications_);
            if (other.UserSid.Length != 0) {
                UserSid = other.UserSid;
            }
            if (other.DisplayUserName.Length != 0) {
                DisplayUserName = other.DisplayUserName;
            }
            if (other.DisplayDomain.Length != 0) {
                DisplayDomain = other.DisplayDomain;
            }
            if (other.logonTime_ != null) {
                if (logonTime_ == null) {
                    logonTime_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime();
                }
                LogonTime.MergeFrom(other.LogonTime);
            }
            if (other.clientIp_ != null) {
                if (clientIp_ == null) {
                    clientIp_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress();
                }
                ClientIp.MergeFrom(other.ClientIp);
            }
            if (other.connectedViaIp_ != null) {
                if (connectedViaIp_ == null) {
                    connectedViaIp_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress();
                }
                ConnectedViaIp.MergeFrom(other.ConnectedViaIp);
            }
            if (other.ClientName.Length != 0) {
                ClientName = other.ClientName;
            }
            if (other.ClientHardwareId != 0) {
                ClientHardwareId = other.ClientHardwareId;
            }
            if (other.ClientProductId != 0) {
                ClientProductId = other.ClientProductId;
            }
            if (other.ClientVersion.Length != 0) {
                ClientVersion = other.ClientVersion;
            }
            if (other.ClientBuildNumber.Length != 0) {
                ClientBuildNumber = other.ClientBuildNumber;
            }
            if (other.EncryptionLevel != 0) {
                EncryptionLevel = other.EncryptionLevel;
            }
            if (other.DisplayHorizontalResolution != 0) {
                DisplayHorizontalResolution = other.DisplayHorizontalResolution;
            }
            if (other.DisplayVerticalResolution != 0) {
                DisplayVerticalResolution = other.DisplayVerticalResolution;
            }
            if (other.IsAnonymous != false) {
                IsAnonymous = other.IsAnonymous;
            }
            if (other.ConnectionMode.Length != 0) {
                ConnectionMode = other.ConnectionMode;
            }
            if (other.SessionToken.Length != 0) {
                SessionToken = other.SessionToken;
            }
            if (other.tenantId_ != null) {
                if (tenantId_ == null) {
                    tenantId_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid();
                }
                TenantId.MergeFrom(other.TenantId);
            }
            if (other.UserId.Length != 0) {
                UserId = other.UserId;
            }
            if (other.IdleDuration != 0) {
                IdleDuration = other.IdleDuration;
            }
            // Unknown fields from both sides are combined rather than replaced.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Tags with no case are stored in _unknownFields instead of being dropped,
                        // so WriteTo emits them again. This includes a known field number arriving
                        // with an unexpected wire type, since the switch matches the full tag.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // The nested message is created only on the first tag 10. A later tag 10
                        // reads into the same instance, merging the two encodings.
                        if (sessionKey_ == null) {
                            sessionKey_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid();
                        }
                        input.ReadMessage(sessionKey_);
                        break;
                    }
                    case 18: {
                        SessionSharingKey = input.ReadString();
                        break;
                    }
                    case 26: {
                        Protocol = input.ReadString();
                        break;
                    }
                    case 32: {
                        IsBrokered = input.ReadBool();
                        break;
                    }
                    case 42: {
                        ConnectionState = input.ReadString();
                        break;
                    }
                    case 48: {
                        PreLogoff = input.ReadBool();
                        break;
                    }
                    case 58: {
                        AppState = input.ReadString();
                        break;
                    }
                    case 66: {
                        if (appStateDuration_ == null) {
                            appStateDuration_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.TimeSpan();
                        }
                        input.ReadMessage(appStateDuration_);
                        break;
                    }
                    case 74: {
                        // Each tag-74 record carries one key/value entry, decoded with the map
                        // codec. A key that appears twice ends up with the later value.
                        applications_.AddEntriesFrom(input, _map_applications_codec);
                        break;
                    }
                    case 82: {
                        UserSid = input.ReadString();
                        break;
                    }
                    case 90: {
                        DisplayUserName = input.ReadString();
                        break;
                    }
                    case 98: {
                        DisplayDomain = input.ReadString();
                        break;
                    }
                    case 106: {
                        if (logonTime_ == null) {
                            logonTime_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime();
                        }
                        input.ReadMessage(logonTime_);
                        break;
                    }
                    case 114: {
                        if (clientIp_ == null) {
                            clientIp_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress();
                        }
                        input.ReadMessage(clientIp_);
                        break;
                    }
                    case 122: {
                        if (connectedViaIp_ == null) {
                            connectedViaIp_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress();
                        }
                        input.ReadMessage(connectedViaIp_);
                        break;
                    }
                    case 130: {
                        // Tag 130 arrives as one decoded value even though it took two bytes on
                        // the wire.
                        ClientName = input.ReadString();
                        break;
                    }
                    case 136: {
                        // ReadInt32 accepts the ten-byte form written for negatives and keeps the
                        // low 32 bits, so a negative ClientHardwareId round-trips.
                        ClientHardwareId = input.ReadInt32();
                        break;
                    }
                    case 144: {
                        ClientProductId = input.ReadInt32();
                        break;
                    }
                    case 154: {
                        ClientVersion = input.ReadString();
                        break;
                    }
                    case 162: {
                        ClientBuildNumber = input.ReadString();
                        break;
                    }
                    case 168: {
                        EncryptionLevel = input.ReadInt32();
                        break;
                    }
                    case 176: {
                        DisplayHorizontalResolution = input.ReadInt32();
                        break;
                    }
                    case 184: {
                        DisplayVerticalResolution = input.ReadInt32();
                        break;
                    }
                    case 192: {
                        IsAnonymous = input.ReadBool();
                        break;
                    }
                    case 202: {
                        ConnectionMode = input.ReadString();
                        break;
                    }
                    case 210: {
                        // The setter rejects only null, so an empty byte string is accepted and
                        // simply matches the unset default.
                        SessionToken = input.ReadBytes();
                        break;
                    }
                    case 218: {
                        // Handled like SessionKey: created on first sight and merged into on any
                        // repeat.
                        if (tenantId_ == null) {
                            tenantId_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid();
                        }
                        input.ReadMessage(tenantId_);
                        break;
                    }
                    case 226: {
                        UserId = input.ReadString();
                        break;
                    }
                    case 232: {
                        // Field 29 is the last case, with tag 232 = (29 << 3) | 0. Any higher
                        // field number falls to the default branch above.
                        IdleDuration = input.ReadInt32();
                        break;
                    }
                }
            }
        }

    }

    #endregion

}
