/*
 * Carries two repeated lists, changed manifest entries and removed asset keys, and implements the
 * Google.Protobuf IMessage contract over them. The lists are readonly RepeatedField instances
 * created with the object, so they are never null. Callers fill them through the ModifiedEntries
 * and RemovedKeys getters rather than by assignment. Each list pairs with a static FieldCodec that
 * carries its wire tag and element parser. WriteTo, CalculateSize and MergeFrom(CodedInputStream)
 * all go through these codecs, so the three agree, and unrecognised tags are kept in
 * _unknownFields and written after the known fields.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Unity.Reflect.Services
{
    /// <summary>
    ///  Provide optimized assets back to syncnode that requests it.
    /// </summary>
    internal sealed class RemoteAssetProcessingResponse : IMessage<RemoteAssetProcessingResponse>
    {
        /// <summary>
        /// Shared parser whose factory yields an empty response for ParseFrom to fill through
        /// MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<RemoteAssetProcessingResponse> _parser = new Google.Protobuf.MessageParser<RemoteAssetProcessingResponse>(() => new RemoteAssetProcessingResponse());
        private UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "modifiedEntries" field.</summary>
        public const int ModifiedEntriesFieldNumber = 1;
        /// <summary>
        /// Tag 10 is (1 &lt;&lt; 3) | 2: field 1, length-delimited. The codec writes this tag
        /// before every element and parses elements with SessionManifestEntryData.Parser.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<global::Unity.Reflect.Model.SessionManifestEntryData> _repeated_modifiedEntries_codec
            = Google.Protobuf.FieldCodec.ForMessage(10, global::Unity.Reflect.Model.SessionManifestEntryData.Parser);
        private readonly Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.SessionManifestEntryData> modifiedEntries_ = new Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.SessionManifestEntryData>();

        /// <summary>Field number for the "removedKeys" field.</summary>
        public const int RemovedKeysFieldNumber = 2;
        /// <summary>
        /// Tag 18 is (2 &lt;&lt; 3) | 2 for field 2, and it must match the case 18 branch in
        /// MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<global::Unity.Reflect.Model.AssetKeyData> _repeated_removedKeys_codec
            = Google.Protobuf.FieldCodec.ForMessage(18, global::Unity.Reflect.Model.AssetKeyData.Parser);
        private readonly Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.AssetKeyData> removedKeys_ = new Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.AssetKeyData>();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.MessageParser<RemoteAssetProcessingResponse> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return global::Unity.Reflect.Services.RemoteSessionServiceReflection.Descriptor.MessageTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RemoteAssetProcessingResponse() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RemoteAssetProcessingResponse(RemoteAssetProcessingResponse other) : this() {
            // Readonly fields can still be assigned here because this is a constructor;
            // RepeatedField.Clone clones each message element, so the new response shares no
            // entries with the source.
            modifiedEntries_ = other.modifiedEntries_.Clone();
            removedKeys_ = other.removedKeys_.Clone();
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RemoteAssetProcessingResponse Clone() {
            return new RemoteAssetProcessingResponse(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.SessionManifestEntryData> ModifiedEntries {
            // No setter: the list object is fixed for the message's lifetime, so its contents are
            // changed with methods such as Add and Clear.
            get { return modifiedEntries_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.AssetKeyData> RemovedKeys {
            get { return removedKeys_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as RemoteAssetProcessingResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(RemoteAssetProcessingResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // RepeatedField equality compares counts and then elements in order, so the same
            // entries in a different order make two responses unequal.
            if(!modifiedEntries_.Equals(other.modifiedEntries_)) return false;
            if(!removedKeys_.Equals(other.removedKeys_)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            // The lists are never null, so unlike single sub-message fields they are hashed
            // without a null check.
            hash ^= modifiedEntries_.GetHashCode();
            hash ^= removedKeys_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            // An empty list writes nothing; otherwise each element is emitted as its own record of
            // tag, length prefix and body.
            modifiedEntries_.WriteTo(output, _repeated_modifiedEntries_codec);
            removedKeys_.WriteTo(output, _repeated_removedKeys_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            // Mirrors WriteTo field by field with the same codecs, so the count matches the bytes
            // WriteTo produces.
            size += modifiedEntries_.CalculateSize(_repeated_modifiedEntries_codec);
            size += removedKeys_.CalculateSize(_repeated_removedKeys_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(RemoteAssetProcessingResponse other) {
            if (other == null) {
                return;
            }
            // Appends rather than replaces: merging a response with two removed keys into one with
            // three yields five, duplicates included.
            modifiedEntries_.Add(other.modifiedEntries_);
            removedKeys_.Add(other.removedKeys_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            // The loop ends when ReadTag returns 0 at the end of the input.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // Each occurrence of tag 10 adds one entry, so entries spread across the
                        // stream are gathered in the order they are read.
                        modifiedEntries_.AddEntriesFrom(input, _repeated_modifiedEntries_codec);
                        break;
                    }
                    case 18: {
                        removedKeys_.AddEntriesFrom(input, _repeated_removedKeys_codec);
                        break;
                    }
                }
            }
        }
    }
}
