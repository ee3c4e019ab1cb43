/*
 * Manages one SQL Server table, TableDemandValuesM01, holding a time stamp and 29 int values per
 * row. The class owns its DataAccessLayer and releases it in Dispose or when SetDatabase switches
 * databases. Create defines RecordId, UTC and Value01 to Value29, and AddRecord inserts a
 * RecordDemandValuesM01 and reads its identity back. Every read checks that a row has exactly 31
 * columns before building a record from it. GetLastRecord instead returns per-column averages over
 * all rows sharing the latest time stamp. Schema operations, writes and GetAllRecords rethrow
 * errors, while the other reads log or ignore them and return null.
 */
namespace Norvavan.Tracking {
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Dataebasen taulu jossa pidetään yllä männän demand arvoja
    /// </summary>
    class TableDemandValuesM01 : IDisposable {
        private DataAccessLayer dal = null;
        /// <summary>
        /// Set by Dispose(bool) so the DataAccessLayer is disposed at most once, even if Dispose is
        /// called repeatedly.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Constuctor
        /// </summary>
        public TableDemandValuesM01(string d) {
            // The connection string comes from the SettingDatabase singleton for key d. The
            // DataAccessLayer created here belongs to this object and is released by Dispose.
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public void SetDatabase(string d) {
            // The old DataAccessLayer is disposed before a new one replaces it, so switching
            // databases does not leave the previous one undisposed.
            if (this.dal != null) {
                this.dal.Dispose();
            }

            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// Varmistaa onko taulu olemassa
        /// </summary>
        public bool Exist() {
            object o = "";
            try {
                // Same existence test as TableCurrentValuesV12: the CASE returns 'True' or
                // 'False', and a null result or any other text means the table is absent.
                o = this.dal.ExecuteScaler("Select Cast(Case When Exists (Select 1 From sysobjects Where type='U' and name = 'TableDemandValuesM01') Then 'True' Else 'False' End As varchar)");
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
        /// Luo tietokantaan TableDemandValues taulun
        /// </summary>
        public void Create() {
            try {
                // Creates the table with RecordId as identity key, UTC defaulting to the current
                // time, and twenty-nine int value columns Value01..Value29, each defaulting to 0.
                this.dal.ExecuteNonQuery("CREATE TABLE [TableDemandValuesM01] ( " +
                " [RecordId] [int] IDENTITY (1, 1) NOT NULL , " +
                " [UTC] [datetime] NOT NULL DEFAULT Getdate(), " +

                " [Value01] [int] NOT NULL DEFAULT 0, " +
                " [Value02] [int] NOT NULL DEFAULT 0, " +
                " [Value03] [int] NOT NULL DEFAULT 0, " +
                " [Value04] [int] NOT NULL DEFAULT 0, " +
                " [Value05] [int] NOT NULL DEFAULT 0, " +
                " [Value06] [int] NOT NULL DEFAULT 0, " +
                " [Value07] [int] NOT NULL DEFAULT 0, " +
                " [Value08] [int] NOT NULL DEFAULT 0, " +
                " [Value09] [int] NOT NULL DEFAULT 0, " +
                " [Value10] [int] NOT NULL DEFAULT 0, " +
                " [Value11] [int] NOT NULL DEFAULT 0, " +
                " [Value12] [int] NOT NULL DEFAULT 0, " +
                " [Value13] [int] NOT NULL DEFAULT 0, " +
                " [Value14] [int] NOT NULL DEFAULT 0, " +
                " [Value15] [int] NOT NULL DEFAULT 0, " +
                " [Value16] [int] NOT NULL DEFAULT 0, " +
                " [Value17] [int] NOT NULL DEFAULT 0, " +
                " [Value18] [int] NOT NULL DEFAULT 0, " +
                " [Value19] [int] NOT NULL DEFAULT 0, " +
                " [Value20] [int] NOT NULL DEFAULT 0, " +
                " [Value21] [int] NOT NULL DEFAULT 0, " +
                " [Value22] [int] NOT NULL DEFAULT 0, " +
                " [Value23] [int] NOT NULL DEFAULT 0, " +
                " [Value24] [int] NOT NULL DEFAULT 0, " +
                " [Value25] [int] NOT NULL DEFAULT 0, " +
                " [Value26] [int] NOT NULL DEFAULT 0, " +
                " [Value27] [int] NOT NULL DEFAULT 0, " +
                " [Value28] [int] NOT NULL DEFAULT 0, " +
                " [Value29] [int] NOT NULL DEFAULT 0, " +

                " CONSTRAINT [PK_TableDemandValuesM01] PRIMARY KEY CLUSTERED ( " +
                " [RecordId] ) ON [PRIMARY] , CONSTRAINT [IX_TableDemandValuesM01] UNIQUE NONCLUSTERED( " +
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
            // Locks on the DataAccessLayer instance, while DeleteRecord and GetRecord(int) lock on
            // this object, so these locks do not exclude each other.
            lock (this.dal) {
                try {
                    this.dal.ExecuteNonQuery("Drop Table TableDemandValuesM01");
                }
                catch (Exception e) {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Lisää taululle uuden rivin, palauttaa uuden ID numeron
        /// </summary>
        public int AddRecord(RecordDemandValuesM01 record) {
            // Returned only after a successful insert; if the insert fails, the exception
            // propagates instead.
            int idOfNewRecord = 0;


            // Rakennetaan arvot
            string vals = "('" + record.Time.ToString("yyyy-MM-dd HH:mm:ss") + "',";
            // Produces ('<time>',v0,...,vN) with the time to the second in 24-hour form. An empty
            // Values32 leaves the tuple unclosed and the insert fails.
            for (int i = 0; i < record.Values32.Length; i++) {
                vals += record.Values32[i].ToString();
                if (i != record.Values32.Length - 1) {
                    vals += ",";
                }
                else {
                    vals += ")";
                }
            }

            // Kyselyn suoritus
            try {
                // The insert names UTC and Value01..Value29, 30 columns in all, so vals must hold
                // the time plus exactly 29 Values32 entries or the statement fails. OUTPUT
                // Inserted.RecordId returns the identity, which is parsed as int.
                idOfNewRecord = int.Parse(this.dal.ExecuteScaler("Insert into " + "TableDemandValuesM01" + " (UTC," +
                    "Value01,Value02,Value03,Value04,Value05,Value06,Value07,Value08,Value09,Value10," +
                    "Value11,Value12,Value13,Value14,Value15,Value16,Value17,Value18,Value19,Value20," +
                    "Value21,Value22,Value23,Value24,Value25,Value26,Value27,Value28," +
                    "Value29) OUTPUT Inserted.RecordId VALUES " + vals + ";").ToString());

                // Writing the identity back lets the caller pass record.RecordId to the by-id
                // methods below without reading the row again.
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
                    // A nonexistent id removes nothing and raises no error.
                    this.dal.ExecuteNonQuery("DELETE FROM " + "TableDemandValuesM01" + " WHERE RecordId=" + idOfDeleteItem + ";");
                }
                catch (Exception e) {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Palauttaa tietyn rivin taulusta id numeron perusteella
        /// </summary>
        public RecordDemandValuesM01 GetRecord(int idOfRecord) {
            lock (this) {
                DataTable mDataTable = null;

                try {
                    mDataTable = this.dal.ExecuteReader("SELECT * FROM " + "TableDemandValuesM01" + " WHERE RecordId=" + idOfRecord + ";");

                }
                catch (System.Threading.ThreadAbortException e) {
                    throw e;
                }
                catch (Exception e) {
                    mDataTable = null;
                    Logger.getInstance().Error(
                        -1,
                        "TableDemandValuesM01:GetRecord",
                        "Database open fails",
                        e.Message);
                }

                // A null table covers both a failed query and a reader that returned nothing.
                if (mDataTable == null || mDataTable.Rows == null) {
                    return null;
                }

                // RecordId is the primary key, so this is reached only with zero rows, meaning the
                // id does not exist.
                if (mDataTable.Rows.Count != 1) {
                    return null;
                }

                // Rows whose column count is not 31 are rejected rather than passed to the record
                // constructor. The table as created has 31 columns, RecordId, UTC and 29 values.
                if (mDataTable.Rows[0].ItemArray.Length != 31) {
                    return null;
                }

                return new RecordDemandValuesM01(mDataTable.Rows[0]);
            }
        }

        /// <summary>
        /// Palautta haetun ajankohdan mukaisen rivin taulusta
        /// </summary>
        public RecordDemandValuesM01 GetRecord(DateTime time) {
            DataTable mDataTable = null;

            try {
                // Matches rows whose time equals the given one to the second. Of several rows
                // sharing that time stamp, the earliest inserted is taken.
                mDataTable = this.dal.ExecuteReader("SELECT * FROM " + "TableDemandValuesM01" + " WHERE UTC='" + time.ToString("yyyy-MM-dd HH:mm:ss") + "' ORDER BY RecordId ASC;");
            }
            catch (System.Threading.ThreadAbortException e) {
                throw e;
            }
            catch (Exception e) {
                mDataTable = null;
                Logger.getInstance().Error(
                    -1,
                    "TableDemandValuesM01:GetRecord",
                    "Database open fails",
                    e.Message);
            }

            if (mDataTable == null || mDataTable.Rows == null) {
                return null;
            }

            if (mDataTable.Rows.Count < 1) {
                return null;
            }

            // The same 31-column guard as the id lookup, so RecordDemandValuesM01 only ever
            // receives rows of the created table's shape.
            if (mDataTable.Rows[0].ItemArray.Length != 31) {
                return null;
            }

            return new RecordDemandValuesM01(mDataTable.Rows[0]);
        }

        /// <summary>
        /// Palauttaa viimeisimmän ajankohdan arvojen keskiarvot
        /// </summary>
        public RecordDemandValuesM01 GetLastRecord() {
            DataTable mDataTable = null;

            try {
                // Averages each value column over all rows sharing the UTC of the row with the
                // highest RecordId. AVG over int columns yields an int result. If the table is
                // empty, the subquery finds no time and the aggregate still returns one row of
                // nulls, which gives null.
                mDataTable = this.dal.ExecuteReader("SELECT MAX(RecordId), MAX(UTC), AVG(Value01) as Value01, AVG(Value02) as Value02, AVG(Value03) as Value03, AVG(Value04) as Value04, AVG(Value05) as Value05, AVG(Value06) as Value06, AVG(Value07) as Value07, AVG(Value08) as Value08, AVG(Value09) as Value09, AVG(Value10) as Value10, AVG(Value11) as Value11, AVG(Value12) as Value12, AVG(Value13) as Value13, AVG(Value14) as Value14, AVG(Value15) as Value15, AVG(Value16) as Value16, AVG(Value17) as Value17, AVG(Value18) as Value18, AVG(Value19) as Value19, AVG(Value20) as Value20, AVG(Value21) as Value21, AVG(Value22) as Value22, AVG(Value23) as Value23, AVG(Value24) as Value24, AVG(Value25) as Value25, AVG(Value26) as Value26, AVG(Value27) as Value27, AVG(Value28) as Value28, AVG(Value29) as Value29 FROM TableDemandValuesM01 WHERE UTC=(SELECT TOP(1) UTC FROM TableDemandValuesM01 ORDER BY RecordId DESC)");

            }
            catch (System.Threading.ThreadAbortException e) {
                throw e;
            }
            catch (Exception) {
                mDataTable = null;
            }

            if (mDataTable == null || mDataTable.Rows == null) {
                return null;
            }

            // A DBNull cell prints as an empty string, so this catches the all-null row an empty
            // table produces. Worked case: two rows at the latest time with Value01 of 10 and 13
            // give 11, since the integer average drops the fraction.
            if (mDataTable.Rows.Count < 1 || mDataTable.Rows[0][0].ToString() == "") {
                return null;
            }

            // The averaged result has 31 columns too: the last RecordId and UTC, then the 29
            // averages.
            if (mDataTable.Rows[0].ItemArray.Length != 31) {
                return null;
            }

            // RecordId in the result is the highest id, and UTC is the shared time, because every
            // averaged row has that one UTC.
            return new RecordDemandValuesM01(mDataTable.Rows[0]);
        }

        /// <summary>
        /// Palauttaa tietyllä aikavälillä sisältävät rivit
        /// </summary>
        public List<RecordDemandValuesM01> GetRecords(DateTime start, DateTime end) {
            List<RecordDemandValuesM01> returnList = new List<RecordDemandValuesM01>();
            DataTable mDataTable = null;

            try {
                // The range is half-open: rows at start are included and rows at end are not.
                // Consecutive calls that reuse end as the next start never return a row twice.
                mDataTable = this.dal.ExecuteReader("SELECT * FROM " + "TableDemandValuesM01" + " WHERE UTC>='" + start.ToString("yyyy-MM-dd HH:mm:ss") + "' AND UTC<'" + end.ToString("yyyy-MM-dd HH:mm:ss") + "' ORDER BY RecordId ASC;");
            }
            catch (Exception e) {
                mDataTable = null;
                Logger.getInstance().Error(
                    -1,
                    "TableDemandValuesM01:GetRecords",
                    "Database open fails",
                    e.Message);
            }

            // A failed query returns null, while a query that finds nothing returns an empty list,
            // so callers can tell the two apart.
            if (mDataTable == null) {
                return null;
            }

            for (int i = 0; i < mDataTable.Rows.Count; i++) {
                // Rows with another column count are skipped without notice, so the list can be
                // shorter than the result set.
                if (mDataTable.Rows[i].ItemArray.Length == 31) {
                    returnList.Add(new RecordDemandValuesM01(mDataTable.Rows[i]));
                }
            }

            return returnList;
        }

        /// <summary>
        /// Palauttaa rivit annetulta RecordId väliltä
        /// </summary>
        public List<RecordDemandValuesM01> GetRecords(int fromId, int toId) {
            List<RecordDemandValuesM01> returnList = new List<RecordDemandValuesM01>();
            DataTable mDataTable = null;

            try {
                // Both ends are inclusive: fromId 5 and toId 7 return ids 5, 6 and 7 where
                // present. With fromId above toId nothing matches and the list is empty. There is
                // no ORDER BY, so row order is left to the database.
                mDataTable = this.dal.ExecuteReader("SELECT * FROM " + "TableDemandValuesM01" + " WHERE RecordId>=" + fromId + " AND RecordId<=" + toId + ";");
            }
            catch (Exception e) {
                mDataTable = null;
                Logger.getInstance().Error(
                    -1,
                    "TableDemandValuesM01:GetRecords",
                    "Database open fails",
                    e.Message);
            }

            if (mDataTable == null) {
                return null;
            }

            for (int i = 0; i < mDataTable.Rows.Count; i++) {
                if (mDataTable.Rows[i].ItemArray.Length == 31) {
                    returnList.Add(new RecordDemandValuesM01(mDataTable.Rows[i]));
                }
            }

            return returnList;
        }

        /// <summary>
        /// Palauttaa kaikki rivit listana
        /// </summary>
        public List<RecordDemandValuesM01> GetAllRecords() {
            List<RecordDemandValuesM01> returnList = new List<RecordDemandValuesM01>();
            DataTable mDataTable = null;

            try {
                // Ordered by time rather than id. Errors are rethrown here, unlike the ranged
                // reads, which log them and return null.
                mDataTable = this.dal.ExecuteReader("SELECT * FROM " + "TableDemandValuesM01" + " ORDER BY UTC ASC");
            }
            catch (Exception e) {
                throw e;
            }

            if (mDataTable == null) {
                return null;
            }

            for (int i = 0; i < mDataTable.Rows.Count; i++) {
                if (mDataTable.Rows[i].ItemArray.Length == 31) {
                    returnList.Add(new RecordDemandValuesM01(mDataTable.Rows[i]));
                }
            }

            return returnList;
        }

        #region IDisposable Members

        public void Dispose() {
            this.Dispose(true);
            // SuppressFinalize skips the finalizer once cleanup has run through this explicit
            // call.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if (!this.disposed) {
                // Only an explicit Dispose touches the DataAccessLayer. From the finalizer
                // disposing is false, because that managed object may already have been finalized.
                if (disposing) {
                    if (this.dal != null) {
                        this.dal.Dispose();
                    }
                }

                this.disposed = true;
            }
        }

        ~TableDemandValuesM01() {
            // Runs only when Dispose was never called. It releases nothing itself and just marks
            // the object as disposed.
            this.Dispose(false);
        }

        #endregion
    }
}
