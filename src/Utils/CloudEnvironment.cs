namespace Unity.Reflect.Utils
{
    /// <summary>
    /// Deployment of the cloud services that the library talks to.
    /// </summary>
    public enum CloudEnvironment
    {
        LocalDebug,
        Development,
        Int,
        Staging,
        Production
    }
}
