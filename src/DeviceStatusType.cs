namespace Norvavan.Tracking
{
    /// <summary>
    /// How a member device shows in a virtual device; stored as its int value, which the report
    /// and the device lists read as 0 add, 1 subtract, 2 add and 3 subtract a member that is
    /// itself a virtual device. Hide and ShowHidden are the adding states.
    /// </summary>
    public enum DeviceStatusType
    {
        Hide = 0,
        Show = 1,
        ShowHidden = 2,
        HideShown = 3
    }
}
