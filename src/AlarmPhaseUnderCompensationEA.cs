using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Holds per-phase current figures and their weekly counterparts for one alarm.
    /// </summary>
    public class AlarmPhaseUnderCompensationEA : IAlarm
    {
        private DeviceEA device;
        private DateTime dateTime;
        private float _iL1, _iL2, _iL3, _iTotal, _iBound;
        private float _iL1_weekly, _iL2_weekly, _iL3_weekly, _iTotal_weekly, _iBound_weekly;
        private int _phaseOrder;

        /// <summary>
        /// Laid out like AlarmPhaseUnderCompensationV12; empty without a device.
        /// </summary>
        public string ToHtml()
        {
            if (device == null)
                return "";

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
