/*
 * Models a project task with a parent id, type, display name, planned and actual start and end
 * dates, cost and index, and converts it to and from ProjectTaskData. Each date is nullable:
 * FromData converts only timestamps present on the wire, and ToData writes null for an unset date
 * and a protobuf Timestamp otherwise. Unlike the other models here, its Id has a setter. It
 * reports no dependency keys.
 */
using System;
using Unity.Reflect.Data;
using System.Collections.Generic;
using Unity.Reflect.Internal;
using static Unity.Reflect.Services.Asset;
using System.Linq;

namespace Unity.Reflect.Model
{
    /// Represents a project task
    [SyncModelDescriptor(ContentOneofCase.ProjectTask, typeof(ProjectTaskData), Extension, "projecttask", "datasources", true, Priority = 50, SendInChunks = false, IsSendable = true)]
    public class SyncProjectTask: ISyncModel
    {
        public const string Extension = ".SyncProjectTask";
        IData ISyncModelInternal.ToData() => ToData();
        IEnumerable<PersistentKey> ISyncModelInternal.Dependencies => Enumerable.Empty<PersistentKey>();

        public SyncId Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ParentId has no default and is null until it is set or read by FromData.
        /// </summary>
        public SyncId ParentId { get; set; }
        public string DisplayName { get; set; }
        public string TaskType { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public DateTime? ActualDateStart { get; set; }
        public DateTime? ActualDateEnd { get; set; }
        public double Cost { get; set; }
        public int TaskIndex { get; set; }

        public SyncProjectTask(SyncId id, string name)
        {
            Id = id;
            Name = name;
        }

        internal static SyncProjectTask FromData(ProjectTaskData data)
        {
            if (data == null)
                return null;

            return new SyncProjectTask(SyncId.FromData(data.Id), data.Name)
            {
                DisplayName = data.DisplayName,
                ParentId = SyncId.FromData(data.ParentId),
                TaskType = data.TaskType,
                DateStart = data.DateStart?.ToDateTime(),
                DateEnd = data.DateEnd?.ToDateTime(),
                ActualDateStart = data.ActualDateStart?.ToDateTime(),
                ActualDateEnd = data.ActualDateEnd?.ToDateTime(),
                Cost = data.Cost,
                TaskIndex = data.TaskIndex
            };
        }

        internal ProjectTaskData ToData()
        {
            return new ProjectTaskData
            {
                Id = Id.ToData(),
                Name = Name,
                DisplayName = DisplayName,
                ParentId = ParentId.ToData(),
                TaskType = TaskType,
                DateStart = DateStart == null ? null : Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(DateStart.Value),
                DateEnd = DateEnd == null ? null : Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(DateEnd.Value),
                ActualDateEnd = ActualDateEnd == null ? null : Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(ActualDateEnd.Value),
                ActualDateStart = ActualDateStart == null ? null : Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(ActualDateStart.Value),
                Cost = Cost,
                TaskIndex = TaskIndex
            };
        }
    }
}
