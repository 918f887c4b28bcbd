/*
 * Four protobuf message classes each pair a hash string with one model payload: a mesh, a
 * material, a texture or an object instance. Each implements IAsset, so a caller can hand it a
 * SendAssetContext and have it upload itself through the gRPC client, call metadata and options
 * that the context holds. Apart from sending, each class carries the usual protobuf plumbing: a
 * shared parser, a descriptor looked up by index, a deep-copy constructor, value equality, size
 * calculation, serialization and two kinds of merge. Only MeshAsset picks between a streamed
 * chunked upload and a single unary call, and only it turns size failures into
 * ModelTooLargeException. Fields that are not recognized are kept in an unknown-field set and
 * written back out, so data survives a parse-and-write round trip.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Unity.Reflect.Internal;
using Grpc.Core;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using Unity.Reflect.Utils;

namespace Unity.Reflect.Services
{
    /// <summary>
    /// MeshAsset puts the hash in field 1 and the mesh payload in field 2; its send path depends on
    /// whether the options say mesh chunking is supported.
    /// </summary>
    internal sealed class MeshAsset : IAsset, IMessage<MeshAsset>, IEquatable<MeshAsset>, IDeepCloneable<MeshAsset>
    {
        /// <summary>
        /// The parser is static and shared by all instances; its factory builds an empty MeshAsset,
        /// which a parse then fills through MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly MessageParser<MeshAsset> _parser = new MessageParser<MeshAsset>(() => new MeshAsset());
        /// <summary>
        /// Stays null until an unrecognized tag is read or merged in; WriteTo, CalculateSize,
        /// Equals and GetHashCode all include it when it is present.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        public const int HashFieldNumber = 1;
        /// <summary>
        /// Starts as empty rather than null, and the Hash setter rejects null, so the Hash.Length
        /// checks below never see a null string.
        /// </summary>
        private string hash_ = "";

        public const int MeshFieldNumber = 2;
        /// <summary>
        /// Null means field 2 is absent; serialization skips it and merges allocate it on demand.
        /// </summary>
        private Unity.Reflect.Model.MeshData mesh_;

        /// <summary>
        /// Exposes the payload through IData. The setter casts, so an IData of another concrete
        /// type throws InvalidCastException, while null passes through and clears the mesh.
        /// </summary>
        public IData Model 
        {
            get => Mesh;
            set => Mesh = (Unity.Reflect.Model.MeshData)value;
        }

        /// <summary>
        /// Chunking is chosen per call from the context options; both paths return a Task that
        /// completes once the server has answered.
        /// </summary>
        public Task SendAsync(SendAssetContext context)
        {
            if (context.Options.IsMeshChunkingSupported)
                return SendInChunks(context);

            return SendUnary(context);
        }

        /// <summary>
        /// Opens a client-streaming call and writes the serialized asset as ordered chunks. The
        /// using block disposes the call whether the upload succeeds or throws.
        /// </summary>
        async Task SendInChunks(SendAssetContext context)
        {
            try
            {
                using (var call = context.Client.SendMeshChunks(context.Metadata))
                {
                    // Splitting uses the default chunk length, and the maximum chunked length caps
                    // the total. The catch below handles ChunkedMessageTooLargeException wherever
                    // it comes from inside this try, whether the chunks are built here or as they
                    // are enumerated.
                    var chunks = MessageChunking.GetMessageChunks(this, context.Options.DefaultMessageChunkLength, context.Options.MaxChunkedMessageLength);

                    foreach (MessageChunk chunk in chunks)
                        await call.RequestStream.WriteAsync(chunk).ConfigureAwait(false);

                    // Closing the request stream tells the server no more chunks follow, and its
                    // single response is awaited only after that.
                    await call.RequestStream.CompleteAsync().ConfigureAwait(false);
                    // A server-side failure surfaces here as RpcException. It is not caught in
                    // this method, so it reaches the caller unchanged.
                    await call.ResponseAsync.ConfigureAwait(false);
                }
            }
            catch (ChunkedMessageTooLargeException ex)
            {
                // The message and maximum lengths reported by the chunker are passed on, together
                // with the mesh name and a persistent key built from the mesh id, so the caller
                // learns which mesh was too big.
                throw new ModelTooLargeException(Mesh.Name,
                    Data.PersistentKey.GetKey<Unity.Reflect.Model.SyncMesh>(Mesh.Id.Value),
                    ex.MessageLength, ex.MaximumLength);
            }
        }

        /// <summary>
        /// Sends the whole asset in one request. A size-related rejection is turned into
        /// ModelTooLargeException only when a local size check confirms the message really is too
        /// large.
        /// </summary>
        async Task SendUnary(SendAssetContext context)
        {
            try
            {
                await context.Client.SendMeshAsync(this, context.Metadata).ResponseAsync.ConfigureAwait(false);
            }
            catch (RpcException ex)
            {
                // ResourceExhausted does not by itself prove the message was too big, so the
                // serialized size is computed here and compared with the configured limit. For
                // example, a size of 5,000,000 against a limit of 4,194,304 throws
                // ModelTooLargeException, while a size of 1,000 falls through to the rethrow.
                if (ex.StatusCode == StatusCode.ResourceExhausted)
                {
                    int messageLength = CalculateSize();
                    if (messageLength > context.Options.MaxMessageLength)
                    {
                        throw new ModelTooLargeException(Mesh.Name,
                            Data.PersistentKey.GetKey<Unity.Reflect.Model.SyncMesh>(Mesh.Id.Value),
                            messageLength, context.Options.MaxMessageLength);
                    }
                }
                // A bare throw rethrows the original RpcException with its stack trace intact, for
                // every status code other than a confirmed oversize.
                throw;
            }
        }

        [DebuggerNonUserCode]
        public static MessageParser<MeshAsset> Parser => _parser;

        /// <summary>
        /// The index has to match this message's position in the descriptor of its file; if
        /// messages are reordered there, each class's index must change with them.
        /// </summary>
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor => ServiceModelsDeprecatedReflection.Descriptor.MessageTypes[6];

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        public MeshAsset()
        {
        }

        /// <summary>
        /// Deep copy: the mesh is cloned and the unknown fields are copied. The hash string is
        /// shared, which is harmless because strings are immutable.
        /// </summary>
        [DebuggerNonUserCode]
        public MeshAsset(MeshAsset other) : this()
        {
            hash_ = other.hash_;
            mesh_ = other.mesh_ != null ? other.mesh_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public MeshAsset Clone() => new MeshAsset(this);

        [DebuggerNonUserCode]
        public string Hash
        {
            get => hash_;
            // CheckNotNull throws ArgumentNullException for null; an empty string is allowed and
            // means field 1 is not written.
            set => hash_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        [DebuggerNonUserCode]
        public Unity.Reflect.Model.MeshData Mesh
        {
            get => mesh_;
            set => mesh_ = value;
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other) => Equals(other as MeshAsset);

        [DebuggerNonUserCode]
        public bool Equals(MeshAsset other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (Hash != other.Hash)
                return false;
            // object.Equals returns true when both meshes are null, and otherwise defers to the
            // mesh's own Equals, so comparison goes by value.
            if (!object.Equals(Mesh, other.Mesh))
                return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // XOR starts from 1 and skips fields at their defaults. An asset with an empty hash,
            // no mesh and no unknown fields hashes to 1, and values that compare equal get equal
            // hashes.
            int hash = 1;
            if (Hash.Length != 0)
                hash ^= Hash.GetHashCode();
            if (mesh_ != null)
                hash ^= Mesh.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Following proto3 rules, fields at their default value are left out: an empty hash
            // and a null mesh write no bytes.
            if (Hash.Length != 0)
            {
                // A raw tag is (field number << 3) | wire type. Both fields are length-delimited
                // (wire type 2), so field 1 gives (1 << 3) | 2 = 10 and field 2 gives (2 << 3) | 2
                // = 18.
                output.WriteRawTag(10);
                output.WriteString(Hash);
            }
            if (mesh_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Mesh);
            }
            if (_unknownFields != null)
                _unknownFields.WriteTo(output);
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // The 1 is the tag byte, since tags below 128 fit in one varint byte.
            // ComputeStringSize adds the length prefix and the UTF-8 bytes, so a 40-character
            // ASCII hash counts 1 + 1 + 40 = 42.
            if (Hash.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(Hash);
            if (mesh_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(Mesh);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(MeshAsset other)
        {
            // Merging null changes nothing.
            if (other == null)
                return;
            // An empty hash in the other asset does not overwrite a set one, because proto3
            // merging only copies fields that are set.
            if (other.Hash.Length != 0)
                Hash = other.Hash;
            if (other.mesh_ != null)
            {
                // An existing mesh is merged into field by field rather than replaced, so fields
                // that are set only on this side survive.
                if (mesh_ == null)
                    Mesh = new Unity.Reflect.Model.MeshData();
                Mesh.MergeFrom(other.Mesh);
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop; fields may arrive in any
            // order and may repeat.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        Hash = input.ReadString();
                        break;
                    case 18:
                        // A repeated field 2 merges into the mesh already read rather than
                        // replacing it, which is the protobuf rule for embedded messages.
                        if (mesh_ == null)
                            Mesh = new Unity.Reflect.Model.MeshData();
                        input.ReadMessage(Mesh);
                        break;
                    default:
                        // Any tag not matched above goes here, including field 1 or 2 with an
                        // unexpected wire type, since that gives a different tag number; it is
                        // kept for round-tripping instead of being dropped.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// MaterialAsset has the same layout as MeshAsset (hash in field 1, material in field 2) but
    /// always sends with a single unary call.
    /// </summary>
    internal sealed class MaterialAsset : IAsset, IMessage<MaterialAsset>, IEquatable<MaterialAsset>, IDeepCloneable<MaterialAsset>
    {
        private static readonly MessageParser<MaterialAsset> _parser = new MessageParser<MaterialAsset>(() => new MaterialAsset());
        private UnknownFieldSet _unknownFields;

        public const int HashFieldNumber = 1;
        private string hash_ = "";

        public const int MaterialFieldNumber = 2;
        private Unity.Reflect.Model.MaterialData material_;

        public IData Model 
        {
            get => Material;
            // The cast throws InvalidCastException for an IData that is not MaterialData.
            set => Material = (Unity.Reflect.Model.MaterialData)value;
        }

        /// <summary>
        /// The response task is returned directly with no try/catch, so every RpcException,
        /// including ResourceExhausted, reaches the caller unchanged.
        /// </summary>
        public Task SendAsync(SendAssetContext context) =>
            context.Client.SendMaterialAsync(this, context.Metadata).ResponseAsync;

        [DebuggerNonUserCode]
        public static MessageParser<MaterialAsset> Parser => _parser;

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor => ServiceModelsDeprecatedReflection.Descriptor.MessageTypes[5];

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        public MaterialAsset()
        {
        }

        [DebuggerNonUserCode]
        public MaterialAsset(MaterialAsset other) : this()
        {
            hash_ = other.hash_;
            // Deep copy: the material is cloned, so later edits to the copy leave the source
            // untouched.
            material_ = other.material_ != null ? other.material_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public MaterialAsset Clone() => new MaterialAsset(this);

        [DebuggerNonUserCode]
        public string Hash
        {
            get => hash_;
            set => hash_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        [DebuggerNonUserCode]
        public Unity.Reflect.Model.MaterialData Material
        {
            get => material_;
            set => material_ = value;
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other) => Equals(other as MaterialAsset);

        [DebuggerNonUserCode]
        public bool Equals(MaterialAsset other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (Hash != other.Hash)
                return false;
            // Material comparison goes by value, and two null materials count as equal.
            if (!object.Equals(Material, other.Material))
                return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Hash.Length != 0)
                hash ^= Hash.GetHashCode();
            if (material_ != null)
                hash ^= Material.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (Hash.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Hash);
            }
            if (material_ != null)
            {
                // Tag 18 is field 2 with wire type 2, as in MeshAsset.
                output.WriteRawTag(18);
                output.WriteMessage(Material);
            }
            if (_unknownFields != null)
                _unknownFields.WriteTo(output);
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (Hash.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(Hash);
            if (material_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(Material);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(MaterialAsset other)
        {
            if (other == null)
                return;
            if (other.Hash.Length != 0)
                Hash = other.Hash;
            if (other.material_ != null)
            {
                // An existing material is merged into rather than replaced.
                if (material_ == null)
                    Material = new Unity.Reflect.Model.MaterialData();
                Material.MergeFrom(other.Material);
            }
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
                        Hash = input.ReadString();
                        break;
                    case 18:
                        // A repeated field 2 merges into the material already read.
                        if (material_ == null)
                            Material = new Unity.Reflect.Model.MaterialData();
                        input.ReadMessage(Material);
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// TextureAsset repeats the MaterialAsset pattern with a texture in field 2 and a unary send.
    /// </summary>
    internal sealed class TextureAsset : IAsset, IMessage<TextureAsset>, IEquatable<TextureAsset>, IDeepCloneable<TextureAsset>
    {
        private static readonly MessageParser<TextureAsset> _parser = new MessageParser<TextureAsset>(() => new TextureAsset());
        private UnknownFieldSet _unknownFields;

        public const int HashFieldNumber = 1;
        private string hash_ = "";

        public const int TextureFieldNumber = 2;
        private Unity.Reflect.Model.TextureData texture_;

        public IData Model 
        {
            get => Texture;
            set => Texture = (Unity.Reflect.Model.TextureData)value;
        }

        /// <summary>
        /// No size check or exception translation happens here; RPC failures propagate as they are.
        /// </summary>
        public Task SendAsync(SendAssetContext context) =>
            context.Client.SendTextureAsync(this, context.Metadata).ResponseAsync;

        [DebuggerNonUserCode]
        public static MessageParser<TextureAsset> Parser => _parser;

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor => ServiceModelsDeprecatedReflection.Descriptor.MessageTypes[4];

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        public TextureAsset()
        {
        }

        [DebuggerNonUserCode]
        public TextureAsset(TextureAsset other) : this()
        {
            hash_ = other.hash_;
            // The texture is cloned, so the copy does not share the payload object.
            texture_ = other.texture_ != null ? other.texture_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public TextureAsset Clone() => new TextureAsset(this);

        [DebuggerNonUserCode]
        public string Hash
        {
            get => hash_;
            set => hash_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        [DebuggerNonUserCode]
        public Unity.Reflect.Model.TextureData Texture
        {
            get => texture_;
            set => texture_ = value;
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other) => Equals(other as TextureAsset);

        [DebuggerNonUserCode]
        public bool Equals(TextureAsset other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (Hash != other.Hash)
                return false;
            if (!object.Equals(Texture, other.Texture))
                return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Hash.Length != 0)
                hash ^= Hash.GetHashCode();
            if (texture_ != null)
                hash ^= Texture.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (Hash.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Hash);
            }
            if (texture_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Texture);
            }
            if (_unknownFields != null)
                _unknownFields.WriteTo(output);
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (Hash.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(Hash);
            // Tag byte plus length prefix plus the encoded texture message.
            if (texture_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(Texture);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(TextureAsset other)
        {
            if (other == null)
                return;
            if (other.Hash.Length != 0)
                Hash = other.Hash;
            if (other.texture_ != null)
            {
                // Allocates an empty texture before merging, so fields set only on this side are
                // kept.
                if (texture_ == null)
                    Texture = new Unity.Reflect.Model.TextureData();
                Texture.MergeFrom(other.Texture);
            }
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
                        Hash = input.ReadString();
                        break;
                    case 18:
                        if (texture_ == null)
                            Texture = new Unity.Reflect.Model.TextureData();
                        // Field 2 appearing again merges into the existing texture.
                        input.ReadMessage(Texture);
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// ObjectInstanceAsset reverses the field order of the other three: the instance is field 1 and
    /// the hash is field 2, so their wire tags are swapped compared with the other asset classes.
    /// </summary>
    internal sealed class ObjectInstanceAsset : IAsset, IMessage<ObjectInstanceAsset>, IEquatable<ObjectInstanceAsset>, IDeepCloneable<ObjectInstanceAsset>
    {
        private static readonly MessageParser<ObjectInstanceAsset> _parser = new MessageParser<ObjectInstanceAsset>(() => new ObjectInstanceAsset());
        private UnknownFieldSet _unknownFields;

        public const int InstanceFieldNumber = 1;
        /// <summary>
        /// Null means field 1 is absent; it is written with tag 10.
        /// </summary>
        private Unity.Reflect.Model.ObjectDataInstance instance_;

        public const int HashFieldNumber = 2;
        private string hash_ = "";

        public IData Model 
        {
            get => Instance;
            // The cast throws InvalidCastException for an IData that is not ObjectDataInstance.
            set => Instance = (Unity.Reflect.Model.ObjectDataInstance)value;
        }

        /// <summary>
        /// A single unary send whose errors propagate unchanged.
        /// </summary>
        public Task SendAsync(SendAssetContext context) =>
            context.Client.SendObjectInstanceAsync(this, context.Metadata).ResponseAsync;

        [DebuggerNonUserCode]
        public static MessageParser<ObjectInstanceAsset> Parser => _parser;

        /// <summary>
        /// The index must stay aligned with this message's position in its file descriptor.
        /// </summary>
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor => ServiceModelsDeprecatedReflection.Descriptor.MessageTypes[8];

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        public ObjectInstanceAsset()
        {
        }

        [DebuggerNonUserCode]
        public ObjectInstanceAsset(ObjectInstanceAsset other) : this()
        {
            // Copies the instance deeply and the hash by reference, in field-number order.
            instance_ = other.instance_ != null ? other.instance_.Clone() : null;
            hash_ = other.hash_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public ObjectInstanceAsset Clone() => new ObjectInstanceAsset(this);

        [DebuggerNonUserCode]
        public Unity.Reflect.Model.ObjectDataInstance Instance
        {
            get => instance_;
            set => instance_ = value;
        }

        [DebuggerNonUserCode]
        public string Hash
        {
            get => hash_;
            set => hash_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other) => Equals(other as ObjectInstanceAsset);

        [DebuggerNonUserCode]
        public bool Equals(ObjectInstanceAsset other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (!object.Equals(Instance, other.Instance))
                return false;
            if (Hash != other.Hash)
                return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (instance_ != null)
                hash ^= Instance.GetHashCode();
            if (Hash.Length != 0)
                hash ^= Hash.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Written in field-number order: the instance (field 1, tag 10) comes before the hash
            // (field 2, tag 18).
            if (instance_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Instance);
            }
            if (Hash.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Hash);
            }
            if (_unknownFields != null)
                _unknownFields.WriteTo(output);
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // Sizes follow the same tag-byte-plus-length rule as the other classes, only in the
            // opposite field order.
            if (instance_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(Instance);
            if (Hash.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(Hash);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(ObjectInstanceAsset other)
        {
            if (other == null)
                return;
            // A set instance is merged into any existing one, and the hash is copied only when it
            // is non-empty.
            if (other.instance_ != null)
            {
                if (instance_ == null)
                    Instance = new Unity.Reflect.Model.ObjectDataInstance();
                Instance.MergeFrom(other.Instance);
            }
            if (other.Hash.Length != 0)
                Hash = other.Hash;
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
                    // Here tag 10 is the instance message, not the hash as in the other three
                    // classes.
                    case 10:
                        if (instance_ == null)
                            Instance = new Unity.Reflect.Model.ObjectDataInstance();
                        input.ReadMessage(Instance);
                        break;
                    case 18:
                        // Tag 18 carries the hash string for this type.
                        Hash = input.ReadString();
                        break;
                    default:
                        // Unrecognized tags are kept so they are written back out by WriteTo.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }
}
