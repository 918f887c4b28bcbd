/*
 * Holds one camera's settings as a protobuf message: a name, an orthographic flag, and nine floats
 * for clip planes, frustum edges, aspect, size and field of view. The message can be copied,
 * compared, hashed, sized, written and read. CalculateSize and WriteTo both skip any field at its
 * default (empty string, false, 0F), so a default message with no unknown fields encodes to zero
 * bytes. Reading goes through Parser or MergeFrom(CodedInputStream), which dispatch on each tag.
 * Tags the switch does not know are kept in _unknownFields and written back out, so a
 * read-then-write keeps fields this class does not declare.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace Unity.Reflect.Model {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  internal sealed class CameraData : pb::IMessage<CameraData> {
    /// <summary>
    /// Shared static parser whose factory makes an empty CameraData, which the read path then fills
    /// tag by tag.
    /// </summary>
    private static readonly pb::MessageParser<CameraData> _parser = new pb::MessageParser<CameraData>(() => new CameraData());
    /// <summary>
    /// Stays null until a tag outside the switch is read or merged in; WriteTo, CalculateSize and
    /// GetHashCode check it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<CameraData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 takes the first message type in the file descriptor held by CameraReflection, so
      // this index must match the message's position in that file.
      get { return global::Unity.Reflect.Model.CameraReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CameraData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CameraData(CameraData other) : this() {
      name_ = other.name_;
      orthographic_ = other.orthographic_;
      nearPlane_ = other.nearPlane_;
      farPlane_ = other.farPlane_;
      left_ = other.left_;
      right_ = other.right_;
      bottom_ = other.bottom_;
      top_ = other.top_;
      aspect_ = other.aspect_;
      size_ = other.size_;
      fov_ = other.fov_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public CameraData Clone() {
      return new CameraData(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null, because every Length check below assumes a
    /// non-null value and the setter refuses null.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        // CheckNotNull throws on null, so Name can never be null after construction or a read.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "orthographic" field.</summary>
    public const int OrthographicFieldNumber = 2;
    private bool orthographic_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Orthographic {
      get { return orthographic_; }
      set {
        orthographic_ = value;
      }
    }

    /// <summary>Field number for the "nearPlane" field.</summary>
    public const int NearPlaneFieldNumber = 3;
    /// <summary>
    /// Each float travels as a fixed 4-byte value (wire type 5), which is why every float tag below
    /// ends in binary 101 and each counts as 1 + 4 bytes in CalculateSize.
    /// </summary>
    private float nearPlane_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float NearPlane {
      get { return nearPlane_; }
      set {
        nearPlane_ = value;
      }
    }

    /// <summary>Field number for the "farPlane" field.</summary>
    public const int FarPlaneFieldNumber = 4;
    private float farPlane_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float FarPlane {
      get { return farPlane_; }
      set {
        farPlane_ = value;
      }
    }

    /// <summary>Field number for the "left" field.</summary>
    public const int LeftFieldNumber = 5;
    private float left_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float Left {
      get { return left_; }
      set {
        left_ = value;
      }
    }

    /// <summary>Field number for the "right" field.</summary>
    public const int RightFieldNumber = 6;
    private float right_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float Right {
      get { return right_; }
      set {
        right_ = value;
      }
    }

    /// <summary>Field number for the "bottom" field.</summary>
    public const int BottomFieldNumber = 7;
    private float bottom_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float Bottom {
      get { return bottom_; }
      set {
        bottom_ = value;
      }
    }

    /// <summary>Field number for the "top" field.</summary>
    public const int TopFieldNumber = 8;
    private float top_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float Top {
      get { return top_; }
      set {
        top_ = value;
      }
    }

    /// <summary>Field number for the "aspect" field.</summary>
    public const int AspectFieldNumber = 9;
    private float aspect_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float Aspect {
      get { return aspect_; }
      set {
        aspect_ = value;
      }
    }

    /// <summary>Field number for the "size" field.</summary>
    public const int SizeFieldNumber = 10;
    private float size_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float Size {
      get { return size_; }
      set {
        size_ = value;
      }
    }

    /// <summary>Field number for the "fov" field.</summary>
    public const int FovFieldNumber = 11;
    private float fov_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float Fov {
      get { return fov_; }
      set {
        fov_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as CameraData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(CameraData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (Orthographic != other.Orthographic) return false;
      // Floats are compared by bit pattern, not with ==, so two NaNs with identical bits are equal
      // while 0F and -0F are not; GetHashCode hashes the same bits, keeping the two methods
      // consistent.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(NearPlane, other.NearPlane)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(FarPlane, other.FarPlane)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Left, other.Left)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Right, other.Right)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Bottom, other.Bottom)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Top, other.Top)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Aspect, other.Aspect)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Size, other.Size)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Fov, other.Fov)) return false;
      // The static object.Equals returns true when both sets are null and otherwise defers to the
      // set's own Equals.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not at its default, so default
      // fields leave the hash unchanged, matching how WriteTo leaves them out.
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Orthographic != false) hash ^= Orthographic.GetHashCode();
      if (NearPlane != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(NearPlane);
      if (FarPlane != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(FarPlane);
      if (Left != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Left);
      if (Right != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Right);
      if (Bottom != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Bottom);
      if (Top != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Top);
      if (Aspect != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Aspect);
      if (Size != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Size);
      if (Fov != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Fov);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging; it is not the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 10 is field 1 with wire type 2 (1 << 3 | 2), a length-delimited string: WriteString
      // emits the byte length and then the UTF-8 bytes.
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (Orthographic != false) {
        // Tag 16 is 2 << 3 | 0, a varint; only true reaches this line, and it is written as the
        // single byte 1.
        output.WriteRawTag(16);
        output.WriteBool(Orthographic);
      }
      if (NearPlane != 0F) {
        // Tag 29 is 3 << 3 | 5; each later float field adds 8, up to 93 for field 11. -0F compares
        // equal to 0F here, so it is skipped and reads back as 0F; NaN is not equal to 0F, so it
        // is written.
        output.WriteRawTag(29);
        output.WriteFloat(NearPlane);
      }
      if (FarPlane != 0F) {
        output.WriteRawTag(37);
        output.WriteFloat(FarPlane);
      }
      if (Left != 0F) {
        output.WriteRawTag(45);
        output.WriteFloat(Left);
      }
      if (Right != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(Right);
      }
      if (Bottom != 0F) {
        output.WriteRawTag(61);
        output.WriteFloat(Bottom);
      }
      if (Top != 0F) {
        output.WriteRawTag(69);
        output.WriteFloat(Top);
      }
      if (Aspect != 0F) {
        output.WriteRawTag(77);
        output.WriteFloat(Aspect);
      }
      if (Size != 0F) {
        output.WriteRawTag(85);
        output.WriteFloat(Size);
      }
      if (Fov != 0F) {
        output.WriteRawTag(93);
        output.WriteFloat(Fov);
      }
      if (_unknownFields != null) {
        // Unknown fields are emitted after all known fields, so known fields always come first in
        // the output.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Must count exactly the bytes WriteTo emits, using the same default checks. Example: Name
      // "cam", Orthographic true and Fov 60 give (1 + 1 + 3) + (1 + 1) + (1 + 4) = 12 bytes.
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Orthographic != false) {
        // One tag byte plus one varint byte for true.
        size += 1 + 1;
      }
      if (NearPlane != 0F) {
        size += 1 + 4;
      }
      if (FarPlane != 0F) {
        size += 1 + 4;
      }
      if (Left != 0F) {
        size += 1 + 4;
      }
      if (Right != 0F) {
        size += 1 + 4;
      }
      if (Bottom != 0F) {
        size += 1 + 4;
      }
      if (Top != 0F) {
        size += 1 + 4;
      }
      if (Aspect != 0F) {
        size += 1 + 4;
      }
      if (Size != 0F) {
        size += 1 + 4;
      }
      if (Fov != 0F) {
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(CameraData other) {
      // A null source merges nothing instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge cannot reset a field to its default.
      // Example: this.Fov 60 merged with other.Fov 0 stays 60, while other.Fov 45 makes it 45.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Orthographic != false) {
        Orthographic = other.Orthographic;
      }
      if (other.NearPlane != 0F) {
        NearPlane = other.NearPlane;
      }
      if (other.FarPlane != 0F) {
        FarPlane = other.FarPlane;
      }
      if (other.Left != 0F) {
        Left = other.Left;
      }
      if (other.Right != 0F) {
        Right = other.Right;
      }
      if (other.Bottom != 0F) {
        Bottom = other.Bottom;
      }
      if (other.Top != 0F) {
        Top = other.Top;
      }
      if (other.Aspect != 0F) {
        Aspect = other.Aspect;
      }
      if (other.Size != 0F) {
        Size = other.Size;
      }
      if (other.Fov != 0F) {
        Fov = other.Fov;
      }
      // Folds the source's unknown fields into this message's set so they survive the merge as
      // well.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears more
      // than once is read each time, and the last value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number sent with another wire type, is
            // stored rather than dropped, so WriteTo can emit it again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Assigns through the Name setter, so the value passes the same null check as a direct
            // assignment.
            Name = input.ReadString();
            break;
          }
          case 16: {
            Orthographic = input.ReadBool();
            break;
          }
          case 29: {
            NearPlane = input.ReadFloat();
            break;
          }
          case 37: {
            FarPlane = input.ReadFloat();
            break;
          }
          case 45: {
            Left = input.ReadFloat();
            break;
          }
          case 53: {
            Right = input.ReadFloat();
            break;
          }
          case 61: {
            Bottom = input.ReadFloat();
            break;
          }
          case 69: {
            Top = input.ReadFloat();
            break;
          }
          case 77: {
            Aspect = input.ReadFloat();
            break;
          }
          case 85: {
            Size = input.ReadFloat();
            break;
          }
          case 93: {
            Fov = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
