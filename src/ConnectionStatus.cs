namespace Unity.Reflect
{
    /// <summary>
    /// State of a client's link to the sync service.
    /// </summary>
    public enum ConnectionStatus
    {
        Connected,
        Disconnected
    }
}
