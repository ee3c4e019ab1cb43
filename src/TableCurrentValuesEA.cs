using System;
using System.Data;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Table of the latest EA measurement values (TableCurrentValuesEA): RecordId, Time and the 49
    /// values Value01..Value49, the row RecordCurrentValuesEA reads.
    /// </summary>
    public class TableCurrentValuesEA : ITable
    {
        private DataAccessLayer dal;

        public TableCurrentValuesEA(string d)
        {
            // Each instance opens its own data access for database d, using the connection string
            // from SettingDatabase.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public bool Exist()
        {
            object result = "";
            try
            {
                result = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE xtype='U' AND name='TableCurrentValuesEA'");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A missing row gives false. Any other name also gives false.
            if (result == null)
                return false;
            return result.ToString() == "TableCurrentValuesEA";
        }

        public void Create()
        {
            try
            {
                // The 49 Value columns must match the loop count and the "00" column naming in
                // AddRecord. Adding or removing a column here means changing both.
                dal.ExecuteNonQuery("CREATE TABLE [TableCurrentValuesEA] (" +
                                    "[RecordId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY," +
                                    "[Time] [datetime] NOT NULL," +
                                    "[Value01] [int] NOT NULL DEFAULT 0," +
                                    "[Value02] [int] NOT NULL DEFAULT 0," +
                                    "[Value03] [int] NOT NULL DEFAULT 0," +
                                    "[Value04] [int] NOT NULL DEFAULT 0," +
                                    "[Value05] [int] NOT NULL DEFAULT 0," +
                                    "[Value06] [int] NOT NULL DEFAULT 0," +
                                    "[Value07] [int] NOT NULL DEFAULT 0," +
                                    "[Value08] [int] NOT NULL DEFAULT 0," +
                                    "[Value09] [int] NOT NULL DEFAULT 0," +
                                    "[Value10] [int] NOT NULL DEFAULT 0," +
                                    "[Value11] [int] NOT NULL DEFAULT 0," +
                                    "[Value12] [int] NOT NULL DEFAULT 0," +
                                    "[Value13] [int] NOT NULL DEFAULT 0," +
                                    "[Value14] [int] NOT NULL DEFAULT 0," +
                                    "[Value15] [int] NOT NULL DEFAULT 0," +
                                    "[Value16] [int] NOT NULL DEFAULT 0," +
                                    "[Value17] [int] NOT NULL DEFAULT 0," +
                                    "[Value18] [int] NOT NULL DEFAULT 0," +
                                    "[Value19] [int] NOT NULL DEFAULT 0," +
                                    "[Value20] [int] NOT NULL DEFAULT 0," +
                                    "[Value21] [int] NOT NULL DEFAULT 0," +
                                    "[Value22] [int] NOT NULL DEFAULT 0," +
                                    "[Value23] [int] NOT NULL DEFAULT 0," +
                                    "[Value24] [int] NOT NULL DEFAULT 0," +
                                    "[Value25] [int] NOT NULL DEFAULT 0," +
                                    "[Value26] [int] NOT NULL DEFAULT 0," +
                                    "[Value27] [int] NOT NULL DEFAULT 0," +
                                    "[Value28] [int] NOT NULL DEFAULT 0," +
                                    "[Value29] [int] NOT NULL DEFAULT 0," +
                                    "[Value30] [int] NOT NULL DEFAULT 0," +
                                    "[Value31] [int] NOT NULL DEFAULT 0," +
                                    "[Value32] [int] NOT NULL DEFAULT 0," +
                                    "[Value33] [int] NOT NULL DEFAULT 0," +
                                    "[Value34] [int] NOT NULL DEFAULT 0," +
                                    "[Value35] [int] NOT NULL DEFAULT 0," +
                                    "[Value36] [int] NOT NULL DEFAULT 0," +
                                    "[Value37] [int] NOT NULL DEFAULT 0," +
                                    "[Value38] [int] NOT NULL DEFAULT 0," +
                                    "[Value39] [int] NOT NULL DEFAULT 0," +
                                    "[Value40] [int] NOT NULL DEFAULT 0," +
                                    "[Value41] [int] NOT NULL DEFAULT 0," +
                                    "[Value42] [int] NOT NULL DEFAULT 0," +
                                    "[Value43] [int] NOT NULL DEFAULT 0," +
                                    "[Value44] [int] NOT NULL DEFAULT 0," +
                                    "[Value45] [int] NOT NULL DEFAULT 0," +
                                    "[Value46] [int] NOT NULL DEFAULT 0," +
                                    "[Value47] [int] NOT NULL DEFAULT 0," +
                                    "[Value48] [int] NOT NULL DEFAULT 0," +
                                    "[Value49] [int] NOT NULL DEFAULT 0)");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Delete()
        {
            // The lock is per instance. Two instances for the same database do not block each
            // other, and Exist and Create take no lock.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE [TableCurrentValuesEA]");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Inserts the values and returns the new RecordId, which is also stored in the record.
        /// </summary>
        public int AddRecord(RecordCurrentValuesEA record)
        {
            lock (this)
            {
                int id = 0;
                // 50 slots: slot 0 is @t, and slot i+1 is @v{i}.
                SqlParameter[] parameters = new SqlParameter[50];
                string columns = "Time";
                string values = "@t";
                parameters[0] = new SqlParameter("@t", record.Time);
                // For i = 0 this adds column Value01 with @v0 = Values32[0]. For i = 48 it adds
                // Value49 with @v48 = Values32[48]. Values32 must therefore hold at least 49
                // entries, or the indexing throws before any SQL runs.
                for (int i = 0; i < 49; i++)
                {
                    columns += ",Value" + (i + 1).ToString("00");
                    values += ",@v" + i;
                    parameters[i + 1] = new SqlParameter("@v" + i, record.Values32[i]);
                }
                try
                {
                    // OUTPUT INSERTED.RecordId returns the new identity in the same statement as
                    // the insert.
                    id = int.Parse(dal.ExecuteScaler("INSERT INTO [TableCurrentValuesEA] (" + columns + ") OUTPUT INSERTED.RecordId VALUES (" + values + ")", parameters).ToString());
                    // RecordId is set only after the insert succeeds. On failure the exception
                    // leaves the method, so 0 is never returned.
                    record.RecordId = id;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return id;
            }
        }

        /// <summary>
        /// Empties the table, so that the next AddRecord leaves only the newest reading.
        /// </summary>
        public void DeleteAllRecords()
        {
            lock (this)
            {
                try
                {
                    // DELETE keeps the identity counter in SQL Server. RecordId keeps rising
                    // across calls, which is what lets GetLastRecord pick the newest row.
                    dal.ExecuteNonQuery("DELETE FROM [TableCurrentValuesEA]");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The row with the highest RecordId; null when the table is empty or the query fails.
        /// </summary>
        public RecordCurrentValuesEA GetLastRecord()
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("SELECT TOP 1 * FROM [TableCurrentValuesEA] ORDER BY RecordId DESC");
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception ex)
                {
                    dt = null;
                    // After logging, a failed query returns null, the same as an empty table.
                    // Callers cannot tell the two apart.
                    Logger.getInstance().Error(-1, "TableCurrentValuesEA:GetLastRecord", "Database open fails", ex.Message);
                }
                // An empty table gives 0 rows, so this returns null.
                if (dt == null || dt.Rows.Count != 1)
                    return null;
                return new RecordCurrentValuesEA(dt.Rows[0]);
            }
        }
    }
}
