/*
 * Lets a received texture message turn into its public SyncTexture through SyncTexture.FromData.
 */
using Unity.Reflect.Internal;

namespace Unity.Reflect.Model
{
    internal sealed partial class TextureData : IData, IDataToSyncModel
    {
        public ISyncModel ToSyncModel() => SyncTexture.FromData(this);
    }
}
