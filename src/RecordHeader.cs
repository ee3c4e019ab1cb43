/*
 * Wraps a device header read together with a timestamp. It decodes a product code, a program
 * version and a user-defined number from fixed positions of the register array, and offers
 * equality checks on two of them.
 */
using System;

namespace Norvavan.Tracking
{
    public class RecordHeader
    {
        private DateTime _time;
        private int[] _values32;
        private UInt32 _producCode;
        private UInt16 _programVersion;
        private UInt32 _userDefineNumber;

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }
        public UInt32 ProductCode
        {
            get { return _producCode; }
        }
        public UInt16 ProgramVersion
        {
            get { return _programVersion; }
            set { _programVersion = value; }
        }
        public UInt32 UserDefineNumber
        {
            get { return _userDefineNumber; }
        }

        /// <summary>
        /// v is the 8-register header: product code v[2]:v[3], program version v[5], user-defined
        /// number v[6]:v[7]. A null header (device not answering) throws, like the other records.
        /// </summary>
        public RecordHeader(DateTime time, int[] v)
        {
            if (v == null)
            {
                throw new System.NullReferenceException("Array Null");
            }
            _time = time;
            _values32 = v;
            // Joins two 16-bit registers, high then low: v[2] = 1 and v[3] = 2 give 0x00010002,
            // that is 65538. v needs at least 8 entries, or the indexing below throws.
            _producCode = (UInt32)((v[2] << 16) | v[3]);
            // The cast keeps only the low 16 bits of v[5].
            _programVersion = (UInt16)v[5];
            _userDefineNumber = (UInt32)((v[6] << 16) | v[7]);
        }

        public bool ChechProductCode(UInt32 value)
        {
            if (_producCode != value)
                return false;
            return true;
        }
        public bool CheckUserDefine(int value)
        {
            // The uint and the int are both widened to long for the comparison, so a negative
            // value never matches.
            if (_userDefineNumber != value)
                return false;
            return true;
        }
    }
}
