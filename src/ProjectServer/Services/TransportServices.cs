/*
 * Defines five protocol buffer message types that carry project access lists, hosted project
 * access requests and responses, and a license response, each of which can copy, compare, hash,
 * size, serialize and parse itself through the Google.Protobuf runtime. In every type,
 * CalculateSize and WriteTo walk the fields in field-number order, so the computed length matches
 * the bytes written. MergeFrom(CodedInputStream) reads tags until the input ends, sends known tags
 * to fields and keeps the rest in an unknown-field set that WriteTo writes back out. The nested
 * HostedProjectId and LicenseInfo messages are absent while null and are created when a merge
 * first needs them, whereas repeated fields stay non-null and are empty by default.
 */
namespace Unity.Reflect.ProjectServer.Services
{
    /// <summary>
    /// Pairs a project identifier string in field 1 with a repeated ProjectAccessType enum in field
    /// 2.
    /// </summary>
    internal sealed class ProjectAccess : global::Google.Protobuf.IMessage<ProjectAccess>
    {
        /// <summary>
        /// Holds fields read from the wire whose tags this type does not handle. It stays null
        /// until the first such field arrives, so every use checks for null. WriteTo re-emits these
        /// fields, so unrecognized data survives a parse-then-serialize round trip.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.MessageParser<ProjectAccess> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Looks the descriptor up by position in the AuthenticationReflection file descriptor,
            // so the index must stay in step with the message order there. Reflection-based code
            // such as JsonFormatter reads field names and types from it.
            get { return global::Unity.Reflect.ProjectServer.Services.AuthenticationReflection.Descriptor.MessageTypes[10]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        /// <summary>
        /// Built once per type; the lambda is the factory MessageParser calls on every ParseFrom.
        /// </summary>
        private static readonly global::Google.Protobuf.MessageParser<ProjectAccess> _parser = new global::Google.Protobuf.MessageParser<ProjectAccess>(() => new ProjectAccess());

        /// <summary>
        /// Defaults to the empty string rather than null, and the setter keeps it that way, so the
        /// Length checks elsewhere need no null test.
        /// </summary>
        private global::System.String projectId_ = "";

        /// <summary>
        /// Field numbers from the schema identify fields on the wire, not member names, so changing
        /// one breaks compatibility with data already stored or sent.
        /// </summary>
        public const int ProjectIdFieldNumber = 1;

        /// <summary>
        /// Tag 18 is field 2 with the length-delimited wire type ((2 &lt;&lt; 3) | 2), so WriteTo
        /// emits the whole list packed into one block. The lambdas convert between the enum and its
        /// integer wire value, and an integer with no named member is still cast and kept.
        /// </summary>
        private static readonly global::Google.Protobuf.FieldCodec<global::Unity.Reflect.ProjectServer.Services.ProjectAccessType> _repeated_accessList_codec
            = global::Google.Protobuf.FieldCodec.ForEnum(18, x => (int) x, x => (global::Unity.Reflect.ProjectServer.Services.ProjectAccessType) x);

        private readonly global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectAccessType> accessList_
            = new global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectAccessType>();

        public const int AccessListFieldNumber = 2;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ProjectAccess() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ProjectAccess(ProjectAccess other) : this() {
            projectId_ = other.projectId_;
            accessList_ = other.accessList_.Clone();
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ProjectAccess Clone() {
            // Returns an independent copy built by the copy constructor.
            return new ProjectAccess(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ProjectId {
            get { return projectId_; }
            set {
                // Rejects null with an ArgumentNullException from ProtoPreconditions; assign the
                // empty string to clear the field instead.
                projectId_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Exposes the live list with no setter, so callers add, remove or clear entries in place;
        /// replacing the list object is not possible from outside.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectAccessType> AccessList {
            get { return accessList_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other) {
            // Any object that is not a ProjectAccess, including null, becomes null through the as
            // cast and so compares unequal.
            return Equals(other as ProjectAccess);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(ProjectAccess other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (ProjectId != other.ProjectId) return false;
            if(!accessList_.Equals(other.accessList_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode() {
            // XORs the field hashes onto a seed of 1 and skips an empty ProjectId. This keeps
            // equal instances at equal hashes, as Equals requires; for example, two default
            // instances both hash to 1 XOR the empty list's hash.
            int hash = 1;
            if (ProjectId.Length != 0) hash ^= ProjectId.GetHashCode();
            hash ^= accessList_.GetHashCode();
            // Unknown fields join the hash only when some were read, matching Equals, which treats
            // two null sets as equal.
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString() {
            // Renders the message as JSON for logging and debugging; this is not the wire format.
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            // Proto3 omits a field that holds its default, so an empty ProjectId writes nothing.
            // Tag 10 is field 1 with the length-delimited wire type ((1 << 3) | 2).
            if (ProjectId.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(ProjectId);
            }
            // Writes nothing when the list is empty; otherwise it writes one packed record under
            // tag 18.
            accessList_.WriteTo(output, _repeated_accessList_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize() {
            // Must count exactly the bytes WriteTo emits, because callers use the result as a
            // length prefix. For ProjectId "abc", ComputeStringSize gives 1 length byte plus 3
            // UTF-8 bytes = 4, and the leading 1 adds the one-byte tag, so the total is 5.
            int size = 0;
            if (ProjectId.Length != 0) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(ProjectId);
            }
            size += accessList_.CalculateSize(_repeated_accessList_codec);
            // Counts the preserved unknown bytes so the total still matches WriteTo, which
            // re-emits them.
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(ProjectAccess other) {
            if (other == null) {
                return;
            }
            if (other.ProjectId.Length != 0) {
                ProjectId = other.ProjectId;
            }
            accessList_.Add(other.accessList_);
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop. A later occurrence
            // of field 1 overwrites an earlier one, while field 2 entries accumulate.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // An unrecognized tag is skipped into the unknown-field set rather than
                        // causing a failure, so fields from a newer schema are kept.
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        ProjectId = input.ReadString();
                        break;
                    }
                    // Both tags mean field 2: 18 is the packed form and 16 ((2 << 3) | 0) the
                    // unpacked form with one varint per entry. Accepting both lets either encoding
                    // be read, and AddEntriesFrom chooses how to read from the tag it sees.
                    case 18:
                    case 16: {
                        accessList_.AddEntriesFrom(input, _repeated_accessList_codec);
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Carries a list of HostedProjectId messages in field 1 and no other fields.
    /// </summary>
    internal sealed class ListHostedProjectAccessRequest : global::Google.Protobuf.IMessage<ListHostedProjectAccessRequest>
    {
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.MessageParser<ListHostedProjectAccessRequest> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return global::Unity.Reflect.ProjectServer.Services.AuthenticationReflection.Descriptor.MessageTypes[11]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        private static readonly global::Google.Protobuf.MessageParser<ListHostedProjectAccessRequest> _parser = new global::Google.Protobuf.MessageParser<ListHostedProjectAccessRequest>(() => new ListHostedProjectAccessRequest());

        /// <summary>
        /// Messages cannot be packed, so each HostedProjectId is written as its own
        /// length-delimited record under tag 10, with its own length prefix.
        /// </summary>
        private static readonly global::Google.Protobuf.FieldCodec<global::Unity.Reflect.ProjectServer.Services.HostedProjectId> _repeated_hostedProjectIds_codec
            = global::Google.Protobuf.FieldCodec.ForMessage(10, global::Unity.Reflect.ProjectServer.Services.HostedProjectId.Parser);

        private readonly global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.HostedProjectId> hostedProjectIds_
            = new global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.HostedProjectId>();

        /// <summary>
        /// Number of the only field in this message; it matches the field part of tag 10.
        /// </summary>
        public const int HostedProjectIdsFieldNumber = 1;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ListHostedProjectAccessRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ListHostedProjectAccessRequest(ListHostedProjectAccessRequest other) : this() {
            // Gives the copy its own list, so adding or removing entries on one instance does not
            // affect the other.
            hostedProjectIds_ = other.hostedProjectIds_.Clone();
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ListHostedProjectAccessRequest Clone() {
            return new ListHostedProjectAccessRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.HostedProjectId> HostedProjectIds {
            get { return hostedProjectIds_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other) {
            return Equals(other as ListHostedProjectAccessRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(ListHostedProjectAccessRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Two requests are equal only when their lists have the same length with equal
            // elements in the same order, and their unknown fields match.
            if(!hostedProjectIds_.Equals(other.hostedProjectIds_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode() {
            int hash = 1;
            // The list hash is mixed in even when the list is empty; unlike ProjectAccess, no
            // default value is skipped here.
            hash ^= hostedProjectIds_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            // An empty list writes no bytes, so a default request serializes to nothing apart from
            // any unknown fields.
            hostedProjectIds_.WriteTo(output, _repeated_hostedProjectIds_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize() {
            int size = 0;
            // Sums, for each element, one tag byte plus the element's length prefix and body.
            size += hostedProjectIds_.CalculateSize(_repeated_hostedProjectIds_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(ListHostedProjectAccessRequest other) {
            if (other == null) {
                return;
            }
            // Appends the source's entries after this instance's own, keeping both even when they
            // repeat the same identifiers.
            hostedProjectIds_.Add(other.hostedProjectIds_);
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // Each tag-10 record carries one element. AddEntriesFrom parses it with
                        // HostedProjectId.Parser and appends it, so the order on the wire becomes
                        // the order in the list.
                        hostedProjectIds_.AddEntriesFrom(input, _repeated_hostedProjectIds_codec);
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Response shape with a list of HostedProjectAccess entries in field 1; it is built and parsed
    /// the same way as the request type above.
    /// </summary>
    internal sealed class ListHostedProjectAccessResponse : global::Google.Protobuf.IMessage<ListHostedProjectAccessResponse>
    {
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.MessageParser<ListHostedProjectAccessResponse> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return global::Unity.Reflect.ProjectServer.Services.AuthenticationReflection.Descriptor.MessageTypes[12]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        private static readonly global::Google.Protobuf.MessageParser<ListHostedProjectAccessResponse> _parser = new global::Google.Protobuf.MessageParser<ListHostedProjectAccessResponse>(() => new ListHostedProjectAccessResponse());

        /// <summary>
        /// Tag 10 again marks field 1 as length-delimited, with one record per HostedProjectAccess
        /// entry.
        /// </summary>
        private static readonly global::Google.Protobuf.FieldCodec<global::Unity.Reflect.ProjectServer.Services.HostedProjectAccess> _repeated_projectAccessList_codec
            = global::Google.Protobuf.FieldCodec.ForMessage(10, global::Unity.Reflect.ProjectServer.Services.HostedProjectAccess.Parser);

        private readonly global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.HostedProjectAccess> projectAccessList_
            = new global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.HostedProjectAccess>();

        public const int ProjectAccessListFieldNumber = 1;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ListHostedProjectAccessResponse() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ListHostedProjectAccessResponse(ListHostedProjectAccessResponse other) : this() {
            // Clones the list so the copy's entries can be added or removed independently of the
            // source.
            projectAccessList_ = other.projectAccessList_.Clone();
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ListHostedProjectAccessResponse Clone() {
            return new ListHostedProjectAccessResponse(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.HostedProjectAccess> ProjectAccessList {
            get { return projectAccessList_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other) {
            return Equals(other as ListHostedProjectAccessResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(ListHostedProjectAccessResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if(!projectAccessList_.Equals(other.projectAccessList_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode() {
            int hash = 1;
            hash ^= projectAccessList_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            // Entries are written in list order, each prefixed by tag 10 and its own length.
            projectAccessList_.WriteTo(output, _repeated_projectAccessList_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize() {
            int size = 0;
            size += projectAccessList_.CalculateSize(_repeated_projectAccessList_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(ListHostedProjectAccessResponse other) {
            if (other == null) {
                return;
            }
            // Appends rather than replaces, so merging two partial responses concatenates their
            // entries.
            projectAccessList_.Add(other.projectAccessList_);
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        projectAccessList_.AddEntriesFrom(input, _repeated_projectAccessList_codec);
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Like ProjectAccess, but the project is named by a nested HostedProjectId message instead of
    /// a string. This makes the identifier nullable, where null means the field is absent.
    /// </summary>
    internal sealed class HostedProjectAccess : global::Google.Protobuf.IMessage<HostedProjectAccess>
    {
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.MessageParser<HostedProjectAccess> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return global::Unity.Reflect.ProjectServer.Services.AuthenticationReflection.Descriptor.MessageTypes[13]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        private static readonly global::Google.Protobuf.MessageParser<HostedProjectAccess> _parser = new global::Google.Protobuf.MessageParser<HostedProjectAccess>(() => new HostedProjectAccess());

        /// <summary>
        /// Null until it is assigned or read; unlike the string field it has no empty default, so
        /// every use is null-checked.
        /// </summary>
        private global::Unity.Reflect.ProjectServer.Services.HostedProjectId hostedProjectId_;

        public const int HostedProjectIdFieldNumber = 1;

        /// <summary>
        /// Uses the same packed enum encoding under tag 18 as ProjectAccess uses for its field 2.
        /// </summary>
        private static readonly global::Google.Protobuf.FieldCodec<global::Unity.Reflect.ProjectServer.Services.ProjectAccessType> _repeated_accessList_codec
            = global::Google.Protobuf.FieldCodec.ForEnum(18, x => (int) x, x => (global::Unity.Reflect.ProjectServer.Services.ProjectAccessType) x);

        private readonly global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectAccessType> accessList_
            = new global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectAccessType>();

        public const int AccessListFieldNumber = 2;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public HostedProjectAccess() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public HostedProjectAccess(HostedProjectAccess other) : this() {
            // Clones the nested message when present so the copy does not share a mutable
            // HostedProjectId with the source; a null stays null.
            hostedProjectId_ = other.hostedProjectId_ != null ? other.hostedProjectId_.Clone() : null;
            accessList_ = other.accessList_.Clone();
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public HostedProjectAccess Clone() {
            return new HostedProjectAccess(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Unity.Reflect.ProjectServer.Services.HostedProjectId HostedProjectId {
            get { return hostedProjectId_; }
            set {
                // Accepts null, which clears the field. A non-null value is stored by reference,
                // so later changes made through that reference show up here.
                hostedProjectId_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.ProjectServer.Services.ProjectAccessType> AccessList {
            get { return accessList_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other) {
            return Equals(other as HostedProjectAccess);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(HostedProjectAccess other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // object.Equals treats two nulls as equal and otherwise calls HostedProjectId's own
            // Equals, so a null and an empty HostedProjectId compare as different.
            if (!object.Equals(HostedProjectId, other.HostedProjectId)) return false;
            if(!accessList_.Equals(other.accessList_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode() {
            int hash = 1;
            // Only a present nested message contributes, which matches how Equals handles null.
            if (hostedProjectId_ != null) hash ^= HostedProjectId.GetHashCode();
            hash ^= accessList_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            // A present nested message is written even if all of its own fields are default: tag
            // 10, a length prefix that may be 0, then its bytes.
            if (hostedProjectId_ != null) {
                output.WriteRawTag(10);
                output.WriteMessage(HostedProjectId);
            }
            accessList_.WriteTo(output, _repeated_accessList_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize() {
            int size = 0;
            // For an empty HostedProjectId, ComputeMessageSize returns 1 (a zero-length prefix)
            // and the tag adds 1, so mere presence costs 2 bytes.
            if (hostedProjectId_ != null) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(HostedProjectId);
            }
            size += accessList_.CalculateSize(_repeated_accessList_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(HostedProjectAccess other) {
            if (other == null) {
                return;
            }
            // Merges into the existing nested message field by field instead of taking the
            // source's reference. If this side has none, an empty one is created first, so fields
            // set only here survive the merge.
            if (other.hostedProjectId_ != null) {
                if (hostedProjectId_ == null) {
                    HostedProjectId = new global::Unity.Reflect.ProjectServer.Services.HostedProjectId();
                }
                HostedProjectId.MergeFrom(other.HostedProjectId);
            }
            accessList_.Add(other.accessList_);
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // A repeated tag 10 merges into the message read so far instead of
                        // replacing it, following protobuf rules for a singular message field.
                        // ReadMessage reads the length prefix and limits parsing to that many
                        // bytes.
                        if (hostedProjectId_ == null) {
                            HostedProjectId = new global::Unity.Reflect.ProjectServer.Services.HostedProjectId();
                        }
                        input.ReadMessage(HostedProjectId);
                        break;
                    }
                    case 18:
                    case 16: {
                        accessList_.AddEntriesFrom(input, _repeated_accessList_codec);
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Wraps one optional LicenseInfo in field 1; a null License means the response carried none.
    /// </summary>
    internal sealed class RequestLicenseResponse : global::Google.Protobuf.IMessage<RequestLicenseResponse>
    {
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.MessageParser<RequestLicenseResponse> Parser {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return global::Unity.Reflect.ProjectServer.Services.AuthenticationReflection.Descriptor.MessageTypes[14]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        private static readonly global::Google.Protobuf.MessageParser<RequestLicenseResponse> _parser = new global::Google.Protobuf.MessageParser<RequestLicenseResponse>(() => new RequestLicenseResponse());

        private global::Unity.Reflect.ProjectServer.Services.LicenseInfo license_;

        public const int LicenseFieldNumber = 1;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public RequestLicenseResponse() {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public RequestLicenseResponse(RequestLicenseResponse other) : this() {
            // Copies the license when present, so the clone can be edited without touching the
            // source.
            license_ = other.license_ != null ? other.license_.Clone() : null;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public RequestLicenseResponse Clone() {
            return new RequestLicenseResponse(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Unity.Reflect.ProjectServer.Services.LicenseInfo License {
            get { return license_; }
            set {
                // Null clears the license; a non-null value is kept by reference rather than
                // copied.
                license_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other) {
            return Equals(other as RequestLicenseResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(RequestLicenseResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // A null license equals only another null license, and two present licenses are
            // compared with LicenseInfo's own Equals.
            if (!object.Equals(License, other.License)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode() {
            int hash = 1;
            if (license_ != null) hash ^= License.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            // Writes the license only when present, as tag 10 followed by its length prefix and
            // bytes; an absent license adds nothing.
            if (license_ != null) {
                output.WriteRawTag(10);
                output.WriteMessage(License);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize() {
            int size = 0;
            if (license_ != null) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(License);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(RequestLicenseResponse other) {
            if (other == null) {
                return;
            }
            // Merges the source's license fields into the existing LicenseInfo, creating an empty
            // one first if needed, so values set only on this side are kept.
            if (other.license_ != null) {
                if (license_ == null) {
                    License = new global::Unity.Reflect.ProjectServer.Services.LicenseInfo();
                }
                License.MergeFrom(other.License);
            }
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // Creates the LicenseInfo on the first tag 10; any later tag-10 records
                        // merge into the same instance.
                        if (license_ == null) {
                            License = new global::Unity.Reflect.ProjectServer.Services.LicenseInfo();
                        }
                        input.ReadMessage(License);
                        break;
                    }
                }
            }
        }

    }

}
