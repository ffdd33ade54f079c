/*
 * Defines four protobuf messages: ReRegisterNowReply with one bool, StartRecordingRequest with a
 * SessionList and a notify flag, QueryExpression with a list of property names, and GetRequest,
 * which nests a QueryExpression alongside ids, int32 settings and a list of ServiceReference
 * sinks. Every type follows the same cycle: Parser builds an empty instance and feeds it to
 * MergeFrom(CodedInputStream), which dispatches on wire tags, while WriteTo emits fields in
 * field-number order and CalculateSize must count exactly the bytes WriteTo writes. Fields holding
 * their default (false, 0, empty string, null message) are skipped on write and on merge.
 * Unrecognised tags are kept in _unknownFields and written back, so a parse-and-write cycle keeps
 * them.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;

namespace Obrotro.Cds.LegacyCbp.CBPTypes
{
    /// <summary>
    /// Carries a single flag; an instance whose Success is false writes zero bytes, so an empty
    /// payload parses back to a reply equal to a new one.
    /// </summary>
    public sealed class ReRegisterNowReply : IMessage<ReRegisterNowReply>, IMessage, IEquatable<ReRegisterNowReply>, IDeepCloneable<ReRegisterNowReply>
    {
        /// <summary>
        /// Shared, stateless parser; its factory gives every parse a fresh instance, so parsed
        /// replies never share state.
        /// </summary>
        private static readonly MessageParser<ReRegisterNowReply> _parser = new MessageParser<ReRegisterNowReply>(() => new ReRegisterNowReply());

        /// <summary>
        /// Holds fields read from the wire that this type does not know; it stays null until one is
        /// seen, and every method treats null as no unknown fields.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        public const int SuccessFieldNumber = 1;
        /// <summary>
        /// Defaults to false, which is also the value the wire format leaves out.
        /// </summary>
        private bool success_;

        [DebuggerNonUserCode]
        public static MessageParser<ReRegisterNowReply> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Looks up this type in the shared reflection descriptor by its position in the list
            // of message types; JsonFormatter in ToString goes through this descriptor.
            get { return CbpProtobufReflection.Descriptor.MessageTypes[84]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public ReRegisterNowReply()
        {
        }

        [DebuggerNonUserCode]
        public ReRegisterNowReply(ReRegisterNowReply other) : this()
        {
            // A bool is copied by value; the unknown-field set is cloned, so later changes to
            // either message do not show in the other.
            success_ = other.success_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public ReRegisterNowReply Clone()
        {
            // Clone is the copy constructor, so it is as deep as that constructor.
            return new ReRegisterNowReply(this);
        }

        [DebuggerNonUserCode]
        public bool Success
        {
            get { return success_; }
            set { success_ = value; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // The as cast turns any other type into null, which the typed Equals reports as not
            // equal.
            return Equals(other as ReRegisterNowReply);
        }

        [DebuggerNonUserCode]
        public bool Equals(ReRegisterNowReply other)
        {
            // Null is never equal; the same reference short-circuits before any field is compared.
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Success != other.Success)
            {
                return false;
            }
            // Unknown fields take part in equality, so two replies with the same Success but
            // different unknown data are not equal; the static Equals also treats two null sets as
            // equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in each non-default field, so a default reply hashes to 1 and
            // replies that Equals calls equal hash alike.
            int hash = 1;
            if (Success != false)
            {
                hash ^= Success.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            // Renders the message as JSON for logs and debugging, not for the wire.
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // A false value is not written at all, so the receiver sees the default.
            if (Success != false)
            {
                // Tag 8 is field 1 shifted left three bits (1 << 3 = 8) combined with wire type 0,
                // a varint.
                output.WriteRawTag(8);
                output.WriteBool(Success);
            }
            if (_unknownFields != null)
            {
                // Unknown fields go last, after all known ones, reproducing the bytes kept at
                // parse time.
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (Success != false)
            {
                // One byte for tag 8 plus one byte for the bool varint; this must stay in step
                // with WriteTo or length prefixes written by enclosing messages would be wrong.
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(ReRegisterNowReply other)
        {
            // Merging null is a no-op rather than an error.
            if (other == null)
            {
                return;
            }
            // Only a true value copies over, so merging a reply whose Success is false can never
            // reset a true Success here.
            if (other.Success != false)
            {
                Success = other.Success;
            }
            // The merge returns the combined set rather than changing it in place, so the result
            // has to be stored back.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // Reads tags until ReadTag yields 0, which marks the end of the input or of the
            // current length-limited sub-message.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Any tag other than 8, including field 1 sent with a different wire type,
                        // is kept as an unknown field instead of being dropped.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 8:
                        // If field 1 appears more than once, each read overwrites, so the last
                        // value in the stream wins.
                        Success = input.ReadBool();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Pairs an optional SessionList with a NotifyUser flag; a null SessionList means the field is
    /// absent, while a non-null one is always written with its tag, even if it holds nothing.
    /// </summary>
    public sealed class StartRecordingRequest : IMessage<StartRecordingRequest>, IMessage, IEquatable<StartRecordingRequest>, IDeepCloneable<StartRecordingRequest>
    {
        private static readonly MessageParser<StartRecordingRequest> _parser = new MessageParser<StartRecordingRequest>(() => new StartRecordingRequest());

        private UnknownFieldSet _unknownFields;

        public const int SessionListFieldNumber = 1;
        /// <summary>
        /// Null until set or read; it is not created on demand, so the SessionList property can
        /// return null.
        /// </summary>
        private SessionList sessionList_;

        public const int NotifyUserFieldNumber = 2;
        private bool notifyUser_;

        [DebuggerNonUserCode]
        public static MessageParser<StartRecordingRequest> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            get { return CbpProtobufReflection.Descriptor.MessageTypes[85]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public StartRecordingRequest()
        {
        }

        [DebuggerNonUserCode]
        public StartRecordingRequest(StartRecordingRequest other) : this()
        {
            // Deep-copies the nested SessionList so the clone and the source never share it; null
            // stays null.
            sessionList_ = other.sessionList_ != null ? other.sessionList_.Clone() : null;
            notifyUser_ = other.notifyUser_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public StartRecordingRequest Clone()
        {
            return new StartRecordingRequest(this);
        }

        [DebuggerNonUserCode]
        public SessionList SessionList
        {
            get { return sessionList_; }
            // Stores the reference as given, including null, so the caller and this message share
            // that instance.
            set { sessionList_ = value; }
        }

        [DebuggerNonUserCode]
        public bool NotifyUser
        {
            get { return notifyUser_; }
            set { notifyUser_ = value; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as StartRecordingRequest);
        }

        [DebuggerNonUserCode]
        public bool Equals(StartRecordingRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // The static object.Equals handles a null on either side and otherwise defers to
            // SessionList's own Equals.
            if (!Equals(SessionList, other.SessionList))
            {
                return false;
            }
            if (NotifyUser != other.NotifyUser)
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Tests the field for null first, since calling GetHashCode through a null SessionList
            // would throw.
            if (sessionList_ != null)
            {
                hash ^= SessionList.GetHashCode();
            }
            if (NotifyUser != false)
            {
                hash ^= NotifyUser.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (sessionList_ != null)
            {
                // Tag 10 is field 1 with wire type 2 (1 << 3 | 2); WriteMessage then writes the
                // nested message's size as a length prefix, followed by its bytes.
                output.WriteRawTag(10);
                output.WriteMessage(SessionList);
            }
            if (NotifyUser != false)
            {
                // Tag 16 is field 2 with wire type 0 (2 << 3 = 16).
                output.WriteRawTag(16);
                output.WriteBool(NotifyUser);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (sessionList_ != null)
            {
                // One tag byte plus ComputeMessageSize, which covers both the length prefix and
                // the nested bytes.
                size += 1 + CodedOutputStream.ComputeMessageSize(SessionList);
            }
            if (NotifyUser != false)
            {
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(StartRecordingRequest other)
        {
            if (other == null)
            {
                return;
            }
            // Merges into an existing or new SessionList instead of taking other's reference, so
            // this message never aliases other's nested object, and values already set here
            // survive unless other overrides them.
            if (other.sessionList_ != null)
            {
                if (sessionList_ == null)
                {
                    sessionList_ = new SessionList();
                }
                SessionList.MergeFrom(other.SessionList);
            }
            if (other.NotifyUser != false)
            {
                NotifyUser = other.NotifyUser;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                        // The SessionList is created only when absent, so a field 1 that appears
                        // twice merges both occurrences into one object instead of keeping only
                        // the last.
                        if (sessionList_ == null)
                        {
                            sessionList_ = new SessionList();
                        }
                        // ReadMessage reads the length prefix and confines the nested MergeFrom to
                        // that many bytes.
                        input.ReadMessage(sessionList_);
                        break;
                    case 16:
                        NotifyUser = input.ReadBool();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Holds only a list of property names; order and duplicates are kept exactly as they were
    /// added or read.
    /// </summary>
    public sealed class QueryExpression : IMessage<QueryExpression>, IMessage, IEquatable<QueryExpression>, IDeepCloneable<QueryExpression>
    {
        private static readonly MessageParser<QueryExpression> _parser = new MessageParser<QueryExpression>(() => new QueryExpression());

        private UnknownFieldSet _unknownFields;

        public const int PropertiesFieldNumber = 1;
        /// <summary>
        /// Codec for the field 1 strings; 10 is the tag for field 1 with wire type 2 and is written
        /// before each element.
        /// </summary>
        private static readonly FieldCodec<string> _repeated_properties_codec = FieldCodec.ForString(10);
        /// <summary>
        /// Readonly and created up front, so Properties is never null; callers change its contents
        /// rather than replace the list.
        /// </summary>
        private readonly RepeatedField<string> properties_ = new RepeatedField<string>();

        [DebuggerNonUserCode]
        public static MessageParser<QueryExpression> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            get { return CbpProtobufReflection.Descriptor.MessageTypes[86]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public QueryExpression()
        {
        }

        [DebuggerNonUserCode]
        public QueryExpression(QueryExpression other) : this()
        {
            // A constructor may assign the readonly field again; this replaces the empty list from
            // the initializer with a copy, and copying the string references is enough because
            // strings are immutable.
            properties_ = other.properties_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public QueryExpression Clone()
        {
            return new QueryExpression(this);
        }

        [DebuggerNonUserCode]
        public RepeatedField<string> Properties
        {
            get { return properties_; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as QueryExpression);
        }

        [DebuggerNonUserCode]
        public bool Equals(QueryExpression other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // List equality compares element by element in order, so the same names in a different
            // order are not equal.
            if (!properties_.Equals(other.properties_))
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Always XORed in, even when the list is empty, because equal lists, empty ones
            // included, produce the same hash.
            hash ^= properties_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Writes one tag-10 record per element, empty strings included; an empty list writes
            // nothing.
            properties_.WriteTo(output, _repeated_properties_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // Example: Properties of "ab" and "c" give (1 + 1 + 2) + (1 + 1 + 1) = 7 bytes,
            // counting for each element one tag byte, one length byte and its UTF-8 bytes.
            size += properties_.CalculateSize(_repeated_properties_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(QueryExpression other)
        {
            if (other == null)
            {
                return;
            }
            // Appends other's names after this list's own, so merging the same message twice lists
            // its names twice.
            properties_.Add(other.properties_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                        // Each tag-10 record adds one name; records may be interleaved with other
                        // fields and are still appended in stream order.
                        properties_.AddEntriesFrom(input, _repeated_properties_codec);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Bundles a QueryExpression with an id, controller data and a start timestamp carried as
    /// strings, the sink services as a list of ServiceReference, and three int32 settings; the
    /// scalars default to empty or 0, which the wire leaves out.
    /// </summary>
    public sealed class GetRequest : IMessage<GetRequest>, IMessage, IEquatable<GetRequest>, IDeepCloneable<GetRequest>
    {
        private static readonly MessageParser<GetRequest> _parser = new MessageParser<GetRequest>(() => new GetRequest());

        private UnknownFieldSet _unknownFields;

        public const int QueryFieldNumber = 1;
        private QueryExpression query_;

        public const int QueryIdFieldNumber = 2;
        /// <summary>
        /// Strings start as "" and the setters refuse null, so the Length checks elsewhere never
        /// meet null.
        /// </summary>
        private string queryId_ = "";

        public const int ControllerDataFieldNumber = 3;
        private string controllerData_ = "";

        public const int StartFromTimestampFieldNumber = 4;
        private string startFromTimestamp_ = "";

        public const int SinkServicesFieldNumber = 5;
        /// <summary>
        /// Codec for field 5: tag 42 is 5 &lt;&lt; 3 | 2, so each ServiceReference is written as
        /// its own length-prefixed record and read back through ServiceReference.Parser.
        /// </summary>
        private static readonly FieldCodec<ServiceReference> _repeated_sinkServices_codec = FieldCodec.ForMessage(42, ServiceReference.Parser);
        private readonly RepeatedField<ServiceReference> sinkServices_ = new RepeatedField<ServiceReference>();

        public const int KeepAlivePeriodFieldNumber = 6;
        /// <summary>
        /// 0 is the default and is never written, so a receiver cannot tell an explicit 0 from an
        /// unset value; the same holds for the two int32 fields below.
        /// </summary>
        private int keepAlivePeriod_;

        public const int CallbackDelayFieldNumber = 7;
        private int callbackDelay_;

        public const int MinimumDelayBetweenCallbacksFieldNumber = 8;
        private int minimumDelayBetweenCallbacks_;

        [DebuggerNonUserCode]
        public static MessageParser<GetRequest> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            get { return CbpProtobufReflection.Descriptor.MessageTypes[87]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public GetRequest()
        {
        }

        [DebuggerNonUserCode]
        public GetRequest(GetRequest other) : this()
        {
            // Query is deep-copied; the strings are immutable, so copying their references is
            // enough.
            query_ = other.query_ != null ? other.query_.Clone() : null;
            queryId_ = other.queryId_;
            controllerData_ = other.controllerData_;
            startFromTimestamp_ = other.startFromTimestamp_;
            // RepeatedField.Clone also clones each message element, so the copy does not share
            // ServiceReference objects with the source.
            sinkServices_ = other.sinkServices_.Clone();
            keepAlivePeriod_ = other.keepAlivePeriod_;
            callbackDelay_ = other.callbackDelay_;
            minimumDelayBetweenCallbacks_ = other.minimumDelayBetweenCallbacks_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public GetRequest Clone()
        {
            return new GetRequest(this);
        }

        [DebuggerNonUserCode]
        public QueryExpression Query
        {
            get { return query_; }
            // Unlike the string setters, this one has no null check, because null is how the query
            // is marked absent.
            set { query_ = value; }
        }

        [DebuggerNonUserCode]
        public string QueryId
        {
            get { return queryId_; }
            // CheckNotNull throws ArgumentNullException for null; assign "" to clear the value
            // instead.
            set { queryId_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        public string ControllerData
        {
            get { return controllerData_; }
            set { controllerData_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        public string StartFromTimestamp
        {
            get { return startFromTimestamp_; }
            set { startFromTimestamp_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        public RepeatedField<ServiceReference> SinkServices
        {
            get { return sinkServices_; }
        }

        [DebuggerNonUserCode]
        public int KeepAlivePeriod
        {
            get { return keepAlivePeriod_; }
            set { keepAlivePeriod_ = value; }
        }

        [DebuggerNonUserCode]
        public int CallbackDelay
        {
            get { return callbackDelay_; }
            set { callbackDelay_ = value; }
        }

        [DebuggerNonUserCode]
        public int MinimumDelayBetweenCallbacks
        {
            get { return minimumDelayBetweenCallbacks_; }
            set { minimumDelayBetweenCallbacks_ = value; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as GetRequest);
        }

        [DebuggerNonUserCode]
        public bool Equals(GetRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Fields are compared in declaration order and the first difference ends the check;
            // Query goes through the null-tolerant static Equals.
            if (!Equals(Query, other.Query))
            {
                return false;
            }
            if (QueryId != other.QueryId)
            {
                return false;
            }
            if (ControllerData != other.ControllerData)
            {
                return false;
            }
            if (StartFromTimestamp != other.StartFromTimestamp)
            {
                return false;
            }
            // The sink lists must match element by element and in the same order.
            if (!sinkServices_.Equals(other.sinkServices_))
            {
                return false;
            }
            if (KeepAlivePeriod != other.KeepAlivePeriod)
            {
                return false;
            }
            if (CallbackDelay != other.CallbackDelay)
            {
                return false;
            }
            if (MinimumDelayBetweenCallbacks != other.MinimumDelayBetweenCallbacks)
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Empty strings and zeros are left out, like the defaults WriteTo skips; equal
            // messages still hash alike because they skip the same fields.
            int hash = 1;
            if (query_ != null)
            {
                hash ^= Query.GetHashCode();
            }
            if (QueryId.Length != 0)
            {
                hash ^= QueryId.GetHashCode();
            }
            if (ControllerData.Length != 0)
            {
                hash ^= ControllerData.GetHashCode();
            }
            if (StartFromTimestamp.Length != 0)
            {
                hash ^= StartFromTimestamp.GetHashCode();
            }
            hash ^= sinkServices_.GetHashCode();
            if (KeepAlivePeriod != 0)
            {
                hash ^= KeepAlivePeriod.GetHashCode();
            }
            if (CallbackDelay != 0)
            {
                hash ^= CallbackDelay.GetHashCode();
            }
            if (MinimumDelayBetweenCallbacks != 0)
            {
                hash ^= MinimumDelayBetweenCallbacks.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Fields are written in field-number order, each only when it is not a default; the
            // sink list is written between fields 4 and 6 because it is field 5.
            if (query_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Query);
            }
            if (QueryId.Length != 0)
            {
                // Tags 18, 26 and 34 are fields 2, 3 and 4 with wire type 2; WriteString emits a
                // length prefix and then the UTF-8 bytes.
                output.WriteRawTag(18);
                output.WriteString(QueryId);
            }
            if (ControllerData.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(ControllerData);
            }
            if (StartFromTimestamp.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(StartFromTimestamp);
            }
            sinkServices_.WriteTo(output, _repeated_sinkServices_codec);
            if (KeepAlivePeriod != 0)
            {
                // Tags 48, 56 and 64 are fields 6, 7 and 8 with wire type 0, a varint.
                output.WriteRawTag(48);
                output.WriteInt32(KeepAlivePeriod);
            }
            if (CallbackDelay != 0)
            {
                output.WriteRawTag(56);
                output.WriteInt32(CallbackDelay);
            }
            if (MinimumDelayBetweenCallbacks != 0)
            {
                output.WriteRawTag(64);
                output.WriteInt32(MinimumDelayBetweenCallbacks);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (query_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Query);
            }
            if (QueryId.Length != 0)
            {
                // Example: a QueryId of "q1" adds 1 tag byte + 1 length byte + 2 UTF-8 bytes = 4.
                size += 1 + CodedOutputStream.ComputeStringSize(QueryId);
            }
            if (ControllerData.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(ControllerData);
            }
            if (StartFromTimestamp.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(StartFromTimestamp);
            }
            // Adds one tag plus a length-prefixed body for every ServiceReference, and 0 when the
            // list is empty.
            size += sinkServices_.CalculateSize(_repeated_sinkServices_codec);
            if (KeepAlivePeriod != 0)
            {
                // ComputeInt32Size counts the varint: 300 takes 2 bytes, giving 3 with the tag,
                // while a negative value is sign-extended to 10 bytes, giving 11.
                size += 1 + CodedOutputStream.ComputeInt32Size(KeepAlivePeriod);
            }
            if (CallbackDelay != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(CallbackDelay);
            }
            if (MinimumDelayBetweenCallbacks != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(MinimumDelayBetweenCallbacks);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(GetRequest other)
        {
            if (other == null)
            {
                return;
            }
            // Query is merged field by field into an existing or new QueryExpression, so the two
            // property lists are concatenated rather than one replacing the other.
            if (other.query_ != null)
            {
                if (query_ == null)
                {
                    query_ = new QueryExpression();
                }
                Query.MergeFrom(other.Query);
            }
            // Non-empty strings and non-zero ints from other overwrite this message's values,
            // while empty and zero ones leave them unchanged, so a merge can never clear a field.
            if (other.QueryId.Length != 0)
            {
                QueryId = other.QueryId;
            }
            if (other.ControllerData.Length != 0)
            {
                ControllerData = other.ControllerData;
            }
            if (other.StartFromTimestamp.Length != 0)
            {
                StartFromTimestamp = other.StartFromTimestamp;
            }
            // Sinks are appended, never replaced; merging the same request twice lists every sink
            // twice.
            sinkServices_.Add(other.sinkServices_);
            if (other.KeepAlivePeriod != 0)
            {
                KeepAlivePeriod = other.KeepAlivePeriod;
            }
            if (other.CallbackDelay != 0)
            {
                CallbackDelay = other.CallbackDelay;
            }
            if (other.MinimumDelayBetweenCallbacks != 0)
            {
                MinimumDelayBetweenCallbacks = other.MinimumDelayBetweenCallbacks;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                        // A second field-1 record merges into the same QueryExpression and appends
                        // its properties.
                        if (query_ == null)
                        {
                            query_ = new QueryExpression();
                        }
                        input.ReadMessage(query_);
                        break;
                    case 18:
                        // When a scalar field repeats in the stream, the last value read is kept.
                        QueryId = input.ReadString();
                        break;
                    case 26:
                        ControllerData = input.ReadString();
                        break;
                    case 34:
                        StartFromTimestamp = input.ReadString();
                        break;
                    case 42:
                        // Each tag-42 record adds one ServiceReference parsed from its own
                        // length-limited slice of the input.
                        sinkServices_.AddEntriesFrom(input, _repeated_sinkServices_codec);
                        break;
                    case 48:
                        // ReadInt32 reads back the varint that WriteInt32 wrote, negative values
                        // included.
                        KeepAlivePeriod = input.ReadInt32();
                        break;
                    case 56:
                        CallbackDelay = input.ReadInt32();
                        break;
                    case 64:
                        MinimumDelayBetweenCallbacks = input.ReadInt32();
                        break;
                }
            }
        }
    }
}
