using System;
using System.Threading;

namespace Norvavan.Tracking
{
    class DeviceM01 : IDevice
    {
        private DeviceInfo _info;
        private DeviceDataM01 _dataM01;
        private DeviceCommunicationM01 _dcM01;
        private DatabaseDeviceM01 _dbDeviceM01;
        private String _imageFile;
        private bool _isExecuted;
        private bool _isCompleted;

        #region Properties

        public DeviceInfo Info
        {
            get { return _info; }
            set { _info = value; }
        }

        internal DeviceDataM01 Data
        {
            get { return _dataM01; }
            set { _dataM01 = value; }
        }

        /// <summary>
        /// Reads always return the shared master-database singleton, and assignments are discarded.
        /// </summary>
        public DatabaseDeviceMaster DbDeviceMaster
        {
            get { return DatabaseDeviceMaster.getInstance(); }
            set { }
        }

        public IDatabaseDevice DbDevice
        {
            get { return _dbDeviceM01; }
        }

        public String ImageFile
        {
            get { return _imageFile; }
        }

        public bool IsExecuted
        {
            get { return _isExecuted; }
            set { _isExecuted = value; }
        }

        public bool IsCompleted
        {
            get { return _isCompleted; }
            set { _isCompleted = value; }
        }
        #endregion

        /// <summary>
        /// Sets up only the info, the logo resource name and an empty data holder. The
        /// communication object and device database that both run paths use are created by the id
        /// constructor.
        /// </summary>
        public DeviceM01(DeviceInfo d)
        {
            _imageFile = "Norvavan.Tracking.DialogDeviceMonitor.image.mitsubishi-logo-black-and-white.png";
            _info = d;
            _dataM01 = new DeviceDataM01();
        }

        /// <summary>
        /// Loads the device's records from the master database and sets up its communication and
        /// its database for the current year.
        /// </summary>
        public DeviceM01(int deviceId) : this(new DeviceInfo(deviceId))
        {
            _dcM01 = new DeviceCommunicationM01(_info.rdd0);
            _dbDeviceM01 = new DatabaseDeviceM01(_info.rddf);
        }



        /// <summary>
        /// Writes the same id into every detail record the info holds; rdd3 is optional, so it is
        /// updated only when present.
        /// </summary>
        public void SetDeviceId(Int32 d)
        {
            Info.rdd0.Id = Info.rdd1.DeviceId = Info.rdd2.DeviceId = Info.rddf.DeviceId = d;
            if (Info.rdd3 != null)
            {
                Info.rdd3.DeviceId = d;
            }
        }

        // tp 서비스에서 DeviceReadController로 thread를 실행할 때 필요하다.
        public void Run(Object d)
        {
            DateTime currentTime = DateTime.Now;
            bool isSuccess = false;
            try
            {
                // When Control fails, nothing is read and isSuccess stays false, so only the
                // failure stamp and next time are written below.
                if (Control())
                {
                    try
                    {
                        // All five records carry currentTime, taken before the header check, so
                        // their rows share one time value.
                        _dataM01.InstantValues = new RecordInstantValuesM01(currentTime, _dcM01.ReadInstantValues());
                        _dataM01.DemandValues = new RecordDemandValuesM01(currentTime, _dcM01.ReadDemandValues());
                        _dataM01.PeakValues = new RecordPeakValuesM01(currentTime, _dcM01.ReadPeakValues());
                        _dataM01.Energies = new RecordEnergiesM01(currentTime, _dcM01.ReadEnergies());
                        _dataM01.Parameters = new RecordParametersM01(currentTime, _dcM01.ReadParameters());
                        isSuccess = true;
                    }
                    catch (ThreadAbortException ex)
                    {
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        isSuccess = false;
                        Logger.getInstance().Error(_info.rdd0.Id, "읽기 발생 에러", "장비에서 읽기 실패", ex.Message);
                    }
                }
                try
                {
                    if (isSuccess)
                    {
                        _dbDeviceM01.TableInstantValues.AddRecord(_dataM01.InstantValues);
                        _dbDeviceM01.TableDemandValues.AddRecord(_dataM01.DemandValues);
                        _dbDeviceM01.TablePeakValues.AddRecord(_dataM01.PeakValues);
                        // SetEnergies works from the stored energies, the last-energies table and
                        // the freshly read parameters, and its result decides whether a new
                        // energies row is added.
                        bool isEnergyUpdateAdd = _dataM01.Energies.SetEnergies(((TableEnergiesM01)_dbDeviceM01.tableEnergies), _dbDeviceM01.TableLastEnergies, _dataM01.Parameters);
                        if (isEnergyUpdateAdd == true)
                        {
                            ((TableEnergiesM01)_dbDeviceM01.tableEnergies).AddRecord(_dataM01.Energies);
                        }
                        if (_dataM01.Parameters.Compare(_dbDeviceM01.TableParameters.GetLastRecord()) == true)
                        {
                            _dbDeviceM01.TableParameters.AddRecord(_dataM01.Parameters);
                        }
                    }
                    // The detail record is re-read from the master before stamping, so the stamps
                    // and next time are applied to its stored state, not to the copy held since
                    // construction.
                    _info.rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(((RecordTodo)d).DeviceId);
                    SetNextTime(_info.rdd2);
                    if (isSuccess)
                    {
                        this.Info.rdd2.LastSuccessAccess = currentTime;
                    }
                    else
                    {
                        this.Info.rdd2.LastFailedAccess = currentTime;
                    }
                    DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(this._info.rdd2);

                    // The device database receives the same record under device id 1, then the id
                    // is put back so the in-memory record matches the master again.
                    _info.rdd2.DeviceId = 1;
                    _dbDeviceM01.tableDevicesDetails2.UpdateRecord(_info.rdd2);

                    _info.rdd2.DeviceId = ((RecordTodo)d).DeviceId;
                }
                catch (ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "읽기 발생 에러", "데이터베이스 기록 실패", ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
            }
            catch (ThreadAbortException ex)
            {
                // The runtime raises a ThreadAbortException again when this catch block ends, so
                // the finally cleanup still runs and the abort continues.
                Logger.getInstance().Error(_info.rdd0.Id, "읽기 발생 에러", "thread abort", ex.Message);
            }
            finally
            {
                try
                {
                    DatabaseDeviceMaster.getInstance().tableTodo.DeleteRecord(((RecordTodo)d).RecordId);
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "읽기 발생 에러", "할일 등록 해제", ex.Message);
                }
                if (MainController.activeTodoList != null)
                {
                    lock (MainController.activeTodoList)
                    {
                        if (MainController.activeTodoList.Contains((RecordTodo)d))
                        {
                            MainController.activeTodoList.Remove((RecordTodo)d);
                        }
                    }
                }

                DeviceReadController.getInstance().RemoveDevice(_info.rdd0.Id);
                _dbDeviceM01.Dispose();
            }
        }

        public void Run()
        {
            // IsExecuted is set first so a poller can tell the run has started; IsCompleted is set
            // in the finally block on every outcome.
            _isExecuted = true;
            bool isSuccess = false;
            try
            {
                DateTime currentTime = DateTime.Now;
                isSuccess = ReadDevice(currentTime);
                if (isSuccess == true)
                {
                    // The database is written only after all five sections were read.
                    // WriteMasterDB then receives false if either step failed, which stamps a
                    // failed access.
                    isSuccess = WriteDB();
                }
                isSuccess = WriteMasterDB(isSuccess, currentTime);
            }
            catch (ThreadAbortException)
            {
                // The abort is logged with an empty message; the runtime raises it again after
                // this block.
                Logger.getInstance().log(_info.rdd0.Id, "DeviceM01::Run", "");
            }
            catch (Exception ex)
            {
                Logger.getInstance().log(_info.rdd0.Id, "DeviceM01::Run", ex.Message);
            }
            finally
            {
                _isCompleted = true;
            }
        }

        /// <summary>
        /// Reads the five sections in order, with count naming the next one to read. Returns true
        /// once all five succeed, and false when the header check fails or a section runs out of
        /// attempts.
        /// </summary>
        private bool ReadDevice(DateTime d)
        {
            bool isSuccess = false;
            int count = 0;
            try
            {
                if (Control() == true)
                {
                    // Every section that succeeds resets i to 0, so each section gets up to
                    // ReadCount attempts, a second apart. Example with ReadCount 3: instant and
                    // demand succeed, and peak fails at i = 0 and 1. Peak then succeeds at i = 2,
                    // energies and parameters read in the same pass, and count reaches 5.
                    for (int i = 0; i < SettingAdvanced.getInstance().ReadCount; i++)
                    {
                        try
                        {
                            if (count == 0)
                            {
                                Int32[] tempValues = _dcM01.ReadInstantValues();
                                _dataM01.InstantValues = new RecordInstantValuesM01(d, tempValues);
                                // The same instant-value array also builds the current-values
                                // record that WriteDB stores as the single current snapshot.
                                _dataM01.CurrentValues = new RecordCurrentValuesM01(d, tempValues);
                                ++count;
                                i = 0;
                            }
                            if (count == 1)
                            {
                                _dataM01.DemandValues = new RecordDemandValuesM01(d, _dcM01.ReadDemandValues());
                                ++count;
                                i = 0;
                            }
                            if (count == 2)
                            {
                                _dataM01.PeakValues = new RecordPeakValuesM01(d, _dcM01.ReadPeakValues());
                                ++count;
                                i = 0;
                            }
                            if (count == 3)
                            {
                                _dataM01.Energies = new RecordEnergiesM01(d, _dcM01.ReadEnergies());
                                ++count;
                                i = 0;
                            }
                            if (count == 4)
                            {
                                _dataM01.Parameters = new RecordParametersM01(d, _dcM01.ReadParameters());
                                ++count;
                                i = 0;
                            }
                        }
                        catch (ThreadAbortException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            // On the last allowed attempt the error is rethrown to the outer
                            // catch, which logs it and returns false. Because every success resets
                            // i, the loop ends only through this rethrow or the break at count 5.
                            if (i == (SettingAdvanced.getInstance().ReadCount - 1))
                            {
                                throw;
                            }
                        }
                        if (count == 5)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                    // A ReadCount of zero or less skips the loop, leaving the data untouched while
                    // still returning true.
                    isSuccess = true;
                }
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                isSuccess = false;
                Logger.getInstance().log(_info.rdd0.Id, "DeviceM01::ReadDevice", ex.Message);
            }
            return isSuccess;
        }

        /// <summary>
        /// Writes the five sections and the current snapshot to the device database; it logs any
        /// exception and returns false.
        /// </summary>
        private bool WriteDB()
        {
            bool isSuccess = false;
            try
            {
                _dbDeviceM01.TableInstantValues.AddRecord(_dataM01.InstantValues);
                // Cleared before the add, so the current-values table holds only the newest
                // reading.
                _dbDeviceM01.TableCurrentValues.DeleteAllRecords();
                _dbDeviceM01.TableCurrentValues.AddRecord(_dataM01.CurrentValues);
                _dbDeviceM01.TableDemandValues.AddRecord(_dataM01.DemandValues);
                _dbDeviceM01.TablePeakValues.AddRecord(_dataM01.PeakValues);
                bool isEnergyUpdateAdd = _dataM01.Energies.SetEnergies(((TableEnergiesM01)_dbDeviceM01.tableEnergies), _dbDeviceM01.TableLastEnergies, _dataM01.Parameters);
                if (isEnergyUpdateAdd == true)
                {
                    ((TableEnergiesM01)_dbDeviceM01.tableEnergies).AddRecord(_dataM01.Energies);
                }
                if (_dataM01.Parameters.Compare(_dbDeviceM01.TableParameters.GetLastRecord()) == true)
                {
                    _dbDeviceM01.TableParameters.AddRecord(_dataM01.Parameters);
                }
                isSuccess = true;
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                isSuccess = false;
                Logger.getInstance().log(_info.rdd0.Id, "DeviceM01::WriteDB", ex.Message);
            }
            return isSuccess;
        }

        /// <summary>
        /// r is the combined result of the read and write steps and picks which access stamp is
        /// set. Returns false when the master has no detail record for this id, in which case
        /// nothing is stamped or scheduled.
        /// </summary>
        private bool WriteMasterDB(bool r, DateTime d)
        {
            bool isSuccess = false;
            try
            {
                _info.rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(_info.rdd0.Id);

                if (_info.rdd2 != null)
                {
                    SetNextTime(_info.rdd2);

                    if (r == true)
                    {
                        Info.rdd2.LastSuccessAccess = d;
                    }
                    else
                    {
                        Info.rdd2.LastFailedAccess = d;
                    }

                    DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    // As in Run(Object), the record is written to the device database under id 1,
                    // then restored to the master id.
                    _info.rdd2.DeviceId = 1;
                    _dbDeviceM01.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _info.rdd2.DeviceId = _info.rdd0.Id;
                    isSuccess = true;
                }
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                isSuccess = false;
                Logger.getInstance().log(_info.rdd0.Id, "DeviceM01::WriteMasterDB", ex.Message);
            }
            return isSuccess;
        }

        /// <summary>
        /// Reads the header up to five times, waiting a second after each null result, then checks
        /// it. A product code that differs from the stored device type deactivates the device in
        /// both databases and fails. A user-defined number that differs from the device id is
        /// overwritten on the device, and the check fails if that write fails.
        /// </summary>
        private bool Control()
        {
            RecordHeader header;
            try
            {
                Int32[] tempIntegerArray = null;
                for (int i = 0; i < 5; ++i)
                {
                    tempIntegerArray = _dcM01.ReadHeader();
                    if (tempIntegerArray != null)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
                header = new RecordHeader(DateTime.Now, tempIntegerArray);
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Warning(_info.rdd0.Id, "통신시도", "헤더 읽기 실패", ex.Message);
                return false;
            }
            if (_info.rdd0.DeviceType != header.ProductCode)
            {
                _info.rdd2.Active = 0;
                try
                {
                    DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _dbDeviceM01.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "통신시도", "비활성화 실패", ex.Message);
                }
                // The check fails even when the deactivation writes succeeded, so no reading is
                // taken from a device of another type.
                Logger.getInstance().Error(_info.rdd0.Id, "통신시도", "비활성화", "");
                return false;
            }
            if (_info.rdd0.Id != header.UserDefineNumber)
            {
                if ((_dcM01.WriteDeviceId(_info.rdd0.Id) == false))
                {
                    Logger.getInstance().log(_info.rdd0.Id, "ID쓰기 실패", "");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Moves NextAccess forward in Interval-minute steps until it is later than now, editing d
        /// in place for the caller to save. Nothing changes before StartTime or while NextAccess is
        /// still ahead. Example: NextAccess 10:00, Interval 15 and now 10:40 step through 10:15 and
        /// 10:30 to 10:45. Interval must be positive for the loop to end.
        /// </summary>
        private void SetNextTime(RecordDeviceDetail2 d)
        {
            DateTime currentTime = DateTime.Now;

            if (DateTime.Compare(d.StartTime, currentTime) > 0)
            {
                return;
            }
            if (DateTime.Compare(d.NextAccess, currentTime) > 0)
            {
                return;
            }
            do
            {
                d.NextAccess = d.NextAccess.AddMinutes(d.Interval);
            } while (DateTime.Compare(d.NextAccess, currentTime) <= 0);
        }
    }
}
