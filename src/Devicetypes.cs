namespace Norvavan.Tracking
{
    /// <summary>
    /// Device type codes as the device header gives them (header words 2 and 3).
    /// </summary>
    public static class Devicetypes
    {
        public const int TD88111_DEVICE_TYPE = 88111;
        public const int TD88100_DEVICE_TYPE = 88100;
        public const int TD88503_DEVICE_TYPE = 88503;
        public const int TD88506_DEVICE_TYPE = 88506;
    }
}
