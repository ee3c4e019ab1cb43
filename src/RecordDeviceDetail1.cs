using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// A device's description and the folder it is filed under (tbl_DevicesDetails).
    /// </summary>
    public class RecordDeviceDetail1
    {
        public int DeviceId { get; set; }
        public string Description { get; set; }
        public int FolderId { get; set; }

        public RecordDeviceDetail1(string description, int folderId)
        {
            Description = description;
            FolderId = folderId;
        }

        /// <summary>
        /// Columns: deviceID, description, folderID.
        /// </summary>
        public RecordDeviceDetail1(DataRow row)
        {
            DeviceId = int.Parse(row[0].ToString());
            Description = row[1].ToString();
            FolderId = int.Parse(row[2].ToString());
        }
    }
}
