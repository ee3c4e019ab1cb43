/*
 * Manages tblastenerigesV12, a table holding 64 nullable bigint values per row keyed by DeviceID,
 * on the database whose connection string SettingDatabase builds for a given ip. Create and Delete
 * build and drop the table. AddRecord inserts a row. GetRecord reads the values back only when the
 * table holds exactly one row, and DeleteRecord empties the table. Every query goes through the
 * single DataAccessLayer held in dal, which SetDatabase can replace, and exceptions raised by dal
 * are rethrown to the caller.
 */
using System;
using System.Windows.Forms;

using System.Data;


namespace Norvavan.Tracking
{
    /// <summary>
    /// Each instance works against one database at a time. The lock (this) blocks in Delete,
    /// AddRecord, GetRecord and DeleteRecord serialize those calls on the same instance, while
    /// Create and SetDatabase run without it.
    /// </summary>
    public class TableLastEnergiesV12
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
        public TableLastEnergiesV12(string ip)
        {
            // Builds the access object from the connection string the SettingDatabase singleton
            // returns for ip; all later queries use it until SetDatabase replaces it.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(ip));
        }

        /// <summary>
        /// Points this instance at another database by replacing dal, so queries issued after the
        /// call go to the table at the new ip.
        /// </summary>
        public void SetDatabase(string ip)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(ip));
        }


        /// <summary>
        /// create the table if does not eixst
        /// </summary>

        public void Create()
        {


            //create the table.
            try
            {
                // One batch creates the table with only the DeviceID primary key, then adds
                // Value64_0 through Value64_63 as nullable bigint columns, for 65 columns in all.
                // The CREATE has no existence check, so running it when the table already exists
                // makes it fail, and the exception is rethrown below.
                dal.ExecuteNonQuery("CREATE TABLE [dbo].[tblastenerigesV12]" +
                                            "([DeviceID] [int] NOT NULL PRIMARY KEY)     ON[PRIMARY]; " +

                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_0 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_1 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_2 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_3 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_4 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_5 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_6 [bigint] NULL;" +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_7 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_8 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_9 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_10 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_11 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_12 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_13 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_14 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_15 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_16 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_17 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_18 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_19 [bigint] NULL;   " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_20 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_21 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_22 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_23 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_24 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_25 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_26 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_27 [bigint] NULL;   " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_28 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_29 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_30 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_31 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_32 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_33 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_34 [bigint] NULL;   " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_35 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_36 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_37 [bigint] NULL;   " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_38 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_39 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_40 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_41 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_42 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_43 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_44 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_45 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_46 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_47 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_48 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_49 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_50 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_51 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_52 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_53 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_54 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_55 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_56 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_57 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_58 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_59 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_60 [bigint] NULL; " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_61 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD Value64_62 [bigint] NULL;  " +
                                        "ALTER TABLE [dbo].[tblastenerigesV12]  ADD  Value64_63 [bigint] NULL; "

                                    );
            }
            catch (Exception e)
            {
                // Passes on whatever the batch raised, such as the error from creating a table
                // that already exists.
                throw e;
            }
        }
        /// <summary>
        /// delete the table if exits.
        /// </summary>
        public void Delete()
        {
            // Serializes with the other locked members of this instance, so a drop cannot
            // interleave with an insert or read made through the same object.
            lock (this)
            {
                try
                {
                    // Looks in sysobjects for a user table (Type 'U') with this name and drops it
                    // only if found, so calling Delete when the table is absent does nothing and
                    // succeeds.
                    dal.ExecuteNonQuery("if (exists (select * from sysobjects where Type = 'U' and Name = 'tblastenerigesV12'))" +
                                       "drop Table tblastenerigesV12"
                                        );

                }
                catch (Exception e)
                {
                    throw e;
                }
            }

        }
       
        /// <summary>
        /// add a record of the last energies to the database
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public void AddRecord(RecordLastEnergiesV12 record)
        {
            // The insert runs only when CommonHelper.Testing is true; otherwise AddRecord returns
            // without touching the database.
            if (CommonHelper.Testing)
            {
                lock (this)
                {
                    // insert
                    string sql = "(0,";

                    // Builds "(0,v0,v1,...)": DeviceID 0, then Values64 in order, lining up with the
                    // column list of the insert below.
                    for (int i = 0; i < record.Values64.Length; i++)
                    {
                        // Each value is appended through its default string conversion, e.g.
                        // Values64 {5, 7, 9} yields "(0,5,7,9)".
                        sql += record.Values64[i];

                        // The closing parenthesis is added only after the last element, so an
                        // empty Values64 leaves just "(0,".
                        if (i != record.Values64.Length - 1)
                        {
                            sql += ",";

                        }
                        else
                        {
                            sql += ")";
                        }
                    }


                    try
                    {
                        // The column list names DeviceID plus Value64_0 to Value64_12, fourteen
                        // columns, and SQL Server requires the same number of values, so the
                        // insert succeeds only when Values64 holds exactly 13 elements; the other
                        // 51 value columns stay NULL. DeviceID is the primary key and is always 0
                        // here, so a second insert fails with a key violation unless DeleteRecord
                        // ran in between.
                        dal.ExecuteNonQuery("INSERT INTO tblastenerigesV12 (DeviceID, Value64_0, Value64_1, Value64_2, Value64_3, Value64_4, Value64_5, Value64_6, Value64_7, Value64_8, Value64_9, Value64_10, Value64_11, Value64_12) values" + sql);

                    }
                    catch (Exception e)
                    {
                        throw e;

                    }
                }
            }
        }
        /// <summary>
        /// return the single record of the table
        /// </summary>
        /// <returns></returns>
        public RecordLastEnergiesV12 GetRecord()
        {

            // Held for the whole read, including retries, so no locked write through this instance
            // lands between attempts.
            lock (this)
            {

                // Starts null so the check after the loop treats "no table returned" the same as a
                // failed read.
                DataTable dt = null;
                try
                {
                    // Tries up to three times and stops at the first non-null DataTable; an
                    // exception is not retried but rethrown at once.
                    for (int i = 0; i < 3; i++)
                    {
                        // Selects all 64 value columns in order but not DeviceID, so
                        // RecordLastEnergiesV12 is built from a row whose column i is Value64_i.
                        dt = dal.ExecuteReader(@"SELECT
Value64_0, Value64_1, Value64_2, Value64_3, Value64_4, Value64_5, Value64_6, Value64_7, Value64_8, Value64_9, Value64_10, Value64_11, Value64_12, 
                      Value64_13, Value64_14, Value64_15, Value64_16, Value64_17, Value64_18, Value64_19, Value64_20, Value64_21, Value64_22, Value64_23, Value64_24,
                       Value64_25, Value64_26, Value64_27, Value64_28, Value64_29, Value64_30, Value64_31 ,
Value64_32, Value64_33, Value64_34, Value64_35, Value64_36, Value64_37, Value64_38, Value64_39, Value64_40, Value64_41, Value64_42, Value64_43, Value64_44, Value64_45, 
                      Value64_46, Value64_47, Value64_48, Value64_49, Value64_50, Value64_51, Value64_52, Value64_53, Value64_54, Value64_55, Value64_56, Value64_57, Value64_58, Value64_59, 
                      Value64_60, Value64_61, Value64_62, Value64_63 FROM tblastenerigesV12");

                        if (dt != null)
                            break;

                    }
                }
                catch (Exception e)
                {
                    throw e;
                }

                // Returns null when all three attempts gave null or the row count is not exactly
                // one; e.g. an empty table after DeleteRecord gives null.
                if (dt == null || dt.Rows.Count != 1)
                    return null;
                else
                    return new RecordLastEnergiesV12(dt.Rows[0]);
            }

        }

        /// <summary>
        /// Delete all records
        /// </summary>

        public void DeleteRecord()
        {
            lock (this)
            {
                try
                {
                    // Removes every row but keeps the table and its columns, so a later AddRecord
                    // can reuse DeviceID 0, and GetRecord returns null until then.
                    dal.ExecuteNonQuery("delete tblastenerigesV12");

                }
                catch (Exception e)
                {
                    throw e;

                }
            }
        }
        #endregion


    }
}
