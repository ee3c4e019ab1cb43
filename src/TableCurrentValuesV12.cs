/*
 * Manages one SQL Server table, TableCurrentValues, through a DataAccessLayer built from the
 * connection string SettingDatabase resolves for a database key. Exist looks for a user table of
 * that name in sysobjects. Create builds it with an identity RecordId, a UTC time stamp and 60 int
 * columns named 04096 to 04155. AddRecord inserts one RecordCurrentValuesV12 and returns the new
 * identity, and reads turn a DataRow back into that type. Most methods rethrow database errors,
 * but GetLastRecord logs them and returns null. Delete locks on the DataAccessLayer, several
 * methods lock on this object, and AddRecord and the time lookup take no lock.
 */
namespace Norvavan.Tracking {
    using System;
    using System.Data;

    /// <summary>
    /// Dataebasen taulu johon tallennetaan mitatut arvot
    /// </summary>
    public class TableCurrentValuesV12 {
        private DataAccessLayer dal = null;

        /// <summary>
        /// Constuctor
        /// </summary>
        public TableCurrentValuesV12(string d) {
            // SetDatabase repeats this step, so after it the same object sends every later query
            // to the other database.
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public void SetDatabase(string d) {
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// Varmistaa onko taulu olemassa
        /// </summary>
        public bool Exist() {
            object o = "";
            try {
                // The CASE always yields a single varchar, 'True' or 'False'. The null check below
                // covers ExecuteScaler giving no value, and any text other than 'True' counts as
                // absent.
                o = this.dal.ExecuteScaler("Select Cast(Case When Exists (Select 1 From sysobjects Where type='U' and name = 'TableCurrentValues') Then 'True' Else 'False' End As varchar)");
            }
            catch (Exception e) {
                throw e;
            }

            if (o == null) {
                return false;
            }

            if (o.ToString() == "True") {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Luo tietokantaan TableCurrentValues taulun
        /// </summary>
        public void Create() {
            try {
                string valuesArray = "";
                // Builds one definition per column for names 04096 through 04155, each ending in a
                // comma. That last trailing comma is what lets the CONSTRAINT clause follow
                // directly in the CREATE statement.
                for (int i = 4096; i < 4156; i++) {
                    valuesArray += "[" + i.ToString("00000") + "] [int] NOT NULL DEFAULT 0,";
                }


                this.dal.ExecuteNonQuery("CREATE TABLE [TableCurrentValues] ( " +
                    " [RecordId] [int] IDENTITY (1, 1) NOT NULL , " +
                    " [UTC] [datetime] NOT NULL DEFAULT Getdate(), " +
                    valuesArray +
                    " CONSTRAINT [PK_TableCurrentValues] PRIMARY KEY CLUSTERED ( " +
                    " [RecordId] ) ON [PRIMARY] , CONSTRAINT [IX_TableCurrentValues] UNIQUE NONCLUSTERED( " +
                    " [RecordId] ) ON [PRIMARY] ) ON [PRIMARY] ");
            }
            catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Poistaa taulun tietokannasta
        /// </summary>
        public void Delete() {
            lock (this.dal) {
                try {
                    this.dal.ExecuteNonQuery("Drop Table TableCurrentValues");
                }
                catch (Exception e) {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Lisää taululle uuden rivin, palauttaa uuden ID numeron
        /// </summary>
        public int AddRecord(RecordCurrentValuesV12 record) {
            // Stays 0 only if the insert throws, and then the exception propagates, so a value
            // that is returned is always the identity read back from the database.
            int idOfNewRecord = 0;

            // Rakennetaan arvot
            string vals = "('" + record.Time.ToString("yyyy-MM-dd HH:mm:ss") + "',";
            // Appends each value with a comma between them and closes the tuple after the last
            // one; Values32 of {5, 7} gives ('<time>',5,7). If Values32 is empty the loop never
            // runs, no closing parenthesis is written and the database rejects the insert.
            for (int i = 0; i < record.Values32.Length; i++) {
                vals += record.Values32[i].ToString();
                if (i != record.Values32.Length - 1) {
                    vals += ",";
                }
                else {
                    vals += ")";
                }
            }

            // Rakennetaan valuesArray
            string valuesArray = "";
            // Builds the matching 60-name insert column list. The separator "," is skipped after
            // 04155.
            for (int i = 4096; i < 4156; i++) {
                valuesArray += "[" + i.ToString("00000") + "]";
                if (i != 4155) {
                    valuesArray += ",";
                }
            }

            // Kyselyn suoritus
            try {
                // The column list is UTC and 60 value names, so vals needs the time plus 60
                // Values32 entries to line up.
                idOfNewRecord = int.Parse(this.dal.ExecuteScaler("Insert into " + "TableCurrentValues" +
                    " (UTC," + valuesArray + ")" + " OUTPUT Inserted.RecordId" + " Values " + vals + ";").ToString());
                // The new identity is also written back into the passed record, so the caller's
                // object carries the id of its stored row.
                record.RecordId = idOfNewRecord;
            }
            catch (Exception e) {
                throw e;
            }

            return idOfNewRecord;
        }

        /// <summary>
        /// Poistaa tietyn rivin id:n perusteella
        /// </summary>
        public void DeleteRecord(int idOfDeleteItem) {
            lock (this) {
                try {
                    // The id is an int, so the concatenated text is always a plain number. An id
                    // with no row deletes nothing and raises no error.
                    this.dal.ExecuteNonQuery("DELETE FROM " + "TableCurrentValues" + " WHERE RecordId=" + idOfDeleteItem + ";");
                }
                catch (Exception e) {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Poistaa rivit, joiden RecordId on pienempi kuin suurin RecordId - 1
        /// </summary>
        public void DeleteAllRecords() {
            lock (this) {
                try {
                    // An empty table gives 0 through ISNULL.
                    int maxOfIds = int.Parse(this.dal.ExecuteScaler("SELECT ISNULL(MAX(RecordId), 0) FROM TableCurrentValues;").ToString());
                    // Keeps the two highest ids: with a maximum of 10 the delete removes ids below
                    // 9, leaving 9 and 10. With a maximum of 0 or 1 no delete runs.
                    if (maxOfIds > 1) {
                        this.dal.ExecuteNonQuery("DELETE FROM " + "TableCurrentValues" + " WHERE RecordId<" + (maxOfIds - 1).ToString() + ";");
                    }
                }
                catch (Exception e) {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Palautta tietyn rivin id numeron perusteella
        /// </summary>
        public RecordCurrentValuesV12 GetRecord(int idOfRecord) {
            lock (this) {
                DataTable mDataTable = null;

                try {
                    mDataTable = this.dal.ExecuteReader("SELECT * FROM " + "TableCurrentValues" + " WHERE RecordId=" + idOfRecord + ";");
                }
                catch (Exception e) {
                    throw e;
                }

                if (mDataTable == null) {
                    return null;
                }

                // RecordId is the primary key, so this is reached only with zero rows, meaning no
                // row has that id.
                if (mDataTable.Rows.Count != 1) {
                    return null;
                }

                return new RecordCurrentValuesV12(mDataTable.Rows[0]);
            }
        }

        /// <summary>
        /// Palautta haetun ajankohdan mukaisen rivin taulusta
        /// </summary>
        public RecordCurrentValuesV12 GetRecord(DateTime time) {
            DataTable mDataTable = null;

            try {
                // The same date pattern AddRecord uses.
                mDataTable = this.dal.ExecuteReader("SELECT * FROM " + "TableCurrentValues" + " WHERE UTC='" + time.ToString("yyyy-MM-dd HH:mm:ss") + "' ORDER BY RecordId ASC;");
            }
            catch (Exception e) {
                throw e;
            }

            if (mDataTable == null) {
                return null;
            }

            // Several rows may share a time stamp; row 0 of the ascending order is the earliest
            // inserted of them. The literal carries no fraction of a second, so a stored time with
            // milliseconds does not match.
            if (mDataTable.Rows.Count < 1) {
                return null;
            }

            return new RecordCurrentValuesV12(mDataTable.Rows[0]);
        }

        /// <summary>
        /// Palauttaa uusimman rivin
        /// </summary>
        public RecordCurrentValuesV12 GetLastRecord() {
            lock (this) {
                DataTable mDataTable = null;

                try {
                    mDataTable = this.dal.ExecuteReader("SELECT TOP(1) * FROM TableCurrentValues ORDER BY RecordId DESC");
                }
                catch (System.Threading.ThreadAbortException e) {
                    throw e;
                }
                catch (Exception e) {
                    mDataTable = null;
                    Logger.getInstance().Error(
                        -1,
                        "TableCurrentValues:GetLastRecord",
                        "Database open fails",
                        e.Message);
                }

                if (mDataTable == null) {
                    return null;
                }

                // An empty table gives zero rows here, and so null.
                if (mDataTable.Rows.Count != 1) {
                    return null;
                }

                return new RecordCurrentValuesV12(mDataTable.Rows[0]);
            }
        }
    }
}
