namespace Norvavan.Tracking
{
    /// <summary>
    /// Start-up of shared services for classes that may be built before the main window.
    /// </summary>
    public static class Initer
    {
        /// <summary>
        /// Loads the SQL Server settings and opens the master-database access, so later lookups
        /// have a database to use.
        /// </summary>
        public static void InitSQL()
        {
            SettingDatabase.getInstance();
            DatabaseDeviceMaster.getInstance();
        }
    }
}
