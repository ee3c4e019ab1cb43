using System;
using System.Collections.Generic;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// One row of HARMONIC_EVENTS: a harmonic of one phase that passed its alarm limit.
    /// HarmonicValue is stored in tenths of a percent, AlarmBoundary in percent; HarmonicOrder 1
    /// stands for the THD.
    /// </summary>
    public class RecordHarmonicEvents
    {
        private int _recordId;
        private DateTime _time;
        private int _dataType;
        private int _phaseOrder;
        private int _harmonicOrder;
        private int _alarmBoundary;
        private float _harmonicValue;
        private int _active;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public DateTime Time { get { return _time; } set { _time = value; } }
        public int DataType { get { return _dataType; } set { _dataType = value; } }
        public int PhaseOrder { get { return _phaseOrder; } set { _phaseOrder = value; } }
        public int HarmonicOrder { get { return _harmonicOrder; } set { _harmonicOrder = value; } }
        public int AlarmBoundary { get { return _alarmBoundary; } set { _alarmBoundary = value; } }
        public float HarmonicValue { get { return _harmonicValue; } set { _harmonicValue = value; } }
        public int Active { get { return _active; } set { _active = value; } }

        /// <summary>
        /// Columns in HARMONIC_EVENTS order: ID, TIME, TYPE, PHASE_ORDER, HARMONIC_ORDER, ALARM,
        /// VALUE, ACTIVE.
        /// </summary>
        public RecordHarmonicEvents(DataRow row)
        {
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            _dataType = int.Parse(row[2].ToString());
            _phaseOrder = int.Parse(row[3].ToString());
            _harmonicOrder = int.Parse(row[4].ToString());
            _alarmBoundary = int.Parse(row[5].ToString());
            _harmonicValue = float.Parse(row[6].ToString());
            _active = int.Parse(row[7].ToString());
        }

        public RecordHarmonicEvents(DateTime time, int dataType, int phaseOrder, int harmonicOrder, int alarmBoundary, float harmonicValue, int active)
        {
            _time = time;
            _dataType = dataType;
            _phaseOrder = phaseOrder;
            _harmonicOrder = harmonicOrder;
            _alarmBoundary = alarmBoundary;
            _harmonicValue = harmonicValue;
            _active = active;
        }

        /// <summary>
        /// For each phase, the harmonic alarm bits 6 to 9 (THD-V, HD-V, THD-I, HD-I) of its phase
        /// alarm word, as found by RecordPhaseAlarmsV18.FindAlarms, give events from the second
        /// harmonics block (16 values per voltage phase, then per current phase, value 0 the THD):
        /// the THD itself, or each single harmonic above its limit. The limits are parameter words
        /// 14 to 17 in the same bit order.
        /// </summary>
        public static List<RecordHarmonicEvents> FindAlarms(RecordMeasurementsV18 m, RecordParametersV18 p, RecordHarmonics2V18 h)
        {
            List<RecordHarmonicEvents> list = new List<RecordHarmonicEvents>();
            foreach (RecordPhaseAlarmsV18 phaseAlarm in RecordPhaseAlarmsV18.FindAlarms(m, p))
            {
                int phase = phaseAlarm.PhaseOrder - 1;
                for (int bit = 6; bit <= 9; bit++)
                {
                    if ((phaseAlarm.AlarmType & (1 << bit)) == 0)
                        continue;
                    // Bits 6 and 7 are voltage, 8 and 9 current; even bits are the THD.
                    int block = (bit < 8 ? phase : 3 + phase) * 16;
                    int boundary = p.Values32[14 + bit - 6];
                    if (bit % 2 == 0)
                    {
                        list.Add(new RecordHarmonicEvents(m.Time, bit, phaseAlarm.PhaseOrder, 1, boundary, h.Values32[block], 1));
                        continue;
                    }
                    for (int order = 1; order < 16; order++)
                    {
                        if (Math.Abs(h.Values32[block + order] * 0.1) > boundary)
                            list.Add(new RecordHarmonicEvents(m.Time, bit, phaseAlarm.PhaseOrder, order + 1, boundary, h.Values32[block + order], 1));
                    }
                }
            }
            return list;
        }
    }
}
