using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Threading;


namespace Norvavan.Tracking
{
    /// <summary>
    /// One instance carries its latest reading in _dataEA between steps, so the read must come
    /// before WriteDB and the event and alarm checks that use it.
    /// </summary>
    public class DeviceEA : IDevice
    {
        // Variables

        private DeviceInfo _info;
        /// <summary>
        /// Latest reading. Each read step replaces one of its records, and WriteDB, EventControl
        /// and AlarmControl all read from it, so they see whatever the last read left there.
        /// </summary>
        private DeviceDataEA _dataEA;
        
        /// <summary>
        /// Both the device link and the device database are created only by the constructor taking
        /// a device id. An instance built from a DeviceInfo alone leaves them null.
        /// </summary>
        private DeviceCommunicationEA _dcEA;
        private DatabaseDeviceEA _dbDeviceEA;

        private string _imageFile;

        /// <summary>
        /// _isExecuted is set when Run() starts and _isCompleted when it ends, even after an
        /// exception. A run that started but never finished shows as executed but not completed.
        /// </summary>
        private bool _isExecuted;
        private bool _isCompleted;

        // Properties
        public DeviceInfo Info
        {
            get{
                return _info;
            }
            set{
                _info = value;
            }
        }
        public DeviceDataEA Data
        {
            get{
                return _dataEA;
            }
            set{
                _dataEA = value;
            }
        }

        /// <summary>
        /// Returns the shared master database instance rather than a stored field. The setter
        /// stores nothing.
        /// </summary>
        public DatabaseDeviceMaster DbDeviceMaster
        {
            get{
                return DatabaseDeviceMaster.getInstance();
            }set{}
        }
		/// <summary>
		/// Exposes the device database created by the id constructor, or null when only a
		/// DeviceInfo was given.
		/// </summary>
		public IDatabaseDevice DbDevice
        {
            get{
                return _dbDeviceEA;
            }
        }
		
		public string ImageFile
        {
            get{
                return _imageFile;
            }
        }
		
		public bool IsExecuted
        {
            get{
                return _isExecuted;
            }
            set{
                _isExecuted = value;
            }
        }
        public bool IsCompleted
        {
            get{
                return _isCompleted;
            }
            set{
                _isCompleted = value;
            }
        }

        // Constructors
        public DeviceEA(DeviceInfo d)
		{

			// Every instance gets this same fixed path, and no member assigns it afterwards.
			this._imageFile = "Images/DEW-XL3.jpg";
            
            _info = d;
            // Data starts as a new DeviceDataEA that the read steps fill.
            _dataEA = new DeviceDataEA();
        }

        /// <summary>
        /// Loads the device's records from the master database and sets up its communication and
        /// its database for the current year.
        /// </summary>
        public DeviceEA(int deviceId) : this(new DeviceInfo(deviceId))
        {
            // The base constructor has already set _info. rdd0 also supplies the IpSelection,
            // ComAddress, IpAddress and Port that Run(object) uses to find devices with matching
            // values, and rddf goes to the device database.
            _dcEA = new DeviceCommunicationEA(_info.rdd0);
            _dbDeviceEA = new DatabaseDeviceEA(_info.rddf);
        }


        public void SetDeviceId(int d)
        {
            // One chained assignment keeps the id the same across rdd0, rdd1, rdd2 and rddf. rdd3
            // is optional and is only updated when present.
            Info.rdd0.Id = Info.rdd1.DeviceId = Info.rdd2.DeviceId = Info.rddf.DeviceId = d;

            if (Info.rdd3 != null)
                Info.rdd3.DeviceId = d;
        }

        public void Run(object todo)
        {

            // Sve željune operacije su završene, pa se izlazi iz funkcije.
            if (EmptyStatic.flagDoEverything)
                return;

            try
            {
                DateTime now = DateTime.Now;
                // Times past the half minute are pulled back by 30 seconds, so the stored time
                // stays in the same minute with seconds from 0 to 30. For example, 12:00:45
                // becomes 12:00:15, while 12:00:20 is kept.
                if (now.Second > 30)
                    now = now.AddSeconds(-30);

                // Ako je uređaj još u dohvatu, čeka se.
                int count = 0;
                // Fetches the ids of all devices whose IpSelection, ComAddress, IpAddress and Port
                // match this one. While any of them is registered as being read, this run waits
                // one second at a time.
                List<int> ids = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetDeviceIds(_info.rdd0.IpSelection, _info.rdd0.ComAddress, _info.rdd0.IpAddress, _info.rdd0.Port);
                if (ids != null)
                {
                    while (DeviceReadController.getInstance().Contains(ids))
                    {
                        // Od čitanja uređaja prošlo je više od 15 sekundi, 
                        // uređaj se miče iz liste kako posao ne bi krajnje izgladnio.
                        if (count == 15)
                        {
                            // After 15 one-second waits, this device's own id is removed and the
                            // wait ends. The run then goes ahead even if another matching device
                            // is still registered.
                            DeviceReadController.getInstance().RemoveDevice(_info.rdd0.Id);
                            break;
                        }

                        Thread.Sleep(1000);
                        ++count;
                    }
                }
                // Registers this device as being read. The finally block removes it again.
                DeviceReadController.getInstance().AddDevice(_info.rdd0.Id);


                // Today
                bool success = false;

                //
                // Čita uređaj i vraća true ili false
                //
                if (Control())
                {

                    // Svi podaci se čitaju odjednom, kako ne bi bilo neusklađenosti u podatcima.
                    try
                    {
                        // All five groups share the adjusted timestamp. The first failing read
                        // stops the rest and leaves success false, so nothing is written to the
                        // device database for this run.
                        _dataEA.Measurements = new RecordMeasurementsEA(now, _dcEA.ReadMeasurements());
                        _dataEA.Energies = new RecordEnergiesEA(now, _dcEA.ReadEnergies());
                        _dataEA.Parameters = new RecordParametersEA(now, _dcEA.ReadParameters());
                        _dataEA.Harmonics1 = new RecordHarmonics1EA(now, _dcEA.ReadHarmonics1());
                        _dataEA.Harmonics2 = new RecordHarmonics2EA(now, _dcEA.ReadHarmonics2());

                        success = true;
                    }
                    catch (ThreadAbortException abortException)
                    {
                        // Thread aborts are passed on rather than logged as read failures. The
                        // outer handler logs them.
                        throw abortException;
                    }
                    catch (Exception ex)
                    {
                        success = false;
                        Logger.getInstance().Error(_info.rdd0.Id, "DeviceEA.Run", "Not able to read the device.", ex.Message);
                    }
                }

                //
                // Upisuje u bazu
                //
                try
                {
                    // The new measurement is stored before EventControl and AlarmControl run.
                    // Energies go to tableEnergies2 every time, but to tableEnergies only when
                    // SetEnergies, given that table and tableLastEnergies, returns true.
                    if (success)
                    {
                        _dbDeviceEA.tableMeasuremnets.AddRecord(_dataEA.Measurements);
                        
                        _dbDeviceEA.tableEnergies2.AddRecord(_dataEA.Energies);
                        bool status3 = _dataEA.Energies.SetEnergies((TableEnergiesEA)_dbDeviceEA.tableEnergies, _dbDeviceEA.tableLastEnergies);
                        if (status3)
                            ((TableEnergiesEA)_dbDeviceEA.tableEnergies).AddRecord(_dataEA.Energies);

                        // Parameters are stored only when Compare against the last stored
                        // parameters record returns true.
                        if (_dataEA.Parameters.Compare(_dbDeviceEA.tableParameters.GetLastRecord()))
                            _dbDeviceEA.tableParameters.AddRecord(_dataEA.Parameters);

                        _dbDeviceEA.tableHarmonics1.AddRecord(_dataEA.Harmonics1);
                        _dbDeviceEA.tableHarmonics2.AddRecord(_dataEA.Harmonics2);

                        EventControl();
                        AlarmControl();
                    }

                    // Osvježava detalje dohvata uređaja na master bazi.
                    _info.rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(((RecordTodo)todo).DeviceId);
                    SetNextTime(_info.rdd2);
                    if (success) {
                        Info.rdd2.LastSuccessAccess = now;
                    }
                    else {
                        Info.rdd2.LastFailedAccess = now;
                    }
                    DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(_info.rdd2);

                    // Osvježava detalje dohvata uređaja na device bazi.
                    _info.rdd2.DeviceId = 1;
                    _dbDeviceEA.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _info.rdd2.DeviceId = ((RecordTodo)todo).DeviceId;
                }
                catch (ThreadAbortException abortException)
                {
                    throw abortException;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "DeviceEA.Run", "An error occured while writing to the database", ex.Message + " " + ex.StackTrace + " ");
                }

            }
            catch (ThreadAbortException abortException)
            {
                Logger.getInstance().Error(_info.rdd0.Id, "DeviceEA.Run", "DeviceEA.Run()", abortException.Message);
            }
            finally
            {
                // Dojava poslužitelju da dohvat uređaja je gotov.
                try
                {
                    DatabaseDeviceMaster.getInstance().tableTodo.DeleteRecord(((RecordTodo)todo).RecordId);
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "DeviceEA.Run", "DeviceEA.Todo: Not able to delete record.", ex.Message);
                }

                if (MainController.activeTodoList != null)
                {
                    // The list stays locked from Contains through Remove, so no other thread that
                    // locks it can change it between the two calls.
                    lock (MainController.activeTodoList)
                    {
                        if (MainController.activeTodoList.Contains((RecordTodo)todo))
                            MainController.activeTodoList.Remove((RecordTodo)todo);
                    }
                }

                DeviceReadController.getInstance().RemoveDevice(_info.rdd0.Id);

            }
        }

        public void Run()
        {
            // Sve željune operacije su završene, pa se izlazi iz funkcije.
            if (EmptyStatic.flagDoEverything)
                return;

            // U slučaju nepredviđenog shutdowna (aktivirana Death imagea) traži se od monitora
            _isExecuted = true;

            // success ends up true only when both the read and the device database write succeed.
            // WriteMasterDB records that combined result as the last successful or failed access.
            bool success = false;
            try
            {
                // Today
                DateTime now = DateTime.Now;
                
                //
                // Čita uređaj
                //
                success = ReadDevice(now);

                //
                // Upisuje u opću bazu 
                //
                if (success)
                    success = WriteDB();

                //
                // Upisuje pročitano u master bazu
                //
                WriteMasterDB(success, now);

            }
            catch (ThreadAbortException)
            {
                // A thread abort is logged with an empty message. The runtime raises a
                // ThreadAbortException again at the end of its catch block.
                Logger.getInstance().log(_info.rdd0.Id, "DeviceEA.Run()", "");
            }
            catch (Exception ex)
            {
                Logger.getInstance().log(_info.rdd0.Id, "DeviceEA.Run()", ex.Message);
            }
            finally
            {
                // Set in finally, so IsCompleted turns true on every exit once _isExecuted has
                // been set.
                _isCompleted = true;
            }
        }

        /// <summary>
        /// Tries up to trialCount times and sleeps 500 ms after every failed attempt, including the
        /// last. With trialCount 3 and no success, that is three attempts and 1.5 s of sleep before
        /// the exception. A trialCount of zero or less throws at once without reading.
        /// </summary>
        private void tryReadingMeasurements(int trialCount, DateTime now)
        {
            for (int i = 0; i < trialCount; i++)
            {
                try
                {
                    int[] iarr = _dcEA.ReadMeasurements();
                    _dataEA.Measurements = new RecordMeasurementsEA(now, iarr);
                    // The same int array feeds both the measurement record and the current-values
                    // record, so both describe one reading.
                    _dataEA.CurrentValues = new RecordCurrentValuesEA(now, iarr);
                    return;
                }
                catch (ThreadAbortException abortException)
                {
                    // Aborts escape the retry loop. Any other exception is swallowed and counts as
                    // one failed attempt.
                    throw abortException;
                }
                catch (Exception)
                {
                }

                Thread.Sleep(500);
            }

            throw new Exception("Not able to read the measurements.");
        }
        /// <summary>
        /// Same retry pattern as tryReadingMeasurements, applied to energies. Only the fixed
        /// message is thrown, not the last underlying error.
        /// </summary>
        private void tryReadingEnergyEAs(int trialCount, DateTime now)
        {
            for (int i = 0; i < trialCount; i++)
            {
                try
                {
                    _dataEA.Energies = new RecordEnergiesEA(now, _dcEA.ReadEnergies());
                    return;
                }
                catch (ThreadAbortException abortException)
                {
                    throw abortException;
                }
                catch (Exception)
                {
                }

                Thread.Sleep(500);
            }

            throw new Exception("Not able to read the energies.");
        }
        /// <summary>
        /// Same retry pattern, applied to parameters.
        /// </summary>
        private void tryReadingParameterEAs(int trialCount, DateTime now)
        {
            for (int i = 0; i < trialCount; i++)
            {
                try
                {
                    _dataEA.Parameters = new RecordParametersEA(now, _dcEA.ReadParameters());
                    return;
                }
                catch (ThreadAbortException abortException)
                {
                    throw abortException;
                }
                catch (Exception)
                {
                }

                Thread.Sleep(500);
            }

            throw new Exception("Not able to read the parameters.");
        }
        /// <summary>
        /// Same retry pattern, applied to the first harmonics group.
        /// </summary>
        private void tryReadingHarmonics1EA(int trialCount, DateTime now)
        {
            for (int i = 0; i < trialCount; i++)
            {
                try
                {
                    _dataEA.Harmonics1 = new RecordHarmonics1EA(now, _dcEA.ReadHarmonics1());
                    return;
                }
                catch (ThreadAbortException abortException)
                {
                    throw abortException;
                }
                catch (Exception)
                {
                }

                Thread.Sleep(500);
            }

            throw new Exception("Not able to read the harmonics (1).");
        }
        /// <summary>
        /// Same retry pattern, applied to the second harmonics group.
        /// </summary>
        private void tryReadingHarmonics2EA(int trialCount, DateTime now)
        {
            for (int i = 0; i < trialCount; i++)
            {
                try
                {
                    _dataEA.Harmonics2 = new RecordHarmonics2EA(now, _dcEA.ReadHarmonics2());
                    return;
                }
                catch (ThreadAbortException abortException)
                {
                    throw abortException;
                }
                catch (Exception)
                {
                }

                Thread.Sleep(500);
            }

            throw new Exception("Not able to read the harmonics (2).");
        }

        /// <summary>
        /// Returns false without throwing when Control fails or any group runs out of attempts, and
        /// the fixed message from the failing group is what gets logged. Groups read before a
        /// failure stay in _dataEA with the new timestamp.
        /// </summary>
        private bool ReadDevice(DateTime now)
        {
            bool success = false;

            // ReadCount from the advanced settings is the number of attempts each tryReading
            // method makes.
            int readCount = SettingAdvanced.getInstance().ReadCount;

            try
            {
                // Čita uređaj i vraća true ili false
                if (Control())
                {
                    // Svi podaci se čitaju odjednom, kako ne bi bilo neusklađenosti u podatcima.
                    tryReadingMeasurements(readCount, now);
                    tryReadingEnergyEAs(readCount, now);
                    tryReadingParameterEAs(readCount, now);
                    tryReadingHarmonics1EA(readCount, now);
                    tryReadingHarmonics2EA(readCount, now);

                    success = true;
                }
            }
            catch (ThreadAbortException abortException)
            {
                throw abortException;
            }
            catch (Exception ex)
            {
                success = false;
                Logger.getInstance().log(_info.rdd0.Id, "DeviceEA.Run()", ex.Message);
            }

            return success;
        }


        /// <summary>
        /// EventControl and AlarmControl log and swallow their own errors, so a false result here
        /// comes from a failing table operation. No step here reverts writes made before that
        /// failure.
        /// </summary>
        private bool WriteDB()
        {
            bool success = false;
            try
            {
                _dbDeviceEA.tableMeasuremnets.AddRecord(_dataEA.Measurements);
                // The table is cleared before the add, so tableCurrentValues holds just the latest
                // reading.
                _dbDeviceEA.tableCurrentValues.DeleteAllRecords();
                _dbDeviceEA.tableCurrentValues.AddRecord(_dataEA.CurrentValues);

                _dbDeviceEA.tableEnergies2.AddRecord(_dataEA.Energies);
                bool status3 = _dataEA.Energies.SetEnergies((TableEnergiesEA)_dbDeviceEA.tableEnergies, _dbDeviceEA.tableLastEnergies);
                if (status3)
                    ((TableEnergiesEA)_dbDeviceEA.tableEnergies).AddRecord(_dataEA.Energies);

                if (_dataEA.Parameters.Compare(_dbDeviceEA.tableParameters.GetLastRecord()))
                    _dbDeviceEA.tableParameters.AddRecord(_dataEA.Parameters);

                _dbDeviceEA.tableHarmonics1.AddRecord(_dataEA.Harmonics1);
                _dbDeviceEA.tableHarmonics2.AddRecord(_dataEA.Harmonics2);

                EventControl();
                AlarmControl();

                success = true;
            }
            catch (ThreadAbortException abortException)
            {
                throw abortException;
            }
            catch (Exception ex)
            {
                success = false;
                Logger.getInstance().log(_info.rdd0.Id, "DeviceEA.WriteDB()", "" + ex.Message);
            }
            
            return success;
        }

        private bool WriteMasterDB(bool success, DateTime now)
        {
            bool status = false;
            try
            {
                _info.rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(_info.rdd0.Id);
                SetNextTime(_info.rdd2);
                if (success) {
                    Info.rdd2.LastSuccessAccess = now;
                }
                else {
                    Info.rdd2.LastFailedAccess = now;
                }
                DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(_info.rdd2);

                _info.rdd2.DeviceId = 1;
                _dbDeviceEA.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                _info.rdd2.DeviceId = _info.rdd0.Id;
                status = true;
            }
            catch (ThreadAbortException abortException)
            {
                throw abortException;
            }
            catch (Exception ex)
            {
                status = false;
                Logger.getInstance().log(_info.rdd0.Id, "DeviceEA.WriteMasterDB()", ex.Message);
            }

            return status;
        }

        /// <summary>
        /// Advances NextAccess in whole Interval-minute steps until it is strictly after now, and
        /// changes nothing while StartTime or NextAccess is still in the future. Example:
        /// NextAccess 10:00, Interval 15 and now 10:40 give 10:15, then 10:30, then 10:45. The loop
        /// needs a positive Interval to get past now.
        /// </summary>
        private void SetNextTime(RecordDeviceDetail2 rdd2)
        {
            DateTime now = DateTime.Now;
            if (DateTime.Compare(rdd2.StartTime, now) > 0)
                return;

            if (DateTime.Compare(rdd2.NextAccess, now) > 0)
                return;

            do
            {
                rdd2.NextAccess = rdd2.NextAccess.AddMinutes(rdd2.Interval);
            } while (DateTime.Compare(rdd2.NextAccess, now) <= 0);
        }

        //
        // Control() čita header i provjerava da je productcode isti kao i u bazi. Ako nije, device se deaktivira.
        //         
        private bool Control()
        {

            // Immediately access the device (Tu se ne što se ne čita ništa će se logirati koji je device kakva je greška se pojavila i još informacije za debag)
            RecordHeader header;
            try
            {
                int[] iarr = null;
                // Reads the header up to five times, one second apart, stopping at the first
                // non-null array. If all five reads return null, iarr is still passed to
                // RecordHeader. Any exception from the reads or from that constructor is logged as
                // a warning, and false is returned.
                for (int i = 0; i < 5; i++)
                {
                    iarr = _dcEA.ReadHeader();
                    if (iarr != null)
                        break;
                    Thread.Sleep(1000);
                }
                header = new RecordHeader(DateTime.Now, iarr);

            }
            catch (ThreadAbortException abortException)
            {
                throw abortException;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Warning(_info.rdd0.Id, "DeviceEA.Control()", "Not able to read the device.", ex.Message);
                return false;
            }

            // Uređaj se deaktivira ako je u konfiguracijama krivo navedena vrsta uređaja.
            if (_info.rdd0.DeviceType != header.ProductCode)
            {
                // A product code mismatch sets Active to 0 in both databases. False is returned
                // even when those writes fail, so no data is read.
                _info.rdd2.Active = 0;

                try
                {
                    DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _dbDeviceEA.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                }
                catch (ThreadAbortException abortException)
                {
                    throw abortException;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "DeviceEA.Control()", "Not able to write back the new attribute.", ex.Message);
                }

                Logger.getInstance().Error(_info.rdd0.Id, "DeviceEA.Control()", "Device must have the same ProductCode as the one in the database.", "");
                return false;
            }

            // U slučaju da je u uređaj ponovo zalijepljen na drugu mjernu točku (koja nema productcode) zove se metoda koja mu 
            // ponovo u njegovu memoriju zapiše id. Ukoliko se ne zapiše bez errora se izlazi iz metode.
            if (_info.rdd0.Id != header.UserDefineNumber)
            {
                // When the header's user number differs from rdd0.Id, the id is written to the
                // device. If that write reports failure the run stops with false; otherwise it
                // goes on without rereading the header.
                if (!_dcEA.WriteDeviceId(_info.rdd0.Id))
                {
                    Logger.getInstance().log(_info.rdd0.Id, "DeviceEA.Control()", "");
                    return false;
                }
            }

            return true;
        }

        private void EventControl()
        {
            // Event12Control and Event34Control rethrow their errors, so an exception in the first
            // one skips the second. Both are logged here and never reach WriteDB.
            try {
                Event12Control();
                Event34Control();
            }
            catch (ThreadAbortException abortException)
            {
                throw abortException;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(_info.rdd0.Id, "DeviceEA.EventControl", "An error occured", ex.Message);
            }
        }

        private void Event12Control()
        {
            // Sve željune operacije su završene, pa se izlazi iz funkcije.
            if (EmptyStatic.flagDoEverything)
                return;

            try
            {
                // Adds an event record for every active rule id before any evaluation. The
                // incomplete records are then checked against the current measurement and the
                // stored measurements table.
                List<int> ids = _dbDeviceEA.tableEvent_1_2_Rules.GetAllActiveRecordIds();
                if (ids != null)
                {
                    foreach (int i in ids)
                    {
                        _dbDeviceEA.tableEvents_1_2_.AddRecord(i);
                    }
                }

                List<RecordEvent_1_2_EA> records = _dbDeviceEA.tableEvents_1_2_.GetInCompleteRecords();
                if (records != null)
                {
                    DeviceNotificationHelper n = new DeviceNotificationHelper();

                    foreach (RecordEvent_1_2_EA record in records)
                    {
                        // A true result updates the record and, once Complete equals 1, queues its
                        // rule for notification. A false result deletes the record.
                        bool ok = record.EventControl(_dbDeviceEA.tableEvent_1_2_Rules.GetRecord(record.RuleId), _dataEA.Measurements, _dbDeviceEA.tableMeasuremnets);

                        if (ok)
                        {
                            _dbDeviceEA.tableEvents_1_2_.UpdateRecord(record);
                            if (record.Complete == 1)
                            {
                                n.addEvent(_dbDeviceEA.tableEvent_1_2_Rules.GetRecord(record.RuleId));
                            }
                        }
                        else
                        {
                            _dbDeviceEA.tableEvents_1_2_.DeleteRecord(record.RecordId);
                        }
                    }
                    // One notification per call covers all events completed in this batch,
                    // labelled with rdd1.Description.
                    n.notifyUserOfEvent(_info.rdd1.Description);
                }
            }
            catch (ThreadAbortException abortException)
            {
                throw abortException;
            }
            catch (Exception)
            {
                throw;
            }
        }
        private void Event34Control()
        {
            // Sve željune operacije su završene, pa se izlazi iz funkcije.
            if (EmptyStatic.flagDoEverything)
                return;

            try
            {
                List<int> ids = _dbDeviceEA.tableEvent_3_4_Rules.GetAllActiveRecordIds();
                if (ids != null)
                {
                    foreach (int i in ids)
                    {
                        _dbDeviceEA.tableEvents_3_4_.AddRecord(i);
                    }
                }

                List<RecordEvent_3_4_EA> records = _dbDeviceEA.tableEvents_3_4_.GetInCompleteRecords();
                if (records != null)
                {
                    DeviceNotificationHelper n = new DeviceNotificationHelper();

                    foreach (RecordEvent_3_4_EA record in records)
                    {
                        RecordEvent_3_4_RuleEA rule = _dbDeviceEA.tableEvent_3_4_Rules.GetRecord(record.RuleId);

                        bool ok = false;
                        // A missing rule, measurement or table leaves ok false, so the record is
                        // deleted. An exception from the rule check is logged and handled the same
                        // way.
                        if (rule != null && _dataEA.Measurements != null && _dbDeviceEA.tableMeasuremnets != null)
                        {
                            try
                            {
                                ok = record.EventControl(_info.rdd2.Interval, rule, _dataEA.Measurements, _dbDeviceEA.tableMeasuremnets);
                            }
                            catch (ThreadAbortException abortException)
                            {
                                throw abortException;
                            }
                            catch (Exception ex)
                            {
                                Logger.getInstance().Error(_info.rdd0.Id, "DeviceEA.Event34Control", "Rule.EventControl()", ex.Message);
                                ok = false;
                            }
                        }

                        if (ok)
                        {
                            _dbDeviceEA.tableEvents_3_4_.UpdateRecord(record);

                            if (record.Complete == 1)
                            {
                                // A completed record is followed at once by a new record for the
                                // same rule, evaluated against the same reading. The new record is
                                // kept if that check succeeds and deleted otherwise, and the
                                // completed rule is queued for notification either way.
                                RecordEvent_3_4_EA ceir = new RecordEvent_3_4_EA(record.RuleId);
                                _dbDeviceEA.tableEvents_3_4_.AddRecord(ceir);

                                try
                                {
                                    ok = ceir.EventControl(_info.rdd2.Interval, rule, _dataEA.Measurements, _dbDeviceEA.tableMeasuremnets);
                                }
                                catch (ThreadAbortException abortException)
                                {
                                    throw abortException;
                                }
                                catch (Exception ex)
                                {
                                    Logger.getInstance().Error(_info.rdd0.Id, "DeviceEA.Event34Control", "Ceir.EventControl()", ex.Message);
                                    ok = false;
                                }

                                if (ok)
                                    _dbDeviceEA.tableEvents_3_4_.UpdateRecord(ceir);
                                else
                                    _dbDeviceEA.tableEvents_3_4_.DeleteRecord(ceir.RecordId);

                                n.addEvent(_dbDeviceEA.tableEvent_3_4_Rules.GetRecord(record.RuleId));
                            }
                        }
                        else
                        {
                            _dbDeviceEA.tableEvents_3_4_.DeleteRecord(record.RecordId);
                        }
                    }
                    n.notifyUserOfEvent(_info.rdd1.Description);
                }
            }
            catch (ThreadAbortException abortException)
            {
                throw abortException;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void AlarmControl()
        {
            // Like the rest of the run, alarms are skipped while flagDoEverything is set.
            if (EmptyStatic.flagDoEverything)
                return;

            try
            {
                // Only the most recent alarm definition is used. With none stored, no alarm is
                // checked and nobody is notified.
                RecordAlarmDefinitionEA alarmDefinition = _dbDeviceEA.tableAlarmDefinition.GetLastRecord();
                if (alarmDefinition == null)
                    return;

                // One helper gathers both phase and global alarms, and notifyUserOfAlarm runs once
                // at the end. An exception in the phase block therefore skips the global alarms
                // and the notification.
                DeviceNotificationHelper n = new DeviceNotificationHelper();

                //
                // PHASE ALARMS
                //
                {
                    List<RecordPhaseAlarmsEA> records = RecordPhaseAlarmsEA.FindAlarms(_dataEA.Measurements, alarmDefinition, (TableEnergiesEA)_dbDeviceEA.tableEnergies, _dataEA.Harmonics2);

                    List<RecordPhaseAlarmsEA> list = new List<RecordPhaseAlarmsEA>();

                    foreach (RecordPhaseAlarmsEA record in records)
                    {
                        // Stored alarms are matched by PhaseOrder. A new phase or a changed
                        // AlarmType adds a record and notifies, while an unchanged type keeps the
                        // stored record without notifying.
                        RecordPhaseAlarmsEA rec = ((TablePhaseAlarmsEA)_dbDeviceEA.tablePhaseAlarms).FindRecord(record.PhaseOrder);
                        if (rec == null)
                        {
                            ((TablePhaseAlarmsEA)_dbDeviceEA.tablePhaseAlarms).AddRecord(record);
                            list.Add(record);
                            n.addAlarm(record, alarmDefinition);

                        }
                        else if (record.AlarmType != rec.AlarmType)
                        {
                            ((TablePhaseAlarmsEA)_dbDeviceEA.tablePhaseAlarms).AddRecord(record);
                            list.Add(record);
                            n.addAlarm(record, alarmDefinition);
                        }
                        else
                        {
                            // list ends up with one record per found alarm, either the new one or
                            // the stored one, and is passed to SetActiveRecords as the active set.
                            list.Add(rec);
                        }
                    }

                    ((TablePhaseAlarmsEA)_dbDeviceEA.tablePhaseAlarms).SetActiveRecords(list);
                }
                //
                // GLOBAL ALARM
                //
                {
                    RecordGlobalAlarmsEA gAlarm = RecordGlobalAlarmsEA.FindAlarms(_dataEA.Measurements, alarmDefinition, (TableEnergiesEA)_dbDeviceEA.tableEnergies);
                    // Global alarms are compared with the last stored record. A different
                    // AlarmType deactivates that record and adds the new one, no current alarm
                    // just deactivates it, and the same type changes nothing.
                    RecordGlobalAlarmsEA lastGAlarm = (RecordGlobalAlarmsEA)((TableGlobalAlarmsEA)_dbDeviceEA.tableGlobalAlarms).GetLastRecord();
                    if (gAlarm != null)
                    {
                        if (lastGAlarm != null)
                        {
                            if (gAlarm.AlarmType != lastGAlarm.AlarmType)
                            {
                                lastGAlarm.Active = 0;
                                ((TableGlobalAlarmsEA)_dbDeviceEA.tableGlobalAlarms).UpdateRecord(lastGAlarm);
                                ((TableGlobalAlarmsEA)_dbDeviceEA.tableGlobalAlarms).AddRecord(gAlarm);
                                n.addAlarm(gAlarm, alarmDefinition);
                            }
                        }
                        else
                        {
                            ((TableGlobalAlarmsEA)_dbDeviceEA.tableGlobalAlarms).AddRecord(gAlarm);
                            n.addAlarm(gAlarm, alarmDefinition);
                        }
                    }
                    else
                    {
                        if (lastGAlarm != null)
                        {
                            lastGAlarm.Active = 0;
                            ((TableGlobalAlarmsEA)_dbDeviceEA.tableGlobalAlarms).UpdateRecord(lastGAlarm);
                        }
                    }
                    n.notifyUserOfAlarm(_info.rdd1.Description);
                }
            }
            catch (ThreadAbortException abortException)
            {
                throw abortException;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(_info.rdd0.Id, "DeviceEA.AlarmControl", "Exception: ", ex.Message);
            }
        }



    }

}
