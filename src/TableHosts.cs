/*
 * Manages the SQL Server Hosts table, which stores a MAC string of up to 12 characters, a machine
 * name and a password, keyed by an identity RecordId. String values pass through Escape before
 * being joined into the SQL text. Nearly every method locks on the instance, so calls on one
 * TableHosts object run one at a time, while separate instances do not block each other. Reads
 * return null or an empty list instead of throwing on most query errors.
 */
namespace Norvavan.Tracking
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Data;

    public class TableHosts
    {
        private DataAccessLayer dal;

        #region Constructor and other methods

        public TableHosts(string databaseName)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(databaseName));
        }

        private static string Escape(string value)
        {
            // Doubles each single quote so the value stays inside its SQL string literal, e.g.
            // O'Brien becomes O''Brien. A null value comes back as null, and joined into the query
            // it produces '', an empty string, which the NOT NULL columns accept.
            return value == null ? null : value.Replace("'", "''");
        }

        public bool Exist()
        {
            object result = "";
            try { result = dal.ExecuteScaler("SELECT CAST(CASE WHEN (SELECT Count(*) FROM sysobjects WHERE Name = N'Hosts' AND Type = 'U') = 0 Then 'False' ELSE 'True' END AS varchar)"); }
            catch (Exception ex) { throw ex; }

            if (result == null) return false;
            if (result.ToString() == "True") return true;
            return false;
        }

        public void Create()
        {
            // There is no existence check, so CREATE TABLE fails and the error is rethrown when
            // Hosts already exists.
            try { dal.ExecuteNonQuery(@"CREATE TABLE [dbo].[Hosts] (
                                            [RecordId] [int] IDENTITY (1, 1) NOT NULL , [Mac] [varchar] (12) NOT NULL , [MachineName] [varchar] (220) NOT NULL ,[Password] [varchar] (50) NOT NULL , CONSTRAINT [PK_Hosts] PRIMARY KEY Clustered
                                            ([RecordId])  ON [PRIMARY] ) ");

            }
            catch (Exception ex) { throw ex; }
        }

        public void Delete()
        {
            lock (this)
            {
                try { dal.ExecuteNonQuery(@"if (SELECT Count(*) FROM sysobjects WHERE Name = N'Hosts' AND Type = 'U') = 1 DROP Table [Hosts]"); }
                catch (Exception ex) { throw ex; }
            }
        }

        public int AddRecord(RecordHost recordHost)
        {
            int recordId = 0;
            lock (this)
            {
                // Only the exact empty string is rejected here, before any SQL runs.
                if (recordHost.Mac == "") throw new Exception("Macline no puede ser nula.");

                try
                {
                    // OUTPUT Inserted.RecordId returns the new identity value, which is parsed and
                    // copied back to the host record.
                    recordId = int.Parse(dal.ExecuteScaler("INSERT INTO Hosts(Mac,MachineName,Password) " +
                                        "OUTPUT Inserted.RecordId " +
                                        "VALUES ('" + Escape(recordHost.Mac) + "','" + Escape(recordHost.MachineName) + "','" + Escape(recordHost.Password) + "')").ToString());

                    recordHost.RecordId = recordId;
                }
                catch (Exception ex) { throw ex; }

                return recordId;
            }
        }

        public void DeleteRecord(int recordId)
        {
            lock (this)
            {
                try { dal.ExecuteNonQuery("DELETE FROM Hosts WHERE RecordId = " + recordId + ";"); }
                catch (Exception ex) { throw ex; }
            }
        }

        public RecordHost GetRecord(int recordId)
        {
            lock (this)
            {
                DataTable recordTable = null;
                // Any error other than ThreadAbortException is swallowed, so a failed query and a
                // missing id both give null.
                try { recordTable = dal.ExecuteReader("SELECT * FROM Hosts WHERE RecordId = " + recordId + ";"); }
                catch (ThreadAbortException ex) { throw ex; }
                catch (Exception) { recordTable = null; }

                if (recordTable == null) return null;

                if (recordTable.Rows.Count != 1) return null;
                if (recordTable.Rows[0].ItemArray.Length != 4) return null;

                return new RecordHost(recordTable.Rows[0]);
            }
        }

        public RecordHost GetRecord(string mAcAdress)
        {
            lock (this)
            {
                DataTable recordTable = null;
                // The schema puts no unique constraint on Mac, so when two rows share a MAC the
                // count check below returns null instead of choosing one.
                try { recordTable = dal.ExecuteReader("SELECT * FROM Hosts WHERE Mac = '" + Escape(mAcAdress) + "';"); }
                catch (ThreadAbortException) { throw; }
                catch (Exception) { recordTable = null; }

                if (recordTable == null || recordTable.Rows == null) return null;

                if (recordTable.Rows.Count != 1) return null;
                if (recordTable.Rows[0].ItemArray.Length != 4) return null;

                return new RecordHost(recordTable.Rows[0]);
            }
        }

        public List<RecordHost> GetAllRecords()
        {
            lock (this)
            {
                List<RecordHost> listRecordsHosts = new List<RecordHost>();

                DataTable recordsTable = null;
                try { recordsTable = dal.ExecuteReader("SELECT * FROM Hosts"); }
                catch (Exception ex2)
                {
                    // The error is logged and the method returns an empty list, so callers never
                    // get null from GetAllRecords.
                    Logger.getInstance().Error(-1 , "TableHosts::GetAllRecords", "", ex2.Message);
                    recordsTable = null;
                }

                if (recordsTable != null)
                {
                    for (int i = 0; i < recordsTable.Rows.Count; i++)
                    {
                        // Rows that do not have the four Hosts columns are skipped instead of
                        // being passed to the RecordHost constructor.
                        if (recordsTable.Rows[i].ItemArray.Length != 4) continue;

                        listRecordsHosts.Add(new RecordHost(recordsTable.Rows[i]));
                    }
                }

                return listRecordsHosts;
            }
        }

        public void UpdateRecord(RecordHost recordHost)
        {
            lock (this)
            {
                // All three string columns are escaped, and the row is matched by RecordId. An id
                // with no matching row changes nothing and reports no error.
                try { dal.ExecuteNonQuery("UPDATE Hosts SET Mac = '" + Escape(recordHost.Mac) + "'," +
                    "MachineName = '" + Escape(recordHost.MachineName) + "'," + "Password = '" + Escape(recordHost.Password) +
                    "' WHERE RecordId = " + recordHost.RecordId + ";"); }
                catch (Exception ex) { throw ex; }
            }
        }

        #endregion

    }
}
