using System;
using System.Data;
using System.Globalization;

namespace Norvavan.Tracking
{
    /// <summary>
    /// One V18 energy reading: [0] seconds counter, [1..3] total active, inductive and capacitive
    /// energy, [5..7] active, [8..10] inductive and [11..13] capacitive energy per phase, 17
    /// counters in all.
    /// </summary>
    public class RecordEnergiesV18 : IRecordEnergies
    {
        private int _recordId;
        private DateTime _time;
        private long[] _values64;
        private byte _statusF1;
        private byte _statusF2;
        private byte _statusF3;
        private byte _statusTotal;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public DateTime Time { get { return _time; } set { _time = value; } }
        public long[] Values64 { get { return _values64; } set { _values64 = value; } }
        public byte StatusF1 { get { return _statusF1; } set { _statusF1 = value; } }
        public byte StatusF2 { get { return _statusF2; } set { _statusF2 = value; } }
        public byte StatusF3 { get { return _statusF3; } set { _statusF3 = value; } }
        public byte StatusTotal { get { return _statusTotal; } set { _statusTotal = value; } }

        /// <summary>
        /// Row of [ActivedPower18]: RecordId, Time, 17 counters, StatusF1..F3, StatusTotal.
        /// </summary>
        public RecordEnergiesV18(DataRow row)
        {
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            _values64 = new long[17];
            for (int i = 0; i < 17; i++)
                _values64[i] = (long)decimal.Parse(row[i + 2].ToString(), NumberStyles.Float);
            _statusF1 = byte.Parse(row[19].ToString());
            _statusF2 = byte.Parse(row[20].ToString());
            _statusF3 = byte.Parse(row[21].ToString());
            _statusTotal = byte.Parse(row[22].ToString());
        }

        /// <summary>
        /// Builds the reading from the registers of the device, two per counter, high word first; a
        /// failed read (null) throws. A phase or the total is marked Warning when its inductive or
        /// capacitive energy exceeds the penalty limit (percent of active energy); the total also
        /// when the alarm word reports under- or over-compensation (bits 3 and 4).
        /// </summary>
        public RecordEnergiesV18(DateTime time, int[] data, int inductiveLimit, int capacitiveLimit, int alarmWord)
        {
            _time = time;
            _values64 = new long[17];
            for (int i = 0; i < 17; i++)
                _values64[i] = ((long)(data[2 * i] & 0xFFFF) << 16) | (long)(data[2 * i + 1] & 0xFFFF);

            _statusF1 = Status(_values64[5], _values64[8], _values64[11], inductiveLimit, capacitiveLimit);
            _statusF2 = Status(_values64[6], _values64[9], _values64[12], inductiveLimit, capacitiveLimit);
            _statusF3 = Status(_values64[7], _values64[10], _values64[13], inductiveLimit, capacitiveLimit);
            _statusTotal = Status(_values64[1], _values64[2], _values64[3], inductiveLimit, capacitiveLimit);
            if ((alarmWord & 0x18) != 0)
                _statusTotal = (byte)EnergiesStatus.State.Warning;
        }

        private static byte Status(long active, long inductive, long capacitive, int inductiveLimit, int capacitiveLimit)
        {
            if (inductive * 100 > inductiveLimit * active || capacitive * 100 > capacitiveLimit * active)
                return (byte)EnergiesStatus.State.Warning;
            return (byte)EnergiesStatus.State.Energy;
        }

        /// <summary>
        /// Turns the raw counters into running totals that survive device restarts, using the last
        /// raw reading kept in tableLast and the last stored record. A seconds counter (slot 0) lower
        /// than the last one means a restart, and the whole reading counts as new energy. Returns
        /// true when the record should be stored: the energies changed, or the table is empty.
        /// </summary>
        public bool SetEnergies(TableEnergiesV18 table, TableLastEnergiesV18 tableLast)
        {
            RecordEnergiesV18 old = (RecordEnergiesV18)table.GetLastRecord();
            RecordLastEnergiesV18 last = tableLast.GetRecord();
            bool changed = false;

            if (last == null)
            {
                // First reading: it becomes the baseline and is stored as it is only into an empty
                // table.
                last = new RecordLastEnergiesV18(_values64);
                changed = (old == null);
            }
            else
            {
                bool restarted = _values64[0] < last.Values64[0];
                for (int i = 0; i < _values64.Length; i++)
                {
                    long val = restarted ? _values64[i] : _values64[i] - last.Values64[i];
                    if (i > 0 && val != 0)
                        changed = true;
                    last.Values64[i] = _values64[i];
                    _values64[i] = (old != null ? old.Values64[i] : 0) + val;
                }
                if (old == null)
                    changed = true;
            }

            tableLast.DeleteRecord();
            tableLast.AddRecord(last);
            return changed;
        }
    }
}
