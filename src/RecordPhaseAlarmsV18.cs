using System;
using System.Collections.Generic;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// One row of PAV18: the alarm bits of one phase, the measurement they came from and an
    /// Active flag.
    /// </summary>
    public class RecordPhaseAlarmsV18 : IRecordPhaseAlarms
    {
        private int _recordId;
        private byte _phaseOrder;
        private short _alarmType;
        private int _mRecordId;
        private byte _active;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public byte PhaseOrder { get { return _phaseOrder; } set { _phaseOrder = value; } }
        public short AlarmType { get { return _alarmType; } set { _alarmType = value; } }
        public int MRecordId { get { return _mRecordId; } set { _mRecordId = value; } }
        public byte Active { get { return _active; } set { _active = value; } }

        /// <summary>
        /// Columns in PAV18 order: RecordId, PhaseOrder, AlarmType, MRecordId, Active.
        /// </summary>
        public RecordPhaseAlarmsV18(DataRow row)
        {
            _recordId = int.Parse(row[0].ToString());
            _phaseOrder = byte.Parse(row[1].ToString());
            _alarmType = short.Parse(row[2].ToString());
            _mRecordId = int.Parse(row[3].ToString());
            _active = byte.Parse(row[4].ToString());
        }

        public RecordPhaseAlarmsV18(byte phaseOrder, short alarmType, int mRecordId, byte active)
        {
            _phaseOrder = phaseOrder;
            _alarmType = alarmType;
            _mRecordId = mRecordId;
            _active = active;
        }

        /// <summary>
        /// One record per phase whose alarm word (measurement words 20 to 22 for phases 1 to 3)
        /// has a bit enabled by the phase alarm mask of the parameters (word 12), bits 0 to 9, as
        /// RecordGlobalAlarmsV18.FindAlarms does with word 19 and mask word 13.
        /// </summary>
        public static List<RecordPhaseAlarmsV18> FindAlarms(RecordMeasurementsV18 rm, RecordParametersV18 par)
        {
            List<RecordPhaseAlarmsV18> list = new List<RecordPhaseAlarmsV18>();
            for (int i = 0; i < 3; i++)
            {
                short alarm = (short)(rm.Values32[20 + i] & par.Values32[12] & 0x3FF);
                if (alarm != 0)
                    list.Add(new RecordPhaseAlarmsV18((byte)(i + 1), alarm, rm.RecordId, 1));
            }
            return list;
        }
    }
}
