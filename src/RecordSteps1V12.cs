/*
 * Holds one step snapshot of 48 int values with its time and record ID. Compare reports whether
 * two snapshots differ in selected bits of selected entries.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    public class RecordSteps1V12
    {
        private int _recordId;
        private DateTime _time;
        private int[] _values32;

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

        public RecordSteps1V12(DataRow data)
        {
            // The row is read by position: column 0 is the ID, column 1 the time, column 2 the
            // values joined by commas, as TableSteps1V12 stores them.
            _values32 = new int[48];

            _recordId = int.Parse(data[0].ToString());
            _time = DateTime.Parse(data[1].ToString());
            string[] values = data[2].ToString().Split(',');
            // A string with fewer than 48 comma-separated parts throws IndexOutOfRangeException;
            // extra parts are ignored.
            for (int i = 0; i < 48; i++)
            {
                _values32[i] = int.Parse(values[i]);
            }
        }

        public RecordSteps1V12(DateTime time, int[] values)
        {
            if (values == null)
            {
                throw new NullReferenceException("_values == null");
            }

            // Values fill the slots from 0 in order. Fewer than 48 leaves the rest at 0, and more
            // than 48 throws IndexOutOfRangeException.
            _values32 = new int[48];

            _time = time;
            int j = 0;
            for (int i = 0; i < values.Length; i++)
            {
                _values32[j] = values[i];
                j++;
            }
        }

        public bool Compare(RecordSteps1V12 recordStep1V12)
        {
            // True means a difference, so a null record counts as changed.
            if (recordStep1V12 == null) return true;

            // Only every fourth value (indexes 0, 4, ..., 44) is checked, and only its 0x38 bits.
            // For example, 0x0F and 0x08 match because both give 0x08, while 0x10 and 0x08 differ.
            for (int i = 0; i < _values32.Length; i += 4)
            {
                if ((_values32[i] & 0x38) != (recordStep1V12.Values32[i] & 0x38))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
