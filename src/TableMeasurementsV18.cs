using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Data access for the Measurements18 table, one row per sample time; every query goes through
    /// the DataAccessLayer built from the named database's connection string.
    /// </summary>
    public class TableMeasurementsV18 : ITable ,ITableMeasurements
    {
	    private DataAccessLayer dal;

        /// <summary>
        /// Constructor
        /// </summary>
        public TableMeasurementsV18(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// Replaces the access layer so later calls target another database; a lock held on the old
        /// instance does not cover the new one.
        /// </summary>
        public void SetDatabase(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public bool Exist()
        {
            Object result="";
            try
            {
                // ExecuteScaler returns null when no base table matches, so a missing table reads
                // as false rather than an error.
                result = dal.ExecuteScaler("SELECT 1 FROM information_schema.TABLES WHERE TABLE_TYPE='BASE TABLE' AND TABLE_NAME='Measurements18'");
            }
            catch (Exception e)
            {
                throw e;
            }
            if (result == null) return false;
            if (result.ToString() == "1") return true;
            return false;
        }

        public void Create()
        {

            try
            {
                // The create is guarded by OBJECT_ID, so calling it when the table already exists
                // does nothing. The UNIQUE index on time allows only one row per timestamp, which
                // is what the time-based lookups rely on.
                dal.ExecuteNonQuery("IF OBJECT_ID('dbo.measurements18', 'U') IS NULL CREATE TABLE [dbo].[Measurements18] (" +
                "  [recordId]  INT IDENTITY (1, 1) NOT NULL," +
                "  [time]  DATETIME NOT NULL," +
                "  [irms1] INT NOT NULL," +
                "  [irms2] INT NOT NULL," +
                "  [irms3] INT NOT NULL," +
                "  [irms4] INT NOT NULL," +
                "  [irms5] INT NOT NULL," +
                "  [irms6] INT NOT NULL, " +
                "  [irms7] INT NOT NULL, " +
                "  [irms8] INT NOT NULL, " +
                "  [peak1] INT NOT NULL," +
                "  [vrms] INT NOT NULL," +
                "  [vbat] INT NOT NULL," +
                "  [pwr_alarm] INT NOT NULL," +
                "  [ir_alarm] INT NOT NULL," +
                "  [ib_alarm] INT NOT NULL," +
                "  [gps_lat] INT NOT NULL," +
                "  [gps_lon] INT NOT NULL," +
                "  [debounceAlarm] INT NOT NULL," +
                "  [CTRF] INT NOT NULL," +
                "  [CTRFRich] INT NOT NULL," +
                "  [CTRFRovielco] INT NOT NULL," +
                "  [currentOFRich] FLOAT NOT NULL," +
                "  [currentOFRovielco] FLOAT NOT NULL," +
                "  PRIMARY KEY CLUSTERED ([recordId] ASC)," +
                "  UNIQUE NONCLUSTERED ([time] ASC) " +
                ");");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Delete()
        {
            // Locks on the access layer object, not on this, so it does not serialize with the
            // methods that lock this.
            lock (dal)
            {
                try
                {
                    dal.ExecuteNonQuery("drop table measurements18");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        public int AddRecord(RecordMeasurementsV18 d)
        {
            int id = 0;
            // The row is built as text in the column order of the INSERT list below: time first,
            // then the values in array order.
            String data = "(" + d.Time.ToString("yyyy-MM-dd HH:mm:ss") + ",";
            for (int n = 0; n < d.Values32.Length; n++)
            {
                // Indexes 16 through 19 of Values32 have no column in this table and are skipped;
                // the remaining indexes must line up one for one with the columns after time.
                if (n >= 16 && n <= 19)//no debe considerar kwh y uva's
                    continue;

                data += d.Values32[n].ToString();
                // The closing parenthesis is added only after the last array element, so if that
                // last index is one of the skipped ones, the list is never closed.
                if (n != d.Values32.Length - 1)
                    data += ",";
                else
                    data += ")";
            }

            try
            {
                // SCOPE_IDENTITY returns the recordId generated by this insert, and it is written
                // back into the record.
                id = int.Parse(dal.ExecuteScaler("INSERT INTO Measurements18 (time,irms1,irms2,irms3,irms4,irms5,irms6,irms7,irms8,peak1,vrms,vbat,pwr_alarm,ir_alarm,ib_alarm,gps_lat,gps_lon,debounceAlarm,CTRF,CTRFRich,CTRFRovielco,currentOFRich,currentOFRovielco)" +
                                                    " VALUES" + data + "SELECT SCOPE_IDENTITY()").ToString());
                d.RecordId = id;
            }
            catch (Exception e)
            {
                throw e;
            }

            return id;
        }

        public void DeleteRecord(int d)
        {
            lock(this)
            {
                try
                {
                    dal.ExecuteNonQuery("DELETE FROM measurements18 WHERE recordId="+d+";");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        public RecordMeasurementsV18 GetRecord(int d)
        {
            DataTable reader = null;
	        lock(this)
            {
                reader = null;
                try
                {
                    reader = dal.ExecuteReader("SELECT recordId,time,irms1,irms2,irms3,irms4,irms5,irms6,irms7,irms8,peak1,vrms,vbat,pwr_alarm,ir_alarm,ib_alarm,gps_lat,gps_lon,debounceAlarm,CTRF,CTRFRich,CTRFRovielco,currentOFRich,currentOFRovielco " +
                                              "FROM measurements18 WHERE recordId=" + d + ";");
                }
                catch (System.Threading.ThreadAbortException) { throw; }
                catch (Exception e)
                {
                    reader = null;
		            Logger.getInstance().Error(-1, "measurements database", "Database read error",e.Message);
                }
                
                // A failed read is logged and reported as null, so callers cannot tell an error
                // from a missing row.
                if (reader == null || reader.Rows == null ) return null;
                if (reader.Rows.Count != 1) return null;
                // The query selects 24 columns, so this check against 20 decides whether any
                // record is returned.
                if (reader.Rows[0].ItemArray.Length != 20) return null;
                return new RecordMeasurementsV18(reader.Rows[0]);
            }   
        }

        public RecordMeasurementsV18 GetRecord(DateTime d)
        {
            DataTable reader = null;
            try
            {
                reader = dal.ExecuteReader("SELECT recordId,time,irms1,irms2,irms3,irms4,irms5,irms6,irms7,irms8,peak1,vrms,vbat,pwr_alarm,ir_alarm,ib_alarm,gps_lat,gps_lon,debounceAlarm,CTRF" +
                    ",CTRFRich,CTRFRovielco,currentOFRich,currentOFRovielco  FROM measurements18 WHERE time='" + d.ToString("yyyy-MM-dd HH:mm:ss") + "';");
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception)
            {
                reader = null;
            }
            if (reader == null || reader.Rows == null) return null;
            // The UNIQUE index on time allows at most one matching row, so the first row is the
            // match.
            if (reader.Rows.Count < 1) return null;
            if (reader.Rows[0].ItemArray.Length != 20) return null;
            return new RecordMeasurementsV18(reader.Rows[0]);
        }

        public RecordMeasurementsV18 GetLastRecord()
        {
            DataTable reader = null;
            try
            {
                reader = dal.ExecuteReader("SELECT recordId,time,irms1,irms2,irms3,irms4,irms5,irms6,irms7,irms8,peak1,vrms,vbat,pwr_alarm,ir_alarm,ib_alarm,gps_lat,gps_lon,debounceAlarm,CTRF" +
                ",CTRFRich,CTRFRovielco,currentOFRich,currentOFRovielco " +
                "FROM measurements18 WHERE recordId=(select max(recordId) from measurements18);");
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception)
            {
                reader = null;
            }
            if (reader == null || reader.Rows == null) return null;
            if (reader.Rows.Count < 1) return null;
            if (reader.Rows[0].ItemArray.Length != 20) return null;
            return new RecordMeasurementsV18(reader.Rows[0]);
        }

        public List<RecordMeasurementsV18> GetRecords(DateTime d, DateTime e)
        {
            List<RecordMeasurementsV18> list=new List<RecordMeasurementsV18>();
            DataTable reader = null;
            try
            {
                reader = dal.ExecuteReader("SELECT recordId,time,irms1,irms2,irms3,irms4,irms5,irms6,irms7,irms8,peak1,vrms,vbat,pwr_alarm,ir_alarm,ib_alarm,gps_lat,gps_lon,debounceAlarm,CTRF" +
                ",CTRFRich,CTRFRovielco,currentOFRich,currentOFRovielco " +
                    "FROM measurements18 WHERE time >= '" + d.ToString("yyyy-MM-dd HH:mm:ss") + "' AND time < '" + e.ToString("yyyy-MM-dd HH:mm:ss") + "';");
            }
            catch (Exception exc) 
            {
                reader = null;
                Logger.getInstance().Error(-1, "measurements18", "Database read error", exc.Message);
            }
            if (reader != null)
            {
                for (int n = 0; n < reader.Rows.Count; n++)
                {
                    if (reader.Rows[n].ItemArray.Length == 20)
                        list.Add(new RecordMeasurementsV18(reader.Rows[n]));
                }
            }
            return list;
        }

        public List<RecordMeasurementsV18> GetAllRecords()
        {
            List<RecordMeasurementsV18> list = new List<RecordMeasurementsV18>();
            DataTable reader = null;
            try
            {
                reader = dal.ExecuteReader("SELECT recordId,time,irms1,irms2,irms3,irms4,irms5,irms6,irms7,irms8,peak1,vrms,vbat,pwr_alarm,ir_alarm,ib_alarm,gps_lat,gps_lon,debounceAlarm,CTRF" +
                ",CTRFRich,CTRFRovielco,currentOFRich,currentOFRovielco " +
                    "FROM measurements18;");
            }
            catch (Exception e) { throw e; }

            // If the read succeeds, the result is a list, possibly empty; errors are rethrown
            // instead of giving null.
            if (reader == null) return null;

            for (int n = 0; n < reader.Rows.Count; n++)
            {
                list.Add(new RecordMeasurementsV18(reader.Rows[n]));
            }
            return list;
        }

        public DateTime GetTime(int d)
        {
            Object result;
            lock(this)
            {
                try
                {
                    result = dal.ExecuteScaler("SELECT time FROM measurements18 WHERE recordId=" + d + ";");
                }
                catch (System.Threading.ThreadAbortException) { throw; }
                catch (Exception e)
                {
			        Logger.getInstance().Error(-1,"measurements database","Database read error",e.Message);
                    // On a read error this returns a fixed fallback date of 1 January 2000 instead
                    // of throwing.
                    result= new DateTime(2000,1,1);
                }
                // If no row matches, result is null, and this unboxing cast throws.
                return (DateTime)result;
            }
        }

        public int GetLastCTRF()
        {
            int ctrf = 0;
            try
            {
                Object result = dal.ExecuteScaler("SELECT CTRF FROM measurements18 ORDER BY RecordId DESC LIMIT 0,1;");
                if (result != null)
                    ctrf=int.Parse(result.ToString());
            }
            catch (Exception e) { throw e; }
            return ctrf;
        }

        /// <summary>
        /// Same query and checks as GetRecord(DateTime), but returns the interface type and logs
        /// read errors.
        /// </summary>
        public IRecordMeasurements GetRecordX(DateTime d)
        {
            DataTable reader = null;
            try
            {
                reader = dal.ExecuteReader("SELECT recordId,time,irms1,irms2,irms3,irms4,irms5,irms6,irms7,irms8,peak1,vrms,vbat,pwr_alarm,ir_alarm,ib_alarm,gps_lat,gps_lon,debounceAlarm,CTRF" +
                   ",CTRFRich,CTRFRovielco,currentOFRich,currentOFRovielco  FROM measurements18 WHERE time='" + d.ToString("yyyy-MM-dd HH:mm:ss") + "';");
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception e)
            {
                reader = null;
                Logger.getInstance().Error(-1, "measurements18 database", "Database read error", e.Message);
            }
            if (reader == null || reader.Rows == null) return null;
            if (reader.Rows.Count < 1) return null;
            if (reader.Rows[0].ItemArray.Length != 20) return null;
            return new RecordMeasurementsV18(reader.Rows[0]);
        }
    }
}
