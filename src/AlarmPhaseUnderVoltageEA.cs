/*
 * Collects, at construction, the alarm definition's under-voltage setting and the three phase
 * voltages of the measurement that raised the alarm. ToHtml formats them as HTML on each call.
 * Without a DeviceEA nothing is read and the text is empty.
 */
using System;

namespace Norvavan.Tracking
{
    public class AlarmPhaseUnderVoltageEA : IAlarm
    {
        private DeviceEA _device;
        private DateTime _dateTime;
        private double _L1V;
        private double _L2V;
        private double _L3V;
        private double _SetV;
        private int _phaseOrder;
        /// <summary>
        /// Phase voltages of the measurement that raised the alarm, scaled as RecordPhaseAlarmsEA
        /// compares them, and the alarm definition's SetUnderVoltage.
        /// </summary>
        public AlarmPhaseUnderVoltageEA(IDevice d, RecordPhaseAlarmsEA e)
        {
            _dateTime = DateTime.Now;
            _device = d as DeviceEA;
            if (_device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceEA db = (DatabaseDeviceEA)_device.DbDevice;
            RecordAlarmDefinitionEA def = db.tableAlarmDefinition.GetLastRecord();
            if (def != null)
                _SetV = def.SetUnderVoltage;
            RecordMeasurementsEA m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            // A missing measurement leaves the time at now and all three voltages at zero; a
            // missing definition leaves the set value at zero.
            if (m == null)
                return;
            _dateTime = m.Time;
            // Example: Values32[0] = 2300 gives 230.0, and Values32[3] = 10 then gives L1 = 10 ×
            // 230.0 × 0.1 = 230.0.
            double vLN = m.Values32[0] * 0.1;
            _L1V = m.Values32[3] * vLN * 0.1;
            _L2V = m.Values32[4] * vLN * 0.1;
            _L3V = m.Values32[5] * vLN * 0.1;
        }

        public string ToHtml()
        {
            string output = "";
            if (_device == null)
                return "";

            
            // Voltages and the set value print with two decimals, and the time prints as
            // year.month.day with 24-hour time.
            output = output + "<BR>" + _dateTime.ToString("yyyy.MM.dd HH:mm:ss") + "<BR>" + Language.getInstance().GetString("PHESINIZ") + ";" + _phaseOrder + ") " + Language.getInstance().GetString("GERILIM_EKSIK_SALINIM") + "<BR>" + "L1_" + _L1V.ToString("0.00") + " V" + "  " + "L2_" + _L2V.ToString("0.00") + " V" + "  " +
                           "L3_" + _L3V.ToString("0.00") + " V" + "  " + "Alarm Değeri:" + _SetV.ToString("0.00") + " V" + "<BR /><BR />";

            return output;
        }

    }
}
