/*
 * Builds an HTML alarm entry for a phase overcurrent event. The constructor resolves the device,
 * reads the latest alarm definition's threshold and the measurement record the event points to,
 * and stores the time, the phase order and three phase currents. ToHtml later joins these with
 * localized labels into one string.
 */
using System;
using System.Linq;
using System.Text;

namespace Norvavan.Tracking
{
    public class AlarmPhaseOverCurrentEA : IAlarm
    {
        private DeviceEA _device;
        private DateTime _dateTime;
        private double _L1A;
        private double _L2A;
        private double _L3A;
        private double _SetA;
        private int _phaseOrder;
        /// <summary>
        /// Phase currents of the measurement that raised the alarm, scaled as RecordPhaseAlarmsEA
        /// compares them, and the alarm definition's SetOverCurrent.
        /// </summary>
        public AlarmPhaseOverCurrentEA(IDevice d, RecordPhaseAlarmsEA e)
        {
            // Falls back to the current time, which is replaced by the measurement's time only
            // when that record is found.
            _dateTime = DateTime.Now;
            _device = d as DeviceEA;
            // A device that is not a DeviceEA leaves every field at its default, and ToHtml then
            // returns an empty string.
            if (_device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceEA db = (DatabaseDeviceEA)_device.DbDevice;
            RecordAlarmDefinitionEA def = db.tableAlarmDefinition.GetLastRecord();
            if (def != null)
                _SetA = def.SetOverCurrent;
            RecordMeasurementsEA m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            // Without the measurement the currents stay 0 and the time stays the construction
            // time.
            if (m == null)
                return;
            _dateTime = m.Time;
            // Each phase reading is multiplied by the factor in Values32[1] and then by 0.001; for
            // example, 1500 and 40 give 60. The cast makes the product computed in double.
            _L1A = (double)m.Values32[6] * m.Values32[1] * 0.001;
            _L2A = (double)m.Values32[7] * m.Values32[1] * 0.001;
            _L3A = (double)m.Values32[8] * m.Values32[1] * 0.001;
        }

        public string ToHtml()
        {
            string empty = "";
            if (_device != null)
            {
                // Text pieces come from a lookup by numeric key. The currents use a format string,
                // while phase order and threshold use default formatting.
                empty = string.Concat(new object[] { empty, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(108754), _dateTime.ToString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47056)), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(108774), Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(108796)), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(109774), _phaseOrder, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(108836), Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(45520)), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(185244), _L1A.ToString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(110308)), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(110318), _L2A.ToString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(110308)), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(110318), _L3A.ToString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(110308)), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(110318), _SetA, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(110418) });
            }
            return empty;
        }
    }
}
