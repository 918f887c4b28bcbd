namespace Unity.Reflect
{
    /// <summary>
    /// Kind of transaction asked of a publisher client; the client currently ignores it.
    /// </summary>
    public enum PublisherTransactionType
    {
    }
}
