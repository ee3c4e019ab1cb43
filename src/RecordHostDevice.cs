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
        /// RecordId stays 0 until it is assigned.
        /// </summary>
        public RecordHostDevice(int h, int d)
        {
            _hostId = h;
            _deviceId = d;
        }
    }
}
