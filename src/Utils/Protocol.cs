namespace Unity.Reflect.Utils
{
    /// <summary>
    /// Transport used to talk to a server.
    /// </summary>
    public enum Protocol
    {
        Grpc,
        Http,
        GrpcWeb
    }
}
