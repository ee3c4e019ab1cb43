using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// A device's Modbus read and write protection codes and whether each protection is on.
    /// </summary>
    public class RecordDeviceDetail3
    {
        public int DeviceId { get; set; }
        public int ReadCode { get; set; }
        public int WriteCode { get; set; }
        public byte ReadActive { get; set; }
        public byte WriteActive { get; set; }

        public RecordDeviceDetail3(int deviceId, int readCode, int writeCode, byte readActive, byte writeActive)
        {
            DeviceId = deviceId;
            ReadCode = readCode;
            WriteCode = writeCode;
            ReadActive = readActive;
            WriteActive = writeActive;
        }

        /// <summary>
        /// Columns in the order TableDevicesDetails3 creates them.
        /// </summary>
        public RecordDeviceDetail3(DataRow row)
            : this(int.Parse(row[0].ToString()), int.Parse(row[1].ToString()), int.Parse(row[2].ToString()),
                   byte.Parse(row[3].ToString()), byte.Parse(row[4].ToString()))
        {
        }
    }
}
