using System;
using System.Data;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Holds one row with the last raw M01 readings (six values, V64_1..V64_6 in table
    /// LastEnergies, no id column), from which RecordEnergiesM01.SetEnergies works out the energy
    /// since the last reading.
    /// </summary>
    class TableLastEnergiesM01 : IDisposable
    {
        private DataAccessLayer dal;
        private bool disposed = false;

        public TableLastEnergiesM01(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public void Create()
        {
            try
            {
                // The columns default to 0 and never hold null, unlike the EA table.
                dal.ExecuteNonQuery("CREATE TABLE [dbo].[LastEnergies](" +
                                    "[V64_1] [bigint] NOT NULL DEFAULT 0," +
                                    "[V64_2] [bigint] NOT NULL DEFAULT 0," +
                                    "[V64_3] [bigint] NOT NULL DEFAULT 0," +
                                    "[V64_4] [bigint] NOT NULL DEFAULT 0," +
                                    "[V64_5] [bigint] NOT NULL DEFAULT 0," +
                                    "[V64_6] [bigint] NOT NULL DEFAULT 0)");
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
                    dal.ExecuteNonQuery("DROP TABLE [dbo].[LastEnergies]");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Appends a row; RecordEnergiesM01.SetEnergies calls DeleteRecord first to keep a single row.
        /// </summary>
        public void AddRecord(RecordLastEnergiesM01 record)
        {
            lock (this)
            {
                try
                {
                    // Parameters @v1..@v6 map to Values64[0]..[5], so the array needs at least six
                    // entries.
                    dal.ExecuteNonQuery("INSERT INTO LastEnergies(V64_1,V64_2,V64_3,V64_4,V64_5,V64_6) VALUES(@v1,@v2,@v3,@v4,@v5,@v6)",
                                        new SqlParameter("@v1", record.Values64[0]),
                                        new SqlParameter("@v2", record.Values64[1]),
                                        new SqlParameter("@v3", record.Values64[2]),
                                        new SqlParameter("@v4", record.Values64[3]),
                                        new SqlParameter("@v5", record.Values64[4]),
                                        new SqlParameter("@v6", record.Values64[5]));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Null when the table holds no row or more than one.
        /// </summary>
        public RecordLastEnergiesM01 GetRecord()
        {
            lock (this)
            {
                DataTable data = null;
                try
                {
                    // Listing the columns fixes their order in the row read by
                    // RecordLastEnergiesM01.
                    data = dal.ExecuteReader("SELECT V64_1,V64_2,V64_3,V64_4,V64_5,V64_6 FROM LastEnergies");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // Zero rows and several rows both give null; DeleteRecord followed by AddRecord
                // keeps exactly one row.
                if (data == null || data.Rows.Count != 1)
                    return null;
                return new RecordLastEnergiesM01(data.Rows[0]);
            }
        }

        public void DeleteRecord()
        {
            lock (this)
            {
                try
                {
                    // Removes every row, because the table has no key.
                    dal.ExecuteNonQuery("DELETE FROM LastEnergies");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public void Dispose()
        {
            // Only the first call releases dal; later calls do nothing because of the disposed
            // flag.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // dal is released only on an explicit Dispose, not from a finalizer. The other
                // methods do not check disposed.
                if (disposing && dal != null)
                    dal.Dispose();
                disposed = true;
            }
        }
    }
}
