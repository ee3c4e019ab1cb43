/*
 * Builds a one-time snapshot of one device's latest readings. The constructor stores the device id
 * and its database, then runs setters in a fixed order. These setters pick a status icon from the
 * alarm and energy tables, and read the connection icon and last access time from the master
 * device-details table. They also compute imported energy over the interval chosen in the
 * appearance settings, and three-phase power, voltage and current from the newest measurement
 * record. Each setter writes private fields that the read-only properties return, and some of them
 * round on read. Nothing is recomputed after construction, so newer data needs a new instance.
 * When a guard call, a missing record or an unmatched setting stops a setter early, its fields
 * keep their default values.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace Norvavan.Tracking
{
    public class LastValuesV12 : ILastValues
    {
        //------------------------------------------------------------------------ Members
        #region Members

        private int deviceId;
        /// <summary>
        /// Per-device database for the current year. The energy setters open a separate
        /// previous-year database only when their start date falls in an earlier year.
        /// </summary>
        private DatabaseDeviceV12 dbDevice;

        /// <summary>
        /// Both images stay null when their setter returns early or finds no record. Callers of the
        /// image properties must allow for null.
        /// </summary>
        private Bitmap deviceImage;
        private Bitmap deviceConnectionStatusImage;

        /// <summary>
        /// Import totals are differences between two counter readings, already divided by 3600000.
        /// They stay 0 when no interval method runs to completion.
        /// </summary>
        private double importTotalPositiviActiveEnergy;
        private double importTotalInductiveReactiveEnergy;
        private double importTotalCapacitiveReactiveEnergy;
        private double importTotalAppearedEnergy;

        /// <summary>
        /// Only the apparent export total is written, by SetExportTotalEnergies. The other export
        /// fields keep their default of 0.
        /// </summary>
        private double exportTotalPositiviActiveEnergy;
        private double exportTotalInductiveReactiveEnergy;
        private double exportTotalCapacitiveReactiveEnergy;
        private double exportTotalAppearedEnergy;

        /// <summary>
        /// Three-phase sums scaled by 0.001 and rounded to two decimals in SetTotalPowers. The
        /// capacitive sum collects the non-positive reactive values, so it is zero or negative.
        /// </summary>
        private double totalActivePower;
        private double totalInductivePower;
        private double totalCapacitivePower;

        /// <summary>
        /// Three entries, one per phase, created by SetVoltagesCurrents. They remain null if that
        /// method returns at its guard.
        /// </summary>
        private float[] voltages;
        private float[] currents;

        /// <summary>
        /// Keeps DateTime's default value when no device-detail record exists for deviceId.
        /// </summary>
        private DateTime _lastSuccessAccess;
        private int _deviceStatus;

        #endregion


        //------------------------------------------------------------------------ Properties
        #region Properties

        public DateTime LastSuccessAccess
        {
            get { return _lastSuccessAccess; }
        }

        /// <summary>
        /// Capacitive reactive energy as a percentage of active energy, rounded to two decimals.
        /// For example, 5 over 200 gives 2.5. A zero active total returns 0 instead of dividing by
        /// zero, which would give Infinity or NaN for doubles.
        /// </summary>
        public double RateTotalCapacitive
        {
            get
            {
                // The test is an exact comparison, so a tiny non-zero active total still divides
                // and can give a very large rate.
                if (importTotalPositiviActiveEnergy == 0)
                    return 0;
                return Math.Round(importTotalCapacitiveReactiveEnergy / importTotalPositiviActiveEnergy * 100, 2);
            }
        }

        /// <summary>
        /// Same ratio as RateTotalCapacitive but for inductive energy. For example, 30 inductive
        /// over 120 active gives 25.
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

        /// <summary>
        /// The import getters round to two decimals on read. The appeared and export getters return
        /// the stored value unrounded.
        /// </summary>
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
            get { return importTotalAppearedEnergy; }
        }

        public double ExportTotalPositiveActiveEnergy
        {
            get { return exportTotalPositiviActiveEnergy; }
        }

        public double ExportTotalInductiveReactiveEnergy
        {
            get { return exportTotalInductiveReactiveEnergy; }
        }

        public double ExportTotalCapacitiveReactiveEnergy
        {
            get { return exportTotalCapacitiveReactiveEnergy; }
        }

        public double ExportTotalAppearedEnergy
        {
            get { return exportTotalAppearedEnergy; }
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

        /// <summary>
        /// Returns the array itself, so changes made by a caller alter this snapshot.
        /// </summary>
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
            get { return deviceImage;}
        }

        /// <summary>
        /// 2 for an alarm, 1 for a warning, 0 otherwise. It is also 0 when SetDeviceImage returns
        /// at its guard.
        /// </summary>
        public int DeviceStatus
        {
            get { return _deviceStatus; }
        }

        #endregion
        

        //------------------------------------------------------------------------ Constructors
        #region Constructors

        public LastValuesV12(int d, DatabaseDeviceV12 e)
        {
            deviceId = d;
            dbDevice = e;

            // Status first, then connection, then the numeric values. The setters share no
            // intermediate state, so the order only affects which fields are filled before an
            // exception could stop construction.
            SetDeviceImage();

            SetDeviceConnectionStatusImage();
            SetImportTotalEnergies();
            SetExportTotalEnergies();
            SetTotalPowers();
            SetVoltagesCurrents();
        }

        #endregion


        //------------------------------------------------------------------------ Other Methods
        #region Other Methods

        //==========================
        private void SetDeviceImage()
        {
            #region Check Enabled

            // FTont100d(2340) must return true for any status to be set. Otherwise deviceImage
            // stays null and _deviceStatus stays 0.
            if (!KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(2340))
                return;

            #endregion            

            Int32 alarmNumber = 0;
            Int32 warningNumber = 0;
            Int32 goodNumber = 0;

            // All three lookups are made before the checks. The else-if chain below then gives
            // priority to phase alarms, then a global alarm, then an energy status of 2.
            List<IRecordPhaseAlarms> alarms = dbDevice.tablePhaseAlarms.GetActiveRecords();
            IRecordGlobalAlarms global = dbDevice.tableGlobalAlarms.GetLastRecord();
            IRecordEnergies energie = dbDevice.tableEnergies.GetLastRecord();

            // Exactly one of the four counters ends at 1, chosen in priority order. For example,
            // no active phase alarms, a global record with Active 0 and an energy record with
            // StatusTotal 2 give warningNumber = 1.
            if (alarms != null && dbDevice.tablePhaseAlarms.GetActiveRecords().Count != 0)
                alarmNumber++;
            else if (global != null && global.Active != 0)
                alarmNumber++;
            else if (energie != null && energie.StatusTotal == 2)
                warningNumber++;
            else
                goodNumber++;

            // Cleared first so a later branch always assigns a fresh resource image.
            deviceImage = null;
            if (alarmNumber > 0)
            {
                // Alarm wins over everything else and maps to status 2.
                deviceImage = global::Norvavan.Tracking.Properties.Resources.varkombi12Alarm;
                _deviceStatus = 2;
                return;
            }
            else if (warningNumber > 0)
            {
                deviceImage = global::Norvavan.Tracking.Properties.Resources.varkombi12Warning;
                _deviceStatus = 1; 
                return;
            }
            else if (goodNumber > 0)
            {
                deviceImage = global::Norvavan.Tracking.Properties.Resources.varkombi12Tick;
                _deviceStatus = 0;
                return;
            }

            deviceImage = global::Norvavan.Tracking.Properties.Resources.varkombi12;
            _deviceStatus = 0;
        }
        //----------------------------------
        private void SetDeviceConnectionStatusImage()
        {
            deviceConnectionStatusImage = null;

            // Reads the shared master database singleton rather than dbDevice, keyed by deviceId.
            RecordDeviceDetail2 record = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(deviceId);
            if (record != null)
            {
                // The last access time is set only here. Without a record it keeps its default
                // value, and the image is null.
                _lastSuccessAccess = record.LastSuccessAccess;
                deviceConnectionStatusImage = Utility.GetDeviceConnectionImage(record);
            }
            else
                deviceConnectionStatusImage = null;
        }

        //----------------------------------
        private void SetImportTotalEnergies()
        {
            // The string must match exactly, including case. Any other value runs no method, and
            // the three import totals stay 0.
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
            }
        }
        //==========================
        private void SetImportTotalEnergies_Last_1_Day()
        {
            #region Check License

            DatabaseDeviceV12 _database;

            // The method continues only when FTont100d(2344) returns true; otherwise the totals
            // keep their defaults.
            if (!KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(2344))
                return;

            #endregion

            //    ---------محاسبه تاریخ روز قبل ----------------
            DateTime today = DateTime.Now;
            // Start of the window, one day before now, with the current time of day kept.
            DateTime yesterday = today.AddDays(-1);

            _database = dbDevice;

            //اگر تاریخ روز قبل با تاریخ امروز در یک سال نباشند، بانک اطلاعاتی مورد نظر را می آوریم
            if (yesterday.Year < today.Year)
            {
                // Crossing a year only happens on 1 January, when yesterday belongs to last year's
                // file. If no file record exists for that year, nothing is computed.
                RecordDeviceDatabaseFile drecord = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, yesterday.Year);
                if (drecord == null)
                    return;
                _database = new DatabaseDeviceV12(drecord);
            }

            // The starting reading comes from _database, which may be the older file. The ending
            // reading below always comes from dbDevice.
            RecordEnergiesV12 energy_yesterday = (RecordEnergiesV12)((TableEnergiesV12)_database.tableEnergies).GetLastRecord2(yesterday);

            //------- محاسبه انرژی عدد به عدد
            RecordEnergiesV12 energy_today = (RecordEnergiesV12)((TableEnergiesV12)dbDevice.tableEnergies).GetLastRecord();
            // Either reading missing leaves the totals at 0 rather than subtracting against
            // nothing.
            if (energy_today == null || energy_yesterday == null)
                return;

            //دریافت رزولوشن ولتاژ برای محاسبات
            RecordMeasurementsV12 measurement_yesterday = _database.tableMeasuremnets.GetRecord(energy_yesterday.Time);

            //دریافت رزولوشن ولتاژ برای محاسبات
            RecordMeasurementsV12 measurement_today = dbDevice.tableMeasuremnets.GetRecord(energy_today.Time);

            // Each reading is scaled by the factor in Values32[0] of the measurement stored at the
            // same Time. Without both measurements, no scaling is possible and the method stops.
            if (measurement_today == null || measurement_yesterday == null)
                return;

            // Counters 1, 2 and 3 hold active, inductive and capacitive values. Each is scaled by
            // its own record's factor before subtracting. For example, (9000000 × 2 − 7200000 × 2)
            // / 3600000.0 = 1.0. Rounding happens later in the property getters.
            importTotalPositiviActiveEnergy = ((energy_today.Values64[1] * measurement_today.Values32[0]) - (energy_yesterday.Values64[1] * measurement_yesterday.Values32[0])) / 3600000.0;
            importTotalInductiveReactiveEnergy = ((energy_today.Values64[2] * measurement_today.Values32[0]) - (energy_yesterday.Values64[2] * measurement_yesterday.Values32[0])) / 3600000.0;
            importTotalCapacitiveReactiveEnergy = ((energy_today.Values64[3] * measurement_today.Values32[0]) - (energy_yesterday.Values64[3] * measurement_yesterday.Values32[0])) / 3600000.0;

        }
        //------------
        private void SetImportTotalEnergies_Last_1_Week()
        {
            #region Check Edition
            // The method continues only when FTont100d(2348) returns false.
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(2348))
                return;
            #endregion

            //    ---------محاسبه تاریخ روز قبل ----------------
            DateTime today = DateTime.Now;
            // Same steps as the daily version, but the window starts seven days back. A year
            // crossing happens during the first week of January.
            DateTime yesterday = today.AddDays(-7);

            DatabaseDeviceV12 _database = dbDevice;

            //اگر تاریخ روز قبل با تاریخ امروز در یک سال نباشند، بانک اطلاعاتی مورد نظر را می آوریم
            if (yesterday.Year < today.Year)
            {
                RecordDeviceDatabaseFile drecord = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, yesterday.Year);
                if (drecord == null)
                    return;
                _database = new DatabaseDeviceV12(drecord);
            }

            RecordEnergiesV12 energy_yesterday = (RecordEnergiesV12)((TableEnergiesV12)_database.tableEnergies).GetLastRecord2(yesterday);

            //------- محاسبه انرژی عدد به عدد
            RecordEnergiesV12 energy_today = (RecordEnergiesV12)((TableEnergiesV12)dbDevice.tableEnergies).GetLastRecord();

            if (energy_today == null || energy_yesterday == null)
                return;

            //دریافت رزولوشن ولتاژ برای محاسبات
            RecordMeasurementsV12 measurement_yesterday = _database.tableMeasuremnets.GetRecord(energy_yesterday.Time);

            //دریافت رزولوشن ولتاژ برای محاسبات
            RecordMeasurementsV12 measurement_today = dbDevice.tableMeasuremnets.GetRecord(energy_today.Time);

            if (measurement_today == null || measurement_yesterday == null)
                return;

            // Identical scaling and subtraction to the daily version, applied to the seven-day
            // window.
            importTotalPositiviActiveEnergy = ((energy_today.Values64[1] * measurement_today.Values32[0]) - (energy_yesterday.Values64[1] * measurement_yesterday.Values32[0])) / 3600000.0;
            importTotalInductiveReactiveEnergy = ((energy_today.Values64[2] * measurement_today.Values32[0]) - (energy_yesterday.Values64[2] * measurement_yesterday.Values32[0])) / 3600000.0;
            importTotalCapacitiveReactiveEnergy = ((energy_today.Values64[3] * measurement_today.Values32[0]) - (energy_yesterday.Values64[3] * measurement_yesterday.Values32[0])) / 3600000.0;

        }
        //--------------------
        private void SetImportTotalEnergies_Last_1_Month()
        {
           #region Check Editions
            // The method continues only when FTont100d(2352) returns false.
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(2352))
                return;
            #endregion

            //    ---------محاسبه تاریخ روز قبل ----------------
            DateTime today = DateTime.Now;
            // AddMonths clamps to the last valid day, so 31 March gives 28 or 29 February. Only
            // January crosses into the previous year's file.
            DateTime yesterday = today.AddMonths(-1);

            DatabaseDeviceV12 _database = dbDevice;

            //اگر تاریخ روز قبل با تاریخ امروز در یک سال نباشند، بانک اطلاعاتی مورد نظر را می آوریم
            if (yesterday.Year < today.Year)
            {
                RecordDeviceDatabaseFile drecord = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, yesterday.Year);
                if (drecord == null)
                    return;
                _database = new DatabaseDeviceV12(drecord);
            }

            RecordEnergiesV12 energy_yesterday = (RecordEnergiesV12)((TableEnergiesV12)_database.tableEnergies).GetLastRecord2(yesterday);

            //------- محاسبه انرژی عدد به عدد
            RecordEnergiesV12 energy_today = (RecordEnergiesV12)((TableEnergiesV12)dbDevice.tableEnergies).GetLastRecord();

            if (energy_today == null || energy_yesterday == null)
                return;

            //دریافت رزولوشن ولتاژ برای محاسبات
            RecordMeasurementsV12 measurement_yesterday = _database.tableMeasuremnets.GetRecord(energy_yesterday.Time);

            //دریافت رزولوشن ولتاژ برای محاسبات
            RecordMeasurementsV12 measurement_today = dbDevice.tableMeasuremnets.GetRecord(energy_today.Time);

            if (measurement_today == null || measurement_yesterday == null)
                return;

            importTotalPositiviActiveEnergy = ((energy_today.Values64[1] * measurement_today.Values32[0]) - (energy_yesterday.Values64[1] * measurement_yesterday.Values32[0])) / 3600000.0;
            importTotalInductiveReactiveEnergy = ((energy_today.Values64[2] * measurement_today.Values32[0]) - (energy_yesterday.Values64[2] * measurement_yesterday.Values32[0])) / 3600000.0;
            importTotalCapacitiveReactiveEnergy = ((energy_today.Values64[3] * measurement_today.Values32[0]) - (energy_yesterday.Values64[3] * measurement_yesterday.Values32[0])) / 3600000.0;

        }
        //--------------------
        private void SetImportTotalEnergies_Monthly()
        {
            #region Check Edition

            // The method continues only when FTont100d(2356) returns true.
            if (!KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(2356))
                return;
            #endregion


            // khoshei stays at now and is used only for the year comparison. khoshei2 becomes the
            // start of the current cycle, which begins on StartDay.
            DateTime today = DateTime.Now;
            DateTime khoshei = today;
            DateTime khoshei2 = today;

            // If StartDay has not yet arrived this month, the cycle began last month. For example,
            // on 10 March at 14:35:20 with StartDay 25, the result is 10 February, then 25
            // February, then 25 February at 00:00:20.
            if (today.Day < SettingAppearance.getInstance().StartDay)
            {
                khoshei2 = khoshei2.AddMonths(-1);
                khoshei2 = khoshei2.AddDays(SettingAppearance.getInstance().StartDay - today.Day);
                // Hours and minutes are cleared, so the start falls near midnight. Seconds are kept.
                khoshei2 = khoshei2.AddHours(-1 * khoshei2.Hour);
                khoshei2 = khoshei2.AddMinutes(-1 * khoshei2.Minute);
            }
            else
            {
                // StartDay has already passed or is today, so the same month is used. For example,
                // on 28 March with StartDay 25, AddDays(-3) gives 25 March.
                khoshei2 = khoshei2.AddDays(SettingAppearance.getInstance().StartDay - today.Day);
                khoshei2 = khoshei2.AddHours(-1 * khoshei2.Hour);
                khoshei2 = khoshei2.AddMinutes(-1 * khoshei2.Minute);
            }

            DatabaseDeviceV12 _database = dbDevice;

            //اگر تاریخ روز قبل با تاریخ امروز در یک سال نباشند، بانک اطلاعاتی مورد نظر را می آوریم
            if (khoshei2.Year < khoshei.Year)
            {
                RecordDeviceDatabaseFile drecord = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, khoshei2.Year);
                if (drecord == null)
                    return;
                _database = new DatabaseDeviceV12(drecord);
            }

            // Unlike the other interval methods, this one reads the starting counter at the cycle
            // start date rather than a fixed offset back.
            RecordEnergiesV12 energy_yesterday = (RecordEnergiesV12)((TableEnergiesV12)_database.tableEnergies).GetLastRecord2(khoshei2);

            //------- محاسبه انرژی عدد به عدد
            RecordEnergiesV12 energy_today = (RecordEnergiesV12)((TableEnergiesV12)dbDevice.tableEnergies).GetLastRecord();
            if (energy_today == null || energy_yesterday == null)
                return;

            //دریافت رزولوشن ولتاژ برای محاسبات
            RecordMeasurementsV12 measurement_yesterday = _database.tableMeasuremnets.GetRecord(energy_yesterday.Time);

            //دریافت رزولوشن ولتاژ برای محاسبات
            RecordMeasurementsV12 measurement_today = dbDevice.tableMeasuremnets.GetRecord(energy_today.Time);
            if (measurement_today == null || measurement_yesterday == null)
                return;

            // Same scaled difference as the other intervals, covering the current cycle up to the
            // newest energy record.
            importTotalPositiviActiveEnergy = ((energy_today.Values64[1] * measurement_today.Values32[0]) - (energy_yesterday.Values64[1] * measurement_yesterday.Values32[0])) / 3600000.0;
            importTotalInductiveReactiveEnergy = ((energy_today.Values64[2] * measurement_today.Values32[0]) - (energy_yesterday.Values64[2] * measurement_yesterday.Values32[0])) / 3600000.0;
            importTotalCapacitiveReactiveEnergy = ((energy_today.Values64[3] * measurement_today.Values32[0]) - (energy_yesterday.Values64[3] * measurement_yesterday.Values32[0])) / 3600000.0;

        }


        //---------
        private void SetImportTotalEnergies_LastRecord()
        {
            #region Check Edition

            if (!KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(2360))
                return;
            #endregion

            int ctrf = dbDevice.tableMeasuremnets.GetLastCTRF();

            RecordEnergiesV12 record = (RecordEnergiesV12)dbDevice.tableEnergies.GetLastRecord();
            if (record != null)
            {
                importTotalPositiviActiveEnergy = Math.Round((((double)record.Values64[1] * (double)ctrf) / 3600000), 2);
                importTotalInductiveReactiveEnergy = Math.Round((((double)record.Values64[2] * (double)ctrf) / 3600000), 2);
                importTotalCapacitiveReactiveEnergy = Math.Round((((double)record.Values64[3] * (double)ctrf) / 3600000), 2);
                importTotalAppearedEnergy = 0;
            }
        }
        //----------------------------------
        private void SetExportTotalEnergies()
        {
            exportTotalAppearedEnergy = 0;
        }
        //----------------------------------
        private void SetTotalPowers()
        {
            #region Check Enabled
            // The method continues only when FTont100d(2364) returns true. Otherwise the three
            // power fields keep their previous values, which are 0 after construction.
            if (!KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(2364))
                return;

            #endregion


            // Reset before summing, so the loop below accumulates from zero.
            totalActivePower = totalInductivePower = totalCapacitivePower = 0;

            // A null record skips the loop, and the rounding below then yields 0 for all three
            // values.
            RecordMeasurementsV12 lastRecord = dbDevice.tableMeasuremnets.GetLastRecord();
            if (lastRecord != null)
            {
                // counter 0 to 2 addresses one phase each. Values32[8..10] hold active power and
                // Values32[11..13] hold reactive power, all multiplied by Values32[0].
                for (int counter = 0; counter < 3; counter++)
                {
                    totalActivePower += (((RecordMeasurementsV12)lastRecord).Values32[8 + counter] * ((RecordMeasurementsV12)lastRecord).Values32[0]);
                    // The sign of each phase's reactive value decides the bucket. Positive values
                    // go to inductive, and zero or negative values go to capacitive, where zero
                    // adds nothing.
                    if (((RecordMeasurementsV12)lastRecord).Values32[11 + counter] > 0)
                        totalInductivePower += (((RecordMeasurementsV12)lastRecord).Values32[11 + counter] * ((RecordMeasurementsV12)lastRecord).Values32[0]);
                    else
                        totalCapacitivePower += (((RecordMeasurementsV12)lastRecord).Values32[11 + counter] * ((RecordMeasurementsV12)lastRecord).Values32[0]);
                }
            }

            // Scaled down by 1000 and rounded. For example, phases 1000, 1200 and 800 with factor
            // 5 sum to 15000, which gives 15.0.
            totalActivePower = Math.Round(totalActivePower * 0.001, 2);
            totalInductivePower = Math.Round(totalInductivePower * 0.001, 2);
            totalCapacitivePower = Math.Round(totalCapacitivePower * 0.001, 2);
        }
        //----------------------------------
        private void SetVoltagesCurrents()
        {
            #region Check Enabled
            // The method continues only when FTont100d(2368) returns false. On the early return,
            // Voltages and Currents return null.
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(2368))
                return;

            #endregion


            // Fresh zeroed arrays, so a missing measurement record still yields three zeros rather
            // than null.
            voltages = new float[3];
            currents = new float[3];

            RecordMeasurementsV12 lastRecord = dbDevice.tableMeasuremnets.GetLastRecord();
            if (lastRecord != null)
            {
                for (int counter = 0; counter < 3; counter++)
                {
                    // Voltages are in tenths and are not multiplied by Values32[0]. For example,
                    // 2305 gives 230.5.
                    voltages[counter] = (float)Math.Round(((RecordMeasurementsV12)lastRecord).Values32[2 + counter] * 0.1, 2);
                    // Currents use Values32[5..7] times the Values32[0] factor times 0.001. For
                    // example, 1500 × 2 × 0.001 gives 3.0, rounded and then cast to float.
                    currents[counter] = (float)Math.Round(((RecordMeasurementsV12)lastRecord).Values32[5 + counter] * ((RecordMeasurementsV12)lastRecord).Values32[0] * 0.001, 2);
                }
            }
        }

        #endregion

    }
}
