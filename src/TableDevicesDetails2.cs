/*
 * Reads and writes the DevicesDetails2 table, which holds per-device access timing (interval,
 * start, last failed and last successful access, next access, active flag), through a replaceable
 * DataAccessLayer. Every SQL statement is built by string concatenation, with dates formatted by
 * SETTINGS.DBTIMEFORMAT and quoted, and rows come back as DataTables that RecordDeviceDetail2
 * turns into records. Rows are addressed by DeviceId, which the CREATE statement does not make
 * unique, so deletes and updates act on every row for that device. Most members lock on the
 * instance; Exist, Create and SetDatabase do not. Inserts and updates run only while
 * Constants.enableDatabaseAdd is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Tabella dettagli dei device relativamente agli accessi
    /// </summary>
    public class TableDevicesDetails2 : ITable
    {
        /// <summary>
        /// Data layer used by every query; SetDatabase replaces it, and each later call uses
        /// whichever instance is current at that moment.
        /// </summary>
        private DataAccessLayer dal;

        /// <summary>
        /// Costruttore - occorre inizializzare il datalayer
        /// </summary>
        public TableDevicesDetails2(string d) {
            // The connection string is looked up by the name d in the SettingDatabase singleton.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// A runtime viene cambiato il database perchè è scelto la prima volta dall'utente
        /// </summary>
        public void SetDatabase(string d) {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// Indica se la tabella esiste già oppure no
        /// </summary>
        /// <returns>true/false</returns>
        public bool Exist()
        {
            object result = "";

            try
            {
                // count(*) over information_schema.tables counts tables with this name across all
                // schemas visible to the connection.
                result = dal.ExecuteScaler(
                        "select count(*) from information_schema.tables where table_name='DevicesDetails2'");
            }
            catch (Exception ex) { throw ex; }

            // A count of 1 is the only result that yields true; null, 0 or any other count, such
            // as 2 from same-named tables in two schemas, gives false.
            if (result == null)
            {
                return false;
            }
            else if (result.ToString() == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creazione della tabella su database
        /// </summary>
        public void Create()
        {
            try
            {
                // Column order here matters because the readers test ItemArray.Length == 7,
                // which matches these seven columns.
                this.dal.ExecuteNonQuery(
                    "CREATE TABLE DevicesDetails2 " +
                    "(Interval int not null, " +
                    "StartTime datetime not null, " +
                    "LastFailedAccess datetime not null, " +
                    "LastSuccessAccess datetime not null, " +
                    "NextAccess datetime not null, " +
                    "DeviceId int not null, " +
                    "Active varchar(1) " +
                    ")");
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Cancellazione della tabella da database
        /// </summary>
        public void Delete()
        {
            // Locking on the instance serializes this drop with the locked reads and writes of
            // this same object, but not with other instances of the class.
            lock (this)
            {
                try
                {
                    this.dal.ExecuteNonQuery("drop table DevicesDetails2");
                }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// Aggiunta di un nuovo record al database
        /// </summary>
        /// <param name="d">Nuovo record</param>
        public void AddRecord(RecordDeviceDetail2 d)
        {
            // When the flag is false the insert is skipped silently: no row is written and no
            // exception is raised.
            if (Constants.enableDatabaseAdd == true)
            {
                lock (this)
                {
                    try
                    {
                        // Interval and DeviceId are written as bare numbers, the four dates as
                        // quoted DBTIMEFORMAT strings and Active as quoted text; the Active column
                        // is declared varchar(1).
                        this.dal.ExecuteNonQuery(
                            "INSERT INTO DevicesDetails2 " +
                            "(Interval, StartTime, LastFailedAccess, LastSuccessAccess, NextAccess, DeviceId, Active) "
                            + "VALUES (" + d.Interval + ",'" +
                            d.StartTime.ToString(SETTINGS.DBTIMEFORMAT) + "','" +
                            d.LastFailedAccess.ToString(SETTINGS.DBTIMEFORMAT) + "','" +
                            d.LastSuccessAccess.ToString(SETTINGS.DBTIMEFORMAT) + "','" +
                            d.NextAccess.ToString(SETTINGS.DBTIMEFORMAT) + "'," +
                            d.DeviceId + ",'" +
                            d.Active + "')");
                    }
                    catch (Exception ex) { throw ex; }
                }
            }
        }

        /// <summary>
        /// Cancella un record sulla base dell'id
        /// </summary>
        /// <param name="id">Chiave del record da cancellare</param>
        public void DeleteRecord(int id)
        {
            lock (this)
            {
                try
                {
                    // Removes every row with this DeviceId, not only one, since nothing in the
                    // table definition makes DeviceId unique.
                    this.dal.ExecuteNonQuery("DELETE FROM DevicesDetails2 WHERE DeviceId=" + id);
                }
                catch (Exception) { throw; }
            }
        }

        /// <summary>
        /// Fornisce il record relativo all'id passato come chiave
        /// </summary>
        /// <param name="recordId">Chiave del record</param>
        /// <returns>Record</returns>
        public RecordDeviceDetail2 GetRecord(int recordId)
        {
            DataTable dt = null;

            lock (this)
            {
                try
                {
                    dt = this.dal.ExecuteReader(
                        "SELECT * FROM DevicesDetails2 WHERE DeviceId=" + recordId);
                }
                catch (Exception ex) { throw ex; }

                RecordDeviceDetail2 ret = null;
                // Exactly one row is required: a device with two rows, or none, yields null, as
                // does a row whose column count differs from the seven created in Create.
                if (dt != null && dt.Rows != null && dt.Rows.Count == 1 && dt.Rows[0].ItemArray.Length == 7)
                {
                    ret = new RecordDeviceDetail2(dt.Rows[0]);
                }
                return ret;
            }
        }

        /// <summary>
        /// Fornisce i dettagli dei device nella data specificata
        /// </summary>
        /// <param name="d">Giorno</param>
        /// <returns>Lista dei dettagli</returns>
        public List<RecordDeviceDetail2> GetRecords(DateTime d)
        {
            // Returns every row whose StartTime is at or before d, ordered by DeviceId; with d at
            // 10:00, a row starting at 09:30 is included and one starting at 10:30 is not.
            List<RecordDeviceDetail2> records = new List<RecordDeviceDetail2>();
            DataTable dt = null;

            lock (this)
            {
                try
                {
                    dt = this.dal.ExecuteReader(
                        "SELECT * FROM DevicesDetails2 WHERE " +
                        "StartTime <='" + d.ToString(SETTINGS.DBTIMEFORMAT) + "'" +
                        " ORDER BY DeviceId");
                }
                catch (Exception ex) { throw ex; }

                // Query errors propagate to the caller here; null comes back only if the data
                // layer itself returns no table, while no matching rows gives an empty list.
                if (dt == null) return null;
                // Unlike the host-filtered overload and GetAllRecords(), rows are converted
                // without checking their column count.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    records.Add(new RecordDeviceDetail2(dt.Rows[i]));
                }
                return records;
            }
        }

        /// <summary>
        /// Fornisce tutti i dettagli dei device relativi alla data e al device specificato
        /// </summary>
        /// <param name="d">Data</param>
        /// <param name="id">Host id</param>
        /// <returns>Lista dei dettagli</returns>
        public List<RecordDeviceDetail2> GetRecords(DateTime d, int id)
        {
            List<RecordDeviceDetail2> records = new List<RecordDeviceDetail2>();
            DataTable dt = null;

            lock (this)
            {
                try
                {
                    // id is a host id: the subquery on HostDevicesRel picks that host's devices,
                    // and only rows whose NextAccess is at or before d, that is already due, are
                    // returned.
                    dt = this.dal.ExecuteReader(
                        "SELECT * FROM DevicesDetails2 WHERE " +
                        "(NextAccess <='" + d.ToString(SETTINGS.DBTIMEFORMAT) + "') " +
                        "AND DeviceId IN (SELECT deviceId FROM HostDevicesRel WHERE hostId=" + id + ") ORDER BY DeviceId");
                }
                catch (System.Threading.ThreadAbortException) { throw; }
                catch (Exception ex) 
                {
                    // Errors other than thread abort are logged and turned into a null result, so
                    // callers see null for a failed query and an empty list when nothing matched.
                    dt = null;
                    Logger.getInstance().Error(-1, "TableDevicesDetails2.cs GetRecords()", "Exception", ex.Message);
                }

                if (dt == null || dt.Rows == null) return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Rows whose column count differs from the seven created in Create are
                    // silently skipped.
                    if (dt.Rows[i].ItemArray.Length == 7)
                        records.Add(new RecordDeviceDetail2(dt.Rows[i]));
                }
                return records;
            }
        }

        /// <summary>
        /// Fornisce tutti i record presenti nella tabella
        /// </summary>
        /// <returns>Lista dei record</returns>
        public List<RecordDeviceDetail2> GetAllRecords()
        {
            List<RecordDeviceDetail2> records = new List<RecordDeviceDetail2>();
            DataTable dt = null;

            lock (this)
            {
                try
                {
                    // Returns the whole table ordered by DeviceId, using the same
                    // log-and-return-null handling as the host-filtered GetRecords.
                    dt = this.dal.ExecuteReader(
                        "SELECT * FROM DevicesDetails2 "+
                        "ORDER BY DeviceId ASC");
                }
                catch (System.Threading.ThreadAbortException) { throw; }
                catch (Exception ex) 
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "TableDevicesDetails2.cs GetAllRecords()", "Exception", ex.Message);
                }

                if (dt == null) return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Same seven-column filter as above; rows of any other width are left out of
                    // the list.
                    if (dt.Rows[i].ItemArray.Length == 7)
                        records.Add(new RecordDeviceDetail2(dt.Rows[i]));
                }
                return records;
            }
        }

        /// <summary>
        /// Fornisce tutti i record presenti nella tabella relativi al device specificato
        /// </summary>
        /// <param name="id">Device Id</param>
        /// <returns>Lista dei record</returns>
        public List<RecordDeviceDetail2> GetAllRecords(int id)
        {
            List<RecordDeviceDetail2> records = new List<RecordDeviceDetail2>();
            DataTable dt = null;

            lock (this)
            {
                try
                {
                    // Returns every row for this DeviceId, whereas GetRecord returns null when
                    // there is more than one; exceptions propagate and no column count is checked.
                    dt = this.dal.ExecuteReader(
                        "SELECT * FROM DevicesDetails2 WHERE DeviceId=" + id);
                }
                catch (Exception ex) { throw ex; }

                if (dt == null) return null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    records.Add(new RecordDeviceDetail2(dt.Rows[i]));
                }
                return records;
            }
        }

        /// <summary>
        /// Overwrites every column except DeviceId on all rows matching d.DeviceId; when no row
        /// matches, nothing is changed and no row is inserted. It is gated by the same flag as
        /// AddRecord and does nothing while that flag is false.
        /// </summary>
        public void UpdateRecord(RecordDeviceDetail2 d)
        {
            if (Constants.enableDatabaseAdd == true)
            {
                lock (this)
                {
                    try
                    {
                        this.dal.ExecuteNonQuery(
                            "UPDATE DevicesDetails2 " +
                            "SET Interval=" + d.Interval + ", StartTime='" +
                            d.StartTime.ToString(SETTINGS.DBTIMEFORMAT) + "' , LastFailedAccess='" +
                            d.LastFailedAccess.ToString(SETTINGS.DBTIMEFORMAT) + "' , LastSuccessAccess='" +
                            d.LastSuccessAccess.ToString(SETTINGS.DBTIMEFORMAT) + "' , NextAccess='" +
                            d.NextAccess.ToString(SETTINGS.DBTIMEFORMAT) + "' ,Active='" + d.Active +
                            "' WHERE DeviceId=" + d.DeviceId );
                    }
                    catch (Exception ex) { throw ex; }
                }
            }
        }

    }
}
