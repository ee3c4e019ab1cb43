/*
 * Manages one device's SQL Server database for the 1.2 schema. It checks, creates, drops, backs up
 * and restores the database named by the current RecordDeviceDatabaseFile, and holds one wrapper
 * object per table, each bound to that database name. SetDatabase builds the wrappers and must run
 * before any table property or CreateTables is used; the constructor calls it. The statements
 * issued here name the database explicitly or run against master, so they do not depend on the
 * connection's current database. CheckAndUpdateVersion reads the schema level from the table count
 * and from a column in the details-0 table, then upgrades older databases one step at a time.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    public class DatabaseDeviceV12 : IDatabaseDevice
    {
        /// <summary>
        /// One connection helper, created in the constructor from the shared settings, runs every
        /// SQL statement this class issues itself; the table wrappers are built from the database
        /// name only.
        /// </summary>
        private DataAccessLayer         _dal;
        /// <summary>
        /// Current database file record: DatabaseName targets every statement and wrapper, and
        /// DeviceId selects this device in the master database.
        /// </summary>
        private RecordDeviceDatabaseFile         _rddf;
                                                    
        /// <summary>
        /// SetDatabase replaces the thirteen wrappers below together, and CreateTables creates them
        /// in this order; thirteen is the table count isVersion1_1 expects.
        /// </summary>
        private TableDevicesDetails0    _tableDevicesDetails0;
        private TableDevicesDetails1    _tableDevicesDetails1;
        private TableDevicesDetails2    _tableDevicesDetails2;
        private TableDevicesDetails3    _tableDevicesDetails3;
        
        private TableMeasurementsV12         _tableMeasuremnets;
        private TableEnergiesV12             _tableEnergies;

        private TableSteps1V12          _tableSteps1;
        private TableSteps2V12          _tableSteps2;

        private TableParametersV12         _tableParameters;


        private TablePhaseAlarmsV12        _tablePhaseAlarms;
        private TableGlobalAlarmsV12       _tableGlobalAlarms;

        private TableLastEnergiesV12       _tableLastEnergies;
        private TableCurrentValuesV12      _tableCurrentValues;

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

        public TableMeasurementsV12 tableMeasuremnets
        {
            get { return _tableMeasuremnets; }
        }

        public ITableMeasurements tableMeasurementsX
        {
            get { return _tableMeasuremnets; }
        }

        public ITableEnergies tableEnergies
        {
            get { return _tableEnergies; }
        }

        public TableSteps1V12 tableSteps1
        {
            get { return _tableSteps1; }
        }

        public TableSteps2V12 tableSteps2
        {
            get { return _tableSteps2; }
        }

        public TableParametersV12 tableParameters
        {
            get { return _tableParameters; }
        }

        public ITablePhaseAlarms tablePhaseAlarms
        {
            get { return _tablePhaseAlarms; }
        }

        public ITableGlobalAlarms tableGlobalAlarms
        {
            get { return _tableGlobalAlarms; }
        }

        public TableLastEnergiesV12 tableLastEnergies
        {
            get { return _tableLastEnergies; }
        }

        public TableCurrentValuesV12 tableCurrentValues
        {
            get { return _tableCurrentValues; }
        }

        //***************************
        //Metodi
        //***************************

        private static string QuoteIdentifier(string name)
        {
            // Wraps a name in square brackets and doubles any closing bracket, so Dev]01 becomes
            // [Dev]]01]; null gives [].
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes for use inside a quoted T-SQL literal, so a'b becomes a''b;
            // null becomes an empty string.
            return (value ?? "").Replace("'", "''");
        }

        public bool Exist()
        {
            object databaseName = "";
            try
            {
                // Queries the server catalogue, so the check works whether or not the device
                // database exists; a null result counts as absent.
                databaseName = _dal.ExecuteScaler(@"SELECT name FROM master.dbo.sysdatabases WHERE name = N'" + EscapeLiteral(_rddf.DatabaseName) + @"'");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            if (databaseName == null)
                return false;

            // The string comparison is exact and case-sensitive, so a catalogue row whose name
            // differs from DatabaseName only in letter case gives false.
            if (databaseName.ToString() == _rddf.DatabaseName)
                return true;
            else
                return false;
        }

        public void Create()
        {
            try
            {
                _dal.ExecuteNonQuery(@"CREATE DATABASE " + QuoteIdentifier(_rddf.DatabaseName) + @"");
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public void Delete()
        {
            if (Debug.DebugMode)
                return;

            try
            {
                // Pools are cleared, and SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects other
                // sessions, because DROP DATABASE fails while the database is in use; the drop
                // runs from master for the same reason.
                _dal.ClearAllPools();

                _dal.ExecuteNonQuery(@"ALTER DATABASE " + QuoteIdentifier(_rddf.DatabaseName) + @" SET SINGLE_USER WITH ROLLBACK IMMEDIATE;");

                _dal.ExecuteNonQuery(@"USE master; DROP DATABASE " + QuoteIdentifier(_rddf.DatabaseName) + @"");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void CreateTables()
        {
            if (Debug.DebugMode)
                return;
            
            try
            {
                // Creates all thirteen tables in the current record's database; any failure is
                // rethrown, and tables created before it stay in place.
                _tableDevicesDetails0.Create();
                _tableDevicesDetails1.Create();
                _tableDevicesDetails2.Create();
                _tableDevicesDetails3.Create();

                _tableMeasuremnets.Create();
                _tableEnergies.Create();

                _tableSteps1.Create();
                _tableSteps2.Create();
                _tableParameters.Create();
                
                _tablePhaseAlarms.Create();
                _tableGlobalAlarms.Create();

                _tableLastEnergies.Create();
                
                _tableCurrentValues.Create();

                // Looks in the master database for this device's file of the previous calendar
                // year by the clock, so a call in year N looks for year N-1.
                RecordDeviceDatabaseFile rddf = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_rddf.DeviceId, DateTime.Now.Year - 1);

                if (rddf != null)
                {
                    TableEnergiesV12 tableEnergies = new TableEnergiesV12(rddf.DatabaseName);
                    TableLastEnergiesV12 tableLastEnergies = new TableLastEnergiesV12(rddf.DatabaseName);

                    RecordEnergiesV12 reo = (RecordEnergiesV12)tableEnergies.GetLastRecord();

                    RecordLastEnergiesV12 rloo = tableLastEnergies.GetRecord();

                    // Copies only when both the last energy record and the last-energies record
                    // were found, carrying them into the new file's energy and last-energies
                    // tables.
                    if (reo != null && rloo != null)
                    {
                        _tableEnergies.AddRecord(reo);
                        _tableLastEnergies.AddRecord(rloo);
                    }
                }
            }
            catch (Exception ecx)
            {
                throw ecx;
            }
        }

        public List<string> GetAllTableNames()
        {
            List<string> _lTable = new List<string>();
            DataTable _dt = null;
            try
            {
                // The three-part name makes the list come from the device database whatever the
                // connection's current database is; the BASE TABLE filter leaves out views.
                _dt = _dal.ExecuteReader(@"SELECT Table_Name FROM " + QuoteIdentifier(_rddf.DatabaseName) + @".INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE'");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            if (_dt == null)
                return null;

            for (Int32 i = 0; i < _dt.Rows.Count; i++)
            {
                _lTable.Add(_dt.Rows[i][0].ToString());
            }

            return _lTable;
        }

        public DatabaseDeviceV12(RecordDeviceDatabaseFile rddf)
        {
            // The connection string is built once here and kept when SetDatabase later switches to
            // another database file.
            _dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(null));
            SetDatabase(rddf);
        }

        public void SetDatabase(RecordDeviceDatabaseFile rddf)
        {
            if (Debug.DebugMode)
                return;

            // In debug mode nothing below runs, so _rddf and every table field keep their previous
            // values, which are null on first construction.
            _rddf = rddf;

            _rddf = rddf;

            // Each wrapper is replaced by a new one bound to the new name; objects fetched earlier
            // through the properties still refer to the old database.
            _tableDevicesDetails0   = new TableDevicesDetails0  (_rddf.DatabaseName);
            _tableDevicesDetails1   = new TableDevicesDetails1  (_rddf.DatabaseName);
            _tableDevicesDetails2   = new TableDevicesDetails2  (_rddf.DatabaseName);
            _tableDevicesDetails3   = new TableDevicesDetails3  (_rddf.DatabaseName);

            _tableMeasuremnets      = new TableMeasurementsV12       (_rddf.DatabaseName);
            _tableEnergies          = new TableEnergiesV12           (_rddf.DatabaseName);

            _tableSteps1            = new TableSteps1V12        (_rddf.DatabaseName);
            _tableSteps2            = new TableSteps2V12        (_rddf.DatabaseName);

            _tableParameters        = new TableParametersV12       (_rddf.DatabaseName);
            

            _tablePhaseAlarms       = new TablePhaseAlarmsV12      (_rddf.DatabaseName);

            _tableGlobalAlarms      = new TableGlobalAlarmsV12     (_rddf.DatabaseName);

            _tableLastEnergies      = new TableLastEnergiesV12     (_rddf.DatabaseName);

            _tableCurrentValues     = new TableCurrentValuesV12     (_rddf.DatabaseName);
        }

        public bool Backup(string pathToDbPhysicalFile)
        {
            bool response = true;

            try
            {
                // The backup file name is the path followed directly by the database name, e.g.
                // D:\bak\ and Dev01 give D:\bak\Dev01, so the path must end with a separator;
                // Restore builds the same name. Any error makes the method return false.
                _dal.ExecuteNonQuery(@"BACKUP DATABASE " + QuoteIdentifier(_rddf.DatabaseName) + @" TO DISK = '" + EscapeLiteral(pathToDbPhysicalFile) + EscapeLiteral(_rddf.DatabaseName) + @"'");
            }
            catch
            {
                response = false;
            }

            return response;
        }

        public bool Restore(string pathToDbPhysicalFile)
        {
            bool response = true;
            bool setOffline = false;

            try
            {
                _dal.ClearAllPools();

                // An existing database is taken offline, rolling back open transactions, so the
                // restore can overwrite it; if the database does not exist, RESTORE creates it.
                if (Exist())
                {
                    _dal.ExecuteNonQuery(@"ALTER DATABASE " + QuoteIdentifier(_rddf.DatabaseName) + @" SET OFFLINE WITH ROLLBACK IMMEDIATE;");
                    setOffline = true;
                }

                // FILE = 1 takes the first backup set in the file, and REPLACE allows overwriting
                // the existing database.
                _dal.ExecuteNonQuery(@"RESTORE DATABASE " + QuoteIdentifier(_rddf.DatabaseName) + @" " +
                    "FROM DISK = '" + EscapeLiteral(pathToDbPhysicalFile) + EscapeLiteral(_rddf.DatabaseName) + @"' " +
                    "WITH FILE = 1, NOUNLOAD, REPLACE");

                _dal.ExecuteNonQuery(@"ALTER DATABASE " + QuoteIdentifier(_rddf.DatabaseName) + @" SET ONLINE;");
            }
            catch
            {
                response = false;

                // Only a database this call took offline is brought back online; if that attempt
                // fails it is ignored, and the result stays false.
                if (setOffline)
                {
                    try
                    {
                        _dal.ExecuteNonQuery(@"ALTER DATABASE " + QuoteIdentifier(_rddf.DatabaseName) + @" SET ONLINE;");
                    }
                    catch
                    {
                    }
                }
            }

            return response;
        }

        public ILastValues GetLastValues()
        {
            return new LastValuesV12(_rddf.DeviceId, this);
        }

        /// <summary>
        /// Metodo che permette di verificare se la versione del database del dispositivo è corretta ed eventualmente di aggiornarla.
        /// </summary>
        /// <returns></returns>
        public bool CheckAndUpdateVersion()
        {
            // isVersion1_2 writes an error log entry each time it returns false, so every database
            // below 1.2 leaves log entries here; it has no try block, so its exceptions reach the
            // caller.
            bool response = false;

            // Versions are tested newest first. A 1.0 database is taken through 1.1 to 1.2; each
            // step runs only if the previous one returned true.
            if (isVersion1_2())
                response = true;
            else if (isVersion1_1())
                response = convertVersionTo1_2();
            else
                response = convertVersionTo1_1() && convertVersionTo1_2();

            return response;
        }

        /// <summary>
        /// Metodo privato che permette di verificare se il database è di tipo 1.0.
        /// </summary>
        /// <returns></returns>
        private bool isVersion1_0()
        {
            bool response = false;

            try
            {
                List<string> listTable = GetAllTableNames();

                if (listTable != null)
                {
                    // A 1.0 database has exactly twelve base tables, one fewer than CreateTables
                    // makes; convertVersionTo1_1 adds the current-values table to reach thirteen.
                    // Any error counts as not 1.0.
                    if (listTable.Count == 12)
                        response = true;
                }
            }
            catch
            {
                response = false;
            }

            return response;
        }

        /// <summary>
        /// Metodo privato che permette di verificare se il database è di tipo 1.1.
        /// </summary>
        /// <returns></returns>
        private bool isVersion1_1()
        {
            bool response = false;

            try
            {
                List<string> listTable = GetAllTableNames();

                if (listTable != null)
                {
                    // Thirteen tables alone would also match a 1.2 database, which is why
                    // CheckAndUpdateVersion tests 1.2 first; the current-values table must also
                    // exist.
                    if (listTable.Count == 13 && tableCurrentValues.Exist())
                        response = true;
                }
            }
            catch
            {
                response = false;
            }

            return response;
        }

        /// <summary>
        /// Metodo privato che permette di convertire il database del dispositivo in versione 1.0 in versone 1.1.
        /// Il metodo controlla se il database risulta essere nel formato 1.0, in caso affermativo controlla se esiste
        /// la tabella dei valori esportati dalla CPA, se questo non esiste viene creata una nuova tabella all'interno del database
        /// del dispositivo.
        /// </summary>
        /// <returns></returns>
        private bool convertVersionTo1_1()
        {
            bool response = false;

            try
            {
                // A database whose table count is not twelve returns false here, and
                // CheckAndUpdateVersion then returns false without trying the 1.2 step; the table
                // is only created if it is missing.
                if (isVersion1_0())
                {
                    if (!tableCurrentValues.Exist())
                    {
                        tableCurrentValues.Create();
                    }

                    response = true;
                }
            }
            catch
            {
                response = false;
            }

            return response;
        }

        /// <summary>
        /// Metodo privato che permette di verificare se il database è di tipo 1.2.
        /// </summary>
        /// <returns></returns>
        private bool isVersion1_2()
        {
            bool response = false;

            if (tableDevicesDetails0.Exist())
            {
                // The schema counts as 1.2 only when the details-0 table exists and has the
                // ModbusVersion column; each failing case writes an error log entry.
                if (tableDevicesDetails0.GetAllColumnsName().Contains("ModbusVersion"))
                {
                    response = true;
                }
                else
                {
                    Logger.getInstance().Error(-1, "DatabaseDeviceV12.isVersion1_2", "", "Missing 'ModbusVersion' filed in 'DEV_DETAILS_DEV_0 table");
                }
            }
            else
            {
                Logger.getInstance().Error(-1, "DatabaseDeviceV12.isVersion1_2", "", string.Format("tableDevicesDetails0.Exist() return {0}", tableDevicesDetails0.Exist() ? "TRUE" : "FALSE"));
            }

            return response;
        }

        /// <summary>
        /// Metodo privato che permette di convertire il database del dispositivo in versione 1.1 in versone 1.2.
        /// Il metodo controlla se il database risulta essere nel formato 1.1.
        /// </summary>
        /// <returns></returns>
        private bool convertVersionTo1_2()
        {
            bool response = false;

            try
            {
                if (tableDevicesDetails0.Exist())
                {
                    // The column check makes this step run once. With the column already present,
                    // nothing is copied and the method returns true, even when an earlier call
                    // added the column but failed while copying. Without the details-0 table, the
                    // result is false.
                    if (!tableDevicesDetails0.GetAllColumnsName().Contains("ModbusVersion")) //prima di chiamare il metodo convert mi accorcio del exist della tabella
                    {
                        tableDevicesDetails0.AddModbusVersionColumn();
                        //inizializzo campo ModbusVersion per questo dispositivo
                        TableDevicesDetails0 tableDevicesDetails0Master = new TableDevicesDetails0(DatabaseDeviceMaster.getInstance().DatabaseName);
                        // The value comes from this device's row, looked up by DeviceId, in the
                        // master database's details-0 table; the device database's own row is read
                        // with key 1.
                        RecordDeviceDetail0 detail0Master = tableDevicesDetails0Master.GetRecord(_rddf.DeviceId);

                        RecordDeviceDetail0 detail0 = _tableDevicesDetails0.GetRecord(1);
                        detail0.ModbusVersion = detail0Master.ModbusVersion;
                        _tableDevicesDetails0.UpdateRecord(detail0);
                    }

                    response = true;
                }
            }
            catch
            {
                // Any exception, including a missing master or device row, yields false.
                response = false;
            }

            return response;
        }
    }
}
