/*
 * Holds one project task as a Google.Protobuf message with twelve numbered fields, and turns
 * itself into a sync model through SyncProjectTask. Data comes in by parsing a binary stream
 * (Parser, then MergeFrom(CodedInputStream)) or by setting properties. It goes out through
 * WriteTo, whose byte count CalculateSize must match exactly, or through ToSyncModel. Writing,
 * sizing, hashing and message-to-message merging all treat an empty string, a zero number or a
 * null nested message as "not set" and skip it. Tags the reader does not recognise are kept in an
 * unknown-field set and written back after the known fields, so a parse-then-write round trip
 * keeps them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;


namespace Unity.Reflect.Model
{

    /// <summary>The data representation for project tasks.</summary>
    internal sealed class ProjectTaskData : pb::IMessage<ProjectTaskData>, Internal.IData, Internal.IDataToSyncModel
    {
        /// <summary>
        /// Starts null and is only filled when MergeFrom(CodedInputStream) meets an unrecognised
        /// tag, or when a merge or clone brings unknown fields from another message. The methods
        /// below either test it for null or pass it to static UnknownFieldSet helpers.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        public ISyncModel ToSyncModel()
        {
            // Hands this instance to SyncProjectTask.FromData; the conversion rules live there,
            // not here.
            return SyncProjectTask.FromData(this);
        }

        /// <summary>Field number for the "version" field.</summary>
        public const int VersionFieldNumber = 1;
        /// <summary>
        /// Null means the field is absent; nested-message fields have no non-null default, unlike
        /// the string fields.
        /// </summary>
        private VersionData version_;

        /// <summary>Field number for the "id" field.</summary>
        public const int IdFieldNumber = 2;
        private IdData id_;

        /// <summary>Field number for the "name" field.</summary>
        public const int NameFieldNumber = 3;
        /// <summary>
        /// Strings start empty rather than null and their setters reject null, so code below reads
        /// Length without null checks.
        /// </summary>
        private string name_ = "";

        /// <summary>Field number for the "display_name" field.</summary>
        public const int DisplayNameFieldNumber = 4;
        private string displayName_ = "";

        /// <summary>Field number for the "parent_id" field.</summary>
        public const int ParentIdFieldNumber = 5;
        private IdData parentId_;

        /// <summary>Field number for the "task_type" field.</summary>
        public const int TaskTypeFieldNumber = 6;
        private string taskType_ = "";

        /// <summary>Field number for the "date_start" field.</summary>
        public const int DateStartFieldNumber = 7;
        /// <summary>
        /// A Timestamp is a nested message, so null means "no date". A present Timestamp at the
        /// epoch is still written, as an empty length-delimited message.
        /// </summary>
        private pb::WellKnownTypes.Timestamp dateStart_;

        /// <summary>Field number for the "date_end" field.</summary>
        public const int DateEndFieldNumber = 8;
        private pb::WellKnownTypes.Timestamp dateEnd_;

        /// <summary>Field number for the "cost" field.</summary>
        public const int CostFieldNumber = 9;
        /// <summary>
        /// Sent as a fixed 8-byte value, and never written while it equals 0.
        /// </summary>
        private double cost_;

        /// <summary>Field number for the "actual_date_start" field.</summary>
        public const int ActualDateStartFieldNumber = 10;
        private pb::WellKnownTypes.Timestamp actualDateStart_;

        /// <summary>Field number for the "actual_date_end" field.</summary>
        public const int ActualDateEndFieldNumber = 11;
        private pb::WellKnownTypes.Timestamp actualDateEnd_;

        /// <summary>Field number for the "task_index" field.</summary>
        public const int TaskIndexFieldNumber = 12;
        private int taskIndex_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ProjectTaskData()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ProjectTaskData(ProjectTaskData other) : this()
        {
            // Nested messages are cloned, so editing the copy's Version, Id, ParentId or dates
            // does not reach the source. Strings are shared because they are immutable, and
            // numbers are copied by value.
            version_ = other.version_ != null ? other.version_.Clone() : null;
            id_ = other.id_ != null ? other.id_.Clone() : null;
            name_ = other.name_;
            displayName_ = other.displayName_;
            parentId_ = other.parentId_ != null ? other.parentId_.Clone() : null;
            taskType_ = other.taskType_;
            dateStart_ = other.dateStart_ != null ? other.dateStart_.Clone() : null;
            dateEnd_ = other.dateEnd_ != null ? other.dateEnd_.Clone() : null;
            cost_ = other.cost_;
            actualDateStart_ = other.actualDateStart_ != null ? other.actualDateStart_.Clone() : null;
            actualDateEnd_ = other.actualDateEnd_ != null ? other.actualDateEnd_.Clone() : null;
            taskIndex_ = other.taskIndex_;
            // Unknown fields are copied too, so a clone serialises to the same bytes as its
            // source.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ProjectTaskData Clone()
        {
            // Delegates to the copy constructor, so the clone is deep for every nested message.
            return new ProjectTaskData(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public VersionData Version
        {
            get { return version_; }
            set
            {
                // Accepts null without a check, which clears the field; the string setters below
                // behave differently.
                version_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public IdData Id
        {
            get { return id_; }
            set
            {
                id_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Name
        {
            get { return name_; }
            set
            {
                // CheckNotNull throws ArgumentNullException on null, which keeps the empty-string
                // invariant; to clear the name, assign "".
                name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DisplayName
        {
            get { return displayName_; }
            set
            {
                displayName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public IdData ParentId
        {
            get { return parentId_; }
            set
            {
                // Null clears the parent reference, and the field is then left out of WriteTo and
                // of the hash.
                parentId_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string TaskType
        {
            get { return taskType_; }
            set
            {
                taskType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pb::WellKnownTypes.Timestamp DateStart
        {
            get { return dateStart_; }
            set
            {
                dateStart_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pb::WellKnownTypes.Timestamp DateEnd
        {
            get { return dateEnd_; }
            set
            {
                dateEnd_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double Cost
        {
            get { return cost_; }
            set
            {
                // Any double is accepted, including NaN; only exactly 0 is treated as unset.
                cost_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pb::WellKnownTypes.Timestamp ActualDateStart
        {
            get { return actualDateStart_; }
            set
            {
                actualDateStart_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pb::WellKnownTypes.Timestamp ActualDateEnd
        {
            get { return actualDateEnd_; }
            set
            {
                actualDateEnd_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int TaskIndex
        {
            get { return taskIndex_; }
            set
            {
                // Negative values are accepted, but each one costs ten varint bytes on the wire
                // (see CalculateSize).
                taskIndex_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other)
        {
            // The as cast yields null for any other type, which the typed overload then returns
            // false for.
            return Equals(other as ProjectTaskData);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(ProjectTaskData other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // object.Equals makes two nulls match, while a null never matches a present message,
            // even an empty one.
            if (!object.Equals(Version, other.Version)) return false;
            if (!object.Equals(Id, other.Id)) return false;
            if (Name != other.Name) return false;
            if (DisplayName != other.DisplayName) return false;
            if (!object.Equals(ParentId, other.ParentId)) return false;
            if (TaskType != other.TaskType) return false;
            if (!object.Equals(DateStart, other.DateStart)) return false;
            if (!object.Equals(DateEnd, other.DateEnd)) return false;
            // Compares bit patterns, so two NaN costs with identical bits count as equal where ==
            // would not; this lets an instance with a NaN cost equal its own clone.
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Cost, other.Cost)) return false;
            if (!object.Equals(ActualDateStart, other.ActualDateStart)) return false;
            if (!object.Equals(ActualDateEnd, other.ActualDateEnd)) return false;
            if (TaskIndex != other.TaskIndex) return false;
            // Preserved unknown fields take part, so two messages with the same known values but
            // different unknown tags are unequal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in the hash of each field that differs from its default.
            // Default-valued fields add nothing, and messages that Equals accepts get the same
            // result.
            int hash = 1;
            if (version_ != null) hash ^= Version.GetHashCode();
            if (id_ != null) hash ^= Id.GetHashCode();
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (DisplayName.Length != 0) hash ^= DisplayName.GetHashCode();
            if (parentId_ != null) hash ^= ParentId.GetHashCode();
            if (TaskType.Length != 0) hash ^= TaskType.GetHashCode();
            if (dateStart_ != null) hash ^= DateStart.GetHashCode();
            if (dateEnd_ != null) hash ^= DateEnd.GetHashCode();
            if (Cost != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Cost);
            if (actualDateStart_ != null) hash ^= ActualDateStart.GetHashCode();
            if (actualDateEnd_ != null) hash ^= ActualDateEnd.GetHashCode();
            if (TaskIndex != 0) hash ^= TaskIndex.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString()
        {
            // Renders the message as JSON meant for logs and debugging, not for parsing back.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Each raw tag is (field number << 3) | wire type, one byte here because every field
            // number is below 16. Field 1 as length-delimited (type 2) gives 1*8+2 = 10. Fields go
            // out in ascending number order.
            if (version_ != null)
            {
                // WriteMessage below then writes the nested message's length followed by its
                // bytes.
                output.WriteRawTag(10);
                output.WriteMessage(Version);
            }
            if (id_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Id);
            }
            if (Name.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Name);
            }
            if (DisplayName.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(DisplayName);
            }
            if (parentId_ != null)
            {
                output.WriteRawTag(42);
                output.WriteMessage(ParentId);
            }
            if (TaskType.Length != 0)
            {
                output.WriteRawTag(50);
                output.WriteString(TaskType);
            }
            if (dateStart_ != null)
            {
                output.WriteRawTag(58);
                output.WriteMessage(DateStart);
            }
            if (dateEnd_ != null)
            {
                output.WriteRawTag(66);
                output.WriteMessage(DateEnd);
            }
            // Exactly 0 is skipped, so a zero cost leaves no trace in the output.
            if (Cost != 0D)
            {
                // Wire type 1 is fixed 64-bit: 9*8+1 = 73.
                output.WriteRawTag(73);
                output.WriteDouble(Cost);
            }
            if (actualDateStart_ != null)
            {
                output.WriteRawTag(82);
                output.WriteMessage(ActualDateStart);
            }
            if (actualDateEnd_ != null)
            {
                output.WriteRawTag(90);
                output.WriteMessage(ActualDateEnd);
            }
            if (TaskIndex != 0)
            {
                // Wire type 0 is varint: 12*8+0 = 96.
                output.WriteRawTag(96);
                output.WriteInt32(TaskIndex);
            }
            if (_unknownFields != null)
            {
                // Unknown fields are appended after all known ones, whatever their field numbers.
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize()
        {
            // Must equal the number of bytes WriteTo emits and use the same skip conditions. The
            // leading 1 in each term is the one-byte tag. For example, Name "abc" adds 1 + (1
            // length byte + 3) = 5.
            int size = 0;
            if (version_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Version);
            }
            if (id_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Id);
            }
            if (Name.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
            }
            if (DisplayName.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayName);
            }
            if (parentId_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(ParentId);
            }
            if (TaskType.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(TaskType);
            }
            if (dateStart_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(DateStart);
            }
            if (dateEnd_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(DateEnd);
            }
            if (Cost != 0D)
            {
                // A double is fixed width: one tag byte plus eight data bytes, whatever its value.
                size += 1 + 8;
            }
            if (actualDateStart_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(ActualDateStart);
            }
            if (actualDateEnd_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(ActualDateEnd);
            }
            if (TaskIndex != 0)
            {
                // Varint length depends on the value. TaskIndex 300 encodes as 0xAC 0x02, giving
                // 1+2 = 3 bytes. A negative int32 is sign-extended to ten bytes, giving 11.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskIndex);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(ProjectTaskData other)
        {
            // A null source leaves this message unchanged.
            if (other == null)
            {
                return;
            }
            if (other.version_ != null)
            {
                // Nested messages are merged field by field into the existing one, after an empty
                // one is created if needed, rather than replaced. Because this uses the setter,
                // this message then owns a separate object from the source's.
                if (version_ == null)
                {
                    Version = new VersionData();
                }
                Version.MergeFrom(other.Version);
            }
            if (other.id_ != null)
            {
                if (id_ == null)
                {
                    Id = new IdData();
                }
                Id.MergeFrom(other.Id);
            }
            // Strings and numbers overwrite only when the source holds a non-default value.
            // Merging a source whose Name is "" keeps the current name, so merging cannot clear a
            // field.
            if (other.Name.Length != 0)
            {
                Name = other.Name;
            }
            if (other.DisplayName.Length != 0)
            {
                DisplayName = other.DisplayName;
            }
            if (other.parentId_ != null)
            {
                if (parentId_ == null)
                {
                    ParentId = new IdData();
                }
                ParentId.MergeFrom(other.ParentId);
            }
            if (other.TaskType.Length != 0)
            {
                TaskType = other.TaskType;
            }
            if (other.dateStart_ != null)
            {
                if (dateStart_ == null)
                {
                    DateStart = new pb::WellKnownTypes.Timestamp();
                }
                DateStart.MergeFrom(other.DateStart);
            }
            if (other.dateEnd_ != null)
            {
                if (dateEnd_ == null)
                {
                    DateEnd = new pb::WellKnownTypes.Timestamp();
                }
                DateEnd.MergeFrom(other.DateEnd);
            }
            // The same rule applies to Cost: a source cost of 0 cannot reset a non-zero cost here.
            if (other.Cost != 0D)
            {
                Cost = other.Cost;
            }
            if (other.actualDateStart_ != null)
            {
                if (actualDateStart_ == null)
                {
                    ActualDateStart = new pb::WellKnownTypes.Timestamp();
                }
                ActualDateStart.MergeFrom(other.ActualDateStart);
            }
            if (other.actualDateEnd_ != null)
            {
                if (actualDateEnd_ == null)
                {
                    ActualDateEnd = new pb::WellKnownTypes.Timestamp();
                }
                ActualDateEnd.MergeFrom(other.ActualDateEnd);
            }
            if (other.TaskIndex != 0)
            {
                TaskIndex = other.TaskIndex;
            }
            // The source's unknown fields are added to this message's set, and the returned set
            // replaces the field.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, or at the end of the current
            // length-limited nested message, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Anything unmatched is kept, not dropped. That includes a known field
                        // number arriving with a different wire type: field 3 sent as a varint has
                        // tag 24, not 26, so it lands here.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                        {
                            // If a message field appears more than once, the later occurrence
                            // merges into the earlier one instead of replacing it.
                            if (version_ == null)
                            {
                                Version = new VersionData();
                            }
                            input.ReadMessage(Version);
                            break;
                        }
                    case 18:
                        {
                            if (id_ == null)
                            {
                                Id = new IdData();
                            }
                            input.ReadMessage(Id);
                            break;
                        }
                    case 26:
                        {
                            // For strings and numbers, the last occurrence in the stream wins.
                            Name = input.ReadString();
                            break;
                        }
                    case 34:
                        {
                            DisplayName = input.ReadString();
                            break;
                        }
                    case 42:
                        {
                            if (parentId_ == null)
                            {
                                ParentId = new IdData();
                            }
                            input.ReadMessage(ParentId);
                            break;
                        }
                    case 50:
                        {
                            TaskType = input.ReadString();
                            break;
                        }
                    case 58:
                        {
                            if (dateStart_ == null)
                            {
                                DateStart = new pb::WellKnownTypes.Timestamp();
                            }
                            input.ReadMessage(DateStart);
                            break;
                        }
                    case 66:
                        {
                            if (dateEnd_ == null)
                            {
                                DateEnd = new pb::WellKnownTypes.Timestamp();
                            }
                            input.ReadMessage(DateEnd);
                            break;
                        }
                    case 73:
                        {
                            // Reads eight little-endian bytes, matching the fixed width counted in
                            // CalculateSize.
                            Cost = input.ReadDouble();
                            break;
                        }
                    case 82:
                        {
                            if (actualDateStart_ == null)
                            {
                                ActualDateStart = new pb::WellKnownTypes.Timestamp();
                            }
                            input.ReadMessage(ActualDateStart);
                            break;
                        }
                    case 90:
                        {
                            if (actualDateEnd_ == null)
                            {
                                ActualDateEnd = new pb::WellKnownTypes.Timestamp();
                            }
                            input.ReadMessage(ActualDateEnd);
                            break;
                        }
                    case 96:
                        {
                            // Reads a varint back into an int, including the ten-byte form used
                            // for negatives.
                            TaskIndex = input.ReadInt32();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The factory gives the parser a fresh empty instance, which it then fills through
        /// MergeFrom(CodedInputStream). Each parse therefore starts from all-default fields.
        /// </summary>
        private static readonly pb::MessageParser<ProjectTaskData> _parser = new pb::MessageParser<ProjectTaskData>(() => new ProjectTaskData());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<ProjectTaskData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor
        {
            // Index 0 ties this class to the first message type declared in
            // ProjectTaskReflection's file descriptor. Reordering the message types there would
            // change what this returns.
            get { return global::Unity.Reflect.Model.ProjectTaskReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            // Forwards the interface member to the static descriptor, so both paths return the
            // same object.
            get { return Descriptor; }
        }
    }

}

#endregion Designer generated code
