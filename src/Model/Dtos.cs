/*
 * Defines three protobuf messages: a manifest log, an asset key and a session context. Each class
 * pairs a static parser and a descriptor, looked up by index in a reflection class, with field
 * accessors, a deep-copying constructor and value equality. Each also encodes itself through
 * WriteTo, CalculateSize and two MergeFrom overloads. Fields at their proto3 default are not
 * written, counted or hashed. Tags not recognized while reading are kept in an unknown-field set
 * and written back out. AssetKeyData and SessionContextData add computed properties that translate
 * stored fields into enum cases, scale factors and mesh settings.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using Unity.Reflect.Internal;
using Unity.Reflect.Services;

namespace Unity.Reflect.Model
{
    /// <summary>
    /// Message holding a version, an ordered commit list, project source metadata, a deletion
    /// cutoff time and a generated flag. It also implements IData with a fixed identity.
    /// </summary>
    internal sealed class ManifestLog : IData, IMessage<ManifestLog>, IEquatable<ManifestLog>, IDeepCloneable<ManifestLog>
    {
        private static readonly MessageParser<ManifestLog> _parser = new MessageParser<ManifestLog>(() => new ManifestLog());
        private UnknownFieldSet _unknownFields;

        /// <summary>
        /// Returns the same none id and empty name for every instance, whatever the message
        /// content.
        /// </summary>
        IdData IData.Id => SyncId.None.ToData();
        string IData.Name => string.Empty;

        [DebuggerNonUserCode]
        public static MessageParser<ManifestLog> Parser => _parser;

        /// <summary>
        /// Fifth message type (index 4) in the session context descriptor. The index must stay in
        /// step with the message order in that schema.
        /// </summary>
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor => SessionContextDataReflection.Descriptor.MessageTypes[4];

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        public ManifestLog()
        {
        }

        [DebuggerNonUserCode]
        public ManifestLog(ManifestLog other) : this()
        {
            // Message fields are cloned rather than shared, so edits to the copy do not reach the
            // source. A null field stays null.
            version_ = other.version_ != null ? other.version_.Clone() : null;
            // The copy gets its own RepeatedField, so adding or removing commits on one instance
            // leaves the other's list unchanged.
            commits_ = other.commits_.Clone();
            projectSourceMetadata_ = other.projectSourceMetadata_ != null ? other.projectSourceMetadata_.Clone() : null;
            deletionCutoff_ = other.deletionCutoff_ != null ? other.deletionCutoff_.Clone() : null;
            isGenerated_ = other.isGenerated_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public ManifestLog Clone() => new ManifestLog(this);

        public const int VersionFieldNumber = 1;
        private VersionData version_;

        [DebuggerNonUserCode]
        public VersionData Version
        {
            get => version_;
            set => version_ = value;
        }

        public const int CommitsFieldNumber = 2;
        /// <summary>
        /// Tag 18 is field 2 with the length-delimited wire type ((2 &lt;&lt; 3) | 2). The codec
        /// reads and writes each Commit under that tag.
        /// </summary>
        private static readonly FieldCodec<Commit> _repeated_commits_codec = FieldCodec.ForMessage(18, Commit.Parser);
        /// <summary>
        /// Never null and has no setter, so callers change commits through the Commits list itself.
        /// </summary>
        private readonly RepeatedField<Commit> commits_ = new RepeatedField<Commit>();

        [DebuggerNonUserCode]
        public RepeatedField<Commit> Commits => commits_;

        public const int ProjectSourceMetadataFieldNumber = 3;
        private ProjectSourceMetadata projectSourceMetadata_;

        [DebuggerNonUserCode]
        public ProjectSourceMetadata ProjectSourceMetadata
        {
            get => projectSourceMetadata_;
            set => projectSourceMetadata_ = value;
        }

        public const int DeletionCutoffFieldNumber = 4;
        private Timestamp deletionCutoff_;

        [DebuggerNonUserCode]
        public Timestamp DeletionCutoff
        {
            get => deletionCutoff_;
            set => deletionCutoff_ = value;
        }

        public const int IsGeneratedFieldNumber = 5;
        private bool isGenerated_;

        [DebuggerNonUserCode]
        public bool IsGenerated
        {
            get => isGenerated_;
            set => isGenerated_ = value;
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other) => Equals(other as ManifestLog);

        [DebuggerNonUserCode]
        public bool Equals(ManifestLog other)
        {
            // Compares field by field using object.Equals, so two null sub-messages count as
            // equal. The unknown fields are compared last, so bytes kept from unrecognized tags
            // also affect equality.
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (!object.Equals(Version, other.Version))
                return false;
            if (!commits_.Equals(other.commits_))
                return false;
            if (!object.Equals(ProjectSourceMetadata, other.ProjectSourceMetadata))
                return false;
            if (!object.Equals(DeletionCutoff, other.DeletionCutoff))
                return false;
            if (IsGenerated != other.IsGenerated)
                return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in only fields that are set. A false flag or a null sub-message
            // contributes nothing, matching the fields WriteTo skips.
            int hash = 1;
            if (version_ != null)
                hash ^= Version.GetHashCode();
            hash ^= commits_.GetHashCode();
            if (projectSourceMetadata_ != null)
                hash ^= ProjectSourceMetadata.GetHashCode();
            if (deletionCutoff_ != null)
                hash ^= DeletionCutoff.GetHashCode();
            if (IsGenerated)
                hash ^= IsGenerated.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Tag 10 is field 1, length-delimited ((1 << 3) | 2). Below, 26 and 34 are fields 3
            // and 4 in the same way, and 40 is field 5 as a varint ((5 << 3) | 0).
            if (version_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Version);
            }
            // Writes one tag-18 entry per commit, so an empty list writes nothing.
            commits_.WriteTo(output, _repeated_commits_codec);
            if (projectSourceMetadata_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(ProjectSourceMetadata);
            }
            if (deletionCutoff_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(DeletionCutoff);
            }
            if (IsGenerated)
            {
                output.WriteRawTag(40);
                output.WriteBool(IsGenerated);
            }
            // Unknown fields are written after the known ones, so fields this class does not
            // recognize survive a read followed by a write.
            if (_unknownFields != null)
                _unknownFields.WriteTo(output);
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // Each set sub-message adds one tag byte plus its message size, which includes the
            // length prefix. This sum must mirror what WriteTo emits.
            if (version_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(Version);
            size += commits_.CalculateSize(_repeated_commits_codec);
            if (projectSourceMetadata_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(ProjectSourceMetadata);
            if (deletionCutoff_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(DeletionCutoff);
            // One tag byte plus one byte for the bool varint.
            if (IsGenerated)
                size += 1 + 1;
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(ManifestLog other)
        {
            if (other == null)
                return;
            // Sub-messages are merged recursively rather than replaced. An empty target is created
            // first when this side is null.
            if (other.version_ != null)
            {
                if (version_ == null)
                    Version = new VersionData();
                Version.MergeFrom(other.Version);
            }
            // Commits are appended, so merging the same log twice duplicates its entries.
            commits_.Add(other.commits_);
            if (other.projectSourceMetadata_ != null)
            {
                if (projectSourceMetadata_ == null)
                    ProjectSourceMetadata = new ProjectSourceMetadata();
                ProjectSourceMetadata.MergeFrom(other.ProjectSourceMetadata);
            }
            if (other.deletionCutoff_ != null)
            {
                if (deletionCutoff_ == null)
                    DeletionCutoff = new Timestamp();
                DeletionCutoff.MergeFrom(other.DeletionCutoff);
            }
            // Only a true value is copied, so a false on the other side cannot clear a true flag
            // here.
            if (other.IsGenerated)
                IsGenerated = other.IsGenerated;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in
            // any order, and repeated entries accumulate.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        // A second field-1 entry merges into the existing VersionData instead of
                        // replacing it.
                        if (version_ == null)
                            Version = new VersionData();
                        input.ReadMessage(Version);
                        break;
                    case 18:
                        commits_.AddEntriesFrom(input, _repeated_commits_codec);
                        break;
                    case 26:
                        if (projectSourceMetadata_ == null)
                            ProjectSourceMetadata = new ProjectSourceMetadata();
                        input.ReadMessage(ProjectSourceMetadata);
                        break;
                    case 34:
                        if (deletionCutoff_ == null)
                            DeletionCutoff = new Timestamp();
                        input.ReadMessage(DeletionCutoff);
                        break;
                    case 40:
                        // A later occurrence of field 5 overwrites an earlier one.
                        IsGenerated = input.ReadBool();
                        break;
                    default:
                        // Unrecognized tags are stored rather than skipped, so WriteTo can emit
                        // them again.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Message identifying an asset by id and type. The type is stored twice, as a deprecated enum
    /// (field 2) and an integer index (field 3), and AssetType keeps the two aligned.
    /// </summary>
    internal sealed class AssetKeyData : IMessage<AssetKeyData>, IEquatable<AssetKeyData>, IDeepCloneable<AssetKeyData>
    {
        private static readonly MessageParser<AssetKeyData> _parser = new MessageParser<AssetKeyData>(() => new AssetKeyData());
        private UnknownFieldSet _unknownFields;

        public Asset.ContentOneofCase AssetType
        {
            // Uses the index when it is non-zero; otherwise it derives the case from the
            // deprecated enum shifted up by one. For example, index 0 with deprecated value 2
            // gives case 3, while index 7 gives case 7 whatever the deprecated value is.
            get => AssetTypeIndex != default ? (Asset.ContentOneofCase)AssetTypeIndex : (Asset.ContentOneofCase)((int)AssetTypeDeprecated + 1);
            set
            {
                // Cases up to 5 map to the deprecated enum one lower, and larger cases map to -1.
                // For example, setting case 3 stores deprecated 2 and index 3. Setting case 7
                // stores -1 and 7. Setting case 0 stores -1 and 0, which the getter reads back as
                // -1 + 1 = 0.
                var enumValue = (int)value <= 5 ? ((int)value - 1) : -1;
                AssetTypeDeprecated = (AssetType)enumValue;
                AssetTypeIndex = (int)value;
            }
        }

        [DebuggerNonUserCode]
        public static MessageParser<AssetKeyData> Parser => _parser;

        /// <summary>
        /// Second message type (index 1) in the id descriptor.
        /// </summary>
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor => IdReflection.Descriptor.MessageTypes[1];

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        public AssetKeyData()
        {
        }

        [DebuggerNonUserCode]
        public AssetKeyData(AssetKeyData other) : this()
        {
            // Clones the id message. The enum and the int are value types, so plain assignment
            // copies them.
            id_ = other.id_ != null ? other.id_.Clone() : null;
            assetTypeDeprecated_ = other.assetTypeDeprecated_;
            assetTypeIndex_ = other.assetTypeIndex_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public AssetKeyData Clone() => new AssetKeyData(this);

        public const int IdFieldNumber = 1;
        private IdData id_;

        [DebuggerNonUserCode]
        public IdData Id
        {
            get => id_;
            set => id_ = value;
        }

        public const int AssetTypeDeprecatedFieldNumber = 2;
        private AssetType assetTypeDeprecated_;

        [Obsolete]
        [DebuggerNonUserCode]
        public AssetType AssetTypeDeprecated
        {
            get => assetTypeDeprecated_;
            set => assetTypeDeprecated_ = value;
        }

        public const int AssetTypeIndexFieldNumber = 3;
        private int assetTypeIndex_;

        [DebuggerNonUserCode]
        public int AssetTypeIndex
        {
            get => assetTypeIndex_;
            set => assetTypeIndex_ = value;
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other) => Equals(other as AssetKeyData);

        [DebuggerNonUserCode]
        public bool Equals(AssetKeyData other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (!object.Equals(Id, other.Id))
                return false;
            if (AssetTypeDeprecated != other.AssetTypeDeprecated)
                return false;
            if (AssetTypeIndex != other.AssetTypeIndex)
                return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (id_ != null)
                hash ^= Id.GetHashCode();
            // An enum at 0 is the proto3 default and is treated as unset, as in WriteTo and
            // CalculateSize. A deprecated value of -1 is non-zero and so is included.
            if ((int)AssetTypeDeprecated != 0)
                hash ^= AssetTypeDeprecated.GetHashCode();
            if (AssetTypeIndex != 0)
                hash ^= AssetTypeIndex.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (id_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Id);
            }
            // Tag 16 is field 2 as a varint ((2 << 3) | 0), and tag 24 is field 3 as a varint.
            if ((int)AssetTypeDeprecated != 0)
            {
                output.WriteRawTag(16);
                output.WriteEnum((int)AssetTypeDeprecated);
            }
            if (AssetTypeIndex != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(AssetTypeIndex);
            }
            if (_unknownFields != null)
                _unknownFields.WriteTo(output);
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (id_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(Id);
            // A negative value such as -1 is sign-extended, so its varint takes ten bytes.
            if ((int)AssetTypeDeprecated != 0)
                size += 1 + CodedOutputStream.ComputeEnumSize((int)AssetTypeDeprecated);
            if (AssetTypeIndex != 0)
                size += 1 + CodedOutputStream.ComputeInt32Size(AssetTypeIndex);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(AssetKeyData other)
        {
            if (other == null)
                return;
            if (other.id_ != null)
            {
                if (id_ == null)
                    Id = new IdData();
                Id.MergeFrom(other.Id);
            }
            // Non-zero values overwrite and zeros on the other side are ignored, so a merge cannot
            // reset either type field to 0.
            if ((int)other.AssetTypeDeprecated != 0)
                AssetTypeDeprecated = other.AssetTypeDeprecated;
            if (other.AssetTypeIndex != 0)
                AssetTypeIndex = other.AssetTypeIndex;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        if (id_ == null)
                            Id = new IdData();
                        input.ReadMessage(Id);
                        break;
                    case 16:
                        // The raw number is cast without a range check, so values outside the
                        // enum's declared members are kept as read.
                        AssetTypeDeprecated = (AssetType)input.ReadEnum();
                        break;
                    case 24:
                        AssetTypeIndex = input.ReadInt32();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Message carrying a session's begin request plus trace and session id strings. Its derived
    /// accessors turn request settings into scale, axis and mesh settings.
    /// </summary>
    internal sealed class SessionContextData : IMessage<SessionContextData>, IEquatable<SessionContextData>, IDeepCloneable<SessionContextData>
    {
        private static readonly MessageParser<SessionContextData> _parser = new MessageParser<SessionContextData>(() => new SessionContextData());
        private UnknownFieldSet _unknownFields;

        /// <summary>
        /// Converts the request's unit choice to a meters-per-unit factor. Feet give 0.3048, inches
        /// give 0.0254, a custom choice uses the request's own coefficient, and any other choice
        /// gives 1. Request is read without a null check, so it must be set first.
        /// </summary>
        public float RescaleFactor =>
            Request.UnitConversion switch {
                UnitConversion.UnitFeetToMeter => 0.3048f,
                UnitConversion.UnitInchesToMeter => 0.0254f,
                UnitConversion.UnitCustom => Request.UnitConversionCoefficient,
                _ => 1f
            };

        /// <summary>
        /// Maps the request's axis conversion to an inversion mode. Any value other than the two
        /// named cases yields None.
        /// </summary>
        public AxisInversion AxisInversion =>
            Request.AxisConversion switch
            {
                AxisConversion.AxisFlipYZ => AxisInversion.FlipYZ,
                AxisConversion.AxisInvertZ => AxisInversion.InvertZ,
                _ => AxisInversion.None
            };

        // Mesh settings
        public bool PreserveUvs => Request.PreserveUvs;

        /// <summary>
        /// Like PreserveUvs, reads straight from Request and so needs Request to be set.
        /// </summary>
        public bool EnableMeshDecimation => Request.EnableMeshDecimation;

        [DebuggerNonUserCode]
        public static MessageParser<SessionContextData> Parser => _parser;

        /// <summary>
        /// First message type (index 0) in the session context descriptor, the same schema
        /// ManifestLog indexes at 4.
        /// </summary>
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor => SessionContextDataReflection.Descriptor.MessageTypes[0];

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        public SessionContextData()
        {
        }

        [DebuggerNonUserCode]
        public SessionContextData(SessionContextData other) : this()
        {
            // Clones the request so the copy owns its own instance. The strings are immutable and
            // can be shared.
            request_ = other.request_ != null ? other.request_.Clone() : null;
            envTraceId_ = other.envTraceId_;
            sessionId_ = other.sessionId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public SessionContextData Clone() => new SessionContextData(this);

        public const int RequestFieldNumber = 1;
        private BeginSessionRequest request_;

        [DebuggerNonUserCode]
        public BeginSessionRequest Request
        {
            get => request_;
            set => request_ = value;
        }

        public const int EnvTraceIdFieldNumber = 2;
        /// <summary>
        /// Starts empty, not null. The setter keeps it non-null because CheckNotNull throws
        /// ArgumentNullException on null.
        /// </summary>
        private string envTraceId_ = "";

        [DebuggerNonUserCode]
        public string EnvTraceId
        {
            get => envTraceId_;
            set => envTraceId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public const int SessionIdFieldNumber = 3;
        private string sessionId_ = "";

        [DebuggerNonUserCode]
        public string SessionId
        {
            get => sessionId_;
            set => sessionId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other) => Equals(other as SessionContextData);

        [DebuggerNonUserCode]
        public bool Equals(SessionContextData other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (!object.Equals(Request, other.Request))
                return false;
            if (EnvTraceId != other.EnvTraceId)
                return false;
            if (SessionId != other.SessionId)
                return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (request_ != null)
                hash ^= Request.GetHashCode();
            // An empty string is the proto3 default and is left out of the hash, matching WriteTo
            // and CalculateSize.
            if (EnvTraceId.Length != 0)
                hash ^= EnvTraceId.GetHashCode();
            if (SessionId.Length != 0)
                hash ^= SessionId.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (request_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Request);
            }
            // Tag 18 is field 2 and tag 26 is field 3, both length-delimited strings. Empty
            // strings are not written.
            if (EnvTraceId.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(EnvTraceId);
            }
            if (SessionId.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(SessionId);
            }
            if (_unknownFields != null)
                _unknownFields.WriteTo(output);
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (request_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(Request);
            // ComputeStringSize covers the UTF-8 byte length and its length prefix, and the extra
            // byte covers the tag.
            if (EnvTraceId.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(EnvTraceId);
            if (SessionId.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(SessionId);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(SessionContextData other)
        {
            if (other == null)
                return;
            if (other.request_ != null)
            {
                if (request_ == null)
                    Request = new BeginSessionRequest();
                Request.MergeFrom(other.Request);
            }
            // Only non-empty strings overwrite, so a merge cannot clear an id that is already set.
            if (other.EnvTraceId.Length != 0)
                EnvTraceId = other.EnvTraceId;
            if (other.SessionId.Length != 0)
                SessionId = other.SessionId;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        if (request_ == null)
                            Request = new BeginSessionRequest();
                        // Merges into any existing request, so two field-1 entries in the input
                        // combine rather than the later one replacing the earlier.
                        input.ReadMessage(Request);
                        break;
                    case 18:
                        EnvTraceId = input.ReadString();
                        break;
                    case 26:
                        // Strings, unlike sub-messages, are replaced by their last occurrence in
                        // the input.
                        SessionId = input.ReadString();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }
}
