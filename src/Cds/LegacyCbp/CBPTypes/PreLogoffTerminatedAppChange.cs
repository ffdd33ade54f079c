/*
 * Three protocol buffer message types built on Google.Protobuf, each carrying a worker id string,
 * a 64-bit sequence number, nested DateTime and Guid messages and a list of ServiceReference
 * messages; TerminatedRequest adds a reason string, and AppChangeRequest adds a state string and a
 * map from string keys to SessionApplication messages. Incoming bytes go through the static
 * Parser, which creates an empty instance and fills it in MergeFrom(CodedInputStream) by switching
 * on each wire tag. Outgoing bytes come from CalculateSize, which predicts the length, and
 * WriteTo, which emits the fields in ascending field-number order, so the two must stay in step.
 * Fields equal to their default (empty string, zero, null message, empty collection) are left off
 * the wire. Unrecognised tags are kept in a per-instance unknown-field set that is written back
 * out, compared and hashed along with the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Obrotro.Cds.LegacyCbp.CBPTypes {
#region Messages
/// <summary>
/// PreLogoffRequest indicates that the worker session is about to end (user is about to logoff).
/// </summary>
    public sealed class PreLogoffRequest : pb::IMessage<PreLogoffRequest> {
        /// <summary>
        /// Parser builds each message by calling this factory for an empty instance and then
        /// feeding the input to MergeFrom(CodedInputStream); one parser instance is shared by all
        /// callers.
        /// </summary>
        private static readonly pb::MessageParser<PreLogoffRequest> _parser = new pb::MessageParser<PreLogoffRequest>(() => new PreLogoffRequest());
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not handle. It stays null
        /// until such a field is seen, and WriteTo, CalculateSize, Equals and GetHashCode all take
        /// it into account, so those fields survive a parse-and-write round trip.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary> Gets the parser. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<PreLogoffRequest> Parser { get { return _parser; } }

        /// <summary> Gets the message descriptor. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Index 49 is this message's position in the shared reflection descriptor's message
            // list and must stay in step with that list; TerminatedRequest and AppChangeRequest
            // use the next two positions.
            get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[49]; }
        }

        /// <summary>
        /// Explicit IMessage implementation, so reflection code that holds only the interface
        /// reaches the same static descriptor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// Field number for the "WorkerId" field.
        /// </summary>
        public const int WorkerIdFieldNumber = 1;
        /// <summary>
        /// Starts as an empty string rather than null, so the Length checks in WriteTo,
        /// CalculateSize and GetHashCode need no null test; the setter and the parser keep it
        /// non-null.
        /// </summary>
        private string workerId_ = "";

        /// <summary>
        /// Field number for the "SequenceNumber" field.
        /// </summary>
        public const int SequenceNumberFieldNumber = 2;
        /// <summary>
        /// Zero is the default and counts as absent: a request with SequenceNumber 0 puts no bytes
        /// for this field on the wire.
        /// </summary>
        private long sequenceNumber_;

        /// <summary>
        /// Field number for the "Timestamp" field.
        /// </summary>
        public const int TimestampFieldNumber = 3;
        /// <summary>
        /// Null means the field is absent; unlike the strings, the setter accepts null here, and
        /// WriteTo then skips the field.
        /// </summary>
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime timestamp_;

        /// <summary>
        /// Field number for the "SessionKey" field.
        /// </summary>
        public const int SessionKeyFieldNumber = 4;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid sessionKey_;

        /// <summary>
        /// Field number for the "Services" field.
        /// </summary>
        public const int ServicesFieldNumber = 5;
        /// <summary>
        /// Tag 42 is field 5 with wire type 2 (5 &lt;&lt; 3 | 2 = 42), so each ServiceReference is
        /// written and read as its own length-delimited entry under that tag.
        /// </summary>
        private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> _repeated_services_codec
            = pb::FieldCodec.ForMessage(42, global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference.Parser);
        /// <summary>
        /// Readonly: callers change the list in place through Services and cannot replace it,
        /// although the copy constructor assigns it once.
        /// </summary>
        private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> services_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference>();

        /// <summary> Constructor. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PreLogoffRequest() {
        }

        /// <summary> Constructor. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PreLogoffRequest(PreLogoffRequest other) : this() {
            // Strings are immutable, so sharing the reference is enough; the nested messages and
            // the list below get their own copies through Clone, so later edits to one message do
            // not show in the other.
            workerId_ = other.workerId_;
            sequenceNumber_ = other.sequenceNumber_;
            // A null timestamp stays null in the copy, which keeps "absent" distinct from an empty
            // DateTime message.
            timestamp_ = other.timestamp_ != null ? other.timestamp_.Clone() : null;
            sessionKey_ = other.sessionKey_ != null ? other.sessionKey_.Clone() : null;
            services_ = other.services_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary> Clone this message.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public PreLogoffRequest Clone() {
          // Gives the same result as the copy constructor: Timestamp, SessionKey and Services in
          // the copy are separate objects from this message's.
          return new PreLogoffRequest(this);
        }

        /// <summary>
        /// Gets or sets the id of the worker to logoff.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string WorkerId {
            get { return workerId_; }
            set {
                // CheckNotNull throws ArgumentNullException on null, so "no value" must be set as
                // an empty string, which WriteTo then omits.
                workerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Gets or sets the sequence number of the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long SequenceNumber {
            get { return sequenceNumber_; }
            set {
                sequenceNumber_ = value;
            }
        }

        /// <summary>
        /// Gets or sets the timestamp of the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime Timestamp {
            get { return timestamp_; }
            set {
                // There is no null check here: assigning null clears the field, so it is neither
                // written nor counted in the size.
                timestamp_ = value;
            }
        }

        /// <summary>
        /// Gets or sets the id of the worker session.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid SessionKey {
          get { return sessionKey_; }
          set {
            sessionKey_ = value;
          }
        }

        /// <summary>
        /// Gets the services.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> Services {
            // The property is get-only, so the list is edited in place; there is no setter to swap
            // in another list.
            get { return services_; }
        }

        /// <summary> Check for equality.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // The "as" cast yields null for any other type, and the typed overload turns that null
          // into false.
          return Equals(other as PreLogoffRequest);
        }

        /// <summary> Check for equality.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(PreLogoffRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // The string comparison is ordinal and case-sensitive.
            if (WorkerId != other.WorkerId) return false;
            if (SequenceNumber != other.SequenceNumber) return false;
            // object.Equals handles a nested message that is null on one or both sides: two nulls
            // are equal, and a null against an instance is not.
            if (!object.Equals(Timestamp, other.Timestamp)) return false;
            if (!object.Equals(SessionKey, other.SessionKey)) return false;
            // RepeatedField equality compares elements pairwise in order, so the same services in
            // a different order make the messages unequal.
            if(!services_.Equals(other.services_)) return false;
            // The static Equals treats two null unknown-field sets as equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>Calculates the hash code of this object.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            // The hash starts at 1 and XORs in only non-default fields, so equal messages get
            // equal hashes; for example, a message with only WorkerId set hashes to 1 ^
            // WorkerId.GetHashCode().
            int hash = 1;
            if (WorkerId.Length != 0) hash ^= WorkerId.GetHashCode();
            if (SequenceNumber != 0L) hash ^= SequenceNumber.GetHashCode();
            if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
            if (sessionKey_ != null) hash ^= SessionKey.GetHashCode();
            hash ^= services_.GetHashCode();
            if (_unknownFields != null) {
              hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <summary> Get a string representation of the current message.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          // Produces JSON-style text for logging and debugging; the output is not the wire format.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary> Serializes the protocol message to the specified CodedOutputStream.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Fields are written in field-number order and only when they differ from their default;
          // a message with every field at its default writes no bytes.
          if (WorkerId.Length != 0) {
            // Raw tag 10 is field 1 with wire type 2 (1 << 3 | 2): a length prefix followed by the
            // UTF-8 bytes of the string.
            output.WriteRawTag(10);
            output.WriteString(WorkerId);
          }
          if (SequenceNumber != 0L) {
            // Tag 16 is field 2 with wire type 0 (2 << 3 | 0), a varint; as an Int64, a negative
            // value takes ten bytes.
            output.WriteRawTag(16);
            output.WriteInt64(SequenceNumber);
          }
          if (timestamp_ != null) {
            // Tag 26 is field 3, length-delimited: the nested DateTime is written with its own
            // size prefix.
            output.WriteRawTag(26);
            output.WriteMessage(Timestamp);
          }
          if (sessionKey_ != null) {
            // Tag 34 is field 4 with wire type 2 (4 << 3 | 2).
            output.WriteRawTag(34);
            output.WriteMessage(SessionKey);
          }
          // An empty list writes nothing; otherwise one tag-42 entry is written per element, in
          // list order.
          services_.WriteTo(output, _repeated_services_codec);
          // Unknown fields go last, after all known fields.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        /// <summary> Calculates this message size.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            // Must give exactly the byte count WriteTo produces, under the same conditions; a
            // parent message writes this number as the length prefix for this one, so any mismatch
            // corrupts the enclosing data.
            int size = 0;
            if (WorkerId.Length != 0) {
                // The leading 1 is the tag byte: every field number here is below 16, so each tag
                // fits in a single varint byte. For example, WorkerId "ab" costs 1 + (1 length
                // byte + 2 data bytes) = 4 bytes.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(WorkerId);
            }
            if (SequenceNumber != 0L) {
                // For example, SequenceNumber 300 needs a two-byte varint, so this adds 1 + 2 = 3.
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(SequenceNumber);
            }
            if (timestamp_ != null) {
                // ComputeMessageSize includes the nested message's length prefix as well as its
                // body.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Timestamp);
            }
            if (sessionKey_ != null) {
              size += 1 + pb::CodedOutputStream.ComputeMessageSize(SessionKey);
            }
            // Adds a tag byte plus the length-prefixed size for each element, and zero for an
            // empty list.
            size += services_.CalculateSize(_repeated_services_codec);
            if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary> Merges an other message into this one.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(PreLogoffRequest other) {
            // Merging null is a no-op rather than an error.
            if (other == null) {
                return;
            }
            // Only non-default values overwrite, so a merge can set values but never clear them:
            // an empty WorkerId or a SequenceNumber of 0 in other leaves this message's value
            // unchanged.
            if (other.WorkerId.Length != 0) {
                WorkerId = other.WorkerId;
            }
            if (other.SequenceNumber != 0L) {
                SequenceNumber = other.SequenceNumber;
            }
            if (other.timestamp_ != null) {
                // Creates the nested message on demand, then merges into it field by field instead
                // of replacing it, so values set here and absent in other are kept.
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
            // Appends other's services after the existing ones; duplicates are kept.
            services_.Add(other.services_);
            // Combines both unknown-field sets; the result stays null only when both sides are
            // null.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary> Merge and parse from a <see cref="CodedInputStream"/>.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which ends the loop; each case consumes
          // exactly one field value for the tag it just read.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Any tag not listed is stored here rather than dropped, including a known field
                // number that arrives with a different wire type, since that gives a different tag
                // value.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                // A repeated occurrence of a scalar tag overwrites the earlier value, so the last
                // one on the wire wins.
                WorkerId = input.ReadString();
                break;
              }
              case 16: {
                SequenceNumber = input.ReadInt64();
                break;
              }
              case 26: {
                // If the timestamp appears more than once, each later occurrence merges into the
                // same object rather than replacing it.
                if (timestamp_ == null) {
                    timestamp_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime();
                }
                input.ReadMessage(timestamp_);
                break;
              }
              case 34: {
                // The same create-then-merge rule applies to the session key.
                if (sessionKey_ == null) {
                  sessionKey_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid();
                }
                input.ReadMessage(sessionKey_);
                break;
              }
              case 42: {
                // Each tag-42 occurrence adds one element, so elements spread across the stream
                // are all collected, in order.
                services_.AddEntriesFrom(input, _repeated_services_codec);
                break;
              }
            }
          }
        }
    }


/// <summary>
/// TerminatedRequest is sent by worker when worker session is about to end.
/// </summary>
    public sealed class TerminatedRequest : pb::IMessage<TerminatedRequest> {
        /// <summary>
        /// Follows the same parse path as PreLogoffRequest: this factory supplies an empty
        /// instance, and MergeFrom(CodedInputStream) fills it.
        /// </summary>
        private static readonly pb::MessageParser<TerminatedRequest> _parser = new pb::MessageParser<TerminatedRequest>(() => new TerminatedRequest());
        private pb::UnknownFieldSet _unknownFields;

        /// <summary> Gets the parser. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<TerminatedRequest> Parser { get { return _parser; } }

        /// <summary> Gets the message descriptor. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Position 50 in the shared descriptor list; it must match the message order there.
            get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[50]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// Field number for the "WorkerId" field.
        /// </summary>
        public const int WorkerIdFieldNumber = 1;
        private string workerId_ = "";

        /// <summary>
        /// Field number for the "SequenceNumber" field.
        /// </summary>
        public const int SequenceNumberFieldNumber = 2;
        private long sequenceNumber_;

        /// <summary>
        /// Field number for the "Timestamp" field.
        /// </summary>
        public const int TimestampFieldNumber = 3;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime timestamp_;

        /// <summary>
        /// Field number for the "SessionKey" field.
        /// </summary>
        public const int SessionKeyFieldNumber = 4;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid sessionKey_;

        /// <summary>
        /// Field number for the "TerminatedReason" field.
        /// </summary>
        public const int TerminatedReasonFieldNumber = 5;
        /// <summary>
        /// Like WorkerId, this is never null, and an empty reason counts as absent on the wire.
        /// </summary>
        private string terminatedReason_ = "";

        /// <summary>
        /// Field number for the "Services" field.
        /// </summary>
        public const int ServicesFieldNumber = 6;
        /// <summary>
        /// Services is field 6 here, so its tag is 50 (6 &lt;&lt; 3 | 2). In this message tag 42
        /// belongs to TerminatedReason, whereas in PreLogoffRequest tag 42 is Services.
        /// </summary>
        private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> _repeated_services_codec
            = pb::FieldCodec.ForMessage(50, global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference.Parser);
        private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> services_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference>();

        /// <summary> Constructor. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TerminatedRequest() {
        }

        /// <summary> Constructor. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TerminatedRequest(TerminatedRequest other) : this() {
            workerId_ = other.workerId_;
            sequenceNumber_ = other.sequenceNumber_;
            timestamp_ = other.timestamp_ != null ? other.timestamp_.Clone() : null;
            sessionKey_ = other.sessionKey_ != null ? other.sessionKey_.Clone() : null;
            // The reason string reference is shared; the list below gets its own copy through
            // Clone.
            terminatedReason_ = other.terminatedReason_;
            services_ = other.services_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary> Clone this message.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TerminatedRequest Clone() {
          return new TerminatedRequest(this);
        }

        /// <summary>
        /// Gets or sets the id of the worker.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string WorkerId {
            get { return workerId_; }
            set {
                workerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Gets or sets the sequence number of the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long SequenceNumber {
            get { return sequenceNumber_; }
            set {
                sequenceNumber_ = value;
            }
        }

        /// <summary>
        /// Gets or sets the timestamp of the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime Timestamp {
            get { return timestamp_; }
            set {
                timestamp_ = value;
            }
        }

        /// <summary>
        /// Gets or sets the id of the worker session.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid SessionKey {
          get { return sessionKey_; }
          set {
            sessionKey_ = value;
          }
        }

        /// <summary>
        /// Gets or sets the reason the worker session ended.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string TerminatedReason {
            get { return terminatedReason_; }
            set {
                // Null is rejected with ArgumentNullException, so use an empty string for "no
                // reason".
                terminatedReason_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Gets the services.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> Services {
            get { return services_; }
        }

        /// <summary> Check for equality.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as TerminatedRequest);
        }

        /// <summary> Check for equality.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(TerminatedRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (WorkerId != other.WorkerId) return false;
            if (SequenceNumber != other.SequenceNumber) return false;
            if (!object.Equals(Timestamp, other.Timestamp)) return false;
            if (!object.Equals(SessionKey, other.SessionKey)) return false;
            // The reason is compared ordinally, and two empty reasons are equal.
            if (TerminatedReason != other.TerminatedReason) return false;
            if(!services_.Equals(other.services_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>Calculates the hash code of this object.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            if (WorkerId.Length != 0) hash ^= WorkerId.GetHashCode();
            if (SequenceNumber != 0L) hash ^= SequenceNumber.GetHashCode();
            if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
            if (sessionKey_ != null) hash ^= SessionKey.GetHashCode();
            // The reason is skipped when empty, matching Equals, so equal messages still hash
            // alike.
            if (TerminatedReason.Length != 0) hash ^= TerminatedReason.GetHashCode();
            hash ^= services_.GetHashCode();
            if (_unknownFields != null) {
              hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <summary> Get a string representation of the current message.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary> Serializes the protocol message to the specified CodedOutputStream.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          if (WorkerId.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(WorkerId);
          }
          if (SequenceNumber != 0L) {
            output.WriteRawTag(16);
            output.WriteInt64(SequenceNumber);
          }
          if (timestamp_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(Timestamp);
          }
          if (sessionKey_ != null) {
            output.WriteRawTag(34);
            output.WriteMessage(SessionKey);
          }
          // Written after SessionKey and before Services to keep ascending field-number order; 42
          // is field 5 with wire type 2.
          if (TerminatedReason.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(TerminatedReason);
          }
          services_.WriteTo(output, _repeated_services_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        /// <summary> Calculates this message size.</summary>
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
            // Mirrors the TerminatedReason check in WriteTo; dropping either condition would make
            // the reported size disagree with the bytes written.
            if (TerminatedReason.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(TerminatedReason);
            }
            size += services_.CalculateSize(_repeated_services_codec);
            if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary> Merges an other message into this one.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(TerminatedRequest other) {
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
            // As with the other strings, an empty reason in other does not clear a reason already
            // set here.
            if (other.TerminatedReason.Length != 0) {
                TerminatedReason = other.TerminatedReason;
            }
            services_.Add(other.services_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary> Merge and parse from a <see cref="CodedInputStream"/>.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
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
                // In this message tag 42 carries the reason string; the services arrive under tag
                // 50 in the next case.
                TerminatedReason = input.ReadString();
                break;
              }
              case 50: {
                // Each tag-50 occurrence adds one ServiceReference to the end of the list.
                services_.AddEntriesFrom(input, _repeated_services_codec);
                break;
              }
            }
          }
        }
    }


/// <summary>
/// AppChangeRequest indicates that the worker application list has changed.
/// </summary>
    public sealed class AppChangeRequest : pb::IMessage<AppChangeRequest> {
        /// <summary>
        /// Parsing again goes through an empty instance from this factory followed by
        /// MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly pb::MessageParser<AppChangeRequest> _parser = new pb::MessageParser<AppChangeRequest>(() => new AppChangeRequest());
        private pb::UnknownFieldSet _unknownFields;

        /// <summary> Gets the parser. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<AppChangeRequest> Parser { get { return _parser; } }

        /// <summary> Gets the message descriptor. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Position 51 in the shared descriptor list, directly after TerminatedRequest.
            get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[51]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// Field number for the "WorkerId" field.
        /// </summary>
        public const int WorkerIdFieldNumber = 1;
        private string workerId_ = "";

        /// <summary>
        /// Field number for the "SequenceNumber" field.
        /// </summary>
        public const int SequenceNumberFieldNumber = 2;
        private long sequenceNumber_;

        /// <summary>
        /// Field number for the "Timestamp" field.
        /// </summary>
        public const int TimestampFieldNumber = 3;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime timestamp_;

        /// <summary>
        /// Field number for the "SessionKey" field.
        /// </summary>
        public const int SessionKeyFieldNumber = 4;
        private global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid sessionKey_;

        /// <summary>
        /// Field number for the "AppState" field.
        /// </summary>
        public const int AppStateFieldNumber = 5;
        /// <summary>
        /// Defaults to an empty string and is never null; an empty state is not written.
        /// </summary>
        private string appState_ = "";

        /// <summary>
        /// Field number for the "Applications" field.
        /// </summary>
        public const int ApplicationsFieldNumber = 6;
        /// <summary>
        /// Each map entry travels as a small length-delimited message under tag 50 (field 6, wire
        /// type 2). Inside that entry the key uses tag 10 (entry field 1) and the
        /// SessionApplication value uses tag 18 (entry field 2, 2 &lt;&lt; 3 | 2).
        /// </summary>
        private static readonly pbc::MapField<string, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication>.Codec _map_applications_codec
            = new pbc::MapField<string, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForMessage(18, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication.Parser), 50);
        /// <summary>
        /// Readonly and keyed by string; callers add or remove entries through Applications.
        /// </summary>
        private readonly pbc::MapField<string, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication> applications_ = new pbc::MapField<string, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication>();

        /// <summary>
        /// Field number for the "Services" field.
        /// </summary>
        public const int ServicesFieldNumber = 7;
        /// <summary>
        /// Services is field 7 in this message, giving tag 58 (7 &lt;&lt; 3 | 2), so the same list
        /// uses a different tag in each of the three messages.
        /// </summary>
        private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> _repeated_services_codec
            = pb::FieldCodec.ForMessage(58, global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference.Parser);
        private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> services_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference>();

        /// <summary> Constructor. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public AppChangeRequest() {
        }

        /// <summary> Constructor. </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public AppChangeRequest(AppChangeRequest other) : this() {
            workerId_ = other.workerId_;
            sequenceNumber_ = other.sequenceNumber_;
            timestamp_ = other.timestamp_ != null ? other.timestamp_.Clone() : null;
            sessionKey_ = other.sessionKey_ != null ? other.sessionKey_.Clone() : null;
            appState_ = other.appState_;
            // The map gets its own copy through Clone, so adding or removing entries on the copy
            // leaves this message's map unchanged.
            applications_ = other.applications_.Clone();
            services_ = other.services_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary> Clone this message.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public AppChangeRequest Clone() {
          return new AppChangeRequest(this);
        }

        /// <summary>
        /// Gets or sets the id of the worker.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string WorkerId {
            get { return workerId_; }
            set {
                workerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Gets or sets the sequence number of the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long SequenceNumber {
            get { return sequenceNumber_; }
            set {
                sequenceNumber_ = value;
            }
        }

        /// <summary>
        /// Gets or sets the timestamp of the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.DateTime Timestamp {
            get { return timestamp_; }
            set {
                timestamp_ = value;
            }
        }

        /// <summary>
        /// Gets or sets the session key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid SessionKey {
          get { return sessionKey_; }
          set {
            sessionKey_ = value;
          }
        }

        /// <summary>
        /// Gets or sets the application state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string AppState {
            get { return appState_; }
            set {
                // Null is rejected here too, so callers clear the state by assigning an empty
                // string.
                appState_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Gets the applications.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::MapField<string, global::Obrotro.Cds.LegacyCbp.CBPTypes.SessionApplication> Applications {
            // The property is get-only, so the returned map is the one that is serialized; changes
            // to it go straight into this message.
            get { return applications_; }
        }

        /// <summary>
        /// Gets the services.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> Services {
            get { return services_; }
        }

        /// <summary> Check for equality.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as AppChangeRequest);
        }

        /// <summary> Check for equality.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(AppChangeRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (WorkerId != other.WorkerId) return false;
            if (SequenceNumber != other.SequenceNumber) return false;
            if (!object.Equals(Timestamp, other.Timestamp)) return false;
            if (!object.Equals(SessionKey, other.SessionKey)) return false;
            if (AppState != other.AppState) return false;
            // Map equality compares by key and value, so the order in which entries were added
            // does not matter, unlike the ordered comparison of Services on the next line.
            if (!Applications.Equals(other.Applications)) return false;
            if(!services_.Equals(other.services_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>Calculates the hash code of this object.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            if (WorkerId.Length != 0) hash ^= WorkerId.GetHashCode();
            if (SequenceNumber != 0L) hash ^= SequenceNumber.GetHashCode();
            if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
            if (sessionKey_ != null) hash ^= SessionKey.GetHashCode();
            if (AppState.Length != 0) hash ^= AppState.GetHashCode();
            // Applications and Services are hashed even when empty; both sides of an equal pair do
            // the same, so Equals and GetHashCode stay consistent.
            hash ^= Applications.GetHashCode();
            hash ^= services_.GetHashCode();
            if (_unknownFields != null) {
              hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <summary> Get a string representation of the current message.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary> Serializes the protocol message to the specified CodedOutputStream.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          if (WorkerId.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(WorkerId);
          }
          if (SequenceNumber != 0L) {
            output.WriteRawTag(16);
            output.WriteInt64(SequenceNumber);
          }
          if (timestamp_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(Timestamp);
          }
          if (sessionKey_ != null) {
            output.WriteRawTag(34);
            output.WriteMessage(SessionKey);
          }
          if (AppState.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(AppState);
          }
          // The map is written before the services to keep field 6 ahead of field 7; an empty map
          // writes nothing.
          applications_.WriteTo(output, _map_applications_codec);
          services_.WriteTo(output, _repeated_services_codec);
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        /// <summary> Calculates this message size.</summary>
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
            if (AppState.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(AppState);
            }
            // Counts, for each entry, the tag, the entry's length prefix and the encoded key and
            // value.
            size += applications_.CalculateSize(_map_applications_codec);
            size += services_.CalculateSize(_repeated_services_codec);
            if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary> Merges an other message into this one.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(AppChangeRequest other) {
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
            // As in the other messages, an empty AppState in other leaves this message's state
            // unchanged.
            if (other.AppState.Length != 0) {
                AppState = other.AppState;
            }
            // Entries from other are added as whole SessionApplication values; unlike Timestamp
            // and SessionKey, they are not merged field by field into an existing value.
            applications_.Add(other.applications_);
            services_.Add(other.services_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary> Merge and parse from a <see cref="CodedInputStream"/>.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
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
                // Tag 42 here is AppState, the state string, not a service entry.
                AppState = input.ReadString();
                break;
              }
              case 50: {
                // Each tag-50 occurrence carries one key/value entry, decoded with the codec's
                // tag-10 key and tag-18 value.
                applications_.AddEntriesFrom(input, _map_applications_codec);
                break;
              }
              case 58: {
                // Services arrive under tag 58 in this message; each occurrence appends one
                // element.
                services_.AddEntriesFrom(input, _repeated_services_codec);
                break;
              }
            }
          }
        }
    }

#endregion

}

#endregion Designer generated code
