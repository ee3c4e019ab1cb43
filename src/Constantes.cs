namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL text and names for the V12 energies table (TableEnergies): RecordId, Time, the 13
    /// counters Value1..Value13 and the four status columns, 19 columns in all.
    /// </summary>
    public static class Constantes
    {
        public const string VALUE1NAME = "Value1";
        public const string VALUE2NAME = "Value2";
        public const string VALUE3NAME = "Value3";
        public const string VALUE4NAME = "Value4";
        public const string VALUE5NAME = "Value5";
        public const string VALUE6NAME = "Value6";
        public const string VALUE7NAME = "Value7";
        public const string VALUE8NAME = "Value8";
        public const string VALUE9NAME = "Value9";
        public const string VALUE10NAME = "Value10";
        public const string VALUE11NAME = "Value11";
        public const string VALUE12NAME = "Value12";
        public const string VALUE13NAME = "Value13";

        /// <summary>
        /// Used for the quoted time literals. It carries no fraction of a second, so Time= queries
        /// compare to the whole second.
        /// </summary>
        public const string DATETIME_SQLFORMAT = "yyyy-MM-dd HH:mm:ss";

        public const string TABLEENERGIES_CREATE =
            "CREATE TABLE [TableEnergies] (" +
            "[RecordId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY, " +
            "[Time] [datetime] NOT NULL, " +
            "[Value1] [bigint] NOT NULL DEFAULT 0, " +
            "[Value2] [bigint] NOT NULL DEFAULT 0, " +
            "[Value3] [bigint] NOT NULL DEFAULT 0, " +
            "[Value4] [bigint] NOT NULL DEFAULT 0, " +
            "[Value5] [bigint] NOT NULL DEFAULT 0, " +
            "[Value6] [bigint] NOT NULL DEFAULT 0, " +
            "[Value7] [bigint] NOT NULL DEFAULT 0, " +
            "[Value8] [bigint] NOT NULL DEFAULT 0, " +
            "[Value9] [bigint] NOT NULL DEFAULT 0, " +
            "[Value10] [bigint] NOT NULL DEFAULT 0, " +
            "[Value11] [bigint] NOT NULL DEFAULT 0, " +
            "[Value12] [bigint] NOT NULL DEFAULT 0, " +
            "[Value13] [bigint] NOT NULL DEFAULT 0, " +
            "[StatusF1] [tinyint] NOT NULL DEFAULT 0, " +
            "[StatusF2] [tinyint] NOT NULL DEFAULT 0, " +
            "[StatusF3] [tinyint] NOT NULL DEFAULT 0, " +
            "[StatusTotal] [tinyint] NOT NULL DEFAULT 0)";
        public const string TABLEENERGIES_DELETE = "DROP TABLE [TableEnergies]";
        public const string TABLEENERGIES_GETRECORDCOUNT = "SELECT COUNT(*) FROM [TableEnergies]";

        // INSERTRECORD4 + INSERTRECORD1 + time + INSERTRECORD2 + values and statuses joined by
        // INSERTRECORD22 + INSERTRECORD3 + INSERTRECORD44; the scalar is the new RecordId.
        public const string TABLEENERGIES_INSERTRECORD4 =
            "INSERT INTO [TableEnergies] (Time, Value1, Value2, Value3, Value4, Value5, Value6, Value7, Value8, Value9, Value10, Value11, Value12, Value13, StatusF1, StatusF2, StatusF3, StatusTotal) ";
        public const string TABLEENERGIES_INSERTRECORD1 = "VALUES ('";
        public const string TABLEENERGIES_INSERTRECORD2 = "',";
        public const string TABLEENERGIES_INSERTRECORD22 = ",";
        public const string TABLEENERGIES_INSERTRECORD3 = ")";
        public const string TABLEENERGIES_INSERTRECORD44 = "; SELECT SCOPE_IDENTITY()";

        /// <summary>
        /// Followed by the id and DELETERECORD2.
        /// </summary>
        public const string TABLEENERGIES_DELETERECORD1 = "DELETE FROM [TableEnergies] WHERE RecordId=";
        public const string TABLEENERGIES_DELETERECORD2 = ";";
        public const string TABLEENERGIES_GETRECORD1 = "SELECT * FROM [TableEnergies] WHERE RecordId=";
        public const string TABLEENERGIES_GETRECORD2 = ";";
        /// <summary>
        /// Every record at exactly that time, oldest insert first.
        /// </summary>
        public const string TABLEENERGIES_GETRECORD3 = "SELECT * FROM [TableEnergies] WHERE Time='";
        public const string TABLEENERGIES_GETRECORD4 = "' ORDER BY RecordId ASC";
        /// <summary>
        /// Followed by id, GETNEXTRECORD2, time and GETNEXTRECORD3. The result is the earliest
        /// record later in both id and time.
        /// </summary>
        public const string TABLEENERGIES_GETNEXTRECORD1 = "SELECT TOP 1 * FROM [TableEnergies] WHERE RecordId>";
        public const string TABLEENERGIES_GETNEXTRECORD2 = " AND Time>'";
        public const string TABLEENERGIES_GETNEXTRECORD3 = "' ORDER BY Time ASC";
        /// <summary>
        /// The last inserted record by RecordId, which need not be the latest by Time.
        /// </summary>
        public const string TABLEENERGIES_GETLASTRECORD =
            "SELECT * FROM [TableEnergies] WHERE RecordId=(SELECT MAX(RecordId) FROM [TableEnergies])";
        public const string TABLEENERGIES_GETALLRECORDS = "SELECT * FROM [TableEnergies] ORDER BY Time ASC";

        // Latest time before / earliest time after the given one; GETRECORD22 also closes the
        // range queries that start with TABLEENERGIES_GETRECORDS1 or GETMAX5.
        public const string GETRECORD21 =
            "SELECT * FROM [TableEnergies] WHERE Time=(SELECT MAX(Time) FROM [TableEnergies] WHERE Time<'";
        public const string GETRECORD22 = "') ORDER BY Time ASC";
        public const string GETRECORD31 =
            "SELECT * FROM [TableEnergies] WHERE Time=(SELECT MIN(Time) FROM [TableEnergies] WHERE Time>'";
        public const string GETRECORD32 = "') ORDER BY RecordId ASC";
        /// <summary>
        /// Followed by from, TABLEENERGIES_GETRECORDS2, to and GETRECORD22. Both ends are
        /// inclusive.
        /// </summary>
        public const string TABLEENERGIES_GETRECORDS1 = "SELECT * FROM [TableEnergies] WHERE (Time>='";
        public const string TABLEENERGIES_GETRECORDS2 = "' AND Time<='";
        /// <summary>
        /// Same range as TABLEENERGIES_GETRECORDS1, but with TOP 1 only the earliest record in it
        /// is returned.
        /// </summary>
        public const string GETMAX5 = "SELECT TOP 1 * FROM [TableEnergies] WHERE (Time>='";
        /// <summary>
        /// Followed by time and GETLASTRECORDTIME2: the latest record at or before that time.
        /// </summary>
        public const string GETLASTRECORDTIME1 = "SELECT TOP 1 * FROM [TableEnergies] WHERE (Time<='";
        public const string GETLASTRECORDTIME2 = "') ORDER BY Time DESC";

        /// <summary>
        /// Followed by year, then optionally GETMINBYMONTH3 with a month and GETMINBYMONTH4 with a
        /// day. GETMAX3 then picks the first record of that period and GETMAX4 the last.
        /// </summary>
        public const string GETMAX2 = "SELECT TOP 1 * FROM [TableEnergies] WHERE YEAR(Time)=";
        public const string GETMINBYMONTH3 = " AND MONTH(Time)=";
        public const string GETMINBYMONTH4 = " AND DAY(Time)=";
        public const string GETMAX3 = " ORDER BY Time ASC";
        public const string GETMAX4 = " ORDER BY Time DESC";

        // UPDATE [TableEnergies] SET Value1=Value1+n, ... [WHERE RecordId=id;]
        public const string TABLEENERGIES_BUGFIXX = "UPDATE [TableEnergies] SET ";
        /// <summary>
        /// Each term reads column, BUGFIXXB64, column, BUGFIXXEQUAL, addend. GETRECORD42 separates
        /// the terms.
        /// </summary>
        public const string BUGFIXXB64 = "=";
        public const string BUGFIXXEQUAL = "+";
        public const string GETRECORD42 = ",";
        /// <summary>
        /// Without this clause the update adds to every record.
        /// </summary>
        public const string BUGFIXXWHERE = " WHERE RecordId=";
        public const string GETRECORD23 = ";";
        /// <summary>
        /// The lowest RecordId whose Value1 is still 0. The result is NULL when there is none.
        /// </summary>
        public const string TABLEENERGIES_BUGFIXX2 = "SELECT MIN(RecordId) FROM [TableEnergies] WHERE Value1=0";

        /// <summary>
        /// Context strings for log entries, one per query method.
        /// </summary>
        public const string PROCESS_NAME = "TableEnergiesV12";
        public const string GETRECORDERROR = "TableEnergiesV12.GetRecord";
        public const string TABLEENERGIES_GETRECORDERROR2 = "TableEnergiesV12.GetRecord(time)";
        public const string TABLEENERGIES_GETRECORDERROR3 = "TableEnergiesV12.GetRecord2";
        public const string TABLEENERGIES_GETRECORDERROR4 = "TableEnergiesV12.GetRecord3";
        public const string GETLASTRECORDERROR = "TableEnergiesV12.GetLastRecord";
        public const string GETLASTRECORDERROR2 = "TableEnergiesV12.GetLastRecord(time)";
        public const string GETLASTRECORDERROR3 = "TableEnergiesV12.GetLastRecord2";
        public const string GETMAXERROR2 = "TableEnergiesV12.GetFirstLastRecordsByYear";
        public const string GETMAXERROR3 = "TableEnergiesV12.GetFirstLastRecords2";
        public const string GETMINBYMONTHERROR = "TableEnergiesV12.GetFirstLastRecordsByMonth";
        public const string GETMINBYDAYERROR = "TableEnergiesV12.GetFirstLastRecordsByDay";
        public const string GETFIRSTERROR = "TableEnergiesV12.GetFirstRecord";
        public const string TABLEENERGIES_X4 = "TableEnergiesV12.GetRecordX";
    }
}
