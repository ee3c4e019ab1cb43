/*
 * Wraps one folder row: an id, a description, the id it depends on and a selected flag. It is
 * built either from a four-column DataRow or from values for a new folder whose RecordId stays 0,
 * since RecordId has no setter.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    public class RecordFolders {
        private int _recordId;
        private string _description;
        private int _dependId;
        private byte _selected;
        public int RecordId {
            get { return _recordId; }
        }
        public String Description {
            get { return _description; }
            set { _description = value; }
        }
        public int DependId {
            get { return _dependId; }
            set { _dependId = value; }
        }
        public byte Selected {
            get { return _selected; }
            set { _selected = value; }
        }
        public RecordFolders(DataRow rvalue) {
            // A row without exactly four columns leaves every field at its default: ids 0,
            // description null, Selected 0.
            if (rvalue.ItemArray.Length != 4)
                return;
            // TryParse writes 0 on failure, so a non-numeric cell yields 0 rather than an
            // exception.
            Int32.TryParse(rvalue[0].ToString(), out _recordId);
            _description = rvalue[1].ToString();
            Int32.TryParse(rvalue[2].ToString(), out _dependId);
            byte.TryParse(rvalue[3].ToString(), out _selected);
        }
        public RecordFolders(String desc, int depends, byte selected) {
            _description = desc;
            _dependId = depends;
            Selected = selected;
        }
    }
}
