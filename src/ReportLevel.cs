namespace Unity.Reflect
{
    /// <summary>
    /// Severity of a message reported by a publisher client.
    /// </summary>
    public enum ReportLevel
    {
        Info,
        Warning,
        Error,
        Fatal
    }
}
