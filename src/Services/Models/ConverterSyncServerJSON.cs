/*
 * Defines JSON shapes that mirror the sync service's gRPC messages, plus extension methods that
 * translate between the two. ToJson turns gRPC-side objects into JSON classes, and ToProto turns
 * JSON back into gRPC messages. Unit and axis enums go through ToApi and ToGrpc, while other
 * fields are copied as they are. Server info from JSON becomes a HealthCheckResponse with a fixed
 * set of capability flags.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Linq;
using Unity.Reflect;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Services.Client;

namespace Unity.Reflect.Services.Models
{
    [Serializable]
    public class BeginSessionRequestJSON
    {
        public string SourceId { get; set; } = "";
        public string ProjectId { get; set; } = "";
        public string Name { get; set; } = "";
        /// <summary>
        /// These are API-side enums. The converter maps them with ToGrpc and back with ToApi.
        /// </summary>
        public LengthUnit UnitConversion { get; set; }
        public AxisInversion AxisConversion { get; set; }
        public string Rules { get; set; } = "";
        public string PluginName { get; set; } = "";
        public string PluginVersion { get; set; } = "";

        public float UnitConversionCoefficient { get; set; }
        public bool PreserveUvs { get; set; }
        public bool EnableMeshDecimation { get; set; }
    }

    [Serializable]
    class BeginSessionResponseJSON
    {
        public string SessionId { get; set; } = "";
    }

    [Serializable]
    public class GetAssetBatchRequestJSON
    {
        public List<BatchedAssetSourceJSON> BatchedAssetSources { get; set; }
    }

    [Serializable]
    public class GetNodesRequestJSON
    {
        public List<string> NodeIds { get; set; }
    }

    [Serializable]
    class ObserveNotificationJSON
    {
        public string ProjectId { get; set; } = "";
        public string SourceId { get; set; } = "";
        public Observable ObservableType { get; set; }
    }

    [Serializable]
    class ObserveNotificationsJSON
    {
        public List<ObserveNotificationJSON> Notifications { get; set; }
        /// <summary>
        /// The ETag travels with the notification list and is copied unchanged in both shapes.
        /// </summary>
        public string ETag { get; set; }
    }

    [Serializable]
    class ProjectSourceResponseItemJSON
    {
        public string SourceId { get; set; }
    }

    [Serializable]
    class ProjectSourcesResponseJSON
    {
        public List<ProjectSourceResponseItemJSON> Sources { get; set; }
    }

    [Serializable]
    class TransactionProgressNotificationJSON
    {
        public TransactionStatus Status { get; set; }
        public int TotalAssetsCount { get; set; }
        public int ProcessedAssetsCount { get; set; }
    }

    [Serializable]
    class VersionDataJSON
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }
        public int Revision { get; set; }
    }

    [Serializable]
    class ServerCapabilitiesJSON
    {
        public int MaxAssetTypeIndexSupported { get; set; }
    }

    [Serializable]
    class ServerInfoResponseJSON
    {
        public VersionDataJSON ProtocolVersion { get; set; }
        public VersionDataJSON ServerVersion { get; set; }
        public ServerCapabilitiesJSON Capabilities { get; set; }
    }

    [Serializable]
    class PushResponseJSON
    {
        public string TransactionId { get; set; } = "";
    }

    internal static class SyncServerConverterJSON
    {
        /// <summary>
        /// Each source yields one entry with its assets in input order, so an empty input gives an
        /// empty list, not null. For example, sources with three and zero models give two entries
        /// holding three and zero assets. Each asset's type index is its descriptor's enum cast to
        /// int.
        /// </summary>
        internal static GetAssetBatchRequestJSON ToJson(this IEnumerable<BatchedSyncModelSource> assetsBySource)
        {
            var request = new GetAssetBatchRequestJSON
            {
                BatchedAssetSources = new List<BatchedAssetSourceJSON>()
            };

            foreach (var s in assetsBySource)
            {
                request.BatchedAssetSources.Add(new BatchedAssetSourceJSON
                {
                    SourceId = s.SourceId,
                    Assets = s.SyncModels.Select(
                        a =>
                            new BatchedAssetJSON
                            {
                                AssetTypeIndex = (int)a.PersistentKey.GetSyncModelDescriptor().AssetTypeEnum,
                                Hash = a.Hash
                            }).ToList()
                });
            }

            return request;
        }

        /// <summary>
        /// Mirrors ToProto for the JSON request below. Enum fields pass through ToApi and all
        /// others are copied field for field.
        /// </summary>
        internal static BeginSessionRequestJSON ToJson(this BeginSessionRequest request)
        {
            return new BeginSessionRequestJSON
            {
                SourceId = request.SourceId,
                ProjectId = request.ProjectId,
                Name = request.Name,
                UnitConversion = request.UnitConversion.ToApi(),
                AxisConversion = request.AxisConversion.ToApi(),
                Rules = request.Rules,
                PluginName = request.PluginName,
                PluginVersion = request.PluginVersion,
                UnitConversionCoefficient = request.UnitConversionCoefficient,
                PreserveUvs = request.PreserveUvs,
                EnableMeshDecimation = request.EnableMeshDecimation
            };
        }

        internal static BeginSessionResponseJSON ToJson(this BeginSessionResponse response)
        {
            return new BeginSessionResponseJSON { SessionId = response.SessionId };
        }

        internal static PushResponseJSON ToJson(this PushResponse response)
        {
            return new PushResponseJSON
            {
                TransactionId = response.TransactionId
            };
        }

        internal static ProjectSourcesResponseJSON ToJson(this ProjectSourcesResponse response)
        {
            var resp = new ProjectSourcesResponseJSON
            {
                Sources = new List<ProjectSourceResponseItemJSON>()
            };

            // Only SourceId is carried over from each source.
            resp.Sources.AddRange(response.Sources.Select(s => new ProjectSourceResponseItemJSON { SourceId = s.SourceId }));
            return resp;
        }

        internal static TransactionProgressNotificationJSON ToJson(this TransactionProgressNotification notification)
        {
            return new TransactionProgressNotificationJSON
            {
                Status = notification.Status,
                TotalAssetsCount = notification.TotalAssetsCount,
                ProcessedAssetsCount = notification.ProcessedAssetsCount
            };
        }

        internal static ObserveNotificationsJSON ToJson(this ObserveNotifications notifications)
        {
            var resp = new ObserveNotificationsJSON
            {
                Notifications = new List<ObserveNotificationJSON>(),
                ETag = notifications.ETag
            };

            resp.Notifications.AddRange(notifications.Notifications.Select(n => new ObserveNotificationJSON
            {
                ProjectId = n.ProjectId,
                SourceId = n.SourceId,
                ObservableType = n.ObservableType
            }));
            return resp;
        }

        /// <summary>
        /// Inverse of the ToJson for BeginSessionRequest, with the enums converted through ToGrpc.
        /// </summary>
        internal static BeginSessionRequest ToProto(this BeginSessionRequestJSON requestJson)
        {
            return new BeginSessionRequest
            {
                SourceId = requestJson.SourceId,
                ProjectId = requestJson.ProjectId,
                Name = requestJson.Name,
                UnitConversion = requestJson.UnitConversion.ToGrpc(),
                AxisConversion = requestJson.AxisConversion.ToGrpc(),
                Rules = requestJson.Rules,
                PluginName = requestJson.PluginName,
                PluginVersion = requestJson.PluginVersion,
                UnitConversionCoefficient = requestJson.UnitConversionCoefficient,
                PreserveUvs = requestJson.PreserveUvs,
                EnableMeshDecimation = requestJson.EnableMeshDecimation
            };
        }

        internal static BeginSessionResponse ToProto(this BeginSessionResponseJSON response)
        {
            return new BeginSessionResponse { SessionId = response.SessionId };
        }

        /// <summary>
        /// ProtocolVersion, ServerVersion and Capabilities must all be present in the JSON, or this
        /// throws NullReferenceException. Only MaxAssetTypeIndexSupported is read from the server;
        /// every other capability flag is set to true. Unlike the gRPC health-check path, which
        /// leaves missing capabilities empty, this one assumes full support.
        /// </summary>
        internal static HealthCheckResponse ToProto(this ServerInfoResponseJSON response)
        {
            return new HealthCheckResponse()
            {
                ProtocolVersion =
                    new VersionData()
                    {
                        Major = response.ProtocolVersion.Major,
                        Minor = response.ProtocolVersion.Minor,
                        Build = response.ProtocolVersion.Build,
                        Revision = response.ProtocolVersion.Revision
                    },
                ServerVersion =
                    new VersionData()
                    {
                        Major = response.ServerVersion.Major,
                        Minor = response.ServerVersion.Minor,
                        Build = response.ServerVersion.Build,
                        Revision = response.ServerVersion.Revision
                    },
                Capabilities =
                    // Fake capabilities for backward compatibility.
                    new ServiceCapabilitiesData()
                    {
                        OutOfOrderSessionMessageSupport = true,
                        MeshChunking = true,
                        IncrementalUpload = true,
                        ManifestDelta = true,
                        SingleAssetEndpoint = true,
                        MaxAssetTypeIndexSupported = response.Capabilities.MaxAssetTypeIndexSupported,
                    },
                Settings =
                    new ServiceSettingsData()
                    {
                        // Settings default to 0
                        // - 0 means don't override local settings
                        // - Default values are set in the Host
                    }
            };
        }

    }
}
