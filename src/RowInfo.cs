/*
 * Ties a grid row to the id and date of what it shows, with a flag telling whether that id belongs
 * to a device or to a record.
 */
using System;
using System.Windows.Forms;

namespace Norvavan.Tracking {
    public class RowInfo {
        //True = device, false = record
        private bool _isDevice = false;
        //device or record id
        private int _id = 0;
        //date
        private DateTime _date = new DateTime(1);
        //row to rename
        private DataGridViewRow _row = null;

        public bool IsDevice {
            get { return _isDevice; }
            set { _isDevice = value; }
        }

        public int Id {
            get { return _id; }
            set { _id = value; }
        }

        public DateTime Date {
            get { return _date; }
            set { _date = value; }
        }

        public DataGridViewRow Row {
            get { return _row; }
            set { _row = value; }
        }

        /// <summary>
        /// This is the only constructor and it sets all four fields, so the field initializers
        /// above never remain in effect.
        /// </summary>
        public RowInfo(bool isDevice, int id, DateTime date, DataGridViewRow row) {
            _isDevice = isDevice;
            _id = id;
            _date = date;
            _row = row;
        }

    }
}
