using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Over-compensation alarm of one phase of an EA device (phase bit 3), laid out like
    /// AlarmPhaseUnderCompensationEA with the capacitive figures.
    /// </summary>
    public class AlarmPhaseOverCompensationEA : IAlarm
    {
        private DeviceEA device;
        private DateTime dateTime;
        private float _cL1, _cL2, _cL3, _cTotal, _cBound;
        private float _cL1_weekly, _cL2_weekly, _cL3_weekly, _cTotal_weekly, _cBound_weekly;
        private int _phaseOrder;

        /// <summary>
        /// Capacitive energy in percent of active energy, per phase and in total, over the day of
        /// the alarm and over the week before it; the bound is the alarm definition's SetMaxCapacitiveBound.
        /// </summary>
        public AlarmPhaseOverCompensationEA(IDevice d, RecordPhaseAlarmsEA e)
        {
            dateTime = DateTime.Now;
            device = d as DeviceEA;
            if (device == null)
                return;
            // Taken before any lookup can return early, so the phase is always shown once the
            // device matches.
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceEA db = (DatabaseDeviceEA)device.DbDevice;
            // The alarm time must be set before the energy lookups, which use it. It falls back to
            // the current time.
            RecordMeasurementsEA m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            RecordAlarmDefinitionEA def = db.tableAlarmDefinition.GetLastRecord();
            // The bound comes from the latest definition. It stays 0 when there is none.
            if (def != null)
                _cBound = _cBound_weekly = def.SetMaxCapacitiveBound;
            TableEnergiesEA t = (TableEnergiesEA)db.tableEnergies;
            IRecordEnergies end = t.GetRecordX(dateTime);
            // No energy record at the alarm time leaves all figures at 0.
            if (end == null)
                return;
            // Midnight record, else the first record of that day.
            RecordEnergiesEA day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                // All three phases are computed even though the alarm names one phase.
                _cL1 = Ratio(end, day, 11, 5); _cL2 = Ratio(end, day, 12, 6); _cL3 = Ratio(end, day, 13, 7); _cTotal = Ratio(end, day, 3, 1);
            }
            // Same time of day, seven days back. Without a record, the weekly figures stay 0.
            RecordEnergiesEA week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _cL1_weekly = Ratio(end, week, 11, 5); _cL2_weekly = Ratio(end, week, 12, 6); _cL3_weekly = Ratio(end, week, 13, 7); _cTotal_weekly = Ratio(end, week, 3, 1);
            }
        }

        /// <summary>
        /// For example, +300 against +1200 gives 25. An unchanged active counter gives Infinity or
        /// NaN.
        /// </summary>
        private static float Ratio(IRecordEnergies e2, IRecordEnergies e1, int reactive, int active)
        {
            return (float)(e2.Values64[reactive] - e1.Values64[reactive]) / (float)(e2.Values64[active] - e1.Values64[active]) * 100f;
        }

        public string ToHtml()
        {
            if (device == null)
                return "";

            // A self-contained table, rounded to two decimals.
            return ""
                + "<table border='1' width='500' style='table-layout:fixed;word-break:break-all'>"
                + "<colgroup><col width='25%' /> <col width='*' /></colgroup>"
                + "<tr><td>" + Language.getInstance().GetString("Time") + ":</td><td>" + dateTime.ToString("yyyy-MM-dd HH:mm:ss")
                + "</td></tr><tr><td>" + Language.getInstance().GetString("Phase") + ":</td><td>" + _phaseOrder
                + "</td></tr><tr><td>" + Language.getInstance().GetString("Alarm") + ":</td><td>" + Language.getInstance().GetString("Phase_Over_Compensation")
                + "</td></tr><tr><td>C1 / C2 / C3 / C / Bound:</td><td>"
                + _cL1.ToString("0.00") + " / " + _cL2.ToString("0.00") + " / " + _cL3.ToString("0.00") + " / " + _cTotal.ToString("0.00") + " / " + _cBound
                + "</td></tr><tr><td>" + Language.getInstance().GetString("average_week") + " C1 / C2 / C3 / C / Bound:</td><td>"
                + _cL1_weekly.ToString("0.00") + " / " + _cL2_weekly.ToString("0.00") + " / " + _cL3_weekly.ToString("0.00") + " / " + _cTotal_weekly.ToString("0.00") + " / " + _cBound_weekly
                + "</td></tr></table>";
        }
    }
}
