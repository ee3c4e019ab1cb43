namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL text of the [ActivedPower18] table: RecordId, Time, Value0..Value16 and the four status
    /// columns, 23 columns in all, in the order AddRecord writes them.
    /// </summary>
    public partial class TableEnergiesV18
    {
        /// <summary>
        /// Uses a 24-hour clock with no fraction of a second, e.g. 14:05:09, so two times within
        /// one second format alike.
        /// </summary>
        private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// The server assigns RecordId. The zero defaults let an insert leave out value or status
        /// columns, which then read 0 rather than null.
        /// </summary>
        private const string CommandCreateTable =
            "CREATE TABLE [ActivedPower18] (" +
            "[RecordId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY, " +
            "[Time] [datetime] NOT NULL, " +
            "[Value0] [bigint] NOT NULL DEFAULT 0, " +
            "[Value1] [bigint] NOT NULL DEFAULT 0, " +
            "[Value2] [bigint] NOT NULL DEFAULT 0, " +
            "[Value3] [bigint] NOT NULL DEFAULT 0, " +
            "[Value4] [bigint] NOT NULL DEFAULT 0, " +
            "[Value5] [bigint] NOT NULL DEFAULT 0, " +
            "[Value6] [bigint] NOT NULL DEFAULT 0, " +
            "[Value7] [bigint] NOT NULL DEFAULT 0, " +
            "[Value8] [bigint] NOT NULL DEFAULT 0, " +
            "[Value9] [bigint] NOT NULL DEFAULT 0, " +
            "[Value10] [bigint] NOT NULL DEFAULT 0, " +
            "[Value11] [bigint] NOT NULL DEFAULT 0, " +
            "[Value12] [bigint] NOT NULL DEFAULT 0, " +
            "[Value13] [bigint] NOT NULL DEFAULT 0, " +
            "[Value14] [bigint] NOT NULL DEFAULT 0, " +
            "[Value15] [bigint] NOT NULL DEFAULT 0, " +
            "[Value16] [bigint] NOT NULL DEFAULT 0, " +
            "[StatusF1] [tinyint] NOT NULL DEFAULT 0, " +
            "[StatusF2] [tinyint] NOT NULL DEFAULT 0, " +
            "[StatusF3] [tinyint] NOT NULL DEFAULT 0, " +
            "[StatusTotal] [tinyint] NOT NULL DEFAULT 0)";
    }
}
