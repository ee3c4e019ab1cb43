/*
 * Stores and reads rule rows in the Event_3_4_Rules table through a DataAccessLayer opened on the
 * connection string that SettingDatabase gives for the path. Exist and Create set the table up.
 * AddRecord writes a record with its values in table column order and returns the new identity.
 * The read methods map each returned row into a RecordEvent_3_4_RuleEA, and UpdateRecord changes
 * only the Active flag. Every method except Exist and Create locks on the instance, so calls on
 * one object run one at a time. Write errors are rethrown; read errors other than a thread abort
 * are logged and turned into a null result.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Norvavan.Tracking
{
    public class TableEvent_3_4_RulesEA : ITable
    {
        /// <summary>
        /// Built once per instance, and every query this object runs goes through it.
        /// </summary>
        private DataAccessLayer dal;
        public TableEvent_3_4_RulesEA(string DatabasePath)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(DatabasePath));
        }

        /// <summary>
        /// Looks in sysobjects for a user table (xtype 'U') with this name. A null scalar, meaning
        /// no such row, gives false, and only an exact name match gives true.
        /// </summary>
        public bool Exist()
        {
            object exist="";
            try
            { exist = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE xtype='U' AND name='Event_3_4_Rules';"); }
            catch (System.Exception ex)
            { throw ex; }

            if (exist == null) return false;
            else if (exist.ToString() == "Event_3_4_Rules") return true;
            else return false;
        }

        /// <summary>
        /// After the identity come Time and then eleven integers, 12 columns in all. AddRecord and
        /// the row-based record constructor both rely on this order and count.
        /// </summary>
        public void Create()
        {
            try
            { dal.ExecuteNonQuery("CREATE TABLE Event_3_4_Rules (Id INT IDENTITY(1,1) PRIMARY KEY, Time DATETIME, Phase INTEGER, Type INTEGER, Unit INTEGER, Rule1 INTEGER, Rule2 INTEGER, Rule3 INTEGER, Rule4 INTEGER, Rule5 INTEGER, Hysteresis INTEGER, Active INTEGER)"); }
            catch (System.Exception ex)
            { throw ex; }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE Event_3_4_Rules");
                }
                catch (System.Exception ex)
                { throw ex; }
            }
        }

        public int AddRecord(RecordEvent_3_4_RuleEA rec)
        {
            lock (this)
            {
                int recordid = 0;

                // The VALUES list names no columns, so its order must match Create: Time, Phase,
                // Type, Unit, Rule1 to Rule5, Hysteresis, Active. Time is written to whole
                // seconds, so a time of 10:15:30.750 is stored as 10:15:30.
                string Data = "'" + rec.Time.ToString("yyyy-MM-dd HH:mm:ss") + "', " + rec.Phase + ", " + rec.Type + ", " + rec.Unit + ", " + rec.Rule1 + ", " + rec.Rule2 + ", " + rec.Rule3 + ", " + rec.Rule4 + ", " + rec.Rule5 + ", " + rec.Hysteresis + ", " + rec.Active;
                try
                {
                    // The insert and SCOPE_IDENTITY() run as one batch so the scalar result is
                    // the new Id, which is also copied into rec.
                    recordid = Int32.Parse(dal.ExecuteScaler("INSERT INTO Event_3_4_Rules VALUES(" + Data + "); SELECT CAST(SCOPE_IDENTITY() AS int)").ToString());
                    rec.RecordId = recordid;
                }
                catch (System.Exception ex)
                { throw ex; }

                return recordid;
            }
        }

        public void DeleteRecord(int recordid)
        {
            lock (this)
            {
                try
                { dal.ExecuteNonQuery("DELETE FROM Event_3_4_Rules WHERE Id=" + recordid.ToString() + ";"); }
                catch (System.Exception ex)
                { throw ex; }
            }
        }

        public RecordEvent_3_4_RuleEA GetRecord(int recordid)
        {
            lock (this)
            {
                DataTable dt = null;
                // A thread abort is passed on to the caller. Any other exception is logged and
                // leads to a null return.
                try
                { dt = dal.ExecuteReader("SELECT * FROM Event_3_4_Rules WHERE Id=" + recordid.ToString() + ";"); }
                catch (System.Threading.ThreadAbortException abex)
                { throw abex; }
                catch (System.Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEvent_3_4_RulesEA.GetRecord", "Exception", ex.Message);
                    dt = null;
                }
                if (dt == null) return null;
                // An unknown Id returns no rows and so gives null, the same result as a failed
                // query.
                if (dt.Rows.Count != 1) return null;

                return new RecordEvent_3_4_RuleEA(dt.Rows[0]);
            }
        }

        public List<RecordEvent_3_4_RuleEA> GetAllRecords()
        {
            lock (this)
            {
                List<RecordEvent_3_4_RuleEA> list = new List<RecordEvent_3_4_RuleEA>();
                DataTable dt = null;
                try
                { dt = dal.ExecuteReader("SELECT * FROM Event_3_4_Rules ORDER BY Time ASC"); }
                catch (System.Threading.ThreadAbortException abex)
                { throw abex; }
                catch (System.Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEvent_3_4_RulesEA.GetAllRecord", "Exception", ex.Message);
                    dt = null;
                }
                // Null means the query failed; a table with no rows gives an empty list instead.
                if (dt == null) return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                    list.Add(new RecordEvent_3_4_RuleEA(dt.Rows[i]));
                return list;
            }
        }

        /// <summary>
        /// Rules with Active = 1; a row is kept only when it has exactly 12 columns.
        /// </summary>
        public List<RecordEvent_3_4_RuleEA> GetAllActiveRecords()
        {
            lock (this)
            {
                List<RecordEvent_3_4_RuleEA> list = new List<RecordEvent_3_4_RuleEA>();
                DataTable dt = null;
                try
                { dt = dal.ExecuteReader("SELECT * FROM Event_3_4_Rules WHERE Active = 1 ORDER BY Time ASC"); }
                catch (System.Threading.ThreadAbortException abex)
                { throw abex; }
                catch (System.Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEvent_3_4_RulesEA.GetAllRecord", "Exception", ex.Message);
                    dt = null;
                }
                if (dt == null || dt.Rows == null) return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                    if (dt.Rows[i].ItemArray.Length == 12) list.Add(new RecordEvent_3_4_RuleEA(dt.Rows[i]));
                return list;
            }
        }

        /// <summary>
        /// Returns the Ids of the rules with Active = 1, in Time order.
        /// </summary>
        public List<int> GetAllActiveRecordIds()
        {
            lock (this)
            {
                List<int> list = new List<int> ();
                DataTable dt = null;
                try
                { dt = dal.ExecuteReader("SELECT Id FROM Event_3_4_Rules WHERE Active = 1 ORDER BY Time ASC"); }
                catch (System.Threading.ThreadAbortException abex)
                { throw abex; }
                catch (System.Exception ex)
                {
                    Logger.getInstance().Error(-1, "TableEvent_3_4_RulesEA.GetAllRecordIds", "Exception", ex.Message);
                    dt = null;
                }
                if (dt == null) return null;
                // Each Id is read from column 0 as text and parsed back to an int.
                for (int i = 0; i < dt.Rows.Count; i++)
                    list.Add(int.Parse(dt.Rows[i][0].ToString()));
                return list;
            }
        }


        /// <summary>
        /// val is stored as given. The active queries select only Active = 1, so val 1 puts the
        /// rule in those results, and any other byte, such as 0 or 2, leaves it out.
        /// </summary>
        public void UpdateRecord(int recordid, byte val)
        {
            lock (this)
            {
                try
                { dal.ExecuteNonQuery("UPDATE Event_3_4_Rules SET Active = " + val + " WHERE Id=" + recordid.ToString() + ";"); }
                catch (System.Exception ex)
                { throw ex; }
            }
        }
    }
}
