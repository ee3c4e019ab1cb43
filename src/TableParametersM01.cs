using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Wraps one database table through its own DataAccessLayer, which this object owns and
    /// releases in Dispose or on the next SetDatabase call.
    /// </summary>
    class TableParametersM01:IDisposable
    {
        private DataAccessLayer dal = null;
        private bool disposed = false;

        public TableParametersM01(string cs)
        {
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(cs));
        }

        public void SetDatabase(string cs)
        {
            // The previous layer is released before it is replaced, so each instance holds at most
            // one layer at a time.
            if (this.dal != null) this.dal.Dispose();
            this.dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(cs));
        }

        #region Database Operations

        public bool Exist()
        {
            object result = "";
            try
            {
                result = this.dal.ExecuteScaler(DatabaseStrings.TableIsExist);
            }
            catch (Exception e)
            {
                throw e;
            }

            if (result == null) return false;
            // Only a scalar whose text is exactly "[global]" counts as present. A null or any
            // other value returns false.
            if (result.ToString() == "[global]") return true;
            return false;
        }

        public void Create()
        {
            try
            {
                this.dal.ExecuteNonQuery(DatabaseStrings.CreateTableParametersM01);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Delete()
        {
            // Delete and GetLastRecord lock on this instance, so they never run at the same time
            // on one object. The other members take no lock.
            lock (this)
            {
                try
                {
                    this.dal.ExecuteNonQuery(DatabaseStrings.DeleteTable + DatabaseStrings.TableParametersM01);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Builds a single VALUES tuple: the timestamp to the second, then every Values32 element
        /// in order. Returns the new identity and also stores it on the record.
        /// </summary>
        public int AddRecord(RecordParametersM01 record)
        {
            int id = 0;
            string command = DatabaseStrings.InsertF
                + record.Time.ToString("yyyy-MM-dd HH:mm:ss")
                + DatabaseStrings.InsertFF;
            for (int index = 0; index < record.Values32.Length; index++)
            {
                // Each value is narrowed to short before formatting, so only values in
                // -32768..32767 keep their value. An int of 70000 is written as 4464.
                command += ((short)record.Values32[index]).ToString();
                // Commas go between values, and the last value closes the tuple.
                if (index != record.Values32.Length - 1) command += ",";
                else command += ")";
            }
            try
            {
                // The insert and the identity query run as one batch, so scope_identity returns
                // the id from this insert. The scalar is parsed as text, and a non-numeric result
                // throws.
                id = int.Parse(this.dal.ExecuteScaler(
                    "INSERT INTO " + DatabaseStrings.TableParametersM01 + " (" + DatabaseStrings.Columns + ")VALUES" + command + ";;SELECT CAST(scope_identity() AS int)").ToString());
                record.RecordId = id;
            }
            catch (Exception e)
            {
                throw e;
            }

            return id;
        }

        public void DeleteRecord(int id)
        {
            try
            {
                this.dal.ExecuteNonQuery(DatabaseStrings.DeleteRecordF + DatabaseStrings.TableParametersM01 + DatabaseStrings.DeleteRecordFF + id + ")");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public RecordParametersM01 GetRecord(int id)
        {
            DataTable dtResult = null;
            try
            {
                dtResult = this.dal.ExecuteReader(DatabaseStrings.QueryRecordF + DatabaseStrings.TableParametersM01 + DatabaseStrings.QueryRecordFF + id + ")");
            }
            catch (Exception e)
            {
                throw e;
            }

            if (dtResult == null) return null;
            // No match and several matches both return null, so callers cannot tell them apart.
            if (dtResult.Rows.Count != 1) return null;
            // A row must have exactly 9 columns to be turned into a record. Any other shape is
            // treated as not found.
            if (dtResult.Rows[0].ItemArray.Length != 9) return null;

            RecordParametersM01 record = new RecordParametersM01(dtResult.Rows[0]);
            return record;
        }

        public RecordParametersM01 GetRecord(DateTime time)
        {
            DataTable dtResult = null;
            try
            {
                // The time is formatted to whole seconds, so any sub-second part of the argument
                // is ignored in the match.
                dtResult = this.dal.ExecuteReader(DatabaseStrings.QueryRecordsF + DatabaseStrings.TableParametersM01 + DatabaseStrings.QueryParametersM01TimeF
                    + time.ToString("yyyy-MM-dd HH:mm:ss") + DatabaseStrings.QueryParametersM01TimeFF1);
            }
            catch (Exception e)
            {
                throw e;
            }

            if (dtResult == null) return null;
            if (dtResult.Rows.Count != 1) return null;
            if (dtResult.Rows[0].ItemArray.Length != 9) return null;

            RecordParametersM01 record = new RecordParametersM01(dtResult.Rows[0]);
            return record;
        }

        public List<RecordParametersM01> GetRecords(DateTime s, DateTime e)
        {
            var records = new List<RecordParametersM01>();

            DataTable dtResult = null;
            try
            {
                dtResult = this.dal.ExecuteReader(DatabaseStrings.QueryRecordsF + DatabaseStrings.TableParametersM01
                    + DatabaseStrings.QueryParametersM01BetweenTimeF   
                    + s.ToString("yyyy-MM-dd HH:mm:ss") + DatabaseStrings.QueryParametersM01BetweenTimeFF
                    + e.ToString("yyyy-MM-dd HH:mm:ss") + DatabaseStrings.QueryParametersM01BetweenTimeFFF);
            }
            catch (Exception eee)
            {
                throw eee;
            }

            // Null is returned only when the reader gives no table. An empty range gives an empty
            // list, and rows without 9 columns are skipped.
            if (dtResult == null) return null;
            for (int index = 0; index < dtResult.Rows.Count; index++)
            {
                if (dtResult.Rows[index].ItemArray.Length != 9) continue;

                RecordParametersM01 record = new RecordParametersM01(dtResult.Rows[index]);
                records.Add(record);
            }

            return records;
        }

        public RecordParametersM01 GetLastRecord()
        {
            lock (this)
            {
                DataTable dtResult = null;
                try
                {
                    dtResult = this.dal.ExecuteReader(DatabaseStrings.QueryLastRecordF + DatabaseStrings.TableParametersM01 + DatabaseStrings.QueryLastRecordFF);
                }
                catch (Exception e)
                {
                    throw e;
                }

                if (dtResult == null) return null;
                if (dtResult.Rows.Count != 1) return null;
                if (dtResult.Rows[0].ItemArray.Length != 9) return null;

                return new RecordParametersM01(dtResult.Rows[0]);
            }
        }

        #endregion

        #region Interface IDispose Implementation

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeat calls do nothing once disposed is set. When called from the finalizer (disposing
        /// false), the layer is left alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (this.dal != null) this.dal.Dispose();
                }

                // Note disposing has been done.
                disposed = true;

            }
        }

        ~TableParametersM01()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }


        #endregion

    }
}
