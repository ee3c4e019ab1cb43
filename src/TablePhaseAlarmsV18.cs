/*
 * Stores phase alarms in the PAV18 table through a DataAccessLayer for the named database. Each
 * row holds a phase order, an alarm type, the id of a Measurements18 row and an active flag.
 * Records are added, read, updated and deleted by RecordId; GetActiveRecords and FindRecord read
 * the active alarms, and SetActiveRecords replaces the active set as a whole. GetRecords filters
 * alarms by the time of their linked Measurements18 row, so it needs that table in the same
 * database. Only GetRecords logs errors and returns null on failure, while the other queries
 * rethrow, and only Delete and GetRecords lock on the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Norvavan.Tracking
{
    public class TablePhaseAlarmsV18 : ITablePhaseAlarms, ITable
    {
        #region Declarations
        /// <summary>
        /// Set once in the constructor and used by every query in this class.
        /// </summary>
        private DataAccessLayer dal;
        #endregion

        #region Constructor
        public TablePhaseAlarmsV18(string database)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(database));
        }
        #endregion

        #region Functions

        #region ITable
        /// <summary>
        /// Returns true only when sysobjects yields exactly the name PAV18. A null scalar, meaning
        /// no matching table, gives false.
        /// </summary>
        public bool Exist()
        {
            object so = "";
            try
            {
                so = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE xtype = 'U' AND name = 'PAV18'");
            }
            catch (Exception e) { throw e; }
            if (so == null) return false;
            if (so.ToString() == "PAV18") return true;

            return false;
        }

        public void Create()
        {
            try
            {
                // This statement has no IF OBJECT_ID guard, so it fails with an exception when
                // PAV18 already exists; check Exist first. The table has five columns, the count
                // that GetRecords checks for.
                dal.ExecuteNonQuery("CREATE TABLE PAV18(" +
                    "RecordId INT IDENTITY(1,1) PRIMARY KEY," +
                    "PhaseOrder TINYINT," +
                    "AlarmType SMALLINT," +
                    "MRecordId INT," +
                    "Active TINYINT)");
            }
            catch (Exception e) { throw e; }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE PAV18");
                }
                catch (Exception e) { throw e; }
            }
        }
        #endregion

        #region Table CRUD

        /// <summary>
        /// Add a new record to the table
        /// </summary>
        /// <returns>RecordId</returns>
        public int AddRecord(RecordPhaseAlarmsV18 r)
        {
            int recordId = 0;
            try
            {
                // The identity assigns RecordId and SCOPE_IDENTITY returns it. The scalar result is
                // parsed as an int, so an empty or non-numeric result throws.
                recordId = int.Parse(dal.ExecuteScaler("INSERT INTO PAV18 VALUES(" +
                    r.PhaseOrder + "," +
                    r.AlarmType + "," +
                    r.MRecordId + "," +
                    r.Active + "); SELECT CAST(SCOPE_IDENTITY() AS int);").ToString());
                // The passed record takes the new id, so it can be given to UpdateRecord or to
                // SetActiveRecords.
                r.RecordId = recordId;
            }
            catch (Exception e) { throw e; }

            return recordId;
        }

        /// <summary>
        /// Delete a record from database
        /// </summary>
        /// <param name="recordId">Record Id</param>
        public void DeleteRecord(int recordId)
        {
            // An id that matches no row deletes nothing, and any database error reaches the
            // caller.
            try { dal.ExecuteNonQuery("DELETE FROM PAV18 WHERE RecordId=" + recordId + ";"); }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Get a record for a table using the RecordId
        /// </summary>
        /// <returns>RecordPhaseAlarmsV18 or null</returns>
        public RecordPhaseAlarmsV18 GetRecord(int recordId)
        {

            System.Data.DataTable dt = null;
            try { dt = dal.ExecuteReader("SELECT * FROM PAV18 WHERE RecordId=" + recordId + ";"); }
            catch (Exception e) { throw e; }
            if (dt == null) { return null; }
            // The row is given to the constructor without a column-count check, and no match gives
            // null.
            if (dt.Rows.Count != 1) { return null; }

            return (new RecordPhaseAlarmsV18(dt.Rows[0]));
        }

        /// <summary>
        /// Get a list of records between dates
        /// </summary>
        /// <returns>List of IRecordPhaseAlarms or null</returns>
        public List<IRecordPhaseAlarms> GetRecords(DateTime d1, DateTime d2)
        {
            List<IRecordPhaseAlarms> records;

            lock (this)
            {
                // A query that fails gives null, but a range with no alarms gives an empty list,
                // so callers must handle both.
                records = new List<IRecordPhaseAlarms>();
                System.Data.DataTable dt = null;
                try
                {
                    // PAV18 has no time of its own, so the range goes through the linked
                    // Measurements18 row.
                    dt = dal.ExecuteReader("SELECT PAV18.* FROM PAV18 INNER JOIN Measurements18 ON PAV18.MRecordId = Measurements18.recordId WHERE Measurements18.time BETWEEN '" + d1.ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + d2.ToString("yyyy-MM-dd HH:mm:ss") + "';"); ;
                }
                catch (Exception e)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "GetRecords", "", e.Message);
                }

                if (dt == null) return null;
                if (dt.Rows == null) return null;

                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    // Rows that do not have all five columns are skipped without logging.
                    if (dt.Rows[r].ItemArray.Length == 5)
                        records.Add(new RecordPhaseAlarmsV18(dt.Rows[r]));
                }

            }
            return records;
        }

        public List<IRecordPhaseAlarms> GetActiveRecords()
        {
            // There is no column-count check here, and an empty result gives an empty list while a
            // null table gives null.
            List<IRecordPhaseAlarms> records = new List<IRecordPhaseAlarms>();
            System.Data.DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("SELECT * FROM PAV18 WHERE Active = 1");
            }
            catch (Exception e) { throw e; }
            if (dt == null) { return null; }

            for (int r = 0; r < dt.Rows.Count; r++)
            {
                records.Add(new RecordPhaseAlarmsV18(dt.Rows[r]));
            }

            return records;
        }

        public List<RecordPhaseAlarmsV18> GetAllRecords()
        {
           
            // Returns every alarm, active or not, in the order the database gives them.
            List<RecordPhaseAlarmsV18> records = new List<RecordPhaseAlarmsV18>();
            System.Data.DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("SELECT * FROM PAV18");
            }
            catch (Exception e) { throw e; }
            if (dt == null) { return null; }

            for (int r = 0; r < dt.Rows.Count; r++)
            {
                records.Add(new RecordPhaseAlarmsV18(dt.Rows[r]));
            }

            return records;
        }

        public void UpdateRecord(RecordPhaseAlarmsV18 r)
        {
            try
            {
                // All four data columns are overwritten for the row matched by r.RecordId. A
                // RecordId with no row changes nothing.
                dal.ExecuteNonQuery("UPDATE PAV18 SET PhaseOrder=" + r.PhaseOrder +
                    ", AlarmType=" + r.AlarmType +
                    ", MRecordId=" + r.MRecordId +
                    ", Active=" + r.Active +
                    " WHERE RecordId=" + r.RecordId + ";");
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// RecordId is the identity primary key, so the list holds at most one record, and an empty
        /// table gives an empty list.
        /// </summary>
        public List<RecordPhaseAlarmsV18> GetLastRecord()
        {
            List<RecordPhaseAlarmsV18> records = new List<RecordPhaseAlarmsV18>();
            System.Data.DataTable dt = null;
            try
            {
                // This query selects the row or rows with the highest RecordId from PAV18 and
                // builds RecordPhaseAlarmsV18 objects from them.
                dt = dal.ExecuteReader("SELECT * FROM PAV18 WHERE RecordId >= ALL(SELECT RecordId FROM PAV18);");
            }
            catch (Exception e) { throw e; }
            if (dt == null) { return null; }

            for (int r = 0; r < dt.Rows.Count; r++)
            {
                records.Add(new RecordPhaseAlarmsV18(dt.Rows[r]));
            }

            return records;
        }

        public RecordPhaseAlarmsV18 FindRecord(int phaseOrder)
        {
            System.Data.DataTable dt = null;
            // The active alarm of the phase; TOP 1 means only the first match is returned when
            // several rows share it.
            try { dt = dal.ExecuteReader("SELECT TOP 1 * FROM PAV18 WHERE PhaseOrder=" + phaseOrder + " AND Active=1;"); }
            catch (Exception e) { throw e; }
            if (dt == null) { return null; }
            // A phase with no active alarm gives null.
            if (dt.Rows.Count != 1) { return null; }

            return (new RecordPhaseAlarmsV18(dt.Rows[0]));
        }

        public void SetActiveRecords(List<RecordPhaseAlarmsV18> list)
        {
            // Builds an OR filter over the listed ids. For ids 3 and 7 the loop gives "(RecordId =
            // 3  OR " and then "(RecordId = 3  OR RecordId = 7 )". An empty list leaves the filter
            // empty.
            string sb2 = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                    sb2 = "(";

                sb2 += "RecordId = " + list[i].RecordId + " " ;

                if (i != list.Count - 1)
                    sb2 = sb2 + " OR ";
                else
                    sb2 = sb2 + ")";
            }

            try
            {
                // Every alarm is first cleared and then only the listed ones are set, so an empty
                // list leaves all alarms inactive. The two statements run separately, so if the
                // second fails, every alarm stays inactive.
                dal.ExecuteNonQuery("UPDATE PAV18 SET Active=0");
                if (list.Count > 0)
                    dal.ExecuteNonQuery("UPDATE PAV18 SET Active=1 WHERE " + sb2);
            }
            catch (Exception e) { throw e; }
        }

        #endregion
        #endregion


    }
}
