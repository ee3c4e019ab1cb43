/*
 * Describes a virtual device by record id, description and folder id, either read from a
 * three-column row or built from a description and a folder.
 */
using System;

namespace Norvavan.Tracking
{
    public class RecordVirtualDevice
    {
        private int _recordId;
        public int RecordId
        {
            get
            {
                return _recordId;
            }
            set
            {
                _recordId = value;
            }
        }
        private string _description;
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        private int _folderId;
        public int FolderId
        {
            get
            {
                return _folderId;
            }
            set
            {
                _folderId = value;
            }
        }
        public RecordVirtualDevice(System.Data.DataRow row)
        {
            // Any other column count returns early, leaving both ids at 0 and the description
            // null.
            if (row.ItemArray.Length != 3)
            {
                return;
            }
            // Unreadable ids become 0 because TryParse writes 0 on failure; a NULL description
            // becomes an empty string through ToString.
            Int32.TryParse(row[0].ToString(), out this._recordId);
            this._description = row[1].ToString();
            Int32.TryParse(row[2].ToString(), out this._folderId);
        }
        /// <summary>
        /// Конструктор виртуального устройства
        /// </summary>
        public RecordVirtualDevice(string description, int folderId)
        {
            // RecordId stays 0.
            this._description = description;
            this._folderId = folderId;
        }
    }
}
