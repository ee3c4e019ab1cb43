using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The master-database records of one device: connection (rdd0), description and folder
    /// (rdd1), schedule (rdd2), read/write codes (rdd3, may be null) and database file (rddf).
    /// </summary>
    public class DeviceInfo
    {
        public RecordDeviceDetail0 rdd0 { get; set; }
        public RecordDeviceDetail1 rdd1 { get; set; }
        public RecordDeviceDetail2 rdd2 { get; set; }
        public RecordDeviceDetail3 rdd3 { get; set; }
        public RecordDeviceDatabaseFile rddf { get; set; }

        public DeviceInfo(RecordDeviceDetail0 rdd0, RecordDeviceDetail1 rdd1, RecordDeviceDetail2 rdd2, RecordDeviceDetail3 rdd3, RecordDeviceDatabaseFile rddf)
        {
            this.rdd0 = rdd0;
            this.rdd1 = rdd1;
            this.rdd2 = rdd2;
            this.rdd3 = rdd3;
            this.rddf = rddf;
        }

        /// <summary>
        /// Loads the device's records from the master database; the database file is the one for
        /// the current year.
        /// </summary>
        public DeviceInfo(int deviceId)
            : this(DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId),
                DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(deviceId),
                DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(deviceId),
                DatabaseDeviceMaster.getInstance().tableDevicesDetails3.GetRecord(deviceId),
                DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, DateTime.Now.Year))
        {
        }
    }
}
