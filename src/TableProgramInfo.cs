/*
 * Stores and reads rows of tbProgramInfo, which pairs a DeviceID with a ProgramID and a RecordTime
 * under an identity RecordID, on the database whose connection string SettingDatabase gives for an
 * ip. Exist, Create, Delete, GetColumnNames and AddTimeColumn deal with the table itself.
 * AddRecord inserts a row and writes the new RecordID back into the record. The read methods turn
 * rows into RecordProgramInfo objects and keep only rows with four columns whose RecordId is above
 * -1. The read methods log a failed query and return null or an empty list, while the other
 * methods rethrow the exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data;


namespace Norvavan.Tracking
{
    /// <summary>
    /// access to the program info table
    /// </summary>
    public class TableProgramInfo
    {
        #region members

        /// <summary>
        /// agent to connect the further database
        /// </summary>
        private DataAccessLayer dal;
        #endregion

        #region pubic func

        /// <summary>
        /// construct 
        /// </summary>
        /// <param name="ip">ip address of table</param>
        public TableProgramInfo(string ip)
        {
           // Every method of this instance uses this one access object.
           dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(ip)); 
        }

        /// <summary>
        /// whether the table exits
        /// </summary>
        public bool Exist()
        {

            object obj = "";
            try
            {

                // Asks SQL Server whether a user table (Type 'U') named tbProgramInfo is listed in
                // sysobjects and gets 'YES' or 'NO' back as a single scalar.
                obj = dal.ExecuteScaler("if (exists (select * from sysobjects where Type = 'U' and Name = 'tbProgramInfo')) select 'YES' else select 'NO'");

            }
            catch (Exception e)
            {
                throw e;
            }

            // A null result or any text other than "YES" counts as absent.
            if (obj == null)
                return false;
            else if (obj.ToString() == "YES")
                return true;
            else
                return false;
                
        }

        /// <summary>
        /// create the table
        /// </summary>
        public void Create()
        {
            try
            {
                // RecordID is an identity starting at 1 and stepping by 1, so ids come from the
                // server. RecordTime is declared NOT NULL here, while AddTimeColumn adds it
                // without NOT NULL.
                dal.ExecuteNonQuery("CREATE TABLE [dbo].[tbProgramInfo](" +
                                        "[RecordID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY," +
	                                    "[DeviceID] [int] NOT NULL," +
	                                    "[ProgramID] [int] NOT NULL," +
	                                    "[RecordTime] [datetime] NOT NULL" +
                                    ") ON [PRIMARY]");
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// delete the table
        /// </summary>
        public void Delete()
        {
            lock (this)
            {
                try
                {
                    // Drops the table only when it exists, so Delete on a missing table does
                    // nothing.
                    dal.ExecuteNonQuery("if (exists (select * from sysobjects where Type = 'U' and Name = 'tbProgramInfo')) drop Table tbProgramInfo");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

        }
        /// <summary>
        /// Add a record to table
        /// </summary>
        /// <param name="record">record</param>
        /// <returns></returns>
        public int AddRecord(RecordProgramInfo record)
        {
            // Locked so the insert and its @@IDENTITY read through this instance do not interleave
            // with other locked calls on it.
            lock (this)
            {
                // Stays 0 only on paths that end in an exception, so a returned value is always
                // the parsed identity.
                int recordId = 0;



                // The INSERT lists no columns, so the values go in table order DeviceID,
                // ProgramID, RecordTime, with the identity RecordID skipped; record.HostId fills
                // DeviceID.
                try
                {
                    // The insert and "SELECT @@IDENTITY" run as one batch to return the new
                    // RecordID. The time is written with milliseconds in a fixed,
                    // culture-independent format, e.g. 2020-01-31T13:05:09.250. A null result or
                    // non-numeric text makes int.Parse throw.
                    recordId = int.Parse(dal.ExecuteScaler("INSERT tbProgramInfo " +
                                  "values(" + record.HostId + ", " +
                                            record.ProgramId + ", " +
                                            "'" + record.Time.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "'); SELECT @@IDENTITY").ToString());

                    // Writes the server-assigned id back into the caller's record as well as
                    // returning it.
                    record.RecordId = recordId;
                    
                }
                catch (Exception e)
                {
                    throw e;

                }

                return recordId;

            }

        }

        /// <summary>
        /// delete a record
        /// </summary>
        /// <param name="id"></param>
        public void DeleteRecord(int id)
        {
            lock (this)
            {
                try
                {
                    // Removes at most the one row with this RecordID, since RecordID is the
                    // primary key; an unknown id deletes nothing.
                    dal.ExecuteNonQuery("delete tbProgramInfo where (RecordID=" + id + ")");

                }
                catch (Exception e)
                {
                    throw e;

                }
            }

        }

        /// <summary>
        /// Get a record according to id
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public RecordProgramInfo GetRecord(int i)
        {
            lock (this)
            {
                DataTable dt;

                try
                {
                    dt = dal.ExecuteReader("select * from tbProgramInfo where (RecordID=" + i + ")");
                }
                catch (Exception e)
                {
                    // A query failure is logged and treated as no row, so callers get null instead
                    // of an exception.
                    dt = null;
                    Logger.getInstance().Error(-1, "TableProgramInfo/GetRecord", "Error", e.Message);
                }

                // Needs exactly one row with exactly four columns; e.g. a missing id gives zero
                // rows and so null.
                if (dt == null || dt.Rows == null || dt.Rows.Count != 1 || dt.Rows[0].ItemArray.Length != 4)
                    return null;

                RecordProgramInfo r = new RecordProgramInfo(dt.Rows[0]);
                // A record built with a RecordId of -1 or below is rejected as well.
                if (r.RecordId > -1)
                    return r;
                else
                    return null;

            }

        }
        /// <summary>
        /// Get a record according to host and program
        /// </summary>
        /// <param name="host"></param>
        /// <param name="program"></param>
        /// <returns></returns>
        public RecordProgramInfo GetRecord(int host,int program)
        {
            lock (this)
            {
                DataTable dt;

                try
                {
                    dt = dal.ExecuteReader("select * from tbProgramInfo where (DeviceID=" + host + " and " + "ProgramID=" + program + ")");
                }
                catch (Exception e)
                {
                    dt = null;
                    Logger.getInstance().Error(-1, "TableProgramInfo/GetRecord", "Error", e.Message);
                }

                // Unlike the lookup by id, several matches are accepted and the first row is used;
                // with no ORDER BY, the server decides which row comes first.
                if (dt == null || dt.Rows == null || dt.Rows.Count < 1 || dt.Rows[0].ItemArray.Length != 4)
                    return null;

                RecordProgramInfo r = new RecordProgramInfo(dt.Rows[0]);
                if (r.RecordId > -1)
                    return r;
                else
                    return null;

            }

        }

        /// <summary>
        /// Get Multiple Record according to host Id
        /// </summary>
        /// <param name="host">host</param>
        /// <returns>list</returns>
        public List<RecordProgramInfo> GetRecords(int host)
        {
            lock (this)
            {
                List<RecordProgramInfo> list = new List<RecordProgramInfo>();


                DataTable dt;

                try
                {
                    // Rows for one DeviceID are kept only when they have four columns and a
                    // RecordId above -1, so a failed query and no match both give an empty list,
                    // never null.
                    dt = dal.ExecuteReader("select * from tbProgramInfo where (DeviceID=" + host + ")");
                }
                catch (Exception e)
                {
                    dt = null;


                    Logger.getInstance().Error(-1, "TableProgramInfo/GetRecordsOverTime", "Error", e.Message);
                }

                if (dt != null && dt.Rows != null )
                {
                    for (int i = 0; i < dt.Rows.Count ; i++)
                    {
                        if (dt.Rows[i].ItemArray.Length == 4)
                        {
                            RecordProgramInfo record = new RecordProgramInfo(dt.Rows[i]);
                            if (record.RecordId > -1)
                            {
                                list.Add(record);

                            }
                        }


                    }
                    


                }

                return list;

            }

        }

        /// <summary>
        /// Returns the largest ProgramID recorded for deviceId, e.g. 7 for a device with programs 3
        /// and 7. When the scalar is null or not an integer text, as with a device that has no
        /// rows, 0 is returned, because TryParse sets maxProgramId to 0 on failure. Unlike most
        /// members, it takes no lock.
        /// </summary>
        public int GetMaxProgramId(int deviceId)
        {
            int maxProgramId = 0;
            string sql="select max(ProgramID)from tbProgramInfo where (DeviceID="+deviceId + ")";
            try
            {
                object o = dal.ExecuteScaler(sql);
                if (o != null)
                {
                    int.TryParse(o.ToString(), out maxProgramId);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return maxProgramId;
        }

        /// <summary>
        /// Get All records
        /// </summary>
        /// <returns>list</returns>
        public List<RecordProgramInfo> GetAllRecords()
        {
            lock (this)
            {
                List<RecordProgramInfo> list = new List<RecordProgramInfo>();


                DataTable dt;

                try
                {
                    // Reads all rows and applies the same four-column and RecordId filter as
                    // GetRecords.
                    dt = dal.ExecuteReader("select * from tbProgramInfo ");
                }
                catch (Exception e)
                {
                    dt = null;


                    Logger.getInstance().Error(-1, "TableProgramInfo/GetAllRecordsOverTime", "Error", e.Message);
                }

                if (dt != null && dt.Rows != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i].ItemArray.Length == 4)
                        {
                            RecordProgramInfo record = new RecordProgramInfo(dt.Rows[i]);
                            if (record.RecordId > -1)
                            {
                                list.Add(record);

                            }

                        }


                    }

                }

                return list;
            }
        }


        /// <summary>
        /// Adds RecordTime as a datetime column without NOT NULL; SQL Server rejects the ALTER when
        /// the column already exists, and that error is rethrown.
        /// </summary>
        public void AddTimeColumn()
        {
            lock (this)
            {
                try
                {

                    dal.ExecuteNonQuery("ALTER TABLE tbProgramInfo add RecordTime datetime");
                }
                catch (Exception e)
                {
                    throw e;
                }

            }

        }

        public List<string> GetColumnNames()
        {
            List<string> columnNames = new List<string>();
            DataTable dt = null;

            try
            {
                // Reads the column names of tables named tbProgramInfo from
                // information_schema.columns, e.g. RecordID, DeviceID, ProgramID and RecordTime.
                dt = dal.ExecuteReader("select column_name from information_schema.columns  where table_name = 'tbProgramInfo'");
            }
            catch (Exception e)
            {
                throw e;
            }

            // A null reader result leaves the list empty.
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    columnNames.Add(dt.Rows[i][0].ToString ());
                }
            }

            return columnNames;
        }
        #endregion
    }
}
