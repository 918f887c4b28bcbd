/*
 * Defines the protobuf descriptor for a sync server's messages and two of its message classes,
 * ProjectSourceList and SyncServerRegistrationRequest, which serialize to and from the protobuf
 * binary wire format. SyncServerReflection builds one shared FileDescriptor the first time it is
 * touched, and each message's static Descriptor property picks its entry from that descriptor by
 * index. Each message keeps its fields in private backing fields and writes them with WriteTo in
 * field-number order, after CalculateSize gives the exact byte count. Reading goes through the
 * static Parser, which creates an empty instance and fills it tag by tag in
 * MergeFrom(CodedInputStream). Unrecognised tags are kept in an UnknownFieldSet so they survive a
 * read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Unity.Reflect.ProjectServer.Services {

  /// <summary>
  /// Holds the file-level descriptor that ties this file's message types to their protobuf schema,
  /// including the types it imports.
  /// </summary>
  internal static class SyncServerReflection {

    #region Descriptor
    /// <summary>
    /// Each message class reads this to find its own MessageDescriptor, so touching any message's
    /// Descriptor first runs the static constructor below.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per process, before the first use of Descriptor, and the descriptor it builds is
    /// shared by every message instance afterwards.
    /// </summary>
    static SyncServerReflection() {
      // The schema travels as a serialized descriptor split into Base64 chunks; the chunks are
      // joined and decoded into bytes before being parsed.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5Qcm9qZWN0U2VydmVyL1N5bmNTZXJ2ZXIucHJvdG8SB1JlZmxlY3QaH2dv",
            "b2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8aGlByb2plY3RTZXJ2ZXIv",
            "Q29tbW9uLnByb3RvIlIKEVByb2plY3RTb3VyY2VMaXN0EhEKCXByb2plY3RJ",
            "ZBgBIAEoCRIqCgpzb3VyY2VMaXN0GAIgAygLMhYuUmVmbGVjdC5Qcm9qZWN0",
            "U291cmNlIoMCCh1TeW5jU2VydmVyUmVnaXN0cmF0aW9uUmVxdWVzdBITCgtt",
            "YWNoaW5lTmFtZRgBIAEoCRIZChFlbmRwb2ludEFkZHJlc3NlcxgCIAMoCRIW",
            "Cgpwcm9qZWN0SWRzGAMgAygJQgIYARIQCghpc1B1YmxpYxgEIAEoCBIRCgl1",
            "c2VyVG9rZW4YBSABKAkSNQoRcHJvamVjdFNvdXJjZUxpc3QYBiADKAsyGi5S",
            "ZWZsZWN0LlByb2plY3RTb3VyY2VMaXN0Eh8KF2FsbG93UHVibGlzaE5ld1By",
            "b2plY3RzGAcgASgIEh0KFWh0dHBFbmRwb2ludEFkZHJlc3NlcxgIIAMoCSKR",
            "AQoYVXBkYXRlUHJvamVjdExpc3RSZXF1ZXN0EjoKFm1vZGlmaWVkUHJvamVj",
            "dFNvdXJjZXMYASADKAsyGi5SZWZsZWN0LlByb2plY3RTb3VyY2VMaXN0EjkK",
            "FXJlbW92ZWRQcm9qZWN0U291cmNlcxgCIAMoCzIaLlJlZmxlY3QuUHJvamVj",
            "dFNvdXJjZUxpc3QiSAoRS2VlcEFsaXZlUmVzcG9uc2USHgoWc2Vjb25kc1Rv",
            "TmV4dEtlZXBBbGl2ZRgBIAEoBRITCgthY2Nlc3NUb2tlbhgCIAEoCSJoChVQ",
            "ZW5kaW5nU291cmNlRGVsZXRpb24SEQoJcHJvamVjdElkGAEgASgJEhAKCHNv",
            "dXJjZUlkGAIgASgJEioKBmN1dG9mZhgDIAEoCzIaLmdvb2dsZS5wcm90b2J1",
            "Zi5UaW1lc3RhbXAiUgodUGVuZGluZ1NvdXJjZURlbGV0aW9uc1JlcXVlc3QS",
            "MQoNcmVxdWVzdEN1dG9mZhgBIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1l",
            "c3RhbXAikwEKHlBlbmRpbmdTb3VyY2VEZWxldGlvbnNSZXNwb25zZRIxCg1y",
            "ZXF1ZXN0Q3V0b2ZmGAEgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFt",
            "cBI+ChZwZW5kaW5nU291cmNlRGVsZXRpb25zGAIgAygLMh4uUmVmbGVjdC5Q",
            "ZW5kaW5nU291cmNlRGVsZXRpb25CcAoZaW8uZ3JwYy51bml0eXN5bmNzZXJ2",
            "aWNlc0IkVW5pdHkuUmVmbGVjdC5Qcm9qZWN0U2VydmVyLlNlcnZpY2VzUAGi",
            "AgNITFeqAiRVbml0eS5SZWZsZWN0LlByb2plY3RTZXJ2ZXIuU2VydmljZXNi",
            "BnByb3RvMw=="));
      // The dependency array passes the Timestamp and Common descriptors because this schema
      // refers to their types; the list of GeneratedClrTypeInfo entries must follow the order of
      // the message types in the schema, since each class looks itself up by position (index 0 for
      // ProjectSourceList, 1 for SyncServerRegistrationRequest). Each string array lists property
      // names in field order for reflection.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Unity.Reflect.ProjectServer.Services.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.ProjectSourceList), global::Unity.Reflect.ProjectServer.Services.ProjectSourceList.Parser, new[]{ "ProjectId", "SourceList" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.SyncServerRegistrationRequest), global::Unity.Reflect.ProjectServer.Services.SyncServerRegistrationRequest.Parser, new[]{ "MachineName", "EndpointAddresses", "ProjectIds", "IsPublic", "UserToken", "ProjectSourceList", "AllowPublishNewProjects", "HttpEndpointAddresses" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.UpdateProjectListRequest), global::Unity.Reflect.ProjectServer.Services.UpdateProjectListRequest.Parser, new[]{ "ModifiedProjectSources", "RemovedProjectSources" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.KeepAliveResponse), global::Unity.Reflect.ProjectServer.Services.KeepAliveResponse.Parser, new[]{ "SecondsToNextKeepAlive", "AccessToken" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.PendingSourceDeletion), global::Unity.Reflect.ProjectServer.Services.PendingSourceDeletion.Parser, new[]{ "ProjectId", "SourceId", "Cutoff" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.PendingSourceDeletionsRequest), global::Unity.Reflect.ProjectServer.Services.PendingSourceDeletionsRequest.Parser, new[]{ "RequestCutoff" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.PendingSourceDeletionsResponse), global::Unity.Reflect.ProjectServer.Services.PendingSourceDeletionsResponse.Parser, new[]{ "RequestCutoff", "PendingSourceDeletions" }, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// Pairs one project id with a list of ProjectSource messages; SyncServerRegistrationRequest
  /// carries a repeated list of these.
  /// </summary>
  internal sealed class ProjectSourceList : pb::IMessage<ProjectSourceList> {
    /// <summary>
    /// The factory lambda gives the parser a fresh empty instance, which it then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ProjectSourceList> _parser = new pb::MessageParser<ProjectSourceList>(() => new ProjectSourceList());
    /// <summary>
    /// Stays null until a tag with no matching case is read or merged, so the null checks below
    /// skip hashing, writing and sizing when nothing unknown was seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ProjectSourceList> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches this type's position in the GeneratedClrTypeInfo list built by
      // SyncServerReflection.
      get { return global::Unity.Reflect.ProjectServer.Services.SyncServerReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProjectSourceList() {
    }

    /// <summary>
    /// Strings are assigned directly, which is enough because they cannot be changed in place.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProjectSourceList(ProjectSourceList other) : this() {
      projectId_ = other.projectId_;
      // The repeated field gets its own list from Clone, so adding or removing entries on the copy
      // does not alter the source's list.
      sourceList_ = other.sourceList_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProjectSourceList Clone() {
      return new ProjectSourceList(this);
    }

    /// <summary>Field number for the "projectId" field.</summary>
    public const int ProjectIdFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, which is the proto3 default and is treated as unset: WriteTo,
    /// CalculateSize, GetHashCode and MergeFrom all skip it while its length is zero.
    /// </summary>
    private string projectId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ProjectId {
      get { return projectId_; }
      set {
        // Null is rejected here, so ProjectId is never null and the Length checks elsewhere cannot
        // hit a null reference.
        projectId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sourceList" field.</summary>
    public const int SourceListFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (length-delimited): (2 &lt;&lt; 3) | 2 = 18; every
    /// ProjectSource element is written with this tag and its length, then parsed back with
    /// ProjectSource.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Unity.Reflect.ProjectServer.Services.ProjectSource> _repeated_sourceList_codec
        = pb::FieldCodec.ForMessage(18, global::Unity.Reflect.ProjectServer.Services.ProjectSource.Parser);
    /// <summary>
    /// The list is readonly and has only a getter, so callers change it through Add/Clear rather
    /// than by replacing it; Clone and MergeFrom rely on this.
    /// </summary>
    private readonly pbc::RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectSource> sourceList_ = new pbc::RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectSource>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectSource> SourceList {
      get { return sourceList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ProjectSourceList);
    }

    /// <summary>
    /// Compares field by field and stops at the first difference; the reference checks handle null
    /// and self-comparison first.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ProjectSourceList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ProjectId != other.ProjectId) return false;
      // RepeatedField equality compares the elements in order, so the same entries in a different
      // order are not equal.
      if(!sourceList_.Equals(other.sourceList_)) return false;
      // Unknown fields count too, so two messages with the same known fields but different
      // unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default field; skipping an empty ProjectId keeps the hash
      // of an unset field the same as a fresh instance's, in line with Equals.
      int hash = 1;
      if (ProjectId.Length != 0) hash ^= ProjectId.GetHashCode();
      hash ^= sourceList_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON-style rendering meant for logs and debugging, not for wire transfer.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field-number order and leaves out default scalars, so an empty
    /// message writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ProjectId.Length != 0) {
        // Tag 10 is field 1, length-delimited: (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(ProjectId);
      }
      // Writes nothing when the list is empty; otherwise one tagged, length-prefixed record per
      // element.
      sourceList_.WriteTo(output, _repeated_sourceList_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must agree byte for byte with WriteTo, since callers use it to size buffers and length
    /// prefixes before writing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ProjectId.Length != 0) {
        // The extra 1 is the tag byte: tag 10 is below 128 and fits in a single varint byte;
        // ComputeStringSize adds the length prefix and UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectId);
      }
      size += sourceList_.CalculateSize(_repeated_sourceList_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Follows protobuf merge rules: a non-empty ProjectId in other overwrites this one, and source
    /// entries are appended rather than replaced. A null other changes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ProjectSourceList other) {
      if (other == null) {
        return;
      }
      // An empty ProjectId in other means unset, so it never clears a value already held here.
      if (other.ProjectId.Length != 0) {
        ProjectId = other.ProjectId;
      }
      // Appends, so merging the same message twice leaves its entries in the list twice.
      sourceList_.Add(other.sourceList_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case, including a field added to the schema later, is stored
            // rather than dropped, so WriteTo can send it on again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read is the one kept.
            ProjectId = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 record adds one parsed ProjectSource; repeated records accumulate.
            sourceList_.AddEntriesFrom(input, _repeated_sourceList_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Describes a sync server as it registers: machine name, endpoint addresses (plus an HTTP list),
  /// a project list, a public flag, a user token and whether new projects may be published.
  /// Serialization follows the same pattern as ProjectSourceList, over eight fields.
  /// </summary>
  internal sealed class SyncServerRegistrationRequest : pb::IMessage<SyncServerRegistrationRequest> {
    private static readonly pb::MessageParser<SyncServerRegistrationRequest> _parser = new pb::MessageParser<SyncServerRegistrationRequest>(() => new SyncServerRegistrationRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SyncServerRegistrationRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 matches this type's position in SyncServerReflection's GeneratedClrTypeInfo list.
      get { return global::Unity.Reflect.ProjectServer.Services.SyncServerReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SyncServerRegistrationRequest() {
    }

    /// <summary>
    /// Copies every field, including the obsolete projectIds_ list, so a clone sent over the wire
    /// carries the same data.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SyncServerRegistrationRequest(SyncServerRegistrationRequest other) : this() {
      machineName_ = other.machineName_;
      endpointAddresses_ = other.endpointAddresses_.Clone();
      projectIds_ = other.projectIds_.Clone();
      isPublic_ = other.isPublic_;
      userToken_ = other.userToken_;
      // Gets its own list from Clone, so adding or removing ProjectSourceList entries on the copy
      // does not alter the source's list.
      projectSourceList_ = other.projectSourceList_.Clone();
      allowPublishNewProjects_ = other.allowPublishNewProjects_;
      httpEndpointAddresses_ = other.httpEndpointAddresses_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SyncServerRegistrationRequest Clone() {
      return new SyncServerRegistrationRequest(this);
    }

    /// <summary>Field number for the "machineName" field.</summary>
    public const int MachineNameFieldNumber = 1;
    private string machineName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MachineName {
      get { return machineName_; }
      set {
        // Null is rejected, so MachineName is always a string and the Length checks below are
        // safe.
        machineName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "endpointAddresses" field.</summary>
    public const int EndpointAddressesFieldNumber = 2;
    /// <summary>
    /// Tag 18: field 2, length-delimited, one tagged record written per address string.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_endpointAddresses_codec
        = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> endpointAddresses_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> EndpointAddresses {
      get { return endpointAddresses_; }
    }

    /// <summary>Field number for the "projectIds" field.</summary>
    public const int ProjectIdsFieldNumber = 3;
    /// <summary>
    /// Tag 26: field 3, length-delimited, (3 &lt;&lt; 3) | 2 = 26.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_projectIds_codec
        = pb::FieldCodec.ForString(26);
    private readonly pbc::RepeatedField<string> projectIds_ = new pbc::RepeatedField<string>();
    /// <summary>
    /// Marked obsolete, yet still read and written by Equals, WriteTo, CalculateSize and both
    /// MergeFrom methods, so data in field 3 still round-trips.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.ObsoleteAttribute]
    public pbc::RepeatedField<string> ProjectIds {
      get { return projectIds_; }
    }

    /// <summary>Field number for the "isPublic" field.</summary>
    public const int IsPublicFieldNumber = 4;
    /// <summary>
    /// Defaults to false, which counts as unset and is left off the wire.
    /// </summary>
    private bool isPublic_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPublic {
      get { return isPublic_; }
      set {
        // Bool fields take any value without a null check, unlike the string setters.
        isPublic_ = value;
      }
    }

    /// <summary>Field number for the "userToken" field.</summary>
    public const int UserTokenFieldNumber = 5;
    private string userToken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserToken {
      get { return userToken_; }
      set {
        userToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "projectSourceList" field.</summary>
    public const int ProjectSourceListFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6, length-delimited: (6 &lt;&lt; 3) | 2 = 50; each ProjectSourceList element
    /// is nested as a length-prefixed message.
    /// </summary>
    private static readonly pb::FieldCodec<global::Unity.Reflect.ProjectServer.Services.ProjectSourceList> _repeated_projectSourceList_codec
        = pb::FieldCodec.ForMessage(50, global::Unity.Reflect.ProjectServer.Services.ProjectSourceList.Parser);
    private readonly pbc::RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectSourceList> projectSourceList_ = new pbc::RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectSourceList>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectSourceList> ProjectSourceList {
      get { return projectSourceList_; }
    }

    /// <summary>Field number for the "allowPublishNewProjects" field.</summary>
    public const int AllowPublishNewProjectsFieldNumber = 7;
    /// <summary>
    /// Like isPublic_, false is the default and is not written.
    /// </summary>
    private bool allowPublishNewProjects_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AllowPublishNewProjects {
      get { return allowPublishNewProjects_; }
      set {
        allowPublishNewProjects_ = value;
      }
    }

    /// <summary>Field number for the "httpEndpointAddresses" field.</summary>
    public const int HttpEndpointAddressesFieldNumber = 8;
    /// <summary>
    /// Tag 66 is field 8, length-delimited: (8 &lt;&lt; 3) | 2 = 66.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_httpEndpointAddresses_codec
        = pb::FieldCodec.ForString(66);
    private readonly pbc::RepeatedField<string> httpEndpointAddresses_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> HttpEndpointAddresses {
      get { return httpEndpointAddresses_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SyncServerRegistrationRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SyncServerRegistrationRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (MachineName != other.MachineName) return false;
      if(!endpointAddresses_.Equals(other.endpointAddresses_)) return false;
      if(!projectIds_.Equals(other.projectIds_)) return false;
      if (IsPublic != other.IsPublic) return false;
      if (UserToken != other.UserToken) return false;
      if(!projectSourceList_.Equals(other.projectSourceList_)) return false;
      if (AllowPublishNewProjects != other.AllowPublishNewProjects) return false;
      if(!httpEndpointAddresses_.Equals(other.httpEndpointAddresses_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Skips false bools and empty strings so default-valued fields add nothing, keeping equal
      // messages at equal hashes.
      int hash = 1;
      if (MachineName.Length != 0) hash ^= MachineName.GetHashCode();
      hash ^= endpointAddresses_.GetHashCode();
      hash ^= projectIds_.GetHashCode();
      if (IsPublic != false) hash ^= IsPublic.GetHashCode();
      if (UserToken.Length != 0) hash ^= UserToken.GetHashCode();
      hash ^= projectSourceList_.GetHashCode();
      if (AllowPublishNewProjects != false) hash ^= AllowPublishNewProjects.GetHashCode();
      hash ^= httpEndpointAddresses_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields 1 to 8 in order; default scalars and empty lists produce no bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (MachineName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(MachineName);
      }
      endpointAddresses_.WriteTo(output, _repeated_endpointAddresses_codec);
      projectIds_.WriteTo(output, _repeated_projectIds_codec);
      if (IsPublic != false) {
        // Tag 32 is field 4 with wire type 0 (varint): (4 << 3) | 0 = 32.
        output.WriteRawTag(32);
        output.WriteBool(IsPublic);
      }
      if (UserToken.Length != 0) {
        // Tag 42 is field 5, length-delimited: (5 << 3) | 2 = 42.
        output.WriteRawTag(42);
        output.WriteString(UserToken);
      }
      projectSourceList_.WriteTo(output, _repeated_projectSourceList_codec);
      if (AllowPublishNewProjects != false) {
        // Tag 56 is field 7 as a varint: (7 << 3) | 0 = 56.
        output.WriteRawTag(56);
        output.WriteBool(AllowPublishNewProjects);
      }
      httpEndpointAddresses_.WriteTo(output, _repeated_httpEndpointAddresses_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Sums the same fields WriteTo writes; a change to one method must be mirrored in the other.
      int size = 0;
      if (MachineName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MachineName);
      }
      size += endpointAddresses_.CalculateSize(_repeated_endpointAddresses_codec);
      size += projectIds_.CalculateSize(_repeated_projectIds_codec);
      if (IsPublic != false) {
        size += 1 + 1;
      }
      if (UserToken.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserToken);
      }
      size += projectSourceList_.CalculateSize(_repeated_projectSourceList_codec);
      if (AllowPublishNewProjects != false) {
        size += 1 + 1;
      }
      size += httpEndpointAddresses_.CalculateSize(_repeated_httpEndpointAddresses_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Scalars are copied only when other holds a non-default value, so a false flag or empty
    /// string in other never clears what is set here; all four lists are appended.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SyncServerRegistrationRequest other) {
      if (other == null) {
        return;
      }
      if (other.MachineName.Length != 0) {
        MachineName = other.MachineName;
      }
      endpointAddresses_.Add(other.endpointAddresses_);
      projectIds_.Add(other.projectIds_);
      // Because false is skipped, merging can turn IsPublic on but never off.
      if (other.IsPublic != false) {
        IsPublic = other.IsPublic;
      }
      if (other.UserToken.Length != 0) {
        UserToken = other.UserToken;
      }
      projectSourceList_.Add(other.projectSourceList_);
      if (other.AllowPublishNewProjects != false) {
        AllowPublishNewProjects = other.AllowPublishNewProjects;
      }
      httpEndpointAddresses_.Add(other.httpEndpointAddresses_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until the end marker 0; repeated fields grow with each record, and scalars keep
    /// the last value read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            MachineName = input.ReadString();
            break;
          }
          case 18: {
            endpointAddresses_.AddEntriesFrom(input, _repeated_endpointAddresses_codec);
            break;
          }
          case 26: {
            projectIds_.AddEntriesFrom(input, _repeated_projectIds_codec);
            break;
          }
          // Tag 32: field 4 read as a varint bool.
          case 32: {
            IsPublic = input.ReadBool();
            break;
          }
          case 42: {
            UserToken = input.ReadString();
            break;
          }
          // Each tag-50 record is parsed into a new ProjectSourceList and appended.
          case 50: {
            projectSourceList_.AddEntriesFrom(input, _repeated_projectSourceList_codec);
            break;
          }
          // Tag 56: field 7 read as a varint bool.
          case 56: {
            AllowPublishNewProjects = input.ReadBool();
            break;
          }
          // Tag 66: field 8; each record adds one HTTP address string.
          case 66: {
            httpEndpointAddresses_.AddEntriesFrom(input, _repeated_httpEndpointAddresses_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
