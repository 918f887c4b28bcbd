/*
 * Builds the reflection descriptor for the viewer service definition and defines
 * ListViewerProjectsResponse, a message carrying a list of hosted projects and a list of user
 * project ids. The static constructor of ViewerServiceReflection decodes an embedded serialized
 * descriptor once and links it to ViewerReflection.Descriptor as a dependency. The response class
 * reads and writes its two repeated fields through per-field codecs. It keeps unrecognized fields
 * so they are written back out, and merging appends to the lists.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Unity.Reflect.ProjectServer.Services {

  /// <summary>Holder for reflection information generated from ProjectServer/ViewerService.proto</summary>
  internal static class ViewerServiceReflection {

    #region Descriptor
    /// <summary>File descriptor for ProjectServer/ViewerService.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime runs the static constructor before this getter first returns, so the value is
      // always set by then.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ViewerServiceReflection() {
      // The Base64 text of a serialized file descriptor is split over several literals, joined,
      // and decoded to bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFQcm9qZWN0U2VydmVyL1ZpZXdlclNlcnZpY2UucHJvdG8SB1JlZmxlY3Qa",
            "GlByb2plY3RTZXJ2ZXIvVmlld2VyLnByb3RvMmoKDVZpZXdlclNlcnZpY2US",
            "WQoMTGlzdFByb2plY3RzEiIuUmVmbGVjdC5MaXN0Vmlld2VyUHJvamVjdHNS",
            "ZXF1ZXN0GiMuUmVmbGVjdC5MaXN0Vmlld2VyUHJvamVjdHNSZXNwb25zZSIA",
            "QnAKGWlvLmdycGMudW5pdHlzeW5jc2VydmljZXNCJFVuaXR5LlJlZmxlY3Qu",
            "UHJvamVjdFNlcnZlci5TZXJ2aWNlc1ABogIDSExXqgIkVW5pdHkuUmVmbGVj",
            "dC5Qcm9qZWN0U2VydmVyLlNlcnZpY2VzYgZwcm90bzM="));
      // The array names the descriptors this file depends on, and these are linked while it is
      // built. The empty type info registers no generated types for this file.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { ViewerReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion

  }

  internal sealed class ListViewerProjectsResponse : pb::IMessage<ListViewerProjectsResponse> {
    /// <summary>
    /// Shared parser whose factory creates a new empty response for each message it parses.
    /// </summary>
    private static readonly pb::MessageParser<ListViewerProjectsResponse> _parser = new pb::MessageParser<ListViewerProjectsResponse>(() => new ListViewerProjectsResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ListViewerProjectsResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is taken from index 1 of the Viewer file descriptor, not the one built
      // above, so the index has to match that file's message order.
      get { return ViewerReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Field number for the "projects" field.</summary>
    public const int ProjectsFieldNumber = 1;

    /// <summary>Field number for the "userProjectIds" field.</summary>
    public const int UserProjectIdsFieldNumber = 2;

    /// <summary>
    /// Tag 10 is field 1 and tag 18 is field 2, both with wire type 2. Each string is written as
    /// its own length-delimited entry.
    /// </summary>
    private static readonly pb::FieldCodec<HostedProject> _repeated_projects_codec
        = pb::FieldCodec.ForMessage(10, HostedProject.Parser);
    private static readonly pb::FieldCodec<string> _repeated_userProjectIds_codec
        = pb::FieldCodec.ForString(18);

    /// <summary>
    /// These lists are readonly and never null; callers fill them through the Projects and
    /// UserProjectIds getters.
    /// </summary>
    private readonly pbc::RepeatedField<HostedProject> projects_ = new pbc::RepeatedField<HostedProject>();
    private readonly pbc::RepeatedField<string> userProjectIds_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ListViewerProjectsResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ListViewerProjectsResponse(ListViewerProjectsResponse other) : this() {
    // The lists are cloned so the new response does not share storage with other.
    projects_ = other.projects_.Clone();
    userProjectIds_ = other.userProjectIds_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ListViewerProjectsResponse Clone() {
      return new ListViewerProjectsResponse(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<HostedProject> Projects {
      get { return projects_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> UserProjectIds {
      get { return userProjectIds_; }
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
      // The `as` cast gives null for any other type, and the typed overload returns false for
      // null.
      return Equals(other as ListViewerProjectsResponse);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ListViewerProjectsResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
  }
      // Lists are compared pairwise in order, so equal contents in a different order are unequal.
      if(!projects_.Equals(other.projects_)) return false;
      if(!userProjectIds_.Equals(other.userProjectIds_)) return false;
      return Equals(_unknownFields, other._unknownFields);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Hashes are combined by XOR from a seed of 1, together with the unknown fields when
      // present.
      int hash = 1;
      hash ^= projects_.GetHashCode();
      hash ^= userProjectIds_.GetHashCode();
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
      // An empty list writes nothing. Otherwise each element gets its own tag, with projects
      // written before ids.
      projects_.WriteTo(output, _repeated_projects_codec);
      userProjectIds_.WriteTo(output, _repeated_userProjectIds_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
  }
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Sums the tagged size of each list element plus any unknown fields; this matches what
      // WriteTo emits.
      int size = 0;
      size += projects_.CalculateSize(_repeated_projects_codec);
      size += userProjectIds_.CalculateSize(_repeated_userProjectIds_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
  }
      return size;
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ListViewerProjectsResponse other) {
      // A null source leaves this response unchanged.
      if (other == null) {
        return;
  }
      // Appends rather than replaces: merging 2 projects into a response with 3 leaves 5, the
      // existing ones first.
      projects_.Add(other.projects_);
      userProjectIds_.Add(other.userProjectIds_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
}

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags other than 10 and 18 are stored rather than dropped, so they are written back
            // out by WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each tag 10 entry adds one parsed project to the end of the list.
            projects_.AddEntriesFrom(input, _repeated_projects_codec);
            break;
          }
          case 18: {
            // Each tag 18 entry adds one string, so ids keep the order in which they arrive.
            userProjectIds_.AddEntriesFrom(input, _repeated_userProjectIds_codec);
            break;
          }
  }
  }
  }

  }

}

#endregion Designer generated code
