namespace Unity.Reflect
{
    /// <summary>
    /// Information used to open a specific project in this viewer
    /// </summary>
    public class OpenInViewerInfo
    {
        /// <summary>
        /// Identifier of the server storing the project to open
        /// </summary>
        public string ServerId { get; }
        /// <summary>
        /// Unique identifier of the project to be opened
        /// </summary>
        public string ProjectId { get; }
        /// <summary>
        /// Identifier of the source to be opened in the project
        /// </summary>
        public string SourceId { get; }
        /// <summary>
        /// Identifier of the viewer as provided in a previous identification
        /// </summary>
        public string ViewerId { get; }

        /// <summary>
        /// Initializes a new <see cref="OpenInViewerInfo"/> instance
        /// </summary>
        /// <param name="serverId">Identifier of the sync server storing the project to open</param>
        /// <param name="projectId">Unique identifier of the project to be opened</param>
        /// <param name="sourceId">Identifier of the source to focus on in the project</param>
        /// <param name="viewerId">Identifier of the viewer as provided in a previous identification</param>
        public OpenInViewerInfo(string serverId, string projectId, string sourceId = null, string viewerId = null)
        {
            // Only the server and project ids are required. The source and viewer ids default to
            // null when not opening a specific source or viewer.
            ServerId = serverId;
            ProjectId = projectId;
            SourceId = sourceId;
            ViewerId = viewerId;
        }
    }
}
