using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Global under-compensation (bit 4) alarm of a V12 device, laid out like AlarmUnderCompensationV18.
    /// </summary>
    public class AlarmUnderCompensationV12 : IAlarm
    {
        /// <summary>
        /// Stays null for any device that is not a DeviceV12, and ToHtml then returns "".
        /// </summary>
        DeviceV12 device;
        DateTime dateTime;
        float _iL1, _iL2, _iL3, _iTotal, _iBound;
        float _iL1_weekly, _iL2_weekly, _iL3_weekly, _iTotal_weekly, _iBound_weekly;

        /// <summary>
        /// Inductive energy against active energy, per phase and in total, over the day of the alarm
        /// and over the week before it, in percent; the bound is the minimum limit
        /// moved by the distance of the base (parameter 0) from 75, as RecordGlobalAlarmsV12 takes it.
        /// </summary>
        public AlarmUnderCompensationV12(IDevice d, RecordGlobalAlarmsV12 e)
        {
            dateTime = DateTime.Now;
            device = d as DeviceV12;
            if (device == null)
                return;
            // The measurement time is read first, since the energy lookups are keyed on it. A
            // missing record leaves the current time.
            DatabaseDeviceV12 db = (DatabaseDeviceV12)device.DbDevice;
            RecordMeasurementsV12 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            RecordParametersV12 p = db.tableParameters.GetLastRecord();
            // Minimum limit (parameter 1) raised by how far parameter 0 lies below 75. For
            // example, 20 with base 70 gives 20 + 5 = 25. It stays 0 without a parameters record.
            if (p != null)
                _iBound = _iBound_weekly = (p.Values32[1] + (75f - p.Values32[0]));
            TableEnergiesV12 t = (TableEnergiesV12)db.tableEnergies;
            IRecordEnergies end = t.GetRecordX(dateTime);
            // With no energy record at the alarm time, all percentages stay 0.
            if (end == null)
                return;
            // Midnight record, else the first record of that calendar day.
            RecordEnergiesV12 day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                // Inductive counters 7..9 against active 4..6 per phase; the total uses 2 against
                // 1.
                _iL1 = Ratio(end, day, 7, 4); _iL2 = Ratio(end, day, 8, 5); _iL3 = Ratio(end, day, 9, 6); _iTotal = Ratio(end, day, 2, 1);
            }
            // Exactly seven days back, at the same time of day. A missing record leaves the weekly
            // figures at 0.
            RecordEnergiesV12 week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _iL1_weekly = Ratio(end, week, 7, 4); _iL2_weekly = Ratio(end, week, 8, 5); _iL3_weekly = Ratio(end, week, 9, 6); _iTotal_weekly = Ratio(end, week, 2, 1);
            }
        }

        /// <summary>
        /// For example, +200 against +800 gives 25. An active delta of 0 gives Infinity or NaN.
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
                name = name + "<br><tr><td>" + dateTime.ToString("dd / MM / yyyy HH:mm:ss") +"</td><td>"+ Language.getInstance().GetString("Phase_Under_Compensation") + "</td><td>"+Language.getInstance().GetString("Instantaneous") + "</td><td width=234>IL1=" + _iL1.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL2=" +_iL2.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL3=" + _iL3.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "I_total=" + _iTotal.ToString("F4") + "&nbsp; &nbsp;" + "&nbsp;  Bound =" + _iBound  + "    </td><td width=10>&nbsp; &nbsp; &nbsp;</td><td>average_week   [A]</td><td width=234>    IL1=" + _iL1_weekly.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL2=" + _iL2_weekly.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL3=" + _iL3_weekly.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "I_total=" + _iTotal_weekly.ToString("F4") + "&nbsp; &nbsp;" + "&nbsp;  Bound =" + _iBound_weekly + "</td></tr>";
            }
            return name;
        }
    }
}
