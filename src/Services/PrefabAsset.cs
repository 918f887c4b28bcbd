/*
 * PrefabAsset is a protobuf message pairing a string hash (field 1) with a PrefabData payload
 * (field 2), and it also implements Internal.IAsset. Through IAsset, Model exposes the payload as
 * IData. SendAsync always throws, so this asset can be stored and serialized but not sent through
 * that interface. The remaining members follow the Google.Protobuf message contract. Unlike the
 * byte hashes in SourceAssetInfo and SendAssetRequest, the hash here is a string, serialized as
 * UTF-8.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Unity.Reflect;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Utils;

namespace Unity.Reflect.Services
{
    internal sealed class PrefabAsset : Internal.IAsset, IMessage<PrefabAsset>, IEquatable<PrefabAsset>, IDeepCloneable<PrefabAsset>
    {
        private static readonly MessageParser<PrefabAsset> _parser = new MessageParser<PrefabAsset>(() => new PrefabAsset());
        private UnknownFieldSet _unknownFields;

        public const int HashFieldNumber = 1;
        private string hash_ = "";

        public const int PrefabFieldNumber = 2;
        private PrefabData prefab_;

        /// <summary>
        /// The setter casts, so a non-PrefabData value throws InvalidCastException, while null
        /// passes through and clears the payload.
        /// </summary>
        public IData Model { get => Prefab; set => Prefab = (PrefabData)value; }

        public Task SendAsync(SendAssetContext sendAssetContext)
        {
            // The exception is thrown at the call itself, not through a faulted Task, so it
            // surfaces before any await.
            throw new NotSupportedException("This asset cannot be sent");
        }

        [DebuggerNonUserCode]
        public static MessageParser<PrefabAsset> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 8 must match this message's position in the ServiceModelsReflection file
            // descriptor.
            get { return ServiceModelsReflection.Descriptor.MessageTypes[8]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public PrefabAsset()
        {
        }

        [DebuggerNonUserCode]
        public PrefabAsset(PrefabAsset other) : this()
        {
            hash_ = other.hash_;
            // The payload is deep-cloned; strings are immutable and can be shared.
            prefab_ = other.prefab_ != null ? other.prefab_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public PrefabAsset Clone()
        {
            return new PrefabAsset(this);
        }

        [DebuggerNonUserCode]
        public string Hash
        {
            get { return hash_; }
            // Null is rejected, while the empty string is the default and is never serialized.
            set { hash_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        public PrefabData Prefab
        {
            get { return prefab_; }
            set { prefab_ = value; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as PrefabAsset);
        }

        [DebuggerNonUserCode]
        public bool Equals(PrefabAsset other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Hash != other.Hash) return false;
            // object.Equals handles a null payload on either side and otherwise compares payloads
            // by content.
            if (!object.Equals(Prefab, other.Prefab)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Hash.Length != 0) hash ^= Hash.GetHashCode();
            // The null check uses the field so an absent payload adds nothing, in line with
            // Equals.
            if (prefab_ != null) hash ^= Prefab.GetHashCode();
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
            if (Hash.Length != 0)
            {
                // Tag 10 is field 1 as length-delimited, which strings use.
                output.WriteRawTag(10);
                output.WriteString(Hash);
            }
            if (prefab_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Prefab);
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
                // ComputeStringSize counts the UTF-8 byte length plus its length prefix, not the
                // character count.
                size += 1 + CodedOutputStream.ComputeStringSize(Hash);
            }
            if (prefab_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Prefab);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(PrefabAsset other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Hash.Length != 0)
            {
                Hash = other.Hash;
            }
            // An existing payload is merged into; one is created only when this side has none.
            if (other.prefab_ != null)
            {
                if (prefab_ == null)
                {
                    Prefab = new PrefabData();
                }
                Prefab.MergeFrom(other.Prefab);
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
                        // ReadString decodes UTF-8, and a later occurrence of the field replaces
                        // an earlier one.
                        Hash = input.ReadString();
                        break;
                    }
                    case 18:
                    {
                        // Repeated occurrences of field 2 merge into the same PrefabData.
                        if (prefab_ == null)
                        {
                            Prefab = new PrefabData();
                        }
                        input.ReadMessage(Prefab);
                        break;
                    }
                }
            }
        }
    }
}
