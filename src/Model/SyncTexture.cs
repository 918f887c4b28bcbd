/*
 * Carries a texture's source bytes, name and normal-map flag, and converts them to and from
 * TextureData. The bytes are copied in both directions, by ToByteArray on read and
 * ByteString.CopyFrom on write, so the model and the message never share a buffer. It reports no
 * dependency keys.
 */
using Unity.Reflect.Data;
using Google.Protobuf;
using System.Collections.Generic;
using Unity.Reflect.Internal;
using static Unity.Reflect.Services.Asset;
using System.Linq;

namespace Unity.Reflect.Model
{
    /// Represents a texture in the Sync hierarchy.
    [SyncModelDescriptor(ContentOneofCase.Texture, typeof(TextureData), Extension, "texture", "textures", false, Priority = 10, SendInChunks = false, IsSendable = true)]
    public class SyncTexture : ISyncModel
    {
        public const string Extension = ".SyncTexture";

        IData ISyncModelInternal.ToData()
        {
            return ToData();
        }

        IEnumerable<PersistentKey> ISyncModelInternal.Dependencies => Enumerable.Empty<PersistentKey>();

        public SyncId Id { get; } = SyncId.None;
        public string Name { get; set; }
        public bool ConvertToNormalMap { get; set; }
        public byte[] Source { get; set; }

        public SyncTexture(SyncId id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// This constructor sets the name to an empty string.
        /// </summary>
        public SyncTexture(SyncId id) : this(id, "")
        {
        }

        internal static SyncTexture FromData(TextureData data)
        {
            if (data == null)
                return null;

            return new SyncTexture(
                SyncId.FromData(data.Id),
                data.Name)
            {
                ConvertToNormalMap = data.ConvertToNormalMap,
                Source = data.Source?.ToByteArray()
            };
        }

        internal TextureData ToData()
        {
            return new TextureData
            {
                Id = Id.ToData(),
                Name = Name,
                ConvertToNormalMap = ConvertToNormalMap,
                Source = Source != null ? ByteString.CopyFrom(Source) : ByteString.Empty
            };
        }
    }
}
