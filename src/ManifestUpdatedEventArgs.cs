using System;

namespace Unity.Reflect
{
    /// <summary>
    /// This class is the data sent to the client when the source's manifest updates
    /// </summary>
    public class ManifestUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Identifier of the source where the manifest was updated
        /// </summary>
        public string SourceId { get; }

        /// <summary>
        /// Only the source id is carried; the handler has to fetch the updated manifest itself.
        /// </summary>
        internal ManifestUpdatedEventArgs(string sourceId)
        {
            SourceId = sourceId;
        }
    }
}
