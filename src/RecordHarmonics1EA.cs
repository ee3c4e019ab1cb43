/*
 * Holds one harmonics snapshot of 102 int values with its time and record ID, built either from a
 * stored row or from a device read.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    public class RecordHarmonics1EA
    {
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

        public RecordHarmonics1EA(DataRow data)
        {
            // Column 0 is the ID, column 1 the time and columns 2 to 103 the values, so the row
            // needs at least 104 columns.
            _values32 = new int[102];

            _recordId = int.Parse(data[0].ToString());
            _time = DateTime.Parse(data[1].ToString());
            for (int i = 0; i < 102; i++)
            {
                _values32[i] = int.Parse(data[i + 2].ToString());
            }
        }

        /// <summary>
        /// Keeps a copy of every value read from the device. A null array throws, so a failed
        /// read is not stored.
        /// </summary>
        public RecordHarmonics1EA(DateTime time, int[] values)
        {
            if (values == null)
            {
                throw new NullReferenceException("Array Null");
            }
            _time = time;
            // The length is not checked, so an array of any length is kept, and RecordId stays 0.
            _values32 = (int[])values.Clone();
        }
    }
}
