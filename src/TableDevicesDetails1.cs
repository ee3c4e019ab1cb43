/*
 * Wraps the tbl_DevicesDetails table of a database chosen by name, sending every SQL statement
 * through one DataAccessLayer built from that database's connection string. Exist, Create and
 * Delete manage the table itself, while the record methods read and write rows keyed by device id
 * or folder id and turn result rows into RecordDeviceDetail1 objects. Most methods lock on the
 * instance, so those calls run one at a time on the shared access layer. Writes let database
 * errors propagate, while reads swallow them and return null, an empty list or 0.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Norvavan.Tracking
{
	public class TableDevicesDetails1 : ITable
	{
		private DataAccessLayer dal;

		public TableDevicesDetails1(string database)
		{
			dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(database));
		}

		/// <summary>
		/// Later calls go to the newly named database, because a fresh access layer replaces the
		/// one built by the constructor.
		/// </summary>
		public void SetDatabase(string database)
		{
			dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(database));
		}

		/// <summary>
		/// Returns true only when the lookup returns exactly the text tbl_DevicesDetails; a null
		/// result gives false, and query errors propagate to the caller.
		/// </summary>
		public bool Exist()
		{
			object obj = "";
			try
			{
				obj = dal.ExecuteScaler(StringRes.getInstance().SELECT_NAME_FROM_SYSOBJECTS_WHERE_XTYPE_U_AND_NAME__tbl_DevicesDetails_ORDER_BY_NAME);
			}
			catch (Exception e)
			{
				throw e;
			}
			if (obj == null) return false;
			if (obj.ToString() == "tbl_DevicesDetails")
				return true;
			else
				return false;
		}

		public void Create()
		{
			try
			{
				dal.ExecuteNonQuery(StringRes.getInstance().CREATE_TABLE_tbl_DevicesDetails__id_int_IDENTITY_1_1_NOT_NULL_PRIMARY_KEY__fileName_nvarchar_255__description_nvarchar_255__tag_nvarchar_255__folderID_int__deviceID_int);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Drops the whole table, not just its rows, so Exist returns false afterwards until Create
		/// is called again.
		/// </summary>
		public void Delete()
		{
			lock (this)
			{
				try
				{
					dal.ExecuteNonQuery("DROP TABLE tbl_DevicesDetails");
				}
				catch (Exception e)
				{
					throw e;
				}
			}
		}
	
		public void AddRecord(RecordDeviceDetail1 record)
		{
            // Writes only when the application version is 3; for any other version the call does
            // nothing and raises no error.
            if (CurrentApplicationSettings.Instance.Version == 3)
            {
                lock (this)
                {
                    try
                    {
                        // A null description is stored as empty, and single quotes are doubled so
                        // O'Neil becomes O''Neil inside the SQL literal; the trailing ")" closes
                        // the VALUES list started in the resource text.
                        dal.ExecuteNonQuery(StringRes.getInstance().INSERT_INTO_tbl_DevicesDetails_fileName_description_tag_folderID_deviceID_VALUES__ + (record.Description ?? "").Replace("'", "''") + "'," + record.FolderId + "," + record.DeviceId + ")");
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }
		}

		public void DeleteRecord(int deviceID)
		{
			lock (this)
			{
				try
				{
					dal.ExecuteNonQuery(StringRes.getInstance().DELETE_FROM_tbl_DevicesDetails_WHERE_deviceID_ + deviceID + ")");
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		public RecordDeviceDetail1 GetRecord(int deviceID)
		{
			lock (this)
			{
				DataTable dt = null;
				RecordDeviceDetail1 result = null;

				try
				{
					dt = dal.ExecuteReader(StringRes.getInstance().SELECT___FROM_tbl_DevicesDetails_WHERE_deviceID_ + deviceID + ")");

					// Only exactly one matching row yields a record; no rows or several rows give
					// null.
					if ((dt != null) && (dt.Rows.Count == 1))
					{
						result = new RecordDeviceDetail1(dt.Rows[0]);
					}

				}
				catch (System.Threading.ThreadAbortException)
				{
					// Thread aborts are rethrown rather than turned into a null result like every
					// other error.
					throw;
				}
				catch (Exception)
				{
					result = null;
				}
				return result;
			}
		}

		public List<RecordDeviceDetail1> GetRecords(int folderID)
		{
			lock (this)
			{
				List<RecordDeviceDetail1> result = new List<RecordDeviceDetail1>();
				DataTable dt = null;

				try
				{
					dt = dal.ExecuteReader(StringRes.getInstance().SELECT___FROM_tbl_DevicesDetails_WHERE_folderID_ + folderID + ")");
				}
				catch (Exception)
				{
					// A failed query gives an empty list instead of an exception.
					dt = null;
				}
				if ((dt != null) && (dt.Rows != null))
				{
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						// Rows whose ItemArray does not hold exactly three values are skipped
						// rather than converted.
						if (dt.Rows[i].ItemArray.Length == 3)
						{
							result.Add(new RecordDeviceDetail1(dt.Rows[i]));
						}
					}
				}

				return result;
			}
		}

		public int GetRecordCount(int deviceID)
		{
			lock (this)
			{
				int ggh = 0;

				try
				{
					// The placeholder "right" in the resource text is replaced by the id, so
					// device 42 puts 42 there; a null or non-integer result gives 0.
					ggh = int.Parse(dal.ExecuteScaler(StringRes.getInstance().SELECT_COUNT__FROM_tbl_DevicesDetails_WHERE_deviceID_right.Replace("right", deviceID.ToString())).ToString());
				}
				catch (Exception)
				{
					ggh = 0;
				}
				return ggh;
			}
		}

		public int GetFolderId(int deviceId)
		{
			lock (this)
			{
				int ggh = 0;

				try
				{
					// Returns 0 when there is no row or the query fails, so a stored folder id of
					// 0 looks the same as a missing one.
					ggh = int.Parse(dal.ExecuteScaler(StringRes.getInstance().SELECT_folderId_FROM_tbl_DevicesDetails_WHERE_deviceID_ + deviceId + ")").ToString());
				}
				catch (Exception)
				{
					ggh = 0;
				}
				return ggh;
			}
		}



		//-------------------get all records----------------
		public List<RecordDeviceDetail1> GetAllRecords()
		{
			lock (this)
			{
				List<RecordDeviceDetail1> result = new List<RecordDeviceDetail1>();
				DataTable dt = null;

				try
				{
					dt = dal.ExecuteReader(StringRes.getInstance().SELECT_ALL_FROM_tbl_DevicesDetails);
				}
				catch (Exception runTimeException)
				{
                    // The failure is logged with code -1, and the method then returns an empty
                    // list.
                    Logger.getInstance().Error(-1, "GetAllRecordFrom List tbl_DevicesDetalis", "Run-Time Exception",runTimeException.Message); 
					dt = null;
				}
				if ((dt != null) && (dt.Rows != null))
				{
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						if (dt.Rows[i].ItemArray.Length == 3)
						{
							result.Add(new RecordDeviceDetail1(dt.Rows[i]));
						}
					}
				}

				return result;
			}
		}

		public void UpdateRecord(RecordDeviceDetail1 record)
		{
            // Uses the same version check and quote doubling as AddRecord, then sets description
            // and folderID on the rows whose deviceID matches the record.
            if (CurrentApplicationSettings.Instance.Version == 3)
            {
                lock (this)
                {
                    try
                    {
                        dal.ExecuteNonQuery(StringRes.getInstance().UPDATE_nvarchar_SET_description__ + (record.Description ?? "").Replace("'", "''") + "', folderID=" + record.FolderId + " WHERE deviceID=" + record.DeviceId);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }
		}
	}
}
