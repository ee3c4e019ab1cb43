/*
 * Turns one measurement record into a list of per-phase alarm records. FindAlarms tests each of
 * the three phases against the ten alarm bits enabled in the alarm definition's PhaseAlarms mask,
 * OR-ing every triggered bit into one alarm type, and adds a record only for phases where at least
 * one bit fired. Voltage and current checks use the measurement values, the capacitive and
 * inductive checks compare energy totals over the last seven days from the energies table, and the
 * distortion checks read the harmonics record. Each new record carries the measurement's RecordId
 * and is marked active with a record id of 0.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Norvavan.Tracking
{
    public class RecordPhaseAlarmsEA : IRecordPhaseAlarms
    {
        // RecordId tablodaki record id.
        // PhaseOrder : 1, 2 & 3
        // AlarmType : Over Voltage , Low Voltage , Over Current, Numeric Alarms
        // Monitor values ( measurements ) which invoked the alarms
        // Fields : RecordId - PhaseOrder - AlarmType - MRecordId ( measurement record id ) - Active

        private Int32 _recordId;
        private byte _phaseOrder;
        private Int16 _alarmType;
        private Int32 _mRecordId;/* Measurements record id */
        private byte _active;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public byte PhaseOrder { get { return _phaseOrder; } set { _phaseOrder = value; } }
        public Int16 AlarmType { get { return _alarmType; } set { _alarmType = value; } }
        public int MRecordId { get { return _mRecordId; } set { _mRecordId = value; } }
        public byte Active { get { return _active; } set { _active = value; } }

        /// <summary>
        /// Reads the five columns by position in the field order above; a non-numeric or
        /// out-of-range cell throws.
        /// </summary>
        public RecordPhaseAlarmsEA(DataRow d)
        {
            _recordId = Int32.Parse(d[0].ToString());
            _phaseOrder = byte.Parse(d[1].ToString());
            _alarmType = Int16.Parse(d[2].ToString());
            _mRecordId = Int32.Parse(d[3].ToString());
            _active = byte.Parse(d[4].ToString());
        }
        /// <summary>
        /// Records built here start with RecordId 0; FindAlarms uses this constructor.
        /// </summary>
        public RecordPhaseAlarmsEA(byte d, Int16 e, Int32 i, byte m)
        {
            _phaseOrder = d;
            _alarmType = e;
            _mRecordId = i;
            _active = m;
            _recordId = 0;
        }

        public static List<RecordPhaseAlarmsEA> FindAlarms(RecordMeasurementsEA rMeasurements,RecordAlarmDefinitionEA rAlarmDef,TableEnergiesEA tEnergies, RecordHarmonics2EA rHarmonics)
        {
            List<RecordPhaseAlarmsEA> rAlarms = new List<RecordPhaseAlarmsEA>();
            Int16 alarmType = 0;

            // Both scale factors come from the first two measurement values and are shared by all
            // three phases.
            float vLN = rMeasurements.Values32[0] * 0.1f;
            float I = rMeasurements.Values32[1];

            // 1023 (0x3FF) covers exactly the ten bits tested below, so with none enabled the loop
            // is skipped and the list is empty.
            if ((rAlarmDef.PhaseAlarms & 1023) != 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    alarmType = 0;
                    // if Over Voltage
                    if ((rAlarmDef.PhaseAlarms & 0x01 /*over voltage*/) > 0 && (rMeasurements.Values32[3 + i] * vLN * 0.1) > ((double)rAlarmDef.SetOverVoltage))
                    {
                        // Example: Values32[0] = 2300 gives vLN = 230; a phase value of 11 then
                        // yields 11 * 230 * 0.1 = 253, which sets this bit when SetOverVoltage is
                        // below 253.
                        alarmType |= 1;
                    }

                    //if (low voltage)
                    if ((rAlarmDef.PhaseAlarms & 0x02 /*low voltage*/) > 0 && (rMeasurements.Values32[3 + i] * vLN * 0.1) < ((double)rAlarmDef.SetUnderVoltage))
                    {
                        alarmType |= 2;
                    }
                    if ((rAlarmDef.PhaseAlarms & 0x04 /*over current*/) > 0 && ((rMeasurements.Values32[6 + i] * I * 0.001) > (double)rAlarmDef.SetOverCurrent))
                    {
                        alarmType |= 4;
                    }

                    #region Capacitive

                    if ((rAlarmDef.PhaseAlarms & 0x08 /*capacitive*/) > 0)
                    {
                        RecordEnergiesEA rEnergies2, rEnergies1;
                        double totalReactiveEnergy, totalActiveEnergy, capacitivePercentage;
                        // Gather the latest energy record to my table
                        rEnergies2 = (RecordEnergiesEA)tEnergies.GetLastRecord();
                        // A missing record ends only the capacitive check. Bits already set are
                        // kept and the later checks still run.
                        if (rEnergies2 == null)
                            goto CapacitiveDone;
                        // Energy record on a week ago
                        rEnergies1 = (RecordEnergiesEA)tEnergies.GetRecord2(rEnergies2.Time.AddDays(-7));
                        if (rEnergies1 == null)
                            goto CapacitiveDone;
                        // The totals are differences between the latest record and the one
                        // GetRecord2 returns seven days earlier; indices 11 to 13 and 5 to 7 are
                        // the per-phase slots for i = 0 to 2.
                        totalReactiveEnergy = rEnergies2.Values64[11 + i] - rEnergies1.Values64[11 + i];
                        totalActiveEnergy = rEnergies2.Values64[5 + i] - rEnergies1.Values64[5 + i];
                        // Skips the division when no active energy was counted over the week. The
                        // capacitive check then raises nothing.
                        if (totalActiveEnergy == 0) goto CapacitiveDone;
                        // Example: reactive 30 and active 200 give 15, which sets bit 0x08 only
                        // when SetMaxCapacitiveBound is below 15.
                        capacitivePercentage = (totalReactiveEnergy / totalActiveEnergy) * 100;
                        if (capacitivePercentage > rAlarmDef.SetMaxCapacitiveBound)
                            alarmType |= 0x08;
                    }
                    CapacitiveDone: ;
                    

                    #endregion

                    #region Inductive

                    if ((rAlarmDef.PhaseAlarms & 0x10 /*Inductive*/) > 0)
                    {
                        RecordEnergiesEA rEnergies2, rEnergies1;
                        double totalReactiveEnergy, totalActiveEnergy, inductivePercentage;
                        // Gather the latest energy record to my table
                        rEnergies2 = (RecordEnergiesEA)tEnergies.GetLastRecord();
                        if (rEnergies2 == null)
                            goto InductiveDone;
                        // Energy record on a week ago
                        rEnergies1 = (RecordEnergiesEA)tEnergies.GetRecord2(rEnergies2.Time.AddDays(-7));
                        if (rEnergies1 == null)
                            goto InductiveDone;
                        // Same week comparison as the capacitive block, using indices 8 to 10 for
                        // the reactive total.
                        totalReactiveEnergy = rEnergies2.Values64[8 + i] - rEnergies1.Values64[8 + i];
                        totalActiveEnergy = rEnergies2.Values64[5 + i] - rEnergies1.Values64[5 + i];
                        if (totalActiveEnergy == 0) goto InductiveDone;
                        inductivePercentage = (totalReactiveEnergy / totalActiveEnergy) * 100;
                        if (inductivePercentage > rAlarmDef.SetMaxInductiveBound)
                            alarmType |= 0x10;
                    }
                    InductiveDone: ;
                    #endregion

                    // Tests bit 3 + i of Values32[32] (masks 8, 16 and 32 for phases 1 to 3); this
                    // alarm fires when that bit is clear.
                    if ((rAlarmDef.PhaseAlarms & 0x20) > 0 && ((rMeasurements.Values32[32] & (int)Math.Pow(2, 3 + i)) == 0))
                    {
                        alarmType |= 0x20;
                    }
                    // Harmonics hold 16 values per phase: element 0 is compared with the total
                    // limit and elements 1 to 15 with the single limit; phase 3 voltage uses
                    // indices 32 to 47.
                    if ((rAlarmDef.PhaseAlarms & 0x40 /*Over THDV*/) > 0 && ((double)rHarmonics.Values32[i * 16 + 0] * 0.1) > (double)rAlarmDef.SetOverTHDV)
                    {
                        alarmType |= 0x40;
                    }
                    if ((rAlarmDef.PhaseAlarms & 0x80 /*Over HDV*/) > 0)
                    {
                        for (int l = 1; l <= 15; l++)
                            if (Math.Abs((double)rHarmonics.Values32[i * 16 + l] * 0.1) > (double)rAlarmDef.SetOverHDV)
                            {
                                alarmType |= 0x80;
                                // One harmonic over the limit is enough, so the scan stops there.
                                break;
                            }
                    }
                    // Current harmonics follow the three voltage blocks, so phase 1 starts at
                    // index 48 and phase 3 at 80.
                    if ((rAlarmDef.PhaseAlarms & 0x100 /*Over THDC*/) > 0 && ((double)rHarmonics.Values32[3 * 16 + i * 16 + 0] * 0.1) > (double)rAlarmDef.SetOverTHDC)
                    {
                        alarmType |= 0x100;
                    }
                    if ((rAlarmDef.PhaseAlarms & 0x200 /*Over HDC*/) > 0)
                    {
                        for (int l = 1; l <= 15; l++)
                            if (Math.Abs((double)rHarmonics.Values32[3 * 16 + i * 16 + l] * 0.1) > (double)rAlarmDef.SetOverHDC)
                            {
                                alarmType |= 0x200;
                                break;
                            }
                    }

                    if (alarmType > 0)
                    {
                        // Example: over voltage and over THDV on the second phase give alarm type
                        // 0x41 (65) with PhaseOrder 2.
                        rAlarms.Add(new RecordPhaseAlarmsEA((byte)(i + 1), alarmType, rMeasurements.RecordId, 1));
                    }
                }
            }

            return rAlarms;
        }
    }
}
