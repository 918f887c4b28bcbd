/*
 * Lets an ObjectAsset act as an IAsset: its Object field is the generic Model, and it sends itself
 * through the context's client.
 */
using System.Threading.Tasks;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;

namespace Unity.Reflect.Services
{
    internal sealed partial class ObjectAsset : IAsset
    {
        public IData Model
        {
            get => Object;
            // A model that is not ObjectData throws InvalidCastException here, while null is
            // stored as null.
            set => Object = (ObjectData)value;
        }

        public Task SendAsync(SendAssetContext context) =>
            context.Client.SendObjectAsync(this, context.Metadata).ResponseAsync;
    }
}
