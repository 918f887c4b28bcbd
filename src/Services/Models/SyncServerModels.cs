/*
 * Holds the JSON shapes for registering a sync server, sending project-list changes and describing
 * a signed-in user. It also defines the batched asset references that SyncServerConverterJSON
 * builds for asset batch requests. Lists default to null rather than empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Unity.Reflect;

using System;

namespace Unity.Reflect.Services.Models
{
    [Serializable]
    public class SyncServerRegistrationRequestJSON
    {
        public string MachineName { get; set; } = "";
        public string UserToken { get; set; } = "";
        public List<string> EndpointAddresses { get; set; } = null;
        public bool IsPublic { get; set; }
        public List<ProjectSourceListJSON> ProjectSourceList { get; set; }
        public bool AllowPublishNewProjects { get; set; }
        public List<string> HttpEndpointAddresses { get; set; } = null;
    }

    [Serializable]
    public class UpdateProjectListRequestJSON
    {
        public List<ProjectSourceListJSON> ModifiedProjectSources { get; set; } = null;
        public List<ProjectSourceListJSON> RemovedProjectSources { get; set; } = null;
    }

    [Serializable] class UserInfoJSON
    {
        public string Id { get; set; } = "";
        public string Name { get; set; } = "";
        public string Email { get; set; } = "";
        public string LogoutUrl { get; set; } = "";

        public List<OrgInfoJSON> Organizations { get; set; } = null;
        /// <summary>
        /// Stored as a tick count in a long. Zero is the default when no expiry is set.
        /// </summary>
        public long SessionExpiryTicks { get; set; } = 0;
        public List<LicenseInfoJSON> Entitlements { get; set; } = null;
    }

    [Serializable]
    public class BatchedAssetJSON
    {
        public int AssetTypeIndex { get; set; }
        /// <summary>
        /// Casts the stored integer with no range check, so an unknown index gives an enum value
        /// with no name. Because the property is internal and has no attribute, Json.NET's default
        /// settings skip it.
        /// </summary>
        internal Asset.ContentOneofCase AssetType => (Asset.ContentOneofCase)AssetTypeIndex;
        public string Hash { get; set; } = "";
    }

    [Serializable]
    public class BatchedAssetSourceJSON
    {
        public string SourceId { get; set; } = "";
        public List<BatchedAssetJSON> Assets { get; set; } = null;
    }
}
