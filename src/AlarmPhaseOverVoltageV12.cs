using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Holds the three phase voltages, the set voltage and the phase order for one alarm.
    /// </summary>
    public class AlarmPhaseOverVoltageV12 : IAlarm
    {
        private DeviceV12 _device;
        private DateTime _dateTime;
        private double _L1V, _L2V, _L3V, _SetV;
        private int _phaseOrder;
    }
}
