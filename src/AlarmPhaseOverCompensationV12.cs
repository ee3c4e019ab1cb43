/*
 * Builds one HTML table row for a phase over-compensation alarm on a V12 device. The constructor
 * fixes the alarm time from the referenced measurement record, takes a bound from the latest
 * parameter record, and turns energy counters into reactive-to-active ratios for the alarm day and
 * for the seven days before. ToHtml only formats what the constructor stored, so it returns an
 * empty string when the device is not a DeviceV12.
 */
using System;
using System.Text;

namespace Norvavan.Tracking
{
    public class AlarmPhaseOverCompensationV12 : IAlarm
    {
        private DeviceV12 device;
        private DateTime dateTime;
        private float _cL1, _cL2, _cL3, _cTotal, _cBound;
        private float _cL1_weekly, _cL2_weekly, _cL3_weekly, _cTotal_weekly, _cBound_weekly;
        private byte _phaseOrder;

        /// <summary>
        /// Capacitive energy against active energy, per phase and in total, over the day of the alarm
        /// and over the week before it (as fractions, shown with the percent format); the bound is the maximum limit
        /// moved by the distance of the base (parameter 0) from 75, as RecordGlobalAlarmsV12 takes it.
        /// </summary>
        public AlarmPhaseOverCompensationV12(IDevice d, RecordPhaseAlarmsV12 e)
        {
            // Fallback time, kept when the device cast fails or the measurement record is missing.
            dateTime = DateTime.Now;
            device = d as DeviceV12;
            // Leaves device null and every value at zero, which makes ToHtml return an empty
            // string.
            if (device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceV12 db = (DatabaseDeviceV12)device.DbDevice;
            RecordMeasurementsV12 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            RecordParametersV12 p = db.tableParameters.GetLastRecord();
            if (p != null)
                _cBound = _cBound_weekly = (p.Values32[2] - (75f - p.Values32[0])) / 100f;
            TableEnergiesV12 t = (TableEnergiesV12)db.tableEnergies;
            IRecordEnergies end = t.GetRecordX(dateTime);
            // With no energy record at the alarm time the bound is kept but all ratios stay 0.
            if (end == null)
                return;
            // Tries GetRecord2 at midnight of the alarm day, then falls back to GetFirstRecord for
            // that calendar day.
            RecordEnergiesV12 day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                // Index pairs are reactive then active counter: 10/4, 11/5 and 12/6 for the three
                // phases, 3/1 for the total.
                _cL1 = Ratio(end, day, 10, 4); _cL2 = Ratio(end, day, 11, 5); _cL3 = Ratio(end, day, 12, 6); _cTotal = Ratio(end, day, 3, 1);
            }
            // Looked up exactly seven days before the alarm time, not at midnight, and with no
            // fallback; if it is missing the weekly ratios stay 0.
            RecordEnergiesV12 week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _cL1_weekly = Ratio(end, week, 10, 4); _cL2_weekly = Ratio(end, week, 11, 5); _cL3_weekly = Ratio(end, week, 12, 6); _cTotal_weekly = Ratio(end, week, 3, 1);
            }
        }

        /// <summary>
        /// Divides the growth of the reactive counter by the growth of the active counter between
        /// two records, e.g. reactive 1200 to 1500 and active 10000 to 12000 give 300 / 2000 =
        /// 0.15. No active growth gives a float division by zero, so Infinity or NaN rather than an
        /// exception.
        /// </summary>
        private static float Ratio(IRecordEnergies e2, IRecordEnergies e1, int reactive, int active)
        {
            return (float)(e2.Values64[reactive] - e1.Values64[reactive]) / (float)(e2.Values64[active] - e1.Values64[active]);
        }

        public string ToHtml()
        {
            String _row = "";

            if (device != null)
            {
                // The ratios use the "P" format, so 0.15 prints as fifteen percent, while both
                // bounds are written with plain float formatting.
                _row = _row
                    + "<tr>"
                    + "<td>" + dateTime.ToString("yyyy-MM-dd # HH:mm") + "</td>"
                    + "<td class='error2'>" + Language.getInstance().GetString("PHASE_OVER_COMPENSATION_In_Record") + "</td>"
                    + "<td class='error2'>" + _phaseOrder + "</td>"
                    + "<td class='nameLocation'>" + Language.getInstance().GetString("DEVICE_Location") + "</td>"
                    + "<td class='stringValues'>" + _cL1.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cL2.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cL3.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cTotal.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cBound + "</td>"
                    + "<td class='nameLocation2'>" + "</td>"
                    + "<td class='stringValues'>" + _cL1_weekly.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cL2_weekly.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cL3_weekly.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cTotal_weekly.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cBound_weekly + "</td>"
                    + "</tr>";
            }

            return _row;
        }
    }
}
