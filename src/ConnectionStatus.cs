namespace Norvavan.Tracking
{
    /// <summary>
    /// Link states kept by Modbus; Modbus starts at 4, which is none of these.
    /// </summary>
    public static class ConnectionStatus
    {
        public const int CONNECTED = 1;
        public const int DISCONNECTED = 2;
        public const int CLOSED = 3;
    }
}
