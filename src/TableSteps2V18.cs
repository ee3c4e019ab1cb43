/*
 * Reads and writes rows of the Steps2 table through one DataAccessLayer built from the connection
 * string registered for the given database name. Each method appends its own WHERE clause, value
 * list or record id to SQL fragments from dbSteps2, runs the text, and maps each returned DataRow
 * to a RecordSteps2V18. Only Delete and GetLastRecord lock the instance; every caught exception is
 * rethrown to the caller.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Collegamento alla tabella Steps2 del DB 2018
    /// </summary>
    public class TableSteps2V18
    {
        /// <summary>
        /// Created once in the constructor from the SettingDatabase singleton's connection string
        /// for dbName and shared by every method.
        /// </summary>
        private DataAccessLayer dal;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="dbName">Nome del database</param>
        public TableSteps2V18(string dbName)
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
                dal.ExecuteNonQuery(dbSteps2.CreateTableStatement());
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
            // Shares the instance lock with GetLastRecord, so on this instance a drop and that
            // read never overlap.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery(dbSteps2.DropTableStatement());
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
        public Int32 AddRecord(RecordSteps2V18 rec)
        {
            Int32 RecordId = 0;
            // Starts the value list with the time quoted in Tables.formatDateTime; for Values32
            // {3, 8, 1} the finished text is VALUES('<time>',3,8,1).
            string values = String.Format("VALUES('{0}',",
                rec.Time.ToString(Tables.formatDateTime));
            for (int i = 0; i < rec.Values32.Length; i++)
            {
                // Both branches append the element's string form, so the first two elements are
                // written exactly like the rest.
                if (i < 2)
                {
                    values += rec.Values32[i];
                }
                else
                {
                    values += rec.Values32[i];
                }
                // Only the last element closes the parenthesis, so Values32 needs at least one
                // element for the statement to be complete.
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
                // The insert text plus InsertCoda must return the new id as one value; it is
                // parsed as Int32 and stored in rec.RecordId. A null or non-numeric result throws
                // before rec is changed.
                RecordId = Int32.Parse(dal.ExecuteScaler(
                    dbSteps2.InsertStatement() + values + dbSteps2.InsertCoda()).ToString());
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
                // The id goes right after DeleteStatement with a trailing semicolon, so for ID 42
                // the text ends in 42;.
                dal.ExecuteNonQuery(dbSteps2.DeleteStatement() + ID.ToString() + ";");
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
        public RecordSteps2V18 GetRecord(Int32 ID)
        {
            DataTable data = null;
            try
            {
                // WHERE follows SelectStatement with no added space, so that fragment must end
                // with whitespace.
                data = dal.ExecuteReader(dbSteps2.SelectStatement() + "WHERE RecordId = " + ID.ToString() + ";");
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
                // No matching id yields zero rows, and that case returns null just like a null
                // table.
                if (data.Rows.Count != 1)
                {
                    return null;
                }
                else
                {
                    return new RecordSteps2V18(data.Rows[0]);
                }
            }
        }

        /// <summary>
        /// Ritorna una lista di record
        /// </summary>
        /// <param name="StartTime">Data di partenza</param>
        /// <param name="StopTime">Data di fine</param>
        public List<RecordSteps2V18> GetRecords(DateTime StartTime, DateTime StopTime)
        {
            List<RecordSteps2V18> records = new List<RecordSteps2V18>();
            DataTable data = null;
            try
            {
                // Both bounds are inclusive and are formatted with Tables.formatDateTime, then
                // quoted into the SQL.
                data = dal.ExecuteReader(dbSteps2.SelectStatement()
                    + "WHERE Time >= '" + StartTime.ToString(Tables.formatDateTime) + "'"
                    + " AND Time <= '" + StopTime.ToString(Tables.formatDateTime) + "'" + ";");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Null from the reader gives null, whereas an empty range gives an empty list.
            if (data == null)
            {
                return null;
            }
            else
            {
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    records.Add(new RecordSteps2V18(data.Rows[i]));
                }
                return records;
            }
        }

        /// <summary>
        /// Ottiene l'ultimo record
        /// </summary>
        /// <returns>Null se non esiste</returns>
        public RecordSteps2V18 GetLastRecord()
        {
            lock (this)
            {
                DataTable data = null;
                try
                {
                    // The subquery names [dbo].[Steps2] directly rather than using dbSteps2. On an
                    // empty table MAX yields NULL, no row matches, and null is returned.
                    data = dal.ExecuteReader(dbSteps2.SelectStatement()
                        + "WHERE RecordId = (SELECT MAX(RecordId) FROM [dbo].[Steps2])" + ";");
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
                        return new RecordSteps2V18(data.Rows[0]);
                    }
                }
            }
        }


        /// <summary>
        /// Ritorna tutti i records
        /// </summary>
        /// <returns>Null se non è stato possibile leggere i dati</returns>
        public List<RecordSteps2V18> GetAllRecords()
        {
            List<RecordSteps2V18> records = new List<RecordSteps2V18>();
            DataTable data = null;
            try
            {
                // No WHERE clause is added, so every row is read; a null table gives null and an
                // empty table an empty list.
                data = dal.ExecuteReader(dbSteps2.SelectStatement());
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
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    records.Add(new RecordSteps2V18(data.Rows[i]));
                }
                return records;
            }
        }
    }
}
