namespace Unity.Reflect
{
    /// <summary>
    /// Who can open a project's sharing link. Values equal the service's LinkPermissionData, as
    /// the two are cast into each other.
    /// </summary>
    public enum LinkPermission
    {
        Private = 0,
        Public = 1
    }
}
