using System;

namespace Norvavan.Tracking {
    public class RecordMeasurementsV18 : IRecordMeasurements {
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
    }
}
