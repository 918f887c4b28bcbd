/*
 * SourceAssetInfo is a protobuf message holding an asset's MD5 hash and its type. The type is
 * stored twice: once as the obsolete enum field 2, and once as field 3, an int carrying an
 * Asset.ContentOneofCase value. The AssetType property reconciles the two. Reads prefer the int
 * and fall back to the enum shifted by one, while writes fill both. FromModel builds an instance
 * from an IData model, hashing it with InternalUtils.PersistentHash unless a hash string is
 * supplied. The remaining members implement the Google.Protobuf message contract, driven by wire
 * tags 10, 16 and 24.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Utils;

namespace Unity.Reflect.Services
{
    internal sealed class SourceAssetInfo : IMessage<SourceAssetInfo>, IEquatable<SourceAssetInfo>, IDeepCloneable<SourceAssetInfo>
    {
        /// <summary>
        /// Each parse gets a fresh instance from this factory.
        /// </summary>
        private static readonly MessageParser<SourceAssetInfo> _parser = new MessageParser<SourceAssetInfo>(() => new SourceAssetInfo());
        /// <summary>
        /// Holds fields read with tags this class does not recognise, so they are written back out
        /// unchanged.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        public const int HashFieldNumber = 1;
        private ByteString hash_ = ByteString.Empty;

        public const int AssetTypeDeprecatedFieldNumber = 2;
        private Model.AssetType assetTypeDeprecated_;

        public const int AssetTypeIndexFieldNumber = 3;
        private int assetTypeIndex_;

#pragma warning disable 612
        public Asset.ContentOneofCase AssetType
        {
            // A non-zero index is returned directly. Otherwise the enum is shifted by one: enum
            // value 2 with index 0 reads as case 3. A fresh message, with both fields zero,
            // therefore reads as case 1.
            get { return AssetTypeIndex != 0 ? (Asset.ContentOneofCase) AssetTypeIndex : (Asset.ContentOneofCase) (((int) AssetTypeDeprecated) + 1); }
            set
            {
                // Cases up to 5 map to enum value minus one, so case 3 stores 2. Case 6 and above
                // have no enum counterpart and store -1, as does case 0.
                var enumValue = ((int) value <= 5) ? (int) value - 1 : -1;
                AssetTypeDeprecated = (Model.AssetType) enumValue;
                // Storing the raw case keeps reads exact even when the enum got -1. For example,
                // case 7 reads back as 7 because the index is non-zero.
                AssetTypeIndex = (int) value;
            }
        }
#pragma warning restore 612
        public static SourceAssetInfo FromModel(IData model, string hash)
        {
            // The descriptor is found from the model's runtime type, and its AssetTypeEnum
            // supplies the oneof case.
            var syncModelDescriptor = SyncModelDescriptorAttribute.FromModelDataType(model.GetType());

            // The hex-style hash string is parsed by MD5Hash and its bytes are copied into an
            // immutable ByteString.
            return new SourceAssetInfo
            {
                Hash = ByteString.CopyFrom(new MD5Hash(hash).ToByteArray()),
                AssetType = syncModelDescriptor.AssetTypeEnum,
            };
        }

        public static SourceAssetInfo FromModel(IData model)
        {
            return FromModel(model, InternalUtils.PersistentHash(model));
        }

        [DebuggerNonUserCode]
        public static MessageParser<SourceAssetInfo> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 0 must match this message's position in the ServiceModelsReflection file
            // descriptor.
            get { return ServiceModelsReflection.Descriptor.MessageTypes[0]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public SourceAssetInfo()
        {
        }

        [DebuggerNonUserCode]
        public SourceAssetInfo(SourceAssetInfo other) : this()
        {
            hash_ = other.hash_;
            assetTypeDeprecated_ = other.assetTypeDeprecated_;
            assetTypeIndex_ = other.assetTypeIndex_;
            // ByteString is immutable, so the hash can be shared; only the unknown fields are
            // cloned.
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public SourceAssetInfo Clone()
        {
            return new SourceAssetInfo(this);
        }

        [DebuggerNonUserCode]
        public ByteString Hash
        {
            get { return hash_; }
            // Null throws ArgumentNullException, while an empty ByteString is the default and is
            // allowed.
            set { hash_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [Obsolete]
        [DebuggerNonUserCode]
        public Model.AssetType AssetTypeDeprecated
        {
            get { return assetTypeDeprecated_; }
            set { assetTypeDeprecated_ = value; }
        }

        [DebuggerNonUserCode]
        public int AssetTypeIndex
        {
            get { return assetTypeIndex_; }
            set { assetTypeIndex_ = value; }
        }

#pragma warning disable 612
        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as SourceAssetInfo);
        }

        [DebuggerNonUserCode]
        public bool Equals(SourceAssetInfo other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // ByteString equality compares contents, not references.
            if (Hash != other.Hash) return false;
            if (AssetTypeDeprecated != other.AssetTypeDeprecated) return false;
            if (AssetTypeIndex != other.AssetTypeIndex) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Fields at their default are skipped, matching WriteTo, so equal messages hash
            // equally.
            if (Hash.Length != 0) hash ^= Hash.GetHashCode();
            if (AssetTypeDeprecated != 0) hash ^= AssetTypeDeprecated.GetHashCode();
            if (AssetTypeIndex != 0) hash ^= AssetTypeIndex.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Tag 10 is field 1 with length-delimited wire type (1<<3|2), and default values are
            // not written at all.
            if (Hash.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteBytes(Hash);
            }
            // A stored -1 is non-zero, so it is written; as a varint a negative value takes ten
            // bytes.
            if (AssetTypeDeprecated != 0)
            {
                output.WriteRawTag(16);
                output.WriteEnum((int) AssetTypeDeprecated);
            }
            if (AssetTypeIndex != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(AssetTypeIndex);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (Hash.Length != 0)
            {
                // Each tag here fits in one byte, hence the added 1.
                size += 1 + CodedOutputStream.ComputeBytesSize(Hash);
            }
            if (AssetTypeDeprecated != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int) AssetTypeDeprecated);
            }
            if (AssetTypeIndex != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(AssetTypeIndex);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(SourceAssetInfo other)
        {
            if (other == null)
            {
                return;
            }
            // Only non-default fields overwrite, so a merge can never reset a field back to zero
            // or empty.
            if (other.Hash.Length != 0)
            {
                Hash = other.Hash;
            }
            if (other.AssetTypeDeprecated != 0)
            {
                AssetTypeDeprecated = other.AssetTypeDeprecated;
            }
            if (other.AssetTypeIndex != 0)
            {
                AssetTypeIndex = other.AssetTypeIndex;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Unrecognised tags, including known field numbers with an unexpected wire
                    // type, are kept in _unknownFields.
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                    {
                        Hash = input.ReadBytes();
                        break;
                    }
                    case 16:
                    {
                        // The cast accepts any integer, so values outside the enum's declared
                        // members are kept as they are.
                        AssetTypeDeprecated = (Model.AssetType) input.ReadEnum();
                        break;
                    }
                    case 24:
                    {
                        AssetTypeIndex = input.ReadInt32();
                        break;
                    }
                }
            }
        }
#pragma warning restore 612
    }
}
