using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// رکورد جدول درخواستها
    /// </summary>
    public class RecordDeviceRequest
    {
        private int _recordId;
        private int _deviceId;
        private byte _request;
        /// <summary>
        /// شماره رکورد
        /// </summary>
        public int RecordId
        {
            set { _recordId = value; }
            get { return _recordId; }
        }
        /// <summary>
        /// شماره دستگاه
        /// </summary>
        public int DeviceId
        {
            set { _deviceId = value; }
            get { return _deviceId; }
        }
        /// <summary>
        /// درخواست
        /// </summary>
        public byte Request
        {
            set { _request = value; }
            get { return _request; }
        }
        /// <summary>
        /// ایجاد شی بر اساس رکورد پایگاه داده
        /// </summary>
        /// <param name="record">رکورد پایگاه داده</param>
        public RecordDeviceRequest(DataRow record)
        {
            // A row without exactly three columns leaves the object zeroed. Values that fail to
            // parse also become 0, including a req outside 0..255.
            if (record.ItemArray.Length != 3)
                return;
            int.TryParse(record[0].ToString(), out _recordId);
            int.TryParse(record[1].ToString(), out _deviceId);
            byte.TryParse(record[2].ToString(), out _request);
        }
        /// <summary>
        /// ایجاد شی
        /// </summary>
        /// <param name="deviceId">شماره دستگاه</param>
        /// <param name="request">درخواست</param>
        public RecordDeviceRequest(int deviceId, byte request)
        {
            _deviceId = deviceId;
            _request = request;
        }
    }
}
