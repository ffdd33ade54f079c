/*
 * Defines a request and a reply message that convert to and from the protocol buffer binary format
 * through Google.Protobuf. Each class keeps its values in private backing fields behind
 * properties, and its string setters reject null. It also carries an UnknownFieldSet, so tags it
 * does not recognise survive a parse-then-write round trip. Sending runs CalculateSize for the
 * byte count and WriteTo to emit the non-default fields in field-number order, and parsing runs
 * MergeFrom(CodedInputStream) until the stream yields tag 0. The copy constructor, Equals,
 * GetHashCode, WriteTo, CalculateSize and both MergeFrom overloads each walk the field list, so a
 * new field has to be added to every one of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Obrotro.Cds.LegacyCbp.CBPTypes {
#region Messages
public sealed partial class Ping2Request : pb::IMessage<Ping2Request> {
  /// <summary>
  /// The shared parser's factory builds an empty Ping2Request, and MergeFrom then fills it, so
  /// every parse starts from default values.
  /// </summary>
  private static readonly pb::MessageParser<Ping2Request> _parser = new pb::MessageParser<Ping2Request>(() => new Ping2Request());
  /// <summary>
  /// Holds fields read from the wire whose tags this class does not handle. It stays null until the
  /// first such tag arrives, which is why WriteTo, CalculateSize and GetHashCode test it for null
  /// before use.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Ping2Request> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Returns entry 24 of the MessageTypes list in CbpProtobufReflection's descriptor; the same
    // descriptor is what the explicit IMessage.Descriptor below hands out.
    get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[24]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Ping2Request() {
  }

  /// <summary>
  /// Strings and ints are copied directly, since they are immutable or values. The two repeated
  /// fields, the map and the endpoint submessage are cloned, so the copy and the source share no
  /// mutable collection. The unknown-field set is cloned as well.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Ping2Request(Ping2Request other) : this() {
    workerId_ = other.workerId_;
    load_ = other.load_.Clone();
    workerState_ = other.workerState_;
    rdsMaintenanceMode_ = other.rdsMaintenanceMode_;
    maxNumberOfSessions_ = other.maxNumberOfSessions_;
    concurrentLogonsTolerance_ = other.concurrentLogonsTolerance_;
    messages_ = other.messages_.Clone();
    pvdPercentDone_ = other.pvdPercentDone_;
    pvdErrorText_ = other.pvdErrorText_;
    pvdEstimatedTimeToCompletion_ = other.pvdEstimatedTimeToCompletion_;
    machineMetaData_ = other.machineMetaData_;
    sessionMetaData_ = other.sessionMetaData_;
    sessionIdleTimes_ = other.sessionIdleTimes_.Clone();
    // Endpoint is the only singular submessage and may be null; a null source leaves the copy null
    // rather than creating an empty EndpointReference, so WriteTo, CalculateSize and Equals treat
    // the copy exactly like the source.
    endpoint_ = other.endpoint_ != null ? other.endpoint_.Clone() : null;
    ipAddress_ = other.ipAddress_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  /// <summary>Field number for the "WorkerId" field.</summary>
  public const int WorkerIdFieldNumber = 1;
  /// <summary>
  /// String fields start as "" rather than null, and the setters keep them non-null, so the Length
  /// checks in WriteTo, CalculateSize, GetHashCode and MergeFrom can never throw.
  /// </summary>
  private string workerId_ = "";

  /// <summary>Field number for the "Load" field.</summary>
  public const int LoadFieldNumber = 2;
  /// <summary>
  /// Codec for the repeated Load entries. Its tag 18 is (2 &lt;&lt; 3) | 2, meaning field 2 with
  /// the length-delimited wire type, and the same 18 is the case label in
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.LoadRuleIndex> _repeated_load_codec
      = pb::FieldCodec.ForMessage(18, global::Obrotro.Cds.LegacyCbp.CBPTypes.LoadRuleIndex.Parser);
  /// <summary>
  /// Readonly and created up front, so the Load property never returns null and callers change the
  /// list in place instead of replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.LoadRuleIndex> load_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.LoadRuleIndex>();

  /// <summary>Field number for the "WorkerState" field.</summary>
  public const int WorkerStateFieldNumber = 3;
  private string workerState_ = "";

  /// <summary>Field number for the "RdsMaintenanceMode" field.</summary>
  public const int RdsMaintenanceModeFieldNumber = 4;
  private string rdsMaintenanceMode_ = "";

  /// <summary>Field number for the "MaxNumberOfSessions" field.</summary>
  public const int MaxNumberOfSessionsFieldNumber = 5;
  /// <summary>
  /// Int fields default to 0, and 0 counts as unset: WriteTo skips it and MergeFrom(Ping2Request)
  /// does not copy it, so a receiver cannot tell an explicit 0 from an absent field.
  /// </summary>
  private int maxNumberOfSessions_;

  /// <summary>Field number for the "ConcurrentLogonsTolerance" field.</summary>
  public const int ConcurrentLogonsToleranceFieldNumber = 6;
  private int concurrentLogonsTolerance_;

  /// <summary>Field number for the "Messages" field.</summary>
  public const int MessagesFieldNumber = 7;
  /// <summary>
  /// Tag 58 is (7 &lt;&lt; 3) | 2, field 7 with the length-delimited wire type.
  /// </summary>
  private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> _repeated_messages_codec
      = pb::FieldCodec.ForMessage(58, global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage.Parser);
  private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> messages_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage>();

  /// <summary>Field number for the "PvdPercentDone" field.</summary>
  public const int PvdPercentDoneFieldNumber = 8;
  private int pvdPercentDone_;

  /// <summary>Field number for the "PvdErrorText" field.</summary>
  public const int PvdErrorTextFieldNumber = 9;
  private string pvdErrorText_ = "";

  /// <summary>Field number for the "PvdEstimatedTimeToCompletion" field.</summary>
  public const int PvdEstimatedTimeToCompletionFieldNumber = 10;
  private int pvdEstimatedTimeToCompletion_;

  /// <summary>Field number for the "MachineMetaData" field.</summary>
  public const int MachineMetaDataFieldNumber = 11;
  private string machineMetaData_ = "";

  /// <summary>Field number for the "SessionMetaData" field.</summary>
  public const int SessionMetaDataFieldNumber = 12;
  private string sessionMetaData_ = "";

  /// <summary>Field number for the "SessionIdleTimes" field.</summary>
  public const int SessionIdleTimesFieldNumber = 13;
  /// <summary>
  /// Within each map entry the key is written under tag 10 (entry field 1, string) and the value
  /// under tag 16 (entry field 2, varint). The whole entry goes under tag 106, which is (13
  /// &lt;&lt; 3) | 2.
  /// </summary>
  private static readonly pbc::MapField<string, int>.Codec _map_sessionIdleTimes_codec
      = new pbc::MapField<string, int>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForInt32(16), 106);
  private readonly pbc::MapField<string, int> sessionIdleTimes_ = new pbc::MapField<string, int>();

  /// <summary>Field number for the "Endpoint" field.</summary>
  public const int EndpointFieldNumber = 14;
  /// <summary>
  /// Null here means the endpoint is absent; unlike the strings, this field has no default
  /// instance.
  /// </summary>
  private global::Obrotro.Cds.LegacyCbp.CBPTypes.EndpointReference endpoint_;

  /// <summary>Field number for the "IpAddress" field.</summary>
  public const int IpAddressFieldNumber = 15;
  private string ipAddress_ = "";

  /// <summary>
  /// Deep copy through the copy constructor, so changing the clone's lists, map or endpoint leaves
  /// this instance untouched.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Ping2Request Clone() {
    return new Ping2Request(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string WorkerId {
    get { return workerId_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, so assigning null to any string
      // property fails instead of storing null.
      workerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Getter only: callers add to or clear the returned list, and there is no way to swap in another
  /// collection.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.LoadRuleIndex> Load {
    get { return load_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string WorkerState {
    get { return workerState_; }
    set {
      workerState_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string RdsMaintenanceMode {
    get { return rdsMaintenanceMode_; }
    set {
      rdsMaintenanceMode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MaxNumberOfSessions {
    get { return maxNumberOfSessions_; }
    set {
      maxNumberOfSessions_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ConcurrentLogonsTolerance {
    get { return concurrentLogonsTolerance_; }
    set {
      concurrentLogonsTolerance_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> Messages {
    get { return messages_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int PvdPercentDone {
    get { return pvdPercentDone_; }
    set {
      pvdPercentDone_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PvdErrorText {
    get { return pvdErrorText_; }
    set {
      pvdErrorText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int PvdEstimatedTimeToCompletion {
    get { return pvdEstimatedTimeToCompletion_; }
    set {
      pvdEstimatedTimeToCompletion_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MachineMetaData {
    get { return machineMetaData_; }
    set {
      machineMetaData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string SessionMetaData {
    get { return sessionMetaData_; }
    set {
      sessionMetaData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// String keys with int values, exposed like the repeated fields with no setter, so entries are
  /// changed in place.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<string, int> SessionIdleTimes {
    get { return sessionIdleTimes_; }
  }

  /// <summary>
  /// Unlike the string setters, this one accepts null, which removes the submessage so it is no
  /// longer written.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Obrotro.Cds.LegacyCbp.CBPTypes.EndpointReference Endpoint {
    get { return endpoint_; }
    set {
      endpoint_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string IpAddress {
    get { return ipAddress_; }
    set {
      ipAddress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// A non-Ping2Request argument becomes null through 'as', so it reaches the typed overload's null
  /// check and compares unequal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as Ping2Request);
  }

  /// <summary>
  /// Compares field by field in field-number order. Repeated fields and the map are compared by
  /// content, and the unknown-field sets come last, so two messages that differ only in
  /// unrecognised tags are still unequal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Ping2Request other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (WorkerId != other.WorkerId) return false;
    if(!load_.Equals(other.load_)) return false;
    if (WorkerState != other.WorkerState) return false;
    if (RdsMaintenanceMode != other.RdsMaintenanceMode) return false;
    if (MaxNumberOfSessions != other.MaxNumberOfSessions) return false;
    if (ConcurrentLogonsTolerance != other.ConcurrentLogonsTolerance) return false;
    if(!messages_.Equals(other.messages_)) return false;
    if (PvdPercentDone != other.PvdPercentDone) return false;
    if (PvdErrorText != other.PvdErrorText) return false;
    if (PvdEstimatedTimeToCompletion != other.PvdEstimatedTimeToCompletion) return false;
    if (MachineMetaData != other.MachineMetaData) return false;
    if (SessionMetaData != other.SessionMetaData) return false;
    if (!SessionIdleTimes.Equals(other.SessionIdleTimes)) return false;
    // object.Equals treats two null endpoints as equal and one null as unequal before it calls
    // EndpointReference.Equals.
    if (!object.Equals(Endpoint, other.Endpoint)) return false;
    if (IpAddress != other.IpAddress) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each non-default field's hash, so default fields add nothing.
    // Because int hashes equal their values, equal ints cancel: MaxNumberOfSessions 5 and
    // ConcurrentLogonsTolerance 5 with all else default gives 1 ^ 5 ^ 5 = 1.
    int hash = 1;
    if (WorkerId.Length != 0) hash ^= WorkerId.GetHashCode();
    hash ^= load_.GetHashCode();
    if (WorkerState.Length != 0) hash ^= WorkerState.GetHashCode();
    if (RdsMaintenanceMode.Length != 0) hash ^= RdsMaintenanceMode.GetHashCode();
    if (MaxNumberOfSessions != 0) hash ^= MaxNumberOfSessions.GetHashCode();
    if (ConcurrentLogonsTolerance != 0) hash ^= ConcurrentLogonsTolerance.GetHashCode();
    hash ^= messages_.GetHashCode();
    if (PvdPercentDone != 0) hash ^= PvdPercentDone.GetHashCode();
    if (PvdErrorText.Length != 0) hash ^= PvdErrorText.GetHashCode();
    if (PvdEstimatedTimeToCompletion != 0) hash ^= PvdEstimatedTimeToCompletion.GetHashCode();
    if (MachineMetaData.Length != 0) hash ^= MachineMetaData.GetHashCode();
    if (SessionMetaData.Length != 0) hash ^= SessionMetaData.GetHashCode();
    hash ^= SessionIdleTimes.GetHashCode();
    if (endpoint_ != null) hash ^= Endpoint.GetHashCode();
    if (IpAddress.Length != 0) hash ^= IpAddress.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON text for logs and debugging, not the binary wire form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields are written in ascending field-number order. Each tag byte is (field << 3) | wire
    // type, for example 10 = (1 << 3) | 2 for a string and 40 = (5 << 3) | 0 for a varint. Fields
    // holding "" or 0 are not written at all.
    if (WorkerId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(WorkerId);
    }
    // The codec writes a tag before every element, and an empty list writes nothing.
    load_.WriteTo(output, _repeated_load_codec);
    if (WorkerState.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(WorkerState);
    }
    if (RdsMaintenanceMode.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(RdsMaintenanceMode);
    }
    if (MaxNumberOfSessions != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(MaxNumberOfSessions);
    }
    if (ConcurrentLogonsTolerance != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(ConcurrentLogonsTolerance);
    }
    messages_.WriteTo(output, _repeated_messages_codec);
    if (PvdPercentDone != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(PvdPercentDone);
    }
    if (PvdErrorText.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(PvdErrorText);
    }
    if (PvdEstimatedTimeToCompletion != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(PvdEstimatedTimeToCompletion);
    }
    if (MachineMetaData.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(MachineMetaData);
    }
    if (SessionMetaData.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(SessionMetaData);
    }
    // Each key/value pair is written as its own entry under tag 106, and an empty map writes
    // nothing.
    sessionIdleTimes_.WriteTo(output, _map_sessionIdleTimes_codec);
    // The submessage is written whenever it is non-null, even with all its fields at default, in
    // which case it costs the tag plus a zero length prefix.
    if (endpoint_ != null) {
      output.WriteRawTag(114);
      output.WriteMessage(Endpoint);
    }
    if (IpAddress.Length != 0) {
      output.WriteRawTag(122);
      output.WriteString(IpAddress);
    }
    // Unknown fields go after all known ones, so a parsed message with extra tags writes them back
    // out.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Mirrors WriteTo field for field: each present field adds 1 byte for its tag plus the encoded
    // value. Every tag here is below 128 and fits in one varint byte, hence the constant 1.
    // ComputeStringSize includes the length prefix, so WorkerId "abc" costs 1 + (1 + 3) = 5 bytes.
    int size = 0;
    if (WorkerId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(WorkerId);
    }
    size += load_.CalculateSize(_repeated_load_codec);
    if (WorkerState.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(WorkerState);
    }
    if (RdsMaintenanceMode.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RdsMaintenanceMode);
    }
    if (MaxNumberOfSessions != 0) {
      // ComputeInt32Size sign-extends negative values to a 10-byte varint, so -1 costs 1 + 10 = 11
      // bytes while 5 costs 1 + 1 = 2.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxNumberOfSessions);
    }
    if (ConcurrentLogonsTolerance != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConcurrentLogonsTolerance);
    }
    size += messages_.CalculateSize(_repeated_messages_codec);
    if (PvdPercentDone != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PvdPercentDone);
    }
    if (PvdErrorText.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PvdErrorText);
    }
    if (PvdEstimatedTimeToCompletion != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PvdEstimatedTimeToCompletion);
    }
    if (MachineMetaData.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(MachineMetaData);
    }
    if (SessionMetaData.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SessionMetaData);
    }
    size += sessionIdleTimes_.CalculateSize(_map_sessionIdleTimes_codec);
    if (endpoint_ != null) {
      // ComputeMessageSize adds the submessage's own CalculateSize plus the varint of that length.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Endpoint);
    }
    if (IpAddress.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(IpAddress);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Ping2Request other) {
    // Merging null changes nothing. Strings and ints are overwritten only when the other message's
    // value is non-default, the repeated fields and the map are appended, and the endpoint is
    // merged recursively.
    if (other == null) {
      return;
    }
    if (other.WorkerId.Length != 0) {
      WorkerId = other.WorkerId;
    }
    // Appends the other list after the existing entries, so 2 entries merged with 3 gives 5.
    load_.Add(other.load_);
    if (other.WorkerState.Length != 0) {
      WorkerState = other.WorkerState;
    }
    if (other.RdsMaintenanceMode.Length != 0) {
      RdsMaintenanceMode = other.RdsMaintenanceMode;
    }
    if (other.MaxNumberOfSessions != 0) {
      MaxNumberOfSessions = other.MaxNumberOfSessions;
    }
    if (other.ConcurrentLogonsTolerance != 0) {
      ConcurrentLogonsTolerance = other.ConcurrentLogonsTolerance;
    }
    messages_.Add(other.messages_);
    if (other.PvdPercentDone != 0) {
      PvdPercentDone = other.PvdPercentDone;
    }
    if (other.PvdErrorText.Length != 0) {
      PvdErrorText = other.PvdErrorText;
    }
    if (other.PvdEstimatedTimeToCompletion != 0) {
      PvdEstimatedTimeToCompletion = other.PvdEstimatedTimeToCompletion;
    }
    if (other.MachineMetaData.Length != 0) {
      MachineMetaData = other.MachineMetaData;
    }
    if (other.SessionMetaData.Length != 0) {
      SessionMetaData = other.SessionMetaData;
    }
    sessionIdleTimes_.Add(other.sessionIdleTimes_);
    // An endpoint is created only when this one has none, and the other's is merged into it, so
    // fields the other leaves at default keep their current values.
    if (other.endpoint_ != null) {
      if (endpoint_ == null) {
        Endpoint = new global::Obrotro.Cds.LegacyCbp.CBPTypes.EndpointReference();
      }
      Endpoint.MergeFrom(other.Endpoint);
    }
    if (other.IpAddress.Length != 0) {
      IpAddress = other.IpAddress;
    }
    // UnknownFieldSet.MergeFrom returns the resulting set, which may be a new instance, so the
    // result is assigned back.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reads tags until ReadTag returns 0, which marks the end of the input. Case labels are full
    // tags, not field numbers, so a known field number arriving with another wire type falls to
    // default and is kept as unknown.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised tags are stored rather than dropped, so WriteTo can emit them again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // For singular fields a later occurrence overwrites an earlier one, so the last value in
          // the stream wins.
          WorkerId = input.ReadString();
          break;
        }
        case 18: {
          // Appends one element per occurrence of tag 18, so entries scattered through the stream
          // all accumulate in order.
          load_.AddEntriesFrom(input, _repeated_load_codec);
          break;
        }
        case 26: {
          WorkerState = input.ReadString();
          break;
        }
        case 34: {
          RdsMaintenanceMode = input.ReadString();
          break;
        }
        case 40: {
          MaxNumberOfSessions = input.ReadInt32();
          break;
        }
        case 48: {
          ConcurrentLogonsTolerance = input.ReadInt32();
          break;
        }
        case 58: {
          messages_.AddEntriesFrom(input, _repeated_messages_codec);
          break;
        }
        case 64: {
          PvdPercentDone = input.ReadInt32();
          break;
        }
        case 74: {
          PvdErrorText = input.ReadString();
          break;
        }
        case 80: {
          PvdEstimatedTimeToCompletion = input.ReadInt32();
          break;
        }
        case 90: {
          MachineMetaData = input.ReadString();
          break;
        }
        case 98: {
          SessionMetaData = input.ReadString();
          break;
        }
        case 106: {
          // Each occurrence of tag 106 carries one key/value entry for the map.
          sessionIdleTimes_.AddEntriesFrom(input, _map_sessionIdleTimes_codec);
          break;
        }
        case 114: {
          // Repeated occurrences of tag 114 merge into the same endpoint instead of replacing it,
          // which matches MergeFrom(Ping2Request).
          if (endpoint_ == null) {
            Endpoint = new global::Obrotro.Cds.LegacyCbp.CBPTypes.EndpointReference();
          }
          input.ReadMessage(Endpoint);
          break;
        }
        case 122: {
          IpAddress = input.ReadString();
          break;
        }
      }
    }
  }
}

public sealed partial class Ping2Reply : pb::IMessage<Ping2Reply> {
  /// <summary>
  /// Like the request's parser, this one starts each parse from a fresh, all-default Ping2Reply.
  /// </summary>
  private static readonly pb::MessageParser<Ping2Reply> _parser = new pb::MessageParser<Ping2Reply>(() => new Ping2Reply());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Ping2Reply> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Returns entry 25 of the same MessageTypes list that Ping2Request reads at 24.
    get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[25]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Ping2Reply() {
  }

  /// <summary>
  /// Only the repeated Messages list needs cloning. The other fields are bools and ints, and the
  /// unknown-field set is cloned separately.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Ping2Reply(Ping2Reply other) : this() {
    result_ = other.result_;
    minHeartbeatPeriod_ = other.minHeartbeatPeriod_;
    maxHeartbeatPeriod_ = other.maxHeartbeatPeriod_;
    updateThreshold_ = other.updateThreshold_;
    messages_ = other.messages_.Clone();
    imageOutOfDate_ = other.imageOutOfDate_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  /// <summary>Field number for the "Result" field.</summary>
  public const int ResultFieldNumber = 1;
  /// <summary>
  /// Bool fields default to false, and false counts as unset: it is not written, not hashed and not
  /// copied by MergeFrom(Ping2Reply).
  /// </summary>
  private bool result_;

  /// <summary>Field number for the "MinHeartbeatPeriod" field.</summary>
  public const int MinHeartbeatPeriodFieldNumber = 2;
  private int minHeartbeatPeriod_;

  /// <summary>Field number for the "MaxHeartbeatPeriod" field.</summary>
  public const int MaxHeartbeatPeriodFieldNumber = 3;
  private int maxHeartbeatPeriod_;

  /// <summary>Field number for the "UpdateThreshold" field.</summary>
  public const int UpdateThresholdFieldNumber = 4;
  private int updateThreshold_;

  /// <summary>Field number for the "Messages" field.</summary>
  public const int MessagesFieldNumber = 5;
  /// <summary>
  /// Tag 42 is (5 &lt;&lt; 3) | 2. The element type matches the request's Messages field, but the
  /// tag differs from its 58 because the field number here is 5 rather than 7.
  /// </summary>
  private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> _repeated_messages_codec
      = pb::FieldCodec.ForMessage(42, global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage.Parser);
  private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> messages_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage>();

  /// <summary>Field number for the "ImageOutOfDate" field.</summary>
  public const int ImageOutOfDateFieldNumber = 6;
  private bool imageOutOfDate_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Ping2Reply Clone() {
    return new Ping2Reply(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Result {
    get { return result_; }
    set {
      result_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MinHeartbeatPeriod {
    get { return minHeartbeatPeriod_; }
    set {
      minHeartbeatPeriod_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MaxHeartbeatPeriod {
    get { return maxHeartbeatPeriod_; }
    set {
      maxHeartbeatPeriod_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int UpdateThreshold {
    get { return updateThreshold_; }
    set {
      updateThreshold_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> Messages {
    get { return messages_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ImageOutOfDate {
    get { return imageOutOfDate_; }
    set {
      imageOutOfDate_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as Ping2Reply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Ping2Reply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Result != other.Result) return false;
    if (MinHeartbeatPeriod != other.MinHeartbeatPeriod) return false;
    if (MaxHeartbeatPeriod != other.MaxHeartbeatPeriod) return false;
    if (UpdateThreshold != other.UpdateThreshold) return false;
    if(!messages_.Equals(other.messages_)) return false;
    if (ImageOutOfDate != other.ImageOutOfDate) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // bool.GetHashCode gives 1 for true, so Result true and ImageOutOfDate true with all else
    // default yields 1 ^ 1 ^ 1 = 1.
    if (Result != false) hash ^= Result.GetHashCode();
    if (MinHeartbeatPeriod != 0) hash ^= MinHeartbeatPeriod.GetHashCode();
    if (MaxHeartbeatPeriod != 0) hash ^= MaxHeartbeatPeriod.GetHashCode();
    if (UpdateThreshold != 0) hash ^= UpdateThreshold.GetHashCode();
    hash ^= messages_.GetHashCode();
    if (ImageOutOfDate != false) hash ^= ImageOutOfDate.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Tag 8 is (1 << 3) | 0 and 48 is (6 << 3) | 0, both varints; a true bool is written as the
    // single byte 1.
    if (Result != false) {
      output.WriteRawTag(8);
      output.WriteBool(Result);
    }
    if (MinHeartbeatPeriod != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(MinHeartbeatPeriod);
    }
    if (MaxHeartbeatPeriod != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(MaxHeartbeatPeriod);
    }
    if (UpdateThreshold != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(UpdateThreshold);
    }
    // Each CommandQueueMessage is written with its own tag 42 and length prefix, and an empty list
    // writes nothing.
    messages_.WriteTo(output, _repeated_messages_codec);
    if (ImageOutOfDate != false) {
      output.WriteRawTag(48);
      output.WriteBool(ImageOutOfDate);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Result != false) {
      // A true bool always encodes as one varint byte, so the size is a fixed 1 tag byte plus 1
      // value byte with no helper call.
      size += 1 + 1;
    }
    if (MinHeartbeatPeriod != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinHeartbeatPeriod);
    }
    if (MaxHeartbeatPeriod != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxHeartbeatPeriod);
    }
    if (UpdateThreshold != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(UpdateThreshold);
    }
    // The codec's CalculateSize counts a tag and a length prefix for each element, which is 0 for
    // an empty list.
    size += messages_.CalculateSize(_repeated_messages_codec);
    if (ImageOutOfDate != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Ping2Reply other) {
    // Merging null changes nothing. A true flag or non-zero int in the other message overwrites
    // this one, but a false or 0 there never clears a value here, and the other's Messages entries
    // are appended.
    if (other == null) {
      return;
    }
    if (other.Result != false) {
      Result = other.Result;
    }
    if (other.MinHeartbeatPeriod != 0) {
      MinHeartbeatPeriod = other.MinHeartbeatPeriod;
    }
    if (other.MaxHeartbeatPeriod != 0) {
      MaxHeartbeatPeriod = other.MaxHeartbeatPeriod;
    }
    if (other.UpdateThreshold != 0) {
      UpdateThreshold = other.UpdateThreshold;
    }
    messages_.Add(other.messages_);
    if (other.ImageOutOfDate != false) {
      ImageOutOfDate = other.ImageOutOfDate;
    }
    // The result is assigned back because the merged set may be a new instance.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Loops until tag 0 marks the end of the input. Unrecognised tags, including a known field
    // number sent with an unexpected wire type, go into the unknown-field set.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Result = input.ReadBool();
          break;
        }
        case 16: {
          MinHeartbeatPeriod = input.ReadInt32();
          break;
        }
        case 24: {
          MaxHeartbeatPeriod = input.ReadInt32();
          break;
        }
        case 32: {
          UpdateThreshold = input.ReadInt32();
          break;
        }
        case 42: {
          // Appends one CommandQueueMessage per occurrence of tag 42, so repeated occurrences
          // accumulate rather than replace.
          messages_.AddEntriesFrom(input, _repeated_messages_codec);
          break;
        }
        case 48: {
          ImageOutOfDate = input.ReadBool();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
