namespace Unity.Reflect.Utils
{
    /// <summary>
    /// Compression of gRPC messages, numbered as gRPC numbers its algorithms.
    /// </summary>
    enum CompressionAlgorithm
    {
        Gzip = 2
    }
}
