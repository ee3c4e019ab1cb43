/*
 * Wraps the SQL Server table GlobalAlarms_V18 through a DataAccessLayer opened on a connection
 * string looked up by database name. It checks whether the table exists, creates and drops it, and
 * runs insert, update, delete and select statements built as text, turning each returned row into
 * a RecordGlobalAlarmsV18. The time-range query joins Measurements18 by M_RecordId. Most methods
 * rethrow database errors, but GetRecords logs the error and returns null. Only Delete and
 * GetRecords lock on the instance.
 */
namespace Norvavan.Tracking
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Data;

    public class TableGlobalAlarmsV18 : ITableGlobalAlarms, ITable
    {
        private DataAccessLayer dal;
        #region Constructor and other methods
        public TableGlobalAlarmsV18(string databaseName)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(databaseName));
        }

        public bool Exist()
        {
            object result = "";
            // The query returns the text 'True' or 'False'. A null result or any other text counts
            // as absent.
            try { result = dal.ExecuteScaler("SELECT CAST(CASE WHEN (SELECT Count(*) FROM sysobjects WHERE Name = N'GlobalAlarms_V18' AND Type = 'U') = 0 Then 'False' ELSE 'True' END AS varchar)"); }
            catch (Exception ex) { throw ex; }

            if (result == null) return false;
            if (result.ToString() == "True") return true;
            return false;
        }

        public void Create()
        {
            // RecordId is an identity column starting at 1 with a step of 1. The statement does
            // not check whether the table exists, so it fails if the table is already there, and
            // the error is rethrown.
            try { dal.ExecuteNonQuery(@"CREATE TABLE [dbo].[GlobalAlarms_V18](
                                              [RecordId] [int] IDENTITY(1,1) NOT NULL,
                                              [AlarmType] [smallint] NOT NULL,
                                              [M_RecordId] [int] NOT NULL,
                                              [Active] [tinyint] NOT NULL,
                                           CONSTRAINT [PK_GlobalAlarms_V18] PRIMARY KEY CLUSTERED
                                          ([RecordId] ASC) ON [PRIMARY]
                                        ) ON [PRIMARY]"); }
            catch (Exception ex) { throw ex; }
        }

        public void Delete()
        {
            lock (this)
            {
                // The DROP runs only when the table is found, so calling Delete on a missing table
                // does nothing.
                try { dal.ExecuteNonQuery(@"if (SELECT Count(*) FROM sysobjects WHERE Name = N'GlobalAlarms_V18' AND Type = 'U') = 1 DROP Table [GlobalAlarms_V18]"); }
                catch (Exception ex) { throw ex; }
            }
        }

        public int AddRecord(RecordGlobalAlarmsV18 record)
        {
            int recordId = 0;
            try
            {
                // OUTPUT Inserted.RecordId returns the new identity value as the scalar, and it is
                // also written back to the record. M_RecordId and Active are sent as quoted text,
                // e.g. VALUES (24,'1051','1'), and SQL Server converts them to their column types.
                recordId = int.Parse(dal.ExecuteScaler("INSERT INTO GlobalAlarms_V18(AlarmType,M_RecordId,Active) " +
                                    "OUTPUT Inserted.RecordId " +
                                    "VALUES (" + record.AlarmType + ",'" + record.MRecordId + "','" + record.Active + "')").ToString());
                record.RecordId = recordId;
            }
            catch (Exception ex) { throw ex; }
            return recordId;
        }

        public void DeleteRecord(int recordId)
        {
            try { dal.ExecuteNonQuery("DELETE FROM GlobalAlarms_V18 WHERE RecordId = " + recordId + ";"); }
            catch (Exception ex) { throw ex; }
        }

        public RecordGlobalAlarmsV18 GetRecord(int recordId)
        {
            DataTable recordTable = null;
            try { recordTable = dal.ExecuteReader("SELECT * FROM GlobalAlarms_V18 WHERE RecordId = " + recordId + ";"); }
            catch (Exception ex) { throw ex; }
            if (recordTable == null) return null;

            // No row and more than one row both give null.
            if (recordTable.Rows.Count != 1) return null;

            return new RecordGlobalAlarmsV18(recordTable.Rows[0]);
        }

        public List<IRecordGlobalAlarms> GetRecords(DateTime InitDate, DateTime EndDate)
        {
            lock (this)
            {
                List<IRecordGlobalAlarms> lstResult = new List<IRecordGlobalAlarms>();
                DataTable recordTable = null;

                // Alarms carry no time of their own, so the range filter uses the linked
                // Measurements18 row. Both bounds are inclusive and use the unambiguous yyyyMMdd
                // form, e.g. 20240105 13:07:09.250.
                try { recordTable = dal.ExecuteReader("SELECT Global.* FROM GlobalAlarms_V18 AS Global inner join  Measurements18 as Measurement "+
                                                      " on Global.M_RecordId = Measurement.RecordId " +
                                                      " WHERE Measurement.[Time] >= '" + InitDate.ToString("yyyyMMdd HH:mm:ss.fff") + "' AND Measurement.[Time] <= '" + EndDate.ToString("yyyyMMdd HH:mm:ss.fff") + "';"); }
                catch (ThreadAbortException ex) { throw ex; }
                catch (Exception ex2)
                {
                    Logger.getInstance().Error(-1, "TableGlobalAlarmsV18::GetRecords", "", ex2.Message);
                    recordTable = null;
                }
                // The caller can tell a failed query (null) from a range that matched nothing (an
                // empty list).
                if (recordTable == null || recordTable.Rows == null) return null;

                for (int i = 0; i < recordTable.Rows.Count; i++)
                    if (recordTable.Rows[i].ItemArray.Length == 4) lstResult.Add(new RecordGlobalAlarmsV18(recordTable.Rows[i]));

                return lstResult;
            }
        }

        public List<RecordGlobalAlarmsV18> GetAllRecords()
        {
            List<RecordGlobalAlarmsV18> lstResult = new List<RecordGlobalAlarmsV18>();
            DataTable recordTable = null;
            try { recordTable = dal.ExecuteReader(@"SELECT * FROM GlobalAlarms_V18"); }
            catch (Exception ex) { throw ex; }
            if (recordTable == null) return null;

            // Unlike GetRecords, this does no column-count check before building each record.
            for (int i = 0; i < recordTable.Rows.Count; i++) lstResult.Add(new RecordGlobalAlarmsV18(recordTable.Rows[i]));

            return lstResult;
        }

        public void UpdateRecord(RecordGlobalAlarmsV18 newRecord)
        {
            // The row is matched by RecordId. When no row has that id, nothing changes and no
            // error is raised, because the affected-row count is not checked.
            try { dal.ExecuteNonQuery("UPDATE GlobalAlarms_V18 SET AlarmType = " + newRecord.AlarmType +
                                     ", M_RecordId = '" + newRecord.MRecordId + "', Active = '" + newRecord.Active +
                                     "' WHERE RecordId = " + newRecord.RecordId + ";"); }
            catch (Exception ex) { throw ex; }
        }

        public IRecordGlobalAlarms GetLastRecord()
        {
            DataTable recordTable = null;
            // Picks the row with the highest RecordId, which under the identity column is the
            // latest one inserted. On an empty table the subquery yields NULL, no row matches, and
            // null is returned.
            try { recordTable = dal.ExecuteReader(@"SELECT * FROM GlobalAlarms_V18 WHERE RecordId = (SELECT Max(RecordId) FROM GlobalAlarms_V18)"); }
            catch (Exception ex) { throw ex; }
            if (recordTable == null) return null;

            if (recordTable.Rows.Count != 1) return null;

            return new RecordGlobalAlarmsV18(recordTable.Rows[0]);
        }

        public List<IRecordGlobalAlarms> GetActiveRecords()
        {
            List<IRecordGlobalAlarms> lstResult = new List<IRecordGlobalAlarms>();
            DataTable recordTable = null;
            // Only rows whose Active is exactly 1 are returned, and an empty list means none are
            // active.
            try { recordTable = dal.ExecuteReader("SELECT * FROM GlobalAlarms_V18 WHERE Active = 1"); }
            catch (Exception ex) { throw ex; }
            if (recordTable == null) return null;

            for (int i = 0; i < recordTable.Rows.Count; i++)
                lstResult.Add(new RecordGlobalAlarmsV18(recordTable.Rows[i]));

            return lstResult;
        }

        #endregion
    }
}
