/*
 * Builds the HTML report for a harmonic alarm on one phase of a V18 device by scanning the active
 * harmonic event records once, in the constructor. Only events of the alarm's phase with data type
 * 7 count, and of those the one with the largest absolute value wins. Its time, harmonic order,
 * value scaled by 0.1 and alarm boundary are kept. They are rendered at once into a cached string
 * that ToHtml returns unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class AlarmPhaseOverHDVV18 : IAlarm
    {
        private DeviceV18 _device;
        private DateTime _dateTime;
        private int _phaseOrder;
        private string _harmonicOrder;
        private double _maxHarmonicRate;
        private int _setRate;
        private string _html;

        /// <summary>
        /// The strongest active harmonic event of this phase for alarm bit 7 (HARMONIC_EVENTS, value in
        /// tenths of a percent, order 1 = THD) and its alarm boundary.
        /// </summary>
        public AlarmPhaseOverHDVV18(IDevice d, RecordPhaseAlarmsV18 e)
        {
            _dateTime = DateTime.Now;
            _device = d as DeviceV18;
            // Returning here leaves _html null, so ToHtml yields null rather than an empty string
            // for a device that is not a DeviceV18.
            if (_device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            bool found = false;
            System.Collections.Generic.List<RecordHarmonicEvents> events = ((DatabaseDeviceV18)_device.DbDevice).tableHarmonicEvents.GetActiveRecords();
            if (events != null)
            {
                foreach (RecordHarmonicEvents h in events)
                {
                    if (h.PhaseOrder != _phaseOrder || h.DataType != 7)
                        continue;
                    // Ties keep the earlier event because the comparison is <=. For example, 53
                    // and -53 both scale to 5.3, so the second one is skipped.
                    if (found && Math.Abs(h.HarmonicValue * 0.1) <= Math.Abs(_maxHarmonicRate))
                        continue;
                    _dateTime = h.Time;
                    _harmonicOrder = h.HarmonicOrder.ToString();
                    _maxHarmonicRate = h.HarmonicValue * 0.1;
                    _setRate = h.AlarmBoundary;
                    found = true;
                }
            }
            // Empty when no event matched, so nothing is reported instead of a row of zeros.
            _html = found ? getHtml() : "";
        }

        private string getHtml()
        {
            string alarms;

            if (_device == null)
            {
                alarms = "";
            }
            else
            {
                // The last row prints order / value to two decimals / boundary with a percent
                // sign, e.g. 5 / 5.30 / 4%.
                alarms = ""
                    + "<table border='1' width='500' style='table-layout:fixed;word-break:break-all'>"
                    + "<colgroup><col width='25%' /> <col width='*' /></colgroup>"
                    + "<tr><td>Sunucu Zaman:</td><td>" + _dateTime.ToString("yyyy-MM-dd HH:mm:ss")
                    + "</td></tr><tr><td>" + Language.getInstance().GetString("Faz Sırası:") + "</td><td>" + _phaseOrder
                    + "</td></tr><tr><td>Analiz Sebebi:</td><td>" + Language.getInstance().GetString("Harmonik Hatası")
                    + "</td></tr><tr><td>" + Language.getInstance().GetString("Harmonik Derecesi:") + " / " + Language.getInstance().GetString("Maksimum Harmonik Oranı:") + "</td><td>" + _harmonicOrder
                    + " / " + _maxHarmonicRate.ToString("f2") + " / " + _setRate + "%</td></tr>"
                    + "</table>";
            }

            return alarms;
        }

        public string ToHtml()
        {
            return _html;
        }
    }
}
