using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The folder tree of the master database: each folder depends on its parent folder's
    /// RecordId; the root folder depends on 0.
    /// </summary>
    public class TableFolders : ITable
    {
        private DataAccessLayer dal;

        public TableFolders(string databaseName)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(databaseName));
        }

        public bool Exist()
        {
            // Looks for a user table in any schema; more than one match reads as absent.
            object result = dal.ExecuteScaler("SELECT COUNT(*) FROM sysobjects WHERE name = N'Folders' AND xtype = 'U'");
            return result != null && result.ToString() == "1";
        }

        public void Create()
        {
            dal.ExecuteNonQuery("CREATE TABLE [dbo].[Folders] ([RecordId] [int] IDENTITY (1, 1) NOT NULL, [Description] [nvarchar] (250) NOT NULL, " +
                                "[DependId] [int] NOT NULL, [Selected] [tinyint] NOT NULL, CONSTRAINT [PK_Folders] PRIMARY KEY CLUSTERED ([RecordId]) ON [PRIMARY])");
        }

        public void Delete()
        {
            // Does nothing when the table is absent, so it can run before Create.
            dal.ExecuteNonQuery("IF OBJECT_ID('Folders') IS NOT NULL DROP TABLE [Folders]");
        }

        public int AddRecord(RecordFolders record)
        {
            lock (this)
            {
                // OUTPUT returns the identity that this insert created, in the same statement; the
                // text is parsed back to int.
                return int.Parse(dal.ExecuteScaler("INSERT INTO Folders (Description, DependId, Selected) OUTPUT Inserted.RecordId VALUES (@description, @dependId, @selected)",
                    new SqlParameter("@description", record.Description), new SqlParameter("@dependId", record.DependId), new SqlParameter("@selected", record.Selected)).ToString());
            }
        }

        public void UpdateRecord(RecordFolders record)
        {
            lock (this)
            {
                dal.ExecuteNonQuery("UPDATE Folders SET Description = @description, DependId = @dependId, Selected = @selected WHERE RecordId = @recordId",
                    new SqlParameter("@description", record.Description), new SqlParameter("@dependId", record.DependId),
                    new SqlParameter("@selected", record.Selected), new SqlParameter("@recordId", record.RecordId));
            }
        }

        public void DeleteRecord(int recordId)
        {
            lock (this)
            {
                dal.ExecuteNonQuery("DELETE FROM Folders WHERE RecordId = @recordId", new SqlParameter("@recordId", recordId));
            }
        }

        public RecordFolders GetRecord(int recordId)
        {
            // RecordId is the primary key, so there is at most one row; an unknown id gives null.
            List<RecordFolders> records = Select("SELECT * FROM Folders WHERE RecordId = @id", recordId);
            return records.Count == 1 ? records[0] : null;
        }

        /// <summary>
        /// The folders directly under the folder dependId.
        /// </summary>
        public List<RecordFolders> GetRecords(int dependId)
        {
            return Select("SELECT * FROM Folders WHERE DependId = @id ORDER BY RecordId", dependId);
        }

        public List<RecordFolders> GetAllRecords()
        {
            // The SQL has no @id placeholder, so the 0 passed here is ignored.
            return Select("SELECT * FROM Folders ORDER BY RecordId", 0);
        }

        public List<RecordFolders> GetSelectedFolderRecords()
        {
            // Only a Selected value of exactly 1 counts; any other tinyint value is left out.
            return Select("SELECT * FROM Folders WHERE Selected = @id", 1);
        }

        /// <summary>
        /// The parent folder of the folder recordId, or null.
        /// </summary>
        public RecordFolders GetDependRecord(int recordId)
        {
            RecordFolders record = GetRecord(recordId);
            // The root depends on 0, and identity numbering from 1 hands out no RecordId 0, so the
            // root's parent comes back null.
            return record == null ? null : GetRecord(record.DependId);
        }

        /// <summary>
        /// Every folder below the folder recordId, at any depth.
        /// </summary>
        public List<RecordFolders> GetRecursivelyRecords(int recordId)
        {
            List<RecordFolders> result = new List<RecordFolders>();
            // Depth-first: each folder is followed by its whole subtree. DependId links must form
            // a tree; a cycle recurses until the stack overflows.
            foreach (RecordFolders record in GetRecords(recordId))
            {
                result.Add(record);
                result.AddRange(GetRecursivelyRecords(record.RecordId));
            }
            return result;
        }

        private List<RecordFolders> Select(string sql, int id)
        {
            // The lock covers one query only, so the tree can change between the levels of a
            // recursive walk.
            lock (this)
            {
                List<RecordFolders> records = new List<RecordFolders>();
                DataTable table = dal.ExecuteReader(sql, new SqlParameter("@id", id));
                foreach (DataRow row in table.Rows)
                {
                    records.Add(new RecordFolders(row));
                }
                return records;
            }
        }
    }
}
