/*
 * Tests of the yearly per-device databases. Each test builds a fresh yearly database for one
 * device type through YearlyDatabase, works on one of its tables, checks the outcome with xUnit
 * asserts and deletes the database on its last line. The constructor runs before every test and
 * makes sure the shared master database and its tables exist. All tests use the database server
 * chosen by StandIn.UseSqlServer. A test stopped by a failed assert skips its Delete, so
 * YearlyDatabase deletes any existing database for the same file record before creating one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class DeviceDatabaseTests
    {
        public DeviceDatabaseTests()
        {
            StandIn.UseSqlServer();
            // The program creates the master database first; CreateTables looks up last year's file there.
            DatabaseDeviceMaster master = DatabaseDeviceMaster.getInstance();
            if (!master.Exist())
            {
                master.Create();
                master.CreateTables();
            }
        }

        /// <summary>
        /// A new yearly database of the device type, with its tables.
        /// </summary>
        private static IDatabaseDevice YearlyDatabase(int deviceType)
        {
            // The file id is the type modulo 1000, so 88111 gives 111, 88100 gives 100, 88503
            // gives 503 and 88498 gives 498: each type gets its own file for the current year.
            RecordDeviceDatabaseFile file = new RecordDeviceDatabaseFile(deviceType % 1000, DateTime.Now.Year, DateTime.Now);
            // The device type here decides which database class Builder returns. The tests cast
            // 88111 to V18, 88100 to V12, 88503 to EA and 88498 to M01.
            RecordDeviceDetail0 device = new RecordDeviceDetail0(1, "", "127.0.0.1", 502, 9600, 1, deviceType, 1024);
            IDatabaseDevice db = Builder.CreateDatabaseDeviceObject(device, file);
            // Without this delete, records left by an earlier run would break the asserts that
            // expect exactly one record or an empty table.
            if (db.Exist()) db.Delete();
            db.Create();
            db.CreateTables();
            return db;
        }

        [Theory]
        [InlineData(88111)]
        [InlineData(88100)]
        [InlineData(88503)]
        [InlineData(88498)]
        public void YearlyDatabaseIsCreatedAndKeepsEnergies(int deviceType)
        {
            IDatabaseDevice db = YearlyDatabase(deviceType);
            Assert.True(db.Exist());

            // Counters as the device registers give them: two words each, high word first.
            int[] registers = new int[80];
            // Only the odd (low) words are set, so the 80 registers give 40 counters with high
            // word 0: counter 0 is 100, counter 1 is 101, and so on up to 139.
            for (int i = 0; i < 40; i++) registers[2 * i + 1] = 100 + i;
            DateTime time = new DateTime(2026, 3, 4, 5, 6, 7);
            IRecordEnergies record;
            int id;
            List<IRecordEnergies> back;
            // Each case adds and reads through the concrete table type for its device. Results are
            // cast to IRecordEnergies so one set of asserts covers all four types.
            switch (deviceType)
            {
                case 88111:
                    RecordEnergiesV18 v18 = new RecordEnergiesV18(time, registers, 20, 15, 0);
                    id = ((TableEnergiesV18)db.tableEnergies).AddRecord(v18);
                    back = ((TableEnergiesV18)db.tableEnergies).GetRecords(time.AddMinutes(-1), time.AddMinutes(1)).Cast<IRecordEnergies>().ToList();
                    record = v18;
                    break;
                case 88100:
                    RecordEnergiesV12 v12 = new RecordEnergiesV12(time, registers, 90, 100, 95, 0);
                    id = ((TableEnergiesV12)db.tableEnergies).AddRecord(v12);
                    back = ((TableEnergiesV12)db.tableEnergies).GetRecords(time.AddMinutes(-1), time.AddMinutes(1)).Cast<IRecordEnergies>().ToList();
                    record = v12;
                    break;
                case 88503:
                    RecordEnergiesEA ea = new RecordEnergiesEA(time, registers);
                    id = ((TableEnergiesEA)db.tableEnergies).AddRecord(ea);
                    back = ((TableEnergiesEA)db.tableEnergies).GetRecords(time.AddMinutes(-1), time.AddMinutes(1)).Cast<IRecordEnergies>().ToList();
                    record = ea;
                    break;
                default:
                    RecordEnergiesM01 m01 = new RecordEnergiesM01(time, registers);
                    id = ((TableEnergiesM01)db.tableEnergies).AddRecord(m01);
                    back = ((TableEnergiesM01)db.tableEnergies).GetRecords(time.AddMinutes(-1), time.AddMinutes(1)).Cast<IRecordEnergies>().ToList();
                    record = m01;
                    break;
            }

            Assert.True(id > 0);
            // The window is one minute either side of the record's time. It holds exactly one
            // record only because the database was created empty.
            IRecordEnergies stored = Assert.Single(back);
            Assert.Equal(time, stored.Time);
            // Compares the counters the record built from the registers with those read back from
            // the table.
            Assert.Equal(record.Values64, stored.Values64);
            db.Delete();
        }

        [Fact]
        public void M01ReadingIsStoredWhenTheLastReadingIsKeptButNoEnergyYet()
        {
            DatabaseDeviceM01 db = (DatabaseDeviceM01)YearlyDatabase(88498);
            // The last reading: time counter 100, all energies 1.
            db.TableLastEnergies.AddRecord(new RecordLastEnergiesM01(new long[] { 100, 1000000, 1000000, 1000000, 1000000, 1000000 }));
            // The next one, as the registers give it: time counter 160, each energy 3 (its fourth word
            // counts whole units).
            int[] registers = new int[32];
            registers[1] = 160;
            // Each energy spans six words starting at index 2, so the fourth words are at 5, 11,
            // 17, 23 and 29, all inside the 32 registers.
            for (int i = 0; i < 5; i++) registers[2 + 6 * i + 3] = 3;
            RecordEnergiesM01 reading = new RecordEnergiesM01(DateTime.Now, registers);

            // As DeviceM01 writes a reading.
            if (reading.SetEnergies((TableEnergiesM01)db.tableEnergies, db.TableLastEnergies, new RecordParametersM01(DateTime.Now, new int[7])))
                ((TableEnergiesM01)db.tableEnergies).AddRecord(reading);

            // The time counter goes from 100 to 160, giving 60. Each energy goes from 1000000 (1
            // unit) to 3 units, giving 3000000 - 1000000 = 2000000.
            Assert.Equal(new long[] { 60, 2000000, 2000000, 2000000, 2000000, 2000000 }, db.tableEnergies.GetLastRecord().Values64);
            db.Delete();
        }

        [Theory]
        [InlineData(88100)]
        [InlineData(88111)]
        public void Version1_0DeviceDatabaseIsBroughtUpToDateByOneCheck(int deviceType)
        {
            // The device in the master and its yearly database, as MainController.Init makes them.
            DatabaseDeviceMaster master = DatabaseDeviceMaster.getInstance();
            RecordDeviceDetail0 device = new RecordDeviceDetail0(1, "", "127.0.0.1", 502, 9600, 1, deviceType, 1024);
            // The master id becomes the file id, so the yearly database belongs to this device
            // row. The row is removed at the end because the master database outlives each test.
            int id = master.tableDevicesDetails0.AddRecord(device);
            RecordDeviceDatabaseFile file = new RecordDeviceDatabaseFile(id, DateTime.Now.Year, DateTime.Now);
            IDatabaseDevice db = Builder.CreateDatabaseDeviceObject(device, file);
            if (db.Exist()) db.Delete();
            db.Create();
            db.CreateTables();
            // Copies the device row into the yearly database's own DevicesDetails, which is later
            // read back at id 1.
            db.tableDevicesDetails0.AddRecord(master.tableDevicesDetails0.GetRecord(id));
            // Back at version 1.0: no current values table (nor V18's supplies control table) and no
            // ModbusVersion column.
            DataAccessLayer dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(file.DatabaseName));
            if (db is DatabaseDeviceV12 v12)
                v12.tableCurrentValues.Delete();
            else
            {
                ((DatabaseDeviceV18)db).tableCurrentValues.Delete();
                dal.ExecuteNonQuery("DROP TABLE supplies_controls");
            }
            // Both device types lose the ModbusVersion column, so the single check below must
            // restore both the column and the dropped tables.
            dal.ExecuteNonQuery("ALTER TABLE DevicesDetails DROP COLUMN ModbusVersion");

            // MainController.Init checks an existing device database once.
            Assert.True(db.CheckAndUpdateVersion());
            Assert.Contains("ModbusVersion", db.tableDevicesDetails0.GetAllColumnsName());
            // The restored column must hold 1024, the value passed when the device record was
            // built.
            Assert.Equal(1024, db.tableDevicesDetails0.GetRecord(1).ModbusVersion);
            if (db is DatabaseDeviceV12)
                Assert.True(((DatabaseDeviceV12)db).tableCurrentValues.Exist());
            else
                Assert.True(((DatabaseDeviceV18)db).tableCurrentValues.Exist() && ((DatabaseDeviceV18)db).tablePenaltyControl.Exist());
            db.Delete();
            // Undoes the master row added above, since the master database is shared by all tests.
            master.tableDevicesDetails0.DeleteRecord(id);
        }

        [Fact]
        public void EaAlarmDefinitionTableIsFoundOnceCreated()
        {
            DatabaseDeviceEA db = (DatabaseDeviceEA)YearlyDatabase(88503);
            Assert.True(db.tableAlarmDefinition.Exist());
            db.Delete();
        }

        [Fact]
        public void EaEnergies2TableIsKeptUnderItsNewName()
        {
            DatabaseDeviceEA db = (DatabaseDeviceEA)YearlyDatabase(88503);
            // After the rename, the table object no longer finds a table under its own name, but
            // the database lists the new one.
            db.tableEnergies2.ChangeTableName("E2EA_old");
            Assert.False(db.tableEnergies2.Exist());
            Assert.Contains("E2EA_old", db.GetAllTableNames());
            db.Delete();
        }

        [Fact]
        public void V18PhaseAlarmsAreFoundByTheTimeOfTheirMeasurement()
        {
            DatabaseDeviceV18 db = (DatabaseDeviceV18)YearlyDatabase(88111);
            DateTime time = new DateTime(2026, 3, 4, 10, 0, 0);
            // The alarm refers to the measurement by the id returned here. The time-range query
            // below finds the alarm through that measurement's time.
            int m = db.tableMeasuremnets.AddRecord(new RecordMeasurementsV18(time, new int[90]));
            TablePhaseAlarmsV18 alarms = (TablePhaseAlarmsV18)db.tablePhaseAlarms;
            alarms.AddRecord(new RecordPhaseAlarmsV18(1, 2, m, 1));

            // A range within one day, as the alarm report's date and time pickers give it.
            RecordPhaseAlarmsV18 found = (RecordPhaseAlarmsV18)Assert.Single(alarms.GetRecords(time.AddHours(-1), time.AddHours(1)));
            Assert.Equal(m, found.MRecordId);
            // A range that starts one hour after the measurement must find nothing.
            Assert.Empty(alarms.GetRecords(time.AddHours(1), time.AddHours(2)));
            db.Delete();
        }

        [Fact]
        public void V12PhaseAlarmsLastRecordIsTheLastStoredAlarm()
        {
            DatabaseDeviceV12 db = (DatabaseDeviceV12)YearlyDatabase(88100);
            TablePhaseAlarmsV12 alarms = (TablePhaseAlarmsV12)db.tablePhaseAlarms;
            alarms.AddRecord(new RecordPhaseAlarmsV12(1, 2, 10, 1));
            RecordPhaseAlarmsV12 last = new RecordPhaseAlarmsV12(2, 4, 11, 1);
            alarms.AddRecord(last);

            // GetLastRecord returns a collection; it must hold exactly one alarm, the one added
            // last.
            Assert.Equal(last.RecordId, Assert.Single(alarms.GetLastRecord()).RecordId);
            db.Delete();
        }

        [Fact]
        public void M01DemandValuesLastRecordOfAnEmptyTableIsNull()
        {
            DatabaseDeviceM01 db = (DatabaseDeviceM01)YearlyDatabase(88498);

            // An empty table yields null rather than throwing.
            Assert.Null(db.TableDemandValues.GetLastRecord());
            db.Delete();
        }
    }
}
