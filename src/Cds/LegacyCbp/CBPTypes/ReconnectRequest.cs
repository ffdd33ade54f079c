#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Obrotro.Cds.LegacyCbp.CBPTypes {

  public sealed partial class ReconnectRequest : pb::IMessage<ReconnectRequest> {
    /// <summary>
    /// Holds fields read from input whose tags match no case in MergeFrom(CodedInputStream), so
    /// they are written back out by WriteTo. It is null until the first such field arrives, which
    /// is why every use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "worker_id" field.</summary>
    public const int WorkerIdFieldNumber = 1;

    /// <summary>Field number for the "sequence_number" field.</summary>
    public const int SequenceNumberFieldNumber = 2;
    /// <summary>
    /// Proto3 int64 field 2. A value of 0 is the default and is left off the wire entirely.
    /// </summary>
    private long sequenceNumber_;

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 3;
    /// <summary>
    /// Nested message field 3. Null means absent, and WriteTo and CalculateSize test this field
    /// rather than a default value.
    /// </summary>
    private global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime timestamp_;

    /// <summary>Field number for the "session_key" field.</summary>
    public const int SessionKeyFieldNumber = 4;
    /// <summary>
    /// Nested message field 4. It follows the same null-means-absent rule as timestamp_.
    /// </summary>
    private global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid sessionKey_;

    /// <summary>Field number for the "protocol" field.</summary>
    public const int ProtocolFieldNumber = 5;

    /// <summary>Field number for the "is_brokered" field.</summary>
    public const int IsBrokeredFieldNumber = 6;
    /// <summary>
    /// Bool field 6. Only true is serialized, so false and absent cannot be told apart after
    /// parsing.
    /// </summary>
    private bool isBrokered_;

    /// <summary>Field number for the "client_ip" field.</summary>
    public const int ClientIpFieldNumber = 7;
    /// <summary>
    /// Nested message field 7. Null means absent. It is deep-cloned by the copy constructor and
    /// merged field by field by MergeFrom.
    /// </summary>
    private global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress clientIp_;

    /// <summary>Field number for the "connected_via_ip" field.</summary>
    public const int ConnectedViaIpFieldNumber = 8;
    /// <summary>
    /// Nested message field 8, with the same null and merge rules as clientIp_.
    /// </summary>
    private global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress connectedViaIp_;

    /// <summary>Field number for the "client_name" field.</summary>
    public const int ClientNameFieldNumber = 9;

    /// <summary>Field number for the "client_hardware_id" field.</summary>
    public const int ClientHardwareIdFieldNumber = 10;
    /// <summary>
    /// Int32 field 10. Negative values are legal, but WriteInt32 encodes them as ten-byte varints.
    /// </summary>
    private int clientHardwareId_;

    /// <summary>Field number for the "client_product_id" field.</summary>
    public const int ClientProductIdFieldNumber = 11;
    private int clientProductId_;

    /// <summary>Field number for the "client_version" field.</summary>
    public const int ClientVersionFieldNumber = 12;

    /// <summary>Field number for the "client_build_number" field.</summary>
    public const int ClientBuildNumberFieldNumber = 13;

    /// <summary>Field number for the "encryption_level" field.</summary>
    public const int EncryptionLevelFieldNumber = 14;
    /// <summary>
    /// Int32 field 14. Zero is treated as not set when writing and merging.
    /// </summary>
    private int encryptionLevel_;

    /// <summary>Field number for the "display_horizontal_resolution" field.</summary>
    public const int DisplayHorizontalResolutionFieldNumber = 15;
    private int displayHorizontalResolution_;

    /// <summary>Field number for the "display_vertical_resolution" field.</summary>
    public const int DisplayVerticalResolutionFieldNumber = 16;
    private int displayVerticalResolution_;

    /// <summary>Field number for the "rds_cal_id" field.</summary>
    public const int RdsCalIdFieldNumber = 17;
    /// <summary>
    /// Int32 field 17. It is encoded with a two-byte tag because field numbers above 15 do not fit
    /// in one tag byte.
    /// </summary>
    private int rdsCalId_;

    /// <summary>Field number for the "rds_cal" field.</summary>
    public const int RdsCalFieldNumber = 18;

    /// <summary>Field number for the "connection_mode" field.</summary>
    public const int ConnectionModeFieldNumber = 19;

    /// <summary>Field number for the "services" field.</summary>
    public const int ServicesFieldNumber = 20;
    /// <summary>
    /// Shared parser whose factory makes an empty instance, which the parser then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ReconnectRequest> _parser = new pb::MessageParser<ReconnectRequest>(() => new ReconnectRequest());
    /// <summary>
    /// Codec for the repeated Services entries. 162 is the wire tag (20 &lt;&lt; 3) | 2, meaning
    /// field 20 with the length-delimited wire type, and it must agree with case 162 in the parsing
    /// switch.
    /// </summary>
    private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> _repeated_services_codec
        = pb::FieldCodec.ForMessage(162, global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference.Parser);

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReconnectRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the file descriptor's message list.
      // The index must stay aligned with the order of messages in that descriptor, or reflection
      // will describe the wrong type.
      get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[48]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// String and bytes fields start as empty values rather than null. WriteTo, CalculateSize and
    /// GetHashCode call .Length on them without null checks, and the setters keep this invariant.
    /// </summary>
    private string workerId_ = "";
    private string protocol_ = "";
    private string clientName_ = "";
    private string clientVersion_ = "";
    private string clientBuildNumber_ = "";
    /// <summary>
    /// Bytes field 18, starting as ByteString.Empty. Because ByteString is immutable, copies and
    /// merges can share the instance.
    /// </summary>
    private pb::ByteString rdsCal_ = pb::ByteString.Empty;
    private string connectionMode_ = "";
    /// <summary>
    /// Readonly list for repeated field 20. Callers change its contents through Services, but the
    /// list itself cannot be replaced.
    /// </summary>
    private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> services_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReconnectRequest() {
      // Calls the partial hook. If no other part of the class implements OnConstruction, C#
      // removes the call entirely.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReconnectRequest(ReconnectRequest other) : this() {
      // Strings are immutable, so copying the reference here gives an independent value.
      workerId_ = other.workerId_;
      sequenceNumber_ = other.sequenceNumber_;
      // Tests the backing field for null and then clones through the property. A null source stays
      // null rather than becoming an empty message, which keeps "absent" distinct from "present
      // but empty".
      Timestamp = other.timestamp_ != null ? other.Timestamp.Clone() : null;
      SessionKey = other.sessionKey_ != null ? other.SessionKey.Clone() : null;
      protocol_ = other.protocol_;
      isBrokered_ = other.isBrokered_;
      ClientIp = other.clientIp_ != null ? other.ClientIp.Clone() : null;
      ConnectedViaIp = other.connectedViaIp_ != null ? other.ConnectedViaIp.Clone() : null;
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
      connectionMode_ = other.connectionMode_;
      // Clones the repeated field so that adding to or removing from either list does not affect
      // the other.
      services_ = other.services_.Clone();
      // Copies the preserved unknown fields. A null set stays null.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReconnectRequest Clone() {
      // Returns a deep copy built by the copy constructor. Nested messages, the services list and
      // unknown fields are all cloned.
      return new ReconnectRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string WorkerId {
      get { return workerId_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so the field can never hold null. To
        // clear it, assign "" instead.
        workerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long SequenceNumber {
      get { return sequenceNumber_; }
      set {
        sequenceNumber_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid SessionKey {
      get { return sessionKey_; }
      set {
        sessionKey_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Protocol {
      get { return protocol_; }
      set {
        // Same non-null rule as WorkerId. An empty string means the field is not set and it is not
        // serialized.
        protocol_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsBrokered {
      get { return isBrokered_; }
      set {
        isBrokered_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress ClientIp {
      get { return clientIp_; }
      set {
        clientIp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress ConnectedViaIp {
      get { return connectedViaIp_; }
      set {
        connectedViaIp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientName {
      get { return clientName_; }
      set {
        clientName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClientHardwareId {
      get { return clientHardwareId_; }
      set {
        clientHardwareId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClientProductId {
      get { return clientProductId_; }
      set {
        clientProductId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientVersion {
      get { return clientVersion_; }
      set {
        clientVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientBuildNumber {
      get { return clientBuildNumber_; }
      set {
        clientBuildNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int EncryptionLevel {
      get { return encryptionLevel_; }
      set {
        encryptionLevel_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DisplayHorizontalResolution {
      get { return displayHorizontalResolution_; }
      set {
        displayHorizontalResolution_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DisplayVerticalResolution {
      get { return displayVerticalResolution_; }
      set {
        displayVerticalResolution_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RdsCalId {
      get { return rdsCalId_; }
      set {
        rdsCalId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString RdsCal {
      get { return rdsCal_; }
      set {
        // Rejects null. Assign ByteString.Empty to clear the field.
        rdsCal_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ConnectionMode {
      get { return connectionMode_; }
      set {
        connectionMode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> Services {
      get { return services_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Casting with 'as' turns objects of other types into null, which the typed overload
      // rejects.
      return Equals(other as ReconnectRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReconnectRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Short-circuits self-comparison before the field-by-field checks.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (WorkerId != other.WorkerId) return false;
      if (SequenceNumber != other.SequenceNumber) return false;
      // object.Equals treats two nulls as equal and one null as unequal, so an absent message
      // never equals a present but empty one.
      if (!object.Equals(Timestamp, other.Timestamp)) return false;
      if (!object.Equals(SessionKey, other.SessionKey)) return false;
      if (Protocol != other.Protocol) return false;
      if (IsBrokered != other.IsBrokered) return false;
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
      // ByteString's != compares byte contents, not references.
      if (RdsCal != other.RdsCal) return false;
      if (ConnectionMode != other.ConnectionMode) return false;
      // Compares the lists element by element, in order.
      if(!services_.Equals(other.services_)) return false;
      // Unknown fields count toward equality, so two messages that differ only in unrecognised
      // data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. Fields at their default value
      // add nothing, which keeps the result consistent with Equals for absent fields. For example,
      // if only SequenceNumber is 5, the hash is 1 ^ 5 = 4.
      int hash = 1;
      if (WorkerId.Length != 0) hash ^= WorkerId.GetHashCode();
      if (SequenceNumber != 0L) hash ^= SequenceNumber.GetHashCode();
      if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
      if (sessionKey_ != null) hash ^= SessionKey.GetHashCode();
      if (Protocol.Length != 0) hash ^= Protocol.GetHashCode();
      if (IsBrokered != false) hash ^= IsBrokered.GetHashCode();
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
      if (ConnectionMode.Length != 0) hash ^= ConnectionMode.GetHashCode();
      // Always mixed in, even when empty, because the list is never null.
      hash ^= services_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the message as JSON text through the protobuf JSON formatter, for logging and
      // debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Proto3 skips default values, so an empty string produces no bytes at all.
      if (WorkerId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(WorkerId);
      }
      if (SequenceNumber != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(SequenceNumber);
      }
      // Nested messages are written as their tag, then their length, then their bytes. Only
      // non-null instances are written, even if their contents are empty.
      if (timestamp_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Timestamp);
      }
      if (sessionKey_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(SessionKey);
      }
      if (Protocol.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Protocol);
      }
      if (IsBrokered != false) {
        output.WriteRawTag(48);
        output.WriteBool(IsBrokered);
      }
      if (clientIp_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(ClientIp);
      }
      if (connectedViaIp_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(ConnectedViaIp);
      }
      if (ClientName.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(ClientName);
      }
      if (ClientHardwareId != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(ClientHardwareId);
      }
      if (ClientProductId != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(ClientProductId);
      }
      if (ClientVersion.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(ClientVersion);
      }
      if (ClientBuildNumber.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(ClientBuildNumber);
      }
      if (EncryptionLevel != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(EncryptionLevel);
      }
      if (DisplayHorizontalResolution != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(DisplayHorizontalResolution);
      }
      if (DisplayVerticalResolution != 0) {
        // Field 16 as a varint has the tag 16 << 3 = 128. That value needs two varint bytes, 0x80
        // and 0x01, so it is passed as two raw bytes.
        output.WriteRawTag(128, 1);
        output.WriteInt32(DisplayVerticalResolution);
      }
      if (RdsCalId != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(RdsCalId);
      }
      if (RdsCal.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteBytes(RdsCal);
      }
      if (ConnectionMode.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(ConnectionMode);
      }
      // Writes one tag-162 record for each entry. Nothing is written when the list is empty.
      services_.WriteTo(output, _repeated_services_codec);
      if (_unknownFields != null) {
        // Writes preserved unknown fields at the end, so data this type does not understand
        // survives a parse-and-write round trip.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (WorkerId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(WorkerId);
      }
      if (SequenceNumber != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SequenceNumber);
      }
      if (timestamp_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Timestamp);
      }
      if (sessionKey_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SessionKey);
      }
      if (Protocol.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Protocol);
      }
      if (IsBrokered != false) {
        // The first 1 is the one-byte tag 48, and the second 1 is the varint for true.
        size += 1 + 1;
      }
      if (clientIp_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClientIp);
      }
      if (connectedViaIp_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ConnectedViaIp);
      }
      if (ClientName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientName);
      }
      if (ClientHardwareId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClientHardwareId);
      }
      if (ClientProductId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClientProductId);
      }
      if (ClientVersion.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientVersion);
      }
      if (ClientBuildNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientBuildNumber);
      }
      if (EncryptionLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(EncryptionLevel);
      }
      if (DisplayHorizontalResolution != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DisplayHorizontalResolution);
      }
      if (DisplayVerticalResolution != 0) {
        // The tag for fields 16 to 20 is two bytes long, as the 128, 1 tag in WriteTo shows, so
        // these terms add 2 instead of 1.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DisplayVerticalResolution);
      }
      if (RdsCalId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(RdsCalId);
      }
      if (RdsCal.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(RdsCal);
      }
      if (ConnectionMode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ConnectionMode);
      }
      // The codec includes each entry's two-byte tag and length prefix in this count.
      size += services_.CalculateSize(_repeated_services_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReconnectRequest other) {
      // A null source is a no-op, not an error.
      if (other == null) {
        return;
      }
      if (other.WorkerId.Length != 0) {
        WorkerId = other.WorkerId;
      }
      if (other.SequenceNumber != 0L) {
        SequenceNumber = other.SequenceNumber;
      }
      if (other.timestamp_ != null) {
        // Creates an empty target before merging, so the nested fields of other are merged into it
        // rather than the reference being shared.
        if (timestamp_ == null) {
          timestamp_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime();
        }
        Timestamp.MergeFrom(other.Timestamp);
      }
      if (other.sessionKey_ != null) {
        if (sessionKey_ == null) {
          sessionKey_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid();
        }
        SessionKey.MergeFrom(other.SessionKey);
      }
      if (other.Protocol.Length != 0) {
        Protocol = other.Protocol;
      }
      if (other.IsBrokered != false) {
        IsBrokered = other.IsBrokered;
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
      if (other.RdsCalId != 0) {
        RdsCalId = other.RdsCalId;
      }
      if (other.RdsCal.Length != 0) {
        RdsCal = other.RdsCal;
      }
      if (other.ConnectionMode.Length != 0) {
        ConnectionMode = other.ConnectionMode;
      }
      // Appends rather than replaces. Merging the same source twice therefore duplicates its
      // service entries.
      services_.Add(other.services_);
      // Combines both unknown-field sets. The result stays null only if both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are read and stored instead of skipped, so newer senders' fields
            // survive re-serialization. Placing default first in the switch does not change
            // matching.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            WorkerId = input.ReadString();
            break;
          }
          case 16: {
            SequenceNumber = input.ReadInt64();
            break;
          }
          case 26: {
            // A second occurrence of this field merges into the existing instance instead of
            // replacing it.
            if (timestamp_ == null) {
              timestamp_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime();
            }
            input.ReadMessage(timestamp_);
            break;
          }
          case 34: {
            if (sessionKey_ == null) {
              sessionKey_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid();
            }
            input.ReadMessage(sessionKey_);
            break;
          }
          case 42: {
            Protocol = input.ReadString();
            break;
          }
          case 48: {
            IsBrokered = input.ReadBool();
            break;
          }
          case 58: {
            if (clientIp_ == null) {
              clientIp_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress();
            }
            input.ReadMessage(clientIp_);
            break;
          }
          case 66: {
            if (connectedViaIp_ == null) {
              connectedViaIp_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.IPAddress();
            }
            input.ReadMessage(connectedViaIp_);
            break;
          }
          case 74: {
            ClientName = input.ReadString();
            break;
          }
          case 80: {
            ClientHardwareId = input.ReadInt32();
            break;
          }
          case 88: {
            ClientProductId = input.ReadInt32();
            break;
          }
          case 98: {
            ClientVersion = input.ReadString();
            break;
          }
          case 106: {
            ClientBuildNumber = input.ReadString();
            break;
          }
          case 112: {
            EncryptionLevel = input.ReadInt32();
            break;
          }
          case 120: {
            DisplayHorizontalResolution = input.ReadInt32();
            break;
          }
          // ReadTag returns the decoded tag, so the two wire bytes 128, 1 arrive here as the
          // single value 128.
          case 128: {
            DisplayVerticalResolution = input.ReadInt32();
            break;
          }
          case 136: {
            RdsCalId = input.ReadInt32();
            break;
          }
          case 146: {
            // Replaces any earlier value. Bytes fields do not concatenate across repeated
            // occurrences.
            RdsCal = input.ReadBytes();
            break;
          }
          case 154: {
            ConnectionMode = input.ReadString();
            break;
          }
          case 162: {
            // Each tag-162 occurrence parses one length-delimited ServiceReference and appends it,
            // so order on the wire becomes list order.
            services_.AddEntriesFrom(input, _repeated_services_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
