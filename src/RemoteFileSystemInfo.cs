/*
 * Holds a remote device's disk and clock details. Only DiskInfo, DeviceRealTime, DiskAvailable and
 * the first and last process times are exposed, and only the two process times can be set through
 * properties.
 */
using System;
using System.Security.Cryptography;

namespace Norvavan.Tracking
{
    class RemoteFileSystemInfo
    {
        private int _fileSystemVersion;
        private int _diskInfo;
        private UInt32 _capacity;
        private UInt32 _freeSpace;
        private DateTime _deviceRealTime;
        private DateTime _deviceFirstProcessTime;
        private DateTime _deviceLastProcessTime;

        /// <summary>
        /// A public field as well as being read through DiskAvailable, so outside code can set it
        /// directly.
        /// </summary>
        public bool _diskAvailable;


        public int DiskInfo
        {
            get { return _diskInfo; }
        }
        public DateTime DeviceRealTime
        {
            get { return _deviceRealTime; }
        }
        public DateTime DeviceFirstProcessTime
        {
            get { return _deviceFirstProcessTime; }
            set { _deviceFirstProcessTime = value; }
        }
        public DateTime DeviceLastProcessTime
        {
            get { return _deviceLastProcessTime; }
            set { _deviceLastProcessTime = value; }
        }
        public bool DiskAvailable
        {
            get { return _diskAvailable; }
        }
    }
}
