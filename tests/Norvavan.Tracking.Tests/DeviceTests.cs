using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class DeviceTests : DeviceTestBase
    {
        [Theory]
        [InlineData("V18", 88111)]
        [InlineData("V12", 88100)]
        [InlineData("EA", 88503)]
        [InlineData("EA", 88506)]
        public void AddedDeviceIsInTheMasterWithItsYearlyDatabase(string type, int deviceType)
        {
            DeviceStandIn device = Start(type);
            // The product code is written as two words, high word first. For example, 88111 is
            // written as 1 and 22575 (88111 - 65536).
            device.Set("2 " + (deviceType >> 16) + " " + (deviceType & 0xFFFF) + "   # product code");
            int id = Add(type, device.Port).Info.rdd0.Id;

            RecordDeviceDetail0 rdd0 = master.tableDevicesDetails0.GetRecord(id);
            Assert.Equal(deviceType, rdd0.DeviceType);
            Assert.Equal("127.0.0.1", rdd0.IpAddress);
            Assert.Equal(device.Port, rdd0.Port);
            Assert.Equal(type + " device", master.tableDevicesDetails1.GetRecord(id).Description);
            // As FormDeviceUpdate's save finds the model again.
            Assert.Equal(rdd0.ModbusVersion, Builder.ModelFinder(id).ProgramVersion);
            Assert.Equal(1, master.tableDevicesDetails2.GetRecord(id).Active);
            Assert.NotNull(master.tableDevicesDetails3.GetRecord(id));
            Assert.Equal(master.tableHost.GetRecord(RecordHost.GetMacAddress()).RecordId, master.tableHostDevice.GetHostId(id));
            // For example, device 5 gets Record_5_ followed by the current year.
            Assert.Equal("Record_" + id + "_" + DateTime.Now.Year, master.tableDevicesDatabaseFiles.GetRecord(id, DateTime.Now.Year).DatabaseName);

            IDatabaseDevice db = Builder.CreateDatabaseDeviceObject(id, DateTime.Now.Year);
            Assert.True(db.Exist());
            Assert.Equal(deviceType, db.tableDevicesDetails0.GetRecord(1).DeviceType);
            // The device now carries its master id in header words 6/7.
            int[] header = new DeviceCommunicationV18(rdd0).ReadHeader();
            // The id is rebuilt high word first. For example, id 70000 would read as words 1 and
            // 4464.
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
            // This is taken a second early so that the comparison does not depend on sub-second
            // timing.
            DateTime before = DateTime.Now.AddSeconds(-1);

            IDevice polled = Poll(id);

            RecordDeviceDetail2 rdd2 = master.tableDevicesDetails2.GetRecord(id);
            Assert.True(rdd2.LastSuccessAccess > before);
            Assert.Equal(Never, rdd2.LastFailedAccess);
            Assert.True(rdd2.NextAccess > DateTime.Now);
            IRecordMeasurements measurement = polled.DbDevice.tableMeasurementsX.GetRecordX(rdd2.LastSuccessAccess);
            Assert.NotNull(measurement);
            // Voltage is kept in tenths of a volt, so 234.5 V reads 2345. Its slot follows the
            // register set in the test data: 2 for 0x1002 and 3 for 0x1003.
            Assert.Equal(2345, measurement.Values32[voltageIndex]);
            // Only the four counters set above are compared. Each pair is high word first, so "0
            // 60" reads 60.
            Assert.Equal(new long[] { 60, 1234, 56, 7 }, polled.DbDevice.tableEnergies.GetLastRecord().Values64.Take(4));
        }

        [Fact]
        public void DeviceAtAnAddressInUseIsRefused()
        {
            DeviceStandIn first = Start("V18"), second = Start("V18");
            IDevice added = Add("V18", first.Port);
            IDevice other = Add("V18", second.Port);
            // As the Add and Update forms' btnTest_Click build it, before the device type is known.
            RecordDeviceDetail0 address = new RecordDeviceDetail0(1, "", "127.0.0.1", first.Port, 9600, 1, 0, 0);

            Assert.False(new DeviceController().AddressConflinct(address));
            Assert.False(new DeviceController().AddressConflinct(other, address));
            Assert.True(new DeviceController().AddressConflinct(added, address));
        }

        [Fact]
        public void RepeatedV12PollsAreStoredAndNotFailed()
        {
            DeviceStandIn device = Start("V12");
            int id = Add("V12", device.Port).Info.rdd0.Id;
            // Step words from 0x3008 are the records' slots 0 (Steps1 compares it under mask 0x38)
            // and 1 (Steps2 compares its size), so both polls' steps are stored.
            device.Set("0x3008 0x08 12");
            Poll(id);
            Thread.Sleep(1000); // one measurement per second
            device.Set("0x3008 0x18 80");
            IDevice polled = Poll(id);

            RecordDeviceDetail2 rdd2 = master.tableDevicesDetails2.GetRecord(id);
            Assert.Equal(Never, rdd2.LastFailedAccess);
            Assert.True(rdd2.LastSuccessAccess > DateTime.Now.AddSeconds(-5));
            DatabaseDeviceV12 db = (DatabaseDeviceV12)polled.DbDevice;
            // Two polls a second apart give two measurement rows.
            Assert.Equal(2, db.tableMeasuremnets.GetAllRecords().Count);
            Assert.Equal(new[] { 0x08, 0x18 }, db.tableSteps1.GetAllRecords().Select(r => r.Values32[0]));
            Assert.Equal(new[] { 12, 80 }, db.tableSteps2.GetAllRecords().Select(r => r.Values32[1]));
        }

        [Fact]
        public void RepeatedV18PollsKeepOnlyTheLatestCurrentValues()
        {
            DeviceStandIn device = Start("V18");
            int id = Add("V18", device.Port).Info.rdd0.Id;
            List<int> ids = new List<int>();
            TableCurrentValuesV18 table = null;
            for (int n = 0; n < 5; n++)
            {
                if (n > 0) Thread.Sleep(1000); // one measurement per second
                table = ((DatabaseDeviceV18)Poll(id).DbDevice).tableCurrentValues;
                ids.Add((int)table.GetLastRecord().RecordId);
            }

            // Each poll keeps the two newest rows and adds its own.
            Assert.Equal(ids.Skip(2), ids.Where(r => table.GetRecord(r) != null));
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

            // The same alarm at the next poll goes on in its stored record.
            Thread.Sleep(1000);
            polled = Poll(id);
            // A second record for the same alarm on the same day would fail this check.
            Assert.Single(polled.DbDevice.tablePhaseAlarms.GetRecords(DateTime.Today, DateTime.Today.AddDays(1)));
        }

        [Fact]
        public void V12MissingPhaseAlarmNamesItsPhase()
        {
            DeviceStandIn device = Start("V12");
            int id = Add("V12", device.Port).Info.rdd0.Id;
            device.Set("0x1003 300         # phase 2: under 400",
                       "0x100E 0x40        # status bit 6: check frequency");

            IDevice polled = Poll(id);

            IAlarm alarm = Assert.Single(new AlarmFinder(polled).FindAlarms(Assert.Single(polled.DbDevice.tablePhaseAlarms.GetActiveRecords())));
            Assert.IsType<AlarmPhaseMissingPhaseV12>(alarm);
            // The phase number comes from register 0x1003. The text is checked in the current
            // language.
            Assert.EndsWith(Language.getInstance().GetString("phase") + " 2", alarm.ToHtml());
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
            // A failed access is recorded, but it does not deactivate the device.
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
            // A null list of database files counts the same as an empty one.
            Assert.Empty(master.tableDevicesDatabaseFiles.GetRecords(id) ?? new List<RecordDeviceDatabaseFile>());
            // This checks the database object built before the removal, so it shows that the
            // yearly database itself was dropped.
            Assert.False(updated.DbDevice.Exist());
        }
    }
}
