/*
 * Holds one reading of 60 integer values with its time and record id, built either from a time and
 * an array or from a database row. Only a constructor can set Time.
 */
using System;
using System.Data;
namespace Norvavan.Tracking
{
    public class RecordCurrentValuesV12
    {
        #region Variables
        private long _recordId;
        private DateTime _time;
        private int[] _values32;
        #endregion
        #region Properties
        public long RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }
        public DateTime Time
        {
            get { return _time; }
        }
        public int[] Values32
        {
            get { return _values32; }
            set { _values32 = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Copies the first 60 measurement values; a failed read (null) or a shorter array throws.
        /// </summary>
        public RecordCurrentValuesV12(DateTime time, int[] values)
        {
            _time = time;
            _values32 = new int[60];
            for (int i = 0; i < 60; i++)
                _values32[i] = values[i];
        }

        /// <summary>
        /// Expects the id in column 0, the time in column 1 and the values in columns 2 to 61. Each
        /// is parsed from its ToString text, so a DBNull value, which gives an empty string, throws
        /// FormatException.
        /// </summary>
        public RecordCurrentValuesV12(DataRow row)
        {
            _values32 = new int[60];
            _recordId = long.Parse(row[0].ToString());
            _time = DateTime.Parse(row[1].ToString());
            for (int i = 0; i < 60; i++)
            {
                _values32[i] = int.Parse(row[i + 2].ToString());
            }
        }
        #endregion

    }
}
