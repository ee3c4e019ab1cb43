/*
 * Holds the three ids that link a record to an email and a device, filled either from a
 * three-column DataRow or from the two ids before a record id exists.
 */
using System.Data;

namespace Norvavan.Tracking
{
	public class RecordEmailDevice
    {
        private int recordId;
        private int emailId;
        private int deviceId;

        public int RecordId { get { return recordId; } set { recordId = value; } }

        public int EmailId { get { return emailId; } set { emailId = value; } }

        public int DeviceId { get { return deviceId;} set { deviceId = value; } }

        public RecordEmailDevice(DataRow d)
        {
            // A row without exactly three columns leaves every id at 0, and a column that fails to
            // parse also gives 0, since TryParse writes 0 on failure.
            if (d.ItemArray.Length != 3) return;
            int.TryParse(d[0].ToString(), out recordId);
            int.TryParse(d[1].ToString(), out emailId);
            int.TryParse(d[2].ToString(), out deviceId);
        }

        public RecordEmailDevice(int emailId, int deviceId)
        {
            this.emailId = emailId;
            this.deviceId = deviceId;
        }
    }
}
