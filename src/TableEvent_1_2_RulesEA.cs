/*
 * Stores rule rows in an Event_1_2_Rules table inside one device's database, reached through a
 * DataAccessLayer whose connection string comes from the device path. Create must run before rows
 * are added, and Exist reports whether it has. Writes send SQL text built from the record's
 * values, and an insert reads its new key back in the same batch. The row readers turn rows into
 * RecordEvent_1_2_RuleEA objects and return null after a logged failure, while writes rethrow.
 * Most methods lock on the instance, so those calls on one table object run one at a time.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using System.Security.Permissions;
namespace Norvavan.Tracking
{
    /// <summary>
    /// Each instance is bound to one device database; two instances for the same path hold separate
    /// locks.
    /// </summary>
    public class TableEvent_1_2_RulesEA:ITable
    {
        private DataAccessLayer dal;
        /// <summary>
        /// TableEvent_1_2_RulesEA constructor, create a data access layer
        /// for database access
        /// </summary>
        /// <param name="inDevicePath">The device path.</param>
        public TableEvent_1_2_RulesEA(string inDevicePath)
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
                // Counts user tables (type 'u') with this name, which gives 1 when the table
                // exists and 0 otherwise.
                o = dal.ExecuteScaler("Select count(name) from sysobjects where type='u' and name='Event_1_2_Rules'");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (o == null)
                return false;
            // The scalar is compared as text, so any count other than 1 gives false.
            if (o.ToString() == "1")//Cast to string
                return true;
            return false;
        }
        public void Create()
        {
            try
            {
            // RecordId is an identity starting at 1 and stepping by 1, so inserts never supply it.
            // With it the table has ten columns, the width GetAllActiveRecords checks for.
            dal.ExecuteNonQuery(string.Format(@"Create Table Event_1_2_Rules
            (RecordId          int            not null Identity(1,1),
             Time              datetime       not null,
             Phase             int            not null,
             Type              int            not null,
             Unit              int            not null,
             Rule1             int            not null,
             Rule2             int            not null,
             Rule3             int            not null,
             Hysteresis        int            not null,
             Active            Bit            not null,

             Constraint PK_RecordId_Event_1_2_Rules Primary Key (RecordId))"));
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
                    dal.ExecuteNonQuery(string.Format("Drop Table Event_1_2_Rules"));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public int AddRecord(RecordEvent_1_2_RuleEA r)
        {
            lock (this)
            {
                int RecordId = 0;
                try
                {
                    string values;

                    // Time is quoted and written to the millisecond as yyyy-MM-dd HH:mm:ss.fff;
                    // the other eight values are written unquoted as they convert to text, in the
                    // column order of the insert below.
                    values =  "'" + r.Time.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'" +
                        "," + r.Phase +
                        "," + r.Type +
                        "," + r.Unit +
                        "," + r.Rule1 +
                        "," + r.Rule2 +
                        "," + r.Rule3 +
                        "," + r.Hysteresis +
                        "," + r.Active;

                    // The insert and the scope_identity() select run as one batch, so the key
                    // returned is the one this insert created. It is parsed from the scalar's
                    // text, and any failure is rethrown.
                    RecordId = int.Parse(dal.ExecuteScaler("Insert Into Event_1_2_Rules " +
                    "(Time,Phase,Type,Unit,Rule1,Rule2,Rule3,Hysteresis,Active) Values (" + values + ");Select cast(scope_identity() as int)").ToString());

                    // Stores the new key on the caller's record so the object matches its row.
                    r.RecordId = RecordId;
                    
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return RecordId;
            }
        }
        public void DeleteRecord(int recordId)
        {
            lock (this)
            {
                try
                {
                    // Deleting an id that has no row affects nothing and raises no error.
                    dal.ExecuteNonQuery("Delete From Event_1_2_Rules Where RecordId =" + recordId+";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public RecordEvent_1_2_RuleEA GetRecord(int recordId)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("Select * from Event_1_2_Rules Where RecordId = " + recordId+";");
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    // A thread abort is rethrown at once, ahead of the general handler that would
                    // log it and return null.
                    throw ex;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(-1, "Event_1_2_Rules: GetRecord", "Database Access", ex.Message);
                    dt = null;
                }
                // Null covers both a failed query and any row count other than one, so callers
                // cannot tell a missing row from a failure.
                if (dt == null)
                    return null;
                if (dt.Rows.Count != 1)
                    return null;
                return new RecordEvent_1_2_RuleEA(dt.Rows[0]);
            }
        }
        /// <summary>
        /// Return all rows in this table
        /// </summary>
        /// <returns>List of RecordsEvent_1_2_Rules</returns>
        public List<RecordEvent_1_2_RuleEA> GetAllRecords()
        {
            lock (this)
            {
                // The list is returned empty when the table has no rows; null is returned only
                // when the query fails.
                List<RecordEvent_1_2_RuleEA> screenShots = new List<RecordEvent_1_2_RuleEA>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("Select * from Event_1_2_Rules");
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception s)
                {
                    Logger.getInstance().Error(-1, "Event_1_2_Rules: GetRecords", "Database Access", s.Message);
                    dt = null;
                }
                if (dt == null)
                    return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    screenShots.Add(new RecordEvent_1_2_RuleEA(dt.Rows[i]));
                }

                return screenShots;
            }
        }
        /// <summary>
        /// Return all rows in this table that have Active=true
        /// </summary>
        /// <returns>List of all records where Active is true</returns>
        public List<RecordEvent_1_2_RuleEA> GetAllActiveRecords()
        {
            lock (this)
            {
                List<RecordEvent_1_2_RuleEA> screenShots = new List<RecordEvent_1_2_RuleEA>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("Select * from Event_1_2_Rules Where Active = 1");
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception s)
                {
                    Logger.getInstance().Error(-1, "Event_1_2_Rules: GetActiveRecords", "Database Access", s.Message);
                    dt = null;
                }
                if (dt == null || dt.Rows == null)
                    return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only rows with exactly ten fields, the column count Create defines, become
                    // records; any other row is skipped.
                    if (dt.Rows[i].ItemArray.Length == 10)
                    {
                        screenShots.Add(new RecordEvent_1_2_RuleEA(dt.Rows[i]));
                    }
                }

                return screenShots;
            }
        }
        /// <summary>
        /// Return all record ids in this table that have Active=true
        /// </summary>
        /// <returns>List of autoincremented key values where Active is true</returns>
        public List<int> GetAllActiveRecordIds()
        {
            lock (this)
            {
                List<int> screenShots = new List<int>();
                DataTable dt = null;
                try
                {
                    // Only the key column is selected; each value is parsed to int through its
                    // text.
                    dt = dal.ExecuteReader("Select RecordId from Event_1_2_Rules Where Active = 1");
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception s)
                {
                    Logger.getInstance().Error(-1, "Event_1_2_Rules: GetActiveRecords", "Database Access", s.Message);
                    dt = null;
                }
                if (dt == null)
                    return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    screenShots.Add(int.Parse(dt.Rows[i][0].ToString()));
                }

                return screenShots;
            }
        }
        /// <summary>
        /// Update the Active column
        /// </summary>
        /// <param name="RecordId">autoincremented key value of the event row</param>
        /// <param name="type">Column value for Active</param>
        public void UpdateRecord(int RecordId, byte type)
        {
            lock (this)
            {
                try
                {
                    // Only Active changes. SQL Server stores any nonzero number as 1 in a Bit
                    // column, so a type of 2 reads back as 1.
                    dal.ExecuteNonQuery("Update Event_1_2_Rules Set Active=" + type +
                    " Where RecordId=" + RecordId + ";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
