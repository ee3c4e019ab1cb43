using System;
using System.IO.Ports;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Communication with V12 devices, modelled on DeviceCommunicationV18: every call opens the
    /// link, sends one request and closes again, and a failed read returns null. The code gives no
    /// V12 register addresses, so the V18 layout is assumed: header 0 (8), measurements 0x1000
    /// (60), energies 0x2100 (26, thirteen 64-bit values), steps 0x3000 (8 + 4 × 12 = 56),
    /// parameters 0x4000 (43), device id at register 6.
    /// </summary>
    public class DeviceCommunicationV12
    {
        private Modbus _modbus;
        private RecordDeviceDetail0 _deviceDetail0;

        public DeviceCommunicationV12(RecordDeviceDetail0 d)
        {
            _modbus = new Modbus();
            _deviceDetail0 = d;
        }

        /// <summary>
        /// Reads count holding registers from start; null when the open or the read fails.
        /// </summary>
        private int[] Read(ushort start, ushort count)
        {
            bool isSuccess = false;
            bool sendStatus = false;
            int[] data = new int[count];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            if (isSuccess)
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, start, count, ref data, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            if (sendStatus == false)
                return null;

            return data;
        }

        public int[] ReadHeader()
        {
            return Read(0, 8);
        }

        public int[] ReadMeasurements()
        {
            return Read(4096, 60);
        }

        /// <summary>
        /// As for V18, a reply whose first two registers are both zero counts as a failure.
        /// </summary>
        public int[] ReadEnergies()
        {
            int[] data = Read(8448, 26);
            if (data != null && (data[0] | data[1]) == 0)
                return null;
            return data;
        }

        public int[] ReadSteps()
        {
            return Read(12288, 56);
        }

        public int[] ReadParameters()
        {
            return Read(16384, 43);
        }

        /// <summary>
        /// Writes the 32-bit id into registers 6 and 7, high word first.
        /// </summary>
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
