/*
 * Holds one reading of 33 instant values with its time and record id. It is built either from a
 * read time and a value array or from a database row laid out as id, time, then the values. Time
 * is fixed once constructed, while RecordId and Values32 can be replaced.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Мгновенные значения
    /// </summary>
    class RecordCurrentValuesM01
    {
        private int _recordId;
        public int RecordId
        {
            get
            {
                return _recordId;
            }
            set
            {
                _recordId = value;
            }
        }
        private DateTime _time;
        public DateTime Time
        {
            get
            {
                return _time;
            }
        }
        private int[] _values32;
        public int[] Values32
        {
            get
            {
                return _values32;
            }
            set
            {
                _values32 = value;
            }
        }

        /// <summary>
        /// Copies the first 33 instant values; a failed read (null) or a shorter array throws.
        /// </summary>
        public RecordCurrentValuesM01(DateTime time, int[] values)
        {
            _time = time;
            // A fresh array is filled element by element, so later changes to the caller's array
            // don't show here.
            _values32 = new int[33];
            for (int i = 0; i < 33; i++)
                _values32[i] = values[i];
        }

        /// <summary>
        /// Row: id, time, then the 33 values.
        /// </summary>
        public RecordCurrentValuesM01(DataRow row)
        {
            // Parse throws on text it cannot read. A NULL column yields an empty string through
            // ToString and throws as well.
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            _values32 = new int[33];
            for (int i = 0; i < 33; i++)
                _values32[i] = int.Parse(row[i + 2].ToString());
        }
    }
}
