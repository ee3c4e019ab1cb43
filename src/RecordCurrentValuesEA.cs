/*
 * Holds one snapshot of 49 measurement values with its time and record id. It is built either from
 * an int array or from a database row, copying the values in either case.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class RecordCurrentValuesEA
    {
        private long _recordId;
        private int[] _values32;
        public long RecordId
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
        /// Copies the first 49 measurement values; a failed read (null) or a shorter array throws.
        /// </summary>
        public RecordCurrentValuesEA(DateTime time, int[] values)
        {
            // This constructor leaves RecordId at 0; it can be set later through the property.
            _time = time;
            _values32 = new int[49];
            for (int i = 0; i < 49; i++)
                _values32[i] = values[i];
        }

        /// <summary>
        /// Column 0 holds the id, column 1 the time and columns 2–50 the 49 values. Each is parsed
        /// from its string form, so a missing or non-numeric cell throws.
        /// </summary>
        public RecordCurrentValuesEA(DataRow d)
        {
            _values32 = new int[49];
            _recordId = Int64.Parse(d[0].ToString());
            _time = DateTime.Parse(d[1].ToString());
            for (int i = 0; i < 49; i++)
            {
                _values32[i] = Int32.Parse(d[i + 2].ToString());
            }
        }
    }
}
