/*
 * Holds one file record header together with the list of group-3 data records that belong to it.
 */
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    class FileDataGroup3
    {
        private FileRecordHeader _header;
        private List<RecordDataFileGroup3> _recordList;

        public FileRecordHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public List<RecordDataFileGroup3> RecordList
        {
            get { return _recordList; }
            set { _recordList = value; }
        }
    }
}
