/*
 * Holds the fields of a logon request message and moves them to and from the protobuf wire format
 * through the Google.Protobuf runtime. Scalar, string and byte fields follow proto3 rules: a zero,
 * empty or false value counts as unset, so WriteTo and CalculateSize skip it,
 * MergeFrom(LogonRequest) does not copy it and GetHashCode leaves it out. Timestamp, SessionKey,
 * ClientIp and ConnectedViaIp hold nested messages that stay null until set, read or merged, and
 * Services is a repeated list of ServiceReference messages. Parser builds an empty instance and
 * fills it through MergeFrom(CodedInputStream), which keeps unrecognised fields so that WriteTo
 * emits them again. CalculateSize has to agree byte for byte with WriteTo, because the runtime
 * uses it to size buffers and length prefixes.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Obrotro.Cds.LegacyCbp.CBPTypes
{
    /// <summary>
    /// Request sent to log a user on to a worker session.
    /// </summary>
    public sealed class LogonRequest : pb::IMessage<LogonRequest>, pb::IMessage, global::System.IEquatable<LogonRequest>, pb::IDeepCloneable<LogonRequest>
    {
        /// <summary>
        /// Shared parser whose factory makes a fresh, empty LogonRequest for each parse, which
        /// MergeFrom(CodedInputStream) then fills, so no state carries over from one parsed message
        /// to the next.
        /// </summary>
        private static readonly pb::MessageParser<LogonRequest> _parser = new pb::MessageParser<LogonRequest>(() => new LogonRequest());
        /// <summary>
        /// Holds wire fields whose tag matched no case in MergeFrom(CodedInputStream). It stays
        /// null until the first such field arrives. WriteTo writes these fields back out, and
        /// Equals and GetHashCode both take them into account.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<LogonRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            // Looks the descriptor up by its position in CbpProtobufReflection's message list, so
            // this index has to stay in step with the order of messages there or reflection and
            // ToString will describe the wrong type.
            get { return CbpProtobufReflection.Descriptor.MessageTypes[44]; }
        }

        /// <summary>
        /// Lets code that holds only an IMessage reach the same static descriptor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        /// <summary>
        /// Leaves every field at its default: strings and byte fields empty, numbers zero, flags
        /// false, nested messages null and Services an empty list.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public LogonRequest()
        {
        }

        /// <summary>
        /// Deep copy used by Clone: nested messages and the Services list are cloned and the
        /// unknown field set is copied, so later changes to the copy do not reach the source.
        /// Strings and ByteStrings are immutable, so both instances share them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public LogonRequest(LogonRequest other) : this()
        {
            workerId_ = other.workerId_;
            sequenceNumber_ = other.sequenceNumber_;
            // The null check keeps an unset Timestamp unset in the copy rather than creating an
            // empty message, which WriteTo would then write because it only tests for null.
            timestamp_ = other.timestamp_ != null ? other.timestamp_.Clone() : null;
            sessionKey_ = other.sessionKey_ != null ? other.sessionKey_.Clone() : null;
            protocol_ = other.protocol_;
            isBrokered_ = other.isBrokered_;
            appState_ = other.appState_;
            userSid_ = other.userSid_;
            displayUserName_ = other.displayUserName_;
            displayDomain_ = other.displayDomain_;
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
            rdsCalId_ = other.rdsCalId_;
            rdsCal_ = other.rdsCal_;
            logonComplete_ = other.logonComplete_;
            isAnonymous_ = other.isAnonymous_;
            connectionMode_ = other.connectionMode_;
            sessionToken_ = other.sessionToken_;
            // services_ is readonly and never null, so it is cloned without a check;
            // RepeatedField.Clone also clones each message element.
            services_ = other.services_.Clone();
            // UnknownFieldSet.Clone passes a null set through as null, so a source with no unknown
            // fields gives a copy with none.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public LogonRequest Clone()
        {
            return new LogonRequest(this);
        }

        /// <summary>Field number for the "worker_id" field.</summary>
        public const int WorkerIdFieldNumber = 1;
        /// <summary>
        /// Starts empty rather than null, so the Length checks in WriteTo, CalculateSize, both
        /// MergeFrom overloads and GetHashCode never see null. The setter keeps this true by
        /// throwing ArgumentNullException on null, and every string and byte field in the class
        /// follows the same pattern.
        /// </summary>
        private string workerId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string WorkerId
        {
            get { return workerId_; }
            set { workerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "sequence_number" field.</summary>
        public const int SequenceNumberFieldNumber = 2;
        /// <summary>
        /// Written as a varint. Zero counts as unset and is not sent, so a receiver cannot tell an
        /// explicit 0 from a missing field.
        /// </summary>
        private long sequenceNumber_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public long SequenceNumber
        {
            get { return sequenceNumber_; }
            set { sequenceNumber_ = value; }
        }

        /// <summary>Field number for the "timestamp" field.</summary>
        public const int TimestampFieldNumber = 3;
        /// <summary>
        /// Nested message field that stays null until assigned, read or merged. Null is the only
        /// test of presence here: WriteTo writes any non-null value under tag 26, even one whose
        /// inner fields are all default.
        /// </summary>
        private DateTime timestamp_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public DateTime Timestamp
        {
            get { return timestamp_; }
            set { timestamp_ = value; }
        }

        /// <summary>Field number for the "session_key" field.</summary>
        public const int SessionKeyFieldNumber = 4;
        /// <summary>
        /// Same presence rule as timestamp_: null means absent, and any non-null value is written
        /// under tag 34 (field 4 × 8 + wire type 2).
        /// </summary>
        private Guid sessionKey_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public Guid SessionKey
        {
            get { return sessionKey_; }
            set { sessionKey_ = value; }
        }

        /// <summary>Field number for the "protocol" field.</summary>
        public const int ProtocolFieldNumber = 5;
        private string protocol_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Protocol
        {
            get { return protocol_; }
            set { protocol_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "is_brokered" field.</summary>
        public const int IsBrokeredFieldNumber = 6;
        /// <summary>
        /// Only true is written, as tag 48 followed by one byte, so false and absent look the same
        /// on the wire.
        /// </summary>
        private bool isBrokered_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsBrokered
        {
            get { return isBrokered_; }
            set { isBrokered_ = value; }
        }

        /// <summary>Field number for the "app_state" field.</summary>
        public const int AppStateFieldNumber = 7;
        private string appState_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string AppState
        {
            get { return appState_; }
            set { appState_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "user_sid" field.</summary>
        public const int UserSidFieldNumber = 8;
        private string userSid_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string UserSid
        {
            get { return userSid_; }
            set { userSid_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "display_user_name" field.</summary>
        public const int DisplayUserNameFieldNumber = 9;
        private string displayUserName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string DisplayUserName
        {
            get { return displayUserName_; }
            set { displayUserName_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "display_domain" field.</summary>
        public const int DisplayDomainFieldNumber = 10;
        private string displayDomain_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string DisplayDomain
        {
            get { return displayDomain_; }
            set { displayDomain_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "client_ip" field.</summary>
        public const int ClientIpFieldNumber = 11;
        /// <summary>
        /// Nested message field with the same presence rule as timestamp_. Unlike the string
        /// setters, this setter accepts null, and assigning null clears the field.
        /// </summary>
        private IPAddress clientIp_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public IPAddress ClientIp
        {
            get { return clientIp_; }
            set { clientIp_ = value; }
        }

        /// <summary>Field number for the "connected_via_ip" field.</summary>
        public const int ConnectedViaIpFieldNumber = 12;
        /// <summary>
        /// Handled exactly like clientIp_, under tag 98 (field 12 × 8 + 2).
        /// </summary>
        private IPAddress connectedViaIp_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public IPAddress ConnectedViaIp
        {
            get { return connectedViaIp_; }
            set { connectedViaIp_ = value; }
        }

        /// <summary>Field number for the "client_name" field.</summary>
        public const int ClientNameFieldNumber = 13;
        private string clientName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ClientName
        {
            get { return clientName_; }
            set { clientName_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "client_hardware_id" field.</summary>
        public const int ClientHardwareIdFieldNumber = 14;
        /// <summary>
        /// Written with WriteInt32, which sign-extends negative values to 64 bits, so a negative id
        /// costs ten varint bytes on the wire and a positive one costs up to five.
        /// </summary>
        private int clientHardwareId_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int ClientHardwareId
        {
            get { return clientHardwareId_; }
            set { clientHardwareId_ = value; }
        }

        /// <summary>Field number for the "client_product_id" field.</summary>
        public const int ClientProductIdFieldNumber = 15;
        private int clientProductId_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int ClientProductId
        {
            get { return clientProductId_; }
            set { clientProductId_ = value; }
        }

        /// <summary>Field number for the "client_version" field.</summary>
        public const int ClientVersionFieldNumber = 16;
        private string clientVersion_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ClientVersion
        {
            get { return clientVersion_; }
            set { clientVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "client_build_number" field.</summary>
        public const int ClientBuildNumberFieldNumber = 17;
        private string clientBuildNumber_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ClientBuildNumber
        {
            get { return clientBuildNumber_; }
            set { clientBuildNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "encryption_level" field.</summary>
        public const int EncryptionLevelFieldNumber = 18;
        private int encryptionLevel_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int EncryptionLevel
        {
            get { return encryptionLevel_; }
            set { encryptionLevel_ = value; }
        }

        /// <summary>Field number for the "display_horizontal_resolution" field.</summary>
        public const int DisplayHorizontalResolutionFieldNumber = 19;
        private int displayHorizontalResolution_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int DisplayHorizontalResolution
        {
            get { return displayHorizontalResolution_; }
            set { displayHorizontalResolution_ = value; }
        }

        /// <summary>Field number for the "display_vertical_resolution" field.</summary>
        public const int DisplayVerticalResolutionFieldNumber = 20;
        private int displayVerticalResolution_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int DisplayVerticalResolution
        {
            get { return displayVerticalResolution_; }
            set { displayVerticalResolution_ = value; }
        }

        /// <summary>Field number for the "rds_cal_id" field.</summary>
        public const int RdsCalIdFieldNumber = 21;
        private int rdsCalId_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int RdsCalId
        {
            get { return rdsCalId_; }
            set { rdsCalId_ = value; }
        }

        /// <summary>Field number for the "rds_cal" field.</summary>
        public const int RdsCalFieldNumber = 22;
        /// <summary>
        /// Raw bytes that default to ByteString.Empty so the Length checks work. Because ByteString
        /// is immutable, the copy constructor and MergeFrom can share one instance between
        /// messages.
        /// </summary>
        private pb::ByteString rdsCal_ = pb::ByteString.Empty;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public pb::ByteString RdsCal
        {
            get { return rdsCal_; }
            set { rdsCal_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "logon_complete" field.</summary>
        public const int LogonCompleteFieldNumber = 23;
        private bool logonComplete_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool LogonComplete
        {
            get { return logonComplete_; }
            set { logonComplete_ = value; }
        }

        /// <summary>Field number for the "is_anonymous" field.</summary>
        public const int IsAnonymousFieldNumber = 24;
        private bool isAnonymous_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsAnonymous
        {
            get { return isAnonymous_; }
            set { isAnonymous_ = value; }
        }

        /// <summary>Field number for the "connection_mode" field.</summary>
        public const int ConnectionModeFieldNumber = 25;
        private string connectionMode_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ConnectionMode
        {
            get { return connectionMode_; }
            set { connectionMode_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "session_token" field.</summary>
        public const int SessionTokenFieldNumber = 26;
        private pb::ByteString sessionToken_ = pb::ByteString.Empty;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public pb::ByteString SessionToken
        {
            get { return sessionToken_; }
            set { sessionToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "services" field.</summary>
        public const int ServicesFieldNumber = 27;
        /// <summary>
        /// Tag 218 is field 27 with wire type 2 (27 × 8 + 2). Each element is written as its own
        /// length-delimited entry under this tag, and the same codec reads elements back through
        /// AddEntriesFrom.
        /// </summary>
        private static readonly pb::FieldCodec<ServiceReference> _repeated_services_codec
            = pb::FieldCodec.ForMessage(218, ServiceReference.Parser);
        /// <summary>
        /// The list is readonly and never null, which is why Services has no setter; callers add to
        /// it or clear it in place.
        /// </summary>
        private readonly pbc::RepeatedField<ServiceReference> services_ = new pbc::RepeatedField<ServiceReference>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        public pbc::RepeatedField<ServiceReference> Services
        {
            get { return services_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // The as cast yields null for any other type, and the typed overload turns that null
            // into false.
            return Equals(other as LogonRequest);
        }

        /// <summary>
        /// Compares the fields one by one in declaration order and returns false at the first
        /// mismatch. Strings and ByteStrings compare by content. Nested messages use object.Equals,
        /// so two nulls match but a null never matches a non-null value. The unknown fields must
        /// match as well.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(LogonRequest other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (WorkerId != other.WorkerId) return false;
            if (SequenceNumber != other.SequenceNumber) return false;
            if (!object.Equals(Timestamp, other.Timestamp)) return false;
            if (!object.Equals(SessionKey, other.SessionKey)) return false;
            if (Protocol != other.Protocol) return false;
            if (IsBrokered != other.IsBrokered) return false;
            if (AppState != other.AppState) return false;
            if (UserSid != other.UserSid) return false;
            if (DisplayUserName != other.DisplayUserName) return false;
            if (DisplayDomain != other.DisplayDomain) return false;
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
            if (RdsCalId != other.RdsCalId) return false;
            if (RdsCal != other.RdsCal) return false;
            if (LogonComplete != other.LogonComplete) return false;
            if (IsAnonymous != other.IsAnonymous) return false;
            if (ConnectionMode != other.ConnectionMode) return false;
            if (SessionToken != other.SessionToken) return false;
            // RepeatedField equality compares the counts and then each pair of elements in order,
            // so the same services in a different order are unequal.
            if (!services_.Equals(other.services_)) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in the hash of each field that holds a non-default value, using the
        /// same presence tests as WriteTo. Instances that Equals calls equal therefore always hash
        /// alike.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (WorkerId.Length != 0) hash ^= WorkerId.GetHashCode();
            if (SequenceNumber != 0L) hash ^= SequenceNumber.GetHashCode();
            if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
            if (sessionKey_ != null) hash ^= SessionKey.GetHashCode();
            if (Protocol.Length != 0) hash ^= Protocol.GetHashCode();
            if (IsBrokered) hash ^= IsBrokered.GetHashCode();
            if (AppState.Length != 0) hash ^= AppState.GetHashCode();
            if (UserSid.Length != 0) hash ^= UserSid.GetHashCode();
            if (DisplayUserName.Length != 0) hash ^= DisplayUserName.GetHashCode();
            if (DisplayDomain.Length != 0) hash ^= DisplayDomain.GetHashCode();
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
            if (RdsCalId != 0) hash ^= RdsCalId.GetHashCode();
            if (RdsCal.Length != 0) hash ^= RdsCal.GetHashCode();
            if (LogonComplete) hash ^= LogonComplete.GetHashCode();
            if (IsAnonymous) hash ^= IsAnonymous.GetHashCode();
            if (ConnectionMode.Length != 0) hash ^= ConnectionMode.GetHashCode();
            if (SessionToken.Length != 0) hash ^= SessionToken.GetHashCode();
            // The list is hashed even when empty; an empty list contributes the same value for
            // every instance, so it cannot separate otherwise equal messages.
            hash ^= services_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            // Renders the message as JSON for diagnostics, walking the fields through Descriptor.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Writes each set field in ascending field-number order as a fixed tag followed by its
        /// value. A tag is field number × 8 + wire type: WorkerId is field 1 with length-delimited
        /// type 2, giving 10, and SequenceNumber is field 2 with varint type 0, giving 16. The
        /// Services entries come after the singular fields, and the unknown fields come last of
        /// all.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output)
        {
            if (WorkerId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(WorkerId);
            }
            if (SequenceNumber != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(SequenceNumber);
            }
            if (timestamp_ != null)
            {
                output.WriteRawTag(26);
                // WriteMessage first writes the nested message's length, taken from its
                // CalculateSize, and then its body.
                output.WriteMessage(Timestamp);
            }
            if (sessionKey_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(SessionKey);
            }
            if (Protocol.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(Protocol);
            }
            if (IsBrokered)
            {
                output.WriteRawTag(48);
                output.WriteBool(IsBrokered);
            }
            if (AppState.Length != 0)
            {
                output.WriteRawTag(58);
                output.WriteString(AppState);
            }
            if (UserSid.Length != 0)
            {
                output.WriteRawTag(66);
                output.WriteString(UserSid);
            }
            if (DisplayUserName.Length != 0)
            {
                output.WriteRawTag(74);
                output.WriteString(DisplayUserName);
            }
            if (DisplayDomain.Length != 0)
            {
                output.WriteRawTag(82);
                output.WriteString(DisplayDomain);
            }
            if (clientIp_ != null)
            {
                output.WriteRawTag(90);
                output.WriteMessage(ClientIp);
            }
            if (connectedViaIp_ != null)
            {
                output.WriteRawTag(98);
                output.WriteMessage(ConnectedViaIp);
            }
            if (ClientName.Length != 0)
            {
                output.WriteRawTag(106);
                output.WriteString(ClientName);
            }
            if (ClientHardwareId != 0)
            {
                output.WriteRawTag(112);
                output.WriteInt32(ClientHardwareId);
            }
            if (ClientProductId != 0)
            {
                output.WriteRawTag(120);
                output.WriteInt32(ClientProductId);
            }
            if (ClientVersion.Length != 0)
            {
                // Field 16 with type 2 gives 130, which no longer fits in seven bits, so it goes
                // out as the two-byte varint 130, 1 (0x82 0x01). Every field from 16 up needs two
                // tag bytes, which is why CalculateSize adds 2 for these fields.
                output.WriteRawTag(130, 1);
                output.WriteString(ClientVersion);
            }
            if (ClientBuildNumber.Length != 0)
            {
                output.WriteRawTag(138, 1);
                output.WriteString(ClientBuildNumber);
            }
            if (EncryptionLevel != 0)
            {
                output.WriteRawTag(144, 1);
                output.WriteInt32(EncryptionLevel);
            }
            if (DisplayHorizontalResolution != 0)
            {
                output.WriteRawTag(152, 1);
                output.WriteInt32(DisplayHorizontalResolution);
            }
            if (DisplayVerticalResolution != 0)
            {
                output.WriteRawTag(160, 1);
                output.WriteInt32(DisplayVerticalResolution);
            }
            if (RdsCalId != 0)
            {
                output.WriteRawTag(168, 1);
                output.WriteInt32(RdsCalId);
            }
            if (RdsCal.Length != 0)
            {
                output.WriteRawTag(178, 1);
                // WriteBytes writes a length prefix followed by the raw bytes.
                output.WriteBytes(RdsCal);
            }
            if (LogonComplete)
            {
                output.WriteRawTag(184, 1);
                output.WriteBool(LogonComplete);
            }
            if (IsAnonymous)
            {
                output.WriteRawTag(192, 1);
                output.WriteBool(IsAnonymous);
            }
            if (ConnectionMode.Length != 0)
            {
                output.WriteRawTag(202, 1);
                output.WriteString(ConnectionMode);
            }
            if (SessionToken.Length != 0)
            {
                output.WriteRawTag(210, 1);
                output.WriteBytes(SessionToken);
            }
            // Writes one tagged, length-delimited entry for each element using the codec; an empty
            // list writes nothing.
            services_.WriteTo(output, _repeated_services_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        /// <summary>
        /// Mirrors WriteTo field for field: each set field costs its tag length, 1 byte for fields
        /// 1 to 15 and 2 for fields 16 to 27, plus its encoded value. For example, WorkerId "abc"
        /// costs 1 + (1 length byte + 3) = 5. Both methods have to use identical presence tests, or
        /// length prefixes built from this size will not match the bytes WriteTo emits.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (WorkerId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(WorkerId);
            if (SequenceNumber != 0L) size += 1 + pb::CodedOutputStream.ComputeInt64Size(SequenceNumber);
            if (timestamp_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(Timestamp);
            if (sessionKey_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(SessionKey);
            if (Protocol.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(Protocol);
            // One tag byte plus a one-byte varint; only a true value reaches this line.
            if (IsBrokered) size += 1 + 1;
            if (AppState.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(AppState);
            if (UserSid.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(UserSid);
            if (DisplayUserName.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayUserName);
            if (DisplayDomain.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayDomain);
            if (clientIp_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClientIp);
            if (connectedViaIp_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(ConnectedViaIp);
            if (ClientName.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientName);
            if (ClientHardwareId != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClientHardwareId);
            if (ClientProductId != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClientProductId);
            if (ClientVersion.Length != 0) size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientVersion);
            if (ClientBuildNumber.Length != 0) size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientBuildNumber);
            if (EncryptionLevel != 0) size += 2 + pb::CodedOutputStream.ComputeInt32Size(EncryptionLevel);
            if (DisplayHorizontalResolution != 0) size += 2 + pb::CodedOutputStream.ComputeInt32Size(DisplayHorizontalResolution);
            if (DisplayVerticalResolution != 0) size += 2 + pb::CodedOutputStream.ComputeInt32Size(DisplayVerticalResolution);
            if (RdsCalId != 0) size += 2 + pb::CodedOutputStream.ComputeInt32Size(RdsCalId);
            if (RdsCal.Length != 0) size += 2 + pb::CodedOutputStream.ComputeBytesSize(RdsCal);
            // Fields 23 and 24 need two tag bytes, so a true value costs 3.
            if (LogonComplete) size += 2 + 1;
            if (IsAnonymous) size += 2 + 1;
            if (ConnectionMode.Length != 0) size += 2 + pb::CodedOutputStream.ComputeStringSize(ConnectionMode);
            if (SessionToken.Length != 0) size += 2 + pb::CodedOutputStream.ComputeBytesSize(SessionToken);
            // Counts each element's tag, length prefix and body.
            size += services_.CalculateSize(_repeated_services_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Overlays other onto this instance. Set scalar, string and byte fields in other replace
        /// ours, unset ones leave ours alone, nested messages merge through their own MergeFrom,
        /// Services entries are appended and the unknown fields are combined. A null other changes
        /// nothing. For example, if this has WorkerId "a" and SequenceNumber 5 and other has
        /// WorkerId "" and SequenceNumber 7, the result has WorkerId "a" and SequenceNumber 7.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(LogonRequest other)
        {
            if (other == null)
            {
                return;
            }
            if (other.WorkerId.Length != 0) WorkerId = other.WorkerId;
            if (other.SequenceNumber != 0L) SequenceNumber = other.SequenceNumber;
            if (other.timestamp_ != null)
            {
                // Creates an empty target first so the merge below has an instance to merge into.
                // An existing value is merged into rather than replaced by other's instance, so
                // other's object is never stored here.
                if (timestamp_ == null)
                {
                    timestamp_ = new DateTime();
                }
                Timestamp.MergeFrom(other.Timestamp);
            }
            if (other.sessionKey_ != null)
            {
                if (sessionKey_ == null)
                {
                    sessionKey_ = new Guid();
                }
                SessionKey.MergeFrom(other.SessionKey);
            }
            if (other.Protocol.Length != 0) Protocol = other.Protocol;
            // Only a true flag is carried over, so a merge can set IsBrokered but never clear it.
            if (other.IsBrokered) IsBrokered = other.IsBrokered;
            if (other.AppState.Length != 0) AppState = other.AppState;
            if (other.UserSid.Length != 0) UserSid = other.UserSid;
            if (other.DisplayUserName.Length != 0) DisplayUserName = other.DisplayUserName;
            if (other.DisplayDomain.Length != 0) DisplayDomain = other.DisplayDomain;
            if (other.clientIp_ != null)
            {
                if (clientIp_ == null)
                {
                    clientIp_ = new IPAddress();
                }
                ClientIp.MergeFrom(other.ClientIp);
            }
            if (other.connectedViaIp_ != null)
            {
                if (connectedViaIp_ == null)
                {
                    connectedViaIp_ = new IPAddress();
                }
                ConnectedViaIp.MergeFrom(other.ConnectedViaIp);
            }
            if (other.ClientName.Length != 0) ClientName = other.ClientName;
            if (other.ClientHardwareId != 0) ClientHardwareId = other.ClientHardwareId;
            if (other.ClientProductId != 0) ClientProductId = other.ClientProductId;
            if (other.ClientVersion.Length != 0) ClientVersion = other.ClientVersion;
            if (other.ClientBuildNumber.Length != 0) ClientBuildNumber = other.ClientBuildNumber;
            if (other.EncryptionLevel != 0) EncryptionLevel = other.EncryptionLevel;
            if (other.DisplayHorizontalResolution != 0) DisplayHorizontalResolution = other.DisplayHorizontalResolution;
            if (other.DisplayVerticalResolution != 0) DisplayVerticalResolution = other.DisplayVerticalResolution;
            if (other.RdsCalId != 0) RdsCalId = other.RdsCalId;
            if (other.RdsCal.Length != 0) RdsCal = other.RdsCal;
            if (other.LogonComplete) LogonComplete = other.LogonComplete;
            if (other.IsAnonymous) IsAnonymous = other.IsAnonymous;
            if (other.ConnectionMode.Length != 0) ConnectionMode = other.ConnectionMode;
            if (other.SessionToken.Length != 0) SessionToken = other.SessionToken;
            // Appends other's elements after ours, so a merge never removes or replaces existing
            // services.
            services_.Add(other.services_);
            // Combines the two unknown sets; the result is null only when both sides were null.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 at the end of the input, or at the end of a
        /// length-limited nested message, and dispatches each one on its full tag value. A scalar
        /// field that appears more than once is overwritten, so the last occurrence wins. Nested
        /// messages merge into the existing instance, and services accumulate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        WorkerId = input.ReadString();
                        break;
                    case 16:
                        SequenceNumber = input.ReadInt64();
                        break;
                    case 26:
                        // A nested message seen more than once is merged into the same instance
                        // rather than replaced, following protobuf's rule for repeated occurrences
                        // of a singular message field.
                        if (timestamp_ == null)
                        {
                            timestamp_ = new DateTime();
                        }
                        input.ReadMessage(timestamp_);
                        break;
                    case 34:
                        if (sessionKey_ == null)
                        {
                            sessionKey_ = new Guid();
                        }
                        input.ReadMessage(sessionKey_);
                        break;
                    case 42:
                        Protocol = input.ReadString();
                        break;
                    case 48:
                        IsBrokered = input.ReadBool();
                        break;
                    case 58:
                        AppState = input.ReadString();
                        break;
                    case 66:
                        UserSid = input.ReadString();
                        break;
                    case 74:
                        DisplayUserName = input.ReadString();
                        break;
                    case 82:
                        DisplayDomain = input.ReadString();
                        break;
                    case 90:
                        if (clientIp_ == null)
                        {
                            clientIp_ = new IPAddress();
                        }
                        input.ReadMessage(clientIp_);
                        break;
                    case 98:
                        if (connectedViaIp_ == null)
                        {
                            connectedViaIp_ = new IPAddress();
                        }
                        input.ReadMessage(connectedViaIp_);
                        break;
                    case 106:
                        ClientName = input.ReadString();
                        break;
                    case 112:
                        ClientHardwareId = input.ReadInt32();
                        break;
                    case 120:
                        ClientProductId = input.ReadInt32();
                        break;
                    // 130 is the whole decoded tag for field 16 (16 × 8 + 2), not its first byte,
                    // because ReadTag has already combined the two varint bytes.
                    case 130:
                        ClientVersion = input.ReadString();
                        break;
                    case 138:
                        ClientBuildNumber = input.ReadString();
                        break;
                    case 144:
                        EncryptionLevel = input.ReadInt32();
                        break;
                    case 152:
                        DisplayHorizontalResolution = input.ReadInt32();
                        break;
                    case 160:
                        DisplayVerticalResolution = input.ReadInt32();
                        break;
                    case 168:
                        RdsCalId = input.ReadInt32();
                        break;
                    case 178:
                        RdsCal = input.ReadBytes();
                        break;
                    case 184:
                        LogonComplete = input.ReadBool();
                        break;
                    case 192:
                        IsAnonymous = input.ReadBool();
                        break;
                    case 202:
                        ConnectionMode = input.ReadString();
                        break;
                    case 210:
                        SessionToken = input.ReadBytes();
                        break;
                    case 218:
                        // Reads this entry and appends it, so each separate 218 tag adds one more
                        // ServiceReference.
                        services_.AddEntriesFrom(input, _repeated_services_codec);
                        break;
                    default:
                        // Unmatched tags are skipped over and stored so that WriteTo can write
                        // them back unchanged. This includes a known field number that arrives
                        // with a different wire type, because each case matches the whole tag.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }
}
