/*
 * Builds a one-time snapshot of a meter device's latest readings when constructed, for display. It
 * looks up the connection status image, then computes energy totals over a time window chosen by
 * the application's Interval setting. Each energy total is the difference between the newest
 * energy record and the last record at or before the window start. That start record may come from
 * the previous year's database file. Instant power, voltage and current values are derived from
 * the latest instant-values record. Nothing is refreshed after construction, so a new instance is
 * needed for new values.
 */
using System;
using System.Drawing;

namespace Norvavan.Tracking
{
    class LastValuesM01 : ILastValues
    {
        private int deviceId;
        private DatabaseDeviceM01 dbDevice;
        private Bitmap deviceImage;
        private Bitmap deviceConnectionStatusImage;

        private double importTotalPositiviActiveEnergy;
        private double importTotalInductiveReactiveEnergy;
        private double importTotalCapacitiveReactiveEnergy;
        private double importTotalAppearedEnergy;

        private double exportTotalPositiviActiveEnergy;
        private double exportTotalInductiveReactiveEnergy;
        private double exportTotalCapacitiveReactiveEnergy;
        private double exportTotalAppearedEnergy;

        private double totalActivePower;
        private double totalInductivePower;
        private double totalCapacitivePower;

        private float[] voltages;
        private float[] currents;

        private DateTime _lastSuccessAccess;
        public DateTime LastSuccessAccess { get { return _lastSuccessAccess; } }

        /// <summary>
        /// Percentage of capacitive reactive energy relative to active import energy, rounded to 2
        /// decimals. For example, 30 / 200 * 100 gives 15. Zero active energy returns 0 instead of
        /// dividing by zero, so this also covers the case where no energy window could be computed.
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
        /// Same ratio as RateTotalCapacitive but for inductive reactive energy, with the same zero
        /// guard.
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

        public double ImportTotalPositiveActiveEnergy
        {
            get { return Math.Round(importTotalPositiviActiveEnergy, 2); }
        }

        public double ImportTotalInductiveReactiveEnergy
        {
            get { return Math.Round(importTotalInductiveReactiveEnergy, 2); }
        }

        public double ImportTotalCapacitiveReactiveEnergy
        {
            get { return Math.Round(importTotalCapacitiveReactiveEnergy, 2); }
        }

        public double ImportTotalAppearedEnergy
        {
            get { return Math.Round(importTotalAppearedEnergy, 2); }
        }

        public double ExportTotalPositiveActiveEnergy
        {
            get { return Math.Round(exportTotalPositiviActiveEnergy, 2); }
        }

        public double ExportTotalInductiveReactiveEnergy
        {
            get { return Math.Round(exportTotalInductiveReactiveEnergy, 2); }
        }

        public double ExportTotalCapacitiveReactiveEnergy
        {
            get { return Math.Round(exportTotalCapacitiveReactiveEnergy, 2); }
        }

        public double ExportTotalAppearedEnergy
        {
            get { return Math.Round(exportTotalAppearedEnergy, 2); }
        }

        public double TotalActivePower { get { return totalActivePower; } }

        public double TotalInductivePower { get { return totalInductivePower; } }

        public double TotalCapacitivePower { get { return totalCapacitivePower; } }

        public float[] Voltages { get { return voltages; } }

        public float[] Currents { get { return currents; } }

        public Bitmap DeviceConnectionStatusImage
        {
            get { return deviceConnectionStatusImage; }
        }

        public Bitmap DeviceImage
        {
            get { return deviceImage; }
        }

        private int _deviceStatus;
        public int DeviceStatus { get { return _deviceStatus; } }

        /// <summary>
        /// The order matters here: deviceId and dbDevice must be set before the Set* calls, because
        /// each one reads them. If a record or window lookup fails, the value it would have set is
        /// left at its default of zero or null.
        /// </summary>
        public LastValuesM01(int d, DatabaseDeviceM01 e)
        {
            deviceId = d;
            dbDevice = e;
            SetDeviceImage();
            SetDeviceConnectionStatusImage();
            SetImportExportTotalEnergies();
            SetTotalPowers();
            SetVoltagesCurrents();
        }

        /// <summary>
        /// The image is always the same resource, and the status is always 0 in this class.
        /// </summary>
        private void SetDeviceImage()
        {
            deviceImage = Properties.Resources.multiser01;
            _deviceStatus = 0;
        }

        private void SetDeviceConnectionStatusImage()
        {
            deviceConnectionStatusImage = null;
            // The per-device detail record supplies both the last successful access time and the
            // connection image. When it is missing, LastSuccessAccess keeps the default DateTime
            // value.
            RecordDeviceDetail2 record = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(deviceId);
            if (record != null)
            {
                _lastSuccessAccess = record.LastSuccessAccess;
                deviceConnectionStatusImage = Utility.GetDeviceConnectionImage(record);
            }
            else
                deviceConnectionStatusImage = null;
        }

        private void SetImportExportTotalEnergies()
        {
            // Any Interval value other than the four listed leaves all energy totals at zero.
            switch(SettingAppearance.getInstance().Interval)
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
        /// The window is the last 24 hours. The old record is the last one at or before now minus
        /// one day, and the new record is the latest one in the current database.
        /// </summary>
        private void SetImportExportTotalEnergies_Last_1_Day()
        {
            DateTime dt = DateTime.Now;
            DateTime dtOldTime = dt.AddDays(-1);

            DatabaseDeviceM01 db = dbDevice;
            RecordEnergiesM01 oldRecord = null;
            RecordEnergiesM01 newRecord = null;

            // When the window start falls in the previous calendar year, for example on January 1,
            // the old record has to come from that year's database file. If no file is registered
            // for that year, the method returns and the totals stay at zero.
            if (dtOldTime.Year < dt.Year)
            {
                RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, dtOldTime.Year);
                if (record == null)
                    return;

                db = new DatabaseDeviceM01(record);
            }

            // The old record is read from db, which may be the previous year's file. The new
            // record always comes from the current dbDevice.
            oldRecord = (RecordEnergiesM01) ((TableEnergiesM01)db.tableEnergies).GetLastRecord2(dtOldTime);
            newRecord = (RecordEnergiesM01) dbDevice.tableEnergies.GetLastRecord();
            if (newRecord == null || oldRecord == null)
                return;

            // The meters store cumulative counters, so the window total is the difference between
            // them, scaled down by 1000. For example, 1,250,000 - 1,000,000 gives 250,000, which
            // becomes 250.
            importTotalPositiviActiveEnergy = (double)(newRecord.TotalActiveEnergy - oldRecord.TotalActiveEnergy) / 1000;
            importTotalInductiveReactiveEnergy = (double)(newRecord.TotalInductiveEnergy - oldRecord.TotalInductiveEnergy) / 1000;
            importTotalCapacitiveReactiveEnergy = (double)(newRecord.TotalCapacitiveEnergy - oldRecord.TotalCapacitiveEnergy) / 1000;
            importTotalAppearedEnergy = (double)(newRecord.TotalApparentEnergy - oldRecord.TotalApparentEnergy) / 1000;

            // Export totals are always zero in this class, whichever interval is chosen.
            exportTotalPositiviActiveEnergy = 0;
            exportTotalInductiveReactiveEnergy = 0;
            exportTotalCapacitiveReactiveEnergy = 0;
            exportTotalAppearedEnergy = 0;
        }

        /// <summary>
        /// Same as the daily window, but it reaches back seven days. A window that starts in late
        /// December of the previous year therefore uses that year's database file.
        /// </summary>
        private void SetImportExportTotalEnergies_Last_1_Week()
        {
            DateTime dt = DateTime.Now;
            DateTime dtOldTime = dt.AddDays(-7);

            DatabaseDeviceM01 db = dbDevice;
            RecordEnergiesM01 oldRecord = null;
            RecordEnergiesM01 newRecord = null;

            if (dtOldTime.Year < dt.Year)
            {
                RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, dtOldTime.Year);
                if (record == null)
                    return;

                db = new DatabaseDeviceM01(record);
            }

            oldRecord = (RecordEnergiesM01)((TableEnergiesM01)db.tableEnergies).GetLastRecord2(dtOldTime);
            newRecord = (RecordEnergiesM01)dbDevice.tableEnergies.GetLastRecord();
            if (newRecord == null || oldRecord == null)
                return;

            importTotalPositiviActiveEnergy = (double)(newRecord.TotalActiveEnergy - oldRecord.TotalActiveEnergy) / 1000;
            importTotalInductiveReactiveEnergy = (double)(newRecord.TotalInductiveEnergy - oldRecord.TotalInductiveEnergy) / 1000;
            importTotalCapacitiveReactiveEnergy = (double)(newRecord.TotalCapacitiveEnergy - oldRecord.TotalCapacitiveEnergy) / 1000;
            importTotalAppearedEnergy = (double)(newRecord.TotalApparentEnergy - oldRecord.TotalApparentEnergy) / 1000;

            exportTotalPositiviActiveEnergy = 0;
            exportTotalInductiveReactiveEnergy = 0;
            exportTotalCapacitiveReactiveEnergy = 0;
            exportTotalAppearedEnergy = 0;
        }

        /// <summary>
        /// Same pattern with a one-calendar-month window. AddMonths clamps the day, so March 31
        /// goes back to the last day of February.
        /// </summary>
        private void SetImportExportTotalEnergies_Last_1_Month()
        {
            DateTime dt = DateTime.Now;
            DateTime dtOldTime = dt.AddMonths(-1);

            DatabaseDeviceM01 db = dbDevice;
            RecordEnergiesM01 oldRecord = null;
            RecordEnergiesM01 newRecord = null;

            if (dtOldTime.Year < dt.Year)
            {
                RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, dtOldTime.Year);
                if (record == null)
                    return;

                db = new DatabaseDeviceM01(record);
            }

            oldRecord = (RecordEnergiesM01)((TableEnergiesM01)db.tableEnergies).GetLastRecord2(dtOldTime);
            newRecord = (RecordEnergiesM01)dbDevice.tableEnergies.GetLastRecord();
            if (newRecord == null || oldRecord == null)
                return;

            importTotalPositiviActiveEnergy = (double)(newRecord.TotalActiveEnergy - oldRecord.TotalActiveEnergy) / 1000;
            importTotalInductiveReactiveEnergy = (double)(newRecord.TotalInductiveEnergy - oldRecord.TotalInductiveEnergy) / 1000;
            importTotalCapacitiveReactiveEnergy = (double)(newRecord.TotalCapacitiveEnergy - oldRecord.TotalCapacitiveEnergy) / 1000;
            importTotalAppearedEnergy = (double)(newRecord.TotalApparentEnergy - oldRecord.TotalApparentEnergy) / 1000;

            exportTotalPositiviActiveEnergy = 0;
            exportTotalInductiveReactiveEnergy = 0;
            exportTotalCapacitiveReactiveEnergy = 0;
            exportTotalAppearedEnergy = 0;
        }

        /// <summary>
        /// The window runs from the most recent billing-cycle start day, set by StartDay, at 00:00
        /// up to the latest record.
        /// </summary>
        private void SetImportExportTotalEnergies_Monthly()
        {
            DateTime dt = DateTime.Now;
            DateTime dtNewTime = dt;
            DateTime dtOldTime = dt;

            // Before the start day in the current month, the cycle began last month. For example,
            // on March 10 with StartDay 15, going back one month gives Feb 10, and adding 5 days
            // gives Feb 15. On or after the start day, for example March 20, adding -5 days gives
            // March 15. Hours and minutes are then zeroed.
            if (dt.Day < SettingAppearance.getInstance().StartDay)
            {
                dtOldTime = dtOldTime.AddMonths(-1);
                dtOldTime = dtOldTime.AddDays(SettingAppearance.getInstance().StartDay - dt.Day);
                dtOldTime = dtOldTime.AddHours(-1 * dtOldTime.Hour);
                dtOldTime = dtOldTime.AddMinutes(-1 * dtOldTime.Minute);
            }
            else
            {
                dtOldTime = dtOldTime.AddDays(SettingAppearance.getInstance().StartDay - dt.Day);
                dtOldTime = dtOldTime.AddHours(-1 * dtOldTime.Hour);
                dtOldTime = dtOldTime.AddMinutes(-1 * dtOldTime.Minute);
            }

            DatabaseDeviceM01 db = dbDevice;
            RecordEnergiesM01 oldRecord = null;
            RecordEnergiesM01 newRecord = null;

            // A cycle that began in December while now is January needs the previous year's
            // database file.
            if (dtOldTime.Year < dtNewTime.Year)
            {
                RecordDeviceDatabaseFile record = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, dtOldTime.Year);
                if (record == null)
                    return;

                db = new DatabaseDeviceM01(record);
            }

            oldRecord = (RecordEnergiesM01)((TableEnergiesM01)db.tableEnergies).GetLastRecord2(dtOldTime);
            newRecord = (RecordEnergiesM01)dbDevice.tableEnergies.GetLastRecord();
            if (newRecord == null || oldRecord == null)
                return;

            importTotalPositiviActiveEnergy = (double)(newRecord.TotalActiveEnergy - oldRecord.TotalActiveEnergy) / 1000;
            importTotalInductiveReactiveEnergy = (double)(newRecord.TotalInductiveEnergy - oldRecord.TotalInductiveEnergy) / 1000;
            importTotalCapacitiveReactiveEnergy = (double)(newRecord.TotalCapacitiveEnergy - oldRecord.TotalCapacitiveEnergy) / 1000;
            importTotalAppearedEnergy = (double)(newRecord.TotalApparentEnergy - oldRecord.TotalApparentEnergy) / 1000;

            exportTotalPositiviActiveEnergy = 0;
            exportTotalInductiveReactiveEnergy = 0;
            exportTotalCapacitiveReactiveEnergy = 0;
            exportTotalAppearedEnergy = 0;
        }

        /// <summary>
        /// At construction all three totals start at zero. Power per phase is accumulated from the
        /// latest instant record and then scaled.
        /// </summary>
        private void SetTotalPowers()
        {
            totalActivePower = totalInductivePower = totalCapacitivePower;
            RecordInstantValuesM01 record = dbDevice.TableInstantValues.GetLastRecord();
            if (record != null)
            {
                // The common multiplier is Values32[0] * Values32[1] * 0.1. For example, 5 * 2 *
                // 0.1 gives 1.0.
                double vt = record.Values32[0] * record.Values32[1] * 0.1d;
                for (int i = 0; i < 3; i++)
                {
                    // Indices 11 to 13 are summed as active power for the three phases. Indices 14
                    // to 16 are split by sign: positive values add to inductive, and zero or
                    // negative values add to capacitive, so the capacitive total ends up zero or
                    // negative.
                    totalActivePower += record.Values32[11 + i] * vt;
                    if (record.Values32[14 + i] > 0)
                        totalInductivePower += record.Values32[14 + i] * vt;
                    else
                        totalCapacitivePower += record.Values32[14 + i] * vt;
                }
            }

            // The final scale is 0.001, rounded to 2 decimals. For example, with vt 1.0, phase
            // readings of 1000, 2000 and 3000 add up to 6000, which becomes 6.0.
            totalActivePower = Math.Round(totalActivePower * 0.001d, 2);
            totalInductivePower = Math.Round(totalInductivePower * 0.001d, 2);
            totalCapacitivePower = Math.Round(totalCapacitivePower * 0.001d, 2);
        }

        /// <summary>
        /// Both arrays always have three entries. They remain zero if no instant record exists.
        /// </summary>
        private void SetVoltagesCurrents()
        {
            voltages = new float[3];
            currents = new float[3];

            RecordInstantValuesM01 record = dbDevice.TableInstantValues.GetLastRecord();

            if (record != null)
            {
                for (int i = 0; i < 3; i++)
                {
                    // Voltage for phase i is Values32[2+i] * Values32[1] * 0.01. For example, 2300
                    // * 1 * 0.01 gives 23.0. Current for phase i is Values32[8+i] * Values32[0] *
                    // 0.001. Both are rounded to 2 decimals.
                    voltages[i] = (float)Math.Round(record.Values32[2 + i] * record.Values32[1] * 0.1d * 0.1d, 2);
                    currents[i] = (float)Math.Round(record.Values32[8 + i] * record.Values32[0] * 0.001d, 2);
                }
            }
        }
    }
}
