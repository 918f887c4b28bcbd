using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity.Reflect.Data;
using Unity.Reflect.Model;
using static Unity.Reflect.Services.Asset;

namespace Unity.Reflect.Internal
{
    /// <summary>
    /// At most one per class. The static constructor indexes every class in this assembly that
    /// carries the attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    /// <summary>
    /// An attribute that defines a SyncModel descriptor.
    /// </summary>
    /// <remarks>
    /// Not defining an attribute on a SyncModel have the model untracked when it will be sent or received by the
    /// data source.
    /// </remarks>
    internal class SyncModelDescriptorAttribute : Attribute
    {
        /// <summary>
        /// Enum that identifies the derived data formats.
        /// </summary>
        public ContentOneofCase AssetTypeEnum =>  m_AssetTypeEnum ?? throw new NotSupportedException();
        private readonly ContentOneofCase? m_AssetTypeEnum;
        
        /// <summary>
        /// Returns the System.Type of the model.
        /// </summary>
        public Type SyncModelType { get; private set; }
        /// <summary>
        /// Returns the System.Type of the model data
        /// </summary>
        public Type ModelDataType { get; }
        /// <summary>
        /// The priority of the data in the database.
        /// </summary>
        public int Priority { get; set; } = 10;
        /// <summary>
        /// Indicates if the model is sendable.
        /// This can be used to indicate that a model is part of a parent model.
        /// </summary>
        public bool IsSendable { get; set; } = true;
        /// <summary>
        /// Returns an enumeration of all the available SyncModelDescriptorAttribute.
        /// </summary>
        public static IEnumerable<SyncModelDescriptorAttribute> All => s_ModelDescriptors.Values;

        private static readonly Dictionary<Type, SyncModelDescriptorAttribute> s_ModelDescriptors;
        /// <summary>
        /// Runs once, on first use of the type. Only types in the assembly that contains
        /// InternalUtils are scanned, so models defined in other assemblies are never found by the
        /// lookups below.
        /// </summary>
        static SyncModelDescriptorAttribute()
        {
            s_ModelDescriptors = new Dictionary<Type, SyncModelDescriptorAttribute>();
            foreach (var type in typeof(InternalUtils).Assembly.GetTypes())
            {
                var attribute = type.GetCustomAttribute<SyncModelDescriptorAttribute>();
                if (attribute != null)
                {
                    s_ModelDescriptors[type] = attribute;
                    // This is the only place SyncModelType is set, because an attribute has no
                    // link to the class it decorates.
                    attribute.SyncModelType = type;
                }
            }
        }

        #region Convenience Getters

        // Miscellaneous

        /// <summary>
        /// Returns the default extension for the source format.
        /// </summary>
        public string Extension { get; }
        /// <summary>
        /// Returns the extension for the model once retrieved from the storage bucket.
        /// </summary>
        public string StorageExtension { get; }
        /// <summary>
        /// Returns the model path folder.
        /// </summary>
        public string ModelPathFolder { get; }
        /// <summary>
        /// Indicates if the model acts as a root model for hierarchic models.
        /// </summary>
        public bool IsRootAsset { get; }
        /// <summary>
        /// Indicates if the model should be sent in chunks.
        /// </summary>
        public bool SendInChunks { get; set; }
        #endregion

        public SyncModelDescriptorAttribute(ContentOneofCase assetTypeEnum, Type modelDataType, string extension, string storageExtension, string modelPathFolder, bool isRootAsset)
        {
            ModelDataType      = modelDataType;
            m_AssetTypeEnum    = assetTypeEnum;
            Extension          = extension;
            StorageExtension   = storageExtension;
            ModelPathFolder    = modelPathFolder;
            IsRootAsset        = isRootAsset;
        }

        /// <summary>
        /// Retrieves a SyncModelDescriptor from its extension.
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static SyncModelDescriptorAttribute FromExtension(string extension)
        {
            // Case-insensitive match. Single throws if no descriptor or more than one descriptor
            // matches. A null argument or a null Extension throws.
            return s_ModelDescriptors.Values.Single(value => value.Extension.ToUpperInvariant() == extension.ToUpperInvariant());
        }

        /// <summary>
        /// Retrieves a SyncModelDescriptor from its storage extension.
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static SyncModelDescriptorAttribute FromStorageExtension(string extension)
        {
            // Exact, case-sensitive match, unlike FromExtension. Single throws on zero or several
            // matches.
            return s_ModelDescriptors.Values.Single(value => value.StorageExtension == extension);
        }

        /// <summary>
        /// Retrives a SyncModelDescriptor from its associated SyncModel type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static SyncModelDescriptorAttribute FromSyncModelType<T>() where T : ISyncModel
        {
            return FromSyncModelType(typeof(T));
        }

        public static SyncModelDescriptorAttribute FromSyncModelType(Type syncModelType)
        {
            // The indexer throws KeyNotFoundException for a type that carries no attribute.
            return s_ModelDescriptors[syncModelType];
        }

        /// <summary>
        /// Retrieves a SyncModelDescriptor from its associated asset type.
        /// </summary>
        /// <param name="assetType"></param>
        /// <returns></returns>
        public static SyncModelDescriptorAttribute FromAssetTypeEnum(ContentOneofCase assetType)
        {
            // Throws unless exactly one descriptor was declared with this asset type.
            return s_ModelDescriptors.Values.Single(value => value.m_AssetTypeEnum == assetType);
        }

        /// <summary>
        /// Retrieves a SyncModelDescriptor from its associated ModelData (or Protobuf) type.
        /// </summary>
        /// <param name="protobufType"></param>
        /// <returns></returns>
        public static SyncModelDescriptorAttribute FromModelDataType(Type protobufType)
        {
            // Throws unless exactly one descriptor names this data type.
            return s_ModelDescriptors.Values.Single(value => value.ModelDataType == protobufType);
        }

        public static SyncModelDescriptorAttribute FromPersistentKey(PersistentKey persistentKey)
        {
            // Matches on the simple type name only. Two registered types with the same name in
            // different namespaces make Single throw, and so does a name that is not registered.
            return s_ModelDescriptors.Single(kvp => kvp.Key.Name == persistentKey.typeName).Value;
        }
    }
}
