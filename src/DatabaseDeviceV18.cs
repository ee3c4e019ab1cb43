/*
 * Manages one device's SQL Server database, whose name and device id come from a
 * RecordDeviceDatabaseFile. It checks whether the database exists, creates, drops, backs up and
 * restores it, and creates or drops its set of table objects. SetDatabase builds one table object
 * per table from the database name, and each table object works on that name. Create must run
 * before CreateTables, which also copies the last energy rows from the device's database for the
 * previous year. The version checks count base tables and look for one column to tell versions 1.0
 * to 1.3 apart, and each conversion adds only the missing table or column.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Norvavan.Tracking
{
	public class DatabaseDeviceV18 : IDatabaseDevice
	{
		/// <summary>
		/// The single data access layer for statements on the whole database: existence, create,
		/// drop, backup, restore and listing tables. The table objects get only the database name.
		/// </summary>
		private DataAccessLayer dal;

		/// <summary>
		/// Source of DatabaseName and DeviceId for every statement here; SetDatabase replaces it.
		/// </summary>
		private RecordDeviceDatabaseFile _rddf;

		private TableMeasurementsV18 _tableMeasuremnets;

		private TableEnergiesV18 _tableEnergies;

		private TableLastEnergiesV18 _tableLastEnergies;

		private TableSteps1V18 _tableSteps1;

		private TableSteps2V18 _tableSteps2;

		private TableSteps3 _tableSteps3;

		private TableParametersV18 _tableParameters;

		private TableHarmonics1V18 _tableHarmonics1;

		private TableHarmonics2V18 _tableHarmonics2;

		private TableHarmonicEvents _tableHarmonicEvents;

		private TablePhaseAlarmsV18 _tablePhaseAlarms;

		private TableGlobalAlarmsV18 _tableGlobalAlarms;

		private TableAlarmCounters _tableAlarmCounters;

		private TableDevicesDetails0 _tableDevicesDetails0;

		private TableDevicesDetails1 _tableDevicesDetails1;

		private TableDevicesDetails2 _tableDevicesDetails2;

		private TableDevicesDetails3 _tableDevicesDetails3;

		private TableCurrentValuesV18 _tableCurrentValues;

		private TablePenaltyControlV18 _tablePenaltyControl;

		public TableMeasurementsV18 tableMeasuremnets
		{
			get
			{
				return _tableMeasuremnets;
			}
		}

		/// <summary>
		/// Returns the same object as tableMeasuremnets, exposed through the interface instead of
		/// the concrete type.
		/// </summary>
		public ITableMeasurements tableMeasurementsX
		{
			get
			{
				return _tableMeasuremnets;
			}
		}

		public ITableEnergies tableEnergies
		{
			get
			{
				return _tableEnergies;
			}
		}

		public TableLastEnergiesV18 tableLastEnergies
		{
			get
			{
				return _tableLastEnergies;
			}
		}

		public TableSteps1V18 tableSteps1
		{
			get
			{
				return _tableSteps1;
			}
		}

		public TableSteps2V18 tableSteps2
		{
			get
			{
				return _tableSteps2;
			}
		}

		public TableSteps3 tableSteps3
		{
			get
			{
				return _tableSteps3;
			}
		}

		public TableParametersV18 tableParameters
		{
			get
			{
				return _tableParameters;
			}
		}

		public TableHarmonics1V18 tableHarmonics1
		{
			get
			{
				return _tableHarmonics1;
			}
		}

		public TableHarmonics2V18 tableHarmonics2
		{
			get
			{
				return _tableHarmonics2;
			}
		}

		public TableHarmonicEvents tableHarmonicEvents
		{
			get
			{
				return _tableHarmonicEvents;
			}
		}

		public ITablePhaseAlarms tablePhaseAlarms
		{
			get
			{
				return _tablePhaseAlarms;
			}
		}

		public ITableGlobalAlarms tableGlobalAlarms
		{
			get
			{
				return _tableGlobalAlarms;
			}
		}

		public TableAlarmCounters TableAlarmCounters
		{
			get
			{
				return _tableAlarmCounters;
			}
		}

		public TableDevicesDetails0 tableDevicesDetails0
		{
			get
			{
				return _tableDevicesDetails0;
			}
		}

		public TableDevicesDetails1 tableDevicesDetails1
		{
			get
			{
				return _tableDevicesDetails1;
			}
		}

		public TableDevicesDetails2 tableDevicesDetails2
		{
			get
			{
				return _tableDevicesDetails2;
			}
		}

		public TableDevicesDetails3 tableDevicesDetails3
		{
			get
			{
				return _tableDevicesDetails3;
			}
		}

		public TableCurrentValuesV18 tableCurrentValues
		{
			get
			{
				return _tableCurrentValues;
			}
		}

		public TablePenaltyControlV18 tablePenaltyControl
		{
			get
			{
				return _tablePenaltyControl;
			}
		}

		public DatabaseDeviceV18(RecordDeviceDatabaseFile rddf)
		{
			// The connection string is requested with a null argument, so dal does not depend on
			// the rddf passed in; only the table objects built by SetDatabase do.
			dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(null));
			SetDatabase(rddf);
		}

		/// <summary>
		/// Rebuilds all 19 table objects against rddf.DatabaseName but keeps the same dal, so after
		/// a call every method here acts on the new database.
		/// </summary>
		public void SetDatabase(RecordDeviceDatabaseFile rddf)
		{
			_rddf = rddf;
			_tableMeasuremnets = new TableMeasurementsV18(_rddf.DatabaseName);
			_tableEnergies = new TableEnergiesV18(_rddf.DatabaseName);
			_tableLastEnergies = new TableLastEnergiesV18(_rddf.DatabaseName);
			_tableSteps1 = new TableSteps1V18(_rddf.DatabaseName);
			_tableSteps2 = new TableSteps2V18(_rddf.DatabaseName);
			_tableSteps3 = new TableSteps3(_rddf.DatabaseName);
			_tableParameters = new TableParametersV18(_rddf.DatabaseName);
			_tableHarmonics1 = new TableHarmonics1V18(_rddf.DatabaseName);
			_tableHarmonics2 = new TableHarmonics2V18(_rddf.DatabaseName);
			_tableHarmonicEvents = new TableHarmonicEvents(_rddf.DatabaseName);
			_tablePhaseAlarms = new TablePhaseAlarmsV18(_rddf.DatabaseName);
			_tableGlobalAlarms = new TableGlobalAlarmsV18(_rddf.DatabaseName);
			_tableAlarmCounters = new TableAlarmCounters(_rddf.DatabaseName);
			_tableDevicesDetails0 = new TableDevicesDetails0(_rddf.DatabaseName);
			_tableDevicesDetails1 = new TableDevicesDetails1(_rddf.DatabaseName);
			_tableDevicesDetails2 = new TableDevicesDetails2(_rddf.DatabaseName);
			_tableDevicesDetails3 = new TableDevicesDetails3(_rddf.DatabaseName);
			_tableCurrentValues = new TableCurrentValuesV18(_rddf.DatabaseName);
			_tablePenaltyControl = new TablePenaltyControlV18(_rddf.DatabaseName);
		}

		public bool Exist()
		{
			object obj = "";
			try
			{
				// The query returns null when no database has that name. A returned name counts
				// only if it equals DatabaseName exactly, including case.
				obj = dal.ExecuteScaler("SELECT Name from sys.databases WHERE NAME='" + _rddf.DatabaseName + "'");
			}
			catch (Exception ex)
			{
				throw ex;
			}
			if (obj == null)
			{
				return false;
			}
			if (obj.ToString() == _rddf.DatabaseName)
			{
				return true;
			}
			return false;
		}

		public void Create()
		{
			try
			{
				// The CI_AI collation makes text comparisons in the new database case-insensitive
				// and accent-insensitive.
				dal.ExecuteNonQuery("CREATE DATABASE " + _rddf.DatabaseName + " COLLATE SQL_Latin1_General_CP1253_CI_AI");
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public void Delete()
		{
			try
			{
				// Pooled connections from this process would keep the database in use. ROLLBACK
				// IMMEDIATE rolls back other sessions so it can go offline before the drop.
				dal.ClearAllPools();
				dal.ExecuteNonQuery("ALTER DATABASE " + _rddf.DatabaseName + " SET OFFLINE WITH ROLLBACK IMMEDIATE");
				dal.ExecuteNonQuery("DROP DATABASE " + _rddf.DatabaseName + "");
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
				_tableMeasuremnets.Create();
				_tableEnergies.Create();
				_tableLastEnergies.Create();
				_tableSteps1.Create();
				_tableSteps2.Create();
				_tableSteps3.Create();
				_tableParameters.Create();
				_tableHarmonics1.Create();
				_tableHarmonics2.Create();
				_tableHarmonicEvents.Create();
				_tablePhaseAlarms.Create();
				_tableGlobalAlarms.Create();
				_tableAlarmCounters.Create();
				_tableDevicesDetails0.Create();
				_tableDevicesDetails1.Create();
				_tableDevicesDetails2.Create();
				_tableDevicesDetails3.Create();
				_tableCurrentValues.Create();
				_tablePenaltyControl.Create();
				// After the tables exist, the device's database record for the previous year
				// (DateTime.Now.Year - 1) is looked up. When there is none, the new tables stay
				// empty.
				RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_rddf.DeviceId, DateTime.Now.Year - 1);
				if (record == null)
				{
					return;
				}
				TableEnergiesV18 tableEnergiesV = new TableEnergiesV18(record.DatabaseName);
				TableLastEnergiesV18 tableLastEnergiesV = new TableLastEnergiesV18(record.DatabaseName);
				RecordEnergiesV18 recordEnergiesV = (RecordEnergiesV18)tableEnergiesV.GetLastRecord();
				RecordLastEnergiesV18 recordLastEnergiesV = tableLastEnergiesV.GetRecord();
				// The energies row and the last-energies row are copied only when both are found
				// in the older database; otherwise neither is copied.
				if (recordEnergiesV != null && recordLastEnergiesV != null)
				{
					_tableEnergies.AddRecord(recordEnergiesV);
					_tableLastEnergies.AddRecord(recordLastEnergiesV);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public List<string> GetAllTableNames()
		{
			List<string> list = new List<string>();
			DataTable dataTable = null;
			try
			{
				// The USE in the same batch makes information_schema refer to the device database.
				// Only base tables are listed, so views are not counted by the version checks. A
				// null reader result gives null, and a database with no tables gives an empty
				// list.
				dataTable = dal.ExecuteReader("USE " + _rddf.DatabaseName + " SELECT TABLE_NAME FROM information_schema.tables WHERE table_type = 'BASE TABLE'");
			}
			catch (Exception ex)
			{
				throw ex;
			}
			if (dataTable == null)
			{
				return null;
			}
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				list.Add(dataTable.Rows[i][0].ToString());
			}
			return list;
		}

		public void DeleteTables()
		{
			try
			{
				_tableMeasuremnets.Delete();
				_tableEnergies.Delete();
				_tableLastEnergies.Delete();
				_tableSteps1.Delete();
				_tableSteps2.Delete();
				_tableSteps3.Delete();
				_tableParameters.Delete();
				_tableHarmonics1.Delete();
				_tableHarmonics2.Delete();
				_tableHarmonicEvents.Delete();
				_tablePhaseAlarms.Delete();
				_tableGlobalAlarms.Delete();
				_tableAlarmCounters.Delete();
				_tableDevicesDetails0.Delete();
				_tableDevicesDetails1.Delete();
				_tableDevicesDetails2.Delete();
				_tableDevicesDetails3.Delete();
				_tableCurrentValues.Delete();
				_tablePenaltyControl.Delete();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public DateTime GetCreateTime()
		{
			string text = "";
			try
			{
				// When no database has that name the scalar is null, and the ToString call throws.
				// DateTime.Parse reads the text with the current culture.
				text = dal.ExecuteScaler("SELECT create_date FROM sys.databases WHERE name = '" + _rddf.DatabaseName + "'").ToString();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return DateTime.Parse(text);
		}

		public bool Backup(string path)
		{
			bool result = true;
			try
			{
				// The file name is path followed directly by DatabaseName and ".bak", so path must
				// end with a separator: for path "D:\bk\" and name "Dev5" the file is
				// "D:\bk\Dev5.bak". Quotes in path are doubled for the T-SQL literal, and any
				// failure returns false.
				dal.ExecuteNonQuery("BACKUP DATABASE [" + _rddf.DatabaseName + "] TO  DISK = N'" + (path ?? "").Replace("'", "''") + _rddf.DatabaseName + ".bak'");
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
				dal.ClearAllPools();
				// SINGLE_USER is set only when the database exists, since ALTER on a missing
				// database would fail. The restore reads the same file name that Backup writes.
				if (Exist())
				{
					dal.ExecuteNonQuery("ALTER DATABASE [" + _rddf.DatabaseName + "] SET  SINGLE_USER WITH ROLLBACK IMMEDIATE");
				}
				dal.ExecuteNonQuery("RESTORE DATABASE " + _rddf.DatabaseName + " FROM DISK = N'" + (path ?? "").Replace("'", "''") + _rddf.DatabaseName + ".bak'");
				dal.ExecuteNonQuery("ALTER DATABASE [" + _rddf.DatabaseName + "] SET  MULTI_USER");
			}
			catch
			{
				result = false;
				try
				{
					// After any failure, MULTI_USER is attempted so the database does not stay in
					// single-user mode; a failure here is ignored.
					dal.ExecuteNonQuery("ALTER DATABASE [" + _rddf.DatabaseName + "] SET  MULTI_USER");
				}
				catch
				{
				}
			}
			return result;
		}

		public ILastValues GetLastValues()
		{
			// The last-values object gets this instance, so it reads through the table objects of
			// the current database.
			return new LastValuesV18(_rddf.DeviceId, this);
		}

		/// <summary>
		/// Versions are checked newest first. An older database is taken step by step up to 1.3,
		/// each step running only if the previous one succeeded. The return is true only when the
		/// database is at 1.3 or every step succeeded.
		/// </summary>
		public bool CheckAndUpdateVersion()
		{
			bool result = false;
			if (isVersion1_3())
			{
				result = true;
			}
			else if (isVersion1_2())
			{
				result = convertVersionTo1_3();
			}
			else if (isVersion1_1())
			{
				result = convertVersionTo1_2() && convertVersionTo1_3();
			}
			else
			{
				result = convertVersionTo1_1() && convertVersionTo1_2() && convertVersionTo1_3();
			}
			return result;
		}

		/// <summary>
		/// Version 1.0 is recognised only by having exactly 17 base tables. Any exception counts as
		/// not 1.0.
		/// </summary>
		private bool isVersion1_0()
		{
			bool result = false;
			try
			{
				List<string> allTableNames = GetAllTableNames();
				if (allTableNames != null && allTableNames.Count == 17)
				{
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
		/// Version 1.1 needs exactly 18 base tables, one of which is the current values table.
		/// </summary>
		private bool isVersion1_1()
		{
			bool result = false;
			try
			{
				List<string> allTableNames = GetAllTableNames();
				if (allTableNames != null && allTableNames.Count == 18 && tableCurrentValues.Exist())
				{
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
		/// Acts only on a 1.0 database. For anything else it returns false, which stops the chain
		/// of conversions in CheckAndUpdateVersion.
		/// </summary>
		private bool convertVersionTo1_1()
		{
			bool result = false;
			try
			{
				if (isVersion1_0())
				{
					if (!tableCurrentValues.Exist())
					{
						tableCurrentValues.Create();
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

		/// <summary>
		/// No table count is checked here: a database counts as 1.2 whenever TableDevicesDetails0
		/// has a ModbusVersion column. A 1.3 database therefore also passes, which is why
		/// CheckAndUpdateVersion tests 1.3 first. Each negative result is logged.
		/// </summary>
		private bool isVersion1_2()
		{
			bool result = false;
			if (tableDevicesDetails0.Exist())
			{
				if (tableDevicesDetails0.GetAllColumnsName().Contains("ModbusVersion"))
				{
					result = true;
				}
				else
				{
					Logger.getInstance().Error(-1, "DatabaseDeviceV18.isVersion1_2", "Error on checking if it is version 1.2", "Database version is not 1.2. It does not contain column ModbusVersion");
				}
			}
			else
			{
				Logger.getInstance().Error(-1, "DatabaseDeviceV18.isVersion1_2", "Error on checking if it is version 1.2", string.Format("Database version is not 1.2.Does {0} Exist.", tableDevicesDetails0.Exist() ? "TABLE" : "DATABASE"));
			}
			return result;
		}

		private bool convertVersionTo1_2()
		{
			bool result = false;
			try
			{
				if (tableDevicesDetails0.Exist())
				{
					// The column is added and filled only when it is missing. If it is already
					// there, nothing is copied and the result is still true.
					if (!tableDevicesDetails0.GetAllColumnsName().Contains("ModbusVersion"))
					{
						tableDevicesDetails0.AddModbusVersionColumn();
						// The ModbusVersion for this device is read from the details table in the
						// master database. It is written to the row with id 1 in this device's own
						// details table.
						TableDevicesDetails0 tableDevicesDetails = new TableDevicesDetails0(DatabaseDeviceMaster.getInstance().DatabaseName);
						RecordDeviceDetail0 record = tableDevicesDetails.GetRecord(_rddf.DeviceId);
						RecordDeviceDetail0 record2 = _tableDevicesDetails0.GetRecord(1);
						record2.ModbusVersion = record.ModbusVersion;
						_tableDevicesDetails0.UpdateRecord(record2);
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

		/// <summary>
		/// Version 1.3 needs exactly 19 base tables, one of each table object built by SetDatabase,
		/// and the penalty control table must be among them.
		/// </summary>
		private bool isVersion1_3()
		{
			bool result = false;
			try
			{
				List<string> allTableNames = GetAllTableNames();
				if (allTableNames != null && allTableNames.Count == 19 && tablePenaltyControl.Exist())
				{
					result = true;
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		private bool convertVersionTo1_3()
		{
			bool result = false;
			try
			{
				// Requires the ModbusVersion column, so this step succeeds only after the 1.2
				// step.
				if (isVersion1_2())
				{
					if (!tablePenaltyControl.Exist())
					{
						tablePenaltyControl.Create();
					}
					result = true;
				}
			}
			catch (Exception ex)
			{
				_ = ex.Message;
				result = false;
			}
			return result;
		}
	}
}
