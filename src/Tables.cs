namespace Norvavan.Tracking
{
    /// <summary>
    /// Values shared by the tables of the V18 database.
    /// </summary>
    public static class Tables
    {
        /// <summary>
        /// Format of the date literals written into SQL text for the Steps tables.
        /// </summary>
        public const string formatDateTime = "yyyy-MM-dd HH:mm:ss";
    }
}
