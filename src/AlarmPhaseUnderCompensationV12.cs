/*
 * Builds the HTML report for an under-compensation alarm on a V12 device, doing all database reads
 * in the constructor. It takes the alarm time from the triggering measurement and derives a bound
 * from the latest parameter record. It stores per-phase and total percentages of counter deltas
 * over two windows that end at the record found for the alarm time: one from that day's start, one
 * from seven days earlier. ToHtml only formats these stored fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class AlarmPhaseUnderCompensationV12 : IAlarm
    {
        DeviceV12 device;
        DateTime dateTime;

        float _iL1;
        float _iL2;
        float _iL3;
        float _iTotal;
        float _iBound;

        float _iL1_weekly;
        float _iL2_weekly;
        float _iL3_weekly;
        float _iTotal_weekly;
        float _iBound_weekly;

        int _phaseOrder;

        /// <summary>
        /// Inductive energy against active energy, per phase and in total, over the day of the alarm
        /// and over the week before it, in percent; the bound is the minimum limit
        /// moved by the distance of the base (parameter 0) from 75, as RecordGlobalAlarmsV12 takes it.
        /// </summary>
        public AlarmPhaseUnderCompensationV12(IDevice d, RecordPhaseAlarmsV12 e)
        {
            // Stays at the construction time when no measurement record matches. For a device that
            // is not a DeviceV12, ToHtml returns an empty string.
            dateTime = DateTime.Now;
            device = d as DeviceV12;
            if (device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceV12 db = (DatabaseDeviceV12)device.DbDevice;
            RecordMeasurementsV12 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            RecordParametersV12 p = db.tableParameters.GetLastRecord();
            // Example: parameter 0 = 80 and parameter 1 = 20 give 20 + (75 − 80) = 15. The same
            // bound is shown for both windows.
            if (p != null)
                _iBound = _iBound_weekly = (p.Values32[1] + (75f - p.Values32[0]));
            TableEnergiesV12 t = (TableEnergiesV12)db.tableEnergies;
            IRecordEnergies end = t.GetRecordX(dateTime);
            // Without an end record the percentages stay 0, but the bound computed above still
            // appears in the report.
            if (end == null)
                return;
            // The day window starts at the record stored for midnight, or else at the first record
            // of that calendar day.
            RecordEnergiesV12 day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                // Phases compare registers 7–9 against 4–6, and the total compares 2 against 1.
                _iL1 = Ratio(end, day, 7, 4); _iL2 = Ratio(end, day, 8, 5); _iL3 = Ratio(end, day, 9, 6); _iTotal = Ratio(end, day, 2, 1);
            }
            RecordEnergiesV12 week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _iL1_weekly = Ratio(end, week, 7, 4); _iL2_weekly = Ratio(end, week, 8, 5); _iL3_weekly = Ratio(end, week, 9, 6); _iTotal_weekly = Ratio(end, week, 2, 1);
            }
        }

        private static float Ratio(IRecordEnergies e2, IRecordEnergies e1, int reactive, int active)
        {
            // (Δreactive / Δactive) × 100 in float: deltas of 45 and 1500 give 3.00. A zero active
            // delta gives infinity or NaN rather than an exception.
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
                // Percentages use two decimals, while the bound is printed unformatted, so 15
                // shows as 15.
                alarms = ""
                    + "<table border='1' width='500' style='table-layout:fixed;word-break:break-all'>"
                    + "<colgroup><col width='25%' /> <col width='*' /></colgroup>"
                    + "<tr><td>Sunucu Zaman:</td><td>" + dateTime.ToString("yyyy-MM-dd HH:mm:ss")
                    + "</td></tr><tr><td>" + Language.getInstance().GetString("Faz Sırası:") + "</td><td>" + _phaseOrder
                    + "</td></tr><tr><td>Analiz Sebebi:</td><td>" + Language.getInstance().GetString("Kompanzasyon Yetersiz")
                    + "</td></tr><tr><td>Gün Sonu I1 / I2 / I3 / ToplamI / Cascept:</td><td>"
                    + _iL1.ToString("0.00") + " / " + _iL2.ToString("0.00") + " / " + _iL3.ToString("0.00") + " / " + _iTotal.ToString("0.00") + " / " + _iBound
                    + "</td></tr><tr><td>Haftalık I1 / I2 / I3 / ToplamI / Cascept:</td><td>"
                    + _iL1_weekly.ToString("0.00") + " / " + _iL2_weekly.ToString("0.00") + " / " + _iL3_weekly.ToString("0.00") + " / " + _iTotal_weekly.ToString("0.00") + " / " + _iBound_weekly
                    + "</td></tr></table>";
            }

            return alarms;
        }
    }
}
