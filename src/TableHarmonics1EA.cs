/*
 * Wraps a SQL table named harmonics, with an identity recordid, a datetime time and 102 int value
 * columns, behind create, drop, insert, delete and lookup methods that share one DataAccessLayer
 * built from a connection-string key. Each statement is built as text, with times written as
 * yyyy/MM/dd HH:mm:ss and ids placed inline. The record methods need the table, which Create makes
 * and Exist checks for. Reads turn DataTable rows into RecordHarmonics1EA objects. Most calls
 * rethrow failures, while the time, next and previous lookups log them and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    public class TableHarmonics1EA
    {
        /// <summary>
        /// Built once in the constructor from the settings entry for the key d, and every query in
        /// the class goes through it.
        /// </summary>
        private DataAccessLayer dal;
        // The 102 harmonic values the device sends (RecordHarmonics1EA.Values32), one column each.
        private static readonly string valueColumns = string.Join(", ", Enumerable.Range(1, 102).Select(n => "value" + n));

        public TableHarmonics1EA(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));

        }

        /// <summary>
        /// Looks the name up in sysobjects. A null scalar or any other returned text gives false,
        /// and a query failure is rethrown.
        /// </summary>
        public bool Exist()
        {
            object r = "";
            try
            {
                r = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE name = 'harmonics'");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (r == null)
                return false;
            if (r.ToString() == "harmonics")
                return true;
            return false;
        }

        public void Create()
        {
            try
            {
                // Replace puts " int null" before each comma, and the appended " int null" covers
                // the last column, so three columns would become "value1 int null, value2 int
                // null, value3 int null".
                dal.ExecuteNonQuery("create table harmonics (recordid int primary key identity, time datetime null, " + valueColumns.Replace(",", " int null,") + " int null)");
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Drops the table with all its rows, so Exist gives false until Create runs again.
        /// </summary>
        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("drop table harmonics");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public int AddRecord(RecordHarmonics1EA r)
        {
            int result = 0;
            // The values text opens with the quoted time, which keeps only whole seconds, and each
            // Values32 entry follows with a comma between. The closing parenthesis comes only with
            // the last entry, so an empty array leaves it open.
            string s = "('" + r.Time.ToString("yyyy/MM/dd HH:mm:ss") + "', ";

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
                // The column list names 102 value columns, so Values32 needs exactly 102 entries
                // for the INSERT to match. The trailing SELECT returns the new identity as an int,
                // which is parsed from its text and returned; the record passed in is not given
                // the id.
                result = int.Parse(dal.ExecuteScaler("INSERT INTO harmonics(time, " + valueColumns + ") Values" + s + " ;SELECT Cast(SCOPE_IDENTITY() AS INT)").ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        public void DeleteRecord(int id)
        {
            try
            {
                // An id with no row deletes nothing and is not reported as an error here.
                dal.ExecuteNonQuery("DELETE FROM harmonics where recordid =" + id + "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// recordid is the primary key, so the query gives zero or one row. Zero rows give null,
        /// while query failures are rethrown.
        /// </summary>
        public RecordHarmonics1EA GetRecord(int recordId)
        {
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("Select * from harmonics where recordid = " + recordId + " ");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (dt == null)
                return null;
            if (dt.Rows.Count != 1)
                return null;
            return new RecordHarmonics1EA(dt.Rows[0]);

        }

        public RecordHarmonics1EA GetRecordByTime(DateTime d)
        {
            DataTable dt = null;
            try
            {
                // TOP 1 keeps one row even when several records share the same second, so the
                // count check only rejects an empty result.
                dt = dal.ExecuteReader("Select top 1 * from " + "harmonics" + " Where time = CONVERT(datetime, '" + d.ToString("yyyy/MM/dd HH:mm:ss") + "', 120)");
            }
            catch (Exception ex)
            {
                dt = null;
                Logger.getInstance().Error(-1, "829006", "16002", ex.Message);
            }

            if (dt == null)
                return null;
            if (dt.Rows.Count != 1)
                return null;

            return new RecordHarmonics1EA(dt.Rows[0]);
        }

        public RecordHarmonics1EA GetNextRecord(int id)
        {
            DataTable dt = null;
            try
            {
                // Takes the smallest recordid above id, so gaps are skipped: with ids 3, 5 and 9
                // stored, GetNextRecord(5) gives 9 and GetNextRecord(9) gives null.
                dt = dal.ExecuteReader("Select top 1 * from " + "harmonics" + " Where recordid > " + id + " Order By recordid");
            }
            catch (Exception ex)
            {
                dt = null;
                Logger.getInstance().Error(-1, "829104", "16002", ex.Message);
            }

            if (dt == null)
                return null;
            if (dt.Rows.Count != 1)
                return null;

            return new RecordHarmonics1EA(dt.Rows[0]);
        }

        public RecordHarmonics1EA GetPreviousRecord(int id)
        {
            DataTable dt = null;
            try
            {
                // Descending order picks the largest recordid below id, so with ids 3, 5 and 9
                // stored, GetPreviousRecord(5) gives 3.
                dt = dal.ExecuteReader("Select top 1 * from " + "harmonics" + " Where recordid < " + id + " Order By recordid DESC");
            }
            catch (Exception ex)
            {
                dt = null;
                // Logs the same codes as GetNextRecord, so the log entry alone does not tell the
                // two lookups apart.
                Logger.getInstance().Error(-1, "829104", "16002", ex.Message);
            }

            if (dt == null)
                return null;
            if (dt.Rows.Count != 1)
                return null;

            return new RecordHarmonics1EA(dt.Rows[0]);

        }

        public List<RecordHarmonics1EA> GetRecords(DateTime startTime, DateTime endTime)
        {
            List<RecordHarmonics1EA> result = new List<RecordHarmonics1EA>();
            DataTable dt = null;
            try
            {
                // Both bounds are exclusive here, so a record stamped exactly at startTime or
                // endTime is left out. No match gives an empty list, not null.
                dt = dal.ExecuteReader("Select * from harmonics Where time > '" + startTime.ToString("yyyy/MM/dd HH:mm:ss") + "' and time < '" + endTime.ToString("yyyy/MM/dd HH:mm:ss") + "'");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (dt == null)
                return null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                result.Add(new RecordHarmonics1EA(dt.Rows[i]));
            }
            return result;
        }


        /// <summary>
        /// Reads every row in one query and builds one record per row, in whatever order the
        /// database returns them.
        /// </summary>
        public List<RecordHarmonics1EA> GetAllRecords()
        {
            List<RecordHarmonics1EA> result = new List<RecordHarmonics1EA>();

            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("SELECT * FROM harmonics");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (dt == null)
                return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                result.Add(new RecordHarmonics1EA(dt.Rows[i]));
            }
            return result;
        }
    }
}
