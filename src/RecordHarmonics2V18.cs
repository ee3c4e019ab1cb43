/*
 * Holds one record of 96 integers with a record id and a timestamp, built from a database row or
 * from an array in memory. It also exposes a fixed scale factor of 0.1 for callers, which this
 * class itself never applies to the values.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    public class RecordHarmonics2V18
    {
        private const float _multiplier = 0.1f;
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        public int[] Values32
        {
            get { return _values32; }
            set { _values32 = value; }
        }

        /// <summary>
        /// Read-only, and the same for every instance: a stored value of 2300 multiplied by it
        /// gives 230.
        /// </summary>
        public float Multiplier
        {
            get { return _multiplier; }
        }

        /// <summary>
        /// The row needs at least 98 columns: the id in column 0, the time in column 1, and the 96
        /// values in columns 2 to 97. Each is parsed from text, so missing columns or bad text
        /// throw.
        /// </summary>
        public RecordHarmonics2V18(DataRow d)
        {
            _values32 = new int[96];
            _recordId = int.Parse(d[0].ToString());
            _time = DateTime.Parse(d[1].ToString());
            for (int i = 0; i < 96; i++)
            {
                _values32[i] = int.Parse(d[i + 2].ToString());
            }
        }

        /// <summary>
        /// Keeps a copy of every value read from the device. A null array throws, so a failed
        /// read is not stored.
        /// </summary>
        public RecordHarmonics2V18(DateTime time, int[] values)
        {
            if (values == null)
            {
                throw new NullReferenceException("Array Null");
            }
            _time = time;
            // The clone keeps the caller's array separate from this record. RecordId is left at 0.
            _values32 = (int[])values.Clone();
        }
    }
}
