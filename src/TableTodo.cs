/*
 * Keeps the SQL Server table Records_Todo, whose rows pair a deviceId with a hostId under an
 * identity recordId, and maps those rows to RecordTodo objects. A single DataAccessLayer, built
 * from the connection string for the given key, runs every statement. Most row methods lock on the
 * instance, so calls through one object run in turn. New rows get increasing recordIds, and the
 * readers lean on that order: GetRecords(deviceId, maxrecordId) returns only rows newer than a
 * known id. Error handling varies by method: some rethrow, while AddRecord, GetRecords2,
 * GetRecordsCount(int) and GetRecordDD0s log and return 0, null, -1 or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;

namespace Norvavan.Tracking
{
	public class TableTodo : ITable
	{
		/// <summary>
		/// Shared by every method, so all statements of one object go to the database chosen in the
		/// constructor.
		/// </summary>
		private DataAccessLayer dal;

		public TableTodo(string d)
		{
            // d selects the connection string; the table is not checked or created here.
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
							
		}
		public bool Exist()
		{	
			object result="";
			try
			{
			    // Yields 1 when a table named Records_Todo exists and no row otherwise, which
			    // gives false.
			    result =dal.ExecuteScaler("SELECT 1 FROM sys.tables where name ='Records_Todo'");
			}
			catch(Exception e)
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
				// recordId is an identity starting at 1 and stepping by 1, so a real id is never
				// 0; AddRecord relies on that for its failure value.
				dal.ExecuteNonQuery("CREATE TABLE [dbo].[Records_Todo]"
                +"("
                +"     [recordId] int IDENTITY(1,1) NOT NULL,"
                +"     [deviceId] int NULL,"
                +"     [hostId] int NULL "
                +" CONSTRAINT [PK_Records_Todo] PRIMARY KEY CLUSTERED "
                +"  ("
                  +"   [recordId] ASC "
                  +"  )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] "
                +"  ) ON [PRIMARY]"
				);
            }            
            catch(Exception e)
            {
                throw e;
            }			
		}
		public void Delete()
		{
            try
            {
                // Takes no lock, so it can run while another thread on the same object is inside a
                // locked row method.
                dal.ExecuteNonQuery("drop TABLE [dbo].[Records_Todo]");

            }
            catch (Exception e)
            {
                throw e;
            }
		}
		public int AddRecord(RecordTodo record)
		{
            lock (this)
            {
                int ret = 0;
                try
                {
                    // OUTPUT inserted.recordId returns the new identity as the scalar result;
                    // values go as quoted text with quotes doubled by SqlText. The id is only
                    // returned and is not written into record.
                    ret = int.Parse(dal.ExecuteScaler("insert into Records_Todo(deviceId,hostId) output inserted.recordId values('"
                    + SqlText(record.DeviceId) + "','" + SqlText(record.HostId) + "')").ToString());
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                catch(Exception e)
                {
                    // Other errors are logged and give 0, which no real row can have since ids
                    // start at 1.
                    Logger.getInstance().Error(-1, "AddRecord", "执行异常",e.Message);
                    ret = 0; 
                }                
                return ret;
            }				
		}
		public void DeleteRecord(int id)
		{
            lock(this)
            {
                try
                {
                    // recordId is the primary key, so at most one row goes; an unknown id is not
                    // an error.
                    dal.ExecuteNonQuery("DELETE Records_Todo WHERE recordId=" + id + "");
                }
                catch (Exception e)
                {
                    throw e;
                }
            }						
					
		}
		public void DeleteRecords(int deviceId)
		{
            lock (this)
            {
                try
                {
                    // Removes every row of the device.
                    dal.ExecuteNonQuery("DELETE Records_Todo WHERE deviceId=" + deviceId + "");
                }
                catch (Exception)
                {
                    throw ;
                }
            }
		}
		public RecordTodo GetRecord(int recordId)
		{
            lock (this)
            {
                DataTable result = null;

                try
                {
                    result = dal.ExecuteReader("select * from Records_Todo where recordId=" + recordId + "");
                }
                catch (Exception e)
                {
                    throw e;
                }

                if (result == null)
                {
                    return null;
                }
                // Query errors propagate in this method; null comes only from a null result or a
                // row count other than 1, e.g. an unknown id gives 0 rows and null.
                if (result.Rows.Count != 1)
                {
                    return null;
                }

                return new RecordTodo(result.Rows[0]);
            }
		}
		public List<RecordTodo> GetRecords(int deviceId)
		{
            lock (this)
            {
                List<RecordTodo> ret = new List<RecordTodo>();

                DataTable result = null;

                try
                {
                    // Newest first, so index 0 is the device's latest row.
                    result = dal.ExecuteReader("select * from Records_Todo where deviceId=" + deviceId + " order by recordId desc");
                }
                catch (Exception e)
                {
                    throw e;
                }

                if (result == null)
                {
                    return null;
                }

                for (int i = 0; i < result.Rows.Count; i++)
                {
                    ret.Add(new RecordTodo(result.Rows[i]));
                }

                return ret;
            }						
		}

		public List<RecordTodo> GetRecords(int deviceId, int maxrecordId)
		{
            lock (this)
            {
                List<RecordTodo> ret = new List<RecordTodo>();

                DataTable result = null;

                try
                {
                    // Only rows newer than maxrecordId come back, newest first: with ids 10, 13
                    // and 15 for the device and maxrecordId 13, the result holds only 15.
                    result = dal.ExecuteReader("select * from Records_Todo where deviceId=" + deviceId + " and recordId>" + maxrecordId + " order by recordId desc");
                }
                catch (Exception e)
                {
                    throw e;
                }

                if (result == null)
                {
                    return null;
                }

                for (int i = 0; i < result.Rows.Count; i++)
                {
                    ret.Add(new RecordTodo(result.Rows[i]));
                }

                return ret;
            }
		}

		public List<RecordTodo> GetRecords2(int deviceId,int gpio)
		{
            lock (this)
            {
                List<RecordTodo> ret = new List<RecordTodo>();

                DataTable result = null;
                DataTable result2 = null;

                // gpio becomes part of the table name, so gpio 2 joins RecordsDD2; the recordId
                // filter is appended per row below.
                string cmd2 = "select A.recordId,B.[Value] from Records_Todo As A LEFT JOIN RecordsDD"+gpio+ " As B ON A.relationId=B.recordId  where A.recordId=";

                try
                {
                    // The subquery finds the latest recordId for this device and host, and the
                    // outer query groups all later rows, of any device, by deviceId, keeping the
                    // largest relationId and hostId per group; e.g. a latest id of 40 means only
                    // rows above 40 are grouped.
                    result = dal.ExecuteReader("select DISTINCT MAX(relationId) AS relationId ,MAX(hostId) AS hostId,deviceId from Records_Todo where recordId > (SELECT MAX(recordId)  FROM Records_Todo where deviceId ="+deviceId+" and hostId = "+gpio+" ) group by deviceId");
                    if(result!=null&&result.Rows!=null)
                    {
                        foreach (DataRow dr in result.Rows)
                        {
                            if(dr.ItemArray.Length==3)
                            {
                                result2 = dal.ExecuteReader(cmd2 + dr[0].ToString() + " and A.deviceId="+dr[1].ToString()+" and A.hostId="+dr[2].ToString());
                                if(result2!=null&&result2.Rows!=null&&result2.Rows.Count==1&&result2.Rows[0].ItemArray.Length==3)
                                {
                                    ret.Add(new RecordTodo(result2.Rows[0]));
                                }
                            }
                        }                        
                    }
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    // Any error other than a thread abort drops the rows gathered so far and
                    // returns null.
                    ret = null;
                    Logger.getInstance().Error(-1,"GetRecords2","执行异常",e.Message);
                }

                return ret;
            }
        }

		public List<RecordTodo> GetAllRecords()
		{
            lock (this)
            {
                List<RecordTodo> ret = new List<RecordTodo>();

                DataTable result = null;

                try
                {
                    result = dal.ExecuteReader("select * from Records_Todo order by recordId desc");
                }
                catch (Exception e)
                {
                    throw e;
                }

                if (result == null)
                {
                    return null;
                }

                for (int i = 0; i < result.Rows.Count; i++)
                {
                    ret.Add(new RecordTodo(result.Rows[i]));
                }

                return ret;
            }					
		}
		public int GetRecordsCount()
		{
            lock (this)
            {
                int count = 0;
                try
                {
                    // count(*) covers the whole table, regardless of device.
                    count = int.Parse(dal.ExecuteScaler("select count(*) from Records_Todo").ToString());
                }
                catch (Exception e)
                {
                    throw e;
                }

                return count;
            }					
		}

		public int GetRecordsCount(int deviceId)
		{
            lock (this)
            {
                int count = 0;
                try
                {
                   // The statement returns recordIds newest first, not a count, and the scalar it
                   // gives is parsed as the result, so this yields a recordId.
                   count=int.Parse( dal.ExecuteScaler("select recordId from Records_Todo where deviceId="+ deviceId+" order by recordId desc").ToString());
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                catch(Exception e)
                {
                    // Any failure, including a result that does not parse as an int, gives -1,
                    // which no recordId can equal.
                    count = -1;
                    Logger.getInstance().Error(-1, "GetRecordsOffset", "执行异常",e.Message);
                }

                return count;
            }
        }
		public void UpdateRecord(RecordTodo rt)
		{
		}
		private static string SqlText(object value)
		{
			// Doubles single quotes so a value like O'B becomes O''B inside a quoted literal;
			// Convert.ToString makes null an empty string.
			return Convert.ToString(value).Replace("'", "''");
		}
		public List<string> GetAllColumnsName()
		{
            List<string> ret = new List<string>();
			DataTable result=null;
			try
			{
				// Reads the column names in definition order by colid, without a lock; if the
				// table is missing, object_id yields NULL, no column matches and the list is
				// empty.
				result = dal.ExecuteReader("SELECT name FROM syscolumns WHERE id = object_id('Records_Todo') order by colid");
            }
            catch (Exception e)
            {
                throw e;
            }
			if(result==null)
			{
			    return null;
			}
			for(int i=0;i<result.Rows.Count;i++)
			{
			    ret.Add(result.Rows[i][0].ToString());
			}
			return ret;
		}
        public List<RecordDeviceDetail0> GetRecordDD0s(int rId)
        {
            lock (this)
            {
                List<RecordDeviceDetail0> ret = new List<RecordDeviceDetail0>();
                DataTable result = null;
                string cmd = "select B.* from Records_Todo As A INNER JOIN DevicesDetails As B ON A.deviceId=B.Id  where A.recordId=@recordId";
                // The id goes in by text replacement, not as a SqlParameter; as an int it can only
                // add digits and a minus sign.
                cmd=cmd.Replace("@recordId", rId.ToString());
                try
                {
                    result = dal.ExecuteReader(cmd);                    
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    // Errors are logged and leave the list empty, so a failure looks the same as a
                    // record with no matching details.
                    Logger.getInstance().Error(-1, "GetRecordDD0", "执行异常",e.Message);
                    result = null;
                }

                if (result != null&&result.Rows!=null)
                {
                    for (int i = 0; i < result.Rows.Count; i++)
                    {
                        // Only rows with the nine DevicesDetails columns are turned into
                        // objects.
                        if (result.Rows[i].ItemArray.Length == 9)
                        {
                            ret.Add(new RecordDeviceDetail0(result.Rows[i]));
                        }
                    }
                }
                return ret;
            }
        }
        

    }
}
