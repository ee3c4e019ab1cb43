namespace Norvavan.Tracking
{
    /// <summary>
    /// Date and time formats used in the texts the program shows and mails.
    /// </summary>
    public static class DateTimeFormat
    {
        public const string DATE_HOUR_MIN_SEC = "dd.MM.yyyy HH:mm:ss";
    }
}
