/*
 * Reads and writes rows of the [harmonics-1-v18] table through one DataAccessLayer per instance,
 * building every SQL statement as a string. Create, AddRecord and the three readers each spell out
 * phase1 to phase32 and append phase33 to phase102 through Phases, so their column lists match the
 * 102 value columns of the schema. AddRecord returns the identity the database assigns, and
 * GetRecord and DeleteRecord take that same number as their key. GetRecord, GetRecords and
 * GetAllRecords hand each returned DataRow to the RecordHarmonics1V18 constructor. The table must
 * exist, for example through Create, before any other call can succeed.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Table access for [harmonics-1-v18]: one row per timestamp with a record id and 102 Bigint values,
    /// phase1 to phase102.
    /// </summary>
    public class TableHarmonics1V18
    {        
        /// <summary>
        /// Set once in the constructor and used by every method; nothing replaces it, so an
        /// instance stays bound to the database chosen by d for its whole life.
        /// </summary>
        DataAccessLayer dal;

        /// <summary>
        /// The value columns after phase32, each with the given type: ", phase33 type, ..., phase102 type".
        /// </summary>
        static string Phases(string type)
        {
            string s = "";
            // Runs i from 33 to 102, which gives 70 columns; together with the phase1 to phase32
            // that callers write out, that makes the 102 the table declares. Phases("") starts
            // with ", phase33, phase34" and ends with ", phase102", with no trailing comma.
            for (int i = 33; i <= 102; i++) s += ", phase" + i + type;
            return s;
        }

        /// <summary>
        /// d is passed to SettingDatabase to choose the connection string for this instance's
        /// DataAccessLayer.
        /// </summary>
        public TableHarmonics1V18(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }
        
        /// <summary>
        /// Issues a single CREATE TABLE; if the table already exists the server rejects it and the
        /// error reaches the caller through the rethrow, so this is meant to run once per database.
        /// </summary>
        public void Create()
        {
            try
            {
                // time is the primary key, so two rows can never share a timestamp, and every one
                // of the 102 values is required.
                dal.ExecuteNonQuery("CREATE TABLE [harmonics-1-v18](recordId Int IDENTITY(1,1) NOT NULL, time Datetime NOT NULL,"+
                                                                "phase1 Bigint NOT NULL,"+
                                                                "phase2 Bigint NOT NULL,"+
                                                                "phase3 Bigint NOT NULL,"+
                                                                "phase4 Bigint NOT NULL,"+
                                                                "phase5 Bigint NOT NULL,"+
                                                                "phase6 Bigint NOT NULL,"+
                                                                "phase7 Bigint NOT NULL,"+
                                                                "phase8 Bigint NOT NULL,"+
                                                                "phase9 Bigint NOT NULL,"+
                                                                "phase10 Bigint NOT NULL,"+
                                                                "phase11 Bigint NOT NULL,"+
                                                                "phase12 Bigint NOT NULL,"+
                                                                "phase13 Bigint NOT NULL,"+
                                                                "phase14 Bigint NOT NULL,"+
                                                                "phase15 Bigint NOT NULL,"+
                                                                "phase16 Bigint NOT NULL,"+
                                                                "phase17 Bigint NOT NULL,"+
                                                                "phase18 Bigint NOT NULL,"+
                                                                "phase19 Bigint NOT NULL,"+
                                                                "phase20 Bigint NOT NULL,"+
                                                                "phase21 Bigint NOT NULL,"+
                                                                "phase22 Bigint NOT NULL,"+
                                                                "phase23 Bigint NOT NULL,"+
                                                                "phase24 Bigint NOT NULL,"+
                                                                "phase25 Bigint NOT NULL,"+
                                                                "phase26 Bigint NOT NULL,"+
                                                                "phase27 Bigint NOT NULL,"+
                                                                "phase28 Bigint NOT NULL,"+
                                                                "phase29 Bigint NOT NULL,"+
                                                                "phase30 Bigint NOT NULL,"+
                                                                "phase31 Bigint NOT NULL,"+
                                                                "phase32 Bigint NOT NULL" + Phases(" Bigint NOT NULL") + ","+
                                                                "CONSTRAINT harmonics1v18  PRIMARY KEY (time ))");
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public void Delete()
        {
            // The lock is on this instance and only Delete takes it, so it orders Delete calls on
            // the same object against each other; inserts and reads take no lock. All rows go, but
            // the table and its identity counter remain.
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DELETE FROM [harmonics-1-v18];");
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
        }
      
        public int  AddRecord(RecordHarmonics1V18 r)
        {
            // Receives the new recordId parsed from the insert result; any error is rethrown, so
            // the initial 0 is never returned.
            int time = 0;

            // Opens the VALUES tuple with the quoted timestamp, and the loop below appends the
            // numbers. For Values32 holding 5 and 7, the loop turns this into the quoted time
            // followed by ,5,7).
            string values = "('"+r.Time.ToString("yyyy-MM-dd HH:mm:ss") + "'," ;

            // Values32 must have exactly 102 entries to match the 102 listed columns; any other
            // count makes the insert fail.
            for(int i=0;i<r.Values32.Length;i++)
            {
                values = values + r.Values32[i].ToString();

                // A comma follows every value but the last, and the closing parenthesis comes only
                // after the last one, so an empty Values32 leaves the tuple unclosed.
                if (i!=r.Values32.Length-1)
                {
                    values = values + ",";
                }
                else
                {
                    values = values + ")";
                }
            }

            try
            {
                // The column list is Time and then Phase1 to Phase102 in order, so Values32[0]
                // lands in phase1 and Values32[101] in phase102. The scalar from ExecuteScaler is
                // turned into a string and parsed as an int, which fits because recordId is an Int
                // column.
                time = int.Parse(dal.ExecuteScaler("INSERT INTO [harmonics-1-v18] (Time,"+
                                                                                            " Phase1,"+
                                                                                            " Phase2,"+
                                                                                            " Phase3,"+
                                                                                            " Phase4,"+
                                                                                            " Phase5,"+
                                                                                            " Phase6,"+
                                                                                            " Phase7,"+
                                                                                            " Phase8,"+
                                                                                            " Phase9,"+
                                                                                            " Phase10,"+
                                                                                            " Phase11,"+
                                                                                            " Phase12,"+
                                                                                            " Phase13,"+
                                                                                            " Phase14,"+
                                                                                            " Phase15,"+
                                                                                            " Phase16,"+
                                                                                            " Phase17,"+
                                                                                            " Phase18,"+
                                                                                            " Phase19,"+
                                                                                            " Phase20,"+
                                                                                            " Phase21,"+
                                                                                            " Phase22,"+
                                                                                            " Phase23,"+
                                                                                            " Phase24,"+
                                                                                            " Phase25,"+
                                                                                            " Phase26,"+
                                                                                            " Phase27,"+
                                                                                            " Phase28,"+
                                                                                            " Phase29,"+
                                                                                            " Phase30,"+
                                                                                            " Phase31,"+
                                                                                            " Phase32" + Phases("") + ")"+
                                                              "VALUES " +values+";SELECT @@IDENTITY;").ToString());
            }
            catch (Exception exc)
            {
                throw exc;
            }

            // This is the identity of the row just written, the value GetRecord and DeleteRecord
            // expect as ti.
            return time;
        }

        /// <summary>
        /// Deletes the row whose recordId equals ti. An id with no row matches nothing, and a
        /// DELETE that matches no row is not an SQL error, so the call returns normally.
        /// </summary>
        public void DeleteRecord(int ti)
        {            
            try
            {
                dal.ExecuteNonQuery("DELETE FROM [harmonics-1-v18] "+
                                    "WHERE recordId="+ti+";");                
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Looks a row up by recordId, the number AddRecord returned, and hands it to the
        /// RecordHarmonics1V18 DataRow constructor with the columns in the order recordId, time,
        /// phase1 to phase102.
        /// </summary>
        public RecordHarmonics1V18 GetRecord(int ti )
        {
            DataTable dataTable = null;

            try
            {
                dataTable = dal.ExecuteReader("SELECT recordId, time,"+
                                                       " phase1,"+
                                                       " phase2,"+
                                                       " phase3,"+
                                                       " phase4,"+
                                                       " phase5,"+
                                                       " phase6,"+
                                                       " phase7,"+
                                                       " phase8,"+
                                                       " phase9,"+
                                                       " phase10,"+
                                                       " phase11,"+
                                                       " phase12,"+
                                                       " phase13,"+
                                                       " phase14,"+
                                                       " phase15,"+
                                                       " phase16,"+
                                                       " phase17,"+
                                                       " phase18,"+
                                                       " phase19,"+
                                                       " phase20,"+
                                                       " phase21,"+
                                                       " phase22,"+
                                                       " phase23,"+
                                                       " phase24,"+
                                                       " phase25,"+
                                                       " phase26,"+
                                                       " phase27,"+
                                                       " phase28,"+
                                                       " phase29,"+
                                                       " phase30,"+
                                                       " phase31,"+
                                                       " phase32" + Phases("") + " "+
                                              "FROM [harmonics-1-v18] "+
                                              "WHERE recordId="+ti+";");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            // A null table from the data layer is passed on as a null record.
            if (dataTable == null) return null;

            // recordId is an identity column, so a match gives one row; an unknown or already
            // deleted id gives zero rows and null instead of an exception.
            if (dataTable.Rows.Count!=1) return null;
            
            return new RecordHarmonics1V18(dataTable.Rows[0]);
        }
        
        /// <summary>
        /// Returns the rows whose time lies from ti to tf; BETWEEN includes both ends, and a ti
        /// later than tf selects nothing. Both bounds go through the same whole-second format as
        /// AddRecord, so any fraction of a second in ti or tf is dropped before the comparison.
        /// </summary>
        public List<RecordHarmonics1V18> GetRecords(DateTime ti, DateTime tf)
        {
            // Created before the query so that a range with no rows yields an empty list; null
            // comes back only when the data layer returns no table.
            List<RecordHarmonics1V18> records = new List<RecordHarmonics1V18>();

            DataTable dataTable = null;
            try
            {
                // The select list is identical to GetRecord's and only the WHERE clause differs,
                // so adding a column means changing Create, AddRecord and all three readers
                // together.
                dataTable = dal.ExecuteReader("SELECT recordId, time," +
                                                       " phase1," +
                                                       " phase2," +
                                                       " phase3," +
                                                       " phase4," +
                                                       " phase5," +
                                                       " phase6," +
                                                       " phase7," +
                                                       " phase8," +
                                                       " phase9," +
                                                       " phase10," +
                                                       " phase11," +
                                                       " phase12," +
                                                       " phase13," +
                                                       " phase14," +
                                                       " phase15," +
                                                       " phase16," +
                                                       " phase17," +
                                                       " phase18," +
                                                       " phase19," +
                                                       " phase20," +
                                                       " phase21," +
                                                       " phase22," +
                                                       " phase23," +
                                                       " phase24," +
                                                       " phase25," +
                                                       " phase26," +
                                                       " phase27," +
                                                       " phase28," +
                                                       " phase29," +
                                                       " phase30," +
                                                       " phase31," +
                                                       " phase32" + Phases("") + " " +
                                              "FROM [harmonics-1-v18] " +
                                              "WHERE time BETWEEN '" + ti.ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                                              "AND '" + tf.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            if (dataTable == null) return null;

            // Rows are added in the order the reader gives them; the query has no ORDER BY, so
            // that order is not fixed by this code.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                records.Add(new RecordHarmonics1V18(dataTable.Rows[i]));
            }

            return records;
        }

        /// <summary>
        /// Reads the whole table with no filter and no ORDER BY, so the list grows with the table
        /// and its order is whatever the database returns.
        /// </summary>
        public List<RecordHarmonics1V18> GetAllRecords()
        {
            List<RecordHarmonics1V18> records = new List<RecordHarmonics1V18>();

            DataTable dataTable = null;
            try
            {
                dataTable = dal.ExecuteReader("SELECT recordId, time," +
                                                       " phase1," +
                                                       " phase2," +
                                                       " phase3," +
                                                       " phase4," +
                                                       " phase5," +
                                                       " phase6," +
                                                       " phase7," +
                                                       " phase8," +
                                                       " phase9," +
                                                       " phase10," +
                                                       " phase11," +
                                                       " phase12," +
                                                       " phase13," +
                                                       " phase14," +
                                                       " phase15," +
                                                       " phase16," +
                                                       " phase17," +
                                                       " phase18," +
                                                       " phase19," +
                                                       " phase20," +
                                                       " phase21," +
                                                       " phase22," +
                                                       " phase23," +
                                                       " phase24," +
                                                       " phase25," +
                                                       " phase26," +
                                                       " phase27," +
                                                       " phase28," +
                                                       " phase29," +
                                                       " phase30," +
                                                       " phase31," +
                                                       " phase32" + Phases("") + " " +
                                              "FROM [harmonics-1-v18]");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            // As in the other readers, an empty table yields an empty list and only a missing
            // DataTable yields null.
            if (dataTable == null) return null;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                records.Add(new RecordHarmonics1V18(dataTable.Rows[i]));
            }

            return records;
        }
    }                
}
