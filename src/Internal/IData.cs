using Google.Protobuf;
using Unity.Reflect.Model;

namespace Unity.Reflect.Internal
{
    /// <summary>
    /// A model message that carries the id and name of the model it describes.
    /// </summary>
    internal interface IData : IMessage
    {
        IdData Id { get; }
        string Name { get; }
    }

    /// <summary>
    /// A model message that converts itself to its public sync model.
    /// </summary>
    internal interface IDataToSyncModel
    {
        ISyncModel ToSyncModel();
    }
}
