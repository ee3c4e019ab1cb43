namespace Norvavan.Tracking
{
    /// <summary>
    /// Turns an energy record marked Warning into the warning entry of the device's generation
    /// (V12 or V18) for the e-mailed report.
    /// </summary>
    public class WarningFinder
    {
        private IDevice device;
        public WarningFinder(IDevice d)
        {
            this.device = d;
        }
        /// <summary>
        /// Null for a null record or a device that is neither V12 nor V18.
        /// </summary>
        public IWarning FindWarning(IRecordEnergies d)
        {
            if (d is RecordEnergiesV12 && device is DeviceV12)
            {
                return new WarningV12(device, d as RecordEnergiesV12);
            }
            else if (d is RecordEnergiesV18 && device is DeviceV18)
            {
                return new WarningV18(device, d as RecordEnergiesV18);
            }
            return null;
        }
    }
}
