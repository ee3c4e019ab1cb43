namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL texts of the V12 global alarms table GlobalAlarmsV12: RecordId, AlarmType, MRecordId
    /// (the measurement the alarm came from) and Active, in the order RecordGlobalAlarmsV12 reads
    /// them. The alarms have no time of their own; the date range goes through the measurement.
    /// </summary>
    public static class DatabaseGlobalAlarmsV12
    {
        public const string TABLEGLOBALALARMEXISTS = "GlobalAlarmsV12";
        public const string SELTABLEGLOBALALARMEXIST = "SELECT name FROM sysobjects WHERE name = 'GlobalAlarmsV12' AND xtype = 'U'";
        public const string CREATETABLEGLOBALALARMS = "CREATE TABLE GlobalAlarmsV12 (RecordId int IDENTITY(1,1) NOT NULL PRIMARY KEY, "
            + "AlarmType smallint NOT NULL, MRecordId int NOT NULL, Active tinyint NOT NULL)";
        public const string DROPTABLEGLOBALALARMS = "DROP TABLE GlobalAlarmsV12";

        /// <summary>
        /// Followed by "type,mrecordid,active".
        /// </summary>
        public const string STARTINSERTINTOGLOBALALARMS = "INSERT INTO GlobalAlarmsV12 (AlarmType, MRecordId, Active) VALUES (";
        public const string STOPINSERTINTOGLOBALALARMS = "); SELECT CAST(SCOPE_IDENTITY() AS int)";

        public const string STARTDELETEFROMGLOBALALARMS = "DELETE FROM GlobalAlarmsV12 WHERE RecordId = ";
        public const string SELTABLEGLOBALALARMSBYID = "SELECT * FROM GlobalAlarmsV12 WHERE RecordId = ";
        public const string SELTABLEGLOBALALARMSLASTRECORD = "SELECT * FROM GlobalAlarmsV12 WHERE RecordId = (SELECT MAX(RecordId) FROM GlobalAlarmsV12)";
        public const string SELECTTABLEGLOBALALARMS = "SELECT * FROM GlobalAlarmsV12";
        public const string SELECTTABLEACTIVEGLOBALALARMS = "SELECT * FROM GlobalAlarmsV12 WHERE Active = 1";

        public const string SELTABLEGLOBALALARMSBYDATES = "SELECT G.RecordId, G.AlarmType, G.MRecordId, G.Active FROM GlobalAlarmsV12 AS G "
            + "INNER JOIN tblMeasurements01 AS M ON G.MRecordId = M.RecordId WHERE M.Time BETWEEN '";
        public const string SELGLOBALALARMSDATEMIDDLEPART = "' AND '";
        public const string SELGLOBALALARMSDATEENDPART = "' ORDER BY G.RecordId";

        /// <summary>
        /// Followed by the values alarm type (closed by a quote), measurement id, active and row
        /// id as a positional list, so the update takes them as the parameters of sp_executesql.
        /// </summary>
        public const string UPDATETABLEGLOBALALARMS = "EXEC sp_executesql N'UPDATE GlobalAlarmsV12 SET AlarmType = @AlarmType, MRecordId = @MRecordId, Active = @Active WHERE RecordId = @RecordId', "
            + "N'@AlarmType smallint, @MRecordId int, @Active tinyint, @RecordId int', '";
        public const string ENDQUERY = ";";
    }
}
