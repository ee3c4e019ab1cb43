using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Global over-compensation alarm of an EA device (bit 0, capacitive), laid out like
    /// AlarmUnderCompensationEA with the capacitive figures.
    /// </summary>
    public class AlarmOverCompensationEA : IAlarm
    {
        /// <summary>
        /// Stays null when the device is not a DeviceEA. The constructor then stops early, and
        /// ToHtml returns "".
        /// </summary>
        private DeviceEA device;
        private DateTime dateTime;
        private float _cL1;
        private float _cL2;
        private float _cL3;
        private float _cTotal;
        private float _cBound;

        private float _cL1_weekly;
        private float _cL2_weekly;
        private float _cL3_weekly;
        private float _cTotal_weekly;
        private float _cBound_weekly;

        /// <summary>
        /// Capacitive energy in percent of active energy, per phase and in total, over the day of
        /// the alarm and over the week before it; the bound is the alarm definition's SetMaxCapacitiveBound.
        /// </summary>
        public AlarmOverCompensationEA(IDevice d, RecordGlobalAlarmsEA e)
        {
            // Fallback time for a missing measurement record. The energy lookups below are keyed
            // on this value, so they then run at the current time.
            dateTime = DateTime.Now;
            device = d as DeviceEA;
            if (device == null)
                return;
            DatabaseDeviceEA db = (DatabaseDeviceEA)device.DbDevice;
            // The alarm time must be taken from the measurement before the energy records are
            // fetched, since every lookup below uses it.
            RecordMeasurementsEA m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            // The bound comes from the latest alarm definition, not from one in force at the alarm
            // time. It stays 0 when there is no definition.
            RecordAlarmDefinitionEA def = db.tableAlarmDefinition.GetLastRecord();
            if (def != null)
                _cBound = _cBound_weekly = def.SetMaxCapacitiveBound;
            TableEnergiesEA t = (TableEnergiesEA)db.tableEnergies;
            IRecordEnergies end = t.GetRecordX(dateTime);
            // Without an energy record at the alarm time, all percentages stay 0, while the bound
            // is still shown.
            if (end == null)
                return;
            // The start of the day is the record at exactly midnight, or else the first record of
            // that calendar day.
            RecordEnergiesEA day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                // Each pair is a reactive counter and the active counter of the same phase. The
                // total uses counters 3 and 1.
                _cL1 = Ratio(end, day, 11, 5); _cL2 = Ratio(end, day, 12, 6); _cL3 = Ratio(end, day, 13, 7); _cTotal = Ratio(end, day, 3, 1);
            }
            // This is exactly seven days before the alarm, at the same time of day. If no record
            // sits there, the weekly figures stay 0.
            RecordEnergiesEA week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _cL1_weekly = Ratio(end, week, 11, 5); _cL2_weekly = Ratio(end, week, 12, 6); _cL3_weekly = Ratio(end, week, 13, 7); _cTotal_weekly = Ratio(end, week, 3, 1);
            }
        }

        /// <summary>
        /// Growth of one counter in percent of the growth of another. For example, reactive +300
        /// and active +1200 give 25. When the active counter did not move, float division gives
        /// Infinity, or NaN if neither moved, rather than throwing.
        /// </summary>
        private static float Ratio(IRecordEnergies e2, IRecordEnergies e1, int reactive, int active)
        {
            return (float)(e2.Values64[reactive] - e1.Values64[reactive]) / (float)(e2.Values64[active] - e1.Values64[active]) * 100f;
        }

        public string ToHtml()
        {
            // While flag_5000 is set, this alarm contributes no HTML at all.
            if (InternalSwitch.flag_5000) return "";

            string retString = "";
            if (device == null) { return ""; }
            // Two tables, the day of the alarm first and then the week before it, each ending with
            // the same bound.
            retString = retString +
                "Date/Time: " + dateTime.ToString(StringConstants.DATE_TIME_MILLISEC) + "<br>" +
                Language.getInstance().GetString("[[[ALARM]]]") + "<br>" +
                Language.getInstance().GetString("[[[ALARM]]]COMPENSATE_OVER") +
                "<table border='1' cellpadding='3' cellspacing='0'> <tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td> [[[CURRENT_IN_PROCESSING]]] Phase 1 :</td><td align=\"center\">" + _cL1.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_PROCESSING]]] Phase 2 :</td><td align=\"center\">" + _cL2.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_PROCESSING]]] Phase 3 :</td><td align=\"center\">" + _cL3.ToString("F3") + " A" + "</td>" + "</tr> " +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td> [[[CURRENT_IN_PROCESSING]]] Total :[[[CURRENT_IN_PROCESSING]]]</td><td align=\"center\">" + _cTotal.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td> Boundary current</td><td align=\"center\">" + _cBound + " A" + "</td>" + "</tr>" +
                "</table>" +
                "Current in last week: " + "<br>" +
                "<table border='1' cellpadding='3' cellspacing='0'> <tr align='center' bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_7_DAYS_BACK]]] Phase 1 :</td><td align=\"center\">" + _cL1_weekly.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_7_DAYS_BACK]]] Phase 2 :</td><td align=\"center\">" + _cL2_weekly.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_7_DAYS_BACK]]] Phase 3 :</td><td align=\"center\">" + _cL3_weekly.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_7_DAYS_BACK]]] Total :</td><td align=\"center\">" + _cTotal_weekly.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td> Boundary current :</td><td align=\"center\">" + _cBound_weekly + " A" + "</td>" + "</tr>" +
                "</table>";
            return retString;

        }
    }
}
