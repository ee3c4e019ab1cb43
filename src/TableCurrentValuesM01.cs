/*
 * Stores and reads current-value snapshots in a SQL Server table through one DataAccessLayer,
 * which SetDatabase swaps for another database and Dispose releases. The table must already exist,
 * since every query names CurrentValuesM01 directly; Exist and Create handle that. AddRecord
 * writes a RecordCurrentValuesM01 and gives it the new identity, the readers turn matching rows
 * back into records, and DeleteAllRecords trims the table to its newest row. DeleteRecord,
 * DeleteAllRecords, GetRecord by ID and GetLastRecord lock on the instance, so those calls run one
 * at a time.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Wraps the CurrentValuesM01 table in the database named at construction: a time column plus
    /// 33 int value columns, one row per snapshot.
    /// </summary>
    internal class TableCurrentValuesM01 : IDisposable
    {
        private DataAccessLayer dal;
        private bool disposed;

        public TableCurrentValuesM01(string databaseName)
        {
            // The connection string comes from SettingDatabase by name. This layer is used for the
            // object's lifetime or until SetDatabase replaces it.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(databaseName));
        }

        public void SetDatabase(string databaseName)
        {
            // The old layer is released before the new one replaces it.
            if (dal != null)
            {
                dal.Dispose();
            }
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(databaseName));
        }


        public bool Exist()
        {
            object result = "";

            try
            {
                // Counts user tables (type 'U') named CurrentValuesM01. A result of exactly 1
                // means the table exists, and a null scalar means it does not.
                result = dal.ExecuteScaler("select count(*) from sys.objects " +
                                        "where type = 'U' and name = 'CurrentValuesM01'");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (result == null) return false;
            if (result.ToString() == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Column order matters: AddRecord inserts by position with no column list, so the record
        /// must supply Time then exactly 33 values.
        /// </summary>
        public void Create()
        {
            try
            {
                // ID is an identity column, so inserts leave it out and the database numbers rows
                // from 1 upward.
                dal.ExecuteNonQuery("" +
                                    "CREATE TABLE CurrentValuesM01 " +
                                    "(ID int IDENTITY (1,1) PRIMARY KEY, " +
                                    "Time Datetime, " +
                                    "Value01 int, " +
                                    "Value02 int, Value03 int, Value04 int, Value05 int," +
                                    "Value06 int, Value07 int, Value08 int, Value09 int," +
                                    "Value10 int, Value11 int, Value12 int, Value13 int," +
                                    "Value14 int, Value15 int, Value16 int, Value17 int," +
                                    "Value18 int, Value19 int, Value20 int, Value21 int," +
                                    "Value22 int, Value23 int, Value24 int, Value25 int," +
                                    "Value26 int, Value27 int, Value28 int, Value29 int," +
                                    "Value30 int, Value31 int, Value32 int, Value33 int)");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Delete()
        {
            lock (dal)
            {
                try
                {
                    // Drops the table with all its rows; Exist then returns false until Create
                    // runs again.
                    dal.ExecuteNonQuery("drop TABLE CurrentValuesM01");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Builds the row as "('time',v1,...,vN)". An empty Values32 leaves the closing parenthesis
        /// off and the insert fails. Any length other than 33 fails against the table too.
        /// </summary>
        public int AddRecord(RecordCurrentValuesM01 record)
        {
            int result = 0;

            // Time is written to the second in a fixed format, so fractional seconds are lost. For
            // example, Values32 {5,7,9} gives ('<time>',5,7,9).
            string values = "('" + record.Time.ToString("yyyy-MM-dd HH:mm:ss") + "',";
            for (int i = 0; i < record.Values32.Length; i++)
            {
                values += record.Values32[i].ToString();
                if (i != record.Values32.Length - 1)
                {
                    values += ",";
                }
                else
                {
                    values += ")";
                }
            }

            try
            {
                // The insert and SELECT @@IDENTITY run as one batch, so the scalar is the ID just
                // given to this row. It is written back into the record and returned.
                result = int.Parse(dal.ExecuteScaler("insert into CurrentValuesM01 values " +
                                            values +
                                            "; SELECT @@IDENTITY AS 'Identity'").ToString());
                record.RecordId = result;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        public void DeleteRecord(int id)
        {
            lock (this)
            {
                try
                {
                    // Deleting an ID that is not there removes nothing and raises no error.
                    dal.ExecuteNonQuery("delete from CurrentValuesM01 where ID = " + id + ";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Keeps the newest row: every row with an ID below the highest is deleted.
        /// </summary>
        public void DeleteAllRecords()
        {
            lock (this)
            {
                try
                {
                    int count = int.Parse(dal.ExecuteScaler("select count(*) from CurrentValuesM01").ToString());
                    // With zero rows or one row there is nothing older to remove, so the delete is
                    // skipped.
                    if (count > 1)
                    {
                        dal.ExecuteNonQuery("delete from CurrentValuesM01 where ID < (select max(ID) from CurrentValuesM01);");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public RecordCurrentValuesM01 GetRecord(int id)
        {
            RecordCurrentValuesM01 result;
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("select * from CurrentValuesM01 where ID = " + id + ";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (dt == null) return null;
                // A missing ID gives null rather than an exception.
                if (dt.Rows.Count != 1) return null;
                result = new RecordCurrentValuesM01(dt.Rows[0]);
            }
            return result;
        }

        public RecordCurrentValuesM01 GetRecord(DateTime dt)
        {
            DataTable dtResult = null;

            try
            {
                // Returns the newest row at or before the given time, in the same time format
                // AddRecord writes. Unlike the ID reads, this one takes no lock.
                dtResult = dal.ExecuteReader("select * from CurrentValuesM01 where time <= '" +
                                            dt.ToString("yyyy-MM-dd HH:mm:ss") + "' order by time desc");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (dtResult == null) return null;
            if (dtResult.Rows.Count < 1) return null;
            return new RecordCurrentValuesM01(dtResult.Rows[0]);
        }

        public RecordCurrentValuesM01 GetLastRecord()
        {
            RecordCurrentValuesM01 result;
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("select * from CurrentValuesM01 where ID = (select max(ID) from CurrentValuesM01);");
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    // Unlike the other readers, this one logs errors other than an abort under
                    // device ID -1 and returns null instead of throwing.
                    dt = null;
                    Logger.getInstance().Error(-1, "Database", "Device - TableCurrentValuesM01", ex.Message);
                }
                if (dt == null) return null;
                if (dt.Rows.Count != 1) return null;
                // 35 columns are ID, Time and the 33 values; a row of any other shape gives null.
                if (dt.Rows[0].ItemArray.Length != 35) return null;
                result = new RecordCurrentValuesM01(dt.Rows[0]);
            }
            return result;
        }


        #region IDisposable 멤버

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeat calls do nothing. The finalizer passes false, so dal is
        /// released only by an explicit Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing && dal != null)
                {
                    dal.Dispose();
                }
                disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~TableCurrentValuesM01()
        {
            Dispose(false);
        }
    }
}
