namespace Unity.Reflect
{
    /// <summary>
    /// Axis change applied to the source; values match the sync service's axis conversions.
    /// </summary>
    public enum AxisInversion
    {
        None = 0,
        FlipYZ = 1,
        InvertZ = 2
    }
}
