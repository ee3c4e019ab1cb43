using System.Text;

namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL statements of the [dbo].[Steps2] table of the V18 database: RecordId, Time and the
    /// 70 step values Steps2Q1 to Steps2Q70 in the order RecordSteps2V18 holds them.
    /// </summary>
    public static class dbSteps2
    {
        private const string TABLE = "[dbo].[Steps2]";
        private const int VALUES = 70;

        private static string Columns(string type)
        {
            StringBuilder columns = new StringBuilder();
            for (int i = 1; i <= VALUES; i++)
            {
                columns.Append(",[Steps2Q").Append(i).Append("]").Append(type);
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
        /// Followed by VALUES('time',v1,…,v70).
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
