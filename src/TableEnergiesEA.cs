/*
 * Stores and reads rows of one energy-readings table through a DataAccessLayer that is built from
 * a connection string looked up by name. Each call builds its SQL text by joining table and column
 * names from Consts with the given values. Dates are written with Consts.MiloDateTimeFormat.
 * Readers turn a returned row into a RecordEnergiesEA, usually only after checking that the row
 * has 41 columns. Many methods lock on the instance, so those calls through one object run one at
 * a time; the others do not lock. The BugFix groups pair a finder (GetBugFix0, GetBugFix1) with
 * updaters that add to or set the value columns of chosen rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Every query names the table through Consts.EA_TableEnegiesEA, so ChangeTableName changes the
    /// database object but not the name later queries use.
    /// </summary>
    public class TableEnergiesEA : ITableEnergies
    {
        /// <summary>
        /// Replaced by SetDatabase without taking the instance lock, so a locked call already
        /// running keeps the layer it started with.
        /// </summary>
        private DataAccessLayer dal;

        /// <summary>
        /// The argument is only a key for SettingDatabase; the class never uses it again after
        /// building the data access layer.
        /// </summary>
        public TableEnergiesEA(string d)
        {
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        /// <summary>
        /// Calls made after this one go to the newly named database; an older DataAccessLayer is
        /// simply dropped.
        /// </summary>
        public void SetDatabase(string d)
        {
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        /// <summary>
        /// Asks the database through a stored command whether the table exists, and compares the
        /// scalar it returns with the table name.
        /// </summary>
        public bool Exist()
        {
            object result = "";
            try
            {

                result = this.dal.ExecuteScaler
                        (Consts.EA_Procedure_IfTableEnegiesEAExist);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A null scalar means the command found nothing, which is read as "no table".
            if (result == null)
                return false;
            // Only an exact, case-sensitive match with the constant name counts as present; any
            // other returned text gives false.
            if (result.ToString() == Consts.EA_TableEnegiesEA)
                return true;
            return false;
        }
        /// <summary>
        /// Runs the create command as it is; the result of Exist is not checked first.
        /// </summary>
        public void Create()
        {           
            try
            {
                this.dal.ExecuteNonQuery
                           (Consts.EA_Procedure_CreateTableEnegiesEA);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Drops or empties the table under the instance lock, so locked reads and inserts on this
        /// object cannot overlap it.
        /// </summary>
        public void Delete()
        {
            lock (this)
            {
                try
                {
                    this.dal.ExecuteNonQuery
                           (Consts.EA_Procedure_DeleteTableEA);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// The table name is appended straight after each command prefix, so the prefixes must end
        /// where the new name begins.
        /// </summary>
        public void ChangeTableName(string tableName)
        {
            try
            {
                this.dal.ExecuteNonQuery
                           (Consts.EA_Procedure_RenameTableEA + tableName + "\r\n");
                // The primary key is renamed in a second, separate command, so when this one
                // throws, the table rename above has already been applied.
                this.dal.ExecuteNonQuery
                           (Consts.EA_Procedure_RenamePrimaryKey + tableName + "\r\n");
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }
        #region Records
        /// <summary>
        /// Inserts one reading and returns the new _recId, which is also written back into
        /// re.RecordId.
        /// </summary>
        public int AddRecord(RecordEnergiesEA re)
        {
            lock (this)
            {
                int lastInsertId = 0;
                // The value list starts with the quoted, formatted date, matching [_date] as the
                // first named column.
                string ret = "'" + re.Time.ToString(Consts.MiloDateTimeFormat) + "',";
                // Takes at most 35 values, one for each of _A0 to _A34; extra entries in Values64
                // are not written. With 40 values, indexes 0 to 34 are used.
                for (int i = 0; i < (re.Values64.Length>=35? 35: re.Values64.Length); i++)
                    ret += re.Values64[i].ToString() + ",";
                ret += re.StatusF1.ToString() + ",";
                ret += re.StatusF2.ToString() + ",";
                ret += re.StatusF3.ToString() + ",";
                // The closing parenthesis ends the values list that the insert text opens after
                // "values (".
                ret += re.StatusTotal.ToString() + ")";
                try
                {
                    // OUTPUT INSERTED.[_recId] makes the insert return the new id as its scalar,
                    // which is parsed with int.Parse; a result that does not parse throws.
                    lastInsertId = int.Parse(this.dal.ExecuteScaler(
                                            "insert into " + Consts.EA_TableEnegiesEA + " ([_date]," +
                                               "_A0 , _A1 , _A2 , _A3 , _A4 , _A5 , _A6 , _A7 , _A8 , _A9 , _A10 , _A11 , _A12 , _A13 , _A14 , _A15 , _A16 , _A17 , _A18 , _A19 , _A20 , _A21 , _A22 , _A23," +
                                               "_A24 , _A25 , _A26 , _A27 , _A28 , _A29 , _A30 , _A31 , _A32 , _A33 , _A34" +
                                               ",statusF1, statusF2, statusF3, statusTotal)" +
                                               "OUTPUT INSERTED.[_recId]" +
                                               "values (" + ret + "\r\n").ToString());
                    // Callers that hold re can use its id straight away, for example to pass it to
                    // GetNextRecord.
                    re.RecordId = lastInsertId;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return lastInsertId;
            }
        }
        /// <summary>
        /// Deleting an id that does not exist affects no rows and raises nothing.
        /// </summary>
        public void DeleteRecord(int recId)
        {
            lock (this)
            {
                try
                {
                    this.dal.ExecuteNonQuery
                               ("delete from " + Consts.EA_TableEnegiesEA + " where [_recId]="+recId+" \r\n");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns null for a missing id, a failed query, or a row whose shape is not the 41-column
        /// layout.
        /// </summary>
        public RecordEnergiesEA GetRecord(int recId)
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    dt = this.dal.ExecuteReader
                               ("select * from " + Consts.EA_TableEnegiesEA
                               + " where [_recId]=" + recId + " \r\n");
                }
                catch (Exception ex)
                {
                    // Failures are logged and turned into null, so callers cannot tell a database
                    // error from a missing row.
                    Logger.getInstance().Error(-1, "TableEA.GetRecord", "", ex.Message);
                    dt = null;
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                // Guards the RecordEnergiesEA constructor, which reads the row by position.
                if (dt.Rows[0].ItemArray.Length != 41) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }
        /// <summary>
        /// Looks for the first record with a higher id and a later date than the given one, ordered
        /// by date. No such record gives null.
        /// </summary>
        public RecordEnergiesEA GetNextRecord(RecordEnergiesEA record)
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    // The row must pass both tests: a higher _recId and a strictly later _date. A
                    // later row with a lower id is skipped.
                    dt = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where [_recId]>" + record.RecordId + @" 
                                    and ([_date]>'" + record.Time.ToString(Consts.MiloDateTimeFormat) + "') order by [_date] " + ";");
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEA.GetNextRecord", "", ex.Message);
                    dt = null;
                }
                // No column-count check here, unlike GetRecord(int).
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }
        /// <summary>
        /// used for bug fix 0
        /// </summary>
        public RecordEnergiesEA GetRecordForBug0(int recId)
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    // Only rows up to the given id whose _dt is null or 1 qualify, newest date
                    // first.
                    dt = this.dal.ExecuteReader
                               ("select * from " + Consts.EA_TableEnegiesEA
                               + " where [_recId]<=" + recId
                               + " and (_dt is NULL or _dt = 1)"
                               + " order by _date desc " + ";");
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEA.GetRecordForBug0", "", ex.Message);
                    dt = null;
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                if (dt.Rows[0].ItemArray.Length != 41) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }
        /// <summary>
        /// Matches the formatted time exactly against [_date]; this lookup takes no lock.
        /// </summary>
        public RecordEnergiesEA GetRecord(DateTime time)
        {
            DataTable dt = null;
            try
            {
				dt=this.dal.ExecuteReader
                           		("select * from " + Consts.EA_TableEnegiesEA
                           		+ " where [_date]= '" + time.ToString (Consts.MiloDateTimeFormat) + "' \r\n");
            }
            catch (System.Threading.ThreadAbortException)
            {
            	throw;
            }
            catch (Exception ex)
            {
                dt = null;
                Logger.getInstance().Error(-1, "TableEA.FindRecord", "", ex.Message);
            }
            if (dt == null) return null;
            if (dt.Rows == null) return null;
            // When several rows share the same date, the first one returned is used, rather than
            // null as in GetRecord(int).
            if (dt.Rows.Count < 1) return null;
            if (dt.Rows[0].ItemArray.Length != 41) return null;
            return new RecordEnergiesEA(dt.Rows[0]);
        }
        /// <summary>
        /// Returns the latest reading strictly before time, or null when there is none.
        /// </summary>
        public RecordEnergiesEA GetRecord2(DateTime time)
        {
            DataTable dt = null;
            try
            {
                // The innermost query finds the latest date before time, and the middle one picks
                // the highest _recId on that date to break ties. Example: rows (5, 10:00), (7,
                // 10:00), (6, 11:00) with time 10:30 give 10:00, then id 7.
                dt = this.dal.ExecuteReader
                           ("select * from " + Consts.EA_TableEnegiesEA
                           + @" where 
                                    _recId=
                                    (select max(_recId) from "+ Consts.EA_TableEnegiesEA + @" 
                                        where _date = (select max([_date])  
                                            from " + Consts.EA_TableEnegiesEA+ @" 
                                            where [_date]<'" + time.ToString(Consts.MiloDateTimeFormat) + @"'))" + " \r\n");
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "TableEA.GetRecord3", "", ex.Message);
                dt = null;
            }
            if (dt == null) return null;
            if (dt.Rows == null) return null;
            if (dt.Rows.Count != 1) return null;
            if (dt.Rows[0].ItemArray.Length != 41) return null;
            return new RecordEnergiesEA(dt.Rows[0]);
        }
        /// <summary>
        /// Returns the earliest reading strictly after time, using the lowest _recId when several
        /// share that date.
        /// </summary>
        public RecordEnergiesEA GetRecord3(DateTime time)
        {
            DataTable dt = null;
            try
            {
                // When no date is later, min gives SQL NULL, _recId = NULL matches no row, and the
                // empty result leads to null below.
                dt = this.dal.ExecuteReader
                           ("select * from " + Consts.EA_TableEnegiesEA
                           + @" where 
                                    _recId=
                                    (select min(_recId) from "+ Consts.EA_TableEnegiesEA + @" 
                                        where _date=(select min([_date]) 
                                            from " + Consts.EA_TableEnegiesEA+ @"                                            
                                            where [_date]>'" + time.ToString(Consts.MiloDateTimeFormat) + @"'))" + " \r\n");
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "TableEA.GetRecord3", "", ex.Message);
                dt = null;
            }
            if (dt == null) return null;
            if (dt.Rows == null) return null;
            if (dt.Rows.Count != 1) return null;
            if (dt.Rows[0].ItemArray.Length != 41) return null;
            return new RecordEnergiesEA(dt.Rows[0]);
        }        
        /// <summary>
        /// Returns the row with the highest _recId, which is not necessarily the one with the
        /// latest date.
        /// </summary>
        public IRecordEnergies GetLastRecord()
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    // Tries up to three times while the reader returns null. An exception leaves
                    // the loop at once, because the catch sits outside it.
                    for (int i = 0; i < 3; i++)
                    {
                        dt = this.dal.ExecuteReader
                               ("select * from " + Consts.EA_TableEnegiesEA
                               + " where [_recId]=(select max(_recId) from " +
                               Consts.EA_TableEnegiesEA + ") \r\n");
                        if (dt != null) break;
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEA.GetLastRecord", "", ex.Message);
                    dt = null;
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                if (dt.Rows[0].ItemArray.Length != 41) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }

        /// <summary>
        /// Like GetRecord2, but uses &lt;= so a reading exactly at time is returned itself. Ties on
        /// the date go to the highest _recId.
        /// </summary>
        public RecordEnergiesEA GetLastRecord2(DateTime time)
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    dt = this.dal.ExecuteReader
                               ("select * from " + Consts.EA_TableEnegiesEA
                               + @" where 
                                    _recId=
                                    (select max(_recId) from " + Consts.EA_TableEnegiesEA + @" 
                                        where _date = (select max([_date])  
                                            from " +
                                            Consts.EA_TableEnegiesEA + @" 
                                            where [_date]<='" + time.ToString(Consts.MiloDateTimeFormat) + @"'))" + " \r\n");
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEA.GetLastRecordX", "", ex.Message);
                    dt = null;
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                if (dt.Rows[0].ItemArray.Length != 41) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }

        /// <summary>
        /// Despite the name, this is an exact date match. Errors are rethrown here, not logged.
        /// </summary>
        public RecordEnergiesEA GetLastRecord(DateTime time)
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    dt = this.dal.ExecuteReader
                               ("select * from " + Consts.EA_TableEnegiesEA
                               + " where [_date]= '"
                               + time.ToString(Consts.MiloDateTimeFormat)
                               + @"'" + " \r\n");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (dt == null) return null;
                // Zero or several rows on that date both give null, and the column count is not
                // checked.
                if (dt.Rows.Count != 1) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }

        /// <summary>
        /// BETWEEN includes both ends. If time is later than time2, no rows match and the result is
        /// an empty list.
        /// </summary>
        public List<RecordEnergiesEA> GetRecords(DateTime time, DateTime time2)
        {
            List<RecordEnergiesEA> dlist = new List<RecordEnergiesEA>();
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    // The query has no ORDER BY, so the order of the list is not fixed by the
                    // query.
                    dt = this.dal.ExecuteReader
                               ("select * from " + Consts.EA_TableEnegiesEA
                               + " where [_date] BETWEEN '"
                               + time.ToString(Consts.MiloDateTimeFormat)
                               + "' AND '"
                               + time2.ToString(Consts.MiloDateTimeFormat)
                               + @"'" + " \r\n");
                }
                catch (Exception ex)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "Over7ee", "TableEA:GetRecords()",
                                                ex.Message);
                }
                // Null here means the read failed, while an empty list means no rows matched.
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                // Rows with a column count other than 41 are dropped silently rather than failing
                // the call.
                for (int i = 0; i < dt.Rows.Count; i++)
                    if (dt.Rows[i].ItemArray.Length == 41)
                        dlist.Add(new RecordEnergiesEA(dt.Rows[i]));
                return dlist;
            }
        }
        /// <summary>
        /// Loads the whole table in one read and builds every row without a column check.
        /// Exceptions propagate.
        /// </summary>
        public List<RecordEnergiesEA> GetAllRecords()
        {
            List<RecordEnergiesEA> dlist = new List<RecordEnergiesEA>();
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    dt = this.dal.ExecuteReader
                               ("select * from " + Consts.EA_TableEnegiesEA + " \r\n");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // After this point a null DataTable is the only null result; an empty table gives
                // an empty list.
                if (dt == null) return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                    dlist.Add(new RecordEnergiesEA(dt.Rows[i]));
                return dlist;
            }
        }
        /// <summary>
        /// Null when the year has no row. The asc and desc orders by _recId pick the first and
        /// last by id.
        /// </summary>
        public RecordEnergiesEA[] GetFirstLastRecordsByYear(int year)
        {
            RecordEnergiesEA[] drec = new RecordEnergiesEA[2];
            DataTable dt;
            DataTable dt2;
            lock (this)
            {
                dt = null;
                dt2 = null;
                try
                {
                    // Filters with YEAR([_date]), so the whole calendar year matches whatever the
                    // time of day.
                    dt = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where YEAR([_date])= '"
                               + year.ToString()
                               + @"' order by _recId asc" + " \r\n");
                    // The two reads are separate queries. The lock only orders calls made through
                    // this object, not other writers to the table.
                    dt2 = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where YEAR([_date])= '"
                               + year.ToString()
                               + @"' order by _recId desc" + " \r\n");

                }
                catch (Exception ex)
                {
                    dt2 = null;
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEA:GetFirstLastRecordsByYear()", "",
                                                ex.Message);
                }
                // Any failure or missing row on either side returns null, never an array that is
                // only half filled.
                if (dt == null) return null;
                if (dt2 == null) return null;
                if (dt.Rows.Count != 1) return null;
                if (dt2.Rows.Count != 1) return null;
                if (dt.Rows[0].ItemArray.Length != 41) return null;
                if (dt2.Rows[0].ItemArray.Length != 41) return null;
                drec[0] = new RecordEnergiesEA(dt.Rows[0]);
                drec[1] = new RecordEnergiesEA(dt2.Rows[0]);
                return drec;
            }
        }
        /// <summary>
        /// Returns null when no row falls in the month. Elements 0 and 1 are the first rows of
        /// ascending and descending _recId order.
        /// </summary>
        public RecordEnergiesEA[] GetFirstLastRecordsByMonth(int year, int month)
        {
            RecordEnergiesEA[] drec = new RecordEnergiesEA[2];
            DataTable dt;
            DataTable dt2;
            lock (this)
            {
                dt = null;
                dt2 = null;
                try
                {
                    // Month and year are both compared; in a year with one reading in the month,
                    // both elements are that same row.
                    dt = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where YEAR([_date])= '"
                               + year.ToString()
                               + @"' and month([_date])= '"
                               + month.ToString()
                               + @"' order by _recId asc" + " \r\n");
                    // The descending read gives the highest _recId in the month, which is not
                    // necessarily the latest _date.
                    dt2 = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where YEAR([_date])= '"
                               + year.ToString()
                               + @"' and month([_date])= '"
                               + month.ToString()
                               + @"' order by _recId desc" + " \r\n");

                }
                catch (Exception ex)
                {
                    dt2 = null;
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEA:GetFirstLastRecordsByMonth()", "",
                                                ex.Message);
                }
                // Both lookups must succeed with one 41-column row each, or the whole result is
                // null.
                if (dt == null) return null;
                if (dt2 == null) return null;
                if (dt.Rows.Count != 1) return null;
                if (dt2.Rows.Count != 1) return null;
                if (dt.Rows[0].ItemArray.Length != 41) return null;
                if (dt2.Rows[0].ItemArray.Length != 41) return null;
                drec[0] = new RecordEnergiesEA(dt.Rows[0]);
                drec[1] = new RecordEnergiesEA(dt2.Rows[0]);
                return drec;
            }
        }
        /// <summary>
        /// Returns null when no row falls on the day. Elements 0 and 1 are the first rows of
        /// ascending and descending _recId order.
        /// </summary>
        public RecordEnergiesEA[] GetFirstLastRecordsByDay(int year, int month, int day)
        {
            RecordEnergiesEA[] drec = new RecordEnergiesEA[2];
            DataTable dt;
            DataTable dt2;
            lock (this)
            {
                dt = null;
                dt2 = null;
                try
                {
                    // Year, month and day are compared separately, so the whole day from midnight
                    // counts.
                    dt = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where YEAR([_date])= '"
                               + year.ToString()
                               + @"' and month([_date])= '"
                               + month.ToString()
                               + @"' and day([_date])= '"
                               + day.ToString()
                               + @"' order by _recId asc" + " \r\n");
                    dt2 = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where YEAR([_date])= '"
                               + year.ToString()
                               + @"' and month([_date])= '"
                               + month.ToString()
                               + @"' and day([_date])= '"
                               + day.ToString()
                               + @"' order by _recId desc" + " \r\n");

                }
                catch (Exception ex)
                {
                    dt2 = null;
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEA:GetFirstLastRecordsByDay()", "",
                                                ex.Message);
                }
                // With a single reading that day, drec[0] and drec[1] are built from the same row.
                if (dt == null) return null;
                if (dt2 == null) return null;
                if (dt.Rows.Count != 1) return null;
                if (dt2.Rows.Count != 1) return null;
                if (dt.Rows[0].ItemArray.Length != 41) return null;
                if (dt2.Rows[0].ItemArray.Length != 41) return null;
                drec[0] = new RecordEnergiesEA(dt.Rows[0]);
                drec[1] = new RecordEnergiesEA(dt2.Rows[0]);
                return drec;
            }
        }


        /// <summary>
        /// Unlike the year, month and day versions, this picks by date: element 0 is the earliest
        /// _date in the inclusive range and element 1 the latest. Ties go to the lowest and highest
        /// _recId.
        /// </summary>
        public RecordEnergiesEA[] GetFirstLastRecords2(DateTime time, DateTime time2)
        {
            RecordEnergiesEA[] drec = new RecordEnergiesEA[2];
            DataTable dt = null;
            DataTable dt2 = null;

            try
            {
                // Earliest date within time to time2 first, then the smallest id on that date.
                dt = this.dal.ExecuteReader
                           ("select * from " + Consts.EA_TableEnegiesEA
                           + @" where 
                                    _recId=
                                    (select min(_recId) from " + Consts.EA_TableEnegiesEA + @" 
                                        where _date=          
                                            (select min([_date])
                                                from " +
                                                Consts.EA_TableEnegiesEA+ @" 
                                                where [_date]>='" + time.ToString(Consts.MiloDateTimeFormat) + @"'
                                                    and [_date]<='" + time2.ToString(Consts.MiloDateTimeFormat) + @"')
                                    )" + " \r\n");
                // Latest date within the same range, then the largest id on that date.
                dt2 = this.dal.ExecuteReader
                               ("select * from " + Consts.EA_TableEnegiesEA
                               + @" where 
                                    _recId=
                                    (select max(_recId) from " + Consts.EA_TableEnegiesEA + @" 
                                        where _date=          
                                            (select MAX([_date])
                                                from " +
                                                Consts.EA_TableEnegiesEA+ @" 
                                                where [_date]>='" + time.ToString(Consts.MiloDateTimeFormat) + @"'
                                                    and [_date]<='" + time2.ToString(Consts.MiloDateTimeFormat) + @"')
                                    )" + " \r\n");
            }
            catch (Exception ex)
            {
                dt2 = null;
                dt = null;
                Logger.getInstance().Error(-1, "TableEA:GetFirstLastRecords2()", "",
                                            ex.Message);
            }
            if (dt == null) return null;
            if (dt2 == null) return null;
            // Uses < 1, so when several rows share an id only the first is used; an empty range
            // returns null.
            if (dt.Rows.Count < 1) return null;
            if (dt2.Rows.Count < 1) return null;
            if (dt.Rows[0].ItemArray.Length != 41) return null;
            if (dt2.Rows[0].ItemArray.Length != 41) return null;
            drec[0] = new RecordEnergiesEA(dt.Rows[0]);
            drec[1] = new RecordEnergiesEA(dt2.Rows[0]);
            return drec;
        }

        #endregion

        /// <summary>
        /// Returns the scalar of the column-type command as text, or "" on any failure.
        /// </summary>
        public string GetColumnDataType()
        {
            lock (this)
            {
                string ret = "";
                try
                {
                    // A null scalar makes ToString throw, and the catch below turns that into ""
                    // as well.
                    ret = this.dal.ExecuteScaler(Consts.EA_Procedure_ColumnDataType).ToString();
                }
                catch (Exception)
                {
                    ret = "";
                }
                return ret;
            }
        }
        
		/// <summary>
		/// Runs the Consts.DropFailRecords command under the instance lock; which rows it removes
		/// is decided by that command.
		/// </summary>
		public void DeleteFailRecords()
		{
			lock (this)
			{
				try
				{
					this.dal.ExecuteNonQuery(Consts.DropFailRecords);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Runs the type-change template once for each of the 35 value columns.
		/// </summary>
		public void UpdateColumnDataType()
		{
            string[] columns = { "_A0", "_A1", "_A2", "_A3", "_A4", "_A5", "_A6", "_A7", "_A8", "_A9", "_A10", "_A11", "_A12", "_A13", "_A14", "_A15", "_A16", "_A17", "_A18", "_A19", "_A20", "_A21", "_A22", "_A23", "_A24", "_A25", "_A26", "_A27", "_A28", "_A29", "_A30", "_A31", "_A32", "_A33", "_A34" };
            string command = Consts.ChangeTypeOfColumns4;
            try
            {
                // A failure stops the loop, and columns already changed stay changed.
                for (int i = 0; i < columns.Length; i++)
                {
                    // The placeholder Consts.EA_Column is swapped for the current column name. For
                    // i = 0 the template is run with "_A0".
                    command = command.Replace(Consts.EA_Column, columns[i]);
                    this.dal.ExecuteNonQuery(command);
                    // Puts the placeholder back so the next pass can substitute the next name into
                    // the same template.
                    command = command.Replace(columns[i], Consts.EA_Column);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
		}

        #region BugFix0
        /// <summary>
        /// Counts every row in the table, giving 0 when the scalar is null or does not parse.
        /// </summary>
        public int GetRecordCount()
        {
            int count = 0;
            string sqlSt = "select count(*) from "+ Consts.EA_TableEnegiesEA;
            try
            {
                object o = this.dal.ExecuteScaler(sqlSt);
                if (o != null)
                {
                    // TryParse leaves count at 0 on failure, so an unreadable scalar is not
                    // reported as an error.
                    int.TryParse(o.ToString(), out count);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }
        /// <summary>
        /// Counts rows whose _recId lies in the inclusive range fromRID to toRID. For example, 10
        /// to 12 with ids 10, 11 and 12 present gives 3.
        /// </summary>
        public int GetRecordCount(int fromRID, int toRID)
        {
            int count = 0;
            string sqlSt = "select count(*) from " + Consts.EA_TableEnegiesEA +
                " where [_recId] between " + fromRID.ToString() +
                " and " + toRID.ToString()+ "\n";
            try
            {
                object o = this.dal.ExecuteScaler(sqlSt);
                if (o != null)
                {
                    int.TryParse(o.ToString(), out count);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }
        /// <summary>
        /// Returns the highest _recId, or 0 when the table is empty or the scalar does not parse.
        /// </summary>
        public int GetMaxRecordId()
        {
            int maxRId = 0;
            string sqlSt = "select max([_recId]) from " + Consts.EA_TableEnegiesEA;
            try
            {
                object o = this.dal.ExecuteScaler(sqlSt);
                // On an empty table max yields no number, and maxRId stays 0.
                if (o != null)
                {
                    int.TryParse(o.ToString(), out maxRId);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return maxRId;
        }
        /// <summary>
        /// Reads only _recId, _2000 and _Dt for an inclusive id range, as light rows for the
        /// GetBugFix0 scan.
        /// </summary>
        public List<RecordEnergiesEA_2> GetRecords(int fromRID, int toRID)
        {
            List<RecordEnergiesEA_2> dlist = new List<RecordEnergiesEA_2>();
            DataTable dt = null;
            try
            {
                // Rows with a null _2000, or with _dt of 2 or more, are left out. Ordering by
                // _recId makes neighbouring list entries neighbouring ids.
                dt = this.dal.ExecuteReader(
                    "SELECT _recId , _2000, _Dt from " + Consts.EA_TableEnegiesEA +
                    " where _recId between " + fromRID.ToString() +
                    " and " + toRID.ToString() + @" 
                    and _2000 is not NULL  and ((_dt is null) or (_dt < 2) )" +
                    "\r\n order by _recId ");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A null result gives an empty list, and exceptions propagate, unlike the date-based
            // GetRecords.
            if (dt == null) return dlist;
            if (dt.Rows == null) return dlist;
            // The three-column check matches the select list above.
            for (int i = 0; i < dt.Rows.Count; i++)
                if (dt.Rows[i].ItemArray.Length == 3)
                    dlist.Add(new RecordEnergiesEA_2(dt.Rows[i]));
            return dlist;
        }
        /// <summary>
        /// Scans the table in id blocks and collects ids of rows whose _2000 falls by more than 420
        /// from the row before. It may add one more id after the last gap of more than 3 ids.
        /// </summary>
        public List<int> GetBugFix0()
        {
            List<int> fixIDs = new List<int>();
            List<int> previousFixIDs = new List<int>();
            int beginRId = 0;
            int endRId = 0;
            try
            {
                // The count sets the block step, while maxID is the end bound; both are read once
                // before the scan.
                int recordCount = this.GetRecordCount();
                int maxID = this.GetMaxRecordId();
                if (recordCount > 0)
                {
                    // Loops until the block end equals maxID. For example, with 2500 rows and
                    // maxID 2600, the blocks are 0 to 1000, 1000 to 2000, and 2000 to 2600.
                    do //read in blocks for performance
                    {
                        // Each block starts at the previous end, and both ends are inclusive. A
                        // row whose id equals the boundary is therefore read in both blocks, which
                        // links the pair across the boundary.
                        beginRId = endRId;
                        if ((endRId + 1000) < recordCount)
                        {
                            endRId = endRId + 1000;
                        }
                        else
                        {
                            endRId = maxID;
                        }
                        List<RecordEnergiesEA_2> dlist =
                            this.GetRecords(beginRId, endRId);
                        // Compares each row with the next one in id order. A block with fewer than
                        // two rows makes no comparisons.
                        for (int i = 0; i < dlist.Count - 1; i++)
                        {
                            int distRid = dlist[i + 1].RecordId - dlist[i].RecordId;
                            Int64 _2000 = dlist[i + 1]._2000 - dlist[i]._2000;
                            // A drop of more than 420 in _2000 marks the later row. Example: 1000
                            // followed by 500 gives -500, so that row's id is added.
                            if (_2000 < -420)
                            {
                                fixIDs.Add(dlist[i + 1].RecordId);
                            }
                            else
                            {
                                // A gap of more than 3 ids replaces the single candidate with the
                                // row after the gap, unless that row is the last id. Ids 10 then
                                // 15 make 15 the candidate.
                                if (distRid > 3)
                                {
                                    previousFixIDs.Clear();
                                    if (dlist[i + 1].RecordId != maxID)
                                    {
                                        previousFixIDs.Add(dlist[i + 1].RecordId );
                                    }
                                }
                            }
                        }
                        dlist.Clear();
                    } while (endRId != maxID);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The candidate is used only if no marked id lies after it.
            if (previousFixIDs.Count > 0)
            {
                bool ok = true;
                // Any marked id greater than the candidate rejects it.
                foreach (int pid in fixIDs)
                {
                    if (previousFixIDs[0] < pid)
                    {
                        ok = false;
                        break;
                    }
                }
                // With no marked ids, the candidate is added as it is. Otherwise it is added only
                // if more than 3 rows lie between the last marked id and the candidate.
                if (ok)
                {
                    if (fixIDs.Count > 0)
                    {
                        // Example: marked ids [200] and candidate 500 with 250 rows in 200 to 500
                        // gives [200, 500].
                        int recordCount = GetRecordCount(fixIDs[fixIDs.Count - 1], previousFixIDs[0]);
                        if (recordCount > 3)
                        {
                            fixIDs.Add(previousFixIDs[0]);
                        }
                    }
                    else
                    {
                        fixIDs.Add(previousFixIDs[0]);
                    }
               }
            }
            return fixIDs;
        }
        /// <summary>
        /// For each id, compares the _A0 of the GetRecordForBug0 row with the row at that id. When
        /// the first is more than 420 higher, adds the per-column differences to the
        /// GetRecordForBug0 row.
        /// </summary>
        public void BugFix0(List<int> ids)
        {
            string[] columns = { "_A0", "_A1", "_A2", "_A3", "_A4", "_A5", "_A6", "_A7", "_A8", "_A9", "_A10", "_A11", "_A12", "_A13", "_A14", "_A15", "_A16", "_A17", "_A18", "_A19", "_A20", "_A21", "_A22", "_A23", "_A24", "_A25", "_A26", "_A27", "_A28", "_A29", "_A30", "_A31", "_A32", "_A33", "_A34" };
            foreach (int i in ids)
            {
                // This row comes from the filtered, newest-first query, so it can be a row with a
                // lower id than i.
                RecordEnergiesEA re = this.GetRecordForBug0(i);
                // The row at exactly id i. A missing or malformed row gives null, and that id is
                // then skipped.
                RecordEnergiesEA compareRecord = this.GetRecord(i);
                if ((re != null) && (compareRecord!=null))
                {
                    Int64 diff = re.Values64[0] - compareRecord.Values64[0];
                    // Only _A0 decides whether the row is updated. Example: 1000 against 500 gives
                    // 500, which is above 420.
                    if (diff > 420)
                    {
                        string st = "update " + Consts.EA_TableEnegiesEA + " set ";
                        for (int j = 0; j < columns.Length; j++)
                        {
                            // Negative differences are clamped to 0, so no column is lowered. 10
                            // against 20 adds 0.
                            Int64 dif = re.Values64[j] - compareRecord.Values64[j];
                            if (dif < 0)
                            {
                                dif = 0;
                            }
                            st += columns[j] + "="+ columns[j]+"+" + dif;
                            if (j < columns.Length - 1)
                            {
                                st += ",";
                            }
                        }
                        // The update targets re.RecordId, the GetRecordForBug0 row, not the id i
                        // from the list.
                        st += " where _recId =" + re.RecordId + "\r\n";
                        try
                        {
                            this.dal.ExecuteNonQuery(st);
                            Logger.getInstance().Info(-1, Consts.EA_BugFix0,
                                Consts.EA_BugFix0_OK,
                                    "EA_BrojFiksova: " + i.ToString());
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
            }
        }     
        #endregion
        #region BugFix1 kod centrale
        /// <summary>
        /// Returns the smallest _recId whose column _A{channel} is 0, or 0 when no row matches.
        /// Channel 5 queries _A5.
        /// </summary>
        public int GetBugFix1(int channel)
        {
            int wantedRid = 0;
            // The channel number is joined into the column name, so it must name an existing _A
            // column.
            string st = "select min(_recId) from " + Consts.EA_TableEnegiesEA
                        + " where _A" + channel + " = 0"
                        + "\r\n";
            try
            {
                object o = this.dal.ExecuteScaler(st);
                if (o != null)
                {
                    int.TryParse(o.ToString(), out wantedRid);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return wantedRid;
        }
        /// <summary>
        /// Adds re's values to columns _A0 to _A32 of the row with re.RecordId. The last two
        /// columns are handled by BugFix1_2.
        /// </summary>
        public void BugFix1_1(RecordEnergiesEA re)
        {
            // Lists 33 names, so Values64 needs at least 33 entries, or indexing throws before any
            // SQL runs.
            string[] columns = { "_A0", "_A1", "_A2", "_A3", "_A4", "_A5", "_A6", "_A7", "_A8", "_A9", "_A10", "_A11", "_A12", "_A13", "_A14", "_A15", "_A16", "_A17", "_A18", "_A19", "_A20", "_A21", "_A22", "_A23", "_A24", "_A25", "_A26", "_A27", "_A28", "_A29", "_A30", "_A31", "_A32" };
            string st = "update " + Consts.EA_TableEnegiesEA + " set ";
            for (int j = 0; j < columns.Length; j++)
            {
                // Each column gets its stored value plus re's value. For example, _A3 holding 100
                // with re 5 becomes 105.
                st += columns[j] + "=" + columns[j] + " + " + re.Values64[j];
                if (j < columns.Length - 1)
                {
                    st += ",";
                }
            }
            st += " where _recId =" + re.RecordId + "\r\n";
            try
            {
                this.dal.ExecuteNonQuery(st);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sets _A33 and _A34 to re's values rather than adding them, and needs at least 35 entries
        /// in Values64.
        /// </summary>
        public void BugFix1_2(RecordEnergiesEA re)
        {
            // Both columns are overwritten in the row with re.RecordId.
            string st = "update " + Consts.EA_TableEnegiesEA + " set "
            + " _A33 =" + re.Values64[33] + ", _A34 =" + re.Values64[34]
            + " where _recId =" + re.RecordId + "\r\n";
            try
            {
                this.dal.ExecuteNonQuery(st);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region BugFix1 kod lokalnih
        /// <summary>
        /// Same sums as BugFix1_1(re), but only when the row's _A0 equals rid.
        /// </summary>
        public void BugFix1_1(RecordEnergiesEA re, int rid)
        {
            string[] columns = { "_A0", "_A1", "_A2", "_A3", "_A4", "_A5", "_A6", "_A7", "_A8", "_A9", "_A10", "_A11", "_A12", "_A13", "_A14", "_A15", "_A16", "_A17", "_A18", "_A19", "_A20", "_A21", "_A22", "_A23", "_A24", "_A25", "_A26", "_A27", "_A28", "_A29", "_A30", "_A31", "_A32" };
            string st = "update " + Consts.EA_TableEnegiesEA + " set ";
            for (int j = 0; j < columns.Length; j++)
            {
                st += columns[j] + "=" + columns[j] + " + " + re.Values64[j];
                if (j < columns.Length - 1)
                {
                    st += ",";
                }
            }
            // The WHERE test reads _A0 before this update changes it, since SQL evaluates the
            // filter on the existing row.
            st += " where _recId =" + re.RecordId + " and _A0 = " + rid + "\r\n";
            try
            {
                this.dal.ExecuteNonQuery(st);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Overwrites _A33 and _A34 like BugFix1_2(re), with the extra _A0 = rid condition.
        /// </summary>
        public void BugFix1_2(RecordEnergiesEA re, int rid)
        {
            string st = "update " + Consts.EA_TableEnegiesEA + " set "
            + " _A33 =" + re.Values64[33] + ", _A34 =" + re.Values64[34]
            + " where _recId =" + re.RecordId + "and _A0 = " + rid + "\r\n";
            try
            {
                this.dal.ExecuteNonQuery(st);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Adds re's 35 values to the value columns.
        /// </summary>
        public void BugFix1_3(RecordEnergiesEA re)
        {
            string[] columns = { "_A0", "_A1", "_A2", "_A3", "_A4", "_A5", "_A6", "_A7", "_A8", "_A9", "_A10", "_A11", "_A12", "_A13", "_A14", "_A15", "_A16", "_A17", "_A18", "_A19", "_A20", "_A21", "_A22", "_A23", "_A24", "_A25", "_A26", "_A27", "_A28", "_A29", "_A30", "_A31", "_A32", "_A33", "_A34" };
            string st = "update " + Consts.EA_TableEnegiesEA + " set ";
            for (int j = 0; j < columns.Length; j++)
            {
                st += columns[j] + "=" + columns[j] + " + " + re.Values64[j];
                if (j < columns.Length - 1)
                {
                    st += ",";
                }
            }
            // No where clause is appended, so the update applies to every row in the table.
            try
            {
                this.dal.ExecuteNonQuery(st);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Tree query methods
        /// <summary>
        /// First reading of that day by _recId; null when the day has none.
        /// </summary>
        public RecordEnergiesEA GetFirstRecord(int year, int month, int day)
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    dt = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where YEAR([_date])= '"
                               + year.ToString()
                               + @"' and month([_date])= '"
                               + month.ToString()
                               + @"' and day([_date])= '"
                               + day.ToString()
                               + @"' order by _recId asc" + " \r\n");

                }
                catch (Exception ex)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEA:GetFirstRecord()", "",
                                                ex.Message);
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                // Rows not in the 41-column layout give null rather than a partly read record.
                if (dt.Rows[0].ItemArray.Length != 41) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }        
        /// <summary>
        /// Returns the reading with the earliest _date. Ties are not broken by id.
        /// </summary>
        public RecordEnergiesEA GetFirstRecordTimeOrdered()
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    dt = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " order by _date asc" + " \r\n");

                }
                catch (Exception ex)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEA:GetFirstRecord()", "",
                                                ex.Message);
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }
        /// <summary>
        /// Inclusive: a reading exactly at time is returned.
        /// </summary>
        public RecordEnergiesEA GetFirstValidRecordAfterGivenDateTime(DateTime time)
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    {
                        // Earliest reading at or after time.
                        string sqlST = "select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where [_date] >= '" + time.ToString(Consts.MiloDateTimeFormat) + @"'"
                               +" order by _date asc" + " \r\n";
                        dt = this.dal.ExecuteReader(sqlST);
                    }
                }
                catch (Exception ex)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEA:GetFirstRecord()", "",
                                                ex.Message);
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }
        /// <summary>
        /// Inclusive lower lookup: the latest reading at or before time.
        /// </summary>
        public RecordEnergiesEA GetLastValidRecordBeforeGivenDateTime(DateTime time)
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    {
                        string sqlST = "select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where [_date] <= '" + time.ToString(Consts.MiloDateTimeFormat) + @"'"
                               +" order by _date desc" + " \r\n";
                        dt = this.dal.ExecuteReader(sqlST);
                    }
                }
                catch (Exception ex)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEA:GetFirstRecord()", "",
                                                ex.Message);
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }

        /// <summary>
        /// Returns the earliest reading in the inclusive range time to time2.
        /// </summary>
        public RecordEnergiesEA GetFirstValidRecordInGivenInterval(DateTime time, DateTime time2)
        {
            // Equal bounds are also rejected, so a range of zero length throws before any query
            // runs.
            if (time >= time2)
            {
                throw new Exception(Consts.EA_Err_FromTimelargerThanToTime);
            }
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    {
                        string sqlST = "select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where [_date] >= '" + time.ToString(Consts.MiloDateTimeFormat) + @"'"
                               + " and [_date] <= '" + time2.ToString(Consts.MiloDateTimeFormat) + @"'"
                               +" order by _date asc" + " \r\n";
                        dt = this.dal.ExecuteReader(sqlST);
                    }
                }
                catch (Exception ex)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEA:GetFirstRecord()", "",
                                                ex.Message);
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }
        /// <summary>
        /// Returns the latest reading in the inclusive range, with the same bound check as the
        /// first-in-range method.
        /// </summary>
        public RecordEnergiesEA GetLastValidRecordInGivenInterval(DateTime time, DateTime time2)
        {
            if (time >= time2)
            {
                throw new Exception(Consts.EA_Err_FromTimelargerThanToTime);
            }
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    {
                        string sqlST = "select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where [_date] >= '" + time.ToString(Consts.MiloDateTimeFormat) + @"'"
                               + " and [_date] <= '" + time2.ToString(Consts.MiloDateTimeFormat) + @"'"
                               +" order by _date desc" + " \r\n";
                        dt = this.dal.ExecuteReader(sqlST);
                    }
                }
                catch (Exception ex)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEA:GetFirstRecord()", "",
                                                ex.Message);
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }
        /// <summary>
        /// Strictly later than time; a reading exactly at time is skipped.
        /// </summary>
        public RecordEnergiesEA GetFirstRecordTimeOrderedFromDateTime(DateTime time)
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    dt = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                                + " where [_date] > '" + time.ToString(Consts.MiloDateTimeFormat) + @"'"
                               + " order by _date asc" + " \r\n");

                }
                catch (Exception ex)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEA:GetFirstRecord()", "",
                                                ex.Message);
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }
        #endregion
        #region Abstract methods
        /// <summary>
        /// Tries an exact date match first. Failing that, it takes the nearer of the next later and
        /// the previous earlier readings. Example: for 10:30, a row at 10:00 is 30 minutes away and
        /// one at 10:40 is 10 minutes away, so the 10:40 row is returned.
        /// </summary>
        public IRecordEnergies GetRecordX(DateTime time)
        {
            IRecordEnergies ret = null;
            try
            {
                ret = this.GetRecord(time);
                if (ret == null)
                {
                    // Both neighbours are looked up even when one would be enough, because their
                    // distances are compared.
                    RecordEnergiesEA r1 = this.GetRecord3(time);
                    RecordEnergiesEA r2 = this.GetRecord2(time);
                    if ((r1 != null) && (r2 != null))
                    {
                        // Both differences are absolute, so the nearer record wins; on a tie r1, the
                        // later one.
                        TimeSpan dif1 = time.Subtract(r1.Time).Duration();
                        TimeSpan dif2 = time.Subtract(r2.Time).Duration();
                        if (dif1.TotalSeconds <= dif2.TotalSeconds)
                        {
                            ret = r1;
                        }
                        else
                        {
                            ret = r2;
                        }
                    }
                    else
                    {
                        // With one neighbour missing, the other is returned; with both missing, r2
                        // is null and so is the result.
                        if (r1 == null)
                        {
                            ret = r2;
                        }
                        else
                        {
                            ret = r1;
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ret = null;
                Logger.getInstance().Error(-1, "TableEA.GetRecordX", "", ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Strictly later date, ignoring _recId. This differs from GetNextRecord, which also
        /// requires a higher id.
        /// </summary>
        internal RecordEnergiesEA GetNextRecordTimeOrdered(RecordEnergiesEA record)
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    // Ordered by date only, so among equal later dates the row returned is not
                    // fixed.
                    dt = this.dal.ExecuteReader
                               ("select top 1 * from " + Consts.EA_TableEnegiesEA
                               + " where [_date]> '" + record.Time.ToString(Consts.MiloDateTimeFormat) + @"'
                                     order by [_date] " + ";");
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEA.GetNextRecord", "", ex.Message);
                    dt = null;
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }

        /// <summary>
        /// Latest reading by _date, which may differ from GetLastRecord's highest-id row.
        /// </summary>
        internal RecordEnergiesEA GetLastRecordTimeOrdered()
        {
            DataTable dt;
            lock (this)
            {
                dt = null;
                try
                {
                    dt = this.dal.ExecuteReader
                               ("select TOP 1 * from " + Consts.EA_TableEnegiesEA + " ORDER BY _date DESC" + " \r\n");
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEA:GetFirstRecord()", "", ex.Message);
                    dt = null;
                }
                if (dt == null) return null;
                if (dt.Rows == null) return null;
                if (dt.Rows.Count != 1) return null;
                return new RecordEnergiesEA(dt.Rows[0]);
            }
        }
        #endregion
    }
}
