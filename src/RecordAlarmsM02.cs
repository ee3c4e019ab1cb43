/*
 * Keeps three 4-entry alarm bit arrays (relay enable, event and relay event), filled from a flat
 * 12-value read or copied from another record, and compares two records entry by entry.
 */
using System;
using System.Security.Cryptography;

namespace Norvavan.Tracking
{
    class RecordAlarmsM02
    {
        private int[] _alarmRelayEnableBits;
        private int[] _alarmEventBits;
        private int[] _alarmRelayEventBits;

        /// <summary>
        /// The getters hand out the live arrays, so callers can change the record's contents
        /// through them.
        /// </summary>
        public int[] AlarmRelayEnableBits
        {
            get { return _alarmRelayEnableBits; }
        }
        public int[] AlarmEventBits
        {
            get { return _alarmEventBits; }
        }
        public int[] AlarmRelayEventBits
        {
            get { return _alarmRelayEventBits; }
        }

        public RecordAlarmsM02()
        {
            _alarmRelayEnableBits = new int[4];
            _alarmEventBits = new int[4];
            _alarmRelayEventBits = new int[4];
        }

        public void SetValues(int[] values)
        {
            if (values != null)
            {
                // The layout is three blocks of four: 0-3 relay enable, 4-7 event, 8-11 relay
                // event, so values[5] lands in AlarmEventBits[1]. A null array is ignored. Fewer
                // than 12 values throws partway through, with earlier entries already written.
                for (int i = 0; i < 4; i++)
                {
                    _alarmRelayEnableBits[i] = values[i];
                    _alarmEventBits[i] = values[4 + i];
                    _alarmRelayEventBits[i] = values[8 + i];
                }
            }
        }

        public void SetValues(RecordAlarmsM02 values)
        {
            if (values != null)
            {
                // Copies into the existing arrays rather than taking the other record's, so the
                // two records stay independent and arrays already handed out by the getters show
                // the new values.
                values.AlarmRelayEnableBits.CopyTo(_alarmRelayEnableBits, 0);
                values.AlarmEventBits.CopyTo(_alarmEventBits, 0);
                values.AlarmRelayEventBits.CopyTo(_alarmRelayEventBits, 0);
            }
        }

        public bool Equal(RecordAlarmsM02 values)
        {
            // A null record never equals this one; otherwise all 12 entries must match.
            if (values == null) return false;

            for (int i = 0; i < 4; i++)
            {
                if (_alarmRelayEnableBits[i] != values.AlarmRelayEnableBits[i] ||
                    _alarmEventBits[i] != values.AlarmEventBits[i] ||
                    _alarmRelayEventBits[i] != values.AlarmRelayEventBits[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
