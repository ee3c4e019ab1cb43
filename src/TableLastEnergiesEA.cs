using System;
using System.Data;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Holds one row with the last raw EA counters, _A0.._A34 in table kb_lastenergies (no id
    /// column), from which RecordEnergiesEA.SetEnergies works out the energy since the last reading.
    /// </summary>
    public class TableLastEnergiesEA : ITable
    {
        private DataAccessLayer dal;

        private static readonly string[] columns = { "_A0", "_A1", "_A2", "_A3", "_A4", "_A5", "_A6", "_A7", "_A8", "_A9", "_A10", "_A11", "_A12", "_A13", "_A14", "_A15", "_A16", "_A17", "_A18", "_A19", "_A20", "_A21", "_A22", "_A23", "_A24", "_A25", "_A26", "_A27", "_A28", "_A29", "_A30", "_A31", "_A32", "_A33", "_A34" };

        public TableLastEnergiesEA(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public void SetDatabase(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public bool Exist()
        {
            object result = "";
            try
            {
                // Returns the first name found, or null when there is no such user table.
                result = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE xtype='U' AND name='kb_lastenergies'");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (result == null)
                return false;
            // The C# comparison is case-sensitive.
            return result.ToString() == "kb_lastenergies";
        }

        public void Create()
        {
            try
            {
                // Every column is nullable with no default; DeleteFailRecord removes rows whose
                // _A0 is null.
                dal.ExecuteNonQuery("CREATE TABLE kb_lastenergies (" +
                        "[_A0] decimal(38, 6) NULL, " +
                        "[_A1] decimal(38, 6) NULL, " +
                        "[_A2] decimal(38, 6) NULL, " +
                        "[_A3] decimal(38, 6) NULL, " +
                        "[_A4] decimal(38, 6) NULL, " +
                        "[_A5] decimal(38, 6) NULL, " +
                        "[_A6] decimal(38, 6) NULL, " +
                        "[_A7] decimal(38, 6) NULL, " +
                        "[_A8] decimal(38, 6) NULL, " +
                        "[_A9] decimal(38, 6) NULL, " +
                        "[_A10] decimal(38, 6) NULL, " +
                        "[_A11] decimal(38, 6) NULL, " +
                        "[_A12] decimal(38, 6) NULL, " +
                        "[_A13] decimal(38, 6) NULL, " +
                        "[_A14] decimal(38, 6) NULL, " +
                        "[_A15] decimal(38, 6) NULL, " +
                        "[_A16] decimal(38, 6) NULL, " +
                        "[_A17] decimal(38, 6) NULL, " +
                        "[_A18] decimal(38, 6) NULL, " +
                        "[_A19] decimal(38, 6) NULL, " +
                        "[_A20] decimal(38, 6) NULL, " +
                        "[_A21] decimal(38, 6) NULL, " +
                        "[_A22] decimal(38, 6) NULL, " +
                        "[_A23] decimal(38, 6) NULL, " +
                        "[_A24] decimal(38, 6) NULL, " +
                        "[_A25] decimal(38, 6) NULL, " +
                        "[_A26] decimal(38, 6) NULL, " +
                        "[_A27] decimal(38, 6) NULL, " +
                        "[_A28] decimal(38, 6) NULL, " +
                        "[_A29] decimal(38, 6) NULL, " +
                        "[_A30] decimal(38, 6) NULL, " +
                        "[_A31] decimal(38, 6) NULL, " +
                        "[_A32] decimal(38, 6) NULL, " +
                        "[_A33] decimal(38, 6) NULL, " +
                        "[_A34] decimal(38, 6) NULL)"
                    );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE kb_lastenergies");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Appends a row; RecordEnergiesEA.SetEnergies calls DeleteRecord first to keep a single row.
        /// </summary>
        public void AddRecord(RecordLastEnergiesEA record)
        {
            lock (this)
            {
                // record.Values64 needs at least 35 entries, or the index throws before any SQL
                // runs.
                SqlParameter[] parameters = new SqlParameter[columns.Length];
                for (int i = 0; i < columns.Length; i++)
                    parameters[i] = new SqlParameter("@v" + i, record.Values64[i]);
                try
                {
                    // The join puts ", @v" between the numbers 0..34, and the leading "@v"
                    // prefixes the first, giving VALUES (@v0, @v1, ..., @v34).
                    dal.ExecuteNonQuery("INSERT INTO kb_lastenergies (" + string.Join(", ", columns) + ") VALUES (@v" +
                                        string.Join(", @v", System.Linq.Enumerable.Range(0, columns.Length)) + ")", parameters);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Null when the table holds no row or more than one.
        /// </summary>
        public RecordLastEnergiesEA GetRecord()
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    // Naming the columns fixes their order in the row to match the columns array.
                    dt = dal.ExecuteReader("SELECT " + string.Join(", ", columns) + " FROM kb_lastenergies");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // An empty table and a table with several rows both give null, so the caller
                // cannot tell them apart.
                if (dt == null || dt.Rows.Count != 1)
                    return null;
                return new RecordLastEnergiesEA(dt.Rows[0]);
            }
        }

        public void DeleteRecord()
        {
            lock (this)
            {
                try
                {
                    // Removes every row; there is no key to pick one.
                    dal.ExecuteNonQuery("DELETE FROM kb_lastenergies");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The type of the counters as text, e.g. decimal(38, 6); empty when it cannot be read.
        /// </summary>
        public string GetColumnDataType()
        {
            lock (this)
            {
                string ret = "";
                try
                {
                    // For a decimal column this yields e.g. decimal(38, 6). A missing column or a
                    // null result ends in the catch, giving an empty string.
                    ret = dal.ExecuteScaler("SELECT DATA_TYPE + '(' + CAST(NUMERIC_PRECISION AS varchar(10)) + ', ' + CAST(NUMERIC_SCALE AS varchar(10)) + ')' " +
                                            "FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='kb_lastenergies' AND COLUMN_NAME='_A0'").ToString();
                }
                catch (Exception)
                {
                    ret = "";
                }
                return ret;
            }
        }

        /// <summary>
        /// Turns every counter column into decimal(38, 6).
        /// </summary>
        public void UpdateColumnDataType()
        {
            // Runs without the lock, one statement per column. A failure partway leaves earlier
            // columns converted and later ones unchanged, and GetColumnDataType looks only at _A0,
            // so it would then report the new type.
            try
            {
                for (int i = 0; i < columns.Length; i++)
                    dal.ExecuteNonQuery("ALTER TABLE kb_lastenergies ALTER COLUMN " + columns[i] + " decimal(38, 6) NULL");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes a row without counters or with a negative seconds counter.
        /// </summary>
        public void DeleteFailRecord()
        {
            lock (this)
            {
                try
                {
                    // A negative _A0 is treated the same as a missing one.
                    dal.ExecuteNonQuery("DELETE FROM kb_lastenergies WHERE [_A0] IS NULL OR [_A0] < 0");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
