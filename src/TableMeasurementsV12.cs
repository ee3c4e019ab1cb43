/*
 * Keeps device measurement records in the SQL Server table tblMeasurements01, which has RecordId,
 * Time and 60 int columns named Value1 to Value60. The column list is built once in valueColumns
 * and shared by Create and AddRecord, so the two always agree on order. Reads map rows into
 * RecordMeasurementsV12 objects and require 62 columns, except GetAllRecords, which maps every
 * row. GetTime and GetLastCTRF read single values through ExecuteScaler.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Follows the same access pattern as TableInstantValuesM01, but does not implement
    /// IDisposable.
    /// </summary>
    public class TableMeasurementsV12:ITable,ITableMeasurements
    {
        DataAccessLayer dal;
        // The 60 measurement registers the device sends (RecordMeasurementsV12.Values32), one column each.
        static readonly string valueColumns = string.Join(", ", System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(1, 60), n => "Value" + n));
        public TableMeasurementsV12(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        public void SetDatabase(string d)
        {
            // Points later queries at the named database by creating a new data access object.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        public bool Exist()
        {
            Object result = "";
            try
            {
                // Looks up the table by its name, tblMeasurements01, and returns true only on an
                // exact match.
                result = dal.ExecuteScaler("select [name] from [dbo].[sysobjects] where [name] = 'tblMeasurements01'" );
            }
            catch (Exception ex) { throw ex; }
            if (result == null) return false;
            if (result.ToString() == "tblMeasurements01") return true; else return false;
        }
        /// <summary>
        /// Replace turns "Value1, Value2" into "Value1 int Not Null, Value2", and the appended
        /// suffix types the last column, giving Value60 int Not Null.
        /// </summary>
        public void Create()
        {
            // RecordId is an identity starting at 1, so new rows get increasing ids.
            try { dal.ExecuteNonQuery("Create Table tblMeasurements01 ([RecordId] INT NOT NULL IDENTITY(1,1), [Time] Datetime Not Null, " + valueColumns.Replace(",", " int Not Null,") + " int Not Null ) "); }
            catch (Exception ex) { throw ex; }
        }
        public void Delete()
        {
            lock (dal)
            {
                try { dal.ExecuteNonQuery("Drop Table tblMeasurements01"); }
                catch (Exception ex) { throw ex; }
            }
        }
        public int AddRecord(RecordMeasurementsV12 d)
        {
            int id = 0;
            // Time is written with the "u" format, e.g. '2015-03-07 14:05:00Z'.
            string values = "'" + d.Time.ToString("u") + "'" + ",";
            // Joins Values32 with commas and closes the parenthesis after the last entry. Values32
            // must hold exactly 60 entries, one per Value column.
            for (int i=0; i < d.Values32.Length; i++)
            {
                values = values + d.Values32[i];
                if (i != d.Values32.Length - 1) values = values + ",";
                else values = values + " )";
            }
            // The new identity is captured with OUTPUT into @output and selected back as the
            // scalar, then stored in d.RecordId as well as returned.
            try { id = int.Parse(dal.ExecuteScaler(@"declare @output table (tmpid int);INSERT INTO tblMeasurements01(Time,   " + valueColumns + @") output INSERTED.RecordId into @output VALUES(" + values + @" select tmpid from @output").ToString()); d.RecordId = id; }
            catch (Exception ex) { throw ex; }
            return id;
        }
        public void DeleteRecord(int id)
        {
            lock (this){
                // Deleting an id that does not exist affects no rows and raises no error.
                try { dal.ExecuteNonQuery(@" delete from tblMeasurements01 where RecordId=" + id + @" "); }
                catch (Exception ex) { throw ex; }
            }
        }
        public RecordMeasurementsV12 GetRecord(int id)
        {
            lock (this) { 
            DataTable tblResult = null;
            // Failures other than a thread abort are logged and give null. A thread abort is
            // rethrown.
            try { tblResult = dal.ExecuteReader(@"select * from tblMeasurements01 where RecordId=" + id + @" "); }
            catch (ThreadAbortException tex) { throw tex; }
            catch (Exception ex) { tblResult = null; Logger.getInstance().Error(-1, "TableMeasurementsV12.GetRecord(int id)", "Exception error", ex.Message); }
            if (tblResult == null || tblResult.Rows == null) return null;
            // Returns null unless exactly one row matches the identity value.
            if (tblResult.Rows.Count != 1) return null;
            // A row whose column count differs from 62 is rejected, not mapped.
            if (tblResult.Rows[0].ItemArray.Length != 62) return null;
            return new RecordMeasurementsV12(tblResult.Rows[0]);
            }
        }
        public RecordMeasurementsV12 GetRecord(DateTime dt)
        {
            DataTable tblResult = null;
            // The time must match exactly to the second, and when several rows share it the first
            // row wins.
            try { tblResult = dal.ExecuteReader(@"select * from tblMeasurements01 where Time='" + dt.ToString("u") + @"' "); }
            catch (ThreadAbortException tex) { throw tex; }
            catch (Exception ex) { tblResult = null; Logger.getInstance().Error(-1, "TableMeasurementsV12.GetRecord(DateTime dt)", "Exception error", ex.Message); }
            if (tblResult == null || tblResult.Rows == null) return null;
            if (tblResult.Rows.Count < 1) return null;
            if (tblResult.Rows[0].ItemArray.Length != 62) return null;
            return new RecordMeasurementsV12(tblResult.Rows[0]);
        }
        public RecordMeasurementsV12 GetLastRecord()
        {
            DataTable tblResult = null;
            // The highest identity belongs to the last inserted row. An empty table yields no row,
            // so the method returns null.
            try { tblResult = dal.ExecuteReader(@"select * from tblMeasurements01 where RecordId In (select max(RecordId) from tblMeasurements01) "); }
            catch (ThreadAbortException tex) { throw tex; }
            catch (Exception) { tblResult = null; }
            if (tblResult == null || tblResult.Rows == null) return null;
            if (tblResult.Rows.Count < 1) return null;
            if (tblResult.Rows[0].ItemArray.Length != 62) return null;
            return new RecordMeasurementsV12(tblResult.Rows[0]);
        }
        public List<RecordMeasurementsV12> GetRecords(DateTime t1, DateTime t2)
        {
            List<RecordMeasurementsV12> lst = new List<RecordMeasurementsV12>();
            DataTable tblResult = null;
            try
            {
                // Both bounds are inclusive, and both are formatted with "u" just as AddRecord
                // stores them.
                tblResult = dal.ExecuteReader(@"select * from tblMeasurements01 where Time>='" + t1.ToString("u") + @"' and Time<='" + t2.ToString("u") + @"' ");
            }
            catch (Exception ex) { tblResult = null; Logger.getInstance().Error(-1, "TableMeasurementsV12.GetRecords", "Exception error", ex.Message); }
            // Unlike TableInstantValuesM01.GetRecords, a failed query returns an empty list rather
            // than null.
            if (tblResult != null)
            {
                for (int i = 0; i < tblResult.Rows.Count; i++)
                    if (tblResult.Rows[i].ItemArray.Length == 62) lst.Add(new RecordMeasurementsV12(tblResult.Rows[i]));
            }
            return lst;
        }
        public List<RecordMeasurementsV12> GetAllRecords()
        {
            List<RecordMeasurementsV12> lst = new List<RecordMeasurementsV12>();
            DataTable dt = null;
            try { dt = dal.ExecuteReader(@"select * from tblMeasurements01 order by Time desc"); }
            catch (Exception ex) { throw ex; }
            if (dt == null) return null;
            // Maps every row with no column-count check, in descending Time order.
            for (int i = 0; i < dt.Rows.Count; i++) lst.Add(new RecordMeasurementsV12(dt.Rows[i]));
            return lst;
        }
        public DateTime GetTime(int id)
        {
            lock (this) { 
            Object oResult = null;
            try { oResult = dal.ExecuteScaler(@"select Time from tblMeasurements01 where RecordId=" + id + @" "); }
            catch (ThreadAbortException tex) { throw tex; }
            catch (Exception ex) { Logger.getInstance().Error(-1, "TableMeasurementsV12.GetRecord(DateTime dt)", "Exception error", ex.Message); oResult = new DateTime(2000, 1, 1); }
            return (DateTime)oResult;
            }
        }
        public int GetLastCTRF()
        {
            int ctrf = 0;
            try
            {
                // Returns the largest value stored in the Value1 column. A null scalar leaves the
                // result at 0.
                Object oResult = dal.ExecuteScaler(@"select max(Value1) from tblMeasurements01");
                if (oResult != null) ctrf = int.Parse(oResult.ToString());
            }
            catch (Exception ex) { throw ex; }
            return ctrf;
        }
        public IRecordMeasurements GetRecordX(DateTime dt)
        {
            // Uses the same exact-time lookup as GetRecord(DateTime) and returns the record as
            // IRecordMeasurements.
            DataTable tblResult = null;
            try { tblResult = dal.ExecuteReader(@"select * from tblMeasurements01 where Time='" + dt.ToString("u") + @"' "); }
            catch (ThreadAbortException tex) { throw tex; }
            catch (Exception ex) { tblResult = null; Logger.getInstance().Error(-1, "TableMeasurementsV12.GetRecordX(DateTime dt)", "Exception error", ex.Message); }
            if (tblResult == null || tblResult.Rows == null) return null;
            if (tblResult.Rows.Count < 1) return null;
            if (tblResult.Rows[0].ItemArray.Length != 62) return null;
            return new RecordMeasurementsV12(tblResult.Rows[0]);
        }
    }
}
