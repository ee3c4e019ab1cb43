namespace Norvavan.Tracking
{
    /// <summary>
    /// Connection kinds as RecordDeviceDetail0.IpSelection.ToString() gives them: "0" serial, "1" Ethernet.
    /// </summary>
    public static class Protocol
    {
        public const string SERIALTYPE = "0";
    }
}
