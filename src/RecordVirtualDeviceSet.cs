/*
 * Holds one row that links a virtual device id to a device id and a behavior number. It is built
 * either from a four-column data row or from the three values directly; in the second case
 * RecordId stays zero until it is assigned.
 */
namespace Norvavan.Tracking
{
    public class RecordVirtualDeviceSet
    {
        #region Definiciones
        private int _recordId;

        private int _virtualDeviceId;

        private int _deviceId;

        private int _behavior;
        #endregion

        #region Propiedades

        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        public int VirtualDeviceId
        {
            get { return _virtualDeviceId; }
            set { _virtualDeviceId = value; }
        }

        public int DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        public int Behavior
        {
            get { return _behavior; }
            set { _behavior = value; }
        }
        #endregion


        #region Constructores
        public RecordVirtualDeviceSet(System.Data.DataRow dr)
        {
            // A row without exactly four columns ends the constructor early, so all four fields
            // keep their default of zero.
            if (dr.ItemArray.Length != 4)
                return;

            // Columns are read in the order RecordId, VirtualDeviceId, DeviceId, Behavior.
            // TryParse writes zero when the text does not parse, so an empty or non-numeric cell
            // gives 0 and does not throw.
            int.TryParse(dr[0].ToString(), out _recordId);
            int.TryParse(dr[1].ToString(), out _virtualDeviceId);
            int.TryParse(dr[2].ToString(), out _deviceId);
            int.TryParse(dr[3].ToString(), out _behavior);
        }
        public RecordVirtualDeviceSet(int vDeviceId, int deviceId, int behavior)
        {
            _virtualDeviceId = vDeviceId;
            _deviceId = deviceId;
            _behavior = behavior;
        }
        #endregion
    }
}
