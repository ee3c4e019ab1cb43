/*
 * Stores time-stamped series of values in the Steps1 table, whose Id is generated by the database
 * and whose Values32 column holds the values as one comma-separated string of at most 2000
 * characters. AddRecord joins the values, inserts the row and writes the new identity back into
 * the record; the reads rebuild RecordSteps1V12 objects from DataRows by Id, by inclusive time
 * range, or as the latest row. Only Delete and the two GetLastRecord overloads lock on the
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    public class TableSteps1V12
    {
        private DataAccessLayer dal;

        public TableSteps1V12(string d) {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public void Create()
        {
            try
            {
                this.dal.ExecuteNonQuery(
                    "CREATE TABLE Steps1 (Id bigint IDENTITY (1,1) NOT NULL, " +
                    "Time datetime NOT NULL, " +
                    "Values32 varchar(2000) NOT NULL)");
            }
            catch (Exception ex) { throw ex; }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                {
                    this.dal.ExecuteNonQuery("drop table Steps1");
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Joins Values32 into one quoted text; for Values32 {3, 5, 8} the VALUES list becomes the
        /// quoted time, then '3,5,8'.
        /// </summary>
        public int AddRecord(RecordSteps1V12 d)
        {
            int ret = 0;
            string values = "";
            values = "'" + d.Time.ToString(SETTINGS.DBTIMEFORMAT) + "','";
            for (int i = 0; i < d.Values32.Length; i++)
            {
                values += d.Values32[i];
                if (i != d.Values32.Length - 1)
                {
                    values += ",";
                }
                else
                {
                    values += "'";
                }
            }
            try
            {
                // The INSERT and SELECT scope_identity() run as one batch, so the scalar returned
                // is the Id just generated for this row.
                ret = int.Parse(this.dal.ExecuteScaler(
                    "INSERT INTO Steps1(Time,Values32) VALUES(" + values + "); " +
                    "SELECT scope_identity()").ToString());
                // The caller's record now carries its database key, so it can later be passed to
                // GetRecord or DeleteRecord.
                d.RecordId = ret;
            }
            catch (Exception ex) { throw ex; }
            return ret;
        }

        public void DeleteRecord(int id)
        {
            try
            {
                // Id is the identity column, so this removes at most one row.
                this.dal.ExecuteNonQuery("DELETE FROM Steps1 WHERE Id=" + id);
            }
            catch (Exception ex) { throw ex; }
        }

        public RecordSteps1V12 GetRecord(int recordId)
        {
            DataTable dt = null;

            try
            {
                dt = this.dal.ExecuteReader("SELECT * FROM Steps1 WHERE Id=" + recordId);
            }
            catch (Exception ex) { throw ex; }

            if (dt == null) return null;

            // Since Id is unique, a count other than 1 means no row exists for recordId, which is
            // reported as null.
            if (dt.Rows.Count != 1) return null;

            return new RecordSteps1V12(dt.Rows[0]);
        }

        public List<RecordSteps1V12> GetRecords(DateTime from, DateTime to)
        {
            List<RecordSteps1V12> records = new List<RecordSteps1V12>();
            DataTable dt = null;

            try
            {
                // Both bounds are inclusive and rows come back ordered by Id, which follows
                // insertion order.
                dt = this.dal.ExecuteReader("SELECT * FROM Steps1 WHERE " +
                    "Time >= '" + from.ToString(SETTINGS.DBTIMEFORMAT) + "' AND " +
                    "Time <= '" + to.ToString(SETTINGS.DBTIMEFORMAT) + "' ORDER BY Id");
            }
            catch (Exception ex) { throw ex; }

            if (dt == null) return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                records.Add(new RecordSteps1V12(dt.Rows[i]));
            }
            return records;
        }

        public RecordSteps1V12 GetLastRecord()
        {
            DataTable dt = null;
            lock (this)
            {
                try
                {
                    // The highest Id is the most recently inserted row, whatever its Time value.
                    dt = this.dal.ExecuteReader(
                        "SELECT TOP 1 * FROM Steps1 ORDER BY Id DESC");
                }
                catch (Exception ex) { throw ex; }

                if (dt == null) return null;

                if (dt.Rows.Count != 1) return null;

                return new RecordSteps1V12(dt.Rows[0]);
            }
        }

        public RecordSteps1V12 GetLastRecord(DateTime from, DateTime to)
        {
            DataTable dt = null;
            lock (this)
            {
                try
                {
                    // Latest inserted row whose Time lies within the inclusive range; null when
                    // none falls inside it.
                    dt = this.dal.ExecuteReader(
                        "SELECT TOP 1 * FROM Steps1 WHERE " +
                        "Time >= '" + from.ToString(SETTINGS.DBTIMEFORMAT) + "' AND " +
                        "Time <= '" + to.ToString(SETTINGS.DBTIMEFORMAT) + 
                        "'ORDER BY Id DESC");
                }
                catch (Exception ex) { throw ex; }

                if (dt == null) return null;

                if (dt.Rows.Count != 1) return null;

                return new RecordSteps1V12(dt.Rows[0]);
            }
        }

        public List<RecordSteps1V12> GetAllRecords()
        {
            List<RecordSteps1V12> records = new List<RecordSteps1V12>();
            DataTable dt = null;

            try
            {
                // Loads the entire table into memory in Id order, with no filtering.
                dt = this.dal.ExecuteReader("SELECT * FROM Steps1 ORDER BY Id");
            }
            catch (Exception ex) { throw ex; }

            if (dt == null) return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                records.Add(new RecordSteps1V12(dt.Rows[i]));
            }
            return records;
        }
    }
}
