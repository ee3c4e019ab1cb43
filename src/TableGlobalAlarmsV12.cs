/*
 * Reads and writes a global-alarms table in the database chosen by a location string. SQL is built
 * by joining constant fragments from DatabaseGlobalAlarmsV12 with record values and is sent
 * through a shared DataAccessLayer. Rows that come back become RecordGlobalAlarmsV12 objects, and
 * single-record lookups yield null unless exactly one row is returned. Insertion returns the id
 * the database assigns and writes it back into the record. Most methods rethrow any failure, but
 * GetRecords logs it and returns null. Only Delete and GetRecords lock on the instance, so they
 * exclude each other but not the other calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Norvavan.Tracking {
    public class TableGlobalAlarmsV12 : ITableGlobalAlarms, ITable {
        private DataAccessLayer dal;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableGlobalAlarmsV12(string loc) {
            // The location selects which connection string SettingDatabase returns, and every
            // later call goes to that database.
            dal = new DataAccessLayer(SettingDatabase.
                getInstance().ConnectionString(loc));
        }

        /// <summary>
        /// Returns true if GlobalAlarms table exists, false otherwise.
        /// </summary>
        /// <returns></returns>
        public bool Exist() {
            object result = "";
            try {
                result = dal.ExecuteScaler(DatabaseGlobalAlarmsV12.SELTABLEGLOBALALARMEXIST);
            } catch (Exception e) {
                throw e;
            }
            // A null scalar means the existence query found nothing. Any other result counts only
            // if its text equals the marker constant.
            if (result == null)
                return false;
            if (result.ToString() == DatabaseGlobalAlarmsV12.TABLEGLOBALALARMEXISTS) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates new table
        /// </summary>
        public void Create() {
            try {
                dal.ExecuteNonQuery(DatabaseGlobalAlarmsV12.CREATETABLEGLOBALALARMS);
            } catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Deletes table
        /// </summary>
        public void Delete() {
            // Serializes the drop with GetRecords, which takes the same lock, so a range read on
            // this instance never runs while the table is being dropped.
            lock (this) {
                try {
                    dal.ExecuteNonQuery(DatabaseGlobalAlarmsV12.DROPTABLEGLOBALALARMS);
                } catch (Exception ex) {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Adds new record to new table
        /// </summary>
        /// <param name="record">record to add</param>
        /// <returns>assigned record id</returns>
        public int AddRecord(RecordGlobalAlarmsV12 record) {
            int recordId = 0;
            try {
                // Builds the insert as the prefix, then AlarmType, MRecordId and Active joined by
                // commas, then the suffix. The returned scalar is parsed as the new id, so a null
                // or non-numeric result throws and is rethrown.
                recordId = int.Parse(dal.ExecuteScaler(
                    DatabaseGlobalAlarmsV12.STARTINSERTINTOGLOBALALARMS +
                    record.AlarmType + "," + 
                    record.MRecordId + "," +
                    record.Active + DatabaseGlobalAlarmsV12.STOPINSERTINTOGLOBALALARMS)
                    .ToString());
                // Set only after parsing succeeds, so a failed insert leaves the record's id
                // unchanged.
                record.RecordId = recordId;
            } catch (Exception ex) {
                throw ex;
            }
            return recordId;
        }

        /// <summary>
        /// Deletes specific record
        /// </summary>
        /// <param name="recordId">record id</param>
        public void DeleteRecord(int recordId) {
            try {
                dal.ExecuteNonQuery(
                    // delete whole record from GlobalAlarms table
                    DatabaseGlobalAlarmsV12.STARTDELETEFROMGLOBALALARMS + recordId
                    + DatabaseGlobalAlarmsV12.ENDQUERY);
            } catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Returns record specified by id
        /// </summary>
        /// <param name="recordId">record id</param>
        /// <returns>specific record</returns>
        public RecordGlobalAlarmsV12 GetRecord(int recordId) {
            System.Data.DataTable dt = null;
            try {
                dt = dal.ExecuteReader(DatabaseGlobalAlarmsV12.SELTABLEGLOBALALARMSBYID + 
                    recordId + DatabaseGlobalAlarmsV12.ENDQUERY);
            } catch (Exception e) {
                throw e;
            }
            if (dt == null)
                return null;
            // Zero rows and several rows both give null, so a caller cannot tell a missing id from
            // a duplicate one.
            if (dt.Rows.Count != 1)
                return null;
            return new RecordGlobalAlarmsV12(dt.Rows[0]);
        }

        /// <summary>
        /// Returns GlobalAlarms occurred within given boundaries.
        /// </summary>
        /// <param name="from">begin time</param>
        /// <param name="to">end time</param>
        /// <returns>list of records within boundaries</returns>
        public List<IRecordGlobalAlarms> GetRecords(DateTime from, DateTime to) {
            // The whole read and the row conversion run under the lock shared with Delete.
            lock (this) {
                List<IRecordGlobalAlarms> recordList = new List<IRecordGlobalAlarms>();
                System.Data.DataTable dt = null;
                try {
                    // Both bounds are formatted with DatabaseParameters.DATETIMEFORMAT and wrapped
                    // by three fragments. Whether the ends are inclusive is decided by that SQL.
                    dt = dal.ExecuteReader(
                        DatabaseGlobalAlarmsV12.SELTABLEGLOBALALARMSBYDATES
                        + from.ToString(DatabaseParameters.DATETIMEFORMAT)
                        + DatabaseGlobalAlarmsV12.SELGLOBALALARMSDATEMIDDLEPART
                        + to.ToString(DatabaseParameters.DATETIMEFORMAT) +
                        DatabaseGlobalAlarmsV12.SELGLOBALALARMSDATEENDPART);
                } catch (ThreadAbortException ex) {
                    // A thread abort is passed on before the general handler below, so it is not
                    // logged as a read error.
                    throw ex;
                } catch (Exception ex) {
                    // Any other failure is logged with id -1 and turned into a null result, so
                    // callers must handle null as well as an empty list.
                    Logger.getInstance().Error(-1, "Globs database read error",
                                               "Could not read database table globals - busy.", ex.Message);
                    dt = null;
                }
                if (dt == null || dt.Rows == null)
                    return null;

                for (int iterator = 0; iterator < dt.Rows.Count; iterator++) {
                    // Only rows with exactly four columns become records; other rows are skipped
                    // without notice.
                    if (dt.Rows[iterator].ItemArray.Length == 4)
                        recordList.Add(new RecordGlobalAlarmsV12(dt.Rows[iterator]));
                }
                return recordList;
            }
        }

        /// <summary>
        /// GetAllRecords.
        /// </summary>
        /// <returns>list of all records</returns>
        public List<RecordGlobalAlarmsV12> GetAllRecords() {
            List<RecordGlobalAlarmsV12> recordList = new List<RecordGlobalAlarmsV12>();
            System.Data.DataTable dt = null;
            try {
                dt = dal.ExecuteReader(DatabaseGlobalAlarmsV12.SELECTTABLEGLOBALALARMS);
            } catch (Exception e) {
                throw e;
            }
            if (dt == null)
                return null;

            // Unlike GetRecords, every row is converted with no column check, and read failures
            // are rethrown.
            for (int iterator = 0; iterator < dt.Rows.Count; iterator++) {
                recordList.Add(new RecordGlobalAlarmsV12(dt.Rows[iterator]));
            }
            return recordList;
        }

        /// <summary>
        /// Updates globalalarms record.
        /// </summary>
        /// <param name="record">record to update</param>
        public void UpdateRecord(RecordGlobalAlarmsV12 record) {
            try {
                // Values go in the order AlarmType, MRecordId, Active, RecordId. Only AlarmType is
                // followed by a quote character, so the prefix fragment has to end with the
                // matching opening quote.
                dal.ExecuteNonQuery(DatabaseGlobalAlarmsV12.UPDATETABLEGLOBALALARMS + 
                    record.AlarmType + "', " + 
                    record.MRecordId + ", " +
                    record.Active + ", " +
                    record.RecordId + DatabaseGlobalAlarmsV12.ENDQUERY);
            } catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Return last record
        /// </summary>
        /// <returns>last record if exists, null otherwise</returns>
        public IRecordGlobalAlarms GetLastRecord() {
            System.Data.DataTable dt = null;
            try {
                dt = dal.ExecuteReader(DatabaseGlobalAlarmsV12.SELTABLEGLOBALALARMSLASTRECORD);
            } catch (Exception e) {
                throw e;
            }
            if (dt == null)
                return null;
            // Null unless the last-record query yields exactly one row.
            if (dt.Rows.Count != 1)
                return null;
            return new RecordGlobalAlarmsV12(dt.Rows[0]);
        }


        /// <summary>
        /// Get list of all active alarms.
        /// </summary>
        /// <returns>list of records</returns>
        public List<IRecordGlobalAlarms> GetActiveRecords() {
            List<IRecordGlobalAlarms> recordList = new List<IRecordGlobalAlarms>();
            System.Data.DataTable dt = null;
            try {
                // The query constant decides which alarms count as active. Each returned row
                // becomes a record without a column check.
                dt = dal.ExecuteReader(DatabaseGlobalAlarmsV12.SELECTTABLEACTIVEGLOBALALARMS);
            } catch (Exception e) {
                throw e;
            }
            if (dt == null)
                return null;

            for (int iterator = 0; iterator < dt.Rows.Count; iterator++) {
                recordList.Add(new RecordGlobalAlarmsV12(dt.Rows[iterator]));
            }
            return recordList;
        }
    }
}
