/*
 * Groups a list of object instances under an id and name and converts them to and from PrefabData,
 * converting each instance in list order. Its descriptor uses ContentOneofCase.None with no names,
 * and it reports no dependency keys even though its instances refer to objects.
 */
using System.Linq;
using Unity.Reflect.Internal;
using System.Collections.Generic;
using static Unity.Reflect.Services.Asset;

namespace Unity.Reflect.Model
{
    /// Represents a Prefab in the Sync hierarchy
    [SyncModelDescriptor(ContentOneofCase.None, typeof(PrefabData), Extension, null, null, false)]
    public class SyncPrefab : ISyncModel
    {
        public const string Extension = ".SyncPrefab";

        IData ISyncModelInternal.ToData()
        {
            return ToData();
        }

        IEnumerable<Data.PersistentKey> ISyncModelInternal.Dependencies => Enumerable.Empty<Data.PersistentKey>();

        public SyncId Id { get; } = SyncId.None;
        public string Name { get; set; }
        public List<SyncObjectInstance> Instances { get; set; } = new List<SyncObjectInstance>();
        public SyncPrefab(SyncId id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// This constructor leaves Id as SyncId.None and Name null.
        /// </summary>
        public SyncPrefab()
        {
            
        }

        internal static SyncPrefab FromData(PrefabData data)
        {
            if (data == null)
                return null;

			return new SyncPrefab(
				SyncId.FromData(data.Id),
				data.Name)
            {
                Instances = data.Instances.Select(SyncObjectInstance.FromData).ToList()				
			};
        }

        internal PrefabData ToData()
        {
            var data = new PrefabData
            {
                Id = Id.ToData(),
                Name = Name,				
            };

            data.Instances.Set(Instances.Select(x=>x.ToData()));

            return data;
        }
    }
}
