using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Constructors of the V18 parameter record: the 34 parameter registers of the device.
    /// </summary>
    public partial class RecordParametersV18
    {
        /// <summary>
        /// Column 0 is the ID, column 1 the TIME, then VALUE1 to VALUE34.
        /// </summary>
        public RecordParametersV18(DataRow row)
        {
            _values32 = new int[34];
            _recordId = int.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            for (int i = 0; i < 34; i++)
            {
                _values32[i] = int.Parse(row[i + 2].ToString());
            }
        }

        /// <summary>
        /// values must hold at least 34 entries; only the first 34 are kept. A null array throws.
        /// </summary>
        public RecordParametersV18(DateTime time, int[] values)
        {
            if (values == null)
            {
                throw new NullReferenceException("Array Null");
            }
            _values32 = new int[34];
            _time = time;
            for (int i = 0; i < 34; i++)
            {
                _values32[i] = values[i];
            }
        }
    }
}
