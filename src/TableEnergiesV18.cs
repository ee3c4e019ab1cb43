/*
 * Stores RecordEnergiesV18 rows in the SQL table ActivedPower18 and reads them back: by id, by
 * exact or nearest time, by range, and as first and last records of a year, month or day. Every
 * call goes through one DataAccessLayer, built from the connection string that SettingDatabase
 * returns for the constructor's argument. SQL text is built by concatenation, with times formatted
 * through DateTimeFormat, and results come back as DataTables. A row becomes a record only when it
 * has 23 columns; GetAllRecords and GetLastRecord(DateTime) skip that check. Most methods lock on
 * the instance so calls on one object run one at a time; Create, SetDatabase, GetRecord(DateTime),
 * GetRecord2, GetRecord3, GetFirstLastRecords2, GetRecordCount and GetRecordX do not. Some methods
 * rethrow errors, while most lookups log them through Logger and return null or an empty list, so
 * callers must check the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Bảng dữ liệu Power18
    /// </summary>
    public partial class TableEnergiesV18 : ITableEnergies
    {

        #region Members

        /// <summary>
        /// Data access layer through which every query in this class runs. The constructor sets it
        /// and SetDatabase replaces it, so each call uses whichever layer is current when it reads
        /// the field.
        /// </summary>
        private DataAccessLayer dal;

        #endregion

        #region Constructors

        /// <summary>
        /// _d: D: Default, da co tra nha may
        /// </summary>
        /// <param name="_d"></param>
        public TableEnergiesV18(string _d)
        {
            // The connection string comes from the SettingDatabase singleton, looked up by _d. No
            // query is sent here, so an unknown key or an unreachable database shows up only on
            // the first call that uses dal.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(_d));
        }

        #endregion

        #region Methods

        public void SetDatabase(string _d)
        {
            // Replaces the layer without taking the instance lock. A locked method that is already
            // running keeps the dal it has read, and the new database applies to later calls.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(_d));

        }

        /// <summary>
        /// Tạo bảng dữ liệu trong cơ sở dữ liệu
        /// </summary>
        public void Create()
        {
            try
            {
                // Runs the create statement held in the CommandCreateTable member of this partial
                // class. If the table already exists or the command fails, the exception goes back
                // to the caller.
                dal.ExecuteNonQuery(CommandCreateTable); // Tao bang

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Xóa bảng dữ liệu trong cơ sở dữ liệu.
        /// </summary>
        public void Delete()
        {
            lock (this)
            {
                try
                {
                    // Drops the whole ActivedPower18 table with all its rows, so Create must run
                    // again before any insert or lookup on this database can succeed.
                    dal.ExecuteNonQuery("DROP TABLE [ActivedPower18]");
                }
                catch (Exception e)
                {
                    throw e;
                }

            }
        }

        /// <summary>
        /// Thêm một bản ghi vào cơ sở dữ liệu
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public int AddRecord(RecordEnergiesV18 record)
        {
            lock (this)
            {
                int _recordId = 0;
                // The values list starts with the quoted time in DateTimeFormat, then each entry
                // of Values64 in order, then the four status fields; RecordId is not listed
                // because the insert returns it. With Values64 of length 2 the text is
                // 'time',v0,v1,f1,f2,f3,total), and that final parenthesis closes the VALUES
                // clause opened below.
                string _commandString = "'" + record.Time.ToString(DateTimeFormat) + "'" + ",";
                for (int i = 0; i < record.Values64.Length; i++)
                {
                    _commandString += record.Values64[i].ToString() + ",";
                }
                _commandString += record.StatusF1.ToString() + ","
                               + record.StatusF2.ToString() + ","
                               + record.StatusF3.ToString() + ","
                               + record.StatusTotal.ToString() + ")";


                
                try
                {
                    // The OUTPUT clause returns the new RecordId, and the batch ends with SELECT
                    // SCOPE_IDENTITY(). The scalar from ExecuteScaler is parsed as an int, so a
                    // null or non-numeric result throws, is rethrown, and leaves the record
                    // without a new RecordId.
                    _recordId = Int32.Parse(dal.ExecuteScaler("Insert into [ActivedPower18] OUTPUT inserted.RecordId values(" +
                      _commandString + "; SELECT SCOPE_IDENTITY()").ToString());
                    // The new id is written back onto the passed record as well as returned, so
                    // the caller can pass the same object straight to GetNextRecord or use its id
                    // with DeleteRecord.
                    record.RecordId = _recordId;
                }
                catch (Exception e)
                {
                    throw e;
                }
                return _recordId;
            }
        }

        /// <summary>
        /// Xóa bản ghi khỏi cơ sở dữ liệu
        /// </summary>
        /// <param name="recordId"></param>
        public void DeleteRecord(int recordId)
        {
            lock (this)
            {
                try
                {
                    // Deletes by RecordId only. An id that matches no row deletes nothing and
                    // raises no error from this code.
                    dal.ExecuteNonQuery("delete from [ActivedPower18]" + " where RecordId=" + recordId + ";");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// lay ban ghi theo RecordId
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public RecordEnergiesV18 GetRecord(int recordId)
        {
            lock (this)
            {
                DataTable dataTable = null;
                try
                {
                    dataTable = dal.ExecuteReader("select * from [ActivedPower18]"
                                 + " where RecordId=" + recordId + ";");
                }
                catch (Exception exc)
                {
                    // Errors are logged and swallowed, so the caller sees null, the same result as
                    // when no row matches. AddRecord and DeleteRecord rethrow instead.
                    Logger.getInstance().Error(-1, "GetRecord", "", exc.Message);
                    dataTable = null;
                }
                if (dataTable == null || dataTable.Rows == null)
                    return null;
                // Exactly one row is required. Zero rows, or a duplicated RecordId, gives null
                // rather than an arbitrary pick.
                if (dataTable.Rows.Count != 1)
                    return null;
                // A row becomes a record only when it has 23 columns. A table with any other
                // column layout yields null instead of a partly filled record.
                if (dataTable.Rows[0].ItemArray.Length != 23)
                    return null;
                return new RecordEnergiesV18(dataTable.Rows[0]);
            }
            
        }

        /// <summary>
        /// Lay ban ghi ke tiep 
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public RecordEnergiesV18 GetNextRecord(RecordEnergiesV18 record)
        {
            lock (this)
            {
                DataTable dataTable = null;
                try
                {
                    // The first record with a higher RecordId and a later time than the given one.
                    dataTable = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                 + " where RecordId>" + record.RecordId + " and Time>'" + record.Time.ToString(DateTimeFormat) + "'" + " ORDER BY Time;");
                }
                catch (Exception exc)
                {
                    // Logged under the name GetRecord, so entries from this method look like those
                    // of the lookup by id.
                    Logger.getInstance().Error(-1, "GetRecord", "", exc.Message);
                    dataTable = null;
                }
                if (dataTable == null || dataTable.Rows == null)
                    return null;
                // Because the query needs both a larger RecordId and a strictly later Time, a
                // newer row with an equal or earlier time is never returned. Null can therefore
                // come back even when rows with larger ids exist.
                if (dataTable.Rows.Count != 1)
                    return null;
                if (dataTable.Rows[0].ItemArray.Length != 23)
                    return null;
                return new RecordEnergiesV18(dataTable.Rows[0]);
            }
            
        }
        /// <summary>
        /// lay ban ghi theo thoi gian
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public RecordEnergiesV18 GetRecord(DateTime time)
        {
            DataTable dataTable = null;
            try
            {
                // Runs without the instance lock, unlike the lookup by id, so it can overlap with
                // locked calls on the same object.
                dataTable = dal.ExecuteReader("select * from [ActivedPower18]"
                             + " where Time='" + time.ToString(DateTimeFormat) + "'" + ";");
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // Rethrowing the abort separately keeps a thread abort from being logged and
                // turned into a null result by the general handler below.
                throw ex;
            }
            catch (Exception exc)
            {
                dataTable = null;
                Logger.getInstance().Error(-1, "GetRecord", "", exc.Message);
            }
            if (dataTable == null || dataTable.Rows == null)
                return null;
            // Unlike the lookup by id, more than one row is accepted. When several rows share this
            // time, the first row of the returned table is used.
            if (dataTable.Rows.Count < 1)
                return null;
            if (dataTable.Rows[0].ItemArray.Length != 23)
                return null;
            return new RecordEnergiesV18(dataTable.Rows[0]);
        }
        /// <summary>
        /// lay ban ghi gan voi moc thoi gian nhat (ben tren)
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public RecordEnergiesV18 GetRecord2(DateTime time)
        {
            DataTable dataTable = null;
            try
            {
                // Returns the latest record whose time is strictly earlier; a record at exactly
                // that time is excluded. With records at 09:59 and 10:01 and time 10:00, the 09:59
                // record is returned.
                dataTable = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                             + " where Time<'" + time.ToString(DateTimeFormat) + "'"
                             + " ORDER BY Time DESC" + ";");
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception exc)
            {
                dataTable = null;
                Logger.getInstance().Error(-1, "GetRecord", "", exc.Message);
            }
            if (dataTable == null || dataTable.Rows == null)
                return null;
            if (dataTable.Rows.Count < 1)
                return null;
            if (dataTable.Rows[0].ItemArray.Length != 23)
                return null;
            return new RecordEnergiesV18(dataTable.Rows[0]);
        }
        /// <summary>
        /// lay ban ghi gan voi moc thoi gian nhat (ben duoi)
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public RecordEnergiesV18 GetRecord3(DateTime time)
        {
            DataTable dataTable = null;
            try
            {
                // Mirror of GetRecord2: returns the earliest record strictly after the time. In
                // the same example, with records at 09:59 and 10:01 and time 10:00, the 10:01
                // record is returned.
                dataTable = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                             + " where Time>'" + time.ToString(DateTimeFormat) + "'"
                             + " ORDER BY Time ASC" + ";");
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception exc)
            {
                dataTable = null;
                Logger.getInstance().Error(-1, "GetRecord", "", exc.Message);
            }
            if (dataTable == null || dataTable.Rows == null)
                return null;
            if (dataTable.Rows.Count < 1)
                return null;
            if (dataTable.Rows[0].ItemArray.Length != 23)
                return null;
            return new RecordEnergiesV18(dataTable.Rows[0]);
        }
        /// <summary>
        /// lay ban ghi moi nhat
        /// </summary>
        /// <returns></returns>
        public IRecordEnergies GetLastRecord()
        {
            lock (this)
            {
                DataTable dataTable = null;
                try
                {
                    // Up to three attempts are made while the reader returns null. The try wraps
                    // the whole loop, so an exception ends it at once; only null results are
                    // retried.
                    for (int i = 0; i < 3; i++)
                    {
                        // Newest here means the highest RecordId, not the latest Time, so a record
                        // inserted last with an older time is still the one returned.
                        dataTable = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                    + " ORDER BY RecordId DESC" + ";");
                        if (dataTable != null)
                            break;
                    }
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception exc)
                {
                    dataTable = null;
                    Logger.getInstance().Error(-1, "GetLastRecord", "", exc.Message);
                }
                if (dataTable == null || dataTable.Rows == null)
                    return null;
                if (dataTable.Rows.Count != 1)
                    return null;
                if (dataTable.Rows[0].ItemArray.Length != 23)
                    return null;
                return new RecordEnergiesV18(dataTable.Rows[0]);
            }
        }

        /// <summary>
        /// Runs the same query as GetRecord2, returning the latest record strictly before time, but
        /// under the instance lock. TOP 1 gives at most one row, so the exactly-one check rejects
        /// only the empty case.
        /// </summary>
        public RecordEnergiesV18 GetLastRecord2(DateTime time)
        {
            lock (this)
            {
                DataTable dataTable = null;
                try
                {
                    dataTable = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                 + " where Time<'" + time.ToString(DateTimeFormat) + "'"
                                 + " ORDER BY Time DESC" + ";");
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception exc)
                {
                    dataTable = null;
                    Logger.getInstance().Error(-1, "GetRecord", "", exc.Message);
                }
                if (dataTable == null || dataTable.Rows == null)
                    return null;
                if (dataTable.Rows.Count != 1)
                    return null;
                if (dataTable.Rows[0].ItemArray.Length != 23)
                    return null;
                return new RecordEnergiesV18(dataTable.Rows[0]);
            }
        }

        /// <summary>
        /// lay ban ghi moi nhat
        /// </summary>
        /// <returns></returns>
        public RecordEnergiesV18 GetLastRecord(DateTime time)
        {
            lock (this)
            {
                DataTable dataTable = null;
                try
                {
                    // Returns the earliest record strictly after time, the same row GetRecord3
                    // gives, but under the lock and with errors rethrown instead of logged.
                    dataTable = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                 + " where Time>'" + time.ToString(DateTimeFormat) + "'"
                                 + " ORDER BY Time ASC" + ";");
                }
                catch (Exception e)
                {
                    throw e;
                }
                if (dataTable == null)
                    return null;
                // There is no check on Rows being null or on the column count, so any one-row
                // result goes to the record constructor as it is.
                if (dataTable.Rows.Count != 1)
                    return null;
                return new RecordEnergiesV18(dataTable.Rows[0]);
            }
        }

        /// <summary>
        /// lay ban ghi theo khoang thoi gian
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public List<RecordEnergiesV18> GetRecords(DateTime from, DateTime to)
        {
            lock (this)
            {
                List<RecordEnergiesV18> result = new List<RecordEnergiesV18>();
                DataTable dataTable = null;
                try
                {
                    // Both ends of the range are inclusive and rows come newest first. When from
                    // equals to, only records at exactly that time are returned.
                    dataTable = dal.ExecuteReader("select * from [ActivedPower18]"
                                + " where Time>='" + from.ToString(DateTimeFormat) + "'"
                                + " and Time<='" + to.ToString(DateTimeFormat) + "'"
                                + " ORDER BY Time DESC" + ";");
                }
                catch (Exception exc)
                {
                    dataTable = null;
                    // On error the method logs and returns the empty list, not null, so callers
                    // cannot tell a failure from a range with no records.
                    Logger.getInstance().Error(-1, "GetRecords", "", exc.Message);
                }
                if (dataTable != null && dataTable.Rows != null)
                {
                    for (int index = 0; index < dataTable.Rows.Count; ++index)
                    {
                        // Rows without 23 columns are skipped one by one, so the list can hold
                        // fewer records than the rows read.
                        if (dataTable.Rows[index].ItemArray.Length == 23)
                            result.Add(new RecordEnergiesV18(dataTable.Rows[index]));
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// lay tat ca ban ghi
        /// </summary>
        /// <returns></returns>
        public List<RecordEnergiesV18> GetAllRecords()
        {
            lock (this)
            {
                List<RecordEnergiesV18> records = new List<RecordEnergiesV18>();
                DataTable dataTable = null;
                try
                {
                    // Reads the whole table into memory, newest time first. An error is rethrown,
                    // and a null table gives null rather than an empty list.
                    dataTable = dal.ExecuteReader("select * from [ActivedPower18] ORDER BY Time DESC" + ";");
                }
                catch (Exception e)
                {
                    throw e;
                }
                if (dataTable == null)
                    return null;
                // Every row is converted without the 23-column check the other readers make.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    records.Add(new RecordEnergiesV18(dataTable.Rows[i]));
                }
                return records;
            }
        }

        /// <summary>
        /// Element 0 is the year's earliest record and element 1 its latest, found by two queries
        /// that order by Time in opposite directions. When the year holds a single record, both
        /// elements are built from that one row.
        /// </summary>
        public RecordEnergiesV18[] GetFirstLastRecordsByYear(int year)
        {
            lock (this)
            {
                RecordEnergiesV18[] result = new RecordEnergiesV18[2];
                DataTable dataTable1 = null;
                DataTable dataTable2 = null;
                try
                {
                    dataTable1 = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                                       + " where YEAR(Time)=" + year
                                                       + " ORDER BY Time ASC" + ";");
                    dataTable2 = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                                        + " where YEAR(Time)=" + year
                                                        + " ORDER BY Time DESC" + ";");
                }
                catch (Exception exc)
                {
                    dataTable1 = null;
                    dataTable2 = null;
                    // If either query fails, both tables are discarded and null is returned, so a
                    // half-filled pair is never handed out.
                    Logger.getInstance().Error(-1, "GetFirstRecordsByYear", "", exc.Message);
                }
                if (dataTable1 == null || dataTable2 == null)
                    return null;
                // A year with no records gives null, not an array of two nulls.
                if (dataTable1.Rows.Count != 1 || dataTable2.Rows.Count != 1)
                    return null;
                if (dataTable1.Rows[0].ItemArray.Length != 23 ||
                    dataTable2.Rows[0].ItemArray.Length != 23)
                    return null;
                result[0] = new RecordEnergiesV18(dataTable1.Rows[0]);
                result[1] = new RecordEnergiesV18(dataTable2.Rows[0]);
                return result;
            }
        }
        /// <summary>
        /// lay 2 ban ghi dau tien va cuoi cua thang
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public RecordEnergiesV18[] GetFirstLastRecordsByMonth(int year, int month)
        {
            // Follows the by-year pattern with MONTH(Time) added to the filter. A month outside 1
            // to 12 matches no rows and yields null.
            lock (this)
            {
                RecordEnergiesV18[] result = new RecordEnergiesV18[2];
                DataTable dataTable1 = null;
                DataTable dataTable2 = null;
                try
                {
                    dataTable1 = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                                      + " where YEAR(Time)=" + year
                                                      + " and MONTH(Time)=" + month
                                                      + " ORDER BY Time ASC" + ";");
                    dataTable2 = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                                        + " where YEAR(Time)=" + year
                                                        + " and MONTH(Time)=" + month
                                                        + " ORDER BY Time DESC" + ";");
                }
                catch (Exception exc)
                {
                    dataTable1 = null;
                    dataTable2 = null;
                    Logger.getInstance().Error(-1, "GetFirstRecordsByMonth", "", exc.Message);
                }
                if (dataTable1 == null || dataTable2 == null)
                    return null;
                if (dataTable1.Rows.Count != 1 || dataTable2.Rows.Count != 1)
                    return null;
                if (dataTable1.Rows[0].ItemArray.Length != 23 ||
                    dataTable2.Rows[0].ItemArray.Length != 23)
                    return null;
                 result[0] = new RecordEnergiesV18(dataTable1.Rows[0]);
                 result[1] = new RecordEnergiesV18(dataTable2.Rows[0]);
                return result;
            }
        }

        /// <summary>
        /// lay 2 ban ghi dau tien va cuoi cua ngay
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public RecordEnergiesV18[] GetFirstLastRecordsByDay(int year, int month, int day)
        {
            // Adds DAY(Time) to the filter. A day the month does not have, such as 31 in a 30-day
            // month, matches nothing and yields null.
            lock (this)
            {
                RecordEnergiesV18[] result = new RecordEnergiesV18[2];
                DataTable dataTable1 = null;
                DataTable dataTable2 = null;
                try
                {
                    dataTable1 = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                                       + " where YEAR(Time)=" + year
                                                       + " and MONTH(Time)=" + month
                                                       + " and DAY(Time)=" + day
                                                       + " ORDER BY Time ASC" + ";");
                    dataTable2 = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                                        + " where YEAR(Time)=" + year
                                                        + " and MONTH(Time)=" + month
                                                        + " and DAY(Time)=" + day
                                                        + " ORDER BY Time DESC" + ";");
                }
                catch (Exception exc)
                {
                    dataTable1 = null;
                    dataTable2 = null;
                    Logger.getInstance().Error(-1, "GetFirstRecords2ByDay", "", exc.Message);
                }
                if (dataTable1 == null || dataTable2 == null)
                    return null;
                if (dataTable1.Rows.Count != 1 || dataTable2.Rows.Count != 1)
                    return null;
                if (dataTable1.Rows[0].ItemArray.Length != 23 ||
                    dataTable2.Rows[0].ItemArray.Length != 23)
                    return null;
                result[0] = new RecordEnergiesV18(dataTable1.Rows[0]);
                result[1] = new RecordEnergiesV18(dataTable2.Rows[0]);
                return result;
            }
        }
        /// <summary>
        /// lay 2 ban ghi dau tien va cuoi theo time
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public RecordEnergiesV18[] GetFirstLastRecords2(DateTime from, DateTime to)
        {
            // Element 0 is the earliest and element 1 the latest record in the inclusive range, as
            // in the by-year, by-month and by-day methods. This method takes no lock.
            RecordEnergiesV18[] result = new RecordEnergiesV18[2];
            DataTable dataTable1 = null;
            DataTable dataTable2 = null;
            try
            {
                // The DESC query puts the latest record in dataTable1 and the ASC query puts the
                // earliest in dataTable2. That is why the array below is filled from dataTable2
                // first.
                dataTable1 = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                       + " where Time>='" + from.ToString(DateTimeFormat) + "'"
                       + " and Time<='" + to.ToString(DateTimeFormat) + "'"
                       + " ORDER BY Time DESC" + ";");
                dataTable2 = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                    + " where Time>='" + from.ToString(DateTimeFormat) + "'"
                                    + " and Time<='" + to.ToString(DateTimeFormat) + "'"
                                    + " ORDER BY Time ASC" + ";");
            }
            catch (Exception exc)
            {
                dataTable2 = null;
                dataTable1 = null;
                Logger.getInstance().Error(-1, "GetFirstRecords2", "", exc.Message);
            }
            if (dataTable1 == null || dataTable2 == null)
                return null;
            // TOP 1 returns at most one row, so this check only rejects a range with no records.
            if (dataTable1.Rows.Count < 1 || dataTable2.Rows.Count < 1)
                return null;
            if (dataTable1.Rows[0].ItemArray.Length != 23 ||
                dataTable2.Rows[0].ItemArray.Length != 23)
                return null;
            result[0] = new RecordEnergiesV18(dataTable2.Rows[0]);
            result[1] = new RecordEnergiesV18(dataTable1.Rows[0]);
            return result;
        }

        /// <summary>
        /// Counts rows without the instance lock. A null scalar, or one that does not parse as an
        /// int, leaves the result at 0, while exceptions from the query are rethrown.
        /// </summary>
        public int GetRecordCount()
        {
            int ret = 0;
            string command = "select count(*) from ActivedPower18";
            try
            {
                object obj = dal.ExecuteScaler(command);
                if (obj != null)
                {
                    Int32.TryParse(obj.ToString(), out ret);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Returns only the earliest record of the given day, the first element
        /// GetFirstLastRecordsByDay would give. Null comes back when the day has no record or when
        /// an error is logged.
        /// </summary>
        public RecordEnergiesV18 GetFirstRecord(int year, int month, int day)
        {
            lock (this)
            {
                DataTable dataTable = null;
                try
                {
                    dataTable = dal.ExecuteReader("select TOP 1 * from [ActivedPower18]"
                                                       + " where YEAR(Time)=" + year
                                                       + " and MONTH(Time)=" + month
                                                       + " and DAY(Time)=" + day
                                                       + " ORDER BY Time ASC" + ";");
                }
                catch (Exception exc)
                {
                    dataTable = null;
                    Logger.getInstance().Error(-1, "GetFirstRecord", "", exc.Message);
                }
                if (dataTable == null || dataTable.Rows == null)
                    return null;
                if (dataTable.Rows.Count != 1)
                    return null;
                if (dataTable.Rows[0].ItemArray.Length != 23)
                    return null;
                return new RecordEnergiesV18(dataTable.Rows[0]);
            }
        }

        /// <summary>
        /// Returns the record at exactly this time or, if there is none, the closest one on either
        /// side. The lookups it calls log their own errors and return null, so a failed exact
        /// lookup also falls through to the nearest search.
        /// </summary>
        public IRecordEnergies GetRecordX(DateTime time)
        {
            IRecordEnergies result = null;
            try
            {
                result = GetRecord(time);
                if (result == null)
                {
                    // tmp1 is the earliest record after time and tmp2 the latest record before it.
                    // Both lookups run without the instance lock.
                    RecordEnergiesV18 tmp1 = GetRecord3(time);
                    RecordEnergiesV18 tmp2 = GetRecord2(time);

                    if(tmp1 != null && tmp2 != null)
                    {
                        TimeSpan tspan1 = time.Subtract(tmp1.Time).Duration();
                        TimeSpan tspan2 = time.Subtract(tmp2.Time).Duration();

                        // Ties go to the later record. For time 10:00:00, with tmp1 at 10:00:30
                        // and tmp2 at 09:59:30, both are 30 s away and tmp1 is chosen. With tmp2
                        // at 09:59:50, only 10 s away, tmp2 wins.
                        if (tspan1.TotalSeconds <= tspan2.TotalSeconds)
                        {
                            result = tmp1;
                        }
                        else
                        {
                            result = tmp2;
                        }
                    }
                    else if(tmp1 == null)
                    {
                        // Only the record after time is missing, so the earlier one is used. If
                        // both are missing, tmp2 is null and the method returns null.
                        result = tmp2;
                    }
                    else
                    {
                        result = tmp1;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception exc)
            {
                result = null;
                Logger.getInstance().Error(-1, "GetRecordX", "", exc.Message);
            }
            return result;
        }

        #endregion
    }
}
