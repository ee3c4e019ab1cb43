using System;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The measurement report of FormReportV12, for a V18 device.
    /// </summary>
    class FormReportV18 : FormReportV12
    {
        public FormReportV18(DateTime startTime, DateTime endTime, DeviceV18 deviceV18)
            : base(startTime, endTime, deviceV18)
        {
        }

        protected override List<KeyValuePair<DateTime, int[]>> ReadMeasurements(RecordDeviceDatabaseFile record, DateTime start, DateTime end)
        {
            DatabaseDeviceV18 db = (DatabaseDeviceV18)_device.DbDevice;
            db.SetDatabase(record);
            List<RecordMeasurementsV18> measurements = db.tableMeasuremnets.GetRecords(start, end);
            return measurements == null ? null : measurements.ConvertAll(m => new KeyValuePair<DateTime, int[]>(m.Time, m.Values32));
        }
    }
}
