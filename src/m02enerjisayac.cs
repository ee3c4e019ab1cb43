/*
 * Two small data holders. Relay2M02 keeps five integer relay fields, copies them from another
 * instance with SetValues and compares two instances with Equal. RecordLastEnergiesEA holds one
 * kb_lastenergies row as long values, built either from a DataRow or from an array of 35 values.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO.Ports;

#region 2_M_02

namespace Norvavan.Tracking
{
    class Relay2M02
    {
        private int _position;
        private int _accessStatus;
        private int _alarmDurum;
        private int _remotePosition;
        private int _realTimePosition;

        public int Position { get { return _position; } set { _position = value; } }
        public int AccessStatus { get { return _accessStatus; } set { _accessStatus = value; } }
        public int AlarmDurum { get { return _alarmDurum; } set { _alarmDurum = value; } }
        public int RemotePosition { get { return _remotePosition; } set { _remotePosition = value; } }
        public int RealTimePosition { get { return _realTimePosition; } set { _realTimePosition = value; } }

        public Relay2M02()
        {
        }

        /// <summary>
        /// Copies all five fields; a null relay throws.
        /// </summary>
        public void SetValues(Relay2M02 relay)
        {
            _position = relay.Position;
            _accessStatus = relay.AccessStatus;
            _alarmDurum = relay.AlarmDurum;
            _remotePosition = relay.RemotePosition;
            _realTimePosition = relay.RealTimePosition;
        }

        public bool Equal(Relay2M02 relay)
        {
            if (relay == null)
                return false;
            // Only AccessStatus and RealTimePosition are compared, so relays that differ only in
            // Position, AlarmDurum or RemotePosition count as equal; a null relay gives false.
            if (_accessStatus != relay.AccessStatus || _realTimePosition != relay.RealTimePosition)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Contains record data from kb_lastenergies
    /// </summary>
    public class RecordLastEnergiesEA
    {
        private long[] _values64;

        /// <summary>
        /// kb_lastenergies record values
        /// </summary>
        public long[] Values64 { get { return _values64; } set { _values64 = value; } }

        /// <summary>
        /// One value per column, in column order; decimal(38, 6) text is cut to a whole number. A
        /// column that holds no number, such as a null, makes the parse throw.
        /// </summary>
        public RecordLastEnergiesEA(DataRow dr)
        {
            // The array length follows the row's column count, so it is not fixed at 35.
            _values64 = new long[dr.ItemArray.Length];
            for (int i = 0; i < dr.ItemArray.Length; i++)
                _values64[i] = (long)decimal.Parse(dr[i].ToString(), System.Globalization.NumberStyles.Float);
        }

        public RecordLastEnergiesEA(long[] Values)
        {
            // Only the first 35 entries are copied: a shorter array throws an index error, and
            // entries past 35 are dropped.
            _values64 = new long[35];
            for (int i = 0; i < 35; i++)
                _values64[i] = (long)Values[i];
        }
    }
}

#endregion 2_M_02
