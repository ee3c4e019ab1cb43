/*
 * Summarizes an under-compensation alarm as an HTML table row. The constructor takes the alarm
 * time from the measurement record and the bound from the latest parameter record. It computes
 * percentages from energy counter differences between the record at the alarm time and two earlier
 * records: the start of that day and seven days before. ToHtml only formats the stored values.
 */
using System;
using System.Text;

namespace Norvavan.Tracking
{
    public class AlarmUnderCompensationV18 : IAlarm
    {
        DeviceV18 device ;
        DateTime dateTime;
        float _iL1, _iL2, _iL3, _iTotal, _iBound;
        float _iL1_weekly, _iL2_weekly, _iL3_weekly, _iTotal_weekly, _iBound_weekly;

        /// <summary>
        /// Inductive energy in percent of active energy, per phase and in total, over the day of
        /// the alarm and over the week before it; the bound is the inductive penalty limit
        /// (parameter 3).
        /// </summary>
        public AlarmUnderCompensationV18(IDevice d, RecordGlobalAlarmsV18 e)
        {
            // The time stays at the construction time when the measurement record is missing, and
            // the energy lookups below then use that time.
            dateTime = DateTime.Now;
            device = d as DeviceV18;
            if (device == null)
                return;
            DatabaseDeviceV18 db = (DatabaseDeviceV18)device.DbDevice;
            RecordMeasurementsV18 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            RecordParametersV18 p = db.tableParameters.GetLastRecord();
            if (p != null)
                _iBound = _iBound_weekly = p.Values32[3];
            TableEnergiesV18 t = (TableEnergiesV18)db.tableEnergies;
            IRecordEnergies end = t.GetRecordX(dateTime);
            // Without an end record all percentages stay 0, while any bound already read is kept.
            if (end == null)
                return;
            // Falls back to the first record of that calendar day when no record is found at
            // midnight.
            RecordEnergiesV18 day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                _iL1 = Ratio(end, day, 8, 5); _iL2 = Ratio(end, day, 9, 6); _iL3 = Ratio(end, day, 10, 7); _iTotal = Ratio(end, day, 2, 1);
            }
            // The week is measured from the full alarm time minus seven days, not from midnight.
            RecordEnergiesV18 week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _iL1_weekly = Ratio(end, week, 8, 5); _iL2_weekly = Ratio(end, week, 9, 6); _iL3_weekly = Ratio(end, week, 10, 7); _iTotal_weekly = Ratio(end, week, 2, 1);
            }
        }

        /// <summary>
        /// Gives reactive counter growth as a percentage of active counter growth between the two
        /// records. For example, 300 more reactive and 1000 more active give 30. Zero active growth
        /// yields Infinity or NaN from float division rather than an exception.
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
