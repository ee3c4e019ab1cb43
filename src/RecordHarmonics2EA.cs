using System;

namespace Norvavan.Tracking {
    public class RecordHarmonics2EA {
        private const float _multiplier = 0.1f;
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId {
            get { return _recordId; }
            set { _recordId = value; }
        }

        public DateTime Time {
            get { return _time; }
            set { _time = value; }
        }

        public int[] Values32 {
            get { return _values32; }
            set { _values32 = value; }
        }

        /// <summary>
        /// Scale for the raw Values32 entries: for example, a stored 2305 times 0.1 gives 230.5,
        /// within float precision.
        /// </summary>
        public float Multiplier {
            get { return _multiplier; }
        }

        /// <summary>
        /// Column 0 is the Id, column 1 the Time, and every further column a value.
        /// </summary>
        public RecordHarmonics2EA(System.Data.DataRow row)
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
        public RecordHarmonics2EA(DateTime time, int[] values)
        {
            if (values == null)
            {
                throw new NullReferenceException("Array Null");
            }
            _time = time;
            _values32 = (int[])values.Clone();
        }
    }
}
