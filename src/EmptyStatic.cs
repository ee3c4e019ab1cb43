namespace Norvavan.Tracking
{
    /// <summary>
    /// Flag read by DeviceEA and set by nothing in the program: while it is set, EA runs stop
    /// before reading.
    /// </summary>
    public static class EmptyStatic
    {
        public static bool flagDoEverything = false;
    }
}
