/*
 * Describes a record file's header and maps table numbers to names. FileRecordHeader reads one
 * packed 16-bit table order from its data list and splits it into a group number and an order
 * within that group. FileDataConfig pairs such a header with its list of record configurations.
 */
using System;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    public class FileRecordHeader : IRecordValues
    {
        /// <summary>
        /// Positional header values. Index 6 holds the packed table order that TableOrder parses
        /// and that TableGroupNo (high byte) and TableGroupOrder (low byte) split. For example,
        /// 0x0305 gives group 3, order 5.
        /// </summary>
        private List<object> _data;
        public List<object> Data { get { return _data; } }

        /// <summary>
        /// Union of Group No and Order
        /// </summary>
        public ushort TableOrder { get { return UInt16.Parse(_data[6].ToString()); } }
        /// <summary>
        /// GroupNo = TableOrder >> 8
        /// </summary>
        public byte TableGroupNo { get { return (byte)(TableOrder >> 8); } }
        /// <summary>
        /// Order = TableOrder & 0xFF
        /// </summary>
        public byte TableGroupOrder { get { return (byte)(TableOrder & 0xFF); } }

        /// <summary>
        /// Maps table numbers 0 to 9 to fixed names. Any other number, negative ones included,
        /// reaches the default case and returns an empty string.
        /// </summary>
        public static string GetName(int no)
        {
            string tableName = "";
            switch (no)
            {
                case 0:
                    tableName = "Measurements";
                    break;
                case 1:
                    tableName = "Above/Below";
                    break;
                case 2:
                    tableName = "Increment/Decrement";
                    break;
                case 3:
                    tableName = "Highest";
                    break;
                case 4:
                    tableName = "Lowest";
                    break;
                case 5:
                    tableName = "Overconsumption";
                    break;
                case 6:
                    tableName = "Harmonics";
                    break;
                case 7:
                    tableName = "Energy";
                    break;
                case 8:
                    tableName = "DigitalInput";
                    break;
                case 9:
                    tableName = "DigitalInput2";
                    break;
                default:
                    break;
            }
            return tableName;
        }
    }

    /// <summary>
    /// Pairs one header with the record configurations read under it.
    /// </summary>
    internal class FileDataConfig
    {
        FileRecordHeader _header;
        public FileRecordHeader Header { get { return _header; } set { _header = value; } }

        List<RecordDataFileConfig> _recordList;
        public List<RecordDataFileConfig> RecordList { get { return _recordList; } set { _recordList = value; } }
    }
}
