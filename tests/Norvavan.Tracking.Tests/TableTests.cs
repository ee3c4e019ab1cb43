using System;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    /// <summary>
    /// Device tables read back through their own classes against the SQL Server stand-in.
    /// </summary>
    public class TableTests
    {
        public TableTests()
        {
            StandIn.UseSqlServer();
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
            RecordDeviceDatabaseFile file = new RecordDeviceDatabaseFile(deviceType % 1000, DateTime.Now.Year, DateTime.Now);
            RecordDeviceDetail0 device = new RecordDeviceDetail0(1, "", "127.0.0.1", 502, 9600, 1, deviceType, 1024);
            IDatabaseDevice db = Builder.CreateDatabaseDeviceObject(device, file);
            if (db.Exist()) db.Delete();
            db.Create();
            db.CreateTables();
            return db;
        }

        [Fact]
        public void V18PhaseAlarmsAreFoundByTheTimeOfTheirMeasurement()
        {
            DatabaseDeviceV18 db = (DatabaseDeviceV18)YearlyDatabase(88111);
            DateTime time = new DateTime(2026, 3, 4, 10, 0, 0);
            int m = db.tableMeasuremnets.AddRecord(new RecordMeasurementsV18(time, new int[90]));
            TablePhaseAlarmsV18 alarms = (TablePhaseAlarmsV18)db.tablePhaseAlarms;
            alarms.AddRecord(new RecordPhaseAlarmsV18(1, 2, m, 1));

            // A range within one day, as the alarm report's date and time pickers give it.
            RecordPhaseAlarmsV18 found = (RecordPhaseAlarmsV18)Assert.Single(alarms.GetRecords(time.AddHours(-1), time.AddHours(1)));
            Assert.Equal(m, found.MRecordId);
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

            Assert.Equal(last.RecordId, Assert.Single(alarms.GetLastRecord()).RecordId);
            db.Delete();
        }

        [Fact]
        public void M01DemandValuesLastRecordOfAnEmptyTableIsNull()
        {
            DatabaseDeviceM01 db = (DatabaseDeviceM01)YearlyDatabase(88498);

            Assert.Null(db.TableDemandValues.GetLastRecord());
            db.Delete();
        }
    }
}
