/*
 * Keeps harmonic readings in the Harmonics_2EA table. Create lays out the columns, and AddRecord
 * writes one reading and returns its identity. The lookups map rows back into RecordHarmonics2EA
 * by Id, by exact second or by a time range. No method here takes a lock, so calls from several
 * threads on one instance are not serialized by this class. Most errors are rethrown, but the two
 * single-record lookups by time log the error and return null instead. Times are written and
 * compared as 'yyyy-MM-dd HH:mm:ss' text, so readings within the same second cannot be told apart
 * by time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Wraps the Harmonics_2EA table: Id, Time, then 48 voltage columns U1..U48 and 48 current
    /// columns I1..I48, 98 columns in all.
    /// </summary>
    public class TableHarmonics2EA
    {
        private DataAccessLayer dal;
        public TableHarmonics2EA(string DatabasePath)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(DatabasePath));
        }

        /// <summary>
        /// Same sysobjects check as the other tables: it returns true only when the scalar equals
        /// 'Harmonics_2EA'.
        /// </summary>
        public bool Exist()
        {
            object exist = "";
            try
            { exist = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE xtype='U' AND name='Harmonics_2EA';"); }
            catch (System.Exception ex) { throw ex; }

            if (exist == null) return false;
            else if (exist.ToString() == "Harmonics_2EA") return true;
            else return false;
        }

        public void Create()
        {
            try
            { dal.ExecuteNonQuery("CREATE TABLE Harmonics_2EA (Id INT IDENTITY(1,1) PRIMARY KEY, Time DATETIME, U1 INTEGER, U2 INTEGER, U3 INTEGER, U4 INTEGER, U5 INTEGER, U6 INTEGER, U7 INTEGER, U8 INTEGER, U9 INTEGER, U10 INTEGER, U11 INTEGER, U12 INTEGER, U13 INTEGER, U14 INTEGER, U15 INTEGER, U16 INTEGER, U17 INTEGER, U18 INTEGER, U19 INTEGER, U20 INTEGER, U21 INTEGER, U22 INTEGER, U23 INTEGER, U24 INTEGER, U25 INTEGER, U26 INTEGER, U27 INTEGER, U28 INTEGER, U29 INTEGER, U30 INTEGER, U31 INTEGER, U32 INTEGER, U33 INTEGER, U34 INTEGER, U35 INTEGER, U36 INTEGER, U37 INTEGER, U38 INTEGER, U39 INTEGER, U40 INTEGER, U41 INTEGER, U42 INTEGER, U43 INTEGER, U44 INTEGER, U45 INTEGER, U46 INTEGER, U47 INTEGER, U48 INTEGER, I1 INTEGER, I2 INTEGER, I3 INTEGER, I4 INTEGER, I5 INTEGER, I6 INTEGER, I7 INTEGER, I8 INTEGER, I9 INTEGER, I10 INTEGER, I11 INTEGER, I12 INTEGER, I13 INTEGER, I14 INTEGER, I15 INTEGER, I16 INTEGER, I17 INTEGER, I18 INTEGER, I19 INTEGER, I20 INTEGER, I21 INTEGER, I22 INTEGER, I23 INTEGER, I24 INTEGER, I25 INTEGER, I26 INTEGER, I27 INTEGER, I28 INTEGER, I29 INTEGER, I30 INTEGER, I31 INTEGER, I32 INTEGER, I33 INTEGER, I34 INTEGER, I35 INTEGER, I36 INTEGER, I37 INTEGER, I38 INTEGER, I39 INTEGER, I40 INTEGER, I41 INTEGER, I42 INTEGER, I43 INTEGER, I44 INTEGER, I45 INTEGER, I46 INTEGER, I47 INTEGER, I48 INTEGER)"); }
            catch (System.Exception ex)
            { throw ex; }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                { dal.ExecuteNonQuery("DROP TABLE Harmonics_2EA"); }
                catch (System.Exception ex)
                { throw ex; }
            }
        }

        /// <summary>
        /// Values are written without narrowing and without a length check; the count must match
        /// the 96 value columns or the insert fails.
        /// </summary>
        public int AddRecord(RecordHarmonics2EA rec)
        {
            int recordid = 0;

            string Data = "'" + rec.Time.ToString("yyyy-MM-dd HH:mm:ss") + "', ";
            // The INSERT string below leaves its parenthesis open, and this loop closes it after
            // the last value. With 96 values it writes 95 separators and then ')'. With no values,
            // no ')' is written at all and the batch cannot run.
            for (int i = 0; i < rec.Values32.Length; i++)
            {
                Data += rec.Values32[i].ToString();
                if (i != rec.Values32.Length - 1) Data += ", ";
                else Data += ")";
            }
            // The insert and SCOPE_IDENTITY() share one batch, so the scalar is the Id of this
            // row. The Id is returned but not stored into rec.
            try
            { recordid = Int32.Parse(dal.ExecuteScaler("INSERT INTO Harmonics_2EA VALUES(" + Data + "; SELECT CAST(SCOPE_IDENTITY() AS int)").ToString()); }
            catch (System.Exception ex)
            { throw ex; }

            return recordid;
        }

        public void DeleteRecord(int recordid)
        {
            try
            { dal.ExecuteNonQuery("DELETE FROM Harmonics_2EA WHERE Id=" + recordid.ToString() + ""); }
            catch (System.Exception ex)
            { throw ex; }
        }

        public RecordHarmonics2EA GetRecord(int recordid)
        {
            DataTable dt = null;
            try
            { dt = dal.ExecuteReader("SELECT * FROM Harmonics_2EA WHERE Id=" + recordid.ToString() + ";"); }
            catch (System.Exception ex)
            { throw ex; }
            // Read errors are rethrown above; an unknown Id gives no rows and so null.
            if (dt == null) return null;
            if (dt.Rows.Count != 1) return null;

            return new RecordHarmonics2EA(dt.Rows[0]);
        }

        public RecordHarmonics2EA GetRecord(DateTime time)
        {
            // Matching is on the whole second. When several rows share that second, ORDER BY Id
            // makes the earliest inserted one win.
            DataTable dt = null;
            try
            { dt = dal.ExecuteReader("SELECT * FROM Harmonics_2EA WHERE Time='" + time.ToString("yyyy-MM-dd HH:mm:ss") + "' ORDER BY Id ASC;"); }
            catch (System.Threading.ThreadAbortException abex)
            { throw abex; }
            catch (System.Exception ex)
            {
                dt = null;
                Logger.getInstance().Error(-1, "TableHarmonics2EA.GetRecord", "Exception", ex.Message);
            }
            if (dt == null || dt.Rows == null) return null;
            if (dt.Rows.Count < 1) return null;
            // A row without the 98 columns described above gives null rather than a partly filled
            // record.
            if (dt.Rows[0].ItemArray.Length != 98) return null;

            return new RecordHarmonics2EA(dt.Rows[0]);
        }

        /// <summary>
        /// Unlike GetRecord(DateTime), this requires exactly one row, so two or more rows in the
        /// same second give null. It also checks no column count.
        /// </summary>
        public RecordHarmonics2EA GetRecordByTime(DateTime time)
        {
            DataTable dt = null;
            try
            { dt = dal.ExecuteReader("SELECT * FROM Harmonics_2EA WHERE Time='" + time.ToString("yyyy-MM-dd HH:mm:ss") + "';"); }
            catch (System.Exception ex)
            {
                dt = null;
                Logger.getInstance().Error(-1, "TableHarmonics_2EA.GetRecordByTime", "Exception", ex.Message);
            }
            if (dt == null) return null;
            if (dt.Rows.Count != 1) return null;
            return new RecordHarmonics2EA(dt.Rows[0]);
        }

        /// <summary>
        /// Both bounds are inclusive and compared to the second, so start = stop = 12:00:00 returns
        /// every reading stored at that second, sorted by Time.
        /// </summary>
        public List<RecordHarmonics2EA> GetRecords(DateTime start, DateTime stop)
        {
            List<RecordHarmonics2EA> list = new List<RecordHarmonics2EA>();
            DataTable dt = null;
            try
            { dt = dal.ExecuteReader("SELECT * FROM Harmonics_2EA WHERE (Time>='" + start.ToString("yyyy-MM-dd HH:mm:ss") + "') AND (Time<='" + stop.ToString("yyyy-MM-dd HH:mm:ss") + "') ORDER BY Time ASC"); }
            catch (System.Exception ex)
            { throw ex; }
            if (dt == null) return null;
            for (int i = 0; i < dt.Rows.Count; i++)
                list.Add(new RecordHarmonics2EA(dt.Rows[i]));

            return list;
        }

        public List<RecordHarmonics2EA> GetAllRecords()
        {
            List<RecordHarmonics2EA> list = new List<RecordHarmonics2EA>();
            DataTable dt = null;
            try
            { dt = dal.ExecuteReader("SELECT * FROM Harmonics_2EA ORDER BY Time ASC"); }
            catch (System.Exception ex)
            { throw ex; }
            // An empty table gives an empty list; null comes only when the reader returns no
            // table.
            if (dt == null) return null;
            for (int i = 0; i < dt.Rows.Count; i++)
                list.Add(new RecordHarmonics2EA(dt.Rows[i]));

            return list;
        }
    }
}
