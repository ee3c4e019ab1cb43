namespace Norvavan.Tracking
{
    /// <summary>
    /// Colours of alarm rows in the e-mailed HTML report.
    /// </summary>
    public static class AlarmColor
    {
        public static string bgcolor = "#FF0000";
        public static string fontColor = "#FFFFFF";
    }
}
