/*
 * Stores parameter readings in a SQL Server table named Parameters, reached through a
 * DataAccessLayer built from the connection string for a given server. RecordParametersV18 holds
 * one reading: an ID, a time and an array of 34 integer values. RecordDeviceDatabaseFile names a
 * per-device, per-year database in the form Record_<device>_<year>. TableParametersV18 checks
 * whether the table exists, creates it and drops it. It also inserts a record and writes the new
 * identity back into it, and it reads records by ID, by time window or in bulk. Every read turns
 * each row into a RecordParametersV18 through the record's DataRow constructor. All SQL is built
 * by joining strings, and timestamps are formatted as yyyy-MM-dd HH:mm:ss.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

namespace Norvavan.Tracking {

    public partial class RecordParametersV18 {
        #region field

        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public DateTime Time { get { return _time; } set { _time = value; } }
        public int[] Values32 { get { return _values32; } set { _values32 = value; } }
        #endregion

        /// <summary>
        /// Returns true when the two readings differ. It also returns true when the other record is
        /// null, so a first reading counts as a change. Only the length of this record's array is
        /// walked, so the other array must be at least as long.
        /// </summary>
        public bool Compare(RecordParametersV18 record) {
            if (record == null) {
                return true;
            }
            for (int i = 0; i < _values32.Length; i++) {
                if (_values32[i] != record.Values32[i]) {
                    return true;
                }
            }
            return false;
        }
    }
    public class RecordDeviceDatabaseFile {
        private int _recordId;
        private int _deviceId;
        private int _year;
        private string _databaseName;
        private DateTime _createTime;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public int DeviceId {
            get { return _deviceId; }
            set {
                _deviceId = value;
                // The name is rebuilt from whatever _year holds at this moment. If Year has not
                // been set yet, device 5 gives "Record_5_0".
                DatabaseName = "Record_" + _deviceId + "_" + _year;
            }
        }
        public int Year { get { return _year; } set { _year = value; } }
        public string DatabaseName { get { return _databaseName; } set { _databaseName = value; } }
        public DateTime CreateTime { get { return _createTime; } set { _createTime = value; } }

        #region constructor
        public RecordDeviceDatabaseFile(int year, DateTime createTime) {
            Year = year;
            CreateTime = createTime;
        }
        public RecordDeviceDatabaseFile(int deviceId, int year, DateTime createTime) {
            // DeviceId is assigned before Year, so its setter briefly sets the name with year 0.
            // The line after that fixes it: device 5 in 2023 gives "Record_5_2023".
            DeviceId = deviceId;
            Year = year;
            DatabaseName = "Record_" + deviceId + "_" + year;
            CreateTime = createTime;
        }
        /// <summary>
        /// Reads a DevicesDatabaseFiles row by position: RecordId, DeviceId, Year, DatabaseFile,
        /// CreateTime. The stored file name is kept as it is.
        /// </summary>
        public RecordDeviceDatabaseFile(System.Data.DataRow row) {
            RecordId = int.Parse(row[0].ToString());
            // Year is set before DeviceId so the setter's name uses the real year. The stored name
            // on the next line then replaces that name anyway.
            Year = int.Parse(row[2].ToString());
            DeviceId = int.Parse(row[1].ToString());
            DatabaseName = row[3].ToString();
            CreateTime = DateTime.Parse(row[4].ToString());
        }
        #endregion
    }
    /// <summary>
    /// Access to the Parameters table, which holds one row per reading: an identity ID, a TIME and
    /// the columns VALUE1 to VALUE34.
    /// </summary>
    public class TableParametersV18 : ITable {

        /// <summary>
        /// All SQL for this table goes through this one access object.
        /// </summary>
        private DataAccessLayer dal;

        public TableParametersV18(string server) {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(server));
        }

        public bool Exist() {
            object value = "";
            try {
                // Name matching inside SQL follows the server's collation. The C# check below
                // still needs the exact spelling "Parameters" before it returns true.
                value = dal.ExecuteScaler("SELECT name FROM sys.tables where name  = 'parameters'");
            } catch (Exception e) {
                throw e;
            }
            // No matching row gives null, which means the table does not exist.
            if (value == null) {
                return false;
            }
            if (value.ToString() == "Parameters") {
                return true;
            }
            return false;
        }

        public void Create() {
            try {
                dal.ExecuteNonQuery("CREATE TABLE [Parameters](" +
                                    "[ID] [int] IDENTITY(0,1) NOT NULL PRIMARY KEY," +
                                    "[TIME] [datetime] NOT NULL," +
                                    "[VALUE1] [int] NULL," +
                                    "[VALUE2] [int] NULL," +
                                    "[VALUE3] [int] NULL," +
                                    "[VALUE4] [int] NULL," +
                                    "[VALUE5] [int] NULL," +
                                    "[VALUE6] [int] NULL," +
                                    "[VALUE7] [int] NULL," +
                                    "[VALUE8] [int] NULL," +
                                    "[VALUE9] [int] NULL," +
                                    "[VALUE10] [int] NULL," +
                                    "[VALUE11] [int] NULL," +
                                    "[VALUE12] [int] NULL," +
                                    "[VALUE13] [int] NULL," +
                                    "[VALUE14] [int] NULL," +
                                    "[VALUE15] [int] NULL," +
                                    "[VALUE16] [int] NULL," +
                                    "[VALUE17] [int] NULL," +
                                    "[VALUE18] [int] NULL," +
                                    "[VALUE19] [int] NULL," +
                                    "[VALUE20] [int] NULL," +
                                    "[VALUE21] [int] NULL," +
                                    "[VALUE22] [int] NULL," +
                                    "[VALUE23] [int] NULL," +
                                    "[VALUE24] [int] NULL," +
                                    "[VALUE25] [int] NULL," +
                                    "[VALUE26] [int] NULL," +
                                    "[VALUE27] [int] NULL," +
                                    "[VALUE28] [int] NULL," +
                                    "[VALUE29] [int] NULL," +
                                    "[VALUE30] [int] NULL," +
                                    "[VALUE31] [int] NULL," +
                                    "[VALUE32] [int] NULL," +
                                    "[VALUE33] [int] NULL," +
                                    "[VALUE34] [int] NULL," +
                                    ") ON [PRIMARY]");
            } catch (Exception e) {
                throw e;
            }
        }
        public void Delete() {
            // Takes the same lock as GetLastRecord, so a drop cannot run during that read on this
            // instance.
            lock (this) {
                try {
                    dal.ExecuteNonQuery("drop table Parameters");
                } catch (Exception e) {
                    throw e;
                }
            }
        }

        #region record action
        /// <summary>
        /// Builds an insert whose values are the time and then each value in array order. Values32
        /// therefore needs exactly 34 entries to match the VALUE1 to VALUE34 columns.
        /// </summary>
        public int AddRecord(RecordParametersV18 record) {
            int index = 0;
            // The insert names no columns, so the values must follow the table order: TIME first,
            // then VALUE1 to VALUE34.
            string valueString = "'" + record.Time.ToString("yyyy-MM-dd HH:mm:ss") + "'," + "";
            for (int i = 0; i < record.Values32.Length; i++) {
                // Each value is cast to Int16 before it is written. Values outside -32768 to 32767
                // wrap: 40000 is stored as -25536.
                valueString += ((Int16)record.Values32[i]).ToString();
                if (i != record.Values32.Length - 1) {
                    valueString += ",";
                } else {
                    valueString += "";
                }
            }
            try {
                // SCOPE_IDENTITY returns the ID created by this insert. The ID is parsed, stored
                // in the record and also returned.
                index = Int32.Parse(dal.ExecuteScaler("insert into Parameters VALUES(" + valueString + "); SELECT SCOPE_IDENTITY();").ToString());
                record.RecordId = index;
            } catch (Exception e) {
                throw e;
            }
            return index;
        }
        public void DeleteRecord(int id) {
            try {
                dal.ExecuteNonQuery("delete from Parameters where ID = " + id + ";");
            } catch (Exception e) {
                throw e;
            }
        }
        public RecordParametersV18 GetRecord(int id) {
            DataTable dtValue = null;
            try {
                dtValue = dal.ExecuteReader("SELECT * FROM Parameters where ID = " + id + ";");
            } catch (Exception e) {
                throw e;
            }
            if (dtValue == null) {
                return null;
            }
            // Anything other than exactly one row, including no row, gives null.
            if (dtValue.Rows.Count != 1) {
                return null;
            }
            return new RecordParametersV18(dtValue.Rows[0]);
        }
        public RecordParametersV18 GetRecord(DateTime time) {
            DataTable dtValue = null;
            try {
                // Matches readings from the given time through 59 seconds later, for example
                // 10:15:00 to 10:15:59. TOP 1 takes the first row the server returns from that
                // minute.
                dtValue = dal.ExecuteReader("SELECT TOP 1* FROM Parameters where TIME between '" + time.ToString("yyyy-MM-dd HH:mm:ss") + "' and Dateadd(second,59,'" + time.ToString("yyyy-MM-dd HH:mm:ss") + "');");
            } catch (ThreadAbortException e) {
                throw e;
            } catch (Exception e) {
                dtValue = null;
                Logger.getInstance().Error(-1, "Exception TableParametersV18 GetRecord", "message", e.Message);
            }
            if (dtValue == null || dtValue.Rows == null) {
                return null;
            }
            if (dtValue.Rows.Count != 1) {
                return null;
            }
            // A full row has 36 columns: ID, TIME and the 34 values. A row of any other width is
            // rejected rather than parsed.
            if (dtValue.Rows[0].ItemArray.Length != 36) {
                return null;
            }
            return new RecordParametersV18(dtValue.Rows[0]);
        }
        public List<RecordParametersV18> GetRecords(DateTime start, DateTime end) {
            List<RecordParametersV18> records = new List<RecordParametersV18>();
            DataTable dtValue = null;
            try {
                // BETWEEN includes both ends of the range. No ORDER BY is given, so rows come in
                // whatever order the server returns them. If nothing matches, an empty list is
                // returned rather than null.
                dtValue = dal.ExecuteReader("SELECT * FROM Parameters where TIME between '" + start.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + end.ToString("yyyy-MM-dd HH:mm:ss") + "';");
            } catch (Exception e) {
                throw e;
            }
            if (dtValue == null) {
                return null;
            }
            for (int i = 0; i < dtValue.Rows.Count; i++) {
                records.Add(new RecordParametersV18(dtValue.Rows[i]));
            }
            return records;
        }
        public RecordParametersV18 GetLastRecord() {
            lock (this) {
                DataTable dtValue = null;
                try {
                    // The highest ID is the most recent insert, because IDs only increase.
                    dtValue = dal.ExecuteReader("SELECT TOP 1 * FROM Parameters ORDER BY ID DESC");
                } catch (Exception e) {
                    throw e;
                }
                if (dtValue == null) {
                    return null;
                }
                if (dtValue.Rows.Count != 1) {
                    return null;
                }
                return new RecordParametersV18(dtValue.Rows[0]);
            }
        }
        public List<RecordParametersV18> GetAllRecords() {
            List<RecordParametersV18> records = new List<RecordParametersV18>();
            DataTable dtValue = null;
            try {
                // Loads the whole table in one call, with the newest TIME first.
                dtValue = dal.ExecuteReader("SELECT * FROM Parameters ORDER BY TIME DESC;");
            } catch (Exception e) {
                throw e;
            }
            if (dtValue == null) {
                return null;
            }
            for (int i = 0; i < dtValue.Rows.Count; i++) {
                records.Add(new RecordParametersV18(dtValue.Rows[i]));
            }
            return records;
        }
        #endregion

    }
}
