/*
 * Stores one timestamped snapshot of 72 integer values. It can come from a database row or from a
 * value array. Compare tells whether another snapshot differs from this one.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    public class RecordSteps1V18 {
        private int _recordId;
        private DateTime _time;
        private int[] _values32;
        public int RecordId {
            get { return _recordId; }
            set { _recordId = value; }
        }
        public DateTime Time {
            get { return _time; }
            set { _time = value; }
        }
        public int[] Values32 {
            get { return _values32; }
            set { _values32 = value; }
        }
        public RecordSteps1V18(DataRow row) {
            // The row layout is id at column 0, time at column 1 and values at columns 2 through
            // 73, so the row needs at least 74 columns. DateTime.Parse reads the text using the
            // current culture.
            _values32 = new int[72];
            _recordId = Int32.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            for (int i = 0; i < 72; ++i) {
                _values32[i] = Int32.Parse(row[i + 2].ToString());
            }
        }
        /// <summary>
        /// values must hold at least 72 entries (eight fixed registers and four per step for 16
        /// steps); only the first 72 are kept. A null array throws.
        /// </summary>
        public RecordSteps1V18(DateTime time, int[] values) {
            if (values == null) throw new NullReferenceException("Array Null");
            // Copies into a fresh array, so later changes to the caller's array do not reach this
            // record. RecordId is left at 0.
            _values32 = new int[72];
            _time = time;
            for (int i = 0; i < 72; ++i) {
                _values32[i] = values[i];
            }
        }
        /// <summary>
        /// Returns true when the records differ, not when they match. A null argument counts as
        /// different. Otherwise it returns true at the first unequal index, for example index 5
        /// holding 10 against 11, and false only if all entries are equal. It loops over this
        /// record's length, so a shorter array in the other record throws IndexOutOfRangeException.
        /// </summary>
        public bool Compare(RecordSteps1V18 record) {
            if (record == null) return true;
            for (int i = 0; i < _values32.Length; ++i) {
                if (_values32[i] != record.Values32[i])
                    return true;
            }
            return false;
        }
    }
}
