/*
 * Carries the logon notification of UserNotifyRequest plus a user token and a local user SID. It
 * encodes, decodes, copies, merges and compares this data through the protocol buffers message
 * interface. The two added strings take field numbers 6 and 7, which moves services, ticket cache
 * and uid to 8, 9 and 10. As a result, from field 6 on, bytes of one type decode into different
 * properties of the other. WriteTo and CalculateSize share the same non-default tests and must
 * change together; MergeFrom(CodedInputStream) is the decoding path.
 */
using System ;
using System.Diagnostics ;

namespace Obrotro.Cds.LegacyCbp.CBPTypes {
  /// <summary>
  /// UserNotify message
  /// </summary>
  public sealed class UserNotifyRequest2 : Google.Protobuf.IMessage<UserNotifyRequest2> {
    /// <summary>
    /// Null until the parse loop or a merge supplies a field with an unlisted tag; hashing, writing
    /// and sizing skip it while null.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields ;

    private static readonly Google.Protobuf.MessageParser<UserNotifyRequest2>
        _parser = new Google.Protobuf.MessageParser<UserNotifyRequest2>(() => new UserNotifyRequest2()) ;

    [DebuggerNonUserCode]
    public static Google.Protobuf.MessageParser<UserNotifyRequest2> Parser { get { return _parser ; } }

    [DebuggerNonUserCode]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Finds the descriptor by its position in the shared reflection message list, so the index
      // must stay in step with that list.
      get { return CbpProtobufReflection.Descriptor.MessageTypes[53] ; }
    }

    [DebuggerNonUserCode]
    Google.Protobuf.Reflection.MessageDescriptor
        Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor ; }
    }

    [DebuggerNonUserCode]
    public UserNotifyRequest2() {
    }

    /// <summary>
    /// Shares the immutable strings, including the token and local SID. It clones the session key
    /// and the service list so the copy can be edited without touching the original, and it copies
    /// unknown fields as well.
    /// </summary>
    [DebuggerNonUserCode]
    public UserNotifyRequest2(UserNotifyRequest2 other) : this() {
      workerId_            = other.workerId_ ;
      sequenceNumber_      = other.sequenceNumber_ ;
      sessionKey_          = other.sessionKey_ != null ? other.sessionKey_.Clone() : null ;
      userSid_             = other.userSid_ ;
      logonComplete_       = other.logonComplete_ ;
      userToken_           = other.userToken_ ;
      localUserSid_        = other.localUserSid_ ;
      services_            = other.services_.Clone() ;
      ticketCache_         = other.ticketCache_ ;
      uid_                 = other.uid_ ;
      _unknownFields       = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields) ;
    }

    [DebuggerNonUserCode]
    public UserNotifyRequest2 Clone() {
      return new UserNotifyRequest2(this) ;
    }

    /// <summary>Field number for the "WorkerId" field.</summary>
    public const int WorkerIdFieldNumber = 1 ;
    /// <summary>
    /// Empty by default. Together with the null-rejecting setters, this keeps the string fields
    /// here non-null, which WriteTo, CalculateSize and GetHashCode rely on when they read Length.
    /// </summary>
    private string workerId_ = "" ;

    [DebuggerNonUserCode]
    public string WorkerId {
      get { return workerId_ ; }
      set {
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
    /// No instance is created by default. Null means absent, the setter accepts null, and the code
    /// tests sessionKey_ against null before writing, sizing or hashing it.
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

    /// <summary>Field number for the "UserToken" field.</summary>
    public const int UserTokenFieldNumber = 6 ;
    /// <summary>
    /// Field 6 here, so on the wire it uses tag 50, the tag that UserNotifyRequest gives to its
    /// services list.
    /// </summary>
    private string userToken_ = "" ;

    [DebuggerNonUserCode]
    public string UserToken {
      get { return userToken_ ; }
      set {
        // Null throws ArgumentNullException; an empty token is left off the wire and reads back as
        // empty.
        userToken_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value,"value") ;
      }
    }

    /// <summary>Field number for the "LocalUserSid" field.</summary>
    public const int LocalUserSidFieldNumber = 7 ;
    /// <summary>
    /// Field 7, so it uses tag 58, the tag UserNotifyRequest uses for its ticket cache.
    /// </summary>
    private string localUserSid_ = "" ;

    [DebuggerNonUserCode]
    public string LocalUserSid {
      get { return localUserSid_ ; }
      set {
        localUserSid_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value,"value") ;
      }
    }

    /// <summary>Field number for the "Services" field.</summary>
    public const int ServicesFieldNumber = 8 ;
    /// <summary>
    /// Tag 66 is field 8 with wire type 2 (8 &lt;&lt; 3 | 2). It must equal the case label in the
    /// parse loop, or services would fall into the unknown fields.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<ServiceReference>
        _repeated_services_codec = Google.Protobuf.FieldCodec.ForMessage(66, Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference.Parser) ;

    /// <summary>
    /// Readonly and exposed without a setter, so callers change the list in place; clearing it
    /// removes the field from the output.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<ServiceReference>
        services_ = new Google.Protobuf.Collections.RepeatedField<ServiceReference>() ;

    [DebuggerNonUserCode]
    public Google.Protobuf.Collections.RepeatedField<ServiceReference> Services {
      get { return services_ ; }
    }

    /// <summary>Field number for the "TicketCache" field.</summary>
    public const int TicketCacheFieldNumber = 9 ;
    private string ticketCache_ = "" ;

    [DebuggerNonUserCode]
    public string TicketCache {
      get { return ticketCache_ ; }
      set {
        ticketCache_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value,"value") ;
      }
    }

    /// <summary>Field number for the "Uid" field.</summary>
    public const int UidFieldNumber = 10 ;
    /// <summary>
    /// Field 10, written with tag 80 (10 &lt;&lt; 3 | 0) as a varint; the setter accepts any value,
    /// negatives included.
    /// </summary>
    private int uid_ ;

    [DebuggerNonUserCode]
    public int Uid {
      get { return uid_ ; } set { uid_ = value ; }
    }

    [DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as UserNotifyRequest2) ;
    }

    [DebuggerNonUserCode]
    public bool Equals(UserNotifyRequest2 other) {
      if (other == null) {
        return false ;
      }
      if (ReferenceEquals(other,this)) {
        return true ;
      }
      // Fields are compared in number order, and the first difference returns false. Strings use
      // ordinal ==, so case differences in the SIDs count.
      if (WorkerId != other.WorkerId) {
        return false ;
      }
      if (SequenceNumber != other.SequenceNumber) {
        return false ;
      }
      if (!object.Equals(SessionKey,other.SessionKey)) {
        return false ;
      }
      if (UserSid != other.UserSid) {
        return false ;
      }
      if (LogonComplete != other.LogonComplete) {
        return false ;
      }
      // The token and the local SID take part in equality, so two notifications that differ only
      // there are unequal.
      if (UserToken != other.UserToken) {
        return false ;
      }
      if (LocalUserSid != other.LocalUserSid) {
        return false ;
      }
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
      // Starts at 1 and XORs in the hash of each non-default field, then the service list and any
      // unknown fields. With only Uid 5 set, the known scalar part is 1 ^ 5 = 4, since an int
      // hashes to itself, before the list's hash is mixed in.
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
      if (UserToken.Length != 0) {
        hash ^= UserToken.GetHashCode() ;
      }
      if (LocalUserSid.Length != 0) {
        hash ^= LocalUserSid.GetHashCode() ;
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
      // Fields go out in field-number order, and a default field writes nothing. For WorkerId "w1"
      // the bytes are tag 10, length 2, then the two characters.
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
      // Tag 50 (6 << 3 | 2), then the length-prefixed UTF-8 token.
      if (UserToken.Length != 0) {
        output.WriteRawTag(50) ;
        output.WriteString(UserToken) ;
      }
      if (LocalUserSid.Length != 0) {
        output.WriteRawTag(58) ;
        output.WriteString(LocalUserSid) ;
      }
      // Writes one tag-66 entry per service, placed between field 7 and field 9.
      services_.WriteTo(output,_repeated_services_codec) ;
      if (TicketCache.Length != 0) {
        output.WriteRawTag(74) ;
        output.WriteString(TicketCache) ;
      }
      if (Uid != 0) {
        output.WriteRawTag(80) ;
        output.WriteInt32(Uid) ;
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output) ;
      }
    }

    [DebuggerNonUserCode]
    public int CalculateSize() {
      // Must add up to exactly what WriteTo writes, under the same conditions; each tag is below
      // 128 and costs one byte. A message with a 10-character ASCII UserToken and Uid 1 sizes to
      // (1 + 1 + 10) + (1 + 1) = 14 bytes, plus the service list, which adds 0 when empty.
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
        // One tag byte plus one byte for true; false is not written.
        size += 1 + 1 ;
      }
      if (UserToken.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(UserToken) ;
      }
      if (LocalUserSid.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(LocalUserSid) ;
      }
      size += services_.CalculateSize(_repeated_services_codec) ;
      if (TicketCache.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(TicketCache) ;
      }
      if (Uid != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Uid) ;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize() ;
      }
      return size ;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(UserNotifyRequest2 other) {
      // Nothing is merged from null. Non-default strings and scalars from other overwrite these
      // and defaults are ignored, so merging a message whose UserToken is empty keeps this token.
      if (other == null) {
        return ;
      }
      if (other.WorkerId.Length != 0) {
        WorkerId = other.WorkerId ;
      }
      if (other.SequenceNumber != 0L) {
        SequenceNumber = other.SequenceNumber ;
      }
      // The session key merges into an existing instance, which is created first if absent.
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
      if (other.UserToken.Length != 0) {
        UserToken = other.UserToken ;
      }
      if (other.LocalUserSid.Length != 0) {
        LocalUserSid = other.LocalUserSid ;
      }
      // Concatenates: other's services follow this list's, duplicates included.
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
      // Reads tags until ReadTag returns 0 at the end of input or of the enclosing length limit;
      // later scalar occurrences overwrite earlier ones.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          // A tag that matches no case, such as field 6 arriving as a varint (tag 48), is kept as
          // an unknown field instead of raising an error.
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
            // Repeated session key entries merge into one instance.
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
            UserToken = input.ReadString() ;
            break ;
          }
          case 58: {
            LocalUserSid = input.ReadString() ;
            break ;
          }
          // Each tag-66 occurrence appends one ServiceReference decoded by the codec's parser.
          case 66: {
            services_.AddEntriesFrom(input,_repeated_services_codec) ;
            break ;
          }
          case 74: {
            TicketCache = input.ReadString() ;
            break ;
          }
          case 80: {
            Uid = input.ReadInt32() ;
            break ;
          }
        }
      }
    }
  }
}
