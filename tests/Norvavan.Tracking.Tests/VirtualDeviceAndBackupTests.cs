using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class VirtualDeviceAndBackupTests : DeviceTestBase
    {
        /// <summary>
        /// A new GUID per instance gives each test its own folder, so backups of different tests
        /// never mix.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "vd-backup-" + Guid.NewGuid().ToString("N"));
        private DateTime firstPoll;

        public override void Dispose()
        {
            base.Dispose();
            // Only the restore test creates the folder, so the others find nothing to delete.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>
        /// Two V18 devices polled twice, their active energy counters rising 1000 -> 2500 Wh and
        /// 4000 -> 5000 Wh, joined in a virtual device as FormVirtualDeviceAdd saves a member moved
        /// to the selected side.
        /// </summary>
        private int VirtualDeviceOfTwoPolledDevices()
        {
            DeviceStandIn first = Start("V18"), second = Start("V18");
            int firstId = Add("V18", first.Port).Info.rdd0.Id, secondId = Add("V18", second.Port).Info.rdd0.Id;
            // Records carry whole-second times, so a start one second early lies before the first
            // stored record.
            firstPoll = DateTime.Now.AddSeconds(-1);
            first.Set("0x2100 0 60 0 1000");
            second.Set("0x2100 0 60 0 4000");
            Poll(firstId);
            Poll(secondId);
            // Records are stored to the second.
            System.Threading.Thread.Sleep(1000);
            first.Set("0x2100 0 120 0 2500");
            second.Set("0x2100 0 120 0 5000");
            Poll(firstId);
            Poll(secondId);
            // The returned record id is the virtual device's id, used to link its members and to
            // open its report.
            int virtualDevice = master.TableVirtualDevice.AddRecord(new RecordVirtualDevice("Plant", rootFolder));
            foreach (int id in new[] { firstId, secondId })
                master.TableVirtualDeviceSet.AddRecord(new RecordVirtualDeviceSet(virtualDevice, id, (int)DeviceStatusType.Hide));
            return virtualDevice;
        }

        private static T Field<T>(Form form, string name)
        {
            // GetField returns null for an unknown name, so a misspelled control name fails here
            // with a NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void Call(Form form, string name, params object[] arguments)
        {
            // The arguments are passed in order as the method's parameters; click handlers take a
            // null sender and EventArgs.Empty.
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, arguments);
        }

        [Fact]
        public void DailyReportTotalsTheMembersAndItsCsvHasTheTotalLine()
        {
            FormVirtualDeviceReport form = new FormVirtualDeviceReport(VirtualDeviceOfTwoPolledDevices());
            Field<ComboBox>(form, "comboBoxReportType").SelectedIndex = 0;
            Field<ComboBox>(form, "comboBoxMonth").SelectedIndex = DateTime.Now.Month - 1;
            Call(form, "buttonCreateReport_Click", null, EventArgs.Empty);

            DataGridView grid = Field<DataGridView>(form, "dataGridViewEnergyReportDaily");
            DataGridViewRow total = grid.Rows[grid.Rows.Count - 1];
            Assert.Equal("Plant", total.Cells[0].Value);
            // The first device rose 1500 Wh and the second 1000 Wh, so the total row shows 1.5 +
            // 1.0 = 2.5 kWh in today's day column.
            Assert.Equal(1.5 + 1.0, (double)total.Cells[DateTime.Now.Day].Value, 2);
            // Column 32 follows the day columns 1 to 31 and carries the month's total, here again
            // 2.5.
            Assert.Equal(1.5 + 1.0, (double)total.Cells[32].Value, 2);

            string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            Call(form, "SaveFile", csv);
            // The CSV quotes its fields and separates them with semicolons, so the total line is
            // the one starting with the quoted name.
            string line = File.ReadAllLines(csv).Single(l => l.StartsWith("\"Plant\";"));
            File.Delete(csv);
            // 2.5.ToString() follows the current culture, matching however the CSV writes the
            // decimal separator.
            Assert.Equal(2.5.ToString(), line.Split(';')[DateTime.Now.Day].Trim('"'));
        }

        [Fact]
        public void DateRangeReportKeepsTheFractionsOfAKilowattHour()
        {
            FormVirtualDeviceReport form = new FormVirtualDeviceReport(VirtualDeviceOfTwoPolledDevices());
            Field<ComboBox>(form, "comboBoxReportType").SelectedIndex = 1;
            Field<ComboBox>(form, "comboBoxPhase").SelectedIndex = 0;
            Field<DateTimePicker>(form, "dateTimePickerStartDate").Value = firstPoll;
            // The end lies a minute ahead so the second poll falls inside the range.
            Field<DateTimePicker>(form, "dateTimePickerEndDate").Value = DateTime.Now.AddMinutes(1);
            Call(form, "buttonCreateReport_Click", null, EventArgs.Empty);

            DataGridView grid = Field<DataGridView>(form, "dataGridViewEnergyReportDateRange");
            // One row per member and then the total: 1.5 and 1.0 kWh, with no rounding to whole
            // kWh.
            Assert.Equal(new object[] { 1.5, 1.0, 2.5 }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value));
        }

        [Theory]
        [InlineData(1, 0, 1.0)] // phase A, active
        [InlineData(3, 1, 9.0)] // phase C, capacitive
        public void DateRangeReportOfAV12PhaseReadsThatPhasesCounter(int phase, int energyType, double kwh)
        {
            // A V12 device's two readings (factor 1), its per-phase counters [4..12] (active,
            // inductive, capacitive of A, B, C) rising by 1 to 9 kWh; alone in a virtual device.
            int id = Add("V12", Start("V12").Port).Info.rdd0.Id;
            DatabaseDeviceV12 db = (DatabaseDeviceV12)new DeviceV12(id).DbDevice;
            // The two readings are ten hours apart, from 06:00 to 16:00.
            DateTime start = new DateTime(DateTime.Now.Year, 3, 31, 6, 0, 0), end = start.AddHours(10);
            int[] rising = new int[26];
            for (int counter = 4; counter <= 12; counter++)
            {
                // Counter n holds n - 3 kWh in watt-seconds; for counter 12 that is 9 × 3600000 =
                // 32400000.
                long ws = (counter - 3) * 3600000L;
                // The counter is split into 16-bit words: 32400000 >> 16 = 494 goes in word 24,
                // and the remainder 25216 goes in word 25.
                rising[2 * counter] = (int)(ws >> 16);
                rising[2 * counter + 1] = (int)(ws & 0xFFFF);
            }
            int[] measured = new int[60];
            measured[0] = 1;
            foreach (DateTime time in new[] { start, end })
                db.tableMeasuremnets.AddRecord(new RecordMeasurementsV12(time, measured));
            ((TableEnergiesV12)db.tableEnergies).AddRecord(new RecordEnergiesV12(start, new int[26], 0, 0, 75, 0));
            ((TableEnergiesV12)db.tableEnergies).AddRecord(new RecordEnergiesV12(end, rising, 0, 0, 75, 0));
            int virtualDevice = master.TableVirtualDevice.AddRecord(new RecordVirtualDevice("Plant", rootFolder));
            master.TableVirtualDeviceSet.AddRecord(new RecordVirtualDeviceSet(virtualDevice, id, (int)DeviceStatusType.Hide));

            FormVirtualDeviceReport form = new FormVirtualDeviceReport(virtualDevice);
            Field<ComboBox>(form, "comboBoxReportType").SelectedIndex = 1;
            Field<ComboBox>(form, "comboBoxPhase").SelectedIndex = phase;
            Field<ComboBox>(form, "comboBoxEnergyType2").SelectedIndex = energyType;
            Field<DateTimePicker>(form, "dateTimePickerStartDate").Value = start;
            Field<DateTimePicker>(form, "dateTimePickerEndDate").Value = end;
            Call(form, "buttonCreateReport_Click", null, EventArgs.Empty);

            // For phase A active (counter 4) the rise is 1 kWh; for phase C capacitive (counter
            // 12) it is 9 kWh.
            Assert.Equal(kwh, Field<DataGridView>(form, "dataGridViewEnergyReportDateRange").Rows[0].Cells[3].Value);
        }

        [Fact]
        public void VirtualDevicesAreListedApartFromTheDevices()
        {
            int virtualDevice = VirtualDeviceOfTwoPolledDevices();

            FormVirtualDeviceSettings settings = new FormVirtualDeviceSettings();
            settings.Show();
            DataGridView saved = Field<DataGridView>(settings, "dataGridViewVirtualDevice");
            // The settings window lists only the saved virtual device, by its id in column 0.
            Assert.Equal(new object[] { virtualDevice }, saved.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            settings.Close();

            // A new virtual device offers both devices and the saved virtual device, each once.
            FormVirtualDeviceAdd add = new FormVirtualDeviceAdd();
            DataGridView available = Field<DataGridView>(add, "dataGridViewDeviceList1");
            // Both member devices appear under the root folder by name, and the virtual device
            // appears with a "(V)" suffix.
            Assert.Equal(new[] { "Root\\V18 device", "Root\\V18 device", "Root\\Plant (V)" },
                available.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
        }

        [Fact]
        public void RestoreBringsBackTheDataOfTheBackup()
        {
            DeviceStandIn device = Start("V18");
            int id = Add("V18", device.Port).Info.rdd0.Id;
            device.Set("0x2100 0 60 0 1000");
            Poll(id);
            DatabaseController controller = new DatabaseController();
            // The backup is taken after a single poll, with the counter at 1000 Wh and the
            // description unchanged.
            Assert.True(controller.Backup(folder));

            RecordDeviceDetail1 rdd1 = master.tableDevicesDetails1.GetRecord(id);
            rdd1.Description = "Renamed";
            master.tableDevicesDetails1.UpdateRecord(rdd1);
            device.Set("0x2100 0 120 0 2500");
            // Both the rename and the second poll come after the backup, so a working restore must
            // undo both.
            Poll(id);

            // The steps of MainController._RestoreDatabases.
            controller.DeleteDatabases();
            Assert.True(controller.Restore(folder));
            Assert.True(master.CheckAndUpdateVersion());

            Assert.Equal("V18 device", master.tableDevicesDetails1.GetRecord(id).Description);
            // The last energy record again holds 1000 in Values64[1], so the reading polled after
            // the backup is gone.
            Assert.Equal(1000, Builder.CreateDatabaseDeviceObject(id, DateTime.Now.Year).tableEnergies.GetLastRecord().Values64[1]);
        }
    }
}
