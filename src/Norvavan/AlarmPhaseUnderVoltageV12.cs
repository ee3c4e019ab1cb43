/*
 * Turns a V12 phase under-voltage alarm into HTML: the constructor reads the low voltage limit
 * from the newest parameter record and all three phase voltages from the measurement the alarm
 * references, and ToHtml lists them under a heading naming the alarmed phase.
 */
using System;
using System.Text;

namespace Norvavan
{
    namespace Tracking
    {
        public class AlarmPhaseUnderVoltageV12 : IAlarm
        {
            private DeviceV12 _device;
            private DateTime  _dateTime;
            private double _L1V;
            private double _L2V;
            private double _L3V;
            private double _SetV;
            private int _phaseOrder;
            /// <summary>
            /// Phase voltages of the measurement that raised the alarm and the low voltage limit
            /// (parameter 11), both in tenths of a volt.
            /// </summary>
            public AlarmPhaseUnderVoltageV12(IDevice d, RecordPhaseAlarmsV12 e)
            {
                _dateTime = DateTime.Now;
                _device = d as DeviceV12;
                if (_device == null)
                    return;
                // The phase number only labels the output; all three voltages are shown
                // regardless.
                _phaseOrder = e.PhaseOrder;
                DatabaseDeviceV12 db = (DatabaseDeviceV12)_device.DbDevice;
                RecordParametersV12 p = db.tableParameters.GetLastRecord();
                if (p != null)
                    _SetV = p.Values32[11] * 0.1;
                RecordMeasurementsV12 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
                // Without the measurement, voltages stay 0 and the time stays at construction
                // time.
                if (m == null)
                    return;
                _dateTime = m.Time;
                _L1V = m.Values32[2] * 0.1;
                _L2V = m.Values32[3] * 0.1;
                _L3V = m.Values32[4] * 0.1;
            }

            public string ToHtml()
            {
                string html = "";
                if (_device == null) return html;

                html = html + "<dd>" + _dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "<br />";
                // These headings are literal strings, not looked up through Language like the
                // phase prefix.
                html = html + Language.getInstance().GetString("电网") 
                    + _phaseOrder + "相电压低于设定值"+"</dd>";
                html = html + "<div><h2>" +"相电压" + "</h2>";
                html = html + _L1V.ToString("F1") +"V   ";
                html = html + _L2V.ToString("F1") + "V   ";
                html = html + _L3V.ToString("F1") + "V" + "</div>";
                html = html + "<div><h2>" + "设定电压" + "</h2>";
                // The limit uses default double formatting, not the F1 used for the voltages.
                html = html + _SetV + "V" + "</div>";

                return html;
            }
        }
    }
}
