using System;

namespace Norvavan.Tracking {
    public class RecordMeasurementsEA : IRecordMeasurements {
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId {
            get { return _recordId; }
            set { _recordId = value; }
        }

        public DateTime Time {
            get { return _time; }
        }

        /// <summary>
        /// Returns the stored array itself, so changing its elements changes this record.
        /// </summary>
        public int[] Values32 {
            get { return _values32; }
            set { _values32 = value; }
        }

        /// <summary>
        /// Column 0 is the record id, column 1 the time, and every further column a value.
        /// </summary>
        public RecordMeasurementsEA(System.Data.DataRow row)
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
        public RecordMeasurementsEA(DateTime time, int[] values)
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
