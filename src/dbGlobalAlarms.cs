namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL statements of the global alarms table of the M02 database.
    /// </summary>
    public static class dbGlobalAlarms
    {
        private const string TABLE = "GlobalAlarmsM02";

        /// <summary>
        /// Scalar "1" when the table exists, "0" otherwise.
        /// </summary>
        public static string ExistTableStatement()
        {
            return "SELECT COUNT(*) FROM sysobjects WHERE name = '" + TABLE + "' AND xtype = 'U'";
        }

        public static string DropTableStatement()
        {
            return "IF OBJECT_ID('" + TABLE + "', 'U') IS NOT NULL DROP TABLE " + TABLE;
        }
    }
}
