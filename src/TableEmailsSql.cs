namespace Norvavan.Tracking
{
    /// <summary>
    /// Names and statements of the Emails table: one scheduled report per row, due when
    /// NextSendTime has passed.
    /// </summary>
    public partial class TableEmails
    {
        private const string TABLE_NAME = "Emails";
        private const string TABLE_COLUMN_ID = "RecordId";
        private const string TABLE_COLUMN_HOSTID = "HostId";
        private const string TABLE_COLUMN_EMAILTO = "EmailToId";
        private const string TABLE_COLUMN_EMAILFROM = "EmailFromId";
        private const string TABLE_COLUMN_CONTENTS = "Contents";
        private const string TABLE_COLUMN_STARTTIME = "StartTime";
        private const string TABLE_COLUMN_PERIOD = "Period";
        private const string TABLE_COLUMN_NEXTSEND = "NextSendTime";
        /// <summary>
        /// The scheduling time is the next send time, not StartTime; both names refer to one
        /// column.
        /// </summary>
        private const string TABLE_COLUMN_TIME = TABLE_COLUMN_NEXTSEND;

        // Eight columns in the order RecordEmail reads them.
        private const string SQL_CREATE_TABLE = "CREATE TABLE [dbo].[" + TABLE_NAME + "] (" +
            "[" + TABLE_COLUMN_ID + "] int IDENTITY (1, 1) NOT NULL PRIMARY KEY, " +
            "[" + TABLE_COLUMN_HOSTID + "] int NOT NULL, " +
            "[" + TABLE_COLUMN_EMAILTO + "] int NOT NULL, " +
            "[" + TABLE_COLUMN_EMAILFROM + "] int NOT NULL, " +
            "[" + TABLE_COLUMN_CONTENTS + "] tinyint NOT NULL, " +
            "[" + TABLE_COLUMN_STARTTIME + "] datetime NOT NULL, " +
            "[" + TABLE_COLUMN_PERIOD + "] int NOT NULL, " +
            "[" + TABLE_COLUMN_NEXTSEND + "] datetime NOT NULL)";

        /// <summary>
        /// SQL Server raises an error when the table is absent, so Exist should be checked first.
        /// </summary>
        private const string SQL_DELETE_TABLE = "DROP TABLE [dbo].[" + TABLE_NAME + "]";
    }
}
