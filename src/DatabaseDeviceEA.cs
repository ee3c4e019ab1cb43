/*
 * Manages one device's SQL Server database for the EA device type: it checks whether the database
 * exists, creates, drops, backs up and restores it, and builds one wrapper object per table
 * covering measurements, energies, harmonics, device details, events and alarms. SetDatabase binds
 * every wrapper to the DatabaseName in a RecordDeviceDatabaseFile, and every other method reads
 * that same record, so it must run first; the constructor calls it. CreateTables builds a fresh
 * schema and then seeds the energy tables from the same device's database for the previous year.
 * CheckAndUpdateVersion works out the schema level from the table count, a column type, table
 * presence and column presence, then chains the convertVersionTo steps up to 1.5.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class DatabaseDeviceEA : IDatabaseDevice
    {
        // Interface Rule
        // Robust design:: Use try() catch(){} to catch unknown error
        // Error Handle:: Use if else to testing  possible error

        private DataAccessLayer dal;
        /// <summary>
        /// Record naming this device's database; its DatabaseName goes into every query and every
        /// table wrapper, and its DeviceId keys the previous-year and master-database lookups.
        /// </summary>
        private RecordDeviceDatabaseFile _rddf;

        /// <summary>
        /// Table wrappers are all rebuilt by SetDatabase against the current DatabaseName, and they
        /// are grouped here in the order CreateTables and DeleteTables use.
        /// </summary>
        private TableMeasurementsEA _tableMeasuremnets;
        private TableEnergiesEA _tableEnergies;
        private TableLastEnergiesEA _tableLastEnergies;
        private TableEnergies2EA _tableEnergies2;
        private TableParametersEA _tableParameters;
        private TableHarmonics1EA _tableHarmonics1;
        private TableHarmonics2EA _tableHarmonics2;

        private TableDevicesDetails0 _tableDevicesDetails0;        
        private TableDevicesDetails1 _tableDevicesDetails1;
        private TableDevicesDetails2 _tableDevicesDetails2;
        private TableDevicesDetails3 _tableDevicesDetails3;

        private TableCurrentValuesEA _tableCurrentValues;

        private TableEvent_1_2_RulesEA _tableEvent_1_2_Rules;
        private TableEvent_3_4_RulesEA _tableEvent_3_4_Rules;
        private TableEvents_1_2_EA _tableEvents_1_2_;
        private TableEvents_3_4_EA _tableEvents_3_4_;
        private TableEventChangesEA _tableEventChanges;

        private TablePhaseAlarmsEA _tablePhaseAlarms;
        private TableGlobalAlarmsEA _tableGlobalAlarms;
        private TableAlarmDefinitionEA _tableAlarmDefinition;

        /// <summary>
        /// Returns the same object as tableMeasurementsX: this property exposes the concrete EA
        /// type, and the other exposes it through ITableMeasurements.
        /// </summary>
        public TableMeasurementsEA tableMeasuremnets
        { get { return _tableMeasuremnets; } }
        public ITableMeasurements tableMeasurementsX
        {
            get { return _tableMeasuremnets; }
        }
        public ITableEnergies tableEnergies
        {
            get { return _tableEnergies; }
        }
        public TableEnergies2EA tableEnergies2
        {
            get { return _tableEnergies2; }
        }
        public TableLastEnergiesEA tableLastEnergies
        {
            get { return _tableLastEnergies; }
        }
        public TableParametersEA tableParameters
        { get { return _tableParameters; } }
        public TableHarmonics1EA tableHarmonics1
        { get { return _tableHarmonics1; } }
        public TableHarmonics2EA tableHarmonics2
        { get { return _tableHarmonics2; } }

        public ITablePhaseAlarms tablePhaseAlarms
        {
            get { return _tablePhaseAlarms; }
        }
        public ITableGlobalAlarms tableGlobalAlarms
        {
            get { return _tableGlobalAlarms; }
        }

        public TableDevicesDetails0 tableDevicesDetails0
        { get { return _tableDevicesDetails0; } }
        public TableDevicesDetails1 tableDevicesDetails1
        { get { return _tableDevicesDetails1; } }
        public TableDevicesDetails2 tableDevicesDetails2
        { get { return _tableDevicesDetails2; } }
        public TableDevicesDetails3 tableDevicesDetails3
        { get { return _tableDevicesDetails3; } }

        public TableCurrentValuesEA tableCurrentValues
        {
            get { return _tableCurrentValues; }
        }
        /// <summary>
        /// The event tables are reachable only inside the assembly, and the version checks use
        /// these properties.
        /// </summary>
        internal TableEvent_1_2_RulesEA tableEvent_1_2_Rules
        { get { return _tableEvent_1_2_Rules; } }
        internal TableEvent_3_4_RulesEA tableEvent_3_4_Rules
        { get { return _tableEvent_3_4_Rules; } }
        internal TableEvents_1_2_EA tableEvents_1_2_
        { get { return _tableEvents_1_2_; } }
        internal TableEvents_3_4_EA tableEvents_3_4_
        { get { return _tableEvents_3_4_; } }
        public TableAlarmDefinitionEA tableAlarmDefinition
        {
            get { return _tableAlarmDefinition; }
        }
        internal TableEventChangesEA tableEventChanges
        { get { return _tableEventChanges; } }
        
        /// <summary>
        /// The connection comes from the shared database settings and is never rebuilt afterwards.
        /// SetDatabase then creates the table wrappers, so the object can be used as soon as the
        /// constructor returns.
        /// </summary>
        public DatabaseDeviceEA(RecordDeviceDatabaseFile rddf)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(null));
            SetDatabase(rddf);
        }

        /// <summary>
        /// Replaces the record and every table wrapper. References taken from the properties before
        /// this call keep the wrappers built for the previous name. The dal connection stays the
        /// same, and the queries below pick their database with USE statements.
        /// </summary>
        public void SetDatabase(RecordDeviceDatabaseFile d)
        {
            _rddf = d;

            _tableMeasuremnets = new TableMeasurementsEA(_rddf.DatabaseName);
            _tableEnergies = new TableEnergiesEA(_rddf.DatabaseName);
            _tableLastEnergies = new TableLastEnergiesEA(_rddf.DatabaseName);
            _tableEnergies2 = new TableEnergies2EA(_rddf.DatabaseName);
            _tableParameters = new TableParametersEA(_rddf.DatabaseName);
            _tableHarmonics1 = new TableHarmonics1EA(_rddf.DatabaseName);
            _tableHarmonics2 = new TableHarmonics2EA(_rddf.DatabaseName);

            _tableDevicesDetails0 = new TableDevicesDetails0(_rddf.DatabaseName);
            _tableDevicesDetails1 = new TableDevicesDetails1(_rddf.DatabaseName);
            _tableDevicesDetails2 = new TableDevicesDetails2(_rddf.DatabaseName);
            _tableDevicesDetails3 = new TableDevicesDetails3(_rddf.DatabaseName);

            _tableCurrentValues = new TableCurrentValuesEA(_rddf.DatabaseName);

            _tableEvent_1_2_Rules = new TableEvent_1_2_RulesEA(_rddf.DatabaseName);
            _tableEvent_3_4_Rules = new TableEvent_3_4_RulesEA(_rddf.DatabaseName);
            _tableEvents_1_2_ = new TableEvents_1_2_EA(_rddf.DatabaseName);
            _tableEvents_3_4_ = new TableEvents_3_4_EA(_rddf.DatabaseName);
            _tableEventChanges = new TableEventChangesEA(_rddf.DatabaseName);

            _tablePhaseAlarms = new TablePhaseAlarmsEA(_rddf.DatabaseName);
            _tableGlobalAlarms = new TableGlobalAlarmsEA(_rddf.DatabaseName);
            _tableAlarmDefinition = new TableAlarmDefinitionEA(_rddf.DatabaseName);
        }

        /// <summary>
        /// Runs the query in master against sys.databases. It returns true only when the returned
        /// name equals DatabaseName under C#'s ordinal, case-sensitive string comparison, and a
        /// null scalar counts as absent. Query errors are rethrown to the caller.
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
                // Creates only the empty database. CreateTables must run afterwards to add the
                // schema.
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
                // Clearing the connection pools first keeps this process's idle pooled connections
                // from holding the database open during the drop. Any failure in the three steps
                // is rethrown.
                dal.ClearAllPools();                                     // After backup
                dal.ExecuteNonQuery("USE master ALTER DATABASE [" + _rddf.DatabaseName + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;");   // Kill others connection
                dal.ExecuteNonQuery("USE master DROP DATABASE [" + _rddf.DatabaseName + "];");
            }
            catch (Exception)
            {
                throw; 
            }
        }

        /// <summary>
        /// Expects an existing, empty database, as produced by Create. Each wrapper's Create runs
        /// in turn, and the first exception is rethrown, so tables created before it remain.
        /// </summary>
        public void CreateTables()
        {
            try
            {
                _tableMeasuremnets.Create();
                _tableEnergies.Create();
                _tableLastEnergies.Create();
                _tableEnergies2.Create();
                _tableParameters.Create();
                _tableHarmonics1.Create();
                _tableHarmonics2.Create();

                _tableDevicesDetails0.Create();
                _tableDevicesDetails1.Create();
                _tableDevicesDetails2.Create();
                _tableDevicesDetails3.Create();

                _tableCurrentValues.Create();

                _tableEvent_1_2_Rules.Create();
                _tableEvent_3_4_Rules.Create();
                _tableEvents_1_2_.Create();
                _tableEvents_3_4_.Create();
                _tableEventChanges.Create();

                _tablePhaseAlarms.Create();
                _tableGlobalAlarms.Create();
                _tableAlarmDefinition.Create();

                // Assume device is continued from last year
                RecordDeviceDatabaseFile x = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_rddf.DeviceId, DateTime.Now.Year - 1);
                TableEnergiesEA tab;
                TableLastEnergiesEA tab2;
                RecordEnergiesEA r;
                RecordLastEnergiesEA r2;
                // Seeding: when the master list has a database for this device for the previous
                // calendar year, the last Energies row and the LastEnergies row are read from it
                // and added here. A database created in year N therefore starts from the readings
                // left in year N-1; if no such database exists, both tables start empty.
                if (x != null)
                {
                    tab = new TableEnergiesEA(x.DatabaseName);
                    tab2 = new TableLastEnergiesEA(x.DatabaseName);
                    r = (RecordEnergiesEA)tab.GetLastRecord();
                    r2 = tab2.GetRecord();
                    // Nothing is copied unless both records were found.
                    if (r != null && r2 != null)
                    {
                        _tableEnergies.AddRecord(r);
                        _tableLastEnergies.AddRecord(r2);
                    }
                }

            }
            catch (Exception c)
            {
                throw c; 
            }
        }

        /// <summary>
        /// Switches to the device database with USE and lists every table in sys.Tables. The
        /// version checks rely on this count, so any extra table in the database changes which
        /// version is detected. It returns null when the reader gives null, and an empty list when
        /// the database has no tables.
        /// </summary>
        public List<string> GetAllTableNames()
        {
            List<string> result = new List<string>();
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("USE " + _rddf.DatabaseName + " SELECT name FROM sys.Tables;");
            }
            catch (Exception e)
            {
                throw e; 
            }

            if (dt == null ) { return null; }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Column 0 is the name column selected by the query.
                result.Add(dt.Rows[i][0].ToString());
            }

            return result;
        }

        /// <summary>
        /// Drops the same twenty tables in the order they are created. The first failure is
        /// rethrown and the remaining drops are skipped.
        /// </summary>
        public void DeleteTables()
        {
            try
            {
                _tableMeasuremnets.Delete();
                _tableEnergies.Delete();
                _tableLastEnergies.Delete();
                _tableEnergies2.Delete();
                _tableParameters.Delete();
                _tableHarmonics1.Delete();
                _tableHarmonics2.Delete();
                _tableDevicesDetails0.Delete();
                _tableDevicesDetails1.Delete();
                _tableDevicesDetails2.Delete();
                _tableDevicesDetails3.Delete();
                _tableCurrentValues.Delete();

                _tableEvent_1_2_Rules.Delete();
                _tableEvent_3_4_Rules.Delete();
                _tableEvents_1_2_.Delete();
                _tableEvents_3_4_.Delete();
                _tableEventChanges.Delete();

                _tablePhaseAlarms.Delete();
                _tableGlobalAlarms.Delete();
                _tableAlarmDefinition.Delete();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads create_date for this database from sys.databases in master. The database must
        /// exist, because a null scalar would make ToString throw before parsing.
        /// </summary>
        public DateTime GetCreateTime()
        {
            string time = "";
            try
            {
                time = dal.ExecuteScaler("USE master SELECT create_date FROM sys.databases WHERE name = '" + _rddf.DatabaseName + "';").ToString();
            }
            catch (Exception e)
            {
                throw e;
            }

            // The value goes through its string form, so DateTime.Parse reads it with the current
            // culture.
            return DateTime.Parse(time);
        }

        /// <summary>
        /// Writes a full backup to path + DatabaseName + ".bak", joined with no separator, so path
        /// must end with one; for example, path D:\bak\ with database Meter gives D:\bak\Meter.bak.
        /// Single quotes in path are doubled to keep the T-SQL literal closed, and a null path
        /// counts as empty. Unlike Create or Delete, any failure is reported as false instead of
        /// thrown.
        /// </summary>
        public bool Backup(string path)
        {
            bool result = true;

            try
            {
                dal.ExecuteNonQuery("BACKUP DATABASE " + _rddf.DatabaseName + " TO DISK = '" + (path ?? "").Replace("'", "''") + _rddf.DatabaseName + ".bak';");
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reads the file written by Backup, using the same path + name + .bak rule. The pools are
        /// cleared first, and if the database exists it is taken offline with ROLLBACK IMMEDIATE so
        /// that open sessions are dropped before RESTORE; a missing database is restored without
        /// that step.
        /// </summary>
        public bool Restore(string path)
        {
            bool result = true;

            try
            {
                dal.ClearAllPools();                        // After backup
                if (Exist())
                {
                    dal.ExecuteNonQuery("USE master ALTER DATABASE [" + _rddf.DatabaseName + "] SET OFFLINE WITH ROLLBACK  IMMEDIATE;");        // Close all conection
                }

                dal.ExecuteNonQuery("RESTORE DATABASE " + _rddf.DatabaseName + " FROM DISK = '" + (path ?? "").Replace("'", "''") + _rddf.DatabaseName + ".bak';");
                // If the restore fails, this line is skipped and the catch brings the database back online.
                dal.ExecuteNonQuery("USE master ALTER DATABASE [" + _rddf.DatabaseName + "] SET ONLINE;");     // Open database
            }
            catch
            {
                // Any failure returns false. The inner SET ONLINE attempt runs whatever step
                // failed, and its own error is ignored.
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

        /// <summary>
        /// Each call builds a new LastValuesEA for this device and passes this object to it.
        /// </summary>
        public ILastValues GetLastValues()
        {
            return new LastValuesEA(_rddf.DeviceId, this);
        }
        
        // return:: true = version update ok
        public bool CheckAndUpdateVersion()
        {
            // Probes from newest to oldest and stops at the first level that matches, then runs
            // every remaining conversion in order. Each step returns false on failure, and the
            // chain stops at the first false. Example: a database holding the 16 tables of 1.1
            // runs 1.2, then 1.3, then 1.4 and 1.5. The order matters because the 1.3 test, a
            // column type, also holds for 1.4 and 1.5 databases.
            bool result = false;

            // Find version currently
            if (isVersion1_5())
            {
                result = true;
                return result;
            }

            if (isVersion1_4())
            {
                // Update from version 1.4 to 1.5
                result = convertVersionTo1_5();
                return result;
            }

            // Reaching this check means no Energies2 table exists, so the 1.4 and 1.5 steps are needed.
            if (isVersion1_3())
            {
                // Update from version 1.3 to 1.5
                result = convertVersionTo1_4() && convertVersionTo1_5();
                return result;
            }

            if (isVersion1_2())
            {
                // Update from version 1.2 to 1.3
                result = convertVersionTo1_3();
                if (!result)
                {
                    return result;
                }

                // Continue from version 1.3 to 1.5
                result = convertVersionTo1_4() && convertVersionTo1_5();
                return result;
            }

            if (isVersion1_1())
            {
                // Update from version 1.1 to 1.2
                result = convertVersionTo1_2();
                if (result)
                {
                    // Continue from Version 1.2 to 1.3
                    result = convertVersionTo1_3();
                }
                if (!result)
                {
                    return result;
                }

                // Continue from version 1.3 to 1.5
                result = convertVersionTo1_4() && convertVersionTo1_5();
                return result;
            }

            // The 1.0 probe matches on a count of exactly 11 tables, so it sits after the 16-table
            // and 19-table probes.
            if (isVersion1_0())
            {
                // Update from version 1.0 to 1.1
                result = convertVersionTo1_1();
                if (result)
                {
                    // Continued from version 1.1 to 1.2
                    result = convertVersionTo1_2();
                }

                if (result)
                {
                    // Continue from Version 1.2 to 1.3
                    result = convertVersionTo1_3();
                }

                if (!result)
                {
                    return result;
                }

                // Continue from version 1.3 to 1.5
                result = convertVersionTo1_4() && convertVersionTo1_5();
                return result;
            }

            // Update from version 0 to 1.5

            // Update from Version  0 to 1.0
            result = convertVersionTo1_0();
            if (result)
            {
                // Update from version 1 to 1.1
                result = convertVersionTo1_1();
            }

            if (result)
            {
                // Continue from version 1.1 to 1.2
                result = convertVersionTo1_2();
            }

            if (result)
            {
                // Continue from Version 1.2 to 1.3
                result = convertVersionTo1_3();
            }

            if (result)
            {
                // The && short-circuits, so 1.5 runs only after 1.4 succeeded; the same holds in
                // every branch above.
                result = convertVersionTo1_4() && convertVersionTo1_5();
            }

            return result;
        }
        
        /// <summary>
        /// Matches on the count alone: exactly 11 tables, the number convertVersionTo1_0 creates.
        /// Any exception, including one rethrown by GetAllTableNames, yields false instead of
        /// propagating.
        /// </summary>
        private bool isVersion1_0()
        {
            bool result = false;

            try
            {
                List<string> tableNames = GetAllTableNames();

                // Version 1.0 is no: table EventRules_1_2, EventRules_3_4, Events_1_2, Events_3_4, EventChanges
                if (tableNames != null && tableNames.Count == 11)
                {
                    // Version 1.0
                    result = true;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }
        
        /// <summary>
        /// Creates only the missing tables among the 11 base tables, so running it again skips
        /// tables already present. The first exception ends the step with false and leaves the
        /// tables created so far in place.
        /// </summary>
        private bool convertVersionTo1_0()
        {
            bool result = false;

            try
            {
                if (!_tableMeasuremnets.Exist())
                {
                    _tableMeasuremnets.Create();
                }

                if (!_tableEnergies.Exist())
                {
                    _tableEnergies.Create();
                }

                if (!_tableLastEnergies.Exist())
                {
                    _tableLastEnergies.Create();
                }

                if (!_tableParameters.Exist())
                {
                    _tableParameters.Create();
                }

                if (!_tableHarmonics1.Exist())
                {
                    _tableHarmonics1.Create();
                }

                if (!_tableHarmonics2.Exist())
                {
                    _tableHarmonics2.Create();
                }

                if (!_tableDevicesDetails0.Exist())
                {
                    _tableDevicesDetails0.Create();
                }

                if (!_tableDevicesDetails1.Exist())
                {
                    _tableDevicesDetails1.Create();
                }

                if (!_tableDevicesDetails2.Exist())
                {
                    _tableDevicesDetails2.Create();
                }

                if (!_tableDevicesDetails3.Exist())
                {
                    _tableDevicesDetails3.Create();
                }

                if (!_tableCurrentValues.Exist())
                {
                    _tableCurrentValues.Create();
                }

                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 16 is the 11 base tables plus the five event tables, and each of those five must also
        /// exist by name.
        /// </summary>
        private bool isVersion1_1()
        {
            bool result = false;

            try
            {
                List<string> tableNames = GetAllTableNames();

                // Version 1.1 is no: table AlarmsDefinition, PhaseAlarms, GlobalAlarms
                if (tableNames != null 
                    && tableNames.Count == 16
                    && tableEvent_1_2_Rules.Exist()
                    && tableEvent_3_4_Rules.Exist()
                    && tableEvents_1_2_.Exist()
                    && tableEvents_3_4_.Exist()
                    && _tableEventChanges.Exist())
                {
                    // Version 1.1
                    result = true;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Adds any missing table among the five event tables, which takes a complete 1.0 database
        /// from 11 tables to 16.
        /// </summary>
        private bool convertVersionTo1_1()
        {
            bool result = false;

            try
            {
                if (!tableEvent_1_2_Rules.Exist())
                {
                    tableEvent_1_2_Rules.Create();
                }

                if (!tableEvent_3_4_Rules.Exist())
                {
                    tableEvent_3_4_Rules.Create();
                }

                if (!tableEvents_1_2_.Exist())
                {
                    tableEvents_1_2_.Create();
                }

                if (!tableEvents_3_4_.Exist())
                {
                    tableEvents_3_4_.Create();
                }

                if (!_tableEventChanges.Exist())
                {
                    _tableEventChanges.Create();
                }

                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        private bool isVersion1_2()
        {
            bool result = false;

            try
            {
                List<string> tableNames = GetAllTableNames();

                // 19 is the 16 tables of 1.1 plus the three alarm tables, and each of those three
                // must also exist by name.
                if (tableNames != null 
                    && tableNames.Count == 19
                    && tablePhaseAlarms.Exist()
                    && tableGlobalAlarms.Exist()
                    && tableAlarmDefinition.Exist())
                {
                    // Version 1.2
                    result = true;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Adds any missing table among the three alarm tables, which takes 16 tables to 19.
        /// </summary>
        private bool convertVersionTo1_2()
        {
            bool result = false;

            try
            {
                if (!tablePhaseAlarms.Exist())
                {
                    tablePhaseAlarms.Create();
                }

                if (!tableGlobalAlarms.Exist())
                {
                    tableGlobalAlarms.Create();
                }

                if (!tableAlarmDefinition.Exist())
                {
                    tableAlarmDefinition.Create();
                }

                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Recognised when both Energies and LastEnergies exist and GetColumnDataType returns
        /// exactly "decimal(38, 6)", spacing included. There is no try/catch here, so anything
        /// these calls throw reaches the caller of CheckAndUpdateVersion.
        /// </summary>
        private bool isVersion1_3()
        {
            bool result = false;

            if (_tableEnergies.Exist()
                && tableLastEnergies.Exist()
                && _tableEnergies.GetColumnDataType() == "decimal(38, 6)"
                && tableLastEnergies.GetColumnDataType() == "decimal(38, 6)")
            {
                result = true;
            }

            return result;
        }

        private bool convertVersionTo1_3()
        {
            bool result = false;
            try
            {
                // The record cleanup runs before the column type changes. If any call throws, the
                // remaining calls are skipped and the step returns false.
                _tableEnergies.DeleteFailRecords();
                tableLastEnergies.DeleteFailRecord();
                _tableEnergies.UpdateColumnDataType();
                tableLastEnergies.UpdateColumnDataType();
                
                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The presence of Energies2 alone marks 1.4. Exceptions from Exist are not caught here.
        /// </summary>
        private bool isVersion1_4()
        {
            bool result = false;

            // Check if Exist table Energis2
            if (tableEnergies2.Exist())
            {
                result = true; 
            }

            return result;
        }

        /// <summary>
        /// Creating Energies2 brings the table count from 19 to 20, the full set built by
        /// SetDatabase.
        /// </summary>
        private bool convertVersionTo1_4()
        {
            bool result = false;

            try
            {
                if (!tableEnergies2.Exist())
                {
                    tableEnergies2.Create();
                }

                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns true only when Device_Details0 exists and has a ModbusVersion column. Both false
        /// paths write an error log entry with code -1, so a database below 1.5 logs one entry each
        /// time CheckAndUpdateVersion runs.
        /// </summary>
        private bool isVersion1_5()
        {
            bool result = false;

            // Check if Column:: Modbus Version
            if (tableDevicesDetails0.Exist())
            {
                if (tableDevicesDetails0.GetAllColumnsName().Contains("ModbusVersion"))
                {
                    result = true;
                }
                else
                {
                    // Error On database: Convert 1.4 to 1.5
                    Logger.getInstance().Error(-1,
                        "<EA.isVersion1_5()>",
                        "<Table Name: Device_Details0>",
                        "<Not found: Column:: Modbus Version>");
                }
            }
            else
            {
                // Exist is called again here, so the message records the table's state at the
                // moment of logging.
                Logger.getInstance().Error(-1, "<EA.isVersion1_5()>", "<Table Name: Device_Details0>",
                    string.Format("<Not found: Table>{0}", (tableDevicesDetails0.Exist() ?
                        "<Table name: Device_Details0 exist>" : "<Table name: Device_Details0 not exist>")));
            }

            return result;
        }

        /// <summary>
        /// Adds the ModbusVersion column if it is missing, then copies the value from the master
        /// database's Device_Details0 row for this DeviceId into this database's row with key 1. If
        /// Device_Details0 is absent, the result stays false. If either GetRecord returns null, the
        /// dereference throws and the catch returns false after the column has already been added;
        /// a later run then sees the column and returns true without copying.
        /// </summary>
        private bool convertVersionTo1_5()
        {
            bool result = false;

            try
            {
                if (tableDevicesDetails0.Exist())
                {
                    if (!tableDevicesDetails0.GetAllColumnsName().Contains("ModbusVersion"))
                    {
                        // Add Modbus version to table device detail 0
                        tableDevicesDetails0.AddModbusVersionColumn();

                        // Copy modus version to table device details 0 in current
                        TableDevicesDetails0 neww = new TableDevicesDetails0(DatabaseDeviceMaster.getInstance().DatabaseName);

                        // The master row is looked up by device id, while the row in the device
                        // database is read with key 1.
                        RecordDeviceDetail0 newRec = neww.GetRecord(_rddf.DeviceId);
                        RecordDeviceDetail0 currentRec = _tableDevicesDetails0.GetRecord(1);
                        currentRec.ModbusVersion = newRec.ModbusVersion;

                        _tableDevicesDetails0.UpdateRecord(currentRec);
                    }

                    result = true;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }
    }
}
