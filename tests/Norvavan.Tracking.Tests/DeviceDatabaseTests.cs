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

        [Theory]
        [InlineData(88111)]
        [InlineData(88100)]
        [InlineData(88503)]
        [InlineData(88498)]
        public void YearlyDatabaseIsCreatedAndKeepsEnergies(int deviceType)
        {
            RecordDeviceDatabaseFile file = new RecordDeviceDatabaseFile(deviceType % 1000, DateTime.Now.Year, DateTime.Now);
            RecordDeviceDetail0 device = new RecordDeviceDetail0(1, "", "127.0.0.1", 502, 9600, 1, deviceType, 1024);
            IDatabaseDevice db = Builder.CreateDatabaseDeviceObject(device, file);
            if (db.Exist()) db.Delete();
            db.Create();
            db.CreateTables();
            Assert.True(db.Exist());

            // Counters as the device registers give them: two words each, high word first.
            int[] registers = new int[80];
            for (int i = 0; i < 40; i++) registers[2 * i + 1] = 100 + i;
            DateTime time = new DateTime(2026, 3, 4, 5, 6, 7);
            IRecordEnergies record;
            int id;
            List<IRecordEnergies> back;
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
            IRecordEnergies stored = Assert.Single(back);
            Assert.Equal(time, stored.Time);
            Assert.Equal(record.Values64, stored.Values64);
            db.Delete();
        }
    }
}
