/*
 * Defines four protobuf message classes: a shortcut record with six string fields, a reply that
 * holds a repeated list of those records, a request that carries one path string, and a reply that
 * carries icon bytes. Every class uses the same pattern. A static parser creates an empty instance
 * and fills it through MergeFrom(CodedInputStream). WriteTo emits only non-default fields in
 * field-number order, and CalculateSize must predict exactly the bytes WriteTo produces. Clone,
 * Equals and GetHashCode all cover every field plus _unknownFields, which holds unrecognised tags
 * so they survive a parse-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Obrotro.Cds.LegacyCbp.CBPTypes {

  /// <summary>
  /// CBP start menu shortcut
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class StartMenuShortcut : pb::IMessage<StartMenuShortcut> {
    /// <summary>
    /// Holds fields whose tags this class does not recognise. It stays null until such a field is
    /// parsed or merged in, which is why WriteTo, CalculateSize and GetHashCode each check it for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<StartMenuShortcut> Parser { get { return _parser; } }
    /// <summary>
    /// One shared parser for the type. Its factory lambda returns a fresh empty instance for every
    /// parse, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<StartMenuShortcut> _parser = new pb::MessageParser<StartMenuShortcut>(() => new StartMenuShortcut());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this type by its position in the message list of the shared file descriptor. If
      // messages in that descriptor are added or reordered, the index has to stay in step with
      // them.
      get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[99]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public StartMenuShortcut() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public StartMenuShortcut(StartMenuShortcut other) : this() {
      // Strings are immutable, so copying the references gives a copy that is independent of the
      // source.
      description_ = other.description_;
      displayName_ = other.displayName_;
      commandLineExecutable_ = other.commandLineExecutable_;
      commandLineArguments_ = other.commandLineArguments_;
      workingDirectory_ = other.workingDirectory_;
      shortcutPath_ = other.shortcutPath_;
      // The unknown field set is cloned rather than shared, so a later merge into the copy leaves
      // the source unchanged.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public StartMenuShortcut Clone() {
      return new StartMenuShortcut(this);
    }

    /// <summary>Field number for the "description" field.</summary>
    public const int DescriptionFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, which is the proto3 default. Together with the null-rejecting
    /// setter, this lets the Length checks in WriteTo, CalculateSize, GetHashCode and MergeFrom run
    /// without null guards.
    /// </summary>
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Description {
      get { return description_; }
      set {
        // CheckNotNull throws ArgumentNullException when given null. To clear the field, assign
        // "", which also makes it disappear from the serialised form.
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "display_name" field.</summary>
    public const int DisplayNameFieldNumber = 2;
    private string displayName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string DisplayName {
      get { return displayName_; }
      set {
        displayName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "command_line_executable" field.</summary>
    public const int CommandLineExecutableFieldNumber = 3;
    private string commandLineExecutable_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string CommandLineExecutable {
      get { return commandLineExecutable_; }
      set {
        commandLineExecutable_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "command_line_arguments" field.</summary>
    public const int CommandLineArgumentsFieldNumber = 4;
    private string commandLineArguments_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string CommandLineArguments {
      get { return commandLineArguments_; }
      set {
        commandLineArguments_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "working_directory" field.</summary>
    public const int WorkingDirectoryFieldNumber = 5;
    private string workingDirectory_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string WorkingDirectory {
      get { return workingDirectory_; }
      set {
        workingDirectory_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "shortcut_path" field.</summary>
    public const int ShortcutPathFieldNumber = 6;
    private string shortcutPath_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ShortcutPath {
      get { return shortcutPath_; }
      set {
        shortcutPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as StartMenuShortcut);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(StartMenuShortcut other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares values ordinally, so case and culture differences count as
      // unequal.
      if (Description != other.Description) return false;
      if (DisplayName != other.DisplayName) return false;
      if (CommandLineExecutable != other.CommandLineExecutable) return false;
      if (CommandLineArguments != other.CommandLineArguments) return false;
      if (WorkingDirectory != other.WorkingDirectory) return false;
      if (ShortcutPath != other.ShortcutPath) return false;
      // The static object.Equals returns true when both sets are null. A message carrying an
      // unknown field is therefore never equal to one without it, even when all six named fields
      // match.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-empty field, so empty fields contribute
      // nothing, just as they are absent on the wire. Equal messages always hash alike, but XOR
      // lets unequal ones collide. For example, Description and DisplayName both set to "x" cancel
      // out and give the same hash as both empty.
      int hash = 1;
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (DisplayName.Length != 0) hash ^= DisplayName.GetHashCode();
      if (CommandLineExecutable.Length != 0) hash ^= CommandLineExecutable.GetHashCode();
      if (CommandLineArguments.Length != 0) hash ^= CommandLineArguments.GetHashCode();
      if (WorkingDirectory.Length != 0) hash ^= WorkingDirectory.GetHashCode();
      if (ShortcutPath.Length != 0) hash ^= ShortcutPath.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Produces JSON text for logs and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Empty strings are skipped, so a field set to "" and a field never set serialise
      // identically and both parse back as "".
      if (Description.Length != 0) {
        // A tag is (field number << 3) | wire type, and wire type 2 means length-delimited. So 10
        // = (1 << 3) | 2 is field 1, 18 is field 2, 26 is field 3, 34 is field 4, 42 is field 5
        // and 50 is field 6. These values must match the case labels in
        // MergeFrom(CodedInputStream).
        output.WriteRawTag(10);
        output.WriteString(Description);
      }
      if (DisplayName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(DisplayName);
      }
      if (CommandLineExecutable.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(CommandLineExecutable);
      }
      if (CommandLineArguments.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(CommandLineArguments);
      }
      if (WorkingDirectory.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(WorkingDirectory);
      }
      if (ShortcutPath.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(ShortcutPath);
      }
      // Unknown fields are appended after all known fields. Their content survives a round trip,
      // but their position relative to the known fields may change.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Description.Length != 0) {
        // The leading 1 counts the tag, since every tag here is below 128 and fits in a single
        // varint byte. ComputeStringSize adds the length prefix plus the UTF-8 bytes. For example,
        // Description "abc" costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (DisplayName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayName);
      }
      if (CommandLineExecutable.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CommandLineExecutable);
      }
      if (CommandLineArguments.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CommandLineArguments);
      }
      if (WorkingDirectory.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(WorkingDirectory);
      }
      if (ShortcutPath.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ShortcutPath);
      }
      // Must mirror WriteTo exactly: any field written there has to be counted here, or the size
      // handed to buffer writers will be wrong.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(StartMenuShortcut other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite, so a merge can set or replace a field but never clear
      // one. For example, merging {Description ""} into {Description "a"} keeps "a", while merging
      // {Description "b"} gives "b".
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.DisplayName.Length != 0) {
        DisplayName = other.DisplayName;
      }
      if (other.CommandLineExecutable.Length != 0) {
        CommandLineExecutable = other.CommandLineExecutable;
      }
      if (other.CommandLineArguments.Length != 0) {
        CommandLineArguments = other.CommandLineArguments;
      }
      if (other.WorkingDirectory.Length != 0) {
        WorkingDirectory = other.WorkingDirectory;
      }
      if (other.ShortcutPath.Length != 0) {
        ShortcutPath = other.ShortcutPath;
      }
      // Unknown fields from both messages are combined instead of being replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If the same field number
      // appears more than once, its case runs again and the last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag that does not exactly match a case lands here, including a known field
            // number sent with another wire type. For example, field 1 sent as a varint has tag 8,
            // not 10, and is stored as unknown instead of filling Description.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // ReadString reads a length prefix and then decodes that many bytes as UTF-8. The
            // result goes through the property setter, so it is never null.
            Description = input.ReadString();
            break;
          }
          case 18: {
            DisplayName = input.ReadString();
            break;
          }
          case 26: {
            CommandLineExecutable = input.ReadString();
            break;
          }
          case 34: {
            CommandLineArguments = input.ReadString();
            break;
          }
          case 42: {
            WorkingDirectory = input.ReadString();
            break;
          }
          case 50: {
            ShortcutPath = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// CBP Files-QueryAllStartMenuShortcuts request/reply
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class QueryAllStartMenuShortcutsReply : pb::IMessage<QueryAllStartMenuShortcutsReply> {
    /// <summary>
    /// Same role as in StartMenuShortcut: it keeps unrecognised tags for round trips and stays null
    /// until one appears.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<QueryAllStartMenuShortcutsReply> Parser { get { return _parser; } }
    private static readonly pb::MessageParser<QueryAllStartMenuShortcutsReply> _parser = new pb::MessageParser<QueryAllStartMenuShortcutsReply>(() => new QueryAllStartMenuShortcutsReply());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index into the same shared descriptor's message list, and subject to the same ordering
      // rule as the other message types.
      get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[100]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public QueryAllStartMenuShortcutsReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public QueryAllStartMenuShortcutsReply(QueryAllStartMenuShortcutsReply other) : this() {
      // Message elements are deep-cloneable, so the list clone also clones each StartMenuShortcut.
      // Editing a shortcut in the copy does not alter the source reply.
      shortcuts_ = other.shortcuts_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public QueryAllStartMenuShortcutsReply Clone() {
      return new QueryAllStartMenuShortcutsReply(this);
    }

    /// <summary>Field number for the "shortcuts" field.</summary>
    public const int ShortcutsFieldNumber = 1;
    /// <summary>
    /// Describes how one list element travels on the wire: tag 10 (field 1, length-delimited), read
    /// back with StartMenuShortcut.Parser. WriteTo, CalculateSize and MergeFrom(CodedInputStream)
    /// all share this codec, so they agree on the tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Obrotro.Cds.LegacyCbp.CBPTypes.StartMenuShortcut> _repeated_shortcuts_codec
        = pb::FieldCodec.ForMessage(10, global::Obrotro.Cds.LegacyCbp.CBPTypes.StartMenuShortcut.Parser);
    /// <summary>
    /// Read-only and created eagerly, so Shortcuts is never null. Callers change the contents
    /// through the returned list rather than by replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.StartMenuShortcut> shortcuts_ = new pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.StartMenuShortcut>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Obrotro.Cds.LegacyCbp.CBPTypes.StartMenuShortcut> Shortcuts {
      get { return shortcuts_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as QueryAllStartMenuShortcutsReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(QueryAllStartMenuShortcutsReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality checks the count and then compares the elements pairwise in order with
      // StartMenuShortcut.Equals. The same shortcuts in a different order make the replies
      // unequal.
      if(!shortcuts_.Equals(other.shortcuts_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Unlike the scalar fields, the list hash is mixed in unconditionally, even when the list is
      // empty.
      hash ^= shortcuts_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes each shortcut as its own tag-10 record with a length prefix followed by that
      // shortcut's bytes. An empty list writes nothing.
      shortcuts_.WriteTo(output, _repeated_shortcuts_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // For each element, adds one tag byte, the length-prefix size and that element's own
      // CalculateSize. For example, a shortcut whose body is 40 bytes costs 1 + 1 + 40 = 42.
      size += shortcuts_.CalculateSize(_repeated_shortcuts_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(QueryAllStartMenuShortcutsReply other) {
      if (other == null) {
        return;
      }
      // Appends the other reply's shortcuts after the existing ones without removing duplicates.
      // Merging a 3-item list into a 2-item list yields 5 items.
      shortcuts_.Add(other.shortcuts_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each tag-10 occurrence carries one shortcut, which is parsed and appended. Entries
            // split across several runs, with other tags in between, all accumulate in arrival
            // order.
            shortcuts_.AddEntriesFrom(input, _repeated_shortcuts_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// CBP Files-QueryStartMenuShortcutIcon request/reply
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class QueryStartMenuShortcutIconRequest : pb::IMessage<QueryStartMenuShortcutIconRequest> {
    /// <summary>
    /// Keeps unrecognised tags from a parsed request so they can be written back out.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<QueryStartMenuShortcutIconRequest> Parser { get { return _parser; } }
    private static readonly pb::MessageParser<QueryStartMenuShortcutIconRequest> _parser = new pb::MessageParser<QueryStartMenuShortcutIconRequest>(() => new QueryStartMenuShortcutIconRequest());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index into the shared descriptor's message list, kept in step with its order.
      get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[101]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public QueryStartMenuShortcutIconRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public QueryStartMenuShortcutIconRequest(QueryStartMenuShortcutIconRequest other) : this() {
      // Copies the path reference, which is safe for an immutable string, and clones the unknown
      // fields so the copy is independent.
      shortcutPath_ = other.shortcutPath_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public QueryStartMenuShortcutIconRequest Clone() {
      return new QueryStartMenuShortcutIconRequest(this);
    }

    /// <summary>Field number for the "shortcut_path" field.</summary>
    public const int ShortcutPathFieldNumber = 1;
    /// <summary>
    /// Defaults to "", and an empty path is left off the wire entirely, so receivers see a request
    /// with no path set.
    /// </summary>
    private string shortcutPath_ = "";
    /// <summary>
    /// from QueryAllStartMenuShortcuts
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ShortcutPath {
      get { return shortcutPath_; }
      set {
        // Null is rejected with ArgumentNullException. Assign "" to clear the path.
        shortcutPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as QueryStartMenuShortcutIconRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(QueryStartMenuShortcutIconRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Ordinal string comparison. Paths that differ only in letter case count as different
      // requests.
      if (ShortcutPath != other.ShortcutPath) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // An empty path contributes nothing, so an empty request hashes to 1 unless unknown fields
      // are present.
      if (ShortcutPath.Length != 0) hash ^= ShortcutPath.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 10 is (1 << 3) | 2, meaning field 1, length-delimited.
      if (ShortcutPath.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ShortcutPath);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (ShortcutPath.Length != 0) {
        // One tag byte, plus the length prefix, plus the UTF-8 bytes of the path.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ShortcutPath);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(QueryStartMenuShortcutIconRequest other) {
      if (other == null) {
        return;
      }
      // An empty path in the source never clears the path already held here.
      if (other.ShortcutPath.Length != 0) {
        ShortcutPath = other.ShortcutPath;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0. A repeated path field overwrites the earlier one, so the
      // last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Only tag 10 is recognised. Field 1 arriving with any other wire type falls to the
          // default branch and is kept as an unknown field.
          case 10: {
            ShortcutPath = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class QueryStartMenuShortcutIconReply : pb::IMessage<QueryStartMenuShortcutIconReply> {
    /// <summary>
    /// Keeps unrecognised tags from a parsed reply so they survive re-serialisation.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<QueryStartMenuShortcutIconReply> Parser { get { return _parser; } }
    private static readonly pb::MessageParser<QueryStartMenuShortcutIconReply> _parser = new pb::MessageParser<QueryStartMenuShortcutIconReply>(() => new QueryStartMenuShortcutIconReply());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index into the shared descriptor's message list, kept in step with its order.
      get { return global::Obrotro.Cds.LegacyCbp.CBPTypes.CbpProtobufReflection.Descriptor.MessageTypes[102]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public QueryStartMenuShortcutIconReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public QueryStartMenuShortcutIconReply(QueryStartMenuShortcutIconReply other) : this() {
      // ByteString is immutable, so the copy can share the icon bytes without one reply ever
      // seeing changes made through the other.
      icon_ = other.icon_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public QueryStartMenuShortcutIconReply Clone() {
      return new QueryStartMenuShortcutIconReply(this);
    }

    /// <summary>Field number for the "icon" field.</summary>
    public const int IconFieldNumber = 1;
    /// <summary>
    /// Defaults to ByteString.Empty, which is how "no icon" is represented, since an empty icon is
    /// never written.
    /// </summary>
    private pb::ByteString icon_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pb::ByteString Icon {
      get { return icon_; }
      set {
        // Null is rejected with ArgumentNullException. Use ByteString.Empty to clear the icon.
        icon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as QueryStartMenuShortcutIconReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(QueryStartMenuShortcutIconReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // ByteString overrides the equality operators to compare contents byte by byte, so two
      // separately built icons with the same bytes are equal.
      if (Icon != other.Icon) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Empty icons contribute nothing, matching the fact that they are omitted on the wire.
      if (Icon.Length != 0) hash ^= Icon.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // A reply with no icon and one with a zero-length icon produce identical bytes and cannot be
      // told apart after parsing.
      if (Icon.Length != 0) {
        output.WriteRawTag(10);
        // WriteBytes writes a varint length and then the raw bytes, with no text decoding.
        output.WriteBytes(Icon);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Icon.Length != 0) {
        // One tag byte, plus the varint length, plus the byte count. For example, a 200-byte icon
        // needs two bytes for the length, because 200 exceeds 127, so the total is 1 + 2 + 200 =
        // 203.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Icon);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(QueryStartMenuShortcutIconReply other) {
      if (other == null) {
        return;
      }
      if (other.Icon.Length != 0) {
        // An empty icon in the source leaves the current icon in place, so merging cannot remove
        // an icon.
        Icon = other.Icon;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0. If the icon field appears twice, the later bytes replace
      // the earlier ones rather than being concatenated.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // ReadBytes reads the length prefix and then that many raw bytes into a new
            // ByteString.
            Icon = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
