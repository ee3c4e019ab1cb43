/*
 * Manages the device_request SQL Server table, which maps a device number to a one-byte request
 * code. Each instance holds a DataAccessLayer built from the connection string named by d. Methods
 * that take ids or values format them straight into SQL text sent through that layer. Exist,
 * Create and Delete handle the table itself, while the record methods insert, read, update and
 * delete rows. Single-row and write methods rethrow database errors, but the list methods log them
 * and return whatever list they have built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// عملیات روی جدول درخواستها
    /// </summary>
    public class TableDeviceRequest
    {
        private DataAccessLayer dal;
        public TableDeviceRequest(string d)
        {
            // The connection string comes from the shared SettingDatabase instance, looked up by
            // the name d.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        public void SetDatabase(string d)
        {
            // Replaces the data access layer, so later calls run against the database named by d.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        /// <summary>
        /// بررسی وجود جدول
        /// </summary>
        public bool Exist()
        {
            object result = "";
            try
            {
                // OBJECT_ID yields NULL when no such object exists. The checks below treat both a
                // null result and one whose text is empty as absent.
                result = dal.ExecuteScaler(@"Select OBJECT_ID('device_request')");
            }
            catch(Exception ex)
            {
                throw ex;
            }
            if (result == null)
                return false;
            // Any object id counts as existing.
            if (result.ToString() != "")
                return true;
            return false;
        }
        /// <summary>
        /// ایجاد جدول
        /// </summary>
        public void Create()
        {
            try
            {
                // The id column is an identity whose new values start at 1 and rise by 1, so
                // AddRecord supplies only device and req.
                dal.ExecuteNonQuery(@"
CREATE TABLE [dbo].[device_request]
(
    [id]     INT          NOT NULL  IDENTITY (1, 1), 
    [device] INT          NOT NULL, 
    [req]    TINYINT      NOT NULL, 
    CONSTRAINT [PK_device_request] PRIMARY KEY([id])
)
");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// حذف جدول
        /// </summary>
        public void Delete()
        {
            lock (dal)
            {
                try
                {
                    // Drops the table together with all its rows. Running it when the table is
                    // absent fails, and that error is rethrown.
                    this.dal.ExecuteNonQuery(@"
DROP TABLE [dbo].[device_request]
");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// ایجاد رکورد جدید
        /// </summary>
        /// <param name="record">رکورد</param>
        /// <returns>شماره رکورد ایجاد شده</returns>
        public int AddRecord(RecordDeviceRequest record)
        {
            // Locking the instance serializes the record methods that share this object. Exist,
            // Create and the list methods run without this lock.
            lock (this)
            {
                int recordId = 0;
                try
                {
                    // The insert lists no columns, so its two values fill device and req in table
                    // order. scope_identity then returns the id created by this insert in the same
                    // batch, and that id is written back to the record.
                    recordId = int.Parse(dal.ExecuteScaler(@"insert into device_request values (" + record.DeviceId + "," + record.Request + @"); select scope_identity()").ToString());
                    record.RecordId = recordId;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return recordId;
            }
        }
        /// <summary>
        /// حذف رکورد با شماره
        /// </summary>
        /// <param name="id">شماره رکورد</param>
        public void DeleteRecord(int id)
        {
            lock (this)
            {
                try
                {
                    this.dal.ExecuteNonQuery(@"delete from device_request where id = " + id + @";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        public void DeleteRecordByDeviceId(int id)
        {
            lock (this)
            {
                try
                {
                    // Removes every request row for this device, not just one.
                    this.dal.ExecuteNonQuery(@"delete from device_request where device = " + id + @";");
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// دریافت رکورد بر اساس شماره
        /// </summary>
        /// <param name="id">شماره رکورد</param>
        /// <returns>رکورد</returns>
        public RecordDeviceRequest GetRecord(int id)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader(@"select id,device,req from device_request where id = " + id + @";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (dt == null)
                    return null;
                // Both zero matching rows and more than one count as not found, so null is
                // returned.
                if (dt.Rows.Count != 1)
                    return null;
                return new RecordDeviceRequest(dt.Rows[0]);
            }
        }
        /// <summary>
        /// دریافت رکورد بر اساس شماره دستگاه
        /// </summary>
        /// <param name="id">شماره دستگاه</param>
        /// <returns>رکورد</returns>
        public RecordDeviceRequest GetRecordByDeviceId(int id)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader(@"select id,device,req from device_request where device = " + id + @";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (dt == null)
                    return null;
                // If a device has more than one request row, this returns null rather than
                // choosing one of them.
                if (dt.Rows.Count != 1)
                    return null;
                return new RecordDeviceRequest(dt.Rows[0]);
            }
        }
        /// <summary>
        /// دریافت رکوردها به صورت صفحه ای
        /// </summary>
        /// <param name="perpage">تعداد رکورد در هر صفحه</param>
        /// <param name="page">شماره صفحه</param>
        /// <returns>رکوردها</returns>
        public List<RecordDeviceRequest> GetDevices(int perpage, int page)
        {
            var result = new List<RecordDeviceRequest>();
            DataTable dt = null;
            try
            {
                // Keyset paging: the inner query takes the first perpage * (page - 1) ids, and the
                // outer query returns the next perpage rows with a larger id. For perpage = 10 and
                // page = 3, it skips 20 ids and returns the 21st to 30th. Page 1 gives top 0, an
                // empty set, so isnull makes the floor 0.
                dt = dal.ExecuteReader(@"
select
    top " + perpage + @"
    id,device,req
from device_request where id > (select isnull(max(tmp.id),0) from (select top " + (perpage * (page - 1)) + @" id from device_request order by id) tmp)
order by id
;
");
                if (dt != null && dt.Rows != null)
                {
                    for (int index = 0; index < dt.Rows.Count; index++)
                    {
                        // Rows without exactly three columns are skipped, which matches the check
                        // in the RecordDeviceRequest constructor.
                        if (dt.Rows[index].ItemArray.Length == 3)
                            result.Add(new RecordDeviceRequest(dt.Rows[index]));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error is logged and the list built so far is returned. This includes a page
                // below 1, which makes the inner top count negative.
                Logger.getInstance().Error(-1, "TableDeviceRequest::GetDevices", "127", ex.Message);
            }
            return result;
        }
        
        /// <summary>
        /// دریافت شماره رکوردها به صورت صفحه ای
        /// </summary>
        /// <param name="perpage">تعداد رکورد در هر صفحه</param>
        /// <param name="page">شماره صفحه</param>
        /// <returns>شماره رکوردها</returns>
        public List<int> GetDeviceIds(int perpage, int page)
        {
            var result = new List<int>();
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader(@"
select
    top " + perpage + @"
    id
from device_request where id > (select isnull(max(tmp.id),0) from (select top " + (perpage * (page - 1)) + @" id from device_request order by id) tmp)
order by id
;
");
                if (dt != null && dt.Rows != null)
                {
                    for (int index = 0; index < dt.Rows.Count; index++)
                    {
                        if (dt.Rows[index].ItemArray.Length == 1)
                        {
                            int id = 0;
                            // An id that fails to parse stays 0 and, like any id not above 0, is
                            // left out.
                            int.TryParse(dt.Rows[index][0].ToString(), out id);
                            if (id > 0)
                                result.Add(id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "TableDeviceRequest::GetDevices", "127", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// دریافت اولین رکوردها
        /// </summary>
        /// <param name="perpage">تعداد رکورد</param>
        /// <returns>رکوردها</returns>
        public List<RecordDeviceRequest> GetDevices(int perpage)
        {
            var result = new List<RecordDeviceRequest>();
            DataTable dt = null;
            try
            {
                // Without a page number, this returns the first perpage rows by id, the same as
                // page 1 of the paged overload.
                dt = dal.ExecuteReader(@"
select
    top " + perpage + @"
    id,device,req
from device_request
order by id
;
");
                if (dt != null && dt.Rows != null)
                {
                    for (int index = 0; index < dt.Rows.Count; index++)
                    {
                        if (dt.Rows[index].ItemArray.Length == 3)
                            result.Add(new RecordDeviceRequest(dt.Rows[index]));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "TableDeviceRequest::GetDevices", "127", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// دریافت شماره اولین رکوردها
        /// </summary>
        /// <param name="perpage">تعداد رکورد</param>
        /// <returns>شماره رکوردها</returns>
        public List<int> GetDeviceIds(int perpage)
        {
            var result = new List<int>();
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader(@"
select
    top " + perpage + @"
    id
from device_request
order by id
;
");
                // Uses the same filtering as the paged overload: only one-column rows with a
                // positive parsed id are kept.
                if (dt != null && dt.Rows != null)
                {
                    for (int index = 0; index < dt.Rows.Count; index++)
                    {
                        if (dt.Rows[index].ItemArray.Length == 1)
                        {
                            int id = 0;
                            int.TryParse(dt.Rows[index][0].ToString(), out id);
                            if (id > 0)
                                result.Add(id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // All four list methods log under the same GetDevices label and code, so the log
                // does not tell them apart.
                Logger.getInstance().Error(-1, "TableDeviceRequest::GetDevices", "127", ex.Message);
            }
            return result;
        }
        /// <summary>
        /// بر زنی رکورد جدولر
        /// </summary>
        /// <param name="record">رکورد</param>
        public void UpdateRecord(RecordDeviceRequest record)
        {
            lock (this)
            {
                try
                {
                    // Matches on RecordId. A record built from device and request alone still has
                    // id 0, and since identity ids start at 1, it updates no row.
                    dal.ExecuteNonQuery(@"update device_request set device = " + record.DeviceId + ",req = " + record.Request + " where id = " + record.RecordId + @";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Writes the req column of the request row with this id.
        /// </summary>
        public void SetRequest(int id, byte req)
        {
            lock (this)
            {
                try
                {
                    // Only req changes and the device stays as stored. An unknown id changes
                    // nothing and raises no error.
                    dal.ExecuteNonQuery(@"update device_request set req = " + req + " where id = " + id + @";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns the req value of the row with this id, or 0 when the value does not parse as an
        /// integer.
        /// </summary>
        public int GetRequest(int id)
        {
            lock (this)
            {
                int result = 0;
                try
                {
                    // A missing row makes ExecuteScaler return null, and calling ToString on it
                    // throws, which is then rethrown. A DBNull req parses as 0.
                    int.TryParse(dal.ExecuteScaler(@"select req from device_request where id = " + id + @";").ToString(),out result);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return result;
            }
        }
    }
}
