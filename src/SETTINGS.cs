namespace Norvavan.Tracking
{
    /// <summary>
    /// Settings shared by the database tables.
    /// </summary>
    public static class SETTINGS
    {
        /// <summary>
        /// Format of the date literals written into SQL text; SQL Server parses it for datetime columns.
        /// </summary>
        public const string DBTIMEFORMAT = "yyyy-MM-dd HH:mm:ss";
    }
}
