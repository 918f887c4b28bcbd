/*
 * Holds message size limits and a mesh chunking flag for sending assets. The two-argument
 * constructor takes the limit from its argument and reads the rest from a health check response's
 * Capabilities and Settings.
 */
using Unity.Reflect.Services;

namespace Unity.Reflect.Internal
{
    /// <summary>
    /// Options for SendAsset operations.
    /// </summary>
    internal class SendOptions
    {
        public int MaxMessageLength { get; set; }
        public bool IsMeshChunkingSupported { get; set; }
        public int DefaultMessageChunkLength { get; set; }
        public int MaxChunkedMessageLength { get; set; }

        /// <summary>
        /// Leaves every number at zero and the flag false, for callers that then set the properties
        /// themselves.
        /// </summary>
        public SendOptions()
        {

        }

        public SendOptions(int maxMessageLength, HealthCheckResponse serviceInfo)
        {
            MaxMessageLength = maxMessageLength;
            IsMeshChunkingSupported = serviceInfo.Capabilities.MeshChunking;
            DefaultMessageChunkLength = serviceInfo.Settings.DefaultMessageChunkLength;
            MaxChunkedMessageLength = serviceInfo.Settings.MaxChunkedMessageLength;
        }
    }
}
