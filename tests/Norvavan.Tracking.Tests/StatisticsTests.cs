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
    /// The statistics windows' report selections, run as their Create buttons run them, over energy
    /// and measurement rows stored through the program's tables.
    /// </summary>
    public class StatisticsTests : DeviceTestBase
    {
        // The last day of its month: the day reports must end with the slot into the next month.
        private static readonly DateTime Day = new DateTime(DateTime.Now.Year, 3, 31);
        // Readings of the stored day (hours) and their active energy counters in kWh.
        private static readonly double[] Hours = { 6, 6.5, 12, 16 };
        private static readonly double[] Kwh = { 0, 2, 20, 22 };

        /// <summary>
        /// Stores the day's readings as a device of the type would (factor 1) and returns the
        /// device object the statistics window builds.
        /// </summary>
        private IDevice StoreDay(string type)
        {
            int id = Add(type, Start(type).Port).Info.rdd0.Id;
            IDevice device = type == "V18" ? new DeviceV18(id) : type == "V12" ? (IDevice)new DeviceV12(id) : new DeviceEA(id);
            for (int i = 0; i < Hours.Length; i++)
                Store(device, Day.AddHours(Hours[i]), Kwh[i]);
            return device;
        }

        /// <summary>
        /// Stores an energy row and, unless measured is false, the measurement row of its time.
        /// </summary>
        private static void Store(IDevice device, DateTime time, double kwh, bool measured = true)
        {
            // V18 counts Wh; V12 and EA count watt-seconds.
            long counter = (long)(kwh * (device is DeviceV18 ? 1000 : 3600000));
            int[] words = new int[70];
            words[2] = (int)(counter >> 16);
            words[3] = (int)(counter & 0xFFFF);
            if (device is DeviceV18)
            {
                DatabaseDeviceV18 db = (DatabaseDeviceV18)device.DbDevice;
                if (measured) db.tableMeasuremnets.AddRecord(new RecordMeasurementsV18(time, Values(90, 1, 0)));
                ((TableEnergiesV18)db.tableEnergies).AddRecord(new RecordEnergiesV18(time, words, 0, 0, 0));
            }
            else if (device is DeviceV12)
            {
                DatabaseDeviceV12 db = (DatabaseDeviceV12)device.DbDevice;
                if (measured) db.tableMeasuremnets.AddRecord(new RecordMeasurementsV12(time, Values(60, 1, 0)));
                ((TableEnergiesV12)db.tableEnergies).AddRecord(new RecordEnergiesV12(time, words, 0, 0, 75, 0));
            }
            else
            {
                // Voltage ratio 1.0 (in tenths) and current ratio 1.
                DatabaseDeviceEA db = (DatabaseDeviceEA)device.DbDevice;
                if (measured) db.tableMeasuremnets.AddRecord(new RecordMeasurementsEA(time, Values(49, 10, 1)));
                ((TableEnergiesEA)db.tableEnergies).AddRecord(new RecordEnergiesEA(time, words));
            }
        }

        /// <summary>
        /// Adds readings on the next month's first two days to an EA device's stored day and gives
        /// the day report's rows: the day's slots and the one slot that crosses midnight.
        /// </summary>
        private static IEnumerable<double> StoreNextMonth(IDevice device)
        {
            Store(device, Day.AddHours(24.5), Kwh.Last() + 1);
            Store(device, Day.AddHours(25.5), Kwh.Last() + 3);
            Store(device, Day.AddHours(49), Kwh.Last() + 8);
            return Kwh.Skip(1).Zip(Kwh, (last, first) => last - first).Concat(new double[] { 1 });
        }

        private static int[] Values(int count, int first, int second)
        {
            int[] values = new int[count];
            values[0] = first;
            values[1] = second;
            return values;
        }

        /// <summary>
        /// The compensation report selection of the type's statistics window, filling a grid like
        /// the window's and, for EA, the window's energy data.
        /// </summary>
        private static Form Selection(IDevice device, DataGridView grid, EnergyDataEA data)
        {
            Func<Dictionary<string, float>> d = () => new Dictionary<string, float>();
            if (device is DeviceV18)
                return new FormStatisticsV18ReportSelection1((DeviceV18)device, new Label(), grid, d(), d(), d(), d(), d());
            if (device is DeviceV12)
                return new FormStatisticsV12ReportSelection1((DeviceV12)device, new Label(), grid, d(), d(), d(), d(), d());
            return new FormStatisticsEAReportSelection1((DeviceEA)device, new Label(), grid, data, d(), d(), d(), d(), d(), d(), d(), d(), d(), d());
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Call(object owner, string method)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// The single-period report for the stored day ("Day" radio button) or its month.
        /// </summary>
        private static void ChooseDay(Form form, string radio, bool withDay)
        {
            Field<RadioButton>(form, radio).Checked = true;
            ComboBox years = Field<ComboBox>(form, "comboBoxYears");
            years.SelectedIndex = years.Items.IndexOf(Day.Year);
            Field<ComboBox>(form, "comboBoxMonths").SelectedIndex = Day.Month - 1;
            if (withDay)
            {
                Field<ComboBox>(form, "comboBoxDays").SelectedIndex = Day.Day - 1;
                Field<NumericUpDown>(form, "numericUpDownInterval").Value = 60;
            }
        }

        /// <summary>
        /// The date-range report (T1, 06:00-17:00, the default) for the stored day.
        /// </summary>
        private static void ChooseDates(Form form)
        {
            Field<ComboBox>(form, "comboBoxReports").SelectedIndex = 1;
            Field<DateTimePicker>(form, "dateTimePickerStartDate").Value = Day;
            Field<DateTimePicker>(form, "dateTimePickerEndDate").Value = Day;
        }

        private static DataGridView Grid()
        {
            return new DataGridView { ColumnCount = 7, AllowUserToAddRows = false };
        }

        /// <summary>
        /// The EA statistics window of a device, as the device list's Statistics item opens it.
        /// </summary>
        private FormStatisticsEA_2 Window(IDevice device)
        {
            int id = device.Info.rdd0.Id;
            return new FormStatisticsEA_2(master.tableDevicesDetails0.GetRecord(id), master.tableDevicesDetails1.GetRecord(id), 0);
        }

        /// <summary>
        /// As linkLabelCreateReport5_LinkClicked opens the cost selection, then Create: single
        /// tariff, a price of 50 (hundredths) per kWh, the whole stored day; the price boxes named
        /// in emptied are left empty.
        /// </summary>
        private static void CreateCost(FormStatisticsEA_2 window, params string[] emptied)
        {
            FormStatisticsEAReportSelection5 selection = new FormStatisticsEAReportSelection5(Field<DeviceEA>(window, "_deviceEA"), Field<WrapperEnergy>(window, "_wrapperEnergy"), window);
            Field<DateTimePicker>(selection, "dateTimePickerStartDate").Value = Day;
            Field<DateTimePicker>(selection, "dateTimePickerEndDate").Value = Day.AddDays(1);
            Field<TextBox>(selection, "textBox1Time").Text = "50";
            foreach (string box in emptied)
                Field<TextBox>(selection, box).Text = "";
            try
            {
                Call(selection, "buttonCreate_Click");
            }
            finally
            {
                SettingFile.Delete(); // the selection keeps its prices in the setting file
            }
        }

        [Theory]
        [InlineData("V18")]
        [InlineData("V12")]
        [InlineData("EA")]
        public void CompensationForAPeriodIsItsLastCounterLessItsFirst(string type)
        {
            IDevice device = StoreDay(type);
            DataGridView grid = Grid();
            Form form = Selection(device, grid, new EnergyDataEA());
            // V18 and V12: the day in T1; EA: its month, one row per day.
            if (type == "EA")
                ChooseDay(form, "radioButtonByMonth", false);
            else
                ChooseDates(form);

            Call(form, "buttonCreate_Click");

            Assert.Equal(Kwh.Last() - Kwh.First(), double.Parse(grid.Rows[0].Cells[1].Value.ToString()));
        }

        [Theory]
        [InlineData("V18")]
        [InlineData("V12")]
        [InlineData("EA")]
        public void DayReportGivesOneRowFromEachReadingToTheNextAndEnds(string type)
        {
            IDevice device = StoreDay(type);
            DataGridView grid = Grid();
            EnergyDataEA data = new EnergyDataEA();
            Form form = Selection(device, grid, data);
            // An hour's interval: the readings half an hour and four hours apart give one row each.
            ChooseDay(form, type == "EA" ? "radioButtonByDay" : "radioButtonForDay", true);

            Call(form, "buttonCreate_Click");

            IEnumerable<double> active = type == "EA" ? data.dataConsumedImportActive.Values.Select(v => (double)v)
                : grid.Rows.Cast<DataGridViewRow>().Select(row => Convert.ToDouble(row.Cells[1].Value));
            Assert.Equal(Kwh.Skip(1).Zip(Kwh, (last, first) => last - first), active);
        }

        [Fact]
        public void EADayReportOfAMonthsLastDayEndsWithTheSlotIntoTheNextMonth()
        {
            IDevice device = StoreDay("EA");
            IEnumerable<double> slots = StoreNextMonth(device);
            EnergyDataEA data = new EnergyDataEA();
            Form form = Selection(device, Grid(), data);
            ChooseDay(form, "radioButtonByDay", true);

            Call(form, "buttonCreate_Click");

            Assert.Equal(slots, data.dataConsumedImportActive.Values.Select(v => (double)v));
        }

        [Theory]
        [InlineData("V18")]
        [InlineData("V12")]
        public void DateReportSkipsADayWhoseEnergyRowsHaveNoMeasurementRows(string type)
        {
            IDevice device = StoreDay(type);
            // The day before holds energy rows only.
            Store(device, Day.AddDays(-1).AddHours(7), 0, false);
            Store(device, Day.AddDays(-1).AddHours(16), 1, false);
            DataGridView grid = Grid();
            Form form = Selection(device, grid, null);
            ChooseDates(form);
            Field<DateTimePicker>(form, "dateTimePickerStartDate").Value = Day.AddDays(-1);

            Call(form, "buttonCreate_Click");

            // The stored day's row and the total row.
            Assert.Equal(new[] { Kwh.Last() - Kwh.First(), Kwh.Last() - Kwh.First() },
                grid.Rows.Cast<DataGridViewRow>().Select(row => double.Parse(row.Cells[1].Value.ToString())));
        }

        [Theory]
        [InlineData("V18")]
        [InlineData("V12")]
        [InlineData("EA")]
        public void ThreeTariffReportOfOneDayGivesThatDaysT1(string type)
        {
            IDevice device = StoreDay(type);
            DataGridView grid = Grid();
            Form form = Selection(device, grid, new EnergyDataEA());
            Field<ComboBox>(form, "comboBoxReports").SelectedIndex = 2;
            Field<DateTimePicker>(form, "dateTimePicker3TStart").Value = Day;
            Field<DateTimePicker>(form, "dateTimePicker3TEnd").Value = Day;

            Call(form, "buttonCreate_Click");

            // The readings from 06:00 to 16:00 all fall in T1 (06:00-17:00).
            Assert.Equal(Kwh.Last() - Kwh.First(), double.Parse(grid.Rows[0].Cells[1].Value.ToString()));
        }

        [Fact]
        public void EADateReportAfterADayReportIsNoLongerADayReport()
        {
            IDevice device = StoreDay("EA");
            DataGridView grid = Grid();
            EnergyDataEA data = new EnergyDataEA();
            Form form = Selection(device, grid, data);
            ChooseDay(form, "radioButtonByDay", true);
            Call(form, "buttonCreate_Click");
            Assert.True(data.dailyReport);

            ChooseDates(form);
            Call(form, "buttonCreate_Click");

            // FormStatisticsEA_2 shows the grid's data only when dailyReport is false.
            Assert.False(data.dailyReport);
            Assert.Equal(Kwh.Last() - Kwh.First(), (double)grid.Rows[0].Cells[1].Value);
        }

        [Fact]
        public void EAWindowPagesTheDayReportToTheNextDay()
        {
            IDevice device = StoreDay("EA");
            IEnumerable<double> slots = StoreNextMonth(device);
            FormStatisticsEA_2 window = Window(device);
            // As a day report of the day before leaves it, with an hour's interval.
            EnergyDataEA data = Field<EnergyDataEA>(window, "_energyData");
            data.dailyReport = true;
            data.selectedDay = Day.AddDays(-1);
            data.interval = 60;

            Call(window, "buttonEnergyNext_Click");

            Assert.Equal(slots, data.dataConsumedImportActive.Values.Select(v => (double)v));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EADayReportEndsAtMidnightWhenTheReadingAfterItHasNoMeasurement(bool paged)
        {
            IDevice device = StoreDay("EA");
            // The next day: a reading just after midnight without its measurement row, then
            // readings at the stored day's first two hours.
            Store(device, Day.AddHours(24.5), Kwh.Last() + 1, false);
            Store(device, Day.AddHours(24 + Hours[0]), Kwh.Last() + 3);
            Store(device, Day.AddHours(24 + Hours[1]), Kwh.Last() + 5);
            EnergyDataEA data = new EnergyDataEA();
            if (paged)
            {
                // As linkLabelCreateReport1 leaves the window after a day report of the day before.
                FormStatisticsEA_2 window = Window(device);
                data = Field<EnergyDataEA>(window, "_energyData");
                data.dailyReport = true;
                data.selectedDay = Day.AddDays(-1);
                data.interval = 60;
                Call(window, "buttonEnergyNext_Click");
            }
            else
            {
                Form form = Selection(device, Grid(), data);
                ChooseDay(form, "radioButtonByDay", true);
                Call(form, "buttonCreate_Click");
            }

            Assert.Equal(Kwh.Skip(1).Zip(Kwh, (last, first) => last - first), data.dataConsumedImportActive.Values.Select(v => (double)v));
        }

        [Fact]
        public void EACostIsTheEnergyOfThePeriodTimesThePrice()
        {
            FormStatisticsEA_2 window = Window(StoreDay("EA"));
            CreateCost(window);
            Field<RadioButton>(window, "radioButtonImport").Checked = true;

            DataGridViewRow total = Field<DataGridView>(window, "dataGridViewCost2").Rows[0];
            double energy = Kwh.Last() - Kwh.First();
            Assert.Equal(energy, (double)total.Cells[1].Value);
            Assert.Equal(Math.Round(energy * 50 * 0.01, 2), (double)total.Cells[2].Value);
        }

        [Fact]
        public void EACostOfTheSingleTariffIsCreatedWithTheThreePeriodPricesLeftEmpty()
        {
            FormStatisticsEA_2 window = Window(StoreDay("EA"));

            CreateCost(window, "textBoxDay", "textBoxPuant", "textBoxNight");

            // The window's cost views are enabled once the selection is done.
            Assert.True(Field<RadioButton>(window, "radioButtonImport").Enabled);
        }

        [Fact]
        public void V18StepsReportShowsEighteenStepsOfThePolledReadings()
        {
            DeviceStandIn standIn = Start("V18");
            int id = Add("V18", standIn.Port).Info.rdd0.Id;
            // Factor 4; 18 steps; step 7's distances (steps 1 block, 4 words a step after word 1);
            // the steps 3 block starts 90, 3.
            standIn.Set("0x1000 4", "0x3007 18", "0x3019 250 240 490", "0x3400 90 3");
            Poll(id);
            DataGridView grid = Grid();
            FormStatisticsV18ReportSelection4 form = new FormStatisticsV18ReportSelection4(new DeviceV18(id), new WrapperDateTime(), grid);
            Field<DateTimePicker>(form, "dateTimePickerSStartDate").Value = DateTime.Now.AddHours(-1);
            Field<DateTimePicker>(form, "dateTimePickerSEndDate").Value = DateTime.Now.AddHours(1);

            Call(form, "buttonCreate_Click");

            Assert.Equal(Enumerable.Range(1, 18).Select(n => n.ToString()), grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value));
            Assert.Equal(new object[] { 250 * 4 * 0.1 + "m", 240 * 4 * 0.1 + "m", 490 * 4 * 0.1 + "m" },
                Enumerable.Range(2, 3).Select(c => grid.Rows[6].Cells[c].Value));
            Assert.Equal((90 / 60f).ToString("F") + " seconds", grid.Rows[0].Cells[5].Value);
            Assert.Equal("3", grid.Rows[0].Cells[6].Value);
        }

        [Fact]
        public void V18StepsReportOfTheLastRecordShowsTheLatestOfThePolledReadings()
        {
            DeviceStandIn standIn = Start("V18");
            int id = Add("V18", standIn.Port).Info.rdd0.Id;
            // Two polls with step 7's distances changed between them.
            standIn.Set("0x1000 4", "0x3007 18", "0x3019 250 240 490");
            Poll(id);
            Thread.Sleep(1000); // one measurement per second
            standIn.Set("0x3019 300 240 540");
            Poll(id);
            DataGridView grid = Grid();
            FormStatisticsV18ReportSelection4 form = new FormStatisticsV18ReportSelection4(new DeviceV18(id), new WrapperDateTime(), grid);
            Field<DateTimePicker>(form, "dateTimePickerSStartDate").Value = DateTime.Now.AddHours(-1);
            Field<DateTimePicker>(form, "dateTimePickerSEndDate").Value = DateTime.Now.AddHours(1);
            Field<RadioButton>(form, "radioButtonSLastRecord").Checked = true;

            Call(form, "buttonCreate_Click");

            Assert.Equal(18, grid.Rows.Count);
            Assert.Equal(new object[] { 300 * 4 * 0.1 + "m", 240 * 4 * 0.1 + "m", 540 * 4 * 0.1 + "m" },
                Enumerable.Range(2, 3).Select(c => grid.Rows[6].Cells[c].Value));
        }

        [Fact]
        public void V18AlarmDetailsShowTheValuesOfTheAlarmsKind()
        {
            int id = Add("V18", Start("V18").Port).Info.rdd0.Id;
            DatabaseDeviceV18 db = (DatabaseDeviceV18)new DeviceV18(id).DbDevice;
            DateTime time = Day.AddHours(12);
            int[] measured = Values(90, 1, 0);
            measured[2] = 2300; measured[3] = 2310; measured[4] = 2320;
            db.tableMeasuremnets.AddRecord(new RecordMeasurementsV18(time, measured));
            // Inductive limit 8 %, over- and under-voltage limits 250 V and 200 V.
            int[] parameters = new int[34];
            parameters[3] = 8; parameters[14] = 250; parameters[15] = 200;
            db.tableParameters.AddRecord(new RecordParametersV18(time, parameters));
            // Over the week before: active 3000 (1000 a phase), inductive 350 (50, 100, 200 a phase).
            int[] words = new int[40];
            words[2 * 1 + 1] = 3000; words[2 * 2 + 1] = 350;
            words[2 * 5 + 1] = words[2 * 6 + 1] = words[2 * 7 + 1] = 1000;
            words[2 * 8 + 1] = 50; words[2 * 9 + 1] = 100; words[2 * 10 + 1] = 200;
            ((TableEnergiesV18)db.tableEnergies).AddRecord(new RecordEnergiesV18(time.AddDays(-7).AddHours(-1), new int[40], 0, 0, 0));
            ((TableEnergiesV18)db.tableEnergies).AddRecord(new RecordEnergiesV18(time, words, 0, 0, 0));
            FormStatisticsV18_2 window = new FormStatisticsV18_2(master.tableDevicesDetails0.GetRecord(id), master.tableDevicesDetails1.GetRecord(id), 0);
            OperationsFormStatisticsV18AlarmDataGridViews alarms = Field<OperationsFormStatisticsV18AlarmDataGridViews>(window, "_operationAlarmDGV");
            Func<IEnumerable<object>> details = () => window.dataGridViewAlarmDetails.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value);
            window.radioButtonPhaseAlarms.Checked = true;

            // Phase under-voltage (kind 1): the phase voltages and the under-voltage limit.
            alarms.FillDataGridViewPhaseAlarmDetails(time.ToString(), "1", "1");
            Assert.Equal(new object[] { Convert.ToString(2300 * 0.1) + "V", Convert.ToString(2310 * 0.1) + "V", Convert.ToString(2320 * 0.1) + "V", "200V" }, details());

            // Phase and total under-compensation (kind 4 of each): the week's inductive ratios and
            // the inductive limit.
            object[] ratios = new[] { 5f, 10f, 20f, 350f / 3000f * 100f }.Select(r => (object)("+" + r.ToString("0.0") + "%")).Concat(new object[] { "+8" }).ToArray();
            alarms.FillDataGridViewPhaseAlarmDetails(time.ToString(), "1", "4");
            Assert.Equal(ratios, details());
            alarms.FillDataGridViewGlobalAlarmDetails(time.ToString(), "4");
            Assert.Equal(ratios, details());
        }

        [Fact]
        public void V12AlarmDetailsShowTheValuesOfTheAlarmsKind()
        {
            int id = Add("V12", Start("V12").Port).Info.rdd0.Id;
            DatabaseDeviceV12 db = (DatabaseDeviceV12)new DeviceV12(id).DbDevice;
            DateTime time = Day.AddHours(12);
            int[] measured = Values(60, 1, 0);
            measured[2] = 2300; measured[3] = 2310; measured[4] = 2320; measured[16] = 45;
            db.tableMeasuremnets.AddRecord(new RecordMeasurementsV12(time, measured));
            // Over- and under-voltage limits 250 V and 200 V (in tenths), temperature limit 40 C.
            int[] parameters = new int[43];
            parameters[10] = 2500; parameters[11] = 2000; parameters[12] = 40;
            db.tableParameters.AddRecord(new RecordParametersV12(time, parameters));
            FormStatisticsV12_2 window = new FormStatisticsV12_2(master.tableDevicesDetails0.GetRecord(id), master.tableDevicesDetails1.GetRecord(id), 0);
            OperationsFormStatisticsV12AlarmDataGridViews alarms = Field<OperationsFormStatisticsV12AlarmDataGridViews>(window, "_operationAlarmDGV");
            Func<IEnumerable<object>> details = () => window.dataGridViewAlarmDetails.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value);
            window.radioButtonPhaseAlarms.Checked = true;

            // Phase over-voltage (kind 0): the phase voltages and the over-voltage limit.
            alarms.FillDataGridViewPhaseAlarmDetails(time.ToString(), "1", "0");
            Assert.Equal(new object[] { 2300 * 0.1 + "V", 2310 * 0.1 + "V", 2320 * 0.1 + "V", 2500 * 0.1 + "V" }, details());

            // Device-wide overheat (kind 7): the temperature and its limit.
            alarms.FillDataGridViewGlobalAlarmDetails(time.ToString(), "7");
            Assert.Equal(new object[] { "45\u00b0C", "40\u00b0C" }, details());
        }
    }
}
