/*
 * Builds the HTML entry for a V18 phase alarm tied to harmonic events of type 9. The constructor
 * scans the device's active harmonic-event records, keeps the one for the alarm's phase with the
 * largest magnitude, and renders the markup at once into _html, which ToHtml returns unchanged. If
 * no event matches, _html is empty; if the device isn't a DeviceV18, the constructor returns
 * before assigning _html, leaving it null.
 */
using System;
using System.Text;

namespace Norvavan
{
    namespace Tracking
    {
        public class AlarmPhaseOverHDCV18 : IAlarm
        {
            private DeviceV18 _device;
            private DateTime _dateTime;
            private int _phaseOrder;
            private string _harmonicOrder;
            private double _maxHarmonicRate;
            private int _setRate;
            private string _html;

            /// <summary>
            /// The strongest active harmonic event of this phase for alarm bit 9 (HARMONIC_EVENTS, value in
            /// tenths of a percent, order 1 = THD) and its alarm boundary.
            /// </summary>
            public AlarmPhaseOverHDCV18(IDevice d, RecordPhaseAlarmsV18 e)
            {
                _dateTime = DateTime.Now;
                _device = d as DeviceV18;
                if (_device == null)
                    return;
                _phaseOrder = e.PhaseOrder;
                bool found = false;
                // Assumes DbDevice is a DatabaseDeviceV18; the explicit cast throws otherwise.
                System.Collections.Generic.List<RecordHarmonicEvents> events = ((DatabaseDeviceV18)_device.DbDevice).tableHarmonicEvents.GetActiveRecords();
                if (events != null)
                {
                    foreach (RecordHarmonicEvents h in events)
                    {
                        if (h.PhaseOrder != _phaseOrder || h.DataType != 9)
                            continue;
                        // Only a strictly larger magnitude replaces the kept event, so ties keep
                        // the earlier one; values 25 then -31 give 2.5 then -3.1, and -3.1 wins,
                        // stored with its sign.
                        if (found && Math.Abs(h.HarmonicValue * 0.1) <= Math.Abs(_maxHarmonicRate))
                            continue;
                        _dateTime = h.Time;
                        _harmonicOrder = h.HarmonicOrder.ToString();
                        _maxHarmonicRate = h.HarmonicValue * 0.1;
                        _setRate = h.AlarmBoundary;
                        found = true;
                    }
                }
                // found guarantees a matched event, so getHtml never renders the zero defaults.
                _html = found ? getHtml() : "";
            }

            /// <summary>
            /// Builds the markup once, in the constructor; ToHtml returns the _html field.
            /// </summary>
            private string getHtml()
            {
                string html = "";
                if (_device == null) return html;
                html = html + "<dd>" + _dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "<br />";
                html = html + Language.getInstance().GetString("电网") + _phaseOrder + Language.getInstance().GetString("相高次谐波畸变率超限");
                html = html + "</dd>";

                html = html + "<div><h2>" + Language.getInstance().GetString("损失最严重谐波") + "</h2>";
                html = html + _harmonicOrder + "   ";
                // One decimal for the rate, e.g. 5.7%/5%; the boundary is printed as stored.
                html = html + _maxHarmonicRate.ToString("F1") + "%" + "/" + _setRate + "%" + "</div>";
                return html;
            }
            public string ToHtml()
            {
                return _html;
            }
        }
    }
}
