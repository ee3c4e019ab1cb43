using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Мгновенные значения
    /// </summary>
    class RecordCurrentValuesM01
    {
        private int _recordId;
        public int RecordId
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
            // There is no setter, so Time always keeps its default value.
            get
            {
                return _time;
            }
        }
        private int[] _values32;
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
    }
}
