namespace Unity.Reflect
{
    /// <summary>
    /// Kind of publication a publisher client reports for its session.
    /// </summary>
    public enum PublishType
    {
        Publish,
        Export
    }
}
