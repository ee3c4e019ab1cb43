using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class DeviceTests : IDisposable
    {
        private static readonly DateTime Never = new DateTime(2000, 1, 1);
        private readonly DatabaseDeviceMaster master;
        private readonly List<DeviceStandIn> standIns = new List<DeviceStandIn>();
        private readonly int rootFolder;

        public DeviceTests()
        {
            StandIn.UseSqlServer();
            master = DatabaseDeviceMaster.getInstance();
            // EA alarms would otherwise show a message box for 10 s.
            SettingAppearance.getInstance().AlarmNotification = false;
            RemoveDevices();
            if (master.Exist()) master.Delete();
            master.Create();
            master.CreateTables();
            master.tableFolders.AddRecord(new RecordFolders("Root", 0, 1));
            master.tableHost.AddRecord(new RecordHost(RecordHost.GetMacAddress(), RecordHost.GetMachineName(), ""));
            rootFolder = master.tableFolders.GetRecords(0).Single().RecordId;
        }

        public void Dispose()
        {
            RemoveDevices();
            foreach (DeviceStandIn standIn in standIns) standIn.Dispose();
        }

        [Theory]
        [InlineData("V18", 88111)]
        [InlineData("V12", 88100)]
        [InlineData("EA", 88503)]
        public void AddedDeviceIsInTheMasterWithItsYearlyDatabase(string type, int deviceType)
        {
            DeviceStandIn device = Start(type);
            int id = Add(type, device.Port).Info.rdd0.Id;

            RecordDeviceDetail0 rdd0 = master.tableDevicesDetails0.GetRecord(id);
            Assert.Equal(deviceType, rdd0.DeviceType);
            Assert.Equal("127.0.0.1", rdd0.IpAddress);
            Assert.Equal(device.Port, rdd0.Port);
            Assert.Equal(type + " device", master.tableDevicesDetails1.GetRecord(id).Description);
            Assert.Equal(1, master.tableDevicesDetails2.GetRecord(id).Active);
            Assert.NotNull(master.tableDevicesDetails3.GetRecord(id));
            Assert.Equal(master.tableHost.GetRecord(RecordHost.GetMacAddress()).RecordId, master.tableHostDevice.GetHostId(id));
            Assert.Equal("Record_" + id + "_" + DateTime.Now.Year, master.tableDevicesDatabaseFiles.GetRecord(id, DateTime.Now.Year).DatabaseName);

            IDatabaseDevice db = Builder.CreateDatabaseDeviceObject(id, DateTime.Now.Year);
            Assert.True(db.Exist());
            Assert.Equal(deviceType, db.tableDevicesDetails0.GetRecord(1).DeviceType);
            // The device now carries its master id in header words 6/7.
            int[] header = new DeviceCommunicationV18(rdd0).ReadHeader();
            Assert.Equal(id, (header[6] << 16) + header[7]);
        }

        [Theory]
        [InlineData("V18", "0x1002 2345", 2)]
        [InlineData("V12", "0x1002 2345", 2)]
        [InlineData("EA", "0x1003 2345", 3)]
        public void PollStoresTheServedValuesAndTheAccessTime(string type, string voltage, int voltageIndex)
        {
            DeviceStandIn device = Start(type);
            int id = Add(type, device.Port).Info.rdd0.Id;
            // Phase 1 voltage 234.5 V; energies (two words each): seconds 60, active 1234,
            // inductive 56, capacitive 7.
            device.Set(voltage, "0x2100 0 60 0 1234 0 56 0 7");
            DateTime before = DateTime.Now.AddSeconds(-1);

            IDevice polled = Poll(id);

            RecordDeviceDetail2 rdd2 = master.tableDevicesDetails2.GetRecord(id);
            Assert.True(rdd2.LastSuccessAccess > before);
            Assert.Equal(Never, rdd2.LastFailedAccess);
            Assert.True(rdd2.NextAccess > DateTime.Now);
            IRecordMeasurements measurement = polled.DbDevice.tableMeasurementsX.GetRecordX(rdd2.LastSuccessAccess);
            Assert.NotNull(measurement);
            Assert.Equal(2345, measurement.Values32[voltageIndex]);
            Assert.Equal(new long[] { 60, 1234, 56, 7 }, polled.DbDevice.tableEnergies.GetLastRecord().Values64.Take(4));
        }

        [Theory]
        [InlineData("V18", typeof(AlarmOverCompensationV18), typeof(AlarmPhaseOverVoltageV18))]
        [InlineData("V12", typeof(AlarmSystemErrorV12), typeof(AlarmPhaseOverVoltageV12))]
        [InlineData("EA", typeof(AlarmVoltageConnectionErrorEA), typeof(AlarmPhaseOverVoltageEA))]
        public void AlarmInTheRegistersIsFoundAndRendered(string type, Type globalAlarm, Type phaseAlarm)
        {
            DeviceStandIn device = Start(type);
            int id = Add(type, device.Port).Info.rdd0.Id;
            IDevice polled = Poll(id);
            Assert.Empty(polled.DbDevice.tableGlobalAlarms.GetActiveRecords());
            Assert.Empty(polled.DbDevice.tablePhaseAlarms.GetActiveRecords());

            if (type == "V18")
                device.Set("0x400C 0x3FF      # phase alarms enabled",
                           "0x1013 0x0008     # global alarm bit 3: over-compensation",
                           "0x1014 0x0001     # phase 1 alarm bit 0: over-voltage");
            else if (type == "V12")
                device.Set("0x400A 2400       # over-voltage limit",
                           "0x1002 2500       # phase 1 above it",
                           "0x100E 0x0021     # status bit 5: system error, bit 0: check voltages");
            else
            {
                // As FormAlarmDefinitionEA saves it: over-voltage above 240 V, voltage connection.
                ((DatabaseDeviceEA)polled.DbDevice).tableAlarmDefinition.AddRecord(
                    new RecordAlarmDefinitionEA(DateTime.Now, 1, 4, 240, 0, 0, 0, 0, 0, 0, 0, 0));
                device.Set("0x1003 2500       # phase 1: 250.0 V",
                           "0x1020 0x38       # status: phase sequence bit 0x40 clear");
            }
            Thread.Sleep(1000); // one measurement per second
            polled = Poll(id);

            AlarmFinder finder = new AlarmFinder(polled);
            IAlarm alarm = Assert.Single(finder.FindAlarms(Assert.Single(polled.DbDevice.tableGlobalAlarms.GetActiveRecords())));
            Assert.IsType(globalAlarm, alarm);
            Assert.NotEmpty(alarm.ToHtml());
            alarm = Assert.Single(finder.FindAlarms(Assert.Single(polled.DbDevice.tablePhaseAlarms.GetActiveRecords())));
            Assert.IsType(phaseAlarm, alarm);
            Assert.NotEmpty(alarm.ToHtml());
        }

        [Theory]
        [InlineData("V18")]
        [InlineData("V12")]
        [InlineData("EA")]
        public void DeviceThatDoesNotAnswerGetsAFailedAccessAndStaysActive(string type)
        {
            DeviceStandIn device = Start(type);
            int id = Add(type, device.Port).Info.rdd0.Id;
            device.Dispose(); // its port now refuses at once
            DateTime before = DateTime.Now.AddSeconds(-1);

            Poll(id);

            RecordDeviceDetail2 rdd2 = master.tableDevicesDetails2.GetRecord(id);
            Assert.True(rdd2.LastFailedAccess > before);
            Assert.Equal(Never, rdd2.LastSuccessAccess);
            Assert.Equal(1, rdd2.Active);
        }

        [Fact]
        public void UpdatedDeviceIsReadBackAndRemovedDeviceLeavesNoTrace()
        {
            DeviceStandIn device = Start("V18");
            int id = Add("V18", device.Port).Info.rdd0.Id;

            // As FormDeviceUpdate saves a new description and interval, in the master and in the device's database.
            IDevice updated = Builder.CreateDeviceObject(id);
            updated.Info.rdd1.Description = "Renamed";
            updated.Info.rdd2.Interval = 30;
            master.tableDevicesDetails1.UpdateRecord(updated.Info.rdd1);
            updated.DbDevice.tableDevicesDetails1.UpdateRecord(updated.Info.rdd1);
            master.tableDevicesDetails2.UpdateRecord(updated.Info.rdd2);
            Assert.Equal("Renamed", master.tableDevicesDetails1.GetRecord(id).Description);
            Assert.Equal("Renamed", updated.DbDevice.tableDevicesDetails1.GetRecord(id).Description);
            Assert.Equal(30, master.tableDevicesDetails2.GetRecord(id).Interval);

            Assert.True(DeviceController.RemoveDevice(id));
            Assert.Null(master.tableDevicesDetails0.GetRecord(id));
            Assert.Empty(master.tableDevicesDatabaseFiles.GetRecords(id) ?? new List<RecordDeviceDatabaseFile>());
            Assert.False(updated.DbDevice.Exist());
        }

        private DeviceStandIn Start(string type)
        {
            DeviceStandIn device = new DeviceStandIn(type);
            standIns.Add(device);
            return device;
        }

        /// <summary>
        /// The steps of FormDeviceAdd: btnTest_Click on an Ethernet device, then btnSave_Click.
        /// </summary>
        private IDevice Add(string type, int port)
        {
            RecordDeviceDetail0 rdd0 = new RecordDeviceDetail0(1, "", "127.0.0.1", port, 9600, 1, 0, 0);
            Assert.True(new DeviceController().AddressConflinct(rdd0));
            DeviceCommunicationV18 communication = new DeviceCommunicationV18(rdd0);
            int[] list = communication.ReadHeader();
            Assert.NotNull(list);
            Assert.True(communication.WriteDeviceId((list[6] << 16) + list[7]));
            Assert.Equal(new[] { 0x0365, 0x1D0C }, list.Take(2));
            rdd0.DeviceType = (list[2] << 16) + list[3];
            rdd0.ModbusVersion = Builder.ModelFinder(list[5], rdd0.DeviceType).ProgramVersion;

            DateTime now = DateTime.Now;
            DeviceInfo info = new DeviceInfo(rdd0, new RecordDeviceDetail1(type + " device", rootFolder),
                new RecordDeviceDetail2(15, now, Never, Never, now, 0, 1),
                new RecordDeviceDetail3(0, 0, 0, 0, 0), new RecordDeviceDatabaseFile(now.Year, now));
            IDevice device = type == "V18" ? new DeviceV18(info) : type == "V12" ? (IDevice)new DeviceV12(info) : new DeviceEA(info);
            DeviceController.AddDevice(device);
            return device;
        }

        /// <summary>
        /// One polling pass on the device object the program builds for it.
        /// </summary>
        private static IDevice Poll(int id)
        {
            IDevice device = Builder.CreateDeviceObject(id);
            device.Run();
            Assert.True(device.IsCompleted);
            return device;
        }

        private void RemoveDevices()
        {
            if (master.Exist())
                foreach (RecordDeviceDetail0 device in master.tableDevicesDetails0.GetAllRecords() ?? new List<RecordDeviceDetail0>())
                    DeviceController.RemoveDevice(device.Id);
        }
    }
}
