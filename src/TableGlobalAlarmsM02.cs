using System;
using System.Data;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Collegamento alla tabella GlobalAlarms del DB 1.1
    /// </summary>
    internal class TableGlobalAlarmsM02 : ITableGlobalAlarms, ITable
    {
        private DataAccessLayer dal;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="dbName">Nome del database</param>
        public TableGlobalAlarmsM02(string dbName)
        {
            // The connection string is resolved by database name from the shared settings
            // instance.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(dbName));
        }

        /// <summary>
        /// Verifica se la tabella esiste
        /// </summary>
        /// <returns>True se esiste</returns>
        public bool Exist()
        {
            // The result is overwritten by the scalar query. Only a result whose text is "1"
            // counts as existing.
            object data = "";
            try
            {
                data = dal.ExecuteScaler(dbGlobalAlarms.ExistTableStatement());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A null scalar, or any value other than "1", is reported as not existing.
            if (data == null)
            {
                return false;
            }
            else if (data.ToString() == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Crea la tabella
        /// </summary>
        public void Create()
        {

        }

        /// <summary>
        ///  Elimina la tabella
        /// </summary>
        public void Delete()
        {
            // Locks on this instance, so the drop does not run alongside other locked calls on the
            // same object.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery(dbGlobalAlarms.DropTableStatement());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Ritorna una lista di record
        /// </summary>
        /// <param name="StartTime">Data di partenza</param>
        /// <param name="StopTime">Data di fine</param>
        public List<IRecordGlobalAlarms> GetRecords(DateTime StartTime, DateTime StopTime)
        {
            lock (this)
            {
                // Always returns an empty list, whatever range is given.
                List<IRecordGlobalAlarms> records = new List<IRecordGlobalAlarms>();
                // non esiste più
                return records;
            }
        }

        /// <summary>
        /// Ritorna i record attivi
        /// </summary>
        /// <returns>Lista degli allarmi attivi</returns>
        public List<IRecordGlobalAlarms> GetActiveRecords()
        {
            // Always empty, so callers see no active alarms.
            List<IRecordGlobalAlarms> records = new List<IRecordGlobalAlarms>();
            // non esiste più
            return records;
        }

        /// <summary>
        /// Restituisce l'ultimo allarme
        /// </summary>
        public IRecordGlobalAlarms GetLastRecord()
        {
            // data is never assigned, so this method always returns null.
            DataTable data = null;
            // non esiste più
            if (data == null)
            {
                return null;
            }
            else
            {
                if (data.Rows.Count != 1)
                {
                    return null;
                }
                else
                {
                    return new RecordGlobalAlarmsEA(data.Rows[0]);
                }
            }
        }
    }
}
