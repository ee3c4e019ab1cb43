/*
 * Holds the state of one relay: the order it is expected at, fixed by the constructor, and the
 * order, position and access status read back from the device. SetOutputsAndValues loads the read
 * values, Validate compares the read order with the expected one, and GetRelayOutputs packs
 * position and access status into a two-element UInt16 array.
 */
using System;
using System.Linq;

namespace Norvavan.Tracking
{
    class RelayM02
    {
        private int _inputRelayOrder;        // order in rs485 network

        public int InputRelayOrder
        {
            get { return _inputRelayOrder; }
            set { _inputRelayOrder = value; }
        }

        private int _getSetConfig;

        public int GetSetConfig
        {
            get { return _getSetConfig; }
            set { _getSetConfig = value; }
        }
        
        private int _outputRelayOrder;        // order readed from device

        public int OutputRelayOrder
        {
            get { return _outputRelayOrder; }
            set { _outputRelayOrder = value; }
        }

        private int _position;

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        private int _accessStatus;

        public int AccessStatus
        {
            get { return _accessStatus; }
            set { _accessStatus = value; }
        }

        /// <summary>
        /// The constructor creates this alarm object, so a new relay always has one, but the field
        /// is public and callers can replace it.
        /// </summary>
        public DeviceAlarmM02 _alarm;

        public RelayM02(int inputOrder)
        {
            _alarm = new DeviceAlarmM02();
            this._inputRelayOrder = inputOrder;
        }

        /// <summary>
        /// Expects at least three entries: [0] output order, [1] position, [2] access status. Extra
        /// entries are ignored. An array shorter than three throws IndexOutOfRangeException. A null
        /// array leaves the earlier values as they were.
        /// </summary>
        public void SetOutputsAndValues(int[] values)
        {
            if (values != null)
            {
                _outputRelayOrder = values[0];
                _position = values[1];
                _accessStatus = values[2];
            }
        }

        public bool Validate()
        {
            // Before SetOutputsAndValues runs, the output order is still 0, so a relay built with
            // input order 0 passes this check without any read.
            return (_inputRelayOrder == _outputRelayOrder );
        }

        public override string ToString()
        {
            String ret;
            String crlf = System.Environment.NewLine;
            ret = "";
            ret += "\tOutputOrder " + _outputRelayOrder + crlf;
            ret += "\tPosition " + _position + crlf;
            ret += "\tAccessStatus " + _accessStatus + crlf;
            return ret;
        }

        public UInt16[] GetRelayOutputs()
        {
            // The casts keep only the low 16 bits in an unchecked context, so a position of -1
            // becomes 65535 and 70000 becomes 4464.
            return new UInt16[2] { (UInt16)_position, (UInt16)_accessStatus };
        }
    }
}
