/*
 * Holds a version id, an HLOD source id, a list of sync nodes and a list of per-source sync
 * manifests, and converts them to and from a GetNodesResponse message. The internal constructor
 * maps a response into the lists and ToData maps them back the same way. Merge folds several
 * manifests into one: it joins the node lists and combines the source manifests that share a
 * SourceId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Reflect.Model;
using Unity.Reflect.Source;
using Unity.Reflect.Utils;

namespace Unity.Reflect.Data {
    /// <summary>
    /// SpatialManifest is a serializable composite of all spatial manifests in the DB.
    /// </summary>
    public class SpatialManifest {
        private const string HLOD_SOURCE_ID_FALLBACK = "hlod";
        
        public string VersionId { get; } = "";
        public string HlodSourceId { get; } = "";
        public List<SyncNode> SyncNodes { get; } = new List<SyncNode>();
        public List<SyncManifest> SyncManifests { get; } = new List<SyncManifest>();

        internal SpatialManifest(GetNodesResponse getNodesResponse) {
            if (getNodesResponse == null) {
                // A null response leaves an empty manifest whose ids are empty strings and whose
                // lists are empty, and ToData will then write those empty values.
                return;
            }

            VersionId   = getNodesResponse.Version;
            // An empty or null id in the response is replaced by the fallback constant, so a
            // manifest built from a non-null response never holds an empty HlodSourceId.
            HlodSourceId = !string.IsNullOrEmpty(getNodesResponse.HlodSourceId) ? getNodesResponse.HlodSourceId : HLOD_SOURCE_ID_FALLBACK;
            SyncNodes.AddRange(getNodesResponse.Nodes.Select(SyncNode.FromData));
            SyncManifests.AddRange(getNodesResponse.SourceManifests.Select(SyncManifest.FromData));
        }

        internal GetNodesResponse ToData() {
            var getNodesResponse = new GetNodesResponse {
                Version        = VersionId,
                HlodSourceId = HlodSourceId
            };
            getNodesResponse.Nodes.AddRange(SyncNodes.Select(x => x.ToData()));
            getNodesResponse.SourceManifests.AddRange(SyncManifests.Select(x => x.ToData()));
            return getNodesResponse;
        }

        /// <summary>
        /// Stores the lists Merge built without copying them, so the merged manifest owns those
        /// lists.
        /// </summary>
        private SpatialManifest(string versionId, string hlodSourceId, List<SyncNode> nodes, List<SyncManifest> manifests) {
            VersionId    = versionId;
            HlodSourceId = hlodSourceId;
            SyncNodes         = nodes;
            SyncManifests   = manifests;
        }

        public static SpatialManifest Merge(IEnumerable<SpatialManifest> manifests) {
            // The filtered sequence is enumerated several times (Any, both SelectMany calls and
            // First), so the input must be a sequence that can be enumerated again.
            manifests = manifests.Where(x => x != null);
            if (!manifests.Any())
                return null;

            // Distinct removes duplicate nodes by SyncNode's own equality and hash code.
            var allNodes = manifests.SelectMany(x => x.SyncNodes).Distinct().ToList();
            var allSources = manifests.SelectMany(x => x.SyncManifests).
                                      GroupBy(x => x.SourceId).
                                      Select(x => SyncManifest.Merge(x)).
                                      ToList();

            // Version and HLOD ids come from the first non-null manifest only. For inputs [null,
            // A, B], A's ids are kept and B's are ignored.
            var first = manifests.First();
            return new SpatialManifest(first.VersionId, first.HlodSourceId, allNodes, allSources);
        }
    }
}
