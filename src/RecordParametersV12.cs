using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// One row of Parameters_V12: an id, a time and the parameter values in column order.
    /// </summary>
    public class RecordParametersV12
    {
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }
        public DateTime Time { get { return _time; } set { _time = value; } }
        public int[] Values32 { get { return _values32; } set { _values32 = value; } }

        /// <summary>
        /// Column 0 is the Id, column 1 the Time, and every further column a value.
        /// </summary>
        public RecordParametersV12(DataRow row)
        {
            _values32 = new int[row.ItemArray.Length - 2];
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            for (int i = 0; i < _values32.Length; i++)
            {
                _values32[i] = int.Parse(row[i + 2].ToString());
            }
        }

        /// <summary>
        /// Keeps a copy of every value read from the device. A null array throws, so a failed
        /// read is not stored.
        /// </summary>
        public RecordParametersV12(DateTime time, int[] values)
        {
            if (values == null)
            {
                throw new NullReferenceException("Array Null");
            }
            _time = time;
            _values32 = (int[])values.Clone();
        }

        /// <summary>
        /// True when the argument is null or any value differs.
        /// </summary>
        public bool Compare(RecordParametersV12 record)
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
