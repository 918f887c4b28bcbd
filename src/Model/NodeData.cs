/*
 * NodeData is a protobuf message for one node: a version, an id, a root flag, a bounding box,
 * three lists of ids and a float error value. Parser builds it from bytes by running
 * MergeFrom(CodedInputStream) on a fresh instance. WriteTo and CalculateSize must follow the same
 * field rules, because the size computed first has to match the bytes written. Unknown fields read
 * from input are kept and written back out. ToSyncModel hands the parsed data to
 * SyncNode.FromData.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Unity.Reflect.Model
{
    internal sealed class NodeData : pb::IMessage<NodeData>, Internal.IData, Internal.IDataToSyncModel
    {
        /// <summary>
        /// Holds fields whose tags MergeFrom does not recognise. It stays null until the first such
        /// field arrives, and is then written back by WriteTo, counted by CalculateSize and
        /// compared by Equals.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        public const int VersionFieldNumber = 1;
        private global::Unity.Reflect.Model.VersionData version_;

        public const int IdFieldNumber = 2;
        private global::Unity.Reflect.Model.IdData id_;

        public const int IsRootFieldNumber = 3;
        private bool isRoot_;

        public const int BoundingBoxFieldNumber = 4;
        private global::Unity.Reflect.Model.BoundingBoxData boundingBox_;

        public const int NodeInstanceIdsFieldNumber = 5;
        /// <summary>
        /// Tag 42 is field 5 with wire type 2, (5 &lt;&lt; 3) | 2. It must match the case 42 label
        /// in MergeFrom, or entries written by WriteTo would be read back as unknown fields.
        /// </summary>
        private static readonly pb::FieldCodec<global::Unity.Reflect.Model.IdData> _repeated_nodeInstanceIds_codec
            = pb::FieldCodec.ForMessage(42, global::Unity.Reflect.Model.IdData.Parser);
        private readonly pbc::RepeatedField<global::Unity.Reflect.Model.IdData> nodeInstanceIds_ = new pbc::RepeatedField<global::Unity.Reflect.Model.IdData>();

        public const int HlodInstanceIdsFieldNumber = 6;
        /// <summary>
        /// Tag 50 is (6 &lt;&lt; 3) | 2, a length-delimited field 6. It is shared by WriteTo,
        /// CalculateSize and the case 50 branch of MergeFrom.
        /// </summary>
        private static readonly pb::FieldCodec<global::Unity.Reflect.Model.IdData> _repeated_hlodInstanceIds_codec
            = pb::FieldCodec.ForMessage(50, global::Unity.Reflect.Model.IdData.Parser);
        private readonly pbc::RepeatedField<global::Unity.Reflect.Model.IdData> hlodInstanceIds_ = new pbc::RepeatedField<global::Unity.Reflect.Model.IdData>();

        public const int ChildNodeIdsFieldNumber = 7;
        /// <summary>
        /// Tag 58 is (7 &lt;&lt; 3) | 2 for field 7. It plays the same role as the other two list
        /// codecs.
        /// </summary>
        private static readonly pb::FieldCodec<global::Unity.Reflect.Model.IdData> _repeated_childNodeIds_codec
            = pb::FieldCodec.ForMessage(58, global::Unity.Reflect.Model.IdData.Parser);
        private readonly pbc::RepeatedField<global::Unity.Reflect.Model.IdData> childNodeIds_ = new pbc::RepeatedField<global::Unity.Reflect.Model.IdData>();

        public const int GeometricErrorFieldNumber = 8;
        private float geometricError_;

        public string Name => "";

        public ISyncModel ToSyncModel() => SyncNode.FromData(this);

        /// <summary>
        /// The factory lambda gives each parse a new, empty NodeData, and the input is then merged
        /// into it.
        /// </summary>
        private static readonly pb::MessageParser<NodeData> _parser = new pb::MessageParser<NodeData>(() => new NodeData());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<NodeData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor
        {
            // Reads the first entry of the HlodReflection descriptor's message types, so this
            // index has to stay in step with that descriptor's ordering.
            get { return global::Unity.Reflect.Model.HlodReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public NodeData()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public NodeData(NodeData other) : this()
        {
            // Each nested message is cloned rather than shared, so later changes to the copy do
            // not reach the source's version, id or bounding box.
            version_ = other.version_ != null ? other.version_.Clone() : null;
            id_ = other.id_ != null ? other.id_.Clone() : null;
            isRoot_ = other.isRoot_;
            boundingBox_ = other.boundingBox_ != null ? other.boundingBox_.Clone() : null;
            // The readonly list fields can be replaced here because this is a constructor. The
            // clones give the copy its own lists.
            nodeInstanceIds_ = other.nodeInstanceIds_.Clone();
            hlodInstanceIds_ = other.hlodInstanceIds_.Clone();
            childNodeIds_ = other.childNodeIds_.Clone();
            geometricError_ = other.geometricError_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public NodeData Clone()
        {
            return new NodeData(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Unity.Reflect.Model.VersionData Version
        {
            get { return version_; }
            set
            {
                // There is no null check. Assigning null makes the field absent, so WriteTo and
                // CalculateSize skip it and Equals treats it as unset.
                version_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Unity.Reflect.Model.IdData Id
        {
            get { return id_; }
            set
            {
                id_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsRoot
        {
            get { return isRoot_; }
            set
            {
                isRoot_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Unity.Reflect.Model.BoundingBoxData BoundingBox
        {
            get { return boundingBox_; }
            set
            {
                boundingBox_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::Unity.Reflect.Model.IdData> NodeInstanceIds
        {
            // The list has no setter and starts out empty rather than null. Callers add or remove
            // ids on the returned list in place.
            get { return nodeInstanceIds_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::Unity.Reflect.Model.IdData> HlodInstanceIds
        {
            get { return hlodInstanceIds_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<global::Unity.Reflect.Model.IdData> ChildNodeIds
        {
            get { return childNodeIds_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float GeometricError
        {
            get { return geometricError_; }
            set
            {
                geometricError_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other)
        {
            return Equals(other as NodeData);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(NodeData other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // object.Equals handles a null on either side, so two unset versions count as equal
            // and an unset one never equals a set one.
            if (!object.Equals(Version, other.Version)) return false;
            if (!object.Equals(Id, other.Id)) return false;
            if (IsRoot != other.IsRoot) return false;
            if (!object.Equals(BoundingBox, other.BoundingBox)) return false;
            if(!nodeInstanceIds_.Equals(other.nodeInstanceIds_)) return false;
            if(!hlodInstanceIds_.Equals(other.hlodInstanceIds_)) return false;
            if(!childNodeIds_.Equals(other.childNodeIds_)) return false;
            // Compares the raw bits of the floats. Two NaNs with the same bits are equal, while
            // 0.0 and -0.0 are not.
            if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(GeometricError, other.GeometricError)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode()
        {
            // XORs the hashes of fields that differ from their defaults, so equal messages always
            // give equal hashes.
            int hash = 1;
            if (version_ != null) hash ^= Version.GetHashCode();
            if (id_ != null) hash ^= Id.GetHashCode();
            if (IsRoot != false) hash ^= IsRoot.GetHashCode();
            if (boundingBox_ != null) hash ^= BoundingBox.GetHashCode();
            hash ^= nodeInstanceIds_.GetHashCode();
            hash ^= hlodInstanceIds_.GetHashCode();
            hash ^= childNodeIds_.GetHashCode();
            if (GeometricError != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(GeometricError);
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Only fields that differ from their defaults are written: a non-null message, a true
            // flag, a nonzero float. Tag 10 is (1 << 3) | 2, a length-delimited field 1.
            if (version_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Version);
            }
            if (id_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Id);
            }
            if (IsRoot != false)
            {
                // Tag 24 is (3 << 3) | 0, a varint field 3.
                output.WriteRawTag(24);
                output.WriteBool(IsRoot);
            }
            if (boundingBox_ != null)
            {
                // Tag 34 is (4 << 3) | 2 for field 4.
                output.WriteRawTag(34);
                output.WriteMessage(BoundingBox);
            }
            // Each list writes every element with its codec's tag and a length prefix. An empty
            // list writes nothing.
            nodeInstanceIds_.WriteTo(output, _repeated_nodeInstanceIds_codec);
            hlodInstanceIds_.WriteTo(output, _repeated_hlodInstanceIds_codec);
            childNodeIds_.WriteTo(output, _repeated_childNodeIds_codec);
            if (GeometricError != 0F)
            {
                // Tag 69 is (8 << 3) | 5, a 4-byte fixed32 field 8.
                output.WriteRawTag(69);
                output.WriteFloat(GeometricError);
            }
            if (_unknownFields != null)
            {
                // Unknown fields are written after all known ones.
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize()
        {
            // This must match WriteTo field for field. Every tag here is below 128, so each takes
            // one byte. ComputeMessageSize already includes the length prefix.
            int size = 0;
            if (version_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Version);
            }
            if (id_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Id);
            }
            if (IsRoot != false)
            {
                // One tag byte plus one varint byte for true. For example, a message whose only
                // set fields are IsRoot true and GeometricError 0.5 has a size of 2 + 5 = 7 bytes.
                size += 1 + 1;
            }
            if (boundingBox_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(BoundingBox);
            }
            size += nodeInstanceIds_.CalculateSize(_repeated_nodeInstanceIds_codec);
            size += hlodInstanceIds_.CalculateSize(_repeated_hlodInstanceIds_codec);
            size += childNodeIds_.CalculateSize(_repeated_childNodeIds_codec);
            if (GeometricError != 0F)
            {
                // One tag byte plus the 4 bytes of a fixed32 float.
                size += 1 + 4;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(NodeData other)
        {
            // A null source leaves this message unchanged.
            if (other == null)
            {
                return;
            }
            if (other.version_ != null)
            {
                // A nested message is merged into the existing one rather than replaced. An empty
                // target is created first when this side has none.
                if (version_ == null)
                {
                    Version = new global::Unity.Reflect.Model.VersionData();
                }
                Version.MergeFrom(other.Version);
            }
            if (other.id_ != null)
            {
                if (id_ == null)
                {
                    Id = new global::Unity.Reflect.Model.IdData();
                }
                Id.MergeFrom(other.Id);
            }
            // Only non-default values overwrite, so a false IsRoot in other cannot clear a true
            // one here. The same holds for a GeometricError of 0.
            if (other.IsRoot != false)
            {
                IsRoot = other.IsRoot;
            }
            if (other.boundingBox_ != null)
            {
                if (boundingBox_ == null)
                {
                    BoundingBox = new global::Unity.Reflect.Model.BoundingBoxData();
                }
                BoundingBox.MergeFrom(other.BoundingBox);
            }
            // Lists are appended to, not replaced, and duplicate ids are kept. For example,
            // merging [a] into [a, b] gives [a, b, a].
            nodeInstanceIds_.Add(other.nodeInstanceIds_);
            hlodInstanceIds_.Add(other.hlodInstanceIds_);
            childNodeIds_.Add(other.childNodeIds_);
            if (other.GeometricError != 0F)
            {
                GeometricError = other.GeometricError;
            }
            // Unknown fields from both messages are combined.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input or of the current message's length limit,
            // which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch(tag)
                {
                    default:
                        // Any tag without a case is stored whole in the unknown fields rather than
                        // dropped.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                    {
                        if (version_ == null)
                        {
                            Version = new global::Unity.Reflect.Model.VersionData();
                        }
                        // A repeated occurrence of field 1 merges into the version already read
                        // instead of replacing it.
                        input.ReadMessage(Version);
                        break;
                    }
                    case 18:
                    {
                        if (id_ == null)
                        {
                            Id = new global::Unity.Reflect.Model.IdData();
                        }
                        input.ReadMessage(Id);
                        break;
                    }
                    case 24:
                    {
                        // For a scalar field, the last value read wins.
                        IsRoot = input.ReadBool();
                        break;
                    }
                    case 34:
                    {
                        if (boundingBox_ == null)
                        {
                            BoundingBox = new global::Unity.Reflect.Model.BoundingBoxData();
                        }
                        input.ReadMessage(BoundingBox);
                        break;
                    }
                    case 42:
                    {
                        // Each tag-42 occurrence appends one IdData parsed by the codec.
                        nodeInstanceIds_.AddEntriesFrom(input, _repeated_nodeInstanceIds_codec);
                        break;
                    }
                    case 50:
                    {
                        hlodInstanceIds_.AddEntriesFrom(input, _repeated_hlodInstanceIds_codec);
                        break;
                    }
                    case 58:
                    {
                        childNodeIds_.AddEntriesFrom(input, _repeated_childNodeIds_codec);
                        break;
                    }
                    case 69:
                    {
                        // Reads a 4-byte fixed32 float, matching the wire type in tag 69.
                        GeometricError = input.ReadFloat();
                        break;
                    }
                }
            }
        }
    }

}
