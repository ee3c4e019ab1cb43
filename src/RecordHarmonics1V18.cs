/*
 * Holds one record of 102 integers with a record id and a timestamp. It is built either from a
 * database row or from an array already in memory, and its fields can be changed afterwards
 * through the properties.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    public class RecordHarmonics1V18
    {
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId
        {
            get { return _recordId;} 
            set { _recordId = value;}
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
        /// The row must have at least 104 columns: the id in column 0, the time in column 1, and
        /// the 102 values in columns 2 to 103. Each column is parsed from its string form, so a
        /// short row or unparsable text throws.
        /// </summary>
        public RecordHarmonics1V18(DataRow d)
        {
            _values32 = new int[102];
            _recordId = int.Parse(d[0].ToString());
            _time = DateTime.Parse(d[1].ToString());
            for (int i = 0; i < 102; i++)
            {
                _values32[i] = int.Parse(d[i + 2].ToString());
            }
        }

        /// <summary>
        /// Keeps a copy of every value read from the device. A null array throws, so a failed
        /// read is not stored.
        /// </summary>
        public RecordHarmonics1V18(DateTime time, int[] values)
        {
            if (values == null)
            {
                throw new NullReferenceException("Array Null");
            }
            _time = time;
            // The clone keeps later changes to the caller's array out of this record. RecordId is
            // not set here and stays 0.
            _values32 = (int[])values.Clone();
        }

    }
}
