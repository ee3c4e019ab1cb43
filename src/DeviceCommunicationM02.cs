using System;
using System.IO.Ports;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Communication with M02 devices, modelled on DeviceCommunicationV18: only the header
    /// (address 0, 8 registers) is read and the device id written (registers 6 and 7, high word
    /// first), as in the V18 layout; every call opens and closes the link.
    /// </summary>
    public class DeviceCommunicationM02
    {
        private Modbus _modbus;
        private RecordDeviceDetail0 _deviceDetail0;

        public DeviceCommunicationM02(RecordDeviceDetail0 d)
        {
            _modbus = new Modbus();
            _deviceDetail0 = d;
        }

        /// <summary>
        /// Returns null when the open or the read fails.
        /// </summary>
        public int[] ReadHeader()
        {
            bool isSuccess = false;
            bool sendStatus = false;
            int[] data = new int[8];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            if (isSuccess)
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 0, 8, ref data, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            if (sendStatus == false)
                return null;

            return data;
        }

        public bool WriteDeviceId(int d)
        {
            bool isSuccess = false, result = false;

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port, _deviceDetail0.DeviceOrder);

            if (isSuccess)
                result = _modbus.SendFc16(_deviceDetail0.DeviceOrder, 6, 2, new ushort[2] { (ushort)(d >> 16), (ushort)d }, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            return result;
        }
    }
}
