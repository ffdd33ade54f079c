/*
 * Holds one prepare request as a protocol buffers message and converts it to and from the wire
 * format. Callers set the properties or fill the list fields in place, then CalculateSize and
 * WriteTo emit each non-default field in ascending field-number order, using tag bytes hard-coded
 * to match the field numbers. MergeFrom(CodedInputStream) reads tags in a loop and routes each one
 * to its field, keeping unrecognised tags in _unknownFields so that they are written back out.
 * Clone and the copy constructor deep-copy nested messages and lists, Equals and GetHashCode cover
 * every field plus the unknown set, and MergeFrom(PrepareRequest) overlays another instance.
 * Scalar fields at their default value are neither written, hashed nor merged, so a default field
 * and an absent field cannot be told apart.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Obrotro.Cds.LegacyCbp.CBPTypes {

  #region Messages

  /// PREPARE - Mandatory
  public sealed class PrepareRequest : pb::IMessage<PrepareRequest> {
    /// <summary>
    /// Shared parser whose factory lambda supplies a fresh empty instance for each parse, so that
    /// one static parser serves every ParseFrom call without sharing state between results.
    /// </summary>
    private static readonly pb::MessageParser<PrepareRequest> _parser = new pb::MessageParser<PrepareRequest>(() => new PrepareRequest());
    /// <summary>
    /// Starts null and is created only when parsing meets a tag with no case below. WriteTo,
    /// CalculateSize and GetHashCode test it for null, and Equals compares it with the static
    /// object.Equals, which treats two nulls as equal.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Entry point for turning bytes or streams into instances, for example
    /// PrepareRequest.Parser.ParseFrom(bytes), which ends up in MergeFrom(CodedInputStream) on a
    /// new object.
    /// </summary>
    public static pb::MessageParser<PrepareRequest> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by its position in the reflection class's list of message
      // types, so this index ties the class to that list's ordering.
      get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[63]; }
    }
    /// <summary>
    /// Explicit interface member that returns the same static descriptor, so code working through
    /// IMessage sees the same descriptor as code using the static property.
    /// </summary>
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every scalar at its default, meaning zero, false, an empty string or
    /// ByteString.Empty. Every nested message is left null and every list empty, which together
    /// form the all-absent message.
    /// </summary>
    public PrepareRequest() {
    }

    /// <summary>
    /// Copies field by field. Nested messages are cloned when present, so the copy owns its own
    /// instances, and lists are cloned. Strings and ByteStrings are assigned directly because both
    /// types are immutable.
    /// </summary>
    public PrepareRequest(PrepareRequest other) : this() {
      ticket_ = other.ticket_ != null ? other.ticket_.Clone() : null;
      timeout_ = other.timeout_;
      launchToken_ = other.launchToken_;
      reservationToken_ = other.reservationToken_ != null ? other.reservationToken_.Clone() : null;
      brokeringToken_ = other.brokeringToken_;
      dirtyWorkstationOnConnect_ = other.dirtyWorkstationOnConnect_;
      // RepeatedField.Clone gives a new list, so adding to the copy's TicketServices leaves the
      // source list unchanged.
      ticketServices_ = other.ticketServices_.Clone();
      addressTypesRequested_ = other.addressTypesRequested_.Clone();
      sessionProperties_ = other.sessionProperties_.Clone();
      settings_ = other.settings_ != null ? other.settings_.Clone() : null;
      protocol_ = other.protocol_;
      reverseSeamlessApps_ = other.reverseSeamlessApps_.Clone();
      resourceDetails_ = other.resourceDetails_ != null ? other.resourceDetails_.Clone() : null;
      encryptedPassword_ = other.encryptedPassword_;
      credentialsType_ = other.credentialsType_;
      userName_ = other.userName_;
      domain_ = other.domain_;
      ticketHash_ = other.ticketHash_;
      launchRefHash_ = other.launchRefHash_;
      sessionKey_ = other.sessionKey_ != null ? other.sessionKey_.Clone() : null;
      sessionSharingKey_ = other.sessionSharingKey_;
      isReconnect_ = other.isReconnect_;
      isSessionSharingAppLaunch_ = other.isSessionSharingAppLaunch_;
      messages_ = other.messages_.Clone();
      isAnonymous_ = other.isAnonymous_;
      connectionMode_ = other.connectionMode_;
      sessionToLingerAfterLastApp_ = other.sessionToLingerAfterLastApp_;
      disableAnonymousAutoLogoff_ = other.disableAnonymousAutoLogoff_;
      tenantId_ = other.tenantId_ != null ? other.tenantId_.Clone() : null;
      userId_ = other.userId_;
      sessionData_ = other.sessionData_.Clone();
      userToken_ = other.userToken_;
      // Unknown fields are carried over as well, so a clone re-serialises the same unrecognised
      // tags that the source would.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Gives the same result as the copy constructor, so editing the clone's nested messages or
    /// lists never touches this instance.
    /// </summary>
    public PrepareRequest Clone() {
      return new PrepareRequest(this);
    }

    /// <summary>Field number for the "ticket" field.</summary>
    public const int TicketFieldNumber = 1;
    /// <summary>
    /// Null means field 1 is absent. WriteTo, CalculateSize and GetHashCode skip it, and parsing
    /// creates the instance the first time tag 10 is read.
    /// </summary>
    private global::Obrotro.Cds.LegacyCbp.CBPTypes.Ticket ticket_;
    /// <summary>
    ///Ticket to decode.
    /// </summary>
    public global::Obrotro.Cds.LegacyCbp.CBPTypes.Ticket Ticket {
      get { return ticket_; }
      // Accepts null, unlike the string setters, because null is how a message-typed field is
      // cleared.
      set {
        ticket_ = value;
      }
    }

    /// <summary>Field number for the "timeout" field.</summary>
    public const int TimeoutFieldNumber = 2;
    /// <summary>
    /// Zero is the unset value and is never written, so a timeout of 0 and a missing timeout read
    /// back the same.
    /// </summary>
    private int timeout_;
    /// <summary>
    ///Timeout for the overall operation in milliseconds
    /// </summary>
    public int Timeout {
      get { return timeout_; }
      set {
        timeout_ = value;
      }
    }

    /// <summary>Field number for the "launch_token" field.</summary>
    public const int LaunchTokenFieldNumber = 3;
    private string launchToken_ = "";
    /// <summary>
    ///Launch token
    /// </summary>
    public string LaunchToken {
      get { return launchToken_; }
      set {
        // CheckNotNull rejects null with ArgumentNullException. To clear the field, assign a
        // zero-length string, which WriteTo then omits.
        launchToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "reservation_token" field.</summary>
    public const int ReservationTokenFieldNumber = 4;
    /// <summary>
    /// Follows the same null-means-absent rule as Ticket. Parsing creates the instance on tag 34
    /// and merges any repeats into it.
    /// </summary>
    private global::Obrotro.Cds.LegacyCbp.CBPTypes.ReservationToken reservationToken_;
    /// <summary>
    ///Reservation token.
    /// </summary>
    public global::Obrotro.Cds.LegacyCbp.CBPTypes.ReservationToken ReservationToken {
      get { return reservationToken_; }
      set {
        reservationToken_ = value;
      }
    }

    /// <summary>Field number for the "brokering_token" field.</summary>
    public const int BrokeringTokenFieldNumber = 5;
    private string brokeringToken_ = "";
    /// <summary>
    ///Brokering token for profile management.
    /// </summary>
    public string BrokeringToken {
      get { return brokeringToken_; }
      set {
        brokeringToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "dirty_workstation_on_connect" field.</summary>
    public const int DirtyWorkstationOnConnectFieldNumber = 6;
    /// <summary>
    /// False is the unset value, so only true is ever written, hashed or merged.
    /// </summary>
    private bool dirtyWorkstationOnConnect_;
    /// <summary>
    ///Specifies if the user's workstation desktop has been
    /// placed in a known initial, state (e.g. restarted,
    /// rebooted, logged off and back on). Used for hosted
    /// desktop sessions.
    /// </summary>
    public bool DirtyWorkstationOnConnect {
      get { return dirtyWorkstationOnConnect_; }
      set {
        dirtyWorkstationOnConnect_ = value;
      }
    }

    /// <summary>Field number for the "ticket_services" field.</summary>
    public const int TicketServicesFieldNumber = 7;
    /// <summary>
    /// Codec for field 7 as length-delimited messages. The value 58 is the tag (7 &lt;&lt; 3 | 2),
    /// written before each element, and each element is read with ServiceReference.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> _repeated_ticketServices_codec
        = pb::FieldCodec.ForMessage(58, global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference.Parser);
    /// <summary>
    /// The reference is readonly and the property has no setter, so callers add and remove items in
    /// place. An empty list writes nothing.
    /// </summary>
    private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> ticketServices_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference>();
    /// <summary>
    ///List of store front infrastructure services with which Ticket is issued.
    /// </summary>
    public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ServiceReference> TicketServices {
      get { return ticketServices_; }
    }

    /// <summary>Field number for the "address_types_requested" field.</summary>
    public const int AddressTypesRequestedFieldNumber = 8;
    /// <summary>
    /// Enum codec for field 8 with tag 66 (8 &lt;&lt; 3 | 2), so WriteTo emits all values as one
    /// packed length-delimited block. The lambdas convert between the enum and its int wire value,
    /// and a C# cast keeps an int that no enum member names as that raw value.
    /// </summary>
    private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.AddressType> _repeated_addressTypesRequested_codec
        = pb::FieldCodec.ForEnum(66, x => (int) x, x => (global::Obrotro.Cds.LegacyCbp.CBPTypes.AddressType) x);
    private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.AddressType> addressTypesRequested_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.AddressType>();
    /// <summary>
    ///List of address types that lcsd wants resolved in validate reply.
    /// </summary>
    public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.AddressType> AddressTypesRequested {
      get { return addressTypesRequested_; }
    }

    /// <summary>Field number for the "session_properties" field.</summary>
    public const int SessionPropertiesFieldNumber = 9;
    /// <summary>
    /// Tag 74 is 9 &lt;&lt; 3 | 2. Each key/value entry is written and read as a separate
    /// length-delimited message.
    /// </summary>
    private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.KeyValuePair> _repeated_sessionProperties_codec
        = pb::FieldCodec.ForMessage(74, global::Obrotro.Cds.LegacyCbp.CBPTypes.KeyValuePair.Parser);
    private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.KeyValuePair> sessionProperties_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.KeyValuePair>();
    /// <summary>
    ///Session properties that LCS controling this delivery group uses
    ///to configure this session.
    /// </summary>
    public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.KeyValuePair> SessionProperties {
      get { return sessionProperties_; }
    }

    /// <summary>Field number for the "settings" field.</summary>
    public const int SettingsFieldNumber = 10;
    /// <summary>
    /// Null means absent. Parsing tag 82 creates the instance and merges any repeats of the field
    /// into it.
    /// </summary>
    private global::Obrotro.Cds.LegacyCbp.CBPTypes.ValidateReplySettings settings_;
    /// <summary>
    ///List of settings to return to controller inside validate reply
    /// </summary>
    public global::Obrotro.Cds.LegacyCbp.CBPTypes.ValidateReplySettings Settings {
      get { return settings_; }
      set {
        settings_ = value;
      }
    }

    /// <summary>Field number for the "protocol" field.</summary>
    public const int ProtocolFieldNumber = 11;
    /// <summary>
    /// Free-form string with no check on its contents. Only null is refused, and a zero-length
    /// value is not written.
    /// </summary>
    private string protocol_ = "";
    /// <summary>
    ///Remote protocol the session will use (icaP, rdp).
    /// </summary>
    public string Protocol {
      get { return protocol_; }
      set {
        protocol_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "reverse_seamless_apps" field.</summary>
    public const int ReverseSeamlessAppsFieldNumber = 12;
    /// <summary>
    /// Tag 98 is 12 &lt;&lt; 3 | 2. Entries keep their wire order when parsed and written.
    /// </summary>
    private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.ReverseSeamlessApp> _repeated_reverseSeamlessApps_codec
        = pb::FieldCodec.ForMessage(98, global::Obrotro.Cds.LegacyCbp.CBPTypes.ReverseSeamlessApp.Parser);
    private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ReverseSeamlessApp> reverseSeamlessApps_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ReverseSeamlessApp>();
    /// <summary>
    ///Describes app and receiver details of the session sharing host app.
    /// </summary>
    public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.ReverseSeamlessApp> ReverseSeamlessApps {
      get { return reverseSeamlessApps_; }
    }

    /// <summary>Field number for the "resource_details" field.</summary>
    public const int ResourceDetailsFieldNumber = 13;
    private global::Obrotro.Cds.LegacyCbp.CBPTypes.ResourceDetails resourceDetails_;
    /// <summary>
    ///The details of a requested published application or the published desktop.
    /// </summary>
    public global::Obrotro.Cds.LegacyCbp.CBPTypes.ResourceDetails ResourceDetails {
      get { return resourceDetails_; }
      set {
        resourceDetails_ = value;
      }
    }

    /// <summary>Field number for the "encryptedPassword" field.</summary>
    public const int EncryptedPasswordFieldNumber = 14;
    /// <summary>
    /// Defaults to ByteString.Empty rather than null, and a zero-length value is treated as absent
    /// and not written. ByteString is immutable, so the stored bytes cannot change after
    /// assignment.
    /// </summary>
    private pb::ByteString encryptedPassword_ = pb::ByteString.Empty;
    /// <summary>
    ///Optional encrypted password.
    /// </summary>
    public pb::ByteString EncryptedPassword {
      get { return encryptedPassword_; }
      set {
        // Null is refused in the same way as for the string fields. Assigning ByteString.Empty
        // clears the field.
        encryptedPassword_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "credentialsType" field.</summary>
    public const int CredentialsTypeFieldNumber = 15;
    private string credentialsType_ = "";
    /// <summary>
    ///Optional type of credentials to use for logon
    /// </summary>
    public string CredentialsType {
      get { return credentialsType_; }
      set {
        credentialsType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "userName" field.</summary>
    public const int UserNameFieldNumber = 16;
    /// <summary>
    /// From field 16 onward each tag takes two bytes on the wire, which is why the size and write
    /// code below use 2 and two-byte raw tags for this and every later field.
    /// </summary>
    private string userName_ = "";
    /// <summary>
    ///Optional logon username. Also to be used in case of DOMAIN\user
    /// split, profile management and service ticket hashing.
    /// </summary>
    public string UserName {
      get { return userName_; }
      set {
        userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "domain" field.</summary>
    public const int DomainFieldNumber = 17;
    private string domain_ = "";
    /// <summary>
    ///Optional logon domain.
    /// Also to be used in case of DOMAIN\user split.
    /// </summary>
    public string Domain {
      get { return domain_; }
      set {
        domain_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ticketHash" field.</summary>
    public const int TicketHashFieldNumber = 18;
    /// <summary>
    /// Stored as raw bytes with no length check, so a hash of any size is accepted and round-trips
    /// unchanged.
    /// </summary>
    private pb::ByteString ticketHash_ = pb::ByteString.Empty;
    /// <summary>
    ///Optional hash of the ticket.
    /// </summary>
    public pb::ByteString TicketHash {
      get { return ticketHash_; }
      set {
        ticketHash_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "launchRefHash" field.</summary>
    public const int LaunchRefHashFieldNumber = 19;
    private pb::ByteString launchRefHash_ = pb::ByteString.Empty;
    /// <summary>
    ///Optional hash of the launchref.
    /// </summary>
    public pb::ByteString LaunchRefHash {
      get { return launchRefHash_; }
      set {
        launchRefHash_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sessionKey" field.</summary>
    public const int SessionKeyFieldNumber = 20;
    /// <summary>
    /// Guid here is the message type from this namespace, not System.Guid. Null means absent, and
    /// MergeFrom merges into an existing value field by field rather than replacing it.
    /// </summary>
    private global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid sessionKey_;
    /// <summary>
    ///Session Key
    /// </summary>
    public global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid SessionKey {
      get { return sessionKey_; }
      set {
        sessionKey_ = value;
      }
    }

    /// <summary>Field number for the "session_sharing_key" field.</summary>
    public const int SessionSharingKeyFieldNumber = 21;
    private string sessionSharingKey_ = "";
    /// <summary>
    ///Session sharing key
    /// </summary>
    public string SessionSharingKey {
      get { return sessionSharingKey_; }
      set {
        sessionSharingKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "isReconnect" field.</summary>
    public const int IsReconnectFieldNumber = 22;
    private bool isReconnect_;
    /// <summary>
    ///Indicates if this is a reconnect.
    /// </summary>
    public bool IsReconnect {
      get { return isReconnect_; }
      set {
        isReconnect_ = value;
      }
    }

    /// <summary>Field number for the "isSessionSharingAppLaunch" field.</summary>
    public const int IsSessionSharingAppLaunchFieldNumber = 23;
    /// <summary>
    /// False and unset are the same value, so this flag can only be turned on by parsing or
    /// merging, never turned off.
    /// </summary>
    private bool isSessionSharingAppLaunch_;
    /// <summary>
    ///Is this a session sharing launch? If set to true,
    /// brokerSessionkey must be used instead of
    /// assigning a new session key.
    /// </summary>
    public bool IsSessionSharingAppLaunch {
      get { return isSessionSharingAppLaunch_; }
      set {
        isSessionSharingAppLaunch_ = value;
      }
    }

    /// <summary>Field number for the "messages" field.</summary>
    public const int MessagesFieldNumber = 24;
    /// <summary>
    /// Tag 194 is 24 &lt;&lt; 3 | 2. As a number above 127 it is written as two varint bytes, but
    /// the codec and the parser both work with the decoded value 194.
    /// </summary>
    private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> _repeated_messages_codec
        = pb::FieldCodec.ForMessage(194, global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage.Parser);
    private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> messages_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage>();
    /// <summary>
    ///Messages to be passed to the group and farm for this user and or session.
    /// </summary>
    public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.CommandQueueMessage> Messages {
      get { return messages_; }
    }

    /// <summary>Field number for the "isAnonymous" field.</summary>
    public const int IsAnonymousFieldNumber = 25;
    private bool isAnonymous_;
    /// <summary>
    ///Indicates if the launch is for an anonymous user.
    /// </summary>
    public bool IsAnonymous {
      get { return isAnonymous_; }
      set {
        isAnonymous_ = value;
      }
    }

    /// <summary>Field number for the "connectionMode" field.</summary>
    public const int ConnectionModeFieldNumber = 26;
    /// <summary>
    /// Empty is the unset value, so an empty mode and a missing mode are indistinguishable after a
    /// round trip.
    /// </summary>
    private string connectionMode_ = "";
    /// <summary>
    ///Indicated how the ticketed session is being used, e.g. normal, preview, etc.
    /// </summary>
    public string ConnectionMode {
      get { return connectionMode_; }
      set {
        connectionMode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "session_to_linger_after_last_app" field.</summary>
    public const int SessionToLingerAfterLastAppFieldNumber = 27;
    private bool sessionToLingerAfterLastApp_;
    /// <summary>
    ///Used to tell the worker to linger the session after the last app exits.
    ///Only used by the remote PC VDA.
    /// </summary>
    public bool SessionToLingerAfterLastApp {
      get { return sessionToLingerAfterLastApp_; }
      set {
        sessionToLingerAfterLastApp_ = value;
      }
    }

    /// <summary>Field number for the "disable_anonymous_auto_logoff" field.</summary>
    public const int DisableAnonymousAutoLogoffFieldNumber = 28;
    private bool disableAnonymousAutoLogoff_;
    /// <summary>
    ///Indicates whether the Auto Anonymous Logoff should be disabled or no. If the config
    ///exists in registry it will be used or the default value will be used.
    /// </summary>
    public bool DisableAnonymousAutoLogoff {
      get { return disableAnonymousAutoLogoff_; }
      set {
        disableAnonymousAutoLogoff_ = value;
      }
    }

    /// <summary>Field number for the "tenantId" field.</summary>
    public const int TenantIdFieldNumber = 29;
    /// <summary>
    /// Uses the same Guid message type as SessionKey. The two fields are independent instances,
    /// cloned and merged separately.
    /// </summary>
    private global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid tenantId_;
    /// <summary>
    ///Used to indicate the ID of the tenant that owns the app/desktop resource in a multi-tenant deployment.
    /// </summary>
    public global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid TenantId {
      get { return tenantId_; }
      set {
        tenantId_ = value;
      }
    }

    /// <summary>Field number for the "userId" field.</summary>
    public const int UserIdFieldNumber = 30;
    private string userId_ = "";
    /// <summary>
    ///EdgeAuth User ID
    /// </summary>
    public string UserId {
      get { return userId_; }
      set {
        userId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sessionData" field.</summary>
    public const int SessionDataFieldNumber = 31;
    /// <summary>
    /// Tag 250 is 31 &lt;&lt; 3 | 2. It uses the same KeyValuePair codec type as SessionProperties,
    /// but a separate field, so the two lists never mix.
    /// </summary>
    private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.KeyValuePair> _repeated_sessionData_codec
        = pb::FieldCodec.ForMessage(250, global::Obrotro.Cds.LegacyCbp.CBPTypes.KeyValuePair.Parser);
    private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.KeyValuePair> sessionData_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.KeyValuePair>();
    /// <summary>
    ///List of Session Data
    /// </summary>
    public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.KeyValuePair> SessionData {
      get { return sessionData_; }
    }

    /// <summary>Field number for the "userToken" field.</summary>
    public const int UserTokenFieldNumber = 32;
    /// <summary>
    /// Field 32 is the highest field number here, and its tag 258 needs two bytes on the wire.
    /// </summary>
    private string userToken_ = "";
    /// <summary>
    ///EdgeAuth User Token
    /// </summary>
    public string UserToken {
      get { return userToken_; }
      set {
        userToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// The as cast yields null for any other type, so comparing with a different type, or with
    /// null, gives false through the typed overload.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as PrepareRequest);
    }

    /// <summary>
    /// Short-circuits on null and on the same reference, then compares fields in field-number order
    /// and returns at the first difference.
    /// </summary>
    public bool Equals(PrepareRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise calls the nested message's Equals,
      // so nested messages compare by content rather than by reference.
      if (!object.Equals(Ticket, other.Ticket)) return false;
      if (Timeout != other.Timeout) return false;
      if (LaunchToken != other.LaunchToken) return false;
      if (!object.Equals(ReservationToken, other.ReservationToken)) return false;
      if (BrokeringToken != other.BrokeringToken) return false;
      if (DirtyWorkstationOnConnect != other.DirtyWorkstationOnConnect) return false;
      // RepeatedField equality compares counts and then elements in order, so the same services in
      // a different order make the two messages unequal.
      if(!ticketServices_.Equals(other.ticketServices_)) return false;
      if(!addressTypesRequested_.Equals(other.addressTypesRequested_)) return false;
      if(!sessionProperties_.Equals(other.sessionProperties_)) return false;
      if (!object.Equals(Settings, other.Settings)) return false;
      if (Protocol != other.Protocol) return false;
      if(!reverseSeamlessApps_.Equals(other.reverseSeamlessApps_)) return false;
      if (!object.Equals(ResourceDetails, other.ResourceDetails)) return false;
      // ByteString overloads == to compare contents, so two separate instances holding the same
      // bytes count as equal.
      if (EncryptedPassword != other.EncryptedPassword) return false;
      if (CredentialsType != other.CredentialsType) return false;
      if (UserName != other.UserName) return false;
      if (Domain != other.Domain) return false;
      if (TicketHash != other.TicketHash) return false;
      if (LaunchRefHash != other.LaunchRefHash) return false;
      if (!object.Equals(SessionKey, other.SessionKey)) return false;
      if (SessionSharingKey != other.SessionSharingKey) return false;
      if (IsReconnect != other.IsReconnect) return false;
      if (IsSessionSharingAppLaunch != other.IsSessionSharingAppLaunch) return false;
      if(!messages_.Equals(other.messages_)) return false;
      if (IsAnonymous != other.IsAnonymous) return false;
      if (ConnectionMode != other.ConnectionMode) return false;
      if (SessionToLingerAfterLastApp != other.SessionToLingerAfterLastApp) return false;
      if (DisableAnonymousAutoLogoff != other.DisableAnonymousAutoLogoff) return false;
      if (!object.Equals(TenantId, other.TenantId)) return false;
      if (UserId != other.UserId) return false;
      if(!sessionData_.Equals(other.sessionData_)) return false;
      if (UserToken != other.UserToken) return false;
      // Unknown fields count too, so two messages parsed from inputs that differ only in
      // unrecognised tags are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in each field's hash, skipping scalars at their default and null
    /// messages, which matches the fields that WriteTo omits. Equal messages skip the same fields
    /// and hash the same values, so they get equal hashes. XOR does not depend on order, so
    /// swapping the values of two string fields leaves the hash unchanged.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ticket_ != null) hash ^= Ticket.GetHashCode();
      if (Timeout != 0) hash ^= Timeout.GetHashCode();
      if (LaunchToken.Length != 0) hash ^= LaunchToken.GetHashCode();
      if (reservationToken_ != null) hash ^= ReservationToken.GetHashCode();
      if (BrokeringToken.Length != 0) hash ^= BrokeringToken.GetHashCode();
      if (DirtyWorkstationOnConnect != false) hash ^= DirtyWorkstationOnConnect.GetHashCode();
      // Lists are hashed whether or not they are empty. This matches Equals, which also compares
      // them unconditionally.
      hash ^= ticketServices_.GetHashCode();
      hash ^= addressTypesRequested_.GetHashCode();
      hash ^= sessionProperties_.GetHashCode();
      if (settings_ != null) hash ^= Settings.GetHashCode();
      if (Protocol.Length != 0) hash ^= Protocol.GetHashCode();
      hash ^= reverseSeamlessApps_.GetHashCode();
      if (resourceDetails_ != null) hash ^= ResourceDetails.GetHashCode();
      if (EncryptedPassword.Length != 0) hash ^= EncryptedPassword.GetHashCode();
      if (CredentialsType.Length != 0) hash ^= CredentialsType.GetHashCode();
      if (UserName.Length != 0) hash ^= UserName.GetHashCode();
      if (Domain.Length != 0) hash ^= Domain.GetHashCode();
      if (TicketHash.Length != 0) hash ^= TicketHash.GetHashCode();
      if (LaunchRefHash.Length != 0) hash ^= LaunchRefHash.GetHashCode();
      if (sessionKey_ != null) hash ^= SessionKey.GetHashCode();
      if (SessionSharingKey.Length != 0) hash ^= SessionSharingKey.GetHashCode();
      if (IsReconnect != false) hash ^= IsReconnect.GetHashCode();
      if (IsSessionSharingAppLaunch != false) hash ^= IsSessionSharingAppLaunch.GetHashCode();
      hash ^= messages_.GetHashCode();
      if (IsAnonymous != false) hash ^= IsAnonymous.GetHashCode();
      if (ConnectionMode.Length != 0) hash ^= ConnectionMode.GetHashCode();
      if (SessionToLingerAfterLastApp != false) hash ^= SessionToLingerAfterLastApp.GetHashCode();
      if (DisableAnonymousAutoLogoff != false) hash ^= DisableAnonymousAutoLogoff.GetHashCode();
      if (tenantId_ != null) hash ^= TenantId.GetHashCode();
      if (UserId.Length != 0) hash ^= UserId.GetHashCode();
      hash ^= sessionData_.GetHashCode();
      if (UserToken.Length != 0) hash ^= UserToken.GetHashCode();
      // Unknown fields are included only when the set exists, which is consistent with Equals
      // treating a null set as equal only to another null set.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Formats the message as JSON text for diagnostics, so every non-default field, token strings
    /// and byte fields included, appears in the result.
    /// </summary>
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field-number order, each as a fixed tag followed by its value,
    /// and skips fields that are at their default or null. Nested messages are written with a
    /// length prefix taken from their own CalculateSize.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ticket_ != null) {
        // Tag 10 is field 1 with wire type 2 (1 << 3 | 2 = 10), the length-delimited form used for
        // nested messages and strings.
        output.WriteRawTag(10);
        output.WriteMessage(Ticket);
      }
      if (Timeout != 0) {
        // Tag 16 is field 2 with wire type 0 (2 << 3 = 16), a varint. A negative Int32 is
        // sign-extended and takes ten bytes.
        output.WriteRawTag(16);
        output.WriteInt32(Timeout);
      }
      if (LaunchToken.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(LaunchToken);
      }
      if (reservationToken_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ReservationToken);
      }
      if (BrokeringToken.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(BrokeringToken);
      }
      if (DirtyWorkstationOnConnect != false) {
        // Tag 48 is 6 << 3 with wire type 0. The bool follows as a single varint byte.
        output.WriteRawTag(48);
        output.WriteBool(DirtyWorkstationOnConnect);
      }
      // Each list writes its own tag before each element through its codec, and an empty list
      // writes nothing. Field 8 instead goes out as one packed block under tag 66.
      ticketServices_.WriteTo(output, _repeated_ticketServices_codec);
      addressTypesRequested_.WriteTo(output, _repeated_addressTypesRequested_codec);
      sessionProperties_.WriteTo(output, _repeated_sessionProperties_codec);
      if (settings_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(Settings);
      }
      if (Protocol.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(Protocol);
      }
      reverseSeamlessApps_.WriteTo(output, _repeated_reverseSeamlessApps_codec);
      if (resourceDetails_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(ResourceDetails);
      }
      if (EncryptedPassword.Length != 0) {
        output.WriteRawTag(114);
        output.WriteBytes(EncryptedPassword);
      }
      if (CredentialsType.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(CredentialsType);
      }
      if (UserName.Length != 0) {
        // Fields 16 and up need a two-byte tag. For field 16, 16 << 3 | 2 = 130; its varint form
        // is 130 (low seven bits 2 plus the continuation bit) followed by 1 (130 >> 7).
        output.WriteRawTag(130, 1);
        output.WriteString(UserName);
      }
      if (Domain.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(Domain);
      }
      if (TicketHash.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteBytes(TicketHash);
      }
      if (LaunchRefHash.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteBytes(LaunchRefHash);
      }
      if (sessionKey_ != null) {
        output.WriteRawTag(162, 1);
        output.WriteMessage(SessionKey);
      }
      if (SessionSharingKey.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(SessionSharingKey);
      }
      if (IsReconnect != false) {
        // 22 << 3 = 176, a varint wire type. Its bytes are 176 (low seven bits 48 plus the
        // continuation bit) followed by 1.
        output.WriteRawTag(176, 1);
        output.WriteBool(IsReconnect);
      }
      if (IsSessionSharingAppLaunch != false) {
        output.WriteRawTag(184, 1);
        output.WriteBool(IsSessionSharingAppLaunch);
      }
      messages_.WriteTo(output, _repeated_messages_codec);
      if (IsAnonymous != false) {
        output.WriteRawTag(200, 1);
        output.WriteBool(IsAnonymous);
      }
      if (ConnectionMode.Length != 0) {
        output.WriteRawTag(210, 1);
        output.WriteString(ConnectionMode);
      }
      if (SessionToLingerAfterLastApp != false) {
        output.WriteRawTag(216, 1);
        output.WriteBool(SessionToLingerAfterLastApp);
      }
      if (DisableAnonymousAutoLogoff != false) {
        output.WriteRawTag(224, 1);
        output.WriteBool(DisableAnonymousAutoLogoff);
      }
      if (tenantId_ != null) {
        output.WriteRawTag(234, 1);
        output.WriteMessage(TenantId);
      }
      if (UserId.Length != 0) {
        output.WriteRawTag(242, 1);
        output.WriteString(UserId);
      }
      sessionData_.WriteTo(output, _repeated_sessionData_codec);
      if (UserToken.Length != 0) {
        // 32 << 3 | 2 = 258. Its varint bytes are (258 & 127 = 2) plus the continuation bit,
        // giving 130, followed by 258 >> 7 = 2.
        output.WriteRawTag(130, 2);
        output.WriteString(UserToken);
      }
      if (_unknownFields != null) {
        // Unknown fields are written last, so a parsed and re-written message keeps the tags it
        // did not recognise, placed after the known fields rather than where they first appeared.
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must count exactly the bytes that WriteTo emits, because the result becomes the length
    /// prefix when this message is nested. Each branch mirrors a WriteTo branch with the same skip
    /// condition, so a field added to one method must be added to the other.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ticket_ != null) {
        // The 1 is the tag byte for fields 1 to 15, and ComputeMessageSize adds the nested size
        // plus its length varint. A 5-byte Ticket adds 1 + (1 + 5) = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Ticket);
      }
      if (Timeout != 0) {
        // ComputeInt32Size follows the sign-extension rule, so a Timeout of 300 adds 1 + 2 = 3,
        // while any negative value adds 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Timeout);
      }
      if (LaunchToken.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LaunchToken);
      }
      if (reservationToken_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ReservationToken);
      }
      if (BrokeringToken.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BrokeringToken);
      }
      if (DirtyWorkstationOnConnect != false) {
        // One tag byte plus one value byte, because a bool is always a single byte on the wire.
        size += 1 + 1;
      }
      // List sizes include a tag for each element from the codec. Field 8's packed form instead
      // adds one tag, a length varint and the values.
      size += ticketServices_.CalculateSize(_repeated_ticketServices_codec);
      size += addressTypesRequested_.CalculateSize(_repeated_addressTypesRequested_codec);
      size += sessionProperties_.CalculateSize(_repeated_sessionProperties_codec);
      if (settings_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Settings);
      }
      if (Protocol.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Protocol);
      }
      size += reverseSeamlessApps_.CalculateSize(_repeated_reverseSeamlessApps_codec);
      if (resourceDetails_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ResourceDetails);
      }
      if (EncryptedPassword.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(EncryptedPassword);
      }
      if (CredentialsType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CredentialsType);
      }
      if (UserName.Length != 0) {
        // Two tag bytes for fields 16 and up. A UserName of "ab" adds 2 + (1 length byte + 2) = 5.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(UserName);
      }
      if (Domain.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Domain);
      }
      if (TicketHash.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(TicketHash);
      }
      if (LaunchRefHash.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(LaunchRefHash);
      }
      if (sessionKey_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SessionKey);
      }
      if (SessionSharingKey.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(SessionSharingKey);
      }
      if (IsReconnect != false) {
        // Two tag bytes plus one value byte, so a true IsReconnect adds 3.
        size += 2 + 1;
      }
      if (IsSessionSharingAppLaunch != false) {
        size += 2 + 1;
      }
      size += messages_.CalculateSize(_repeated_messages_codec);
      if (IsAnonymous != false) {
        size += 2 + 1;
      }
      if (ConnectionMode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ConnectionMode);
      }
      if (SessionToLingerAfterLastApp != false) {
        size += 2 + 1;
      }
      if (DisableAnonymousAutoLogoff != false) {
        size += 2 + 1;
      }
      if (tenantId_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TenantId);
      }
      if (UserId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(UserId);
      }
      size += sessionData_.CalculateSize(_repeated_sessionData_codec);
      if (UserToken.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(UserToken);
      }
      if (_unknownFields != null) {
        // Adds the bytes of the stored unknown tags so that the total still matches what WriteTo
        // emits last.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// A null source does nothing. Scalars and strings are copied only when the source holds a
    /// non-default value, so a merge can set a field but never clear it: merging a Timeout of 0
    /// over a Timeout of 500 leaves 500. Nested messages are merged into, with an empty instance
    /// created first if needed, and lists are appended.
    /// </summary>
    public void MergeFrom(PrepareRequest other) {
      if (other == null) {
        return;
      }
      if (other.ticket_ != null) {
        if (ticket_ == null) {
          ticket_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Ticket();
        }
        // Merges rather than replaces, so fields already set in the existing Ticket survive unless
        // the source sets them too.
        Ticket.MergeFrom(other.Ticket);
      }
      if (other.Timeout != 0) {
        Timeout = other.Timeout;
      }
      if (other.LaunchToken.Length != 0) {
        LaunchToken = other.LaunchToken;
      }
      if (other.reservationToken_ != null) {
        if (reservationToken_ == null) {
          reservationToken_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.ReservationToken();
        }
        ReservationToken.MergeFrom(other.ReservationToken);
      }
      if (other.BrokeringToken.Length != 0) {
        BrokeringToken = other.BrokeringToken;
      }
      if (other.DirtyWorkstationOnConnect != false) {
        DirtyWorkstationOnConnect = other.DirtyWorkstationOnConnect;
      }
      // Appends rather than replaces, and duplicates are kept: merging two messages that hold two
      // services each leaves four.
      ticketServices_.Add(other.ticketServices_);
      addressTypesRequested_.Add(other.addressTypesRequested_);
      sessionProperties_.Add(other.sessionProperties_);
      if (other.settings_ != null) {
        if (settings_ == null) {
          settings_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.ValidateReplySettings();
        }
        Settings.MergeFrom(other.Settings);
      }
      if (other.Protocol.Length != 0) {
        Protocol = other.Protocol;
      }
      reverseSeamlessApps_.Add(other.reverseSeamlessApps_);
      if (other.resourceDetails_ != null) {
        if (resourceDetails_ == null) {
          resourceDetails_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.ResourceDetails();
        }
        ResourceDetails.MergeFrom(other.ResourceDetails);
      }
      if (other.EncryptedPassword.Length != 0) {
        // Assigns the source's ByteString directly, which is immutable, so the two messages hold
        // the same bytes without copying them.
        EncryptedPassword = other.EncryptedPassword;
      }
      if (other.CredentialsType.Length != 0) {
        CredentialsType = other.CredentialsType;
      }
      if (other.UserName.Length != 0) {
        UserName = other.UserName;
      }
      if (other.Domain.Length != 0) {
        Domain = other.Domain;
      }
      if (other.TicketHash.Length != 0) {
        TicketHash = other.TicketHash;
      }
      if (other.LaunchRefHash.Length != 0) {
        LaunchRefHash = other.LaunchRefHash;
      }
      if (other.sessionKey_ != null) {
        if (sessionKey_ == null) {
          sessionKey_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid();
        }
        SessionKey.MergeFrom(other.SessionKey);
      }
      if (other.SessionSharingKey.Length != 0) {
        SessionSharingKey = other.SessionSharingKey;
      }
      if (other.IsReconnect != false) {
        IsReconnect = other.IsReconnect;
      }
      if (other.IsSessionSharingAppLaunch != false) {
        IsSessionSharingAppLaunch = other.IsSessionSharingAppLaunch;
      }
      messages_.Add(other.messages_);
      if (other.IsAnonymous != false) {
        IsAnonymous = other.IsAnonymous;
      }
      if (other.ConnectionMode.Length != 0) {
        ConnectionMode = other.ConnectionMode;
      }
      if (other.SessionToLingerAfterLastApp != false) {
        SessionToLingerAfterLastApp = other.SessionToLingerAfterLastApp;
      }
      if (other.DisableAnonymousAutoLogoff != false) {
        DisableAnonymousAutoLogoff = other.DisableAnonymousAutoLogoff;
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
      sessionData_.Add(other.sessionData_);
      if (other.UserToken.Length != 0) {
        UserToken = other.UserToken;
      }
      // Combines both unknown sets, so unrecognised tags from the source are kept alongside this
      // message's own.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0, which marks the end of the input being read. Each known
    /// tag sets or appends to its field: a scalar seen twice keeps its last value, a nested message
    /// seen twice is merged, and list tags append.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag with no case, including a known field number carrying an unexpected wire
            // type, goes to _unknownFields, and the set is created on first use.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Created lazily so that a ticket appearing twice in the input is merged into the same
            // instance rather than replacing it.
            if (ticket_ == null) {
              ticket_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Ticket();
            }
            input.ReadMessage(ticket_);
            break;
          }
          case 16: {
            Timeout = input.ReadInt32();
            break;
          }
          case 26: {
            LaunchToken = input.ReadString();
            break;
          }
          case 34: {
            if (reservationToken_ == null) {
              reservationToken_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.ReservationToken();
            }
            input.ReadMessage(reservationToken_);
            break;
          }
          case 42: {
            BrokeringToken = input.ReadString();
            break;
          }
          case 48: {
            DirtyWorkstationOnConnect = input.ReadBool();
            break;
          }
          case 58: {
            ticketServices_.AddEntriesFrom(input, _repeated_ticketServices_codec);
            break;
          }
          // Accepts both the packed form (66, wire type 2) and the unpacked form (64 = 8 << 3,
          // wire type 0) of field 8. AddEntriesFrom reads according to the tag's wire type.
          case 66:
          case 64: {
            addressTypesRequested_.AddEntriesFrom(input, _repeated_addressTypesRequested_codec);
            break;
          }
          case 74: {
            sessionProperties_.AddEntriesFrom(input, _repeated_sessionProperties_codec);
            break;
          }
          case 82: {
            if (settings_ == null) {
              settings_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.ValidateReplySettings();
            }
            input.ReadMessage(settings_);
            break;
          }
          case 90: {
            Protocol = input.ReadString();
            break;
          }
          case 98: {
            reverseSeamlessApps_.AddEntriesFrom(input, _repeated_reverseSeamlessApps_codec);
            break;
          }
          case 106: {
            if (resourceDetails_ == null) {
              resourceDetails_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.ResourceDetails();
            }
            input.ReadMessage(resourceDetails_);
            break;
          }
          case 114: {
            EncryptedPassword = input.ReadBytes();
            break;
          }
          case 122: {
            CredentialsType = input.ReadString();
            break;
          }
          // ReadTag returns the decoded tag value, so field 16's two bytes 130, 1 arrive here as
          // 130.
          case 130: {
            UserName = input.ReadString();
            break;
          }
          case 138: {
            Domain = input.ReadString();
            break;
          }
          case 146: {
            TicketHash = input.ReadBytes();
            break;
          }
          case 154: {
            LaunchRefHash = input.ReadBytes();
            break;
          }
          case 162: {
            if (sessionKey_ == null) {
              sessionKey_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid();
            }
            input.ReadMessage(sessionKey_);
            break;
          }
          case 170: {
            SessionSharingKey = input.ReadString();
            break;
          }
          case 176: {
            IsReconnect = input.ReadBool();
            break;
          }
          case 184: {
            IsSessionSharingAppLaunch = input.ReadBool();
            break;
          }
          case 194: {
            messages_.AddEntriesFrom(input, _repeated_messages_codec);
            break;
          }
          case 200: {
            IsAnonymous = input.ReadBool();
            break;
          }
          case 210: {
            ConnectionMode = input.ReadString();
            break;
          }
          case 216: {
            SessionToLingerAfterLastApp = input.ReadBool();
            break;
          }
          case 224: {
            DisableAnonymousAutoLogoff = input.ReadBool();
            break;
          }
          case 234: {
            if (tenantId_ == null) {
              tenantId_ = new global::Obrotro.Cds.LegacyCbp.CBPTypes.Guid();
            }
            input.ReadMessage(tenantId_);
            break;
          }
          case 242: {
            UserId = input.ReadString();
            break;
          }
          case 250: {
            sessionData_.AddEntriesFrom(input, _repeated_sessionData_codec);
            break;
          }
          // 258 is field 32's decoded tag, matching the bytes 130, 2 that WriteTo emits.
          case 258: {
            UserToken = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion
}

#endregion
