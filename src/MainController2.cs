namespace Norvavan.Tracking
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Runs the IDevice2 objects of the rows shown in the device lists, which fill the instant
    /// value cells of their row. MainController calls Run once per pass of its loop.
    /// </summary>
    public class MainController2
    {
        private static MainController2 _instance;
        private readonly object _lockObject = new object();
        private List<IDevice2> _deviceList = new List<IDevice2>();
        private int _maxThreadCount;

        public static MainController2 getInstance()
        {
            if (_instance == null)
            {
                _instance = new MainController2();
            }
            return _instance;
        }

        /// <summary>
        /// Counts the devices whose run has started and not finished.
        /// </summary>
        public int GetTotalThreadCount()
        {
            int count = 0;
            lock (this._lockObject)
            {
                foreach (IDevice2 device in this._deviceList)
                {
                    if (device.IsExecuted && !device.IsCompleted)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        public bool IsExecuting(int deviceId)
        {
            lock (this._lockObject)
            {
                foreach (IDevice2 device in this._deviceList)
                {
                    if ((device.RDD0.Id == deviceId) && device.IsExecuted && !device.IsCompleted)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void UpdateMaxThreadCount()
        {
            this._maxThreadCount = SettingAdvanced.getInstance().InstantMaxThreadCount;
        }

        /// <summary>
        /// Builds a new device object for every device row of every device list, so each row is
        /// read once more. Objects still running keep their place until they finish.
        /// </summary>
        public void UpdateDeviceList()
        {
            List<IDevice2> list = new List<IDevice2>();
            foreach (FormDeviceList deviceList in MDIParent.getInstance().DeviceLists)
            {
                foreach (RowInfo rowInfo in deviceList.RowInfoList.ToArray())
                {
                    if (rowInfo.IsDevice && (rowInfo.Row != null))
                    {
                        IDevice2 device = Builder.CreateDevice2Object(rowInfo.Id, rowInfo.Row);
                        if (device != null)
                        {
                            list.Add(device);
                        }
                    }
                }
            }
            lock (this._lockObject)
            {
                foreach (IDevice2 device in this._deviceList)
                {
                    if (device.IsExecuted && !device.IsCompleted)
                    {
                        list.Add(device);
                    }
                }
                this._deviceList = list;
            }
        }

        /// <summary>
        /// True when a running device of this controller shares the connection of the given one.
        /// </summary>
        public bool IsConflicted(RecordDeviceDetail0 rdd0)
        {
            lock (this._lockObject)
            {
                foreach (IDevice2 device in this._deviceList)
                {
                    if (device.IsExecuted && !device.IsCompleted && Utility.IsConflicted(rdd0, device.RDD0))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Queues devices that have not run yet on the thread pool, while fewer than the maximum
        /// are running. A device is held back while its connection is in use here or by
        /// MainController, or while it is open in the monitoring form. Returns at once.
        /// </summary>
        public void Run()
        {
            lock (this._lockObject)
            {
                int runningCount = 0;
                foreach (IDevice2 device in this._deviceList)
                {
                    if (device.IsExecuted && !device.IsCompleted)
                    {
                        runningCount++;
                    }
                }
                foreach (IDevice2 device in this._deviceList)
                {
                    if (runningCount >= this._maxThreadCount)
                    {
                        break;
                    }
                    if (device.IsExecuted || device.IsCompleted)
                    {
                        continue;
                    }
                    bool conflicted = false;
                    foreach (IDevice2 other in this._deviceList)
                    {
                        if (other.IsExecuted && !other.IsCompleted && Utility.IsConflicted(device.RDD0, other.RDD0))
                        {
                            conflicted = true;
                            break;
                        }
                    }
                    if (conflicted || MainController.getInstance().IsConflicted(device.RDD0))
                    {
                        continue;
                    }
                    // Marked before queueing, so the next pass does not queue it again.
                    device.IsExecuted = true;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(device.WaitCallbackRun));
                    runningCount++;
                }
            }
        }
    }
}
