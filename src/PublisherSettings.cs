/*
 * Holds the options for a publish and loads or saves them together with the user and project they
 * target. A PublisherConfig, read from a file or built in memory, carries an id token, a project
 * id, a server id and the serializable settings. Convert chooses the gRPC or HTTP project server
 * client from the protocol configuration and resolves user and project through GetUserAndProject.
 * It then attaches them to the settings. WriteToFile reverses this, storing the user's access
 * token and the project's ids beside the settings.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Unity.Reflect.Utils;

namespace Unity.Reflect
{
    [DataContract]
    public class PublisherSettings
    {
        [Obsolete("Use the FromFile method or CommonUI.dll to get your PublisherSettings")]
        public static PublisherSettings Default => new PublisherSettings(null, null);

        [DataMember]
        public LengthUnit LengthUnit { get; set; }

        [DataMember]
        public AxisInversion AxisInversion { get; set; }

        /// <summary>
        /// Convert turns a null Rules back into an empty string, so settings it returns never carry
        /// null here.
        /// </summary>
        [DataMember]
        public string Rules { get; set; } = string.Empty;

        [DataMember]
        public bool PreserveUvs { get; set; }

        [DataMember]
        public bool EnableMeshDecimation { get; set; }

        /// <summary>
        /// Defaults to 1, and the obsolete constructor sets 1 as well.
        /// </summary>
        [DataMember]
        public float CustomUnitCoefficient { get; set; } = 1;

        /// <summary>
        /// None of these five properties carries [DataMember], so they stay outside the data
        /// contract; Convert sets User and TargetProject after loading.
        /// </summary>
        public UnityProject TargetProject { get; internal set; }
        public UnityUser User { get; internal set; }
        public PublishType PublishType { get; set; }
        public string PluginName { get; set; }
        public Version PluginVersion { get; set; }

        public PublisherSettings(UnityProject targetProject, UnityUser user)
        {
            TargetProject = targetProject;
            User = user;
        }

        [Obsolete("Use the FromFile method or CommonUI.dll to get your PublisherSettings")]
        public PublisherSettings(LengthUnit unit, AxisInversion axis, string rules = "")
        {
            LengthUnit = unit;
            AxisInversion = axis;
            Rules = rules;
            CustomUnitCoefficient = 1;
        }

        public static Task<PublisherSettings> FromFile(string absolutePath)
        {
            // The file is read synchronously before any task exists, so a missing file throws here
            // rather than inside the returned task.
            var config = JsonConverter.Deserialize<PublisherConfig>(File.ReadAllText(absolutePath));
            return config.Convert();
        }

        public static Task<PublisherSettings> CreateAsync(string idToken, string projectId, string serverId,
            PublisherSettings defaults = null)
        {
            // Builds the same config a file would hold. A non-null defaults object is itself
            // returned, with User and TargetProject overwritten.
            return new PublisherConfig()
            {
                idToken = idToken,
                projectId = projectId,
                serverId = serverId,
                settings = defaults
            }.Convert();
        }

        public void WriteToFile(string absolutePath)
        {
            // User and TargetProject, including its Host, must be set. The user's access token is
            // saved as idToken, which Convert later passes to GetUserInfo.
            var data = JsonConverter.Serialize(new PublisherConfig()
            {
                idToken = User.AccessToken,
                projectId = TargetProject.ProjectId,
                serverId = TargetProject.Host.ServerId,
                settings = this
            });
            // Overwrites any existing file at the path.
            File.WriteAllText(absolutePath, data);
        }
    }

    [DataContract]
    internal class PublisherConfig
    {
        [DataMember]
        public string idToken { get; set; }

        [DataMember]
        public string projectId { get; set; }

        [DataMember]
        public string serverId { get; set; }

        [DataMember]
        public PublisherSettings settings { get; set; }

        public async Task<PublisherSettings> Convert()
        {
            UnityUser user;
            UnityProject project;
            // A client is created for each call and disposed once user and project are known; both
            // kinds go through the same GetUserAndProject.
            if (ProtocolConfiguration.GetPublisherProtocol() == Utils.Protocol.Grpc)
            {
                using (var projectServerClient = new ProjectServerGrpcClient(RegionUtils.GetProvider(), "REFLECT_PUBLISHER"))
                {
                    (user, project) = await GetUserAndProject(projectServerClient).ConfigureAwait(false);
                }
            }
            else
            {
                using (var httpClient = new DotnetRestHttpClient())
                using (var projectServerClient = new ProjectServerHttpClient(RegionUtils.GetProvider(), "REFLECT_PUBLISHER", httpClient))
                {
                    (user, project) = await GetUserAndProject(projectServerClient).ConfigureAwait(false);
                }
            }

            // A config without settings gets fresh ones; otherwise the deserialized or
            // caller-supplied instance is changed in place.
            if (settings == null)
            {
                settings = new PublisherSettings(project, user);
            }
            else
            {
                settings.User = user;
                settings.TargetProject = project;
            }

            if (settings.Rules == null)
                settings.Rules = string.Empty;

            return settings;
        }

        public async Task<(UnityUser user, UnityProject project)> GetUserAndProject(ProjectServerClient projectServerClient)
        {
            var user = await projectServerClient.GetUserInfo(idToken).ConfigureAwait(false);
            // Access is checked before any host lookup, so an inaccessible project fails with the
            // user's display name in the exception message.
            if (!await projectServerClient.IsProjectAccessible(user, this.projectId).ConfigureAwait(false))
                throw new Exception($"Project {projectId} not accessible to the user {user.DisplayName}");
            UnityProjectHost host;
            // A serverId equal to the local service's id skips the remote lookup; a null serverId
            // throws a NullReferenceException here.
            if (this.serverId.Equals(UnityProjectHost.LocalService.ServerId, StringComparison.InvariantCulture))
            {
                host = UnityProjectHost.LocalService;
            }
            else
            {
                host = await projectServerClient.GetRemoteHost(user, this.serverId).ConfigureAwait(false);
            }

            // The project is built from the ids alone, with an empty name.
            var project = new UnityProject(host, this.projectId, string.Empty);
            
            return (user, project);
        }
    }
}
