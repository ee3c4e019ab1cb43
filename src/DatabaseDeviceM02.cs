/*
 * Handles one device's database for the M02 device type with the same lifecycle operations as the
 * EA variant: existence check, create, drop, backup, restore, table listing and creation time, all
 * run through one DataAccessLayer with the database named in each statement. Only the four
 * device-detail table wrappers are built, in both the constructor and SetDatabase, and
 * CreateTables and DeleteTables act on those four alone. GetLastValues hands this object to
 * LastValuesM02, and CheckAndUpdateVersion reports the database as current without inspecting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace Norvavan.Tracking
{
    class DatabaseDeviceM02 : IDatabaseDevice
    {
        private DataAccessLayer dal;
        /// <summary>
        /// Record naming the device database; its DatabaseName goes into every query and every
        /// detail-table wrapper.
        /// </summary>
        private RecordDeviceDatabaseFile _rddf;

        private TableMeasurementsM02 _tableMeasurements;
        private TableEnergiesM02 _tableEnergies;

        private TableDevicesDetails0 _tableDevicesDetails0;
        private TableDevicesDetails1 _tableDevicesDetails1;
        private TableDevicesDetails2 _tableDevicesDetails2;
        private TableDevicesDetails3 _tableDevicesDetails3;

        private TablePhaseAlarmsM02 _tablePhaseAlarms;
        private TableGlobalAlarmsM02 _tableGlobalAlarms;

        public ITableMeasurements tableMeasurementsX
        {
            get { return _tableMeasurements; }
        }
        public ITableEnergies tableEnergies
        {
            get { return _tableEnergies; }
        }

        public TableDevicesDetails0 tableDevicesDetails0
        {
            get { return _tableDevicesDetails0; }
        }
        public TableDevicesDetails1 tableDevicesDetails1
        {
            get { return _tableDevicesDetails1; }
        }
        public TableDevicesDetails2 tableDevicesDetails2
        {
            get { return _tableDevicesDetails2; }
        }
        public TableDevicesDetails3 tableDevicesDetails3
        {
            get { return _tableDevicesDetails3; }
        }

        public ITablePhaseAlarms tablePhaseAlarms
        {
            get { return _tablePhaseAlarms; }
        }
        public ITableGlobalAlarms tableGlobalAlarms
        {
            get { return _tableGlobalAlarms; }
        }

        /// <summary>
        /// The connection comes from the shared settings and is kept for the object's life. The
        /// four detail wrappers are built here directly instead of through SetDatabase.
        /// </summary>
        public DatabaseDeviceM02(RecordDeviceDatabaseFile d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(null));
            _rddf = d;
            _tableDevicesDetails0 = new TableDevicesDetails0(_rddf.DatabaseName);
            _tableDevicesDetails1 = new TableDevicesDetails1(_rddf.DatabaseName);
            _tableDevicesDetails2 = new TableDevicesDetails2(_rddf.DatabaseName);
            _tableDevicesDetails3 = new TableDevicesDetails3(_rddf.DatabaseName);
        }

        /// <summary>
        /// Rebuilds only the record and the four detail wrappers. References taken earlier keep the
        /// wrappers for the previous name.
        /// </summary>
        public void SetDatabase(RecordDeviceDatabaseFile d)
        {
            _rddf = d;
            _tableDevicesDetails0 = new TableDevicesDetails0(_rddf.DatabaseName);
            _tableDevicesDetails1 = new TableDevicesDetails1(_rddf.DatabaseName);
            _tableDevicesDetails2 = new TableDevicesDetails2(_rddf.DatabaseName);
            _tableDevicesDetails3 = new TableDevicesDetails3(_rddf.DatabaseName);
        }

        /// <summary>
        /// Returns true only when the name read from sys.databases in master equals DatabaseName by
        /// ordinal string comparison. A null scalar counts as absent, and query errors are
        /// rethrown.
        /// </summary>
        public bool Exist()
        {
            object result = "";

            try
            {
                result = dal.ExecuteScaler("USE master SELECT name FROM sys.databases WHERE name LIKE '" + _rddf.DatabaseName + "'");
            }
            catch (Exception e)
            {
                throw e;
            }

            if (result == null)
            {
                return false;
            }

            if (result.ToString() == _rddf.DatabaseName)
            {
                return true;
            }
            return false;
        }

        public void Create()
        {
            try
            {
                // Creates only the empty database; CreateTables adds the four detail tables
                // afterwards.
                dal.ExecuteNonQuery("USE master CREATE DATABASE " + _rddf.DatabaseName + ";");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Delete()
        {
            try
            {
                // Clearing the pools first keeps idle pooled connections from this process from
                // holding the database during SINGLE_USER and DROP.
                dal.ClearAllPools();                                     // After backup
                dal.ExecuteNonQuery("USE master ALTER DATABASE [" + _rddf.DatabaseName + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;");   // Kill others connection
                dal.ExecuteNonQuery("USE master DROP DATABASE [" + _rddf.DatabaseName + "];");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void CreateTables()
        {
            try
            {
                // The four detail tables are created in order, and the first exception is
                // rethrown, leaving earlier tables in place.
                _tableDevicesDetails0.Create();
                _tableDevicesDetails1.Create();
                _tableDevicesDetails2.Create();
                _tableDevicesDetails3.Create();

                // Assume device is continued from last year
                RecordDeviceDatabaseFile x = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_rddf.DeviceId, DateTime.Now.Year - 1);
            }
            catch (Exception nm)
            {
                throw nm;
            }
        }

        public List<string> GetAllTableNames()
        {
            List<string> result = new List<string>();
            DataTable dt = null;
            try
            {
                // USE switches to the device database so that sys.Tables lists its tables. A null
                // reader result gives null, and a database with no tables gives an empty list.
                dt = dal.ExecuteReader("USE " + _rddf.DatabaseName + " SELECT name FROM sys.Tables;");
            }
            catch (Exception e)
            {
                throw e;
            }

            if (dt == null) { return null; }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                result.Add(dt.Rows[i][0].ToString());
            }

            return result;
        }

        public void DeleteTables()
        {
            try
            {
                // Drops the four detail tables; the first failure is rethrown and the rest are
                // skipped.
                _tableDevicesDetails0.Delete();
                _tableDevicesDetails1.Delete();
                _tableDevicesDetails2.Delete();
                _tableDevicesDetails3.Delete();

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DateTime GetCreateTime()
        {
            string time = "";
            try
            {
                // The database must exist, because a null scalar would make ToString throw. The
                // date is then parsed from its string form with the current culture.
                time = dal.ExecuteScaler("USE master SELECT create_date FROM sys.databases WHERE name = '" + _rddf.DatabaseName + "';").ToString();
            }
            catch (Exception e)
            {
                throw e;
            }

            return DateTime.Parse(time);
        }

        public bool Backup(string path)
        {
            bool result = true;

            try
            {
                // The target file is path + DatabaseName + ".bak", so path must end with a
                // separator. Quotes are doubled, a null path counts as empty, and any failure
                // returns false.
                dal.ExecuteNonQuery("BACKUP DATABASE " + _rddf.DatabaseName + " TO DISK = '" + (path ?? "").Replace("'", "''") + _rddf.DatabaseName + ".bak';");
            }
            catch
            {
                result = false;
            }

            return result;
        }

        public bool Restore(string path)
        {
            bool result = true;

            try
            {
                // Pools are cleared and an existing database is taken offline with ROLLBACK
                // IMMEDIATE, which drops open sessions before RESTORE reads the same file that
                // Backup writes.
                dal.ClearAllPools();                        // After backup
                if (Exist())
                {
                    dal.ExecuteNonQuery("USE master ALTER DATABASE [" + _rddf.DatabaseName + "] SET OFFLINE WITH ROLLBACK  IMMEDIATE;");        // Close all conection
                }

                dal.ExecuteNonQuery("RESTORE DATABASE " + _rddf.DatabaseName + " FROM DISK = '" + (path ?? "").Replace("'", "''") + _rddf.DatabaseName + ".bak';");
                dal.ExecuteNonQuery("USE master ALTER DATABASE [" + _rddf.DatabaseName + "] SET ONLINE;");     // Open database
            }
            catch
            {
                // Any failure, including one after the database went offline, yields false, and
                // the database is brought back online.
                result = false;
                try
                {
                    dal.ExecuteNonQuery("USE master ALTER DATABASE [" + _rddf.DatabaseName + "] SET ONLINE;");     // Open database
                }
                catch
                {
                }
            }

            return result;
        }

        public ILastValues GetLastValues()
        {
            // Each call builds a new LastValuesM02 for this device and passes this object to it.
            return new LastValuesM02(_rddf.DeviceId, this);
        }

        public bool CheckAndUpdateVersion()
        {
            // This type has no schema migration steps, so the version check returns true
            // unconditionally.
            return true;
        }
    }
}
