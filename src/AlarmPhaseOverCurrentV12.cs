using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Over-current alarm of one phase of a V12 device (phase bit 2), laid out like
    /// AlarmPhaseOverVoltageV12.
    /// </summary>
    public class AlarmPhaseOverCurrentV12 : IAlarm
    {
        private DeviceV12 _device;
        private DateTime _dateTime;
        private double _L1A, _L2A, _L3A, _SetA;
        private int _phaseOrder;

        /// <summary>
        /// Phase currents of the measurement that raised the alarm (raw x factor x 0.001) and the
        /// fixed limit of 8 x factor that RecordPhaseAlarmsV12 applies (raw 8000).
        /// </summary>
        public AlarmPhaseOverCurrentV12(IDevice d, RecordPhaseAlarmsV12 e)
        {
            _dateTime = DateTime.Now;
            _device = d as DeviceV12;
            if (_device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            RecordMeasurementsV12 m = ((DatabaseDeviceV12)_device.DbDevice).tableMeasuremnets.GetRecord(e.MRecordId);
            if (m == null)
                return;
            _dateTime = m.Time;
            _L1A = (double)m.Values32[5] * m.Values32[0] * 0.001;
            _L2A = (double)m.Values32[6] * m.Values32[0] * 0.001;
            _L3A = (double)m.Values32[7] * m.Values32[0] * 0.001;
            _SetA = 8 * m.Values32[0];
        }

        public string ToHtml()
        {
            string html = "";
            if (_device == null) return html;

            html = html + "<dd>" + _dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "<br />";
            html = html + Language.getInstance().GetString("电网")
                + _phaseOrder + Language.getInstance().GetString("相电流高于设定值") + "</dd>";
            html = html + "<div><h2>" + Language.getInstance().GetString("相电流") + "</h2>";
            html = html + _L1A.ToString("F1") + "A   ";
            html = html + _L2A.ToString("F1") + "A   ";
            html = html + _L3A.ToString("F1") + "A" + "</div>";
            html = html + "<div><h2>" + Language.getInstance().GetString("设定电流") + "</h2>";
            html = html + _SetA + "A" + "</div>";

            return html;
        }
    }
}
