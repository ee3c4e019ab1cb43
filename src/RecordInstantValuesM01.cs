using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Instant measurement record with a timestamp and 32-bit values. Time has no setter, so it
    /// stays default(DateTime) unless set through the field.
    /// </summary>
    class RecordInstantValuesM01 : IRecordMeasurements
    {
        #region Declarations
        private int _recordId;

        private DateTime _time;

        private int[] _values32;
        #endregion

        #region Properties
        public int RecordId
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
    }
}
