/*
 * Drives one M02 device through a scheduled read taken from a to-do record, and through a separate
 * FreqHarmonics pass. Run(object) first waits until no other device on the same connection is
 * being read, then registers itself with DeviceReadController and checks the device header with
 * Control. It then reschedules the device's detail-2 record and stamps its success or failure time
 * in both the master and device databases. Once past the opening check, its finally deletes the
 * to-do record, drops it from MainController.activeTodoList and unregisters the device, so a
 * failed read does not leave the connection blocked. Run() chains ReadDevice, WriteDB and
 * WriteMasterDB and reports finishing through IsCompleted.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    class DeviceM02 : IDevice
    {
        private DeviceInfo _info;
        private DeviceDataM02 _dataM02;
        private DeviceCommunicationM02 _dcM02;
        private DatabaseDeviceM02 _dbDeviceM02;
        private string _imageFile;

        private bool _isExecuted;
        private bool _isCompleted;

        private DateTime __dateTime;

        #region // Properties
        public DeviceInfo Info
        {
            get { return _info; }
            set { _info = value; }
        }
        public DeviceDataM02 Data
        {
            get { return _dataM02; }
            set { _dataM02 = value; }
        }
        public IDatabaseDevice DbDevice
        {
            get { return _dbDeviceM02; }
        }
        public string ImageFile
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

        public DeviceM02(DeviceInfo info)
        {
            _imageFile = "16_Norvavan_Tracking.Resources.MiniGrid_M02.bmp";

            _info = info;
            _dataM02 = new DeviceDataM02();
        }

        public void SetDeviceId(int id)
        {
            // Every detail record of the device gets the same ID; rdd3 is optional and is set only
            // when present.
            Info.rdd0.Id = Info.rdd1.DeviceId = Info.rdd2.DeviceId = Info.rddf.DeviceId = id;
            if (Info.rdd3 != null)
            {
                Info.rdd3.DeviceId = id;
            }
        }

        public void Run(object todo)
        {
            // Returns before the try when the check is false, so none of the cleanup in finally
            // runs and the to-do record stays.
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(4580) == false) return;

            try
            {
                DateTime now = DateTime.Now;
                // Seconds past 30 are pulled back 30 seconds: 10:15:45 becomes 10:15:15, while
                // 10:15:20 stays. This is the time stored below as the last success or failure
                // access.
                if (now.Second > 30)
                {
                    now = now.AddSeconds(-30);
                }

                int i = 0;
                // IDs of all devices that share this device's IpSelection, ComAddress, IpAddress
                // and Port, so reads on one line run one after another.
                List<int> ids = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.
                                GetDeviceIds(_info.rdd0.IpSelection, _info.rdd0.ComAddress, _info.rdd0.IpAddress, _info.rdd0.Port);
                if (ids != null)
                {
                    // Polls once a second while any of them is being read. After 15 sleeps, about
                    // 15 seconds, it removes its own ID and goes on without waiting further.
                    while (DeviceReadController.getInstance().Contains(ids))
                    {
                        if(i == 15)
                        {
                            DeviceReadController.getInstance().RemoveDevice(_info.rdd0.Id);
                            break;
                        }
                        Thread.Sleep(1000);
                        i++;
                    }
                }

                // Registers this device as being read; the finally removes it again.
                DeviceReadController.getInstance().AddDevice(_info.rdd0.Id);

                bool isControlSuccess = false;

                // isControlSuccess is true only when Control accepts the header, and it decides
                // which access time is stamped below.
                if (Control())
                {
                    try
                    {

                        isControlSuccess = true;
                    }
                    catch (ThreadAbortException ex)
                    {
                        throw ex;
                    }
                    catch (Exception exception)
                    {
                        isControlSuccess = false;
                        Logger.getInstance().Error(_info.rdd0.Id, "read", "HighFreqStep", exception.Message);
                    }

                }

                try
                {
                    // Reloads detail-2 from the master table by the to-do's device ID, so the new
                    // schedule and the stamp are applied to the stored values.
                    _info.rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(((RecordTodo)todo).DeviceId);
                    SetNextTime(_info.rdd2);

                    if (isControlSuccess == true)
                    {
                        Info.rdd2.LastSuccessAccess = now;
                    }
                    else
                    {
                        Info.rdd2.LastFailedAccess = now;
                    }

                    DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(_info.rdd2);

                    // The device database keeps its detail-2 row under DeviceId 1. The field is
                    // set to 1 only for that update and then put back, so the in-memory record
                    // keeps the master ID.
                    _info.rdd2.DeviceId = 1;
                    _dbDeviceM02.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _info.rdd2.DeviceId = ((RecordTodo)todo).DeviceId;
                }
                catch (ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "read", "NextTime", ex.Message + "\n" + ex.StackTrace + "\n");
                }
            }
            catch (ThreadAbortException ex)
            {
                // Only an abort is caught at this level. Any other exception from the lookup, the
                // wait, AddDevice or Control leaves Run once the finally has run.
                Logger.getInstance().Error(_info.rdd0.Id, "read", "Abort", ex.Message);
            }
            finally
            {
                try
                {
                    // Cleanup runs in this order: the to-do is deleted from the database, then
                    // removed from the in-memory active list under its lock, then the device is
                    // unregistered. A database error here is logged and does not stop the later
                    // steps.
                    DatabaseDeviceMaster.getInstance().tableTodo.DeleteRecord(((RecordTodo)todo).RecordId);
                }
                catch (Exception exception)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "read", "tableToDo", exception.Message);
                }
                if (MainController.activeTodoList != null)
                {
                    lock(MainController.activeTodoList)
                    {
                    if (MainController.activeTodoList.Contains((RecordTodo)todo))
                    {
                        MainController.activeTodoList.Remove((RecordTodo)todo);
                    }
                    }
                }

                DeviceReadController.getInstance().RemoveDevice(_info.rdd0.Id);
            }
        }
        /// <summary>
        /// Returns at once when the check is true. Otherwise WriteDB runs only after a successful
        /// read, while WriteMasterDB always runs and receives that outcome. This path does not
        /// touch the to-do table or the read controller; IsExecuted and IsCompleted are what track
        /// it.
        /// </summary>
        public void Run()       // FreqHarmonics
        {
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(4584)) return;

            _isExecuted = true;

            bool isSuccess = false;

            try
            {
                __dateTime = DateTime.Now;
                isSuccess = ReadDevice(__dateTime);
                if (isSuccess)
                {
                    isSuccess = WriteDB();
                }
                isSuccess = WriteMasterDB(isSuccess, __dateTime);
            }
            catch (ThreadAbortException)
            {
                // An abort is logged with an empty message; the runtime raises it again after this
                // block and finally still sets IsCompleted.
                Logger.getInstance().log(_info.rdd0.Id, "Device-FreqHarmonics", "");
            }
            catch (Exception exception)
            {
                Logger.getInstance().log(_info.rdd0.Id, "Device-FreqHarmonics-Run", exception.Message);
            }
            finally
            {
                _isCompleted = true;
            }
        }
        /// <summary>
        /// ReadDevice, WriteDB and WriteMasterDB share one pattern: they rethrow aborts so Run's
        /// handler logs them, and they turn any other exception into a logged false.
        /// </summary>
        private bool ReadDevice(DateTime now)
        {
            bool isSuccess = false;
            try
            {
                isSuccess = true;
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception exception)
            {
                isSuccess = false;
                Logger.getInstance().log(_info.rdd0.Id, "Device-FreqHarmonics-ReadDevice:", exception.Message);
            }
            return isSuccess;
        }
        private bool WriteDB()
        {
            bool result = false;
            try
            {
                result = true;
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception exception)
            {
                result = false;
                Logger.getInstance().log(_info.rdd0.Id, "Device-FreqHarmonics-WriteDB", exception.Message);
            }
            return result;
        }
        private bool WriteMasterDB(bool isSuccess, DateTime now)
        {
            bool result = false;
            try
            {
                result = true;
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception exception)
            {
                result = false;
                Logger.getInstance().log(_info.rdd0.Id, "Device-FreqHarmonics-WriteMasterDB:", exception.Message);
            }
            return result;
        }

        /// <summary>
        /// Advances NextAccess by whole Interval minutes until it is after now. For example,
        /// NextAccess 10:00, Interval 15 and now 10:32 step through 10:15 and 10:30 to 10:45.
        /// Nothing changes before StartTime or while NextAccess is still ahead. Interval must be
        /// positive, or the loop never ends.
        /// </summary>
        private void SetNextTime(RecordDeviceDetail2 data)
        {
            DateTime now = DateTime.Now;
            if (DateTime.Compare(data.StartTime, now) > 0)
            {
                return;
            }

            if (DateTime.Compare(data.NextAccess, now) > 0)
            {
                return;
            }

            do
            {
                data.NextAccess = data.NextAccess.AddMinutes(data.Interval);
            }
            while (DateTime.Compare(data.NextAccess, now) <= 0);
        }
        private bool Control()
        {
            RecordHeader recordHeader;
            try
            {
                // Any read failure other than an abort counts as a failed control and is logged as
                // a warning.
                recordHeader = new RecordHeader(DateTime.Now, _dcM02.ReadHeader());
            }
            catch (ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Warning(_info.rdd0.Id, "Device-Control", "ReadHeader", ex.Message);
                return false;
            }
            // A header whose product code differs from the configured device type deactivates the
            // device in both databases. Errors from those updates are logged, and the control
            // still fails.
            if (_info.rdd0.DeviceType != recordHeader.ProductCode)
            {
                _info.rdd2.Active = 0;
                try
                {
                    DatabaseDeviceMaster.getInstance().tableDevicesDetails2.UpdateRecord(_info.rdd2);
                    _dbDeviceM02.tableDevicesDetails2.UpdateRecord(_info.rdd2);
                }
                catch (ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Error(_info.rdd0.Id, "Device-Control", "Update deviceDetal2.Active", ex.Message);
                }

                Logger.getInstance().Error(_info.rdd0.Id, "Device-Control", "ProductCode", "");
                return false;
            }

            // A mismatched user number is overwritten with this device's ID. Control fails only
            // when that write fails, so a successful write lets this read go on.
            if (_info.rdd0.Id != recordHeader.UserDefineNumber)
            {
                if (!_dcM02.WriteDeviceId(_info.rdd0.Id))
                {
                    Logger.getInstance().log(_info.rdd0.Id, "Device-Control 리드값과 디바이스id값 비교 후 같지 않아서 기계의 값을 리드아이디로 Write, try again", "");
                    return false;
                }
            }
            return true;
        }
    }
}
