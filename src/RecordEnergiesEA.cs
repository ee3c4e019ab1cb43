using System;
using System.Data;
using System.Globalization;

namespace Norvavan.Tracking
{
    /// <summary>
    /// One EA energy reading: 35 counters _A0.._A34 ([0] seconds counter, [1..4] import and
    /// [20..22] export totals) and the four status bytes.
    /// </summary>
    public class RecordEnergiesEA : IRecordEnergies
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
        /// Row of kb_energies or E2EA: id, time, 35 counters (decimal(38, 6) text is accepted),
        /// StatusF1..F3, StatusTotal.
        /// </summary>
        public RecordEnergiesEA(DataRow row)
        {
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            _values64 = new long[35];
            for (int i = 0; i < 35; i++)
                _values64[i] = (long)decimal.Parse(row[i + 2].ToString(), NumberStyles.Float);
            _statusF1 = byte.Parse(row[37].ToString());
            _statusF2 = byte.Parse(row[38].ToString());
            _statusF3 = byte.Parse(row[39].ToString());
            _statusTotal = byte.Parse(row[40].ToString());
        }

        /// <summary>
        /// Builds the reading from the registers of the device, two per counter, high word first; a
        /// failed read (null) throws. The EA gives no status, so every status is Energy.
        /// </summary>
        public RecordEnergiesEA(DateTime time, int[] data)
        {
            _time = time;
            _values64 = new long[35];
            for (int i = 0; i < 35; i++)
                _values64[i] = ((long)(data[2 * i] & 0xFFFF) << 16) | (long)(data[2 * i + 1] & 0xFFFF);
            _statusF1 = _statusF2 = _statusF3 = _statusTotal = (byte)EnergiesStatus.State.Energy;
        }

        /// <summary>
        /// Turns the raw counters into running totals that survive device restarts, using the last
        /// raw reading kept in tableLast and the last stored record. A seconds counter (slot 0) lower
        /// than the last one means a restart, and the whole reading counts as new energy. Returns
        /// true when the record should be stored: the energies changed, or the table is empty.
        /// </summary>
        public bool SetEnergies(TableEnergiesEA table, TableLastEnergiesEA tableLast)
        {
            RecordEnergiesEA old = (RecordEnergiesEA)table.GetLastRecord();
            RecordLastEnergiesEA last = tableLast.GetRecord();
            bool changed = false;

            if (last == null)
            {
                // First reading: it becomes the baseline and is stored as it is only into an empty
                // table.
                last = new RecordLastEnergiesEA(_values64);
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
