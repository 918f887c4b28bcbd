/*
 * Builds the file descriptor that declares NodeData, GetNodesRequest and GetNodesResponse, and
 * defines GetNodesRequest, a message carrying a project id, a version, a list of node ids and a
 * depth. HlodReflection's static constructor decodes an embedded base64 descriptor and links it to
 * the Id, Mathematics and Manifest descriptors. It then registers three CLR types together with
 * their parsers and property names. GetNodesRequest.Descriptor reads that descriptor at index 1,
 * so the first use of either class triggers the build. GetNodesRequest skips defaults on write,
 * keeps unknown tags on read, and treats its node ids as a repeated field that merges by
 * appending.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace Unity.Reflect.Model {

  /// <summary>Holder for reflection information generated from SyncServer/Hlod.proto</summary>
  internal static class HlodReflection {

    #region Descriptor
    /// <summary>
    /// Read by every message type registered below; the static constructor has finished before the
    /// first read returns a value.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before first access. Reading each dependency's Descriptor here forces those
    /// classes to build theirs first, which FromGeneratedCode needs in order to resolve types
    /// declared in other files.
    /// </summary>
    static HlodReflection() {
      // These bytes are a serialized descriptor; the message indexes and property name lists below
      // rely on their content, so they must stay unchanged.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVTeW5jU2VydmVyL0hsb2QucHJvdG8SB1JlZmxlY3QaE1N5bmNTZXJ2ZXIv",
            "SWQucHJvdG8aHFN5bmNTZXJ2ZXIvTWF0aGVtYXRpY3MucHJvdG8aGVN5bmNT",
            "ZXJ2ZXIvTWFuaWZlc3QucHJvdG8ioAIKCE5vZGVEYXRhEiUKB3ZlcnNpb24Y",
            "ASABKAsyFC5SZWZsZWN0LlZlcnNpb25EYXRhEhsKAmlkGAIgASgLMg8uUmVm",
            "bGVjdC5JZERhdGESDgoGaXNSb290GAMgASgIEi0KC2JvdW5kaW5nQm94GAQg",
            "ASgLMhguUmVmbGVjdC5Cb3VuZGluZ0JveERhdGESKAoPbm9kZUluc3RhbmNl",
            "SWRzGAUgAygLMg8uUmVmbGVjdC5JZERhdGESKAoPaGxvZEluc3RhbmNlSWRz",
            "GAYgAygLMg8uUmVmbGVjdC5JZERhdGESJQoMY2hpbGROb2RlSWRzGAcgAygL",
            "Mg8uUmVmbGVjdC5JZERhdGESFgoOZ2VvbWV0cmljRXJyb3IYCCABKAIiZgoP",
            "R2V0Tm9kZXNSZXF1ZXN0EhEKCXByb2plY3RJZBgBIAEoCRIPCgd2ZXJzaW9u",
            "GAIgASgJEiAKB25vZGVJZHMYAyADKAsyDy5SZWZsZWN0LklkRGF0YRINCgVk",
            "ZXB0aBgEIAEoBSKLAQoQR2V0Tm9kZXNSZXNwb25zZRIPCgd2ZXJzaW9uGAEg",
            "ASgJEiAKBW5vZGVzGAIgAygLMhEuUmVmbGVjdC5Ob2RlRGF0YRIuCg9zb3Vy",
            "Y2VNYW5pZmVzdHMYAyADKAsyFS5SZWZsZWN0Lk1hbmlmZXN0RGF0YRIUCgxo",
            "bG9kU291cmNlSWQYBCABKAlCUQoZaW8uZ3JwYy51bml0eXN5bmNzZXJ2aWNl",
            "c0IWVW5pdHkuUmVmbGVjdC5TZXJ2aWNlc1ABogIDSExXqgITVW5pdHkuUmVm",
            "bGVjdC5Nb2RlbGIGcHJvdG8z"));
      // The three type entries follow the order of the message types in the descriptor: index 0 is
      // NodeData, 1 is GetNodesRequest and 2 is GetNodesResponse. Each names array must line up
      // with that message's fields as the descriptor declares them.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Unity.Reflect.Model.IdReflection.Descriptor, global::Unity.Reflect.Model.MathematicsReflection.Descriptor, global::Unity.Reflect.Model.ManifestReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Model.NodeData), global::Unity.Reflect.Model.NodeData.Parser, new[]{ "Version", "Id", "IsRoot", "BoundingBox", "NodeInstanceIds", "HlodInstanceIds", "ChildNodeIds", "GeometricError" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Model.GetNodesRequest), global::Unity.Reflect.Model.GetNodesRequest.Parser, new[]{ "ProjectId", "Version", "NodeIds", "Depth" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Model.GetNodesResponse), global::Unity.Reflect.Model.GetNodesResponse.Parser, new[]{ "Version", "Nodes", "SourceManifests", "HlodSourceId" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  internal sealed class GetNodesRequest : pb::IMessage<GetNodesRequest> {
    /// <summary>
    /// Shared static parser whose factory yields an empty GetNodesRequest for the read path to
    /// fill.
    /// </summary>
    private static readonly pb::MessageParser<GetNodesRequest> _parser = new pb::MessageParser<GetNodesRequest>(() => new GetNodesRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<GetNodesRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 matches this type's place in the list registered by HlodReflection; reordering
      // that list would make this return another message's descriptor.
      get { return global::Unity.Reflect.Model.HlodReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GetNodesRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GetNodesRequest(GetNodesRequest other) : this() {
      projectId_ = other.projectId_;
      version_ = other.version_;
      nodeIds_ = other.nodeIds_.Clone();
      depth_ = other.depth_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GetNodesRequest Clone() {
      return new GetNodesRequest(this);
    }

    /// <summary>Field number for the "projectId" field.</summary>
    public const int ProjectIdFieldNumber = 1;
    /// <summary>
    /// Empty by default rather than null; the setter throws on null, like Version's.
    /// </summary>
    private string projectId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ProjectId {
      get { return projectId_; }
      set {
        projectId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 2;
    private string version_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Version {
      get { return version_; }
      set {
        version_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "nodeIds" field.</summary>
    public const int NodeIdsFieldNumber = 3;
    /// <summary>
    /// Codec bound to tag 26 (field 3, wire type 2): each id is written and read as its own
    /// length-delimited IdData entry carrying that tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Unity.Reflect.Model.IdData> _repeated_nodeIds_codec
        = pb::FieldCodec.ForMessage(26, global::Unity.Reflect.Model.IdData.Parser);
    /// <summary>
    /// Readonly and never null: callers change the list returned by NodeIds instead of replacing
    /// it, and an empty list writes nothing.
    /// </summary>
    private readonly pbc::RepeatedField<global::Unity.Reflect.Model.IdData> nodeIds_ = new pbc::RepeatedField<global::Unity.Reflect.Model.IdData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Unity.Reflect.Model.IdData> NodeIds {
      get { return nodeIds_; }
    }

    /// <summary>Field number for the "depth" field.</summary>
    public const int DepthFieldNumber = 4;
    /// <summary>
    /// Written as a varint under tag 32 (field 4, wire type 0); 0 is the default and is not
    /// written.
    /// </summary>
    private int depth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Depth {
      get { return depth_; }
      set {
        depth_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as GetNodesRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(GetNodesRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ProjectId != other.ProjectId) return false;
      if (Version != other.Version) return false;
      // RepeatedField equality compares the count and then each element in order, so the same ids
      // in a different order are unequal.
      if(!nodeIds_.Equals(other.nodeIds_)) return false;
      if (Depth != other.Depth) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (ProjectId.Length != 0) hash ^= ProjectId.GetHashCode();
      if (Version.Length != 0) hash ^= Version.GetHashCode();
      // The list is hashed even when empty, unlike the scalar fields, which affect the hash only
      // when they differ from their default.
      hash ^= nodeIds_.GetHashCode();
      if (Depth != 0) hash ^= Depth.GetHashCode();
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
      if (ProjectId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ProjectId);
      }
      if (Version.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Version);
      }
      // Writes one tag-26 entry per id in list order, and nothing for an empty list; its place
      // between fields 2 and 4 keeps the output in field-number order.
      nodeIds_.WriteTo(output, _repeated_nodeIds_codec);
      if (Depth != 0) {
        output.WriteRawTag(32);
        // A negative Depth takes ten bytes, because an int32 varint is sign-extended to 64 bits on
        // the wire.
        output.WriteInt32(Depth);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Mirrors WriteTo. Example: ProjectId "p1", an empty Version, no ids and Depth 2 give (1 + 1
      // + 2) + 0 + (1 + 1) = 6 bytes.
      int size = 0;
      if (ProjectId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectId);
      }
      if (Version.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Version);
      }
      size += nodeIds_.CalculateSize(_repeated_nodeIds_codec);
      if (Depth != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Depth);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(GetNodesRequest other) {
      if (other == null) {
        return;
      }
      if (other.ProjectId.Length != 0) {
        ProjectId = other.ProjectId;
      }
      if (other.Version.Length != 0) {
        Version = other.Version;
      }
      // Appends the other message's ids after this one's instead of replacing them: merging 1 id
      // into 2 gives 3, and duplicates are kept.
      nodeIds_.Add(other.nodeIds_);
      // A Depth of 0 in the source leaves this Depth unchanged, just as empty strings leave
      // ProjectId and Version alone.
      if (other.Depth != 0) {
        Depth = other.Depth;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of input; later values for the same scalar
      // field overwrite earlier ones.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unlisted tags, or known field numbers arriving with another wire type, are kept so
            // that WriteTo reproduces them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            ProjectId = input.ReadString();
            break;
          }
          case 18: {
            Version = input.ReadString();
            break;
          }
          case 26: {
            // Each tag-26 occurrence adds to the list rather than replacing it, so ids spread
            // across the input are all collected in the order read.
            nodeIds_.AddEntriesFrom(input, _repeated_nodeIds_codec);
            break;
          }
          case 32: {
            Depth = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  #endregion

}

#endregion Designer generated code
