using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Source.Utils.Errors;

namespace Unity.Reflect.Services
{
    internal sealed partial class Asset
    {
        /// <summary>
        /// The highest content case this client knows; servers are asked not to send newer types.
        /// </summary>
        internal static int MaxAssetTypeIndex => (int)ContentOneofCase.TransformOverride;

        /// <summary>
        /// A server takes the types up to the index it reports; a model that is not sendable is
        /// never sent.
        /// </summary>
        internal static bool CanSendTypeToServer(SyncModelDescriptorAttribute descriptor, HealthCheckResponse serverInfo)
        {
            return descriptor.IsSendable && (int)descriptor.AssetTypeEnum <= serverInfo.Capabilities.MaxAssetTypeIndexSupported;
        }

        internal static Asset FromData(IData data)
        {
            switch (data)
            {
                case TextureData texture: return new Asset { Texture = texture };
                case MaterialData material: return new Asset { Material = material };
                case MeshData mesh: return new Asset { Mesh = mesh };
                case ObjectData obj: return new Asset { Object = obj };
                case ObjectDataInstance instance: return new Asset { Instance = instance };
                case ProjectTaskData projectTask: return new Asset { ProjectTask = projectTask };
                case NodeData node: return new Asset { Node = node };
                case TransformOverrideData transformOverride: return new Asset { TransformOverride = transformOverride };
                default: throw new SyncModelNotSupportedException(data.GetType().Name);
            }
        }

        /// <summary>
        /// The model message the asset holds, or null when it holds none.
        /// </summary>
        internal IData GetDataContent()
        {
            switch (ContentCase)
            {
                case ContentOneofCase.Texture: return Texture;
                case ContentOneofCase.Material: return Material;
                case ContentOneofCase.Mesh: return Mesh;
                case ContentOneofCase.Object: return Object;
                case ContentOneofCase.Instance: return Instance;
                case ContentOneofCase.ProjectTask: return ProjectTask;
                case ContentOneofCase.Node: return Node;
                case ContentOneofCase.TransformOverride: return TransformOverride;
                default: return null;
            }
        }
    }
}
