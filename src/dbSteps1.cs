using System.Text;

namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL statements of the [dbo].[Steps1] table of the V18 database: RecordId, Time and the
    /// 72 step values Steps1Q1 to Steps1Q72 in the order RecordSteps1V18 holds them.
    /// </summary>
    public static class dbSteps1
    {
        private const string TABLE = "[dbo].[Steps1]";
        private const int VALUES = 72;

        private static string Columns(string type)
        {
            StringBuilder columns = new StringBuilder();
            for (int i = 1; i <= VALUES; i++)
            {
                columns.Append(",[Steps1Q").Append(i).Append("]").Append(type);
            }
            return columns.ToString();
        }

        public static string CreateTableStatement()
        {
            return "CREATE TABLE " + TABLE + " ([RecordId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY, [Time] [datetime] NOT NULL"
                + Columns(" [int] NOT NULL") + ")";
        }

        public static string DropTableStatement()
        {
            return "DROP TABLE " + TABLE;
        }

        /// <summary>
        /// Followed by VALUES('time',v1,…,v72).
        /// </summary>
        public static string InsertStatement()
        {
            return "INSERT INTO " + TABLE + " ([Time]" + Columns("") + ") ";
        }

        /// <summary>
        /// Returns the RecordId of the row just inserted as the scalar.
        /// </summary>
        public static string InsertCoda()
        {
            return "; SELECT CAST(SCOPE_IDENTITY() AS int);";
        }

        public static string DeleteStatement()
        {
            return "DELETE FROM " + TABLE + " WHERE RecordId = ";
        }

        public static string SelectStatement()
        {
            return "SELECT * FROM " + TABLE + " ";
        }
    }
}
