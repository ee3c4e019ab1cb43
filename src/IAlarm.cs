namespace Norvavan.Tracking
{
    /// <summary>
    /// An active alarm of a device; alarms render themselves as HTML for the e-mail report.
    /// </summary>
    public interface IAlarm
    {
        // methods
        string ToHtml();
    }
}
