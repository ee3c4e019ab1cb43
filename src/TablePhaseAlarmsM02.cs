/*
 * Gives the phase-alarm table interface for PhaseAlarms_M02. Exist and Delete run real queries
 * against that table name. Create issues no statement, and both readers return new empty lists
 * without querying the database.
 */
namespace Norvavan.Tracking
{
    using System;
    using System.Collections.Generic;

    internal class TablePhaseAlarmsM02 : ITablePhaseAlarms, ITable
    {
        private DataAccessLayer dal;

        #region Constructor and other methods

        public TablePhaseAlarmsM02(string databaseName)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(databaseName));
        }

        public bool Exist()
        {
            object result = "";
            try { result = dal.ExecuteScaler(@"SELECT CAST(CASE WHEN (SELECT Count(*) FROM sysobjects WHERE Name = N'PhaseAlarms_M02' AND Type = 'U') = 0 Then 'False' ELSE 'True' END AS varchar)"); }
            catch (Exception ex) { throw ex; }

            if (result == null) return false;
            if (result.ToString() == "True") return true;
            return false;
        }

        /// <summary>
        /// No SQL runs here, so Exist reports only whether a PhaseAlarms_M02 table was made by
        /// other means.
        /// </summary>
        public void Create()
        {
        }

        public void Delete()
        {
            lock (this)
            {
                try { dal.ExecuteNonQuery(@"if (SELECT Count(*) FROM sysobjects WHERE Name = N'PhaseAlarms_M02' AND Type = 'U') = 1 DROP Table [PhaseAlarms_M02]"); }
                catch (Exception ex) { throw ex; }
            }
        }

        /// <summary>
        /// The dates are not used, and the result is always a new empty list, never null.
        /// </summary>
        public List<IRecordPhaseAlarms> GetRecords(DateTime InitDate, DateTime EndDate)
        {
            lock (this)
            {
                 List<IRecordPhaseAlarms> lstResult = new List<IRecordPhaseAlarms>();
                 return lstResult;
            }
        }

        /// <summary>
        /// Returns an empty list without querying, and takes no lock.
        /// </summary>
        public List<IRecordPhaseAlarms> GetActiveRecords()
        {
            List<IRecordPhaseAlarms> lstResult = new List<IRecordPhaseAlarms>();
            return lstResult;
        }

        #endregion
    }
}
