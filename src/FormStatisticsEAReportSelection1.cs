/*
 * Builds energy reports for one device from a dialog and writes them into objects the caller
 * passes in: a title label, a grid, an energy-data holder and ten keyed series. Each figure comes
 * from a pair of energy-counter records. A counter is multiplied by the voltage and current of the
 * measurement taken at the same moment, and the later product minus the earlier one gives the
 * amount for a period. buttonCreate_Click clears the grid, the energy data and the series, checks
 * the selection, runs one Fill method and closes the form. Every Fill method selects a year's
 * database file through SetDatabase before reading the energy and measurement tables of the
 * device.
 */
namespace Norvavan.Tracking
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The form keeps no report of its own. Everything the Fill methods produce is written into the
    /// label, grid, energy-data object and dictionaries handed to the constructor, so the result
    /// needs no return value. The only objects the form builds itself are the controls created in
    /// InitializeComponent.
    /// </summary>
    internal class FormStatisticsEAReportSelection1 : Form
    {
        /// <summary>
        /// Supplies two things to every report. Info.rdd0.Id is the record id used to look up the
        /// device's database files. DbDevice is cast to DatabaseDeviceEA to reach the energy,
        /// second energy and measurement tables.
        /// </summary>
        private DeviceEA _deviceEA;
        /// <summary>
        /// Belongs to the caller. Each report method except the day helpers overwrites its Text
        /// with a localized title, after replacing placeholders such as [Year], [Month], [Day],
        /// [Date1] or [Time1] with the chosen values.
        /// </summary>
        private Label labelReportInfo1;
        /// <summary>
        /// The caller's grid. Every row added here is built with CreateCells and then filled by
        /// index. Cell 0 holds the period text. Cells 1 to 6 hold import active, inductive and
        /// capacitive, then export active, inductive and capacitive, each divided by 3,600,000 and
        /// rounded to two places.
        /// </summary>
        private DataGridView dataGridViewCompensation;
        /// <summary>
        /// The caller's daily-report holder. Only FillForDay and its helpers write series into it.
        /// Every other report only sets dailyReport to false, leaving the series as
        /// buttonCreate_Click cleared them.
        /// </summary>
        private EnergyDataEA _energyData;
        /// <summary>
        /// InitializeComponent never assigns this field, so Dispose finds it null and goes straight
        /// to base.Dispose.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBox1;
        private Label labelReportType;
        private ComboBox comboBoxReports;
        private Panel panelContent1;
        /// <summary>
        /// These four radio buttons choose the daily time window of the private-period report. For
        /// T1, T2 and T3, buttonCreate_Click writes fixed hours into the time pickers. Other leaves
        /// the pickers as the user set them.
        /// </summary>
        private RadioButton radioButtonOther;
        private RadioButton radioButtonT3;
        private RadioButton radioButtonT2;
        private RadioButton radioButtonT1;
        private Label label1;
        private Label labelTariff;
        private Label labelPrivateSplit;
        /// <summary>
        /// The start and end date pickers bound the private-period report by date. The start and
        /// end time pickers give its daily window; they are read by FillForDates and also written
        /// by the tariff presets.
        /// </summary>
        private DateTimePicker dateTimePickerStartDate;
        private Label labelPrivateDateRange;
        private DateTimePicker dateTimePickerEndDate;
        private DateTimePicker dateTimePickerStartTime;
        private DateTimePicker dateTimePickerEndTime;
        private Label labelEnergyReportSelectionInfo1;
        private Panel panelContent2;
        private Label labelEnergyReportSelectionInfo2;
        /// <summary>
        /// dateTimePicker3TStart and dateTimePicker3TEnd bound the three-tariff report.
        /// FillFor3Times uses only their year, month and day, because the zone hours are fixed in
        /// code.
        /// </summary>
        private DateTimePicker dateTimePicker3TEnd;
        private Label labelSplit;
        private Label labelDateRange;
        private DateTimePicker dateTimePicker3TStart;
        /// <summary>
        /// panelContent0, panelContent1 and panelContent2 hold the controls of report types 0, 1
        /// and 2. Only one of them is visible at a time.
        /// </summary>
        private Panel panelContent0;
        private RadioButton radioButtonByYears;
        private ComboBox comboBoxDays;
        private RadioButton radioButtonByYear;
        private ComboBox comboBoxYears;
        private RadioButton radioButtonByMonth;
        private ComboBox comboBoxMonths;
        private RadioButton radioButtonByDay;
        private Label labelEnergyReportSelectionInfo0;
        private Button buttonCreate;
        /// <summary>
        /// The ten dictionaries belong to the caller. They are keyed by the same period text
        /// written into grid cell 0, so a row and its series entries share one key. Dictionary.Add
        /// throws on a repeated key, so each period text must be unique within one report. The Rate
        /// dictionaries hold percentages of the active amount; the others hold amounts divided by
        /// 3,600,000.
        /// </summary>
        private Dictionary<string, float> dataImportInductiveRate;
        private Dictionary<string, float> dataImportCapacitiveRate;
        private Dictionary<string, float> dataImportActive;
        private Dictionary<string, float> dataImportInductive;
        private Dictionary<string, float> dataImportCapacitive;
        private Dictionary<string, float> dataExportInductiveRate;
        private Dictionary<string, float> dataExportCapacitiveRate;
        private Dictionary<string, float> dataExportActive;
        private Dictionary<string, float> dataExportInductive;
        private Dictionary<string, float> dataExportCapacitive;
        /// <summary>
        /// labelInterval, labelmm and numericUpDownInterval form the interval group that only the
        /// day report shows. numericUpDownInterval gives FillForDay its step length in minutes.
        /// </summary>
        private Label labelInterval;
        private Label labelmm;
        private NumericUpDown numericUpDownInterval;

        /// <summary>
        /// The label, grid, energy data and the ten collections belong to the caller
        /// (FormStatisticsEA_2) and are filled in place.
        /// </summary>
        public FormStatisticsEAReportSelection1(DeviceEA deviceEA, Label labelReportInfo1, DataGridView dataGridViewCompensation, EnergyDataEA energyData,
            Dictionary<string, float> importInductiveRate, Dictionary<string, float> importCapacitiveRate, Dictionary<string, float> importActive, Dictionary<string, float> importInductive, Dictionary<string, float> importCapacitive,
            Dictionary<string, float> exportInductiveRate, Dictionary<string, float> exportCapacitiveRate, Dictionary<string, float> exportActive, Dictionary<string, float> exportInductive, Dictionary<string, float> exportCapacitive)
        {
            // InitializeComponent runs first because SetText and Init write to controls it
            // creates. The label and grid assigned next are not created by it; they come only from
            // the caller.
            this.InitializeComponent();
            this._deviceEA = deviceEA;
            this.labelReportInfo1 = labelReportInfo1;
            this.dataGridViewCompensation = dataGridViewCompensation;
            this._energyData = energyData;
            this.dataImportInductiveRate = importInductiveRate;
            this.dataImportCapacitiveRate = importCapacitiveRate;
            this.dataImportActive = importActive;
            this.dataImportInductive = importInductive;
            this.dataImportCapacitive = importCapacitive;
            this.dataExportInductiveRate = exportInductiveRate;
            this.dataExportCapacitiveRate = exportCapacitiveRate;
            this.dataExportActive = exportActive;
            this.dataExportInductive = exportInductive;
            this.dataExportCapacitive = exportCapacitive;
            // SetText must come before Init. It clears comboBoxReports and refills it with three
            // localized entries, and Init then selects index 0 of that list. The order of those
            // entries fixes what indexes 0, 1 and 2 mean in comboBoxReports_SelectedIndexChanged
            // and buttonCreate_Click.
            this.SetText();
            this.Init();
        }

        /// <summary>
        /// Sets the starting state through the controls' own change events. Selecting report 0
        /// shows panelContent0, checking radioButtonByYears hides the year, month, day and interval
        /// controls, and checking radioButtonT1 hides the custom time pickers. FillComboBoxes runs
        /// before the radio buttons are checked, so the year list is ready when the user switches
        /// to a single-year report.
        /// </summary>
        private void Init()
        {
            this.comboBoxReports.SelectedIndex = 0;
            this.FillComboBoxes();
            this.radioButtonByYears.Checked = true;
            this.radioButtonT1.Checked = true;
        }

        /// <summary>
        /// Lists one year for each database file record of the device, in the order GetRecords
        /// returns them. Month names are added only when that list is not null. Without a list,
        /// both combos stay empty and the year, month and day reports stop at the "year not
        /// selected" message. Day entries are added later, by FillComboBoxDay.
        /// </summary>
        private void FillComboBoxes()
        {
            this.comboBoxYears.Items.Clear();
            this.comboBoxMonths.Items.Clear();
            this.comboBoxDays.Items.Clear();
            // This is the same GetRecords lookup that FillForYears walks, so the years offered
            // here are the years the all-years report covers.
            List<RecordDeviceDatabaseFile> list = (DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecords(this._deviceEA.Info.rdd0.Id));
            if (list != null)
            {
                foreach (RecordDeviceDatabaseFile file in list)
                {
                    this.comboBoxYears.Items.Add(file.Year);
                }
                // Month names are added in calendar order, so SelectedIndex + 1 is the month
                // number used by FillForMonth, FillForDay, FillComboBoxDay and GetMonth. For
                // example, index 2 is month 3.
                this.comboBoxMonths.Items.AddRange(new object[]
                {
                    Language.getInstance().GetString("InformationStringJanuary"),
                    Language.getInstance().GetString("InformationStringFebruary"),
                    Language.getInstance().GetString("InformationStringMarch"),
                    Language.getInstance().GetString("InformationStringApril"),
                    Language.getInstance().GetString("InformationStringMay"),
                    Language.getInstance().GetString("InformationStringJune"),
                    Language.getInstance().GetString("InformationStringJuly"),
                    Language.getInstance().GetString("InformationStringAugust"),
                    Language.getInstance().GetString("InformationStringSeptember"),
                    Language.getInstance().GetString("InformationStringOctober"),
                    Language.getInstance().GetString("InformationStringNovember"),
                    Language.getInstance().GetString("InformationStringDecember")
                });
            }
        }

        /// <summary>
        /// The three panels share one location and size in the group box, so each valid index makes
        /// exactly one of them visible. An index outside 0 to 2, such as -1 while nothing is
        /// selected, changes nothing.
        /// </summary>
        private void comboBoxReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxReports.SelectedIndex == 2)
            {
                this.panelContent0.Visible = false;
                this.panelContent1.Visible = false;
                this.panelContent2.Visible = true;
            }
            else if (this.comboBoxReports.SelectedIndex == 1)
            {
                this.panelContent0.Visible = false;
                this.panelContent1.Visible = true;
                this.panelContent2.Visible = false;
            }
            else if (this.comboBoxReports.SelectedIndex == 0)
            {
                this.panelContent0.Visible = true;
                this.panelContent1.Visible = false;
                this.panelContent2.Visible = false;
            }
        }

        /// <summary>
        /// Unlike the three handlers that follow, this one does not test Checked. It hides the
        /// year, month and day combos and the interval controls whenever this button's state
        /// changes, in either direction.
        /// </summary>
        private void radioButtonForYears_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBoxYears.Visible = false;
            this.comboBoxMonths.Visible = false;
            this.comboBoxDays.Visible = false;
            this.labelInterval.Visible = false;
            this.numericUpDownInterval.Visible = false;
            this.labelmm.Visible = false;
        }

        /// <summary>
        /// Shows only the year combo, since a single-year report needs neither month nor day nor
        /// interval.
        /// </summary>
        private void radioButtonForYear_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonByYear.Checked == true)
            {
                this.comboBoxYears.Visible = true;
                this.comboBoxMonths.Visible = false;
                this.comboBoxDays.Visible = false;
                this.labelInterval.Visible = false;
                this.numericUpDownInterval.Visible = false;
                this.labelmm.Visible = false;
            }
        }

        /// <summary>
        /// A month report needs a year and a month. The day combo and the interval group stay
        /// hidden.
        /// </summary>
        private void radioButtonForMonth_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonByMonth.Checked == true)
            {
                this.comboBoxYears.Visible = true;
                this.comboBoxMonths.Visible = true;
                this.comboBoxDays.Visible = false;
                this.labelInterval.Visible = false;
                this.numericUpDownInterval.Visible = false;
                this.labelmm.Visible = false;
            }
        }

        /// <summary>
        /// The day report is the only choice that shows the day combo and the interval group,
        /// because FillForDay is the only method that reads numericUpDownInterval.
        /// </summary>
        private void radioButtonForDay_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonByDay.Checked == true)
            {
                this.comboBoxYears.Visible = true;
                this.comboBoxMonths.Visible = true;
                this.comboBoxDays.Visible = true;
                this.labelInterval.Visible = true;
                this.numericUpDownInterval.Visible = true;
                this.labelmm.Visible = true;
            }
        }

        /// <summary>
        /// Clears all outputs before checking the selection. A rejected selection therefore leaves
        /// the caller's grid, energy data and series empty while the dialog stays open for another
        /// try. A valid selection runs exactly one Fill method and then closes the form. Report 0
        /// dispatches on the checked radio button; reports 1 and 2 dispatch on the combo index
        /// alone.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            this.dataGridViewCompensation.Rows.Clear();
            this._energyData.Clear();
            this.dataImportInductiveRate.Clear();
            this.dataImportCapacitiveRate.Clear();
            this.dataImportActive.Clear();
            this.dataImportInductive.Clear();
            this.dataImportCapacitive.Clear();
            this.dataExportInductiveRate.Clear();
            this.dataExportCapacitiveRate.Clear();
            this.dataExportActive.Clear();
            this.dataExportInductive.Clear();
            this.dataExportCapacitive.Clear();
            // The all-years choice needs no further input, because FillForYears walks every
            // database file of the device.
            if ((this.comboBoxReports.SelectedIndex == 0) && this.radioButtonByYears.Checked == true)
            {
                this.FillForYears();
            }
            else if ((this.comboBoxReports.SelectedIndex == 0) && this.radioButtonByYear.Checked == true)
            {
                // SelectedItem stays null until the user picks a year. FillForYear passes it to
                // int.Parse, so it must be set before the call.
                if (this.comboBoxYears.SelectedItem == null)
                {
                     MessageBox.Show(Language.getInstance().GetString("InformationStringSelectionYearNotSelect"), Language.getInstance().GetString("InformationStringInformation"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                this.FillForYear();
            }
            else if ((this.comboBoxReports.SelectedIndex == 0) && this.radioButtonByMonth.Checked == true)
            {
                // The year is checked before the month. With neither chosen, only the year message
                // appears and the method returns at once.
                if (this.comboBoxYears.SelectedItem == null)
                {
                    MessageBox.Show(Language.getInstance().GetString("InformationStringSelectionYearNotSelect"), Language.getInstance().GetString("InformationStringInformation"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (this.comboBoxMonths.SelectedItem == null)
                {
                     MessageBox.Show(Language.getInstance().GetString("InformationStringSelectionMonthNotSelect"), Language.getInstance().GetString("InformationStringInformation"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                this.FillForMonth();
            }
            else if ((this.comboBoxReports.SelectedIndex == 0) && this.radioButtonByDay.Checked == true)
            {
                // The day report checks year, month and day in that order and shows one message
                // for the first one missing. comboBoxDays is refilled, and loses its selection,
                // whenever the year or month changes. A day chosen earlier must then be chosen
                // again.
                if (this.comboBoxYears.SelectedItem == null)
                {
                    MessageBox.Show(Language.getInstance().GetString("InformationStringSelectionYearNotSelect"), Language.getInstance().GetString("InformationStringInformation"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (this.comboBoxMonths.SelectedItem == null)
                {
                    MessageBox.Show(Language.getInstance().GetString("InformationStringSelectionMonthNotSelect"), Language.getInstance().GetString("InformationStringInformation"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (this.comboBoxDays.SelectedItem == null)
                {
                    MessageBox.Show(Language.getInstance().GetString("InformationStringSelectionDayNotSelect"), Language.getInstance().GetString("InformationStringInformation"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                this.FillForDay();
            }
            else if (this.comboBoxReports.SelectedIndex == 1)
            {
                // The end date gets two seconds of slack: the start is rejected only when it is
                // later than the end plus 2 seconds. With start 10.03 12:00:00 and end 10.03
                // 11:59:59, the end plus 2 seconds is 12:00:01, so the range is accepted. The
                // pickers carry a time of day as well as a date, which is why seconds matter here.
                if (this.dateTimePickerStartDate.Value > (this.dateTimePickerEndDate.Value.AddSeconds(2)))
                {
                    MessageBox.Show(Language.getInstance().GetString("InformationStringSelectionDateRange"), Language.getInstance().GetString("InformationStringInformation"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Only the free Other window is checked here, because the presets below overwrite
                // both time pickers anyway. A start equal to the end is rejected; for example,
                // 08:00 to 08:00 shows the time-range message.
                if ((this.radioButtonOther.Checked == true) && (this.dateTimePickerStartTime.Value >= this.dateTimePickerEndTime.Value))
                {
                    MessageBox.Show(Language.getInstance().GetString("InformationStringSelectionTimeRange"), Language.getInstance().GetString("InformationStringInformation"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The presets write into the time pickers rather than into locals, because
                // FillForDates reads both its daily window and the title's [Time1] and [Time2]
                // from those pickers. Today's date only carries the hours; FillForDates takes just
                // the hour and minute from each picker.
                DateTime now = DateTime.Now;
                if (this.radioButtonT1.Checked == true)
                {
                    this.dateTimePickerStartTime.Value = new DateTime(now.Year, now.Month, now.Day, 6, 0, 0);
                    this.dateTimePickerEndTime.Value = new DateTime(now.Year, now.Month, now.Day, 17, 0, 0);
                }
                else if (this.radioButtonT2.Checked == true)
                {
                    this.dateTimePickerStartTime.Value = new DateTime(now.Year, now.Month, now.Day, 17, 0, 0);
                    this.dateTimePickerEndTime.Value = new DateTime(now.Year, now.Month, now.Day, 22, 0, 0);
                }
                else if (this.radioButtonT3.Checked == true)
                {
                    // The T3 preset gives an end hour of 06, which is earlier than its start hour
                    // of 22. radioButtonT3 is created with Enabled set to false in
                    // InitializeComponent.
                    this.dateTimePickerStartTime.Value = new DateTime(now.Year, now.Month, now.Day, 22, 0, 0);
                    this.dateTimePickerEndTime.Value = new DateTime(now.Year, now.Month, now.Day, 6, 0, 0);
                }
                this.FillForDates();
            }
            else if (this.comboBoxReports.SelectedIndex == 2)
            {
                // Uses the same two-second slack as the private period, this time through
                // DateTime.Compare. A positive result means the start lies after the end plus 2
                // seconds.
                if (DateTime.Compare(this.dateTimePicker3TStart.Value, this.dateTimePicker3TEnd.Value.AddSeconds(2)) > 0)
                {
                    MessageBox.Show(Language.getInstance().GetString("InformationStringSelectionDateRange"), Language.getInstance().GetString("InformationStringInformation"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                this.FillFor3Times();
            }
            // Reached only when no check returned early, so the form closes only after a Fill
            // method has run.
            base.Close();
        }

        /// <summary>
        /// Builds one row per database file of the device, each spanning that year's first to last
        /// energy record. For each file it calls SetDatabase, asks for the year's first and last
        /// records, and skips the year if that lookup is null or a measurement at either end is
        /// missing. The series keys are the year number alone, such as 2021, so years must be
        /// distinct across files.
        /// </summary>
        private void FillForYears()
        {
            this._energyData.dailyReport = false;
            this.labelReportInfo1.Text = Language.getInstance().GetString("InformationStringEnergyReportForYears");
            List<RecordDeviceDatabaseFile> list = (DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecords(this._deviceEA.Info.rdd0.Id));
            if (list != null)
            {
                foreach (RecordDeviceDatabaseFile elementRdd in list)
                {
                    ((DatabaseDeviceEA)this._deviceEA.DbDevice).SetDatabase(elementRdd);
                    // The result is read as a pair: index 0 starts the period and index 1 ends it.
                    // A null result means the year adds no row.
                    RecordEnergiesEA[] recordEnergiesArray = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetFirstLastRecordsByYear(elementRdd.Year);
                    if (recordEnergiesArray != null)
                    {
                        // Each energy record is paired with the measurement looked up at exactly
                        // its time. The voltage and current of that measurement scale the record's
                        // counters.
                        RecordMeasurementsEA first = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(recordEnergiesArray[0].Time);
                        RecordMeasurementsEA last = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(recordEnergiesArray[1].Time);
                        // A missing measurement at either end drops the whole year, because
                        // without its voltage and current neither product can be formed.
                        if ((first != null) && (last != null))
                        {
                            double voltageFirst;
                            double currentFirst;
                            double voltageLast;
                            double currentLast;
                            double importActiveLast;
                            double importActiveFirst;
                            double importActive;
                            double importInductiveLast;
                            double importInductiveFirst;
                            double importInductive;
                            double importCapacitiveLast;
                            double importCapacitiveFirst;
                            double importCapacitive;
                            double exportActiveLast;
                            double exportActiveFirst;
                            double exportActive;
                            double exportInductiveLast;
                            double exportInductiveFirst;
                            double exportInductive;
                            double exportCapacitiveLast;
                            double exportCapacitiveFirst;
                            double exportCapacitive;
                            // Values32[0] is scaled by 0.1 and Values32[1] is used as it is. For
                            // example, a raw voltage of 2300 gives 230.0; with a current of 5, a
                            // counter of 100 becomes 100 × 230.0 × 5 = 115,000.
                            voltageFirst = first.Values32[0] * 0.1;
                            currentFirst = first.Values32[1];
                            voltageLast = last.Values32[0] * 0.1;
                            currentLast = last.Values32[1];
                            // Each quantity is the end product minus the start product, with each
                            // endpoint scaled by its own voltage and current. For example, start
                            // counter 100 at 230.0 and 5 gives 115,000, and end counter 200 at the
                            // same 230.0 and 5 gives 230,000. The period value is 115,000, and
                            // after dividing by 3,600,000 and rounding, the grid shows 0.03.
                            importActiveLast = (recordEnergiesArray[1].Values64[1] * voltageLast) * currentLast;
                            importActiveFirst = (recordEnergiesArray[0].Values64[1] * voltageFirst) * currentFirst;
                            importActive = importActiveLast - importActiveFirst;
                            importInductiveLast = (recordEnergiesArray[1].Values64[2] * voltageLast) * currentLast;
                            importInductiveFirst = (recordEnergiesArray[0].Values64[2] * voltageFirst) * currentFirst;
                            importInductive = importInductiveLast - importInductiveFirst;
                            importCapacitiveLast = (recordEnergiesArray[1].Values64[3] * voltageLast) * currentLast;
                            importCapacitiveFirst = (recordEnergiesArray[0].Values64[3] * voltageFirst) * currentFirst;
                            importCapacitive = importCapacitiveLast - importCapacitiveFirst;
                            // Export figures use counter indexes 20, 21 and 22 in the same way
                            // that import figures use 1, 2 and 3.
                            exportActiveLast = (recordEnergiesArray[1].Values64[20] * voltageLast) * currentLast;
                            exportActiveFirst = (recordEnergiesArray[0].Values64[20] * voltageFirst) * currentFirst;
                            exportActive = exportActiveLast - exportActiveFirst;
                            exportInductiveLast = (recordEnergiesArray[1].Values64[21] * voltageLast) * currentLast;
                            exportInductiveFirst = (recordEnergiesArray[0].Values64[21] * voltageFirst) * currentFirst;
                            exportInductive = exportInductiveLast - exportInductiveFirst;
                            exportCapacitiveLast = (recordEnergiesArray[1].Values64[22] * voltageLast) * currentLast;
                            exportCapacitiveFirst = (recordEnergiesArray[0].Values64[22] * voltageFirst) * currentFirst;
                            exportCapacitive = exportCapacitiveLast - exportCapacitiveFirst;
                            // Rates are percentages of the active amount, rounded to two places.
                            // They fall back to 0 when the active amount is exactly 0, instead of
                            // giving an infinite or NaN result. For example, inductive 150,000
                            // against active 1,000,000 gives 15.0.
                            double importInductiveRate = (importActive != 0.0) ? Math.Round((double) ((importInductive / importActive) * 100.0), 2) : 0.0;
                            double importCapacitiveRate = (importActive != 0.0) ? Math.Round((double) ((importCapacitive / importActive) * 100.0), 2) : 0.0;
                            double exportInductiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportInductive / exportActive) * 100.0), 2) : 0.0;
                            double exportCapacitiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportCapacitive / exportActive) * 100.0), 2) : 0.0;
                            // CreateCells builds the cells from the grid's own columns, so the row
                            // matches the grid layout before values are assigned by index.
                            DataGridViewRow rowTotal = new DataGridViewRow();
                            rowTotal.CreateCells(this.dataGridViewCompensation);
                            // Cell 0 shows the year, then the first-to-last date span on the next
                            // line, then a trailing line break; for example, 2021, then 04.01.2021
                            // - 30.12.2021. The dictionary keys use the bare year instead.
                            rowTotal.Cells[0].Value = elementRdd.Year.ToString() + "\n" + recordEnergiesArray[0].Time.ToString("dd.MM.yyyy") + " - " + recordEnergiesArray[1].Time.ToString("dd.MM.yyyy") + "\n";
                            rowTotal.Cells[1].Value = System.Math.Round(importActive / 3600000.0, 2);
                            rowTotal.Cells[2].Value = System.Math.Round(importInductive / 3600000.0, 2);
                            rowTotal.Cells[3].Value = System.Math.Round(importCapacitive / 3600000.0, 2);
                            rowTotal.Cells[4].Value = System.Math.Round(exportActive / 3600000.0, 2);
                            rowTotal.Cells[5].Value = System.Math.Round(exportInductive / 3600000.0, 2);
                            rowTotal.Cells[6].Value = System.Math.Round(exportCapacitive / 3600000.0, 2);
                            this.dataGridViewCompensation.Rows.Add(rowTotal);
                            // The series get the same rounded figures as the grid cells, narrowed
                            // to float. The rate series take the percentages already rounded
                            // above.
                            this.dataImportActive.Add(elementRdd.Year.ToString(), (float) System.Math.Round(importActive / 3600000.0, 2));
                            this.dataImportInductive.Add(elementRdd.Year.ToString(), (float) System.Math.Round(importInductive / 3600000.0, 2));
                            this.dataImportCapacitive.Add(elementRdd.Year.ToString(), (float) System.Math.Round(importCapacitive / 3600000.0, 2));
                            this.dataImportInductiveRate.Add(elementRdd.Year.ToString(), (float) importInductiveRate);
                            this.dataImportCapacitiveRate.Add(elementRdd.Year.ToString(), (float) importCapacitiveRate);
                            this.dataExportActive.Add(elementRdd.Year.ToString(), (float) System.Math.Round(exportActive / 3600000.0, 2));
                            this.dataExportInductive.Add(elementRdd.Year.ToString(), (float) System.Math.Round(exportInductive / 3600000.0, 2));
                            this.dataExportCapacitive.Add(elementRdd.Year.ToString(), (float) System.Math.Round(exportCapacitive / 3600000.0, 2));
                            this.dataExportInductiveRate.Add(elementRdd.Year.ToString(), (float) exportInductiveRate);
                            this.dataExportCapacitiveRate.Add(elementRdd.Year.ToString(), (float) exportCapacitiveRate);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds up to twelve month rows for the selected year, each from that month's first to
        /// last energy record. After each month it may add a gap row. The file record is fetched
        /// with the parsed year; if none exists, only the title changes. A month with no records,
        /// or with a missing measurement at either end, adds nothing.
        /// </summary>
        private void FillForYear()
        {
            this._energyData.dailyReport = false;
            // The title replaces the [Year] placeholder of the localized text with the selected
            // year.
            this.labelReportInfo1.Text = Language.getInstance().GetString("InformationStringEnergyReportForYear").Replace("[Year]", this.comboBoxYears.SelectedItem.ToString());
            RecordDeviceDatabaseFile file = (DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._deviceEA.Info.rdd0.Id, int.Parse(this.comboBoxYears.SelectedItem.ToString())));
            if (file != null)
            {
                ((DatabaseDeviceEA)this._deviceEA.DbDevice).SetDatabase(file);
                for (int i = 0; i < 12; i++)
                {
                    // i runs from 0 to 11, so i + 1 is the month number passed to
                    // GetFirstLastRecordsByMonth.
                    RecordEnergiesEA[] recordEnergiesArray = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetFirstLastRecordsByMonth(file.Year, i + 1);
                    if (recordEnergiesArray != null)
                    {
                        RecordMeasurementsEA first = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(recordEnergiesArray[0].Time);
                        RecordMeasurementsEA last = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(recordEnergiesArray[1].Time);
                        if ((first != null) && (last != null))
                        {
                            double voltageFirst;
                            double currentFirst;
                            double voltageLast;
                            double currentLast;
                            double importActiveLast;
                            double importActiveFirst;
                            double importActive;
                            double importInductiveLast;
                            double importInductiveFirst;
                            double importInductive;
                            double importCapacitiveLast;
                            double importCapacitiveFirst;
                            double importCapacitive;
                            double exportActiveLast;
                            double exportActiveFirst;
                            double exportActive;
                            double exportInductiveLast;
                            double exportInductiveFirst;
                            double exportInductive;
                            double exportCapacitiveLast;
                            double exportCapacitiveFirst;
                            double exportCapacitive;
                            // Scaling and differencing match FillForYears; only the period is one
                            // month. For example, end counter 300 at 231.0 and 4 gives 277,200,
                            // and start counter 250 at 229.0 and 4 gives 229,000. The difference
                            // of 48,200 is shown as 0.01.
                            voltageFirst = first.Values32[0] * 0.1;
                            currentFirst = first.Values32[1];
                            voltageLast = last.Values32[0] * 0.1;
                            currentLast = last.Values32[1];
                            importActiveLast = (recordEnergiesArray[1].Values64[1] * voltageLast) * currentLast;
                            importActiveFirst = (recordEnergiesArray[0].Values64[1] * voltageFirst) * currentFirst;
                            importActive = importActiveLast - importActiveFirst;
                            importInductiveLast = (recordEnergiesArray[1].Values64[2] * voltageLast) * currentLast;
                            importInductiveFirst = (recordEnergiesArray[0].Values64[2] * voltageFirst) * currentFirst;
                            importInductive = importInductiveLast - importInductiveFirst;
                            importCapacitiveLast = (recordEnergiesArray[1].Values64[3] * voltageLast) * currentLast;
                            importCapacitiveFirst = (recordEnergiesArray[0].Values64[3] * voltageFirst) * currentFirst;
                            importCapacitive = importCapacitiveLast - importCapacitiveFirst;
                            exportActiveLast = (recordEnergiesArray[1].Values64[20] * voltageLast) * currentLast;
                            exportActiveFirst = (recordEnergiesArray[0].Values64[20] * voltageFirst) * currentFirst;
                            exportActive = exportActiveLast - exportActiveFirst;
                            exportInductiveLast = (recordEnergiesArray[1].Values64[21] * voltageLast) * currentLast;
                            exportInductiveFirst = (recordEnergiesArray[0].Values64[21] * voltageFirst) * currentFirst;
                            exportInductive = exportInductiveLast - exportInductiveFirst;
                            exportCapacitiveLast = (recordEnergiesArray[1].Values64[22] * voltageLast) * currentLast;
                            exportCapacitiveFirst = (recordEnergiesArray[0].Values64[22] * voltageFirst) * currentFirst;
                            exportCapacitive = exportCapacitiveLast - exportCapacitiveFirst;
                            // For example, active 48,200 with capacitive 2,410 gives (2,410 /
                            // 48,200) × 100 = 5.0 for the capacitive rate.
                            double importInductiveRate = (importActive != 0.0) ? Math.Round((double) ((importInductive / importActive) * 100.0), 2) : 0.0;
                            double importCapacitiveRate = (importActive != 0.0) ? Math.Round((double) ((importCapacitive / importActive) * 100.0), 2) : 0.0;
                            double exportInductiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportInductive / exportActive) * 100.0), 2) : 0.0;
                            double exportCapacitiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportCapacitive / exportActive) * 100.0), 2) : 0.0;
                            // Month rows are keyed by their actual first and last record dates,
                            // such as 01.03.2021 - 31.03.2021. A month whose first record falls on
                            // the 3rd therefore starts at 03.03.2021.
                            string period = recordEnergiesArray[0].Time.ToString("dd.MM.yyyy") + " - " + recordEnergiesArray[1].Time.ToString("dd.MM.yyyy");
                            DataGridViewRow rowTotal = new DataGridViewRow();
                            rowTotal.CreateCells(this.dataGridViewCompensation);
                            rowTotal.Cells[0].Value = period;
                            // The grid cells hold double values, while the series below get the
                            // same figures as float.
                            rowTotal.Cells[1].Value = System.Math.Round(importActive / 3600000.0, 2);
                            rowTotal.Cells[2].Value = System.Math.Round(importInductive / 3600000.0, 2);
                            rowTotal.Cells[3].Value = System.Math.Round(importCapacitive / 3600000.0, 2);
                            rowTotal.Cells[4].Value = System.Math.Round(exportActive / 3600000.0, 2);
                            rowTotal.Cells[5].Value = System.Math.Round(exportInductive / 3600000.0, 2);
                            rowTotal.Cells[6].Value = System.Math.Round(exportCapacitive / 3600000.0, 2);
                            this.dataGridViewCompensation.Rows.Add(rowTotal);
                            this.dataImportActive.Add(period, (float) System.Math.Round(importActive / 3600000.0, 2));
                            this.dataImportInductive.Add(period, (float) System.Math.Round(importInductive / 3600000.0, 2));
                            this.dataImportCapacitive.Add(period, (float) System.Math.Round(importCapacitive / 3600000.0, 2));
                            this.dataImportInductiveRate.Add(period, (float) importInductiveRate);
                            this.dataImportCapacitiveRate.Add(period, (float) importCapacitiveRate);
                            this.dataExportActive.Add(period, (float) System.Math.Round(exportActive / 3600000.0, 2));
                            this.dataExportInductive.Add(period, (float) System.Math.Round(exportInductive / 3600000.0, 2));
                            this.dataExportCapacitive.Add(period, (float) System.Math.Round(exportCapacitive / 3600000.0, 2));
                            this.dataExportInductiveRate.Add(period, (float) exportInductiveRate);
                            this.dataExportCapacitiveRate.Add(period, (float) exportCapacitiveRate);
                            // After the month row, the record that follows the month's last record
                            // is looked up, to report energy recorded across a pause. A gap row is
                            // added only when that next record lies at least 3 days later. For
                            // example, last record 28.02 23:00 and next 03.03 10:00 are about 3.46
                            // days apart and give a row 28.02.2021 - 03.03.2021. A next record on
                            // 02.03 gives none.
                            RecordEnergiesEA next = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetNextRecord(recordEnergiesArray[1]);
                            if (next != null)
                            {
                                if (((TimeSpan) (next.Time - recordEnergiesArray[1].Time)).TotalDays >= 3)
                                {
                                    RecordMeasurementsEA measurementNext = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(next.Time);
                                    if (measurementNext != null)
                                    {
                                        // The gap row starts from the month's last record, using
                                        // the voltage and current already read for it. It ends at
                                        // the next record, scaled by that record's own
                                        // measurement. Without a measurement at the next record's
                                        // time, no gap row is written.
                                        double voltageNext = measurementNext.Values32[0] * 0.1;
                                        double currentNext = measurementNext.Values32[1];
                                        importActiveLast = (next.Values64[1] * voltageNext) * currentNext;
                                        importActiveFirst = (recordEnergiesArray[1].Values64[1] * voltageLast) * currentLast;
                                        importActive = importActiveLast - importActiveFirst;
                                        importInductiveLast = (next.Values64[2] * voltageNext) * currentNext;
                                        importInductiveFirst = (recordEnergiesArray[1].Values64[2] * voltageLast) * currentLast;
                                        importInductive = importInductiveLast - importInductiveFirst;
                                        importCapacitiveLast = (next.Values64[3] * voltageNext) * currentNext;
                                        importCapacitiveFirst = (recordEnergiesArray[1].Values64[3] * voltageLast) * currentLast;
                                        importCapacitive = importCapacitiveLast - importCapacitiveFirst;
                                        exportActiveLast = (next.Values64[20] * voltageNext) * currentNext;
                                        exportActiveFirst = (recordEnergiesArray[1].Values64[20] * voltageLast) * currentLast;
                                        exportActive = exportActiveLast - exportActiveFirst;
                                        exportInductiveLast = (next.Values64[21] * voltageNext) * currentNext;
                                        exportInductiveFirst = (recordEnergiesArray[1].Values64[21] * voltageLast) * currentLast;
                                        exportInductive = exportInductiveLast - exportInductiveFirst;
                                        exportCapacitiveLast = (next.Values64[22] * voltageNext) * currentNext;
                                        exportCapacitiveFirst = (recordEnergiesArray[1].Values64[22] * voltageLast) * currentLast;
                                        exportCapacitive = exportCapacitiveLast - exportCapacitiveFirst;
                                        double nextImportInductiveRate = (importActive != 0.0) ? Math.Round((double) ((importInductive / importActive) * 100.0), 2) : 0.0;
                                        double nextImportCapacitiveRate = (importActive != 0.0) ? Math.Round((double) ((importCapacitive / importActive) * 100.0), 2) : 0.0;
                                        double nextExportInductiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportInductive / exportActive) * 100.0), 2) : 0.0;
                                        double nextExportCapacitiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportCapacitive / exportActive) * 100.0), 2) : 0.0;
                                        // The gap key uses only the two record dates. Its row is
                                        // added directly after the row of the month it follows.
                                        period = recordEnergiesArray[1].Time.ToString("dd.MM.yyyy") + " - " + next.Time.ToString("dd.MM.yyyy");
                                        DataGridViewRow rowNextTotal = new DataGridViewRow();
                                        rowNextTotal.CreateCells(this.dataGridViewCompensation);
                                        rowNextTotal.Cells[0].Value = period;
                                        rowNextTotal.Cells[1].Value = System.Math.Round(importActive / 3600000.0, 2);
                                        rowNextTotal.Cells[2].Value = System.Math.Round(importInductive / 3600000.0, 2);
                                        rowNextTotal.Cells[3].Value = System.Math.Round(importCapacitive / 3600000.0, 2);
                                        rowNextTotal.Cells[4].Value = System.Math.Round(exportActive / 3600000.0, 2);
                                        rowNextTotal.Cells[5].Value = System.Math.Round(exportInductive / 3600000.0, 2);
                                        rowNextTotal.Cells[6].Value = System.Math.Round(exportCapacitive / 3600000.0, 2);
                                        this.dataGridViewCompensation.Rows.Add(rowNextTotal);
                                        this.dataImportActive.Add(period, (float) System.Math.Round(importActive / 3600000.0, 2));
                                        this.dataImportInductive.Add(period, (float) System.Math.Round(importInductive / 3600000.0, 2));
                                        this.dataImportCapacitive.Add(period, (float) System.Math.Round(importCapacitive / 3600000.0, 2));
                                        this.dataImportInductiveRate.Add(period, (float) nextImportInductiveRate);
                                        this.dataImportCapacitiveRate.Add(period, (float) nextImportCapacitiveRate);
                                        this.dataExportActive.Add(period, (float) System.Math.Round(exportActive / 3600000.0, 2));
                                        this.dataExportInductive.Add(period, (float) System.Math.Round(exportInductive / 3600000.0, 2));
                                        this.dataExportCapacitive.Add(period, (float) System.Math.Round(exportCapacitive / 3600000.0, 2));
                                        this.dataExportInductiveRate.Add(period, (float) nextExportInductiveRate);
                                        this.dataExportCapacitiveRate.Add(period, (float) nextExportCapacitiveRate);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one row per calendar day of the selected month, from the day's first and last
        /// energy record. After any day whose last record is followed by a pause of at least 144
        /// minutes, it adds a gap row. The month number is comboBoxMonths.SelectedIndex + 1, and
        /// the loop asks for days 1 up to the count returned by Utility.GetDayCountInMonth.
        /// </summary>
        private void FillForMonth()
        {
            this._energyData.dailyReport = false;
            // The localized title gets the localized month name for [Month] and the selected year
            // for [Year].
            this.labelReportInfo1.Text = Language.getInstance().GetString("InformationStringEnergyReportForMonth")
                .Replace("[Month]", this.GetMonth(this.comboBoxMonths.SelectedIndex + 1))
                .Replace("[Year]", this.comboBoxYears.SelectedItem.ToString());
            RecordDeviceDatabaseFile file = (DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._deviceEA.Info.rdd0.Id, int.Parse(this.comboBoxYears.SelectedItem.ToString())));
            if (file != null)
            {
                ((DatabaseDeviceEA)this._deviceEA.DbDevice).SetDatabase(file);
                int dayCountInMonth = Utility.GetDayCountInMonth(file.Year, this.comboBoxMonths.SelectedIndex + 1);
                for (int i = 0; i < dayCountInMonth; i++)
                {
                    RecordEnergiesEA[] recordEnergiesArray = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetFirstLastRecordsByDay(file.Year, this.comboBoxMonths.SelectedIndex + 1, i + 1);
                    if (recordEnergiesArray != null)
                    {
                        RecordMeasurementsEA first = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(recordEnergiesArray[0].Time);
                        RecordMeasurementsEA last = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(recordEnergiesArray[1].Time);
                        if ((first != null) && (last != null))
                        {
                            double voltageFirst;
                            double currentFirst;
                            double voltageLast;
                            double currentLast;
                            double importActiveLast;
                            double importActiveFirst;
                            double importActive;
                            double importInductiveLast;
                            double importInductiveFirst;
                            double importInductive;
                            double importCapacitiveLast;
                            double importCapacitiveFirst;
                            double importCapacitive;
                            double exportActiveLast;
                            double exportActiveFirst;
                            double exportActive;
                            double exportInductiveLast;
                            double exportInductiveFirst;
                            double exportInductive;
                            double exportCapacitiveLast;
                            double exportCapacitiveFirst;
                            double exportCapacitive;
                            // Each day is scaled by the two measurements at its own first and last
                            // records, not by any value shared across the month.
                            voltageFirst = first.Values32[0] * 0.1;
                            currentFirst = first.Values32[1];
                            voltageLast = last.Values32[0] * 0.1;
                            currentLast = last.Values32[1];
                            importActiveLast = (recordEnergiesArray[1].Values64[1] * voltageLast) * currentLast;
                            importActiveFirst = (recordEnergiesArray[0].Values64[1] * voltageFirst) * currentFirst;
                            importActive = importActiveLast - importActiveFirst;
                            importInductiveLast = (recordEnergiesArray[1].Values64[2] * voltageLast) * currentLast;
                            importInductiveFirst = (recordEnergiesArray[0].Values64[2] * voltageFirst) * currentFirst;
                            importInductive = importInductiveLast - importInductiveFirst;
                            importCapacitiveLast = (recordEnergiesArray[1].Values64[3] * voltageLast) * currentLast;
                            importCapacitiveFirst = (recordEnergiesArray[0].Values64[3] * voltageFirst) * currentFirst;
                            importCapacitive = importCapacitiveLast - importCapacitiveFirst;
                            exportActiveLast = (recordEnergiesArray[1].Values64[20] * voltageLast) * currentLast;
                            exportActiveFirst = (recordEnergiesArray[0].Values64[20] * voltageFirst) * currentFirst;
                            exportActive = exportActiveLast - exportActiveFirst;
                            exportInductiveLast = (recordEnergiesArray[1].Values64[21] * voltageLast) * currentLast;
                            exportInductiveFirst = (recordEnergiesArray[0].Values64[21] * voltageFirst) * currentFirst;
                            exportInductive = exportInductiveLast - exportInductiveFirst;
                            exportCapacitiveLast = (recordEnergiesArray[1].Values64[22] * voltageLast) * currentLast;
                            exportCapacitiveFirst = (recordEnergiesArray[0].Values64[22] * voltageFirst) * currentFirst;
                            exportCapacitive = exportCapacitiveLast - exportCapacitiveFirst;
                            // Rates follow the same rule as elsewhere. A day whose active import
                            // products are equal at both ends shows 0 for both import rates.
                            double importInductiveRate = (importActive != 0.0) ? Math.Round((double) ((importInductive / importActive) * 100.0), 2) : 0.0;
                            double importCapacitiveRate = (importActive != 0.0) ? Math.Round((double) ((importCapacitive / importActive) * 100.0), 2) : 0.0;
                            double exportInductiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportInductive / exportActive) * 100.0), 2) : 0.0;
                            double exportCapacitiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportCapacitive / exportActive) * 100.0), 2) : 0.0;
                            // The day key combines the date, the first and last record times, and
                            // a fixed suffix. For example, records at 00:00:10 and 23:59:50 on
                            // 05.03.2021 give 05.03.2021 - 00:00:10 - 23:59:50 HH:mm:ss, where the
                            // final HH:mm:ss is appended as plain text, not formatted.
                            string period = recordEnergiesArray[0].Time.ToString("dd.MM.yyyy") + " - " + recordEnergiesArray[0].Time.ToString("HH:mm:ss") + " - " + recordEnergiesArray[1].Time.ToString("HH:mm:ss") + " HH:mm:ss";
                            DataGridViewRow rowTotal = new DataGridViewRow();
                            rowTotal.CreateCells(this.dataGridViewCompensation);
                            rowTotal.Cells[0].Value = period;
                            rowTotal.Cells[1].Value = System.Math.Round(importActive / 3600000.0, 2);
                            rowTotal.Cells[2].Value = System.Math.Round(importInductive / 3600000.0, 2);
                            rowTotal.Cells[3].Value = System.Math.Round(importCapacitive / 3600000.0, 2);
                            rowTotal.Cells[4].Value = System.Math.Round(exportActive / 3600000.0, 2);
                            rowTotal.Cells[5].Value = System.Math.Round(exportInductive / 3600000.0, 2);
                            rowTotal.Cells[6].Value = System.Math.Round(exportCapacitive / 3600000.0, 2);
                            this.dataGridViewCompensation.Rows.Add(rowTotal);
                            // Because each day key holds its own date, rows of different days do
                            // not share a key.
                            this.dataImportActive.Add(period, (float) System.Math.Round(importActive / 3600000.0, 2));
                            this.dataImportInductive.Add(period, (float) System.Math.Round(importInductive / 3600000.0, 2));
                            this.dataImportCapacitive.Add(period, (float) System.Math.Round(importCapacitive / 3600000.0, 2));
                            this.dataImportInductiveRate.Add(period, (float) importInductiveRate);
                            this.dataImportCapacitiveRate.Add(period, (float) importCapacitiveRate);
                            this.dataExportActive.Add(period, (float) System.Math.Round(exportActive / 3600000.0, 2));
                            this.dataExportInductive.Add(period, (float) System.Math.Round(exportInductive / 3600000.0, 2));
                            this.dataExportCapacitive.Add(period, (float) System.Math.Round(exportCapacitive / 3600000.0, 2));
                            this.dataExportInductiveRate.Add(period, (float) exportInductiveRate);
                            this.dataExportCapacitiveRate.Add(period, (float) exportCapacitiveRate);
                            // The pause threshold here is 144 minutes, where FillForYear uses 3
                            // days. For example, a day ending at 23:59:50 whose next record is at
                            // 02:30:00 has a pause of about 150.2 minutes and gets a gap row. A
                            // next record at 02:00:00, about 120.2 minutes later, gives none.
                            RecordEnergiesEA next = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetNextRecord(recordEnergiesArray[1]);
                            if ((next != null) && (((TimeSpan) (next.Time - recordEnergiesArray[1].Time)).TotalMinutes >= 144.0))
                            {
                                RecordMeasurementsEA measurementNext = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(next.Time);
                                if (measurementNext != null)
                                {
                                    double voltageNext = measurementNext.Values32[0] * 0.1;
                                    double currentNext = measurementNext.Values32[1];
                                    importActiveLast = (next.Values64[1] * voltageNext) * currentNext;
                                    importActiveFirst = (recordEnergiesArray[1].Values64[1] * voltageLast) * currentLast;
                                    importActive = importActiveLast - importActiveFirst;
                                    importInductiveLast = (next.Values64[2] * voltageNext) * currentNext;
                                    importInductiveFirst = (recordEnergiesArray[1].Values64[2] * voltageLast) * currentLast;
                                    importInductive = importInductiveLast - importInductiveFirst;
                                    importCapacitiveLast = (next.Values64[3] * voltageNext) * currentNext;
                                    importCapacitiveFirst = (recordEnergiesArray[1].Values64[3] * voltageLast) * currentLast;
                                    importCapacitive = importCapacitiveLast - importCapacitiveFirst;
                                    exportActiveLast = (next.Values64[20] * voltageNext) * currentNext;
                                    exportActiveFirst = (recordEnergiesArray[1].Values64[20] * voltageLast) * currentLast;
                                    exportActive = exportActiveLast - exportActiveFirst;
                                    exportInductiveLast = (next.Values64[21] * voltageNext) * currentNext;
                                    exportInductiveFirst = (recordEnergiesArray[1].Values64[21] * voltageLast) * currentLast;
                                    exportInductive = exportInductiveLast - exportInductiveFirst;
                                    exportCapacitiveLast = (next.Values64[22] * voltageNext) * currentNext;
                                    exportCapacitiveFirst = (recordEnergiesArray[1].Values64[22] * voltageLast) * currentLast;
                                    exportCapacitive = exportCapacitiveLast - exportCapacitiveFirst;
                                    double nextImportInductiveRate = (importActive != 0.0) ? Math.Round((double) ((importInductive / importActive) * 100.0), 2) : 0.0;
                                    double nextImportCapacitiveRate = (importActive != 0.0) ? Math.Round((double) ((importCapacitive / importActive) * 100.0), 2) : 0.0;
                                    double nextExportInductiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportInductive / exportActive) * 100.0), 2) : 0.0;
                                    double nextExportCapacitiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportCapacitive / exportActive) * 100.0), 2) : 0.0;
                                    // Gap keys carry the full date and time at both ends, such as
                                    // 05.03.2021 23:59:50 - 06.03.2021 02:30:00, which keeps them
                                    // apart from the day keys.
                                    period = recordEnergiesArray[1].Time.ToString("dd.MM.yyyy HH:mm:ss") + " - " + next.Time.ToString("dd.MM.yyyy HH:mm:ss");
                                    DataGridViewRow rowNextTotal = new DataGridViewRow();
                                    rowNextTotal.CreateCells(this.dataGridViewCompensation);
                                    rowNextTotal.Cells[0].Value = period;
                                    rowNextTotal.Cells[1].Value = System.Math.Round(importActive / 3600000.0, 2);
                                    rowNextTotal.Cells[2].Value = System.Math.Round(importInductive / 3600000.0, 2);
                                    rowNextTotal.Cells[3].Value = System.Math.Round(importCapacitive / 3600000.0, 2);
                                    rowNextTotal.Cells[4].Value = System.Math.Round(exportActive / 3600000.0, 2);
                                    rowNextTotal.Cells[5].Value = System.Math.Round(exportInductive / 3600000.0, 2);
                                    rowNextTotal.Cells[6].Value = System.Math.Round(exportCapacitive / 3600000.0, 2);
                                    this.dataGridViewCompensation.Rows.Add(rowNextTotal);
                                    this.dataImportActive.Add(period, (float) System.Math.Round(importActive / 3600000.0, 2));
                                    this.dataImportInductive.Add(period, (float) System.Math.Round(importInductive / 3600000.0, 2));
                                    this.dataImportCapacitive.Add(period, (float) System.Math.Round(importCapacitive / 3600000.0, 2));
                                    this.dataImportInductiveRate.Add(period, (float) nextImportInductiveRate);
                                    this.dataImportCapacitiveRate.Add(period, (float) nextImportCapacitiveRate);
                                    this.dataExportActive.Add(period, (float) System.Math.Round(exportActive / 3600000.0, 2));
                                    this.dataExportInductive.Add(period, (float) System.Math.Round(exportInductive / 3600000.0, 2));
                                    this.dataExportCapacitive.Add(period, (float) System.Math.Round(exportCapacitive / 3600000.0, 2));
                                    this.dataExportInductiveRate.Add(period, (float) nextExportInductiveRate);
                                    this.dataExportCapacitiveRate.Add(period, (float) nextExportCapacitiveRate);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the day report into _energyData instead of the grid and the ten series. It
        /// produces three kinds of data: consumed amounts per step, absolute counter readings per
        /// record and, at the end, readings relative to the first one. It walks the energy records
        /// from the first record of the selected day, in steps of the chosen interval, until a step
        /// reaches a later date or no later record is found. This is the only report that sets
        /// dailyReport to true.
        /// </summary>
        private void FillForDay()
        {
            this._energyData.dailyReport = true;
            this._energyData.Clear();
            this.labelReportInfo1.Text = Language.getInstance().GetString("InformationStringEnergyReportForDay")
                .Replace("[Day]", (this.comboBoxDays.SelectedIndex + 1).ToString())
                .Replace("[Month]", this.GetMonth(this.comboBoxMonths.SelectedIndex + 1))
                .Replace("[Year]", this.comboBoxYears.SelectedItem.ToString());
            // The year is parsed from the combo text; month and day are combo indexes plus one.
            // For example, day index 4 means the 5th.
            int year = int.Parse(this.comboBoxYears.SelectedItem.ToString());
            int month = this.comboBoxMonths.SelectedIndex + 1;
            int day = this.comboBoxDays.SelectedIndex + 1;
            // The interval is cast to whole minutes. InitializeComponent gives the control a
            // minimum of 1, so the time added per step is at least one minute.
            int interval = (int)this.numericUpDownInterval.Value;
            // selectedDay has no time of day. Comparing it with reRecord2.Time.Date is therefore a
            // date-only test: any record dated on a later day ends the walk.
            this._energyData.selectedDay = new DateTime(year, month, day);
            this._energyData.interval = interval;

            RecordDeviceDatabaseFile file = (DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._deviceEA.Info.rdd0.Id, year));
            if (file != null)
            {
                ((DatabaseDeviceEA)this._deviceEA.DbDevice).SetDatabase(file);
                // If GetFirstRecord finds no start record for that year, month and day, both the
                // walk and the relative pass are skipped and _energyData stays empty.
                RecordEnergiesEA reRecord = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetFirstRecord(year, month, day);
                RecordEnergiesEA reRecord2 = null;
                RecordMeasurementsEA rmRecord = null;
                RecordMeasurementsEA rmRecord2 = null;

                if (reRecord != null)
                {
                    // The loop ends in one of two ways. Either no later record is found, or a
                    // step lands on a date later than the selected day. In the
                    // second case the step that crossed midnight is still reported once, with a
                    // full date-and-time key.
                    while (true)
                    {
                        // GetRecord2 is asked for the record at the current time plus the
                        // interval. For example, with an interval of 60 and reRecord at 08:00:05,
                        // the target is 09:00:05.
                        reRecord2 = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetRecord2(reRecord.Time.AddMinutes(interval));
                        // When no later record lies within the interval, GetRecord2 returns
                        // reRecord itself: the step ends at the next record instead.
                        if (reRecord2 != null && reRecord2.Time <= reRecord.Time)
                        {
                            reRecord2 = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetNextRecord(reRecord);
                        }
                        // With no later record the walk ends. The counter reading of the record
                        // now in reRecord is still written, paired with rmRecord2. After the
                        // previous step set reRecord to reRecord2, rmRecord2 is the measurement
                        // read at that same time. On the first pass rmRecord2 is still null, so a
                        // walk that finds no later record at once adds no entries at all.
                        if (reRecord2 == null)
                        {
                            if (rmRecord2 != null)
                            {
                                this.FillCounterEnergyDataForDay(reRecord, rmRecord2);
                            }
                            break;
                        }
                        else
                        {
                            // Both end measurements are read again on every step; the one at
                            // reRecord was already fetched as rmRecord2 in the step before.
                            rmRecord = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(reRecord.Time);
                            rmRecord2 = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(reRecord2.Time);
                            // If either measurement is missing, the step moves on without output.
                            // The counter point for that moment is lost, and the next consumption
                            // pair starts from the later record; a step into the next day ends the
                            // day all the same.
                            if (rmRecord == null || rmRecord2 == null)
                            {
                                if (reRecord2.Time.Date > this._energyData.selectedDay)
                                {
                                    break;
                                }
                                reRecord = reRecord2;
                            }
                            else
                            {
                                // The consumed amount of the step is written first, then the
                                // counter reading at the step's start. The reading at the step's
                                // end is written by the next pass or by the final branch above.
                                // For example, with an interval of 60, records at 08:00:05 and
                                // 09:00:07 give one consumed entry for 08:00:05 - 09:00:07 and one
                                // counter entry at 08:00:05.
                                this.FillConsumedEnergyDataForDay(reRecord, reRecord2, rmRecord, rmRecord2, this._energyData.selectedDay);
                                this.FillCounterEnergyDataForDay(reRecord, rmRecord);
                                if (reRecord2.Time.Date > this._energyData.selectedDay)
                                {
                                    break;
                                }
                                reRecord = reRecord2;
                            }
                        }
                    }
                    // Relative values are computed only after the walk, because each one needs the
                    // first counter reading as its baseline.
                    this.FillRelativeEnergyDataForDay();
                }
            }
        }

        /// <summary>
        /// Computes the six amounts between two records and the four rates, then adds them to the
        /// dataConsumed series of _energyData under a key that describes the step. Each amount is
        /// the end counter × end voltage × end current minus the start counter × start voltage ×
        /// start current. Amounts are divided by 3,600,000 and rounded to two places; rates are
        /// rounded percentages, and 0 when the active amount is 0.
        /// </summary>
        private void FillConsumedEnergyDataForDay(RecordEnergiesEA reRecordPrevios, RecordEnergiesEA reRecordLast, RecordMeasurementsEA rmRecordPrevios, RecordMeasurementsEA rmRecordLast, DateTime projectedDay)
        {
            double VoltagePrevios = rmRecordPrevios.Values32[0] * 0.1;
            double CurrentPrevios = rmRecordPrevios.Values32[1];
            double VoltageLast = rmRecordLast.Values32[0] * 0.1;
            double CurrentLast = rmRecordLast.Values32[1];
            double ImportActivePrevios = reRecordLast.Values64[1] * VoltageLast * CurrentLast - reRecordPrevios.Values64[1] * VoltagePrevios * CurrentPrevios;
            double ImportInductivePrevios = reRecordLast.Values64[2] * VoltageLast * CurrentLast - reRecordPrevios.Values64[2] * VoltagePrevios * CurrentPrevios;
            double ImportCapacitivePrevios = reRecordLast.Values64[3] * VoltageLast * CurrentLast - reRecordPrevios.Values64[3] * VoltagePrevios * CurrentPrevios;
            double ExportActivePrevios = reRecordLast.Values64[20] * VoltageLast * CurrentLast - reRecordPrevios.Values64[20] * VoltagePrevios * CurrentPrevios;
            double ExportInductivePrevios = reRecordLast.Values64[21] * VoltageLast * CurrentLast - reRecordPrevios.Values64[21] * VoltagePrevios * CurrentPrevios;
            double ExportCapacitivePrevios = reRecordLast.Values64[22] * VoltageLast * CurrentLast - reRecordPrevios.Values64[22] * VoltagePrevios * CurrentPrevios;
            double ImportInductiveRatePrevios = (ImportActivePrevios != 0.0) ? Math.Round((double)((ImportInductivePrevios / ImportActivePrevios) * 100.0), 2) : 0.0;
            double ImportCapacitiveRatePrevios = (ImportActivePrevios != 0.0) ? Math.Round((double)((ImportCapacitivePrevios / ImportActivePrevios) * 100.0), 2) : 0.0;
            double ExportInductiveRatePrevios = (ExportActivePrevios != 0.0) ? Math.Round((double)((ExportInductivePrevios / ExportActivePrevios) * 100.0), 2) : 0.0;
            double ExportCapacitiveRatePrevios = (ExportActivePrevios != 0.0) ? Math.Round((double)((ExportCapacitivePrevios / ExportActivePrevios) * 100.0), 2) : 0.0;
            double scale = 3600000.0;
            string key = "";
            // projectedDay has no time part, so an end record dated on any later day switches to
            // the long key with both full timestamps, such as 05.03.2021 23:30:05 - 06.03.2021
            // 00:30:07. Otherwise the key names the date once and ends with a line break, such as
            // 05.03.2021 10:00:05 - 11:00:07 followed by a newline.
            if (reRecordLast.Time.Date > projectedDay)
            {
                key = reRecordPrevios.Time.ToString("dd.MM.yyyy HH:mm:ss") + " - " + reRecordLast.Time.ToString("dd.MM.yyyy HH:mm:ss");
            }
            else
            {
                key = reRecordPrevios.Time.ToString("dd.MM.yyyy") + " " + reRecordPrevios.Time.ToString("HH:mm:ss") + " - " + reRecordLast.Time.ToString("HH:mm:ss") + "\n";
            }
            // Each of the ten dataConsumed series gets one entry per step, all under the same key,
            // so the series stay aligned entry for entry.
            this._energyData.dataConsumedImportActive.Add(key, (float)Math.Round(ImportActivePrevios / scale, 2));
            this._energyData.dataConsumedImportInductive.Add(key, (float)Math.Round(ImportInductivePrevios / scale, 2));
            this._energyData.dataConsumedImportCapacitive.Add(key, (float)Math.Round(ImportCapacitivePrevios / scale, 2));
            this._energyData.dataConsumedImportInductiveRate.Add(key, (float)ImportInductiveRatePrevios);
            this._energyData.dataConsumedImportCapacitiveRate.Add(key, (float)ImportCapacitiveRatePrevios);
            this._energyData.dataConsumedExportActive.Add(key, (float)Math.Round(ExportActivePrevios / scale, 2));
            this._energyData.dataConsumedExportInductive.Add(key, (float)Math.Round(ExportInductivePrevios / scale, 2));
            this._energyData.dataConsumedExportCapacitive.Add(key, (float)Math.Round(ExportCapacitivePrevios / scale, 2));
            this._energyData.dataConsumedExportInductiveRate.Add(key, (float)ExportInductiveRatePrevios);
            this._energyData.dataConsumedExportCapacitiveRate.Add(key, (float)ExportCapacitiveRatePrevios);
        }

        /// <summary>
        /// Records absolute readings at one moment rather than differences: each counter of
        /// reRecord is multiplied by the voltage and current of rmRecord. The first set goes to the
        /// dataComputerMeter series. When tableEnergies2 has a record at the same time, a second
        /// set goes to the dataDeviceMeter series, scaled by the same measurement. Both sets use a
        /// full date-and-time key.
        /// </summary>
        private void FillCounterEnergyDataForDay(RecordEnergiesEA reRecord, RecordMeasurementsEA rmRecord)
        {
            double quantityVoltage = rmRecord.Values32[0] * 0.1;
            double quantityCurrent = rmRecord.Values32[1];
            double totalImportActive = 0;
            double totalImportInductive = 0;
            double totalImportCapacitive = 0;
            double totalExportActive = 0;
            double totalExportInductive = 0;
            double totalExportCapacitive = 0;
            double totalImportInductiveRate = 0;
            double totalImportCapacitiveRate = 0;
            double totalExportInductiveRate = 0;
            double totalExportCapacitiveRate = 0;
            double scale = 3600000.0;
            string key = "";

            // For example, an import active counter of 3,600 at 230.0 and 10 gives 8,280,000,
            // which becomes 2.3 after dividing by 3,600,000.
            totalImportActive = reRecord.Values64[1] * quantityVoltage * quantityCurrent;
            totalImportInductive = reRecord.Values64[2] * quantityVoltage * quantityCurrent;
            totalImportCapacitive = reRecord.Values64[3] * quantityVoltage * quantityCurrent;
            totalExportActive = reRecord.Values64[20] * quantityVoltage * quantityCurrent;
            totalExportInductive = reRecord.Values64[21] * quantityVoltage * quantityCurrent;
            totalExportCapacitive = reRecord.Values64[22] * quantityVoltage * quantityCurrent;
            // These rates compare the absolute readings, not the differences of a step. They are 0
            // when the active reading is 0.
            totalImportInductiveRate = (totalImportActive != 0.0) ? Math.Round((double)((totalImportInductive / totalImportActive) * 100.0), 2) : 0.0;
            totalImportCapacitiveRate = (totalImportActive != 0.0) ? Math.Round((double)((totalImportCapacitive / totalImportActive) * 100.0), 2) : 0.0;
            totalExportInductiveRate = (totalExportActive != 0.0) ? Math.Round((double)((totalExportInductive / totalExportActive) * 100.0), 2) : 0.0;
            totalExportCapacitiveRate = (totalExportActive != 0.0) ? Math.Round((double)((totalExportCapacitive / totalExportActive) * 100.0), 2) : 0.0;

            key = reRecord.Time.ToString("dd.MM.yyyy HH:mm:ss");
            this._energyData.dataComputerMeterImportActive.Add(key, (float)Math.Round(totalImportActive / scale, 2));
            this._energyData.dataComputerMeterImportInductive.Add(key, (float)Math.Round(totalImportInductive / scale, 2));
            this._energyData.dataComputerMeterImportCapacitive.Add(key, (float)Math.Round(totalImportCapacitive / scale, 2));
            this._energyData.dataComputerMeterImportInductiveRate.Add(key, (float)totalImportInductiveRate);
            this._energyData.dataComputerMeterImportCapacitiveRate.Add(key, (float)totalImportCapacitiveRate);
            this._energyData.dataComputerMeterExportActive.Add(key, (float)Math.Round(totalExportActive / scale, 2));
            this._energyData.dataComputerMeterExportInductive.Add(key, (float)Math.Round(totalExportInductive / scale, 2));
            this._energyData.dataComputerMeterExportCapacitive.Add(key, (float)Math.Round(totalExportCapacitive / scale, 2));
            this._energyData.dataComputerMeterExportInductiveRate.Add(key, (float)totalExportInductiveRate);
            this._energyData.dataComputerMeterExportCapacitiveRate.Add(key, (float)totalExportCapacitiveRate);

            // tableEnergies2 is queried at reRecord.Time. With no match the method returns after
            // the first set, so the device-meter series can hold fewer entries than the
            // computer-meter series.
            RecordEnergiesEA record2 = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies2.GetRecord(reRecord.Time);
            if (record2 == null)
            {
                return;
            }
            // The second set reuses quantityVoltage and quantityCurrent from rmRecord. Only its
            // counters come from tableEnergies2.
            totalImportActive = record2.Values64[1] * quantityVoltage * quantityCurrent;
            totalImportInductive = record2.Values64[2] * quantityVoltage * quantityCurrent;
            totalImportCapacitive = record2.Values64[3] * quantityVoltage * quantityCurrent;
            totalExportActive = record2.Values64[20] * quantityVoltage * quantityCurrent;
            totalExportInductive = record2.Values64[21] * quantityVoltage * quantityCurrent;
            totalExportCapacitive = record2.Values64[22] * quantityVoltage * quantityCurrent;
            totalImportInductiveRate = (totalImportActive != 0.0) ? Math.Round((double)((totalImportInductive / totalImportActive) * 100.0), 2) : 0.0;
            totalImportCapacitiveRate = (totalImportActive != 0.0) ? Math.Round((double)((totalImportCapacitive / totalImportActive) * 100.0), 2) : 0.0;
            totalExportInductiveRate = (totalExportActive != 0.0) ? Math.Round((double)((totalExportInductive / totalExportActive) * 100.0), 2) : 0.0;
            totalExportCapacitiveRate = (totalExportActive != 0.0) ? Math.Round((double)((totalExportCapacitive / totalExportActive) * 100.0), 2) : 0.0;

            // This key is built from record2's own time, in the same full date-and-time format as
            // the first set.
            key = record2.Time.ToString("dd.MM.yyyy HH:mm:ss");
            this._energyData.dataDeviceMeterImportActive.Add(key, (float)Math.Round(totalImportActive / scale, 2));
            this._energyData.dataDeviceMeterImportInductive.Add(key, (float)Math.Round(totalImportInductive / scale, 2));
            this._energyData.dataDeviceMeterImportCapacitive.Add(key, (float)Math.Round(totalImportCapacitive / scale, 2));
            this._energyData.dataDeviceMeterImportInductiveRate.Add(key, (float)totalImportInductiveRate);
            this._energyData.dataDeviceMeterImportCapacitiveRate.Add(key, (float)totalImportCapacitiveRate);
            this._energyData.dataDeviceMeterExportActive.Add(key, (float)Math.Round(totalExportActive / scale, 2));
            this._energyData.dataDeviceMeterExportInductive.Add(key, (float)Math.Round(totalExportInductive / scale, 2));
            this._energyData.dataDeviceMeterExportCapacitive.Add(key, (float)Math.Round(totalExportCapacitive / scale, 2));
            this._energyData.dataDeviceMeterExportInductiveRate.Add(key, (float)totalExportInductiveRate);
            this._energyData.dataDeviceMeterExportCapacitiveRate.Add(key, (float)totalExportCapacitiveRate);
        }

        /// <summary>
        /// Turns each absolute series into values relative to its first entry. The first entry
        /// enumerated from dataComputerMeterImportActive sets the baseline for all six
        /// computer-meter quantities, and every entry, the first included, gets its value minus
        /// that baseline. The device-meter series are then handled the same way, with their own
        /// first entry. For example, readings of 10.5, 12.0 and 15.25 give 0, 1.5 and 4.75.
        /// </summary>
        private void FillRelativeEnergyDataForDay()
        {
            int index = 0;
            float firstImportActive = 0f;
            float firstExportActive = 0f;
            float firstExportCapacitive = 0f;
            float firstImportInductive = 0f;
            float firstImportCapacitive = 0f;
            float firstExportInductive = 0f;
            double importInductiveRate = 0.0;
            double importCapacitiveRate = 0.0;
            double exportInductiveRate = 0.0;
            double exportCapacitiveRate = 0.0;
            // Keys come from the import-active series and are looked up in the other five. The
            // indexer throws if a key is missing; FillCounterEnergyDataForDay adds all ten series
            // of one set under the same key, so each key is present.
            foreach (KeyValuePair<string, float> pair in this._energyData.dataComputerMeterImportActive)
            {
                if (index == 0)
                {
                    firstImportActive = pair.Value;
                    firstImportInductive = this._energyData.dataComputerMeterImportInductive[pair.Key];
                    firstImportCapacitive = this._energyData.dataComputerMeterImportCapacitive[pair.Key];
                    firstExportActive = this._energyData.dataComputerMeterExportActive[pair.Key];
                    firstExportInductive = this._energyData.dataComputerMeterExportInductive[pair.Key];
                    firstExportCapacitive = this._energyData.dataComputerMeterExportCapacitive[pair.Key];
                }
                this._energyData.dataComputerMeterRelativeImportActive.Add(pair.Key, (float)Math.Round((double)(pair.Value - firstImportActive), 2));
                this._energyData.dataComputerMeterRelativeImportInductive.Add(pair.Key, (float)Math.Round((double)(this._energyData.dataComputerMeterImportInductive[pair.Key] - firstImportInductive), 2));
                this._energyData.dataComputerMeterRelativeImportCapacitive.Add(pair.Key, (float)Math.Round((double)(this._energyData.dataComputerMeterImportCapacitive[pair.Key] - firstImportCapacitive), 2));
                // Relative rates divide the inductive or capacitive rise by the active rise since
                // the first entry. The first entry's rise is 0, so its rates are always 0. For
                // example, an active rise of 2.0 with an inductive rise of 0.5 gives 25.0.
                importInductiveRate = (pair.Value - firstImportActive) != 0f ? Math.Round((double)(((this._energyData.dataComputerMeterImportInductive[pair.Key] - firstImportInductive) / (pair.Value - firstImportActive)) * 100f), 2) : 0.0;
                importCapacitiveRate = (pair.Value - firstImportActive) != 0f ? Math.Round((double)(((this._energyData.dataComputerMeterImportCapacitive[pair.Key] - firstImportCapacitive) / (pair.Value - firstImportActive)) * 100f), 2) : 0.0;
                this._energyData.dataComputerMeterRelativeImportInductiveRate.Add(pair.Key, (float)importInductiveRate);
                this._energyData.dataComputerMeterRelativeImportCapacitiveRate.Add(pair.Key, (float)importCapacitiveRate);
                this._energyData.dataComputerMeterRelativeExportActive.Add(pair.Key, (float)Math.Round((double)(this._energyData.dataComputerMeterExportActive[pair.Key] - firstExportActive), 2));
                this._energyData.dataComputerMeterRelativeExportInductive.Add(pair.Key, (float)Math.Round((double)(this._energyData.dataComputerMeterExportInductive[pair.Key] - firstExportInductive), 2));
                this._energyData.dataComputerMeterRelativeExportCapacitive.Add(pair.Key, (float)Math.Round((double)(this._energyData.dataComputerMeterExportCapacitive[pair.Key] - firstExportCapacitive), 2));
                exportInductiveRate = (this._energyData.dataComputerMeterExportActive[pair.Key] - firstExportActive) != 0f ? Math.Round((double)(((this._energyData.dataComputerMeterExportInductive[pair.Key] - firstExportInductive) / (this._energyData.dataComputerMeterExportActive[pair.Key] - firstExportActive)) * 100f), 2) : 0.0;
                exportCapacitiveRate = (this._energyData.dataComputerMeterExportActive[pair.Key] - firstExportActive) != 0f ? Math.Round((double)(((this._energyData.dataComputerMeterExportCapacitive[pair.Key] - firstExportCapacitive) / (this._energyData.dataComputerMeterExportActive[pair.Key] - firstExportActive)) * 100f), 2) : 0.0;
                this._energyData.dataComputerMeterRelativeExportInductiveRate.Add(pair.Key, (float)exportInductiveRate);
                this._energyData.dataComputerMeterRelativeExportCapacitiveRate.Add(pair.Key, (float)exportCapacitiveRate);
                index++;
            }
            // index is reset so that the device-meter pass takes its own first entry as its
            // baseline. That entry overwrites all six first values before they are used.
            index = 0;
            foreach (KeyValuePair<string, float> pair2 in this._energyData.dataDeviceMeterImportActive)
            {
                if (index == 0)
                {
                    firstImportActive = pair2.Value;
                    firstImportInductive = this._energyData.dataDeviceMeterImportInductive[pair2.Key];
                    firstImportCapacitive = this._energyData.dataDeviceMeterImportCapacitive[pair2.Key];
                    firstExportActive = this._energyData.dataDeviceMeterExportActive[pair2.Key];
                    firstExportInductive = this._energyData.dataDeviceMeterExportInductive[pair2.Key];
                    firstExportCapacitive = this._energyData.dataDeviceMeterExportCapacitive[pair2.Key];
                }
                this._energyData.dataDeviceMeterRelativeImportActive.Add(pair2.Key, (float)Math.Round((double)(pair2.Value - firstImportActive), 2));
                this._energyData.dataDeviceMeterRelativeImportInductive.Add(pair2.Key, (float)Math.Round((double)(this._energyData.dataDeviceMeterImportInductive[pair2.Key] - firstImportInductive), 2));
                this._energyData.dataDeviceMeterRelativeImportCapacitive.Add(pair2.Key, (float)Math.Round((double)(this._energyData.dataDeviceMeterImportCapacitive[pair2.Key] - firstImportCapacitive), 2));
                importInductiveRate = (pair2.Value - firstImportActive) != 0f ? Math.Round((double)(((this._energyData.dataDeviceMeterImportInductive[pair2.Key] - firstImportInductive) / (pair2.Value - firstImportActive)) * 100f), 2) : 0.0;
                importCapacitiveRate = (pair2.Value - firstImportActive) != 0f ? Math.Round((double)(((this._energyData.dataDeviceMeterImportCapacitive[pair2.Key] - firstImportCapacitive) / (pair2.Value - firstImportActive)) * 100f), 2) : 0.0;
                this._energyData.dataDeviceMeterRelativeImportInductiveRate.Add(pair2.Key, (float)importInductiveRate);
                this._energyData.dataDeviceMeterRelativeImportCapacitiveRate.Add(pair2.Key, (float)importCapacitiveRate);
                this._energyData.dataDeviceMeterRelativeExportActive.Add(pair2.Key, (float)Math.Round((double)(this._energyData.dataDeviceMeterExportActive[pair2.Key] - firstExportActive), 2));
                this._energyData.dataDeviceMeterRelativeExportInductive.Add(pair2.Key, (float)Math.Round((double)(this._energyData.dataDeviceMeterExportInductive[pair2.Key] - firstExportInductive), 2));
                this._energyData.dataDeviceMeterRelativeExportCapacitive.Add(pair2.Key, (float)Math.Round((double)(this._energyData.dataDeviceMeterExportCapacitive[pair2.Key] - firstExportCapacitive), 2));
                exportInductiveRate = (this._energyData.dataDeviceMeterExportActive[pair2.Key] - firstExportActive) != 0f ? Math.Round((double)(((this._energyData.dataDeviceMeterExportInductive[pair2.Key] - firstExportInductive) / (this._energyData.dataDeviceMeterExportActive[pair2.Key] - firstExportActive)) * 100f), 2) : 0.0;
                exportCapacitiveRate = (this._energyData.dataDeviceMeterExportActive[pair2.Key] - firstExportActive) != 0f ? Math.Round((double)(((this._energyData.dataDeviceMeterExportCapacitive[pair2.Key] - firstExportCapacitive) / (this._energyData.dataDeviceMeterExportActive[pair2.Key] - firstExportActive)) * 100f), 2) : 0.0;
                this._energyData.dataDeviceMeterRelativeExportInductiveRate.Add(pair2.Key, (float)exportInductiveRate);
                this._energyData.dataDeviceMeterRelativeExportCapacitiveRate.Add(pair2.Key, (float)exportCapacitiveRate);
                index++;
            }
        }

        /// <summary>
        /// Builds one row per calendar day of the chosen date range, each limited to the daily
        /// window between the start and end time pickers, followed by one total row. Days are
        /// walked year by year. Only years with a database file of the device add rows, and each
        /// such file is selected with SetDatabase before its days are read. A day with no records
        /// in the window, or without a measurement at either end, adds no row and nothing to the
        /// totals.
        /// </summary>
        private void FillForDates()
        {
            this._energyData.dailyReport = false;
            // One running sum for each grid value column 1 to 6, in the same order as the cells.
            double[] totals = new double[6];
            DateTime startValue;
            DateTime endValue;
            // The title gets both dates as dd.MM.yyyy and both window times as HH:mm, read
            // straight from the pickers.
            this.labelReportInfo1.Text = Language.getInstance().GetString("InformationStringEnergyReportForDates")
                .Replace("[Date1]", this.dateTimePickerStartDate.Value.ToString("dd.MM.yyyy"))
                .Replace("[Date2]", this.dateTimePickerEndDate.Value.ToString("dd.MM.yyyy"))
                .Replace("[Time1]", this.dateTimePickerStartTime.Value.ToString("HH:mm"))
                .Replace("[Time2]", this.dateTimePickerEndTime.Value.ToString("HH:mm"));
            for (int year = this.dateTimePickerStartDate.Value.Year; year <= this.dateTimePickerEndDate.Value.Year; year++)
            {
                RecordDeviceDatabaseFile file = (DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._deviceEA.Info.rdd0.Id, year));
                if (file != null)
                {
                    int firstMonth;
                    int lastMonth;
                    ((DatabaseDeviceEA)this._deviceEA.DbDevice).SetDatabase(file);
                    // Only the first and last years of the range are clipped to the picker months.
                    // Years in between run through all twelve months.
                    if (year == this.dateTimePickerStartDate.Value.Year)
                    {
                        startValue = this.dateTimePickerStartDate.Value;
                        firstMonth = startValue.Month;
                    }
                    else
                    {
                        firstMonth = 1;
                    }
                    if (year == this.dateTimePickerEndDate.Value.Year)
                    {
                        endValue = this.dateTimePickerEndDate.Value;
                        lastMonth = endValue.Month;
                    }
                    else
                    {
                        lastMonth = 12;
                    }
                    for (int i = firstMonth; i <= lastMonth; i++)
                    {
                        int firstDay;
                        int lastDay;
                        // A month is clipped by the start or end day only when both its month and
                        // its year match the picker; the ternaries cover a month that matches but
                        // falls in another year. For example, with the range 10.02.2021 to
                        // 15.03.2022, February 2021 starts on the 10th. March 2021 matches the end
                        // month but not the end year, so it runs to its last day, and March 2022
                        // ends on the 15th.
                        if (i == this.dateTimePickerStartDate.Value.Month)
                        {
                            startValue = this.dateTimePickerStartDate.Value;
                            firstDay = (year == startValue.Year) ? this.dateTimePickerStartDate.Value.Day : 1;
                        }
                        else
                        {
                            firstDay = 1;
                        }
                        if (i == this.dateTimePickerEndDate.Value.Month)
                        {
                            endValue = this.dateTimePickerEndDate.Value;
                            lastDay = (year == endValue.Year) ? this.dateTimePickerEndDate.Value.Day : Utility.GetDayCountInMonth(year, i);
                        }
                        else
                        {
                            lastDay = Utility.GetDayCountInMonth(year, i);
                        }
                        for (int j = firstDay; j <= lastDay; j++)
                        {
                            // The window is rebuilt for each day from the pickers' hour and
                            // minute, with seconds fixed at 0. For example, a window of 06:00 to
                            // 17:00 on 5 March 2021 queries from 05.03.2021 06:00:00 to 05.03.2021
                            // 17:00:00.
                            DateTime start = new DateTime(year, i, j, this.dateTimePickerStartTime.Value.Hour, this.dateTimePickerStartTime.Value.Minute, 0);
                            DateTime end = new DateTime(year, i, j, this.dateTimePickerEndTime.Value.Hour, this.dateTimePickerEndTime.Value.Minute, 0);
                            // The result is read as a pair: index 0 is the first record in the
                            // window and index 1 the last. A null result skips the day.
                            RecordEnergiesEA[] recordEnergiesArray = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetFirstLastRecords2(start, end);
                            if (recordEnergiesArray != null)
                            {
                                double voltageFirst;
                                double currentFirst;
                                double voltageLast;
                                double currentLast;
                                double importActiveLast;
                                double importActiveFirst;
                                double importActive;
                                double importInductiveLast;
                                double importInductiveFirst;
                                double importInductive;
                                double importCapacitiveLast;
                                double importCapacitiveFirst;
                                double importCapacitive;
                                double exportActiveLast;
                                double exportActiveFirst;
                                double exportActive;
                                double exportInductiveLast;
                                double exportInductiveFirst;
                                double exportInductive;
                                double exportCapacitiveLast;
                                double exportCapacitiveFirst;
                                double exportCapacitive;
                                RecordMeasurementsEA first = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(recordEnergiesArray[0].Time);
                                RecordMeasurementsEA last = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(recordEnergiesArray[1].Time);
                                if ((first != null) && (last != null))
                                {
                                    // Voltage and current are taken at the first and last records
                                    // inside the window, not at the window bounds.
                                    voltageFirst = first.Values32[0] * 0.1;
                                    currentFirst = first.Values32[1];
                                    voltageLast = last.Values32[0] * 0.1;
                                    currentLast = last.Values32[1];
                                    importActiveLast = (recordEnergiesArray[1].Values64[1] * voltageLast) * currentLast;
                                    importActiveFirst = (recordEnergiesArray[0].Values64[1] * voltageFirst) * currentFirst;
                                    importActive = importActiveLast - importActiveFirst;
                                    importInductiveLast = (recordEnergiesArray[1].Values64[2] * voltageLast) * currentLast;
                                    importInductiveFirst = (recordEnergiesArray[0].Values64[2] * voltageFirst) * currentFirst;
                                    importInductive = importInductiveLast - importInductiveFirst;
                                    importCapacitiveLast = (recordEnergiesArray[1].Values64[3] * voltageLast) * currentLast;
                                    importCapacitiveFirst = (recordEnergiesArray[0].Values64[3] * voltageFirst) * currentFirst;
                                    importCapacitive = importCapacitiveLast - importCapacitiveFirst;
                                    exportActiveLast = (recordEnergiesArray[1].Values64[20] * voltageLast) * currentLast;
                                    exportActiveFirst = (recordEnergiesArray[0].Values64[20] * voltageFirst) * currentFirst;
                                    exportActive = exportActiveLast - exportActiveFirst;
                                    exportInductiveLast = (recordEnergiesArray[1].Values64[21] * voltageLast) * currentLast;
                                    exportInductiveFirst = (recordEnergiesArray[0].Values64[21] * voltageFirst) * currentFirst;
                                    exportInductive = exportInductiveLast - exportInductiveFirst;
                                    exportCapacitiveLast = (recordEnergiesArray[1].Values64[22] * voltageLast) * currentLast;
                                    exportCapacitiveFirst = (recordEnergiesArray[0].Values64[22] * voltageFirst) * currentFirst;
                                    exportCapacitive = exportCapacitiveLast - exportCapacitiveFirst;
                                    double importInductiveRate = (importActive != 0.0) ? Math.Round((double) ((importInductive / importActive) * 100.0), 2) : 0.0;
                                    double importCapacitiveRate = (importActive != 0.0) ? Math.Round((double) ((importCapacitive / importActive) * 100.0), 2) : 0.0;
                                    double exportInductiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportInductive / exportActive) * 100.0), 2) : 0.0;
                                    double exportCapacitiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportCapacitive / exportActive) * 100.0), 2) : 0.0;
                                    // The key uses the unpadded day number and the localized month
                                    // name from GetMonth, joined by dots with the year; for
                                    // example, 5, then the name of month 3, then 2021. Its form
                                    // differs from the dd.MM.yyyy keys of the other reports.
                                    string key = j.ToString() + "." + this.GetMonth(i) + "." + year.ToString();
                                    DataGridViewRow rowDate = new DataGridViewRow();
                                    rowDate.CreateCells(this.dataGridViewCompensation);
                                    rowDate.Cells[0].Value = key;
                                    rowDate.Cells[1].Value = System.Math.Round(importActive / 3600000.0, 2);
                                    rowDate.Cells[2].Value = System.Math.Round(importInductive / 3600000.0, 2);
                                    rowDate.Cells[3].Value = System.Math.Round(importCapacitive / 3600000.0, 2);
                                    rowDate.Cells[4].Value = System.Math.Round(exportActive / 3600000.0, 2);
                                    rowDate.Cells[5].Value = System.Math.Round(exportInductive / 3600000.0, 2);
                                    rowDate.Cells[6].Value = System.Math.Round(exportCapacitive / 3600000.0, 2);
                                    this.dataGridViewCompensation.Rows.Add(rowDate);
                                    // Each day adds one entry to all ten series, under the same
                                    // key as its grid row.
                                    this.dataImportActive.Add(key, (float) System.Math.Round(importActive / 3600000.0, 2));
                                    this.dataImportInductive.Add(key, (float) System.Math.Round(importInductive / 3600000.0, 2));
                                    this.dataImportCapacitive.Add(key, (float) System.Math.Round(importCapacitive / 3600000.0, 2));
                                    this.dataImportInductiveRate.Add(key, (float) importInductiveRate);
                                    this.dataImportCapacitiveRate.Add(key, (float) importCapacitiveRate);
                                    this.dataExportActive.Add(key, (float) System.Math.Round(exportActive / 3600000.0, 2));
                                    this.dataExportInductive.Add(key, (float) System.Math.Round(exportInductive / 3600000.0, 2));
                                    this.dataExportCapacitive.Add(key, (float) System.Math.Round(exportCapacitive / 3600000.0, 2));
                                    this.dataExportInductiveRate.Add(key, (float) exportInductiveRate);
                                    this.dataExportCapacitiveRate.Add(key, (float) exportCapacitiveRate);
                                    // The totals add the rounded values of each day, so the total
                                    // row equals the sum of the visible cells. For example,
                                    // unrounded amounts of 0.034 and 0.044 add up as 0.03 + 0.04 =
                                    // 0.07, not 0.08.
                                    totals[0] += System.Math.Round(importActive / 3600000.0, 2);
                                    totals[1] += System.Math.Round(importInductive / 3600000.0, 2);
                                    totals[2] += System.Math.Round(importCapacitive / 3600000.0, 2);
                                    totals[3] += System.Math.Round(exportActive / 3600000.0, 2);
                                    totals[4] += System.Math.Round(exportInductive / 3600000.0, 2);
                                    totals[5] += System.Math.Round(exportCapacitive / 3600000.0, 2);
                                }
                            }
                        }
                    }
                }
            }
            // The total row is added in every case. When no day produced a row, it shows zeros
            // under the localized total label. It goes to the grid only, not to the series.
            DataGridViewRow rowTotal = new DataGridViewRow();
            rowTotal.CreateCells(this.dataGridViewCompensation);
            rowTotal.Cells[0].Value = Language.getInstance().GetString("InformationStringReportTotal");
            rowTotal.Cells[1].Value = totals[0];
            rowTotal.Cells[2].Value = totals[1];
            rowTotal.Cells[3].Value = totals[2];
            rowTotal.Cells[4].Value = totals[3];
            rowTotal.Cells[5].Value = totals[4];
            rowTotal.Cells[6].Value = totals[5];
            this.dataGridViewCompensation.Rows.Add(rowTotal);
        }

        /// <summary>
        /// Builds one row per day and tariff zone, then one total row per zone and a grand total.
        /// T1 runs 06:00 to 17:00 and T2 runs 17:00 to 22:00 on the same date. T3 runs from 22:00
        /// to 06:00 on the next date, so each day's T3 row reaches into the following day. The
        /// endsInMonth flag trims the end of the range: on the end date T3 is left out, because it
        /// would reach past the chosen end date. The start date gives all three zones, as its T1
        /// and T2 fall within the range.
        /// </summary>
        private void FillFor3Times()
        {
            // As in the other range reports, dailyReport is false. The zone results go to the grid
            // and the ten series, not to the daily series.
            this._energyData.dailyReport = false;
            // One row per zone (0 for T1, 1 for T2, 2 for T3) and a fourth row for the grand
            // total, each with the six value columns in grid order.
            double[,] totals = new double[4, 6];
            DateTime startValue;
            DateTime endValue;
            this.labelReportInfo1.Text = Language.getInstance().GetString("InformationStringEnergyReportFor3SelectedTimes")
                .Replace("[Date1]", this.dateTimePicker3TStart.Value.ToString("dd.MM.yyyy"))
                .Replace("[Date2]", this.dateTimePicker3TEnd.Value.ToString("dd.MM.yyyy"));
            for (int year = this.dateTimePicker3TStart.Value.Year; year <= this.dateTimePicker3TEnd.Value.Year; year++)
            {
                RecordDeviceDatabaseFile file = (DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._deviceEA.Info.rdd0.Id, year));
                if (file != null)
                {
                    int firstMonth;
                    int lastMonth;
                    ((DatabaseDeviceEA)this._deviceEA.DbDevice).SetDatabase(file);
                    // Years are clipped to the picker months exactly as in FillForDates: only the
                    // first and last years of the range are shortened.
                    if (year == this.dateTimePicker3TStart.Value.Year)
                    {
                        startValue = this.dateTimePicker3TStart.Value;
                        firstMonth = startValue.Month;
                    }
                    else
                    {
                        firstMonth = 1;
                    }
                    if (year == this.dateTimePicker3TEnd.Value.Year)
                    {
                        endValue = this.dateTimePicker3TEnd.Value;
                        lastMonth = endValue.Month;
                    }
                    else
                    {
                        lastMonth = 12;
                    }
                    for (int i = firstMonth; i <= lastMonth; i++)
                    {
                        int firstDay;
                        int lastDay;
                        DateTime day;
                        bool endsInMonth;
                        // As in FillForDates, the start and end days apply only when both month
                        // and year match the pickers. endsInMonth is true only in the month and
                        // year of the end picker, which is where the last day's T3 is dropped.
                        if (i == this.dateTimePicker3TStart.Value.Month)
                        {
                            startValue = this.dateTimePicker3TStart.Value;
                            firstDay = (year == startValue.Year) ? this.dateTimePicker3TStart.Value.Day : 1;
                            startValue = this.dateTimePicker3TStart.Value;
                        }
                        else
                        {
                            firstDay = 1;
                        }
                        if (i == this.dateTimePicker3TEnd.Value.Month)
                        {
                            endValue = this.dateTimePicker3TEnd.Value;
                            lastDay = (year == endValue.Year) ? this.dateTimePicker3TEnd.Value.Day : Utility.GetDayCountInMonth(year, i);
                            endValue = this.dateTimePicker3TEnd.Value;
                            endsInMonth = year == endValue.Year;
                        }
                        else
                        {
                            lastDay = Utility.GetDayCountInMonth(year, i);
                            endsInMonth = false;
                        }
                        for (int j = firstDay; j <= lastDay; j++)
                        {
                            try
                            {
                                // If new DateTime rejects the date, the catch falls back to day 28
                                // (0x1c) for February of a year divisible by 4, and to day 30
                                // otherwise. The day value is used only to build the row keys.
                                day = new DateTime(year, i, j);
                            }
                            catch
                            {
                                if ((i == 2) && ((year % 4) == 0))
                                {
                                    day = new DateTime(year, i, 0x1c);
                                }
                                else
                                {
                                    day = new DateTime(year, i, 30);
                                }
                            }
                            // Each day runs the three zones in order. A zone without records, or
                            // without a measurement at either end, adds no row and leaves its
                            // totals unchanged.
                            for (int zone = 0; zone < 3; zone++)
                            {
                                int startHour;
                                int endHour;
                                string zoneName = "";
                                RecordEnergiesEA[] recordEnergiesArray = null;
                                string key = "";
                                if (zone == 0)
                                {
                                    // T1 covers the same date from 06:00 to 17:00 (0x11), with a
                                    // key such as 05.03.2021 : T1.
                                    startHour = 6;
                                    endHour = 0x11;
                                    zoneName = "T1";
                                    recordEnergiesArray = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetFirstLastRecords2(new DateTime(year, i, j, startHour, 0, 0), new DateTime(year, i, j, endHour, 0, 0));
                                    key = day.ToString("dd.MM.yyyy") + " : " + zoneName;
                                }
                                else if (zone == 1)
                                {
                                    // T2 runs from 17:00 (0x11) to 22:00 (0x16) on the same date.
                                    // Its key has the same single-date form as T1, such as
                                    // 05.03.2021 : T2.
                                    startHour = 0x11;
                                    endHour = 0x16;
                                    zoneName = "T2";
                                    recordEnergiesArray = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetFirstLastRecords2(new DateTime(year, i, j, startHour, 0, 0), new DateTime(year, i, j, endHour, 0, 0));
                                    key = day.ToString("dd.MM.yyyy") + " : " + zoneName;
                                }
                                else
                                {
                                    // For example, with the range 01.03 to 03.03, the T3 rows are
                                    // those starting on the 1st and the 2nd. On the 3rd, the last
                                    // day inside the end month and year, T3 is skipped by
                                    // continue.
                                    if (j == lastDay)
                                    {
                                        if (endsInMonth)
                                        {
                                            continue;
                                        }
                                    }
                                    startHour = 0x16;
                                    endHour = 6;
                                    zoneName = "T3";
                                    // startValue and endValue are reused here for the T3 window,
                                    // and the end is moved one day ahead. For example, 05.03 gives
                                    // 05.03 22:00 to 06.03 06:00 and the key 05.03.2021 -
                                    // 06.03.2021 : T3. AddDays rolls over month and year ends, so
                                    // 31.12.2021 06:00 becomes 01.01.2022 06:00.
                                    startValue = new DateTime(year, i, j, startHour, 0, 0);
                                    endValue = new DateTime(year, i, j, endHour, 0, 0);
                                    recordEnergiesArray = ((TableEnergiesEA)((DatabaseDeviceEA)this._deviceEA.DbDevice).tableEnergies).GetFirstLastRecords2(startValue, endValue.AddDays(1.0));
                                    key = day.ToString("dd.MM.yyyy") + " - " + day.AddDays(1.0).ToString("dd.MM.yyyy") + " : " + zoneName;
                                }
                                if (recordEnergiesArray != null)
                                {
                                    double voltageFirst;
                                    double currentFirst;
                                    double voltageLast;
                                    double currentLast;
                                    double importActiveLast;
                                    double importActiveFirst;
                                    double importActive;
                                    double importInductiveLast;
                                    double importInductiveFirst;
                                    double importInductive;
                                    double importCapacitiveLast;
                                    double importCapacitiveFirst;
                                    double importCapacitive;
                                    double exportActiveLast;
                                    double exportActiveFirst;
                                    double exportActive;
                                    double exportInductiveLast;
                                    double exportInductiveFirst;
                                    double exportInductive;
                                    double exportCapacitiveLast;
                                    double exportCapacitiveFirst;
                                    double exportCapacitive;
                                    // Measurements are fetched at the exact time of each end
                                    // record, as in the other reports.
                                    RecordMeasurementsEA rmRecord = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(recordEnergiesArray[0].Time);
                                    RecordMeasurementsEA rmRecord2 = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecord(recordEnergiesArray[1].Time);
                                    if ((rmRecord != null) && (rmRecord2 != null))
                                    {
                                        // Zone amounts are formed exactly as in the other reports,
                                        // from the first and last record inside the zone window,
                                        // each scaled by its own voltage and current.
                                        voltageFirst = rmRecord.Values32[0] * 0.1;
                                        currentFirst = rmRecord.Values32[1];
                                        voltageLast = rmRecord2.Values32[0] * 0.1;
                                        currentLast = rmRecord2.Values32[1];
                                        importActiveLast = (recordEnergiesArray[1].Values64[1] * voltageLast) * currentLast;
                                        importActiveFirst = (recordEnergiesArray[0].Values64[1] * voltageFirst) * currentFirst;
                                        importActive = importActiveLast - importActiveFirst;
                                        importInductiveLast = (recordEnergiesArray[1].Values64[2] * voltageLast) * currentLast;
                                        importInductiveFirst = (recordEnergiesArray[0].Values64[2] * voltageFirst) * currentFirst;
                                        importInductive = importInductiveLast - importInductiveFirst;
                                        importCapacitiveLast = (recordEnergiesArray[1].Values64[3] * voltageLast) * currentLast;
                                        importCapacitiveFirst = (recordEnergiesArray[0].Values64[3] * voltageFirst) * currentFirst;
                                        importCapacitive = importCapacitiveLast - importCapacitiveFirst;
                                        exportActiveLast = (recordEnergiesArray[1].Values64[20] * voltageLast) * currentLast;
                                        exportActiveFirst = (recordEnergiesArray[0].Values64[20] * voltageFirst) * currentFirst;
                                        exportActive = exportActiveLast - exportActiveFirst;
                                        exportInductiveLast = (recordEnergiesArray[1].Values64[21] * voltageLast) * currentLast;
                                        exportInductiveFirst = (recordEnergiesArray[0].Values64[21] * voltageFirst) * currentFirst;
                                        exportInductive = exportInductiveLast - exportInductiveFirst;
                                        exportCapacitiveLast = (recordEnergiesArray[1].Values64[22] * voltageLast) * currentLast;
                                        exportCapacitiveFirst = (recordEnergiesArray[0].Values64[22] * voltageFirst) * currentFirst;
                                        exportCapacitive = exportCapacitiveLast - exportCapacitiveFirst;
                                        double importInductiveRate = (importActive != 0.0) ? Math.Round((double) ((importInductive / importActive) * 100.0), 2) : 0.0;
                                        double importCapacitiveRate = (importActive != 0.0) ? Math.Round((double) ((importCapacitive / importActive) * 100.0), 2) : 0.0;
                                        double exportInductiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportInductive / exportActive) * 100.0), 2) : 0.0;
                                        double exportCapacitiveRate = (exportActive != 0.0) ? Math.Round((double) ((exportCapacitive / exportActive) * 100.0), 2) : 0.0;
                                        DataGridViewRow rowDay = new DataGridViewRow();
                                        rowDay.CreateCells(this.dataGridViewCompensation);
                                        // A day's rows appear in zone order T1, T2, T3, and each
                                        // key carries its zone name. One date can therefore appear
                                        // in up to three keys without a clash.
                                        rowDay.Cells[0].Value = key;
                                        rowDay.Cells[1].Value = System.Math.Round(importActive / 3600000.0, 2);
                                        rowDay.Cells[2].Value = System.Math.Round(importInductive / 3600000.0, 2);
                                        rowDay.Cells[3].Value = System.Math.Round(importCapacitive / 3600000.0, 2);
                                        rowDay.Cells[4].Value = System.Math.Round(exportActive / 3600000.0, 2);
                                        rowDay.Cells[5].Value = System.Math.Round(exportInductive / 3600000.0, 2);
                                        rowDay.Cells[6].Value = System.Math.Round(exportCapacitive / 3600000.0, 2);
                                        this.dataGridViewCompensation.Rows.Add(rowDay);
                                        this.dataImportActive.Add(key, (float) System.Math.Round(importActive / 3600000.0, 2));
                                        this.dataImportInductive.Add(key, (float) System.Math.Round(importInductive / 3600000.0, 2));
                                        this.dataImportCapacitive.Add(key, (float) System.Math.Round(importCapacitive / 3600000.0, 2));
                                        this.dataImportInductiveRate.Add(key, (float) importInductiveRate);
                                        this.dataImportCapacitiveRate.Add(key, (float) importCapacitiveRate);
                                        this.dataExportActive.Add(key, (float) System.Math.Round(exportActive / 3600000.0, 2));
                                        this.dataExportInductive.Add(key, (float) System.Math.Round(exportInductive / 3600000.0, 2));
                                        this.dataExportCapacitive.Add(key, (float) System.Math.Round(exportCapacitive / 3600000.0, 2));
                                        this.dataExportInductiveRate.Add(key, (float) exportInductiveRate);
                                        this.dataExportCapacitiveRate.Add(key, (float) exportCapacitiveRate);
                                        // The rounded values of each row go into the running
                                        // totals of its own zone.
                                        totals[zone, 0] += System.Math.Round(importActive / 3600000.0, 2);
                                        totals[zone, 1] += System.Math.Round(importInductive / 3600000.0, 2);
                                        totals[zone, 2] += System.Math.Round(importCapacitive / 3600000.0, 2);
                                        totals[zone, 3] += System.Math.Round(exportActive / 3600000.0, 2);
                                        totals[zone, 4] += System.Math.Round(exportInductive / 3600000.0, 2);
                                        totals[zone, 5] += System.Math.Round(exportCapacitive / 3600000.0, 2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Each grand-total column is the sum of the three zone columns. Row 3 starts at zero,
            // so adding to it gives the same result as a plain assignment.
            for (int m = 0; m < 6; m++)
            {
                totals[3, m] += totals[0, m] + totals[1, m] + totals[2, m];
            }
            // The zone rows use the fixed English labels Zone 1 to Zone 3, and the last row uses
            // the label Total, unlike the localized total label of FillForDates. These summary
            // rows go to the grid only, not to the ten series.
            for (int n = 0; n < 3; n++)
            {
                DataGridViewRow rowZone = new DataGridViewRow();
                rowZone.CreateCells(this.dataGridViewCompensation);
                rowZone.Cells[0].Value = "Zone " + (n + 1);
                rowZone.Cells[1].Value = totals[n, 0];
                rowZone.Cells[2].Value = totals[n, 1];
                rowZone.Cells[3].Value = totals[n, 2];
                rowZone.Cells[4].Value = totals[n, 3];
                rowZone.Cells[5].Value = totals[n, 4];
                rowZone.Cells[6].Value = totals[n, 5];
                this.dataGridViewCompensation.Rows.Add(rowZone);
            }
            DataGridViewRow rowTotal = new DataGridViewRow();
            rowTotal.CreateCells(this.dataGridViewCompensation);
            rowTotal.Cells[0].Value = "Total";
            rowTotal.Cells[1].Value = totals[3, 0];
            rowTotal.Cells[2].Value = totals[3, 1];
            rowTotal.Cells[3].Value = totals[3, 2];
            rowTotal.Cells[4].Value = totals[3, 3];
            rowTotal.Cells[5].Value = totals[3, 4];
            rowTotal.Cells[6].Value = totals[3, 5];
            this.dataGridViewCompensation.Rows.Add(rowTotal);
        }

        /// <summary>
        /// Maps month numbers 1 to 12 to localized names. Any other number returns an empty string;
        /// for example, 0, which comes from an unselected combo index plus one, would leave a title
        /// or key without its month.
        /// </summary>
        private string GetMonth(int index) {
            switch (index) {
                case 1:
                    return Language.getInstance().GetString("InformationStringJanuary");
                case 2:
                    return Language.getInstance().GetString("InformationStringFebruary");
                case 3:
                    return Language.getInstance().GetString("InformationStringMarch");
                case 4:
                    return Language.getInstance().GetString("InformationStringApril");
                case 5:
                    return Language.getInstance().GetString("InformationStringMay");
                case 6:
                    return Language.getInstance().GetString("InformationStringJune");
                case 7:
                    return Language.getInstance().GetString("InformationStringJuly");
                case 8:
                    return Language.getInstance().GetString("InformationStringAugust");
                case 9:
                    return Language.getInstance().GetString("InformationStringSeptember");
                case 10:
                    return Language.getInstance().GetString("InformationStringOctober");
                case 11:
                    return Language.getInstance().GetString("InformationStringNovember");
                case 12:
                    return Language.getInstance().GetString("InformationStringDecember");
            }
            return "";
        }

        /// <summary>
        /// The preset tariffs hide both time pickers and the dash between them, because
        /// buttonCreate_Click overwrites those pickers with fixed hours for each preset.
        /// </summary>
        private void radioButtonT1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonT1.Checked == true)
            {
                this.dateTimePickerStartTime.Visible = false;
                this.label1.Visible = false;
                this.dateTimePickerEndTime.Visible = false;
            }
        }

        /// <summary>
        /// Behaves like the T1 handler: with a preset chosen, the custom time controls stay hidden.
        /// </summary>
        private void radioButtonT2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonT2.Checked == true)
            {
                this.dateTimePickerStartTime.Visible = false;
                this.label1.Visible = false;
                this.dateTimePickerEndTime.Visible = false;
            }
        }

        /// <summary>
        /// Behaves like the T1 handler for the T3 preset, which is built disabled in
        /// InitializeComponent.
        /// </summary>
        private void radioButtonT3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonT3.Checked == true)
            {
                this.dateTimePickerStartTime.Visible = false;
                this.label1.Visible = false;
                this.dateTimePickerEndTime.Visible = false;
            }
        }

        /// <summary>
        /// Other is the only choice that shows the time pickers. It is also the only one whose
        /// start and end times buttonCreate_Click checks before building the report.
        /// </summary>
        private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonOther.Checked == true)
            {
                this.dateTimePickerStartTime.Visible = true;
                this.label1.Visible = true;
                this.dateTimePickerEndTime.Visible = true;
            }
        }

        /// <summary>
        /// Replaces most of the English texts set in InitializeComponent with localized strings.
        /// Clearing and refilling comboBoxReports drops any selection, which is why Init selects
        /// index 0 only after this method. The T1, T2 and T3 radio texts and the dash labels keep
        /// their designer text. labelPrivateDateRange and labelDateRange share one string.
        /// </summary>
        private void SetText()
        {
            this.Text = Language.getInstance().GetString("InformationStringCreateEnergyReport");
            this.labelReportType.Text = Language.getInstance().GetString("InformationStringTypeReport");
            this.comboBoxReports.Items.Clear();
            this.comboBoxReports.Items.AddRange(new object[]
            {
                Language.getInstance().GetString("InformationStringSelectionYearly"),
                Language.getInstance().GetString("InformationStringSelectionPrivatePeriod"),
                Language.getInstance().GetString("InformationStringSelection3Tariff")
            });
            this.labelEnergyReportSelectionInfo0.Text = Language.getInstance().GetString("InformationStringSelectionInfo0");
            this.radioButtonByYears.Text = Language.getInstance().GetString("InformationStringSelectionForYears");
            this.radioButtonByYear.Text = Language.getInstance().GetString("InformationStringSelectionForYear");
            this.radioButtonByMonth.Text = Language.getInstance().GetString("InformationStringSelectionForMonth");
            this.radioButtonByDay.Text = Language.getInstance().GetString("InformationStringSelectionForDay");
            this.buttonCreate.Text = Language.getInstance().GetString("InformationStringCreate");
            this.labelEnergyReportSelectionInfo1.Text = Language.getInstance().GetString("InformationStringSelectionInfo1");
            this.labelPrivateDateRange.Text = Language.getInstance().GetString("InformationStringPeriod");
            this.labelTariff.Text = Language.getInstance().GetString("InformationStringTariff");
            this.radioButtonOther.Text = Language.getInstance().GetString("InformationStringOther");
            this.labelEnergyReportSelectionInfo2.Text = Language.getInstance().GetString("InformationStringSelectionInfo2");
            this.labelDateRange.Text = Language.getInstance().GetString("InformationStringPeriod");
            this.labelInterval.Text = Language.getInstance().GetString("InformationStringInterval");
            this.labelmm.Text = Language.getInstance().GetString("InformationStringminute");
        }

        /// <summary>
        /// Either combo changing rebuilds the day list, because the number of days depends on both
        /// year and month. The day selection is lost each time.
        /// </summary>
        private void comboBoxMonths_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FillComboBoxDay();
        }

        /// <summary>
        /// A change of year can change the day count, for example February in a leap year, so the
        /// day list is rebuilt here as well.
        /// </summary>
        private void comboBoxYears_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FillComboBoxDay();
        }

        /// <summary>
        /// Fills days 1 up to GetDayCountInMonth(year, month) as integers. If either year or month
        /// is unselected, the list stays empty, which makes the day report stop at its "day not
        /// selected" message.
        /// </summary>
        private void FillComboBoxDay()
        {
            this.comboBoxDays.Items.Clear();
            if ((this.comboBoxYears.SelectedItem != null) && (this.comboBoxMonths.SelectedItem != null))
            {
                int year = int.Parse(this.comboBoxYears.SelectedItem.ToString());
                int month = this.comboBoxMonths.SelectedIndex + 1;
                int dayCountInMonth = Utility.GetDayCountInMonth(year, month);
                for (int i = 0; i < dayCountInMonth; i++)
                {
                    this.comboBoxDays.Items.Add(i + 1);
                }
            }
        }

        /// <summary>
        /// The disposing flag separates a call from Dispose() from a call made during finalization.
        /// Child controls are disposed through base.Dispose. The caller's label and grid are never
        /// added to this form's controls, so disposing the form leaves them untouched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and sizes the controls and wires their events. The three content panels
        /// share one point and size, so comboBoxReports_SelectedIndexChanged can show one at a
        /// time. The interval box accepts 1 to 1440 with 60 as its starting value and, like its two
        /// labels, starts hidden. radioButtonT3 starts disabled. Most texts set here are replaced
        /// by SetText right after this method returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.panelContent1 = new Panel();
            this.radioButtonOther = new RadioButton();
            this.radioButtonT3 = new RadioButton();
            this.radioButtonT2 = new RadioButton();
            this.radioButtonT1 = new RadioButton();
            this.label1 = new Label();
            this.labelTariff = new Label();
            this.labelPrivateSplit = new Label();
            this.dateTimePickerStartDate = new DateTimePicker();
            this.labelPrivateDateRange = new Label();
            this.dateTimePickerEndDate = new DateTimePicker();
            this.dateTimePickerStartTime = new DateTimePicker();
            this.dateTimePickerEndTime = new DateTimePicker();
            this.labelEnergyReportSelectionInfo1 = new Label();
            this.panelContent2 = new Panel();
            this.labelEnergyReportSelectionInfo2 = new Label();
            this.dateTimePicker3TEnd = new DateTimePicker();
            this.labelSplit = new Label();
            this.labelDateRange = new Label();
            this.dateTimePicker3TStart = new DateTimePicker();
            this.panelContent0 = new Panel();
            this.numericUpDownInterval = new NumericUpDown();
            this.labelmm = new Label();
            this.labelInterval = new Label();
            this.radioButtonByYears = new RadioButton();
            this.comboBoxDays = new ComboBox();
            this.radioButtonByYear = new RadioButton();
            this.comboBoxYears = new ComboBox();
            this.radioButtonByMonth = new RadioButton();
            this.comboBoxMonths = new ComboBox();
            this.radioButtonByDay = new RadioButton();
            this.labelEnergyReportSelectionInfo0 = new Label();
            this.labelReportType = new Label();
            this.comboBoxReports = new ComboBox();
            this.buttonCreate = new Button();
            this.groupBox1.SuspendLayout();
            this.panelContent1.SuspendLayout();
            this.panelContent2.SuspendLayout();
            this.panelContent0.SuspendLayout();
            this.numericUpDownInterval.BeginInit();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.panelContent1);
            this.groupBox1.Controls.Add(this.panelContent2);
            this.groupBox1.Controls.Add(this.panelContent0);
            this.groupBox1.Controls.Add(this.labelReportType);
            this.groupBox1.Controls.Add(this.comboBoxReports);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(690, 145);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.panelContent1.Controls.Add(this.radioButtonOther);
            this.panelContent1.Controls.Add(this.radioButtonT3);
            this.panelContent1.Controls.Add(this.radioButtonT2);
            this.panelContent1.Controls.Add(this.radioButtonT1);
            this.panelContent1.Controls.Add(this.label1);
            this.panelContent1.Controls.Add(this.labelTariff);
            this.panelContent1.Controls.Add(this.labelPrivateSplit);
            this.panelContent1.Controls.Add(this.dateTimePickerStartDate);
            this.panelContent1.Controls.Add(this.labelPrivateDateRange);
            this.panelContent1.Controls.Add(this.dateTimePickerEndDate);
            this.panelContent1.Controls.Add(this.dateTimePickerStartTime);
            this.panelContent1.Controls.Add(this.dateTimePickerEndTime);
            this.panelContent1.Controls.Add(this.labelEnergyReportSelectionInfo1);
            this.panelContent1.Location = new Point(9, 40);
            this.panelContent1.Name = "panelContent1";
            this.panelContent1.Size = new Size(0x29f, 90);
            this.panelContent1.TabIndex = 20;
            this.radioButtonOther.AutoSize = true;
            this.radioButtonOther.Location = new Point(0x157, 62);
            this.radioButtonOther.Name = "radioButtonOther";
            this.radioButtonOther.Size = new Size(50, 0x11);
            this.radioButtonOther.TabIndex = 0x1c;
            this.radioButtonOther.TabStop = true;
            this.radioButtonOther.Text = "Other";
            this.radioButtonOther.UseVisualStyleBackColor = true;
            this.radioButtonOther.CheckedChanged += new EventHandler(this.radioButtonOther_CheckedChanged);
            this.radioButtonT3.AutoSize = true;
            this.radioButtonT3.Enabled = false;
            this.radioButtonT3.Location = new Point(0x233, 0x29);
            this.radioButtonT3.Name = "radioButtonT3";
            this.radioButtonT3.Size = new Size(0x68, 0x11);
            this.radioButtonT3.TabIndex = 0x1b;
            this.radioButtonT3.TabStop = true;
            this.radioButtonT3.Text = "T3 (from 22 to 06 )";
            this.radioButtonT3.UseVisualStyleBackColor = true;
            this.radioButtonT3.CheckedChanged += new EventHandler(this.radioButtonT3_CheckedChanged);
            this.radioButtonT2.AutoSize = true;
            this.radioButtonT2.Location = new Point(0x1c5, 40);
            this.radioButtonT2.Name = "radioButtonT2";
            this.radioButtonT2.Size = new Size(0x68, 0x11);
            this.radioButtonT2.TabIndex = 0x1a;
            this.radioButtonT2.TabStop = true;
            this.radioButtonT2.Text = "T2 (from 17 to 22 )";
            this.radioButtonT2.UseVisualStyleBackColor = true;
            this.radioButtonT2.CheckedChanged += new EventHandler(this.radioButtonT2_CheckedChanged);
            this.radioButtonT1.AutoSize = true;
            this.radioButtonT1.Location = new Point(0x157, 0x27);
            this.radioButtonT1.Name = "radioButtonT1";
            this.radioButtonT1.Size = new Size(0x68, 0x11);
            this.radioButtonT1.TabIndex = 0x19;
            this.radioButtonT1.TabStop = true;
            this.radioButtonT1.Text = "T1 (from 06 to 17 )";
            this.radioButtonT1.UseVisualStyleBackColor = true;
            this.radioButtonT1.CheckedChanged += new EventHandler(this.radioButtonT1_CheckedChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x1db, 0x42);
            this.label1.Name = "label1";
            this.label1.Size = new Size(10, 13);
            this.label1.TabIndex = 0x18;
            this.label1.Text = "-";
            this.labelTariff.AutoSize = true;
            this.labelTariff.Location = new Point(0x103, 0x2f);
            this.labelTariff.Name = "labelTariff";
            this.labelTariff.Size = new Size(0x3c, 13);
            this.labelTariff.TabIndex = 0x17;
            this.labelTariff.Text = "Time range";
            this.labelPrivateSplit.AutoSize = true;
            this.labelPrivateSplit.Location = new Point(0x9b, 0x2f);
            this.labelPrivateSplit.Name = "labelPrivateSplit";
            this.labelPrivateSplit.Size = new Size(10, 13);
            this.labelPrivateSplit.TabIndex = 0x16;
            this.labelPrivateSplit.Text = "-";
            this.dateTimePickerStartDate.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerStartDate.Location = new Point(0x42, 0x2c);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new Size(0x52, 20);
            this.dateTimePickerStartDate.TabIndex = 0x11;
            this.labelPrivateDateRange.AutoSize = true;
            this.labelPrivateDateRange.Location = new Point(2, 0x2f);
            this.labelPrivateDateRange.Name = "labelPrivateDateRange";
            this.labelPrivateDateRange.Size = new Size(0x3e, 13);
            this.labelPrivateDateRange.TabIndex = 0x15;
            this.labelPrivateDateRange.Text = "Date range";
            this.dateTimePickerEndDate.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerEndDate.Location = new Point(0xab, 0x2c);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new Size(0x52, 20);
            this.dateTimePickerEndDate.TabIndex = 0x12;
            this.dateTimePickerStartTime.Format = DateTimePickerFormat.Time;
            this.dateTimePickerStartTime.Location = new Point(0x18f, 0x3f);
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.ShowUpDown = true;
            this.dateTimePickerStartTime.Size = new Size(70, 20);
            this.dateTimePickerStartTime.TabIndex = 0x13;
            this.dateTimePickerEndTime.Format = DateTimePickerFormat.Time;
            this.dateTimePickerEndTime.Location = new Point(0x1eb, 0x3f);
            this.dateTimePickerEndTime.Name = "dateTimePickerEndTime";
            this.dateTimePickerEndTime.ShowUpDown = true;
            this.dateTimePickerEndTime.Size = new Size(70, 20);
            this.dateTimePickerEndTime.TabIndex = 20;
            this.labelEnergyReportSelectionInfo1.AutoSize = true;
            this.labelEnergyReportSelectionInfo1.Location = new Point(2, 12);
            this.labelEnergyReportSelectionInfo1.Name = "labelEnergyReportSelectionInfo1";
            this.labelEnergyReportSelectionInfo1.Size = new Size(0x19f, 13);
            this.labelEnergyReportSelectionInfo1.TabIndex = 15;
            this.labelEnergyReportSelectionInfo1.Text = "Sum of electricity consumed and delivered to the network for the selected period and time range ( until 2 seconds within specified time)";
            this.panelContent2.Controls.Add(this.labelEnergyReportSelectionInfo2);
            this.panelContent2.Controls.Add(this.dateTimePicker3TEnd);
            this.panelContent2.Controls.Add(this.labelSplit);
            this.panelContent2.Controls.Add(this.labelDateRange);
            this.panelContent2.Controls.Add(this.dateTimePicker3TStart);
            this.panelContent2.Location = new Point(9, 40);
            this.panelContent2.Name = "panelContent2";
            this.panelContent2.Size = new Size(0x29f, 90);
            this.panelContent2.TabIndex = 0x15;
            this.labelEnergyReportSelectionInfo2.AutoSize = true;
            this.labelEnergyReportSelectionInfo2.Location = new Point(2, 12);
            this.labelEnergyReportSelectionInfo2.Name = "labelEnergyReportSelectionInfo2";
            this.labelEnergyReportSelectionInfo2.Size = new Size(584, 13);
            this.labelEnergyReportSelectionInfo2.TabIndex = 14;
            this.labelEnergyReportSelectionInfo2.Text = "Sumy of electricity consumed and delivered to the network for the second tariff 17 to 22 and the third tariff  22 through 06 and the Sum to the selected period";
            this.dateTimePicker3TEnd.CustomFormat = "";
            this.dateTimePicker3TEnd.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker3TEnd.Location = new Point(0xae, 0x26);
            this.dateTimePicker3TEnd.Name = "dateTimePicker3TEnd";
            this.dateTimePicker3TEnd.Size = new Size(0x52, 20);
            this.dateTimePicker3TEnd.TabIndex = 10;
            this.labelSplit.AutoSize = true;
            this.labelSplit.Location = new Point(0x9e, 0x2a);
            this.labelSplit.Name = "labelSplit";
            this.labelSplit.Size = new Size(10, 13);
            this.labelSplit.TabIndex = 9;
            this.labelSplit.Text = "-";
            this.labelDateRange.AutoSize = true;
            this.labelDateRange.Location = new Point(2, 0x29);
            this.labelDateRange.Name = "labelDateRange";
            this.labelDateRange.Size = new Size(0x3e, 13);
            this.labelDateRange.TabIndex = 8;
            this.labelDateRange.Text = "Date range";
            this.dateTimePicker3TStart.CustomFormat = "";
            this.dateTimePicker3TStart.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker3TStart.Location = new Point(70, 0x25);
            this.dateTimePicker3TStart.Name = "dateTimePicker3TStart";
            this.dateTimePicker3TStart.Size = new Size(0x52, 20);
            this.dateTimePicker3TStart.TabIndex = 7;
            this.panelContent0.Controls.Add(this.numericUpDownInterval);
            this.panelContent0.Controls.Add(this.labelmm);
            this.panelContent0.Controls.Add(this.labelInterval);
            this.panelContent0.Controls.Add(this.radioButtonByYears);
            this.panelContent0.Controls.Add(this.comboBoxDays);
            this.panelContent0.Controls.Add(this.radioButtonByYear);
            this.panelContent0.Controls.Add(this.comboBoxYears);
            this.panelContent0.Controls.Add(this.radioButtonByMonth);
            this.panelContent0.Controls.Add(this.comboBoxMonths);
            this.panelContent0.Controls.Add(this.radioButtonByDay);
            this.panelContent0.Controls.Add(this.labelEnergyReportSelectionInfo0);
            this.panelContent0.Location = new Point(9, 40);
            this.panelContent0.Name = "panelContent0";
            this.panelContent0.Size = new Size(0x29f, 90);
            this.panelContent0.TabIndex = 0x16;
            this.numericUpDownInterval.Location = new Point(0x148, 0x3b);
            int[] bits = new int[4];
            bits[0] = 0x5a0;
            this.numericUpDownInterval.Maximum = new decimal(bits);
            int[] minimumBits = new int[4];
            minimumBits[0] = 1;
            this.numericUpDownInterval.Minimum = new decimal(minimumBits);
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            this.numericUpDownInterval.Size = new Size(0x2c, 20);
            this.numericUpDownInterval.TabIndex = 0x1a;
            int[] valueBits = new int[4];
            valueBits[0] = 60;
            this.numericUpDownInterval.Value = new decimal(valueBits);
            this.numericUpDownInterval.Visible = false;
            this.labelmm.AutoSize = true;
            this.labelmm.Location = new Point(378, 0x40);
            this.labelmm.Name = "labelmm";
            this.labelmm.Size = new Size(0x13, 13);
            this.labelmm.TabIndex = 0x19;
            this.labelmm.Text = "min";
            this.labelmm.Visible = false;
            this.labelInterval.AutoSize = true;
            this.labelInterval.Location = new Point(0x145, 0x2a);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new Size(0x47, 13);
            this.labelInterval.TabIndex = 0x17;
            this.labelInterval.Text = "Time interval";
            this.labelInterval.Visible = false;
            this.radioButtonByYears.AutoSize = true;
            this.radioButtonByYears.Location = new Point(5, 0x25);
            this.radioButtonByYears.Name = "radioButtonByYears";
            this.radioButtonByYears.Size = new Size(0x4d, 0x11);
            this.radioButtonByYears.TabIndex = 0x10;
            this.radioButtonByYears.TabStop = true;
            this.radioButtonByYears.Text = "For all years";
            this.radioButtonByYears.UseVisualStyleBackColor = true;
            this.radioButtonByYears.CheckedChanged += new EventHandler(this.radioButtonForYears_CheckedChanged);
            this.comboBoxDays.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDays.FormattingEnabled = true;
            this.comboBoxDays.Location = new Point(0xe9, 0x3b);
            this.comboBoxDays.Name = "comboBoxDays";
            this.comboBoxDays.Size = new Size(0x42, 0x15);
            this.comboBoxDays.TabIndex = 0x16;
            this.radioButtonByYear.AutoSize = true;
            this.radioButtonByYear.Location = new Point(0x58, 0x25);
            this.radioButtonByYear.Name = "radioButtonByYear";
            this.radioButtonByYear.Size = new Size(0x42, 0x11);
            this.radioButtonByYear.TabIndex = 0x11;
            this.radioButtonByYear.TabStop = true;
            this.radioButtonByYear.Text = "For year";
            this.radioButtonByYear.UseVisualStyleBackColor = true;
            this.radioButtonByYear.CheckedChanged += new EventHandler(this.radioButtonForYear_CheckedChanged);
            this.comboBoxYears.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxYears.FormattingEnabled = true;
            this.comboBoxYears.Location = new Point(0x58, 0x3b);
            this.comboBoxYears.Name = "comboBoxYears";
            this.comboBoxYears.Size = new Size(0x42, 0x15);
            this.comboBoxYears.TabIndex = 20;
            this.comboBoxYears.SelectedIndexChanged += new EventHandler(this.comboBoxYears_SelectedIndexChanged);
            this.radioButtonByMonth.AutoSize = true;
            this.radioButtonByMonth.Location = new Point(160, 0x25);
            this.radioButtonByMonth.Name = "radioButtonByMonth";
            this.radioButtonByMonth.Size = new Size(0x43, 0x11);
            this.radioButtonByMonth.TabIndex = 0x12;
            this.radioButtonByMonth.TabStop = true;
            this.radioButtonByMonth.Text = "For month";
            this.radioButtonByMonth.UseVisualStyleBackColor = true;
            this.radioButtonByMonth.CheckedChanged += new EventHandler(this.radioButtonForMonth_CheckedChanged);
            this.comboBoxMonths.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMonths.FormattingEnabled = true;
            this.comboBoxMonths.Location = new Point(160, 0x3b);
            this.comboBoxMonths.Name = "comboBoxMonths";
            this.comboBoxMonths.Size = new Size(0x42, 0x15);
            this.comboBoxMonths.TabIndex = 0x15;
            this.comboBoxMonths.SelectedIndexChanged += new EventHandler(this.comboBoxMonths_SelectedIndexChanged);
            this.radioButtonByDay.AutoSize = true;
            this.radioButtonByDay.Location = new Point(0xe9, 0x25);
            this.radioButtonByDay.Name = "radioButtonByDay";
            this.radioButtonByDay.Size = new Size(0x4b, 0x11);
            this.radioButtonByDay.TabIndex = 0x13;
            this.radioButtonByDay.TabStop = true;
            this.radioButtonByDay.Text = "For the day";
            this.radioButtonByDay.UseVisualStyleBackColor = true;
            this.radioButtonByDay.CheckedChanged += new EventHandler(this.radioButtonForDay_CheckedChanged);
            this.labelEnergyReportSelectionInfo0.AutoSize = true;
            this.labelEnergyReportSelectionInfo0.Location = new Point(2, 12);
            this.labelEnergyReportSelectionInfo0.Name = "labelEnergyReportSelectionInfo0";
            this.labelEnergyReportSelectionInfo0.Size = new Size(240, 13);
            this.labelEnergyReportSelectionInfo0.TabIndex = 15;
            this.labelEnergyReportSelectionInfo0.Text = "The sum of the electricity consumed and delivered to the network for:";
            this.labelReportType.AutoSize = true;
            this.labelReportType.Location = new Point(6, 0x10);
            this.labelReportType.Name = "labelReportType";
            this.labelReportType.Size = new Size(0x3d, 13);
            this.labelReportType.TabIndex = 0x10;
            this.labelReportType.Text = "Statistics for ";
            this.comboBoxReports.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxReports.FormattingEnabled = true;
            this.comboBoxReports.Items.AddRange(new object[]
            {
                "Yearly",
                "Selected period",
                "Selected period with 3 types of tariff"
            });
            this.comboBoxReports.Location = new Point(0x52, 13);
            this.comboBoxReports.Name = "comboBoxReports";
            this.comboBoxReports.Size = new Size(0x8b, 0x15);
            this.comboBoxReports.TabIndex = 0x11;
            this.comboBoxReports.SelectedIndexChanged += new EventHandler(this.comboBoxReports_SelectedIndexChanged);
            this.buttonCreate.Location = new Point(560, 0x97);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new Size(0x74, 0x17);
            this.buttonCreate.TabIndex = 0x12;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(690, 182);
            base.Controls.Add(this.buttonCreate);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MaximumSize = new Size(696, 204);
            base.Name = "FormStatisticsEAReportSelection1";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Create Energy Report";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelContent1.ResumeLayout(false);
            this.panelContent1.PerformLayout();
            this.panelContent2.ResumeLayout(false);
            this.panelContent2.PerformLayout();
            this.panelContent0.ResumeLayout(false);
            this.panelContent0.PerformLayout();
            this.numericUpDownInterval.EndInit();
            base.ResumeLayout(false);
        }
    }
}
