/*
 * Builds a one-time display snapshot of a device's latest readings from its DatabaseDeviceV18 and
 * from the device tables of DatabaseDeviceMaster. The constructor runs each Set method once to
 * produce the status image and code, the connection image and last access time, import energy
 * totals over the window chosen in SettingAppearance, zeroed export totals, and per-phase powers,
 * voltages and currents. Energies, powers and currents are multiplied by the record's Values32[0]
 * and divided by 1000. Nothing recalculates afterwards, so fresh values need a new instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Norvavan.Tracking.Properties;

namespace Norvavan.Tracking
{
    public class LastValuesV18: ILastValues
    {
        /// <summary>
        /// Key for this device's rows in the master tables: connection details and per-year
        /// database files.
        /// </summary>
        int deviceId;
        /// <summary>
        /// Current database, source of the latest energy and measurement records and the end point
        /// of every import total.
        /// </summary>
        DatabaseDeviceV18 dbDevice;

        Bitmap deviceImage;
        Bitmap deviceConnectionStatusImage;

        /// <summary>
        /// Import totals stay zero when the interval setting is unknown or any record the window
        /// needs is missing.
        /// </summary>
        double importTotalPositiviActiveEnergy;                //kWh
        double importTotalInductiveReactiveEnergy;            //kVArh
        double importTotalCapacitiveReactiveEnergy;            //kVArh
        double importTotalAppearedEnergy;                        //kVAh

        double exportTotalPositiviActiveEnergy;                //kWh
        double exportTotalInductiveReactiveEnergy;            //kVArh
        double exportTotalCapacitiveReactiveEnergy;            //kVArh
        double exportTotalAppearedEnergy;                        //kVAh

        /// <summary>
        /// Sums over three phases of the latest measurement. Capacitive power collects the
        /// non-positive reactive values, so it is zero or negative.
        /// </summary>
        double totalActivePower;            //kW
        double totalInductivePower;        //kVAr
        double totalCapacitivePower;        //kVAr

        /// <summary>
        /// Always three values, one per phase, and zeros when there is no measurement record.
        /// </summary>
        float[] voltages;

        float[] currents;

        /// <summary>
        /// Stays at DateTime.MinValue, the default, when the master table has no detail row for the
        /// device.
        /// </summary>
        DateTime _lastSuccessAccess;
        public DateTime LastSuccessAccess { get { return _lastSuccessAccess; } }

        /// <summary>
        /// Capacitive reactive energy as a percentage of imported active energy, to two decimals;
        /// 12.5 kVArh over 50 kWh gives 25.00. The zero check returns 0 instead of dividing by
        /// zero, which for doubles would give infinity or NaN.
        /// </summary>
        public double RateTotalCapacitive
        {
            get 
            {
                if (importTotalPositiviActiveEnergy == 0)
                    return 0;
                return Math.Round(importTotalCapacitiveReactiveEnergy / importTotalPositiviActiveEnergy * 100, 2); 
            }
        }

        /// <summary>
        /// Same calculation and zero guard as RateTotalCapacitive, but for inductive reactive
        /// energy.
        /// </summary>
        public double RateTotalInductive
        {
            get
            {
                if (importTotalPositiviActiveEnergy == 0)
                    return 0;
                return Math.Round(importTotalInductiveReactiveEnergy / importTotalPositiviActiveEnergy * 100, 2);
            }
        }    

        public double ImportTotalPositiveActiveEnergy { get { return importTotalPositiviActiveEnergy; } }
        public double ImportTotalInductiveReactiveEnergy { get { return importTotalInductiveReactiveEnergy; } }
        public double ImportTotalCapacitiveReactiveEnergy { get { return importTotalCapacitiveReactiveEnergy; } }
        public double ImportTotalAppearedEnergy { get { return importTotalAppearedEnergy; } }

        public double ExportTotalPositiveActiveEnergy { get { return exportTotalPositiviActiveEnergy; } }
        public double ExportTotalInductiveReactiveEnergy { get { return exportTotalInductiveReactiveEnergy; } }
        public double ExportTotalCapacitiveReactiveEnergy { get { return exportTotalCapacitiveReactiveEnergy; } }
        public double ExportTotalAppearedEnergy { get { return exportTotalAppearedEnergy; } }

        public double TotalActivePower { get { return totalActivePower; } }
        public double TotalInductivePower { get { return totalInductivePower; } }
        public double TotalCapacitivePower { get { return totalCapacitivePower; } }

        public float[] Voltages { get { return voltages; } }
        public float[] Currents { get { return currents; } }

        public Bitmap DeviceConnectionStatusImage { get { return deviceConnectionStatusImage; } }

        public Bitmap DeviceImage { get { return deviceImage; } }

        /// <summary>
        /// 2 for an alarm, 1 for a warning, 0 otherwise, set together with deviceImage.
        /// </summary>
        int _deviceStatus;
        public int DeviceStatus { get { return _deviceStatus; } }

        /// <summary>
        /// Both arguments must be stored before the Set calls, which read deviceId or dbDevice.
        /// None of those calls reads a field that another one writes.
        /// </summary>
        public LastValuesV18(int d, DatabaseDeviceV18 e)
        {
            deviceId = d;
            dbDevice = e;

            SetDeviceImage();
            SetDeviceConnectionStatusImage();
            SetImportTotalEnergies();
            SetExportTotalEnergies();
            SetTotalPowers();
            SetVoltagesCurrents();
        }

        /// <summary>
        /// Picks one status by priority: an active phase alarm, then an active global alarm, then
        /// an energy StatusTotal of 2 as a warning, otherwise success. The branches form one
        /// if/else-if chain, so exactly one counter is incremented and the image follows the first
        /// matching case.
        /// </summary>
        private void SetDeviceImage()
        {
            int alarmedDeviceCount = 0, warningDeviceCount = 0, successDeviceCount = 0;

            List<IRecordPhaseAlarms> phaseAlarmRecords = dbDevice.tablePhaseAlarms.GetActiveRecords();
            IRecordGlobalAlarms globalAlarmRecord = dbDevice.tableGlobalAlarms.GetLastRecord();
            IRecordEnergies energyLastRecord = dbDevice.tableEnergies.GetLastRecord();
            if (phaseAlarmRecords != null && dbDevice.tablePhaseAlarms.GetActiveRecords().Count != 0)
            {
                alarmedDeviceCount++;
            }
            else if (globalAlarmRecord != null && globalAlarmRecord.Active != 0)
            {
                alarmedDeviceCount++;
            }
            else if (energyLastRecord != null && energyLastRecord.StatusTotal == 2)
            {
                warningDeviceCount++;
            }
            else
            {
                successDeviceCount++;
            }

            deviceImage = null;
            if (alarmedDeviceCount > 0)
            {
                deviceImage = Resources.varkombi18Alarm;
                _deviceStatus = 2;
            }
            else if (warningDeviceCount > 0)
            {
                deviceImage = Resources.varkombi18Warning;
                _deviceStatus = 1;
            }
            else if (successDeviceCount > 0)
            {
                deviceImage = Resources.varkombi18Tick;
                _deviceStatus = 0;
            }
            else
            {
                deviceImage = Resources.varkombi18;
                _deviceStatus = 0;
            }
        }

        /// <summary>
        /// Reads the device's detail row from the master database. Without one, the image is null
        /// and LastSuccessAccess keeps its default.
        /// </summary>
        private void SetDeviceConnectionStatusImage()
        {
            deviceConnectionStatusImage = null;

            RecordDeviceDetail2 recordDevice = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(deviceId);
            if (recordDevice != null)
            {
               _lastSuccessAccess = recordDevice.LastSuccessAccess;          

               deviceConnectionStatusImage = Utility.GetDeviceConnectionImage(recordDevice);
            }
            else
                deviceConnectionStatusImage = null;
        }

        /// <summary>
        /// Chooses the window for the import totals from the Interval setting. DAILY, WEEKLY and
        /// MONTHLY look back one day, week or month from now, and CIRCLE starts at the configured
        /// StartDay of a month. Any other string leaves the totals at zero.
        /// </summary>
        private void SetImportTotalEnergies()
        {
            switch (SettingAppearance.getInstance().Interval)
            {
                case "DAILY":
                    SetImportTotalEnergies_Last_1_Day();
                    break;
                case "WEEKLY":
                    SetImportTotalEnergies_Last_1_Week();
                    break;
                case "MONTHLY":
                    SetImportTotalEnergies_Last_1_Month();
                    break;
                case "CIRCLE":
                    SetImportTotalEnergies_Monthly();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Import energy over the last day: the difference between the newest energy record and the
        /// one GetLastRecord2 returns for the time a day ago. It returns early and leaves zeros if
        /// either record, either matching measurement or the earlier year's database file is
        /// missing.
        /// </summary>
        private void SetImportTotalEnergies_Last_1_Day()
        {
            DateTime now = DateTime.Now;
            DateTime fromDate = now.AddDays(-1);

            DatabaseDeviceV18 fromDB = dbDevice;
            RecordEnergiesV18 fromRecordEnergies = null;
            RecordEnergiesV18 toRecordEnergies = null;
            RecordMeasurementsV18 fromRecordMeasurements = null;
            RecordMeasurementsV18 toRecordMeasurements = null;

            // A start in the previous calendar year, as when looking back a day from just after
            // midnight on 1 January, is read from that year's database file, found by device id
            // and year. The newest record still comes from dbDevice.
            if (fromDate.Year < now.Year)
            {
                RecordDeviceDatabaseFile recordDeviceDatabaseFile =
                    DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, fromDate.Year);
                if (recordDeviceDatabaseFile == null)
                    return;
                fromDB = new DatabaseDeviceV18(recordDeviceDatabaseFile);
            }
            fromRecordEnergies = ((TableEnergiesV18)fromDB.tableEnergies).GetLastRecord2(fromDate);
            toRecordEnergies = (RecordEnergiesV18)((TableEnergiesV18)dbDevice.tableEnergies).GetLastRecord();
            if (toRecordEnergies == null || fromRecordEnergies == null)
                return;
            // The measurement taken at each energy record's time supplies the Values32[0] factor
            // for that record's counters, so both ends need one.
            fromRecordMeasurements = fromDB.tableMeasuremnets.GetRecord(fromRecordEnergies.Time);
            toRecordMeasurements = dbDevice.tableMeasuremnets.GetRecord(toRecordEnergies.Time);
            if (toRecordMeasurements == null || fromRecordMeasurements == null)
                return;

            // Each end is scaled by its own factor before subtracting, and dividing by 1000.0
            // keeps the fraction. For example, a to counter of 5000 and a from counter of 3000,
            // both with factor 10, give (50000 - 30000) / 1000 = 20. Values64 indices 1 to 4 feed
            // the active, inductive, capacitive and apparent totals.
            importTotalPositiviActiveEnergy = (toRecordEnergies.Values64[1] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[1] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalInductiveReactiveEnergy = (toRecordEnergies.Values64[2] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[2] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalCapacitiveReactiveEnergy = (toRecordEnergies.Values64[3] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[3] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalAppearedEnergy = (toRecordEnergies.Values64[4] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[4] * fromRecordMeasurements.Values32[0]) / 1000.0;
        }

        /// <summary>
        /// Same steps as the one-day version with the start seven days back. From 3 January, for
        /// example, the start falls in late December and uses the previous year's file.
        /// </summary>
        private void SetImportTotalEnergies_Last_1_Week()
        {
            DateTime now = DateTime.Now;
            DateTime fromDate = now.AddDays(-7);

            DatabaseDeviceV18 fromDB = dbDevice;
            RecordEnergiesV18 fromRecordEnergies = null;
            RecordEnergiesV18 toRecordEnergies = null;
            RecordMeasurementsV18 fromRecordMeasurements = null;
            RecordMeasurementsV18 toRecordMeasurements = null;

            //  if equired year database file exists
            if (fromDate.Year < now.Year)
            {
                RecordDeviceDatabaseFile recordDeviceDatabaseFile =
                    DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, fromDate.Year);
                if (recordDeviceDatabaseFile == null)
                    return;
                fromDB = new DatabaseDeviceV18(recordDeviceDatabaseFile);
            }
            fromRecordEnergies = ((TableEnergiesV18)fromDB.tableEnergies).GetLastRecord2(fromDate);
            toRecordEnergies = (RecordEnergiesV18)((TableEnergiesV18)dbDevice.tableEnergies).GetLastRecord();
            if (toRecordEnergies == null || fromRecordEnergies == null)
                return;
            fromRecordMeasurements = fromDB.tableMeasuremnets.GetRecord(fromRecordEnergies.Time);
            toRecordMeasurements = dbDevice.tableMeasuremnets.GetRecord(toRecordEnergies.Time);
            if (toRecordMeasurements == null || fromRecordMeasurements == null)
                return;

            importTotalPositiviActiveEnergy = (toRecordEnergies.Values64[1] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[1] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalInductiveReactiveEnergy = (toRecordEnergies.Values64[2] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[2] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalCapacitiveReactiveEnergy = (toRecordEnergies.Values64[3] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[3] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalAppearedEnergy = (toRecordEnergies.Values64[4] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[4] * fromRecordMeasurements.Values32[0]) / 1000.0;
        }

        /// <summary>
        /// Same steps as the one-day version with the start one calendar month back.
        /// </summary>
        private void SetImportTotalEnergies_Last_1_Month()
        {
            DateTime now = DateTime.Now;
            // AddMonths clamps to the last valid day, so 31 March goes back to 28 or 29 February.
            // From any January date the start lands in December of the previous year.
            DateTime fromDate = now.AddMonths(-1);

            DatabaseDeviceV18 fromDB = dbDevice;
            RecordEnergiesV18 fromRecordEnergies = null;
            RecordEnergiesV18 toRecordEnergies = null;
            RecordMeasurementsV18 fromRecordMeasurements = null;
            RecordMeasurementsV18 toRecordMeasurements = null;

            //  if equired year database file exists
            if (fromDate.Year < now.Year)
            {
                RecordDeviceDatabaseFile recordDeviceDatabaseFile =
                    DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, fromDate.Year);
                if (recordDeviceDatabaseFile == null)
                    return;
                fromDB = new DatabaseDeviceV18(recordDeviceDatabaseFile);
            }
            fromRecordEnergies = ((TableEnergiesV18)fromDB.tableEnergies).GetLastRecord2(fromDate);
            toRecordEnergies = (RecordEnergiesV18)((TableEnergiesV18)dbDevice.tableEnergies).GetLastRecord();
            if (toRecordEnergies == null || fromRecordEnergies == null)
                return;
            fromRecordMeasurements = fromDB.tableMeasuremnets.GetRecord(fromRecordEnergies.Time);
            toRecordMeasurements = dbDevice.tableMeasuremnets.GetRecord(toRecordEnergies.Time);
            if (toRecordMeasurements == null || fromRecordMeasurements == null)
                return;

            importTotalPositiviActiveEnergy = (toRecordEnergies.Values64[1] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[1] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalInductiveReactiveEnergy = (toRecordEnergies.Values64[2] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[2] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalCapacitiveReactiveEnergy = (toRecordEnergies.Values64[3] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[3] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalAppearedEnergy = (toRecordEnergies.Values64[4] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[4] * fromRecordMeasurements.Values32[0]) / 1000.0;
         
        }

        /// <summary>
        /// Import energy since the most recent StartDay of a month, with hours and minutes of that
        /// start cleared to zero.
        /// </summary>
        private void SetImportTotalEnergies_Monthly()
        {
            DateTime now = DateTime.Now;
            DateTime fromDate = now;
            // toDate is used only for the year comparison; the end point is still the newest
            // energy record.
            DateTime toDate = now;

            // With StartDay 15, 10 May 14:35 steps to 10 April, then 15 April, then 15 April
            // 00:00, while 20 May 14:35 gives 15 May 00:00. On 5 January the start is 15 December,
            // which takes the previous-year branch below.
            if (now.Day < SettingAppearance.getInstance().StartDay)
            {
                fromDate = fromDate.AddMonths(-1);
                fromDate = fromDate.AddDays(SettingAppearance.getInstance().StartDay - now.Day);
                fromDate = fromDate.AddHours(-1 * fromDate.Hour);
                fromDate = fromDate.AddMinutes(-1 * fromDate.Minute);
            }
            else
            {
                fromDate = fromDate.AddDays(SettingAppearance.getInstance().StartDay - now.Day);
                fromDate = fromDate.AddHours(-1 * fromDate.Hour);
                fromDate = fromDate.AddMinutes(-1 * fromDate.Minute);
            }

            DatabaseDeviceV18 fromDB = dbDevice;
            RecordEnergiesV18 fromRecordEnergies = null;
            RecordEnergiesV18 toRecordEnergies = null;
            RecordMeasurementsV18 fromRecordMeasurements = null;
            RecordMeasurementsV18 toRecordMeasurements = null;

            //  if equired year database file exists
            if (fromDate.Year < toDate.Year)
            {
                RecordDeviceDatabaseFile recordDeviceDatabaseFile =
                    DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, fromDate.Year);
                if (recordDeviceDatabaseFile == null)
                    return;
                fromDB = new DatabaseDeviceV18(recordDeviceDatabaseFile);
            }
            fromRecordEnergies = ((TableEnergiesV18)fromDB.tableEnergies).GetLastRecord2(fromDate);
            toRecordEnergies = (RecordEnergiesV18)((TableEnergiesV18)dbDevice.tableEnergies).GetLastRecord();
            if (toRecordEnergies == null || fromRecordEnergies == null)
                return;
            fromRecordMeasurements = fromDB.tableMeasuremnets.GetRecord(fromRecordEnergies.Time);
            toRecordMeasurements = dbDevice.tableMeasuremnets.GetRecord(toRecordEnergies.Time);
            if (toRecordMeasurements == null || fromRecordMeasurements == null)
                return;

            importTotalPositiviActiveEnergy = (toRecordEnergies.Values64[1] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[1] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalInductiveReactiveEnergy = (toRecordEnergies.Values64[2] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[2] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalCapacitiveReactiveEnergy = (toRecordEnergies.Values64[3] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[3] * fromRecordMeasurements.Values32[0]) / 1000.0;
            importTotalAppearedEnergy = (toRecordEnergies.Values64[4] * toRecordMeasurements.Values32[0] - fromRecordEnergies.Values64[4] * fromRecordMeasurements.Values32[0]) / 1000.0;
        }

        /// <summary>
        /// Export totals are not read from the database, so every export property reads zero.
        /// </summary>
        private void SetExportTotalEnergies()
        {
            exportTotalAppearedEnergy = 0;
        }

        /// <summary>
        /// Totals the per-phase powers of the latest measurement record, each scaled by
        /// Values32[0], then multiplies by 0.001 and rounds to two decimals.
        /// </summary>
        private void SetTotalPowers()
        {
            // Called only from the constructor, where all three fields still hold their default
            // zero, so every total starts from zero.
            totalActivePower = totalInductivePower = totalCapacitivePower;

            RecordMeasurementsV18 record = dbDevice.tableMeasuremnets.GetLastRecord();
            if (record != null)
            {
                // Per phase, Values32[8..10] add to active power, and the sign of Values32[11..13]
                // sends reactive power to the inductive (positive) or capacitive (zero or
                // negative) total. With factor 2 and reactive values 500, -200 and 300, inductive
                // 1600 becomes 1.6 and capacitive -400 becomes -0.4.
                for (int i = 0; i < 3; i++)
                {
                    totalActivePower += record.Values32[8 + i] * record.Values32[0];
                    if (record.Values32[11 + i] > 0)
                        totalInductivePower += record.Values32[11 + i] * record.Values32[0];
                    else
                        totalCapacitivePower += record.Values32[11 + i] * record.Values32[0];
                }
            }
            // Runs even without a record, in which case the results are zero.
            totalActivePower = Math.Round(totalActivePower * 0.001, 2);
            totalInductivePower = Math.Round(totalInductivePower * 0.001, 2);
            totalCapacitivePower = Math.Round(totalCapacitivePower * 0.001, 2);
        }

        /// <summary>
        /// Both arrays are filled with zeros first, so callers get three elements even when no
        /// measurement record exists.
        /// </summary>
        private void SetVoltagesCurrents()
        {
            voltages = new float[] { 0, 0, 0 };
            currents = new float[] { 0, 0, 0 };

            RecordMeasurementsV18 record = dbDevice.tableMeasuremnets.GetLastRecord();
            if (record != null)
            {
                // Voltages Values32[2..4] are tenths with no factor, so 2304 gives 230.4. Currents
                // Values32[5..7] use the factor and 0.001, so 1500 with factor 20 gives 30.0.
                for (int i = 0; i < 3; i++)
                {
                    voltages[i] = (float)Math.Round((double)record.Values32[2 + i] * 0.1, 2);
                    currents[i] = (float)Math.Round((double)record.Values32[5 + i] * record.Values32[0] * 0.001, 2);
                }
            }
        }
    }
}
