/*
 * Stores phase alarm rows in dbo.phasealarms, each with a phase order, an alarm type, an optional
 * measurement link and an active flag. AddRecord writes the new identity back into the record, and
 * GetRecord, UpdateRecord, DeleteRecord and SetActiveRecords all key on that recordId. GetRecords
 * selects alarms through the time of the linked tblMeasurements01 row, while FindRecord and
 * GetActiveRecords read the active flag that UpdateRecord and SetActiveRecords set. Those two
 * writers return without touching the database when Test.SettingPC.IsProtectedService is true,
 * whereas AddRecord, DeleteRecord and Delete write regardless.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Data access for the phasealarms table: existence check, creation, clearing,
    /// inserts, single, range and full reads, and the active flag.
    /// </summary>
    public class TablePhaseAlarmsV12 : ITablePhaseAlarms, ITable
    {        
        /// <summary>
        /// Built once in the constructor from d and used by every query of the instance.
        /// </summary>
        private DataAccessLayer dal;

        public TablePhaseAlarmsV12(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public bool Exist()
        {
            object temp = "";            
            try
            {
                // Looks for a base table named exactly 'phasealarms' in schema dbo, and
                // only that name makes Exist return true.
                temp = dal.ExecuteScaler("SELECT table_name FROM information_schema.tables WHERE (table_schema = 'dbo') AND (table_type = 'BASE TABLE') AND (table_name = 'phasealarms')");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            // A table that is not there gives a null scalar, which is reported as false.
            if (temp == null) return false;

            if (temp.ToString() == "phasealarms") return true;
            else return false;
        }

        /// <summary>
        /// Fails, with the error rethrown, if phasealarms already exists, so Exist can be called
        /// first to decide whether to create it.
        /// </summary>
        public void Create()
        {
            try
            {
                // recordId is the auto-incremented primary key; the columns follow the order
                // RecordPhaseAlarmsV12 reads, and mRecordId alone may be null.
                dal.ExecuteNonQuery("CREATE TABLE phasealarms (recordId Int IDENTITY(1,1) NOT NULL,"+
                                                                       "phaseOrder Int NOT NULL,"+
                                                                       "alarmType Int NOT NULL,"+
                                                                       "mRecordId Int,"+
                                                                       "active Tinyint NOT NULL,"+
                                                                       "CONSTRAINT phasealarms0 PRIMARY KEY (recordId))");                
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public void Delete()
        {
            // The lock on this instance is shared only with GetRecords, so a clear and a range
            // read on the same object do not overlap; the other methods take no lock.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DELETE FROM phasealarms");
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
        }

        public int AddRecord(RecordPhaseAlarmsV12 r)
        {
            // Holds the new recordId, not a phase order; it is both written into r and returned.
            int phaseOrder = 0;

            try
            {
                phaseOrder = int.Parse(dal.ExecuteScaler("INSERT INTO phasealarms (" +
                                                                                            " phaseOrder," +
                                                                                            " alarmType," +
                                                                                            " mRecordId," +
                                                                                            " active) " +
                                                                                  "VALUES (" + r.PhaseOrder + "," + 
                                                                                               r.AlarmType + "," +
                                                                                               r.MRecordId + "," +
                                                                                               r.Active + ");SELECT @@IDENTITY;").ToString());
                r.RecordId = phaseOrder;
            }
            catch (Exception exc)
            {
                throw exc;
            }

            return phaseOrder;
        }

        /// <summary>
        /// Deletes by recordId; an id with no row removes nothing and the statement still completes
        /// normally.
        /// </summary>
        public void DeleteRecord(int recordId)
        {            
            try
            {
                dal.ExecuteNonQuery("DELETE FROM phasealarms WHERE recordId = "+recordId+";");                
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// recordId is the primary key, so the select yields one row or none, and none returns
        /// null.
        /// </summary>
        public RecordPhaseAlarmsV12 GetRecord(int recordId)
        {
            DataTable dataTable = null;

            try
            {
                dataTable = dal.ExecuteReader("SELECT recordId," +
                                                       " phaseOrder," +
                                                       " alarmType," +
                                                       " mRecordId," +
                                                       " active " +
                                              "FROM phasealarms "+
                                              "WHERE recordId = "+recordId+";");                
            }
            catch (Exception exc)
            {
                throw exc;
            }

            if (dataTable == null) return null;

            if (dataTable.Rows.Count!=1) return null;
            
            return new RecordPhaseAlarmsV12(dataTable.Rows[0]);
        }
                
        public List<IRecordPhaseAlarms> GetRecords(DateTime ti, DateTime tf)
        {
            // Taken on this instance, the same object Delete locks, so a clear cannot run in the
            // middle of this read.
            lock (this)
            {
                List<IRecordPhaseAlarms> records = new List<IRecordPhaseAlarms>();

                DataTable dataTable = null;
                try
                {
                    // The range goes through the time of the linked tblMeasurements01 row.
                    dataTable = dal.ExecuteReader("SELECT recordid," +
                                                           " phaseorder," +
                                                           " alarmtype," +
                                                           " mrecordid," +
                                                           " active " +
                                                  "FROM phasealarms " +
                                                  "WHERE mrecordid IN (SELECT RecordId FROM tblMeasurements01 WHERE Time >= '" + ti.ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                                                  "AND Time <= '" + tf.ToString("yyyy-MM-dd HH:mm:ss") + "') " +
                                                  "ORDER BY phaseorder;");
                }
                catch (Exception exc)
                {
                    throw exc;
                }

                if (dataTable == null) return null;

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    records.Add(new RecordPhaseAlarmsV12(dataTable.Rows[i]));
                }

                return records;
            }
        }

        /// <summary>
        /// Returns the rows whose active flag is 1, in no set order.
        /// </summary>
        public List<IRecordPhaseAlarms> GetActiveRecords()
        {
            List<IRecordPhaseAlarms> records = new List<IRecordPhaseAlarms>();

            DataTable dataTable = null;
            try
            {
                dataTable = dal.ExecuteReader("SELECT recordid," +
                                                       " phaseorder," +
                                                       " alarmtype," +
                                                       " mrecordid," +
                                                       " active " +
                                              "FROM phasealarms " +
                                              "WHERE active = 1;");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            // No active rows give an empty list; null appears only when the data layer returns no
            // table.
            if (dataTable == null) return null;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                records.Add(new RecordPhaseAlarmsV12(dataTable.Rows[i]));
            }

            return records;
        }

        /// <summary>
        /// Every alarm, active or not, sorted by phaseorder; alarms that share a phase order come
        /// in no set order among themselves.
        /// </summary>
        public List<RecordPhaseAlarmsV12> GetAllRecords()
        {
            List<RecordPhaseAlarmsV12> records = new List<RecordPhaseAlarmsV12>();

            DataTable dataTable = null;
            try
            {
                dataTable = dal.ExecuteReader("SELECT recordid," +
                                                       " phaseorder," +
                                                       " alarmtype," +
                                                       " mrecordid," +
                                                       " active " +
                                              "FROM phasealarms " +
                                              "ORDER BY phaseorder;");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            if (dataTable == null) return null;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                records.Add(new RecordPhaseAlarmsV12(dataTable.Rows[i]));
            }

            return records;
        }

        public void UpdateRecord(RecordPhaseAlarmsV12 r)
        {
            // When Test.SettingPC.IsProtectedService is true the method returns at once and the
            // row stays as it was. Otherwise all four data columns are overwritten for r.RecordId,
            // so r must carry the id AddRecord assigned; an id that matches no row updates
            // nothing.
            if (Test.SettingPC.IsProtectedService == true) return;
            try
            {
                dal.ExecuteNonQuery("UPDATE phasealarms " +
                                    "SET phaseOrder = "+r.PhaseOrder+","+
                                       " alarmType = "+ r.AlarmType+"," +                                       
                                       " mRecordId = "+r.MRecordId+"," +
                                       " active = "+ r.Active +" "+
                                    "WHERE recordId = "+r.RecordId+";");
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// The row with the highest recordId, as TablePhaseAlarmsV18 gives it.
        /// </summary>
        public List<RecordPhaseAlarmsV12> GetLastRecord()
        {
            // A list is returned even though recordId is the primary key, so it holds one record,
            // or none when the table is empty.
            List<RecordPhaseAlarmsV12> record = new List<RecordPhaseAlarmsV12>();
            DataTable dataTable = null;

            try
            {
                // recordid >= ALL over every recordid matches only the highest id; with an empty
                // table the outer select has no rows, so the list stays empty.
                dataTable = dal.ExecuteReader("SELECT recordid," +
                                                       " phaseorder," +
                                                       " alarmtype," +
                                                       " mrecordid,"+
                                                       " active " +
                                              "FROM phasealarms WHERE recordid >= ALL(SELECT recordid FROM phasealarms)");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            if (dataTable == null) return null;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                record.Add(new RecordPhaseAlarmsV12(dataTable.Rows[i]));
            }

            return record;
        }

        /// <summary>
        /// The active alarm of the phase, with the same single-match rule as GetRecord: anything
        /// but exactly one row gives null.
        /// </summary>
        public RecordPhaseAlarmsV12 FindRecord(int phaseOrder)
        {
            DataTable dataTable = null;

            try
            {
                dataTable = dal.ExecuteReader("SELECT recordid," +
                                                       " phaseorder," +
                                                       " alarmtype," +
                                                       " mrecordid," +
                                                       " active " +
                                              "FROM phasealarms " +
                                              "WHERE phaseorder = "+phaseOrder+" AND active = 1");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            if (dataTable == null) return null;

            // Nothing in SetActiveRecords or UpdateRecord keeps a phase to one active row, so a
            // phase with several active alarms also lands here as null.
            if (dataTable.Rows.Count != 1) return null;

            return new RecordPhaseAlarmsV12(dataTable.Rows[0]);
        }
       
        /// <summary>
        /// Makes exactly the listed alarms active: every row is first set to 0, then rows whose
        /// recordId appears in list are set to 1, in two separate ExecuteNonQuery calls. Clearing
        /// first is what turns off alarms missing from list; an empty list leaves all alarms
        /// inactive.
        /// </summary>
        public void SetActiveRecords(List<RecordPhaseAlarmsV12> list)
        {
            if (Test.SettingPC.IsProtectedService == true) return;

            string recordIds = "";

            // Builds one OR condition from the ids: ids 4 and 9 give ((recordId = 4) OR (recordId
            // = 9)). A repeated id only repeats its term, and only RecordId is read from each
            // entry.
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0) recordIds = "(";

                recordIds = recordIds + "(recordId = " + list[i].RecordId + ")";

                if (i != list.Count - 1)
                {
                    recordIds = recordIds + " OR ";
                }
                else
                {
                    recordIds = recordIds + ")";
                }
            }
            
            try
            {
                dal.ExecuteNonQuery("UPDATE phasealarms " +
                                    "SET active = 0");
                // The guard is needed because an empty list leaves recordIds empty, and a bare
                // WHERE would not parse.
                if (list.Count > 0)
                    dal.ExecuteNonQuery("UPDATE phasealarms " +
                                        "SET active = 1 " +
                                        "WHERE " + recordIds);

            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }                
}
