namespace Norvavan.Tracking
{
    using KoWh1av00sH1tT6WOM;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    public class MainController
    {
        /// <summary>
        /// Cached language object; Run looks up the remove and connect status texts through its RM
        /// and Culture.
        /// </summary>
        private Language __language = Language.getInstance();
        public static List<RecordTodo> activeTodoList;
        // While true, DeviceV12 skips its reads.
        public static bool isReadLock;
        /// <summary>
        /// Used at startup to set the next mail time, and by MailControl to check, build and send
        /// due emails.
        /// </summary>
        private EmailController emailController = new EmailController();
        /// <summary>
        /// Performs backup, restore and database deletion, and ReturnFirstRun when Init cannot
        /// reach or use the SQL Server.
        /// </summary>
        private DatabaseController databaseController = new DatabaseController();
        /// <summary>
        /// Static so WaitFlag can report it without an instance; it is set true only while
        /// InitControlBugFix shows its backup dialog.
        /// </summary>
        private static bool waitFlag;
        /// <summary>
        /// Maps a device id to its thread; UpdateDeviceThreadList removes entries whose thread has
        /// ended.
        /// </summary>
        private Dictionary<int, Thread> _deviceThreadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Single instance, created on the first getInstance call.
        /// </summary>
        private static MainController _instance;
        /// <summary>
        /// Thread that executes Run; Start creates it and starts it.
        /// </summary>
        private Thread _mainThread;
        /// <summary>
        /// Set by Stop. Run then waits for all device threads to finish and ends the process, and
        /// IsDatabaseAvailable returns false in the meantime.
        /// </summary>
        private bool _killMainThreadFlag;
        /// <summary>
        /// Set by Run just before it leaves the loop after a stop request.
        /// </summary>
        private bool _killMainThread;
        /// <summary>
        /// This flag and the request flags after it are raised by public methods on the caller's
        /// thread, then acted on and cleared by Run on the loop thread, so a request takes effect
        /// at the next tick at the earliest.
        /// </summary>
        private bool _changeSqlServerFlag;
        private bool _backupFlag;
        private bool _restoreFlag;
        /// <summary>
        /// Target file for _BackupDatabases, set by BackupDatabases or by the save dialog in
        /// InitControlBugFix.
        /// </summary>
        private string _backupPath;
        /// <summary>
        /// Source file for _RestoreDatabases, set by RestoreDatabases.
        /// </summary>
        private string _restorePath;
        private bool _removeDeviceFlag;
        /// <summary>
        /// Device handed to DeviceController.RemoveDevice; Run waits only for this one device
        /// before removing it.
        /// </summary>
        private int _removeDeviceId;
        private bool _connectDeviceFlag;
        /// <summary>
        /// Device reserved for the monitoring form. Run never starts a normal read for it, and
        /// IsConflicted reports it as conflicting. It starts at 0 and is set to -1 when a release
        /// is processed.
        /// </summary>
        private int _connectDeviceId;
        /// <summary>
        /// Set by ReleaseConnectedDevice; Run clears the reservation on the next tick that gets
        /// that far.
        /// </summary>
        private bool _releaseConnectedDevice;
        /// <summary>
        /// Set by UpdateMaxThreadCounts; Run then reloads _maxThreadCount and tells MainController2
        /// to update its own limit.
        /// </summary>
        private bool _updateMaxThreadCount;
        /// <summary>
        /// True from the moment Run sees the year change until InitControlNewYear has finished, so
        /// IsDatabaseAvailable returns false during that time.
        /// </summary>
        private bool _newYearFlag;
        /// <summary>
        /// Set by UpdateScreenValues; Run then calls the screen update delegate and
        /// MainController2.UpdateDeviceList.
        /// </summary>
        private bool _updateScreenValuesFlag;
        private Dictionary<int, IDevice> _deviceList = new Dictionary<int, IDevice>();
        /// <summary>
        /// UI callbacks supplied by the caller. Run and the request handlers call them on the loop
        /// thread, not the UI thread.
        /// </summary>
        public delegateProcessingForm _delegateShowProcessingForm;
        public delegateProcessingForm _delegateHideProcessingForm;
        /// <summary>
        /// Called with an action id and the result: 0 for backup, 1 for restore, 2 for SQL Server
        /// change, 10 for device removal.
        /// </summary>
        public delegateInfoMessage _delegateShowInfoMessage;
        /// <summary>
        /// Receives the status lines Run writes while it waits for or performs a request, such as
        /// the running-thread counts.
        /// </summary>
        public delegateInfoMessage2 _delegateShowInfoMessage2;
        /// <summary>
        /// Called with the id of the device to monitor, on a separate thread started by
        /// _ConnectDevice.
        /// </summary>
        public delegateCallFormMonitoringDevice _delegateCallFormMonitoringDevice;
        /// <summary>
        /// Called by Run when a screen update has been requested through UpdateScreenValues.
        /// </summary>
        public delegareCallMDIParentUpdateScreenValues _delegareCallUpdateScreenValues;
        /// <summary>
        /// Devices scheduled on this host that are due or still working, keyed by device id.
        /// UpdateDeviceList_Normal adds and removes entries, Run starts their threads, and
        /// IsConflicted and the stop and remove checks read it.
        /// </summary>
        private Dictionary<int, IDevice> _deviceList_Normal = new Dictionary<int, IDevice>();
        /// <summary>
        /// Spare dictionary. When UpdateDeviceList_Normal has removed entries, the live entries are
        /// copied into it and the two swap roles.
        /// </summary>
        private Dictionary<int, IDevice> _deviceList_Normal_Temp = new Dictionary<int, IDevice>();
        /// <summary>
        /// Upper limit on normal device threads, checked on each tick. It stays 0 until an
        /// UpdateMaxThreadCounts request is processed. While it is 0, Run starts no normal device
        /// thread, because its first limit check already breaks.
        /// </summary>
        private int _maxThreadCount;
        /// <summary>
        /// Database id of this host. Until Utility.GetMyHostId yields 1 or more, each tick fetches
        /// it and skips the rest, so apart from a stop request nothing else in the tick runs.
        /// </summary>
        private int _myHostId;

        /// <summary>
        /// Runs once before the type is first used, and makes one static call before anything else
        /// in the class.
        /// </summary>
        static MainController()
        {
            z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
        }

        /// <summary>
        /// Tells whether a device with the given connection detail must not be read now. The result
        /// is true when its Id is the one reserved for the monitoring form, or when
        /// Utility.IsConflicted finds a clash with any entry in _deviceList_Normal. Unlike the
        /// check in Run, every entry counts here, whether it is executing or not. With no entries
        /// and no matching id, the result is false.
        /// </summary>
        public bool IsConflicted(RecordDeviceDetail0 rdd0Temp)
        {
            bool flag = false;
            if (this._connectDeviceId == rdd0Temp.Id)
            {
                flag = true;
            }
            else
            {
                foreach (KeyValuePair<int, IDevice> pair in this._deviceList_Normal)
                {
                    if (Utility.IsConflicted(rdd0Temp, pair.Value.Info.rdd0))
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        private List<int> GetDeviceIdList(int todoId)
        {
            Dictionary<int, RecordDeviceDetail0> devices = new Dictionary<int, RecordDeviceDetail0>();
            List<RecordDeviceDetail0> records = DatabaseDeviceMaster.getInstance().tableTodo.GetRecordDD0s(todoId);
            if ((records != null) && (records.Count > 0))
            {
                // The first record is always kept; each later one is compared with the records
                // kept so far.
                devices.Add(records[0].Id, records[0]);
                for (int i = 1; i < records.Count; i++)
                {
                    RecordDeviceDetail0 candidate = records[i];
                    bool found = false;
                    foreach (int key in devices.Keys)
                    {
                        RecordDeviceDetail0 existing = devices[key];
                        // Records can match only when IpSelection is equal. A value of 0 compares
                        // ComAddress; any other value compares IpAddress and Port together.
                        if (existing.IpSelection == candidate.IpSelection)
                        {
                            if (existing.IpSelection == 0)
                            {
                                if (existing.ComAddress == candidate.ComAddress)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            else if ((existing.IpAddress == candidate.IpAddress) && (existing.Port == candidate.Port))
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    // A record that shares a connection with a kept one is dropped, so the earlier
                    // id stands for that line.
                    if (!found)
                    {
                        devices.Add(candidate.Id, candidate);
                    }
                }
            }
            return new List<int>(devices.Keys);
        }

        /// <summary>
        /// Only shows the processing form and raises the flag; Run calls _ChangeSqlServer once no
        /// device thread here or in MainController2 is executing.
        /// </summary>
        public void ChangeSqlServer()
        {
            if (this._delegateShowProcessingForm != null)
            {
                this._delegateShowProcessingForm();
            }
            this._changeSqlServerFlag = true;
        }

        /// <summary>
        /// Runs on the loop thread. Copies server, authentication, user and password from the test
        /// settings into the live settings, switches DatabaseDeviceMaster, saves the settings file
        /// and hides the processing form. It then recreates the init screen and shows it modally,
        /// which holds the loop thread until the dialog closes. Finally it reports action 2 with
        /// success true.
        /// </summary>
        public void _ChangeSqlServer()
        {
            SettingDatabase testInstance = SettingDatabase.getTestInstance();
            SettingDatabase instance = SettingDatabase.getInstance();
            instance.Server = testInstance.Server;
            instance.WindowsAuthentication = testInstance.WindowsAuthentication;
            instance.User = testInstance.User;
            instance.Password = testInstance.Password;
            DatabaseDeviceMaster.ChangeSqlServer();
            SettingFile.Update();
            if (this._delegateHideProcessingForm != null)
            {
                this._delegateHideProcessingForm();
            }
            FormInitScreen.NewInstance();
            FormInitScreen.GetInstance().ShowDialog();
            this._delegateShowInfoMessage(2, true);
        }

        /// <summary>
        /// Stores the id at once, so from the next tick Run no longer starts normal reads for that
        /// device and IsConflicted matches it. The monitoring form opens only after the device has
        /// stopped executing here and in MainController2.
        /// </summary>
        public void ConnectDevice(int deviceId)
        {
            if (this._delegateShowProcessingForm != null)
            {
                this._delegateShowProcessingForm();
            }
            this._connectDeviceId = deviceId;
            this._connectDeviceFlag = true;
        }

        /// <summary>
        /// Hides the processing form and calls the monitoring delegate from a new thread, so the
        /// loop thread does not wait for that delegate.
        /// </summary>
        private void _ConnectDevice()
        {
            if (this._delegateHideProcessingForm != null)
            {
                this._delegateHideProcessingForm();
            }
            Thread thread = new Thread(new ThreadStart(this.__ConnectDevice));
            thread.Start();
        }

        /// <summary>
        /// Reads _connectDeviceId when the new thread runs, not when it was started.
        /// </summary>
        private void __ConnectDevice()
        {
            if (this._delegateCallFormMonitoringDevice != null)
            {
                this._delegateCallFormMonitoringDevice(this._connectDeviceId);
            }
        }

        /// <summary>
        /// Runs the startup checks in a fixed order; each stage sets its FormInitScreen status to
        /// WAITING, then to DONE or ERROR. A failed connection or permission test also calls
        /// ReturnFirstRun before exiting, while later fatal errors only log, show a message and
        /// exit. At the end, InitCompleted is set after a one-second pause.
        /// </summary>
        public void Init()
        {
            // If this guard returns false, Init does nothing at all and InitCompleted is never set
            // here.
            if (g5MAsX4E16bjtuUKn3.FTont100d(3172))
            {
                // Built once from the live connection string and used for both the connection test
                // and the permission test.
                DataAccessLayer layer = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(null));
                FormInitScreen.GetInstance().ControlSqlServerConnection = InitStatus.WAITING;
                if (!layer.TestConnection())
                {
                    FormInitScreen.GetInstance().ControlSqlServerConnection = InitStatus.ERROR;
                    Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(297984), g5MAsX4E16bjtuUKn3.oLkPKwsry(297996), "");
                    MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(298088)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.databaseController.ReturnFirstRun();
                    Environment.Exit(0);
                }
                FormInitScreen.GetInstance().ControlSqlServerConnection = InitStatus.DONE;
                FormInitScreen.GetInstance().ControlSqlServerPermission = InitStatus.WAITING;
                if (!layer.TestPermission())
                {
                    FormInitScreen.GetInstance().ControlSqlServerPermission = InitStatus.ERROR;
                    Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(297984), g5MAsX4E16bjtuUKn3.oLkPKwsry(298118), "");
                    MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(298242)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.databaseController.ReturnFirstRun();
                    Environment.Exit(0);
                }
                FormInitScreen.GetInstance().ControlSqlServerPermission = InitStatus.DONE;
                FormInitScreen.GetInstance().ControlMasterDatabase = InitStatus.WAITING;
                bool flag = false;
                try
                {
                    // When the master database is missing, it is created, its tables are added,
                    // and a default folder plus this machine's host record (MAC address and
                    // machine name) are inserted. Exist is then asked again, so flag reports
                    // whether creation worked.
                    flag = DatabaseDeviceMaster.getInstance().Exist();
                    if (!flag)
                    {
                        DatabaseDeviceMaster.getInstance().Create();
                        // Fixed four-second wait between creating the database and creating its
                        // tables.
                        Thread.Sleep(4000);
                        DatabaseDeviceMaster.getInstance().CreateTables();
                        DatabaseDeviceMaster.getInstance().tableFolders.AddRecord(new RecordFolders(g5MAsX4E16bjtuUKn3.oLkPKwsry(298272), 0, 1));
                        DatabaseDeviceMaster.getInstance().tableHost.AddRecord(new RecordHost(RecordHost.GetMacAddress(), RecordHost.GetMachineName(), ""));
                        Logger.getInstance().Info(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(94904), g5MAsX4E16bjtuUKn3.oLkPKwsry(298284), string.Format(g5MAsX4E16bjtuUKn3.oLkPKwsry(298328), RecordHost.GetMacAddress(), RecordHost.GetMachineName()));
                        flag = DatabaseDeviceMaster.getInstance().Exist();
                    }
                }
                catch (Exception exception)
                {
                    // Any error while checking or creating the master database ends the process;
                    // unlike the connection tests, ReturnFirstRun is not called here.
                    FormInitScreen.GetInstance().ControlMasterDatabase = InitStatus.ERROR;
                    Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(297984), g5MAsX4E16bjtuUKn3.oLkPKwsry(298416), exception.Message);
                    MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(298500)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Environment.Exit(0);
                }
                // If the master database still does not exist but no exception occurred, the
                // version, host and device database stages are skipped and Init goes on to the
                // later steps.
                if (flag)
                {
                    if (!DatabaseDeviceMaster.getInstance().CheckAndUpdateVersion())
                    {
                        FormInitScreen.GetInstance().ControlMasterDatabase = InitStatus.ERROR;
                        Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(297984), g5MAsX4E16bjtuUKn3.oLkPKwsry(298530), "");
                        MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(298612)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Environment.Exit(0);
                    }
                    FormInitScreen.GetInstance().ControlMasterDatabase = InitStatus.DONE;
                    FormInitScreen.GetInstance().ControlHostRegister = InitStatus.WAITING;
                    // Registers this machine by MAC address when no host row has it yet; a failure
                    // to add it ends the process.
                    if (DatabaseDeviceMaster.getInstance().tableHost.GetRecord(RecordHost.GetMacAddress()) == null)
                    {
                        try
                        {
                            DatabaseDeviceMaster.getInstance().tableHost.AddRecord(new RecordHost(RecordHost.GetMacAddress(), RecordHost.GetMachineName(), ""));
                            Logger.getInstance().Info(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(94904), g5MAsX4E16bjtuUKn3.oLkPKwsry(298284), string.Format(g5MAsX4E16bjtuUKn3.oLkPKwsry(298642), RecordHost.GetMacAddress(), RecordHost.GetMachineName()));
                        }
                        catch (Exception exception)
                        {
                            FormInitScreen.GetInstance().ControlHostRegister = InitStatus.ERROR;
                            Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(297984), g5MAsX4E16bjtuUKn3.oLkPKwsry(298730), exception.Message);
                            MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(298814)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            Environment.Exit(0);
                        }
                    }
                    FormInitScreen.GetInstance().ControlHostRegister = InitStatus.DONE;
                    FormInitScreen.GetInstance().ControlDeviceDatabase = InitStatus.WAITING;
                    List<RecordDeviceDatabaseFile> list = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetAllRecords();
                    // ControlDeviceDatabase is set to DONE only inside this branch, so with a null
                    // list it stays WAITING.
                    if (list != null)
                    {
                        foreach (RecordDeviceDatabaseFile file in list)
                        {
                            RecordDeviceDetail0 record;
                            IDatabaseDevice device;
                            record = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(file.DeviceId);
                            // A database file entry whose device has no detail row ends the
                            // process.
                            if (record == null)
                            {
                                Logger.getInstance().FatalError(file.DeviceId, g5MAsX4E16bjtuUKn3.oLkPKwsry(297984), g5MAsX4E16bjtuUKn3.oLkPKwsry(298844), "");
                                MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(298894)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                Environment.Exit(0);
                            }
                            device = Builder.CreateDatabaseDeviceObject(record, file);
                            if (device == null)
                            {
                                FormInitScreen.GetInstance().ControlDeviceDatabase = InitStatus.ERROR;
                                Logger.getInstance().FatalError(file.DeviceId, g5MAsX4E16bjtuUKn3.oLkPKwsry(297984), g5MAsX4E16bjtuUKn3.oLkPKwsry(298924), "");
                                MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(298998)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                Environment.Exit(0);
                            }
                            try
                            {
                                // A missing device database is created with its tables and seeded
                                // with the device's three detail rows copied from the master. An
                                // existing one must pass its version check, otherwise the process
                                // ends. Each continue moves on to the next file.
                                if (!device.Exist())
                                {
                                    device.Create();
                                    device.CreateTables();
                                    device.tableDevicesDetails0.AddRecord(DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(file.DeviceId));
                                    device.tableDevicesDetails1.AddRecord(DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(file.DeviceId));
                                    device.tableDevicesDetails2.AddRecord(DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(file.DeviceId));
                                    continue;
                                }
                                if (device.CheckAndUpdateVersion())
                                {
                                    continue;
                                }
                                Logger.getInstance().FatalError(file.DeviceId, g5MAsX4E16bjtuUKn3.oLkPKwsry(297984), g5MAsX4E16bjtuUKn3.oLkPKwsry(299028), "");
                                MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(299096)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                Environment.Exit(0);
                            }
                            catch (Exception exception)
                            {
                                FormInitScreen.GetInstance().ControlDeviceDatabase = InitStatus.ERROR;
                                Logger.getInstance().FatalError(file.DeviceId, g5MAsX4E16bjtuUKn3.oLkPKwsry(297984), g5MAsX4E16bjtuUKn3.oLkPKwsry(299126), exception.StackTrace);
                                MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(298998)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                Environment.Exit(0);
                            }
                        }
                        FormInitScreen.GetInstance().ControlDeviceDatabase = InitStatus.DONE;
                    }
                }
                // These steps run even when the master database stages above were skipped.
                this.InitControlBugFix();
                this.InitControlProgramId();
                FormInitScreen.GetInstance().ControlOthers = InitStatus.WAITING;
                this.InitControlNewYear();
                this.InitControlNextTime();
                this.emailController.InitControlNextTime();
                FormInitScreen.GetInstance().ControlOthers = InitStatus.DONE;
                Thread.Sleep(1000);
                FormInitScreen.GetInstance().InitCompleted = true;
            }
        }

        /// <summary>
        /// Makes sure every device assigned to this host has a database for the current year.
        /// Devices are found through tableHostDevice by this host's RecordId. For each one without
        /// a database file record for this year, a database object is chosen by DeviceType, the
        /// database is created and seeded with the device's three detail rows, and the file record
        /// is added. Called by Init and by Run after the year changes.
        /// </summary>
        public void InitControlNewYear()
        {
            // Runs only when this guard returns false.
            if (!g5MAsX4E16bjtuUKn3.FTont100d(3176))
            {
                string mac = RecordHost.GetMacAddress();
                Logger.getInstance().Warning(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299194), g5MAsX4E16bjtuUKn3.oLkPKwsry(299206), mac);
                RecordHost host = DatabaseDeviceMaster.getInstance().tableHost.GetRecord(mac);
                List<RecordDeviceDetail0> list = null;
                if (host != null)
                {
                    Logger.getInstance().Warning(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299194), g5MAsX4E16bjtuUKn3.oLkPKwsry(299230), string.Format(g5MAsX4E16bjtuUKn3.oLkPKwsry(299258), host.RecordId));
                    // Keeps devices whose host in tableHostDevice is this host's RecordId;
                    // GetHostId is queried once per device.
                    list = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetAllRecords().FindAll(d => DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(d.Id) == host.RecordId);
                    Logger.getInstance().Warning(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299194), g5MAsX4E16bjtuUKn3.oLkPKwsry(299290), string.Format(g5MAsX4E16bjtuUKn3.oLkPKwsry(299328), list.Count));
                }
                else
                {
                    // Without a host row, list stays null and nothing is created.
                    Logger.getInstance().Warning(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299194), g5MAsX4E16bjtuUKn3.oLkPKwsry(299402), "");
                }
                if (list != null)
                {
                    foreach (RecordDeviceDetail0 detail in list)
                    {
                        RecordDeviceDatabaseFile file = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(detail.Id, DateTime.Now.Year);
                        if (file == null)
                        {
                            RecordDeviceDatabaseFile newFile = new RecordDeviceDatabaseFile(detail.Id, DateTime.Now.Year, DateTime.Now);
                            IDatabaseDevice device = null;
                            // Only these four type codes get a database; any other DeviceType
                            // leaves device null, and that device is skipped.
                            if (detail.DeviceType == 88111)
                            {
                                device = new DatabaseDeviceV18(newFile);
                            }
                            else if (detail.DeviceType == 88100)
                            {
                                device = new DatabaseDeviceV12(newFile);
                            }
                            else if (detail.DeviceType == 88503)
                            {
                                device = new DatabaseDeviceEA(newFile);
                            }
                            else if (detail.DeviceType == 88498)
                            {
                                device = new DatabaseDeviceM01(newFile);
                            }
                            if (device != null)
                            {
                                try
                                {
                                    // The file record is added only together with a new database.
                                    // If the database already exists, nothing is written, so the
                                    // next call checks that device again.
                                    if (!device.Exist())
                                    {
                                        device.Create();
                                        device.CreateTables();
                                        device.tableDevicesDetails0.AddRecord(DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(newFile.DeviceId));
                                        device.tableDevicesDetails1.AddRecord(DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(newFile.DeviceId));
                                        device.tableDevicesDetails2.AddRecord(DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(newFile.DeviceId));
                                        DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.AddRecord(newFile);
                                    }
                                }
                                catch (ThreadAbortException exception)
                                {
                                    // A thread abort is passed on; any other error shows a
                                    // message, is logged and ends the process.
                                    throw exception;
                                }
                                catch (Exception exception)
                                {
                                    MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(298998)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    Logger.getInstance().log(detail.Id, g5MAsX4E16bjtuUKn3.oLkPKwsry(299436), exception.ToString());
                                    Environment.Exit(0);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Realigns NextAccess for every schedule of this host whose StartTime has passed. The time
        /// is moved to the first step of Interval minutes after now, or left as it is when it is
        /// already in the future but no more than two intervals ahead.
        /// </summary>
        private void InitControlNextTime()
        {
            // Runs only when this guard returns true.
            if (g5MAsX4E16bjtuUKn3.FTont100d(3180))
            {
                RecordHost host = DatabaseDeviceMaster.getInstance().tableHost.GetRecord(RecordHost.GetMacAddress());
                List<RecordDeviceDetail2> rddList = null;
                if (host != null)
                {
                    // A null from GetAllRecords is treated as empty; only schedules of devices
                    // assigned to this host are kept.
                    rddList = (DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetAllRecords() ?? new List<RecordDeviceDetail2>()).FindAll(r => DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(r.DeviceId) == host.RecordId);
                }
                if ((rddList != null) && (rddList.Count != 0))
                {
                    foreach (RecordDeviceDetail2 detail in rddList)
                    {
                        DateTime now = DateTime.Now;
                        // Schedules that have not started yet are left unchanged.
                        if (DateTime.Compare(detail.StartTime, now) <= 0)
                        {
                            // With Interval 15 and now 10:00, a NextAccess of 10:20 is within the
                            // 30-minute limit and stays. A NextAccess of 11:00 is beyond it, so it
                            // is reset to now and then advanced once, to 10:15.
                            if (DateTime.Compare(detail.NextAccess, now) > 0)
                            {
                                DateTime limit = now.AddMinutes((double) (2 * detail.Interval));
                                if (DateTime.Compare(detail.NextAccess, limit) <= 0)
                                {
                                    continue;
                                }
                                detail.NextAccess = now;
                            }
                            // Steps forward in whole intervals until the time is after now: with
                            // Interval 15, now 10:00 and NextAccess 09:20, it becomes 09:35, 09:50
                            // and then 10:05.
                            do
                            {
                                detail.NextAccess = detail.NextAccess.AddMinutes((double) detail.Interval);
                            }
                            while (DateTime.Compare(detail.NextAccess, now) <= 0);
                            try
                            {
                                // A failed update is logged, and the remaining schedules are still
                                // processed.
                                DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(detail);
                            }
                            catch (Exception exception)
                            {
                                Logger.getInstance().Error(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299512), g5MAsX4E16bjtuUKn3.oLkPKwsry(88778), exception.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs data maintenance when no program info record has ProgramId 13 or higher. It removes
        /// unregistered device databases, asks for a backup if any EA or V12 devices exist, and
        /// adjusts EA and V12 energy records. Because the three flags are only ever set together,
        /// either all of these steps run or none do. The program info record for this host is added
        /// in both cases. Any exception is logged and the three init screen stages are marked
        /// ERROR.
        /// </summary>
        private void InitControlBugFix()
        {
            // Runs only when this guard returns false.
            if (!g5MAsX4E16bjtuUKn3.FTont100d(3184))
            {
                try
                {
                    bool flag = false;
                    bool flag2 = false;
                    bool flag3 = false;
                    List<RecordProgramInfo> list = DatabaseDeviceMaster.getInstance().TableProgramInfo.GetAllRecords();
                    foreach (RecordProgramInfo info in list)
                    {
                        if (info.ProgramId >= 13)
                        {
                            flag = true;
                            flag2 = true;
                            flag3 = true;
                        }
                    }
                    FormInitScreen.GetInstance().ControlNewYearDatabase = InitStatus.WAITING;
                    if (!flag3)
                    {
                        this.InitControlBugFix3();
                    }
                    FormInitScreen.GetInstance().ControlNewYearDatabase = InitStatus.DONE;
                    FormInitScreen.GetInstance().ControlDeviceRecordsEA = InitStatus.WAITING;
                    int deviceCountEA = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetDeviceCount(88503);
                    int deviceCountV12 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetDeviceCount(88100);
                    // The backup is requested only when the adjustments are due and at least one
                    // device of type 88503 or 88100 exists. Cancelling the dialog ends the
                    // process, and so does a failed backup.
                    if (!flag || !flag2)
                    {
                        if ((deviceCountEA + deviceCountV12) > 0)
                        {
                            // waitFlag stays true while the save dialog is open; this is the value
                            // WaitFlag reports.
                            waitFlag = true;
                            SaveFileDialog dialog = new SaveFileDialog();
                            dialog.FileName = DateTime.Now.ToString(g5MAsX4E16bjtuUKn3.oLkPKwsry(116126));
                            dialog.RestoreDirectory = true;
                            dialog.Title = Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(116162));
                            if (dialog.ShowDialog(FormInitScreen.GetInstance()) == DialogResult.OK)
                            {
                                // Confirming with an empty file name skips the backup without a
                                // message and carries on.
                                if (dialog.FileName != "")
                                {
                                    this._backupPath = dialog.FileName;
                                    // Calls _BackupDatabases directly on this thread, not through
                                    // the loop. That call also hides the processing form and
                                    // reports action 0 if the delegate is set.
                                    if (!this._BackupDatabases())
                                    {
                                        Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299530), g5MAsX4E16bjtuUKn3.oLkPKwsry(299548), "");
                                        MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(299620)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        Environment.Exit(0);
                                    }
                                    else
                                    {
                                        MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(116416)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(34952)), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                            }
                            else
                            {
                                Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299530), g5MAsX4E16bjtuUKn3.oLkPKwsry(299674), "");
                                MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(299620)), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                Environment.Exit(0);
                            }
                            dialog.Dispose();
                            waitFlag = false;
                        }
                    }
                    if (!flag)
                    {
                        this.InitControlBugFix1();
                    }
                    FormInitScreen.GetInstance().ControlDeviceRecordsEA = InitStatus.DONE;
                    FormInitScreen.GetInstance().ControlDeviceRecordsV12 = InitStatus.WAITING;
                    if (!flag2)
                    {
                        this.InitControlBugFix2();
                    }
                    FormInitScreen.GetInstance().ControlDeviceRecordsV12 = InitStatus.DONE;
                    // Adds a program info record for this host and the current PROGRAMID if none
                    // exists; with no host row, nothing is recorded.
                    RecordHost host = DatabaseDeviceMaster.getInstance().tableHost.GetRecord(RecordHost.GetMacAddress());
                    if (host != null)
                    {
                        int recordId = host.RecordId;
                        RecordProgramInfo programInfo = DatabaseDeviceMaster.getInstance().TableProgramInfo.GetRecord(recordId, ProductInfo.PROGRAMID);
                        if (programInfo == null)
                        {
                            DatabaseDeviceMaster.getInstance().TableProgramInfo.AddRecord(new RecordProgramInfo(recordId, ProductInfo.PROGRAMID, DateTime.Now));
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.getInstance().Error(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299530), g5MAsX4E16bjtuUKn3.oLkPKwsry(299746), exception.StackTrace);
                    FormInitScreen.GetInstance().ControlNewYearDatabase = InitStatus.ERROR;
                    FormInitScreen.GetInstance().ControlDeviceRecordsEA = InitStatus.ERROR;
                    FormInitScreen.GetInstance().ControlDeviceRecordsV12 = InitStatus.ERROR;
                }
            }
        }

        /// <summary>
        /// Compares this build's PROGRAMID with the highest program id recorded by each other host.
        /// With PROGRAMID 14, a host at 13 gives a warning naming that machine and startup
        /// continues. A host at 15 logs a fatal error, shows a message and ends the process. Equal
        /// ids pass silently. The host with this machine's MAC address is skipped, and any
        /// exception only logs a warning and marks the stage ERROR.
        /// </summary>
        private void InitControlProgramId()
        {
            // Runs only when this guard returns true.
            if (g5MAsX4E16bjtuUKn3.FTont100d(3188))
            {
                try
                {
                    FormInitScreen.GetInstance().ControlProgramVersion = InitStatus.WAITING;
                    List<RecordHost> list = DatabaseDeviceMaster.getInstance().tableHost.GetAllRecords();
                    string mac = RecordHost.GetMacAddress();
                    foreach (RecordHost host in list)
                    {
                        if (host.Mac != mac)
                        {
                            int maxProgramId = DatabaseDeviceMaster.getInstance().TableProgramInfo.GetMaxProgramId(host.RecordId);
                            if (maxProgramId < ProductInfo.PROGRAMID)
                            {
                                Logger.getInstance().Warning(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299804), g5MAsX4E16bjtuUKn3.oLkPKwsry(299822), g5MAsX4E16bjtuUKn3.oLkPKwsry(299906) + ProductInfo.PROGRAMID + g5MAsX4E16bjtuUKn3.oLkPKwsry(299938) + maxProgramId);
                                MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(299970)).Replace(g5MAsX4E16bjtuUKn3.oLkPKwsry(300004), host.MachineName), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35060)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            if (maxProgramId > ProductInfo.PROGRAMID)
                            {
                                Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299804), g5MAsX4E16bjtuUKn3.oLkPKwsry(300014), g5MAsX4E16bjtuUKn3.oLkPKwsry(299906) + ProductInfo.PROGRAMID + g5MAsX4E16bjtuUKn3.oLkPKwsry(299938) + maxProgramId);
                                MessageBox.Show(Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(300114)).Replace(g5MAsX4E16bjtuUKn3.oLkPKwsry(300004), host.MachineName), Language.getInstance().GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                Environment.Exit(0);
                            }
                        }
                    }
                    FormInitScreen.GetInstance().ControlProgramVersion = InitStatus.DONE;
                }
                catch (Exception exception)
                {
                    Logger.getInstance().Warning(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(299804), g5MAsX4E16bjtuUKn3.oLkPKwsry(300154), exception.Message);
                    FormInitScreen.GetInstance().ControlProgramVersion = InitStatus.ERROR;
                }
            }
        }

        /// <summary>
        /// Adjusts the energy records of every EA device (type 88503), one database file at a time.
        /// GetBugFix1 is called with the last id found to get the next candidate, until it returns
        /// 0. When the step from a candidate to the next record rises by more than the elapsed
        /// seconds plus 300, the candidate goes to BugFix1_1 and its previous record to BugFix1_2.
        /// Afterwards BugFix0 is applied with the ids from GetBugFix0. Errors are logged and end
        /// the whole pass.
        /// </summary>
        private void InitControlBugFix1()
        {
            // Runs only when this guard returns false.
            if (!g5MAsX4E16bjtuUKn3.FTont100d(3192))
            {
                try
                {
                    List<RecordEnergiesEA> list = new List<RecordEnergiesEA>();
                    List<RecordDeviceDetail0> devices = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetDeviceList(88503);
                    foreach (RecordDeviceDetail0 record in devices)
                    {
                        List<RecordDeviceDatabaseFile> records = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecords(record.Id);
                        for (int i = 0; i < records.Count; i++)
                        {
                            DatabaseDeviceEA databasedevice = new DatabaseDeviceEA(records[i]);
                            List<int> bugFix0 = ((TableEnergiesEA)databasedevice.tableEnergies).GetBugFix0();
                            int recordId = 0;
                            while (true)
                            {
                                recordId = ((TableEnergiesEA)databasedevice.tableEnergies).GetBugFix1(recordId);
                                if (recordId == 0)
                                {
                                    break;
                                }
                                // confirmed becomes the first entry of bugFix0, in list order,
                                // that is larger than recordId, or stays recordId if there is
                                // none. With bugFix0 holding 40, 55 and 70, recordId 50 gives 55,
                                // while recordId 80 stays 80 and the one-argument overloads are
                                // used.
                                int confirmed = recordId;
                                foreach (int bugFixId in bugFix0)
                                {
                                    if (confirmed < bugFixId)
                                    {
                                        confirmed = bugFixId;
                                        break;
                                    }
                                }
                                RecordEnergiesEA previous = ((TableEnergiesEA)databasedevice.tableEnergies).GetRecord(recordId - 1);
                                RecordEnergiesEA current = ((TableEnergiesEA)databasedevice.tableEnergies).GetRecord(recordId);
                                RecordEnergiesEA next = ((TableEnergiesEA)databasedevice.tableEnergies).GetRecord(recordId + 1);
                                // All three neighbouring records must exist; otherwise the
                                // candidate is left unchanged and the search goes on from it.
                                if (previous != null)
                                {
                                    if (current != null)
                                    {
                                        if (next != null)
                                        {
                                            double totalSeconds = next.Time.Subtract(current.Time).TotalSeconds;
                                            double valueDifference = next.Values64[0] - current.Values64[0];
                                            // With current at 12:00:00 and next at 12:10:00, 600
                                            // seconds pass, so the limit is 900: a rise in
                                            // Values64[0] of 1000 is acted on, and a rise of 800
                                            // is not.
                                            if (valueDifference > (totalSeconds + 300))
                                            {
                                                if (recordId == confirmed)
                                                {
                                                    ((TableEnergiesEA)databasedevice.tableEnergies).BugFix1_1(current);
                                                    ((TableEnergiesEA)databasedevice.tableEnergies).BugFix1_2(previous);
                                                    Logger.getInstance().Info(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(300234), g5MAsX4E16bjtuUKn3.oLkPKwsry(300254), g5MAsX4E16bjtuUKn3.oLkPKwsry(300264) + records[i].DatabaseName + g5MAsX4E16bjtuUKn3.oLkPKwsry(300288) + recordId.ToString());
                                                }
                                                else
                                                {
                                                    ((TableEnergiesEA)databasedevice.tableEnergies).BugFix1_1(current, confirmed);
                                                    ((TableEnergiesEA)databasedevice.tableEnergies).BugFix1_2(previous, confirmed);
                                                    Logger.getInstance().Info(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(300234), g5MAsX4E16bjtuUKn3.oLkPKwsry(300254), g5MAsX4E16bjtuUKn3.oLkPKwsry(300264) + records[i].DatabaseName + g5MAsX4E16bjtuUKn3.oLkPKwsry(300288) + recordId.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(300322) + confirmed.ToString());
                                                }
                                                list.Add(previous);
                                            }
                                        }
                                    }
                                }
                            }
                            // BugFix0 runs once per database file, after the candidate search, and
                            // only when GetBugFix0 returned ids.
                            if (bugFix0.Count > 0)
                            {
                                ((TableEnergiesEA)databasedevice.tableEnergies).BugFix0(bugFix0);
                                Logger.getInstance().Info(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(300342), g5MAsX4E16bjtuUKn3.oLkPKwsry(300380), g5MAsX4E16bjtuUKn3.oLkPKwsry(300264) + records[i].DatabaseName);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.getInstance().Error(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(300390), g5MAsX4E16bjtuUKn3.oLkPKwsry(300410), exception.StackTrace);
                }
            }
        }

        /// <summary>
        /// Adjusts the energy records of every V12 device (type 88100). For each of the device's
        /// database files in turn, records collected from its earlier files are first passed to
        /// BugFix1_3, then GetBugFix1 is called repeatedly until it returns 0. When a candidate
        /// rises from the previous record by more than the elapsed seconds plus 14700, BugFix1_2 is
        /// applied to the previous record, which is also kept for the later files. Errors are
        /// logged and end the pass.
        /// </summary>
        private void InitControlBugFix2()
        {
            // Unlike the other adjustment steps, this body runs only when the guard returns true.
            if (g5MAsX4E16bjtuUKn3.FTont100d(3196))
            {
                try
                {
                    List<RecordEnergiesV12> list = new List<RecordEnergiesV12>();
                    List<RecordDeviceDetail0> devices = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetDeviceList(88100);
                    foreach (RecordDeviceDetail0 record in devices)
                    {
                        // Collected records carry over between the files of one device only, not
                        // to the next device.
                        list.Clear();
                        List<RecordDeviceDatabaseFile> records = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecords(record.Id);
                        for (int i = 0; i < records.Count; i++)
                        {
                            DatabaseDeviceV12 databasedevice = new DatabaseDeviceV12(records[i]);
                            foreach (RecordEnergiesV12 fixedRecord in list)
                            {
                                ((TableEnergiesV12)databasedevice.tableEnergies).BugFix1_3(fixedRecord);
                                Logger.getInstance().Info(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(300470), g5MAsX4E16bjtuUKn3.oLkPKwsry(300490), g5MAsX4E16bjtuUKn3.oLkPKwsry(300264) + records[i].DatabaseName + g5MAsX4E16bjtuUKn3.oLkPKwsry(300500));
                            }
                            // GetBugFix1 takes no starting id here, so the loop ends only once it
                            // returns 0.
                            while (true)
                            {
                                int recordId = ((TableEnergiesV12)databasedevice.tableEnergies).GetBugFix1();
                                if (recordId == 0)
                                {
                                    break;
                                }
                                RecordEnergiesV12 previous = ((TableEnergiesV12)databasedevice.tableEnergies).GetRecord(recordId - 1);
                                RecordEnergiesV12 current = ((TableEnergiesV12)databasedevice.tableEnergies).GetRecord(recordId);
                                if (previous != null)
                                {
                                    if (current != null)
                                    {
                                        double totalSeconds = current.Time.Subtract(previous.Time).TotalSeconds;
                                        double valueDifference = current.Values64[0] - previous.Values64[0];
                                        // With previous at 10:00:00 and current at 11:00:00, 3600
                                        // seconds pass, so the limit is 3600 + 14400 + 300 =
                                        // 18300: a rise of 20000 is acted on, and a rise of 15000
                                        // is not.
                                        if (valueDifference > ((totalSeconds + 14400) + 300))
                                        {
                                            ((TableEnergiesV12)databasedevice.tableEnergies).BugFix1_2(previous);
                                            Logger.getInstance().Info(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(300470), g5MAsX4E16bjtuUKn3.oLkPKwsry(300490), g5MAsX4E16bjtuUKn3.oLkPKwsry(300264) + records[i].DatabaseName + g5MAsX4E16bjtuUKn3.oLkPKwsry(300288) + recordId.ToString());
                                            list.Add(previous);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.getInstance().Error(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(300524), g5MAsX4E16bjtuUKn3.oLkPKwsry(300544), exception.StackTrace);
                }
            }
        }

        /// <summary>
        /// Deletes every database listed by GetAllDatabaseName2 whose name is not registered in
        /// tableDevicesDatabaseFiles, and logs each deletion. Names are compared with exact string
        /// equality. Errors are not caught here; they reach the handler in InitControlBugFix.
        /// </summary>
        private void InitControlBugFix3()
        {
            List<string> list = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetAllDatabaseName();
            List<string> list2 = DatabaseDeviceMaster.getInstance().GetAllDatabaseName2();
            foreach (string str in list2)
            {
                if (!list.Contains(str))
                {
                    DatabaseDeviceMaster.getInstance().DeleteDeviceDatabase(str);
                    Logger.getInstance().Info(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(300606), g5MAsX4E16bjtuUKn3.oLkPKwsry(300626), g5MAsX4E16bjtuUKn3.oLkPKwsry(300264) + str + g5MAsX4E16bjtuUKn3.oLkPKwsry(300636));
                }
            }
        }

        /// <summary>
        /// Refreshes _deviceList_Normal and returns how many of its devices are executing. First,
        /// each schedule due now for this host either resets a completed entry so it runs again, or
        /// adds a new device built by Builder. Then completed and null entries are removed and
        /// executing ones are counted. Example: A is executing, B is completed and due again, C is
        /// completed and not due. B is reset, A is counted and C is removed, so 1 is returned and
        /// the dictionary is rebuilt.
        /// </summary>
        private int UpdateDeviceList_Normal()
        {
            List<RecordDeviceDetail2> records = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecords(DateTime.Now, this._myHostId);
            if (records != null)
            {
                foreach (RecordDeviceDetail2 detail in records)
                {
                    if (this._deviceList_Normal.ContainsKey(detail.DeviceId))
                    {
                        IDevice device = this._deviceList_Normal[detail.DeviceId];
                        if ((device != null) && device.IsCompleted)
                        {
                            device.IsExecuted = false;
                            device.IsCompleted = false;
                        }
                    }
                    else
                    {
                        // A null result from Builder adds nothing; the device is tried again on a
                        // later tick while its schedule is still due.
                        IDevice newDevice = Builder.CreateDeviceObject(detail.DeviceId);
                        if (newDevice != null)
                        {
                            this._deviceList_Normal.Add(detail.DeviceId, newDevice);
                        }
                    }
                }
            }
            int runningCount = 0;
            bool changed = false;
            // Iterating over a copy of the keys allows entries to be removed during the pass.
            List<int> keys = new List<int>(this._deviceList_Normal.Keys);
            foreach (int deviceId in keys)
            {
                IDevice iDevice = this._deviceList_Normal[deviceId];
                if (iDevice != null)
                {
                    // An entry that is not completed stays, and is counted only if it has started;
                    // a completed entry that was not reset above is removed.
                    if (!iDevice.IsCompleted)
                    {
                        if (iDevice.IsExecuted)
                        {
                            runningCount++;
                        }
                        continue;
                    }
                    this._deviceList_Normal.Remove(deviceId);
                    changed = true;
                    continue;
                }
                if (this._deviceList_Normal.ContainsKey(deviceId))
                {
                    this._deviceList_Normal.Remove(deviceId);
                    changed = true;
                }
            }
            // After removals, the remaining entries are copied into the spare dictionary and the
            // two references swap, so the live dictionary is a fresh copy and the old one becomes
            // the spare.
            if (changed)
            {
                Dictionary<int, IDevice> dictionary;
                dictionary = this._deviceList_Normal;
                this._deviceList_Normal_Temp.Clear();
                foreach (KeyValuePair<int, IDevice> pair in this._deviceList_Normal)
                {
                    this._deviceList_Normal_Temp.Add(pair.Key, pair.Value);
                }
                this._deviceList_Normal = this._deviceList_Normal_Temp;
                this._deviceList_Normal_Temp = dictionary;
            }
            return runningCount;
        }

        /// <summary>
        /// Counts entries that have started and not completed; Run adds MainController2's count to
        /// this to decide whether a pending request may run.
        /// </summary>
        private int GetTotalThreadCount_Normal()
        {
            int count = 0;
            List<int> list = new List<int>(this._deviceList_Normal.Keys);
            foreach (int deviceId in list)
            {
                IDevice device = this._deviceList_Normal[deviceId];
                if ((device != null) && (device.IsExecuted & !device.IsCompleted))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Deferred: Run reads NormalMaxThreadCount on its next tick and also updates
        /// MainController2.
        /// </summary>
        public void UpdateMaxThreadCounts()
        {
            this._updateMaxThreadCount = true;
        }

        /// <summary>
        /// Returns false while a stop, SQL Server change, backup, restore, device removal or year
        /// rollover is pending; a pending connect does not count.
        /// </summary>
        public bool IsDatabaseAvailable()
        {
            return ((((!this._killMainThreadFlag && !this._changeSqlServerFlag) && (!this._backupFlag && !this._restoreFlag)) && !this._removeDeviceFlag) && !this._newYearFlag);
        }

        /// <summary>
        /// Starts the loop on a new thread and returns at once.
        /// </summary>
        public void Start()
        {
            this._mainThread = new Thread(new ThreadStart(this.Run));
            this._mainThread.Start();
        }

        /// <summary>
        /// Only raises the flag. Run keeps ticking until no device thread here or in
        /// MainController2 is executing, then leaves the loop and ends the process.
        /// </summary>
        public void Stop()
        {
            this._killMainThreadFlag = true;
        }

        /// <summary>
        /// Drops entries of _deviceThreadList whose thread has ended; the ids are gathered first
        /// and removed in a second pass. Runs only when the guard returns true.
        /// </summary>
        private void UpdateDeviceThreadList()
        {
            if (g5MAsX4E16bjtuUKn3.FTont100d(3164))
            {
                List<int> list = new List<int>(this._deviceThreadList.Keys);
                List<int> finished = new List<int>();
                foreach (int deviceId in list)
                {
                    if (!this._deviceThreadList[deviceId].IsAlive)
                    {
                        finished.Add(deviceId);
                    }
                }
                foreach (int deviceId in finished)
                {
                    this._deviceThreadList.Remove(deviceId);
                }
            }
        }

        /// <summary>
        /// Deferred to Run's next tick.
        /// </summary>
        public void UpdateScreenValues()
        {
            this._updateScreenValuesFlag = true;
        }

        /// <summary>
        /// Sends the emails due now when emailController.CheckNextTime says it is time, building
        /// each body with GenerateEmail. A thread abort is passed on; any other error is logged,
        /// and the remaining emails of this pass are not sent. Runs only when the guard returns
        /// false.
        /// </summary>
        private void MailControl()
        {
            if (!g5MAsX4E16bjtuUKn3.FTont100d(3168))
            {
                try
                {
                    if (this.emailController.CheckNextTime())
                    {
                        List<RecordEmail> records = DatabaseDeviceMaster.getInstance().TableEmails.GetRecords(DateTime.Now);
                        if ((records != null) && (records.Count != 0))
                        {
                            foreach (RecordEmail record in records)
                            {
                                this.emailController.SendEmail(record, this.emailController.GenerateEmail(record));
                            }
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    Logger.getInstance().Error(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(297940), g5MAsX4E16bjtuUKn3.oLkPKwsry(297952), exception.Message);
                }
            }
        }

        /// <summary>
        /// The loop body runs about once a second, and its steps come in a fixed order. First come
        /// stop, host id, year change, backup, restore, SQL Server change, device removal, connect,
        /// release, thread limit and screen update. Then devices are started, MainController2.Run
        /// is called and mail is checked. A request that must wait ends the tick with continue,
        /// which also skips starting devices, so the running counts can fall to zero.
        /// </summary>
        private void Run()
        {
            // Runs only when this guard returns true.
            if (g5MAsX4E16bjtuUKn3.FTont100d(3160))
            {
                try
                {
                    int mailCounter = 0;
                    int year = DateTime.Now.Year;
                    while (true)
                    {
                        int normalCount;
                        int otherCount;
                        bool conflicted;
                        Thread thread;
                        try
                        {
                            Thread.Sleep(1000);
                            // The stop path reports the running counts each tick and breaks only
                            // when both are zero; Environment.Exit then ends the process.
                            if (this._killMainThreadFlag)
                            {
                                normalCount = this.GetTotalThreadCount_Normal();
                                otherCount = MainController2.getInstance().GetTotalThreadCount();
                                this._delegateShowInfoMessage2(normalCount.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(296892) + otherCount.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(296902));
                                // Example: with 2 normal threads and 1 other thread running, the
                                // counts are shown and the tick ends; this repeats every second
                                // until both counts reach zero.
                                if ((normalCount + otherCount) > 0)
                                {
                                    continue;
                                }
                                this._killMainThread = true;
                                break;
                            }
                            if (this._myHostId < 1)
                            {
                                this._myHostId = Utility.GetMyHostId();
                                continue;
                            }
                            // The year is compared on each tick. Once it differs, _newYearFlag
                            // makes IsDatabaseAvailable false while threads drain; then
                            // InitControlNewYear creates the new year's databases and the stored
                            // year is updated.
                            if (year != DateTime.Now.Year)
                            {
                                this._newYearFlag = true;
                                normalCount = this.GetTotalThreadCount_Normal();
                                otherCount = MainController2.getInstance().GetTotalThreadCount();
                                this._delegateShowInfoMessage2(normalCount.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(296892) + otherCount.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(296902));
                                if ((normalCount + otherCount) > 0)
                                {
                                    continue;
                                }
                                this._delegateShowInfoMessage2(g5MAsX4E16bjtuUKn3.oLkPKwsry(296974));
                                this.InitControlNewYear();
                                year = DateTime.Now.Year;
                                this._delegateShowInfoMessage2(g5MAsX4E16bjtuUKn3.oLkPKwsry(297038));
                                this._newYearFlag = false;
                            }
                            // Backup, restore and SQL Server change each need every device thread
                            // here and in MainController2 to be idle. While any thread is running,
                            // the tick ends early and the request is tried again a second later.
                            if (this._backupFlag)
                            {
                                normalCount = this.GetTotalThreadCount_Normal();
                                otherCount = MainController2.getInstance().GetTotalThreadCount();
                                this._delegateShowInfoMessage2(normalCount.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(296892) + otherCount.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(296902));
                                if ((normalCount + otherCount) > 0)
                                {
                                    continue;
                                }
                                this._delegateShowInfoMessage2(g5MAsX4E16bjtuUKn3.oLkPKwsry(297072));
                                this._BackupDatabases();
                                this._backupFlag = false;
                                this._delegateShowInfoMessage2(g5MAsX4E16bjtuUKn3.oLkPKwsry(297138));
                            }
                            if (this._restoreFlag && !this._backupFlag)
                            {
                                normalCount = this.GetTotalThreadCount_Normal();
                                otherCount = MainController2.getInstance().GetTotalThreadCount();
                                this._delegateShowInfoMessage2(normalCount.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(296892) + otherCount.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(296902));
                                if ((normalCount + otherCount) > 0)
                                {
                                    continue;
                                }
                                this._delegateShowInfoMessage2(g5MAsX4E16bjtuUKn3.oLkPKwsry(297210));
                                this._RestoreDatabases();
                                this._restoreFlag = false;
                                this._delegateShowInfoMessage2(g5MAsX4E16bjtuUKn3.oLkPKwsry(297278));
                            }
                            if (this._changeSqlServerFlag)
                            {
                                normalCount = this.GetTotalThreadCount_Normal();
                                otherCount = MainController2.getInstance().GetTotalThreadCount();
                                this._delegateShowInfoMessage2(normalCount.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(296892) + otherCount.ToString() + g5MAsX4E16bjtuUKn3.oLkPKwsry(296902));
                                if ((normalCount + otherCount) > 0)
                                {
                                    continue;
                                }
                                this._delegateShowInfoMessage2(g5MAsX4E16bjtuUKn3.oLkPKwsry(297352));
                                this._ChangeSqlServer();
                                this._changeSqlServerFlag = false;
                                this._delegateShowInfoMessage2(g5MAsX4E16bjtuUKn3.oLkPKwsry(297446));
                            }
                            // Removal and connect wait only for the one device concerned, in this
                            // list and in MainController2, not for all threads.
                            if (this._removeDeviceFlag)
                            {
                                this._delegateShowInfoMessage2(g5MAsX4E16bjtuUKn3.oLkPKwsry(297520));
                                if (this._deviceList_Normal.ContainsKey(this._removeDeviceId) && (this._deviceList_Normal[this._removeDeviceId].IsExecuted && !this._deviceList_Normal[this._removeDeviceId].IsCompleted))
                                {
                                    continue;
                                }
                                if (MainController2.getInstance().IsExecuting(this._removeDeviceId))
                                {
                                    continue;
                                }
                                this._delegateShowInfoMessage2(this.__language.RM.GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(297552), this.__language.Culture));
                                this._RemoveDevice();
                                this._removeDeviceFlag = false;
                                this._delegateShowInfoMessage2(this.__language.RM.GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(297590), this.__language.Culture));
                            }
                            if (this._connectDeviceFlag)
                            {
                                this._delegateShowInfoMessage2(this.__language.RM.GetString(g5MAsX4E16bjtuUKn3.oLkPKwsry(297638), this.__language.Culture));
                                if (this._deviceList_Normal.ContainsKey(this._connectDeviceId) && (this._deviceList_Normal[this._connectDeviceId].IsExecuted && !this._deviceList_Normal[this._connectDeviceId].IsCompleted))
                                {
                                    continue;
                                }
                                if (MainController2.getInstance().IsExecuting(this._connectDeviceId))
                                {
                                    continue;
                                }
                                this._connectDeviceFlag = false;
                                this._ConnectDevice();
                            }
                            if (this._releaseConnectedDevice)
                            {
                                // After the release no device is reserved, so the former one can
                                // be started by the loop again.
                                this._connectDeviceId = -1;
                                this._releaseConnectedDevice = false;
                            }
                            if (this._updateMaxThreadCount)
                            {
                                // _maxThreadCount is reloaded from NormalMaxThreadCount, and
                                // MainController2 is told to update its limit even when the value
                                // did not change.
                                if (this._maxThreadCount != SettingAdvanced.getInstance().NormalMaxThreadCount)
                                {
                                    this._maxThreadCount = SettingAdvanced.getInstance().NormalMaxThreadCount;
                                }
                                MainController2.getInstance().UpdateMaxThreadCount();
                                this._updateMaxThreadCount = false;
                            }
                            if (this._updateScreenValuesFlag)
                            {
                                this._delegareCallUpdateScreenValues();
                                MainController2.getInstance().UpdateDeviceList();
                                this._updateScreenValuesFlag = false;
                            }
                            // runningCount starts at the number of devices already executing, so
                            // the limit covers old and new threads together: with a limit of 4 and
                            // 3 running, one more device can start this tick.
                            int runningCount = this.UpdateDeviceList_Normal();
                            foreach (KeyValuePair<int, IDevice> pair in this._deviceList_Normal)
                            {
                                if (runningCount >= this._maxThreadCount)
                                {
                                    break;
                                }
                                // Candidates are entries that are neither completed nor started,
                                // other than the device reserved for the monitoring form.
                                if ((!pair.Value.IsCompleted && !pair.Value.IsExecuted) && (pair.Key != this._connectDeviceId))
                                {
                                    conflicted = false;
                                    // Checks every other entry in the dictionary. A device
                                    // conflicts with any running device that shares its
                                    // connection, so two devices on the same line are never read
                                    // at once. The device's own key is skipped.
                                    foreach (KeyValuePair<int, IDevice> pair2 in this._deviceList_Normal)
                                    {
                                        if (pair2.Key == pair.Key)
                                        {
                                            continue;
                                        }
                                        if ((pair2.Value.IsExecuted && !pair2.Value.IsCompleted) && Utility.IsConflicted(pair.Value.Info.rdd0, pair2.Value.Info.rdd0))
                                        {
                                            conflicted = true;
                                            break;
                                        }
                                    }
                                    // Only a device that clashes with nothing running here or in
                                    // MainController2 gets its own thread, which runs its Run
                                    // method.
                                    if (!conflicted)
                                    {
                                        // MainController2 is asked last, and only when no local
                                        // clash was found.
                                        conflicted = MainController2.getInstance().IsConflicted(pair.Value.Info.rdd0);
                                        if (!conflicted)
                                        {
                                            thread = new Thread(new ThreadStart(pair.Value.Run));
                                            thread.Start();
                                            runningCount++;
                                        }
                                    }
                                }
                            }
                            MainController2.getInstance().Run();
                            // mailCounter starts at 0, so mail is checked on the first tick. It is
                            // then reset and counts up, reaching 60 again after 60 more ticks, so
                            // mail is checked about once a minute.
                            if ((mailCounter % 60) == 0)
                            {
                                this.MailControl();
                                mailCounter = 0;
                            }
                            mailCounter++;
                        }
                        catch (ThreadAbortException exception)
                        {
                            // Errors during a tick are logged, and the while loop continues with
                            // the next tick.
                            Logger.getInstance().Error(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(297682), g5MAsX4E16bjtuUKn3.oLkPKwsry(297694), exception.Message + exception.StackTrace);
                        }
                        catch (Exception exception)
                        {
                            Logger.getInstance().Error(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(297682), g5MAsX4E16bjtuUKn3.oLkPKwsry(297772), exception.Message + exception.StackTrace);
                        }
                    }
                    // Reached only through the stop path, after all device threads have finished.
                    Environment.Exit(0);
                }
                catch (ThreadAbortException exception)
                {
                    // Errors that escape the loop are logged as fatal, and Run returns without
                    // ending the process.
                    Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(297682), g5MAsX4E16bjtuUKn3.oLkPKwsry(297812), exception.Message + exception.StackTrace);
                }
                catch (Exception exception)
                {
                    Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(297682), g5MAsX4E16bjtuUKn3.oLkPKwsry(297856), exception.Message + exception.StackTrace);
                }
            }
        }

        /// <summary>
        /// Creates the single instance on the first call and returns that same instance afterwards.
        /// </summary>
        public static MainController getInstance()
        {
            if (_instance == null)
            {
                _instance = new MainController();
            }
            return _instance;
        }

        /// <summary>
        /// Shows the processing form and stores the target file; Run performs the backup once all
        /// device threads are idle.
        /// </summary>
        public void BackupDatabases(string filePath)
        {
            if (this._delegateShowProcessingForm != null)
            {
                this._delegateShowProcessingForm();
            }
            this._backupPath = filePath;
            this._backupFlag = true;
        }

        /// <summary>
        /// Writes the backup to _backupPath, hides the processing form and reports action 0 with
        /// the result if the delegate is set. The result is also returned for InitControlBugFix.
        /// </summary>
        private bool _BackupDatabases()
        {
            bool success = this.databaseController.Backup(this._backupPath);
            if (this._delegateHideProcessingForm != null)
            {
                this._delegateHideProcessingForm();
            }
            this._delegateShowInfoMessage?.Invoke(0, success);
            return success;
        }

        /// <summary>
        /// Shows the processing form and stores the source file; Run restores once all device
        /// threads are idle and no backup is pending.
        /// </summary>
        public void RestoreDatabases(string filePath)
        {
            if (this._delegateShowProcessingForm != null)
            {
                this._delegateShowProcessingForm();
            }
            this._restorePath = filePath;
            this._restoreFlag = true;
        }

        /// <summary>
        /// Runs on the loop thread when the guard returns true. DeleteDatabases runs before
        /// Restore, and nothing here undoes it if Restore then fails. After a successful restore,
        /// the master version must also pass its check. Any exception counts as failure and is
        /// logged as fatal. On success the init screen is recreated and shown modally before action
        /// 1 is reported.
        /// </summary>
        public void _RestoreDatabases()
        {
            if (g5MAsX4E16bjtuUKn3.FTont100d(3200))
            {
                bool success = false;
                try
                {
                    if (this._delegateShowProcessingForm != null)
                    {
                        this._delegateShowProcessingForm();
                    }
                    this.databaseController.DeleteDatabases();
                    success = this.databaseController.Restore(this._restorePath);
                    if (success)
                    {
                        success = DatabaseDeviceMaster.getInstance().CheckAndUpdateVersion();
                    }
                }
                catch (Exception exception)
                {
                    success = false;
                    Logger.getInstance().FatalError(-1, g5MAsX4E16bjtuUKn3.oLkPKwsry(300660), g5MAsX4E16bjtuUKn3.oLkPKwsry(300674), exception.Message + exception.StackTrace);
                }
                if (this._delegateHideProcessingForm != null)
                {
                    this._delegateHideProcessingForm();
                }
                if (success)
                {
                    FormInitScreen.NewInstance();
                    FormInitScreen.GetInstance().ShowDialog();
                }
                this._delegateShowInfoMessage(1, success);
            }
        }

        /// <summary>
        /// Shows the processing form and stores the id; Run removes the device once it is not
        /// executing here or in MainController2.
        /// </summary>
        public void RemoveDevice(int deviceId)
        {
            if (this._delegateShowProcessingForm != null)
            {
                this._delegateShowProcessingForm();
            }
            this._removeDeviceId = deviceId;
            this._removeDeviceFlag = true;
        }

        /// <summary>
        /// Removes the device through DeviceController, hides the processing form and reports
        /// action 10 with the result.
        /// </summary>
        public void _RemoveDevice()
        {
            bool success = DeviceController.RemoveDevice(this._removeDeviceId);
            if (this._delegateHideProcessingForm != null)
            {
                this._delegateHideProcessingForm();
            }
            this._delegateShowInfoMessage(10, success);
        }

        /// <summary>
        /// Deferred: Run sets _connectDeviceId to -1 on its next tick, after which the loop may
        /// start that device again.
        /// </summary>
        public void ReleaseConnectedDevice()
        {
            this._releaseConnectedDevice = true;
        }

        /// <summary>
        /// Lets other code see that InitControlBugFix is waiting on its backup dialog.
        /// </summary>
        public static bool WaitFlag
        {
            get
            {
                return waitFlag;
            }
        }

        /// <summary>
        /// Invoked from Run's thread when a screen update has been requested.
        /// </summary>
        public delegate void delegareCallMDIParentUpdateScreenValues();

        public delegate void delegateCallFormMonitoringDevice(int deviceId);

        public delegate void delegateInfoMessage(int actionId, bool success);

        public delegate void delegateInfoMessage2(string text);

        public delegate void delegateProcessingForm();
    }
}
