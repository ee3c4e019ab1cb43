/*
 * Stores parameter snapshots in the Parameters_V12 table: an identity, a time and 43 integer
 * readings, 45 columns in all. AddRecord writes a snapshot with each value narrowed to 16 bits and
 * copies the new identity back into the record. The lookups read by Id, by exact second or by time
 * range, or take the row with the highest Id, mapping each row into RecordParametersV12. Only
 * Delete and GetLastRecord lock on the instance. Errors are rethrown everywhere except in the
 * lookup by time, which logs them and returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Norvavan.Tracking
{
    public class TableParametersV12
    {
        private DataAccessLayer dal;
        public TableParametersV12(string DatabasePath)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(DatabasePath));
        }

        public void Create()
        {
            try
            {
                // The group V_RMS, A_RMS, P, RA, PF, U, F1 repeats for suffixes 1, 2 and 3, giving
                // 21 columns, followed by 22 further columns. AddRecord depends on this order
                // because its VALUES list names no columns.
                dal.ExecuteNonQuery("CREATE TABLE Parameters_V12 (Id INT IDENTITY(1,1) PRIMARY KEY, Time DATETIME, V_RMS_1_1 INTEGER, A_RMS_1_1 INTEGER, P_1_1 INTEGER, RA_1_1 INTEGER, PF_1_1 INTEGER, U_1_1 INTEGER, F1_1_1 INTEGER, V_RMS_2_1 INTEGER, A_RMS_2_1 INTEGER, P_2_1 INTEGER, RA_2_1 INTEGER, PF_2_1 INTEGER, U_2_1 INTEGER, F1_2_1 INTEGER, V_RMS_3_1 INTEGER, A_RMS_3_1 INTEGER, P_3_1 INTEGER, RA_3_1 INTEGER, PF_3_1 INTEGER, U_3_1 INTEGER, F1_3_1 INTEGER, V_RMS_n_1 INTEGER, A_RMS_n_1 INTEGER, A_max_1 INTEGER, Hz_1 INTEGER, V_RMS_ph_av_1 INTEGER, A_RMS_ph_av_1 INTEGER, P_ph_1 INTEGER, P_pl_1 INTEGER, P_os_1 INTEGER, PHA_ph_1 INTEGER, PHA_pl_1 INTEGER, PHA_os_1 INTEGER, RA_ph_1 INTEGER, RA_pl_1 INTEGER, RA_os_1 INTEGER, PF_ph_1 INTEGER, PF_pl_1 INTEGER, PF_os_1 INTEGER, U_ph_1 INTEGER, U_pl_1 INTEGER, U_os_1 INTEGER,  FREQ_1 INTEGER)");                
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public void Delete()
        {
            lock (this)
            {
                try
                {
                    dal.ExecuteNonQuery("DROP TABLE Parameters_V12");
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
        }

        public int AddRecord(RecordParametersV12 parameters)
        {
            int recordid = 0;

            // Time is cut to whole seconds, the same precision every time lookup in this class
            // uses.
            string Data = "'" + parameters.Time.ToString("yyyy-MM-dd HH:mm:ss") + "', ";

            for (int i = 0; i < parameters.Values32.Length; i++)
            {
                // Each value is cast to Int16 first, so only the range -32768 to 32767 is kept.
                // For an int in the default unchecked context, 40000 wraps to -25536 before it is
                // stored.
                Data += ((Int16)parameters.Values32[i]).ToString();
                if(i!=parameters.Values32.Length-1) Data+=", ";
                else Data += ")";
            }
            try
            {
                // The insert and SCOPE_IDENTITY() run as one batch so the scalar result is the
                // Id of the row just added.
                recordid = Int32.Parse(dal.ExecuteScaler("INSERT INTO Parameters_V12 VALUES(" + Data + "; SELECT CAST(SCOPE_IDENTITY() AS int)").ToString());
                parameters.RecordId = recordid;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return recordid;
        }

        public void DeleteRecord(int recordid)
        {
            try
            {
                dal.ExecuteNonQuery("DELETE FROM Parameters_V12 WHERE Id=" + recordid.ToString() + "");
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public RecordParametersV12 GetRecord(int recordid)
        {
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("SELECT * FROM Parameters_V12 WHERE Id=" + recordid.ToString() + ";");
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            if (dt == null) return null;
            // Errors propagate from the query, and a missing Id gives null.
            if (dt.Rows.Count != 1) return null;

            return new RecordParametersV12(dt.Rows[0]);
        }

        public RecordParametersV12 GetRecord(DateTime time)
        {
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("SELECT * FROM Parameters_V12 WHERE Time='" + time.ToString("yyyy-MM-dd HH:mm:ss") + "' ORDER BY Id ASC;");
            }
            catch (System.Threading.ThreadAbortException abex)
            {
                throw abex;
            }
            catch (System.Exception ex)
            {
                dt = null;
                Logger.getInstance().Error(-1, "TableParameters.GetRecord", "Exception", ex.Message);
            }
            if (dt == null || dt.Rows == null) return null;
            // With two or more rows at the same second this returns null, even though the query
            // orders by Id.
            if (dt.Rows.Count != 1) return null;
            // Any row whose column count is not 45 yields null, and a read error is logged and
            // also yields null, unlike the Id lookup, which rethrows.
            if (dt.Rows[0].ItemArray.Length != 45) return null;
            return new RecordParametersV12(dt.Rows[0]);
        }

        /// <summary>
        /// Both bounds are inclusive to the second and results come back in Time order. No matching
        /// rows gives an empty list.
        /// </summary>
        public List<RecordParametersV12> GetRecords(DateTime start, DateTime stop)
        {
            List<RecordParametersV12> list = new List<RecordParametersV12>();
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("SELECT * FROM Parameters_V12 WHERE (Time>='" + start.ToString("yyyy-MM-dd HH:mm:ss") + "') AND (Time<='" + stop.ToString("yyyy-MM-dd HH:mm:ss") + "') ORDER BY Time ASC");
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            if (dt == null) return null;
            for (int i = 0; i < dt.Rows.Count; i++)
                list.Add(new RecordParametersV12(dt.Rows[i]));

            return list;
        }

        /// <summary>
        /// Picks the row with the highest identity value, which need not hold the latest Time if
        /// snapshots were written out of time order.
        /// </summary>
        public RecordParametersV12 GetLastRecord()
        {
            lock (this)
            {
                DataTable dt = null;
                try
                {
                    dt = dal.ExecuteReader("SELECT TOP 1 * FROM Parameters_V12 ORDER BY Id DESC;");
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                if (dt == null) return null;
                if (dt.Rows.Count != 1) return null;

                return new RecordParametersV12(dt.Rows[0]);
            }
        }

        /// <summary>
        /// Returns the whole table in Time order. Errors are rethrown, and an empty table gives an
        /// empty list.
        /// </summary>
        public List<RecordParametersV12> GetAllRecords()
        {
            List<RecordParametersV12> list = new List<RecordParametersV12>();
            DataTable dt = null;
            try
            {
                dt = dal.ExecuteReader("SELECT * FROM Parameters_V12 ORDER BY Time ASC");
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            if (dt == null) return null;
            for (int i = 0; i < dt.Rows.Count; i++)
                list.Add(new RecordParametersV12(dt.Rows[i]));

            return list;
        }
    }
}
