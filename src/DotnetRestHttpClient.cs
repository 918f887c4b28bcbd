using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Unity.Reflect
{
    /// <summary>
    /// Async implementation of an HTTP request using HttpClient and synchronous Json serialization
    /// </summary>
    public class DotnetRestHttpClient : IRestHttpClient, IDisposable
    {
        /// <summary>
        /// A single HttpClient is held for the lifetime of this object and reused for every
        /// request; it is released only by Dispose.
        /// </summary>
        private readonly HttpClient m_Client;
        private bool m_Disposed;

        /// <summary>
        /// Embedded C# client implementation of IRestHttpClient using HTTP as a protocol. 
        /// </summary>
        public DotnetRestHttpClient()
        {
            m_Client = new HttpClient();
        }

        /// <summary>
        /// Asynchronous version of REST request using HTTP protocol.
        /// </summary>
        /// <param name="httpRequestMessage">HTTP request to be sent</param>
        /// <param name="cancellationToken">CancellationToken for HTTP request to be sent</param>
        /// <returns>Task corresponding to the response of the HTTP request</returns>
        public async Task<HttpResponseMessage> RequestAsync(HttpRequestMessage httpRequestMessage, CancellationToken cancellationToken)
        {
            // ConfigureAwait(false) avoids resuming on the caller's synchronization context, which
            // prevents deadlocks when callers block on the task.
            return await m_Client.SendAsync(httpRequestMessage, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task<HttpResponseMessage> DownloadFileToDisk(HttpRequestMessage httpRequestMessage, string path, CancellationToken cancellationToken)
        {
            // Only the headers are awaited, so the body is streamed to the file, not held in memory.
            var response = await m_Client.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                using (var file = File.Create(path))
                {
                    await response.Content.CopyToAsync(file).ConfigureAwait(false);
                }
            }
            return response;
        }

        /// <inheritdoc/>
        public string Serialize(object content) => JsonConvert.SerializeObject(content);

        /// <inheritdoc/>
        public T Deserialize<T>(string content) => JsonConvert.DeserializeObject<T>(content);

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    m_Client.Dispose();
                }

                m_Disposed = true;
            }
        }
        #endregion
    }
}
