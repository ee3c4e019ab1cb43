namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL texts of the M01 parameters table (RecordId, Time, V1 to V7) and the log source name
    /// of the data access errors.
    /// </summary>
    public static class DatabaseStrings
    {
        public const string LogSource = "Database";

        public const string TableParametersM01 = "ParametersM01";
        public const string Columns = "Time,V1,V2,V3,V4,V5,V6,V7";

        /// <summary>
        /// Returns [global] when the table exists and no row otherwise.
        /// </summary>
        public const string TableIsExist = "SELECT '[global]' FROM sysobjects WHERE name = 'ParametersM01' AND xtype = 'U'";
        public const string CreateTableParametersM01 = "CREATE TABLE ParametersM01 (RecordId int IDENTITY(1,1) NOT NULL PRIMARY KEY, Time datetime NOT NULL, "
            + "V1 int NOT NULL, V2 int NOT NULL, V3 int NOT NULL, V4 int NOT NULL, V5 int NOT NULL, V6 int NOT NULL, V7 int NOT NULL)";
        public const string DeleteTable = "DROP TABLE ";

        public const string InsertF = "('";
        public const string InsertFF = "',";

        public const string DeleteRecordF = "DELETE FROM ";
        public const string DeleteRecordFF = " WHERE (RecordId=";
        public const string QueryRecordF = "SELECT * FROM ";
        public const string QueryRecordFF = " WHERE (RecordId=";
        public const string QueryRecordsF = "SELECT * FROM ";
        public const string QueryParametersM01TimeF = " WHERE (Time='";
        public const string QueryParametersM01TimeFF1 = "')";
        public const string QueryParametersM01BetweenTimeF = " WHERE (Time BETWEEN '";
        public const string QueryParametersM01BetweenTimeFF = "' AND '";
        public const string QueryParametersM01BetweenTimeFFF = "') ORDER BY Time ASC";
        public const string QueryLastRecordF = "SELECT TOP 1 * FROM ";
        public const string QueryLastRecordFF = " ORDER BY RecordId DESC";
    }
}
