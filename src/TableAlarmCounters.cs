/*
 * Stores rows of alarm counters in a SQL Server table through a DataAccessLayer opened on the
 * connection string named by db_name. Create, Exist and Delete manage the table itself, and Create
 * must run before any record is added. AddRecord writes one RecordAlarmCounters and stores the
 * generated id back on it. GetRecord, GetRecords and GetAllRecords turn the returned DataRows into
 * RecordAlarmCounters objects. Every database failure is rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Data access for tbAlarmCounters: one timestamp and 33 integer counters per row.
    /// </summary>
    public class TableAlarmCounters : ITable
    {
        private DataAccessLayer dal;

        public TableAlarmCounters(String db_name)
        {
            // The connection string is looked up by db_name in the SettingDatabase singleton, so
            // each instance talks to one database for its whole life.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(db_name));
        }
        /// ------------------------------------------------------------------------------|-------
        /// Cria a tabela
        /// 
        public void Create()
        {
            // RecordId is an identity starting at 1 and stepping by 1, and AddRecord reads that
            // generated value back.
            try
            {
                // Column order matters: AddRecord inserts without a column list, so values must
                // follow Time, Value0 to Value32 in this order.
                dal.ExecuteNonQuery(
                    "create table tbAlarmCounters " +
                    "(RecordId int identity (1,1) not null, " + 
                    "Time DateTime, " +
                    "Value0 int, " +
                    "Value1 int, " +
                    "Value2 int, " +
                    "Value3 int, " +
                    "Value4 int, " +
                    "Value5 int, " +
                    "Value6 int, " +
                    "Value7 int, " +
                    "Value8 int, " +
                    "Value9 int, " +
                    "Value10 int, " +
                    "Value11 int, " +
                    "Value12 int, " +
                    "Value13 int, " +
                    "Value14 int, " +
                    "Value15 int, " +
                    "Value16 int, " +
                    "Value17 int, " +
                    "Value18 int, " +
                    "Value19 int, " +
                    "Value20 int, " +
                    "Value21 int, " +
                    "Value22 int, " +
                    "Value23 int, " +
                    "Value24 int, " +
                    "Value25 int, " +
                    "Value26 int, " +
                    "Value27 int, " +
                    "Value28 int, " +
                    "Value29 int, " +
                    "Value30 int, " +
                    "Value31 int, " +
                    "Value32 int) "
                    );
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// ------------------------------------------------------------------------------|-------
        /// Apaga a tabela
        /// 
        public void Delete()
        {
            // Delete is the only method here that takes the lock, and the lock only guards calls
            // made on this same instance. Dropping the table removes every row, and Exist returns
            // false until Create runs again.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery(
                        "drop table tbAlarmCounters"
                        );
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        /// ------------------------------------------------------------------------------|-------
        /// Verifica a existencia da tabela
        /// 
        public bool Exist()
        {
            Object ret = "";
            try
            {
                // The query returns the literal 'success' when sys.tables has a table with this
                // name, and null when it has none. That null is mapped to false below.
                ret = dal.ExecuteScaler(
                    "select 'success' from sys.tables where name = 'tbAlarmCounters'"
                    );
            }
            catch (Exception e)
            {
                throw e;
            }
            if (ret == null)
                return false;

            if (ret.ToString() == "success")
                return true;

            return false;
        }

        /// ------------------------------------------------------------------------------|-------
        /// Adiciona um registro.
        /// 
        public int AddRecord(RecordAlarmCounters record)
        {
            int recordId = 0;

            // For Time 2020-01-02 03:04:05.006 and counters 1,2,...,33 this gives "'2020-01-02
            // 03:04:05.006', 1,2,...,33)". The closing parenthesis is added by the loop.
            String values = "'" + record.Time.ToString("yyyy-MM-dd HH:mm:ss.fff") + "', ";
            // Values32 must hold exactly 33 entries to match the columns. With an empty array no
            // ")" is added and the SQL is invalid.
            for (int i = 0; i < record.Values32.Length; i++)
            {
                values += record.Values32[i].ToString();
                if (i != record.Values32.Length - 1)
                    values += ",";
                else
                    values += ")";
            }
            try
            {
                // The insert and select scope_identity() run as one batch, so the scalar returned
                // is the identity of the row just inserted. It comes back as a decimal, so it is
                // converted with ToString, for example "42", and then parsed to int.
                recordId = int.Parse(dal.ExecuteScaler(
                    "insert into tbAlarmCounters " +
                    "values (" + values + " " +
                    "select scope_identity()"
                    ).ToString());

                // Updates the caller's record in place, so after a successful insert it carries
                // the id of its own database row.
                record.RecordId = recordId;
            }
            catch (Exception e)
            {
                throw e;
            }

            return recordId;
        }

        /// ------------------------------------------------------------------------------|-------
        /// Deletar um registro.
        /// 
        public void DeleteRecord(int recordId)
        {
            try
            {
                // An id with no matching row deletes nothing and raises no error.
                dal.ExecuteNonQuery(
                    "delete from tbAlarmCounters where RecordId = " + recordId + ""
                    );
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// ------------------------------------------------------------------------------|-------
        /// Obtém um registro.
        /// 
        public RecordAlarmCounters GetRecord(int recordId)
        {
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader(
                    "select * from tbAlarmCounters where RecordId = " + recordId + ""
                    );
            }
            catch (Exception e)
            {
                throw e;
            }

            if (dt == null)
                return null;

            // Returns null for an unknown id, that is, zero rows, and also if more than one row
            // were ever returned.
            if (dt.Rows.Count != 1)
                return null;

            return new RecordAlarmCounters(dt.Rows[0]);
        }
        /// ------------------------------------------------------------------------------|-------
        /// Busca registros em um intervalo de data.
        /// 
        public List<RecordAlarmCounters> GetRecords(DateTime dtBegin, DateTime dtEnd)
        {
            List<RecordAlarmCounters> records = new List<RecordAlarmCounters>();
            DataTable dt = null;
            try
            {
                // Both bounds are formatted with milliseconds, and between includes both ends. If
                // dtBegin is later than dtEnd, no row matches and an empty list is returned.
                dt =
                    dal.ExecuteReader(
                    "select * from tbAlarmCounters where Time between '" +
                    dtBegin.ToString("yyyy-MM-dd HH:mm:ss.fff") +
                    "' and '" +
                    dtEnd.ToString("yyyy-MM-dd HH:mm:ss.fff") +
                    "'"
                    );
            }
            catch (Exception e)
            {
                throw e;
            }

            // Null here means the data layer returned no table. A table with no matching rows
            // gives an empty list, so callers can tell the two cases apart.
            if (dt == null)
                return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                records.Add(new RecordAlarmCounters(dt.Rows[i]));
            }
            return records;
        }
        /// ------------------------------------------------------------------------------|-------
        /// Busca todos os registros
        /// 
        public List<RecordAlarmCounters> GetAllRecords()
        {
            List<RecordAlarmCounters> records = new List<RecordAlarmCounters>();
            DataTable dt = null;
            try
            {
                // Loads every row in one query, with no filter or paging, so the list grows with
                // the whole table.
                dt = dal.ExecuteReader(
                    "select * from tbAlarmCounters"
                    );
            }
            catch (Exception e)
            {
                throw e;
            }

            if (dt == null)
                return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                records.Add(new RecordAlarmCounters(dt.Rows[i]));
            }
            return records;
        }
    }
}
