/*
 * Stores a list of values as dash-joined text in a single-column SQL Server table. Exist looks the
 * table up in the system catalog, Create and Delete make or drop it, and AddRecord, GetRecord and
 * DeleteRecord write, read back and clear rows. The connection comes from the named database
 * setting and can be switched with SetDatabase; writing, reading and clearing lock on the
 * instance.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    public class TableLastEnergiesV18 : ITable
    {
        private DataAccessLayer dal;

        public TableLastEnergiesV18(string DBName)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(DBName));
        }

        /// <summary>
        /// Replaces the data access object, so every later call goes to the named database.
        /// </summary>
        public void SetDatabase(string DBName)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(DBName));
        }


        /// <summary>
        /// Returns false when the query yields no value, and true only when the returned name
        /// matches; query errors are rethrown.
        /// </summary>
        public bool Exist()
        {
            object result = "";

            try
            {
                // The table's name in lower case, or no value when the table is missing.
                result = dal.ExecuteScaler("SELECT LOWER(name) FROM sysobjects WHERE xtype='U' AND name='" + "lastenergiesv18'");
            }
            catch (Exception exp)
            {
                throw exp;
            }

            if (result == null)
                return false;

            if (result.ToString() == "lastenergiesv18") return true;
            return false;
        }

        public void Create()
        {
            try
            {
                dal.ExecuteNonQuery("CREATE TABLE LASTENERGIESV18( values64 varchar(500) not null )");
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE LASTENERGIESV18");
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }
        public void AddRecord(RecordLastEnergiesV18 record)
        {
            lock (this)
            {
                // Values are joined with "-" and no trailing dash: {10, 20, 30} becomes
                // "10-20-30", and an empty array stores an empty string. The text has to fit the
                // varchar(500) column.
                string values64 = "";
                for (int i = 0; i < record.Values64.Length; i++)
                {
                    values64 += record.Values64[i].ToString();
                    if (i != record.Values64.Length - 1)
                        values64 += "-";
                    else
                        values64 += "";
                }

                try
                {
                    // Earlier rows stay in the table; only DeleteRecord clears them.
                    dal.ExecuteNonQuery("INSERT INTO LASTENERGIESV18 (values64) VALUES (" +
                                                "'" + values64 + "')"
                                                );
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        public RecordLastEnergiesV18 GetRecord()
        {
            lock (this)
            {
                DataTable dataTable = null;
                try
                {
                    // Up to three attempts are made while the reader returns null; an exception
                    // ends the attempts at once and is rethrown.
                    for (int i = 0; i < 3; i++)
                    {
                        dataTable = dal.ExecuteReader(
                                                "SELECT TOP 1 * FROM LASTENERGIESV18");
                        if (dataTable != null) break;
                    }
                }
                catch (Exception exp)
                {
                    throw exp;
                }
                if (dataTable == null)
                    return null;

                // An empty table gives no row and so null. TOP 1 has no ORDER BY, so with several
                // rows, which one is returned is not fixed.
                if (dataTable.Rows.Count != 1)
                    return null;

                return (new RecordLastEnergiesV18(dataTable.Rows[0]));
            }
        }

        public void DeleteRecord()
        {
            lock (this)
            {
                try
                {
                    // Removes every row but keeps the table.
                    dal.ExecuteNonQuery("DELETE FROM LASTENERGIESV18");
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

    }
}
