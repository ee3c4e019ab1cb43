using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Plain holder for a host, program and time. RecordId is left at 0 until it is set from
    /// outside.
    /// </summary>
    public class RecordProgramInfo
    {
        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        public int HostId
        {
            get { return _hostId; }
            set { _hostId = value; }
        }

        public int ProgramId
        {
            get { return _programId; }
            set { _programId = value; }
        }

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// Reads RecordID, DeviceID, ProgramID, RecordTime by position. An unreadable RecordID
        /// gives -1, which the table's readers treat as an unreadable row; an empty RecordTime
        /// (a table given the column later) leaves Time at DateTime.MinValue.
        /// </summary>
        public RecordProgramInfo(System.Data.DataRow row)
        {
            if (!int.TryParse(row[0].ToString(), out _recordId))
                _recordId = -1;
            int.TryParse(row[1].ToString(), out _hostId);
            int.TryParse(row[2].ToString(), out _programId);
            DateTime.TryParse(row[3].ToString(), out _time);
        }

        public RecordProgramInfo(int hostId, int programId, DateTime time)
        {
            _hostId = hostId;
            _programId = programId;
            _time = time;
        }

        private int _recordId;
        private int _hostId;
        private int _programId;
        private DateTime _time;
    }
}
