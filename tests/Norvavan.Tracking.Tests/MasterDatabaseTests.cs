using System.Collections.Generic;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class MasterDatabaseTests
    {
        public MasterDatabaseTests()
        {
            // xUnit builds a new instance for each test, so every test starts on the SQL Server
            // settings.
            StandIn.UseSqlServer();
        }

        [Fact]
        public void MasterDatabaseIsCreatedAsInitDoesAndAFolderIsReadBack()
        {
            DatabaseDeviceMaster master = DatabaseDeviceMaster.getInstance();
            // Any existing master database on the server is dropped, so Create starts from
            // nothing.
            if (master.Exist()) master.Delete();
            Assert.False(master.Exist());

            // The steps of MainController.Init on a server without the master database.
            master.Create();
            master.CreateTables();
            // Parent 0 makes this the top folder that GetRecords(0) returns.
            master.tableFolders.AddRecord(new RecordFolders("Root", 0, 1));
            master.tableHost.AddRecord(new RecordHost(RecordHost.GetMacAddress(), RecordHost.GetMachineName(), ""));
            Assert.True(master.Exist());
            // Freshly created tables must pass the version check.
            Assert.True(master.CheckAndUpdateVersion());
            Assert.NotNull(master.tableHost.GetRecord(RecordHost.GetMacAddress()));

            RecordFolders root = Assert.Single(master.tableFolders.GetRecords(0));
            master.tableFolders.AddRecord(new RecordFolders("Plant A", root.RecordId, 0));
            List<RecordFolders> below = master.tableFolders.GetRecords(root.RecordId);
            Assert.Equal("Plant A", Assert.Single(below).Description);
            // GetDependRecord returns the parent folder.
            Assert.Equal(root.RecordId, master.tableFolders.GetDependRecord(below[0].RecordId).RecordId);
        }
    }
}
