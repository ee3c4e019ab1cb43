/*
 * Wraps a SQL table named measurements, with an identity recordid, a datetime time and 49 int
 * value columns, and maps its rows to RecordMeasurementsEA objects through one DataAccessLayer
 * that SetDatabase can replace. Every statement is built as text, with times as yyyy/MM/dd
 * HH:mm:ss and ids placed inline. Most single-record reads accept a row only when it has 51
 * columns: the two fixed columns plus the 49 values. Schema calls, AddRecord, DeleteRecord and
 * GetAllRecords rethrow failures. The lookups log or swallow them and return null, an empty list
 * or a fallback time, letting ThreadAbortException through where it is caught separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

namespace Norvavan.Tracking
{
    public class TableMeasurementsEA : ITable, ITableMeasurements
    {
        /// <summary>
        /// SetDatabase replaces this, so calls made after it reach the other database. Delete locks
        /// on this object.
        /// </summary>
        private DataAccessLayer dal;
        // The 49 measurement registers the device sends (RecordMeasurementsEA.Values32), one column each.
        private static readonly string valueColumns = string.Join(", ", Enumerable.Range(1, 49).Select(n => "value" + n));

        public TableMeasurementsEA(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// Points later calls at the database for key d. The table is not created or checked there.
        /// </summary>
        public void SetDatabase(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// A null result or any name other than measurements gives false, and query failures are
        /// rethrown.
        /// </summary>
        public bool Exist()
        {
            object r = "";
            try
            {
                r = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE name = 'measurements'");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (r == null)
                return false;
            if (r.ToString() == "measurements")
                return true;
            return false;
        }

        public void Create()
        {
            try
            {
                // Builds "value1 int null" through "value49 int null" from the shared column list.
                // AddRecord inserts into the same list, so the schema and the insert stay in step.
                dal.ExecuteNonQuery("create table measurements (recordid int primary key identity, time datetime null, " + valueColumns.Replace(",", " int null,") + " int null)");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Delete()
        {
            // The lock is taken on dal, a different object from the instance that DeleteRecord,
            // GetRecord(int) and GetTime lock.
            lock (dal)
            {
                try
                {
                    dal.ExecuteNonQuery("drop table measurements");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public int AddRecord(RecordMeasurementsEA r)
        {
            int result = 0;
            // Unlike the harmonics insert, the text starts without an opening parenthesis, because
            // the "Values(" in the statement supplies it.
            string s = "'" + r.Time.ToString("yyyy/MM/dd HH:mm:ss") + "', ";

            // Values32 entries are joined with commas after the time text; with an empty Values32
            // the closing ")" is never appended.
            for (int i = 0; i < r.Values32.Length; i++)
            {
                s += r.Values32[i].ToString();
                if (i != r.Values32.Length - 1)
                    s += ",";
                else
                    s += ")";
            }

            try
            {
                // OUTPUT INSERTED.recordid makes the INSERT itself return the new id, ahead of the
                // trailing SCOPE_IDENTITY select, and the scalar that comes back is parsed as an
                // int. The column list names 49 value columns, so Values32 needs 49 entries.
                result = int.Parse(dal.ExecuteScaler("INSERT INTO measurements(time, " + valueColumns + ") OUTPUT INSERTED.recordid Values(" + s + " ;SELECT Cast(SCOPE_IDENTITY() AS INT)").ToString());
                // The id is written back into the record passed in, so the caller's object then
                // carries its database key.
                r.RecordId = result;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        public void DeleteRecord(int id)
        {
            // Holds the instance lock, so the delete does not overlap GetRecord(int) or GetTime on
            // the same object.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DELETE FROM measurements where recordid ="+id+" ");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns a record only when exactly one row comes back with 51 columns; any other result,
        /// or a logged query failure, gives null.
        /// </summary>
        public RecordMeasurementsEA GetRecord(int recordId)
        {
            lock (this)
            {
                DataTable dt;
                dt = null;
                try
                {
                    dt = dal.ExecuteReader("Select * from measurements where recordid = " + recordId + " ");
                }
                catch (ThreadAbortException ex)
                {
                    // Rethrown on its own, so that a thread abort is not logged and turned into a
                    // null result by the general catch below.
                    throw ex;
                }
                catch (Exception ex)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "828158", "16002", ex.Message);
                }



                if (dt == null)
                    return null;
                if (dt.Rows == null)
                    return null;
                if (dt.Rows.Count != 1)
                    return null;
                // 51 is recordid, time and the 49 value columns, and a row of any other width
                // gives null.
                if (dt.Rows[0].ItemArray.Length != 51)
                    return null;
                return new RecordMeasurementsEA(dt.Rows[0]);
            }

        }

        public RecordMeasurementsEA GetRecord(DateTime d)
        {
            DataTable dt = null;
            try
            {
                // d is cut to whole seconds by the format, matching how AddRecord writes times, so
                // a DateTime with milliseconds still finds its second.
                dt = dal.ExecuteReader("Select * from measurements Where time = '" + d.ToString("yyyy/MM/dd HH:mm:ss") + "'");
            }
            catch (ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                dt = null;
                Logger.getInstance().Error(-1, "828158", "16000", ex.Message);
            }

            if (dt == null)
                return null;

            if (dt.Rows == null)
                return null;
            // The check is Count < 1 rather than != 1, so when several rows share the second the
            // first returned one is used. Without ORDER BY, the database decides which row comes
            // first.
            if (dt.Rows.Count < 1)
                return null;
            if (dt.Rows[0].ItemArray.Length != 51)
                return null;


            return new RecordMeasurementsEA(dt.Rows[0]);
        }

        public RecordMeasurementsEA GetLastRecord()
        {
            DataTable dt = null;

            try
            {
                // The highest recordid is the latest insert. Any failure other than a thread abort
                // gives null, with nothing logged.
                dt = dal.ExecuteReader("Select TOP 1 * from measurements ORDER BY recordid DESC");
            }
            catch (ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception)
            {
                dt = null;
            }
            if (dt == null)
                return null;

            if (dt.Rows == null)
                return null;
            if (dt.Rows.Count < 1)
                return null;
            if (dt.Rows[0].ItemArray.Length != 51)
                return null;

            return new RecordMeasurementsEA(dt.Rows[0]);
        }

        /// <summary>
        /// Both bounds are inclusive. Rows without 51 columns are skipped, and on a query failure
        /// an empty list is returned, not null.
        /// </summary>
        public List<RecordMeasurementsEA> GetRecords(DateTime startTime, DateTime endTime)
        {
            List<RecordMeasurementsEA> result = new List<RecordMeasurementsEA>();
            DataTable dt = null;
            try
            {
                // Example: start 10:00:00 and end 10:00:05 take rows stamped at both 10:00:00 and
                // 10:00:05, and a start after the end gives an empty list.
                dt = dal.ExecuteReader("Select * from measurements Where time >= '" + startTime.ToString("yyyy/MM/dd HH:mm:ss") + "' and time <= '" + endTime.ToString("yyyy/MM/dd HH:mm:ss") + "'");
            }
            catch (Exception ex)
            {
                dt = null;

                Logger.getInstance().Error(-1, "828190", "16002", ex.Message);
            }

            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i].ItemArray.Length == 51)
                        result.Add(new RecordMeasurementsEA(dt.Rows[i]));
                }
            }
            return result;
        }

        public List<RecordMeasurementsEA> GetRecords(int start, int end)
        {
            List<RecordMeasurementsEA> result = new List<RecordMeasurementsEA>();
            DataTable dt = null;
            try
            {
                // BETWEEN includes both ends, so 10 and 12 give whichever of ids 10, 11 and 12
                // exist. This overload has no 51-column check and returns null, not an empty list,
                // after a logged failure.
                dt = dal.ExecuteReader("select * from measurements where recordid between " + start + " and " + end + "");
            }
            catch (Exception ex)
            {
                dt = null;

                Logger.getInstance().Error(-1, "828414", "16002", ex.Message);
            }

            if (dt == null)
                return null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                result.Add(new RecordMeasurementsEA(dt.Rows[i]));
            }
            return result;
        }


        public List<RecordMeasurementsEA> GetAllRecords()
        {
            List<RecordMeasurementsEA> result = new List<RecordMeasurementsEA>();

            DataTable dt = null;
            try
            {
                // Failures are rethrown here, and every row is converted with no column-count
                // check.
                dt = dal.ExecuteReader("SELECT * FROM measurements");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (dt == null)
                return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                result.Add(new RecordMeasurementsEA(dt.Rows[i]));
            }
            return result;
        }

        public DateTime GetTime(int id)
        {
            object dt;
            lock (this)
            {
                try
                {
                    dt = dal.ExecuteScaler("Select time from measurements Where recordid = " + id + " ");
                }
                catch (ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception eee)
                {
                    Logger.getInstance().Error(-1, "828462", "16002", eee.Message);
                    // After a logged failure, callers get this fixed date instead of an exception.
                    dt = new DateTime(2000, 1, 1);
                }
                // This is an unboxing cast. A null result throws NullReferenceException and a
                // DBNull time throws InvalidCastException, so only stored times and the fallback
                // date convert.
                return (DateTime)dt;
            }
        }

        /// <summary>
        /// Uses the same query and checks as GetRecord(DateTime), returns the record through the
        /// IRecordMeasurements interface, and logs under a different second code.
        /// </summary>
        public IRecordMeasurements GetRecordX(DateTime d)
        {
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("Select * from measurements Where time = '" + d.ToString("yyyy/MM/dd HH:mm:ss") + "'");
            }
            catch (ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                dt = null;
                Logger.getInstance().Error(-1, "828158", "16003", ex.Message);
            }

            if (dt == null)
                return null;

            if (dt.Rows == null)
                return null;
            if (dt.Rows.Count < 1)
                return null;
            if (dt.Rows[0].ItemArray.Length != 51)
                return null;

            return new RecordMeasurementsEA(dt.Rows[0]);

        }
    }
}
