/*
 * Wraps the kb_EVENTS table, where each row ties a rule id to three measurement ids (M1Id, M2Id,
 * M3Id) and a Complete flag. _AddRecord and AddRecord(int) open a pending row with ids -1 and
 * Complete 0, taking the rule id from Event_1_2_Rules. GetInCompleteRecords reads such rows,
 * UpdateRecord writes all of a row's columns, and GetCompleteRecords lists rows with Complete 1,
 * optionally filtered by rule and by the time of the M1Id measurement in the measurements table.
 * Every method except Exist and Create locks on the instance and builds its SQL by joining values
 * into the text. AddRecord(int) and UpdateRecord do nothing unless Globals.Test_For_VSPP is set.
 */
using System;
using System.Data;



namespace Norvavan.Tracking
{
    /// <summary>
    /// Access kb_EVENTS
    /// </summary>
    public class TableEvents_1_2_EA : ITable
    {
        /// <summary>
        /// The only data-access object, shared by every method of this instance.
        /// </summary>
        private DataAccessLayer dal;

        public TableEvents_1_2_EA(string p_dbname)
        {

            // The connection string is looked up by database name from the settings singleton.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(p_dbname));

        }

        /// <summary>
        /// True only when sysobjects holds a table named kb_EVENTS. No row or a null result gives
        /// false, and query errors are rethrown to the caller.
        /// </summary>
        public bool Exist()
        {
            object result = "";
            try
            {
                result = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE xtype = 'U' AND name = 'kb_EVENTS'");
            }
            catch (Exception exp)
            {
                throw exp;
            }
            // Checked before ToString, so a null scalar gives false instead of an exception.
            if (result == null)
                return false;
            if (result.ToString() == "kb_EVENTS")
                return true;
            return false;
        }

        public void Create()
        {
            try
            {
                // Unlike kb_EventChanges, RecordId here is an identity primary key, starting at 1
                // and growing by 1.
                dal.ExecuteNonQuery("CREATE TABLE [dbo].[kb_EVENTS](" +
                    "[RecordId] [int] IDENTITY(1, 1) PRIMARY KEY," +
                    "[RuleId] [int] NOT NULL ," +
                    "[M1Id] [int] NOT NULL ," +
                    "[M2Id] [int] NOT NULL ," +
                    "[M3Id] [int] NOT NULL ," +
                    "[Complete] [bit] NOT NULL );");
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
                    dal.ExecuteNonQuery("DROP TABLE kb_EVENTS;");
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        public int AddRecord(RecordEvent_1_2_EA _Record)
        {
            lock (this)
            {
                int number = 0;
                // Values follow the INSERT column list order: RuleId, M1Id, M2Id, M3Id, Complete.
                string strvalues = " (" + _Record.RuleId + "," + _Record.M1Id + "," + _Record.M2Id + "," + _Record.M3Id + "," + _Record.Complete + ");";
                try
                {
                    // The insert and SELECT @@identity run as one batch, so the returned scalar is
                    // the new RecordId; it is parsed and written back into the record.
                    number = int.Parse(dal.ExecuteScaler("INSERT INTO kb_EVENTS (RuleId, M1Id, M2Id, M3Id, Complete) VALUES" + strvalues + "; SELECT @@identity").ToString());
                    _Record.RecordId = number;
                }
                catch (Exception exp)
                {
                    throw exp;
                }
                return number;
            }
        }

        /// <summary>
        /// Starts a pending event (meter ids -1, Complete 0) in kb_EVENTS for the rule with this
        /// id, unless the rule already has one that is not complete. A thread abort is rethrown so
        /// it is not swallowed. Other errors are only logged, and the method then returns false.
        /// </summary>
        public bool _AddRecord(int number)
        {
            // Stays false when the statement throws and the error is only logged.
            bool result = false;
            lock (this)
            {
                try
                {
                    // One statement does both checks: the SELECT takes RecordId from
                    // Event_1_2_Rules, so a rule id absent there adds nothing, and NOT EXISTS
                    // skips a rule that already has a row with Complete 0. For number 5, where
                    // rule 5 exists and has only complete rows, the new row is (5, -1, -1, -1, 0).
                    result = dal._ExecuteNonQuery("INSERT INTO kb_EVENTS ( RuleId, M1Id, M2Id, M3Id, Complete) select RecordId, -1, -1, -1, 0 from Event_1_2_Rules where RecordId=" + number + " and not exists (select * from kb_EVENTS where RuleId=" + number + " and Complete=0);");
                }
                catch (System.Threading.ThreadAbortException ex) { throw ex; }
                catch (Exception exp)
                {
                    Logger.getInstance().Error(-1, "Sql", "INSERT", exp.Message);
                }
                return result;
            }
        }

        /// <summary>
        /// Starts the same pending event as _AddRecord, but only when Globals.Test_For_VSPP is
        /// set. Otherwise nothing happens, and no result is returned either way.
        /// </summary>
        public void AddRecord(int number)
        {
            // With the flag unset the method returns without touching the database.
            if (Globals.Test_For_VSPP)
            {
                lock (this)
                {
                    try
                    {
                        // Same statement as _AddRecord; errors other than a thread abort are
                        // logged and not rethrown, so the caller cannot see a failure.
                        dal.ExecuteNonQuery("INSERT INTO kb_EVENTS ( RuleId, M1Id, M2Id, M3Id, Complete) select RecordId, -1, -1, -1, 0 from Event_1_2_Rules where RecordId=" + number + " and not exists (select * from kb_EVENTS where RuleId=" + number + " and Complete=0);");
                    }
                    catch (System.Threading.ThreadAbortException ex) { throw ex; }
                    catch (Exception exp)
                    {
                        Logger.getInstance().Error(-1, "Sql", "INSERT", exp.Message);
                    }
                }
            }


        }

        public void DeleteRecord(int number)
        {
            lock (this)
            {
                try
                {
                    // Errors here are rethrown, unlike in _AddRecord and the read methods.
                    dal.ExecuteNonQuery("DELETE FROM kb_EVENTS WHERE RecordId=" + number + ";");
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        public void DeleteRecords(int processtime)
        {
            lock (this)
            {
                try
                {

                    // Compares RecordId with processtime across every rule: 100 removes RecordIds
                    // 1 to 99 and keeps 100 and above.
                    dal.ExecuteNonQuery("DELETE FROM kb_EVENTS WHERE RecordId<" + processtime + ";");
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        public RecordEvent_1_2_EA GetRecord(int number)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("SELECT * FROM kb_EVENTS WHERE RecordId=" + number + ";");
                }
                catch (System.Threading.ThreadAbortException ex) { throw ex; }
                catch (Exception exp)
                {
                    // A thread abort is rethrown just above; any other error is logged and the
                    // method returns null.
                    Logger.getInstance().Error(-1, "Sql", "SELECT", exp.Message);
                    dt = null;
                }
                if (dt == null)
                    return null;
                // Zero rows or more than one row both give null.
                if (dt.Rows.Count != 1)
                    return null;
                RecordEvent_1_2_EA rec = new RecordEvent_1_2_EA(dt.Rows[0]);
                return rec;
            }
        }

        public System.Collections.Generic.List<RecordEvent_1_2_EA> GetAllRecords()
        {
            lock (this)
            {
                System.Collections.Generic.List<RecordEvent_1_2_EA> recordlist = new System.Collections.Generic.List<RecordEvent_1_2_EA>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("SELECT * FROM kb_EVENTS;");
                }
                catch (System.Threading.ThreadAbortException ex) { throw ex; }
                catch (Exception exp)
                {
                    Logger.getInstance().Error(-1, "Sql", "SELECT * FROM kb_EVENTS", exp.Message);
                    dt = null;
                }
                // Null means the query failed; an empty table gives an empty list.
                if (dt == null)
                    return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RecordEvent_1_2_EA rec = new RecordEvent_1_2_EA(dt.Rows[i]);
                    recordlist.Add(rec);
                }
                return recordlist;
            }
        }

        public System.Collections.Generic.List<RecordEvent_1_2_EA> GetCompleteRecords()
        {
            lock (this)
            {
                System.Collections.Generic.List<RecordEvent_1_2_EA> recordlist = new System.Collections.Generic.List<RecordEvent_1_2_EA>();
                DataTable dt = null;
                try
                {
                    // Rows with Complete 1 from every rule, with no time filter.
                    dt = dal.ExecuteReader("SELECT * FROM kb_EVENTS WHERE Complete=1;");
                }
                catch (System.Threading.ThreadAbortException ex) { throw ex; }
                catch (Exception exp)
                {
                    Logger.getInstance().Error(-1, "Sql", "SELECT * FROM kb_EVENTS", exp.Message);
                    dt = null;
                }
                if (dt == null)
                    return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RecordEvent_1_2_EA rec = new RecordEvent_1_2_EA(dt.Rows[i]);
                    recordlist.Add(rec);
                }
                return recordlist;
            }
        }

        /// <summary>
        /// Takes events whose first measurement (M1Id) lies in the time range; BETWEEN includes both
        /// ends. Only complete records of the given rule are taken.
        /// </summary>
        public System.Collections.Generic.List<RecordEvent_1_2_EA> GetCompleteRecords(int RuleId, DateTime Begin, DateTime End)
        {
            lock (this)
            {
                System.Collections.Generic.List<RecordEvent_1_2_EA> recordlist = new System.Collections.Generic.List<RecordEvent_1_2_EA>();
                DataTable dt = null;
                try
                {
                    // Begin and End are written to the whole second, so any fractions are dropped:
                    // an End of 12:00:00.900 becomes 12:00:00, and a measurement at 12:00:00.500
                    // falls outside the range.
                    dt = dal.ExecuteReader("SELECT * FROM kb_EVENTS WHERE Complete=1 AND M1Id IN (SELECT recordid FROM measurements WHERE time BETWEEN '" + Begin.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + End.ToString("yyyy-MM-dd HH:mm:ss") + "') AND RuleId=" + RuleId + ";");
                }
                catch (System.Threading.ThreadAbortException ex) { throw ex; }
                catch (Exception exp)
                {
                    Logger.getInstance().Error(-1, "Sql", "SELECT * FROM kb_EVENTS", exp.Message);
                    dt = null;
                }
                // Unlike the other read methods, this one also checks Rows for null before
                // looping.
                if (dt == null || dt.Rows == null)
                    return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only rows with exactly six fields, matching the six columns of kb_EVENTS,
                    // become records; any other row is skipped without notice.
                    if (dt.Rows[i].ItemArray.Length == 6)
                    {
                        RecordEvent_1_2_EA rec = new RecordEvent_1_2_EA(dt.Rows[i]);
                        recordlist.Add(rec);
                    }
                }
                return recordlist;
            }
        }

        public System.Collections.Generic.List<RecordEvent_1_2_EA> GetCompleteRecords(DateTime Begin, DateTime End)
        {
            lock (this)
            {
                System.Collections.Generic.List<RecordEvent_1_2_EA> recordlist = new System.Collections.Generic.List<RecordEvent_1_2_EA>();
                DataTable dt = null;
                try
                {
                    // Same filter as the overload above, but it takes complete rows of every rule.
                    dt = dal.ExecuteReader("SELECT * FROM kb_EVENTS WHERE Complete=1 AND M1Id IN (SELECT recordid FROM measurements WHERE time BETWEEN '" + Begin.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + End.ToString("yyyy-MM-dd HH:mm:ss") + "');");
                }
                catch (System.Threading.ThreadAbortException ex) { throw ex; }
                catch (Exception exp)
                {
                    Logger.getInstance().Error(-1, "Sql", "SELECT * FROM kb_EVENTS", exp.Message);
                    dt = null;
                }
                if (dt == null)
                    return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i].ItemArray.Length == 6)
                    {
                        RecordEvent_1_2_EA rec = new RecordEvent_1_2_EA(dt.Rows[i]);
                        recordlist.Add(rec);
                    }
                }
                return recordlist;
            }
        }

        /// <summary>
        /// Returns records with Complete = 0, the state that pending events start in.
        /// </summary>
        public System.Collections.Generic.List<RecordEvent_1_2_EA> GetInCompleteRecords()
        {
            lock (this)
            {
                System.Collections.Generic.List<RecordEvent_1_2_EA> recordlist = new System.Collections.Generic.List<RecordEvent_1_2_EA>();
                DataTable dt = null;
                try
                {
                    // Pending rows opened by _AddRecord or AddRecord(int) show up here until an
                    // update sets Complete to 1.
                    dt = dal.ExecuteReader("SELECT * FROM kb_EVENTS WHERE Complete=0;");
                }
                catch (System.Threading.ThreadAbortException ex) { throw ex; }
                catch (Exception exp)
                {
                    Logger.getInstance().Error(-1, "Sql", "SELECT * FROM kb_EVENTS", exp.Message);
                    dt = null;
                }
                if (dt == null)
                    return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RecordEvent_1_2_EA rec = new RecordEvent_1_2_EA(dt.Rows[i]);
                    recordlist.Add(rec);
                }
                return recordlist;
            }
        }

        public void UpdateRecord(RecordEvent_1_2_EA _Record)
        {
            // With the flag unset the method returns without writing anything.
            if (Globals.Test_For_VSPP)
            {
                lock (this)
                {
                    try
                    {

                        // All five columns of the row whose id equals the record's RecordId are
                        // overwritten, so the record must hold its RecordId from the table.
                        // Because identity ids start at 1, a RecordId of 0 updates no row.
                        dal.ExecuteNonQuery("UPDATE kb_EVENTS SET RuleId=" +
                                            _Record.RuleId + ", M1Id=" +
                                            _Record.M1Id + ", M2Id=" +
                                            _Record.M2Id + ", M3Id=" +
                                            _Record.M3Id + ", Complete=" +
                                            _Record.Complete +
                                            " WHERE RecordId=" + _Record.RecordId + ";");
                    }
                    catch (Exception exp)
                    {
                        throw exp;
                    }
                }
            }

        }
    }
}
