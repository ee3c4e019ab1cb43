/*
 * Tracks the state of two relays from a ten-word block and keeps a copy of the previous state, so
 * a caller can tell whether anything changed. SetValues fills both relays, SetRelaysOld copies
 * them into the old pair, and Equal compares the current pair with that copy.
 */
using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    class Relay2ManagerM02
    {
        private Relay2M02 _relay1, _relay2;
        public Relay2M02 Relay1
        {
            get { return _relay1; }
        }
        public Relay2M02 Relay2
        {
            get { return _relay2; }
        }
        private Relay2M02 _relay1Old, _relay2Old;
        public Relay2ManagerM02()
        {
            _relay1 = new Relay2M02();
            _relay2 = new Relay2M02();
        }
        /// <summary>
        /// Words 0 to 4 go to relay 1 and words 5 to 9 to relay 2, in the same field order. A null
        /// block returns false, and fewer than ten words throws.
        /// </summary>
        public Boolean SetValues(Int32[] data)
        {
            if (data == null)
            {
                return false;
            }
            _relay1.Position = data[0];
            _relay1.AccessStatus = data[1];
            _relay1.AlarmDurum = data[2];
            _relay1.RemotePosition = data[3];
            _relay1.RealTimePosition = data[4];
            _relay2.Position = data[5];
            _relay2.AccessStatus = data[6];
            _relay2.AlarmDurum = data[7];
            _relay2.RemotePosition = data[8];
            _relay2.RealTimePosition = data[9];
            return true; ;
        }
        /// <summary>
        /// The old relays are created on the first call and reused after that, so each later call
        /// overwrites the previous copy.
        /// </summary>
        public void SetRelaysOld()
        {
            if (_relay1Old == null)
            {
                _relay1Old = new Relay2M02();
            }
            if (_relay2Old == null)
            {
                _relay2Old = new Relay2M02();
            }
            _relay1Old.SetValues(_relay1);
            _relay2Old.SetValues(_relay2);
        }
        /// <summary>
        /// Meaningful only after SetRelaysOld has created the copies; before that, the old relays
        /// are null.
        /// </summary>
        public Boolean Equal()
        {
            return _relay1.Equal(_relay1Old) && _relay2.Equal(_relay2Old);
        }
    }
}
