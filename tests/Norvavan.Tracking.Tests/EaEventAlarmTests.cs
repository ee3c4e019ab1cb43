using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    /// <summary>
    /// EA events and phase alarms as DeviceEA finds them while polling a device stand-in whose
    /// phase 1 voltage crosses the limits and comes back.
    /// </summary>
    public class EaEventAlarmTests : DeviceTestBase
    {
        private DeviceStandIn device;
        private int id;
        private DatabaseDeviceEA db;

        public EaEventAlarmTests()
        {
            // Completed events would otherwise show a message box for 10 s.
            SettingAppearance.getInstance().EventNotification = false;
            device = Start("EA");
            id = Add("EA", device.Port).Info.rdd0.Id;
            db = (DatabaseDeviceEA)Builder.CreateDatabaseDeviceObject(id, DateTime.Now.Year);
        }

        /// <summary>
        /// One poll per phase 1 voltage (in 0.1 V), a second apart; returns the measurement ids.
        /// </summary>
        private int[] PollAt(params int[] voltages)
        {
            List<int> ids = new List<int>();
            foreach (int voltage in voltages)
            {
                device.Set("0x1003 " + voltage);
                Thread.Sleep(1000); // one measurement per second
                ids.Add(((DeviceEA)Poll(id)).Data.Measurements.RecordId);
            }
            return ids.ToArray();
        }

        [Fact]
        public void TypeOneEventStartsBelowTheRuleAndCompletesWhenTheVoltageReturns()
        {
            // As FormEventCreateEA saves a type I rule: L1 voltage below 220 V, time 0, hysteresis 0.
            RecordEvent_1_2_RuleEA rule = new RecordEvent_1_2_RuleEA(DateTime.Now, 0, 0, 0, 220, 220, 0, 0, 1);
            db.tableEvent_1_2_Rules.AddRecord(rule);
            DateTime start = DateTime.Now;

            int[] m = PollAt(2300, 2100, 2300, 2300);

            RecordEvent_1_2_EA e = Assert.Single(db.tableEvents_1_2_.GetCompleteRecords(rule.RecordId, start, DateTime.Now.AddMinutes(1)));
            Assert.Equal(new[] { m[1], m[2], m[2] }, new[] { e.M1Id, e.M2Id, e.M3Id });
            // The next event of the rule waits alone.
            Assert.Equal(-1, Assert.Single(db.tableEvents_1_2_.GetInCompleteRecords()).M1Id);
        }

        [Fact]
        public void TypeFourEventOfAnActiveRuleCompletesOncePerCrossing()
        {
            // As FormEventCreateEA saves a type IV rule: L1 voltage above 240 V, back under 240 V,
            // time 0 sec, hysteresis 0; a second one switched off as FormEventDefineEA does.
            RecordEvent_3_4_RuleEA rule = new RecordEvent_3_4_RuleEA(DateTime.Now, 0, 3, 0, 240, 240, 0, 240, 1, 0, 1);
            RecordEvent_3_4_RuleEA off = new RecordEvent_3_4_RuleEA(DateTime.Now, 0, 3, 0, 240, 240, 0, 240, 1, 0, 1);
            db.tableEvent_3_4_Rules.AddRecord(rule);
            db.tableEvent_3_4_Rules.AddRecord(off);
            db.tableEvent_3_4_Rules.UpdateRecord(off.RecordId, 0);
            DateTime start = DateTime.Now;

            int[] m = PollAt(2300, 2500, 2300, 2500);

            RecordEvent_3_4_EA e = Assert.Single(db.tableEvents_3_4_.GetCompleteRecords(rule.RecordId, start, DateTime.Now.AddMinutes(1)));
            Assert.Equal(new[] { m[1], m[2], m[2], m[3] }, new[] { e.M1Id, e.M2Id, e.M3Id, e.M4Id });
            // The next event of the rule has started on the last crossing; the rule switched off has none.
            Assert.Equal(m[3], Assert.Single(db.tableEvents_3_4_.GetInCompleteRecords()).M1Id);
            Assert.DoesNotContain(db.tableEvents_3_4_.GetAllRecords(), r => r.RuleId == off.RecordId);
        }

        [Fact]
        public void PhaseAlarmIsStoredPerOccurrenceAndShownInTheAlarmViewerAndItsReport()
        {
            // As FormAlarmDefinitionEA saves it: phase under-voltage (bit 1) below 220 V.
            db.tableAlarmDefinition.AddRecord(new RecordAlarmDefinitionEA(DateTime.Now, 2, 0, 0, 220, 0, 0, 0, 0, 0, 0, 0));
            DateTime start = DateTime.Now;

            int[] m = PollAt(2100, 2300, 2100);

            RecordPhaseAlarmsEA alarm = (RecordPhaseAlarmsEA)Assert.Single(db.tablePhaseAlarms.GetActiveRecords());
            Assert.Equal(new[] { 1, 2, m[2] }, new[] { alarm.PhaseOrder, alarm.AlarmType, alarm.MRecordId });

            using (FormAlarmViewerEA viewer = new FormAlarmViewerEA(id))
            {
                typeof(FormAlarmViewerEA).GetMethod("timerScreenRefresh_Tick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(viewer, new object[] { null, EventArgs.Empty });
                // The report for the range, as linkLabelCreateReport1_Click asks for it.
                OperationsFormStatisticsEAAlarmDataGridViews report = (OperationsFormStatisticsEAAlarmDataGridViews)typeof(FormAlarmViewerEA)
                    .GetField("_operationAlarmDGV", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
                report.FillAlarms(start, DateTime.Now);
                viewer.radioButtonPhaseAlarms.Checked = true;

                DataGridViewRow[] rows = viewer.dataGridViewAlarms.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();
                Assert.Equal(new[] { db.tableMeasuremnets.GetTime(m[0]), db.tableMeasuremnets.GetTime(m[2]) },
                    rows.Select(r => (DateTime)r.Cells[0].Value).OrderBy(t => t));
                Assert.All(rows, r => Assert.Equal("1 " + report.GetPhaseAlarm(1), r.Cells[1].Value + " " + r.Cells[2].Value));
            }
        }

        [Fact]
        public void PhaseAlarmIsStoredWithTheCapacitiveAlarmOnBeforeAWeekOfEnergies()
        {
            // As FormAlarmDefinitionEA saves it: under-voltage (bit 1) below 220 V and capacitive
            // (bit 3) above 10%; the fresh device has no energies of a week ago.
            db.tableAlarmDefinition.AddRecord(new RecordAlarmDefinitionEA(DateTime.Now, 2 | 0x08, 0, 0, 220, 0, 10, 0, 0, 0, 0, 0));

            int[] m = PollAt(2100);

            RecordPhaseAlarmsEA alarm = (RecordPhaseAlarmsEA)Assert.Single(db.tablePhaseAlarms.GetActiveRecords());
            Assert.Equal(new[] { 1, 2, m[0] }, new[] { alarm.PhaseOrder, alarm.AlarmType, alarm.MRecordId });
        }

        [Fact]
        public void AlarmDetailsShowTheValuesOfTheAlarmsKind()
        {
            DateTime time = new DateTime(DateTime.Now.Year, 3, 31, 12, 0, 0);
            // Voltage ratio 1.0 (in tenths), current ratio 1; phase voltages 230, 231, 232 V.
            int[] measured = new int[49];
            measured[0] = 10; measured[1] = 1; measured[3] = 2300; measured[4] = 2310; measured[5] = 2320;
            db.tableMeasuremnets.AddRecord(new RecordMeasurementsEA(time, measured));
            // All alarms on; over- and under-voltage limits 250 V and 200 V, capacitive limit 5 %.
            db.tableAlarmDefinition.AddRecord(new RecordAlarmDefinitionEA(time, 0x3FF, 7, 250, 200, 0, 5, 0, 0, 0, 0, 0));
            // Over the week before: active 3000 (1000 a phase), capacitive 350 (50, 100, 200 a phase).
            int[] words = new int[70];
            words[2 * 1 + 1] = 3000; words[2 * 3 + 1] = 350;
            words[2 * 5 + 1] = words[2 * 6 + 1] = words[2 * 7 + 1] = 1000;
            words[2 * 11 + 1] = 50; words[2 * 12 + 1] = 100; words[2 * 13 + 1] = 200;
            ((TableEnergiesEA)db.tableEnergies).AddRecord(new RecordEnergiesEA(time.AddDays(-7).AddHours(-1), new int[70]));
            ((TableEnergiesEA)db.tableEnergies).AddRecord(new RecordEnergiesEA(time, words));

            using (FormAlarmViewerEA viewer = new FormAlarmViewerEA(id))
            {
                OperationsFormStatisticsEAAlarmDataGridViews alarms = (OperationsFormStatisticsEAAlarmDataGridViews)typeof(FormAlarmViewerEA)
                    .GetField("_operationAlarmDGV", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
                Func<IEnumerable<object>> details = () => viewer.dataGridViewAlarmDetails.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value);
                viewer.radioButtonPhaseAlarms.Checked = true;

                // Phase over-voltage (kind 0): the phase voltages and the over-voltage limit.
                alarms.FillDataGridViewPhaseAlarmDetails(time.ToString(), "1", "0");
                Assert.Equal(new object[] { Math.Round(2300 * (10 * 0.1) * 0.1, 2) + " Vp", Math.Round(2310 * (10 * 0.1) * 0.1, 2) + " Vp",
                    Math.Round(2320 * (10 * 0.1) * 0.1, 2) + " Vp", "250 Vp" }, details());

                // Device-wide over-compensation (kind 0): the week's capacitive ratios and the capacitive limit.
                alarms.FillDataGridViewGlobalAlarmDetails(time.ToString(), "0");
                Assert.Equal(new[] { 5f, 10f, 20f, 350f / 3000f * 100f }.Select(r => (object)(" " + r.ToString("0.0"))).Concat(new object[] { " 5" }), details());
            }
        }
    }
}
