namespace Norvavan.Tracking
{
    /// <summary>
    /// Values shared by the device lists.
    /// </summary>
    public static class Global
    {
        // Id carried by grid cells of rows that are no device (or no folder).
        public const int NO_DEVICE = -1;
    }
}
