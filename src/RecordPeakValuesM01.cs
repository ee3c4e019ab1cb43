using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The 29 peak values an M01 gives at 0x3000, with the time they were read.
    /// </summary>
    public class RecordPeakValuesM01
    {
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public DateTime Time { get { return _time; } }
        public int[] Values32 { get { return _values32; } set { _values32 = value; } }

        /// <summary>
        /// Copies the 29 values; a failed read (null) or a shorter array throws.
        /// </summary>
        public RecordPeakValuesM01(DateTime time, int[] values)
        {
            _time = time;
            _values32 = new int[29];
            for (int i = 0; i < 29; i++)
                _values32[i] = values[i];
        }
    }
}
