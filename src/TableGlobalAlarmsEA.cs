/*
 * Keeps alarm rows in a GlobalAlarms table of one device's database. Each row holds an alarm type,
 * the key of a row in the measurements table and an Active flag. The table has no time column, so
 * the date-range query joins measurements and filters on its time. Inserts read the new identity
 * key back in the same batch and copy it onto the record. Readers build RecordGlobalAlarmsEA
 * objects and return null after a logged failure. Only Delete and GetRecords take the instance
 * lock.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Threading;

namespace Norvavan.Tracking
{
    public class TableGlobalAlarmsEA:ITableGlobalAlarms, ITable
    {
        private DataAccessLayer dal;
        public TableGlobalAlarmsEA(string inDevicePath)
        {
            // The connection string is resolved once from the device path, so every call on this
            // instance uses that device's database.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(inDevicePath));
        }
        public bool Exist()
        {
            object o = "";
            try
            {
                // Counts user objects named GlobalAlarms; only a count read back as "1" gives
                // true.
                o = dal.ExecuteScaler("Select count(type) from Sysobjects where type='u' and Name='GlobalAlarms'");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (o == null)
                return false;
            if (o.ToString() == "1")
                return true;
            return false;
        }
        public void Create()
        {
            try
            {
                // Four columns: an identity RecordId, AlarmType, MeterRecordId and Active.
                // GetRecords checks for that width.
                dal.ExecuteNonQuery(string.Format("Create Table GlobalAlarms (RecordId int Identity(1,1) not null,AlarmType int not null,MeterRecordId int not null,Active Bit not Null," +
                    "Constraint PK_RecordId_GlobalAlarms Primary Key(RecordId))"));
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
                    dal.ExecuteNonQuery(string.Format("Drop Table GlobalAlarms"));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public int AddRecord(RecordGlobalAlarmsEA r)
        {
           
                int RecordId = 0;
                try
                {
                    // The record's MRecordId goes into the MeterRecordId column. The insert and
                    // the scope_identity() select share one batch, so the parsed key belongs to
                    // this row.
                    RecordId = int.Parse(dal.ExecuteScaler("Insert Into GlobalAlarms " +
                    "(AlarmType, MeterRecordId, Active) Values (" + r.AlarmType+ "," + r.MRecordId + "," + r.Active + ");Select Cast(scope_identity() as int)").ToString());
                    r.RecordId = RecordId;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return RecordId;
        }
        public void DeleteRecord(int recordId)
        {
            try
            {
                // SQL Server accepts Delete without From; an id with no row affects nothing and
                // raises no error.
                dal.ExecuteNonQuery("Delete GlobalAlarms Where RecordId = " + recordId + ";");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public RecordGlobalAlarmsEA GetRecord(int recordId)
        {
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("Select * from GlobalAlarms Where RecordId = " + recordId + ";");
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "GlobalAlarms: GetRecord", "Database Access", ex.Message);
                dt = null;
            }
            if (dt == null)
                return null;
            // Null covers a failed query as well as an id with no row.
            if (dt.Rows.Count != 1)
                return null;
            return new RecordGlobalAlarmsEA(dt.Rows[0]);
        }
        public List<IRecordGlobalAlarms> GetRecords(DateTime inStartYear, DateTime inEndYear)
        {
            List<IRecordGlobalAlarms> screenShots;
            lock (this)
            {
                screenShots = new List<IRecordGlobalAlarms>();
                DataTable dt = null;
                try
                {
                    // GlobalAlarms has no time of its own, so the range goes through the linked
                    // measurements row. The bounds are inclusive at both ends and formatted to the
                    // millisecond. For example, 2020-01-01 00:00:00.000 up to 2020-12-31 23:59:59.999.
                    dt = dal.ExecuteReader("Select GlobalAlarms.* from GlobalAlarms INNER JOIN measurements ON GlobalAlarms.MeterRecordId = measurements.recordid" +
                    "  Where measurements.time >= (SELECT  DATEADD(MILLISECOND, 00000000, CAST('" + inStartYear.ToString("yyyy-MM-dd HH:mm:ss.fff") + "' AS datetime)))" +
                    " and  measurements.time <= (SELECT  DATEADD(MILLISECOND, 00000000, CAST('" + inEndYear.ToString("yyyy-MM-dd HH:mm:ss.fff") + "' AS datetime)));");
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception s)
                {
                    Logger.getInstance().Error(-1, "GlobalAlarms: GetRecords", "Database Access", s.Message);
                    dt = null;
                }
                if (dt == null || dt.Rows == null)
                    return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // GlobalAlarms.* yields the table's four columns, so only rows of that width
                    // are kept.
                    if (dt.Rows[i].ItemArray.Length == 4)
                    {
                        screenShots.Add(new RecordGlobalAlarmsEA(dt.Rows[i]));
                    }
                }
            }
            // The list is empty when no alarm's measurement time falls in the range; it is null
            // only after a failed query.
            return screenShots;
        }
        public List<RecordGlobalAlarmsEA> GetAllRecords()
        {
            List<RecordGlobalAlarmsEA> screenShots = new List<RecordGlobalAlarmsEA>();
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("Select * from GlobalAlarms");
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception s)
            {
                Logger.getInstance().Error(-1, "GlobalAlarms: GetAllRecords", "Database Access", s.Message);
                dt = null;
            }
            if (dt == null)
                return null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                screenShots.Add(new RecordGlobalAlarmsEA(dt.Rows[i]));
            }

            return screenShots;
        }
        public void UpdateRecord(RecordGlobalAlarmsEA  r)
        {
            try
            {
                    // Rewrites all three fields of the row keyed by the record's RecordId; an id
                    // with no row changes nothing.
                    dal.ExecuteNonQuery("Update GlobalAlarms Set AlarmType=" + r.AlarmType + ",MeterRecordId=" + r.MRecordId +
                    ",Active=" + r.Active + " Where RecordId=" + r.RecordId + ";");        
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public IRecordGlobalAlarms GetLastRecord()
        {
            DataTable dt = null;
            try
            {
                // The row with the highest identity key, which is the most recently inserted; an
                // empty table gives null.
                dt = dal.ExecuteReader("Select Top 1 * From GlobalAlarms  Order By RecordId Desc;");
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "GlobalAlarms: GetLastRecord", "Database Access", ex.Message);
                dt = null;
            }
            if (dt == null)
                return null;
            if (dt.Rows.Count != 1)
                return null;
            return new RecordGlobalAlarmsEA(dt.Rows[0]);
        }

        public List<IRecordGlobalAlarms> GetActiveRecords()
        {
            List<IRecordGlobalAlarms> list = new List<IRecordGlobalAlarms>();
            DataTable dt = null;
            try
            {
                // Only rows flagged active are read; the list is empty when none are, and null
                // after a failed query.
                dt = dal.ExecuteReader("Select * From GlobalAlarms Where Active = 1");
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "GlobalAlarms: GetActiveRecords", "Database Access", ex.Message);
                dt = null;
            }
            if (dt == null)
                return null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                list.Add(new RecordGlobalAlarmsEA(dt.Rows[i]));
            }
            return list;
        }
    }
}
