using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Переодические значения счетчиков
    /// </summary>
    class RecordDemandValuesM01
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

        /// <summary>
        /// Copies the first 29 demand values; a failed read (null) or a shorter array throws.
        /// </summary>
        public RecordDemandValuesM01(DateTime time, int[] values)
        {
            _time = time;
            _values32 = new int[29];
            for (int i = 0; i < 29; i++)
                _values32[i] = values[i];
        }

        /// <summary>
        /// Row: id, time, then the 29 values.
        /// </summary>
        public RecordDemandValuesM01(DataRow row)
        {
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            _values32 = new int[29];
            for (int i = 0; i < 29; i++)
                _values32[i] = int.Parse(row[i + 2].ToString());
        }
    }
}
