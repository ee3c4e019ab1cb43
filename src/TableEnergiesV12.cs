/*
 * Reads and writes RecordEnergiesV12 rows through a DataAccessLayer, building every command by
 * joining Constantes fragments with record values or times formatted by DATETIME_SQLFORMAT. Most
 * read methods follow one pattern: run the query, log and swallow a failure, then return null
 * unless the result has the expected row count and exactly 19 columns, and otherwise wrap the
 * first row in a RecordEnergiesV12. The write, create, delete and count methods rethrow failures
 * to the caller instead. The only shared state is the dal field, which SetDatabase can replace at
 * any time. Many methods lock on the instance, but the time-based lookups, GetFirstLastRecords2,
 * the BugFix methods and the count methods do not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Implements ITableEnergies for RecordEnergiesV12. Each query result is checked for a
    /// 19-column row before being turned into a record, so a result with any other column count is
    /// treated as no record.
    /// </summary>
    public class TableEnergiesV12 : ITableEnergies
    {
        /// <summary>
        /// Used by every method that touches the database. It is replaced, not modified, by
        /// SetDatabase, so a call already running keeps using the instance it read.
        /// </summary>
        private DataAccessLayer dal;

        /// <summary>
        /// The argument is a key passed to the SettingDatabase singleton to get a connection
        /// string, and the connection string is wrapped in a new DataAccessLayer.
        /// </summary>
        public TableEnergiesV12(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// Builds a new DataAccessLayer exactly as the constructor does and swaps it in without
        /// taking the lock. Calls that start afterwards use the new connection string.
        /// </summary>
        public void SetDatabase(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// Runs the TABLEENERGIES_CREATE command. Any failure reaches the caller, and unlike Delete
        /// this method does not lock.
        /// </summary>
        public void Create()
        {
            try
            {
                dal.ExecuteNonQuery(Constantes.TABLEENERGIES_CREATE);
            }
            catch (Exception ex)
            {
                throw ex;
            }			
		}

        /// <summary>
        /// Runs the TABLEENERGIES_DELETE command under the instance lock. A failure is rethrown and
        /// nothing is logged.
        /// </summary>
        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery(Constantes.TABLEENERGIES_DELETE);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
		}

        /// <summary>
        /// Inserts the record and returns the id that the database hands back through
        /// ExecuteScaler. It also writes that id into record.RecordId.
        /// </summary>
        public int AddRecord(RecordEnergiesV12 record)
		{
            lock (this)
            {
                // Stays 0 until the scalar has been parsed, although a failed parse throws before
                // this value could be returned.
                int recordId = 0;
                // The command starts with the record time in DATETIME_SQLFORMAT, placed between
                // the first two insert fragments.
                string command = Constantes.TABLEENERGIES_INSERTRECORD1 + record.Time.ToString(Constantes.DATETIME_SQLFORMAT) + Constantes.TABLEENERGIES_INSERTRECORD2;
                // Every entry of Values64 is appended in array order and followed by the
                // INSERTRECORD22 separator, so the column order in the command follows the array
                // order. For three values the result is v0, sep, v1, sep, v2, sep, with the status
                // values coming next.
                for (int i = 0; i < record.Values64.Length; i++)
                {
                    command += record.Values64[i].ToString() + Constantes.TABLEENERGIES_INSERTRECORD22;
                }
                // The four status values come after the Values64 entries, with separators between
                // them. INSERTRECORD3 closes the list in place of a trailing separator.
                command += record.StatusF1.ToString() + Constantes.TABLEENERGIES_INSERTRECORD22 +
                    record.StatusF2.ToString() + Constantes.TABLEENERGIES_INSERTRECORD22 +
                    record.StatusF3.ToString() + Constantes.TABLEENERGIES_INSERTRECORD22 +
                    record.StatusTotal.ToString() + Constantes.TABLEENERGIES_INSERTRECORD3;

                try
                {  
                    // The command is wrapped once more in INSERTRECORD4 and INSERTRECORD44 before
                    // it runs. The returned scalar is turned into text and parsed with int.Parse,
                    // so a null scalar, a non-numeric value or one outside the int range throws
                    // here and the exception is rethrown.
                    recordId = int.Parse(dal.ExecuteScaler(Constantes.TABLEENERGIES_INSERTRECORD4 + command + Constantes.TABLEENERGIES_INSERTRECORD44).ToString());
                    // Runs only after a successful parse, so on failure the caller's record keeps
                    // its earlier RecordId.
                    record.RecordId = recordId;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return recordId;	
            }
		}

        public void DeleteRecord(int recordId)
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery(Constantes.TABLEENERGIES_DELETERECORD1 +
                        recordId + Constantes.TABLEENERGIES_DELETERECORD2);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
		}

        /// <summary>
        /// Looks up a row by its id. A query exception is logged under GETRECORDERROR and turned
        /// into null, so a caller gets null both for a missing row and for a database failure.
        /// </summary>
        public RecordEnergiesV12 GetRecord(int recordId)
        {
            lock (this)
            {
                DataTable queryRecord = null;
                try
                {
                    queryRecord = dal.ExecuteReader(Constantes.TABLEENERGIES_GETRECORD1 +
                        recordId + Constantes.TABLEENERGIES_GETRECORD2);
                }
                catch (Exception ex)
                {
                    queryRecord = null;
                    Logger.getInstance().Error(-1, Constantes.GETRECORDERROR, Constantes.PROCESS_NAME, ex.Message);
                }
                // Each guard returns null on its own, which means the row is touched only after
                // the table, its row collection and the row count have all been checked.
                if (queryRecord == null) return null;
                if (queryRecord.Rows == null) return null;
                // Requires exactly one row. Both zero rows and several rows for the same id give
                // null rather than an arbitrary pick.
                if (queryRecord.Rows.Count != 1) return null;
                // A row whose column count differs from 19 is rejected before the
                // RecordEnergiesV12 constructor sees it.
                if (queryRecord.Rows[0].ItemArray.Length != 19) return null;
                return new RecordEnergiesV12(queryRecord.Rows[0]);
            }
		}

        /// <summary>
        /// Passes both the RecordId and the Time of the given record into the query, so the record
        /// must carry both values. The result is accepted only when the query returns exactly one
        /// 19-column row.
        /// </summary>
        public RecordEnergiesV12 GetNextRecord(RecordEnergiesV12 record)
        {
            lock (this)
            {
                DataTable queryRecord = null;
                try
                {
                    // The id is inserted with its default int formatting, while the time uses
                    // DATETIME_SQLFORMAT, so both follow the same formats that AddRecord writes.
                    queryRecord = dal.ExecuteReader(Constantes.TABLEENERGIES_GETNEXTRECORD1 +
                        record.RecordId + Constantes.TABLEENERGIES_GETNEXTRECORD2 +
                        record.Time.ToString(Constantes.DATETIME_SQLFORMAT) + Constantes.TABLEENERGIES_GETNEXTRECORD3);
                }
                catch (Exception ex)
                {
                    queryRecord = null;
                    Logger.getInstance().Error(-1, Constantes.GETRECORDERROR, Constantes.PROCESS_NAME, ex.Message);
                }
                if (queryRecord == null) return null;
                if (queryRecord.Rows == null) return null;
                if (queryRecord.Rows.Count != 1) return null;
                if (queryRecord.Rows[0].ItemArray.Length != 19) return null;
                return new RecordEnergiesV12(queryRecord.Rows[0]);
            }
		}

        /// <summary>
        /// Looks up a row by time without taking the lock. Errors are logged under
        /// TABLEENERGIES_GETRECORDERROR2, and GetRecordX uses this method as its exact-match step.
        /// </summary>
        public RecordEnergiesV12 GetRecord(DateTime time)
        {
            DataTable queryRecord = null;
			try 
			{
                queryRecord = dal.ExecuteReader(Constantes.TABLEENERGIES_GETRECORD3 +
                    time.ToString(Constantes.DATETIME_SQLFORMAT) + Constantes.TABLEENERGIES_GETRECORD4);
            }
            catch (System.Threading.ThreadAbortException e)
            {
                // A thread abort is passed on rather than logged, so the general handler below
                // only sees other exceptions.
                throw e;
            }
            catch (Exception ex)
			{
                Logger.getInstance().Error(-1, Constantes.TABLEENERGIES_GETRECORDERROR2, Constantes.PROCESS_NAME, ex.Message);
                queryRecord = null;
			}
            if (queryRecord == null) return null;
            if (queryRecord.Rows == null) return null;
            // Unlike the id lookups, any positive row count is accepted here. If the query returns
            // several rows, the first one is used.
            if (queryRecord.Rows.Count < 1) return null;
            if (queryRecord.Rows[0].ItemArray.Length != 19) return null;
            return new RecordEnergiesV12(queryRecord.Rows[0]);
		}

        /// <summary>
        /// Runs the GETRECORD21 and GETRECORD22 query for the given time without locking and takes
        /// the first row of any non-empty result. GetRecordX compares its result with GetRecord3.
        /// </summary>
        public RecordEnergiesV12 GetRecord2(DateTime time)
        {
            DataTable queryRecord = null;
            try
            {
                queryRecord = dal.ExecuteReader(Constantes.GETRECORD21 +
                    time.ToString(Constantes.DATETIME_SQLFORMAT) + Constantes.GETRECORD22);
            }
            catch (System.Threading.ThreadAbortException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, Constantes.TABLEENERGIES_GETRECORDERROR3, Constantes.PROCESS_NAME, ex.Message);
                queryRecord = null;
            }
            if (queryRecord == null) return null;
            if (queryRecord.Rows == null) return null;
            if (queryRecord.Rows.Count < 1) return null;
            if (queryRecord.Rows[0].ItemArray.Length != 19) return null;
            return new RecordEnergiesV12(queryRecord.Rows[0]);
        }

        /// <summary>
        /// Runs the GETRECORD31 and GETRECORD32 query for the given time without locking and takes
        /// the first row of any non-empty result. GetRecordX treats it as the candidate that wins
        /// ties.
        /// </summary>
        public RecordEnergiesV12 GetRecord3(DateTime time)
        {
            DataTable queryRecord = null;
            try
            {
                queryRecord = dal.ExecuteReader(Constantes.GETRECORD31 +
                    time.ToString(Constantes.DATETIME_SQLFORMAT) + Constantes.GETRECORD32);
            }
            catch (System.Threading.ThreadAbortException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, Constantes.TABLEENERGIES_GETRECORDERROR4, Constantes.PROCESS_NAME, ex.Message);
                queryRecord = null;
            }
            if (queryRecord == null) return null;
            if (queryRecord.Rows == null) return null;
            if (queryRecord.Rows.Count < 1) return null;
            if (queryRecord.Rows[0].ItemArray.Length != 19) return null;
            return new RecordEnergiesV12(queryRecord.Rows[0]);
        }
		
        /// <summary>
        /// Takes no arguments and returns the record through the IRecordEnergies interface. It
        /// needs exactly one 19-column row.
        /// </summary>
        public IRecordEnergies GetLastRecord()
        {
            lock (this)
            {
                DataTable queryRecord = null;
                try
                {
                    // Tries the same query up to three times, but only repeats when ExecuteReader
                    // returns null. For example, a null on the first try and a table on the second
                    // means two calls.
                    for (int i = 0; i < 3; i++)
                    {
                        queryRecord = dal.ExecuteReader(Constantes.TABLEENERGIES_GETLASTRECORD);
                        // An exception on any attempt leaves the loop at once and goes to the
                        // catch below, so exceptions are not retried.
                        if (queryRecord != null) break;
                    }
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception ex)
                {
                    queryRecord = null;
                    Logger.getInstance().Error(-1, Constantes.GETLASTRECORDERROR, Constantes.PROCESS_NAME, ex.Message);
                }
                if (queryRecord == null) return null;
                if (queryRecord.Rows == null) return null;
                if (queryRecord.Rows.Count != 1) return null;
                if (queryRecord.Rows[0].ItemArray.Length != 19) return null;
                return new RecordEnergiesV12(queryRecord.Rows[0]);
            }
		}

        /// <summary>
        /// Puts the given time between GETLASTRECORDTIME1 and GETLASTRECORDTIME2 and needs exactly
        /// one 19-column row. Unlike GetLastRecord(), it makes a single attempt and also logs a
        /// thread abort.
        /// </summary>
        public RecordEnergiesV12 GetLastRecord(DateTime time)
        {
            lock (this)
            {
                DataTable queryRecord = null;
                try
                {
                    queryRecord = dal.ExecuteReader(Constantes.GETLASTRECORDTIME1 +
                        time.ToString(Constantes.DATETIME_SQLFORMAT) + Constantes.GETLASTRECORDTIME2);
                }
                catch (Exception ex)
                {
                    queryRecord = null;
                    Logger.getInstance().Error(-1, Constantes.GETLASTRECORDERROR2, Constantes.PROCESS_NAME, ex.Message);
                }
                if (queryRecord == null) return null;
                if (queryRecord.Rows == null) return null;
                if (queryRecord.Rows.Count != 1) return null;
                if (queryRecord.Rows[0].ItemArray.Length != 19) return null;
                return new RecordEnergiesV12(queryRecord.Rows[0]);
            }
		}

        /// <summary>
        /// Sends the same command text as GetRecord2 but holds the lock, logs under
        /// GETLASTRECORDERROR3, and returns null unless exactly one row comes back, whereas
        /// GetRecord2 accepts several rows.
        /// </summary>
        public RecordEnergiesV12 GetLastRecord2(DateTime time)
        {
            lock (this)
            {
                DataTable queryRecord = null;
                try
                {
                    queryRecord = dal.ExecuteReader(Constantes.GETRECORD21 +
                        time.ToString(Constantes.DATETIME_SQLFORMAT) + Constantes.GETRECORD22);
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception ex)
                {
                    queryRecord = null;
                    Logger.getInstance().Error(-1, Constantes.GETLASTRECORDERROR3, Constantes.PROCESS_NAME, ex.Message);
                }
                if (queryRecord == null) return null;
                if (queryRecord.Rows == null) return null;
                if (queryRecord.Rows.Count != 1) return null;
                if (queryRecord.Rows[0].ItemArray.Length != 19) return null;
                return new RecordEnergiesV12(queryRecord.Rows[0]);
            }
        }

        /// <summary>
        /// Returns a list that is never null. A failed query yields an empty list, and no log entry
        /// is written.
        /// </summary>
        public List<RecordEnergiesV12> GetRecords(DateTime timeMin, DateTime timeMax)
		{
            lock (this)
            {
                List<RecordEnergiesV12> records = new List<RecordEnergiesV12>();
                DataTable queryRecords = null;
                try
                {
                    // timeMin and timeMax are placed around TABLEENERGIES_GETRECORDS2, and the
                    // command ends with GETRECORD22, the same closing fragment that GetRecord2
                    // uses.
                    queryRecords = dal.ExecuteReader(Constantes.TABLEENERGIES_GETRECORDS1 + timeMin.ToString(Constantes.DATETIME_SQLFORMAT) +
                        Constantes.TABLEENERGIES_GETRECORDS2 + timeMax.ToString(Constantes.DATETIME_SQLFORMAT) + Constantes.GETRECORD22);
                }
                catch (Exception)
                {
                    queryRecords = null;
                }
                // Rows are filtered one at a time, so a row without 19 columns is skipped while
                // the rows around it are still returned.
                if (queryRecords != null && queryRecords.Rows != null)
                    for (int i = 0; i < queryRecords.Rows.Count; i++)
                        if (queryRecords.Rows[i].ItemArray.Length == 19) records.Add(new RecordEnergiesV12(queryRecords.Rows[i]));
                return records;
            }
		}

        /// <summary>
        /// Unlike GetRecords, a query exception is rethrown to the caller and a null table gives
        /// null instead of an empty list.
        /// </summary>
        public List<RecordEnergiesV12> GetAllRecords()
        {
            lock (this)
            {
                List<RecordEnergiesV12> records = new List<RecordEnergiesV12>();
                DataTable queryRecords = null;
                try
                {
                    queryRecords = dal.ExecuteReader(Constantes.TABLEENERGIES_GETALLRECORDS);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (queryRecords == null) return null;
                // Every row is converted without the 19-column check used elsewhere, and Rows is
                // read without a null check.
                for (int i = 0; i < queryRecords.Rows.Count; i++)
                    records.Add(new RecordEnergiesV12(queryRecords.Rows[i]));
                return records;
            }
		}

        /// <summary>
        /// Returns a two-element array from two queries that share the prefix GETMAX2 plus the
        /// year. Element 0 comes from the query ending in GETMAX3, and element 1 from the one
        /// ending in GETMAX4.
        /// </summary>
        public RecordEnergiesV12[] GetFirstLastRecordsByYear(int yearOfMeasure)
        {
            lock (this)
            {
                RecordEnergiesV12[] records = new RecordEnergiesV12[2];
                DataTable queryMin = null;
                DataTable queryMax = null;
                try
                {
                    // The year is appended with its default int formatting. Both queries run one
                    // after the other inside the same lock.
                    queryMin = dal.ExecuteReader(Constantes.GETMAX2 +
                        yearOfMeasure + Constantes.GETMAX3);
                    // If this second query throws, the catch also clears the first result, so a
                    // partial answer is never returned.
                    queryMax = dal.ExecuteReader(Constantes.GETMAX2 +
                        yearOfMeasure + Constantes.GETMAX4);
                }
                catch (Exception ex)
                {
                    queryMin = null;
                    queryMax = null;
                    Logger.getInstance().Error(-1, Constantes.GETMAXERROR2, Constantes.PROCESS_NAME, ex.Message);
                }
                // The whole call gives null when either query failed. A caller never gets an array
                // with only one element filled.
                if (queryMin == null || queryMax == null) return null;
                // Both queries must return exactly one row each. An empty result on either side,
                // for example a year with no rows, makes the method return null.
                if (queryMin.Rows.Count != 1 || queryMax.Rows.Count != 1) return null;
                if (queryMin.Rows[0].ItemArray.Length != 19 || queryMax.Rows[0].ItemArray.Length != 19) return null;
                records[0] = new RecordEnergiesV12(queryMin.Rows[0]);
                records[1] = new RecordEnergiesV12(queryMax.Rows[0]);
                return records;
            }
		}

        /// <summary>
        /// Follows the same pattern as GetFirstLastRecordsByYear, but the command inserts
        /// GETMINBYMONTH3 and the month number after the year. It logs under GETMINBYMONTHERROR.
        /// </summary>
        public RecordEnergiesV12[] GetFirstLastRecordsByMonth(int yearOfMeasure, int monthOfMeasure)
        {
            lock (this)
            {
                RecordEnergiesV12[] records = new RecordEnergiesV12[2];
                DataTable queryMin = null;
                DataTable queryMax = null;
                try
                {
                    // The values are joined in the order year, then month, each as a plain int
                    // with no padding.
                    queryMin = dal.ExecuteReader(Constantes.GETMAX2 +
                        yearOfMeasure + Constantes.GETMINBYMONTH3 +
                        monthOfMeasure + Constantes.GETMAX3);
                    queryMax = dal.ExecuteReader(Constantes.GETMAX2 +
                        yearOfMeasure + Constantes.GETMINBYMONTH3 +
                        monthOfMeasure + Constantes.GETMAX4);
                }
                catch (Exception ex)
                {
                    queryMax = null;
                    queryMin = null;
                    Logger.getInstance().Error(-1, Constantes.GETMINBYMONTHERROR, Constantes.PROCESS_NAME, ex.Message);
                }
                if (queryMin == null || queryMax == null) return null;
                if (queryMin.Rows.Count != 1 || queryMax.Rows.Count != 1) return null;
                if (queryMin.Rows[0].ItemArray.Length != 19 || queryMax.Rows[0].ItemArray.Length != 19) return null;
                records[0] = new RecordEnergiesV12(queryMin.Rows[0]);
                records[1] = new RecordEnergiesV12(queryMax.Rows[0]);
                return records;
            }
        }

        /// <summary>
        /// Narrows the by-month command further with GETMINBYMONTH4 and the day number. The same
        /// rules apply: both queries must succeed and each must return exactly one 19-column row.
        /// </summary>
        public RecordEnergiesV12[] GetFirstLastRecordsByDay(int yearOfMeasure, int monthOfMeasure, int dayOfMeasure)
        {
            lock (this)
            {
                RecordEnergiesV12[] records = new RecordEnergiesV12[2];
                DataTable queryMin = null;
                DataTable queryMax = null;
                try
                {
                    // The values are joined in the order year, month, day, and the command ends
                    // with GETMAX3. This is the same text that GetFirstRecord sends.
                    queryMin = dal.ExecuteReader(Constantes.GETMAX2 +
                        yearOfMeasure + Constantes.GETMINBYMONTH3 +
                        monthOfMeasure + Constantes.GETMINBYMONTH4 +
                        dayOfMeasure + Constantes.GETMAX3);
                    queryMax = dal.ExecuteReader(Constantes.GETMAX2 +
                        yearOfMeasure + Constantes.GETMINBYMONTH3 +
                        monthOfMeasure + Constantes.GETMINBYMONTH4 +
                        dayOfMeasure + Constantes.GETMAX4);
                }
                catch (Exception ex)
                {
                    queryMax = null;
                    queryMin = null;
                    Logger.getInstance().Error(-1, Constantes.GETMINBYDAYERROR, Constantes.PROCESS_NAME, ex.Message);
                }
                if (queryMin == null || queryMax == null) return null;
                if (queryMin.Rows.Count != 1 || queryMax.Rows.Count != 1) return null;
                if (queryMin.Rows[0].ItemArray.Length != 19 || queryMax.Rows[0].ItemArray.Length != 19) return null;
                records[0] = new RecordEnergiesV12(queryMin.Rows[0]);
                records[1] = new RecordEnergiesV12(queryMax.Rows[0]);
                return records;
            }
        }

        /// <summary>
        /// Takes two times and runs two queries that share the GETMAX5 prefix with time and time2
        /// around TABLEENERGIES_GETRECORDS2. Element 0 uses the GETRECORD22 ending and element 1
        /// the GETLASTRECORDTIME2 ending, and no lock is taken.
        /// </summary>
        public RecordEnergiesV12[] GetFirstLastRecords2(DateTime time, DateTime time2)
		{
            RecordEnergiesV12[] records = new RecordEnergiesV12[2];
            DataTable queryMin = null;
            DataTable queryMax = null;
            try
            {
                queryMin = dal.ExecuteReader(Constantes.GETMAX5 + time.ToString(Constantes.DATETIME_SQLFORMAT) +
                    Constantes.TABLEENERGIES_GETRECORDS2 + time2.ToString(Constantes.DATETIME_SQLFORMAT) + Constantes.GETRECORD22);
                queryMax = dal.ExecuteReader(Constantes.GETMAX5 + time.ToString(Constantes.DATETIME_SQLFORMAT) +
                    Constantes.TABLEENERGIES_GETRECORDS2 + time2.ToString(Constantes.DATETIME_SQLFORMAT) + Constantes.GETLASTRECORDTIME2);
            }
            catch (Exception ex)
            {
                queryMax = null;
                queryMin = null;
                Logger.getInstance().Error(-1, Constantes.GETMAXERROR3, Constantes.PROCESS_NAME, ex.Message);
            }
            if (queryMin == null || queryMax == null) return null;
            // This method accepts any non-empty result and uses its first row, where the by-year,
            // by-month and by-day versions demand exactly one row.
            if (queryMin.Rows.Count < 1 || queryMax.Rows.Count < 1) return null;
            if (queryMin.Rows[0].ItemArray.Length != 19 || queryMax.Rows[0].ItemArray.Length != 19) return null;
            records[0] = new RecordEnergiesV12(queryMin.Rows[0]);
            records[1] = new RecordEnergiesV12(queryMax.Rows[0]);
            return records;
		}

        /// <summary>
        /// Does nothing and returns normally when Cactus.DecisionEvent returns false for
        /// GetReason2800. Otherwise it builds one command from 13 name and value pairs and runs it.
        /// </summary>
        public void BugFix1_3(RecordEnergiesV12 record)
        {
            if (Cactus.DecisionEvent(Cactus.GetReason2800))
            {
                // The 13 names are paired by index with record.Values64, so Values64 must hold at
                // least 13 entries. A shorter array throws IndexOutOfRangeException while the
                // command is being built.
                string[] names = { Constantes.VALUE1NAME, Constantes.VALUE2NAME, Constantes.VALUE3NAME, Constantes.VALUE4NAME,
                                     Constantes.VALUE5NAME, Constantes.VALUE6NAME, Constantes.VALUE7NAME, Constantes.VALUE8NAME,
                                     Constantes.VALUE9NAME, Constantes.VALUE10NAME, Constantes.VALUE11NAME, Constantes.VALUE12NAME,
                                     Constantes.VALUE13NAME};
                string command = Constantes.TABLEENERGIES_BUGFIXX;
                // Each pair is written as name, BUGFIXXB64, name, BUGFIXXEQUAL and then the value.
                for (int i = 0; i < names.Length; i++)
                {
                    command += names[i] + Constantes.BUGFIXXB64 + names[i] + Constantes.BUGFIXXEQUAL + record.Values64[i];
                    // The separator goes only between pairs, so 13 pairs get 12 separators and
                    // nothing trails the last value.
                    if (i < names.Length - 1) command += Constantes.GETRECORD42;
                }
                try
                {
                    dal.ExecuteNonQuery(command);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
		}

        /// <summary>
        /// Returns 0 when the scalar is null or cannot be parsed as an int. Exceptions from the
        /// query itself are rethrown.
        /// </summary>
        public int GetBugFix1()
        {
            int result = 0;
            string command = Constantes.TABLEENERGIES_BUGFIXX2;
            try
            {
                object r = dal.ExecuteScaler(command);
                if (r != null)
                {
                    // The return value of TryParse is ignored. On failure TryParse sets result to
                    // 0, so a bad value gives the same answer as a null scalar.
                    int.TryParse(r.ToString(), out result);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Builds the same 13-pair command as BugFix1_3, behind GetReason2804 instead of
        /// GetReason2800, and then appends the record id.
        /// </summary>
        public void BugFix1_2(RecordEnergiesV12 record)
        {
            if (Cactus.DecisionEvent(Cactus.GetReason2804))
            {
                string[] names = { Constantes.VALUE1NAME, Constantes.VALUE2NAME, Constantes.VALUE3NAME, Constantes.VALUE4NAME,
                                     Constantes.VALUE5NAME, Constantes.VALUE6NAME, Constantes.VALUE7NAME, Constantes.VALUE8NAME,
                                     Constantes.VALUE9NAME, Constantes.VALUE10NAME, Constantes.VALUE11NAME, Constantes.VALUE12NAME,
                                     Constantes.VALUE13NAME};
                string command = Constantes.TABLEENERGIES_BUGFIXX;
                for (int i = 0; i < names.Length; i++)
                {
                    command += names[i] + Constantes.BUGFIXXB64 + names[i] + Constantes.BUGFIXXEQUAL + record.Values64[i];
                    if (i < names.Length - 1) command += Constantes.GETRECORD42;
                }
                // The record's RecordId is added after BUGFIXXWHERE and closed with GETRECORD23.
                // This is the only part of the command that differs from BugFix1_3.
                command += Constantes.BUGFIXXWHERE + record.RecordId +
                    Constantes.GETRECORD23;
                try
                {
                    dal.ExecuteNonQuery(command);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Uses the same scalar handling as GetBugFix1: a null or non-numeric result gives 0, and
        /// query exceptions reach the caller.
        /// </summary>
        public int GetRecordCount()
        {
            int result = 0;
            string command = Constantes.TABLEENERGIES_GETRECORDCOUNT;
            try
            {
                object r = dal.ExecuteScaler(command);
                if (r != null)
                {
                    // A count too large for an int also fails TryParse and is reported as 0.
                    int.TryParse(r.ToString(), out result);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Sends the same command as the first query of GetFirstLastRecordsByDay but returns only
        /// that single record. It logs under GETFIRSTERROR and needs exactly one 19-column row.
        /// </summary>
        public RecordEnergiesV12 GetFirstRecord(int yearOfMeasure, int monthOfMeasure, int dayOfMeasure)
        {
            lock (this)
            {
                DataTable queryRecord = null;
                try
                {
                    queryRecord = dal.ExecuteReader(Constantes.GETMAX2 +
                    yearOfMeasure + Constantes.GETMINBYMONTH3 +
                    monthOfMeasure + Constantes.GETMINBYMONTH4 +
                    dayOfMeasure + Constantes.GETMAX3);
                }
                catch (Exception ex)
                {
                    queryRecord = null;
                    Logger.getInstance().Error(-1, Constantes.GETFIRSTERROR, Constantes.PROCESS_NAME, ex.Message);
                }
                if (queryRecord == null) return null;
                if (queryRecord.Rows == null) return null;
                if (queryRecord.Rows.Count != 1) return null;
                if (queryRecord.Rows[0].ItemArray.Length != 19) return null;
                return new RecordEnergiesV12(queryRecord.Rows[0]);
            }
        }

        /// <summary>
        /// An exact match wins. Otherwise the result is whichever of GetRecord3 and GetRecord2 lies
        /// nearer to time. If only one of them exists, that one is used,
        /// and if neither exists the result is null.
        /// </summary>
        public IRecordEnergies GetRecordX(DateTime time)
        {
            IRecordEnergies record = null;
            try
            {
                // None of the three lookups takes the lock, and each of them already logs its own
                // errors and returns null. The catch below therefore mainly sees exceptions raised
                // by the comparison itself.
                record = GetRecord(time);
                if (record == null)
                {
                    // Both neighbours are fetched only after the exact lookup has found nothing.
                    // An exact hit therefore costs a single query.
                    RecordEnergiesV12 recordL = GetRecord3(time);
                    RecordEnergiesV12 recordU = GetRecord2(time);
                    if (recordL != null && recordU != null)
                    {
                        // Duration makes each difference non-negative, so a candidate before the
                        // time and one after it are compared on equal terms.
                        TimeSpan elapsedL = time.Subtract(recordL.Time).Duration();
                        TimeSpan elapsedU = time.Subtract(recordU.Time).Duration();

                        // The comparison uses absolute seconds. For example, differences of 30 and
                        // 45 pick recordL, and on a tie recordL also wins.
                        if (elapsedL.TotalSeconds <= elapsedU.TotalSeconds)
                        {
                            record = recordL;
                        }
                        else
                        {
                            record = recordU;
                        }
                    }
                    else
                    {
                        // This branch is reached when at most one candidate exists. If recordL is
                        // null, recordU is returned even when it is also null.
                        if (recordL == null)
                        {
                            record = recordU;
                        }
                        else
                        {
                            record = recordL;
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // A thread abort is rethrown with throw; so that it is not logged as a lookup
                // error.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is logged under TABLEENERGIES_X4 and reported to the caller as
                // null, just like the case where no record is found.
                record = null;
                Logger.getInstance().Error(-1, Constantes.TABLEENERGIES_X4, Constantes.PROCESS_NAME, ex.Message);
            }
            return record;
        }
    }
}
