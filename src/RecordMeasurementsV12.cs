using System;

namespace Norvavan.Tracking
{
	/// <summary>
	/// Time has no setter; the constructors set it.
	/// </summary>
	public class RecordMeasurementsV12: IRecordMeasurements
    {
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }

        public DateTime Time {  get { return _time; } }

        public int[] Values32 { set { _values32 = value; } get { return _values32; } }

        /// <summary>
        /// Column 0 is the record id, column 1 the time, and every further column a value.
        /// </summary>
        public RecordMeasurementsV12(System.Data.DataRow row)
        {
            _values32 = new int[row.ItemArray.Length - 2];
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            for (int i = 0; i < _values32.Length; i++)
            {
                _values32[i] = (int)double.Parse(row[i + 2].ToString());
            }
        }

        /// <summary>
        /// Keeps a copy of every value read from the device. A null array throws, so a failed
        /// read is not stored.
        /// </summary>
        public RecordMeasurementsV12(DateTime time, int[] values)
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
