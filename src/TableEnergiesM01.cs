/*
 * Wraps the SQL Server table dbo.Energies, where each row holds a timestamp, six float values and
 * four integer status fields, and offers table creation and dropping, inserts, deletes and several
 * lookups by id or by time. Every statement is built as text, with times written as "yyyy-MM-dd
 * HH:mm:ss", and runs through the one DataAccessLayer held in dal. Readers get a DataTable back
 * and turn a row into a RecordEnergiesM01 only when it has exactly 12 items. Most read failures
 * are logged and returned as null, while schema changes, writes and a few reads rethrow.
 * GetRecordX combines the exact, at-or-before and at-or-after lookups to pick the record nearest a
 * time.
 */
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Owns one data access layer for its whole life, and callers should dispose it. Some methods
    /// lock on the instance, Delete locks on dal instead, and the remaining methods take no lock.
    /// </summary>
    class TableEnergiesM01:IDisposable, ITableEnergies
    {
        /// <summary>
        /// Created in the constructor, replaced by SetDatabase and released by Dispose. It is also
        /// the lock object in Delete, so Delete does not wait on the instance lock that other
        /// methods take.
        /// </summary>
        DataAccessLayer dal;

        /// <summary>
        /// Guards Dispose(bool) so the data access layer is released at most once, even if Dispose
        /// is called again or the finalizer runs later.
        /// </summary>
        bool disposed = false;

        /// <summary>
        /// The connection string for d comes from the SettingDatabase singleton, so d must be a key
        /// that singleton can resolve.
        /// </summary>
        public TableEnergiesM01(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public void SetDatabase(string d)
        {
            // The current layer is released before the replacement is built, so only one layer per
            // instance is live after the switch.
            if(dal!=null)dal.Dispose();

            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// check Table is has or no
        /// </summary>
        /// <returns></returns>
        public bool Exist()
        {
            // The starting value is never read when the query fails, because the catch rethrows.
            object isHas = "";
            try
            {
                // OBJECT_ID yields NULL when no object named dbo.Energies exists, and the object's
                // id otherwise.
                string sql = "SELECT OBJECT_ID(N'dbo.Energies') as result";
                isHas = dal.ExecuteScaler(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A null reference means there is no table. If the NULL instead comes back as DBNull,
            // its ToString() is an empty string and the next test also returns false.
            if (isHas == null)
            {

                return false;
            }
            if (isHas.ToString() != "")
            {
                return true;
            }
            return false;
        }

        public void Create()
        {
            try
            {
                // Twelve columns: Id, Time, V64_1 to V64_6 and StatusF1 to StatusF3 plus
                // StatusTotal, so 1 + 1 + 6 + 4 = 12. This count is the 12-item check every reader
                // applies. Id counts up from 1 in steps of 1 and is the clustered key, so ordering
                // by Id follows insertion order.
                string sql = "CREATE TABLE [dbo].[Energies]("
                           + "[Id] [int] IDENTITY(1,1) NOT NULL,"
                           + "[Time] [datetime2](7) NOT NULL,"
                           + "[V64_1] [float] DEFAULT 0,"
                           + "[V64_2] [float] DEFAULT 0,"
                           + "[V64_3] [float] DEFAULT 0,"
                           + "[V64_4] [float] DEFAULT 0,"
                           + "[V64_5] [float] DEFAULT 0,"
                           + "[V64_6] [float] DEFAULT 0,"
                          + "[StatusF1] [int] NOT NULL DEFAULT 0,"
                          + "[StatusF2] [int] NOT NULL DEFAULT 0,"
                          + "[StatusF3] [int] NOT NULL DEFAULT 0,"
                           + "[StatusTotal] [int] NOT NULL DEFAULT 0,"
                           + "CONSTRAINT [PK_Energies] PRIMARY KEY CLUSTERED"
                           + "("
                           + "[Id] ASC"
                           + ")WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]"
                           + ") ON[PRIMARY]";

                dal.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Delete()
        {
            // Dropping removes every stored row along with the table, so Exist returns false
            // afterwards until Create runs again.
            lock (dal)
            {
                try
                {
                    string sql = "DROP TABLE [dbo].[Energies]";
                    dal.ExecuteNonQuery(sql);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public int AddRecord(RecordEnergiesM01 r)
        {
            int id = 0;
            // The insert and the identity read-back run as one batch under the instance lock, so
            // the id returned belongs to this insert.
            lock (this)
            {
                string sql = "INSERT INTO Energies(Time";
                sql += $",V64_1,V64_2,V64_3,V64_4,V64_5,V64_6";
                sql += $",StatusF1,StatusF2,StatusF3,StatusTotal";
                // The time is written to whole seconds, so fractions are lost even though the
                // column is datetime2(7). For example, 12:30:45.678 is stored as 12:30:45. This is
                // also why the lookups below can compare times as second-precision literals.
                sql += $") VALUES(N'{r.Time.ToString("yyyy-MM-dd HH:mm:ss")}'";
                // One value is appended per element of Values64, and the column list names six
                // V64 columns. The array length must match that count or the statement fails.
                for (int i = 0; i < r.Values64.Length; i++)
                {
                    sql += $"," + r.Values64[i].ToString();
                }
                sql += $"," + r.StatusF1.ToString();
                sql += $"," + r.StatusF2.ToString();
                sql += $"," + r.StatusF3.ToString();
                sql += $"," + r.StatusTotal.ToString();
                // SCOPE_IDENTITY returns the identity created in this batch's scope, so identity
                // values generated in other scopes do not affect the result. It is cast to int to
                // match the return type.
                sql += ");Select Cast(SCOPE_IDENTITY() as int);";
                try
                {
                    // The new id is written back into r.RecordId, so the caller's object can be
                    // passed to GetNextRecord. A null scalar makes ToString() throw, and that
                    // exception is rethrown like any other.
                    id = int.Parse(dal.ExecuteScaler(sql).ToString());
                    r.RecordId = id;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            
            return id;
        }

        public void DeleteRecord(int id)
        {
            lock (this)
            {
                try
                {
                    // An id with no matching row deletes nothing, and the statement itself raises
                    // no error for that case.
                    string sql = $"DELETE FROM Energies WHERE Id={id}";
                    dal.ExecuteNonQuery(sql);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Returns null when the query fails (the error is logged), when no row has this id, or
        /// when the row does not have 12 items.
        /// </summary>
        public RecordEnergiesM01 GetRecord(int id)
        {
            System.Data.DataTable data;
            RecordEnergiesM01 item;
            lock (this)
            {
                data = null;
                try
                {
                    string sql = $"SELECT * FROM Energies WHERE Id={id}";
                    data = dal.ExecuteReader(sql);
                }
                catch (ThreadAbortException tae)
                {
                    throw tae;
                }
                catch (Exception ex)
                {
                    data = null;
                    Logger.getInstance().Error(-1, "TableEnergiesM01.GetRecord", "Error", ex.Message);
                }
                if (data == null) return null;
                if (data.Rows == null) return null;
                if (data.Rows.Count != 1) return null;
                if (data.Rows[0].ItemArray.Length != 12) return null;
                item = new RecordEnergiesM01(data.Rows[0]);
            }
            
            return item;
        }

        /// <summary>
        /// Finds the record after r: the lowest Id above r.RecordId whose Time is also strictly
        /// later than r.Time.
        /// </summary>
        public RecordEnergiesM01 GetNextRecord(RecordEnergiesM01 r)
        {
            System.Data.DataTable data;
            RecordEnergiesM01 item;
            lock (this)
            {
                data = null;
                try
                {
                    // Both conditions must hold. For example, with r at Id 10 and 12:00:00, a row
                    // with Id 11 at 12:00:00 is skipped because its time is not later, and the
                    // first row with Id above 10 after 12:00:00 is returned.
                    string sql = $"SELECT TOP 1 * FROM Energies WHERE Id>{r.RecordId} AND Time>'{r.Time.ToString("yyyy-MM-dd HH:mm:ss")}' ORDER BY Id ASC";
                    data = dal.ExecuteReader(sql);
                }
                catch (ThreadAbortException tae)
                {
                    throw tae;
                }
                catch (Exception ex)
                {
                    data = null;
                    Logger.getInstance().Error(-1, "TableEnergiesM01.GetNextRecord", "Error", ex.Message);
                }
                if (data == null) return null;
                if (data.Rows == null) return null;
                if (data.Rows.Count != 1) return null;
                if (data.Rows[0].ItemArray.Length != 12) return null;
                item = new RecordEnergiesM01(data.Rows[0]);
            }
            
            return item;
        }

        /// <summary>
        /// Get Rescord
        /// </summary>
        public RecordEnergiesM01 GetRecord(DateTime t)
        {
            System.Data.DataTable data = null;
            try
            {
                // Only an exact match to the second counts. When several rows share that time,
                // ordering by Id descending returns the one inserted last. It runs without the
                // instance lock.
                string sql = $"SELECT TOP 1 * FROM Energies WHERE Time='{t.ToString("yyyy-MM-dd HH:mm:ss")}' ORDER BY Id DESC";
                data = dal.ExecuteReader(sql);
            }
            catch (ThreadAbortException tae)
            {
                throw tae;
            }
            catch (Exception ex)
            {
                data = null;
                Logger.getInstance().Error(-1, "TableEnergiesM01.GetRecord", "Error", ex.Message);
            }
            if (data == null) return null;
            if (data.Rows == null) return null;
            if (data.Rows.Count < 1) return null;
            if (data.Rows[0].ItemArray.Length != 12) return null;
            return new RecordEnergiesM01(data.Rows[0]);
        }

        public RecordEnergiesM01 GetRecord2(DateTime t)
        {
            System.Data.DataTable data = null;
            try
            {
                // Returns the latest record at or before t, ranked by Time rather than Id. Rows
                // that share the same Time come back in no fixed order.
                string sql = $"SELECT TOP 1 * FROM Energies WHERE Time<='{t.ToString("yyyy-MM-dd HH:mm:ss")}' ORDER BY Time DESC";
                data = dal.ExecuteReader(sql);
            }
            catch (ThreadAbortException tae)
            {
                throw tae;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "TableEnergiesM01.GetRecord2", "Error", ex.Message);
                data = null;

            }
            if (data == null) return null;
            if (data.Rows == null) return null;
            if (data.Rows.Count != 1) return null;
            if (data.Rows[0].ItemArray.Length != 12) return null;
            return new RecordEnergiesM01(data.Rows[0]);
        }

        public RecordEnergiesM01 GetRecord3(DateTime t)
        {
            System.Data.DataTable data = null;
            try
            {
                // The mirror of GetRecord2: the earliest record at or after t. GetRecordX uses the
                // two together to bracket t.
                string sql = $"SELECT TOP 1 * FROM Energies WHERE Time>='{t.ToString("yyyy-MM-dd HH:mm:ss")}' ORDER BY Time ASC";
                data = dal.ExecuteReader(sql);
            }
            catch (ThreadAbortException tae)
            {
                throw tae;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "TableEnergiesM01.GetRecord3", "Error", ex.Message);
                data = null;
            }
            if (data == null) return null;
            if (data.Rows == null) return null;
            if (data.Rows.Count != 1) return null;
            if (data.Rows[0].ItemArray.Length != 12) return null;
            return new RecordEnergiesM01(data.Rows[0]);
        }

        public IRecordEnergies GetLastRecord()
        {
            System.Data.DataTable data = null;
            try
            {
                // Retries up to three times, but only while ExecuteReader returns null. An
                // exception leaves the loop at once and goes to the handlers below.
                for (int x = 0; x < 3; x++)
                {
                    // Highest Id means the row inserted last, whatever its Time. If no row exists,
                    // the result is null.
                    string sql = $"SELECT TOP 1 * FROM Energies ORDER BY Id DESC";
                    data = dal.ExecuteReader(sql);
                    if (data != null) break;
                }
            }
            catch (ThreadAbortException tae)
            {
                throw tae;
            }
            catch (Exception ex)
            {
                data = null;
                Logger.getInstance().Error(-1, "TableEnergiesM01.GetLastRecord", "Error", ex.Message);
            }
            if (data == null) return null;
            if (data.Rows == null) return null;
            if (data.Rows.Count < 1) return null;
            if (data.Rows[0].ItemArray.Length != 12) return null;
            return new RecordEnergiesM01(data.Rows[0]);

        }

        /// <summary>
        /// Among rows at or before t, this picks the highest Id rather than the latest Time. For
        /// example, with Id 5 at 10:00, Id 6 at 09:00 and t at 10:30, it returns Id 6, while
        /// GetRecord2 returns Id 5.
        /// </summary>
        public RecordEnergiesM01 GetLastRecord2(DateTime t)
        {
            System.Data.DataTable data;
            RecordEnergiesM01 item;
            lock (this)
            {
                data = null;
                try
                {
                    String sql = $"SELECT TOP 1 * FROM Energies WHERE Time<='{t.ToString("yyyy-MM-dd HH:mm:ss")}' ORDER BY Id DESC";
                    data = dal.ExecuteReader(sql);
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEnergiesM01.GetLastRecord2", "Error", ex.Message);
                    data = null;
                }
                if (data == null) return null;
                if (data.Rows == null) return null;
                if (data.Rows.Count != 1) return null;
                if (data.Rows[0].ItemArray.Length != 12) return null;
                item = new RecordEnergiesM01(data.Rows[0]);
            }

            return item;
        }
        public RecordEnergiesM01 GetLastRecord(DateTime t)
        {
            System.Data.DataTable data;
            RecordEnergiesM01 item;
            lock (this)
            {
                data = null;
                try
                {
                    // Selects the same row as GetLastRecord2, through a subquery. When nothing is
                    // at or before t, MAX(Id) is NULL, IN matches no row and the method returns
                    // null. Unlike GetLastRecord2, query errors reach the caller.
                    string sql = $"SELECT TOP 1 * FROM Energies WHERE Id in(SELECT MAX(Id) FROM Energies WHERE Time<='{t.ToString("yyyy-MM-dd HH:mm:ss")}')";
                    data = dal.ExecuteReader(sql);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (data == null) return null;
                if (data.Rows.Count != 1) return null;
                if (data.Rows[0].ItemArray.Length != 12) return null;
                item = new RecordEnergiesM01(data.Rows[0]);
            }
            return item;
        }

        /// <summary>
        /// Get all records from t1 to t2
        /// </summary>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<RecordEnergiesM01> GetRecords(DateTime t1, DateTime t2)
        {
            System.Collections.Generic.List<RecordEnergiesM01> items = new System.Collections.Generic.List<RecordEnergiesM01>();
            System.Data.DataTable data = null;
            try
            {
                // Both ends are inclusive and rows come back in time order. Rows that do not have
                // 12 items are skipped without notice.
                String sql = $"SELECT * FROM Energies WHERE Time>='{t1.ToString("yyyy-MM-dd HH:mm:ss")}' AND Time<='{t2.ToString("yyyy-MM-dd HH:mm:ss")}' ORDER BY Time";
                data = dal.ExecuteReader(sql);
            }
            catch (Exception ex)
            {
                data = null;
                Logger.getInstance().Error(-1, "TableEnergiesM01.GetRecord", "Error", ex.Message);
            }
            // A failed query gives null, while a range with no rows gives an empty list, so
            // callers can tell the two apart.
            if (data == null) return null;
            for (int i = 0; i < data.Rows.Count; i++)
            {
                if (data.Rows[i].ItemArray.Length == 12) items.Add(new RecordEnergiesM01(data.Rows[i]));
            }

            return items;
        }

        public System.Collections.Generic.List<RecordEnergiesM01> GetAllRecords()
        {
            System.Collections.Generic.List<RecordEnergiesM01> items;
            System.Data.DataTable data;

            lock (this)
            {
                items = new System.Collections.Generic.List<RecordEnergiesM01>();
                data = null;
                try
                {
                    // Loads the whole table into memory in time order. Query errors are rethrown
                    // rather than logged.
                    String sql = $"SELECT * FROM Energies ORDER BY Time";
                    data = dal.ExecuteReader(sql);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (data == null) return null;
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    if (data.Rows[i].ItemArray.Length == 12) items.Add(new RecordEnergiesM01(data.Rows[i]));
                }
            }

            return items;
        }
        
        public RecordEnergiesM01[] GetFirstLastRecordsByYear(int year)
        {
            RecordEnergiesM01[] r;
            System.Data.DataTable data, data2;
            lock (this)
            {
                // Element 0 is the first record inserted in the year and element 1 the last, both
                // by Id. If the year has a single row, both elements hold that row.
                r = new RecordEnergiesM01[2];
                data = null;
                data2 = null;
                try
                {
                    // year(Time) is worked out for each row, so the filter scans by the computed
                    // year. Both queries run under the same instance lock.
                    String sql = $"SELECT TOP 1 * FROM Energies WHERE year(Time)={year} ORDER BY Id ASC";
                    data = dal.ExecuteReader(sql);
                    sql = $"SELECT TOP 1 * FROM Energies WHERE year(Time)={year} ORDER BY Id DESC";
                    data2 = dal.ExecuteReader(sql);

                }
                catch (Exception ex)
                {
                    data2 = null;
                    data = null;
                    Logger.getInstance().Error(-1, "TableEnergiesM01.GetFirstLastRecordsByYear", "Error", ex.Message);
                }
                // If either query fails or finds no row, the whole result is null rather than a
                // half-filled array.
                if (data == null || data2 == null) return null;
                if (data.Rows.Count != 1 || data2.Rows.Count != 1) return null;
                if (data.Rows[0].ItemArray.Length != 12 || data2.Rows[0].ItemArray.Length != 12) return null;
                r[0] = new RecordEnergiesM01(data.Rows[0]);
                r[1] = new RecordEnergiesM01(data2.Rows[0]);
            }

            return r;
        }

        public RecordEnergiesM01[] GetFirstLastRecordsByMonth(int year, int mon)
        {
            RecordEnergiesM01[] r;
            System.Data.DataTable data, data2;
            lock (this)
            {
                r = new RecordEnergiesM01[2];
                data = null;
                data2 = null;
                try
                {
                    // Same first/last-by-Id pattern, with the month added to the filter. mon is
                    // compared against month(Time), so it follows 1 to 12 numbering.
                    String sql = $"SELECT TOP 1 * FROM Energies WHERE year(Time)={year} and month(Time)={mon} ORDER BY Id ASC";
                    data = dal.ExecuteReader(sql);
                    sql = $"SELECT TOP 1 * FROM Energies WHERE year(Time)={year} and month(Time)={mon} ORDER BY Id DESC";
                    data2 = dal.ExecuteReader(sql);

                }
                catch (Exception ex)
                {
                    data2 = null;
                    data = null;
                    Logger.getInstance().Error(-1, "TableEnergiesM01.GetFirstLastRecordsByMonth", "Error", ex.Message);
                }
                if (data == null || data2 == null) return null;
                if (data.Rows.Count != 1 || data2.Rows.Count != 1) return null;
                if (data.Rows[0].ItemArray.Length != 12 || data2.Rows[0].ItemArray.Length != 12) return null;
                r[0] = new RecordEnergiesM01(data.Rows[0]);
                r[1] = new RecordEnergiesM01(data2.Rows[0]);
            }

            return r;
        }

        /// <summary>
        /// Narrows the filter to one calendar day. A day that does not exist in the given month,
        /// such as 31 for a 30-day month, matches nothing and gives null.
        /// </summary>
        public RecordEnergiesM01[] GetFirstLastRecordsByDay(int year, int mon, int day)
        {
            RecordEnergiesM01[] r;
            System.Data.DataTable data, data2;
            lock (this)
            {
                r = new RecordEnergiesM01[2];
                data = null;
                data2 = null;
                try
                {
                    String sql = $"SELECT TOP 1 * FROM Energies WHERE year(Time)={year} and month(Time)={mon} and day(Time)={day} ORDER BY Id ASC";
                    data = dal.ExecuteReader(sql);
                    sql = $"SELECT TOP 1 * FROM Energies WHERE year(Time)={year} and month(Time)={mon} and day(Time)={day} ORDER BY Id DESC";
                    data2 = dal.ExecuteReader(sql);

                }
                catch (Exception ex)
                {
                    data2 = null;
                    data = null;
                    Logger.getInstance().Error(-1, "TableEnergiesM01.GetFirstLastRecordsByDay", "Error", ex.Message);
                }
                if (data == null || data2 == null) return null;
                if (data.Rows.Count != 1 || data2.Rows.Count != 1) return null;
                if (data.Rows[0].ItemArray.Length != 12 || data2.Rows[0].ItemArray.Length != 12) return null;
                r[0] = new RecordEnergiesM01(data.Rows[0]);
                r[1] = new RecordEnergiesM01(data2.Rows[0]);
            }

            return r;
        }

        public RecordEnergiesM01[] GetFirstLastRecords2(DateTime t1, DateTime t2)
        {
            // Unlike the ByYear, ByMonth and ByDay methods, the first and last records here are
            // chosen by Time within an inclusive range rather than by Id, and no lock is taken.
            RecordEnergiesM01[] r = new RecordEnergiesM01[2];
            System.Data.DataTable data = null;
            System.Data.DataTable data2 = null;
            try
            {
                String sql = $"SELECT TOP 1 * FROM Energies WHERE Time>='{t1.ToString("yyyy-MM-dd HH:mm:ss")}' AND Time<='{t2.ToString("yyyy-MM-dd HH:mm:ss")}' ORDER BY Time";
                data = dal.ExecuteReader(sql);

                sql = $"SELECT TOP 1 * FROM Energies WHERE Time>='{t1.ToString("yyyy-MM-dd HH:mm:ss")}' AND Time<='{t2.ToString("yyyy-MM-dd HH:mm:ss")}' ORDER BY Time DESC";
                data2 = dal.ExecuteReader(sql);
            }
            catch (Exception ex)
            {
                data2 = null;
                data = null;
                Logger.getInstance().Error(-1, "TableEnergiesM01.GetFirstLastRecords2", "Error", ex.Message);
            }
            if (data == null || data2 == null) return null;
            // With one row in range, both elements are that row. An empty range or a failed query
            // gives null.
            if (data.Rows.Count < 1 || data2.Rows.Count < 1) return null;
            if (data.Rows[0].ItemArray.Length != 12 || data2.Rows[0].ItemArray.Length != 12) return null;
            r[0] = new RecordEnergiesM01(data.Rows[0]);
            r[1] = new RecordEnergiesM01(data2.Rows[0]);

            return r;
        }

        /// <summary>
        /// return total records.
        /// </summary>
        /// <returns></returns>
        public int GetRecordCount()
        {
            int cnt = 0;
            string sql = $"SELECT COUNT(*) FROM Energies";
            
            try
            {
                // COUNT(*) always returns one value. If it cannot be parsed as an int, or the
                // scalar is null, cnt stays 0, while query errors are rethrown.
                object ret = dal.ExecuteScaler(sql);
                if (ret != null) int.TryParse(ret.ToString(), out cnt);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return cnt;
        }

        public void Dispose()
        {
            // After the managed cleanup there is nothing left for the finalizer to do, so
            // finalization is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Only an explicit Dispose releases dal. When called from the finalizer, dal may
                // already have been finalized itself, so it is left alone.
                if (disposing)
                {
                    if (dal != null) dal.Dispose();
                }


                disposed = true;
            }
        }

        ~TableEnergiesM01()
        {
            // Runs only if Dispose was never called, and releases nothing managed.
            Dispose(false);
        }

        /// <summary>
        /// Get nearest record
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public IRecordEnergies GetRecordX(DateTime t)
        {
            // Returns the exact-second match when one exists. Otherwise it returns whichever of
            // the nearest record before t and the nearest record after t is closer. Those three
            // lookups log their own query errors and return null, so a failed query looks the same
            // as no match here.
            IRecordEnergies ret = null;
            try
            {
                ret = GetRecord(t);
                if (ret == null)
                {
                    RecordEnergiesM01 r3 = GetRecord3(t);
                    RecordEnergiesM01 r2 = GetRecord2(t);
                    if (r3 != null && r2 != null)
                    {
                        TimeSpan s1 = t.Subtract(r3.Time);
                        TimeSpan s2 = t.Subtract(r2.Time);
                        // On a tie the later record wins. For example, with t at 12:00:10, r2 at
                        // 12:00:00 and r3 at 12:00:20, both are 10 seconds away and r3 is
                        // returned. If r3 were at 12:00:25 (15 seconds away), r2 would be
                        // returned.
                        if (s1.Duration() <= s2.Duration()) ret = r3;
                        else ret = r2;
                    }
                    else
                    {
                        // With only one side found, that record is used. With neither found, ret
                        // stays null.
                        if (r3 == null) ret = r2;
                        else ret = r3;
                    }
                }
            }
            catch (ThreadAbortException)
            {

                throw;
            }
            catch (Exception ex)
            {
                ret = null;
                Logger.getInstance().Error(-1, "TableEnergiesM01.GetRecordX", "Error", ex.Message);
            }
            return ret;
        }
    }
}
