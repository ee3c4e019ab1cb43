/*
 * Holds one record of values: a 64-bit record id, a time, and an array of 32-bit values, exposed
 * through properties; Time is read-only.
 */
using System;

namespace Norvavan.Tracking
{
    class RecordCurentValuesM01
    {
        private Int64 _recordId;
        DateTime _time;
        private int[] _values32;
        public Int64 RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }
        public DateTime Time
        {
            get { return _time; }
        }
        public int[] Values32
        {
            get { return _values32; }
            set { _values32 = value; }
        }
    }
}
