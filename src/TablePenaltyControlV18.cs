/*
 * Maintains the supplies_controls table in one device database. Each row holds a billing period
 * start and next date, a process date, inductive and capacitive percentages and reset fields.
 * Create makes the table if it is missing and seeds a period starting on day 1, with percentages
 * from the device's latest parameters. AddRecord replaces the table contents with one record. The
 * readers return the row with the latest current_period_date. SetDatabase rebinds the connection
 * and the database name that the parameter lookup uses.
 */
using System;
using System.Data;

namespace Norvavan.Tracking
{
    public class TablePenaltyControlV18
    {   
        private DataAccessLayer dal;
        private string database;
        public TablePenaltyControlV18(string db)
        {
            // The database name is kept as well, because InductiveCapacitivePctOfDevice opens the
            // parameter table of the same database.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(db));  
            database = db;
        }
        public void SetDatabase(string db)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(db)); 
            database = db;
        }  
        public bool Exist()
        {            
            object result = "";
            // The count is 1 when a dbo table with this name exists.
            try { result = dal.ExecuteScaler("select count(*) from sysobjects where id = object_id(N'[dbo].[supplies_controls]') "); }
            catch (Exception e) { throw e; }            
            // A null result or any count other than 1 means the table is treated as absent.
            if (result == null) return false;
            if (result.ToString() == "1") return true; else return false;
        }
        public void Create()
        {            
            try
            {                    
                // Since dom is 1 and every day of the month is at least 1, the first branch always
                // runs. On the 17th of a month, the current period is the 1st of that month and
                // the next period is the 1st of the following month.
                int dom = 1; DateTime current_period_date; DateTime next_period_date;
                DateTime current_time = DateTime.Now;
                if (dom <= current_time.Day)
                {
                    current_time = new DateTime(current_time.Year, current_time.Month, dom);
                    current_period_date = current_time;
                    next_period_date = current_time.AddMonths(1);
                }
                else
                {
                    current_time = current_time.AddMonths(-1);
                    current_time = new DateTime(current_time.Year, current_time.Month, dom);
                    current_period_date = current_time;
                    next_period_date = current_time.AddMonths(1);
                }                    
                int inductive_p = 0; int capacitive_p = 0; InductiveCapacitivePctOfDevice(out inductive_p, out capacitive_p);
                // The OBJECT_ID guard lets Create run against a database that already has the
                // table.
                dal.ExecuteNonQuery("IF OBJECT_ID('supplies_controls', 'U') IS NULL CREATE TABLE supplies_controls (day_of_month int NOT NULL, current_period_date datetime NOT NULL, "
                    + "next_period_date datetime NOT NULL, current_process_date datetime NOT NULL, inductive_percentage int NOT NULL, capacitive_percentage int NOT NULL, "
                    + "manual_or_device int NOT NULL, device_reset int NOT NULL, reset_value bigint NOT NULL)");
                
                // Dates are written as yyyy-MM-dd, so the time of day is dropped. manual_or_device
                // is 1 and both reset fields are 0.
                dal.ExecuteNonQuery("insert into supplies_controls (day_of_month, current_period_date, next_period_date, current_process_date, "+
                     "inductive_percentage, capacitive_percentage, manual_or_device, device_reset, reset_value) values ("+
                     + dom + ", '" + String.Format("{0:yyyy-MM-dd}", current_period_date) + "', " 
                     + "'" + String.Format("{0:yyyy-MM-dd}", next_period_date) + "', "                          
                     + "'" + String.Format("{0:yyyy-MM-dd}", DateTime.Now) + "', " 
                     + inductive_p + ", "
                     + capacitive_p + ", "
                     + 1 + ", "
                     + 0 + ", " 
                     + 0 + ")"
                );
               
                RecordPenaltyControlV18 r = new RecordPenaltyControlV18(1, current_period_date, next_period_date, DateTime.Now, 
                    inductive_p, capacitive_p, 1, 0, 0);
                // AddRecord deletes every row and writes these values again, so the table ends
                // with exactly this one row.
                AddRecord(r);
            }
            catch (Exception e) { throw e; }
        }
        public void InductiveCapacitivePctOfDevice(out int inductive, out int capacitive)
        {
            TableParametersV18 tbl_param = new TableParametersV18(database);
            RecordParametersV18 rec_param = tbl_param.GetLastRecord();
            if (rec_param == null)
            {
                // When the device has no parameter record, the defaults 15 and 10 are used;
                // otherwise parameter entries 3 and 4 are read.
                inductive = 15; capacitive = 10;
            }
            else
            {
                inductive = rec_param.Values32[3];
                capacitive = rec_param.Values32[4];
            }
        }
        public void Delete()
        {            
            lock (dal)
            {
                try
                {
                    // Every row is removed, but the table itself remains.
                    dal.ExecuteNonQuery("delete from supplies_controls");
                }
                catch (Exception e) { throw e; }
            }
        }
        public void AddRecord(RecordPenaltyControlV18 r)
        {            
            lock (this)
            {
                try
                {
                    // Delete and insert run as one batch, so after it the table holds only the new
                    // row, with its dates truncated to the day.
                    dal.ExecuteNonQuery("delete from supplies_controls; insert into supplies_controls (day_of_month, current_period_date, next_period_date, "
                    +"current_process_date, inductive_percentage, capacitive_percentage, manual_or_device, device_reset, "
                    +"reset_value) values ("
                    + r.DayOfMonth + ", "
                    + "'" + r.CurrentPeriodDate.ToString("yyyy-MM-dd") + "', "
                    + "'" + r.NextPeriodDate.ToString("yyyy-MM-dd") + "', "
                    + "'" + r.CurrentProcessDate.ToString("yyyy-MM-dd") + "', "                        
                    + r.InductivePercentage + ", "
                    + r.CapacitivePercentage + ", "
                    + r.ManualOrDevice + ", "
                    + r.DeviceReset + ", "
                    + r.ResetValue + ")");
                }
                catch (Exception e) { throw e; }
            }
            // Runs after the batch and takes the lock again on its own. With a single row left it
            // issues TOP(0), which removes nothing.
            DeleteRecordExceptLast();            
        }
        public RecordPenaltyControlV18 GetRecord(DateTime dt)
        {            
            DataTable dtable = null;
            // Picks the newest period starting on or before dt's date. With rows for 1 February
            // and 1 March and dt on 15 February, the 1 February row is returned. Null is returned
            // when no period starts by then.
            try { dtable = dal.ExecuteReader("select * from supplies_controls where current_period_date<='" + dt.ToString("yyyy-MM-dd") + "' order by current_period_date desc"); }
            catch (Exception e) { throw e; }
            if (dtable == null) return null;
            if (dtable.Rows.Count < 1) return null;
            return new RecordPenaltyControlV18(dtable.Rows[0]);
        }
        public RecordPenaltyControlV18 GetLastRecord()
        {            
            DataTable dtable = null;
            // Picks the newest period regardless of any date.
            try { dtable = dal.ExecuteReader("select * from supplies_controls order by current_period_date desc"); }
            catch (Exception e) { throw e; }
            if (dtable == null) return null;
            if (dtable.Rows.Count < 1) return null;
            return new RecordPenaltyControlV18(dtable.Rows[0]);
        }
        public void UpdateLastRecord(RecordPenaltyControlV18 r)
        {
        }
        public void DeleteRecordExceptLast()
        {            
            lock (this)
            {
                try
                {
                    int count = int.Parse(dal.ExecuteScaler("SELECT Count(*) FROM supplies_controls").ToString());
                    // Leaves one row: with 3 rows, TOP(2) removes two. DELETE TOP takes rows in no
                    // defined order, so the surviving row is not chosen by date.
                    dal.ExecuteNonQuery("DELETE TOP(" + (count - 1) + ") FROM supplies_controls");                     
                }
                catch (Exception e) { throw e; }
            }            
        }
        public void DeleteAllRecords()
        {
            int count;
            lock (this)
            {
                try
                {
                    count = int.Parse(dal.ExecuteScaler("SELECT Count(*) FROM supplies_controls").ToString());
                    // Like DeleteRecordExceptLast, this leaves one row, and it only acts when more
                    // than one row exists.
                    if (count > 1)
                    {
                        dal.ExecuteNonQuery("DELETE TOP(" + (count - 1).ToString() + ") FROM supplies_controls");

                    }
                }
                catch (Exception e) { throw e; }
            }                     
        }
    }
    
}
