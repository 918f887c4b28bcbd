/*
 * Extension helpers that replace the contents of protobuf repeated and map fields, hash messages,
 * and convert between sync models, their data messages and asset keys. The Set overloads always
 * clear first, so calling one twice leaves one copy of the values. The key and asset conversions
 * go through SyncModelDescriptorAttribute lookups, which throw when no single descriptor matches.
 * The obsolete ToAsset wraps a data message in an asset object chosen from its descriptor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Unity.Reflect.Data;
using Unity.Reflect.Model;
using Unity.Reflect.Services;
using static Unity.Reflect.Services.Asset;
using Unity.Reflect.Source.Utils.Errors;
using Unity.Reflect.Utils;
#pragma warning disable 618 // Tells compiler to ignore obsolete warnings in this file.
namespace Unity.Reflect.Internal
{
    internal static class InternalUtils
    {
        /// <summary>
        /// Because the field is cleared before the null check, passing null empties the field
        /// rather than leaving it unchanged.
        /// </summary>
        public static void Set<T>(this RepeatedField<T> repeated, IEnumerable<T> values)
        {
            repeated.Clear();
            if (values != null)
                repeated.AddRange(values);
        }

        /// <summary>
        /// For string fields this overload is chosen over the generic one and turns null entries
        /// into empty strings, because protobuf repeated fields reject null elements; {"a", null}
        /// is stored as {"a", ""}.
        /// </summary>
        public static void Set(this RepeatedField<string> repeated, IEnumerable<string> values)
        {
            repeated.Clear();
            if (values != null)
                repeated.AddRange(values.Select(NotNullString));
        }

        /// <summary>
        /// Add is safe after Clear because the source dictionary's keys are already unique.
        /// </summary>
        public static void Set<TKey, TValue>(this MapField<TKey, TValue> mapField, IDictionary<TKey, TValue> values)
        {
            mapField.Clear();
            if (values != null)
            {
                foreach (var valuePair in values)
                    mapField.Add(valuePair.Key, valuePair.Value);
            }
        }

        public static string PersistentHash(this IMessage proto)
        {
            return proto.MD5Hash().ToString();
        }

        public static string NotNullString(this string value)
        {
            return value ?? string.Empty;
        }

        public static SyncModelDescriptorAttribute GetSyncModelDescriptor(this PersistentKey persistentKey)
        {
            return SyncModelDescriptorAttribute.FromPersistentKey(persistentKey);
        }

        public static SyncModelDescriptorAttribute GetSyncModelDescriptor(this ContentOneofCase assetType)
        {
            return SyncModelDescriptorAttribute.FromAssetTypeEnum(assetType);
        }

        // Extensions for the SyncModel <=> ModelData process
        public static ISyncModel ToSyncModel(this IData modelData)
        {
            // The cast throws InvalidCastException if the data object does not implement
            // IDataToSyncModel; the same rule applies to ISyncModelInternal in ToData below.
            return ((IDataToSyncModel)modelData).ToSyncModel();
        }

        public static IData ToData(this ISyncModel model)
        {
            return ((ISyncModelInternal)model).ToData();
        }

        public static PersistentKey ToApi(this AssetKeyData assetKey)
        {
            // The asset type selects a descriptor whose SyncModelType becomes the key's type, and
            // Id.Value becomes the key's name.
            return new PersistentKey(assetKey.AssetType.GetSyncModelDescriptor().SyncModelType, assetKey.Id.Value);
        }

        public static AssetKeyData ToData(this PersistentKey persistentKey)
        {
            // This is the reverse of ToApi: the key's type name is matched against descriptor type
            // names to find the asset type. AssetTypeEnum throws NotSupportedException for a
            // descriptor without one.
            return new AssetKeyData
            {
                Id = new IdData { Value = persistentKey.name },
                AssetType = persistentKey.GetSyncModelDescriptor().AssetTypeEnum
            };
        }

        // Obsolete internal methods (pending deletion)
        [Obsolete]
        public static IAsset ToAsset(this IData modelData)
        {
            // Single throws unless exactly one descriptor is registered for this data type.
            var descriptor = SyncModelDescriptorAttribute.FromModelDataType(modelData.GetType());

            IAsset result;
            switch (descriptor.AssetTypeEnum)
            {
                case ContentOneofCase.Material:  result = new MaterialAsset(); break;
                case ContentOneofCase.Mesh:      result = new MeshAsset(); break;
                case ContentOneofCase.Object:    result = new ObjectAsset(); break;
                case ContentOneofCase.Instance:  result = new ObjectInstanceAsset(); break;
                case ContentOneofCase.Texture:   result = new TextureAsset(); break;
                
                // Other asset types are accepted only for PrefabData; anything else throws with
                // the model type's name.
                default:
                    if (modelData is PrefabData)
                    {
                        result = new PrefabAsset();
                        break;
                    }
                    throw new SyncModelNotSupportedException(descriptor.SyncModelType.Name);
            }

            // The hash is computed from the data message itself, so two messages with equal
            // content get the same Hash.
            result.Hash = modelData.PersistentHash();
            result.Model = modelData;
            return result;
        }
    }
}
#pragma warning restore 618
