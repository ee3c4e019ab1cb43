/*
 * Reads and writes the DevicesDetails SQL Server table through a DataAccessLayer: it checks that
 * the table exists, creates, drops and alters it, inserts, updates and deletes rows, and runs
 * queries. Queries that build RecordDeviceDetail0 objects keep only rows with exactly nine
 * columns, matching the layout made by Create. SQL text is built by concatenation, and text values
 * go through EscapeSql first. Many methods lock on the instance so calls through one object run
 * one at a time. Failure handling differs by method: some rethrow, some return null, and some log
 * and return 0 or an empty list.
 */
#pragma warning disable 108,114

namespace Norvavan.Tracking
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class TableDevicesDetails0 : ITable
    {
        /// <summary>
        /// Every query goes through this field, so SetDatabase swapping it redirects all later
        /// calls on this object.
        /// </summary>
        DataAccessLayer dal;
        /// <summary>
        /// Filled by the parameterless ModbusVersionUpdate with the rows it just loaded.
        /// </summary>
        List<RecordDeviceDetail0> devices;
        /// <summary>
        /// Builds the access layer from the connection string for the named database, in the same
        /// way SetDatabase does later.
        /// </summary>
        public TableDevicesDetails0(string database)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(database));
        }
        /// <summary>
        /// Doubles each single quote so that O'Neil becomes O''Neil inside a quoted SQL literal;
        /// null stays null, and string concatenation then inserts nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public void SetDatabase(string database)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(database));
        }
        public bool Exist()
        {
            // If the query returns null because the table is absent, the method returns false;
            // otherwise only a value whose text is 1 gives true.
            object retVal = "";

            try
            {
                // Matches on the name alone in sys.tables, so a table of that name in any schema
                // counts.
                retVal = dal.ExecuteScaler("SELECT 1 FROM sys.tables WHERE name = 'DevicesDetails'");
            }
            catch (Exception e)
            {
                throw e;
            }

            if (retVal == null)
            {
                return false;
            }
            if (retVal.ToString() == "1")
            {
                return true;
            }
            return false;
        }
        public void Create()
        {
            try
            {
                // Nine columns in this order; the readers below accept only rows with exactly nine
                // items, so adding a column here means changing those checks as well.
                string str = @"CREATE TABLE [dbo].[DevicesDetails]([Id] INT IDENTITY (1, 1) NOT NULL, [IpSelection] TINYINT NOT NULL DEFAULT((0)), [ComAddress] VARCHAR (24) NOT NULL DEFAULT ((1)), [IpAddress] VARCHAR (24) NOT NULL, [Port] INT NOT NULL, [BaudRate] INT NOT NULL DEFAULT ((9600)), [DeviceOrder] INT NOT NULL DEFAULT ((0)), [DeviceType] INT NOT NULL, [ModbusVersion] INT NOT NULL DEFAULT((0)));";


                dal.ExecuteNonQuery(str);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE DevicesDetails");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        public int AddRecord(RecordDeviceDetail0 rc)
        {
            lock (this)
            {
                int lastId = 0;

                try
                {
                    // Id is left out because IDENTITY assigns it, and OUTPUT Inserted.Id returns
                    // the new value as the scalar result; numeric fields are sent as quoted
                    // literals that the server converts.
                    string strSQL = "INSERT INTO DevicesDetails (IpSelection, ComAddress, IpAddress, Port, BaudRate, DeviceOrder, DeviceType, ModbusVersion) OUTPUT Inserted.Id VALUES('" + rc.IpSelection + "','" + rc.ComAddress + "','" + EscapeSql(rc.IpAddress) + "','" + rc.Port + "','" + rc.BaudRate + "','" + rc.DeviceOrder + "','" + rc.DeviceType + "','" + rc.ModbusVersion + "')";

                    lastId = int.Parse(dal.ExecuteScaler(strSQL).ToString());
                    // Writes the new id back into the caller's record so the same object can later
                    // be passed to UpdateRecord.
                    rc.Id = lastId;
                }
                catch (Exception e)
                {
                    throw e;
                }

                return lastId;
            }
        }
        public void DeleteRecord(int id)
        {
            lock (this)
            {
                try
                {
                    // Deleting an Id that is not in the table affects no row and raises nothing.
                    dal.ExecuteNonQuery("DELETE FROM DevicesDetails WHERE Id = " + id + ";");
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        public void ModbusVersionUpdate()
        {
            // Each device gets its own ModelFinder lookup and its own UPDATE; if one of them
            // throws, the loop stops and rows already updated stay changed.
            devices = GetAllRecords();

            ModelInfo m;
            foreach (var device in devices)
            {
                // The lookup is keyed by the table's Id, not by DeviceOrder.
                m = Builder.ModelFinder(device.Id);

                device.ModbusVersion = m.ProgramVersion;
                UpdateRecord(device);
            }
        }
        public void ModbusVersionUpdate(int deviceId)
        {
            var record = GetRecord(deviceId);

            // Same steps as the loop in the parameterless overload, for a single row.
            ModelInfo m = Builder.ModelFinder(record.Id);
            record.ModbusVersion = m.ProgramVersion;

            UpdateRecord(record);
        }
        public RecordDeviceDetail0 GetRecord(int id)
        {
            lock (this)
            {
                DataTable record = null;
                try
                {
                    // Up to five attempts; the loop stops at the first result that has exactly one
                    // nine-column row, and if no attempt succeeds the last result is checked
                    // below; an exception in any attempt ends the retries and yields null.
                    for (int i = 0; i < 5; i++)
                    {
                        record = dal.ExecuteReader("SELECT * FROM DevicesDetails WHERE Id = " + id);

                        if ((record != null) && (record.Rows != null) && (record.Rows.Count == 1) && (record.Rows[0].ItemArray.Length == 9))
                        {
                            break;
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // A thread abort is rethrown rather than turned into a null result by the
                    // general catch below.
                    throw;
                }
                catch (Exception)
                {
                    record = null;
                }

                // Repeats the loop's test, because the loop can end after five attempts without an
                // acceptable table.
                if ((record == null) || (record.Rows == null))
                {
                    return null;
                }
                if (record.Rows.Count != 1)
                {
                    return null;
                }

                if (record.Rows[0].ItemArray.Length != 9)
                {
                    return null;
                }

                return new RecordDeviceDetail0(record.Rows[0]);
            }
        }
        /// <summary>
        /// Matches on ComAddress when ipSelection is 0, or on IpAddress and Port for any other
        /// value, and in both cases on DeviceOrder equal to modbusAdd.
        /// </summary>
        public RecordDeviceDetail0 GetRecord(byte ipSelection, string comAddress, string ipAddress, int port, int modbusAdd, int deviceType, int baudRate)
        {
            lock (this)
            {
                DataTable record = null;

                try
                {
                    if (ipSelection == 0)
                    {
                        record = dal.ExecuteReader("SELECT * FROM DevicesDetails WHERE ComAddress = '" + EscapeSql(comAddress) + "' AND DeviceOrder = " + modbusAdd + ";");
                    }
                    else
                    {
                        record = dal.ExecuteReader("SELECT * FROM DevicesDetails WHERE IpAddress = '" + EscapeSql(ipAddress) + "' AND Port = " + port + " AND DeviceOrder = " + modbusAdd + ";");
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }

                if (record == null)
                {
                    return null;
                }
                if (record.Rows.Count == 0)
                {
                    return null;
                }

                // When several rows match, only the first row in the server's result order is
                // returned.
                return new RecordDeviceDetail0(record.Rows[0]);
            }
        }
        /// <summary>
        /// Adds BaudRate to the serial-port match and returns every matching nine-column row; only
        /// ipSelection 0 runs a query, so any other value leaves record null and the method returns
        /// null instead of an empty list.
        /// </summary>
        public List<RecordDeviceDetail0> GetRecords(byte ipSelection, string comAddress, string ipAddress, int port, int modbusAdd, int deviceType, int baudRate)
        {
            lock (this)
            {
                List<RecordDeviceDetail0> list = new List<RecordDeviceDetail0>();

                DataTable record = null;

                try
                {
                    if (ipSelection == 0)
                    {
                        record = dal.ExecuteReader("SELECT * FROM DevicesDetails WHERE ComAddress = '" + EscapeSql(comAddress) + "' AND DeviceOrder = " + modbusAdd + " AND BaudRate = " + baudRate + ";");
                    }
                }
                catch (Exception)
                {
                    record = null;
                }

                if ((record == null) || (record.Rows == null))
                {
                    return null;
                }
                for (int i = 0; i < record.Rows.Count; i++)
                {
                    if (record.Rows[i].ItemArray.Length == 9)
                    {
                        list.Add(new RecordDeviceDetail0(record.Rows[i]));
                    }
                }

                return list;
            }
        }
        /// <summary>
        /// The WHERE clause is built before the lock is taken; only the query and the parsing run
        /// under the lock.
        /// </summary>
        public List<int> GetDeviceIds(byte ipSelection, string comAddress, string ipAddress, int port)
        {
            List<int> deviceIds = new List<int>();

            DataTable record = null;
            string sqlComIpString = "";

            if (ipSelection == 0)
            {
                sqlComIpString = " WHERE ComAddress = '" + EscapeSql(comAddress) + "';";
            }
            else
            {
                sqlComIpString = " WHERE IpAddress = '" + EscapeSql(ipAddress) + "' AND Port = " + port.ToString() + ";";
            }

            lock (this)
            {
                try
                {
                        record = dal.ExecuteReader("SELECT Id FROM DevicesDetails" + sqlComIpString);
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    record = null;
                    Logger.getInstance().Error(-1, "TableDevicesDetails0-GetDeviceIds()", "Error", e.Message);
                }

                if ((record == null) || (record.Rows == null))
                {
                    return null;
                }

                for (int i = 0; i < record.Rows.Count; i++)
                {
                    // Only single-column rows are read; a value that fails to parse leaves tempId
                    // at 0 and is skipped. IDENTITY(1,1) starts at 1, so 0 never names a real row.
                    if (record.Rows[i].ItemArray.Length == 1)
                    {
                        int tempId = 0;
                        int.TryParse(record.Rows[i][0].ToString(), out tempId);

                        if (tempId != 0)
                        {
                            deviceIds.Add(tempId);
                        }
                    }
                }
            }          

            // Returns null after a failed query and an empty list when nothing matches, so callers
            // have to handle both.
            return deviceIds;
        }
        public List<RecordDeviceDetail0> GetAllRecords()
        {
            lock (this)
            {
                List<RecordDeviceDetail0> list = new List<RecordDeviceDetail0>();

                DataTable record = null;
                try
                {
                    record = dal.ExecuteReader("SELECT * FROM DevicesDetails");
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception)
                {
                    record = null;
                }

                // A failed read gives null, while an empty table gives an empty list.
                if ((record == null) || (record.Rows == null))
                {
                    return null;
                }
                for (int i = 0; i < record.Rows.Count; i++)
                {
                    if (record.Rows[i].ItemArray.Length == 9)
                    {
                        list.Add(new RecordDeviceDetail0(record.Rows[i]));
                    }
                }

                return list;
            }
        }
        public List<RecordDeviceDetail0> GetAllRecords(int deviceType)
        {
            lock (this)
            {
                List<RecordDeviceDetail0> list = new List<RecordDeviceDetail0>();

                DataTable record = null;
                try
                {
                    record = dal.ExecuteReader("SELECT * FROM DevicesDetails WHERE DeviceType = " + deviceType + ";");
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception)
                {
                    record = null;
                }

                // Unlike the parameterless overload, a failed read here gives an empty list, not
                // null.
                if ((record != null) && (record.Rows != null) && (record.Rows.Count > 0))
                {
                    for (int i = 0; i < record.Rows.Count; i++)
                    {
                        if (record.Rows[i].ItemArray.Length == 9)
                        {
                            list.Add(new RecordDeviceDetail0(record.Rows[i]));
                        }
                    }
                }

                return list;
            }
        }
        public int GetDeviceType(int deviceId)
        {
            lock (this)
            {
                int deviceType;
                // Ids below 1 cannot exist under IDENTITY(1,1), so 0 is returned without a query;
                // 0 also stands for a read or parse error below.
                if (deviceId < 1)
                {
                    return 0;
                }

                deviceType = 0;
                try
                {
                    deviceType = int.Parse(dal.ExecuteScaler("SELECT DeviceType FROM DevicesDetails WHERE Id = " + deviceId + ";").ToString());
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    deviceType = 0;
                    // Any exception from the query or the parse is logged under the device id and
                    // turned into 0.
                    Logger.getInstance().Error(deviceId, "Device Details-IO Error", "Error", e.Message);
                }
                return deviceType;
            }
        }
        /// <summary>
        /// All eight data columns are rewritten from rc, so rc must already hold the current values
        /// of fields the caller does not mean to change.
        /// </summary>
        public void UpdateRecord(RecordDeviceDetail0 rc)
        {
            lock (this)
            {
                try
                {
                    // The update matches on Id only, so an Id not in the table changes no row and
                    // raises nothing.
                    dal.ExecuteNonQuery("UPDATE DevicesDetails SET IpSelection = " + rc.IpSelection + ", ComAddress = '" + EscapeSql(rc.ComAddress) + "', IpAddress = '" + EscapeSql(rc.IpAddress) + "', Port = " + rc.Port + ", BaudRate = " + rc.BaudRate + ", DeviceOrder = " + rc.DeviceOrder + ", DeviceType = " + rc.DeviceType + ", ModbusVersion = " + rc.ModbusVersion + " WHERE Id = " + rc.Id + ";");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }   
        /// <summary>
        /// Runs the same query as GetAllRecords(int), but without the lock, and read errors are
        /// rethrown instead of giving an empty list.
        /// </summary>
        public List<RecordDeviceDetail0> GetDeviceList(int deviceType)
        {
            List<RecordDeviceDetail0> list = new List<RecordDeviceDetail0>();

            DataTable record = null;
            try
            {
                record = dal.ExecuteReader("SELECT * FROM DevicesDetails WHERE DeviceType = " + deviceType + ";");
            }
            catch (Exception e)
            {
                throw e;
            }

            if ((record != null) && (record.Rows != null) && (record.Rows.Count > 0))
            {
                for (int i = 0; i < record.Rows.Count; i++)
                {
                    if (record.Rows[i].ItemArray.Length == 9)
                    {
                        list.Add(new RecordDeviceDetail0(record.Rows[i]));
                    }
                }
            }

            return list;
        }
        public int GetDeviceCount(int deviceType)
        {
            int count = 0;
            try
            {
                // Counts every row of the type whatever its column count; errors are logged and
                // then rethrown.
                count = int.Parse(dal.ExecuteScaler("SELECT COUNT(*) FROM DevicesDetails WHERE DeviceType = " + deviceType + ";").ToString());
            }
            catch (Exception e)
            {
                Logger.getInstance().Error(-1, "Device Details-IO Error", "Error", e.Message);
                throw e;
            }

            return count;
        }
        public int GetRecordCount()
        {
            int count = 0;
            try
            {
                count = int.Parse(dal.ExecuteScaler("SELECT COUNT(*) FROM DevicesDetails;").ToString());
            }
            catch (Exception e)
            {
                // Unlike GetDeviceCount, errors are logged and reported as 0, so 0 can mean either
                // an empty table or a failed read.
                count = 0;
                Logger.getInstance().Error(-1, "Device Details-IO Error", "Error", e.Message);
            }

            return count;
        }
        public List<string> GetAllColumnsName()
        {
            List<string> columns = new List<string>();

            DataTable record = null;
            try
            {
                // If the table does not exist, Object_Id yields NULL, no catalog row matches, and
                // an empty list is returned.
                record = dal.ExecuteReader("Select Name FROM SYSColumns WHERE id = Object_Id('DevicesDetails')");
            }
            catch (Exception e)
            {
                throw e;
            }

            if ((record != null) && (record.Rows != null))
            {
                for (int i = 0; i < record.Rows.Count; i++)
                {
                    columns.Add(record.Rows[i][0].ToString());
                }
            }

            return columns;
        }
        internal void AddModbusVersionColumn()
        {
            lock (this)
            {
                try
                {
                    // NOT NULL together with DEFAULT 0 gives existing rows the value 0; if the
                    // column already exists the statement fails and the error is rethrown.
                    dal.ExecuteNonQuery("ALTER TABLE DevicesDetails ADD [ModbusVersion] INT DEFAULT((0)) NOT NULL;");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

    }
}
