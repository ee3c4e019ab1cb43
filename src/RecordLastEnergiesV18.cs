using System.Data;

namespace Norvavan.Tracking
{
    public class RecordLastEnergiesV18
    {
        long[] _values64;

        public long[] Values64
        {
            get { return _values64; }
            set { _values64 = value; }
        }

        /// <summary>
        /// Reads the single values64 column of LASTENERGIESV18, 17 numbers joined by "-"; fewer
        /// numbers throw on indexing and a non-numeric part throws in long.Parse.
        /// </summary>
        public RecordLastEnergiesV18(DataRow row)
        {
            _values64 = new long[17];
            string[] parts = row[0].ToString().Split('-');

            for (int i = 0; i < 17; i++)
                _values64[i] = long.Parse(parts[i]);
        }

        /// <summary>
        /// Copies the first 17 values into a new array, so later changes to the caller's array do
        /// not reach this record; a shorter array throws.
        /// </summary>
        public RecordLastEnergiesV18(long[] row)
        {
            _values64 = new long[17];

            for (int i = 0; i < 17; i++)
                _values64[i] = row[i];
        }
    }
}
