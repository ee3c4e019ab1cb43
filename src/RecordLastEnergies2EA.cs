/*
 * Holds 35 Int64 energy values, read from the first 35 columns of a row or copied from an array.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    public class RecordLastEnergies2EA
    {
        private Int64[] _values64;

        public Int64[] Values64
        {
            get { return _values64; }
            set { _values64 = value; }
        }

        public RecordLastEnergies2EA(DataRow data)
        {
            _values64 = new Int64[35];

            for (int i = 0; i < 35; i++)
            {
                _values64[i] = Int64.Parse(data[i].ToString());
            }
        }

        public RecordLastEnergies2EA(Int64[] values)
        {
            _values64 = new Int64[35];

            // Copies the first 35 entries, so later changes to the caller's array don't show here.
            // A shorter array throws IndexOutOfRangeException, and extra entries are ignored.
            for (int i = 0; i < 35; i++)
            {
                _values64[i] = values[i];
            }
        }
    }
}
