/*
 * Holds one device's connection and protocol settings. It supports a serial address, an IP address
 * and port, baud rate, device order, device type and Modbus version. It can be filled either from
 * explicit values or from a positional DataRow. The properties are plain get/set wrappers with no
 * checks, so any value, including null strings, is stored as given.
 */
namespace Norvavan.Tracking
{
    public class RecordDeviceDetail0 {
        private int _id;
        private byte _ipSelection;
        private string _comAddress;
        private string _ipAddress;
        private int _port;
        private int _baudRate;
        private byte _deviceOrder;
        private int _deviceType;
        private int _modbusVersion;
        public int Id {
            get { return _id; }
            set { _id = value; }
        }
        public byte IpSelection {
            get { return _ipSelection; }
            set { _ipSelection = value; }
        }
        public string ComAddress {
            get { return _comAddress; }
            set { _comAddress = value; }
        }
        public string IpAddress {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }
        public int Port {
            get { return _port; }
            set { _port = value; }
        }
        public int BaudRate {
            get { return _baudRate; }
            set { _baudRate = value; }
        }
        public byte DeviceOrder {
            get { return _deviceOrder; }
            set { _deviceOrder = value; }
        }
        public int DeviceType {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        public int ModbusVersion {
            get { return _modbusVersion; }
            set { _modbusVersion = value; }
        }
        public RecordDeviceDetail0(byte ipSelection, string comAddress, string ipAddress, int port, int baudRate,
            byte deviceOrder, int deviceType, int modbusVersion) {
            // Id is not among the parameters, so an object built here keeps Id at 0 until it is
            // set.
            IpSelection = ipSelection;
            ComAddress = comAddress;
            IpAddress = ipAddress;
            Port = port;
            BaudRate = baudRate;
            DeviceOrder = deviceOrder;
            this.DeviceType = deviceType;
            ModbusVersion = modbusVersion;
        }
        /// <summary>
        /// Reads a DevicesDetails row by position: Id, IpSelection, ComAddress, IpAddress, Port,
        /// BaudRate, DeviceOrder, DeviceType, ModbusVersion.
        /// </summary>
        public RecordDeviceDetail0(System.Data.DataRow row) {
            // Each numeric column goes through ToString then Parse, so a DBNull cell becomes empty
            // text and throws FormatException. For the two byte columns (1 and 6), a stored 300
            // throws OverflowException because byte only holds 0–255.
            Id = int.Parse(row[0].ToString());
            IpSelection = byte.Parse(row[1].ToString());
            ComAddress = row[2].ToString();
            IpAddress = row[3].ToString();
            Port = int.Parse(row[4].ToString());
            BaudRate = int.Parse(row[5].ToString());
            DeviceOrder = byte.Parse(row[6].ToString());
            DeviceType = int.Parse(row[7].ToString());
            ModbusVersion = int.Parse(row[8].ToString());
        }
    }
}
