/*
 * Turns the bit-field alarm codes of global and phase alarm records into lists of alarm objects.
 * The two interface-typed entry points check the record's concrete type (V12, V18 or EA) and
 * forward it to the matching overload. That overload walks a fixed range of bits in AlarmType and
 * creates one alarm for each set bit that has a branch. Every alarm created gets the device
 * supplied to the constructor, together with the record itself.
 */
using System;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    public class AlarmFinder
    {
        /// <summary>
        /// Device passed unchanged into every alarm this finder creates, so the finder should be
        /// built with the device the records came from.
        /// </summary>
        private IDevice device;
        public AlarmFinder(IDevice d)
        {
            this.device = d;
        }
        /// <summary>
        /// Returns null both for a null record and for a record of any other type, so a caller
        /// cannot tell those cases apart from the result; a recognised record with no handled bit
        /// set gives an empty list instead.
        /// </summary>
        public List<IAlarm> FindAlarms(IRecordGlobalAlarms d)
        {
            if (d is RecordGlobalAlarmsV12)
            {
                // The as-cast gives the argument the concrete static type, so overload resolution
                // picks the V12 method rather than calling this interface overload again.
                return this.FindAlarms(d as RecordGlobalAlarmsV12);
            }
            else if (d is RecordGlobalAlarmsV18)
            {
                return this.FindAlarms(d as RecordGlobalAlarmsV18);
            }
            else if (d is RecordGlobalAlarmsEA)
            {
                return this.FindAlarms(d as RecordGlobalAlarmsEA);
            }
            return null;
        }
        public List<IAlarm> FindAlarms(RecordGlobalAlarmsV12 d)
        {
            List<IAlarm> Alarms;
            Int32 i;
            if (d != null)
            {
                Alarms = new List<IAlarm>();
                // Bits 0 to 7 are tested in ascending order, so the list follows bit order; bits
                // 0, 1, 2 and 6 have no branch and add nothing. Example: AlarmType 0x28 sets bits
                // 3 and 5 and yields an over-compensation alarm, then a system-error alarm.
                for (i = 0; i <= 7; i++)
                {
                    // The mask is 2^i computed as a double and cast to Int16; for i = 3 it is 8,
                    // so the test is true when bit 3 of AlarmType is set.
                    if ((d.AlarmType & (Int16)Math.Pow(2, i)) != 0)
                        if (i == 3) Alarms.Add(new AlarmOverCompensationV12(device, d));
                        else if (i == 4) Alarms.Add(new AlarmUnderCompensationV12(device, d));
                        else if (i == 5) Alarms.Add(new AlarmSystemErrorV12(device, d));
                        else if (i == 7) Alarms.Add(new AlarmOverHeatV12(device, d));
                }
                // A non-null record always gets a list, even an empty one, so null from these
                // overloads means only that the record itself was null.
                return Alarms;
            }
            return null;
        }
        public List<IAlarm> FindAlarms(RecordGlobalAlarmsV18 d)
        {
            List<IAlarm> Alarms;
            Int32 i;
            if (d != null)
            {
                Alarms = new List<IAlarm>();
                // Bits 0 to 10 are examined here, each with its own branch.
                for (i = 0; i <= 10; i++)
                {
                    // The largest mask here is 2^10 = 1024, which fits in Int16 without loss.
                    if ((d.AlarmType & (Int16)Math.Pow(2, i)) != 0)
                        if (i == 0 || i == 1 || i == 2) Alarms.Add(new AlarmMissingConnectorV18(device, d, i));
                        else if (i == 3) Alarms.Add(new AlarmOverCompensationV18(device, d));
                        else if (i == 4) Alarms.Add(new AlarmUnderCompensationV18(device, d));
                        else if (i == 5) Alarms.Add(new AlarmSystemErrorV18(device, d));
                        else if (i == 6) Alarms.Add(new AlarmOverHeatV18(device, d));
                        else if (i == 7) Alarms.Add(new AlarmGlobalPhaseVoltageConnectionErrorV18(device, d));
                        else if (i == 8) Alarms.Add(new AlarmChangeStepWarningV18(device,d));
                        else if (i == 9) Alarms.Add(new AlarmZeroStepWarningV18(device, d));
                        else if (i == 10) Alarms.Add(new AlarmProtectedModbusEnteranceErrorV18(device, d));
                }
                return Alarms;
            }
            return null;
        }
        public List<IAlarm> FindAlarms(RecordGlobalAlarmsEA d)
        {
            List<IAlarm> Alarms;
            Int32 i;
            if (d != null)
            {
                Alarms = new List<IAlarm>();
                // Only the three lowest bits are examined; any higher bit of AlarmType is ignored
                // for EA records.
                for (i = 0; i <= 2; i++)
                {
                    if ((d.AlarmType & (Int16)Math.Pow(2, i)) != 0)
                        if (i == 0) Alarms.Add(new AlarmOverCompensationEA(device, d));
                        else if (i == 1) Alarms.Add(new AlarmUnderCompensationEA(device, d));
                        else if (i == 2) Alarms.Add(new AlarmVoltageConnectionErrorEA(device, d));
                }
                return Alarms;
            }
            return null;
        }
        /// <summary>
        /// Dispatches phase records the same way as the global overload does, returning null for a
        /// null or unrecognised record.
        /// </summary>
        public List<IAlarm> FindAlarms(IRecordPhaseAlarms d)
        {
            if (d is RecordPhaseAlarmsV12)
            {
                return this.FindAlarms(d as RecordPhaseAlarmsV12);
            } 
            else if (d is RecordPhaseAlarmsV18)
            {
                return this.FindAlarms(d as RecordPhaseAlarmsV18);
            }
            else if(d is RecordPhaseAlarmsEA)
            {
                return this.FindAlarms(d as RecordPhaseAlarmsEA);
            }
            return null;
        }
        public List<IAlarm> FindAlarms(RecordPhaseAlarmsV12 d)
        {
            List<IAlarm> Alarms;
            Int32 i;
            if (d != null)
            {
                Alarms = new List<IAlarm>();
                // Bits 5 and 7 have no branch in this loop, so they never produce an alarm.
                for (i = 0; i <= 7; i++)
                {
                    if ((d.AlarmType & (Int16)Math.Pow(2, i)) != 0)
                        if (i == 0) Alarms.Add(new AlarmPhaseOverVoltageV12(device, d));
                        else if (i == 1) Alarms.Add(new AlarmPhaseUnderVoltageV12(device, d));
                        else if (i == 2) Alarms.Add(new AlarmPhaseOverCurrentV12(device, d));
                        else if (i == 3) Alarms.Add(new AlarmPhaseOverCompensationV12(device, d));
                        else if (i == 4) Alarms.Add(new AlarmPhaseUnderCompensationV12(device, d));
                        else if (i == 6) Alarms.Add(new AlarmPhaseMissingPhaseV12(device, d));
                }
                return Alarms;
            }
            return null;
        }
        public List<IAlarm> FindAlarms(RecordPhaseAlarmsV18 d)
        {
            List<IAlarm> Alarms;
            Int32 i;
            if (d != null)
            {
                Alarms = new List<IAlarm>();
                // Each of bits 0 to 9 maps to one phase alarm class.
                for (i = 0; i <= 10; i++)
                {
                    if ((d.AlarmType & (Int16)Math.Pow(2, i)) != 0)
                        if (i == 0) Alarms.Add(new AlarmPhaseOverVoltageV18(device, d));
                        else if (i == 1) Alarms.Add(new AlarmPhaseUnderVoltageV18(device, d));
                        else if (i == 2) Alarms.Add(new AlarmPhaseOverCurrentV18(device, d));
                        else if (i == 3) Alarms.Add(new AlarmPhaseOverCompensationV18(device, d));
                        else if (i == 4) Alarms.Add(new AlarmPhaseUnderCompensationV18(device, d));
                        else if (i == 5) Alarms.Add(new AlarmPhaseMissingPhaseV18(device, d));
                        else if (i == 6) Alarms.Add(new AlarmPhaseOverTHDVV18(device, d));
                        else if (i == 7) Alarms.Add(new AlarmPhaseOverHDVV18(device, d));
                        else if (i == 8) Alarms.Add(new AlarmPhaseOverTHDCV18(device, d));
                        else if (i == 9) Alarms.Add(new AlarmPhaseOverHDCV18(device, d));
                }
                return Alarms;
            }
            return null;
        }
        public List<IAlarm> FindAlarms(RecordPhaseAlarmsEA d)
        {
            List<IAlarm> Alarms;
            Int32 i;
            if (d != null)
            {
                Alarms = new List<IAlarm>();
                // Strict bound, so bits 0 to 9 are tested; for example AlarmType 3 (bits 0 and 1)
                // yields an over-voltage alarm followed by an under-voltage alarm.
                for (i = 0; i < 10; i++)
                {
                    if ((d.AlarmType & (Int16)Math.Pow(2, i)) != 0)
                        if (i == 0) Alarms.Add(new AlarmPhaseOverVoltageEA(device, d));
                        else if (i == 1) Alarms.Add(new AlarmPhaseUnderVoltageEA(device, d));
                        else if (i == 2) Alarms.Add(new AlarmPhaseOverCurrentEA(device, d));
                        else if (i == 3) Alarms.Add(new AlarmPhaseOverCompensationEA(device, d));
                        else if (i == 4) Alarms.Add(new AlarmPhaseUnderCompensationEA(device, d));
                        else if (i == 5) Alarms.Add(new AlarmPhaseMissingPhaseEA(device, d));
                        else if (i == 6) Alarms.Add(new AlarmPhaseOverTHDVEA(device, d));
                        else if (i == 7) Alarms.Add(new AlarmPhaseOverHDVEA(device, d));
                        else if (i == 8) Alarms.Add(new AlarmPhaseOverTHDCEA(device, d));
                        else if (i == 9) Alarms.Add(new AlarmPhaseOverHDCEA(device, d));
                }
                return Alarms;
            }
            return null;
        }
    }
}
