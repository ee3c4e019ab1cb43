namespace Norvavan.Tracking
{
    /// <summary>
    /// Alarm bits of the EA alarm records (RecordGlobalAlarmsEA and RecordPhaseAlarmsEA AlarmType).
    /// </summary>
    public static class AlarmDefinitions
    {
        /// <summary>
        /// Bits of RecordGlobalAlarmsEA.AlarmType, in bit order (1, 2, 4).
        /// </summary>
        public enum GlobalAlarms
        {
            VoltageUnderBound = 0x01,
            OverCurrent = 0x02,
            OverHarmonic = 0x04
        }

        /// <summary>
        /// Bits of RecordPhaseAlarmsEA.AlarmType as RecordPhaseAlarmsEA.FindAlarms sets them; the
        /// missing-phase bit (0x20) is the active power loss alarm.
        /// </summary>
        public enum PhaseAlarms
        {
            VoltageOverBound = 0x01,
            VoltageUnderBound = 0x02,
            CurrentOverBound = 0x04,
            ActivePowerLossAlarm = 0x20,
            CapOutOfBounds = 0x08,
            InductOutOfBounds = 0x10,
            OverTHDVoltage = 0x40,
            OverHarmonicVoltage = 0x80,
            OverTHDCurrent = 0x100,
            OverHarmonicCurrent = 0x200
        }
    }
}
