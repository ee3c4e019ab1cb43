using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// One row of the Steps2 table: a key, a time and 70 integer values (six fixed registers and four per step for 16 steps).
    /// </summary>
    public class RecordSteps2V18
    {
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public DateTime Time { get { return _time; } set { _time = value; } }
        public int[] Values32 { get { return _values32; } set { _values32 = value; } }

        /// <summary>
        /// Column 0 is the id, column 1 the time, then the 70 values in order.
        /// </summary>
        public RecordSteps2V18(DataRow row)
        {
            _values32 = new int[70];
            _recordId = Int32.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            for (int i = 0; i < 70; i++)
            {
                _values32[i] = Int32.Parse(row[i + 2].ToString());
            }
        }

        /// <summary>
        /// values must hold at least 70 entries; only the first 70 are kept. A null array
        /// throws, so a failed device read is not stored.
        /// </summary>
        public RecordSteps2V18(DateTime time, int[] values)
        {
            if (values == null)
            {
                throw new NullReferenceException("Array Null");
            }
            _values32 = new int[70];
            _time = time;
            for (int i = 0; i < 70; i++)
            {
                _values32[i] = values[i];
            }
        }

        /// <summary>
        /// True when the argument is null or any value differs.
        /// </summary>
        public bool Compare(RecordSteps2V18 record)
        {
            if (record == null) return true;
            for (int i = 0; i < _values32.Length; i++)
            {
                if (_values32[i] != record.Values32[i])
                    return true;
            }
            return false;
        }
    }
}
