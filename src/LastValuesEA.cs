/*
 * Builds a read-only snapshot of one energy-analyser device's latest readings for display. The
 * constructor runs each setter once, in turn: a fixed device image, a connection-status image
 * taken from the device's detail record, import/export energy totals for the period named in the
 * appearance settings, three-phase power totals, and per-phase voltages and currents. Everything
 * comes from the device's database tables and is stored in private fields. The public properties
 * only read those fields, rounding some of them, so a new instance is needed to see newer data.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Values stay at their defaults (zeros, null images, DateTime.MinValue) wherever a lookup
    /// finds no record, so consumers get zeros rather than exceptions for devices with no data.
    /// </summary>
    public class LastValuesEA : ILastValues 
    {
        /// <summary>
        /// Key used to look up this device's detail record and its per-year database files.
        /// </summary>
        private int deviceId;

        /// <summary>
        /// Current database of the device; the end-of-period records are always read from here,
        /// even when the start record comes from another year's database.
        /// </summary>
        private DatabaseDeviceEA dbDevice;

        private Bitmap deviceImage;

        private Bitmap deviceConnectionStatusImage;


        /// <summary>
        /// Energy fields hold unrounded differences between two counter readings. The rate
        /// properties divide these full-precision values; the public getters round them to two
        /// decimals.
        /// </summary>
        private double importTotalPositiviActiveEnergy;

        private double importTotalInductiveReactiveEnergy;

        private double importTotalCapacitiveReactiveEnergy;

        private double importTotalAppearedEnergy;

        private double exportTotalPositiviActiveEnergy;

        private double exportTotalInductiveReactiveEnergy;

        private double exportTotalCapacitiveReactiveEnergy;

        private double exportTotalAppearedEnergy;


        /// <summary>
        /// Sums over three phases, already divided by 1000 and rounded in SetTotalPowers.
        /// </summary>
        private double totalActivePower;

        private double totalInductivePower;

        private double totalCapacitivePower;

        /// <summary>
        /// Always three elements, one per phase, once SetVoltagesCurrents has run; they are zero
        /// when there is no measurement record.
        /// </summary>
        private float[] voltages;

        private float[] currents;


        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public LastValuesEA(int d, DatabaseDeviceEA e)
        {
            // Both assignments must come first, because every setter below reads deviceId or
            // dbDevice.
            deviceId = d;
            dbDevice = e;
            SetDeviceImage();
            SetDeviceConnectionStatusImage();
            SetImportExportTotalEnergies();
            SetTotalPowers();
            SetVoltagesCurrents();
        }

        /// <summary>
        /// Copied from the device detail record in SetDeviceConnectionStatusImage; stays
        /// DateTime.MinValue when that record is missing.
        /// </summary>
        private DateTime _lastSuccessAccess;

        public DateTime LastSuccessAccess
        {
            get { return _lastSuccessAccess; }
        }

        /// <summary>
        /// Capacitive reactive import as a percentage of active import, for example 0.3 over 2.0
        /// gives 15.0.
        /// </summary>
        public double RateTotalCapacitive
        {
            get
            {
                // Guards the division: with zero active import the double division would yield
                // Infinity or NaN, so 0 is reported instead.
                if (importTotalPositiviActiveEnergy == 0)
                {
                    return 0;
                }
                else
                {
                    return Math.Round(importTotalCapacitiveReactiveEnergy / importTotalPositiviActiveEnergy * 100, 2);
                }

            }
        }

        /// <summary>
        /// Same ratio using inductive reactive import, for example 0.5 over 2.0 gives 25.0.
        /// </summary>
        public double RateTotalInductive
        {
            get
            {
                if (importTotalPositiviActiveEnergy == 0)
                {
                    return 0;
                }
                else
                {
                    return Math.Round(importTotalInductiveReactiveEnergy / importTotalPositiviActiveEnergy * 100, 2);
                }
            }
        }

        #region LastValues Implementation

        /// <summary>
        /// Only the returned values are rounded to two decimals; the fields keep full precision.
        /// </summary>
        public double ImportTotalPositiveActiveEnergy { get { return Math.Round(importTotalPositiviActiveEnergy, 2); } }

        public double ImportTotalInductiveReactiveEnergy { get { return Math.Round(importTotalInductiveReactiveEnergy, 2); } }

        public double ImportTotalCapacitiveReactiveEnergy { get { return Math.Round(importTotalCapacitiveReactiveEnergy, 2); } }

        public double ImportTotalAppearedEnergy { get { return Math.Round(importTotalAppearedEnergy, 2); } }

        public double ExportTotalPositiveActiveEnergy { get { return Math.Round(exportTotalPositiviActiveEnergy, 2); } }

        public double ExportTotalInductiveReactiveEnergy { get { return Math.Round(exportTotalInductiveReactiveEnergy, 2); } }

        public double ExportTotalCapacitiveReactiveEnergy { get { return Math.Round(exportTotalCapacitiveReactiveEnergy, 2); } }

        public double ExportTotalAppearedEnergy { get { return Math.Round(exportTotalAppearedEnergy, 2); } }

        /// <summary>
        /// Power values are returned as stored, because SetTotalPowers has already rounded them.
        /// </summary>
        public double TotalActivePower { get { return totalActivePower; } }

        public double TotalInductivePower { get { return totalInductivePower; } }

        public double TotalCapacitivePower { get { return totalCapacitivePower; } }

        /// <summary>
        /// The array itself is returned, so a caller that changes an element changes this
        /// instance's data.
        /// </summary>
        public float[] Voltages { get { return voltages; } }

        public float[] Currents { get { return currents; } }

        public Bitmap DeviceConnectionStatusImage { get { return deviceConnectionStatusImage; } }

        public Bitmap DeviceImage { get { return deviceImage; } }

        /// <summary>
        /// Set to 0 by SetDeviceImage and not changed anywhere else in this class.
        /// </summary>
        private int _deviceStatus;

        public int DeviceStatus
        {
            get { return _deviceStatus; }
        }

        #endregion


        #region Getting Device Image and Connection Status.

        /// <summary>
        /// Get The device image.
        /// </summary>
        private void SetDeviceImage()
        {
            // The same resource image is used for every device of this type, whatever its data.
            deviceImage = global::Norvavan.Tracking.Properties.Resources.energy;
            _deviceStatus = 0;
        }

        /// <summary>
        /// Device connection status image.
        /// </summary>
        private void SetDeviceConnectionStatusImage()
        {
            // Null is the result left when the device has no detail record.
            deviceConnectionStatusImage = null;
            RecordDeviceDetail2 da = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(deviceId);
            if (da != null)
            {
                _lastSuccessAccess = da.LastSuccessAccess;

                // A failure newer than the last success always means "off", whatever the schedule
                // says.
                if (da.LastFailedAccess > da.LastSuccessAccess)
                {                   
                    deviceConnectionStatusImage = global::Norvavan.Tracking.Properties.Resources.deviceConnectionOff;
                }
                else if (da.NextAccess < DateTime.Now.AddMinutes(-1))
                {
                    // The next scheduled access is more than one minute overdue, so polling is
                    // treated as stalled.
                    deviceConnectionStatusImage = global::Norvavan.Tracking.Properties.Resources.deviceConnectionOff;
                }
                else if (da.NextAccess < DateTime.Now.AddMinutes(2 * da.Interval))
                {
                    // "On" window: NextAccess at or after now minus one minute and before now plus
                    // twice Interval minutes. With Interval 15, a NextAccess between one minute
                    // ago and 30 minutes ahead shows "on".
                    deviceConnectionStatusImage = global::Norvavan.Tracking.Properties.Resources.deviceConnectionOn;
                }
                else
                {
                    // Reached when the next access is scheduled at least two intervals ahead.
                    deviceConnectionStatusImage = global::Norvavan.Tracking.Properties.Resources.deviceConnectionOff;
                }
            }
        }

        /// <summary>
        /// Same record lookup as SetDeviceConnectionStatusImage, but the image choice is handed to
        /// Utility.GetDeviceConnectionImage.
        /// </summary>
        private void SetDeviceConnectionStatusImage2()
        {
            deviceConnectionStatusImage = null;
            RecordDeviceDetail2 da = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(deviceId);
            if (da != null)
            {
                _lastSuccessAccess = da.LastSuccessAccess;
                // _lastSuccessAccess is set only in this branch, so it keeps its previous value
                // when the record is missing.
                deviceConnectionStatusImage=Utility.GetDeviceConnectionImage(da);
            }
            else
            {
                deviceConnectionStatusImage = null;
            }
        }
        #endregion


        #region Setting Import / Export Total Energies.

        /// <summary>
        /// Set import export total energies.
        /// </summary>
        private void SetImportExportTotalEnergies()
        {
            // Matching is exact and case-sensitive. Any other value leaves all eight energy fields
            // at zero.
            switch (SettingAppearance.getInstance().Interval)
            {
                case "DAILY":
                    SetImportExportTotalEnergies_Last_1_Day();
                    break;
                case "WEEKLY":
                    SetImportExportTotalEnergies_Last_1_Week();
                    break;
                case "MONTHLY":
                    SetImportExportTotalEnergies_Last_1_Month();
                    break;
                case "CIRCLE":
                    SetImportExportTotalEnergies_Monthly();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Set import export total energies if chart period is 'last 1 day'.
        /// </summary>
        private void SetImportExportTotalEnergies_Last_1_Day()
        {
            // The window runs from 24 hours ago to now. The start reading is the last record at or
            // before dateStart, as GetLastRecord2 is called here, and the end reading is the
            // newest record.
            DateTime dateNow = DateTime.Now;
            DateTime dateStart = dateNow.AddDays(-1);

            DatabaseDeviceEA dbDev = this.dbDevice;

            RecordEnergiesEA startEnergies = null;
            RecordEnergiesEA endEnergies = null;

            RecordMeasurementsEA startMeasument = null;
            RecordMeasurementsEA endMeasument = null;

            // Data appears to be split into one database per year. When the window crosses New
            // Year, the start record must come from the previous year's database.
            if (dateStart.Year < dateNow.Year)
            {
                RecordDeviceDatabaseFile d2 = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, dateStart.Year);
                if (d2 == null)
                {
                    // If there is no database file for the start year, the method returns early
                    // and every energy field stays zero.
                    return;
                }
                dbDev = new DatabaseDeviceEA(d2);
            }

            // Start and end can come from different database objects. dbDev is this.dbDevice
            // unless the year changed, while the end record always comes from dbDevice.
            startEnergies = ((TableEnergiesEA)dbDev.tableEnergies).GetLastRecord2(dateStart);
            endEnergies = (RecordEnergiesEA)(dbDevice.tableEnergies.GetLastRecord());

            if (endEnergies != null && startEnergies != null)
            {
                // Each energy record is paired with the measurement stored at the same Time,
                // because its scaling factors live in the measurement's Values32[0] and
                // Values32[1].
                startMeasument = dbDev.tableMeasuremnets.GetRecord(startEnergies.Time);
                endMeasument = dbDevice.tableMeasuremnets.GetRecord(endEnergies.Time);
            }

            // If either energy record or either matching measurement is missing, nothing is
            // written and the fields keep their previous values.
            if (endMeasument != null && startMeasument != null)
            {
                // Each reading uses its own multiplier, so a change in the scaling factors between
                // start and end is respected. Example: Values32[0]=10 and Values32[1]=20 give
                // 10*20*0.1 = 20.
                double endMulti = endMeasument.Values32[0] * endMeasument.Values32[1] * 0.1;
                double startMulti = startMeasument.Values32[0] * startMeasument.Values32[1] * 0.1;


                // Worked example with both multipliers at 20: end Values64[1]=900000 and start
                // Values64[1]=720000 give (18000000 - 14400000) / 3.6E6 = 1.0.
                importTotalPositiviActiveEnergy = ((endEnergies.Values64[1] * endMulti) -
                    (startEnergies.Values64[1] * startMulti)) / 3.6E6;
                importTotalInductiveReactiveEnergy = ((endEnergies.Values64[2] * endMulti) -
                    (startEnergies.Values64[2] * startMulti)) / 3.6E6;
                importTotalCapacitiveReactiveEnergy = ((endEnergies.Values64[3] * endMulti) -
                    (startEnergies.Values64[3] * startMulti)) / 3.6E6;
                importTotalAppearedEnergy = ((endEnergies.Values64[4] * endMulti) -
                    (startEnergies.Values64[4] * startMulti)) / 3.6E6;
                // Import counters are read at indexes 1 to 4 and export counters at indexes 20 to
                // 23, in the same order.
                exportTotalPositiviActiveEnergy = ((endEnergies.Values64[20] * endMulti) -
                    (startEnergies.Values64[20] * startMulti)) / 3.6E6;
                exportTotalInductiveReactiveEnergy = ((endEnergies.Values64[21] * endMulti) -
                    (startEnergies.Values64[21] * startMulti)) / 3.6E6;
                exportTotalCapacitiveReactiveEnergy = ((endEnergies.Values64[22] * endMulti) -
                    (startEnergies.Values64[22] * startMulti)) / 3.6E6;
                exportTotalAppearedEnergy = ((endEnergies.Values64[23] * endMulti) -
                    (startEnergies.Values64[23] * startMulti)) / 3.6E6;
            }
        }

        /// <summary>
        /// Set import export total energies if chart period is 'last 1 week'.
        /// </summary>
        private void SetImportExportTotalEnergies_Last_1_Week()
        {
            DateTime dateNow = DateTime.Now;
            // Same procedure as the one-day version, with a seven-day window.
            DateTime dateStart = dateNow.AddDays(-7);

            DatabaseDeviceEA dbDev = this.dbDevice;

            RecordEnergiesEA startEnergies = null;
            RecordEnergiesEA endEnergies = null;

            RecordMeasurementsEA startMeasument = null;
            RecordMeasurementsEA endMeasument = null;

            // A window starting in the first week of January crosses the year boundary and goes to
            // the previous year's database.
            if (dateStart.Year < dateNow.Year)
            {
                RecordDeviceDatabaseFile d2 = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, dateStart.Year);
                if (d2 == null)
                {
                    return;
                }
                dbDev = new DatabaseDeviceEA(d2);
            }

            startEnergies = ((TableEnergiesEA)dbDev.tableEnergies).GetLastRecord2(dateStart);
            endEnergies = (RecordEnergiesEA)(dbDevice.tableEnergies.GetLastRecord());

            if (endEnergies != null && startEnergies != null)
            {
                startMeasument = dbDev.tableMeasuremnets.GetRecord(startEnergies.Time);
                endMeasument = dbDevice.tableMeasuremnets.GetRecord(endEnergies.Time);
            }

            if (endMeasument != null && startMeasument != null)
            {
                double endMulti = endMeasument.Values32[0] * endMeasument.Values32[1] * 0.1;
                double startMulti = startMeasument.Values32[0] * startMeasument.Values32[1] * 0.1;


                importTotalPositiviActiveEnergy = ((endEnergies.Values64[1] * endMulti) -
                    (startEnergies.Values64[1] * startMulti)) / 3.6E6;
                importTotalInductiveReactiveEnergy = ((endEnergies.Values64[2] * endMulti) -
                    (startEnergies.Values64[2] * startMulti)) / 3.6E6;
                importTotalCapacitiveReactiveEnergy = ((endEnergies.Values64[3] * endMulti) -
                    (startEnergies.Values64[3] * startMulti)) / 3.6E6;
                importTotalAppearedEnergy = ((endEnergies.Values64[4] * endMulti) -
                    (startEnergies.Values64[4] * startMulti)) / 3.6E6;
                exportTotalPositiviActiveEnergy = ((endEnergies.Values64[20] * endMulti) -
                    (startEnergies.Values64[20] * startMulti)) / 3.6E6;
                exportTotalInductiveReactiveEnergy = ((endEnergies.Values64[21] * endMulti) -
                    (startEnergies.Values64[21] * startMulti)) / 3.6E6;
                exportTotalCapacitiveReactiveEnergy = ((endEnergies.Values64[22] * endMulti) -
                    (startEnergies.Values64[22] * startMulti)) / 3.6E6;
                exportTotalAppearedEnergy = ((endEnergies.Values64[23] * endMulti) -
                    (startEnergies.Values64[23] * startMulti)) / 3.6E6;
            }
        }

        /// <summary>
        /// Set import export total energies if chart period is 'last 1 month'.
        /// </summary>
        private void SetImportExportTotalEnergies_Last_1_Month()
        {
            DateTime dateNow = DateTime.Now;
            // AddMonths keeps the day number where it can. From 31 March it gives the last day of
            // February.
            DateTime dateStart = dateNow.AddMonths(-1);

            DatabaseDeviceEA dbDev = this.dbDevice;

            RecordEnergiesEA startEnergies = null;
            RecordEnergiesEA endEnergies = null;

            RecordMeasurementsEA startMeasument = null;
            RecordMeasurementsEA endMeasument = null;

            if (dateStart.Year < dateNow.Year)
            {
                RecordDeviceDatabaseFile d2 = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, dateStart.Year);
                if (d2 == null)
                {
                    return;
                }
                dbDev = new DatabaseDeviceEA(d2);
            }

            startEnergies = ((TableEnergiesEA)dbDev.tableEnergies).GetLastRecord2(dateStart);
            endEnergies = (RecordEnergiesEA)(dbDevice.tableEnergies.GetLastRecord());

            if (endEnergies != null && startEnergies != null)
            {
                startMeasument = dbDev.tableMeasuremnets.GetRecord(startEnergies.Time);
                endMeasument = dbDevice.tableMeasuremnets.GetRecord(endEnergies.Time);
            }

            if (endMeasument != null && startMeasument != null)
            {
                double endMulti = endMeasument.Values32[0] * endMeasument.Values32[1] * 0.1;
                double startMulti = startMeasument.Values32[0] * startMeasument.Values32[1] * 0.1;


                importTotalPositiviActiveEnergy = ((endEnergies.Values64[1] * endMulti) -
                    (startEnergies.Values64[1] * startMulti)) / 3.6E6;
                importTotalInductiveReactiveEnergy = ((endEnergies.Values64[2] * endMulti) -
                    (startEnergies.Values64[2] * startMulti)) / 3.6E6;
                importTotalCapacitiveReactiveEnergy = ((endEnergies.Values64[3] * endMulti) -
                    (startEnergies.Values64[3] * startMulti)) / 3.6E6;
                importTotalAppearedEnergy = ((endEnergies.Values64[4] * endMulti) -
                    (startEnergies.Values64[4] * startMulti)) / 3.6E6;
                exportTotalPositiviActiveEnergy = ((endEnergies.Values64[20] * endMulti) -
                    (startEnergies.Values64[20] * startMulti)) / 3.6E6;
                exportTotalInductiveReactiveEnergy = ((endEnergies.Values64[21] * endMulti) -
                    (startEnergies.Values64[21] * startMulti)) / 3.6E6;
                exportTotalCapacitiveReactiveEnergy = ((endEnergies.Values64[22] * endMulti) -
                    (startEnergies.Values64[22] * startMulti)) / 3.6E6;
                exportTotalAppearedEnergy = ((endEnergies.Values64[23] * endMulti) -
                    (startEnergies.Values64[23] * startMulti)) / 3.6E6;
            }
        }

        /// <summary>
        /// Set import export total energies if chart period is 'monthly'.
        /// </summary>
        private void SetImportExportTotalEnergies_Monthly()
        {
            // End Time.
            DateTime dateEnd = DateTime.Now;

            // Start Time.
            DateTime dateStart = dateEnd;
            // Example with StartDay 25 on 10 March 14:30: the day is before 25, so the month goes
            // back to 10 February, then 15 days are added, giving 25 February.
            if (dateEnd.Day < SettingAppearance.getInstance().StartDay)
            {
                dateStart = dateStart.AddMonths(-1);
                dateStart = dateStart.AddDays(SettingAppearance.getInstance().StartDay - dateEnd.Day);
                // Clearing hour and minute moves the start to midnight, e.g. 25 February 00:00.
                // Seconds and milliseconds of the current time are kept.
                dateStart = dateStart.AddHours(-1 * dateStart.Hour);
                dateStart = dateStart.AddMinutes(-1 * dateStart.Minute);
            }
            else
            {
                // On or after the start day the start falls in the current month, at midnight too.
                dateStart = dateStart.AddDays(SettingAppearance.getInstance().StartDay - dateEnd.Day);
                // Example with StartDay 25 on 28 March 14:30: AddDays(-3) gives 25 March 14:30,
                // then midnight.
                dateStart = dateStart.AddHours(-1 * dateStart.Hour);
                dateStart = dateStart.AddMinutes(-1 * dateStart.Minute);
            }

            DatabaseDeviceEA dbDev = this.dbDevice;

            RecordEnergiesEA startEnergies = null;
            RecordEnergiesEA endEnergies = null;

            RecordMeasurementsEA startMeasument = null;
            RecordMeasurementsEA endMeasument = null;

            // A period starting in December with the current date in January reads its start
            // record from the previous year's database.
            if (dateStart.Year < dateEnd.Year)
            {
                RecordDeviceDatabaseFile d2 = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, dateStart.Year);
                if (d2 == null)
                {
                    return;
                }
                dbDev = new DatabaseDeviceEA(d2);
            }

            // From here on the steps match the fixed-window versions. Only how dateStart is chosen
            // differs.
            startEnergies = ((TableEnergiesEA)dbDev.tableEnergies).GetLastRecord2(dateStart);
            endEnergies = (RecordEnergiesEA)(dbDevice.tableEnergies.GetLastRecord());

            if (endEnergies != null && startEnergies != null)
            {
                startMeasument = dbDev.tableMeasuremnets.GetRecord(startEnergies.Time);
                endMeasument = dbDevice.tableMeasuremnets.GetRecord(endEnergies.Time);
            }

            if (endMeasument != null && startMeasument != null)
            {
                double endMulti = endMeasument.Values32[0] * endMeasument.Values32[1] * 0.1;
                double startMulti = startMeasument.Values32[0] * startMeasument.Values32[1] * 0.1;


                importTotalPositiviActiveEnergy = ((endEnergies.Values64[1] * endMulti) -
                    (startEnergies.Values64[1] * startMulti)) / 3.6E6;
                importTotalInductiveReactiveEnergy = ((endEnergies.Values64[2] * endMulti) -
                    (startEnergies.Values64[2] * startMulti)) / 3.6E6;
                importTotalCapacitiveReactiveEnergy = ((endEnergies.Values64[3] * endMulti) -
                    (startEnergies.Values64[3] * startMulti)) / 3.6E6;
                importTotalAppearedEnergy = ((endEnergies.Values64[4] * endMulti) -
                    (startEnergies.Values64[4] * startMulti)) / 3.6E6;
                exportTotalPositiviActiveEnergy = ((endEnergies.Values64[20] * endMulti) -
                    (startEnergies.Values64[20] * startMulti)) / 3.6E6;
                exportTotalInductiveReactiveEnergy = ((endEnergies.Values64[21] * endMulti) -
                    (startEnergies.Values64[21] * startMulti)) / 3.6E6;
                exportTotalCapacitiveReactiveEnergy = ((endEnergies.Values64[22] * endMulti) -
                    (startEnergies.Values64[22] * startMulti)) / 3.6E6;
                exportTotalAppearedEnergy = ((endEnergies.Values64[23] * endMulti) -
                    (startEnergies.Values64[23] * startMulti)) / 3.6E6;
            }
        }



        #endregion


        #region Setting Total Powers.

        /// <summary>
        /// Set the total powers.
        /// </summary>
        private void SetTotalPowers()
        {
            // Reset first, because the totals below are built by adding to these fields.
            totalActivePower = totalInductivePower = totalCapacitivePower = 0;

            RecordMeasurementsEA record = dbDevice.tableMeasuremnets.GetLastRecord();
            double multi;
            int i;
            if (record != null)
            {
                // Scaling factor taken from the newest measurement only. Example: Values32[0]=10
                // and Values32[1]=20 give 20.
                multi = record.Values32[0] * record.Values32[1] * 0.1;
                for (i = 0; i < 3; i++)
                {
                    // Active power per phase is at Values32[9..11]. Example with multi 20: 100,
                    // 110 and 90 give 6000, which becomes 6.0 after the final scaling.
                    totalActivePower += record.Values32[9 + i] * multi;
                    // Reactive power per phase is at Values32[12..14]. Its sign decides the
                    // bucket: positive goes to inductive, zero or negative goes to capacitive.
                    if (record.Values32[12 + i] > 0)
                    {
                        totalInductivePower += record.Values32[12 + i] * multi;
                    }
                    else
                    {
                        // Negative values are added unchanged, so TotalCapacitivePower is zero or
                        // negative.
                        totalCapacitivePower += record.Values32[12 + i] * multi;
                    }
                }
            }

            // Scaling by 0.001 and rounding also runs when there is no record, which leaves the
            // zeros unchanged.
            totalActivePower = Math.Round(totalActivePower * 0.001, 2);
            totalInductivePower = Math.Round(totalInductivePower * 0.001, 2);
            totalCapacitivePower = Math.Round(totalCapacitivePower * 0.001, 2);
        }

        #endregion

        #region Setting Voltage & Current.

        /// <summary>
        /// Set Voltages & Currents.
        /// </summary>
        private void SetVoltagesCurrents()
        {
            // New zero-filled arrays on each call, so the properties never return null.
            voltages = new float[3];
            currents = new float[3];

            RecordMeasurementsEA record = dbDevice.tableMeasuremnets.GetLastRecord();
            if (record != null)
            {
                for (int i = 0; i < 3; i++)
                {
                    // Phase voltage is at Values32[3..5], scaled by Values32[0] and 0.01. Example:
                    // 2300 with a factor of 10 gives 230.0.
                    voltages[i] = (float)Math.Round(record.Values32[3 + i] * record.Values32[0] * 0.1 * 0.1, 2);
                    // Phase current is at Values32[6..8], scaled by Values32[1] and 0.001.
                    // Example: 500 with a factor of 20 gives 10.0.
                    currents[i] = (float)Math.Round(record.Values32[6 + i] * record.Values32[1] * 0.001, 2);
                }
            }
        }

        #endregion
    }
}
