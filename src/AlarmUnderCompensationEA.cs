/*
 * Builds the HTML entry for an under-compensation alarm on an EA device. The constructor fixes the
 * alarm time from the referenced measurement record and reads the bound from the newest alarm
 * definition. It then compares the energy record at that time with one from the start of the day
 * and one from seven days earlier, turning each difference into a ratio through Ratio. ToHtml lays
 * the stored values out in two tables, one for the day and one for the week.
 */
using System;
using System.Text;

namespace Norvavan.Tracking
{
    public class AlarmUnderCompensationEA : IAlarm
    {
        private DeviceEA device;
        private DateTime dateTime;
        private float _iL1;
        private float _iL2;
        private float _iL3;
        private float _iTotal;
        private float _iBound;

        private float _iL1_weekly;
        private float _iL2_weekly;
        private float _iL3_weekly;
        private float _iTotal_weekly;
        private float _iBound_weekly;

        /// <summary>
        /// Inductive energy in percent of active energy, per phase and in total, over the day of
        /// the alarm and over the week before it; the bound is the alarm definition's SetMaxInductiveBound.
        /// </summary>
        public AlarmUnderCompensationEA(IDevice d, RecordGlobalAlarmsEA e)
        {
            // The current time is only a fallback and is replaced by the measurement time when
            // that record exists; every energy lookup below keys on whichever value is left.
            dateTime = DateTime.Now;
            device = d as DeviceEA;
            if (device == null)
                return;
            DatabaseDeviceEA db = (DatabaseDeviceEA)device.DbDevice;
            RecordMeasurementsEA m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            RecordAlarmDefinitionEA def = db.tableAlarmDefinition.GetLastRecord();
            if (def != null)
                _iBound = _iBound_weekly = def.SetMaxInductiveBound;
            TableEnergiesEA t = (TableEnergiesEA)db.tableEnergies;
            IRecordEnergies end = t.GetRecordX(dateTime);
            // Without an energy record at the alarm time every ratio stays 0, which ToHtml shows
            // as 0.000.
            if (end == null)
                return;
            // The start-of-day record is looked up first by the date at midnight, and then by the
            // first record of that year, month and day when that finds nothing.
            RecordEnergiesEA day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                _iL1 = Ratio(end, day, 8, 5); _iL2 = Ratio(end, day, 9, 6); _iL3 = Ratio(end, day, 10, 7); _iTotal = Ratio(end, day, 2, 1);
            }
            // The weekly baseline is looked up at the full alarm time minus seven days, not at
            // midnight; when it is absent the weekly ratios stay 0.
            RecordEnergiesEA week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _iL1_weekly = Ratio(end, week, 8, 5); _iL2_weekly = Ratio(end, week, 9, 6); _iL3_weekly = Ratio(end, week, 10, 7); _iTotal_weekly = Ratio(end, week, 2, 1);
            }
        }

        /// <summary>
        /// Divides the growth of the reactive counter by the growth of the active counter between
        /// two energy records, as a percentage. For example, reactive 1500 to 1800 and active 10000
        /// to 12000 give 300 / 2000 * 100 = 15. Each difference is taken before the cast to float,
        /// so an active growth of 0 yields Infinity, or NaN when the reactive growth is also 0.
        /// </summary>
        private static float Ratio(IRecordEnergies e2, IRecordEnergies e1, int reactive, int active)
        {
            return (float)(e2.Values64[reactive] - e1.Values64[reactive]) / (float)(e2.Values64[active] - e1.Values64[active]) * 100f;
        }

        public string ToHtml()
        {
            // When flag_5000 is set, or the device was not a DeviceEA, nothing is rendered.
            if (InternalSwitch.flag_5000) return "";

            string retString = "";
            if (device == null) { return ""; }

            // The ratios are printed with three decimals, while the two bound values use default
            // float formatting.
            retString = retString +
                "Date/Time: " + dateTime.ToString(StringConstants.DATE_TIME_MILLISEC) + "<br>" +
                Language.getInstance().GetString("[[[ALARM]]]") + "<br>" +
                Language.getInstance().GetString("[[[ALARM]]]COMPENSATE_UNDER") +
                "<table border='1' cellpadding='3' cellspacing='0'> <tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td> [[[CURRENT_IN_PROCESSING]]] Phase 1 :</td><td align=\"center\">" + _iL1.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_PROCESSING]]] Phase 2 :</td><td align=\"center\">" + _iL2.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_PROCESSING]]] Phase 3 :</td><td align=\"center\">" + _iL3.ToString("F3") + " A" + "</td>" + "</tr> " +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td> [[[CURRENT_IN_PROCESSING]]] Total :[[[CURRENT_IN_PROCESSING]]]</td><td align=\"center\">" + _iTotal.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td> Boundary current</td><td align=\"center\">" + _iBound + " A" + "</td>" + "</tr>" +
                "</table>" +
                "Current in last week: " + "<br>" +
                "<table border='1' cellpadding='3' cellspacing='0'> <tr align='center' bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_7_DAYS_BACK]]] Phase 1 :</td><td align=\"center\">" + _iL1_weekly.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_7_DAYS_BACK]]] Phase 2 :</td><td align=\"center\">" + _iL2_weekly.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_7_DAYS_BACK]]] Phase 3 :</td><td align=\"center\">" + _iL3_weekly.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td>[[[CURRENT_IN_7_DAYS_BACK]]] Total :</td><td align=\"center\">" + _iTotal_weekly.ToString("F3") + " A" + "</td>" + "</tr>" +
                "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                "<td> Boundary current :</td><td align=\"center\">" + _iBound_weekly + " A" + "</td>" + "</tr>" +
                "</table>";
            return retString;

        }
    }
}
