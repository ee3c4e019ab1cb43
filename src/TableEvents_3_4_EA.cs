/*
 * Keeps the SQL Server table Events_3_4_EA: it checks for the table, creates and drops it, and
 * inserts, reads, updates and deletes its event rows, each mapped to a RecordEvent_3_4_EA. All
 * statements go through the one DataAccessLayer built in the constructor from the connection
 * string for the given key. Delete and every row method lock on the instance, so calls through the
 * same object run one at a time, while Exist and Create take no lock. The writers pass errors to
 * the caller, except AddRecord(int), which only logs them. The readers log errors and return null,
 * which callers must tell apart from an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

namespace Norvavan.Tracking
{
	public class TableEvents_3_4_EA : ITable
	{
		/// <summary>
		/// Created once per instance and shared by every method, so all statements of one object go
		/// to the same database.
		/// </summary>
		private DataAccessLayer dal;
		// recordId Int IDENTITY(1,1) NOT NULL PRIMARY KEY, ruleId Int, m1Id varchar(32), m2Id varchar(32), m3Id varchar(32),m4Id varchar(32), complete int , timeStamp datetime
		public TableEvents_3_4_EA(string d)
		{
            // d picks which connection string SettingDatabase supplies; the table is neither
            // checked nor created here, so Exist and Create must run before rows are added when
            // the table may be missing.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
					
		}
		public bool Exist()
		{
			object result="";
			try
			{
			    // The query yields 1 when a table of that name exists and no row otherwise; a null
			    // result and any value other than 1 both end in false.
			    result = dal.ExecuteScaler("SELECT 1 FROM sys.tables where name ='Events_3_4_EA'");
			}
			catch (Exception e)
			{
			    throw e;
			}
			if(result==null)
			{
			    return false;
			}
			if(result.ToString()=="1")
			{
			    return true;
			}
			else
			{
			    return false;
			}
		}
		public void Create()
		{
            try
            {
				// Both AddRecord overloads insert without a column list, so their values follow
				// this column order after the identity column; reordering the columns here breaks
				// those inserts.
				dal.ExecuteNonQuery("CREATE TABLE [Events_3_4_EA]("                                 
                +"[recordId] [int] IDENTITY(1,1) NOT NULL,"                
                +"[ruleId] [int] NULL,"                
                +"[m1Id] [varchar](32) NULL,"                
                +"[m2Id] [varchar](32) NULL,"                
                +"[m3Id] [varchar](32) NULL,"                
                +"[m4Id] [varchar](32) NULL,"                
                +"[complete] [int] NULL,"                
                +"[timeStamp] [datetime] NULL,"
                +"CONSTRAINT [PK_Events_3_4_EA] PRIMARY KEY CLUSTERED "                
                +"("
                +" [recordId] ASC"
                +")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]"
                +") ON [PRIMARY]"
				);
            }            
            catch (Exception e)
            {
                throw e;
            }
			
		}
		public void Delete()
		{
            // Dropping removes all rows; any later row call fails until Create runs again.
            lock(this)
            {
                try
                {
                    dal.ExecuteNonQuery("drop TABLE [Events_3_4_EA]");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }			
		}
		public int AddRecord(RecordEvent_3_4_EA r)
		{
            lock (this)
            {
                int ret = 0;
                // Builds the VALUES list in table column order; each value is quoted text that SQL
                // Server converts to the column type, with quotes doubled by SqlText, so an id O'B
                // is sent as 'O''B'. The timestamp is the server's current time, not a value from
                // the record.
                string cmd = "('"
                + SqlText(r.RuleId) + "','" + SqlText(r.M1Id) + "','" + SqlText(r.M2Id) + "','" + SqlText(r.M3Id) + "','" + SqlText(r.M4Id) + "','" + SqlText(r.Complete) + "',getdate())";
                try
                {
                    // SELECT @@IDENTITY in the same batch returns the recordId just generated; it
                    // is parsed to int and written back, so r.RecordId changes only when the
                    // insert and the parse both succeed.
                    ret = int.Parse(dal.ExecuteScaler("insert into [Events_3_4_EA] VALUES" + cmd + " SELECT @@IDENTITY").ToString());
                    r.RecordId = ret;
                }
                catch (Exception e)
                {
                    throw e;
                }
                return ret;
            }
		}

		/// <summary>
		/// Starts a pending event (no ids, complete 0) for the rule, unless the rule already has
		/// one that is not complete.
		/// </summary>
		public void AddRecord(int ruleId)
		{
            lock(this)
            {
                try
                {                    
                    // The NOT EXISTS guard is checked in the same statement as the insert; for
                    // example, rule 5 with pending row 12 gets no new row until row 12 gets
                    // another complete value or is deleted.
                    dal.ExecuteNonQuery("INSERT INTO [Events_3_4_EA] SELECT '"
                    + ruleId + "',null,null,null,null,0,getdate() "
                    + "WHERE NOT EXISTS (SELECT * FROM [Events_3_4_EA] WHERE ruleId="
                    + ruleId + " AND complete=0)"
                    );
                }
                catch (ThreadAbortException e)
                {
                    throw e;
                }
                catch(Exception e)
                {
                    // Other errors are logged and swallowed, so the caller cannot tell whether a
                    // row was added.
                    Logger.getInstance().Error(-1,"setRuleComplete0_3_4_EA", "执行异常",e.Message);
                }                        
            }					
		}

		public void DeleteRecord(int recordId)
		{
            lock(this)
            {
                try
                {
                    // Removes at most one row, since recordId is the primary key; an unknown id
                    // deletes nothing and raises no error.
                    dal.ExecuteNonQuery("DELETE [Events_3_4_EA] WHERE recordId=" + recordId + "");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }						
		}
		public void DeleteRecords(int ruleId)
		{
            lock(this)
            {
                try
                {
                    // Removes every row of the rule, pending and complete, which also lets
                    // AddRecord(int) start a new pending row for it.
                    dal.ExecuteNonQuery("DELETE [Events_3_4_EA] WHERE ruleId=" + ruleId + "");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }						
		}
		public RecordEvent_3_4_EA GetRecord(int recordId)
		{
            lock (this)
            {
                DataTable result = null;

                try
                {
                    result = dal.ExecuteReader("select * from [Events_3_4_EA] where recordId=" + recordId + "");
                }
                catch (ThreadAbortException e)
                {
                    // Thread aborts are passed on; any other query error is logged below and ends
                    // in null.
                    throw e;
                }
                catch (Exception e)
                {
                    Logger.getInstance().Error(-1,"GetRecord_3_4_EA","执行异常",e.Message);
                    result = null;
                }

                if (result == null)
                {
                    return null;
                }
                // recordId is the primary key, so the count is 0 or 1; an unknown id gives 0 rows
                // and null, the same result as a failed query.
                if (result.Rows.Count != 1)
                {
                    return null;
                }

                return new RecordEvent_3_4_EA(result.Rows[0]);
            }					
		}
		public List<RecordEvent_3_4_EA> GetAllRecords()
		{
            lock (this)
            {
                List<RecordEvent_3_4_EA> ret = new List<RecordEvent_3_4_EA>();

                DataTable result = null;

                try
                {
                    // Oldest first by recordId, whereas the complete and pending lists below are
                    // newest first.
                    result = dal.ExecuteReader("select * from Events_3_4_EA order by recordId");
                }
                catch (ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    Logger.getInstance().Error(-1, "GetAllRecords_3_4_EA", "执行异常",e.Message);
                    result = null;
                }

                if (result == null)
                {
                    // null means the query failed; an empty table gives an empty list.
                    return null;
                }

                for (int i = 0; i < result.Rows.Count; i++)
                {
                    ret.Add(new RecordEvent_3_4_EA(result.Rows[i]));
                }

                return ret;
            }					
		}
		public List<RecordEvent_3_4_EA> GetCompleteRecords()
		{
            lock (this)
            {
                List<RecordEvent_3_4_EA> ret = new List<RecordEvent_3_4_EA>();

                DataTable result = null;

                try
                {
                    // Only rows with complete=1 are read; rows with other values, including
                    // pending 0, are left out.
                    result = dal.ExecuteReader("select * from Events_3_4_EA where complete=1 order by recordId desc");
                }
                catch (ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    Logger.getInstance().Error(-1, "GetAllRecords_3_4_EA", "执行异常",e.Message);
                    result = null;
                }

                if (result == null)
                {
                    return null;
                }

                for (int i = 0; i < result.Rows.Count; i++)
                {
                    ret.Add(new RecordEvent_3_4_EA(result.Rows[i]));
                }

                return ret;
            }
		}

		public List<RecordEvent_3_4_EA>  GetCompleteRecords(int ruleId,DateTime start,DateTime end)
		{
            lock (this)
            {
                List<RecordEvent_3_4_EA> ret = new List<RecordEvent_3_4_EA>();
                DataTable result=null;
                try
                {
                    // Rows fall in the half-open range start <= timeStamp < end, with both bounds
                    // formatted to whole seconds, so a start of 08:00:00.750 is sent as 08:00:00.
                    // timeStamp is not among the selected columns, so records built here get rows
                    // without it.
                    result = dal.ExecuteReader("select recordId,ruleId,m1Id,m2Id,m3Id,m4Id,complete from Events_3_4_EA where timeStamp >='" + start.ToString("yyyy-MM-dd HH:mm:ss") + "' and timeStamp <'" + end.ToString("yyyy-MM-dd HH:mm:ss") + "' and complete=1 and ruleId=" + ruleId + " order by recordId desc");
                }
                catch (ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    Logger.getInstance().Error(-1, "GetRecordsTimeSpanComplete_3_4_EA", "执行异常", e.Message);
                    result = null;
                }
                if (result == null||result.Rows==null)
                {
                    return null;
                }
                for(int i=0;i<result.Rows.Count;i++)
                {
                    // The query names seven columns, so every returned row passes this check.
                    if(result.Rows[i].ItemArray.Length==7)
                    {
                        ret.Add(new RecordEvent_3_4_EA(result.Rows[i]));
                    }
                }
                return ret;
            }
        }

		public List<RecordEvent_3_4_EA> GetInCompleteRecords()
		{
            lock (this)
            {
                List<RecordEvent_3_4_EA> ret = new List<RecordEvent_3_4_EA>();

                DataTable result = null;

                try
                {
                    // Pending rows, as AddRecord(int) creates them, newest first.
                    result = dal.ExecuteReader("select * from Events_3_4_EA where complete=0 order by recordId desc");
                }
                catch (ThreadAbortException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    Logger.getInstance().Error(-1, "GetAllRecords_3_4_EA", "执行异常",e.Message);
                    result = null;
                }

                if (result == null)
                {
                    return null;
                }

                for (int i = 0; i < result.Rows.Count; i++)
                {
                    ret.Add(new RecordEvent_3_4_EA(result.Rows[i]));
                }

                return ret;
            }
		}
		/// <summary>
		/// Overwrites the ids and complete of the row with the record's id and stamps it with the
		/// time of the change; an unknown id changes nothing.
		/// </summary>
		public void UpdateRecord(RecordEvent_3_4_EA r)
		{
            lock (this)
            {
                try
                {
                    // Values go as SqlParameters here rather than as built text; ruleId is not in
                    // the SET list, so an update never moves a row to another rule.
                    dal.ExecuteNonQuery("update [Events_3_4_EA] set m1Id=@m1Id, m2Id=@m2Id, m3Id=@m3Id, m4Id=@m4Id, complete=@complete, timeStamp=getdate() where recordId=@recordId",
                        new SqlParameter("@m1Id", r.M1Id.ToString()), new SqlParameter("@m2Id", r.M2Id.ToString()),
                        new SqlParameter("@m3Id", r.M3Id.ToString()), new SqlParameter("@m4Id", r.M4Id.ToString()),
                        new SqlParameter("@complete", (int)r.Complete), new SqlParameter("@recordId", r.RecordId));
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
		}

		/// <summary>
		/// Turns any value into literal text by doubling single quotes; Convert.ToString turns null
		/// into an empty string, so a null id is stored as '' rather than NULL.
		/// </summary>
		private static string SqlText(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

	}
}
