using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Unity.Reflect
{
    /// <summary>
    /// HTTP transport and JSON serialization used by the HTTP clients of the library.
    /// </summary>
    public interface IRestHttpClient
    {
        Task<HttpResponseMessage> RequestAsync(HttpRequestMessage httpRequestMessage, CancellationToken cancellationToken);

        /// <summary>
        /// Sends the request and writes the body of a successful response to the file at path.
        /// </summary>
        Task<HttpResponseMessage> DownloadFileToDisk(HttpRequestMessage httpRequestMessage, string path, CancellationToken cancellationToken = default);

        /// <summary>
        /// Serializes an object to JSON.
        /// </summary>
        string Serialize(object content);

        /// <summary>
        /// Deserializes JSON to an object of type T.
        /// </summary>
        T Deserialize<T>(string content);
    }
}
