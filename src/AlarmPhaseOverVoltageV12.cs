/*
 * Builds the HTML shown for an alarm where a phase voltage exceeds its limit. The constructor
 * reads the latest parameter record for the limit and the measurement record named by the alarm
 * for the three phase voltages, scaling both from tenths to volts. ToHtml only formats those
 * stored values. If the device is not a DeviceV12, nothing is loaded and ToHtml returns an empty
 * string.
 */
using System;

namespace Norvavan.Tracking
{
    public class AlarmPhaseOverVoltageV12 : IAlarm
    {
        private DeviceV12 _device;
        private DateTime _dateTime;
        private double _L1V, _L2V, _L3V, _SetV;
        private int _phaseOrder;

        /// <summary>
        /// Phase voltages of the measurement that raised the alarm and the high voltage limit
        /// (parameter 10), both in tenths of a volt.
        /// </summary>
        public AlarmPhaseOverVoltageV12(IDevice d, RecordPhaseAlarmsV12 e)
        {
            // The alarm time stays at construction time unless the referenced measurement record
            // is found and supplies its own time.
            _dateTime = DateTime.Now;
            _device = d as DeviceV12;
            if (_device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceV12 db = (DatabaseDeviceV12)_device.DbDevice;
            RecordParametersV12 p = db.tableParameters.GetLastRecord();
            if (p != null)
                _SetV = p.Values32[10] * 0.1;
            RecordMeasurementsV12 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            // With no measurement record the phase voltages stay 0, but the limit may already have
            // been loaded.
            if (m == null)
                return;
            _dateTime = m.Time;
            _L1V = m.Values32[2] * 0.1;
            _L2V = m.Values32[3] * 0.1;
            _L3V = m.Values32[4] * 0.1;
        }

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
            // The limit is printed with default double formatting, not the fixed one decimal used
            // for the phase voltages.
            html = html + _SetV + "V" + "</div>";

            return html;
        }
    }
}
