/*
 * Keeps the links between email ids and device ids in a SQL Server table, one row per pair. Every
 * method except Exist and Create locks this instance, so those calls on one object run one at a
 * time. Links can be read as full records or as bare device ids, and deleted by record id, by
 * email or by device. GetRecords and GetDeviceIdList log their failures and return null or an
 * empty list, while the other methods rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    public class TableEmailDevice : ITable
    {
        private DataAccessLayer dal;

        public TableEmailDevice(String db_name)
        {
            // The connection string comes from the SettingDatabase singleton by name, and all
            // methods share this one data layer.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(db_name));
        }
        /// ------------------------------------------------------------------------------|-------
        /// Verifica a existencia da tabela
        /// 
        public bool Exist()
        {
            Object ret = "";
            try
            {
                // The query yields 'success' only when sys.tables lists tbEmailDevice. When it is
                // missing the result is null, which maps to false.
                ret = dal.ExecuteScaler(
                    "select 'success' from sys.tables where name = 'tbEmailDevice'"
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
        /// ------------------------------------------------------------------------------|-------
        /// Cria a tabela
        /// 
        public void Create()
        {
            try
            {
                // Both link columns are nullable ints with no uniqueness rule, so the same email
                // and device pair can be stored more than once.
                dal.ExecuteNonQuery(
                    "create table tbEmailDevice " +
                    "(RecordId int identity (1,1) not null, " + 
                    "EmailId int, " +
                    "DeviceId int) "
                    );
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// ------------------------------------------------------------------------------|-------
        /// Apaga a tabela
        /// 
        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery(
                        "drop table tbEmailDevice"
                        );
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        /// ------------------------------------------------------------------------------|-------
        /// Adiciona um registro.
        /// 
        public int AddRecord(RecordEmailDevice record)
        {
            // The lock is taken on the instance itself, so two TableEmailDevice objects do not
            // exclude each other.
            lock (this)
            {
                int recordId = 0;
                try
                {
                    // The ids are sent as quoted strings, for example '5', and SQL Server converts
                    // them into the int columns. scope_identity() in the same batch returns the id
                    // of this insert, which is parsed and written back to the record.
                    recordId = int.Parse(dal.ExecuteScaler(
                        "insert into tbEmailDevice " +
                        "(EmailId, DeviceId) values ('" +
                        record.EmailId.ToString() + "' ,'" + record.DeviceId.ToString() + "') " +
                        "select scope_identity()"
                        ).ToString());

                    record.RecordId = recordId;
                }
                catch (Exception)
                {
                    // A bare throw rethrows with the original stack trace.
                    throw;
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
                    dal.ExecuteNonQuery(
                        "delete from tbEmailDevice where RecordId = " + recordId + ""
                        );
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        /// ------------------------------------------------------------------------------|-------
        /// Deletar um registro com o codigo email
        /// 
        public void DeleteRecords(int emailId)
        {
            lock (this)
            {
                try
                {
                    // Removes every link of one email in a single statement. An email with no
                    // links deletes nothing and does not fail.
                    dal.ExecuteNonQuery(
                        "delete from tbEmailDevice where EmailId = " + emailId + ""
                        );
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// ------------------------------------------------------------------------------|-------
        /// Deletar os dispositivos envolvidos em email
        /// 
        public void DeleteRecordsByDeviceId(int deviceId)
        {
            lock (this)
            {
                try
                {
                    // Removes a device from every email that refers to it, not just from one
                    // email.
                    dal.ExecuteNonQuery(
                        "delete from tbEmailDevice where DeviceId = " + deviceId + ""
                        );
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// ------------------------------------------------------------------------------|-------
        /// Obtém um registro.
        /// 
        public RecordEmailDevice GetRecord(int recordId)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader(
                        "select * from tbEmailDevice where RecordId = " + recordId + ""
                        );
                }
                catch (Exception e)
                {
                    throw e;
                }

                if (dt == null)
                    return null;

                // Returns null for an unknown record id.
                if (dt.Rows.Count != 1)
                    return null;

                return new RecordEmailDevice(dt.Rows[0]);
            }
        }
        /// ------------------------------------------------------------------------------|-------
        /// Busca todos os registros de um email
        /// 
        public List<RecordEmailDevice> GetRecords(int emailId)
        {
            lock (this)
            {
                List<RecordEmailDevice> records = new List<RecordEmailDevice>();
                DataTable dt = null;
                try
                {
                    dt = 
                        dal.ExecuteReader(
                            "select * from tbEmailDevice where EmailId = " + emailId + ""
                            );
                }
                catch (System.Threading.ThreadAbortException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    // Other failures are logged and turned into a null result. Callers must treat
                    // null as a failed query and an empty list as an email with no devices.
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEmailDevice:GetRecord", "DataAccessLayer:ExecuteReader", e.Message);
                }

                if (dt == null)
                    return null;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only rows with exactly three columns are kept, matching RecordId, EmailId
                    // and DeviceId as Create defines them. Rows of any other shape are skipped
                    // without notice.
                    if (dt.Rows[i].ItemArray.Length == 3)
                    {
                        records.Add(new RecordEmailDevice(dt.Rows[i]));
                    }
                }
                return records;
            }
        }

        /// ---------------------------------------------------------------------------------------
        //  Busca o código dos dispositivos envolvidos com um e-mail
        // 
        public List<int> GetDeviceIdList(int emailId)  
        {
            lock (this)
            {
                List<int> listId = new List<int>();
                DataTable dt = null;
                try
                {
                    dt =
                        dal.ExecuteReader(
                            "select DeviceId from tbEmailDevice where EmailId = " + emailId + ""
                            );
                }
                catch (System.Threading.ThreadAbortException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "TableEmailDevice:GetRecord", "DataAccessLayer:ExecuteReader", e.Message);
                }

                // On failure this method returns an empty list, not null, so a failed query looks
                // the same as an email with no devices.
                if (dt != null && dt.Rows != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The query selects only DeviceId, so each row is expected to have exactly
                        // one column.
                        if (dt.Rows[i].ItemArray.Length == 1)
                        {
                            int value = 0;
                            // A NULL DeviceId converts to an empty string, so TryParse fails and
                            // leaves 0. That 0 is then skipped, as is a stored 0. Rows 7, NULL, 0,
                            // 12 give [7, 12], and duplicate ids are kept.
                            Int32.TryParse(dt.Rows[i][0].ToString(), out value);
                            if (value != 0)
                            {
                                listId.Add( value );
                            }
                        }
                    }
                }
                return listId;
                
            }
        }

        /// ---------------------------------------------------------------------------------------
        /// // Busca todos os registros
        /// 
        public List<RecordEmailDevice> GetAllRecords()
        {
            lock (this)
            {

                List<RecordEmailDevice> records = new List<RecordEmailDevice>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader(
                        "select * from tbEmailDevice"
                        );
                }
                catch (Exception e)
                {
                    throw e;
                }

                // Unlike GetRecords, this method rethrows failures and converts every row without
                // checking its column count.
                if (dt == null)
                    return null;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    records.Add(new RecordEmailDevice(dt.Rows[i]));
                }
                return records;

            }
        }

        

    }
}
