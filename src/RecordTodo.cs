/*
 * Holds three integers, a record id, a device id and a host id, built either from a three-column
 * data row or from a device and host pair.
 */
using System.Data;

namespace Norvavan.Tracking
{
    public class RecordTodo
    {
        int _recordId;
        int _deviceId;
        int _hostId;

        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        public int DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }
        public int HostId
        {
            get { return _hostId; }
            set { _hostId = value; }
        }

        public RecordTodo(DataRow p_row)
        {
            // A row with any other column count returns early and leaves all three ids at 0; a
            // column that fails to parse also leaves its field at 0.
            if (p_row.ItemArray.Length != 3)
                return;
            int.TryParse(p_row[0].ToString(), out _recordId);
            int.TryParse(p_row[1].ToString(), out _deviceId);
            int.TryParse(p_row[2].ToString(), out _hostId);
        }

        /// <summary>
        /// RecordId is not set by this constructor and stays 0.
        /// </summary>
        public RecordTodo(int p_deviceId, int hostId)
        {
            DeviceId = p_deviceId;
            HostId = hostId;
        }
    }
}
