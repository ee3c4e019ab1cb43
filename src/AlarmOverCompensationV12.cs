using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Global over-compensation (bit 3) alarm of a V12 device, laid out like AlarmUnderCompensationV18.
    /// </summary>
    public class AlarmOverCompensationV12 : IAlarm
    {
        /// <summary>
        /// Stays null when the device is not a DeviceV12, and ToHtml then returns "".
        /// </summary>
        DeviceV12 device;
        DateTime dateTime;
        float _cL1, _cL2, _cL3, _cTotal, _cBound;
        float _cL1_weekly, _cL2_weekly, _cL3_weekly, _cTotal_weekly, _cBound_weekly;

        /// <summary>
        /// Capacitive energy against active energy, per phase and in total, over the day of the alarm
        /// and over the week before it, in percent; the bound is the maximum limit
        /// moved by the distance of the base (parameter 0) from 75, as RecordGlobalAlarmsV12 takes it.
        /// </summary>
        public AlarmOverCompensationV12(IDevice d, RecordGlobalAlarmsV12 e)
        {
            dateTime = DateTime.Now;
            device = d as DeviceV12;
            if (device == null)
                return;
            // The measurement time is read first because the energy lookups below are keyed on it.
            // It stays at the current time when the record is missing.
            DatabaseDeviceV12 db = (DatabaseDeviceV12)device.DbDevice;
            RecordMeasurementsV12 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            RecordParametersV12 p = db.tableParameters.GetLastRecord();
            // Maximum limit (parameter 2) shifted by how far parameter 0 lies below 75. For
            // example, limit 40 with base 70 gives 40 - 5 = 35. It stays 0 without a parameters
            // record.
            if (p != null)
                _cBound = _cBound_weekly = (p.Values32[2] - (75f - p.Values32[0]));
            TableEnergiesV12 t = (TableEnergiesV12)db.tableEnergies;
            IRecordEnergies end = t.GetRecordX(dateTime);
            // With no energy record at the alarm time, the percentages stay 0.
            if (end == null)
                return;
            // Midnight record, else the first record of that calendar day.
            RecordEnergiesV12 day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                // The V12 phase counters sit at 10..12 against 4..6, not at the EA indices.
                _cL1 = Ratio(end, day, 10, 4); _cL2 = Ratio(end, day, 11, 5); _cL3 = Ratio(end, day, 12, 6); _cTotal = Ratio(end, day, 3, 1);
            }
            // Same time of day, seven days back. A missing record leaves the weekly figures at 0.
            RecordEnergiesV12 week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _cL1_weekly = Ratio(end, week, 10, 4); _cL2_weekly = Ratio(end, week, 11, 5); _cL3_weekly = Ratio(end, week, 12, 6); _cTotal_weekly = Ratio(end, week, 3, 1);
            }
        }

        /// <summary>
        /// For example, capacitive +50 against active +1000 gives 5. An unchanged active counter
        /// gives Infinity or NaN.
        /// </summary>
        private static float Ratio(IRecordEnergies e2, IRecordEnergies e1, int reactive, int active)
        {
            return (float)(e2.Values64[reactive] - e1.Values64[reactive]) / (float)(e2.Values64[active] - e1.Values64[active]) * 100f;
        }

        public string ToHtml()
        {
            string name = "";
            if (device == null)
            {
                name = "";
            }
            else
            {
                // One table row. The caller supplies the enclosing table.
                name = name + "<br><tr><td>" + dateTime.ToString("dd / MM / yyyy HH:mm:ss") +"</td><td>"+ Language.getInstance().GetString("Phase_Over_Compensation") + "</td><td>"+Language.getInstance().GetString("Instantaneous") + "</td><td width=234>IL1=" + _cL1.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL2=" +_cL2.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL3=" + _cL3.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "I_total=" + _cTotal.ToString("F4") + "&nbsp; &nbsp;" + "&nbsp;  Bound =" + _cBound  + "    </td><td width=10>&nbsp; &nbsp; &nbsp;</td><td>average_week   [A]</td><td width=234>    IL1=" + _cL1_weekly.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL2=" + _cL2_weekly.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL3=" + _cL3_weekly.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "I_total=" + _cTotal_weekly.ToString("F4") + "&nbsp; &nbsp;" + "&nbsp;  Bound =" + _cBound_weekly + "</td></tr>";
            }
            return name;
        }
    }
}
