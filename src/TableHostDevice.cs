/*
 * Manages a SQL Server table that links host ids to device ids, one row per link, keyed by an
 * identity record id. Every method goes through one data-access object built from a named
 * connection string, and each runs its query inside a lock on the instance. Schema and write
 * methods pass database errors up to the caller, while read methods log them and return a
 * fallback: null, -1, 0 or an empty list. Rows read back become RecordHostDevice objects only when
 * they have exactly three columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Norvavan.Tracking
{
	public class TableHostDevice : ITable
    {
	    private DataAccessLayer dal;

	    /// <summary>
	    /// Constructor
	    /// </summary>
        public TableHostDevice(string d)
        {
            // The argument picks which connection string the shared settings supply, and this one
            // data-access object serves every later call.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public bool Exist()
        {
            Object result="";
            try
            {
                // The catalog query returns 1 only when a base table named HostDevicesRel exists,
                // so a null or any other result is reported as false.
                result = dal.ExecuteScaler("SELECT 1 FROM information_schema.TABLES WHERE TABLE_TYPE='BASE TABLE' AND TABLE_NAME='HostDevicesRel'");
            }
            catch (Exception e)
            {
                throw e;
            }
            if (result == null) return false;
            if (result.ToString() == "1") return true;
            return false;
        }

        public void Create()
        {
            try
            {
                // The OBJECT_ID check makes repeat calls do nothing once the table exists; record
                // ids start at 1 and rise by 1 per insert.
                dal.ExecuteNonQuery("IF OBJECT_ID('dbo.HostDevicesRel', 'U') IS NULL CREATE TABLE [dbo].[HostDevicesRel] (" +
                    "[recordId]  INT          IDENTITY (1, 1) NOT NULL," +
                    " [hostId]   INT          NOT NULL," +
                    " [deviceId] INT          NOT NULL," +
                    " PRIMARY KEY CLUSTERED ([recordId] ASC)" +
                    ");");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Delete()
        {
            // The lock is on this instance, so it orders calls made through the same
            // TableHostDevice but does not hold back other instances.
            lock (this)
            {
                try
                {
                    // Drops the whole table with all its links, not single rows, and Exist reports
                    // false until Create runs again.
                    dal.ExecuteNonQuery("drop table HostDevicesRel");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        public int AddRecord(RecordHostDevice d)
        {
            int id = 0;
            lock (this)
            {
                try
                {
                    // The insert and SCOPE_IDENTITY run as one batch, so the returned value is the
                    // id made by this insert; an insert given identity 12 returns 12, which is
                    // also written back into d.
                    id = int.Parse(dal.ExecuteScaler("INSERT INTO HostDevicesRel (hostId,deviceId) VALUES (" + d.HostId + "," + d.DeviceId + ");SELECT SCOPE_IDENTITY();").ToString());
                    d.RecordId = id;
                }
                catch (Exception e)
                {
                    throw e;
                }
                return id;
            }
        }

        public void DeleteRecord(int d)
        {
            lock(this)
            {
                try
                {
                    dal.ExecuteNonQuery("DELETE FROM HostDevicesRel WHERE recordId=" + d+";");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        public void DeleteRecordByDeviceId(int deviceId)
        {
            lock (this)
            {
                try
                {
                    // Removes every link for the device, whichever host holds it.
                    dal.ExecuteNonQuery("DELETE FROM HostDevicesRel WHERE deviceId=" + deviceId + ";");
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public RecordHostDevice GetRecord(int d)
        {
            DataTable reader = null;
            lock(this)
            {
                reader = null;
                try
                {
                    reader = dal.ExecuteReader("SELECT recordId,hostId,deviceId FROM HostDevicesRel WHERE recordId=" + d + ";");
                }
                catch (Exception e)
                {
                    reader = null;
		            Logger.getInstance().Error(-1,"HostDevice table","Database read error",e.Message);
                }
                // A read error leaves reader null and gives null, as do zero or several matching
                // rows, a row without three columns, or a parsed record id below zero.
                if (reader == null || reader.Rows == null ) return null;
                if (reader.Rows.Count != 1) return null;
                if (reader.Rows[0].ItemArray.Length != 3) return null;
                RecordHostDevice record = new RecordHostDevice(reader.Rows[0]);
                if (record.RecordId > -1)
                    return record;
                return null;
            }       
        }

        public int GetHostId(int d)
        {
            lock(this)
            {
                int id = -1;
                try
                {
                    // Any exception from the query or from parsing its result is logged and yields
                    // -1, so -1 means either no readable host or a failed read.
                    id = int.Parse(dal.ExecuteScaler("SELECT hostId FROM HostDevicesRel WHERE deviceId=" + d+";").ToString());
                }
		        catch (System.Threading.ThreadAbortException) { throw; }
                catch (Exception e)
                {
                    id = -1;
		            Logger.getInstance().Error(-1,"HostDevice table","Database read error",e.Message);
                }
                return id;
            }
        }

        public List<RecordHostDevice> GetRecords(int d)
        {
            List<RecordHostDevice> list=new List<RecordHostDevice>();
            lock(this)
            {
                DataTable reader = null;
                try
                {
                    // Fetches every link owned by host d, and a failed read is logged and gives an
                    // empty list, the same as a host with no devices.
                    reader = dal.ExecuteReader("SELECT recordId,hostId,deviceId FROM HostDevicesRel as hdr where hdr.hostId=" + d + ";");
                }
		        catch (System.Threading.ThreadAbortException) { throw; }
                catch (Exception e)
                {
		            Logger.getInstance().Error(-1,"HostDevice table","Database read error",e.Message);
		            reader = null;
                }
                if (reader != null && reader.Rows != null)
                {
                    for (int n = 0; n < reader.Rows.Count; n++)
                    {
                        if (reader.Rows[n].ItemArray.Length == 3)
                        {
                            RecordHostDevice record = new RecordHostDevice(reader.Rows[n]);
                            // Rows whose parsed record id is negative are skipped, not returned.
                            if (record.RecordId > -1)
                                list.Add(record);
                        }
                    }       
                }
                
            }
            return list;
        }

        public int GetRecordCount(int d)
        {
            lock(this)
            {
                int result = 0;
                try{
                    // The placeholder is filled by text replacement, so d = 7 gives "...where
                    // deviceId=7;", and a failed read is logged and counts as 0.
                    result=int.Parse(dal.ExecuteScaler("SELECT count(recordId) FROM HostDevicesRel where deviceId=?;".Replace("?",d.ToString())).ToString());
                }
		        catch (System.Threading.ThreadAbortException) { throw; }
                catch (Exception e)
                {
                    result = 0;
		            Logger.getInstance().Error(-1,"HostDevice table","Database read error",e.Message);
                }
                return result;
            }
        }

        public List<RecordHostDevice> GetAllRecords()
        {
            List<RecordHostDevice> list=new List<RecordHostDevice>();
            lock(this)
            {
                DataTable reader = null;
                try
                {
                    reader = dal.ExecuteReader("SELECT recordId,hostId,deviceId FROM HostDevicesRel;");
                }
		        catch (System.Threading.ThreadAbortException) { throw; }
                catch (Exception e) {
		            Logger.getInstance().Error(-1,"HostDevice table","Database read error",e.Message);
                    reader = null; 
                }
                if (reader != null && reader.Rows != null) {
                    for (int n = 0; n < reader.Rows.Count; n++)
                    {
                        // Uses the same column-count and record-id filters as GetRecords, but over
                        // the whole table.
                        if (reader.Rows[n].ItemArray.Length == 3)
                        {
                            RecordHostDevice record = new RecordHostDevice(reader.Rows[n]);
                            if (record.RecordId > -1)
                                list.Add(record);
                        }
                    }
                }
            }
            return list;
        }

        public void UpdateRecord(RecordHostDevice d)
        {
            lock(this)
            {
                try
                {
                    // Rewrites both ids of the row matching d.RecordId; if no row has that id,
                    // nothing changes.
                    dal.ExecuteNonQuery("UPDATE HostDevicesRel SET hostId=" + d.HostId + ",deviceId=" + d.DeviceId + " WHERE recordId=" + d.RecordId + ";");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        public void TransferOwnership(int oldHost, int newHost)
        {
            lock(this)
            {
                try
                {
                    // Moves all devices of oldHost to newHost in one statement, leaving oldHost
                    // with no links.
                    dal.ExecuteNonQuery("UPDATE HostDevicesRel SET hostId=" + newHost + " WHERE hostId=" + oldHost + ";");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        public void TransferOwnership( int oldHost, int newHost,int deviceid)
        {
            lock(this)
            {
                try
                {
                    // Limits the move to one device, so other devices of oldHost stay with it.
                    dal.ExecuteNonQuery("UPDATE HostDevicesRel SET hostId=" + newHost + " WHERE hostId=" + oldHost +" and deviceId="+deviceid + ";");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

    }
}
