using System;

namespace Norvavan.Tracking {
    /// <summary>
    /// Access to the Energies table of an M02 database, opened through the connection string for
    /// loc.
    /// </summary>
    internal class TableEnergiesM02:ITableEnergies {
        private DataAccessLayer dal;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableEnergiesM02(string loc) {
            dal = new DataAccessLayer(SettingDatabase.
                getInstance().ConnectionString(loc));
        }

        /// <summary>
        /// Set connection string to another database
        /// </summary>
        /// <param name="loc"></param>
        public void SetDatabase(string loc) {
            // Later calls go to the database for loc; the previous DataAccessLayer is simply
            // replaced.
            dal = new DataAccessLayer(SettingDatabase.
                getInstance().ConnectionString(loc));
        }

        /// <summary>
        /// Returns true if Energies table exists, false otherwise.
        /// </summary>
        /// <returns></returns>
        public bool Exist() {
            // The empty string only seeds the variable; it is always overwritten or the method
            // throws.
            object result="" ;
            try {
                result = dal.ExecuteScaler(DatabaseEnergiesM02.SELTABLEENERGIESEXIST);
            } catch (Exception e) {
                throw e;
            }
            // A null scalar means the table was not found. Any value other than
            // TABLEENERGIESEXISTS also counts as absent.
            if (result == null)
                return false;
            if (result.ToString() == DatabaseEnergiesM02.TABLEENERGIESEXISTS) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates new Energies table
        /// </summary>
        public void Create() {

        }

        /// <summary>
        /// Deletes Energies table
        /// </summary>
        public void Delete() {
            // The per-instance lock keeps two Delete calls on this object from overlapping.
            lock (this) {
                try {
                    dal.ExecuteNonQuery(DatabaseEnergiesM02.DROPTABLEENERGIES);
                } catch (Exception ex) {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns last record
        /// </summary>
        /// <returns>last record if exists, null otherwise</returns>
        public IRecordEnergies GetLastRecord() {
            IRecordEnergies record;
            lock (this) {
                record = null;
            }
            return record;
        }

        /// <summary>
        /// Returns the record at given datetime
        /// </summary>
        /// <param name="time"></param>
        /// <returns>record at given time, null otherwise</returns>
        public IRecordEnergies GetRecordX(DateTime time) {
            IRecordEnergies record;
            lock (this) {
                record = null;
            }
            return record;
        }
    }
}
