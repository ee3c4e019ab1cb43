using System;
using System.Data;
using System.Globalization;

namespace Norvavan.Tracking
{
    /// <summary>
    /// One V12 energy reading: [0] seconds counter, [1..3] total active, inductive and capacitive
    /// energy, [4..6] active, [7..9] inductive and [10..12] capacitive energy per phase.
    /// </summary>
    public class RecordEnergiesV12 : IRecordEnergies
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
        /// Row of the energies table: RecordId, Time, 13 counters, StatusF1..F3, StatusTotal.
        /// </summary>
        public RecordEnergiesV12(DataRow row)
        {
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            _values64 = new long[13];
            for (int i = 0; i < 13; i++)
                _values64[i] = (long)decimal.Parse(row[i + 2].ToString(), NumberStyles.Float);
            _statusF1 = byte.Parse(row[15].ToString());
            _statusF2 = byte.Parse(row[16].ToString());
            _statusF3 = byte.Parse(row[17].ToString());
            _statusTotal = byte.Parse(row[18].ToString());
        }

        /// <summary>
        /// Builds the reading from the registers of the device, two per counter, high word first; a
        /// failed read (null) throws. The limits are those of RecordGlobalAlarmsV12: minimum and
        /// maximum percent moved by the distance of the base from 75. A phase or the total is marked
        /// Warning when its inductive ratio is above the minimum or its capacitive ratio above the
        /// maximum; the total also when the status word carries the energy-ratio bits (8, 16).
        /// </summary>
        public RecordEnergiesV12(DateTime time, int[] data, int minimum, int maximum, int basePercent, int statusWord)
        {
            _time = time;
            _values64 = new long[13];
            for (int i = 0; i < 13; i++)
                _values64[i] = ((long)(data[2 * i] & 0xFFFF) << 16) | (long)(data[2 * i + 1] & 0xFFFF);

            double minimumPF = minimum / 100.0 + (75.0 - basePercent) / 100.0;
            double maximumPF = maximum / 100.0 - (75.0 - basePercent) / 100.0;
            _statusF1 = Status(_values64[4], _values64[7], _values64[10], minimumPF, maximumPF);
            _statusF2 = Status(_values64[5], _values64[8], _values64[11], minimumPF, maximumPF);
            _statusF3 = Status(_values64[6], _values64[9], _values64[12], minimumPF, maximumPF);
            _statusTotal = Status(_values64[1], _values64[2], _values64[3], minimumPF, maximumPF);
            if ((statusWord & 24) != 0)
                _statusTotal = (byte)EnergiesStatus.State.Warning;
        }

        private static byte Status(long active, long inductive, long capacitive, double minimumPF, double maximumPF)
        {
            if (inductive > minimumPF * active || capacitive > maximumPF * active)
                return (byte)EnergiesStatus.State.Warning;
            return (byte)EnergiesStatus.State.Energy;
        }

        /// <summary>
        /// Turns the raw counters into running totals that survive device restarts, using the last
        /// raw reading kept in tableLast and the last stored record. A seconds counter (slot 0) lower
        /// than the last one means a restart, and the whole reading counts as new energy. Returns
        /// true when the record should be stored: the energies changed, or the table is empty.
        /// </summary>
        public bool SetEnergies(ITableEnergies table, TableLastEnergiesV12 tableLast)
        {
            IRecordEnergies old = table.GetLastRecord();
            RecordLastEnergiesV12 last = tableLast.GetRecord();
            bool changed = false;

            if (last == null)
            {
                // First reading: it becomes the baseline and is stored as it is only into an empty
                // table.
                last = new RecordLastEnergiesV12(_values64);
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
