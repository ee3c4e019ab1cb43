/*
 * Manages one device's SQL Server database for the M01 device type. It holds table objects bound
 * to the database named in a device-database-file record, and it runs server-level statements for
 * existence, creation, dropping, backup and restore through a data access layer. The constructor
 * calls SetDatabase, which fills _rddf and the table fields that the other methods read. Database
 * names spliced into statements pass through SqlName, and text literals pass through SqlText. This
 * type has no phase or global alarm tables, so those properties return null, and Dispose releases
 * the table objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    class DatabaseDeviceM01 : IDatabaseDevice, IDisposable
    {
        #region VARIABLE

        private DataAccessLayer dal;
        /// <summary>
        /// Record naming the device and its database; most methods read DatabaseName or DeviceId
        /// from it.
        /// </summary>
        private RecordDeviceDatabaseFile _rddf = null;
        private TableInstantValuesM01 _tableInstantValues = null;
        private TableDemandValuesM01 _tableDemandValues = null;
        private TablePeakValuesM01 _tablePeakValues = null;
        private TableEnergiesM01 _tableEnergies = null;
        private TableLastEnergiesM01 _tableLastEnergies = null;
        private TableParametersM01 _tableParameters = null;
        private TableCurrentValuesM01 _tableCurrentValues = null;
        private TableDevicesDetails0 _tableDevicesDetails0 = null;
        private TableDevicesDetails1 _tableDevicesDetails1 = null;
        private TableDevicesDetails2 _tableDevicesDetails2 = null;
        private TableDevicesDetails3 _tableDevicesDetails3 = null;

        private bool disposed = false;        
        #endregion


        #region PROPERTY

        public TableInstantValuesM01 TableInstantValues
        {
            get { return this._tableInstantValues; }
        }
        public TableDemandValuesM01 TableDemandValues
        {
            get { return this._tableDemandValues; }
        }
        public TablePeakValuesM01 TablePeakValues
        {
            get { return this._tablePeakValues; }
        }
        /// <summary>
        /// Exposes the instant-values table as the generic measurements table.
        /// </summary>
        public ITableMeasurements tableMeasurementsX
        {
            get { return this._tableInstantValues; }
        }        
        public ITableEnergies tableEnergies
        {
            get { return this._tableEnergies; }
        }
        public TableLastEnergiesM01 TableLastEnergies
        {
            get { return this._tableLastEnergies; }
        }        
        public TableParametersM01 TableParameters
        {
            get { return this._tableParameters; }
        }
        public TableCurrentValuesM01 TableCurrentValues
        {
            get { return this._tableCurrentValues; }
        }
        public TableDevicesDetails0 tableDevicesDetails0
        {
            get { return this._tableDevicesDetails0; }
        }
        public TableDevicesDetails1 tableDevicesDetails1
        {
            get { return this._tableDevicesDetails1; }
        }
        public TableDevicesDetails2 tableDevicesDetails2
        {
            get { return this._tableDevicesDetails2; }
        }
        public TableDevicesDetails3 tableDevicesDetails3
        {
            get { return this._tableDevicesDetails3; }
        }        
        /// <summary>
        /// This device type has no phase-alarm table, so callers get null.
        /// </summary>
        public ITablePhaseAlarms tablePhaseAlarms
        {
            get { return null; }
        }
        public ITableGlobalAlarms tableGlobalAlarms
        {
            get { return null; }
        }
        #endregion


        #region METHOD

        /// <summary>
        /// Bracket-quotes an identifier and doubles any closing bracket inside it, so "a]b" becomes
        /// "[a]]b]"; a null name gives "[]".
        /// </summary>
        private static string SqlName(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Doubles single quotes for use inside a '...' literal, so it's becomes it''s; null gives
        /// an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        public DatabaseDeviceM01(RecordDeviceDatabaseFile rddf)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(null));
            SetDatabase(rddf);
        }

        public void SetDatabase(RecordDeviceDatabaseFile _rddf)
        {
            if (RunningFunctionController.IsRestrictExecute(RunningFunctionController.DATABASE_SET_DATABASE))
                return;

            // Rebinds every table object to this record's database name; calling it again switches
            // the instance to another database.
            this._rddf = _rddf;
            this._tableInstantValues = new TableInstantValuesM01(this._rddf.DatabaseName);
            this._tableDemandValues = new TableDemandValuesM01(this._rddf.DatabaseName);
            this._tablePeakValues = new TablePeakValuesM01(this._rddf.DatabaseName);
            this._tableEnergies = new TableEnergiesM01(this._rddf.DatabaseName);
            this._tableLastEnergies = new TableLastEnergiesM01(this._rddf.DatabaseName);
            this._tableParameters = new TableParametersM01(this._rddf.DatabaseName);
            this._tableDevicesDetails0 = new TableDevicesDetails0(this._rddf.DatabaseName);
            this._tableDevicesDetails1 = new TableDevicesDetails1(this._rddf.DatabaseName);
            this._tableDevicesDetails2 = new TableDevicesDetails2(this._rddf.DatabaseName);
            this._tableDevicesDetails3 = new TableDevicesDetails3(this._rddf.DatabaseName);
            this._tableCurrentValues = new TableCurrentValuesM01(this._rddf.DatabaseName);
        }

        public bool Exist()
        {

            object returnValue = "";

            try
            {
                // Returns the name when a row exists, or null when no database has that name.
                returnValue = dal.ExecuteScaler("select name from master.dbo.sysdatabases where name = '" + SqlText(this._rddf.DatabaseName) + "'");
            }
            catch (Exception exp)
            {
                throw exp;
            }

            if (returnValue == null)
            {
                return false;
            }
            else if (returnValue.ToString() == this._rddf.DatabaseName)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void Create()
        {
            try
            {
                // Creates an empty database; CreateTables adds the tables separately.
                dal.ExecuteNonQuery("create database " + SqlName(this._rddf.DatabaseName));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        public void Delete()
        {

            if (!RunningFunctionController.IsRestrictExecute(RunningFunctionController.DATABASE_DELETE_TABLES))
                return;

            try
            {
                // Pooled connections left open by this process would keep the database in use.
                // Clearing the pools and switching to single-user mode, which rolls back and
                // disconnects other sessions, lets the drop proceed.
                dal.ClearAllPools();
                dal.ExecuteNonQuery("alter database " + SqlName(this._rddf.DatabaseName) + " set single_user with rollback immediate");
                // The existence test makes the drop do nothing if the database is already gone.
                dal.ExecuteNonQuery("IF EXISTS(select * from sys.databases where name='" + SqlText(this._rddf.DatabaseName) + "') DROP DATABASE " + SqlName(this._rddf.DatabaseName));
            }
            catch (Exception)
            {
                throw;
            }
        }
        public void CreateTables()
        {
            if (RunningFunctionController.IsRestrictExecute(RunningFunctionController.DATABASE_CREATE_TABLES))
                return;
            
            try
            {
                this._tableInstantValues.Create();
                this._tableDemandValues.Create();
                this._tablePeakValues.Create();
                this._tableEnergies.Create();
                this._tableLastEnergies.Create();
                this._tableParameters.Create();
                this._tableDevicesDetails0.Create();
                this._tableDevicesDetails1.Create();
                this._tableDevicesDetails2.Create();
                this._tableDevicesDetails3.Create();
                this._tableCurrentValues.Create();

                // Copy last energies N to N-1
                RecordDeviceDatabaseFile lastSummary = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._rddf.DeviceId, DateTime.Now.Year - 1);

                if (lastSummary != null)
                {
                    TableEnergiesM01 tableEnergiesOld = new TableEnergiesM01(lastSummary.DatabaseName);
                    TableLastEnergiesM01 tableLastEnergiesOld = new TableLastEnergiesM01(lastSummary.DatabaseName);
                    RecordEnergiesM01 recordEnergiesOld = (RecordEnergiesM01)tableEnergiesOld.GetLastRecord();
                    RecordLastEnergiesM01 recordLastEnergiesOld = tableLastEnergiesOld.GetRecord();

                    // The previous year's last energies record and last-energies record are copied
                    // only when both exist, so the new database starts from the earlier totals.
                    // Otherwise the new tables stay empty.
                    if (recordEnergiesOld != null && recordLastEnergiesOld != null)
                    {
                        this._tableEnergies.AddRecord(recordEnergiesOld);
                        this._tableLastEnergies.AddRecord(recordLastEnergiesOld);
                    }
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        public List<string> GetAllTableNames()
        {
            List<string> tableNames = new List<string>();
            DataTable dt = null;

            try
            {
                // Lists user tables (xtype 'U') in this device's database, skipping the diagram
                // table.
                dt = dal.ExecuteReader("select name from " + SqlName(this._rddf.DatabaseName) + ".sys.sysobjects where xtype = 'U' and name != 'sysdiagrams'");
            }
            catch (Exception exp)
            {
                throw exp;
            }

            // A null table is returned as null, not as an empty list.
            if (dt == null)
            {
                return null;
            }
            else
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    tableNames.Add(dt.Rows[i][0].ToString());
                }
            }

            return tableNames;
        }
        public void DeleteTables()
        {
                       
            try
            {                
                this._tableInstantValues.Delete();
                this._tableDemandValues.Delete();
                this._tablePeakValues.Delete();
                this._tableEnergies.Delete();
                this._tableLastEnergies.Delete();
                this._tableParameters.Delete();                
                this._tableDevicesDetails0.Delete();
                this._tableDevicesDetails1.Delete();
                this._tableDevicesDetails2.Delete();
                this._tableDevicesDetails3.Delete();
                this._tableCurrentValues.Delete();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        public DateTime GetCreateTime()
        {
            string time = "";

            try
            {
                // Reads the creation date, converts it to text and parses it back, so both steps
                // use the current culture's date format.
                time = dal.ExecuteScaler("select create_date from master.sys.databases where name = '" + SqlText(this._rddf.DatabaseName) + "'").ToString();
            }
            catch (Exception exp)
            {
                throw exp;
            }

            return DateTime.Parse(time);
        }
        public bool Backup(string path)
        {
            bool check = true;

            try
            {
                // Writes one backup file named after the database into path, which must end with a
                // separator. The format option starts a new media set, replacing any earlier
                // backup in that file.
                dal.ExecuteNonQuery("backup database " + SqlName(this._rddf.DatabaseName) + " to disk = '" + SqlText(path + this._rddf.DatabaseName) + "' with format");
            }
            catch
            {
                // Any failure is reported as false rather than thrown, unlike most other methods
                // of this class.
                check = false;
            }

            return check;
        }
        public bool Restore(string path)
        {
            bool check = true;
            
            try
            {

                // Clears pooled connections first so this process holds no session on the database
                // being replaced.
                dal.ClearAllPools();

                // Single-user mode applies only to an existing database; a missing one is created
                // by the restore itself.
                if (this.Exist())
                {
                    dal.ExecuteNonQuery("alter database " + SqlName(this._rddf.DatabaseName) + " set single_user with rollback immediate");
                }
                // The replace option overwrites the existing database with the file's contents.
                dal.ExecuteNonQuery("restore database " + SqlName(this._rddf.DatabaseName) + " from disk = '" + SqlText(path + this._rddf.DatabaseName) + "' with replace");
                // Returns the database to normal multi-user access after the restore.
                dal.ExecuteNonQuery("alter database " + SqlName(this._rddf.DatabaseName) + " set multi_user with rollback immediate");
                
            }
            catch
            {
                check = false;
                // On failure it tries to reopen the database to other users. Any error here, such
                // as the database not existing, is ignored, so the method still returns false.
                try
                {
                    dal.ExecuteNonQuery("alter database " + SqlName(this._rddf.DatabaseName) + " set multi_user with rollback immediate");
                }
                catch
                {
                }
            }

            return check;
        }
        public ILastValues GetLastValues()
        {
            return new LastValuesM01(this._rddf.DeviceId, this); 
        }
        public bool CheckAndUpdateVersion()
        {
            // No version migration is done for this type; it reports success.
            return true;
        }
        #endregion


        #region FINALIZE
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The restricted check can skip disposal entirely. Managed table objects are released only
        /// when called from Dispose, not from the finalizer, and the disposed flag prevents a
        /// second pass.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            if (RunningFunctionController.IsRestrictExecute(RunningFunctionController.DATABASE_DISPOSE))
                return;
            
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (_tableInstantValues != null)
                        _tableInstantValues.Dispose();
                    if (_tableDemandValues != null)
                        _tableDemandValues.Dispose();
                    if (_tablePeakValues != null)
                        _tablePeakValues.Dispose();
                    if (_tableEnergies != null)
                        _tableEnergies.Dispose();
                    if (_tableLastEnergies != null)
                        _tableLastEnergies.Dispose();
                    if (_tableParameters != null)
                        _tableParameters.Dispose();
                    if (_tableCurrentValues != null)
                        _tableCurrentValues.Dispose();
                }

                disposed = true;
            }
        }
        /// <summary>
        /// The finalizer passes false, so table objects, which may already be finalized, are not
        /// touched.
        /// </summary>
        ~DatabaseDeviceM01()
        {
            this.Dispose(false);
        }
        #endregion
    }

    
}
