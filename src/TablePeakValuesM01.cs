using System;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Table of the M01 peak values: RecordId, UTC and the 29 values Value01..Value29.
    /// </summary>
    class TablePeakValuesM01 : IDisposable
    {
        private DataAccessLayer dal;
        private bool disposed = false;

        public TablePeakValuesM01(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public void Create()
        {
            try
            {
                // AddRecord always passes UTC itself, so the GETDATE() default, which gives server
                // local time, applies only to inserts that leave it out.
                dal.ExecuteNonQuery("CREATE TABLE [TablePeakValuesM01] (" +
                                    "[RecordId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY," +
                                    "[UTC] [datetime] NOT NULL DEFAULT GETDATE()," +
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
                                    "[Value29] [int] NOT NULL DEFAULT 0)");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE [TablePeakValuesM01]");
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
        public int AddRecord(RecordPeakValuesM01 record)
        {
            lock (this)
            {
                int id = 0;
                // Thirty slots: the time at index 0, then the 29 values at 1..29.
                SqlParameter[] parameters = new SqlParameter[30];
                string columns = "UTC";
                string values = "@t";
                parameters[0] = new SqlParameter("@t", record.Time);
                // i = 0 adds ",Value01" and ",@v0"; i = 28 adds ",Value29" and ",@v28". Column
                // numbers run one ahead of the parameter numbers, and Values32 needs at least 29
                // entries.
                for (int i = 0; i < 29; i++)
                {
                    columns += ",Value" + (i + 1).ToString("00");
                    values += ",@v" + i;
                    parameters[i + 1] = new SqlParameter("@v" + i, record.Values32[i]);
                }
                try
                {
                    // OUTPUT INSERTED.RecordId returns the new identity in the same statement, so
                    // no second query is needed.
                    id = int.Parse(dal.ExecuteScaler("INSERT INTO [TablePeakValuesM01] (" + columns + ") OUTPUT INSERTED.RecordId VALUES (" + values + ")", parameters).ToString());
                    // The record gets its id only when the insert succeeds; on failure it keeps
                    // its previous RecordId.
                    record.RecordId = id;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return id;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose does nothing; dal is released only when disposing is true.
            if (!disposed)
            {
                if (disposing && dal != null)
                    dal.Dispose();
                disposed = true;
            }
        }
    }
}
