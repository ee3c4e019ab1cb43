/*
 * Holds one snapshot of 90 integer values with a time stamp, built either from a time and an array
 * or from a database row.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    public class RecordCurrentValuesV18
    {
        private Int64 _recordId;
        private readonly DateTime _time;
        private int[] _values32;

        public Int64 RecordId { get { return _recordId; } set { _recordId = value; } }
        /// <summary>
        /// Time is set only in a constructor; RecordId stays 0 after the first constructor unless
        /// set later.
        /// </summary>
        public DateTime Time { get { return _time; } }

        public int[] Values32 { get { return _values32; } set { _values32 = value; } }

        /// <summary>
        /// Copies the first 90 measurement values; a failed read (null) or a shorter array throws.
        /// </summary>
        public RecordCurrentValuesV18(DateTime time, int[] values)
        {
            _time = time;
            _values32 = new int[90];
            for (int i = 0; i < 90; i++)
                _values32[i] = values[i];
        }

        public RecordCurrentValuesV18(DataRow d)
        {
            _values32 = new int[90];

            // The row needs at least 92 columns: id at 0, time at 1 and the 90 values at 2 through
            // 91; any cell that fails to parse throws.
            _recordId = Int64.Parse(d[0].ToString());
            _time = DateTime.Parse(d[1].ToString());

            for (int i = 0; i < 90; i++)
                _values32[i] = int.Parse(d[i + 2].ToString());
        }

    }
}
