/*
 * Parses a configuration block from raw bytes into a timestamp, a device number, a configuration
 * word and two 16-bit values.
 */
using System;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    class RecordDataFileConfig : IRecordValues
    {
        private List<object> _data;
        public List<object> Data { get { return _data; } }
        public DateTime _processTime;
        public DateTime _realTime;
        public UInt32 _deviceNo;
        public UInt32 _MbConfig;
        public UInt16 _vtrf;
        public UInt16 _ctrf;
        public RecordDataFileConfig(byte[] d)
        {
            _data = new List<object>();
            // Bytes come in swapped pairs: d[1] is years since 2000, d[0] the month, d[3] the day,
            // d[2] the hour, d[5] the minute and d[4] the second.
            _processTime = new DateTime(2000 + d[1], d[0], d[3], d[2], d[5], d[4]);
            // BitConverter reads in the machine's byte order, which is little-endian on common
            // platforms.
            _deviceNo = BitConverter.ToUInt32(d, 12);
            _MbConfig = BitConverter.ToUInt32(d, 16);
            _vtrf = BitConverter.ToUInt16(d, 20);
            _ctrf = BitConverter.ToUInt16(d, 22);
        }
    }
}
