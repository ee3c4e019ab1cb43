namespace Norvavan.Tracking
{
    /// <summary>
    /// How a member device shows in a virtual device; stored as its int value (2 and 3 mark members
    /// that are themselves virtual devices).
    /// </summary>
    public enum DeviceStatusType
    {
        Show = 0,
        Hide = 1,
        ShowHidden = 2,
        HideShown = 3
    }
}
