using Grpc.Core;
using Unity.Reflect.Services;
using static Unity.Reflect.Services.SyncAgent;

namespace Unity.Reflect.Internal
{
    /// <summary>
    /// Context for Send Assets methods.
    /// </summary>
    internal class SendAssetContext
    {
        /// <summary>
        /// Options for SendAssetRequest
        /// </summary>
        public SendOptions Options { get; }
        
        /// <summary>
        /// Client for SyncAgent service
        /// </summary>
        public SyncAgentClient Client { get; }
        
        /// <summary>
        /// Metadata for grpc calls.
        /// </summary>
        public Metadata Metadata { get; }

        /// <summary>
        /// Groups what each send call needs: call metadata, service client and size limits. None of
        /// the arguments is checked for null.
        /// </summary>
        public SendAssetContext(Metadata metadata, SyncAgentClient client, SendOptions options)
        {
            Client = client;
            Options = options;
            Metadata = metadata;
        }
    }
}
