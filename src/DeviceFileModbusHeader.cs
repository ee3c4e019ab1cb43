/*
 * Models the header words of a Modbus file transfer. It holds three date-time words, a file type,
 * a 32-bit start address and a 32-bit file size each split into high and low words, a process-info
 * status word, and read counters. SetDeviceFileModbusHeader parses an 11-word register block,
 * GetDataArray builds the first seven words back, and the state methods test bits of the
 * process-info word.
 */
using System;

namespace Norvavan.Tracking
{
    class DeviceFileModbusHeader
    {
        private UInt16 _yearMonth;
        private UInt16 _dayHour;
        private UInt16 _minuteSecond;
        private UInt16 _fileType;
        private UInt16 _startAddress_H;
        private UInt16 _startAddress_L;
        private Int32 _startAddress;
        public UInt16 FileType
        {
            get { return _fileType; }
        }
        public Int32 StartAddress
        {
            get { return _startAddress; }
            // Setting the address also refreshes the high and low halves that GetDataArray
            // returns. For example, 0x00012345 gives a high word of 0x0001 and a low word of
            // 0x2345.
            set
            {
                _startAddress = value;
                _startAddress_H = (UInt16)(_startAddress>>16);
                _startAddress_L = (UInt16)(_startAddress&0x0000FFFF);
            }
        }
        private UInt16 _processInfo;
        public UInt16 ProcessInfo
        {
            get { return _processInfo; }
            set { _processInfo = value; }
        }
        private UInt16 _fileSize_H;
        private UInt16 _fileSize_L;
        private Int32 _fileSize;
        public Int32 FileSize
        {
            get { return _fileSize; }
            set
            {
                _fileSize = value;
                _fileSize_H = (UInt16)(_fileSize >> 16);
                _fileSize_L = (UInt16)(_fileSize & 0X0000FFFF);
            }
        }
        private UInt16 _readedWordNo;
        public UInt16 ReadedWordNo
        {
            get { return _readedWordNo; }
            set { _readedWordNo = value; }
        }
        private UInt16 _readedByteNo;
        public UInt16 ReadedByteNo
        {
            get { return _readedByteNo; }
            set { _readedByteNo = value; }
        }
        
        /// <summary>
        /// data[4]/data[5] and data[7]/data[8] are high/low pairs, joined as high&lt;&lt;16 plus
        /// low; for example, 1 and 0x2345 give 0x12345. The method needs at least 11 entries and
        /// throws on null.
        /// </summary>
        public void SetDeviceFileModbusHeader(Int32[] data)
        {
            if (data == null)
                throw new Exception("Cihaz dosya transferi başlatılırken(modbus,header) verilerde hata oluştu");
            this._yearMonth = (UInt16)data[0];
            this._dayHour = (UInt16)data[1];
            this._minuteSecond = (UInt16)data[2];
            this._fileType = (UInt16)data[3];
            Int32 temp32 = data[4];
            temp32 = temp32 << 16;
            temp32 = temp32 + data[5];
            this.StartAddress = temp32;
            this._processInfo = (UInt16)data[6];
            Int32 temp321 = data[7];
            temp321 = data[7] << 16;
            temp321 = temp321 + data[8];
            this.FileSize= temp321;
            this._readedWordNo = (UInt16)data[9];
            this._readedByteNo = (UInt16)data[10];
        }
        /// <summary>
        /// Returns only seven words: the file size and the read counters are not part of the array.
        /// </summary>
        public UInt16[] GetDataArray()
        {
            UInt16[] returnValues = new UInt16[7];
            returnValues[0] = this._yearMonth;
            returnValues[1] = this._dayHour;
            returnValues[2] = this._minuteSecond;
            returnValues[3] = this._fileType;
            returnValues[4] = this._startAddress_H;
            returnValues[5] = this._startAddress_L;
            returnValues[6] = this._processInfo;
            return returnValues;
        }

        #region States
        /// <summary>
        /// Tests bit 1 (0x0002) of the process-info word. The masks 0x0004 and 0x0100 below are
        /// bits 2 and 8.
        /// </summary>
        public Boolean Busy()
        {
            if ((this._processInfo & 0x0002) == 0)
            {
                return false;
            }
            return true;
        }
        public Boolean MissionComplete()
        {
            if ((this._processInfo & 0x0004) == 0)
            {
                return false;
            }
            return true;
        }
        public Boolean ErrorOccured()
        {
            if ((this._processInfo & 0x0100) == 0)
            {
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Two headers match on the date-time words, file type and start address only; process
        /// info, size and counters are ignored. Passing null throws.
        /// </summary>
        public Boolean Equals(DeviceFileModbusHeader d)
        {
            return (this._yearMonth == d._yearMonth && this._dayHour == d._dayHour && this._minuteSecond == d._minuteSecond && this.FileType == d.FileType && this.StartAddress == d.StartAddress);
        }
    }
}
