/*
 * Reads and writes one M01 device over Modbus, using the port, baud rate and IP settings held in
 * the RecordDeviceDetail0 given at construction. Each read method opens the link and sends one
 * function-3 (read holding registers) request for a fixed block. It then closes the link and
 * returns the filled array, or null when the request did not succeed. The blocks start at 0,
 * 0x1000, 0x2000, 0x3000, 0x4000 and 0x5000, with 8, 33, 29, 29, 32 and 7 registers. WriteDeviceId
 * writes one value as two registers with function 16. No link stays open between calls.
 */
using System.Windows.Forms;
using System.IO.Ports;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Classe DeviceCommunication. Cette classe met en œuvre les canaux de communication avec les dispositifs M01. 
    /// </summary>
    internal class DeviceCommunicationM01
    {
        /// <summary>
        /// Objet de communication Modbus.
        /// </summary>
        private Modbus _modbus; 

        //Informations sur l'état du dispositif
        private RecordDeviceDetail0 _deviceDetail0;

        #region ENGINE_THREAD
        /// <summary>
        /// Constructeur
        /// </summary>
        public DeviceCommunicationM01(RecordDeviceDetail0 DeviceDetail0)
        {
            // One Modbus object is reused by every read and write, and each method opens and
            // closes its link itself.
            _modbus = new Modbus();

            // Supplies the port, baud rate, IP selection, IP address, TCP port and device order
            // passed to every Open, SendFc3, SendFc16 and Close call.
            _deviceDetail0 = DeviceDetail0;
        }        
        #endregion

        #region READ_DEVICE_VALUES

        /// <summary>
        /// Lire les données dans l'entête dans le dispositif.
        /// </summary>
        public int[] ReadHeader()
        {
            bool Opened = false;
            bool Sended = false;

            // Sized to the register count requested below (8); SendFc3 receives the array by
            // reference so that it can fill it.
            int[] Values32 = new int[8];
                        
            // Serial framing is fixed at 8 data bits, no parity and one stop bit. The IP selection
            // is passed as text, and the same text is given to SendFc3 and Close.
            Opened = _modbus.Open(_deviceDetail0.ComAddress, _deviceDetail0.BaudRate, 8, Parity.None, StopBits.One, _deviceDetail0.IpSelection.ToString(), _deviceDetail0.IpAddress, _deviceDetail0.Port, _deviceDetail0.DeviceOrder);
            if (Opened)
            {
                //Voir page 141 du manuel AF630_M
                Sended = _modbus.SendFc3(_deviceDetail0.DeviceOrder,
                    (ushort)0/*Address*/, (ushort)8, ref Values32
                    , _deviceDetail0.IpSelection.ToString());
            }
            // Close runs even when Open failed, so the link is released on every path before the
            // result is decided.
            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            // Sended stays false when Open fails or the request fails, and the caller then gets
            // null rather than a zeroed array.
            if (!Sended)
            {
                return null;
            }
            return Values32;
        }

        /// <summary>
        /// Lire les données instantannées valeurs dans le dispositif.
        /// </summary>
        public int[] ReadInstantValues()
        {
            bool Opened = false;
            bool Sended = false;

            // 33 registers from address 0x1000; the array length matches the count requested.
            int[] Values32 = new int[33];
           
            Opened = _modbus.Open(_deviceDetail0.ComAddress, _deviceDetail0.BaudRate, 8, Parity.None, StopBits.One, _deviceDetail0.IpSelection.ToString(), _deviceDetail0.IpAddress, _deviceDetail0.Port, _deviceDetail0.DeviceOrder);
            if (Opened)
            {                
                //Voir page 141 du manuel AF630_M
                Sended = _modbus.SendFc3(_deviceDetail0.DeviceOrder,
                    (ushort)0x1000/*Address*/, (ushort)33, ref Values32
                    , _deviceDetail0.IpSelection.ToString());
            }
            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            if (!Sended)
            {
                return null;
            }
            return Values32;
        }

        /// <summary>
        /// Lire les données Demand des valeurs dans le dispositif.
        /// </summary>
        public int[] ReadDemandValues()
        {
            bool Opened = false;
            bool Sended = false;

            // 29 registers from 0x2000; the peak block below uses the same size at 0x3000.
            int[] Values32 = new int[29];

            Opened = _modbus.Open(_deviceDetail0.ComAddress, _deviceDetail0.BaudRate, 8, Parity.None, StopBits.One, _deviceDetail0.IpSelection.ToString(), _deviceDetail0.IpAddress, _deviceDetail0.Port, _deviceDetail0.DeviceOrder);
            if (Opened)
            {
                //Voir page 141 du manuel AF630_M
                Sended = _modbus.SendFc3(_deviceDetail0.DeviceOrder,
                    (ushort)0x2000/*Address*/, (ushort)29, ref Values32
                    , _deviceDetail0.IpSelection.ToString());
            }
            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            if (!Sended)
            {
                return null;
            }
            return Values32;
        }

        /// <summary>
        /// Lire les données de Peak valeurs dans le dispositif.
        /// </summary>
        public int[] ReadPeakValues()
        {
            bool Opened = false;
            bool Sended = false;

            int[] Values32 = new int[29];

            Opened = _modbus.Open(_deviceDetail0.ComAddress, _deviceDetail0.BaudRate, 8, Parity.None, StopBits.One, _deviceDetail0.IpSelection.ToString(), _deviceDetail0.IpAddress, _deviceDetail0.Port, _deviceDetail0.DeviceOrder);
            if (Opened)
            {
                //Voir page 141 du manuel AF630_M
                Sended = _modbus.SendFc3(_deviceDetail0.DeviceOrder,
                    (ushort)0x3000/*Address*/, (ushort)29, ref Values32
                    , _deviceDetail0.IpSelection.ToString());
            }
            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            if (!Sended)
            {
                return null;
            }
            return Values32;
        }

        /// <summary>
        /// Lire les énergies dans le dispositif.
        /// </summary>
        public int[] ReadEnergies()
        {
            bool Opened = false;
            bool Sended = false;

            // 32 registers from 0x4000.
            int[] Values32 = new int[32];

            Opened = _modbus.Open(_deviceDetail0.ComAddress, _deviceDetail0.BaudRate, 8, Parity.None, StopBits.One, _deviceDetail0.IpSelection.ToString(), _deviceDetail0.IpAddress, _deviceDetail0.Port, _deviceDetail0.DeviceOrder);
            if (Opened)
            {                
                //Voir page 141 du manuel AF630_M
                Sended = _modbus.SendFc3(_deviceDetail0.DeviceOrder,
                    (ushort)0x4000/*Address*/, (ushort)32, ref Values32
                    , _deviceDetail0.IpSelection.ToString());
            }

            // A reply whose first two values are both zero is treated as failed, so the caller
            // gets null instead of an all-zero energy set. For example, {0, 0, 5, ...} returns
            // null even though the read itself succeeded. When Open failed the array is still all
            // zeros, so this test also gives false.
            if ((Values32[0]|Values32[1]) == 0)
            {                
                Sended = false;
            }
            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            if (!Sended)
            {
                return null;
            }

            return Values32;
        }
        
        /// <summary>
        /// Lire les données des paramètres dans le dispositif.
        /// </summary>
        public int[] ReadParameters()
        {
            bool Opened = false;
            bool Sended = false;

            // 7 registers from 0x5000, the same count of values that RecordParametersM01 keeps.
            int[] Values32 = new int[7];

            Opened = _modbus.Open(_deviceDetail0.ComAddress, _deviceDetail0.BaudRate, 8, Parity.None, StopBits.One, _deviceDetail0.IpSelection.ToString(), _deviceDetail0.IpAddress, _deviceDetail0.Port, _deviceDetail0.DeviceOrder);
            if (Opened)
            {                
                //Voir page 141 du manuel AF630_M
                Sended = _modbus.SendFc3(_deviceDetail0.DeviceOrder,
                    (ushort)0x5000/*Address*/, (ushort)7, ref Values32
                    , _deviceDetail0.IpSelection.ToString());
            }
            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            if (!Sended)
            {
                return null;
            }
            return Values32;
        }

        #endregion

        #region WRITE_DEVICE_VALUES

        # region DeviceAddress

        /// <summary>
        /// Ecrire l'identifiant du dispositif dans le dispositif.
        /// </summary>
        /// <param name="deviceIdM01">Id du dispositif à régler.</param>
        public bool WriteDeviceId(int deviceIdM01)
        {
            bool Opened = false;
            bool Sended = false;

            ushort val1 = 0;
            ushort val2 = 0;
            int vald16 = deviceIdM01;
            // Keeps only the low 16 bits of the id: the shift left then right and the ushort cast
            // discard the rest. Example: 0x00012345 gives val2 = 0x2345.
            val2 = (ushort)((vald16 << 16) >> 16);
            // High 16 bits: 0x00012345 gives val1 = 0x0001. This word goes first, so the device
            // receives the high word and then the low word.
            val1 = (ushort)(deviceIdM01 >> 16);

            Opened = _modbus.Open(_deviceDetail0.ComAddress, _deviceDetail0.BaudRate, 8, Parity.None, StopBits.One, _deviceDetail0.IpSelection.ToString(), _deviceDetail0.IpAddress, _deviceDetail0.Port, _deviceDetail0.DeviceOrder);
            if(Opened)
            {
                // Function 16 writes the two words to registers 6 and 7 in one request.
                Sended =  _modbus.SendFc16(_deviceDetail0.DeviceOrder,
                    (ushort)6/*Address*/, (ushort)2, new ushort[]{val1,val2}
                    , _deviceDetail0.IpSelection.ToString());
            }
            _modbus.Close(_deviceDetail0.IpSelection.ToString());

            // True only if the port opened and the write request succeeded.
            return Sended;
        }
        # endregion

        #endregion        
    }
}
