namespace Norvavan.Tracking
{
    /// <summary>
    /// Modbus function codes sent by Modbus.
    /// </summary>
    public static class Network
    {
        public const int READ_HOLDING_REGISTER = 3;
        public const int WRITE_MULTIPLE_REGISTERS = 16;
    }
}
