/*
 * Builds the HTML entry for a V18 phase alarm tied to harmonic events of type 8. The constructor
 * scans the device's active harmonic-event records and keeps the one for the alarm's phase with
 * the largest magnitude, setting _succes once any event matches; ToHtml builds the markup on each
 * call and returns an empty string when nothing matched or the device isn't a DeviceV18.
 */
using System;
using System.Text;

namespace Norvavan
{
    namespace Tracking
    {
        public class AlarmPhaseOverTHDCV18 : IAlarm
        {
            private DeviceV18 _device;
            private DateTime _dateTime;
            private int _phaseOrder;
            private string _harmonicOrder;
            private double _maxHarmonicRate;
            private int _setRate;
            private bool _succes;
          
            /// <summary>
            /// The strongest active harmonic event of this phase for alarm bit 8 (HARMONIC_EVENTS, value in
            /// tenths of a percent, order 1 = THD) and its alarm boundary.
            /// </summary>
            public AlarmPhaseOverTHDCV18(IDevice d, RecordPhaseAlarmsV18 e)
            {
                _dateTime = DateTime.Now;
                _device = d as DeviceV18;
                if (_device == null)
                    return;
                _phaseOrder = e.PhaseOrder;
                System.Collections.Generic.List<RecordHarmonicEvents> events = ((DatabaseDeviceV18)_device.DbDevice).tableHarmonicEvents.GetActiveRecords();
                if (events != null)
                {
                    foreach (RecordHarmonicEvents h in events)
                    {
                        if (h.PhaseOrder != _phaseOrder || h.DataType != 8)
                            continue;
                        // Ties keep the earlier event; e.g. values 40, -45, 45 scale to 4.0, -4.5,
                        // 4.5 and -4.5 stays, since 4.5 is not strictly larger.
                        if (_succes && Math.Abs(h.HarmonicValue * 0.1) <= Math.Abs(_maxHarmonicRate))
                            continue;
                        _dateTime = h.Time;
                        _harmonicOrder = h.HarmonicOrder.ToString();
                        // The sign is kept, so a negative value prints as a negative rate.
                        _maxHarmonicRate = h.HarmonicValue * 0.1;
                        _setRate = h.AlarmBoundary;
                        _succes = true;
                    }
                }
            }

            public string ToHtml()
            {

                string html = "";
                if (_device == null ||!_succes) return html;


                html = html + "<dd>" + _dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "<br />";
                html = html + Language.getInstance().GetString("电网") + _phaseOrder + Language.getInstance().GetString("相总谐波畸变率超限");
                html = html + "</dd>";

                html = html +"<div><h2>" + Language.getInstance().GetString("损失最严重谐波") +"</h2>";
                html = html + _harmonicOrder + "   ";
                // F1 prints one decimal, so a stored 57 shows as 5.7%, followed by the boundary
                // unscaled.
                html = html +  _maxHarmonicRate.ToString("F1")+"%"+"/"+_setRate+"%"+ "</div>";

                return html;
            }
        }
    }
}
