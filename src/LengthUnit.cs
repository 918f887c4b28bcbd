namespace Unity.Reflect
{
    /// <summary>
    /// Unit of the source's lengths; values match the sync service's unit conversions.
    /// </summary>
    public enum LengthUnit
    {
        Meters = 0,
        Feet = 1,
        Inches = 2,
        Custom = 3
    }
}
