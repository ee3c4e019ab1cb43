/*
 * Builds the report line for one phase's over-voltage alarm on a V18 device. The constructor reads
 * the newest parameters record for the limit and the measurement that the alarm record points to
 * for the three phase voltages, and ToHtml joins them into one line of text. When the device is
 * not a V18 or a record is missing, the affected values stay zero and the time stays at
 * construction time.
 */
using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Over-voltage alarm of one phase of a V18 device (phase bit 0), laid out like
    /// AlarmPhaseUnderVoltageV18.
    /// </summary>
    public class AlarmPhaseOverVoltageV18 : IAlarm
    {
        private DeviceV18 _device;
        private DateTime _dateTime;
        private double _L1V;
        private double _L2V;
        private double _L3V;
        private double _SetV;
        private int _phaseOrder;

        /// <summary>
        /// Phase voltages of the measurement that raised the alarm (tenths of a volt) and the
        /// over-voltage limit (parameter 14).
        /// </summary>
        public AlarmPhaseOverVoltageV18(IDevice d, RecordPhaseAlarmsV18 e)
        {
            // Construction time is the fallback; it is replaced only when the measurement record
            // is found.
            _dateTime = DateTime.Now;
            _device = d as DeviceV18;
            if (_device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceV18 db = (DatabaseDeviceV18)_device.DbDevice;
            RecordParametersV18 p = db.tableParameters.GetLastRecord();
            // The limit is kept as the raw parameter value without the 0.1 scaling the voltages
            // get, and it stays 0 when there is no parameters record.
            if (p != null)
                _SetV = p.Values32[14];
            RecordMeasurementsV18 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m == null)
                return;
            _dateTime = m.Time;
            // Raw registers are tenths of a volt, e.g. 2305 becomes 230.5, which N2 later prints
            // as 230.50.
            _L1V = m.Values32[2] * 0.1;
            _L2V = m.Values32[3] * 0.1;
            _L3V = m.Values32[4] * 0.1;
        }

        public String ToHtml()
        {
            String xhtml = "";
            if (_device == null)
            {
                return xhtml;
            }

            // Produces space-separated plain text with no tags, and the limit is printed in the
            // default double format rather than N2.
            xhtml = xhtml +
                " " + _dateTime.ToString("G") + "" +
                " " + Language.getInstance().GetString("L_OVER_VOLTAGE") + "" +
                " " + _phaseOrder + "" +
                " " + Language.getInstance().GetString("L_STATUS") + "" +
                " " + _L1V.ToString("N2") + "" +
                " " + _L2V.ToString("N2") + "" +
                " " + _L3V.ToString("N2") + "" +
                " " + _SetV + "";

            return xhtml;
        }
    }
}
