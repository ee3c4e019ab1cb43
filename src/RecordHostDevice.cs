/*
 * Pairs a host id with a device id under a record id, either read from a database row by position
 * or made from the two ids.
 */
namespace Norvavan.Tracking
{
    public class RecordHostDevice 
    {
        private int _recordId;
        public int RecordId
        {
            get
            {
                return _recordId;
            }
            set
            {
                _recordId = value;
            }
        }
        private int _hostId;
        public int HostId
        {
            get
            {
                return _hostId;
            }
            set
            {
                _hostId = value;
            }
        }
        private int _deviceId;
        public int DeviceId
        {
            get
            {
                return _deviceId;
            }
            set
            {
                _deviceId = value;
            }
        }
        /// <summary>
        /// Reads recordId, hostId, deviceId by position. An unreadable recordId gives -1, which
        /// the table's readers treat as not found.
        /// </summary>
        public RecordHostDevice(System.Data.DataRow row)
        {
            if (!int.TryParse(row[0].ToString(), out _recordId))
                _recordId = -1;
            // An unreadable host or device id becomes 0, since TryParse writes 0 on failure, so
            // only recordId marks a bad row.
            int.TryParse(row[1].ToString(), out _hostId);
            int.TryParse(row[2].ToString(), out _deviceId);
        }
        /// <summary>
        /// RecordId keeps its default of 0 here.
        /// </summary>
        public RecordHostDevice(int h, int d)
        {
            _hostId = h;
            _deviceId = d;
        }
    }
}
