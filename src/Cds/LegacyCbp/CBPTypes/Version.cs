/*
 * Holds a four-part version as a protocol buffers message. Its four int32 parts are written as
 * varints when non-zero, read back by a tag switch, and copied, merged and compared part by part.
 * Fields with unrecognized tags are kept in _unknownFields so they survive a round trip.
 */
using System ;
using System.Diagnostics ;

namespace Obrotro.Cds.LegacyCbp.CBPTypes {
  /// <summary>
  /// Version
  /// </summary>
  public sealed class Version : Google.Protobuf.IMessage<Version> {
    private Google.Protobuf.UnknownFieldSet _unknownFields ;
    private static readonly Google.Protobuf.MessageParser<Version> _parser = new Google.Protobuf.MessageParser<Version>(() => new Version()) ;

    [DebuggerNonUserCode]
    public static Google.Protobuf.MessageParser<Version> Parser { get { return _parser ; } }

    [DebuggerNonUserCode]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      get { return CbpProtobufReflection.Descriptor.MessageTypes[54] ; }
    }

    [DebuggerNonUserCode]
    Google.Protobuf.Reflection.MessageDescriptor
        Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor ; }
    }

    [DebuggerNonUserCode]
    public Version() {
    }

    /// <summary>
    /// The parts are ints and copy by value; only the unknown-field set needs cloning.
    /// </summary>
    [DebuggerNonUserCode]
    public Version(Version other) : this() {
      major_         = other.major_ ;
      minor_         = other.minor_ ;
      build_         = other.build_ ;
      revision_      = other.revision_ ;
      _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields) ;
    }

    [DebuggerNonUserCode]
    public Version Clone() {
      return new Version(this) ;
    }

    /// <summary>Field number for the "Major" field.</summary>
    public const int MajorFieldNumber = 1 ;
    private int major_ ;

    [DebuggerNonUserCode]
    public int Major {
      get { return major_ ; } set { major_ = value ; }
    }

    /// <summary>Field number for the "Minor" field.</summary>
    public const int MinorFieldNumber = 2 ;
    private int minor_ ;

    [DebuggerNonUserCode]
    public int Minor {
      get { return minor_ ; } set { minor_ = value ; }
    }

    /// <summary>Field number for the "Build" field.</summary>
    public const int BuildFieldNumber = 3 ;
    private int build_ ;

    [DebuggerNonUserCode]
    public int Build {
      get { return build_ ; } set { build_ = value ; }
    }

    /// <summary>Field number for the "Revision" field.</summary>
    public const int RevisionFieldNumber = 4 ;
    private int revision_ ;

    [DebuggerNonUserCode]
    public int Revision {
      get { return revision_ ; } set { revision_ = value ; }
    }

    [DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as Version) ;
    }

    [DebuggerNonUserCode]
    public bool Equals(Version other) {
      if (other == null) {
        return false ;
      }
      if (ReferenceEquals(other,this)) {
        return true ;
      }
      if (Major != other.Major) {
        return false ;
      }
      if (Minor != other.Minor) {
        return false ;
      }
      if (Build != other.Build) {
        return false ;
      }
      if (Revision != other.Revision) {
        return false ;
      }
      return Equals(_unknownFields,other._unknownFields) ;
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1 ;
      if (Major != 0) {
        hash ^= Major.GetHashCode() ;
      }
      if (Minor != 0) {
        hash ^= Minor.GetHashCode() ;
      }
      if (Build != 0) {
        hash ^= Build.GetHashCode() ;
      }
      if (Revision != 0) {
        hash ^= Revision.GetHashCode() ;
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
      if (Major != 0) {
        output.WriteRawTag(8) ;
        output.WriteInt32(Major) ;
      }
      if (Minor != 0) {
        output.WriteRawTag(16) ;
        output.WriteInt32(Minor) ;
      }
      if (Build != 0) {
        output.WriteRawTag(24) ;
        output.WriteInt32(Build) ;
      }
      if (Revision != 0) {
        output.WriteRawTag(32) ;
        output.WriteInt32(Revision) ;
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output) ;
      }
    }

    [DebuggerNonUserCode]
    public int CalculateSize() {
      // Matches WriteTo: one tag byte plus the varint length for each non-zero part. So
      // 10.0.1234.0 gives (1 + 1) + (1 + 2) = 5 bytes, and a negative part takes 1 + 10.
      int size = 0 ;
      if (Major != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Major) ;
      }
      if (Minor != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Minor) ;
      }
      if (Build != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Build) ;
      }
      if (Revision != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Revision) ;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize() ;
      }
      return size ;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(Version other) {
      if (other == null) {
        return ;
      }
      if (other.Major != 0) {
        Major = other.Major ;
      }
      if (other.Minor != 0) {
        Minor = other.Minor ;
      }
      if (other.Build != 0) {
        Build = other.Build ;
      }
      if (other.Revision != 0) {
        Revision = other.Revision ;
      }
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields,other._unknownFields) ;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag ;
      // Loops until ReadTag returns 0; a part that appears twice keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          // Unlisted tags, such as field 1 sent with wire type 2 (tag 10), are stored as unknown
          // fields.
          default:
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields,input) ;
            break ;
          case 8: {
            Major = input.ReadInt32() ;
            break ;
          }
          case 16: {
            Minor = input.ReadInt32() ;
            break ;
          }
          case 24: {
            Build = input.ReadInt32() ;
            break ;
          }
          case 32: {
            Revision = input.ReadInt32() ;
            break ;
          }
        }
      }
    }
  }
}
