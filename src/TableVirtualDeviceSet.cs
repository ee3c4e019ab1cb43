/*
 * Manages one SQL Server table that links a virtual device id to device ids, each link carrying a
 * behavior integer. Each query is written with the placeholder tableNameList, which Replace swaps
 * for _tableName; ids are swapped in the same way as integer text. Exist and Create set up the
 * table before the record methods are used, and Delete drops it. The record methods lock on the
 * instance, so calls on one object run one at a time, while Exist, Create and GetAllColumnsName
 * take no lock. Reads degrade quietly: GetRecord returns null and the list methods log the error
 * and return an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace Norvavan.Tracking
{
    public class TableVirtualDeviceSet : ITable
    {
        private DataAccessLayer dal;
        private string _tableName;
        public TableVirtualDeviceSet(string dataSource)
        {
            // Every query on this class uses this name, except GetAllColumnsName, which has the
            // same name written into its SQL.
            _tableName = "tbl_virtual_device_set_2_2";
            // The connection string comes from the settings singleton, keyed by dataSource.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(dataSource));
        }
        public bool Exist()
        {
            Object val = "";
            try
            {
                val = dal.ExecuteScaler(@"SELECT table_name FROM information_schema.tables WHERE table_schema = 'dbo' AND table_type = 'BASE TABLE' AND table_name = 'tableNameList'".Replace("tableNameList", _tableName));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // ExecuteScaler gives null when no matching table row exists, which is reported as
            // false.
            if (val == null)
                return false;
            if (val.ToString() == _tableName)
                return true;
            else
                return false;
        }
        public void Create()
        {
            // The same Replace also renames the constraint, giving
            // tbl_virtual_device_set_2_2_pkey.
            try
            {
                // record_id is an identity column filled by the server on insert.
                dal.ExecuteNonQuery(@"CREATE TABLE dbo.tableNameList
(
    record_id integer IDENTITY(1,1) NOT NULL,
    virtual_device_id integer NOT NULL,
    device_id integer NOT NULL,
    behavior integer NOT NULL,
    CONSTRAINT tableNameList_pkey PRIMARY KEY (record_id)
);".Replace("tableNameList", _tableName));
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
                    // IF EXISTS makes dropping an absent table succeed without error.
                    dal.ExecuteNonQuery(@"DROP TABLE IF EXISTS dbo.tableNameList;".Replace("tableNameList", _tableName));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        public int AddRecord(RecordVirtualDeviceSet recordVirtualDevice)
        {
            lock (this)
            {
                int recordId = 0;
                try
                {
                    // The ids go into the SQL as integer text. SCOPE_IDENTITY hands back the new
                    // key, and it is parsed from text into an int.
                    recordId = Int32.Parse(dal.ExecuteScaler((@"INSERT INTO tableNameList (
virtual_device_id, device_id, behavior) VALUES (
" + recordVirtualDevice.VirtualDeviceId + ", " + recordVirtualDevice.DeviceId + ", " + recordVirtualDevice.Behavior + "); SELECT SCOPE_IDENTITY();").Replace("tableNameList", _tableName)).ToString());
                    // The new key is written back into the caller's object as well as returned.
                    recordVirtualDevice.RecordId = recordId;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return recordId;
            }
        }
        public void DeleteRecord(int recordId)
        {
            lock (this)
            {
                try
                {
                    // Deleting a record_id that is not present affects no rows and raises no
                    // error.
                    dal.ExecuteNonQuery(@"DELETE FROM dbo.tableNameList WHERE record_id = recordIdValue;".Replace("tableNameList", _tableName).Replace("recordIdValue", recordId + ""));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        public void DeleteRecords(int virtualDeviceId)
        {
            lock (this)
            {
                try
                {
                    // Removes every link of one virtual device; DeleteRecordsByDeviceId below
                    // removes every link of one device across all virtual devices.
                    dal.ExecuteNonQuery(@"DELETE FROM dbo.tableNameList WHERE virtual_device_id = virtualDeviceIdValue;".Replace("tableNameList", _tableName).Replace("virtualDeviceIdValue", virtualDeviceId + ""));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        public void DeleteRecordsByDeviceId(int deviceId)
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery(@"DELETE FROM dbo.tableNameList WHERE device_id = deviceIdValue;".Replace("tableNameList", _tableName).Replace("deviceIdValue", deviceId + ""));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        public RecordVirtualDeviceSet GetRecord(int recordId)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader(@"SELECT * FROM dbo.tableNameList WHERE record_id = recordIdValue;".Replace("tableNameList", _tableName).Replace("recordIdValue", recordId + ""));
                }
                catch (ThreadAbortException abortEx)
                {
                    throw abortEx;
                }
                catch (Exception)
                {
                    dt = null;
                }
                // record_id is the primary key, so at most one row can match. A missing id or a
                // row without the four table columns gives null.
                if (dt != null && dt.Rows != null && dt.Rows.Count == 1 && dt.Rows[0].ItemArray.Length == 4)
                {
                    return new RecordVirtualDeviceSet(dt.Rows[0]);
                }
                return null;
            }
        }
        public List<RecordVirtualDeviceSet> GetRecords(int virtualDeviceId)
        {
            lock (this)
            {
                List<RecordVirtualDeviceSet> tempList = new List<RecordVirtualDeviceSet>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader(@"SELECT * FROM dbo.tableNameList WHERE virtual_device_id = virtualDeviceIdValue;".Replace("tableNameList", _tableName).Replace("virtualDeviceIdValue", virtualDeviceId + ""));
                }
                catch (Exception ex)
                {
                    // Errors are logged through Error but tagged with the INFORMATION event type.
                    // The caller then gets an empty list, which looks the same as a virtual device
                    // with no links.
                    Logger.getInstance().Error(-1, "Exception at GetRecords()", EventLogType.INFORMATION, ex.Message);
                    dt = null;
                }

                if (dt != null && dt.Rows != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Rows whose column count is not four are skipped rather than failing the
                        // whole read.
                        if (dt.Rows[i].ItemArray.Length == 4)
                        {
                            tempList.Add(new RecordVirtualDeviceSet(dt.Rows[i]));
                        }
                    }
                }

                return tempList;
            }
        }
        public List<int> GetDeviceIds(int virtualDeviceId)
        {
            lock (this)
            {
                List<int> tempList = new List<int>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader(@"SELECT device_id FROM dbo.tableNameList WHERE virtual_device_id = virtualDeviceIdValue;".Replace("tableNameList", _tableName).Replace("virtualDeviceIdValue", virtualDeviceId + ""));
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(-1, "Exception at GetDeviceIds()", EventLogType.INFORMATION, ex.Message);
                    dt = null;
                }

                if (dt != null && dt.Rows != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int deviceId = 0;
                        // A cell that fails to parse is added as 0 instead of being dropped.
                        Int32.TryParse(dt.Rows[i][0].ToString(), out deviceId);
                        tempList.Add(deviceId);
                    }
                }

                return tempList;
            }
        }
        public Dictionary<int, int> GetDeviceIdBehaviorList(int virtualDeviceId)
        {
            lock (this)
            {
                // The result is keyed by device id. For example, rows (7, 1) and (9, 2) give {7:1,
                // 9:2}.
                Dictionary<int, int> tempList = new Dictionary<int, int>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader(@"SELECT device_id, behavior FROM dbo.tableNameList WHERE virtual_device_id = virtualDeviceIdValue;".Replace("tableNameList", _tableName).Replace("virtualDeviceIdValue", virtualDeviceId + ""));
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(-1, "Exception at GetDeviceIdBehaviorList()", EventLogType.INFORMATION, ex.Message);
                    dt = null;
                }

                if (dt != null && dt.Rows != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int deviceId = 0, behavior = 0;
                        Int32.TryParse(dt.Rows[i][0].ToString(), out deviceId);
                        Int32.TryParse(dt.Rows[i][1].ToString(), out behavior);
                        // Two rows with the same device_id under one virtual device make
                        // Dictionary.Add throw ArgumentException. This happens outside the try, so
                        // it reaches the caller.
                        tempList.Add(deviceId, behavior);
                    }
                }

                return tempList;
            }
        }
        public List<string> GetAllColumnsName()
        {
            List<string> result = new List<string>();
            DataTable dt = null;
            try
            {
                // Once Create has run, this returns record_id, virtual_device_id, device_id and
                // behavior. If the table does not exist, it returns an empty list.
                dt = dal.ExecuteReader(@"SELECT column_name FROM information_schema.columns WHERE table_schema = 'dbo' AND table_name = 'tbl_virtual_device_set_2_2'");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (dt != null && dt.Rows != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result.Add(dt.Rows[i][0].ToString());
                }
            }

            return result;
        }
    }
}
