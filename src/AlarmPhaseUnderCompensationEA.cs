/*
 * Builds the HTML table for an alarm where one phase is under-compensated. The constructor takes
 * the alarm time from the referenced measurement and the bound from the latest alarm definition.
 * It then turns cumulative energy counters into percentages by differencing the record for the
 * alarm time against a start-of-day record and against a record seven days earlier. The weekly
 * figures are therefore a ratio over the whole seven-day span. Every value that cannot be computed
 * stays 0, and ToHtml only formats the stored fields.
 */
using System;

namespace Norvavan.Tracking
{
    public class AlarmPhaseUnderCompensationEA : IAlarm
    {
        private DeviceEA device;
        private DateTime dateTime;
        private float _iL1, _iL2, _iL3, _iTotal, _iBound;
        private float _iL1_weekly, _iL2_weekly, _iL3_weekly, _iTotal_weekly, _iBound_weekly;
        private int _phaseOrder;

        /// <summary>
        /// Inductive energy in percent of active energy, per phase and in total, over the day of
        /// the alarm and over the week before it; the bound is the alarm definition's SetMaxInductiveBound.
        /// </summary>
        public AlarmPhaseUnderCompensationEA(IDevice d, RecordPhaseAlarmsEA e)
        {
            dateTime = DateTime.Now;
            device = d as DeviceEA;
            if (device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceEA db = (DatabaseDeviceEA)device.DbDevice;
            RecordMeasurementsEA m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            RecordAlarmDefinitionEA def = db.tableAlarmDefinition.GetLastRecord();
            if (def != null)
                _iBound = _iBound_weekly = def.SetMaxInductiveBound;
            TableEnergiesEA t = (TableEnergiesEA)db.tableEnergies;
            // Without an end record every percentage stays 0, though the time and the bound are
            // kept.
            IRecordEnergies end = t.GetRecordX(dateTime);
            if (end == null)
                return;
            // The record for midnight of the alarm day is tried first. When GetRecord2 returns
            // null, the first record of that calendar day is used instead.
            RecordEnergiesEA day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                _iL1 = Ratio(end, day, 8, 5); _iL2 = Ratio(end, day, 9, 6); _iL3 = Ratio(end, day, 10, 7); _iTotal = Ratio(end, day, 2, 1);
            }
            // There is no fallback here, so a missing record from seven days earlier leaves all
            // weekly percentages at 0.
            RecordEnergiesEA week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _iL1_weekly = Ratio(end, week, 8, 5); _iL2_weekly = Ratio(end, week, 9, 6); _iL3_weekly = Ratio(end, week, 10, 7); _iTotal_weekly = Ratio(end, week, 2, 1);
            }
        }

        /// <summary>
        /// Divides the change of the counter at index reactive by the change at index active and
        /// returns a percentage. For example, reactive rising from 1000 to 1500 and active from
        /// 10000 to 12000 gives 500 / 2000 * 100 = 25. The division is done in float, so a zero
        /// active change yields Infinity or NaN instead of an exception.
        /// </summary>
        private static float Ratio(IRecordEnergies e2, IRecordEnergies e1, int reactive, int active)
        {
            return (float)(e2.Values64[reactive] - e1.Values64[reactive]) / (float)(e2.Values64[active] - e1.Values64[active]) * 100f;
        }

        /// <summary>
        /// Laid out like AlarmPhaseUnderCompensationV12; empty without a device.
        /// </summary>
        public string ToHtml()
        {
            if (device == null)
                return "";

            // Percentages are printed with two decimals, while the bound uses default float
            // formatting.
            return ""
                + "<table border='1' width='500' style='table-layout:fixed;word-break:break-all'>"
                + "<colgroup><col width='25%' /> <col width='*' /></colgroup>"
                + "<tr><td>" + Language.getInstance().GetString("Time") + ":</td><td>" + dateTime.ToString("yyyy-MM-dd HH:mm:ss")
                + "</td></tr><tr><td>" + Language.getInstance().GetString("Phase") + ":</td><td>" + _phaseOrder
                + "</td></tr><tr><td>" + Language.getInstance().GetString("Alarm") + ":</td><td>" + Language.getInstance().GetString("Phase_Under_Compensation")
                + "</td></tr><tr><td>I1 / I2 / I3 / I / Bound:</td><td>"
                + _iL1.ToString("0.00") + " / " + _iL2.ToString("0.00") + " / " + _iL3.ToString("0.00") + " / " + _iTotal.ToString("0.00") + " / " + _iBound
                + "</td></tr><tr><td>" + Language.getInstance().GetString("average_week") + " I1 / I2 / I3 / I / Bound:</td><td>"
                + _iL1_weekly.ToString("0.00") + " / " + _iL2_weekly.ToString("0.00") + " / " + _iL3_weekly.ToString("0.00") + " / " + _iTotal_weekly.ToString("0.00") + " / " + _iBound_weekly
                + "</td></tr></table>";
        }
    }
}
