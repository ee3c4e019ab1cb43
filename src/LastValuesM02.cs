/*
 * Holds a display snapshot of a device's latest values: energy totals, power totals, voltage and
 * current arrays, a device image and a connection-status image. The constructor only sets the
 * device image and reads the connection detail record. The energy, power, voltage and current
 * fields are not assigned in this class, so they keep their defaults of zero or null. The rate
 * properties derive percentages from the import energy totals.
 */
using System;
using System.Drawing;

namespace Norvavan.Tracking
{
    class LastValuesM02 : ILastValues
    {
        private Int32 deviceId;
        private DatabaseDeviceM02 dbDevice;
        private Bitmap deviceImage, deviceConnectionStatusImage;
        double importTotalPositiviActiveEnergy;
        /// <summary>
        /// The capacitive reactive import as a percentage of the active import, rounded to two
        /// decimals. A zero active total returns 0 instead of dividing; for example, 25 over 200
        /// gives 12.5.
        /// </summary>
        public double RateTotalCapacitive
        {
            get
            {
                if (importTotalPositiviActiveEnergy == 0)
                    return 0;
                return System.Math.Round((importTotalCapacitiveReactiveEnergy / importTotalPositiviActiveEnergy) * 100, 2);
            }
        }
        /// <summary>
        /// Uses the same rule for the inductive share; for example, 30 over 200 gives 15.
        /// </summary>
        public double RateTotalInductive
        {
            get
            {
                if (importTotalPositiviActiveEnergy == 0)
                    return 0;
                return System.Math.Round((importTotalInductiveReactiveEnergy / importTotalPositiviActiveEnergy) * 100, 2);
            }
        }
        double importTotalInductiveReactiveEnergy;
        double importTotalCapacitiveReactiveEnergy;
        double importTotalAppearedEnergy;
        double exportTotalPositiviActiveEnergy;
        double exportTotalInductiveReactiveEnergy;
        double exportTotalCapacitiveReactiveEnergy;
        double exportTotalAppearedEnergy;
        double totalActivePower, totalInductivePower, totalCapacitivePower;
        float[] voltages;
        float[] currents;
        /// <summary>
        /// The energy getters round to two decimals on each read. The power getters below return
        /// the stored value unrounded.
        /// </summary>
        public double ImportTotalPositiveActiveEnergy
        {
            get { return System.Math.Round(importTotalPositiviActiveEnergy, 2); ; }
        }
        public double ImportTotalInductiveReactiveEnergy
        {
            get { return System.Math.Round(importTotalInductiveReactiveEnergy, 2); ; }
        }
        public double ImportTotalCapacitiveReactiveEnergy
        {
            get { return System.Math.Round(importTotalCapacitiveReactiveEnergy, 2); ; }
        }
        public double ImportTotalAppearedEnergy
        {
            get { return System.Math.Round(importTotalAppearedEnergy, 2); ; }
        }
        public double ExportTotalPositiveActiveEnergy
        {
            get { return System.Math.Round(exportTotalPositiviActiveEnergy, 2); ; }
        }
        public double ExportTotalInductiveReactiveEnergy
        {
            get { return System.Math.Round(exportTotalInductiveReactiveEnergy, 2); ; }
        }
        public double ExportTotalCapacitiveReactiveEnergy
        {
            get { return System.Math.Round(exportTotalCapacitiveReactiveEnergy, 2); ; }
        }
        public double ExportTotalAppearedEnergy
        {
            get { return System.Math.Round(exportTotalAppearedEnergy, 2); ; }
        }
        public double TotalActivePower
        {
            get { return totalActivePower; }
        }
        public double TotalInductivePower
        {
            get { return totalInductivePower; }
        }
        public double TotalCapacitivePower
        {
            get { return totalCapacitivePower; }
        }
        public float[] Voltages
        {
            get { return voltages; }
        }
        public float[] Currents
        {
            get { return currents; }
        }
        public Bitmap DeviceConnectionStatusImage
        {
            get { return deviceConnectionStatusImage; }
        }
        public Bitmap DeviceImage
        {
            get { return deviceImage; }
        }
        private System.DateTime _lastSuccessAccess;
        public System.DateTime LastSuccessAccess
        {
            get { return _lastSuccessAccess; }
        }

        private Int32 _deviceStatus;
        public Int32 DeviceStatus
        {
            get { return _deviceStatus; }
        }
        public LastValuesM02(int id, DatabaseDeviceM02 dbDevice)
        {
            this.deviceId = id;
            this.dbDevice = dbDevice;
            SetDeviceImage();
            SetDeviceConnectionStatusImage();
        }

        /// <summary>
        /// Status 0 is set together with the fixed device image, and nothing else in this class
        /// changes it.
        /// </summary>
        private void SetDeviceImage()
        {
            deviceImage = Norvavan.Tracking.Properties.Resources.multiser02;
            _deviceStatus = 0;
        }
        /// <summary>
        /// Reads the detail record once, at construction. A missing record leaves the image null
        /// and LastSuccessAccess at DateTime.MinValue.
        /// </summary>
        private void SetDeviceConnectionStatusImage()
        {
            deviceConnectionStatusImage = null;
            RecordDeviceDetail2 dd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(deviceId);
            if (dd2 != null)
            {
                _lastSuccessAccess = dd2.LastSuccessAccess;
                this.deviceConnectionStatusImage = Utility.GetDeviceConnectionImage(dd2);
            }
            else
            {
                this.deviceConnectionStatusImage = null;
            }
        }

    }
}
