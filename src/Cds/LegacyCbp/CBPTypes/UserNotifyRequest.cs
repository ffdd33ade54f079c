/*
 * Represents a logon notification as a protocol buffers message and moves it between objects and
 * the binary wire format. Parser builds a fresh instance and fills it through
 * MergeFrom(CodedInputStream), which dispatches on each tag it reads. WriteTo emits the
 * non-default fields in field-number order. CalculateSize must count exactly the bytes WriteTo
 * produces, because the library sizes length prefixes with it. Fields with unrecognized tags are
 * kept in _unknownFields through parsing, copying, merging, comparison and writing, so they
 * survive a round trip.
 */
using System ;
using System.Diagnostics ;

namespace Obrotro.Cds.LegacyCbp.CBPTypes {
  /// <summary>
  /// UserNotify message
  /// </summary>
  public sealed class UserNotifyRequest : Google.Protobuf.IMessage<UserNotifyRequest> {
    private Google.Protobuf.UnknownFieldSet _unknownFields ;
    private static readonly Google.Protobuf.MessageParser<UserNotifyRequest> _parser = new Google.Protobuf.MessageParser<UserNotifyRequest>(() => new UserNotifyRequest()) ;
    [DebuggerNonUserCode]
    public static Google.Protobuf.MessageParser<UserNotifyRequest> Parser { get { return _parser ; } }

    [DebuggerNonUserCode]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Looks up the descriptor by its position in the reflection class's message list, so the
      // index has to follow that list's order; the JSON text from ToString depends on it.
      get { return CbpProtobufReflection.Descriptor.MessageTypes[52] ; }
    }

    [DebuggerNonUserCode]
    Google.Protobuf.Reflection.MessageDescriptor
        Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor ; }
    }

    [DebuggerNonUserCode]
    public UserNotifyRequest() {
    }

    [DebuggerNonUserCode]
    public UserNotifyRequest(UserNotifyRequest other) : this() {
      workerId_            = other.workerId_ ;
      sequenceNumber_      = other.sequenceNumber_ ;
      sessionKey_          = other.sessionKey_ != null ? other.sessionKey_.Clone() : null ;
      userSid_             = other.userSid_ ;
      logonComplete_       = other.logonComplete_ ;
      services_            = other.services_.Clone() ;
      ticketCache_         = other.ticketCache_ ;
      uid_                 = other.uid_ ;
      _unknownFields       = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields) ;
    }

    [DebuggerNonUserCode]
    public UserNotifyRequest Clone() {
      return new UserNotifyRequest(this) ;
    }

    /// <summary>Field number for the "WorkerId" field.</summary>
    public const int WorkerIdFieldNumber = 1 ;
    /// <summary>
    /// Starts empty instead of null, and the setter rejects null. That is why the serialization
    /// methods can test Length without a null check.
    /// </summary>
    private string workerId_ = "" ;

    [DebuggerNonUserCode]
    public string WorkerId {
      get { return workerId_ ; }
      set {
        // Assigning null throws ArgumentNullException. Assign an empty string to clear the field;
        // it then takes no bytes on the wire.
        workerId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value") ;
      }
    }

    /// <summary>Field number for the "SequenceNumber" field.</summary>
    public const int SequenceNumberFieldNumber = 2 ;
    private long sequenceNumber_ ;

    [DebuggerNonUserCode]
    public long SequenceNumber {
      get { return sequenceNumber_ ; }
      set {
        sequenceNumber_ = value ;
      }
    }

    /// <summary>Field number for the "SessionKey" field.</summary>
    public const int SessionKeyFieldNumber = 3 ;
    /// <summary>
    /// Null marks the session key as absent. Nothing creates a default instance here, the setter
    /// stores null as given, and WriteTo and CalculateSize leave the field out while it is null.
    /// </summary>
    private Guid sessionKey_ ;

    [DebuggerNonUserCode]
    public Guid SessionKey {
      get { return sessionKey_ ; }
      set {
        sessionKey_ = value ;
      }
    }

    /// <summary>Field number for the "UserSid" field.</summary>
    public const int UserSidFieldNumber = 4 ;
    private string userSid_ = "" ;

    [DebuggerNonUserCode]
    public string UserSid {
      get { return userSid_ ; }
      set {
        userSid_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value,"value") ;
      }
    }

    /// <summary>Field number for the "LogonComplete" field.</summary>
    public const int LogonCompleteFieldNumber = 5 ;
    private bool logonComplete_ ;

    [DebuggerNonUserCode]
    public bool LogonComplete {
      get { return logonComplete_ ; }
      set {
        logonComplete_ = value ;
      }
    }

    /// <summary>Field number for the "Services" field.</summary>
    public const int ServicesFieldNumber = 6 ;
    /// <summary>
    /// Tag 50 is field 6 with wire type 2 (6 &lt;&lt; 3 | 2), and it matches case 50 in the parse
    /// loop. Each service is written as its own tagged, length-prefixed entry.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<ServiceReference> _repeated_services_codec = Google.Protobuf.FieldCodec.ForMessage(50, Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference.Parser) ;
    private readonly Google.Protobuf.Collections.RepeatedField<ServiceReference> services_ = new Google.Protobuf.Collections.RepeatedField<ServiceReference>() ;

    [DebuggerNonUserCode]
    public Google.Protobuf.Collections.RepeatedField<ServiceReference> Services {
      get { return services_ ; }
    }

    /// <summary>Field number for the "TicketCache" field.</summary>
    public const int TicketCacheFieldNumber = 7 ;
    private string ticketCache_ = "" ;

    [DebuggerNonUserCode]
    public string TicketCache {
      get { return ticketCache_ ; }
      set {
        ticketCache_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value,"value") ;
      }
    }

    /// <summary>Field number for the "Uid" field.</summary>
    public const int UidFieldNumber = 8 ;
    private int uid_ ;

    [DebuggerNonUserCode]
    public int Uid {
      get { return uid_ ; } set { uid_ = value ; }
    }

    [DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as UserNotifyRequest) ;
    }

    [DebuggerNonUserCode]
    public bool Equals(UserNotifyRequest other) {
      if (other == null) {
        return false ;
      }
      if (ReferenceEquals(other,this)) {
        return true ;
      }
      if (WorkerId != other.WorkerId) {
        return false ;
      }
      if (SequenceNumber != other.SequenceNumber) {
        return false ;
      }
      // The static object.Equals accepts a null session key on either side: two nulls compare
      // equal, and one null does not.
      if (!object.Equals(SessionKey,other.SessionKey)) {
        return false ;
      }
      if (UserSid != other.UserSid) {
        return false ;
      }
      if (LogonComplete != other.LogonComplete) {
        return false ;
      }
      // Compares element by element in order, so the same services in another order make the
      // messages unequal.
      if (!services_.Equals(other.services_)) {
        return false ;
      }
      if (TicketCache != other.TicketCache) {
        return false ;
      }
      if (Uid != other.Uid) {
        return false ;
      }
      return Equals(_unknownFields,other._unknownFields) ;
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not at its default, so default
      // fields add nothing and equal messages hash alike. For example, WorkerId "a" with
      // everything else default gives 1 ^ "a".GetHashCode() ^ services_.GetHashCode().
      int hash = 1 ;
      if (WorkerId.Length != 0) {
        hash ^= WorkerId.GetHashCode() ;
      }
      if (SequenceNumber != 0L) {
        hash ^= SequenceNumber.GetHashCode() ;
      }

      if (sessionKey_ != null) {
        hash ^= SessionKey.GetHashCode() ;
      }
      if (UserSid.Length != 0) {
        hash ^= UserSid.GetHashCode() ;
      }
      if (LogonComplete != false) {
        hash ^= LogonComplete.GetHashCode() ;
      }
      hash ^= services_.GetHashCode() ;
      if (TicketCache.Length != 0) {
        hash ^= TicketCache.GetHashCode() ;
      }
      if (Uid != 0) {
        hash ^= Uid.GetHashCode() ;
      }
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode() ;
      }
      return hash ;
    }

    [DebuggerNonUserCode]
    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this) ;
    }

    [DebuggerNonUserCode]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Tag 10 is field 1 with wire type 2 (1 << 3 | 2), followed by a varint length and the UTF-8
      // bytes. An empty string, 0 or false is skipped, so a message left at defaults writes no
      // known fields.
      if (WorkerId.Length != 0) {
        output.WriteRawTag(10) ;
        output.WriteString(WorkerId) ;
      }
      if (SequenceNumber != 0L) {
        output.WriteRawTag(16) ;
        output.WriteInt64(SequenceNumber) ;
      }
      if (sessionKey_ != null) {
        output.WriteRawTag(26) ;
        output.WriteMessage(SessionKey) ;
      }
      if (UserSid.Length != 0) {
        output.WriteRawTag(34) ;
        output.WriteString(UserSid) ;
      }
      if (LogonComplete != false) {
        output.WriteRawTag(40) ;
        output.WriteBool(LogonComplete) ;
      }
      // An empty list writes nothing; otherwise it writes one tag-50 entry per service, between
      // fields 5 and 7.
      services_.WriteTo(output,_repeated_services_codec) ;
      if (TicketCache.Length != 0) {
        output.WriteRawTag(58) ;
        output.WriteString(TicketCache) ;
      }
      if (Uid != 0) {
        output.WriteRawTag(64) ;
        output.WriteInt32(Uid) ;
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output) ;
      }
    }

    [DebuggerNonUserCode]
    public int CalculateSize() {
      // Follows WriteTo condition by condition. Every tag here is below 128 and takes one byte,
      // hence the leading 1. WorkerId "abc" adds 1 + (1 length byte + 3) = 5, and SequenceNumber
      // 300 adds 1 + 2 = 3. A change to WriteTo must be matched here, or length prefixes will
      // disagree with the bytes written.
      int size = 0 ;
      if (WorkerId.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(WorkerId) ;
      }
      if (SequenceNumber != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(SequenceNumber) ;
      }

      if (sessionKey_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(SessionKey) ;
      }
      if (UserSid.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(UserSid) ;
      }
      if (LogonComplete != false) {
        size += 1 + 1 ;
      }
      size += services_.CalculateSize(_repeated_services_codec) ;
      if (TicketCache.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(TicketCache) ;
      }
      if (Uid != 0) {
        // A negative Uid is sign-extended to a 64-bit varint, so it costs 1 + 10 bytes.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Uid) ;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize() ;
      }
      return size ;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(UserNotifyRequest other) {
      // A null source changes nothing. Strings and scalars from other overwrite these only when
      // non-default, so a merge cannot clear a field: merging a message with Uid 0 keeps this Uid.
      if (other == null) {
        return ;
      }
      if (other.WorkerId.Length != 0) {
        WorkerId = other.WorkerId ;
      }
      if (other.SequenceNumber != 0L) {
        SequenceNumber = other.SequenceNumber ;
      }
      // Merges into the existing session key instead of replacing it, creating one first if this
      // side has none.
      if (other.sessionKey_ != null) {
        if (sessionKey_ == null) {
          sessionKey_ = new Guid() ;
        }
        SessionKey.MergeFrom(other.SessionKey) ;
      }
      if (other.UserSid.Length != 0) {
        UserSid = other.UserSid ;
      }
      if (other.LogonComplete != false) {
        LogonComplete = other.LogonComplete ;
      }
      // Appends other's services after these ones, so a service present in both ends up twice.
      services_.Add(other.services_) ;
      if (other.TicketCache.Length != 0) {
        TicketCache = other.TicketCache ;
      }
      if (other.Uid != 0) {
        Uid = other.Uid ;
      }
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields,other._unknownFields) ;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag ;
      // ReadTag returns 0 at the end of the input or of the current length limit. A scalar field
      // that appears more than once keeps its last value, while services accumulate and session
      // keys merge.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          // Unlisted tags, including a known field number arriving with another wire type, are
          // stored in _unknownFields and written back by WriteTo.
          default:
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields,input) ;
            break ;
          case 10: {
            WorkerId = input.ReadString() ;
            break ;
          }
          case 16: {
            SequenceNumber = input.ReadInt64() ;
            break ;
          }
          case 26: {
            if (sessionKey_ == null) {
              sessionKey_ = new Guid() ;
            }
            input.ReadMessage(sessionKey_) ;
            break ;
          }
          case 34: {
            UserSid = input.ReadString() ;
            break ;
          }
          case 40: {
            LogonComplete = input.ReadBool() ;
            break ;
          }
          case 50: {
            services_.AddEntriesFrom(input,_repeated_services_codec) ;
            break ;
          }
          case 58: {
            TicketCache = input.ReadString() ;
            break ;
          }
          case 64: {
            Uid = input.ReadInt32() ;
            break ;
          }
        }
      }
    }
  }
}
