/*
 * Stores step records in a SQL Server table STEPS3, one row per record. Each row has an identity
 * recordid, a time and thirteen smallint columns: a total, plus a level, step count and ratio for
 * each of four amps. AddRecord turns a record's Time and Values32 into an INSERT and returns the
 * new id, while the readers select by id, by time or in full and wrap each row in RecordSteps3.
 * Times are written into the SQL text as MM/dd/yyyy HH:mm:ss strings, and only Delete and
 * GetLastRecord lock on the instance.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Norvavan.Tracking
{
    public class TableSteps3
    {
        private DataAccessLayer dal;

        public TableSteps3(string DBName)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(DBName));
        }
        public void Create()
        {
            try
            {
                dal.ExecuteNonQuery("CREATE TABLE STEPS3( " +
                                        "recordid int IDENTITY NOT NULL, " +
                                        "time datetime2(3) NOT NULL, " +
                                        "totalstep smallint NOT NULL, " +
                                        "amp0level smallint NOT NULL, " +
                                        "amp0steps smallint NOT NULL, " +
                                        "amp0stepsratio smallint NOT NULL, " +
                                        "amp1level smallint NOT NULL, " +
                                        "amp1steps smallint NOT NULL, " +
                                        "amp1stepsratio smallint NOT NULL, " +
                                        "amp2level smallint NOT NULL, " +
                                        "amp2steps smallint NOT NULL, " +
                                        "amp2stepsratio smallint NOT NULL, " +
                                        "amp3level smallint NOT NULL, " +
                                        "amp3steps smallint NOT NULL, " +
                                        "amp3stepsratio smallint NOT NULL)");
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
                    dal.ExecuteNonQuery("DROP TABLE STEPS3");
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }
        /// <summary>
        /// Builds the VALUES list from Time followed by every Values32 entry in order, so Values32
        /// must have exactly thirteen entries in column order, totalstep first. Example: Values32
        /// {12, 1, 3, 25, ...} puts 12 in totalstep and 1, 3, 25 in amp0level, amp0steps and
        /// amp0stepsratio.
        /// </summary>
        public int AddRecord(RecordSteps3 record)
        {
            int id = 0;
            // Seconds are the finest unit written, so the datetime2(3) column gets zero
            // milliseconds. The "/" in the format is the current culture's date separator.
            string values = "'" + record.Time.ToString("MM/dd/yyyy HH:mm:ss") + "',";
            for (int i = 0; i < record.Values32.Length; i++)
            {
                values += record.Values32[i].ToString();
                if (i != record.Values32.Length - 1)
                    values += ",";
                else
                    values += "";
            }

            try
            {
                // INSERT and SELECT SCOPE_IDENTITY() run as one batch, so the scalar is the id
                // just created in this scope. It is parsed to int and also stored in
                // record.RecordId.
                id = Int32.Parse(dal.ExecuteScaler(
                                        "INSERT INTO STEPS3 (" +
                                        "time,totalstep,amp0level,amp0steps,amp0stepsratio,amp1level,amp1steps,amp1stepsratio," +
                                        "amp2level,amp2steps,amp2stepsratio,amp3level,amp3steps,amp3stepsratio" +
                                        ") VALUES (" +
                                            values + ");" +
                                        "SELECT SCOPE_IDENTITY();").ToString());
                record.RecordId = id;
            }
            catch (Exception exp)
            {
                throw exp;
            }

            return id;
        }
        public void DeleteRecord(int id)
        {
            try
            {
                // The id is sent as a quoted string that SQL Server converts for the int
                // comparison; a missing row is not an error.
                dal.ExecuteNonQuery("DELETE FROM STEPS3 WHERE recordid='" + id + "'");
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        public RecordSteps3 GetRecord(int id)
        {
            DataTable dataTable = null;
            try
            {
                dataTable = dal.ExecuteReader("SELECT * FROM STEPS3 WHERE recordid='" + id + "'");
            }
            catch (Exception exp)
            {
                throw exp;
            }
            // Null comes back both when the reader returns null and when no row matches the id.
            if (dataTable == null)
                return null;

            if (dataTable.Rows.Count != 1)
                return null;

            return (new RecordSteps3(dataTable.Rows[0]));
        }
        public List<RecordSteps3> GetRecords(DateTime start, DateTime end)
        {
            List<RecordSteps3> records = new List<RecordSteps3>();

            DataTable dataTable = null;
            try
            {
                // Both bounds are exclusive, so a record stamped exactly at start or end is left
                // out. Rows come in recordid order, not time order.
                dataTable = dal.ExecuteReader(
                    "SELECT * FROM STEPS3 WHERE (time>'" + start.ToString("MM/dd/yyyy HH:mm:ss") + "' AND time<'" + end.ToString("MM/dd/yyyy HH:mm:ss") +
                    "') ORDER BY recordid ASC");
            }
            catch (Exception exp)
            {
                throw exp;
            }
            // A null reader result gives null, while no matching rows give an empty list.
            if (dataTable == null)
                return null;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                records.Add(new RecordSteps3(dataTable.Rows[i]));
            }

            return records;
        }

        public List<RecordSteps3> GetAllRecords()
        {
            List<RecordSteps3> records = new List<RecordSteps3>();

            DataTable dataTable = null;
            try
            {
                // There is no ORDER BY, so the row order is whatever the server returns.
                dataTable = dal.ExecuteReader("SELECT * FROM STEPS3");
            }
            catch (Exception exp)
            {
                throw exp;
            }
            if (dataTable == null)
                return null;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                records.Add(new RecordSteps3(dataTable.Rows[i]));
            }

            return records;
        }

        public RecordSteps3 GetLastRecord()
        {
            lock (this)
            {
                DataTable dataTable = null;
                try
                {
                    // The highest recordid, the last identity value assigned, is taken as the
                    // latest record; an empty table gives null.
                    dataTable = dal.ExecuteReader("SELECT TOP 1 * FROM STEPS3 ORDER BY recordid DESC");
                }
                catch (Exception exp)
                {
                    throw exp;
                }
                if (dataTable == null)
                    return null;

                if (dataTable.Rows.Count != 1)
                    return null;

                return (new RecordSteps3(dataTable.Rows[0]));
            }
        }
        public RecordSteps3 GetRecord(DateTime time)
        {
            DataTable dataTable = null;
            try
            {
                // Selects every row at or after time, ordered by recordid, and returns the first.
                // That is the lowest id among them, which need not be the earliest time.
                dataTable = dal.ExecuteReader("SELECT * FROM STEPS3 WHERE (time>='" + time.ToString("MM/dd/yyyy HH:mm:ss") + "') ORDER BY recordid ASC");
            }
            catch (Exception exp)
            {
                throw exp;
            }
            if (dataTable == null)
                return null;

            // Several matches are allowed here, unlike GetRecord(int), which needs exactly one.
            if (dataTable.Rows.Count < 1)
                return null;

            return (new RecordSteps3(dataTable.Rows[0]));
        }
    }
}
