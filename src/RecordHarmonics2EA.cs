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
    }
}
