/*
 * Holds a virtual device id and a year, both set in the constructor and kept in private fields.
 */
namespace Norvavan.Tracking
{
    class VirtualDatabaseDevice
    {
        #region constructor

        private int _virtualDeviceId;

        private int _year;

        public VirtualDatabaseDevice(int virtualDeviceId, int year)
        {
            _virtualDeviceId = virtualDeviceId;
            _year = year;
        }
        #endregion


    }

}
