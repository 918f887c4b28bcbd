/*
 * Describes one manifest entry and converts it to and from the protobuf Model.ManifestDataEntry.
 * On the way out, the string Hash is parsed into an MD5Hash and stored as bytes, and on the way in
 * those bytes are rendered back to a string.
 */
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Utils;
using Google.Protobuf;

namespace Unity.Reflect.Data
{
    public class ManifestEntry
    {
        public string Hash { get; set; }
        public string ModelPath { get; set; }
        public SyncBoundingBox BoundingBox { get; set; }
        public ulong Size { get; set; }

        /// <summary>
        /// The caller supplies the key because ManifestEntry has no key property of its own.
        /// </summary>
        internal Model.ManifestDataEntry ToData(PersistentKey key) => new Model.ManifestDataEntry
        {
            Hash = ByteString.CopyFrom(new MD5Hash(Hash).ToByteArray()),
            ModelPath = ModelPath,
            BoundingBox = BoundingBox.ToData(),
            Key = key.ToData(),
            Size = Size
        };

        /// <summary>
        /// data.Key is not read back, since ManifestEntry has nowhere to hold it.
        /// </summary>
        internal static ManifestEntry FromData(Model.ManifestDataEntry data) => new ManifestEntry
        {
            Hash = new MD5Hash(data.Hash).ToString(),
            ModelPath = data.ModelPath,
            BoundingBox = SyncBoundingBox.FromData(data.BoundingBox),
            Size = data.Size
        };
    }
}
