/*
 * Defines a protobuf request with two optional sub-messages (a session context and a sync node
 * id), two repeated lists (instance ids and partial manifests) and one storage-root string, and
 * implements Google.Protobuf's IMessage contract over them. The sub-messages are null until set,
 * the lists are readonly and never null, and the string starts as "" and refuses null. Every
 * member that copies, compares, hashes, sizes, writes or merges handles these three kinds
 * consistently: a null sub-message, an empty list and an empty string are all left off the wire.
 * Parsing runs through the static Parser into MergeFrom(CodedInputStream), and unrecognised tags
 * are kept and rewritten last.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;

namespace Unity.Reflect.Services
{
    /// <summary>
    ///  Send an cluster node intermediate representation of hlod nodes to create a remote part of the cluster node intermediate representation
    /// </summary>
    internal sealed class RemoteNodeProcessingRequest : IMessage<RemoteNodeProcessingRequest>
    {
        /// <summary>
        /// Shared parser; its factory yields an empty request that MergeFrom(CodedInputStream) then
        /// fills.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<RemoteNodeProcessingRequest> _parser = new Google.Protobuf.MessageParser<RemoteNodeProcessingRequest>(() => new RemoteNodeProcessingRequest());
        private UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "session" field.</summary>
        public const int SessionFieldNumber = 1;
        /// <summary>
        /// Null means unset. The setter stores the given reference without copying or null-checking
        /// it, so a caller that later mutates that object also changes this request.
        /// </summary>
        private Unity.Reflect.Model.SessionContextData session_;

        /// <summary>Field number for the "syncNodeId" field.</summary>
        public const int SyncNodeIdFieldNumber = 2;
        /// <summary>
        /// Handled like session_ throughout: null until set, cloned on copy, merged into rather
        /// than replaced, and written as tag 18 only when present.
        /// </summary>
        private Unity.Reflect.Model.IdData syncNodeId_;

        /// <summary>Field number for the "hlodInstanceIds" field.</summary>
        public const int HlodInstanceIdsFieldNumber = 3;
        /// <summary>
        /// Tag 26 is (3 &lt;&lt; 3) | 2: field 3, length-delimited, written once per id.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<global::Unity.Reflect.Model.IdData> _repeated_hlodInstanceIds_codec
            = Google.Protobuf.FieldCodec.ForMessage(26, global::Unity.Reflect.Model.IdData.Parser);
        private readonly Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.IdData> hlodInstanceIds_ = new Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.IdData>();

        /// <summary>Field number for the "relatedPartialManifests" field.</summary>
        public const int RelatedPartialManifestsFieldNumber = 4;
        /// <summary>
        /// Tag 34 is (4 &lt;&lt; 3) | 2 for field 4, and each manifest is parsed with
        /// SessionManifestData.Parser.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<global::Unity.Reflect.Model.SessionManifestData> _repeated_relatedPartialManifests_codec
            = Google.Protobuf.FieldCodec.ForMessage(34, global::Unity.Reflect.Model.SessionManifestData.Parser);
        private readonly Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.SessionManifestData> relatedPartialManifests_ = new Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.SessionManifestData>();

        /// <summary>Field number for the "intermediateStorageRoot" field.</summary>
        public const int IntermediateStorageRootFieldNumber = 5;
        /// <summary>
        /// Starts as "" rather than null, so the Length checks elsewhere need no null guard; the
        /// setter keeps that rule.
        /// </summary>
        private string intermediateStorageRoot_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.MessageParser<RemoteNodeProcessingRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Resolves by position, taking entry 2 of the service descriptor's message types, so
            // this class is tied to whichever message sits third in that list.
            get { return global::Unity.Reflect.Services.RemoteSessionServiceReflection.Descriptor.MessageTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RemoteNodeProcessingRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RemoteNodeProcessingRequest(RemoteNodeProcessingRequest other) : this() {
            // Each set sub-message is cloned so the copy can be changed without touching the
            // source; unset ones stay null.
            session_ = other.session_ != null ? other.session_.Clone() : null;
            syncNodeId_ = other.syncNodeId_ != null ? other.syncNodeId_.Clone() : null;
            hlodInstanceIds_ = other.hlodInstanceIds_.Clone();
            relatedPartialManifests_ = other.relatedPartialManifests_.Clone();
            // Strings are immutable, so sharing the reference is enough here.
            intermediateStorageRoot_ = other.intermediateStorageRoot_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RemoteNodeProcessingRequest Clone() {
            return new RemoteNodeProcessingRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Unity.Reflect.Model.SessionContextData Session {
            get { return session_; }
            set {
                this.session_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Unity.Reflect.Model.IdData SyncNodeId {
            get { return syncNodeId_; }
            set {
                this.syncNodeId_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.IdData> HlodInstanceIds {
            get { return hlodInstanceIds_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Model.SessionManifestData> RelatedPartialManifests {
            get { return relatedPartialManifests_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string IntermediateStorageRoot {
            get { return intermediateStorageRoot_; }
            set {
                // CheckNotNull throws ArgumentNullException on null, so the root can be set to ""
                // but never to null.
                intermediateStorageRoot_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as RemoteNodeProcessingRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(RemoteNodeProcessingRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!object.Equals(Session, other.Session)) return false;
            if (!object.Equals(SyncNodeId, other.SyncNodeId)) return false;
            if(!hlodInstanceIds_.Equals(other.hlodInstanceIds_)) return false;
            if(!relatedPartialManifests_.Equals(other.relatedPartialManifests_)) return false;
            // Ordinal comparison through the string != operator; two empty roots are equal.
            if (IntermediateStorageRoot != other.IntermediateStorageRoot) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            if (session_ != null) hash ^= Session.GetHashCode();
            if (syncNodeId_ != null) hash ^= SyncNodeId.GetHashCode();
            hash ^= hlodInstanceIds_.GetHashCode();
            hash ^= relatedPartialManifests_.GetHashCode();
            // An empty root is skipped, in line with an empty string being this field's unset
            // state.
            if (IntermediateStorageRoot.Length != 0) hash ^= IntermediateStorageRoot.GetHashCode();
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
            if (session_ != null) {
                output.WriteRawTag(10);
                output.WriteMessage(Session);
            }
            if (syncNodeId_ != null) {
                output.WriteRawTag(18);
                output.WriteMessage(SyncNodeId);
            }
            // The repeated fields go out between the single sub-messages and the string, which
            // keeps the output in field-number order from 1 to 5.
            hlodInstanceIds_.WriteTo(output, _repeated_hlodInstanceIds_codec);
            relatedPartialManifests_.WriteTo(output, _repeated_relatedPartialManifests_codec);
            // Tag 42 is (5 << 3) | 2: field 5, a length-delimited UTF-8 string. An empty root is
            // not written, so a reader cannot tell it apart from one that was never set.
            if (IntermediateStorageRoot.Length != 0) {
                output.WriteRawTag(42);
                output.WriteString(IntermediateStorageRoot);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            if (session_ != null) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Session);
            }
            if (syncNodeId_ != null) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(SyncNodeId);
            }
            size += hlodInstanceIds_.CalculateSize(_repeated_hlodInstanceIds_codec);
            size += relatedPartialManifests_.CalculateSize(_repeated_relatedPartialManifests_codec);
            if (IntermediateStorageRoot.Length != 0) {
                // One tag byte plus ComputeStringSize, which counts the length prefix and the
                // UTF-8 bytes, so a 10-character ASCII root adds 1 + 1 + 10 = 12.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(IntermediateStorageRoot);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(RemoteNodeProcessingRequest other) {
            if (other == null) {
                return;
            }
            if (other.session_ != null) {
                // Merging into an unset field first creates an empty sub-message, so the other's
                // data is copied into a new object instead of sharing its reference.
                if (session_ == null) {
                    Session = new global::Unity.Reflect.Model.SessionContextData();
                }
                Session.MergeFrom(other.Session);
            }
            if (other.syncNodeId_ != null) {
                if (syncNodeId_ == null) {
                    SyncNodeId = new global::Unity.Reflect.Model.IdData();
                }
                SyncNodeId.MergeFrom(other.SyncNodeId);
            }
            // Both lists are appended to, never replaced: merging two ids into three gives five.
            hlodInstanceIds_.Add(other.hlodInstanceIds_);
            relatedPartialManifests_.Add(other.relatedPartialManifests_);
            // Only a non-empty root overwrites this one, so a merge cannot clear a root that is
            // already set.
            if (other.IntermediateStorageRoot.Length != 0) {
                IntermediateStorageRoot = other.IntermediateStorageRoot;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // A repeated field 1 in the stream merges into the existing session rather
                        // than replacing it.
                        if (session_ == null) {
                            Session = new global::Unity.Reflect.Model.SessionContextData();
                        }
                        input.ReadMessage(Session);
                        break;
                    }
                    case 18: {
                        if (syncNodeId_ == null) {
                            SyncNodeId = new global::Unity.Reflect.Model.IdData();
                        }
                        input.ReadMessage(SyncNodeId);
                        break;
                    }
                    case 26: {
                        // Each occurrence of tag 26 adds one id, in the order read.
                        hlodInstanceIds_.AddEntriesFrom(input, _repeated_hlodInstanceIds_codec);
                        break;
                    }
                    case 34: {
                        relatedPartialManifests_.AddEntriesFrom(input, _repeated_relatedPartialManifests_codec);
                        break;
                    }
                    case 42: {
                        // A later tag 42 in the same stream replaces the earlier value, so the
                        // last one wins; ReadString decodes the UTF-8 bytes.
                        IntermediateStorageRoot = input.ReadString();
                        break;
                    }
                }
            }
        }
    }
}
