using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// A device's polling schedule (DevicesDetails2): interval in minutes, start, last failed and
    /// last successful access, next access and whether polling is active.
    /// </summary>
    public class RecordDeviceDetail2
    {
        public int Interval { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime LastFailedAccess { get; set; }
        public DateTime LastSuccessAccess { get; set; }
        public DateTime NextAccess { get; set; }
        public int DeviceId { get; set; }
        public int Active { get; set; }

        public RecordDeviceDetail2(int interval, DateTime startTime, DateTime lastFailedAccess, DateTime lastSuccessAccess, DateTime nextAccess, int deviceId, int active)
        {
            Interval = interval;
            StartTime = startTime;
            LastFailedAccess = lastFailedAccess;
            LastSuccessAccess = lastSuccessAccess;
            NextAccess = nextAccess;
            DeviceId = deviceId;
            Active = active;
        }

        /// <summary>
        /// Columns in the order TableDevicesDetails2 creates them.
        /// </summary>
        public RecordDeviceDetail2(DataRow row)
            : this(int.Parse(row[0].ToString()), DateTime.Parse(row[1].ToString()), DateTime.Parse(row[2].ToString()),
                   DateTime.Parse(row[3].ToString()), DateTime.Parse(row[4].ToString()), int.Parse(row[5].ToString()), int.Parse(row[6].ToString()))
        {
        }
    }
}
