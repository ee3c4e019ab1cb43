/*
 * Holds a 48-value step record with its id and time, built either from a stored row or from a
 * register array. Compare decides whether another record differs from this one by more than a
 * tolerance.
 */
using System;

namespace Norvavan.Tracking
{
    public class RecordSteps2V12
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

        /// <summary>
        /// Column 0 is the id, column 1 the time and column 2 the 48 values joined by commas, as
        /// TableSteps2V12 stores them.
        /// </summary>
        public RecordSteps2V12(System.Data.DataRow dr)
        {
            _values32 = new int[48];
            _recordId = int.Parse(dr[0].ToString());
            _time = DateTime.Parse(dr[1].ToString());

            // Comma entries beyond 48 are ignored, and fewer than 48 throws
            // IndexOutOfRangeException.
            string[] values = dr[2].ToString().Split(',');
            for (int i = 0; i < 48; i++)
            {
                _values32[i] = int.Parse(values[i]);
            }
        }

        public RecordSteps2V12(DateTime time,  int[] values)
        {
            if (values == null)
            {
                throw new System.NullReferenceException ("Array Null");
            }

            _values32 = new int[48];
            _time = time;
            int j = 0;

            // The first eight registers are dropped and the rest fill the slots from 0 upward. An
            // array of up to 56 values fits, and any slots past the copied ones stay 0.
            for (int i = 0; i < values.Length; i++)
            {
                if (i >= 8)
                {
                    _values32[j] = values[i];
                    j++;
                }
            }
        }

        /// <summary>
        /// Returns true for a change. Slots 0, 4, 8 and every fourth slot after them are skipped,
        /// so 36 of the 48 slots are checked.
        /// </summary>
        public bool Compare(RecordSteps2V12 first)
        {
            if (first == null)
            {
                return true;
            }

            int i = 0;

            for (; i < _values32.Length; i++)
            {
                if (i % 4 == 0)
                {
                    continue;
                }

                // A zero slot cannot be a divisor, so it counts as changed only when first exceeds
                // it by more than 10; first 11 is a change, but first -20 is not.
                if (_values32[i] == 0)
                {
                    if (first.Values32[i] - _values32[i] > 10)
                    {
                        return true;
                    }
                    continue;
                }
                // Otherwise first is taken as a percentage of this slot: this 200 and first 225
                // give 112.5, which is off by 12.5 and counts as a change, while 215 gives 7.5 and
                // does not.
                if (Math.Abs(100 - (first.Values32[i] * 100.0 / _values32[i])) > 10)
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
