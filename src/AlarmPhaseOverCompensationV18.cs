/*
 * Builds the HTML report for an over-compensation alarm on a V18 device. The constructor does all
 * the database work once: it reads the triggering measurement's time, the latest limit parameter
 * and energy counters. From these it stores per-phase and total percentages for two windows. Both
 * windows end at the counter record found for the alarm time; one starts at that day and the other
 * seven days earlier. ToHtml only formats the stored fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class AlarmPhaseOverCompensationV18 : IAlarm
    {
        DeviceV18 device;
        DateTime dateTime;

        float _cL1;
        float _cL2;
        float _cL3;
        float _cTotal;
        float _cBound;

        float _cL1_weekly;
        float _cL2_weekly;
        float _cL3_weekly;
        float _cTotal_weekly;
        float _cBound_weekly;

        int _phaseOrder;

        /// <summary>
        /// Capacitive energy in percent of active energy, per phase and in total, over the day of
        /// the alarm and over the week before it; the bound is the capacitive penalty limit
        /// (parameter 4).
        /// </summary>
        public AlarmPhaseOverCompensationV18(IDevice d, RecordPhaseAlarmsV18 e)
        {
            // Stays at the construction time when the measurement record can't be found. For a
            // device that is not a DeviceV18, ToHtml returns an empty string.
            dateTime = DateTime.Now;
            device = d as DeviceV18;
            if (device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceV18 db = (DatabaseDeviceV18)device.DbDevice;
            RecordMeasurementsV18 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            RecordParametersV18 p = db.tableParameters.GetLastRecord();
            if (p != null)
                _cBound = _cBound_weekly = p.Values32[4];
            TableEnergiesV18 t = (TableEnergiesV18)db.tableEnergies;
            IRecordEnergies end = t.GetRecordX(dateTime);
            // Without an end record all percentages stay 0, but the bound is already set, so the
            // report still shows the limit.
            if (end == null)
                return;
            // The day window starts at the record stored for midnight, or else at the first record
            // of that calendar day.
            RecordEnergiesV18 day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                // Phases compare registers 11–13 against 5–7, and the total compares 3 against 1.
                _cL1 = Ratio(end, day, 11, 5); _cL2 = Ratio(end, day, 12, 6); _cL3 = Ratio(end, day, 13, 7); _cTotal = Ratio(end, day, 3, 1);
            }
            RecordEnergiesV18 week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _cL1_weekly = Ratio(end, week, 11, 5); _cL2_weekly = Ratio(end, week, 12, 6); _cL3_weekly = Ratio(end, week, 13, 7); _cTotal_weekly = Ratio(end, week, 3, 1);
            }
        }

        private static float Ratio(IRecordEnergies e2, IRecordEnergies e1, int reactive, int active)
        {
            // Percentage of counter deltas: a delta of 30 over a delta of 1000 gives 3.00. The
            // differences become float before dividing, so an unchanged active counter yields
            // infinity or NaN, not an exception.
            return (float)(e2.Values64[reactive] - e1.Values64[reactive]) / (float)(e2.Values64[active] - e1.Values64[active]) * 100f;
        }

        public string ToHtml()
        {
            string alarms;

            if (device == null)
            {
                alarms = "";
            }
            else
            {
                alarms = ""
                    + "<table border='1' width='500' style='table-layout:fixed;word-break:break-all'>"
                    + "<colgroup><col width='25%' /> <col width='*' /></colgroup>"
                    + "<tr><td>Sunucu Zaman:</td><td>" + dateTime.ToString("yyyy-MM-dd HH:mm:ss")
                    + "</td></tr><tr><td>" + Language.getInstance().GetString("Faz Sırası:") + "</td><td>" + _phaseOrder
                    + "</td></tr><tr><td>Analiz Sebebi:</td><td>" + Language.getInstance().GetString("Aşırı Kompanzasyon")
                    + "</td></tr><tr><td>Gün Sonu C1 / C2 / C3 / ToplamC / Cascept:</td><td>"
                    + _cL1.ToString("0.00") + " / " + _cL2.ToString("0.00") + " / " + _cL3.ToString("0.00") + " / " + _cTotal.ToString("0.00") + " / " + _cBound
                    + "</td></tr><tr><td>Haftalık C1 / C2 / C3 / ToplamC / Cascept:</td><td>"
                    + _cL1_weekly.ToString("0.00") + " / " + _cL2_weekly.ToString("0.00") + " / " + _cL3_weekly.ToString("0.00") + " / " + _cTotal_weekly.ToString("0.00") + " / " + _cBound_weekly
                    + "</td></tr></table>";
            }

            return alarms;
        }
    }
}
