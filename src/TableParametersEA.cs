/*
 * Reads and writes a parameters table in the database chosen by a location string. SQL is built by
 * joining constant fragments from DatabaseParameters with values and is sent through a shared
 * DataAccessLayer. Returned rows become RecordParametersEA objects. Lookups by id, by exact time
 * and for the last record yield null unless exactly one row matches. Insertion stores the time and
 * every value, returns the id the database assigns and writes it back into the record. Failures
 * are rethrown, and only Delete and GetLastRecord lock on the instance.
 */
using System;
using System.Collections.Generic;

namespace Norvavan.Tracking {
    public class TableParametersEA {
        private DataAccessLayer dal;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableParametersEA(string loc) {
            // The location picks the connection string, and every method below sends its SQL
            // through this object.
            dal = new DataAccessLayer(SettingDatabase.
                getInstance().ConnectionString(loc));
        }

        /// <summary>
        /// Returns true if Parameters table exists, false otherwise.
        /// </summary>
        /// <returns></returns>
        public bool Exist() {
            object result = "";
            try {
                result = dal.ExecuteScaler(DatabaseParameters.SELTABLEPARAMETERSEXIST);
            } catch (Exception e) {
                throw e;
            }
            if (result == null)
                return false;
            // True only when the scalar's text equals the marker constant; a null scalar gives
            // false.
            if (result.ToString() == DatabaseParameters.TABLEPARAMETERSEXISTS) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates new table
        /// </summary>
        public void Create() {
            try {
                dal.ExecuteNonQuery(DatabaseParameters.CREATETABLEPARAMETERS);
            } catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Deletes table
        /// </summary>
        public void Delete() {
            lock (this) {
                try {
                    dal.ExecuteNonQuery(DatabaseParameters.DROPTABLEPARAMETERS);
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
        public int AddRecord(RecordParametersEA record) {
            int recordId = 0;
            // The value list starts with the time in DATETIMEFORMAT, closed by a quote and a
            // comma, so the measurement prefix must open that quote.
            string values = DatabaseParameters.STARTINSERTINTOMEASUREMENTS +
                //measure time
                record.Time.ToString(DatabaseParameters.DATETIMEFORMAT) + "',";

            //list values
            for (int valueIterator = 0; valueIterator < record.Values32.Length; valueIterator++) {
                // Each value is cast to short before printing, so values outside -32768 to 32767
                // wrap around; for example, 70000 becomes 4464.
                values += ((short)record.Values32[valueIterator]).ToString();
                // Commas go between values and a closing parenthesis goes after the last one, so
                // with values 12 and 34 the list ends "',12,34)". An empty array adds neither.
                if (valueIterator != record.Values32.Length - 1)
                    values += ",";
                else
                    values += ")";
            }
            try {
                // The list is wrapped in the parameters insert prefix and suffix. The returned
                // scalar is parsed as the new id and written back to the record.
                recordId = int.Parse(dal.ExecuteScaler(
                    DatabaseParameters.STARTINSERTINTOPARAMETERS + values
                     + DatabaseParameters.STOPINSERTINTOPARAMETERS).ToString());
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
                    // delete whole record from Parameters table
                    DatabaseParameters.STARTDELETEFROMPARAMETERS + recordId
                    + DatabaseParameters.ENDQUERY);
            } catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Returns record specified by id
        /// </summary>
        /// <param name="recordId">record id</param>
        /// <returns>specific record</returns>
        public RecordParametersEA GetRecord(int recordId) {
            System.Data.DataTable dt = null;
            try {
                dt = dal.ExecuteReader(DatabaseParameters.SELTABLEPARAMETERSBYID1
                    + recordId + DatabaseParameters.ENDQUERY);
            } catch (Exception e) {
                throw e;
            }
            if (dt == null)
                return null;
            // Zero rows or several rows for the id both give null.
            if (dt.Rows.Count != 1)
                return null;
            return new RecordParametersEA(dt.Rows[0]);
        }

        /// <summary>
        /// Returns record specified by date and time of 
        /// especially measurement.
        /// </summary>
        /// <param name="time">time</param>
        /// <returns>specific record</returns>
        public RecordParametersEA GetRecord(DateTime time) {
            System.Data.DataTable dt = null;
            try {
                // Matches one exact time formatted with DATETIMEFORMAT. If no row or more than one
                // row has that time, null comes back.
                dt = dal.ExecuteReader(DatabaseParameters.SELTABLEPARAMETERSBYDATE
                    + time.ToString(DatabaseParameters.DATETIMEFORMAT) +
                    DatabaseParameters.SELPARAMETERSDATEENDPART);
            } catch (Exception e) {
                throw e;
            }
            if (dt == null)
                return null;
            if (dt.Rows.Count != 1)
                return null;
            return new RecordParametersEA(dt.Rows[0]);
        }

        /// <summary>
        /// Returns measurements within given boundaries.
        /// </summary>
        /// <param name="from">begin time</param>
        /// <param name="to">end time</param>
        /// <returns>list of records within boundaries</returns>
        public List<RecordParametersEA> GetRecords(DateTime from, DateTime to) {
            List<RecordParametersEA> recordList = new List<RecordParametersEA>();
            System.Data.DataTable dt = null;
            try {
                // The two bounds are joined by "' and '" and closed by "')", so the prefix
                // fragment has to end with an opening quote. That SQL decides which rows fall
                // inside the range.
                dt = dal.ExecuteReader(DatabaseParameters.SELTABLEPARAMETERSBYDATES
                    + from.ToString(DatabaseParameters.DATETIMEFORMAT) + "' and '"
                    + to.ToString(DatabaseParameters.DATETIMEFORMAT) + "')");
            } catch (Exception e) {
                throw e;
            }
            // A null table gives null, while no matching rows give an empty list.
            if (dt == null)
                return null;

            for (int iterator = 0; iterator < dt.Rows.Count; iterator++) {
                recordList.Add(new RecordParametersEA(dt.Rows[iterator]));
            }
            return recordList;
        }

        /// <summary>
        /// Return last record
        /// </summary>
        /// <returns>last record if exists, null otherwise</returns>
        public RecordParametersEA GetLastRecord() {
            System.Data.DataTable dt;
            // The lock covers both the query and the conversion, and it is shared only with
            // Delete.
            lock (this) {
                dt = null;
                try {
                    dt = dal.ExecuteReader(DatabaseParameters.SELTABLEPARAMETERSLASTRECORD);
                } catch (Exception e) {
                    throw e;
                }
                if (dt == null)
                    return null;
                if (dt.Rows.Count != 1)
                    return null;
                return new RecordParametersEA(dt.Rows[0]);
            }
        }

        /// <summary>
        /// Get all records.
        /// </summary>
        /// <returns>list of all records</returns>
        public List<RecordParametersEA> GetAllRecords() {
            List<RecordParametersEA> recordList = new List<RecordParametersEA>();
            System.Data.DataTable dt = null;
            try {
                dt = dal.ExecuteReader(DatabaseParameters.SELECTTABLEPARAMETERS);
            } catch (Exception e) {
                throw e;
            }
            if (dt == null)
                return null;

            // Every row becomes a record, in the order the query returns the rows.
            for (int iterator = 0; iterator < dt.Rows.Count; iterator++) {
                recordList.Add(new RecordParametersEA(dt.Rows[iterator]));
            }
            return recordList;
        }
    }
}
