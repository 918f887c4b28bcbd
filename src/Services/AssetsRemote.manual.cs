/*
 * SendAssetRequest is a protobuf message carrying an Asset sub-message as field 1 and, as field 2,
 * the MD5 hash of the data it was built from. FromData fills both from one IData: Asset.FromData
 * converts the data, and InternalUtils.PersistentHash yields a hash string that MD5Hash turns into
 * bytes. The rest implements the Google.Protobuf message contract. Because Asset is a nested
 * message, cloning deep-copies it, and merging combines it field by field instead of replacing it.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;
using Unity.Reflect.Internal;
using Unity.Reflect.Utils;

namespace Unity.Reflect.Services
{
    internal sealed class SendAssetRequest : IMessage<SendAssetRequest>, IEquatable<SendAssetRequest>, IDeepCloneable<SendAssetRequest>
    {
        /// <summary>
        /// Parsing through this parser starts each time from a new empty request.
        /// </summary>
        private static readonly MessageParser<SendAssetRequest> _parser = new MessageParser<SendAssetRequest>(() => new SendAssetRequest());
        private UnknownFieldSet _unknownFields;

        public const int AssetFieldNumber = 1;
        /// <summary>
        /// Null means the field is absent; there is no default instance.
        /// </summary>
        private Asset asset_;

        public const int HashFieldNumber = 2;
        private ByteString hash_ = ByteString.Empty;

        /// <summary>
        /// The asset and the hash are computed independently from the same data, so the hash
        /// describes the source data rather than the converted Asset.
        /// </summary>
        public static SendAssetRequest FromData(IData data)
        {
            return new SendAssetRequest
            {
                Asset = Asset.FromData(data),
                Hash = ByteString.CopyFrom(new MD5Hash(InternalUtils.PersistentHash(data)).ToByteArray())
            };
        }

        [DebuggerNonUserCode]
        public static MessageParser<SendAssetRequest> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 24 must match this message's position in the ServiceModelsReflection file
            // descriptor.
            get { return ServiceModelsReflection.Descriptor.MessageTypes[24]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public SendAssetRequest()
        {
        }

        [DebuggerNonUserCode]
        public SendAssetRequest(SendAssetRequest other) : this()
        {
            // The nested Asset is deep-cloned so the copy can be changed without affecting the
            // original, while the immutable ByteString is shared.
            asset_ = other.asset_ != null ? other.asset_.Clone() : null;
            hash_ = other.hash_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public SendAssetRequest Clone()
        {
            return new SendAssetRequest(this);
        }

        [DebuggerNonUserCode]
        public Asset Asset
        {
            get { return asset_; }
            // Unlike Hash, this accepts null, which removes the field from the serialized output.
            set { asset_ = value; }
        }

        [DebuggerNonUserCode]
        public ByteString Hash
        {
            get { return hash_; }
            set { hash_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as SendAssetRequest);
        }

        [DebuggerNonUserCode]
        public bool Equals(SendAssetRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // object.Equals treats two nulls as equal and otherwise defers to Asset.Equals, so
            // assets are compared by content.
            if (!object.Equals(Asset, other.Asset)) return false;
            if (Hash != other.Hash) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Skipping a null asset keeps the hash consistent with Equals when the field is
            // absent.
            if (asset_ != null) hash ^= Asset.GetHashCode();
            if (Hash.Length != 0) hash ^= Hash.GetHashCode();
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
            if (asset_ != null)
            {
                // Tag 10 is field 1 as length-delimited; WriteMessage writes the asset's size
                // before its bytes.
                output.WriteRawTag(10);
                output.WriteMessage(Asset);
            }
            if (Hash.Length != 0)
            {
                // Tag 18 is field 2, also length-delimited.
                output.WriteRawTag(18);
                output.WriteBytes(Hash);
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
            if (asset_ != null)
            {
                // ComputeMessageSize already includes the length prefix, so only the one-byte tag
                // is added.
                size += 1 + CodedOutputStream.ComputeMessageSize(Asset);
            }
            if (Hash.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeBytesSize(Hash);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(SendAssetRequest other)
        {
            if (other == null)
            {
                return;
            }
            // An existing asset is merged into rather than replaced; an empty one is created first
            // when absent.
            if (other.asset_ != null)
            {
                if (asset_ == null)
                {
                    Asset = new Asset();
                }
                Asset.MergeFrom(other.Asset);
            }
            if (other.Hash.Length != 0)
            {
                Hash = other.Hash;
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
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                    {
                        // If field 1 appears several times in the input, each occurrence merges
                        // into the same Asset instance.
                        if (asset_ == null)
                        {
                            Asset = new Asset();
                        }
                        input.ReadMessage(Asset);
                        break;
                    }
                    case 18:
                    {
                        // A later occurrence of the hash replaces an earlier one.
                        Hash = input.ReadBytes();
                        break;
                    }
                }
            }
        }
    }
}
