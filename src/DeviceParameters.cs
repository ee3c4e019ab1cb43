/*
 * Holds a device's sixteen numeric settings, including a date and time split into separate fields,
 * and converts them between an int array and a ushort array. SetValues reads indexes 0 to 15 and
 * rebuilds the date fields from the DateTime it creates. GetValueArray writes the individual
 * fields back in the same index order.
 */
using System;
namespace Norvavan.Tracking
{
    public class DeviceParameters
    {
        #region Variables
        public int _vtrf;
        public int _ctrf;
        public int _deviceNumber;
        public int _speed;
        public int _parity;
        public int _stopBits;
        public int _connectionType;
        public int _veriKayitZamani;
        public int _demandTimeInterval;
        public int _demandTimeSubInterval;
        public int _year;
        public int _month;
        public int _day;
        public int _hour;
        public int _minute;
        public int _second;
        public DateTime _dateTime;
        #endregion
        #region Methods
        /// <summary>
        /// Needs at least 16 entries, and index 10 counts years past 2000, so 7 becomes 2007 and
        /// _year goes back to 7. An impossible date makes the DateTime constructor throw
        /// ArgumentOutOfRangeException after indexes 0 to 9 are already stored.
        /// </summary>
        public void SetValues(int[] values)
        {
            if (values == null)
                throw new Exception("Array is not set reference to an object");
            _vtrf = values[0];
            _ctrf = values[1];
            _deviceNumber = values[2];
            _speed = values[3];
            _parity = values[4];
            _stopBits = values[5];
            _connectionType = values[6];
            _veriKayitZamani = values[7];
            _demandTimeInterval = values[8];
            _demandTimeSubInterval = values[9];
            _dateTime = new DateTime(values[10] + 2000, values[11], values[12], values[13], values[14], values[15]);
            _year = _dateTime.Year - 2000;
            _month = _dateTime.Month;
            _day = _dateTime.Day;
            _hour = _dateTime.Hour;
            _minute = _dateTime.Minute;
            _second = _dateTime.Second;
        }
        public ushort[] GetValueArray()
        {
            // Built from the separate fields rather than _dateTime, so fields changed directly are
            // written as they stand. In an unchecked context each cast keeps only the low 16 bits,
            // so -1 becomes 65535.
            ushort[] values = new ushort[16];
            values[0] = (ushort)_vtrf;
            values[1] = (ushort)_ctrf;
            values[2] = (ushort)_deviceNumber;
            values[3] = (ushort)_speed;
            values[4] = (ushort)_parity;
            values[5] = (ushort)_stopBits;
            values[6] = (ushort)_connectionType;
            values[7] = (ushort)_veriKayitZamani;
            values[8] = (ushort)_demandTimeInterval;
            values[9] = (ushort)_demandTimeSubInterval;
            values[10] = (ushort)_year;
            values[11] = (ushort)_month;
            values[12] = (ushort)_day;
            values[13] = (ushort)_hour;
            values[14] = (ushort)_minute;
            values[15] = (ushort)_second;
            return values;
        }
        #endregion
    }

}
