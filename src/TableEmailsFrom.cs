/*
 * Stores the sender email accounts in the EmailsFrom table through a DataAccessLayer built from
 * the connection string that SettingDatabase returns for the named database. Each row holds a
 * name, surname, address, password, SMTP server, port and an SSL flag. Create makes the table when
 * it is absent and then inserts a placeholder account. AddRecord and UpdateRecord build SQL text
 * from a RecordEmailFrom, passing its text fields through EscapeString, and the read methods turn
 * DataTable rows back into RecordEmailFrom objects. Most methods lock on the instance; read
 * failures are logged and give null or an empty list, while write failures are rethrown.
 */
using System;
using System.Collections.Generic;


namespace Norvavan.Tracking
{
    public class TableEmailsFrom : ITable
    {

        #region Declarations
        /// <summary>
        /// Set once in the constructor, and every query in this class goes through it.
        /// </summary>
        private DataAccessLayer dal;
        #endregion

        #region Constructor
        public TableEmailsFrom(string database)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(database));
        }
        #endregion

        #region Functions

        /// <summary>
        /// Doubles single quotes so text values stay inside their SQL string literals. A null
        /// value is stored as empty text.
        /// </summary>
        private static string EscapeString(string value)
        {
            if (value == null) return "";
            return value.Replace("'", "''");
        }

        #region ITable
        public bool Exist()
        {
            object so = "";
            try
            {
                // Looks the table up in sys.tables. A null scalar means there is no match, and any
                // exception reaches the caller.
                so = dal.ExecuteScaler("SELECT name FROM sys.tables WHERE name = 'EmailsFrom'");
            }
            catch (Exception e) { throw e; }
            if (so == null) return false;
            if (so.ToString() == "EmailsFrom") return true;

            return false;
        }

        public void Create()
        {
            try
            {
                // The IF OBJECT_ID guard skips only the CREATE TABLE. The AddRecord that follows
                // still runs, so every call to Create inserts one more placeholder row even when
                // the table already existed. The table has eight columns, which is the count
                // GetAllRecords checks for.
                dal.ExecuteNonQuery("IF OBJECT_ID('EmailsFrom', 'U') IS NULL CREATE TABLE EmailsFrom(RecordId INTEGER IDENTITY PRIMARY KEY, Name VARCHAR(255), Surname VARCHAR(255), Email VARCHAR(255), Password VARCHAR(255), SmtpServer VARCHAR(255), SmtpPort INTEGER, Ssl TINYINT);");
                this.AddRecord(new RecordEmailFrom("Test", "Test", "email@email.com", "password", "smtp.gmail.com", 25, false));
            }
            catch (Exception e) { throw e; }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE EmailsFrom");
                }
                catch (Exception e) { throw e; }
            }
        }
        #endregion

        #region Table CRUD

        /// <summary>
        /// Add a new record to the table
        /// </summary>
        /// <returns>RecordId</returns>
        public int AddRecord(RecordEmailFrom r)
        {
            lock (this)
            {
                int recordId = 0;
                try
                {
                    // There is no column list, so the values must follow the table's column order
                    // after the identity column. Ssl is written as 1 or 0; with port 25 and Ssl
                    // false the statement ends in "25,0);". SCOPE_IDENTITY, read in the same
                    // batch, returns the new id as text, and that text is parsed to an int.
                    recordId = int.Parse(dal.ExecuteScaler("INSERT INTO EmailsFrom VALUES('" +
                        EscapeString(r.Name) + "'," +
                        "'" + EscapeString(r.Surname) + "'," +
                        "'" + EscapeString(r.Email) + "'," +
                        "'" + EscapeString(r.Password) + "'," +
                        "'" + EscapeString(r.SmtpServer) + "'," +
                        r.SmtpPort + "," +
                        (r.Ssl == true ? 1 : 0) + ");" +
                        "SELECT SCOPE_IDENTITY();").ToString());
                    // The passed record carries its new id afterwards, so it can be given straight
                    // to UpdateRecord or DeleteRecord.
                    r.RecordId = recordId;
                }
                catch (Exception e) { throw e; }

                return recordId;
            }
        }

        /// <summary>
        /// Delete a record from database
        /// </summary>
        /// <param name="recordId">Record Id</param>
        public void DeleteRecord(int recordId)
        {
            lock (this)
            {
                // An id that matches no row deletes nothing and raises no error from the statement
                // itself.
                try { dal.ExecuteNonQuery("DELETE FROM EmailsFrom WHERE RecordId=" + recordId + ";"); }
                catch (Exception e) { throw e; }
            }
        }

        /// <summary>
        /// Get a record for a table using the RecordId
        /// </summary>
        /// <returns>RecordEmailFrom or null</returns>
        public RecordEmailFrom GetRecord(int recordId)
        {
            lock (this)
            {
                RecordEmailFrom record = null;
                System.Data.DataTable dt = null;
                try { dt = dal.ExecuteReader("SELECT * FROM EmailsFrom WHERE RecordId=" + recordId + ";"); }
                catch (Exception e)
                {
                    // A failed read is logged and treated like a missing row, so the caller gets
                    // null and no exception.
                    Logger.getInstance().Error(-1, "EmailFrom/GetRecord", "Excepción", e.Message);
                    dt = null;
                }

                // A record is built only when exactly one row comes back; zero rows gives null.
                if (dt != null && dt.Rows != null && dt.Rows.Count == 1)
                {
                    record = (new RecordEmailFrom(dt.Rows[0]));
                }

                return record;
            }
        }

        /// <summary>
        /// Get all records
        /// </summary>
        public List<RecordEmailFrom> GetAllRecords()
        {
            lock (this)
            {
                // The list is created before the query, so the method returns an empty list, never
                // null, when the query fails or the table is empty.
                List<RecordEmailFrom> records = new List<RecordEmailFrom>(); ;
                System.Data.DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("SELECT * FROM EmailsFrom");
                }
                catch (Exception e)
                {
                    Logger.getInstance().Error(-1, "EmailFrom/GetAllRecords", "Exception", e.Message);
                    dt = null;
                }
                if (dt != null && dt.Rows != null)
                {
                    for (int r = 0; r < dt.Rows.Count; r++)
                    {
                        // Rows that do not have all eight columns are skipped without logging.
                        if (dt.Rows[r].ItemArray.Length == 8)
                        {
                            records.Add(new RecordEmailFrom(dt.Rows[r]));
                        }
                    }
                }

                return records;
            }
        }

        /// <summary>
        /// Modify a record for a table using the RecordId
        /// </summary>
        public void UpdateRecord(RecordEmailFrom r)
        {
            lock (this)
            {
                try
                {
                    // Every column is overwritten, including Password, and the row is matched by
                    // r.RecordId. A RecordId of 0, as on a record that was never added, matches no
                    // row and changes nothing.
                    dal.ExecuteNonQuery("UPDATE EmailsFrom SET Name='" + EscapeString(r.Name) +
                        "', Surname='" + EscapeString(r.Surname) +
                        "', Email='" + EscapeString(r.Email) +
                        "', Password='" + EscapeString(r.Password) +
                        "', SmtpServer='" + EscapeString(r.SmtpServer) +
                        "', SmtpPort=" + r.SmtpPort +
                        ", Ssl=" + (r.Ssl == true ? 1 : 0) +
                        " WHERE RecordId=" + r.RecordId + ";");
                }
                catch (Exception e) { throw e; }
            }
        }
        #endregion
        #endregion
    }
}
