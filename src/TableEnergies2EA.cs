using System;
using System.Linq;


namespace Norvavan.Tracking
{
    /// <summary>
    /// Wraps the E2EA table: one row per Time, holding 35 integer values T0 to T34 and status
    /// flags.
    /// </summary>
    public class TableEnergies2EA : ITable
    {

        #region Declarations
        private DataAccessLayer dal;
        #endregion

        #region Constructor
        public TableEnergies2EA(string database)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(database));
        }
        #endregion

        #region Functions

        /// <summary>
        /// Points later calls at another database by replacing the data access layer.
        /// </summary>
        public void SetDatabase(string database)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(database));
        }

        #region ITable
        public bool Exist()
        {
            object so = "";
            try
            {
                so = dal.ExecuteScaler("SELECT name FROM sysobjects WHERE xtype='U' AND name='E2EA'");
            }
            catch (Exception e) { throw e; }
            if (so == null) return false;
            if (so.ToString() == "E2EA") return true;

            return false;
        }

        public void Create()
        {
            try
            {
                // Time is UNIQUE, so a second insert with the same timestamp fails. The table has
                // 42 columns: RecordId, Time, T0 to T34, three StatusF flags, StatusTotal and
                // PendentSend.
                dal.ExecuteNonQuery("IF OBJECT_ID('E2EA', 'U') IS NULL CREATE TABLE E2EA(RecordId INTEGER IDENTITY(1,1) PRIMARY KEY,Time DATETIME UNIQUE,T0 INTEGER,T1 INTEGER,T2 INTEGER,T3 INTEGER,T4 INTEGER,T5 INTEGER,T6 INTEGER,T7 INTEGER,T8 INTEGER,T9 INTEGER,T10 INTEGER,T11 INTEGER,T12 INTEGER,T13 INTEGER,T14 INTEGER,T15 INTEGER,T16 INTEGER,T17 INTEGER,T18 INTEGER,T19 INTEGER,T20 INTEGER,T21 INTEGER,T22 INTEGER,T23 INTEGER,T24 INTEGER,T25 INTEGER,T26 INTEGER,T27 INTEGER,T28 INTEGER,T29 INTEGER,T30 INTEGER,T31 INTEGER,T32 INTEGER,T33 INTEGER,T34 INTEGER,StatusF1 TINYINT,StatusF2 TINYINT,StatusF3 TINYINT, StatusTotal TINYINT, PendentSend TINYINT)");
            }
            catch (Exception e) { throw e; }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE E2EA");
                }
                catch (Exception e) { throw e; }
            }
        }
        #endregion

        #region Table CRUD

        public void ChangeTableName(string name)
        {
            try
            {
                // The table and its records are kept under the new name, so afterwards no E2EA
                // table remains.
                dal.ExecuteNonQuery("EXEC sp_rename 'E2EA', '" + name + "';");
            }
            catch (Exception e) { throw e; }

        }

        /// <summary>
        /// Add a new record to the table
        /// </summary>
        /// <returns>RecordId</returns>
        public int AddRecord(RecordEnergiesEA r)
        {
            lock (this)
            {
                int recordId = 0;
                string sb = "VALUES('" + r.Time.ToString("yyyy-MM-dd HH:mm:ss") + "',";

                // At most 35 values are written. If Values64 has fewer than 35, the INSERT has too
                // few columns and fails.
                for (int i = 0; i < (r.Values64.Length >= 35 ? 35 : r.Values64.Length); i++)
                {
                    sb = sb + r.Values64[i]+ ",";
                }

                // PendentSend is always stored as 0 for new rows.
                sb = sb + r.StatusF1 + ","+ r.StatusF2 + ","+ r.StatusF3 + ","+ r.StatusTotal+ ",0);";

                try
                {
                    // SCOPE_IDENTITY is read in the same batch as the insert, so it returns this
                    // insert's id.
                    recordId = int.Parse(dal.ExecuteScaler("INSERT INTO E2EA " + sb + "SELECT SCOPE_IDENTITY()").ToString());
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
                try { dal.ExecuteNonQuery("DELETE FROM E2EA WHERE RecordId=" + recordId + ";"); }
                catch (Exception e) { throw e; }
            }
        }

        /// <summary>
        /// Get a record for a table using the RecordId
        /// </summary>
        /// <returns>RecordEnergiesEA or null</returns>
        public RecordEnergiesEA GetRecord(int recordId)
        {
            lock (this)
            {
                System.Data.DataTable dt = null;
                try { dt = dal.ExecuteReader("SELECT * FROM E2EA WHERE RecordId=" + recordId + ";"); }
                catch (Exception e) {
                    Logger.getInstance().Error(-1, "GetRecord", "", e.Message);
                    dt = null;
                }

                if (dt == null) { return null; }
                if (dt.Rows == null) { return null; }
                if (dt.Rows.Count != 1) { return null; }
                // Rows that lack all 42 columns give null instead of a partial record.
                if (dt.Rows[0].ItemArray.Length != 42) { return null; }

                return (new RecordEnergiesEA(dt.Rows[0]));
            }
        }

        /// <summary>
        /// Get a record for a table using the Time
        /// </summary>
        /// <param name="time"></param>
        /// <returns>RecordEnergiesEA or null</returns>
        public RecordEnergiesEA GetRecord(DateTime time)
        {
            System.Data.DataTable dt = null;
            try { dt = dal.ExecuteReader("SELECT TOP 1 * FROM E2EA WHERE Time='" + time.ToString("yyyy-MM-dd HH:mm:ss") + "';"); }
            catch(System.Threading.ThreadAbortException e)
            {
                throw e;
            }
            catch (Exception e) {
                dt = null;
                Logger.getInstance().Error(-1, "GetRecord", "", e.Message);
            }

            if (dt == null) { return null; }
            if (dt.Rows == null) { return null; }
            // Because Time is UNIQUE, at most one row can match.
            if (dt.Rows.Count < 1) { return null; }
            if (dt.Rows[0].ItemArray.Length != 42) { return null; }

            return (new RecordEnergiesEA(dt.Rows[0]));
        }
        #endregion
        #endregion
    }
}
