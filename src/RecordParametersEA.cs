/*
 * Holds one set of six integer parameters with its record id and time, built either from a table
 * row or from a register array; Compare reports whether another set differs from it.
 */
using System;

namespace Norvavan.Tracking
{
    public class RecordParametersEA
    {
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

        public RecordParametersEA(System.Data.DataRow dr)
        {
            _values32 = new int[6];
            _recordId = int.Parse(dr[0].ToString());
            _time = DateTime.Parse(dr[1].ToString());

            for (int i = 0; i < 6; i++)
            {
                // short.Parse means each stored value must fit in -32768 to 32767, otherwise
                // parsing throws.
                _values32[i] = short.Parse(dr[i + 2].ToString());
            }
        }

        public RecordParametersEA(DateTime time, int[] values)
        {
            if (values == null)
            {
                throw new System.NullReferenceException ("Array Null");
            }

            _values32 = new int[6];
            _time = time;

            // Only the first six registers are kept; a shorter array throws
            // IndexOutOfRangeException.
            for (int i = 0; i < 6; i++)
            {
                _values32[i] = values[i];
            }
        }

        /// <summary>
        /// Returns true for a change, meaning a null argument or any slot that differs; first must
        /// hold at least as many values as this record.
        /// </summary>
        public bool Compare(RecordParametersEA first)
        {
            if (first == null)
            {
                return true;
            }

            for (int i = 0; i < _values32.Length; i++)
            {
                if (_values32[i] != first.Values32[i])
                {
                    return true;
                }
            }

            return false;
        }

        private int _recordId;
        private DateTime _time;
        private int[] _values32;
    }
}
