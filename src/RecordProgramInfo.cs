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
