using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Holds per-phase current figures and their weekly counterparts for one alarm.
    /// </summary>
    public class AlarmPhaseUnderCompensationEA : IAlarm
    {
        private DeviceEA device;
        private DateTime dateTime;
        private float _iL1, _iL2, _iL3, _iTotal, _iBound;
        private float _iL1_weekly, _iL2_weekly, _iL3_weekly, _iTotal_weekly, _iBound_weekly;
        private int _phaseOrder;
    }
}
