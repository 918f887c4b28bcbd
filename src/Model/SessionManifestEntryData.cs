/*
 * Defines two Google.Protobuf message classes for a session manifest entry.
 * SessionManifestEntryData holds a byte hash, a model name, an asset key, two dependency lists and
 * a byte size, and it nests an optional SessionManifestEntryDetailsData. That nested message holds
 * at most one of five detail message kinds in a shared one-of slot. In both classes,
 * MergeFrom(CodedInputStream) reads tagged fields from the wire, and CalculateSize and WriteTo
 * must agree byte for byte when writing. MergeFrom(other), Clone, Equals and GetHashCode copy and
 * compare instances. Fields the parser does not recognise are kept in _unknownFields and written
 * out again, so they pass through unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Unity.Reflect.Model {

  /// <summary>ASSET MANIFEST</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal sealed class SessionManifestEntryData : pb::IMessage<SessionManifestEntryData> {
    /// <summary>
    /// The static parser creates an empty instance through the factory lambda and then fills it
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<SessionManifestEntryData> _parser = new pb::MessageParser<SessionManifestEntryData>(() => new SessionManifestEntryData());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; every method that uses it checks
    /// for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SessionManifestEntryData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this type from SessionContextDataReflection's descriptor by its position in the
      // message list, so the index has to follow the order of messages in that descriptor.
      get { return global::Unity.Reflect.Model.SessionContextDataReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SessionManifestEntryData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SessionManifestEntryData(SessionManifestEntryData other) : this() {
      // Hash and ModelName can share references with the source because ByteString and string are
      // immutable. The lists and the nested messages are cloned so that later edits to the copy do
      // not reach the original.
      hash_ = other.hash_;
      deprecatedDependencies_ = other.deprecatedDependencies_.Clone();
      details_ = other.details_ != null ? other.details_.Clone() : null;
      modelName_ = other.modelName_;
      key_ = other.key_ != null ? other.key_.Clone() : null;
      dependencies_ = other.dependencies_.Clone();
      size_ = other.size_;
      // The unknown-field set is cloned as well, so a copy serialises to the same bytes as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SessionManifestEntryData Clone() {
      return new SessionManifestEntryData(this);
    }

    /// <summary>Field number for the "hash" field.</summary>
    public const int HashFieldNumber = 1;
    /// <summary>
    /// Defaults to ByteString.Empty rather than null. Every empty check in this class relies on
    /// that, and the setter keeps it non-null.
    /// </summary>
    private pb::ByteString hash_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Hash {
      get { return hash_; }
      set {
        // Rejects null, so an empty ByteString is the only way to express "no hash".
        hash_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "deprecated_dependencies" field.</summary>
    public const int DeprecatedDependenciesFieldNumber = 2;
    /// <summary>
    /// The codec carries tag 18, which is field 2 with wire type 2 (length-delimited). Strings
    /// cannot be packed, so every element is written under its own tag 18.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_deprecatedDependencies_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// Kept in sync with Dependencies by all the copy, merge, equality and size methods, even
    /// though the public property is marked Obsolete.
    /// </summary>
    private readonly pbc::RepeatedField<string> deprecatedDependencies_ = new pbc::RepeatedField<string>();
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> DeprecatedDependencies {
      get { return deprecatedDependencies_; }
    }

    /// <summary>Field number for the "details" field.</summary>
    public const int DetailsFieldNumber = 3;
    /// <summary>
    /// Null means absent. WriteTo, CalculateSize and GetHashCode skip it, and both merge paths
    /// create an empty instance before merging into it.
    /// </summary>
    private global::Unity.Reflect.Model.SessionManifestEntryDetailsData details_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Reflect.Model.SessionManifestEntryDetailsData Details {
      get { return details_; }
      set {
        details_ = value;
      }
    }

    /// <summary>Field number for the "model_name" field.</summary>
    public const int ModelNameFieldNumber = 4;
    /// <summary>
    /// Like hash_, this starts as an empty string and never becomes null, so an empty name and an
    /// unset name look the same on the wire.
    /// </summary>
    private string modelName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ModelName {
      get { return modelName_; }
      set {
        // Null is rejected here; to clear the name, assign "".
        modelName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 5;
    /// <summary>
    /// Null means absent, with the same lazy creation in both MergeFrom overloads as details_.
    /// </summary>
    private global::Unity.Reflect.Model.AssetKeyData key_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Reflect.Model.AssetKeyData Key {
      get { return key_; }
      set {
        key_ = value;
      }
    }

    /// <summary>Field number for the "dependencies" field.</summary>
    public const int DependenciesFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 with wire type 2. Each AssetKeyData element is written as its own
    /// length-prefixed message and read back through AssetKeyData.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Unity.Reflect.Model.AssetKeyData> _repeated_dependencies_codec
        = pb::FieldCodec.ForMessage(50, global::Unity.Reflect.Model.AssetKeyData.Parser);
    private readonly pbc::RepeatedField<global::Unity.Reflect.Model.AssetKeyData> dependencies_ = new pbc::RepeatedField<global::Unity.Reflect.Model.AssetKeyData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Unity.Reflect.Model.AssetKeyData> Dependencies {
      get { return dependencies_; }
    }

    /// <summary>Field number for the "size" field.</summary>
    public const int SizeFieldNumber = 7;
    /// <summary>
    /// Proto3 scalar: a value of 0 is not written, so after a round trip a zero size and a size
    /// that was never set cannot be told apart.
    /// </summary>
    private ulong size_;
    /// <summary>
    /// The size in bytes of the referenced asset.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ulong Size {
      get { return size_; }
      set {
        size_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-SessionManifestEntryData argument becomes null through the as cast, and the typed
      // overload then returns false.
      return Equals(other as SessionManifestEntryData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SessionManifestEntryData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // ByteString's == compares contents, not references, so two separately read hashes with the
      // same bytes are equal.
      if (Hash != other.Hash) return false;
      if(!deprecatedDependencies_.Equals(other.deprecatedDependencies_)) return false;
      // object.Equals treats two null nested messages as equal and otherwise calls the messages'
      // own Equals.
      if (!object.Equals(Details, other.Details)) return false;
      if (ModelName != other.ModelName) return false;
      if (!object.Equals(Key, other.Key)) return false;
      if(!dependencies_.Equals(other.dependencies_)) return false;
      if (Size != other.Size) return false;
      // Unknown fields are part of equality, so two messages with the same known fields still
      // differ if they carried different unrecognised data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each field. Default-valued scalars and null messages are skipped,
      // so an unset field and a defaulted one give the same hash, which matches Equals.
      int hash = 1;
      if (Hash.Length != 0) hash ^= Hash.GetHashCode();
      // Repeated fields are always XORed in; an empty list contributes its own hash rather than
      // being skipped.
      hash ^= deprecatedDependencies_.GetHashCode();
      if (details_ != null) hash ^= Details.GetHashCode();
      if (ModelName.Length != 0) hash ^= ModelName.GetHashCode();
      if (key_ != null) hash ^= Key.GetHashCode();
      hash ^= dependencies_.GetHashCode();
      if (Size != 0UL) hash ^= Size.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON diagnostic form through JsonFormatter, not the binary encoding.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in ascending field-number order, and each default value is skipped. Each tag
      // is (field number << 3) | wire type; here 10 is field 1 with wire type 2.
      if (Hash.Length != 0) {
        output.WriteRawTag(10);
        output.WriteBytes(Hash);
      }
      // RepeatedField.WriteTo writes nothing for an empty list, so no extra guard is needed.
      deprecatedDependencies_.WriteTo(output, _repeated_deprecatedDependencies_codec);
      if (details_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Details);
      }
      if (ModelName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ModelName);
      }
      if (key_ != null) {
        // Tag 42 is field 5 with wire type 2; WriteMessage adds the length prefix before the
        // nested bytes.
        output.WriteRawTag(42);
        output.WriteMessage(Key);
      }
      dependencies_.WriteTo(output, _repeated_dependencies_codec);
      if (Size != 0UL) {
        // Tag 56 is field 7 with wire type 0 (varint). For example, a size of 300 is written as
        // the tag byte 56 followed by the two varint bytes 0xAC 0x02.
        output.WriteRawTag(56);
        output.WriteUInt64(Size);
      }
      // Unknown fields are written last, after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must match WriteTo exactly, because callers use it to size buffers and length prefixes.
      // All seven field numbers are below 16, so each tag takes one byte, which is the 1 added per
      // field.
      int size = 0;
      if (Hash.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Hash);
      }
      size += deprecatedDependencies_.CalculateSize(_repeated_deprecatedDependencies_codec);
      if (details_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Details);
      }
      if (ModelName.Length != 0) {
        // For ModelName "abc", ComputeStringSize gives 1 length byte plus 3 data bytes, and the
        // tag makes the total 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ModelName);
      }
      if (key_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Key);
      }
      size += dependencies_.CalculateSize(_repeated_dependencies_codec);
      if (Size != 0UL) {
        // For Size 300, this adds 1 tag byte plus 2 varint bytes, which is 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Size);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SessionManifestEntryData other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Scalars overwrite only when the source holds a non-default value. If this.Size is 5 and
      // other.Size is 0, the result keeps 5, but a non-empty other.Hash replaces this hash.
      if (other.Hash.Length != 0) {
        Hash = other.Hash;
      }
      // Repeated fields are appended, not replaced, so merging two entries with one dependency
      // each leaves two.
      deprecatedDependencies_.Add(other.deprecatedDependencies_);
      if (other.details_ != null) {
        // A nested message is created empty only when needed and then merged field by field, so
        // values already set in this Details survive where the source leaves them at default.
        if (details_ == null) {
          Details = new global::Unity.Reflect.Model.SessionManifestEntryDetailsData();
        }
        Details.MergeFrom(other.Details);
      }
      if (other.ModelName.Length != 0) {
        ModelName = other.ModelName;
      }
      if (other.key_ != null) {
        if (key_ == null) {
          Key = new global::Unity.Reflect.Model.AssetKeyData();
        }
        Key.MergeFrom(other.Key);
      }
      dependencies_.Add(other.dependencies_);
      if (other.Size != 0UL) {
        Size = other.Size;
      }
      // Combines both unknown-field sets; this stays null if both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited message, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number with an unexpected wire
            // type, is kept in the unknown-field set and not dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If the same field appears more than once in the input, the last value read wins for
            // Hash, ModelName and Size.
            Hash = input.ReadBytes();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 adds one more string, so list order follows the order on
            // the wire.
            deprecatedDependencies_.AddEntriesFrom(input, _repeated_deprecatedDependencies_codec);
            break;
          }
          case 26: {
            // A second occurrence of tag 26 merges into the existing Details rather than replacing
            // it.
            if (details_ == null) {
              Details = new global::Unity.Reflect.Model.SessionManifestEntryDetailsData();
            }
            input.ReadMessage(Details);
            break;
          }
          case 34: {
            ModelName = input.ReadString();
            break;
          }
          case 42: {
            if (key_ == null) {
              Key = new global::Unity.Reflect.Model.AssetKeyData();
            }
            input.ReadMessage(Key);
            break;
          }
          case 50: {
            // AddEntriesFrom reads one AssetKeyData per tag 50 through the codec's parser and
            // appends it.
            dependencies_.AddEntriesFrom(input, _repeated_dependencies_codec);
            break;
          }
          case 56: {
            Size = input.ReadUInt64();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Holds one of five detail messages in a single object slot, with detailedDataCase_ recording
  /// which kind is stored. Every accessor, the copy, the merges, the serialisation and the equality
  /// checks switch on that case. Setting any member replaces whatever member was there before, and
  /// only the active member is written, sized, hashed or cloned.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal sealed class SessionManifestEntryDetailsData : pb::IMessage<SessionManifestEntryDetailsData> {
    private static readonly pb::MessageParser<SessionManifestEntryDetailsData> _parser = new pb::MessageParser<SessionManifestEntryDetailsData>(() => new SessionManifestEntryDetailsData());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SessionManifestEntryDetailsData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in the same descriptor list as SessionManifestEntryData, one index
      // further on.
      get { return global::Unity.Reflect.Model.SessionContextDataReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SessionManifestEntryDetailsData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SessionManifestEntryDetailsData(SessionManifestEntryDetailsData other) : this() {
      // Only the active member is cloned, and its setter also sets the case; a source with case
      // None gives an empty copy.
      switch (other.DetailedDataCase) {
        case DetailedDataOneofCase.ObjectInstanceDetails:
          ObjectInstanceDetails = other.ObjectInstanceDetails.Clone();
          break;
        case DetailedDataOneofCase.ObjectDetails:
          ObjectDetails = other.ObjectDetails.Clone();
          break;
        case DetailedDataOneofCase.MeshDetails:
          MeshDetails = other.MeshDetails.Clone();
          break;
        case DetailedDataOneofCase.MaterialDetails:
          MaterialDetails = other.MaterialDetails.Clone();
          break;
        case DetailedDataOneofCase.NodeDetails:
          NodeDetails = other.NodeDetails.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SessionManifestEntryDetailsData Clone() {
      return new SessionManifestEntryDetailsData(this);
    }

    /// <summary>Field number for the "object_instance_details" field.</summary>
    public const int ObjectInstanceDetailsFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Reflect.Model.ObjectInstanceEntryDetailsData ObjectInstanceDetails {
      // The stored object is cast and returned only when the case matches, so asking for a member
      // that is not active gives null and never an invalid cast.
      get { return detailedDataCase_ == DetailedDataOneofCase.ObjectInstanceDetails ? (global::Unity.Reflect.Model.ObjectInstanceEntryDetailsData) detailedData_ : null; }
      set {
        // The setter always overwrites the shared slot. Assigning null clears the slot whichever
        // member is active, so setting MeshDetails to null while ObjectDetails is held also
        // removes ObjectDetails.
        detailedData_ = value;
        detailedDataCase_ = value == null ? DetailedDataOneofCase.None : DetailedDataOneofCase.ObjectInstanceDetails;
      }
    }

    /// <summary>Field number for the "object_details" field.</summary>
    public const int ObjectDetailsFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Reflect.Model.ObjectEntryDetailsData ObjectDetails {
      get { return detailedDataCase_ == DetailedDataOneofCase.ObjectDetails ? (global::Unity.Reflect.Model.ObjectEntryDetailsData) detailedData_ : null; }
      set {
        detailedData_ = value;
        detailedDataCase_ = value == null ? DetailedDataOneofCase.None : DetailedDataOneofCase.ObjectDetails;
      }
    }

    /// <summary>Field number for the "mesh_details" field.</summary>
    public const int MeshDetailsFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Reflect.Model.MeshEntryDetailsData MeshDetails {
      get { return detailedDataCase_ == DetailedDataOneofCase.MeshDetails ? (global::Unity.Reflect.Model.MeshEntryDetailsData) detailedData_ : null; }
      set {
        detailedData_ = value;
        detailedDataCase_ = value == null ? DetailedDataOneofCase.None : DetailedDataOneofCase.MeshDetails;
      }
    }

    /// <summary>Field number for the "material_details" field.</summary>
    public const int MaterialDetailsFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Reflect.Model.MaterialEntryDetailsData MaterialDetails {
      get { return detailedDataCase_ == DetailedDataOneofCase.MaterialDetails ? (global::Unity.Reflect.Model.MaterialEntryDetailsData) detailedData_ : null; }
      set {
        detailedData_ = value;
        detailedDataCase_ = value == null ? DetailedDataOneofCase.None : DetailedDataOneofCase.MaterialDetails;
      }
    }

    /// <summary>Field number for the "node_details" field.</summary>
    public const int NodeDetailsFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Reflect.Model.NodeEntryDetailsData NodeDetails {
      get { return detailedDataCase_ == DetailedDataOneofCase.NodeDetails ? (global::Unity.Reflect.Model.NodeEntryDetailsData) detailedData_ : null; }
      set {
        detailedData_ = value;
        detailedDataCase_ = value == null ? DetailedDataOneofCase.None : DetailedDataOneofCase.NodeDetails;
      }
    }

    /// <summary>
    /// The single backing slot shared by all five detail properties. Its runtime type always
    /// matches detailedDataCase_, because only the property setters and ClearDetailedData write it.
    /// </summary>
    private object detailedData_;
    /// <summary>Enum of possible cases for the "detailed_data" oneof.</summary>
    public enum DetailedDataOneofCase {
      /// <summary>
      /// The numeric values match the field numbers 1 to 5 below, and None is 0 for an empty slot.
      /// </summary>
      None = 0,
      ObjectInstanceDetails = 1,
      ObjectDetails = 2,
      MeshDetails = 3,
      MaterialDetails = 4,
      NodeDetails = 5,
    }
    private DetailedDataOneofCase detailedDataCase_ = DetailedDataOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DetailedDataOneofCase DetailedDataCase {
      get { return detailedDataCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearDetailedData() {
      // Resets both the case and the slot together so the getters cannot see a stale object.
      detailedDataCase_ = DetailedDataOneofCase.None;
      detailedData_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SessionManifestEntryDetailsData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SessionManifestEntryDetailsData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Inactive members read as null on both sides, so these checks compare only the active
      // member. The check on DetailedDataCase then tells apart two instances whose slots are both
      // empty but differ in case.
      if (!object.Equals(ObjectInstanceDetails, other.ObjectInstanceDetails)) return false;
      if (!object.Equals(ObjectDetails, other.ObjectDetails)) return false;
      if (!object.Equals(MeshDetails, other.MeshDetails)) return false;
      if (!object.Equals(MaterialDetails, other.MaterialDetails)) return false;
      if (!object.Equals(NodeDetails, other.NodeDetails)) return false;
      if (DetailedDataCase != other.DetailedDataCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // At most one of these lines matches, so only the active member's hash is mixed in.
      if (detailedDataCase_ == DetailedDataOneofCase.ObjectInstanceDetails) hash ^= ObjectInstanceDetails.GetHashCode();
      if (detailedDataCase_ == DetailedDataOneofCase.ObjectDetails) hash ^= ObjectDetails.GetHashCode();
      if (detailedDataCase_ == DetailedDataOneofCase.MeshDetails) hash ^= MeshDetails.GetHashCode();
      if (detailedDataCase_ == DetailedDataOneofCase.MaterialDetails) hash ^= MaterialDetails.GetHashCode();
      if (detailedDataCase_ == DetailedDataOneofCase.NodeDetails) hash ^= NodeDetails.GetHashCode();
      // The case number is XORed in too, so an empty instance hashes to 1 ^ 0 = 1.
      hash ^= (int) detailedDataCase_;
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
      // At most one branch runs. Tags 10, 18, 26, 34 and 42 are field numbers 1 to 5, each with
      // wire type 2.
      if (detailedDataCase_ == DetailedDataOneofCase.ObjectInstanceDetails) {
        output.WriteRawTag(10);
        output.WriteMessage(ObjectInstanceDetails);
      }
      if (detailedDataCase_ == DetailedDataOneofCase.ObjectDetails) {
        output.WriteRawTag(18);
        output.WriteMessage(ObjectDetails);
      }
      if (detailedDataCase_ == DetailedDataOneofCase.MeshDetails) {
        output.WriteRawTag(26);
        output.WriteMessage(MeshDetails);
      }
      if (detailedDataCase_ == DetailedDataOneofCase.MaterialDetails) {
        output.WriteRawTag(34);
        output.WriteMessage(MaterialDetails);
      }
      if (detailedDataCase_ == DetailedDataOneofCase.NodeDetails) {
        output.WriteRawTag(42);
        output.WriteMessage(NodeDetails);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (detailedDataCase_ == DetailedDataOneofCase.ObjectInstanceDetails) {
        // Each member costs one tag byte plus its length-prefixed size, and only the active member
        // is counted, the same as in WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ObjectInstanceDetails);
      }
      if (detailedDataCase_ == DetailedDataOneofCase.ObjectDetails) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ObjectDetails);
      }
      if (detailedDataCase_ == DetailedDataOneofCase.MeshDetails) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MeshDetails);
      }
      if (detailedDataCase_ == DetailedDataOneofCase.MaterialDetails) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MaterialDetails);
      }
      if (detailedDataCase_ == DetailedDataOneofCase.NodeDetails) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NodeDetails);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SessionManifestEntryDetailsData other) {
      if (other == null) {
        return;
      }
      // A source with case None changes nothing except the unknown fields.
      switch (other.DetailedDataCase) {
        case DetailedDataOneofCase.ObjectInstanceDetails:
          // If this instance holds a different member, the getter returns null and a fresh
          // instance is assigned, which discards the old member. If it holds the same kind, the
          // source is merged into the existing one.
          if (ObjectInstanceDetails == null) {
            ObjectInstanceDetails = new global::Unity.Reflect.Model.ObjectInstanceEntryDetailsData();
          }
          ObjectInstanceDetails.MergeFrom(other.ObjectInstanceDetails);
          break;
        case DetailedDataOneofCase.ObjectDetails:
          if (ObjectDetails == null) {
            ObjectDetails = new global::Unity.Reflect.Model.ObjectEntryDetailsData();
          }
          ObjectDetails.MergeFrom(other.ObjectDetails);
          break;
        case DetailedDataOneofCase.MeshDetails:
          if (MeshDetails == null) {
            MeshDetails = new global::Unity.Reflect.Model.MeshEntryDetailsData();
          }
          MeshDetails.MergeFrom(other.MeshDetails);
          break;
        case DetailedDataOneofCase.MaterialDetails:
          if (MaterialDetails == null) {
            MaterialDetails = new global::Unity.Reflect.Model.MaterialEntryDetailsData();
          }
          MaterialDetails.MergeFrom(other.MaterialDetails);
          break;
        case DetailedDataOneofCase.NodeDetails:
          if (NodeDetails == null) {
            NodeDetails = new global::Unity.Reflect.Model.NodeEntryDetailsData();
          }
          NodeDetails.MergeFrom(other.NodeDetails);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The same read loop as in SessionManifestEntryData, with only the oneof cases differing.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A new builder is filled first. If the same member is already active, its current
            // contents are merged into the builder, so repeated occurrences of one field on the
            // wire combine, while a different field replaces the previous member.
            global::Unity.Reflect.Model.ObjectInstanceEntryDetailsData subBuilder = new global::Unity.Reflect.Model.ObjectInstanceEntryDetailsData();
            if (detailedDataCase_ == DetailedDataOneofCase.ObjectInstanceDetails) {
              subBuilder.MergeFrom(ObjectInstanceDetails);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter sets the case as well, so the slot and
            // detailedDataCase_ stay consistent.
            ObjectInstanceDetails = subBuilder;
            break;
          }
          case 18: {
            global::Unity.Reflect.Model.ObjectEntryDetailsData subBuilder = new global::Unity.Reflect.Model.ObjectEntryDetailsData();
            if (detailedDataCase_ == DetailedDataOneofCase.ObjectDetails) {
              subBuilder.MergeFrom(ObjectDetails);
            }
            input.ReadMessage(subBuilder);
            ObjectDetails = subBuilder;
            break;
          }
          case 26: {
            global::Unity.Reflect.Model.MeshEntryDetailsData subBuilder = new global::Unity.Reflect.Model.MeshEntryDetailsData();
            if (detailedDataCase_ == DetailedDataOneofCase.MeshDetails) {
              subBuilder.MergeFrom(MeshDetails);
            }
            input.ReadMessage(subBuilder);
            MeshDetails = subBuilder;
            break;
          }
          case 34: {
            global::Unity.Reflect.Model.MaterialEntryDetailsData subBuilder = new global::Unity.Reflect.Model.MaterialEntryDetailsData();
            if (detailedDataCase_ == DetailedDataOneofCase.MaterialDetails) {
              subBuilder.MergeFrom(MaterialDetails);
            }
            input.ReadMessage(subBuilder);
            MaterialDetails = subBuilder;
            break;
          }
          case 42: {
            // The last branch follows the same pattern for field 5; a NodeDetails read after any
            // other member replaces it outright.
            global::Unity.Reflect.Model.NodeEntryDetailsData subBuilder = new global::Unity.Reflect.Model.NodeEntryDetailsData();
            if (detailedDataCase_ == DetailedDataOneofCase.NodeDetails) {
              subBuilder.MergeFrom(NodeDetails);
            }
            input.ReadMessage(subBuilder);
            NodeDetails = subBuilder;
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
