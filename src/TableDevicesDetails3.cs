using System;
using System.Data;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The Modbus protection codes of each device (DevicesDetails3), one row per device.
    /// </summary>
    public class TableDevicesDetails3 : ITable
    {
        private DataAccessLayer dal;

        public TableDevicesDetails3(string database)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(database));
        }

        public bool Exist()
        {
            object result = dal.ExecuteScaler("SELECT COUNT(*) FROM information_schema.tables WHERE table_name = 'DevicesDetails3'");
            // COUNT(*) is compared through its text, so only a count of exactly one means the
            // table exists; two tables of that name in different schemas read as absent.
            return result != null && result.ToString() == "1";
        }

        public void Create()
        {
            // DeviceId carries no key, so the table itself does not stop a second row for one
            // device.
            dal.ExecuteNonQuery("CREATE TABLE DevicesDetails3 (DeviceId int NOT NULL, ReadCode int NOT NULL, WriteCode int NOT NULL, ReadActive tinyint NOT NULL, WriteActive tinyint NOT NULL)");
        }

        public void Delete()
        {
            lock (this)
            {
                dal.ExecuteNonQuery("DROP TABLE DevicesDetails3");
            }
        }

        public void AddRecord(RecordDeviceDetail3 record)
        {
            lock (this)
            {
                // Adds a row even when the device already has one; UpdateRecord is the call for an
                // existing device.
                dal.ExecuteNonQuery("INSERT INTO DevicesDetails3 (DeviceId, ReadCode, WriteCode, ReadActive, WriteActive) VALUES (@deviceId, @readCode, @writeCode, @readActive, @writeActive)", Parameters(record));
            }
        }

        public void UpdateRecord(RecordDeviceDetail3 record)
        {
            lock (this)
            {
                // Changes nothing when the device has no row yet; AddRecord has to come first.
                dal.ExecuteNonQuery("UPDATE DevicesDetails3 SET ReadCode = @readCode, WriteCode = @writeCode, ReadActive = @readActive, WriteActive = @writeActive WHERE DeviceId = @deviceId", Parameters(record));
            }
        }

        public void DeleteRecord(int deviceId)
        {
            lock (this)
            {
                dal.ExecuteNonQuery("DELETE FROM DevicesDetails3 WHERE DeviceId = @deviceId", new SqlParameter("@deviceId", deviceId));
            }
        }

        public RecordDeviceDetail3 GetRecord(int deviceId)
        {
            lock (this)
            {
                DataTable dt = dal.ExecuteReader("SELECT * FROM DevicesDetails3 WHERE DeviceId = @deviceId", new SqlParameter("@deviceId", deviceId));
                // No row and duplicate rows for the device both give null.
                return dt.Rows.Count == 1 ? new RecordDeviceDetail3(dt.Rows[0]) : null;
            }
        }

        private static SqlParameter[] Parameters(RecordDeviceDetail3 record)
        {
            // The names must match the placeholders of both the INSERT and the UPDATE text.
            return new SqlParameter[] { new SqlParameter("@deviceId", record.DeviceId), new SqlParameter("@readCode", record.ReadCode),
                new SqlParameter("@writeCode", record.WriteCode), new SqlParameter("@readActive", record.ReadActive), new SqlParameter("@writeActive", record.WriteActive) };
        }
    }
}
