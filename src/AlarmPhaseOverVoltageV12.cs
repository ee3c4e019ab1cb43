using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Holds the three phase voltages, the set voltage and the phase order for one alarm.
    /// </summary>
    public class AlarmPhaseOverVoltageV12 : IAlarm
    {
        private DeviceV12 _device;
        private DateTime _dateTime;
        private double _L1V, _L2V, _L3V, _SetV;
        private int _phaseOrder;

        /// <summary>
        /// Laid out like AlarmPhaseUnderVoltageV12; empty without a device.
        /// </summary>
        public string ToHtml()
        {
            string html = "";
            if (_device == null) return html;

            html = html + "<dd>" + _dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "<br />";
            html = html + Language.getInstance().GetString("电网")
                + _phaseOrder + Language.getInstance().GetString("相电压高于设定值") + "</dd>";
            html = html + "<div><h2>" + Language.getInstance().GetString("相电压") + "</h2>";
            html = html + _L1V.ToString("F1") + "V   ";
            html = html + _L2V.ToString("F1") + "V   ";
            html = html + _L3V.ToString("F1") + "V" + "</div>";
            html = html + "<div><h2>" + Language.getInstance().GetString("设定电压") + "</h2>";
            html = html + _SetV + "V" + "</div>";

            return html;
        }
    }
}
