/*
 * Builds an alarm report for one phase-alarm record of a V18 device. The constructor reads the
 * measurement time, the latest parameter record and the energy counters from the device's
 * database. From these it stores per-phase and total percentages for the alarm day and for the
 * seven days before it. ToHtml then renders those stored fields as two HTML tables, so it does no
 * database work and returns the same text on every call. Any lookup that finds nothing leaves its
 * fields at zero.
 */
using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class AlarmPhaseUnderCompensationV18 : IAlarm
    {
        #region VARIABLE

        /// <summary>
        /// Null when the constructor received a device that is not a DeviceV18; ToHtml checks this
        /// and then returns an empty string.
        /// </summary>
        private DeviceV18 device;
        /// <summary>
        /// Time the report refers to: the measurement record's time when that record exists,
        /// otherwise the time the object was built.
        /// </summary>
        private DateTime dateTime;

        /// <summary>
        /// Day-period ratios in percent; each stays 0 when no start or end energy record is found
        /// for the day.
        /// </summary>
        private float _iL1;
        private float _iL2;
        private float _iL3;
        private float _iTotal;
        private float _iBound;

        /// <summary>
        /// Same ratios, measured from the record found seven days before dateTime up to the same
        /// end record.
        /// </summary>
        private float _iL1_weekly;
        private float _iL2_weekly;
        private float _iL3_weekly;
        private float _iTotal_weekly;
        private float _iBound_weekly;

        private int _phaseOrder;
        #endregion


        #region METHOD
        /// <summary>
        /// Inductive energy in percent of active energy, per phase and in total, over the day of
        /// the alarm and over the week before it; the bound is the inductive penalty limit
        /// (parameter 3).
        /// </summary>
        public AlarmPhaseUnderCompensationV18(IDevice d, RecordPhaseAlarmsV18 e)
        {
            // Set first so the report still has a time if the device cast fails and the
            // constructor returns early.
            dateTime = DateTime.Now;
            device = d as DeviceV18;
            if (device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceV18 db = (DatabaseDeviceV18)device.DbDevice;
            RecordMeasurementsV18 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                dateTime = m.Time;
            // The bound comes from the most recent parameter record, and both bound fields get the
            // same value. They are set before the energy lookup, so they survive the early return
            // when no end record exists.
            RecordParametersV18 p = db.tableParameters.GetLastRecord();
            if (p != null)
                _iBound = _iBound_weekly = p.Values32[3];
            TableEnergiesV18 t = (TableEnergiesV18)db.tableEnergies;
            // End point of both periods: the energy record matched to the alarm time. Without it
            // no difference can be formed, so every ratio field stays 0.
            IRecordEnergies end = t.GetRecordX(dateTime);
            if (end == null)
                return;
            // Start of the day period: the record for midnight of the alarm day, or else the first
            // record of that calendar day.
            RecordEnergiesV18 day = t.GetRecord2(dateTime.Date) ?? t.GetFirstRecord(dateTime.Year, dateTime.Month, dateTime.Day);
            if (day != null)
            {
                // Index pairs (8,5), (9,6) and (10,7) feed L1, L2 and L3, and the pair (2,1) feeds
                // the total.
                _iL1 = Ratio(end, day, 8, 5); _iL2 = Ratio(end, day, 9, 6); _iL3 = Ratio(end, day, 10, 7); _iTotal = Ratio(end, day, 2, 1);
            }
            // The week start is looked up with the full timestamp minus seven days rather than
            // with a date.
            RecordEnergiesV18 week = t.GetRecord2(dateTime.AddDays(-7));
            if (week != null)
            {
                _iL1_weekly = Ratio(end, week, 8, 5); _iL2_weekly = Ratio(end, week, 9, 6); _iL3_weekly = Ratio(end, week, 10, 7); _iTotal_weekly = Ratio(end, week, 2, 1);
            }
        }

        /// <summary>
        /// Divides the change of the reactive counter by the change of the active counter between
        /// two records, then multiplies by 100. Example: reactive 1200 → 1230 and active 5000 →
        /// 5100 give 30 / 100 × 100 = 30. Each difference is cast to float before dividing. A zero
        /// active change therefore yields infinity, or NaN when both changes are zero, instead of
        /// an exception.
        /// </summary>
        private static float Ratio(IRecordEnergies e2, IRecordEnergies e1, int reactive, int active)
        {
            return (float)(e2.Values64[reactive] - e1.Values64[reactive]) / (float)(e2.Values64[active] - e1.Values64[active]) * 100f;
        }


        public string ToHtml()
        {
            // A restricted run returns null, which differs from the empty string returned when no
            // device was loaded.
            if (RunningFunctionController.IsRestrictExecute(RunningFunctionController.ALARM_PHASE_UNDER_COMP_V18_TO_HTML))
                return null;

            string returnValue = "";

            if (device == null)
                return "";

            // First table: a header row with the report time and localized label on the left and
            // the phase order on the right.
            returnValue += "<div  style='width: 95%;padding-left: 5px; font: 12px Arial;margin-bottom: 15px;'> ";
            returnValue += "<table   style='width: 100%;'> ";
            returnValue += "<tr> ";
            returnValue += "<td  style='background-color: #F7C325; width: 60%;height: 20px' Align='Left'> ";
            returnValue += dateTime.ToString("yyyy-MM-dd HH:mm:ss") + " ";
            returnValue += Language.getInstance().GetString("LB_PHASE_ABNORMAL");
            returnValue += "</td> ";
            returnValue += "<td  style='background-color: #F7C325; width: 40%;height: 20px;padding-right: 5px;' Align='Right'> ";
            returnValue += "" + _phaseOrder + ": ";
            returnValue += "" + Language.getInstance().GetString("LB_TYPE") + ": ";
            returnValue += "</td> ";
            returnValue += "</tr> ";
            returnValue += "</table> ";
            returnValue += "<table   style='width: 100%;'> ";
            returnValue += "<tr> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border-left: 1px solid black;border-top: 1px solid black;border-bottom: 1px solid black'></td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>L1</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>L2</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>L3</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>TOTAL</td> ";
            returnValue += "<td  style='width:15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>Q</td> ";
            returnValue += "</tr> ";
            // Day row: the four ratios with three decimals, then the bound with default float
            // formatting and a percent sign.
            returnValue += "<tr> ";
            returnValue += "<td  style='width: 15%;background-color:#EFEFEF;height: 15px;border-left: 1px solid black;border-right: 1px solid black;border-bottom: 1px solid black'>kVar</td> ";
            returnValue += "<td  style='width: 15%;background-color:#EFEFEF;height: 15px;border-right: 1px solid black;border-bottom: 1px solid black'>" + _iL1.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;background-color:#EFEFEF;height: 15px;border-right: 1px solid black;border-bottom: 1px solid black'>" + _iL2.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;background-color:#EFEFEF;height: 15px;border-right: 1px solid black;border-bottom: 1px solid black'>" + _iL3.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;background-color:#EFEFEF;height: 15px;border-right: 1px solid black;border-bottom: 1px solid black'>" + _iTotal.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width:15%;background-color:#EFEFEF;height: 15px;border-left: 1px solid black;border-right: 1px solid black;border-bottom: 1px solid black'>" + _iBound + "%</td> ";
            returnValue += "</tr> ";
            // Weekly row: same layout, filled from the seven-day fields.
            returnValue += "<tr> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border-left: 1px solid black;border-bottom: 1px solid black'>kVar a.</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>" + _iL1_weekly.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>" + _iL2_weekly.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>" + _iL3_weekly.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>" + _iTotal_weekly.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width:15%;height: 15px;background-color:#EFEFEF;border-left: 1px solid black;border-bottom: 1px solid black;border-right: 1px solid black'>" + _iBound_weekly + "%</td> ";
            returnValue += "</tr> ";
            returnValue += "</table> ";
            returnValue += "</div> ";

            return returnValue;
        }
        #endregion
    }
}
