using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// One row of STEPS3: a key, a time, the total step count and level, steps and ratio for four amplitude bands.
    /// </summary>
    public class RecordSteps3
    {
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public DateTime Time { get { return _time; } set { _time = value; } }
        public int[] Values32 { get { return _values32; } set { _values32 = value; } }

        /// <summary>
        /// Column 0 is the id, column 1 the time, then the 13 values in order.
        /// </summary>
        public RecordSteps3(DataRow row)
        {
            _values32 = new int[13];
            _recordId = Int32.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            for (int i = 0; i < 13; i++)
            {
                _values32[i] = Int32.Parse(row[i + 2].ToString());
            }
        }

        /// <summary>
        /// values must hold at least 13 entries; only the first 13 are kept. A null array
        /// throws, so a failed device read is not stored.
        /// </summary>
        public RecordSteps3(DateTime time, int[] values)
        {
            if (values == null)
            {
                throw new NullReferenceException("Array Null");
            }
            _values32 = new int[13];
            _time = time;
            for (int i = 0; i < 13; i++)
            {
                _values32[i] = values[i];
            }
        }
    }
}
