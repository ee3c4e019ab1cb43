/*
 * Reads and writes rows of the Steps1 table through one DataAccessLayer opened from the connection
 * string registered for the database name given to the constructor. Each method appends its own
 * WHERE clause, value list or record id to SQL fragments supplied by dbSteps1, runs the resulting
 * text, and turns each returned DataRow into a RecordSteps1V18. Delete and both GetLastRecord
 * overloads lock the instance, so those calls on one instance run one at a time; the other methods
 * take no lock. Every caught exception is rethrown to the caller.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Collegamento alla tabella Steps1 del DB 2018
    /// </summary>
    public class TableSteps1V18
    {
        /// <summary>
        /// Set once by the constructor and used by every method; the connection string comes from
        /// the SettingDatabase singleton, keyed by dbName.
        /// </summary>
        private DataAccessLayer dal;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="dbName">Nome del database</param>
        public TableSteps1V18(string dbName)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(dbName));
        }


        /// <summary>
        /// Crea la tabella
        /// </summary>
        public void Create()
        {
            try
            {
                dal.ExecuteNonQuery(dbSteps1.CreateTableStatement());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  Elimina la tabella
        /// </summary>
        public void Delete()
        {
            // Takes the same instance lock as both GetLastRecord overloads, so on this instance a
            // drop cannot overlap one of those reads.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery(dbSteps1.DropTableStatement());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Aggiunge un record alla tabella
        /// </summary>
        /// <param name="rec">Record da aggiunger</param>
        /// <returns>RecordID del record aggiunto</returns>
        public Int32 AddRecord(RecordSteps1V18 rec)
        {
            Int32 RecordId = 0;
            // Builds the value list: the time quoted in Tables.formatDateTime, then the string
            // form of each Values32 element, comma-separated. For Values32 {5, 7} the text becomes
            // VALUES('<time>',5,7).
            string values = String.Format("VALUES('{0}',",
                rec.Time.ToString(Tables.formatDateTime));
            for (int i = 0; i < rec.Values32.Length; i++)
            {
                values += rec.Values32[i];
                // The closing parenthesis is added only after the last element, so Values32 must
                // hold at least one element for the statement to be complete.
                if (i != rec.Values32.Length - 1)
                {
                    values += ",";
                }
                else
                {
                    values += ")";
                }
            }
            try
            {
                // InsertStatement, the value list and InsertCoda together must return the new id
                // as a single value, which is parsed as Int32 and copied into rec.RecordId. A null
                // or non-numeric scalar raises an exception before rec is changed.
                RecordId = Int32.Parse(dal.ExecuteScaler(
                    dbSteps1.InsertStatement() + values + dbSteps1.InsertCoda()).ToString());
                rec.RecordId = RecordId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return RecordId;
        }


        /// <summary>
        /// Elimina un record
        /// </summary>
        /// <param name="ID">RecordID del record da eliminare</param>
        public void DeleteRecord(Int32 ID)
        {
            try
            {
                // The id is appended directly after DeleteStatement, so that fragment must end
                // where the id belongs; for ID 42 the text ends in 42;.
                dal.ExecuteNonQuery(dbSteps1.DeleteStatement() + ID.ToString() + ";");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Ritorna un record
        /// </summary>
        /// <param name="ID">RecordID del record</param>
        /// <returns>Null se il record non esiste</returns>
        public RecordSteps1V18 GetRecord(Int32 ID)
        {
            DataTable data = null;
            try
            {
                // No space is inserted before WHERE, so SelectStatement must end with whitespace
                // for the query to be valid.
                data = dal.ExecuteReader(dbSteps1.SelectStatement() + "WHERE RecordId = " + ID.ToString() + ";");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (data == null)
            {
                return null;
            }
            else
            {
                // Zero rows means no record has this id; that case and a null table both give
                // null.
                if (data.Rows.Count != 1)
                {
                    return null;
                }
                else
                {
                    return new RecordSteps1V18(data.Rows[0]);
                }
            }
        }

        /// <summary>
        /// Ritorna una lista di record
        /// </summary>
        /// <param name="StartTime">Data di partenza</param>
        /// <param name="StopTime">Data di fine</param>
        public List<RecordSteps1V18> GetRecords(DateTime StartTime, DateTime StopTime)
        {
            List<RecordSteps1V18> records = new List<RecordSteps1V18>();
            DataTable data = null;
            try
            {
                // Both bounds are inclusive; each is formatted with Tables.formatDateTime and
                // quoted straight into the SQL.
                data = dal.ExecuteReader(dbSteps1.SelectStatement()
                    + "WHERE Time >= '" + StartTime.ToString(Tables.formatDateTime) + "'"
                    + " AND Time <= '" + StopTime.ToString(Tables.formatDateTime) + "'" + ";");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A null table gives null, while a range with no rows gives an empty list, so callers
            // must check for both.
            if (data == null)
            {
                return null;
            }
            else
            {
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    records.Add(new RecordSteps1V18(data.Rows[i]));
                }
                return records;
            }
        }

        /// <summary>
        /// Ottiene l'ultimo record
        /// </summary>
        /// <returns>Null se non esiste</returns>
        public RecordSteps1V18 GetLastRecord()
        {
            lock (this)
            {
                DataTable data = null;
                try
                {
                    // The subquery names [dbo].[Steps1] directly instead of going through
                    // dbSteps1. On an empty table MAX yields NULL, the comparison matches no row,
                    // and the method returns null.
                    data = dal.ExecuteReader(dbSteps1.SelectStatement()
                        + "WHERE RecordId = (SELECT MAX(RecordId) FROM [dbo].[Steps1])" + ";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (data == null)
                {
                    return null;
                }
                else
                {
                    if (data.Rows.Count != 1)
                    {
                        return null;
                    }
                    else
                    {
                        return new RecordSteps1V18(data.Rows[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Ottiene l'ultimo record in un intervallo di tempo
        /// </summary>
        /// <returns>Null se non esiste</returns>
        public RecordSteps1V18 GetLastRecord(DateTime StartTime, DateTime StopTime)
        {
            // Both bounds are inclusive, as in GetRecords; the call shares the instance lock with
            // Delete and the other overload.
            lock (this)
            {
                DataTable data = null;
                try
                {
                    // The latest record in the time range is picked by the highest RecordId.
                    data = dal.ExecuteReader(dbSteps1.SelectStatement()
                        + "WHERE RecordId = (SELECT MAX(RecordId) FROM [dbo].[Steps1]"
                        + " WHERE Time >= '" + StartTime.ToString(Tables.formatDateTime) + "'"
                        + " AND Time <= '" + StopTime.ToString(Tables.formatDateTime) + "')" + ";");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (data == null)
                {
                    return null;
                }
                else
                {
                    // Returns a record only if exactly one row matches. An empty range returns
                    // null.
                    if (data.Rows.Count != 1)
                    {
                        return null;
                    }
                    else
                    {
                        return new RecordSteps1V18(data.Rows[0]);
                    }
                }
            }
        }


        /// <summary>
        /// Ritorna tutti i records
        /// </summary>
        /// <returns>Null se non è stato possibile leggere i dati</returns>
        public List<RecordSteps1V18> GetAllRecords()
        {
            List<RecordSteps1V18> records = new List<RecordSteps1V18>();
            DataTable data = null;
            try
            {
                // SelectStatement runs with no WHERE clause, so every row of the table is read.
                data = dal.ExecuteReader(dbSteps1.SelectStatement());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A null table gives null; an empty table gives an empty list.
            if (data == null)
            {
                return null;
            }
            else
            {
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    records.Add(new RecordSteps1V18(data.Rows[i]));
                }
                return records;
            }
        }
    }
}
