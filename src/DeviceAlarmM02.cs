/*
 * Holds one alarm configuration for a relay in two parts. The input key is a relay order, a
 * phase-or-public selector with its order, and a get/set flag; the outputs and values are filled
 * from a device row. The constructor sets the key, SetOutputsAndValues copies an 11-word row, and
 * Validate checks that the row's first three words match the input key. The Get...Array methods
 * pack chosen fields into UInt16 arrays.
 */
using System;

namespace Norvavan.Tracking
{
    public class DeviceAlarmM02
    {
        Int32 _relayCount;
        public Int32 RelayCount
        {
            get { return _relayCount; }
            set { _relayCount = value; }
        }
        Int32 _inputRelayOrder, _inputPhaseorPublic, _inputPhaseorPublicOrder;
        public Int32 InputRelayOrder
        {
            get { return _inputRelayOrder; }
            set { _inputRelayOrder = value; }
        }
        public Int32 InputPhaseorPublic
        {
            get { return _inputPhaseorPublic; }
            set { _inputPhaseorPublic = value; }
        }
        public Int32 InputPhaseorPublicOrder
        {
            get { return _inputPhaseorPublicOrder; }
            set { _inputPhaseorPublicOrder = value; }
        }
        Int32 _getSetConfig;
        public Int32 GetSetConfig
        {
            get { return _getSetConfig; }
            set { _getSetConfig = value; }
        }
        /// <summary>
        /// The output fields have no public setter, so SetOutputsAndValues is the only place that
        /// fills them.
        /// </summary>
        Int32 _outputRelayOrder, _outputPhaseorPublic, _outputPhaseorPublicOrder;
        public Int32 OutputRelayOrder
        {
            get { return _outputRelayOrder; }
        }
        public Int32 OutputPhaseorPublic
        {
            get { return _outputPhaseorPublic; }
        }
        public Int32 OutputPhaseorPublicOrder
        {
            get { return _outputPhaseorPublicOrder; }
        }
        Int32 _value1, _value2, _value3, _value4, _delayTime, _returnTime, _perHysterysz, _relayEnable;
        public Int32 Value1
        {
            get { return _value1; }
            set { _value1 = value; }
        }
        public Int32 Value2
        {
            get { return _value2; }
            set { _value2 = value; }
        }
        public Int32 Value3
        {
            get { return _value3; }
            set { _value3 = value; }
        }
        public Int32 Value4
        {
            get { return _value4; }
            set { _value4 = value; }
        }
        public Int32 DelayTime
        {
            get { return _delayTime; }
            set { _delayTime = value; }
        }
        public Int32 ReturnTime
        {
            get { return _returnTime; }
            set { _returnTime = value; }
        }
        public Int32 PerHysterysz
        {
            get { return _perHysterysz; }
            set { _perHysterysz = value; }
        }
        public Int32 RelayEnable
        {
            get { return _relayEnable; }
            set { _relayEnable = value; }
        }
        public DeviceAlarmM02(Int32 inputRelayOrder, Int32 inputPhasePublic, Int32 inputPhasePublicorder, Int32 getset)
        {
            this._inputRelayOrder = inputRelayOrder;
            this._inputPhaseorPublic = inputPhasePublic;
            this._inputPhaseorPublicOrder = inputPhasePublicorder;
            this._getSetConfig = getset;
        }
        /// <summary>
        /// Leaves every field at zero. Validate on such an instance is true, because the input and
        /// output keys are both zero.
        /// </summary>
        public DeviceAlarmM02()
        {

        }
        /// <summary>
        /// Expects at least 11 entries in this order: three key words, four values, then delay,
        /// return, PerHysterysz and enable. A null row leaves all fields as they were. A shorter
        /// row throws IndexOutOfRangeException after some fields are already updated.
        /// </summary>
        public void SetOutputsAndValues(Int32[] row)
        {
            if (row != null)
            {
                this._outputRelayOrder = row[0];
                this._outputPhaseorPublic = row[1];
                this._outputPhaseorPublicOrder = row[2];

                this._value1 = row[3];
                this._value2 = row[4];
                this._value3 = row[5];
                this._value4 = row[6];

                this._delayTime = row[7];
                this._returnTime = row[8];
                this._perHysterysz = row[9];
                this._relayEnable = row[10];
            }
        }
        /// <summary>
        /// Compares only the three key fields and does not check the values. It is meaningful only
        /// after SetOutputsAndValues, because the outputs stay zero until then.
        /// </summary>
        public Boolean Validate()
        {
            return (_inputRelayOrder == _outputRelayOrder) && (_inputPhaseorPublic == _outputPhaseorPublic) && (_inputPhaseorPublicOrder == _outputPhaseorPublicOrder);
        }
        /// <summary>
        /// The casts keep only the low 16 bits. A negative order such as -1 becomes 65535.
        /// </summary>
        public UInt16[] GetInputArray()
        {
            return new UInt16[] { 
                            (UInt16)_inputRelayOrder, 
                            (UInt16)_inputPhaseorPublic, 
                            (UInt16)_inputPhaseorPublicOrder };
        }
        /// <summary>
        /// Returns eight words: the four values, then delay, return, PerHysterysz and enable. The
        /// output key is not included.
        /// </summary>
        public UInt16[] GetAlarmValueArray()
        {
            UInt16[] returnArray = new UInt16[8];
            returnArray[0] = (UInt16)_value1;
            returnArray[1] = (UInt16)_value2;
            returnArray[2] = (UInt16)_value3;
            returnArray[3] = (UInt16)_value4;
            returnArray[4] = (UInt16)_delayTime;
            returnArray[5] = (UInt16)_returnTime;
            returnArray[6] = (UInt16)_perHysterysz;
            returnArray[7] = (UInt16)_relayEnable;
            return returnArray;
        }
        /// <summary>
        /// A shorter form with only delay, return and enable. The four values and PerHysterysz are
        /// left out.
        /// </summary>
        public UInt16[] GetAlarmValueArray2()
        {
            UInt16[] returnArray = new UInt16[3];
            returnArray[0] = (UInt16)_delayTime;
            returnArray[1] = (UInt16)_returnTime;
            returnArray[2] = (UInt16)_relayEnable;
            return returnArray;
        }
        /// <summary>
        /// Writes the output key fields, Value1 and the timing fields, each on its own
        /// CRLF-terminated line. Value2 to Value4 are not included.
        /// </summary>
        public override string ToString()
        {
            String newLine = "\r\n";
            String str = "";
            str += "_inputRelayOrder:" + _outputRelayOrder + newLine;
            str += "_inputPhaseorPublic:" + _outputPhaseorPublic + newLine;
            str += "_inputPhaseorPublicOrder:" + _outputPhaseorPublicOrder + newLine;
            str += "_value1:" + _value1 + newLine;
            str += "_delayTime:" + _delayTime + newLine;
            str += "_returnTime:" + _returnTime + newLine;
            str += "_perHysterysz:" + _perHysterysz + newLine;
            str += "_relayEnable:" + _relayEnable + newLine;

            return str;
        }
    }
}
