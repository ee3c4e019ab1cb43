/*
 * Talks Modbus to one device over either a serial port or TCP: it builds request frames with a
 * CRC-16, sends them and checks the replies. Open records the transport settings, and every later
 * send or read gets the same connection type string to pick its branch. The serial port stays open
 * between calls, while each TCP exchange opens a fresh TcpClient to the stored address and closes
 * it afterwards. Function 3 and 16 requests go through BuildMessageCOM and GetCRC, and their
 * replies go through GetResponse or a byte loop and then CheckResponse. Every exchange sets
 * connectionStatus from its own outcome, and two helpers only format frames as text.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;

namespace Norvavan.Tracking
{
    public class Modbus
    {
        /// <summary>
        /// Shared read and write timeout in milliseconds (10 s) for the serial port and the TCP
        /// streams. A read that waits longer throws, and the calling exchange reports false.
        /// </summary>
        private const int timeout = 10000;
        #region Değişkenler ve Yapıcılar

        /// <summary>
        /// Reconfigured only when it is closed, by the serial OpenCommunication, and kept open
        /// across exchanges until Close.
        /// </summary>
        SerialPort sp;
        /// <summary>
        /// Replaced by a new TcpClient on every TCP open, send or read, so no socket stays open
        /// between calls.
        /// </summary>
        TcpClient istemci;

        /// <summary>
        /// Target of every TCP exchange. Only Open's TCP branch sets it, so Open must run before
        /// any TCP send or read.
        /// </summary>
        string lastConnectedIPNo;
        int lastConnectedPortNo;

        /// <summary>
        /// Holds the outcome of the last open, close or exchange; getConnectionStatus returns it
        /// unchanged.
        /// </summary>
        int connectionStatus;
        /// <summary>
        /// Last 8-byte function 16 reply that passed its checks. It stays null until the first
        /// success and keeps the previous reply when a later write fails.
        /// </summary>
        public byte[] _f16Response = null; 

        public Modbus()
        {
            sp = new SerialPort();
            istemci = new TcpClient();
            lastConnectedIPNo = "";
            connectionStatus = 4;

            sp.ReadTimeout = sp.WriteTimeout = timeout;
            istemci.ReceiveTimeout = istemci.SendTimeout = timeout;
        }

        #endregion

        #region Bağlantı Metotları

        public int getConnectionStatus()
        {
            return connectionStatus;
        }

        /// <summary>
        /// Any ConnectionType other than Protocol.SERIALTYPE takes the TCP branch. For TCP the
        /// address and port are stored first, because the TCP OpenCommunication and all later TCP
        /// exchanges connect to the stored fields rather than to their arguments.
        /// </summary>
        public bool Open(string PortName, int BaudRate, int DataBits, Parity Parity, StopBits StopBits, string ConnectionType, string IPNo, int PortNo, byte UnitID)
        {
            if (ConnectionType == Protocol.SERIALTYPE)
                return OpenCommunication(PortName, BaudRate, DataBits, Parity, StopBits);
            else
            {
                lastConnectedIPNo = IPNo;
                lastConnectedPortNo = PortNo;
                return OpenCommunication(IPNo, PortNo, UnitID);
            }
        }


        /// <summary>
        /// Applies the settings and opens the port only when the port is closed; if it is already
        /// open, nothing changes and the call returns false. Any exception from Open is turned into
        /// false.
        /// </summary>
        private bool OpenCommunication(string PortName, int BaudRate, int DataBits, Parity Parity, StopBits StopBits)
        {
            bool result = false;

            if (!sp.IsOpen)
            {
                sp.PortName = PortName;
                sp.BaudRate = BaudRate;
                sp.DataBits = DataBits;
                sp.Parity = Parity;
                sp.StopBits = StopBits;
                sp.ReadTimeout = timeout;
                sp.WriteTimeout = timeout;
                try
                {
                    sp.Open();
                    result = true;
                }
                catch
                {
                    result = false;
                }
            }

            // The status follows only this call's result.
            if (result)
                connectionStatus = ConnectionStatus.CONNECTED;
            else
                connectionStatus = ConnectionStatus.DISCONNECTED;

            return result;
        }

        /// <summary>
        /// Checks that the stored address accepts a TCP connection, then closes that connection
        /// again. True means the connect succeeded, and no connection is kept for later calls.
        /// </summary>
        private bool OpenCommunication(string IPNo, int PortNo, byte UnitID)
        {
            bool result = false;

            // A fresh client is needed each time, because a closed TcpClient cannot connect again.
            istemci = new TcpClient();

            try
            {
                // Connects to the stored fields, which Open set from these same values just before
                // calling this method.
                istemci.Connect(lastConnectedIPNo, lastConnectedPortNo);

                if (istemci.Connected)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
                result = false;
            }
            finally
            {
                // The connection is closed even on success, so a true result only shows that the
                // endpoint was reachable at that moment.
                istemci.Close();
            }

            if (result)
                connectionStatus = ConnectionStatus.CONNECTED;
            else
                connectionStatus = ConnectionStatus.DISCONNECTED;

            return result;

        }

        /// <summary>
        /// The status becomes CLOSED first, whatever the outcome. For serial, false means the port
        /// was not open or closing it threw. For TCP there is no lasting connection, so the method
        /// returns true at once.
        /// </summary>
        public bool Close(string ConnectionType)
        {
            connectionStatus = ConnectionStatus.CLOSED;

            if (ConnectionType == Protocol.SERIALTYPE)
            {
                if (sp.IsOpen)
                {
                    try
                    {
                        sp.Close();
                    }
                    catch
                    {
                        return false;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region CRC & MesajOluşturma Metotları

        /// <summary>
        /// Computes the Modbus CRC-16 (start value 0xFFFF, reflected polynomial 0xA001) over every
        /// byte except the last two, which are treated as the CRC slot. The low byte goes to CRC[0]
        /// and the high byte to CRC[1], the order Modbus sends them; for an 8-byte request only
        /// bytes 0 to 5 are covered.
        /// </summary>
        public void GetCRC(byte[] message, ref byte[] CRC)
        {
            //Function expects a modbus message of any length as well as a 2 byte CRC array in which to 
            //return the CRC values:

            ushort CRCFull = 0xFFFF;
            char CRCLSB;

            // With a message of two bytes or fewer no byte is processed, and CRC gets the start
            // value split into 0xFF and 0xFF.
            for (int i = 0; i < (message.Length) - 2; i++)
            {
                CRCFull = (ushort)(CRCFull ^ message[i]);

                // Each of the eight rounds shifts out the lowest bit; when that bit was 1, the
                // polynomial is XORed in.
                for (int j = 0; j < 8; j++)
                {
                    CRCLSB = (char)(CRCFull & 0x0001);
                    CRCFull = (ushort)((CRCFull >> 1) & 0x7FFF);

                    if (CRCLSB == 1)
                    {
                        CRCFull = (ushort)(CRCFull ^ 0xA001);
                    }
                }
            }

            // Low byte first matches the order in which CheckResponse compares the last two frame
            // bytes.
            CRC[1] = (byte)((CRCFull >> 8) & 0xFF);
            CRC[0] = (byte)(CRCFull & 0xFF);
        }

        /// <summary>
        /// Writes the six-byte request head into message[0..5]: unit id, function code, then start
        /// and count, each high byte first. It then writes the CRC of everything before the last
        /// two bytes into those two bytes. The caller sizes the array and must fill any payload
        /// after byte 5 before calling, because the CRC covers it; for function 3 the array is
        /// exactly 8 bytes, so the CRC lands in bytes 6 and 7.
        /// </summary>
        public void BuildMessageCOM(byte id, byte function, ushort start, ushort registers, ref byte[] message)
        {

            //Array to receive CRC bytes:
            byte[] CRC = new byte[2];
            message[0] = id;
            message[1] = function;
            // Example: start 300 (0x012C) becomes bytes 1 and 44.
            message[2] = (byte)(start >> 8);
            message[3] = (byte)start;
            message[4] = (byte)(registers >> 8);
            message[5] = (byte)registers;

            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];
        }

        /// <summary>
        /// Fills only the first five bytes with function code, address and value, high byte first.
        /// There is no unit id and no CRC, and the rest of the array is left as the caller set it.
        /// </summary>
        private void BuildMessageDB(byte function, ushort address, ushort value, ref byte[] message)
        {
            message[0] = function;
            message[1] = (byte)(address >> 8);
            message[2] = (byte)address;
            message[3] = (byte)(value >> 8);
            message[4] = (byte)value;

        }

        /// <summary>
        /// True when the CRC of all but the last two bytes equals those two bytes, low byte first.
        /// Only the CRC is compared; id, function code and length are not examined.
        /// </summary>
        public bool CheckResponse(byte[] response)
        {
            //Perform a basic CRC check:
            //REQUST INPUT = RESPONSE
            byte[] CRC = new byte[2];
            GetCRC(response, ref CRC);
            if (CRC[0] == response[response.Length - 2] && CRC[1] == response[response.Length - 1])
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads exactly response.Length bytes from the serial port, one ReadByte at a time. It
        /// returns only when the buffer is full or an exception frame is seen; a read that times
        /// out throws to the caller. True means the buffer was filled, not that its CRC is valid,
        /// so callers run CheckResponse next where needed.
        /// </summary>
        private bool GetResponse(ref byte[] response)
        {
            //Incoming Data
            for (int i = 0; i < response.Length; i++)
            {
                response[i] = (byte)sp.ReadByte();
                // After five bytes, a Modbus exception reply (id, function, exception code, two
                // CRC bytes) is already complete. GetCRC over those five bytes plus two spare
                // zeros gives zero exactly when bytes 3 and 4 are the CRC of bytes 0 to 2, which
                // is how such a reply ends, so the read stops there.
                if (i == 4)
                {
                    byte[] header = new byte[] { response[0], response[1], response[2], response[3], response[4], 0, 0 };
                    byte[] CRC = new byte[2];
                    GetCRC(header, ref CRC);
                    if (CRC[0] == (byte)0 && CRC[1] == (byte)0)
                    {
                        //Problem.
                        for (int j = i; j < response.Length; j++)
                        {
                            // The buffer is zeroed from index 4 on, including the fifth byte just
                            // read, before the failure is reported.
                            response[j] = (byte)0;
                        }

                        return false;
                    }
                }

            }
            return true;
        }
        #endregion

        #region Modbus FC-16 Uygulamaları

        /// <summary>
        /// Writes registers values starting at start with function 16. It succeeds only when a full
        /// 8-byte reply arrives and its CRC matches, and that reply is then kept in _f16Response;
        /// values must hold at least registers entries. Both transports send the same
        /// CRC-terminated frame with no MBAP header: serial over the open port, TCP over a new
        /// connection to the address stored by Open.
        /// </summary>
        public bool SendFc16(byte id, ushort start, ushort registers, ushort[] values, string ConnectionType)
        {

            bool result = false;

            if (ConnectionType == Protocol.SERIALTYPE)
            {
                if (sp.IsOpen)
                {
                    ///////// SERİAL PORT ///////////
                    #region _f16Response Serial Port

                    /////////////////////////////////

                    sp.DiscardOutBuffer();
                    // Stale bytes on either side are dropped, so the reply read next belongs to
                    // this request.
                    sp.DiscardInBuffer();
                    //Function 16 response is fixed at 8 bytes
                    byte[] message = new byte[9 + (2 * registers)];
                    // Frame layout: 7 head bytes (id, function, start, count, byte count), 2 bytes
                    // per register, then 2 CRC bytes. Example: 2 registers give 13 bytes, with the
                    // values in bytes 7 to 10 and the CRC in bytes 11 and 12.
                    byte[] response = new byte[8];

                    // The byte count is registers times two, cut to one byte; 2 registers give 4.
                    message[6] = (byte)(registers * 2);
                    // The payload goes in before BuildMessageCOM because the CRC it appends covers
                    // these bytes. Each value is sent high byte first, so 300 becomes 1 then 44.
                    for (int i = 0; i < registers; i++)
                    {
                        message[7 + 2 * i] = (byte)(values[i] >> 8);
                        message[8 + 2 * i] = (byte)(values[i]);
                    }

                    ///////////////////////////////////////////////////////////////////
                    BuildMessageCOM(id, (byte)Network.WRITE_MULTIPLE_REGISTERS, start, registers, ref message);

                    //Send Modbus message to Serial Port
                    try
                    {
                        sp.Write(message, 0, message.Length);
                        {
                            // GetResponse fills the eight bytes and stops early on an exception
                            // reply. Only a full reply whose CRC matches is stored and counted as
                            // success, and a read timeout throws into the catch below.
                            if (GetResponse(ref response))
                            {
                                if (CheckResponse(response))
                                {
                                    _f16Response = response;
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                                result = false;
                        }

                    }
                    catch
                    {
                        result = false;
                    }

                    #endregion _f16 Serial Port
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                ////// MODBUS TCP ///////////
                #region _f16Response TCP/IP

                istemci = new TcpClient();

                try
                {
                    // Each TCP exchange opens its own connection to the address from Open and
                    // closes it in the outer finally, so nothing carries over between calls.
                    istemci.Connect(lastConnectedIPNo, lastConnectedPortNo);
                    if (istemci.Connected)
                    {
                        NetworkStream NetworkStream = istemci.GetStream();
                        NetworkStream.WriteTimeout = timeout;
                        NetworkStream.ReadTimeout = timeout;

                        // The frame is the same as in the serial branch, and the reply is likewise
                        // expected as 8 bytes ending in a CRC.
                        byte[] message = new byte[9 + (2 * registers)];
                        byte[] response = new byte[8];

                        message[6] = (byte)(registers * 2);
                        for (int i = 0; i < registers; i++)
                        {
                            message[7 + 2 * i] = (byte)(values[i] >> 8);
                            message[8 + 2 * i] = (byte)(values[i]);
                        }

                        //Build Modbus message
                        BuildMessageCOM(id, (byte)Network.WRITE_MULTIPLE_REGISTERS, start, registers, ref message);

                        try
                        {
                            //Send Modbus message
                            NetworkStream.Write(message, 0, message.Length);
                            NetworkStream.Flush();

                            // j counts the bytes stored. errorCount counts consecutive ReadByte
                            // results of -1 (end of stream) and resets on any real byte, so eight
                            // -1 results in a row end the wait for this 8-byte reply. A read
                            // blocked past ReadTimeout throws instead and is caught below as a
                            // failure.
                            int iByte = -1;
                            int j = 0, errorCount = 0;
                            while (j < response.Length)
                            {
                                if (errorCount == response.Length)
                                {
                                    result = false;
                                    break;
                                }
                                // The inner loop always reads once, then keeps reading while bytes
                                // are already buffered. When DataAvailable is false, the outer
                                // loop repeats and the next ReadByte blocks for more data.
                                do
                                {
                                    if (NetworkStream.CanRead)
                                    {
                                        iByte = NetworkStream.ReadByte();
                                        if (iByte != -1)
                                        {
                                            errorCount = 0;
                                            response[j] = (byte)iByte;
                                            j++;
                                        }
                                        else
                                        {
                                            errorCount++;
                                            break;
                                        }

                                        //Check CRC
                                        if (j == 5)
                                        {
                                            // This is the same exception-reply test as in
                                            // GetResponse, run once five bytes are in. Here it
                                            // throws, and the inner catch reports false after the
                                            // stream is closed.
                                            byte[] header = new byte[] { response[0], response[1], response[2], response[3], response[4], 0, 0 };
                                            byte[] CRC = new byte[2];
                                            GetCRC(header, ref CRC);
                                            if (CRC[0] == (byte)0 && CRC[1] == (byte)0)
                                            {
                                                //Problem.
                                                for (int k = j; k < response.Length; k++)
                                                {
                                                    response[k] = (byte)0;
                                                }
                                                throw new Exception("CRC Problem");
                                            }
                                        }
                                    }
                                } while (NetworkStream.DataAvailable);
                            }
                            // After the loop, the full reply must pass the CRC check before it is
                            // kept.
                            if (CheckResponse(response))
                            {
                                _f16Response = response; //Response'a olan bağlılık koptuğunda _f16Response yine erişilebilir.
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        catch
                        {
                            result = false;
                        }
                        finally
                        {
                            // The stream is closed whether the read succeeded, timed out or threw.
                            NetworkStream.Close();
                        }
                    }
                    else
                    {
                        result = false;
                    }



                }
                catch
                {
                    result = false;
                }
                finally
                {
                    istemci.Close();
                }

                #endregion  _f16 TCP/IP
            }

            // Any failure, including a bad CRC or a device exception reply, marks the status
            // DISCONNECTED; a success marks it CONNECTED.
            if (result)
                connectionStatus = ConnectionStatus.CONNECTED;
            else
                connectionStatus = ConnectionStatus.DISCONNECTED;

            return result;

        }

        #endregion

        #region Modbus FC-3 Uygulaması

        /// <summary>
        /// Reads registers holding registers from start with function 3 into values, each in the
        /// range 0 to 65535. It returns true only when the whole reply arrived and its CRC matches,
        /// and values is left untouched otherwise. values must hold at least registers entries.
        /// </summary>
        public bool SendFc3(byte id, ushort start, ushort registers, ref int[] values, string ConnectionType)
        {

            bool result = false;

            if (ConnectionType == Protocol.SERIALTYPE)
            {
                if (sp.IsOpen)
                {
                    #region _f3 SerialPort

                    sp.DiscardOutBuffer();
                    sp.DiscardInBuffer();

                    byte[] message = new byte[8];
                    // The reply is id, function, byte count, the data and two CRC bytes; 2
                    // registers give a 9-byte reply with data in bytes 3 to 6.
                    byte[] Receivebyte = new byte[5 + 2 * registers];

                    // Function 3 requests have no payload, so the 8-byte frame is complete once
                    // BuildMessageCOM writes the head and the CRC.
                    BuildMessageCOM(id, (byte)Network.READ_HOLDING_REGISTER, start, registers, ref message);

                    try
                    {
                        sp.Write(message, 0, message.Length);
                        {
                            if (this.GetResponse(ref Receivebyte))
                            {
                                if (CheckResponse(Receivebyte))
                                {
                                    // (length - 5) / 2 equals registers. Each value is high byte
                                    // then low byte, so bytes 0x01 and 0x2C give 256 + 44 = 300.
                                    for (int i = 0; i < (Receivebyte.Length - 5) / 2; i++)
                                    {
                                        values[i] = Receivebyte[2 * i + 3];
                                        values[i] <<= 8;
                                        values[i] += Receivebyte[2 * i + 4];
                                    }
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                                result = false;
                        }

                    }
                    catch
                    {
                        result = false;
                    }

                    #endregion  _f3 SerialPort
                }
                else
                {
                    result = false;
                }
            }
            else
            {

                ////////// TCPIP ////////////
                #region _f3 TCP/IP

                istemci = new TcpClient();

                try
                {
                    // This uses the same connect-per-call pattern as the function 16 TCP branch,
                    // on the address stored by Open.
                    istemci.Connect(lastConnectedIPNo, lastConnectedPortNo);
                    if (istemci.Connected)
                    {
                        NetworkStream NetworkStream = istemci.GetStream();
                        NetworkStream.WriteTimeout = timeout;
                        NetworkStream.ReadTimeout = timeout;
                        byte[] message = new byte[8];
                        byte[] Receivebyte = new byte[5 + 2 * registers];
                        BuildMessageCOM(id, (byte)Network.READ_HOLDING_REGISTER, start, registers, ref message);

                        try
                        {
                            NetworkStream.Write(message, 0, message.Length);
                            NetworkStream.Flush();

                            // This is the same reading loop as in SendFc16. errorCount ends the
                            // wait after as many consecutive end-of-stream reads as the reply has
                            // bytes, and a five-byte exception reply throws.
                            int iByte = -1;
                            int i = 0, errorCount = 0;
                            while (i < Receivebyte.Length)
                            {
                                if (errorCount == Receivebyte.Length)
                                {
                                    result = false;
                                    break;
                                }
                                do
                                {
                                    if (NetworkStream.CanRead)
                                    {
                                        iByte = NetworkStream.ReadByte();
                                        if (iByte != -1)
                                        {
                                            errorCount = 0;
                                            Receivebyte[i] = (byte)iByte;
                                            i++;
                                        }
                                        else
                                        {
                                            errorCount++;
                                            break;
                                        }

                                        //Check CRC
                                        if (i == 5)
                                        {
                                            byte[] header = new byte[] { Receivebyte[0], Receivebyte[1], Receivebyte[2], Receivebyte[3], Receivebyte[4], 0, 0 };
                                            byte[] CRC = new byte[2];
                                            GetCRC(header, ref CRC);
                                            if (CRC[0] == (byte)0 && CRC[1] == (byte)0)
                                            {
                                                //Problem.
                                                for (int j = i; j < Receivebyte.Length; j++)
                                                    Receivebyte[j] = (byte)0;
                                                throw new Exception("CRC Problem");
                                            }
                                        }
                                    }
                                } while (NetworkStream.DataAvailable);
                            }

                            // Decoding runs only once the CRC matches, so a failed read leaves
                            // values as they were.
                            if (CheckResponse(Receivebyte))
                            {
                                for (int j = 0; j < (Receivebyte.Length - 5) / 2; j++)
                                {
                                    values[j] = Receivebyte[2 * j + 3];
                                    values[j] <<= 8;
                                    values[j] += Receivebyte[2 * j + 4];
                                }
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        catch
                        {
                            result = false;
                        }
                        finally
                        {
                            NetworkStream.Close();
                        }

                    }
                    else
                    {
                        result = false;
                    }
                }
                catch
                {
                    result = false;
                }
                finally
                {
                    istemci.Close();
                }
                #endregion  _f3 TCP/IP
            }

            // The status follows this read's result, the same way as after a write.
            if (result)
                connectionStatus = ConnectionStatus.CONNECTED;
            else
                connectionStatus = ConnectionStatus.DISCONNECTED;

            return result;
        }

        #region V2 version

        /// <summary>
        /// Same exchange as SendFc3, but the results go into a UInt16 array. Each byte pair still
        /// fits: the high byte shifted left 8 plus the low byte stays within 0 to 65535, so the
        /// implicit casts in the compound assignments lose nothing.
        /// </summary>
        public bool SendFc3_V2(byte id, ushort start, ushort registers, ref UInt16[] values, string ConnectionType)
        {

            bool result = false;

            if (ConnectionType == Protocol.SERIALTYPE)
            {
                if (sp.IsOpen)
                {
                    #region _f3 SerialPort

                    sp.DiscardOutBuffer();
                    sp.DiscardInBuffer();

                    byte[] message = new byte[8];
                    // The reply buffer again holds 5 + 2 * registers bytes; 1 register gives 7.
                    byte[] Receivebyte = new byte[5 + 2 * registers];

                    BuildMessageCOM(id, (byte)Network.READ_HOLDING_REGISTER, start, registers, ref message);

                    try
                    {
                        sp.Write(message, 0, message.Length);
                        {
                            if (this.GetResponse(ref Receivebyte))
                            {
                                if (CheckResponse(Receivebyte))
                                {
                                    // Each entry is built the same way as in SendFc3: bytes 0x01
                                    // and 0x2C give 300.
                                    for (int i = 0; i < (Receivebyte.Length - 5) / 2; i++)
                                    {
                                        values[i] = Receivebyte[2 * i + 3];
                                        values[i] <<= 8;
                                        values[i] += Receivebyte[2 * i + 4];
                                    }
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                                result = false;
                        }

                    }
                    catch
                    {
                        result = false;
                    }

                    #endregion  _f3 SerialPort
                }
                else
                {
                    result = false;
                }
            }
            else
            {

                ////////// TCPIP ////////////
                #region _f3 TCP/IP

                istemci = new TcpClient();

                try
                {
                    // There is no persistent socket; each call connects anew to the stored address
                    // and port.
                    istemci.Connect(lastConnectedIPNo, lastConnectedPortNo);
                    if (istemci.Connected)
                    {
                        NetworkStream NetworkStream = istemci.GetStream();
                        NetworkStream.WriteTimeout = timeout;
                        NetworkStream.ReadTimeout = timeout;
                        byte[] message = new byte[8];
                        byte[] Receivebyte = new byte[5 + 2 * registers];
                        BuildMessageCOM(id, (byte)Network.READ_HOLDING_REGISTER, start, registers, ref message);

                        try
                        {
                            NetworkStream.Write(message, 0, message.Length);
                            NetworkStream.Flush();

                            int iByte = -1;
                            int i = 0, errorCount = 0;
                            // The loop ends when the buffer is full, on a run of end-of-stream
                            // reads, or by an exception.
                            while (i < Receivebyte.Length)
                            {
                                if (errorCount == Receivebyte.Length)
                                {
                                    result = false;
                                    break;
                                }
                                do
                                {
                                    if (NetworkStream.CanRead)
                                    {
                                        iByte = NetworkStream.ReadByte();
                                        if (iByte != -1)
                                        {
                                            errorCount = 0;
                                            Receivebyte[i] = (byte)iByte;
                                            i++;
                                        }
                                        else
                                        {
                                            errorCount++;
                                            break;
                                        }

                                        //Check CRC
                                        if (i == 5)
                                        {
                                            byte[] header = new byte[] { Receivebyte[0], Receivebyte[1], Receivebyte[2], Receivebyte[3], Receivebyte[4], 0, 0 };
                                            byte[] CRC = new byte[2];
                                            GetCRC(header, ref CRC);
                                            if (CRC[0] == (byte)0 && CRC[1] == (byte)0)
                                            {
                                                //Problem.
                                                for (int j = i; j < Receivebyte.Length; j++)
                                                    Receivebyte[j] = (byte)0;
                                                throw new Exception("CRC Problem");
                                            }
                                        }
                                    }
                                } while (NetworkStream.DataAvailable);
                            }

                            // values is written only after the CRC matches.
                            if (CheckResponse(Receivebyte))
                            {
                                for (int j = 0; j < (Receivebyte.Length - 5) / 2; j++)
                                {
                                    values[j] = Receivebyte[2 * j + 3];
                                    values[j] <<= 8;
                                    values[j] += Receivebyte[2 * j + 4];
                                }
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        catch
                        {
                            result = false;
                        }
                        finally
                        {
                            NetworkStream.Close();
                        }

                    }
                    else
                    {
                        result = false;
                    }
                }
                catch
                {
                    result = false;
                }
                finally
                {
                    istemci.Close();
                }
                #endregion  _f3 TCP/IP
            }

            if (result)
                connectionStatus = ConnectionStatus.CONNECTED;
            else
                connectionStatus = ConnectionStatus.DISCONNECTED;

            return result;
        }

        #endregion

        #endregion

        #region Modbus FC-6 Uygulamaları

        /// <summary>
        /// Formats a function 6 write as text rather than sending it: five bytes (function 6, then
        /// address and value, each high byte first) as decimal numbers joined by " - ". Example:
        /// address 1 and value 300 give "6 - 0 - 1 - 1 - 44". The text holds no unit id and no CRC.
        /// </summary>
        public string Fc6(ushort address, ushort value)
        {
            string result = "";

            //Function 6 response is fixed at 8 bytes
            //Word Count = 12

            byte[] message = new byte[5];
            BuildMessageDB(6, address, value, ref message);

            result = Convert.ToString(message[0]);
            for (int i = 1; i < 5; i++)
            {
                result += " - " + Convert.ToString(message[i]);
            }
            return result;

        }

        /// <summary>
        /// Sends a caller-built frame as is, with no CRC added or checked. Success means a full
        /// 8-byte reply came back (serial: one that is not a 5-byte exception frame).
        /// </summary>
        public bool DummySendFc6(byte[] message, string ConnectionType)
        {
            // Response is used only to detect a complete reply; its bytes are never returned or
            // checked.
            bool result = false;
            byte[] Response = new byte[8];

            if (ConnectionType == Protocol.SERIALTYPE)
            {
                if (sp.IsOpen)
                {
                    // Buffered bytes are dropped first so that a leftover reply is not taken as
                    // this one.
                    sp.DiscardOutBuffer();
                    sp.DiscardInBuffer();
                    try
                    {
                        //Send Modbus message      
                        sp.Write(message, 0, message.Length);
                        // True only when GetResponse filled all eight bytes; the reply's CRC is
                        // not checked.
                        if (GetResponse(ref Response))
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    catch
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {

                // TCP uses the same connect-per-call pattern, but its loop has no exception-frame
                // test.
                istemci = new TcpClient();
                try
                {
                    istemci.Connect(lastConnectedIPNo, lastConnectedPortNo);
                    if (istemci.Connected)
                    {
                        NetworkStream NetworkStream = istemci.GetStream();
                        NetworkStream.WriteTimeout = timeout;
                        NetworkStream.ReadTimeout = timeout;

                        try
                        {

                            NetworkStream.Write(message, 0, message.Length);
                            NetworkStream.Flush();

                            // errorCount ends the wait after eight consecutive end-of-stream
                            // reads, and a blocked read past ReadTimeout throws into the catch.
                            int iByte = -1;
                            int i = 0, errorCount = 0;
                            while (i < Response.Length)
                            {
                                if (errorCount == Response.Length)
                                {
                                    result = false;
                                    break;
                                }
                                do
                                {
                                    if (NetworkStream.CanRead)
                                    {
                                        iByte = NetworkStream.ReadByte();
                                        if (iByte != -1)
                                        {
                                            errorCount = 0;
                                            Response[i] = (byte)iByte;
                                            i++;
                                        }
                                        else
                                        {
                                            errorCount++;
                                            break;
                                        }
                                    }
                                } while (NetworkStream.DataAvailable);
                            }
                            // Success needs only all eight bytes to have arrived; their content is
                            // not examined.
                            if (i == Response.Length)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        catch
                        {
                            result = false;
                        }
                        finally
                        {
                            NetworkStream.Close();
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch
                {
                    result = false;
                }
                finally
                {
                    istemci.Close();
                }
            } // Modbus Tcp

            // As in the other exchanges, the status reflects only this call.
            if (result)
                connectionStatus = ConnectionStatus.CONNECTED;
            else
                connectionStatus = ConnectionStatus.DISCONNECTED;

            return result;

        }

        #endregion

        #region DataBase Önbellekleme Amaçlı Olan Metodlar

        /// <summary>
        /// Formats a function 16 write as text for storage: function 16, start, register count,
        /// byte count and the values, joined by " - ". Each value contributes its low 16 bits, high
        /// byte first. Example: start 0, one register and value 300 give "16 - 0 - 0 - 0 - 1 - 2 -
        /// 1 - 44". No unit id or CRC is included, and values must hold at least registers entries.
        /// </summary>
        public string SendtoDB16(ushort start, ushort registers, Int32[] values)
        {
            string Message = "";
            byte[] message = new byte[6 + 2 * registers];

            // The payload is written before BuildMessageDB, which touches only bytes 0 to 4, so
            // bytes 5 onward keep these values.
            message[5] = (byte)(registers * 2);
            for (int i = 0; i < registers; i++)
            {
                // Only bits 8 to 15 and 0 to 7 of each Int32 are kept, so 70000 (0x11170) yields
                // 17 and 112.
                message[6 + 2 * i] = (byte)(values[i] >> 8);
                message[7 + 2 * i] = (byte)(values[i]);
            }

            BuildMessageDB(16, start, registers, ref message);

            //Function 16 response is fixed at 8 bytes
            Message = Convert.ToString(message[0]);
            // The loop bound is the array length, so every byte, payload included, appears in the
            // text.
            for (int i = 1; i < (6 + 2 * registers); i++)
            {
                Message = Message + " - " + Convert.ToString(message[i]);
            }

            return Message;
        }
        #endregion
    }
}
