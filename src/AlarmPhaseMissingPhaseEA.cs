/*
 * Builds a one-line HTML alarm entry saying that a phase is missing, stamped with the time of the
 * measurement record the alarm points to. The constructor resolves the device, phase order and
 * time once, and ToHtml only formats these stored values.
 */
using System;

namespace Norvavan.Tracking
{
    public class AlarmPhaseMissingPhaseEA : IAlarm
    {
        private DeviceEA _device;
        DateTime _dateTime;
        Int32 _phaseOrder;

        public AlarmPhaseMissingPhaseEA(IDevice device, RecordPhaseAlarmsEA recordPhaseAlarms)
        {
            // The current time is the fallback stamp. It is kept when the device is not a DeviceEA
            // or its measurement record cannot be found.
            _dateTime = DateTime.Now;
            _device = device as DeviceEA;
            if (_device == null)
                return;
            this._phaseOrder = recordPhaseAlarms.PhaseOrder;
            RecordMeasurementsEA measuremntsRecord = ((DatabaseDeviceEA)_device.DbDevice).tableMeasuremnets.GetRecord(recordPhaseAlarms.MRecordId);
            if (measuremntsRecord == null)
                return;
            _dateTime = measuremntsRecord.Time;
        }
        public string ToHtml()
        {
            String str = "";
            // A device that is not a DeviceEA leaves _device null, so such an alarm renders as an
            // empty string.
            if (_device != null)
            {
                str = str + "* [" + _dateTime.ToString(Constants.DateTimeFormat) + "] "
                    + Language.getInstance().GetString("AlarmPhaseMissing") + " ("
                    + _phaseOrder + ". "
                    + Language.getInstance().GetString("Phase") + ")<br/>";
            }
            else
            {
                str = "";
            }
            return str;
        }
    }
}
