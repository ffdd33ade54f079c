/*
 * Defines three protobuf message types and how each one is copied, compared, hashed, sized,
 * written and read. NotifyBrokerReply carries a result flag and a list of CommandQueueMessage
 * entries. LogonCompleteRequest and DisconnectRequest have the same fields: worker id, sequence
 * number, timestamp, session key and a list of ServiceReference entries. In each class, WriteTo
 * and CalculateSize skip scalar fields that hold their default value, and the two methods must
 * stay in agreement field by field. The stream MergeFrom reads tags until input ends, sends each
 * known tag to its field and keeps any other tag in _unknownFields, which WriteTo later emits
 * again. The static parser and codecs are shared by all instances, while each instance's fields
 * are ordinary mutable state.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

#pragma warning disable 0162, 0219
namespace Obrotro.Cds.LegacyCbp.CBPTypes
{
    /// <summary>
    /// Message with a boolean result as field 1 and repeated CommandQueueMessage entries as field
    /// 2; instances are mutable through Result and the Messages list.
    /// </summary>
    public sealed class NotifyBrokerReply : pb::IMessage<NotifyBrokerReply>, pb::IMessage
    {
        /// <summary>
        /// Stays null until the stream MergeFrom meets a tag it does not handle; WriteTo,
        /// CalculateSize, Equals and GetHashCode all include it, so unrecognised data survives a
        /// read-then-write round trip.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<NotifyBrokerReply> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor
        {
            // Finds this type's descriptor by its position in the shared reflection descriptor's
            // message list, so the index must match where this message sits in that list.
            get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[45]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        /// <summary>
        /// The factory gives the parser a new empty instance for every parse, which
        /// MergeFrom(CodedInputStream) then fills from the input.
        /// </summary>
        private static readonly pb::MessageParser<NotifyBrokerReply> _parser = new pb::MessageParser<NotifyBrokerReply>(() => new NotifyBrokerReply());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public NotifyBrokerReply()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public NotifyBrokerReply(NotifyBrokerReply other) : this()
        {
            // A bool is a value, so the copy and the original can change Result independently.
            result_ = other.result_;
            // Gives the copy its own list, so adding or removing entries in one leaves the other's
            // list unchanged.
            messages_ = other.messages_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public NotifyBrokerReply Clone()
        {
            return new NotifyBrokerReply(this);
        }

        /// <summary>
        /// Field 1 with the varint wire type gives the tag (1 &lt;&lt; 3) | 0 = 8 that WriteTo
        /// writes and the stream MergeFrom matches.
        /// </summary>
        public const int ResultFieldNumber = 1;
        private bool result_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Result
        {
            get { return result_; }
            set
            {
                // No validation; false is the default and is never put on the wire.
                result_ = value;
            }
        }

        public const int MessagesFieldNumber = 2;
        /// <summary>
        /// Tag 18 is (2 &lt;&lt; 3) | 2, which is field 2 with the length-delimited wire type; the
        /// codec writes each entry under this tag with a length prefix and reads entries back with
        /// the element's parser.
        /// </summary>
        private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> _repeated_messages_codec
            = pb::FieldCodec.ForMessage(18, global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage.Parser);
        /// <summary>
        /// Readonly and created with the instance, so Messages is never null; callers change its
        /// contents through the getter but cannot replace the list.
        /// </summary>
        private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> messages_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> Messages
        {
            get { return messages_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other)
        {
            // The `as` cast turns null or any object of another type into null, which the typed
            // overload then reports as not equal.
            return Equals(other as NotifyBrokerReply);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(NotifyBrokerReply other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Result != other.Result) return false;
            // Lists are equal only with the same count and equal entries in the same order, so the
            // same entries in a different order make the messages unequal.
            if(!messages_.Equals(other.messages_)) return false;
            // The static object.Equals treats two null unknown-field sets as equal and a null set
            // as unequal to a non-null one.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode()
        {
            // Starts from 1 and XORs in only fields that are set, so an empty message with no
            // unknown fields hashes to 1 ^ messages_.GetHashCode() and matches any other empty
            // instance, as Equals requires.
            int hash = 1;
            if (Result != false) hash ^= Result.GetHashCode();
            hash ^= messages_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString()
        {
            // Produces JSON text for diagnostics rather than the binary wire form.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // A false result is omitted entirely, so a reader cannot tell false from absent; when
            // true the output is tag byte 8 then value byte 1.
            if (Result != false)
            {
                output.WriteRawTag(8);
                output.WriteBool(Result);
            }
            // Writes nothing for an empty list; otherwise each entry goes out under tag 18 with
            // its own length prefix.
            messages_.WriteTo(output, _repeated_messages_codec);
            // Unknown fields are written after the known ones, in the form in which they were
            // read.
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize()
        {
            int size = 0;
            if (Result != false)
            {
                // One byte for tag 8 plus one byte for the bool varint, matching the two bytes
                // WriteTo emits; a mismatch here would make callers size buffers wrongly.
                size += 1 + 1;
            }
            // Includes each entry's tag byte and length prefix as well as its body.
            size += messages_.CalculateSize(_repeated_messages_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(NotifyBrokerReply other)
        {
            // Merging null leaves this instance unchanged.
            if (other == null)
            {
                return;
            }
            // Only a true result is copied in, so merging an instance whose result is false never
            // clears a true already held here.
            if (other.Result != false)
            {
                Result = other.Result;
            }
            // Appends rather than replaces: merging a message with 2 entries into one holding 3
            // leaves 5.
            messages_.Add(other.messages_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 when the input or the current length limit is used up, which ends
            // the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch(tag)
                {
                    // Catches every tag without its own case, including field 1 or 2 sent with
                    // another wire type; for example, field 1 as length-delimited arrives as tag
                    // 10, not 8, and is kept as an unknown field.
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 8: {
                        // If the tag appears more than once, the last value read wins.
                        Result = input.ReadBool();
                        break;
                    }
                    case 18: {
                        // Each tag-18 occurrence adds to the list, so entries spread across the
                        // stream accumulate in order.
                        messages_.AddEntriesFrom(input, _repeated_messages_codec);
                        break;
                    }
                }
            }
        }
    }
}
#pragma warning restore 0162, 0219
#pragma warning disable 0162, 0219
namespace Obrotro.Cds.LegacyCbp.CBPTypes
{
    /// <summary>
    /// Message with worker id (field 1), sequence number (field 2), timestamp (field 3), session
    /// key (field 4) and repeated ServiceReference entries (field 5); its field numbers and tags
    /// match DisconnectRequest, so the same bytes parse as either type.
    /// </summary>
    public sealed class LogonCompleteRequest : pb::IMessage<LogonCompleteRequest>, pb::IMessage
    {
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<LogonCompleteRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor
        {
            // Takes the descriptor at this type's position in the shared message list, one after
            // NotifyBrokerReply's.
            get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[46]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        private static readonly pb::MessageParser<LogonCompleteRequest> _parser = new pb::MessageParser<LogonCompleteRequest>(() => new LogonCompleteRequest());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LogonCompleteRequest()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LogonCompleteRequest(LogonCompleteRequest other) : this()
        {
            // The string reference is shared, which is harmless because strings are immutable.
            workerId_ = other.workerId_;
            sequenceNumber_ = other.sequenceNumber_;
            timestamp_ = other.timestamp_ != null ? other.timestamp_.Clone() : null;
            sessionKey_ = other.sessionKey_ != null ? other.sessionKey_.Clone() : null;
            // The copy gets its own services list, separate from the original's.
            services_ = other.services_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LogonCompleteRequest Clone()
        {
            return new LogonCompleteRequest(this);
        }

        /// <summary>
        /// Field 1 with the length-delimited wire type gives tag (1 &lt;&lt; 3) | 2 = 10.
        /// </summary>
        public const int WorkerIdFieldNumber = 1;
        /// <summary>
        /// Starts as the empty string rather than null, and the setter refuses null, so the Length
        /// checks elsewhere never meet null.
        /// </summary>
        private string workerId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WorkerId
        {
            get { return workerId_; }
            set
            {
                // CheckNotNull throws ArgumentNullException for null and otherwise returns the
                // value unchanged.
                workerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Field 2 with the varint wire type gives tag (2 &lt;&lt; 3) | 0 = 16.
        /// </summary>
        public const int SequenceNumberFieldNumber = 2;
        private long sequenceNumber_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public long SequenceNumber
        {
            get { return sequenceNumber_; }
            set
            {
                // Any long is accepted; a negative value is written as a ten-byte two's-complement
                // varint.
                sequenceNumber_ = value;
            }
        }

        /// <summary>
        /// Field 3 with the length-delimited wire type gives tag (3 &lt;&lt; 3) | 2 = 26.
        /// </summary>
        public const int TimestampFieldNumber = 3;
#pragma warning disable 0649
        private DateTime timestamp_;
#pragma warning restore 0649
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DateTime Timestamp
        {
            get { return timestamp_; }
            set
            {
                timestamp_ = value;
            }
        }

        /// <summary>
        /// Field 4 with the length-delimited wire type gives tag (4 &lt;&lt; 3) | 2 = 34.
        /// </summary>
        public const int SessionKeyFieldNumber = 4;
#pragma warning disable 0649
        private Guid sessionKey_;
#pragma warning restore 0649
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Guid SessionKey
        {
            get { return sessionKey_; }
            set
            {
                sessionKey_ = value;
            }
        }

        /// <summary>
        /// Field 5 with the length-delimited wire type gives tag (5 &lt;&lt; 3) | 2 = 42, the tag
        /// used by the codec below.
        /// </summary>
        public const int ServicesFieldNumber = 5;
        private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> _repeated_services_codec
            = pb::FieldCodec.ForMessage(42, global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference.Parser);
        /// <summary>
        /// Readonly and never null; entries are added or removed through the Services getter.
        /// </summary>
        private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> services_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> Services
        {
            get { return services_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other)
        {
            return Equals(other as LogonCompleteRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(LogonCompleteRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // String == is an ordinal comparison, so ids that differ only in letter case are
            // unequal.
            if (WorkerId != other.WorkerId) return false;
            if (SequenceNumber != other.SequenceNumber) return false;
            if (!object.Equals(Timestamp, other.Timestamp)) return false;
            if (!object.Equals(SessionKey, other.SessionKey)) return false;
            // Compares the services lists entry by entry in order.
            if(!services_.Equals(other.services_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode()
        {
            int hash = 1;
            // An empty id adds nothing to the hash, just as WriteTo writes nothing for it.
            if (WorkerId.Length != 0) hash ^= WorkerId.GetHashCode();
            // A zero sequence number is left out of the hash, in line with the way it is left off
            // the wire.
            if (SequenceNumber != 0L) hash ^= SequenceNumber.GetHashCode();
            if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
            if (sessionKey_ != null) hash ^= SessionKey.GetHashCode();
            hash ^= services_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // An empty id is skipped; otherwise tag 10 is followed by a length prefix and the
            // UTF-8 bytes, so "w1" takes 1 + 1 + 2 = 4 bytes.
            if (WorkerId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(WorkerId);
            }
            // Zero is the default and is not written, so a reader sees zero and absent alike.
            if (SequenceNumber != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(SequenceNumber);
            }
            if (timestamp_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(Timestamp);
            }
            if (sessionKey_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(SessionKey);
            }
            // Each ServiceReference is written under tag 42 with its own length prefix; an empty
            // list writes nothing.
            services_.WriteTo(output, _repeated_services_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize()
        {
            int size = 0;
            if (WorkerId.Length != 0)
            {
                // One tag byte plus the length prefix and UTF-8 bytes; for "w1" that is 1 + 1 + 2
                // = 4, the same count WriteTo produces.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(WorkerId);
            }
            if (SequenceNumber != 0L)
            {
                // One tag byte plus the varint length: 300 needs 2 bytes for 3 in total, while -1
                // needs 10 bytes for 11 in total.
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(SequenceNumber);
            }
            if (timestamp_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Timestamp);
            }
            if (sessionKey_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(SessionKey);
            }
            // Includes the tag and length prefix of every service entry.
            size += services_.CalculateSize(_repeated_services_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(LogonCompleteRequest other)
        {
            // Merging null leaves this instance unchanged.
            if (other == null)
            {
                return;
            }
            // Only a non-empty id overwrites, so a merge can never reset WorkerId to empty.
            if (other.WorkerId.Length != 0)
            {
                WorkerId = other.WorkerId;
            }
            // A zero sequence number in the source leaves the current value in place; for example,
            // merging 0 into 7 keeps 7.
            if (other.SequenceNumber != 0L)
            {
                SequenceNumber = other.SequenceNumber;
            }
            if (other.timestamp_ != null)
            {
#pragma warning disable 0162
                if (timestamp_ == null)
                {
                    timestamp_ = new DateTime();
                }
#pragma warning restore 0162
                Timestamp.MergeFrom(other.Timestamp);
            }
            if (other.sessionKey_ != null)
            {
#pragma warning disable 0162
                if (sessionKey_ == null)
                {
                    sessionKey_ = new Guid();
                }
#pragma warning restore 0162
                SessionKey.MergeFrom(other.SessionKey);
            }
            // Appends the source's services after the existing ones instead of replacing them.
            services_.Add(other.services_);
            // Combines both instances' unknown fields so neither set is lost.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // Reads tag by tag until ReadTag returns 0 at the end of the input.
            while ((tag = input.ReadTag()) != 0)
            {
                switch(tag)
                {
                    default:
                        // Any tag not listed below, including a known field number under an
                        // unexpected wire type, is kept as an unknown field and written back by
                        // WriteTo.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // A repeated field 1 leaves the last string read; ReadString decodes the
                        // bytes as UTF-8.
                        WorkerId = input.ReadString();
                        break;
                    }
                    case 16: {
                        // Reads a varint as a signed 64-bit value; the last occurrence wins.
                        SequenceNumber = input.ReadInt64();
                        break;
                    }
                    case 26: {
#pragma warning disable 0162
                        if (timestamp_ == null)
                        {
                            timestamp_ = new DateTime();
                        }
#pragma warning restore 0162
                        input.ReadMessage(timestamp_);
                        break;
                    }
                    case 34: {
#pragma warning disable 0162
                        if (sessionKey_ == null)
                        {
                            sessionKey_ = new Guid();
                        }
#pragma warning restore 0162
                        input.ReadMessage(sessionKey_);
                        break;
                    }
                    case 42: {
                        // Adds every entry in this occurrence to the services list.
                        services_.AddEntriesFrom(input, _repeated_services_codec);
                        break;
                    }
                }
            }
        }
    }
}
#pragma warning restore 0162, 0219
#pragma warning disable 0162, 0219
namespace Obrotro.Cds.LegacyCbp.CBPTypes
{
    /// <summary>
    /// Shares LogonCompleteRequest's field numbers, defaults and tags, and differs only in which
    /// descriptor it reports; the wire form carries no type name, so choosing the right parser is
    /// left to the caller.
    /// </summary>
    public sealed class DisconnectRequest : pb::IMessage<DisconnectRequest>, pb::IMessage
    {
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<DisconnectRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor
        {
            // Points to the next slot in the shared message list after LogonCompleteRequest.
            get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[47]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        private static readonly pb::MessageParser<DisconnectRequest> _parser = new pb::MessageParser<DisconnectRequest>(() => new DisconnectRequest());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DisconnectRequest()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DisconnectRequest(DisconnectRequest other) : this()
        {
            // The id string is shared between the copies, which is harmless because strings cannot
            // change.
            workerId_ = other.workerId_;
            sequenceNumber_ = other.sequenceNumber_;
            timestamp_ = other.timestamp_ != null ? other.timestamp_.Clone() : null;
            sessionKey_ = other.sessionKey_ != null ? other.sessionKey_.Clone() : null;
            // A new services list, so changing the copy's list does not alter the original's.
            services_ = other.services_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DisconnectRequest Clone()
        {
            return new DisconnectRequest(this);
        }

        public const int WorkerIdFieldNumber = 1;
        /// <summary>
        /// Never null: it starts empty and the setter rejects null, which keeps the Length checks
        /// below safe.
        /// </summary>
        private string workerId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WorkerId
        {
            get { return workerId_; }
            set
            {
                // Throws ArgumentNullException when given null and leaves the old id in place.
                workerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        public const int SequenceNumberFieldNumber = 2;
        /// <summary>
        /// Zero means unset on the wire, so a real sequence number of 0 cannot be told apart from a
        /// missing one.
        /// </summary>
        private long sequenceNumber_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public long SequenceNumber
        {
            get { return sequenceNumber_; }
            set
            {
                sequenceNumber_ = value;
            }
        }

        public const int TimestampFieldNumber = 3;
#pragma warning disable 0649
        private DateTime timestamp_;
#pragma warning restore 0649
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DateTime Timestamp
        {
            get { return timestamp_; }
            set
            {
                timestamp_ = value;
            }
        }

        public const int SessionKeyFieldNumber = 4;
#pragma warning disable 0649
        private Guid sessionKey_;
#pragma warning restore 0649
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Guid SessionKey
        {
            get { return sessionKey_; }
            set
            {
                sessionKey_ = value;
            }
        }

        public const int ServicesFieldNumber = 5;
        private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> _repeated_services_codec
            = pb::FieldCodec.ForMessage(42, global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference.Parser);
        /// <summary>
        /// Readonly and created up front, so Services never returns null.
        /// </summary>
        private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> services_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> Services
        {
            get { return services_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other)
        {
            return Equals(other as DisconnectRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(DisconnectRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Ordinal string comparison; the remaining checks stop at the first differing field.
            if (WorkerId != other.WorkerId) return false;
            if (SequenceNumber != other.SequenceNumber) return false;
            if (!object.Equals(Timestamp, other.Timestamp)) return false;
            if (!object.Equals(SessionKey, other.SessionKey)) return false;
            // Lists must have the same length and equal entries in the same order.
            if(!services_.Equals(other.services_)) return false;
            // Two null unknown-field sets count as equal here.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode()
        {
            int hash = 1;
            // Only non-default values feed the hash, so two equal instances hash the same.
            if (WorkerId.Length != 0) hash ^= WorkerId.GetHashCode();
            if (SequenceNumber != 0L) hash ^= SequenceNumber.GetHashCode();
            if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
            if (sessionKey_ != null) hash ^= SessionKey.GetHashCode();
            hash ^= services_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Tag 10, then a length prefix and the UTF-8 bytes; an empty id is left out.
            if (WorkerId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(WorkerId);
            }
            // Tag 16, then the varint; zero is omitted.
            if (SequenceNumber != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(SequenceNumber);
            }
            if (timestamp_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(Timestamp);
            }
            if (sessionKey_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(SessionKey);
            }
            // One tag-42 record per service entry, in list order.
            services_.WriteTo(output, _repeated_services_codec);
            // Unknown fields come last, exactly as they were read.
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize()
        {
            int size = 0;
            // Must count the same bytes WriteTo writes for the id: tag, length prefix and
            // contents.
            if (WorkerId.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(WorkerId);
            }
            if (SequenceNumber != 0L)
            {
                // A negative number counts as 10 varint bytes plus the tag byte.
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(SequenceNumber);
            }
            if (timestamp_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Timestamp);
            }
            if (sessionKey_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(SessionKey);
            }
            // Adds the tag, length prefix and body of each service entry.
            size += services_.CalculateSize(_repeated_services_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(DisconnectRequest other)
        {
            // A null source makes this a no-op.
            if (other == null)
            {
                return;
            }
            // Only a non-empty id replaces the current one.
            if (other.WorkerId.Length != 0)
            {
                WorkerId = other.WorkerId;
            }
            // Only a non-zero sequence number replaces the current one.
            if (other.SequenceNumber != 0L)
            {
                SequenceNumber = other.SequenceNumber;
            }
            if (other.timestamp_ != null)
            {
#pragma warning disable 0162
                if (timestamp_ == null)
                {
                    timestamp_ = new DateTime();
                }
#pragma warning restore 0162
                Timestamp.MergeFrom(other.Timestamp);
            }
            if (other.sessionKey_ != null)
            {
#pragma warning disable 0162
                if (sessionKey_ == null)
                {
                    sessionKey_ = new Guid();
                }
#pragma warning restore 0162
                SessionKey.MergeFrom(other.SessionKey);
            }
            // Appends the source's services, so merging twice from the same source duplicates
            // them.
            services_.Add(other.services_);
            // Unknown fields from both instances are combined.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // The loop ends when ReadTag reports 0 at the end of the input.
            while ((tag = input.ReadTag()) != 0)
            {
                switch(tag)
                {
                    default:
                        // Unmatched tags are kept so that a later WriteTo emits them again.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // Each occurrence overwrites the id, so the last one read is kept.
                        WorkerId = input.ReadString();
                        break;
                    }
                    case 16: {
                        // Each occurrence overwrites the number, so the last one read is kept.
                        SequenceNumber = input.ReadInt64();
                        break;
                    }
                    case 26: {
#pragma warning disable 0162
                        if (timestamp_ == null)
                        {
                            timestamp_ = new DateTime();
                        }
#pragma warning restore 0162
                        input.ReadMessage(timestamp_);
                        break;
                    }
                    case 34: {
#pragma warning disable 0162
                        if (sessionKey_ == null)
                        {
                            sessionKey_ = new Guid();
                        }
#pragma warning restore 0162
                        input.ReadMessage(sessionKey_);
                        break;
                    }
                    case 42: {
                        // Each tag-42 record adds entries to the list in stream order.
                        services_.AddEntriesFrom(input, _repeated_services_codec);
                        break;
                    }
                }
            }
        }
    }
}
#pragma warning restore 0162, 0219
