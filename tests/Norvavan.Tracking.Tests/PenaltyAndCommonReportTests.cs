using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Norvavan.Tracking;
using Xunit;

namespace Norvavan.Tracking.Tests
{
    public class PenaltyAndCommonReportTests : DeviceTestBase
    {
        /// <summary>
        /// A V18 device polled twice, a second apart: factor 2; active 1000 then 3000, inductive
        /// 300 then 700, capacitive 20 then 50; penalty limits 25 % inductive, 1 % capacitive.
        /// Over the period: active 4 kWh, inductive 0.8 kvarh (20 %), capacitive 0.06 kvarh (1.5 %).
        /// </summary>
        private int PolledTwice()
        {
            DeviceStandIn device = Start("V18");
            int id = Add("V18", device.Port).Info.rdd0.Id;
            device.Set("0x1000 2", "0x4003 25 1", "0x2100 0 60 0 1000 0 300 0 20");
            Poll(id);
            // The second gap keeps the two polls apart as separate readings.
            Thread.Sleep(1000);
            device.Set("0x2100 0 120 0 3000 0 700 0 50");
            Poll(id);
            return id;
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void PenaltyControlShowsThePeriodsRatiosAgainstTheDevicesLimits()
        {
            int id = PolledTwice();
            using (FormPenaltyControl form = new FormPenaltyControl(id, 1))
            {
                Assert.Equal("4 kWh", Field<Label>(form, "labelActiveEnergyValue").Text);
                // The expected texts are built with the current culture, as the form formats them.
                // 0.8 / 4 gives 20 % and 0.06 / 4 gives 1.5 %.
                Assert.Equal(20.0 + " %", Field<Label>(form, "labelInductiveRateValue").Text);
                Assert.Equal(1.5 + " %", Field<Label>(form, "labelCapacitiveRateValue").Text);
                Assert.Equal(25, Field<NumericUpDown>(form, "numericUpDownInductiveLimit").Value);
                Assert.NotEqual(System.Drawing.Color.Red, Field<Label>(form, "labelInductiveRateValue").ForeColor);
                // 1.5 % is over the 1 % capacitive limit, so that label turns red; 20 % is under
                // 25 %, so the inductive one does not.
                Assert.Equal(System.Drawing.Color.Red, Field<Label>(form, "labelCapacitiveRateValue").ForeColor);
            }
        }

        [Fact]
        public void CommonReportGivesEachDevicesEnergiesAndTheirTotal()
        {
            PolledTwice();
            using (FormCommonReports form = new FormCommonReports())
            {
                // The range runs from one hour back to one minute ahead, so both polls fall inside
                // it.
                form.GetType().GetMethod("FillReport", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { DateTime.Now.AddHours(-1), DateTime.Now.AddMinutes(1) });
                DataGridView grid = Field<DataGridView>(form, "dataGridViewReport");
                // There is one row for the device and one for the total.
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(@"Root\V18 device", grid.Rows[0].Cells[0].Value);
                // With a single device, the total row equals the device row.
                foreach (DataGridViewRow row in grid.Rows)
                    Assert.Equal(new object[] { 4.0, 0.8, 0.06, "20", 1.5.ToString() },
                        new[] { row.Cells[3].Value, row.Cells[4].Value, row.Cells[5].Value, row.Cells[6].Value, row.Cells[7].Value });
            }
        }
    }
}
