/*
 * Stores and reads device measurement records in one SQL Server table, tblInstantValuesM01,
 * through a DataAccessLayer opened on the connection string that SettingDatabase gives for a
 * database name. Exist checks sysobjects for the table, Create and Delete make and drop it, and
 * AddRecord inserts a row and returns its new identity. The read methods turn rows back into
 * RecordInstantValuesM01 objects and keep only rows with 35 columns: RecordId, Time and 33 ints.
 * Every method goes through the one dal field, which SetDatabase replaces and Dispose releases.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Implements IDisposable because it owns the dal instance and must release it, either through
    /// Dispose or, failing that, through the finalizer.
    /// </summary>
    class TableInstantValuesM01:IDisposable,ITableMeasurements
    {
        /// <summary>
        /// The single data access object behind every query. Delete locks on this object, while
        /// DeleteRecord and GetRecord(int) lock on the table instance.
        /// </summary>
        DataAccessLayer dal;
        /// <summary>
        /// Set once Dispose(bool) has run, so a second Dispose call or the later finalizer does not
        /// dispose dal again.
        /// </summary>
        private bool disposed = false;
        public TableInstantValuesM01(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        public void SetDatabase(string d)
        {
            // Disposes the old data access object before replacing it, so its resources are
            // released rather than left for the finalizer.
            if(dal!=null) dal.Dispose();
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        public bool Exist()
        {
            // ExecuteScaler yields null when no sysobjects row matches, which means the table does
            // not exist; a non-null result must equal the table name exactly.
            Object result = "";
            try
            {
                result = dal.ExecuteScaler("select [name] from [dbo].[sysobjects] where [name] = 'tblInstantValuesM01'");
            }
            catch (Exception ex) { throw ex; }
            if (result == null) return false;
            if (result.ToString() == "tblInstantValuesM01") return true; else return false;
        }
        /// <summary>
        /// Declares the 33 int columns in the same order that AddRecord lists them. With RecordId
        /// and Time this makes the 35 columns that every reader checks for.
        /// </summary>
        public void Create()
        {
            // Created in the device database. RecordId is an identity starting at 1.
            try { dal.ExecuteNonQuery("Create Table tblInstantValuesM01 ([RecordId] INT NOT NULL IDENTITY(1,1), [Time] Datetime Not Null, T int Not Null, RH int Not Null, RH2 int Not Null, Pa int Not Null, Pt int Not Null, WVDkm int Not Null, WS int Not Null, WG int Not Null, WLL int Not Null, BATT int Not Null, DD int Not Null, DEV int Not Null, WDkm int Not Null, WD int Not Null, Rc int Not Null, Rd int Not Null, Ri int Not Null, Hc int Not Null, Hd int Not Null, Hi int Not Null, Vs int Not Null, Ac int Not Null, Ad int Not Null, Ai int Not Null, Rain int Not Null, StW int Not Null, ST1 int Not Null, ST2 int Not Null, ST3 int Not Null, Isal int Not Null, Stz int Not Null, SatV int Not Null, Stlat int Not Null ) "); }
            catch (Exception ex) { throw ex; }
        }
        public void Delete()
        {
            lock (dal)
            {
                try { dal.ExecuteNonQuery("Drop Table tblInstantValuesM01"); }
                catch (Exception ex) { throw ex; }
            }
        }
        public int AddRecord(RecordInstantValuesM01 d)
        {
            int id = 0;
            // Builds the VALUES list as the "u" formatted time, then each Values32 entry separated
            // by commas. The last entry also closes the parenthesis, so Values32 {3, 4} gives
            // "'2015-03-07 14:05:00Z',3,4 )". Values32 must hold exactly 33 entries to match the
            // columns.
            string values = "'" + d.Time.ToString("u") + "'" + ",";
            for (int i = 0; i < d.Values32.Length; i++)
            {
                values = values + d.Values32[i];
                if (i != d.Values32.Length - 1) values = values + ",";
                else values = values + " )";
            }
            // The OUTPUT clause copies the new identity into the @output table variable, and the
            // trailing select returns it as the scalar. That scalar is parsed into id and written
            // back into d.RecordId, so the caller's record carries its database key.
            try { id = int.Parse(dal.ExecuteScaler(@"declare @output table (tmpid int);INSERT INTO tblInstantValuesM01 (Time, T, RH, RH2, Pa, Pt, WVDkm, WS, WG, WLL, BATT, DD, DEV, WDkm, WD, Rc, Rd, Ri, Hc, Hd, Hi, Vs, Ac, Ad, Ai, Rain, StW, ST1, ST2, ST3, Isal, Stz, SatV, Stlat) output INSERTED.RecordId into @output VALUES(" + values + @" select tmpid from @output").ToString()); d.RecordId = id; }
            catch (Exception ex) { throw ex; }
            return id;
        }
        public void DeleteRecord(int id)
        {
            lock (this)
            {
                // An id with no matching row deletes nothing and raises no error.
                try { dal.ExecuteNonQuery(@" delete from tblInstantValuesM01 where RecordId=" + id + @" "); }
                catch (Exception ex) { throw ex; }
            }
        }
        public RecordInstantValuesM01 GetRecord(int id)
        {
            lock (this)
            {
                DataTable tblResult = null;
                // Any failure other than a thread abort is logged and turned into a null result. A
                // thread abort is rethrown so the abort still ends the thread.
                try { tblResult = dal.ExecuteReader(@"select * from tblInstantValuesM01 where RecordId=" + id + @" "); }
                catch (ThreadAbortException tex) { throw tex; }
                catch (Exception ex) { tblResult = null; Logger.getInstance().Error(-1, "TableInstantValuesM01.GetRecord(DateTime dt)", "Exception error", ex.Message); }
                if (tblResult == null || tblResult.Rows == null) return null;
                // RecordId is an identity, so a lookup finds zero rows or one row. Zero rows
                // returns null.
                if (tblResult.Rows.Count != 1) return null;
                // A row whose column count differs from 35 is returned as null rather than mapped.
                if (tblResult.Rows[0].ItemArray.Length != 35) return null;
                return new RecordInstantValuesM01(tblResult.Rows[0]);
            }
        }
        public RecordInstantValuesM01 GetRecord(DateTime dt)
        {
            DataTable tblResult = null;
            // Matches Time exactly at whole-second precision, because "u" drops fractional
            // seconds. If several rows share that time, only the first row is returned.
            try { tblResult = dal.ExecuteReader(@"select * from tblInstantValuesM01 where Time='" + dt.ToString("u") + @"' "); }
            catch (ThreadAbortException tex) { throw tex; }
            catch (Exception ex) { tblResult = null; Logger.getInstance().Error(-1, "TableInstantValuesM01.GetRecord(DateTime dt)", "Exception error", ex.Message); }
            if (tblResult == null || tblResult.Rows == null) return null;
            if (tblResult.Rows.Count < 1) return null;
            if (tblResult.Rows[0].ItemArray.Length != 35) return null;
            return new RecordInstantValuesM01(tblResult.Rows[0]);
        }
        public RecordInstantValuesM01 GetLastRecord()
        {
            DataTable tblResult = null;
            // Identity values only grow, so the row with max(RecordId) is the last one inserted.
            // On an empty table the subquery gives NULL, no row matches, and the method returns
            // null.
            try { tblResult = dal.ExecuteReader(@"select * from tblInstantValuesM01 where RecordId In (select max(RecordId) from tblInstantValuesM01) "); }
            catch (ThreadAbortException tex) { throw tex; }
            catch (Exception) { tblResult = null; }
            if (tblResult == null || tblResult.Rows == null) return null;
            if (tblResult.Rows.Count < 1) return null;
            if (tblResult.Rows[0].ItemArray.Length != 35) return null;
            return new RecordInstantValuesM01(tblResult.Rows[0]);
        }
        public List<RecordInstantValuesM01> GetRecords(DateTime t1, DateTime t2)
        {
            List<RecordInstantValuesM01> lst = new List<RecordInstantValuesM01>();
            DataTable tblResult = null;
            try
            {
                // Both ends are inclusive. If t1 is later than t2 the query returns no rows and
                // the method returns an empty list.
                tblResult = dal.ExecuteReader(@"select * from tblInstantValuesM01 where Time>='" + t1.ToString("u") + @"' and Time<='" + t2.ToString("u") + @"' ");
            }
            catch (Exception ex) { tblResult = null; Logger.getInstance().Error(-1, "TableInstantValuesM01.GetRecords", "Exception error", ex.Message); }
            // A failed query returns null, while a query with no matches returns an empty list, so
            // callers can tell the two apart.
            if (tblResult == null) return null;
            for (int i = 0; i < tblResult.Rows.Count; i++) 
                if (tblResult.Rows[i].ItemArray.Length == 35)
                    lst.Add(new RecordInstantValuesM01(tblResult.Rows[i]));
            return lst;
        }
        public List<RecordInstantValuesM01> GetRecords(int topCount, int bottomCount)
        {
            List<RecordInstantValuesM01> lst = new List<RecordInstantValuesM01>();
            DataTable tblResult = null;
            try
            {
                // The range is half-open: bottomCount is included and topCount is excluded. For
                // example, topCount 11 with bottomCount 1 returns RecordIds 1 through 10.
                tblResult = dal.ExecuteReader(@"select * from tblInstantValuesM01 where RecordId<" + topCount + @" and RecordId>=" + bottomCount + @" ");
            }
            catch (Exception ex) { tblResult = null; Logger.getInstance().Error(-1, "TableInstantValuesM01.GetRecords(int topCount, int bottomCount)", "Exception error", ex.Message); }
            if (tblResult == null) return null;
            for (int i = 0; i < tblResult.Rows.Count; i++)
                if (tblResult.Rows[i].ItemArray.Length == 35)
                    lst.Add(new RecordInstantValuesM01(tblResult.Rows[i]));
            return lst;
        }
        public List<RecordInstantValuesM01> GetAllRecords()
        {
            List<RecordInstantValuesM01> lst = new List<RecordInstantValuesM01>();
            DataTable dt = null;
            // Newest Time comes first. Unlike GetRecords, a failure here propagates to the caller
            // instead of being logged.
            try { dt = dal.ExecuteReader(@"select * from tblInstantValuesM01 order by Time desc"); }
            catch (Exception ex) { throw ex; }
            if (dt == null) return null;
            for (int i = 0; i < dt.Rows.Count; i++)
                if (dt.Rows[i].ItemArray.Length == 35)
                    lst.Add(new RecordInstantValuesM01(dt.Rows[i]));
            return lst;
        }
        // Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The finalizer passes false, so dal is left alone there, since it may already
                // have been finalized itself.
                if (disposing)
                {
                    // Free other state (managed objects).
                    if (dal != null) dal.Dispose();
                }

                disposed = true;
            }
        }

        // Use C# destructor syntax for finalization code. 
        // This destructor will run only if the Dispose method 
        // does not get called. 
        ~TableInstantValuesM01()
        {
            Dispose(false);
        }
        /// <summary>
        /// Runs the same exact-time lookup as GetRecord(DateTime) but returns the record typed as
        /// IRecordMeasurements.
        /// </summary>
        public IRecordMeasurements GetRecordX(DateTime dt)
        {
            DataTable tblResult = null;
            try { tblResult = dal.ExecuteReader(@"select * from tblInstantValuesM01 where Time='" + dt.ToString("u") + @"' "); }
            catch (ThreadAbortException tex) { throw tex; }
            catch (Exception ex) { tblResult = null; Logger.getInstance().Error(-1, "TableInstantValuesM01.GetRecordX(DateTime dt)", "Exception error", ex.Message); }
            if (tblResult == null || tblResult.Rows == null) return null;
            if (tblResult.Rows.Count < 1) return null;
            if (tblResult.Rows[0].ItemArray.Length != 35) return null;
            return new RecordInstantValuesM01(tblResult.Rows[0]);
        }
    }
}
