using System;
using System.IO.Ports;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Communication with EA analysers, modelled on DeviceCommunicationV18: every call opens the
    /// link, sends its requests and closes again, and a failed read returns null. The code gives no
    /// EA register addresses, so the V18 layout is assumed: header 0 (8), measurements 0x1000 (49),
    /// energies 0x2100 (70, thirty-five 64-bit values), parameters 0x4000 (6), harmonics1 0x5000
    /// (48) + 0x5030 (54), harmonics2 0x5200 (48) + 0x5230 (48, signed), device id at register 6.
    /// The pulse outputs have no V18 counterpart; they follow the Multiser02 relay handshake
    /// (order, get/set control, read block, write block) at 0x8020: inputs 0x8020 (2: output,
    /// energy type), get/set control 0x8022 (write 1 = get, 3 = set; reads 4 when got, 6 when
    /// set), values 0x8023 (6: output, energy type, type, rate, width, period), outputs 0x8025
    /// (4: type, rate, width, period).
    /// </summary>
    public class DeviceCommunicationEA
    {
        private const ushort PulseOutInputs = 0x8020;
        private const ushort PulseOutGetSetConfig = 0x8022;
        private const ushort PulseOutValues = 0x8023;
        private const ushort PulseOutOutputs = 0x8025;

        private Modbus _modbus;
        private RecordDeviceDetail0 _deviceDetail0;

        public DeviceCommunicationEA(RecordDeviceDetail0 d)
        {
            _modbus = new Modbus();
            _deviceDetail0 = d;
        }

        private bool Open()
        {
            return _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);
        }

        /// <summary>
        /// Reads count holding registers from start; null when the open or the read fails.
        /// </summary>
        private int[] Read(ushort start, ushort count)
        {
            bool sendStatus = false;
            int[] data = new int[count];

            if (Open())
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, start, count, ref data, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            if (sendStatus == false)
                return null;

            return data;
        }

        private bool Write(ushort start, ushort[] values)
        {
            bool result = false;

            if (Open())
                result = _modbus.SendFc16(_deviceDetail0.DeviceOrder, start, (ushort)values.Length, values, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            return result;
        }

        public int[] ReadHeader()
        {
            return Read(0, 8);
        }

        public int[] ReadMeasurements()
        {
            return Read(4096, 49);
        }

        /// <summary>
        /// As for V18, a reply whose first two registers are both zero counts as a failure.
        /// </summary>
        public int[] ReadEnergies()
        {
            int[] data = Read(8448, 70);
            if (data != null && (data[0] | data[1]) == 0)
                return null;
            return data;
        }

        public int[] ReadParameters()
        {
            return Read(16384, 6);
        }

        /// <summary>
        /// Two adjacent blocks, 48 registers at 20480 and 54 at 20528, joined into 102 values.
        /// </summary>
        public int[] ReadHarmonics1()
        {
            int[] data1 = Read(20480, 48);
            if (data1 == null)
                return null;
            int[] data2 = Read(20528, 54);
            if (data2 == null)
                return null;

            int[] data = new int[102];
            data1.CopyTo(data, 0);
            data2.CopyTo(data, 48);
            return data;
        }

        /// <summary>
        /// Two adjacent 48-register blocks at 20992 and 21040, joined into 96 signed values.
        /// </summary>
        public int[] ReadHarmonics2()
        {
            int[] data1 = Read(20992, 48);
            if (data1 == null)
                return null;
            int[] data2 = Read(21040, 48);
            if (data2 == null)
                return null;

            int[] data = new int[96];
            data1.CopyTo(data, 0);
            data2.CopyTo(data, 48);
            for (int j = 0; j < data.Length; j++)
            {
                if (data[j] > 32767)
                {
                    data[j] = data[j] - 65536;
                }
            }
            return data;
        }

        /// <summary>
        /// Writes the 32-bit id into registers 6 and 7, high word first.
        /// </summary>
        public bool WriteDeviceId(int d)
        {
            return Write(6, new ushort[2] { (ushort)(d >> 16), (ushort)d });
        }

        /// <summary>
        /// Selects the pulse output and energy type whose settings the next get reads.
        /// </summary>
        public bool _poWritePulseOutInputs(ushort[] d)
        {
            return Write(PulseOutInputs, d);
        }

        /// <summary>
        /// 1 asks the device to load the selected pulse output, 3 to store the written settings.
        /// </summary>
        public bool _poWriteGetSetCOnfig(int d)
        {
            return Write(PulseOutGetSetConfig, new ushort[1] { (ushort)d });
        }

        /// <summary>
        /// The get/set status: 4 once a get is done, 6 once a set succeeded; 0xFF (above 3, not 6,
        /// as FormMonitoringMultiser02 gives) when the read fails.
        /// </summary>
        public int _poReadGetSetCOnfig()
        {
            int[] data = Read(PulseOutGetSetConfig, 1);
            if (data == null)
                return 0xFF;
            return data[0];
        }

        /// <summary>
        /// Output, energy type, type, rate, width and period of the selected pulse output; null
        /// when the read fails.
        /// </summary>
        public int[] _poReadPulseOutValues()
        {
            return Read(PulseOutValues, 6);
        }

        public bool _poWritePulseOutOutputs(ushort[] d)
        {
            return Write(PulseOutOutputs, d);
        }
    }
}
