/*
 * Manages the CurrentValues table on SQL Server: checking that it exists, creating it with a
 * generated list of counter columns, inserting timestamped rows, pruning and deleting rows, and
 * reading rows back as RecordCurrentValuesV18 objects. All SQL goes through the DataAccessLayer in
 * dal, which is built for a named database and can be replaced through SetDatabase. DeleteRecord,
 * DeleteAllRecords, GetRecord by id and GetLastRecord lock on the instance, Delete locks on dal,
 * and the rest take no lock. Errors are rethrown everywhere except in GetLastRecord, which logs
 * them and returns null.
 */
using System;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Класс для работы с таблицей текущих значений [версии 1.8.0.0 и выше]
    /// </summary>
    public class TableCurrentValuesV18
    {
        // Экземпляр слоя доступа к БД
        private DataAccessLayer dal;
        /// <summary>
        /// Конструктор
        /// </summary>
        public TableCurrentValuesV18(string d)
        {
            // The connection string for the database named d comes from the SettingDatabase
            // singleton; SetDatabase repeats this to switch databases later.
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        #region Работа с БД

        /// <summary>
        /// Установить подключение к БД
        /// </summary>
        public void SetDatabase(string d)
        {
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        /// <summary>
        /// Проверка, существует ли таблица
        /// </summary>
        public bool Exist()
        {
            object count = "";
            try
            {
                // Returns the name of a user table (xtype 'U') called CurrentValues, or null; null
                // or any other value gives false.
                count = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE xtype='U' AND name='CurrentValues'");
            }
            catch (Exception e)
            {
                throw e;
            }
            if (count == null)
            {
                return false;
            }
            if (count.ToString() == "CurrentValues")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// создать таблицу в БД
        /// </summary>
        public void Create()
        {
            try
            {
                string values = "";
            // Generates 90 column definitions, with i running from 4096 to 4185 as four lowercase
            // hex digits: 4096 gives Counter1000 and 4185 gives Counter1059.
            for (int i = 4096; i < 4186; i++)
                {
                    values = values + "Counter" + i.ToString("x4") + " integer, ";
                }
            // The resulting column order is RecordId, Time, the 90 generated counters, then the 13
            // named columns from MAC to DigitalWrite; RecordId is filled by the identity on
            // insert.
            dal.ExecuteNonQuery("create table CurrentValues"+
                                "( "+
                                "RecordId integer IDENTITY(1,1) PRIMARY KEY, "+
                                "Time datetime, "+
                                    values +
                                                "MAC integer, "+
                                                "Counter011a integer, "+
                                                "Counter011b integer, "+
                                                "Counter011c integer, "+
                                                "Counter011d integer, "+
                                                "Counter011e integer, "+
                                                "Counter011f integer, "+
                                                "DigitalIO00 integer, "+
                                                "DigitalIO01 integer, "+
                                                "DigitalInState integer, "+
                                                "DigitalOutState integer, "+
                                                "DigitalOut integer, "+
                                                "DigitalWrite integer" +
                            " )");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        #region Операции с таблицей
        /// <summary>
        /// Удалить таблицу в БД
        /// </summary>
        public void Delete()
        {
            // Locks on dal rather than on this instance, so it does not wait for the methods that
            // lock on the instance.
            lock (dal)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE CurrentValues");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        /// <summary>
        /// Добавить запись в таблицу
        /// </summary>
        public int AddRecord(RecordCurrentValuesV18 d)
        {
            int id = 0;
            // Values are inserted by position: Time first, then Values32 in order. The array must
            // hold the 90 counters; the named columns after them are left NULL.
            string timevalue = "'" +
                               d.Time.ToString("yyyy-MM-dd HH:mm:ss") +
                               "', ";
            int i;
            // Values are joined with a comma and a space, and the last one is followed by a plain
            // space: Values32 {5, 7} adds "5, 7 " after the quoted time.
            for (i = 0; i < d.Values32.Length; i++)
            {
                timevalue += d.Values32[i].ToString();
                if (i != d.Values32.Length - 1)
                {
                    timevalue += ", ";
                }
                else
                {
                    timevalue += " ";
                }
            }
            string keys = "";
            // Matches Create's loop, Counter1000 through Counter1059, with no comma after the last
            // name, when i is 4185.
            for (i = 4096; i < 4186; i++)
            {
                keys = keys + " Counter" + i.ToString("x4");
                if (i != 4185)
                {
                    keys += ", ";
                }
            }
            try
            {
                // Both statements run in one call so that SCOPE_IDENTITY returns the id of this
                // insert; its numeric result is turned into an int through its text.
                id = Int32.Parse(dal.ExecuteScaler("Insert into CurrentValues " +
                                                   "( " + 
                                                    "Time, " +
                                                    keys +
                                                    ")" +
                                                   " Values (" + timevalue + "); SELECT SCOPE_IDENTITY();").ToString());
                // The id is written back into d as well as returned.
                d.RecordId = id;
            }
            catch (Exception e)
            {
                throw e;
            }
            return id;
        }
        /// <summary>
        /// Удалить запись
        /// </summary>
        public void DeleteRecord(int recordId)
        {
            lock (this)
            {
                try
                {
                    // An id with no row deletes nothing and raises no error.
                    dal.ExecuteNonQuery("DELETE FROM CurrentValues WHERE RecordId = " + recordId + "");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        /// <summary>
        /// Удалить все записи в таблице
        /// </summary>
        public void DeleteAllRecords()
        {
            lock (this)
            {
                try
                {
                    // Keeps the two rows with the highest RecordId and deletes the rest.
                    int count = Int32.Parse(dal.ExecuteScaler("select count(1) from CurrentValues;").ToString());
                    // One row or none is left as it is, and with exactly two the DELETE runs but
                    // matches nothing. With ids 1 to 5, ids 1 to 3 are removed.
                    if (count > 1)
                    {
                        dal.ExecuteNonQuery("DELETE FROM CurrentValues where RecordId not in (select top 2 RecordId from CurrentValues order by RecordId desc);");
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        /// <summary>
        /// Получить запись
        /// </summary>
        public RecordCurrentValuesV18 GetRecord(int recordId)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("select * from CurrentValues where RecordId=" + recordId + "");
                }
                catch (Exception e)
                {
                    throw e;
                }
                if (dt == null)
                {
                    return null;
                }
                // Zero matches give null; RecordId is the primary key, so more than one match
                // can't occur.
                if (dt.Rows.Count != 1)
                {
                    return null;
                }
                return new RecordCurrentValuesV18(dt.Rows[0]);
            }
        }
        /// <summary>
        /// Получить запись по времени чтения
        /// </summary>
        public RecordCurrentValuesV18 GetRecord(DateTime s)
        {
            DataTable dt = null;
            // s is cut to whole seconds and compared strictly: for s at 10:00:00.7, a row at
            // 10:00:00.5 still counts as later, while a row at exactly 10:00:00 does not.
            try
            {
                // Picks the newest row later than s.
                dt = dal.ExecuteReader("select * from CurrentValues where Time >" + "'" + s.ToString("yyyy-MM-dd HH:mm:ss") + "'" + " order by Time Desc");
            }
            catch (Exception e)
            {
                throw e;
            }
            if (dt == null)
            {
                return null;
            }
            // An empty result, with no row after s, gives null.
            if (dt.Rows.Count < 1)
            {
                return null;
            }
            return new RecordCurrentValuesV18(dt.Rows[0]);
        }
        /// <summary>
        /// Вернуть последнюю по времени запись в таблице
        /// </summary>
        public RecordCurrentValuesV18 GetLastRecord()
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    // The highest RecordId belongs to the last row inserted, which need not have
                    // the latest Time.
                    dt = dal.ExecuteReader("select * from CurrentValues where RecordId=(select max(RecordId) from CurrentValues)");
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    // ThreadAbortException is passed on, so the general handler below does not log
                    // it as an ordinary error.
                    throw e;
                }
                catch (Exception e)
                {
                    // Other failures are logged under id -1 and leave dt null, so the caller gets
                    // null instead of an exception.
                    Logger.getInstance().Error(-1, "TableCurrentValuesV18/GetLastRecord", "Error: unknown", e.Message);
                }
                if (dt == null)
                {
                    return null;
                }
                if (dt.Rows.Count != 1)
                {
                    return null;
                }
                return new RecordCurrentValuesV18(dt.Rows[0]);
            }
        }
        #endregion
    }
}
