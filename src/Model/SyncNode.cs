/*
 * Models a spatial-hierarchy node with a bounding box, a root flag, a geometric error and three id
 * lists for node instances, HLOD instances and child nodes, and converts it to and from NodeData.
 * FromData builds the node with the three-argument constructor and then appends converted ids into
 * its lists. ToData copies the scalar fields and fills each wire list from the matching id list.
 * The descriptor marks the type as not sendable.
 */
using System.Collections.Generic;
using System.Linq;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using static Unity.Reflect.Services.Asset;

namespace Unity.Reflect.Model
{
    /// Represents a node in the Sync hierarchy.
    [SyncModelDescriptor(ContentOneofCase.Node, typeof(NodeData), Extension, "node", "nodes", false, Priority = 40, SendInChunks = false, IsSendable = false)]
    public class SyncNode : ISyncModel
    {
        public const string Extension = ".SyncNode";

        IData ISyncModelInternal.ToData()
        {
            return ToData();
        }

        /// <summary>
        /// The node declares no dependency keys, even though it refers to other nodes and instances
        /// by id.
        /// </summary>
        IEnumerable<PersistentKey> ISyncModelInternal.Dependencies => Enumerable.Empty<PersistentKey>();

        public SyncId Id { get; } = SyncId.None;
        
        public bool IsRoot { get; }
        
        public SyncBoundingBox BoundingBox { get; }

        public List<SyncId> NodeInstanceIds { get; } = new List<SyncId>();
        
        public List<SyncId> HlodInstanceIds { get; } = new List<SyncId>();

        public List<SyncId> ChildNodeIds { get; } = new List<SyncId>();
        
        public string Name { get; set; }

        public float GeometricError { get; set; }

        public SyncNode(SyncId id, SyncBoundingBox boundingBox, bool isRoot)
        {
            Id = id;
            BoundingBox = boundingBox;
            IsRoot = isRoot;
        }

        public SyncNode(
            SyncId id, 
            SyncBoundingBox boundingBox, 
            bool isRoot, 
            float geometricError,
            List<SyncId> nodeInstanceIds, 
            List<SyncId> hlodInstanceIds, 
            List<SyncId> childNodeIds)
        {
            Id = id;
            BoundingBox = boundingBox;
            IsRoot = isRoot;
            GeometricError = geometricError;
            // The seven-argument constructor keeps the passed lists themselves, so later changes
            // by the caller show up in the node, and a null argument replaces the default empty
            // list.
            NodeInstanceIds = nodeInstanceIds;
            HlodInstanceIds = hlodInstanceIds;
            ChildNodeIds = childNodeIds;
        }

        internal static SyncNode FromData(NodeData data)
        {
            if (data == null)
                return null;

            var node = new SyncNode(
                SyncId.FromData(data.Id), 
                SyncBoundingBox.FromData(data.BoundingBox), 
                data.IsRoot)
                { GeometricError = data.GeometricError };
            
            // The three-argument constructor leaves these lists empty, so appending here fills them
            // in wire order.
            node.NodeInstanceIds.AddRange(data.NodeInstanceIds.Select(SyncId.FromData));
            node.HlodInstanceIds.AddRange(data.HlodInstanceIds.Select(SyncId.FromData));
            node.ChildNodeIds.AddRange(data.ChildNodeIds.Select(SyncId.FromData));

            return node;
        }

        internal NodeData ToData()
        {
            var data = new NodeData
            {
                Id = Id.ToData(),
                BoundingBox = BoundingBox.ToData(),
                IsRoot = IsRoot,
                GeometricError = GeometricError
            };
            // Each id list is converted element by element, keeping its order, so a round trip
            // through FromData returns the ids in the same sequence.
            data.NodeInstanceIds.Set(NodeInstanceIds.Select(x => x.ToData()));
            data.HlodInstanceIds.Set(HlodInstanceIds.Select(x => x.ToData()));
            data.ChildNodeIds.Set(ChildNodeIds.Select(x => x.ToData()));

            return data;
        }
    }
}
