namespace Unity.Reflect
{
    /// <summary>
    /// User-configurable options for the retrieved manifest
    /// </summary>
    public class GetManifestOptions
    {
        /// <summary>
        /// Whether or not the manifest should include spatialized models.
        /// </summary>
        public bool IncludeSpatializedModels { get; set; } = true;

        /// <summary>
        /// Whether or not the manifest should include the model paths.
        /// By setting this to false, the <see cref="Data.ModelInfo.Path"/> for all spatialized <see cref="Data.ModelInfo"/>
        /// will be set to null.
        /// </summary>
        public bool IncludeModelPaths { get; set; } = true;
    }
}
