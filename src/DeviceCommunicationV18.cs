/*
 * Reads and writes one device's registers over Modbus, using the connection settings of the
 * RecordDeviceDetail0 given at construction. Those settings are a serial port and baud rate, or an
 * IP address and port, with IpSelection choosing which. Each method opens the connection, issues
 * one or two function-3 reads or one function-16 write, and closes it again. This means the calls
 * need no particular order; the step readers make two round trips because they first query the
 * step count. Readers return an int array, or null when opening or any request fails, and writers
 * return the request's success flag.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Norvavan.Tracking
{
    public class DeviceCommunicationV18
    {
        /// <summary>
        /// Shared by every method; each one opens and closes it itself.
        /// </summary>
        private Modbus _modbus;
        private RecordDeviceDetail0 _deviceDetail0;

        public DeviceCommunicationV18(RecordDeviceDetail0 d)
        {
            _modbus = new Modbus();
            _deviceDetail0 = d;
        }

        /// <summary>
        /// Reads the first 8 registers, starting at address 0.
        /// </summary>
        public int[] ReadHeader()
        {
            int[] data = null;
            bool isSuccess = false;
            bool sendStatus = false;


            data = new int[8];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            // sendStatus stays false when Open fails, so a failed connection and a failed read
            // both end in null.
            if (isSuccess)
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 0, 8, ref data, _deviceDetail0.IpSelection.ToString());

            // Close runs on every path, including after a failed Open.
            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return null;

            return data;
        }

        public int[] ReadMeasurements()
        {
            int[] data = null;
            bool isSuccess = false;
            bool sendStatus = false;


            data = new int[90];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            if (isSuccess)
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 4096, 90, ref data, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return null;

            return data;
        }

        public int[] ReadEnergies()
        {
            bool isSuccess = false, sendStatus = false;

            int[] data = null;

            data = new int[40];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            if (isSuccess)
            {
                // Reads 40 registers starting at 8448.
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 8448, 40, ref data, _deviceDetail0.IpSelection.ToString());
            }

            // A reply whose first two registers are both zero counts as a failure. When no request
            // was sent the buffer is still all zeros, so this path also ends in null.
            if ((data[0] | data[1]) == 0)
            {
                sendStatus = false;
            }

            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return null;

            return data;
        }

        /// <summary>
        /// Returns the value of register 12295, or -1 on failure. The three step readers use it to
        /// size their request and return null on -1.
        /// </summary>
        private int ReadStepNumber()
        {
            int[] data = null;
            bool isSuccess = false;
            bool sendStatus = false;


            data = new int[1];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            if (isSuccess)
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 12295, 1, ref data, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return -1;

            return data[0];
        }

        public int[] ReadSteps1()
        {
            bool isSuccess = false, sendStatus = false;

            int[] data = null;

            int fetchLenth;

            int[] fetchData;

            data = new int[80];

            fetchLenth = ReadStepNumber();

            if (fetchLenth == -1)
                return null;

            // Requests 8 registers plus 4 per step from 12288, so 12 steps request 56. The
            // 80-entry result holds up to 18 steps.
            fetchData = new int[8 + fetchLenth * 4];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);


            if (isSuccess)
            {
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 12288, (ushort)(8 + fetchLenth * 4), ref fetchData, _deviceDetail0.IpSelection.ToString());
            }

            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return null;

            // The fetched registers go to the start of the fixed 80-entry array, and entries past
            // the request stay zero.
            fetchData.CopyTo(data, 0);

            return data;
        }

        public int[] ReadSteps2()
        {
            bool isSuccess = false, sendStatus = false;

            int[] data = null;

            int fetchLenth;

            int[] fetchData;

            data = new int[78];

            fetchLenth = ReadStepNumber();

            if (fetchLenth == -1)
                return null;

            // Requests 6 registers plus 4 per step from 12546; 18 steps fill the 78-entry result
            // exactly.
            fetchData = new int[6 + fetchLenth * 4];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);


            if (isSuccess)
            {
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 12546, (ushort)(6 + fetchLenth * 4), ref fetchData, _deviceDetail0.IpSelection.ToString());
            }

            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return null;

            // Entries past the fetched registers stay zero, so callers always get 78 values.
            fetchData.CopyTo(data, 0);

            return data;
        }

        public int[] ReadSteps3()
        {
            bool isSuccess = false, sendStatus = false;

            int[] data = null;

            int fetchLenth;

            int[] fetchData;

            data = new int[92];

            fetchLenth = ReadStepNumber();

            if (fetchLenth == -1)
                return null;

            // Requests 2 registers plus 5 per step from 13312; 18 steps give 92, the size of the
            // result.
            fetchData = new int[2 + fetchLenth * 5];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);


            if (isSuccess)
            {
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 13312, (ushort)(2 + fetchLenth * 5), ref fetchData, _deviceDetail0.IpSelection.ToString());
            }

            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return null;

            // Entries past the fetched registers stay zero, so callers always get 92 values.
            fetchData.CopyTo(data, 0);

            return data;
        }

        public int[] ReadParameters()
        {
            int[] data = null;
            bool isSuccess = false;
            bool sendStatus = false;


            data = new int[34];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            if (isSuccess)
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 16384, 34, ref data, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return null;

            return data;
        }

        public int[] ReadHarmonics1()
        {
            bool isSuccess = false, sendStatus = false;

            // The 102 registers are read as two requests: 48 from 20480, then 54 from 20528 (20480
            // + 48), which follows on directly. They are joined in that order.
            int[] data = new int[102], data1 = new int[48], data2 = new int[54];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            if (isSuccess)
            {
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 20480, 48, ref data1, _deviceDetail0.IpSelection.ToString());

                // The second request runs only if the first succeeded, so sendStatus reflects
                // both.
                if (sendStatus)
                    sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 20528, 54, ref data2, _deviceDetail0.IpSelection.ToString());
            }

            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return null;

            data1.CopyTo(data, 0);
            data2.CopyTo(data, 48);

            return data;
        }

        public int[] ReadHarmonics2()
        {
            bool isSuccess = false, sendStatus = false;

            // Same two-part read as ReadHarmonics1: 48 registers from 20992, then 48 from 21040
            // (20992 + 48).
            int[] data = new int[96], data1 = new int[48], data2 = new int[48];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            if (isSuccess)
            {
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 20992, 48, ref data1, _deviceDetail0.IpSelection.ToString());

                if (sendStatus)
                    sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 21040, 48, ref data2, _deviceDetail0.IpSelection.ToString());
            }

            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return null;

            data1.CopyTo(data, 0);
            data2.CopyTo(data, 48);

            // Turns unsigned 16-bit register values into signed ones: 65535 becomes -1, 32768
            // becomes -32768, and 32767 stays.
            for (int j = 0; j < data.Length; j++)
            {
                if (data[j] > 32767)
                {
                    data[j] = data[j] - 65536;
                }
            }

            return data;
        }

        public int[] ReadAlarmCounters()
        {
            int[] data = null;
            bool isSuccess = false;
            bool sendStatus = false;


            data = new int[33];

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            if (isSuccess)
                sendStatus = _modbus.SendFc3(_deviceDetail0.DeviceOrder, 65280, 33, ref data, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());


            if (sendStatus == false)
                return null;

            return data;
        }

        public bool WriteDeviceId(int d)
        {
            bool isSuccess = false, result = false;

            ushort high = 0, low = 0;

            // Splits the id into two 16-bit words, high first: 0x00012345 gives high 0x0001 and
            // low 0x2345. The shift pair keeps the lower 16 bits sign-extended, and the ushort
            // cast drops the extension.
            high = (ushort)(d >> 16);

            int tempData = d;
            tempData <<= 16;
            tempData >>= 16;

            low = (ushort)tempData;
            

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port, _deviceDetail0.DeviceOrder);

            if (isSuccess)
            {
                // Writes both words with function 16 to registers 6 and 7, high word first.
                result = _modbus.SendFc16(_deviceDetail0.DeviceOrder, 6, 2, new ushort[2] { high, low }, _deviceDetail0.IpSelection.ToString());
            }

            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            return result;
        }

        public bool WriteReadCode(int d)
        {
            bool isSuccess = false;
            bool result = false;

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                 _deviceDetail0.DeviceOrder);

            if (isSuccess)
                result = _modbus.SendFc16(_deviceDetail0.DeviceOrder, 16417, 1, new ushort[1] { (ushort)d }, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            return result;
        }

        public bool WriteWriteCode(int d)
        {
            bool isSuccess = false;
            bool result = false;

            isSuccess = _modbus.Open(_deviceDetail0.ComAddress,
                _deviceDetail0.BaudRate,
                8,
                Parity.None, StopBits.One,
                _deviceDetail0.IpSelection.ToString(),
                _deviceDetail0.IpAddress,
                _deviceDetail0.Port,
                _deviceDetail0.DeviceOrder);

            if (isSuccess)
                result = _modbus.SendFc16(_deviceDetail0.DeviceOrder, 16416, 1, new ushort[1] { (ushort)d }, _deviceDetail0.IpSelection.ToString());

            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            return result;
        }

        /// <summary>
        /// Connects with the passed record's settings rather than those given at construction, so
        /// it can address another device. It writes the fixed value 21930 to register 65532.
        /// </summary>
        public bool SendEnergyReset(RecordDeviceDetail0 d)
        {
            bool isSuccess = false;
            bool result = false;

            isSuccess = _modbus.Open(d.ComAddress,
                d.BaudRate,
                8,
                Parity.None, StopBits.One,
                 d.IpSelection.ToString(),
                 d.IpAddress,
                 d.Port,
                 d.DeviceOrder);

            if (isSuccess)
                result = _modbus.SendFc16(d.DeviceOrder, 65532, 1, new ushort[1] { 21930 }, d.IpSelection.ToString());

            _modbus.Close(d.IpSelection.ToString());

            return result;
        }
    }
}
