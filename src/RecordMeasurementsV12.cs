using System;

namespace Norvavan.Tracking
{
	/// <summary>
	/// Time has no setter and is not set anywhere shown here, so it stays at default(DateTime).
	/// </summary>
	public class RecordMeasurementsV12: IRecordMeasurements
    {
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

        public int RecordId { get { return _recordId; } set { _recordId = value; } }

        public DateTime Time {  get { return _time; } }

        public int[] Values32 { set { _values32 = value; } get { return _values32; } }
    }
}
