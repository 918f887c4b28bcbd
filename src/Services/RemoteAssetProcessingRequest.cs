/*
 * Holds a two-field protobuf message that pairs a session context with a source asset description,
 * and implements the Google.Protobuf IMessage contract directly. Both fields are sub-messages that
 * stay null until set. Every member that touches them (copy, equality, hashing, sizing, writing,
 * merging) skips a null field, so an unset field never reaches the wire. Parsing goes through the
 * static Parser, which builds an empty instance and feeds it to MergeFrom(CodedInputStream). Tags
 * it does not recognise are kept in _unknownFields and written back out by WriteTo, so they
 * survive a read followed by a rewrite.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Unity.Reflect.Services
{
    /// <summary>
    ///  This message is used to optimize and validate assets that come from a remote syncnode.
    ///  When an asset has finished downloading, it's sent to a cluster node to optimize it and to validate that it's supported.
    /// </summary>
    internal sealed class RemoteAssetProcessingRequest : IMessage<RemoteAssetProcessingRequest>
    {
        /// <summary>
        /// Shared by all parses; its factory returns a fresh empty request, which the parser then
        /// fills through MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<RemoteAssetProcessingRequest> _parser = new Google.Protobuf.MessageParser<RemoteAssetProcessingRequest>(() => new RemoteAssetProcessingRequest());
        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in, and every member checks for
        /// null before using it.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "session" field.</summary>
        public const int SessionFieldNumber = 1;
        /// <summary>
        /// Null means not set; the Session setter stores whatever reference it is given, including
        /// null, without copying it.
        /// </summary>
        private Unity.Reflect.Model.SessionContextData session_;

        /// <summary>Field number for the "asset" field.</summary>
        public const int AssetFieldNumber = 2;
        private SourceAssetInfo asset_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.MessageParser<RemoteAssetProcessingRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Resolves by position, taking entry 0 of the service descriptor's message types, so
            // this class is tied to whichever message sits first in that list.
            get { return global::Unity.Reflect.Services.RemoteSessionServiceReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RemoteAssetProcessingRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RemoteAssetProcessingRequest(RemoteAssetProcessingRequest other) : this() {
            // Deep copy: each set sub-message is cloned so that the copy and the source can change
            // independently; unset fields stay null.
            session_ = other.session_ != null ? other.session_.Clone() : null;
            asset_ = other.asset_ != null ? other.asset_.Clone() : null;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RemoteAssetProcessingRequest Clone() {
            return new RemoteAssetProcessingRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Unity.Reflect.Model.SessionContextData Session {
            get { return session_; }
            set {
                this.session_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public SourceAssetInfo Asset {
            get { return asset_; }
            set {
                this.asset_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as RemoteAssetProcessingRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(RemoteAssetProcessingRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // object.Equals treats two nulls as equal and a null against a value as unequal;
            // otherwise it defers to the sub-message's own Equals.
            if (!object.Equals(Session, other.Session)) return false;
            if (!object.Equals(Asset, other.Asset)) return false;
          // Unknown fields count too, so two requests with the same known fields but different
          // unrecognised tags are not equal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            // Starts at 1 and XORs in the hash of each set field; with nothing set and no unknown
            // fields, the result is 1.
            int hash = 1;
            if (session_ != null) hash ^= Session.GetHashCode();
            if (asset_ != null) hash ^= Asset.GetHashCode();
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
            // Field 1 is written as tag 10, which is (1 << 3) | 2: field number 1 with the
            // length-delimited wire type used for sub-messages.
            if (session_ != null) {
                output.WriteRawTag(10);
                output.WriteMessage(Session);
            }
            if (asset_ != null) {
                // Tag 18 is (2 << 3) | 2, field 2 length-delimited; fields go out in field-number
                // order, with unknown fields last.
                output.WriteRawTag(18);
                output.WriteMessage(Asset);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            if (session_ != null) {
                // The leading 1 is the one-byte tag, and ComputeMessageSize adds the length prefix
                // to the body, so a 20-byte Session counts as 1 + 1 + 20 = 22.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Session);
            }
            if (asset_ != null) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Asset);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(RemoteAssetProcessingRequest other) {
            if (other == null) {
                return;
            }
            if (other.session_ != null) {
                // Merging into an unset field first creates an empty sub-message, so the other's
                // values land in a new object rather than sharing the other's reference.
                if (session_ == null) {
                    Session = new global::Unity.Reflect.Model.SessionContextData();
                }
                Session.MergeFrom(other.Session);
            }
            if (other.asset_ != null) {
                if (asset_ == null) {
                    Asset = new SourceAssetInfo();
                }
                Asset.MergeFrom(other.Asset);
            }
            // Unknown fields from both sides are combined rather than replaced.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of the input or of the enclosing length-limited
            // message, and that ends the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Tags other than 10 and 18 are stored rather than dropped, so WriteTo can
                        // reproduce them.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // If field 1 appears more than once in the input, later occurrences merge
                        // into the same object instead of replacing it.
                        if (session_ == null) {
                            Session = new global::Unity.Reflect.Model.SessionContextData();
                        }
                        input.ReadMessage(Session);
                        break;
                    }
                    case 18: {
                        if (asset_ == null) {
                            Asset = new SourceAssetInfo();
                        }
                        input.ReadMessage(Asset);
                        break;
                    }
                }
            }
        }
    }
}
