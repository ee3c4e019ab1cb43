using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class SqlServerAndOwnerTests : DeviceTestBase
    {
        [Fact]
        public void SqlServerChangedAtRunTimeAndBackKeepsTheDataOfEach()
        {
            int id = Add("V18", Start("V18").Port).Info.rdd0.Id;
            string first = SettingDatabase.getInstance().Server;
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // second server can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string data = Path.Combine(Path.GetTempPath(), "sql-" + port);
            Directory.CreateDirectory(data);
            // The test assembly sits five directories below the repository root, where the stubs
            // folder is.
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(DeviceStandIn).Assembly.Location), "../../../../.."));
            // The second server gets the live user and password, because ChangeTo copies those
            // into the test settings.
            ProcessStartInfo start = new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs/sqlserver/tds_server.py") + "\" --port " + port +
                " --user " + SettingDatabase.getInstance().User + " --password " + SettingDatabase.getInstance().Password + " --data \"" + data + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            Process second = Process.Start(start);
            try
            {
                // ReadLine blocks until the server writes its first line, so no connection is
                // tried before it listens.
                Assert.Contains("listening", second.StandardError.ReadLine());
                ChangeTo("127.0.0.1," + port);
                // The init screen made a master database there, with this host and none of the first server's devices.
                DatabaseDeviceMaster other = DatabaseDeviceMaster.getInstance();
                // The change builds a new master instance; the base class's master still points at
                // the first server.
                Assert.NotSame(master, other);
                Assert.NotNull(other.tableHost.GetRecord(RecordHost.GetMacAddress()));
                Assert.Null(other.tableDevicesDetails0.GetRecord(id));
                int folder = other.tableFolders.GetRecords(0).Single().RecordId;
                other.tableFolders.AddRecord(new RecordFolders("Second plant", folder, 0));

                ChangeTo(first);
                DatabaseDeviceMaster back = DatabaseDeviceMaster.getInstance();
                Assert.Equal("V18 device", back.tableDevicesDetails1.GetRecord(id).Description);
                Assert.True(Builder.CreateDatabaseDeviceObject(id, DateTime.Now.Year).Exist());
                // The folder added on the second server must not appear on the first, so each
                // server keeps its own data.
                Assert.Empty(back.tableFolders.GetRecords(rootFolder));
                ChangeTo("127.0.0.1," + port);
                Assert.Equal("Second plant", Assert.Single(DatabaseDeviceMaster.getInstance().tableFolders.GetRecords(folder)).Description);
                // Ends on the first server, which the other tests and the base class's master use.
                ChangeTo(first);
            }
            finally
            {
                // The server is killed and waited for before its data folder is deleted.
                second.Kill();
                second.WaitForExit();
                Directory.Delete(data, true);
                SettingFile.Delete();
            }
        }

        /// <summary>
        /// FormSqlServerSettings.buttonOk_Click puts the new settings in the test instance; the main
        /// loop then calls _ChangeSqlServer once no device is polled.
        /// </summary>
        private static void ChangeTo(string server)
        {
            SettingDatabase test = SettingDatabase.getTestInstance();
            SettingDatabase live = SettingDatabase.getInstance();
            test.Server = server;
            test.WindowsAuthentication = false;
            test.User = live.User;
            test.Password = live.Password;
            // An empty delegate takes the info message the change would show, so nothing waits on
            // a form.
            MainController.getInstance()._delegateShowInfoMessage = delegate { };
            MainController.getInstance()._ChangeSqlServer();
            // Confirms the test settings were made the live ones.
            Assert.Equal(server, SettingDatabase.getInstance().Server);
        }

        private static DataGridView Grid(Form form, string name)
        {
            // Reads a private field by reflection, so a renamed field fails here with a null
            // reference.
            return (DataGridView)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void DeviceMovedToAnotherHostIsPolledThereAndNoLongerHere()
        {
            int id = Add("V18", Start("V18").Port).Info.rdd0.Id;
            int here = master.tableHost.GetRecord(RecordHost.GetMacAddress()).RecordId;
            int other = master.tableHost.AddRecord(new RecordHost("020000000007", "OTHER-PC", ""));
            Assert.True(Utility.IsOwner(id));

            // FormDeviceOwnerSettings: this host on the left, the other on the right, the device moved
            // right (buttonRShift2_Click past its confirmation) and the grids filled again.
            using (FormDeviceOwnerSettings form = new FormDeviceOwnerSettings())
            {
                form.Show();
                DataGridView hosts = Grid(form, "dataGridViewHosts2");
                // Row 1 holds OTHER-PC because the host added in this test comes after this host.
                hosts.CurrentCell = hosts.Rows[1].Cells[1]; // a click on OTHER-PC
                // Called directly rather than through the button, which would stop at its
                // confirmation.
                master.tableHostDevice.TransferOwnership(here, other, id);
                // Refilling must keep OTHER-PC selected and show the moved device under it.
                form.GetType().GetMethod("FillDataGridViewHosts", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                Assert.Equal(other, (int)Assert.Single(hosts.SelectedRows.Cast<DataGridViewRow>()).Cells[0].Value);
                Assert.Equal(id, (int)Assert.Single(Grid(form, "dataGridViewDevices2").Rows.Cast<DataGridViewRow>()).Cells[0].Value);
                Assert.Empty(Grid(form, "dataGridViewDevices1").Rows);
            }
            Assert.False(Utility.IsOwner(id));
            Assert.Empty(master.tableDevicesDetails2.GetRecords(DateTime.Now, here));
            Assert.Equal(id, Assert.Single(master.tableDevicesDetails2.GetRecords(DateTime.Now, other)).DeviceId);

            // All devices of the right host moved back to the left.
            master.tableHostDevice.TransferOwnership(other, here);
            Assert.True(Utility.IsOwner(id));
            Assert.Equal(id, Assert.Single(master.tableDevicesDetails2.GetRecords(DateTime.Now, here)).DeviceId);
        }
    }
}
