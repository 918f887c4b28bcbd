using System.Threading.Tasks;

namespace Unity.Reflect.Internal
{
    /// <summary>
    /// A model message wrapped with its hash, as the deprecated per-type endpoints send it.
    /// </summary>
    internal interface IAsset
    {
        string Hash { get; set; }
        IData Model { get; set; }
        Task SendAsync(SendAssetContext context);
    }
}
