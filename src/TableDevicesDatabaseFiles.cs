/*
 * Maps a device id and a year to a database file name and a creation time in a table named
 * DevicesDatabaseFiles, in the database chosen through SettingDatabase. AddRecord inserts a row
 * and stores the new identity back into the record. The readers select RecordId, DeviceId, Year,
 * DatabaseFile and CreateTime and turn each row into a RecordDeviceDatabaseFile, while
 * GetYearsByDeviceID, GetAllDatabaseName and the min and max year queries return plain values. The
 * ITable members take no lock, and the other methods lock on the instance. GetRecord by device and
 * year, GetRecords and the min and max year queries log errors and return null, an empty list or
 * 0, while the rest rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Хранит информацию о файлах БД в каждой папке устройтсва
    /// </summary>
    public class TableDevicesDatabaseFiles: ITable
    {

        // Экземпляр слоя доступа к БД
        private DataAccessLayer dal;
        public TableDevicesDatabaseFiles(string d)
        {
            // Builds dal from the SettingDatabase singleton's connection string for database d.
            // SetDatabase replaces it the same way, and every later call goes through the current
            // dal.
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        #region ITable Members

        public void SetDatabase(string d)
        {
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// Существует ли таблица в БД
        /// </summary>
        public bool Exist()
        {
            object count = "";
            try
            {
                // sys.tables lists user tables only; null or any other name means the table is
                // missing.
                count = dal.ExecuteScaler("SELECT name FROM sys.tables WHERE name='DevicesDatabaseFiles'");
            }
            catch (Exception e)
            {
                throw e;
            }
            if (count == null)
            {
                return false;
            }
            if (count.ToString() == "DevicesDatabaseFiles")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Создать таблицу в БД
        /// </summary>
        public void Create()
        {
            try
            {
                // RecordId is filled by the identity on insert; nothing here stops two rows from
                // having the same DeviceId and Year.
                dal.ExecuteNonQuery("create table DevicesDatabaseFiles( "+
                                    "RecordId integer IDENTITY(1,1) PRIMARY KEY, " +
                                    "DeviceId integer, " +
                                    "Year integer, " +
                                    "DatabaseFile ntext, " +
                                    "CreateTime ntext" +
                                    " )");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Удалить таблицу в БД
        /// </summary>
        public void Delete()
        {
            try
            {
                // Dropping a table that doesn't exist throws, and the exception is passed on to
                // the caller.
                dal.ExecuteNonQuery("DROP TABLE DevicesDatabaseFiles");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        #region Манипуляции с таблицей
        /// <summary>
        /// Добавить запись в таблицу
        /// </summary>
        public int AddRecord(RecordDeviceDatabaseFile r)
        {
            // Locking this instance serialises inserts for callers sharing the object, but not
            // against other instances on the same database.
            lock (this)
            {
                int id = 0;
                // CreateTime is written in the "G" format of the current culture, so a stored
                // value reads back the same only under a culture that parses that text the same
                // way.
                try
                {
                    // Both statements go in one call so SCOPE_IDENTITY reads the row just
                    // added; doubling single quotes keeps the file name inside its literal, and a
                    // null name is stored as an empty string.
                    id = Int32.Parse(dal.ExecuteScaler("INSERT INTO DevicesDatabaseFiles " +
                                                        "(DeviceId, Year, DatabaseFile, CreateTime) " +
                                                        "VALUES ( " +
                                                        r.DeviceId + ", " +
                                                        r.Year + ", " +
                                                        "'" + (r.DatabaseName ?? "").Replace("'", "''") + "', " +
                                                        "'" + r.CreateTime.ToString("G") + "'" +
                                                        "); SELECT SCOPE_IDENTITY();").ToString());
                    // r gets the new id so that it matches its stored row, and the same id is
                    // returned.
                    r.RecordId = id;
                }
                catch (Exception e)
                {
                    throw e;
                }
                return id;
            }
        }
        
        /// <summary>
        /// Удалить запись из таблицы
        /// </summary>
        public void DeleteRecord(int recordID)
        {
            // A RecordId with no row deletes nothing and raises no error.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DELETE FROM DevicesDatabaseFiles WHERE " +
                                        "RecordId=" + recordID + "");
                }
                catch (Exception)
                {
                    // throw without an argument passes the exception on with its original stack
                    // trace.
                    throw;
                }
            }
        }
        /// <summary>
        /// Удалить все записи из таблицы, относящиеся к deviceId
        /// </summary>
        public void DeleteRecords(int deviceId)
        {
            lock (this)
            {
                try
                {
                    // Removes the device's rows for every year at once; no match is not an error.
                    dal.ExecuteNonQuery("DELETE FROM DevicesDatabaseFiles WHERE " +
                                        "DeviceId = " + deviceId + "");
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Получить запись из таблицы
        /// </summary>
        public RecordDeviceDatabaseFile GetRecord(int d)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    // Selects the five columns by name, in the order that the
                    // RecordDeviceDatabaseFile row constructor receives them.
                    dt = dal.ExecuteReader("select RecordId, DeviceId, Year, DatabaseFile, CreateTime from DevicesDatabaseFiles " +
                                            "where" +
                                            " RecordId=" + d + "");
                }
                catch (Exception e)
                {
                    throw e;
                }
                if (dt == null)
                {
                    return null;
                }
                // Zero matches give null; RecordId is the primary key, so there is never more than
                // one match.
                if (dt.Rows.Count != 1)
                {
                    return null;
                }
                // The row's layout is left to RecordDeviceDatabaseFile, with no column-count check
                // here, unlike the device-and-year lookup.
                return new RecordDeviceDatabaseFile(dt.Rows[0]);
            }

        }
        /// <summary>
        /// Получить запись названия файла по ID дивайса и указанному году
        /// </summary>
        public RecordDeviceDatabaseFile GetRecord(int deviceId, int year)
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("select RecordId, DeviceId, Year, DatabaseFile, CreateTime from DevicesDatabaseFiles " +
                                            "where" +
                                            " DeviceId=" + deviceId + " and Year=" + year + "");
                }
                catch (Exception e)
                {
                    // Errors are logged under the device id and treated as not found rather than
                    // thrown.
                    Logger.getInstance().Error(deviceId, "TableDevicesDatabaseFiles/GetRecord(deviceId,year)", "Error: unknown", e.Message);
                    dt = null;
                }
                if (dt == null)
                {
                    return null;
                }
                if (dt.Rows == null)
                {
                    return null;
                }
                // Nothing keeps DeviceId and Year unique, so two rows for the same pair also give
                // null rather than either of them.
                if (dt.Rows.Count != 1)
                {
                    return null;
                }
                // A row must carry all five selected columns before it is handed to the record
                // constructor.
                if (dt.Rows[0].ItemArray.Length != 5)
                {
                    return null;
                }
                return new RecordDeviceDatabaseFile(dt.Rows[0]);
            }
        }
        /// <summary>
        /// Получить список записей для данного id дивайса
        /// </summary>
        public List<RecordDeviceDatabaseFile> GetRecords(int deviceId)
        {
            lock (this)
            {
                List<RecordDeviceDatabaseFile> l = new List<RecordDeviceDatabaseFile>();
                DataTable dt = null;
                try
                {
                    // Rows come back with the largest Year first, so the first item is the newest
                    // year for the device.
                    dt = dal.ExecuteReader("select RecordId, DeviceId, Year, DatabaseFile, CreateTime from DevicesDatabaseFiles " +
                                            "where" +
                                            " DeviceId=" + deviceId + " order by Year desc");
                }
                catch (Exception e)
                {
                    dt = null;
                    // On error the failure is logged under -1 and the empty list is returned.
                    Logger.getInstance().Error(-1, "TableDevicesDatabaseFiles/GetRecords(deviceId)", "Error: unknown", e.Message);
                }
                // dt stays null after a logged error, so this check leads straight to the empty
                // list.
                if ((dt != null) && (dt.Rows != null))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Rows without exactly five columns are skipped instead of failing the
                        // whole list.
                        if(dt.Rows[i].ItemArray.Length==5)
                            l.Add(new RecordDeviceDatabaseFile(dt.Rows[i]));
                    }
                }
                // An empty list, not null, comes back when nothing matches or the read failed.
                return l;
            }
        }
        public List<RecordDeviceDatabaseFile> GetAllRecords()
        {
            lock (this)
            {
                List<RecordDeviceDatabaseFile> l = new List<RecordDeviceDatabaseFile>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("select RecordId, DeviceId, Year, DatabaseFile, CreateTime from DevicesDatabaseFiles");
                }
                catch (Exception)
                {
                    // Unlike GetRecords, errors here are rethrown, and rows go to the constructor
                    // without a column-count check.
                    throw;
                }
                if ((dt != null) && (dt.Rows != null))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        l.Add(new RecordDeviceDatabaseFile(dt.Rows[i]));
                    }
                }
                return l;
            }
        }
        /// <summary>
        /// Возвращает годы, для которых в списке файлов есть данные
        /// </summary>
        public List<int> GetYearsByDeviceID(int deviceId)
        {
            lock (this)
            {
                List<int> years = new List<int>();
                DataTable dt = null;
                try
                {
                    // DISTINCT lists each year once even when several files share it; the order is
                    // whatever the server returns.
                    string s = "select DISTINCT Year from DevicesDatabaseFiles where DeviceId=" + deviceId.ToString();
                    dt = dal.ExecuteReader(s);
                }
                catch (Exception)
                {
                    throw;
                }
                if ((dt != null) && (dt.Rows != null))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The value is read by position, since Year is the only selected column.
                        Object o = dt.Rows[i].ItemArray.GetValue(0);
                        int year;
                        // A Year that doesn't parse, such as NULL, is added as 0 because TryParse
                        // writes 0 on failure.
                        Int32.TryParse(o.ToString(), out year);
                        years.Add(year);
                    }
                }
                return years;
            }
        }
        /// <summary>
        /// Возвращает все файлы бд
        /// </summary>
        public List<string> GetAllDatabaseName()
        {
            lock (this)
            {
                List<string> l = new List<string>();
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("select DatabaseFile from DevicesDatabaseFiles");
                }
                catch (Exception e)
                {
                    throw e;
                }
                if ((dt != null) && (dt.Rows != null))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A NULL file name comes through as an empty string, and a name shared by
                        // several rows appears once per row.
                        l.Add(dt.Rows[i][0].ToString());
                    }
                }
                return l;
            }
        }
        /// <summary>
        /// Обновить запись в таблице
        /// </summary>
        public void UpdateRecord(RecordDeviceDatabaseFile d)
        {
            // Under the AllInOne or DifferentDataBaseForEachDevice separation types the call
            // returns without writing; only other types update the table.
            if (
                   (SettingAllDataBase.getInstance().DatabaseSeparationType == Norvavan.Tracking.Enums.DatabaseSeparationTypeEnum.AllInOne) ||
                   (SettingAllDataBase.getInstance().DatabaseSeparationType == Norvavan.Tracking.Enums.DatabaseSeparationTypeEnum.DifferentDataBaseForEachDevice)
               )
            {
                return;
            }
            // The lock is taken only after the separation check, so skipped updates never wait for
            // it.
            lock (this)
            {
                try
                {
                    // Every column is rewritten from d and matched by RecordId. Quotes in the name
                    // are doubled as in AddRecord, and an id with no row updates nothing.
                    dal.ExecuteNonQuery("update DevicesDatabaseFiles set " +
                                        "DeviceId=" + d.DeviceId.ToString() + ", " +
                                        "Year=" + d.Year.ToString() + ", " +
                                        "DatabaseFile='" + (d.DatabaseName ?? "").Replace("'", "''") + "', " +
                                        "CreateTime='" + d.CreateTime.ToString("G") + "' " +
                                        "where RecordId=" + d.RecordId + ";");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        /// <summary>
        /// Получить минимальный год
        /// </summary>
        public int GetMinYear()
        {
            lock (this)
            {
                int result = 0;
                try
                {
                    // On an empty table min(Year) is NULL, which can't become an int, so the catch
                    // below returns 0. A result of 0 therefore can also mean no rows or an error.
                    result = Int32.Parse(dal.ExecuteScaler("select min(Year) from DevicesDatabaseFiles").ToString());
                }
                catch(System.Threading.ThreadAbortException e)
                {
                    // ThreadAbortException is passed on; every other error is logged under -1.
                    throw e;
                }
                catch (Exception e)
                {
                    result = 0;
                    Logger.getInstance().Error(-1, "TableDevicesDatabaseFiles/GetMinYear", "Error: unknown", e.Message);
                }
                return result;
            }
        }
        /// <summary>
        /// Получить максимальный год
        /// </summary>
        public int GetMaxYear()
        {
            lock (this)
            {
                int result = 0;
                try
                {
                    // Works the same way as GetMinYear for the largest Year: an empty table or any
                    // error gives 0.
                    result = Int32.Parse(dal.ExecuteScaler("select max(Year) from DevicesDatabaseFiles").ToString());
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    result = 0;
                    Logger.getInstance().Error(-1, "TableDevicesDatabaseFiles/GetMinYear", "Error: unknown", e.Message);
                }
                return result;
            }
        }
        #endregion
    }
}
