/*
 * Builds, once at construction, the HTML text for a per-phase harmonic alarm. It reads the
 * device's latest alarm definition for the set rate and takes the timestamp of the measurement the
 * alarm refers to. It then looks up the harmonics record for that time and keeps the harmonic with
 * the largest magnitude in this phase's block. ToHtml only returns this cached text, so later
 * database changes don't alter it.
 */
using System;

namespace Norvavan.Tracking
{
    public class AlarmPhaseOverHDCEA : IAlarm
    {
        private DeviceEA _device;
        private DateTime _dateTime;
        private int _phaseOrder;
        private string _harmonicOrder;
        private double _maxHarmonicRate;
        private int _setRate;
        private string _html;

        /// <summary>
        /// The largest single harmonic (orders 2 to 16) of this phase's current in the second harmonics record
        /// read with the measurement (tenths of a percent), against the alarm definition's SetOverHDC.
        /// </summary>
        public AlarmPhaseOverHDCEA(IDevice d, RecordPhaseAlarmsEA e)
        {
            // Stays the current time when the measurement record is missing, and the harmonics
            // lookup then uses this time.
            _dateTime = DateTime.Now;
            _device = d as DeviceEA;
            if (_device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceEA db = (DatabaseDeviceEA)_device.DbDevice;
            RecordAlarmDefinitionEA def = db.tableAlarmDefinition.GetLastRecord();
            if (def != null)
                _setRate = def.SetOverHDC;
            RecordMeasurementsEA m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m != null)
                _dateTime = m.Time;
            RecordHarmonics2EA h = db.tableHarmonics2.GetRecord(_dateTime);
            // Phase blocks of 16 values follow three leading blocks, so phase 1 starts at 48,
            // phase 2 at 64 and phase 3 at 80. Offsets 1 to 15 hold harmonic orders 2 to 16.
            int block = 3 * 16 + (_phaseOrder - 1) * 16;
            _html = "";
            if (h == null)
                return;
            for (int l = 1; l <= 15; l++)
            {
                // The first order is always taken, and a later one replaces it only when strictly
                // larger in magnitude, so ties keep the lower order. Example: tenths 30, 45, -45
                // give order 3 at 4.5.
                if (_harmonicOrder != null && Math.Abs(h.Values32[block + l] * 0.1) <= Math.Abs(_maxHarmonicRate))
                    continue;
                _harmonicOrder = (l + 1).ToString();
                _maxHarmonicRate = h.Values32[block + l] * 0.1;
            }
            _html = getHtml();
        }

        private String getHtml()
        {
            String output = "";
            if (_device == null)
                return "";

            output = 
            output + "<BR>" + _dateTime.ToString("yyyy.MM.dd HH:mm:ss") + "<BR>" +
            Language.getInstance().GetString("PHESINIZ") + ";" + _phaseOrder + ") " +
            Language.getInstance().GetString("HARMONIK_YUZDESI") + "<BR>" +
            Language.getInstance().GetString("HARMONIK_TIP_ALARMI") + "<BR>" +
            Language.getInstance().GetString("HARMONIK_DERECESI") + ": " + _harmonicOrder + "<BR>" +
            _maxHarmonicRate.ToString("0.00") + " / " + _setRate + "<BR /><BR />";
            return output;
        }

        /// <summary>
        /// Returns null when the device isn't a DeviceEA, and an empty string when no harmonics
        /// record exists for the time.
        /// </summary>
        public String ToHtml()
        {
            return _html;
        }
        
    }
}
