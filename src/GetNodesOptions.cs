namespace Unity.Reflect
{
    /// <summary>
    /// Group of options that can be manually provided for <see cref="IPlayerClient.GetNodesAsync(GetNodesOptions, System.Threading.CancellationToken)"/>
    /// </summary>
    public class GetNodesOptions
    {
        /// <summary>
        /// Version of the nodes to use. If not provided, NodeService will return the latest version of the nodes
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Depth of the nodes hierarchy to receive
        /// </summary>
        public int Depth { get; set; }
    }
}
