/*
 * Stores phase alarms in tbPhaseAlarms. Each row ties a phase order and alarm type to a
 * measurements row through MRecordId, with an Active flag. Rows are written by AddRecord and
 * UpdateRecord, and SetActiveRecords rewrites the Active flag across the whole table. Reads select
 * by id, by time range through a join on measurements, by active flag, by phase, or by the highest
 * MRecordId. Most reads log failures and return null, while GetRecord, the writes and the
 * table-management methods rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    public class TablePhaseAlarmsEA : ITablePhaseAlarms, ITable
    {
        private DataAccessLayer dal;

        /// ---------------------------------------------------------------------------------------
        public TablePhaseAlarmsEA(String db_name)
        {
            // The data layer is built once from the connection string named by db_name and used by
            // every method.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(db_name));
        }

        /// ---------------------------------------------------------------------------------------
        public bool Exist()
        {
            Object ret = "";
            try
            {
                // 'success' comes back only when sys.tables lists tbPhaseAlarms. Otherwise the
                // scalar is null and the method returns false.
                ret = dal.ExecuteScaler(
                    "select 'success' from sys.tables where name = 'tbPhaseAlarms'" 
                    );
            }
            catch (Exception e)
            {
                throw e;
            }
            if (ret == null)
                return false;

            if (ret.ToString() == "success")
                return true;

            return false;
        }

        /// ---------------------------------------------------------------------------------------
        public void Create()
        {
            try
            {
                // MRecordId is the column that GetRecords joins to measurements.recordid, and
                // Active is an int that other methods treat as zero or non-zero.
                dal.ExecuteNonQuery(
                    "create table tbPhaseAlarms " +
                    "( " +
		            "RecordId int identity (1,1) not null, " +
                    "PhaseOrder int, " +
                    "AlarmType int, " +
		            "MRecordId int, " +
		            "Active int, " +
                    ")"
                    );
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// ---------------------------------------------------------------------------------------
        public void Delete()
        {
            // Removes every row but keeps the table, so Exist still returns true afterwards. In
            // SQL Server a delete also leaves the identity counter where it was, so new ids
            // continue from the last one.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery(
                        "delete from tbPhaseAlarms"
                        );
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// ---------------------------------------------------------------------------------------
        public int AddRecord(RecordPhaseAlarmsEA record)
        {
            int recordId = 0;
            try
            {
                // All four values are sent quoted and converted by SQL Server into the int
                // columns. scope_identity() in the same batch returns the new RecordId, which is
                // parsed and written back to the record.
                recordId = int.Parse(dal.ExecuteScaler(
                    "insert into tbPhaseAlarms " +
                    "(PhaseOrder, AlarmType, MRecordId, Active) values ('" +
                    record.PhaseOrder.ToString() + "' ,'" + record.AlarmType.ToString() + "' ,'" +
                    record.MRecordId + "' ,'" + record.Active.ToString() + "') " + 
                    "select scope_identity()"
                    ).ToString());

                record.RecordId = recordId;
            }
            catch (Exception e)
            {
                throw e;
            }

            return recordId;
        }

        /// ---------------------------------------------------------------------------------------
        public void DeleteRecord(int recordId)
        {
            try
            {
                // An id with no matching row deletes nothing and raises no error.
                dal.ExecuteNonQuery(
                    "delete from tbPhaseAlarms where RecordId = " + recordId + ""
                    );
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// ---------------------------------------------------------------------------------------
        public RecordPhaseAlarmsEA GetRecord(int recordId)
        {
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader(
                    "select * from tbPhaseAlarms where RecordId = " + recordId + ""
                    );
            }
            catch (Exception e)
            {
                throw e;
            }

            if (dt == null)
                return null;

            // Returns null for an unknown id.
            if (dt.Rows.Count != 1)
                return null;

            return new RecordPhaseAlarmsEA(dt.Rows[0]);
        }

        /// ---------------------------------------------------------------------------------------
        public List<IRecordPhaseAlarms> GetRecords(DateTime dtBegin, DateTime dtEnd)
        {
            // Only this method and Delete lock the instance. The other methods can run at the same
            // time as either of them.
            lock (this)
            {
                List<IRecordPhaseAlarms> records = new List<IRecordPhaseAlarms>();
                DataTable dt = null;
                try
                {
                    // tbPhaseAlarms has no time of its own, so the range goes through the linked
                    // measurements row. The bounds are formatted with milliseconds and between
                    // includes both ends, so a row exactly at dtEnd is returned.
                    dt =
                        dal.ExecuteReader(
                        "select tbPhaseAlarms.* from tbPhaseAlarms inner join measurements on tbPhaseAlarms.MRecordId = measurements.recordid where measurements.time between '" +
                        dtBegin.ToString("yyyy-MM-dd HH:mm:ss.fff") +
                        "' and '" +
                        dtEnd.ToString("yyyy-MM-dd HH:mm:ss.fff") +
                        "'"
                        );
                }
                catch (System.Threading.ThreadAbortException tae)
                {
                    // A thread abort is rethrown rather than being logged as a query failure.
                    throw tae;
                }
                catch (Exception e)
                {
                    // Any other failure is logged and the method returns null. An empty range
                    // gives an empty list instead.
                    Logger.getInstance().Error(-1, "TablePhaseAlarms:GetRecords", "DataAccessLayer:ExecuteReader", e.Message);
                    dt = null;
                }

                if (dt == null)
                    return null;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    records.Add(new RecordPhaseAlarmsEA(dt.Rows[i]));
                }

                return records;
            }
        }

        /// ---------------------------------------------------------------------------------------
        public List<IRecordPhaseAlarms> GetActiveRecords()
        {
            List<IRecordPhaseAlarms> records = new List<IRecordPhaseAlarms>();
            DataTable dt = null;
            try
            {
                // Any non-zero Active counts as active, for example 1 or -1. SetActiveRecords only
                // writes 0 or 1, but AddRecord and UpdateRecord store whatever value the record
                // holds.
                dt = 
                    dal.ExecuteReader(
                        "select * from tbPhaseAlarms where Active <> 0"
                        );
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                throw tae;
            }
            catch (Exception e)
            {
                Logger.getInstance().Error(-1, "TablePhaseAlarms:GetActiveRecords", "DataAccessLayer:ExecuteReader", e.Message);
                dt = null;
            }
            
            if (dt == null)
                return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                records.Add(new RecordPhaseAlarmsEA(dt.Rows[i]));
            }

            return records;
            
        }

        /// ---------------------------------------------------------------------------------------
        public List<RecordPhaseAlarmsEA> GetAllRecords()
        {
            List<RecordPhaseAlarmsEA> records = new List<RecordPhaseAlarmsEA>();
            DataTable dt = null;
            try
            {
                // Loads the whole table in one query and logs failures like the other reads,
                // returning null for them.
                dt =
                    dal.ExecuteReader(
                        "select * from tbPhaseAlarms"
                        );
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                throw tae;
            }
            catch (Exception e)
            {
                Logger.getInstance().Error(-1, "TablePhaseAlarms:GetActiveRecords", "DataAccessLayer:ExecuteReader", e.Message);
                dt = null;
            }

            if (dt == null)
                return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                records.Add(new RecordPhaseAlarmsEA(dt.Rows[i]));
            }

            return records;

        }

        /// ---------------------------------------------------------------------------------------
        public void UpdateRecord(RecordPhaseAlarmsEA record)
        {
            try
            {
                // Overwrites all four data columns from the record and selects the row by
                // RecordId. An unknown id updates nothing and raises no error.
                dal.ExecuteNonQuery(
                    "update tbPhaseAlarms set PhaseOrder = " + record.PhaseOrder +
                    ", AlarmType = " + record.AlarmType +
                    ", MRecordId = " + record.MRecordId +
                    ", Active = " + record.Active +
                    " where RecordId = " + record.RecordId + ""
                    );
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// ---------------------------------------------------------------------------------|-----
        /// Retorna as últimas relações de alarmes multiplos inseridos no banco de dados
        /// Proposital retorna uma lista, pois não se tem no registro o número total de 
        /// alarmes que estavam ocorrendo simultaneamente, caso exístam mais do que um
        /// são inseridos outros registros que serão retornados na lista.
        /// 
        public List<RecordPhaseAlarmsEA> GetLastRecord()
        {
            List<RecordPhaseAlarmsEA> records = new List<RecordPhaseAlarmsEA>();
            DataTable dt = null;
            try
            {
                // The subquery finds the highest MRecordId, and the outer query returns every row
                // carrying it. With MRecordId values 10, 12 and 12, two rows come back. On an
                // empty table max gives NULL, nothing matches, and the list is empty.
                dt =
                    dal.ExecuteReader(
                        "select * from tbPhaseAlarms where MRecordId in (select max(MRecordId) from tbPhaseAlarms)"
                        );
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                throw tae;
            }
            catch (Exception e)
            {
                Logger.getInstance().Error(-1, "TablePhaseAlarms:GetActiveRecords", "DataAccessLayer:ExecuteReader", e.Message);
                dt = null;
            }

            if (dt == null)
                return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                records.Add(new RecordPhaseAlarmsEA(dt.Rows[i]));
            }

            return records;
        }

        /// ---------------------------------------------------------------------------------|-----
        /// Busca o alarme ativo de uma fase
        /// 
        public RecordPhaseAlarmsEA FindRecord(int phaseOrder)
        {
            DataTable dt = null;
            try
            {
                dt =
                    dal.ExecuteReader(
                        "select * from tbPhaseAlarms where PhaseOrder = " + phaseOrder + " and Active <> 0"
                        );
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                throw tae;
            }
            catch (Exception e)
            {
                Logger.getInstance().Error(-1, "TablePhaseAlarms:FindRecord", "DataAccessLayer:ExecuteReader", e.Message);
                dt = null;
            }
            
            if (dt == null)
                return null;

            // A phase with no active alarm returns null, and so does a phase with more than one
            // active row. Only exactly one active row is returned as a record.
            if (dt.Rows.Count != 1)
               return null;
            
            return new RecordPhaseAlarmsEA(dt.Rows[0]);
        }
        
        /// ---------------------------------------------------------------------------------|-----
        /// Coloca em Active = 0 todos os registros e em Active = 1 os registros desta lista.
        /// 
        public void SetActiveRecords(List<RecordPhaseAlarmsEA> records)
        {
            // Builds the SQL id list. Ids 4, 9 and 15 give "(4,9,15)", a single id 4 gives "(4)",
            // and an empty list leaves the string empty. A null list throws at records.Count.
            String list = "";
            for (int i = 0; i < records.Count; i++)
            {
                if (i == 0)
                    list = "(";
                list += "" + records[i].RecordId + "";
                if (i != records.Count - 1)
                    list += ",";
                else
                    list += ")";
            }
            try
            {
                // Every row is cleared first, then only the listed ids are set, so the result is
                // the same whatever the flags were before. With an empty list the second update is
                // skipped and every alarm ends up inactive. Listed ids that have no row are
                // ignored by the where clause.
                dal.ExecuteNonQuery("update tbPhaseAlarms set Active = 0");
                if (records.Count > 0)
                    dal.ExecuteNonQuery("update tbPhaseAlarms set Active = 1 where RecordId in " + list + "");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
