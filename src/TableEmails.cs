/*
 * Manages an e-mail schedule table: it checks for, creates and drops the table, and inserts,
 * reads, updates and deletes RecordEmail rows. Each operation builds SQL text and passes it to one
 * DataAccessLayer. Every record method locks the instance, so calls through one TableEmails object
 * run one at a time. Text values go through SqlText, and times are written as "yyyy-MM-dd
 * HH:mm:ss" text. Readers differ on failure: some rethrow, while GetRecord, GetAllRecords(int) and
 * GetRecords log through Logger and return null or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlTypes;
using System.Data;

namespace Norvavan.Tracking
{
    public partial class TableEmails : ITable
    {
         public TableEmails(string dataBaseName)
        {
            // The connection string is looked up by database name once, and the same
            // DataAccessLayer then serves every call on this instance.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(dataBaseName));
        }

        public bool Exist()
        {
            object exist = "";

            try
            {
                // OBJECT_ID with type 'U' looks only for a user table of that name.
                exist = dal.ExecuteScaler("select OBJECT_ID(N'[" + TABLE_NAME + "]', 'U')");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            // OBJECT_ID returns NULL when the table is not found, which arrives as DBNull.
            if (exist == null)
            {
                return false;
            }

            // Any object id counts as present.
            if (!(exist is DBNull))
            {
                return true;
            }

            return false;
        }

        public void Create()
        {
            // Errors from the create and drop statements reach the caller.
            try
            {
                dal.ExecuteNonQuery (SQL_CREATE_TABLE);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public void Delete()
        {
            try
            {
                dal.ExecuteNonQuery (SQL_DELETE_TABLE);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// The insert's OUTPUT clause returns the new id. The scalar result is parsed as int and
        /// written back into arecord.RecordId, so UpdateRecord and DeleteRecord can later address
        /// the row. Times are written only to the second.
        /// </summary>
        public int AddRecord (RecordEmail arecord)
        {
            // The lock covers only this instance; other TableEmails objects on the same table are
            // not held back.
            lock (this)
            {
                int recId = 0;

                try
                {
                    recId = int.Parse(dal.ExecuteScaler("insert into " + TABLE_NAME + " ([HostId],[EmailToId],[EmailFromId],[Contents],[StartTime],[Period],[NextSendTime]) OUTPUT Inserted." + TABLE_COLUMN_ID + " values (" +
            arecord.HostId + ",'" + SqlText(arecord.EmailToId) + "','" + SqlText(arecord.EmailFromId) + "','" + SqlText(arecord.Contents) + "','" + arecord.StartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(arecord.Period) + "','" + arecord.NextTime.ToString("yyyy-MM-dd HH:mm:ss") + "'); select @@IDENTITY").ToString());
                    arecord.RecordId = recId;
                }
                catch (Exception)
                {
                    throw;
                }

                return recId;
            }
        }

        public void DeleteRecord(int recordId)
        {
            lock (this)
            {
                try
                {
                    // An id that matches no row deletes nothing.
                    dal.ExecuteNonQuery ("delete from " + TABLE_NAME + " where " + TABLE_COLUMN_ID + "=" + recordId);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns null when the query fails, which is logged, or when the id does not match
        /// exactly one row of 8 columns.
        /// </summary>
        public RecordEmail GetRecord(int recordId)
        {
            lock (this)
            {
                RecordEmail record = null;
                DataTable dt = null;

                try
                {
                    dt = dal.ExecuteReader ("select * from " + TABLE_NAME + " where " + TABLE_COLUMN_ID + "=" + recordId);
                }
                catch (Exception exc)
                {
                    Logger.getInstance().Error(-1, "Error:TableEmails:getRecord", "719B681B", exc.Message);
                    dt = null;
                }

                if (dt != null)
                {
                    //is dt.rows  exist and rows length greater than zero
                    if (dt.Rows != null && dt.Rows.Count == 1)
                    {
                        if (dt.Rows[0].ItemArray.Length == 8)
                        {
                            record = new RecordEmail(dt.Rows[0]);
                        }
                    }
                }

                return record;
            }
        }

        /// <summary>
        /// Matches rows whose recipient column equals hostId. Query errors are rethrown, and rows
        /// are not checked for 8 columns here.
        /// </summary>
        public List<RecordEmail> GetRecordsForTO(int hostId)
        {
            lock (this)
            {
                List<RecordEmail> RecordList = new List<RecordEmail>();
                DataTable dt = null;

                try
                {
                    dt = dal.ExecuteReader ("select * from " + TABLE_NAME + " where [" + TABLE_COLUMN_EMAILTO + "]=" + hostId);
                }
                catch (Exception exc)
                {
                    throw exc;
                }

                if (dt == null)
                {
                    return null;
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RecordList.Add(new RecordEmail(dt.Rows[i]));
                }

                return RecordList;
            }
        }

        /// <summary>
        /// Works like GetRecordsForTO but matches on the sender column.
        /// </summary>
        public List<RecordEmail> GetRecordsForFrom(int hostId)
        {
            lock (this)
            {
                List<RecordEmail> RecordList = new List<RecordEmail>();
                DataTable dt = null;

                try
                {
                    dt = dal.ExecuteReader ("select * from " + TABLE_NAME + " where [" + TABLE_COLUMN_EMAILFROM + "]=" + hostId);
                }
                catch (Exception exc)
                {
                    throw exc;
                }

                if (dt == null)
                {
                    return null;
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RecordList.Add(new RecordEmail(dt.Rows[i]));
                }

                return RecordList;
            }
        }

        /// <summary>
        /// Returns every row, and query errors are rethrown.
        /// </summary>
        public List<RecordEmail> GetAllRecords()
        {
            lock (this)
            {
                List<RecordEmail> RecordList = new List<RecordEmail>();
                DataTable dt = null;

                try
                {
                    dt = dal.ExecuteReader ("select * from " + TABLE_NAME);
                }
                catch (Exception exc)
                {
                    throw exc;
                }

                if (dt == null)
                {
                    return null;
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RecordList.Add(new RecordEmail(dt.Rows[i]));
                }

                return RecordList;
            }
        }

        /// <summary>
        /// Unlike the parameterless overload, a failed query is logged and gives an empty list, and
        /// rows without 8 columns are skipped.
        /// </summary>
        public List<RecordEmail> GetAllRecords(int host)
        {
            lock (this)
            {
                List<RecordEmail> RecordList = new List<RecordEmail>();
                DataTable dt = null;

                try
                {
                    dt = dal.ExecuteReader ("select * from " + TABLE_NAME + " where " + TABLE_COLUMN_HOSTID + "=" + host);
                }
                catch (Exception exc)
                {
                    Logger.getInstance().Error(-1, "Error:TableEmails:getAllRecords", "FB08F77E", exc.Message);
                    dt = null;
                }

                if (dt != null)
                {
                    if (dt.Rows != null)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i].ItemArray.Length == 8)
                            {
                                RecordList.Add(new RecordEmail(dt.Rows[i]));
                            }
                        }
                    }
                }

                return RecordList;
            }
        }

         /// <summary>
         /// Counts the rows whose time column is at or before the given date, that is the e-mails
         /// due, compared to the second as formatted text.
         /// </summary>
         public int GetRecordsCount(DateTime date)
        {
            lock (this)
            {
                int res = 0;
                try
                {
                    // The server compares the time column with the date text, so a row due at the
                    // same second is counted.
                    res = int.Parse(dal.ExecuteScaler("select count(*) from " + TABLE_NAME  + " where ([" + TABLE_COLUMN_TIME + "] <= '" + date.ToString("yyyy-MM-dd HH:mm:ss") + "')").ToString());
                }
                   
                catch (System.Threading.ThreadAbortException thex)
                {
                    throw thex;
                }
                catch (Exception exc)
                {
                    throw exc;
                }

                return res;
            }
        }

        /// <summary>
        /// Returns the rows that GetRecordsCount counts. A thread abort is rethrown; other errors
        /// are logged and give null, so null means failure while an empty list means nothing is
        /// due.
        /// </summary>
        public List<RecordEmail> GetRecords(DateTime date)
        {
            lock (this)
            {
                List<RecordEmail> res = new List<RecordEmail>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("select * from " + TABLE_NAME + " where ([" + TABLE_COLUMN_TIME + "] <= '" + date.ToString("yyyy-MM-dd HH:mm:ss") + "')");
                }
                catch (System.Threading.ThreadAbortException)
                {
                    throw;
                }
                catch (Exception exc)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "Error:TableEmails:getRecord", "7B27EB90", exc.Message);
                }

                if (dt == null || dt.Rows == null)
                {
                    return null;
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Rows without exactly 8 columns are skipped rather than failing the whole
                    // read.
                    if (dt.Rows[i].ItemArray.Length == 8)
                    {
                        res.Add(new RecordEmail(dt.Rows[i]));
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// Rewrites every column of the row addressed by record.RecordId, so that id must come from
        /// AddRecord or from a row that was read. An id with no row changes nothing.
        /// </summary>
        public void UpdateRecord(RecordEmail record)
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery ("update " + TABLE_NAME + " set " + TABLE_COLUMN_HOSTID + " = " + record.HostId + "," +
                        TABLE_COLUMN_EMAILTO + "='" + SqlText(record.EmailToId) + "'," +
                        TABLE_COLUMN_EMAILFROM + "='" + SqlText(record.EmailFromId) + "'," +
                        TABLE_COLUMN_CONTENTS + "='" + SqlText(record.Contents) + "'," +
                        TABLE_COLUMN_STARTTIME + "='" + record.StartTime.ToString("yyyy-MM-dd HH:mm:ss") + "'," +
                        TABLE_COLUMN_PERIOD + "='" + SqlText(record.Period) + "'," +
                        TABLE_COLUMN_NEXTSEND + "='" + record.NextTime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                        " where " + TABLE_COLUMN_ID + "=" + record.RecordId);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        private static string SqlText(object value)
        {
            // Doubles single quotes so the value stays inside its quoted SQL literal; for example
            // it's becomes it''s, and null becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        private DataAccessLayer dal;
    }
   }
