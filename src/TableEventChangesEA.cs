/*
 * Wraps the kb_EventChanges table of one database: it checks that the table exists, creates or
 * drops it, and inserts, deletes and reads rows as RecordEventChangeEA objects. Each method builds
 * its SQL by joining values into the text and runs it through the one DataAccessLayer made in the
 * constructor. The record methods and Delete lock on the instance, so those calls on one object
 * run one at a time; Exist and Create take no lock. Write errors are rethrown to the caller, while
 * read errors are logged and come back as a null result.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Access kb_EventChanges
    /// </summary>
    public class TableEventChangesEA : ITable
    {
        /// <summary>
        /// The only data-access object, shared by every method of this instance.
        /// </summary>
        private DataAccessLayer dal;

        public TableEventChangesEA(string p_dbname)
        {

            // The connection string is looked up by database name from the settings singleton, so
            // each instance talks to one database.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(p_dbname));

        }

        /// <summary>
        /// True only when sysobjects holds a table named kb_EventChanges.
        /// </summary>
        public bool Exist()
        {
            object result = "";
            try
            {
                result = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE xtype = 'U' AND name = 'kb_EventChanges'");
            }
            catch (Exception exp)
            {
                throw exp;
            }
            // Checked before ToString, so a null scalar gives false instead of an exception.
            if (result == null)
                return false;
            if (result.ToString() == "kb_EventChanges")
                return true;
            return false;
        }

        public void Create()
        {
            try
            {

                // RecordId starts at 1 and grows by 1, but no primary key is declared here; every
                // other column is required.
                dal.ExecuteNonQuery("CREATE TABLE [dbo].[kb_EventChanges](" +
                    "[RecordId] [int] IDENTITY(1, 1) NOT NULL ," +
                    "[Time] [datetime] NOT NULL ," +
                    "[Type] [tinyint] NOT NULL ," +
                    "[RuleId] [int] NOT NULL ," +
                        "[Active] [bit] NOT NULL);");

              
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public void Delete()
        {
            lock (this)
            {

                try
                {
                    dal.ExecuteNonQuery("DROP TABLE [dbo].[kb_EventChanges];");

                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        public int AddRecord(RecordEventChangeEA _Record)
        {
            lock (this)
            {
                int number = 0;
                // Values are placed in column order, with Time written to the millisecond inside
                // quotes; for example Type 3, RuleId 7 gives "(..., 3, 7, ...)".
                string strvalues = " ('" + _Record.Time.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'," + _Record.Type + "," + _Record.RuleId + "," + _Record.Active + ");";
                try
                {
                    // The insert and SELECT @@identity run as one batch, so the scalar that comes
                    // back is the new RecordId, which is parsed and also written into the passed
                    // record.
                    number = int.Parse(dal.ExecuteScaler("INSERT INTO kb_EventChanges (Time, Type, RuleId, Active) VALUES" + strvalues + "; SELECT @@identity").ToString());
                    _Record.RecordId = number;
                }
                catch (Exception exp)
                {
                    throw exp;
                }
                return number;
            }
        }

        public void DeleteRecord(int number)
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DELETE FROM kb_EventChanges WHERE RecordId=" + number + ";");
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        public void DeleteRecords(int RuleId, int ProcessTime)
        {
            lock (this)
            {
                try
                {
                    // Rows are picked by comparing RecordId with ProcessTime: RuleId 7 with
                    // ProcessTime 50 removes the rule 7 rows with RecordId 1 to 49 and keeps 50
                    // and above.
                    dal.ExecuteNonQuery("DELETE FROM kb_EventChanges WHERE RuleId=" + RuleId + " AND RecordId<" + ProcessTime + ";");
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        public RecordEventChangeEA GetRecord(int number)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("SELECT * FROM kb_EventChanges WHERE RecordId=" + number + ";");
                }
                catch (System.Threading.ThreadAbortException ex) { throw ex; }
                catch (Exception exp)
                {
                    // A thread abort is rethrown just above; any other error is only logged, and
                    // the method then returns null.
                    Logger.getInstance().Error(-1, "Database", "SELECT", exp.Message);
                    dt = null;
                }
                if (dt == null)
                    return null;
                // Both zero rows and more than one row give null, so null does not tell a missing
                // row from a failed query.
                if (dt.Rows.Count != 1)
                    return null;
                RecordEventChangeEA rec = new RecordEventChangeEA(dt.Rows[0]);
                return rec;
            }
        }

        public RecordEventChangeEA GetRecord(byte type, int RuleId)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    // Takes the oldest row, meaning the lowest RecordId, of this type and rule;
                    // null when none matches.
                    dt = dal.ExecuteReader("SELECT TOP 1 * FROM kb_EventChanges WHERE Type=" + type + " AND RuleId=" + RuleId + " ORDER BY RecordId ASC;");
                }
                catch (System.Threading.ThreadAbortException ex) { throw ex; }
                catch (Exception exp)
                {
                    Logger.getInstance().Error(-1, "Database", "SELECT", exp.Message);
                    dt = null;
                }
                if (dt == null)
                    return null;
                if (dt.Rows.Count != 1)
                    return null;
                RecordEventChangeEA rec = new RecordEventChangeEA(dt.Rows[0]);
                return rec;
            }
        }

        public System.Collections.Generic.List<RecordEventChangeEA> GetAllRecords()
        {
            lock (this)
            {
                System.Collections.Generic.List<RecordEventChangeEA> recordlist = new System.Collections.Generic.List<RecordEventChangeEA>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("SELECT * FROM kb_EventChanges;");
                }
                catch (System.Threading.ThreadAbortException ex) { throw ex; }
                catch (Exception exp)
                {
                    Logger.getInstance().Error(-1, "Database", "SELECT * FROM kb_EventChanges", exp.Message);
                    dt = null;
                }
                // A failed query gives null, while a table with no rows gives an empty list, so
                // callers can tell the two apart.
                if (dt == null)
                    return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RecordEventChangeEA rec = new RecordEventChangeEA(dt.Rows[i]);
                    recordlist.Add(rec);
                }
                return recordlist;
            }
        }
    }
}
