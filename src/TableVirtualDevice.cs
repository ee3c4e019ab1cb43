/*
 * Stores virtual devices, each a description and a folder id, in the SQL Server table
 * virtualdevices through a DataAccessLayer. Exist and Create check for the table and build it.
 * AddRecord inserts a row and writes the new key back into the record, and the read methods turn
 * three-column rows into RecordVirtualDevice objects. Every public method except Exist and Create
 * locks on the instance, so those calls run one at a time on one table object.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data;

namespace Norvavan.Tracking
{
    public class TableVirtualDevice : ITable
    {
        private DataAccessLayer dal;

        private string _tableName;
        public TableVirtualDevice(String dbName)
        {
            _tableName = "virtualdevices";
            // The connection string is fixed at construction, so one instance always works against
            // the same database.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(dbName));
        }

        /// <summary>
        /// Doubles single quotes so that a description can sit inside a quoted SQL string literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // A null description passes through as null, and the string concatenation in AddRecord
            // and UpdateRecord then writes an empty string between the quotes.
            if (value == null) return null;
            return value.Replace("'", "''");
        }

        public bool Exist()
        {
            object retObj = "";
            try
            {
                // If the table exists, sys.tables returns its name, and any other result means it
                // does not exist.
                retObj = dal.ExecuteScaler("SELECT name FROM sys.tables WHERE name = '" + _tableName + "'");
            }
            catch (Exception)
            {
                throw;
            }
            // A null scalar means no row matched, so the table is reported missing.
            if (retObj == null) return false;
            if (retObj.ToString() == _tableName) return true;
            return false;
        }

        public void Create()
        {
            try
            {
                // The id column is the key and is auto-incremented from 1000000, so that a virtual
                // device id never equals a device id (those count from 1) where both stand in one
                // list; FolderId is 0 when no value is given.
                dal.ExecuteNonQuery("IF OBJECT_ID('" + _tableName + "', 'U') IS NULL CREATE TABLE [" + _tableName + "](" +
                    "[id] Int NOT NULL IDENTITY(1000000,1) , " +
                    "[Description] VarChar(50)," +
                    "[FolderId] Int Default 0," +
                    "Constraint [PK_" + _tableName + "] primary key ([id]));");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                {
                    // Unlike Create, the drop has no existence check, so it fails when the table
                    // is absent and the exception reaches the caller.
                    dal.ExecuteNonQuery("DROP TABLE [" + _tableName + "];");
                }
                catch (Exception e)
                {
                    throw e;
                }

            }
        }

        public int AddRecord(RecordVirtualDevice record)
        {
            lock (this)
            {
                int id = 0;
                try
                {
                    // The insert and select @@identity run as one batch, so the scalar returned is
                    // the identity value of the row just inserted, starting at 1000000 for the
                    // first row; it is parsed from its string form.
                    id = int.Parse(dal.ExecuteScaler("INSERT INTO [" + _tableName + "] (Description,FolderId) " +
                            "VALUES (" + "'" + EscapeSql(record.Description) + "'," + record.FolderId + ")" +
                            ";" + "select @@identity;").ToString());
                    // update record id
                    record.RecordId = id;
                }

                catch (Exception e)
                {
                    throw e;
                }
                return id;
            }
        }

        public void UpdateRecord(RecordVirtualDevice record)
        {
            // When InternalSwitch.flag is set the update is skipped silently, with no lock taken
            // and no error raised.
            if (InternalSwitch.flag) return;
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("UPDATE [" + _tableName + "] SET " +
                        "Description=" + "'" + EscapeSql(record.Description) + "'" +
                        " , " + "FolderId=" + record.FolderId +
                        " WHERE " + "id=" + record.RecordId + ";");
                }
                catch (Exception e)
                {
                    throw e;
                }


            }
        }

        public void DeleteRecord(int recordId)
        {
            lock (this)
            {
                try
                {
                    // An id that does not exist matches no rows, and the statement still completes
                    // without error.
                    dal.ExecuteNonQuery("DELETE FROM [" + _tableName + "] WHERE " +
                        "id=" + recordId + ";");
                }
                catch (Exception e)
                {
                    throw e;
                }

            }
        }

        public RecordVirtualDevice GetRecord(int recordId)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("SELECT * FROM [" + _tableName + "]" +
                        " WHERE id=" + recordId + ";");
                }
                catch (ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception)
                {
                    dt = null;
                }
                // Only a single row with exactly three columns becomes a record; any other shape
                // returns null, the same as a missing id.
                if (dt != null && dt.Rows != null && dt.Rows.Count == 1 && dt.Rows[0].ItemArray.Length == 3)
                {
                    return new RecordVirtualDevice(dt.Rows[0]);
                }
                else
                {
                    return null;
                }

            }
        }

        public List<RecordVirtualDevice> GetRecords(int folderId)
        {
            lock (this)
            {
                List<RecordVirtualDevice> list = new List<RecordVirtualDevice>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("SELECT * FROM [" + _tableName + "]" +
                        " WHERE FolderId=" + folderId + ";");
                }
                catch (Exception e)
                {
                    // A query failure is logged and yields an empty list, so callers cannot tell
                    // it apart from a folder with no devices.
                    Logger.getInstance().Error(-1, "SQPDN", "Database-Exceptio-4", e.Message);
                    dt = null;
                }
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Rows whose column count is not three are skipped instead of failing the
                        // whole read.
                        if (dt.Rows[i].ItemArray.Length == 3)
                        {
                            RecordVirtualDevice record = new RecordVirtualDevice(dt.Rows[i]);
                            list.Add(record);
                        }
                    }
                }
                return list;

            }
        }

        public List<RecordVirtualDevice> GetAllRecords()
        {
            lock (this)
            {
                List<RecordVirtualDevice> list = new List<RecordVirtualDevice>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("SELECT * FROM [" + _tableName + "];");
                }
                catch (Exception e)
                {
                    Logger.getInstance().Error(-1, "KCBWVX", "Database-Exceptio-4", e.Message);
                    dt = null;
                }
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i].ItemArray.Length == 3)
                        {
                            RecordVirtualDevice record = new RecordVirtualDevice(dt.Rows[i]);
                            list.Add(record);
                        }
                    }
                }
                return list;

            }
        }

        public int GetRecordCount(int folderId)
        {
            lock (this)
            {
                int retRowCount = 0;
                try
                {
                    retRowCount = int.Parse(dal.ExecuteScaler("SELECT Count(*) FROM [" + _tableName + "]" +
                          " WHERE FolderId=" + folderId.ToString() + ";").ToString());
                }

                catch (Exception)
                {
                    // Any failure, including an absent table, counts as 0 rows.
                    retRowCount = 0;
                }
                return retRowCount;

            }
        }
    }
}
