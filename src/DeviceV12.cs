using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
namespace Norvavan.Tracking
{
    public class DeviceV12 : IDevice
    {
        private DeviceInfo _info;
        private DeviceDataV12 _dataV12;
        /// <summary>
        /// _dcV12 and _dbDeviceV12 are assigned only by the constructor taking a device id. An
        /// instance built from a DeviceInfo alone leaves them null, so the read and write methods
        /// then fail on first use.
        /// </summary>
        private DeviceCommunicationV12 _dcV12;

        private DatabaseDeviceMaster _dbDeviceMaster;
        private DatabaseDeviceV12 _dbDeviceV12;
        private string _imageFile ;

        /// <summary>
        /// Shared by every instance and keyed by device id. In this class it is only read, by
        /// CheckTime, where a missing key yields a count of 0.
        /// </summary>
        private static Dictionary <int,int> queryCounter = new Dictionary<int, int>();

        public DeviceInfo Info { get { return _info; } set { _info = value; } }
        public DeviceDataV12 Data { get { return _dataV12; } set { _dataV12 = value; } }
        public DatabaseDeviceMaster DbDeviceMaster { get { return _dbDeviceMaster; } set { _dbDeviceMaster = value; } }
        /// <summary>
        /// Exposes the per-device database through the IDatabaseDevice interface; the field behind
        /// it is set only by the id constructor.
        /// </summary>
        public IDatabaseDevice DbDevice { get { return _dbDeviceV12; } }
        public string ImageFile { get { return _imageFile; } }

        private bool _isExecuted;
        public bool IsExecuted { get { return _isExecuted; } set { _isExecuted = value; } }

        private bool _isCompleted;
        public bool IsCompleted { get { return _isCompleted; } set { _isCompleted = value; } }

        /// <summary>
        /// Sets the fixed image path, takes the master database singleton and starts with an empty
        /// DeviceDataV12; communication and the per-device database are left unset here.
        /// </summary>
        public DeviceV12(DeviceInfo d)
        {
            _imageFile = ".\\Image\\" + "g5b30.jpg";
            _dbDeviceMaster = DatabaseDeviceMaster.getInstance();
            _info = d;
            _dataV12 = new DeviceDataV12();
        }

        /// <summary>
        /// Loads the device's records from the master database and sets up its communication and
        /// its database for the current year.
        /// </summary>
        public DeviceV12(int deviceId) : this(new DeviceInfo(deviceId))
        {
            // Both objects are built from records already loaded into _info: rdd0 for the link and
            // rddf for the database.
            _dcV12 = new DeviceCommunicationV12(_info.rdd0);
            _dbDeviceV12 = new DatabaseDeviceV12(_info.rddf);
        }

        /// <summary>
        /// Writes the same id into rdd0.Id and into the DeviceId of rdd1, rdd2 and rddf, and into
        /// rdd3 only when it exists, so all loaded records point at one device.
        /// </summary>
        public void SetDeviceId(int d)
        {
            Info.rdd0.Id = Info.rdd1.DeviceId = Info.rdd2.DeviceId = Info.rddf.DeviceId = d;
            if (Info.rdd3 != null)
            {
                Info.rdd3.DeviceId = d;
            }
        }

        /// <summary>
        /// Handles one queued job. d must be a RecordTodo, since its DeviceId and RecordId are read
        /// through an as-cast that gives null for any other type.
        /// </summary>
        public void Run (object d)
        {
            if (MainController.isReadLock )
            {
                return;
            }

            try
            {
                DateTime date = DateTime.Now;

                // Times past the half minute are moved back 30 seconds, e.g. 14:05:47 becomes
                // 14:05:17, so the stamp keeps its minute and its seconds stay at 30 or below.
                if ((date.Second > 30) )
                {
                    date = date.AddSeconds(-30);
                }

                //Read process

                int idEsleme = 0;
                // Ids lists the devices that share this device's IpSelection, ComAddress,
                // IpAddress and Port.
                var Ids = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetDeviceIds(_info.rdd0.IpSelection, _info.rdd0.ComAddress, _info.rdd0.IpAddress, _info.rdd0.Port);
                if (Ids != null)
                {
                    // Waits while any of those devices is registered as being read, checking once
                    // a second. After 15 checks it removes its own id and stops waiting, so the
                    // wait lasts about 15 seconds at most.
                    while (DeviceReadController.getInstance().Contains(Ids))
                    {
                        if (idEsleme == 15)
                        {
                            DeviceReadController.getInstance().RemoveDevice(_info.rdd0.Id);
                            break;
                        }
                        Thread.Sleep(1000);
                        idEsleme++;
                    }
                }
                // Registers this device as being read; the finally block removes it again whatever
                // the outcome.
                DeviceReadController.getInstance().AddDevice(_info.rdd0.Id);
                // EngellemeVarYok becomes true only when Control passes and all five records are
                // built without an exception. It decides both whether the database writes run and
                // whether a success or a failure time is stored.
                bool EngellemeVarYok = false;
                if (Control())
                {
                    try
                    {
                        _dataV12.Parameters = new RecordParametersV12(date, _dcV12.ReadParameters());
                        _dataV12.Measurements = new RecordMeasurementsV12(date, _dcV12.ReadMeasurements());
                        // Energies takes Values32 elements 1, 2 and 0 of the just-read Parameters
                        // and element 14 of Measurements, so those two reads must come first.
                        _dataV12.Energies = new RecordEnergiesV12(date, _dcV12.ReadEnergies(), _dataV12.Parameters.Values32[1], _dataV12.Parameters.Values32[2], _dataV12.Parameters.Values32[0], _dataV12.Measurements.Values32[14]);
                        _dataV12.Steps2 = new RecordSteps2V12(date, _dcV12.ReadSteps());
                        // Steps1 has no read of its own and is built from the Values32 of Steps2.
                        _dataV12.Steps1 = new RecordSteps1V12(date, _dataV12.Steps2.Values32);
                        EngellemeVarYok = true;
                    }
                    catch (ThreadAbortException ex)
                    {
                        // Thread aborts are passed on to the outer handler instead of being logged
                        // as read errors.
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        EngellemeVarYok = false;
                        Logger.getInstance().Error(_info.rdd0.Id, "Device.Run", "read", ex.Message);
                    }
                }

                //DB Write Process

                try
                {
                    if (EngellemeVarYok)
                    {
                        _dbDeviceV12.tableMeasuremnets.AddRecord(_dataV12.Measurements);
                        // Writes the same records in the same order as WriteDB; the comments there
                        // describe how alarms, energies and steps are kept.
                        var _alarms1 = RecordPhaseAlarmsV12.FindAlarms(_dataV12.Measurements, _dataV12.Energies, _dataV12.Parameters);
                        List<RecordPhaseAlarmsV12> _activePhaseAlarms = new List<RecordPhaseAlarmsV12>();
                        foreach (var item in _alarms1)
                        {
                            var _rdTemp = ((TablePhaseAlarmsV12)_dbDeviceV12.tablePhaseAlarms).FindRecord(item.PhaseOrder);
                            if (_rdTemp == null)
                            {
                                ((TablePhaseAlarmsV12)_dbDeviceV12.tablePhaseAlarms).AddRecord(item);
                                _activePhaseAlarms.Add(item);
                            }
                            else
                            {
                                if (item.AlarmType != _rdTemp.AlarmType)
                                {
                                    ((TablePhaseAlarmsV12)_dbDeviceV12.tablePhaseAlarms).AddRecord(item);
                                    _activePhaseAlarms.Add(item);
                                }
                                else
                                {
                                    _activePhaseAlarms.Add(_rdTemp);
                                }
                            }
                        }
                        ((TablePhaseAlarmsV12)_dbDeviceV12.tablePhaseAlarms).SetActiveRecords(_activePhaseAlarms);
                        if (_info.rdd0.Id == 14)
                        {
                            _info.rdd0.Id = 14;
                        }
	                    var _alarms2 = RecordGlobalAlarmsV12.FindAlarms(_dataV12.Measurements, _dataV12.Energies, _dataV12.Parameters);
                        var _lp = _dbDeviceV12.tableGlobalAlarms.GetLastRecord() as RecordGlobalAlarmsV12;
                        if (_alarms2 != null)
                        {
                            if (_lp != null)
                            {
                                if (_alarms2.AlarmType != _lp.AlarmType)
                                {
                                    _lp.Active = 0;
                                    ((TableGlobalAlarmsV12)_dbDeviceV12.tableGlobalAlarms).UpdateRecord(_lp);
                                    ((TableGlobalAlarmsV12)_dbDeviceV12.tableGlobalAlarms).AddRecord(_alarms2);
                                }
                            }
                            else
                            {
                                ((TableGlobalAlarmsV12)_dbDeviceV12.tableGlobalAlarms).AddRecord(_alarms2);
                            }
                        }
                        else
                        {
                            if (_lp != null)
                            {
                                _lp.Active = 0;
                                ((TableGlobalAlarmsV12)_dbDeviceV12.tableGlobalAlarms).UpdateRecord(_lp);
                            }
                        }
	                    var _writeEnergy = _dataV12.Energies.SetEnergies(_dbDeviceV12.tableEnergies, _dbDeviceV12.tableLastEnergies);
                        if (_writeEnergy)
                        {
                            ((TableEnergiesV12)_dbDeviceV12.tableEnergies).AddRecord(_dataV12.Energies);
                        }
                        if (_dataV12.Steps1.Compare(_dbDeviceV12.tableSteps1.GetLastRecord()))
                        {
                            _dbDeviceV12.tableSteps1.AddRecord(_dataV12.Steps1);
                        }
                        if (_dataV12.Steps2.Compare(_dbDeviceV12.tableSteps2.GetLastRecord()))
                        {
                            _dbDeviceV12.tableSteps2.AddRecord(_dataV12.Steps2);
                        }
                        if (_dataV12.Parameters.Compare(_dbDeviceV12.tableParameters.GetLastRecord()))
                        {
                            _dbDeviceV12.tableParameters.AddRecord(_dataV12.Parameters);
                        }
                    }
                    // The detail record is fetched afresh by the job's DeviceId. The schedule and
                    // access times are updated even when the read failed.
                    _info.rdd2 = _dbDeviceMaster.tableDevicesDetails2.GetRecord((d as RecordTodo).DeviceId);
                    SetNextTime(_info.rdd2);
                    if (EngellemeVarYok)
                    {
                        Info.rdd2.LastSuccessAccess = date;
                    }
                    else
                    {
                        Info.rdd2.LastFailedAccess = date;
                    }
                    _dbDeviceMaster.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    // The per-device copy of the detail record is stored with DeviceId 1. The
                    // job's id is restored right after, so the in-memory record keeps the real id.
                    _info.rdd2.DeviceId = 1;
                    _dbDeviceV12.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _info.rdd2.DeviceId = (d as RecordTodo).DeviceId;
                }
                catch (ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "Device.Run", "read master table", ex.Message);
                }
            }
            catch (ThreadAbortException ex)
            {
                // An abort raised in any stage ends up here and is logged, and the finally block
                // still cleans up.
                Logger.getInstance().Error(_info.rdd0.Id, "Device.Run", "Thread Abort", ex.Message);
            }
            finally
            {
                try
                {
                    _dbDeviceMaster.tableTodo.DeleteRecord((d as RecordTodo).RecordId);

                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "Device.Run", "delete todo table finally", ex.Message);
                }
                if (MainController.activeTodoList != null)
                {
                    // activeTodoList is shared with other threads, so the check and the removal
                    // happen under its lock.
                    lock (MainController.activeTodoList)
                    {
                        if (MainController.activeTodoList.Contains((d as RecordTodo)))
                        {
                            MainController.activeTodoList.Remove((d as RecordTodo));
                        }
                    }
                }

                // Unregisters the device, so devices on the same connection that are waiting in
                // the loop above can proceed.
                DeviceReadController.getInstance().RemoveDevice(_info.rdd0.Id);
            }
        }

        /// <summary>
        /// Retrying entry point. It sets IsExecuted before doing any work and IsCompleted in
        /// finally, so a caller polling both flags sees it start and finish even when it fails.
        /// </summary>
        public void Run()
        {
            if (MainController.isReadLock)
            {
                return;
            }

            _isExecuted = true;
            bool masterWrite = false;
            try
            {
                DateTime date = DateTime.Now;
                masterWrite = ReadDevice(date);
                if (masterWrite)
                {
                    // The database write runs only after a full read, and its result replaces the
                    // flag. WriteMasterDB therefore stores a success time only when both reading
                    // and writing worked.
                    masterWrite = WriteDB();
                }
                masterWrite = WriteMasterDB(masterWrite, date);
            }
            catch (ThreadAbortException)
            {
                Logger.getInstance().log(_info.rdd0.Id, "Device.Run", "");
            }
            catch (Exception ex)
            {
                Logger.getInstance().log(_info.rdd0.Id, "Device.Run", ex.Message);
            }
            finally
            {
                _isCompleted = true;
            }
        }

        /// <summary>
        /// Reads the five blocks as a small state machine in _status, counting from 0 to 5. Each
        /// stage that succeeds advances _status and resets i, so every stage gets up to ReadCount
        /// attempts of its own, with a one-second pause between attempts.
        /// </summary>
        private bool ReadDevice(DateTime _date)
        {
            bool _read = false;
            int _status = 0;

            try
            {
                if (Control())
                {
                    for (int i = 0; i < SettingAdvanced.getInstance().ReadCount; i++)
                    {

                        try
                        {
                            if (_status == 0)
                            {
                                _dataV12.Parameters = new RecordParametersV12(_date, _dcV12.ReadParameters());
                                _status++;
                                i = 0;
                            }
                            if (_status == 1)
                            {
                                var _measurement = _dcV12.ReadMeasurements();
                                _dataV12.Measurements = new RecordMeasurementsV12(_date, _measurement);
                                _dataV12.CurrentValues = new RecordCurrentValuesV12(_date, _measurement);
                                _status++;
                                i = 0;
                            }
                            if (_status == 2)
                            {
                                _dataV12.Energies = new RecordEnergiesV12(_date, _dcV12.ReadEnergies(), _dataV12.Parameters.Values32[1], _dataV12.Parameters.Values32[2], _dataV12.Parameters.Values32[0], _dataV12.Measurements.Values32[14]);
                                _status++;
                                i = 0;
                            }
                            if (_status == 3)
                            {
                                _dataV12.Steps2 = new RecordSteps2V12(_date, _dcV12.ReadSteps());
                                _status++;
                                i = 0;
                            }
                            if (_status == 4)
                            {
                                _dataV12.Steps1 = new RecordSteps1V12(_date, _dataV12.Steps2.Values32);
                                _status++;
                                i = 0;
                            }

                        }
                        catch (ThreadAbortException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            // With ReadCount 3, a stage failing at i = 0 and i = 1 is retried. Its
                            // third failure, at i = 2, is rethrown to the outer handler, which
                            // logs it and returns false.
                            if ((i == SettingAdvanced.getInstance().ReadCount - 1))
                            {
                                throw;
                            }
                        }
                        // Several stages can succeed one after another within one pass, so a clean
                        // read reaches 5 and finishes in a single pass without sleeping.
                        if (_status == 5)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                    // With a ReadCount of at least 1, this line is reached only after the break at
                    // status 5, because a final failed attempt throws past it.
                    _read = true;
                }
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _read = false;
                Logger.getInstance().log(_info.rdd0.Id, "Device.ReadDevice", ex.Message);
            }
            return _read;
        }
        /// <summary>
        /// Appends the new records and keeps the alarm state in the per-device database. It returns
        /// true only when every step completes; any exception other than an abort is logged and
        /// gives false.
        /// </summary>
        private bool WriteDB()
        {
            bool _masterWrite = false;

            try
            {
                _dbDeviceV12.tableMeasuremnets.AddRecord(_dataV12.Measurements);
                // The current values table is cleared first, so it holds just the latest reading.
                _dbDeviceV12.tableCurrentValues.DeleteAllRecords();
                _dbDeviceV12.tableCurrentValues.AddRecord(_dataV12.CurrentValues);

                // For each alarm FindAlarms returns, the stored record with the same PhaseOrder is
                // looked up. When there is none, or its AlarmType differs, the new record is
                // added; when the type matches, the stored one is kept.
                var _alarms1 = RecordPhaseAlarmsV12.FindAlarms(_dataV12.Measurements, _dataV12.Energies, _dataV12.Parameters);
                List<RecordPhaseAlarmsV12> _activePhaseAlarms = new List<RecordPhaseAlarmsV12>();
                foreach (var item in _alarms1)
                {
                    var _rdTemp = ((TablePhaseAlarmsV12)_dbDeviceV12.tablePhaseAlarms).FindRecord(item.PhaseOrder);
                    if (_rdTemp == null)
                    {
                        ((TablePhaseAlarmsV12)_dbDeviceV12.tablePhaseAlarms).AddRecord(item);
                        _activePhaseAlarms.Add(item);
                    }
                    else
                    {
                        if (item.AlarmType != _rdTemp.AlarmType)
                        {
                            ((TablePhaseAlarmsV12)_dbDeviceV12.tablePhaseAlarms).AddRecord(item);
                            _activePhaseAlarms.Add(item);
                        }
                        else
                        {
                            _activePhaseAlarms.Add(_rdTemp);
                        }
                    }
                }
                ((TablePhaseAlarmsV12)_dbDeviceV12.tablePhaseAlarms).SetActiveRecords(_activePhaseAlarms);
                if (_info.rdd0.Id == 14)
                {
                    _info.rdd0.Id = 14;
                }
                var _alarms2 = RecordGlobalAlarmsV12.FindAlarms(_dataV12.Measurements, _dataV12.Energies, _dataV12.Parameters);
                // Only one global alarm record is tracked: the last one in the table.
                var _lp = _dbDeviceV12.tableGlobalAlarms.GetLastRecord() as RecordGlobalAlarmsV12;
                // A change of AlarmType closes the last record by setting Active to 0 and adds the
                // new one. The same type writes nothing, and no current alarm closes the last
                // record. For example, last type A and now type B updates A with Active 0 and adds
                // B; a later reading of B again writes nothing.
                if (_alarms2 != null)
                {
                    if (_lp != null)
                    {
                        if (_alarms2.AlarmType != _lp.AlarmType)
                        {
                            _lp.Active = 0;
                            ((TableGlobalAlarmsV12)_dbDeviceV12.tableGlobalAlarms).UpdateRecord(_lp);
                            ((TableGlobalAlarmsV12)_dbDeviceV12.tableGlobalAlarms).AddRecord(_alarms2);
                        }
                    }
                    else
                    {
                        ((TableGlobalAlarmsV12)_dbDeviceV12.tableGlobalAlarms).AddRecord(_alarms2);
                    }
                }
                else
                {
                    if (_lp != null)
                    {
                        _lp.Active = 0;
                        ((TableGlobalAlarmsV12)_dbDeviceV12.tableGlobalAlarms).UpdateRecord(_lp);
                    }
                }
                // SetEnergies is given both energy tables, and its return value decides whether
                // the reading is appended.
                var _writeEnergy = _dataV12.Energies.SetEnergies(_dbDeviceV12.tableEnergies, _dbDeviceV12.tableLastEnergies);
                if (_writeEnergy)
                {
                    ((TableEnergiesV12)_dbDeviceV12.tableEnergies).AddRecord(_dataV12.Energies);
                }
                // Steps1, Steps2 and Parameters are each compared with the last stored record and
                // appended only when Compare returns true.
                if (_dataV12.Steps1.Compare(_dbDeviceV12.tableSteps1.GetLastRecord()))
                {
                    _dbDeviceV12.tableSteps1.AddRecord(_dataV12.Steps1);
                }
                if (_dataV12.Steps2.Compare(_dbDeviceV12.tableSteps2.GetLastRecord()))
                {
                    _dbDeviceV12.tableSteps2.AddRecord(_dataV12.Steps2);
                }
                if (_dataV12.Parameters.Compare(_dbDeviceV12.tableParameters.GetLastRecord()))
                {
                    _dbDeviceV12.tableParameters.AddRecord(_dataV12.Parameters);
                }

                _masterWrite = true;
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _masterWrite = false;
                Logger.getInstance().log(_info.rdd0.Id, "Device.WriteDB", ex.Message);
            }

            return _masterWrite;
        }
        /// <summary>
        /// Loads the master detail record by rdd0.Id, moves its next access time forward and stamps
        /// a success or failure time according to _md. It returns false when the record is missing
        /// or an update throws.
        /// </summary>
        private bool WriteMasterDB(bool _md,DateTime _date)
        {
            bool _masterWrite = false;

            try
            {
                _info.rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(_info.rdd0.Id);
                if (_info.rdd2 != null)
                {
                    SetNextTime(_info.rdd2);
                    if (_md)
                    {
                        Info.rdd2.LastSuccessAccess = _date;
                    }
                    else
                    {
                        Info.rdd2.LastFailedAccess = _date;
                    }
                    DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    // The per-device copy again uses DeviceId 1, and rdd0.Id is put back
                    // afterwards.
                    _info.rdd2.DeviceId = 1;
                    _dbDeviceV12.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _info.rdd2.DeviceId = _info.rdd0.Id;
                    _masterWrite = true;
                }
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _masterWrite = false;
                Logger.getInstance().log(_info.rdd0.Id, "Device.ReadDevice", ex.Message);
            }
            return _masterWrite;
        }
        /// <summary>
        /// Leaves NextAccess unchanged while StartTime or NextAccess is still in the future.
        /// Otherwise it adds Interval minutes until NextAccess passes now. For example, NextAccess
        /// 10:00, Interval 15 and now 10:40 give 10:15, then 10:30, then 10:45, which ends the
        /// loop. The loop relies on a positive Interval to move past now.
        /// </summary>
        private void SetNextTime(RecordDeviceDetail2 d)
        {
            DateTime date = DateTime.Now;
            if (DateTime.Compare(d.StartTime, date) > 0)
            {
                return;
            }
            if (DateTime.Compare(d.NextAccess, date) > 0)
            {
                return;
            }
            do
            {
                d.NextAccess = d.NextAccess.AddMinutes(d.Interval);
            } while (DateTime.Compare(d.NextAccess, date) <= 0);
        }

       /// <summary>
       /// Checks that the answering device is the configured one: the header's ProductCode must
       /// equal rdd0.DeviceType, and a differing UserDefineNumber is overwritten with rdd0.Id. It
       /// returns false on a failed header read, a mismatched product code or a failed id write.
       /// </summary>
       private bool Control()
       {
           RecordHeader _header;
           try
           {
               int[] _ida = null;
               // Makes up to five header reads, one second apart, and stops at the first non-null
               // result.
               for (int i = 0; i < 5; i++)
               {
                   _ida = _dcV12.ReadHeader();
                   if (_ida != null)
                   {
                       break;
                   }
                   System.Threading.Thread.Sleep(1000);
               }
               _header = new RecordHeader(DateTime.Now, _ida);
           }
           catch (ThreadAbortException ex)
           {
               throw ex;
           }
           catch (Exception ex)
           {
               Logger.getInstance().Warning(_info.rdd0.Id, "Device.Control", "read", ex.Message);
               return false;
           }
           // A wrong product code deactivates the device by setting rdd2.Active to 0 in both
           // databases. A failing update is only logged, and the check still returns false.
           if (_info.rdd0.DeviceType != _header.ProductCode)
           {
               _info.rdd2.Active = 0;
               try
               {
                   _dbDeviceMaster.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                   _dbDeviceV12.tableDevicesDetails2.UpdateRecord(_info.rdd2);
               }
               catch (ThreadAbortException ex)
               {
                   throw ex;
               }
               catch (Exception ex)
               {
                   Logger.getInstance().Error(_info.rdd0.Id, "Device.Control", "update database", ex.Message);
               }
               Logger.getInstance().Error(_info.rdd0.Id, "Device.Control", "invalid product code", "");
               return false;
           }
           // rdd0.Id is written into the device, so its header matches on the next check.
           if (_info.rdd0.Id != _header.UserDefineNumber)
           {
                if (!_dcV12.WriteDeviceId(_info.rdd0.Id))
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "Device.Control", "write user define number", "");
                    return false;
                }
           }
            return true;
       }

       /// <summary>
       /// Computes r as 120 divided by Interval. It returns true when r is 0, that is for an
       /// Interval above 120, or when the device's count in queryCounter leaves remainder 1 on
       /// division by r. For example, Interval 30 gives r = 4, so counts 1, 5 and 9 return true.
       /// </summary>
       private bool CheckTime()
       {
           int i = _info.rdd2.Interval;
           int t = 0;
           queryCounter.TryGetValue(_info.rdd0.Id, out t);
           
           
           int zz = 120;

           int r = zz/ i;
           if (r == 0)
                return true;
           if (t % r == 1)                               
                return true;                    
           
           return false;
       }
    }
}
