/*
 * Runs the master database as a lazily built singleton whose constructor makes one data access
 * layer and one table object per master table, each given NGM_MASTER as its database. Setup calls
 * Exist, then Create, then CreateTables, while CheckAndUpdateVersion adds tables missing from an
 * existing database. Backup and Restore move a .bak file named after the database, and the
 * device-database helpers list and drop the Record_ databases on the same server. ChangeSqlServer
 * clears the cached instance so that the next getInstance rebuilds the connection and all the
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The master database: folders, hosts, the devices and their settings, the yearly device
    /// database files, e-mails and virtual devices. Device data lives in the databases
    /// Record_&lt;deviceId&gt;_&lt;year&gt;.
    /// </summary>
    public class DatabaseDeviceMaster
    {
        /// <summary>
        /// Held by getInstance and cleared only by ChangeSqlServer.
        /// </summary>
        private static DatabaseDeviceMaster _instance;
        private DataAccessLayer dal;

        public readonly string DatabaseName = "NGM_MASTER";

        public TableFolders tableFolders { get; private set; }
        public TableHosts tableHost { get; private set; }
        public TableHostDevice tableHostDevice { get; private set; }
        public TableDevicesDetails0 tableDevicesDetails0 { get; private set; }
        public TableDevicesDetails1 tableDevicesDetails1 { get; private set; }
        public TableDevicesDetails2 tableDevicesDetails2 { get; private set; }
        public TableDevicesDetails3 tableDevicesDetails3 { get; private set; }
        public TableDevicesDatabaseFiles tableDevicesDatabaseFiles { get; private set; }
        public TableProgramInfo TableProgramInfo { get; private set; }
        public TableEmails TableEmails { get; private set; }
        public TableEmailsFrom TableEmailsFrom { get; private set; }
        public TableEmailsTo TableEmailsTo { get; private set; }
        public TableVirtualDevice TableVirtualDevice { get; private set; }
        public TableVirtualDeviceSet TableVirtualDeviceSet { get; private set; }
        public TableDeviceRequest tableDeviceRequest { get; private set; }
        public TableEmailDevice tableEmailDevice { get; private set; }
        public TableTodo tableTodo { get; private set; }

        private DatabaseDeviceMaster()
        {
            // The connection string is read once here, so later changes to the settings take
            // effect only through ChangeSqlServer and a new getInstance.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(null));
            tableFolders = new TableFolders(DatabaseName);
            tableHost = new TableHosts(DatabaseName);
            tableHostDevice = new TableHostDevice(DatabaseName);
            tableDevicesDetails0 = new TableDevicesDetails0(DatabaseName);
            tableDevicesDetails1 = new TableDevicesDetails1(DatabaseName);
            tableDevicesDetails2 = new TableDevicesDetails2(DatabaseName);
            tableDevicesDetails3 = new TableDevicesDetails3(DatabaseName);
            tableDevicesDatabaseFiles = new TableDevicesDatabaseFiles(DatabaseName);
            TableProgramInfo = new TableProgramInfo(DatabaseName);
            TableEmails = new TableEmails(DatabaseName);
            TableEmailsFrom = new TableEmailsFrom(DatabaseName);
            TableEmailsTo = new TableEmailsTo(DatabaseName);
            TableVirtualDevice = new TableVirtualDevice(DatabaseName);
            TableVirtualDeviceSet = new TableVirtualDeviceSet(DatabaseName);
            tableDeviceRequest = new TableDeviceRequest(DatabaseName);
            tableEmailDevice = new TableEmailDevice(DatabaseName);
            tableTodo = new TableTodo(DatabaseName);
        }

        public static DatabaseDeviceMaster getInstance()
        {
            // Built on the first call; every later call returns the same object until
            // ChangeSqlServer clears it.
            if (_instance == null) _instance = new DatabaseDeviceMaster();
            return _instance;
        }

        /// <summary>
        /// After the SQL Server settings changed: the next getInstance connects with the new ones.
        /// </summary>
        public static void ChangeSqlServer()
        {
            // Callers that still hold the old instance keep its old connection; only later
            // getInstance calls get the new settings.
            _instance = null;
        }

        public bool Exist()
        {
            object name = dal.ExecuteScaler("SELECT name FROM sys.databases WHERE name = @name", new SqlParameter("@name", DatabaseName));
            // A missing row gives null and so false; the name is compared again to confirm the
            // match.
            return name != null && name.ToString() == DatabaseName;
        }

        public void Create()
        {
            // The name is placed inside brackets in the text because CREATE DATABASE does not
            // accept a parameter for the database name.
            dal.ExecuteNonQuery("CREATE DATABASE [" + DatabaseName + "]");
        }

        public void CreateTables()
        {
            // Meant for a newly created database; for one that may already contain tables, use
            // CheckAndUpdateVersion.
            tableFolders.Create();
            tableHost.Create();
            tableHostDevice.Create();
            tableDevicesDetails0.Create();
            tableDevicesDetails1.Create();
            tableDevicesDetails2.Create();
            tableDevicesDetails3.Create();
            tableDevicesDatabaseFiles.Create();
            TableProgramInfo.Create();
            TableEmails.Create();
            TableEmailsFrom.Create();
            TableEmailsTo.Create();
            TableVirtualDevice.Create();
            TableVirtualDeviceSet.Create();
            tableDeviceRequest.Create();
            tableEmailDevice.Create();
            tableTodo.Create();
        }

        public void Delete()
        {
            // Uses the device drop path, so the pools are cleared and other sessions are cut off
            // before the master database is dropped.
            DeleteDeviceDatabase(DatabaseName);
        }

        /// <summary>
        /// Creates the tables that a master database of an older version lacks.
        /// </summary>
        public bool CheckAndUpdateVersion()
        {
            try
            {
                // Each table is checked on its own, so an older database gets only the tables it
                // lacks; the first exception stops the remaining checks, is logged, and returns
                // false.
                if (!tableFolders.Exist()) tableFolders.Create();
                if (!tableHost.Exist()) tableHost.Create();
                if (!tableHostDevice.Exist()) tableHostDevice.Create();
                if (!tableDevicesDetails0.Exist()) tableDevicesDetails0.Create();
                if (!tableDevicesDetails1.Exist()) tableDevicesDetails1.Create();
                if (!tableDevicesDetails2.Exist()) tableDevicesDetails2.Create();
                if (!tableDevicesDetails3.Exist()) tableDevicesDetails3.Create();
                if (!tableDevicesDatabaseFiles.Exist()) tableDevicesDatabaseFiles.Create();
                if (!TableProgramInfo.Exist()) TableProgramInfo.Create();
                if (!TableEmails.Exist()) TableEmails.Create();
                if (!TableEmailsFrom.Exist()) TableEmailsFrom.Create();
                if (!TableEmailsTo.Exist()) TableEmailsTo.Create();
                if (!TableVirtualDevice.Exist()) TableVirtualDevice.Create();
                if (!TableVirtualDeviceSet.Exist()) TableVirtualDeviceSet.Create();
                if (!tableDeviceRequest.Exist()) tableDeviceRequest.Create();
                if (!tableEmailDevice.Exist()) tableEmailDevice.Create();
                if (!tableTodo.Exist()) tableTodo.Create();
                return true;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "DatabaseDeviceMaster", "CheckAndUpdateVersion", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes &lt;path&gt;&lt;DatabaseName&gt;.bak, as the device databases do.
        /// </summary>
        public bool Backup(string path)
        {
            try
            {
                // The path is put directly in front of the file name, so it needs a trailing
                // separator: "D:\Backup\" gives "D:\Backup\NGM_MASTER.bak". SQL Server reads this
                // path on the server machine, and any error returns false without logging.
                dal.ExecuteNonQuery("BACKUP DATABASE [" + DatabaseName + "] TO DISK = @file", new SqlParameter("@file", path + DatabaseName + ".bak"));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Restore(string path)
        {
            try
            {
                // Clearing the pools releases this process's idle connections; SINGLE_USER with
                // ROLLBACK IMMEDIATE then ends the other sessions, because RESTORE WITH REPLACE
                // needs sole access.
                dal.ClearAllPools();
                // If the database does not exist yet, the restore creates it, so there is nothing
                // to lock.
                if (Exist())
                {
                    dal.ExecuteNonQuery("ALTER DATABASE [" + DatabaseName + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE");
                }
                dal.ExecuteNonQuery("RESTORE DATABASE [" + DatabaseName + "] FROM DISK = @file WITH REPLACE", new SqlParameter("@file", path + DatabaseName + ".bak"));
                dal.ExecuteNonQuery("ALTER DATABASE [" + DatabaseName + "] SET MULTI_USER");
                return true;
            }
            catch
            {
                // After a failure it tries to return the database to multi-user so it is not left
                // locked; a second error, for example because the database is gone, is ignored.
                try
                {
                    dal.ExecuteNonQuery("ALTER DATABASE [" + DatabaseName + "] SET MULTI_USER");
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>
        /// The names of the device databases on the server.
        /// </summary>
        public List<string> GetAllDatabaseName2()
        {
            List<string> names = new List<string>();
            // The brackets make the underscore literal, since a bare _ matches any single
            // character: "Recorder" would match 'Record_%' but not this pattern.
            DataTable dt = dal.ExecuteReader("SELECT name FROM sys.databases WHERE name LIKE 'Record[_]%' ORDER BY name");
            foreach (DataRow row in dt.Rows)
            {
                names.Add(row[0].ToString());
            }
            return names;
        }

        public void DeleteDeviceDatabase(string databaseName)
        {
            // DROP DATABASE fails while other connections use the database, so the pools are
            // cleared and other sessions are forced out first.
            dal.ClearAllPools();
            dal.ExecuteNonQuery("ALTER DATABASE [" + databaseName + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE");
            dal.ExecuteNonQuery("DROP DATABASE [" + databaseName + "]");
        }
    }
}
