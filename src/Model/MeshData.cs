/*
 * Holds one mesh as a protobuf message: optional version and id sub-messages, a name, and lists of
 * vertices, normals, uvs, colors and sub-meshes. Parsing enters through Parser or
 * MergeFrom(CodedInputStream), which dispatch on wire tags. Serialization goes through
 * CalculateSize and WriteTo, which both skip a null sub-message or an empty name. ToSyncModel
 * passes the decoded message to SyncMesh.FromData. Tags that match no field are kept in
 * _unknownFields, so they are written back out after a parse and count in Equals and GetHashCode.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using Unity.Reflect.Internal;

namespace Unity.Reflect.Model {

  internal sealed class MeshData : IData, IDataToSyncModel, pb::IMessage<MeshData> {
    /// <summary>
    /// Shared parser whose factory creates a new empty MeshData for each message it parses.
    /// </summary>
    private static readonly pb::MessageParser<MeshData> _parser = new pb::MessageParser<MeshData>(() => new MeshData());
    /// <summary>
    /// Holds input whose tags matched no case; it stays null until such a tag is read and is
    /// written after the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MeshData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is the first message type of the mesh file descriptor, so index 0 has to
      // follow that file's message order.
      get { return MeshReflection.Descriptor.MessageTypes[0]; }
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
}

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 1;
    /// <summary>
    /// Null means absent: WriteTo, CalculateSize and GetHashCode skip it, and both MergeFrom
    /// overloads create it when it is first needed.
    /// </summary>
    private VersionData version_;

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 2;
    private IdData id_;

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 3;
    /// <summary>
    /// Starts empty rather than null, and the Name setter refuses null, so Name.Length is read
    /// elsewhere without a null check.
    /// </summary>
    private string name_ = "";

    /// <summary>Field number for the "vertices" field.</summary>
    public const int VerticesFieldNumber = 4;

    /// <summary>Field number for the "normals" field.</summary>
    public const int NormalsFieldNumber = 5;

    /// <summary>Field number for the "uvs" field.</summary>
    public const int UvsFieldNumber = 6;

    /// <summary>Field number for the "colors" field.</summary>
    public const int ColorsFieldNumber = 8;

    /// <summary>Field number for the "subMeshes" field.</summary>
    public const int SubMeshesFieldNumber = 7;

    /// <summary>
    /// Each tag is the field number times 8 plus wire type 2 (length-delimited). For example
    /// vertices 4 gives 34 and colors 8 gives 66, and the same values are the case labels in
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::FieldCodec<Float3Data> _repeated_vertices_codec
        = pb::FieldCodec.ForMessage(34, Float3Data.Parser);
    private static readonly pb::FieldCodec<Float3Data> _repeated_normals_codec
        = pb::FieldCodec.ForMessage(42, Float3Data.Parser);
    private static readonly pb::FieldCodec<Float2Data> _repeated_uvs_codec
        = pb::FieldCodec.ForMessage(50, Float2Data.Parser);
    private static readonly pb::FieldCodec<Float3Data> _repeated_colors_codec
        = pb::FieldCodec.ForMessage(66, Float3Data.Parser);
    private static readonly pb::FieldCodec<SubMeshData> _repeated_subMeshes_codec
        = pb::FieldCodec.ForMessage(58, SubMeshData.Parser);

    /// <summary>
    /// These lists are readonly and never null, so callers change their contents through the
    /// getters and cannot replace them.
    /// </summary>
    private readonly pbc::RepeatedField<Float3Data> vertices_ = new pbc::RepeatedField<Float3Data>();
    private readonly pbc::RepeatedField<Float3Data> normals_ = new pbc::RepeatedField<Float3Data>();
    private readonly pbc::RepeatedField<Float2Data> uvs_ = new pbc::RepeatedField<Float2Data>();
    private readonly pbc::RepeatedField<Float3Data> colors_ = new pbc::RepeatedField<Float3Data>();
    private readonly pbc::RepeatedField<SubMeshData> subMeshes_ = new pbc::RepeatedField<SubMeshData>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshData() {
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshData(MeshData other) : this() {
      // Sub-messages are cloned rather than shared, so changing the copy leaves other unchanged;
      // the string needs no copy because strings are immutable.
      Version = other.version_ != null ? other.version_.Clone() : null;
      Id = other.id_ != null ? other.id_.Clone() : null;
      name_ = other.name_;
    // The readonly lists can be assigned here because this is a constructor; the clones replace
    // the empty lists made by the field initializers.
    vertices_ = other.vertices_.Clone();
    normals_ = other.normals_.Clone();
    uvs_ = other.uvs_.Clone();
    colors_ = other.colors_.Clone();
    subMeshes_ = other.subMeshes_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeshData Clone() {
      return new MeshData(this);
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public VersionData Version {
      get { return version_; }
      set {
        version_ = value;
}
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public IdData Id {
      get { return id_; }
      set {
        id_ = value;
}
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // Null throws ArgumentNullException, which keeps name_ non-null for the length checks in
        // WriteTo, CalculateSize and GetHashCode.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
}
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<Float3Data> Vertices {
    get { return vertices_; }
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<Float3Data> Normals {
    get { return normals_; }
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<Float2Data> Uvs {
    get { return uvs_; }
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<Float3Data> Colors {
    get { return colors_; }
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<SubMeshData> SubMeshes {
    get { return subMeshes_; }
}

    public ISyncModel ToSyncModel()
    {
      // Conversion is handed to SyncMesh.FromData, which receives this instance itself.
      return SyncMesh.FromData(this);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MeshData);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MeshData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
  }
      // object.Equals treats two nulls as equal and null against a set value as unequal, which
      // matches null meaning absent.
      if (!object.Equals(Version, other.Version)) return false;
      if (!object.Equals(Id, other.Id)) return false;
      if (Name != other.Name) return false;
      // List equality compares elements pairwise in order, so the same vertices in another order
      // are unequal.
      if(!vertices_.Equals(other.vertices_)) return false;
      if(!normals_.Equals(other.normals_)) return false;
      if(!uvs_.Equals(other.uvs_)) return false;
      if(!colors_.Equals(other.colors_)) return false;
      if(!subMeshes_.Equals(other.subMeshes_)) return false;
      return Equals(_unknownFields, other._unknownFields);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Hashes are combined by XOR from a seed of 1; a null sub-message or an empty name adds
      // nothing.
      int hash = 1;
      if (version_ != null) hash ^= Version.GetHashCode();
      if (id_ != null) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      hash ^= vertices_.GetHashCode();
      hash ^= normals_.GetHashCode();
      hash ^= uvs_.GetHashCode();
      hash ^= colors_.GetHashCode();
      hash ^= subMeshes_.GetHashCode();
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
      if (version_ != null) {
        // 10 is field 1 with wire type 2; WriteMessage then writes the length prefix followed by
        // the sub-message bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Version);
  }
      if (id_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Id);
  }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
  }
      vertices_.WriteTo(output, _repeated_vertices_codec);
      normals_.WriteTo(output, _repeated_normals_codec);
      uvs_.WriteTo(output, _repeated_uvs_codec);
      // Sub-meshes (field 7) are written before colors (field 8), so the output follows
      // field-number order.
      subMeshes_.WriteTo(output, _repeated_subMeshes_codec);
      colors_.WriteTo(output, _repeated_colors_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
  }
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (version_ != null) {
        // Each added 1 is the single tag byte, which is enough because every field number here is
        // below 16.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Version);
  }
      if (id_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Id);
  }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
  }
      size += vertices_.CalculateSize(_repeated_vertices_codec);
      size += normals_.CalculateSize(_repeated_normals_codec);
      size += uvs_.CalculateSize(_repeated_uvs_codec);
      size += colors_.CalculateSize(_repeated_colors_codec);
      size += subMeshes_.CalculateSize(_repeated_subMeshes_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
  }
      return size;
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MeshData other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
  }
      if (other.version_ != null) {
        if (version_ == null) {
          Version = new VersionData();
  }
        Version.MergeFrom(other.Version);
  }
      if (other.id_ != null) {
        if (id_ == null) {
          Id = new IdData();
  }
        Id.MergeFrom(other.Id);
  }
      // Only a non-empty name overwrites, so merging a message whose name is empty cannot clear
      // this one.
      if (other.Name.Length != 0) {
        Name = other.Name;
  }
      // Lists are appended rather than replaced: merging a mesh of 5 vertices into one of 3 leaves
      // 8.
      vertices_.Add(other.vertices_);
      normals_.Add(other.normals_);
      uvs_.Add(other.uvs_);
      colors_.Add(other.colors_);
      subMeshes_.Add(other.subMeshes_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A sub-message that already exists is merged into rather than replaced, so parts that
            // arrive under the same tag are combined.
            if (version_ == null) {
              Version = new VersionData();
  }
            input.ReadMessage(Version);
            break;
  }
          case 18: {
            if (id_ == null) {
              Id = new IdData();
  }
            input.ReadMessage(Id);
            break;
  }
          case 26: {
            // A later tag 26 overwrites any name read earlier.
            Name = input.ReadString();
            break;
  }
          case 34: {
            // AddEntriesFrom appends, so parsing into a non-empty instance extends its lists.
            vertices_.AddEntriesFrom(input, _repeated_vertices_codec);
            break;
  }
          case 42: {
            normals_.AddEntriesFrom(input, _repeated_normals_codec);
            break;
  }
          case 50: {
            uvs_.AddEntriesFrom(input, _repeated_uvs_codec);
            break;
  }
          case 58: {
            subMeshes_.AddEntriesFrom(input, _repeated_subMeshes_codec);
            break;
  }
          case 66: {
            colors_.AddEntriesFrom(input, _repeated_colors_codec);
            break;
  }
  }
  }
  }

}
}

#endregion Designer generated code
