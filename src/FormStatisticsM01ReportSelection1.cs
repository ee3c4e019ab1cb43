/*
 * Lets the user pick one of three energy reports and fills a grid and five dictionaries that the
 * caller passes in. The three reports are differences per year, month or day; per-day differences
 * inside a daily time window; and per-day T1/T2/T3 tariff differences. The constructor stores
 * those targets, builds and localizes the controls, then selects defaults, and the report combo
 * shows one of three option panels. The Create button clears every target, checks the inputs of
 * the chosen report, runs one Fill method and closes the form. Each Fill method points the device
 * database at a year's file, takes the first and last energy records of each period, and turns
 * their counter differences into rounded kilo-unit values and percent rates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The form fills only objects the caller gave it and keeps no copy of the results. Each grid
    /// row holds four cells: a period label, then the active, inductive and capacitive differences
    /// divided by 1000 and rounded to two decimals.
    /// </summary>
    class FormStatisticsM01ReportSelection1 : Form
    {
        /// <summary>
        /// Dispose disposes this container, but InitializeComponent never assigns it, so it stays
        /// null and the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        /// <summary>
        /// Unlike panelContent0 and panelContent2, which sit on the form, this panel lives inside
        /// groupBox1. All three use location (5, 40), so they overlap, and
        /// comboBoxReports_SelectedIndexChanged keeps exactly one of them visible.
        /// </summary>
        private Panel panelContent1;
        private Label labelReportType;
        private ComboBox comboBoxReports;
        private RadioButton radioButtonOther;
        private RadioButton radioButtonT3;
        private RadioButton radioButtonT2;
        private RadioButton radioButtonT1;
        private Label label1;
        private Label labelStartTime;
        private Button buttonCreate;
        private Label labelPrivateSplit;
        private DateTimePicker dateTimePickerStartDate;
        private Label labelPrivateDateRange;
        private DateTimePicker dateTimePickerEndDate;
        private DateTimePicker dateTimePickerStartTime;
        private DateTimePicker dateTimePickerEndTime;
        private Label labelInfo1;
        private Panel panelContent2;
        private Label labelInfo2;
        private DateTimePicker dateTimePicker3TEnd;
        private Label labelSplit;
        private Label labelDateRange;
        private DateTimePicker dateTimePicker3TStart;
        private Panel panelContent0;
        private RadioButton radioButtonForYears;
        /// <summary>
        /// FillForDay reads the chosen day as SelectedIndex + 1, so item n must stand for day n + 1
        /// of the month.
        /// </summary>
        private ComboBox comboBoxDays;
        private RadioButton radioButtonForYear;
        /// <summary>
        /// Holds the Year values of the device's database files. FillForYear, FillForMonth and
        /// FillForDay parse the item text back with Int32.Parse, so each item's text must be a
        /// plain integer year.
        /// </summary>
        private ComboBox comboBoxYears;
        private RadioButton radioButtonForMonth;
        /// <summary>
        /// Item order is January through December, and the Fill methods turn SelectedIndex + 1 into
        /// the month number; reordering the list would shift every month.
        /// </summary>
        private ComboBox comboBoxMonths;
        private RadioButton radioButtonForDay;
        private Label labelInfo0;
        /// <summary>
        /// Supplies the device id used to look up database files, and its DbDevice is the database
        /// that every Fill method points at a year's file with SetDatabase. That selection is left
        /// in place when the form closes.
        /// </summary>
        private DeviceM01 _deviceM01;
        /// <summary>
        /// The caller's label; each Fill method sets it to a localized description of the report it
        /// is building.
        /// </summary>
        private Label labelReportInfo1;
        /// <summary>
        /// The caller's grid. Rows are built with CreateCells against it and cells 0 to 3 are
        /// written, so it needs at least four columns.
        /// </summary>
        private DataGridView dataGridViewCompensation;
        /// <summary>
        /// Both rate dictionaries are keyed by the same row label as the grid. Values are the
        /// inductive or capacitive difference as a percentage of the active difference, rounded to
        /// two decimals, or 0 when the active difference is 0.
        /// </summary>
        private Dictionary<String, Single> dataImportInductiveRate;
        private Dictionary<String, Single> dataImportCapacitiveRate;
        /// <summary>
        /// These three hold the same rounded kilo-unit values as grid cells 1 to 3, keyed by row
        /// label. Dictionary.Add throws on a repeated key, so each label has to be unique within
        /// one report.
        /// </summary>
        private Dictionary<String, Single> dataImportActive;
        private Dictionary<String, Single> dataImportInductive;
        private Dictionary<String, Single> dataImportCapacitive;

        /// <summary>
        /// Disposes the component container when called from Dispose() rather than a finalizer,
        /// then lets Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) 
        { 
            if(disposing && (components != null)) 
            { 
                components.Dispose(); 
            } 
            base.Dispose(disposing); 
        }

        /// <summary>
        /// Builds the three overlapping option panels, the report combo and the Create button, and
        /// wires every event handler used below. The texts set here are replaced by SetText, and
        /// the report items added here are cleared and rebuilt by SetText.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelContent0 = new System.Windows.Forms.Panel();
            this.radioButtonForYears = new System.Windows.Forms.RadioButton();
            this.comboBoxDays = new System.Windows.Forms.ComboBox();
            this.radioButtonForYear = new System.Windows.Forms.RadioButton();
            this.comboBoxYears = new System.Windows.Forms.ComboBox();
            this.radioButtonForMonth = new System.Windows.Forms.RadioButton();
            this.comboBoxMonths = new System.Windows.Forms.ComboBox();
            this.radioButtonForDay = new System.Windows.Forms.RadioButton();
            this.labelInfo0 = new System.Windows.Forms.Label();
            this.panelContent2 = new System.Windows.Forms.Panel();
            this.labelInfo2 = new System.Windows.Forms.Label();
            this.dateTimePicker3TEnd = new System.Windows.Forms.DateTimePicker();
            this.labelSplit = new System.Windows.Forms.Label();
            this.labelDateRange = new System.Windows.Forms.Label();
            this.dateTimePicker3TStart = new System.Windows.Forms.DateTimePicker();
            this.panelContent1 = new System.Windows.Forms.Panel();
            this.radioButtonOther = new System.Windows.Forms.RadioButton();
            this.radioButtonT3 = new System.Windows.Forms.RadioButton();
            this.radioButtonT2 = new System.Windows.Forms.RadioButton();
            this.radioButtonT1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.labelPrivateSplit = new System.Windows.Forms.Label();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.labelPrivateDateRange = new System.Windows.Forms.Label();
            this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEndTime = new System.Windows.Forms.DateTimePicker();
            this.labelInfo1 = new System.Windows.Forms.Label();
            this.labelReportType = new System.Windows.Forms.Label();
            this.comboBoxReports = new System.Windows.Forms.ComboBox();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.panelContent0.SuspendLayout();
            this.panelContent2.SuspendLayout();
            this.panelContent1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelContent1);
            this.groupBox1.Controls.Add(this.labelReportType);
            this.groupBox1.Controls.Add(this.comboBoxReports);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(681, 145);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // panelContent0
            // 
            this.panelContent0.Controls.Add(this.radioButtonForYears);
            this.panelContent0.Controls.Add(this.comboBoxDays);
            this.panelContent0.Controls.Add(this.radioButtonForYear);
            this.panelContent0.Controls.Add(this.comboBoxYears);
            this.panelContent0.Controls.Add(this.radioButtonForMonth);
            this.panelContent0.Controls.Add(this.comboBoxMonths);
            this.panelContent0.Controls.Add(this.radioButtonForDay);
            this.panelContent0.Controls.Add(this.labelInfo0);
            this.panelContent0.Location = new System.Drawing.Point(5, 40);
            this.panelContent0.Name = "panelContent0";
            this.panelContent0.Size = new System.Drawing.Size(671, 90);
            this.panelContent0.TabIndex = 22;
            // 
            // radioButtonForYears
            // 
            this.radioButtonForYears.AutoSize = true;
            this.radioButtonForYears.Location = new System.Drawing.Point(5, 37);
            this.radioButtonForYears.Name = "radioButtonForYears";
            this.radioButtonForYears.Size = new System.Drawing.Size(87, 19);
            this.radioButtonForYears.TabIndex = 16;
            this.radioButtonForYears.TabStop = true;
            this.radioButtonForYears.Text = "All Years";
            this.radioButtonForYears.UseVisualStyleBackColor = true;
            this.radioButtonForYears.CheckedChanged += new System.EventHandler(this.radioButtonForYears_CheckedChanged);
            // 
            // comboBoxDays
            // 
            this.comboBoxDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDays.FormattingEnabled = true;
            this.comboBoxDays.Location = new System.Drawing.Point(233, 59);
            this.comboBoxDays.Name = "comboBoxDays";
            this.comboBoxDays.Size = new System.Drawing.Size(66, 21);
            this.comboBoxDays.TabIndex = 22;
            // 
            // radioButtonForYear
            // 
            this.radioButtonForYear.AutoSize = true;
            this.radioButtonForYear.Location = new System.Drawing.Point(88, 37);
            this.radioButtonForYear.Name = "radioButtonForYear";
            this.radioButtonForYear.Size = new System.Drawing.Size(73, 19);
            this.radioButtonForYear.TabIndex = 17;
            this.radioButtonForYear.TabStop = true;
            this.radioButtonForYear.Text = "For year";
            this.radioButtonForYear.UseVisualStyleBackColor = true;
            this.radioButtonForYear.CheckedChanged += new System.EventHandler(this.radioButtonForYear_CheckedChanged);
            // 
            // comboBoxYears
            // 
            this.comboBoxYears.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYears.FormattingEnabled = true;
            this.comboBoxYears.Location = new System.Drawing.Point(88, 59);
            this.comboBoxYears.Name = "comboBoxYears";
            this.comboBoxYears.Size = new System.Drawing.Size(66, 21);
            this.comboBoxYears.TabIndex = 20;
            // 
            // radioButtonForMonth
            // 
            this.radioButtonForMonth.AutoSize = true;
            this.radioButtonForMonth.Location = new System.Drawing.Point(160, 37);
            this.radioButtonForMonth.Name = "radioButtonForMonth";
            this.radioButtonForMonth.Size = new System.Drawing.Size(72, 19);
            this.radioButtonForMonth.TabIndex = 18;
            this.radioButtonForMonth.TabStop = true;
            this.radioButtonForMonth.Text = "For month";
            this.radioButtonForMonth.UseVisualStyleBackColor = true;
            this.radioButtonForMonth.CheckedChanged += new System.EventHandler(this.radioButtonForMonth_CheckedChanged);
            // 
            // comboBoxMonths
            // 
            this.comboBoxMonths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonths.FormattingEnabled = true;
            this.comboBoxMonths.Location = new System.Drawing.Point(160, 59);
            this.comboBoxMonths.Name = "comboBoxMonths";
            this.comboBoxMonths.Size = new System.Drawing.Size(66, 21);
            this.comboBoxMonths.TabIndex = 21;
            // 
            // radioButtonForDay
            // 
            this.radioButtonForDay.AutoSize = true;
            this.radioButtonForDay.Enabled = false;
            this.radioButtonForDay.Location = new System.Drawing.Point(233, 37);
            this.radioButtonForDay.Name = "radioButtonForDay";
            this.radioButtonForDay.Size = new System.Drawing.Size(83, 19);
            this.radioButtonForDay.TabIndex = 19;
            this.radioButtonForDay.TabStop = true;
            this.radioButtonForDay.Text = "For a date";
            this.radioButtonForDay.UseVisualStyleBackColor = true;
            this.radioButtonForDay.CheckedChanged += new System.EventHandler(this.radioButtonForDay_CheckedChanged);
            // 
            // labelInfo0
            // 
            this.labelInfo0.AutoSize = true;
            this.labelInfo0.Location = new System.Drawing.Point(2, 12);
            this.labelInfo0.Name = "labelInfo0";
            this.labelInfo0.Size = new System.Drawing.Size(285, 15);
            this.labelInfo0.TabIndex = 15;
            this.labelInfo0.Text = "The report contains the difference for the specified period.";
            // 
            // panelContent2
            // 
            this.panelContent2.Controls.Add(this.labelInfo2);
            this.panelContent2.Controls.Add(this.dateTimePicker3TEnd);
            this.panelContent2.Controls.Add(this.labelSplit);
            this.panelContent2.Controls.Add(this.labelDateRange);
            this.panelContent2.Controls.Add(this.dateTimePicker3TStart);
            this.panelContent2.Location = new System.Drawing.Point(5, 40);
            this.panelContent2.Name = "panelContent2";
            this.panelContent2.Size = new System.Drawing.Size(671, 90);
            this.panelContent2.TabIndex = 21;
            // 
            // labelInfo2
            // 
            this.labelInfo2.AutoSize = true;
            this.labelInfo2.Location = new System.Drawing.Point(2, 12);
            this.labelInfo2.Name = "labelInfo2";
            this.labelInfo2.Size = new System.Drawing.Size(681, 15);
            this.labelInfo2.TabIndex = 14;
            this.labelInfo2.Text = "The report contains T1 (06:00-17:00), T2 (17:00-22:00), T3 (22:00-06:00) energy di" +
    "fferences for the specified period.";
            // 
            // dateTimePicker3TEnd
            // 
            this.dateTimePicker3TEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker3TEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3TEnd.Location = new System.Drawing.Point(174, 38);
            this.dateTimePicker3TEnd.Name = "dateTimePicker3TEnd";
            this.dateTimePicker3TEnd.Size = new System.Drawing.Size(82, 20);
            this.dateTimePicker3TEnd.TabIndex = 10;
            // 
            // labelSplit
            // 
            this.labelSplit.AutoSize = true;
            this.labelSplit.Location = new System.Drawing.Point(158, 42);
            this.labelSplit.Name = "labelSplit";
            this.labelSplit.Size = new System.Drawing.Size(11, 15);
            this.labelSplit.TabIndex = 9;
            this.labelSplit.Text = "-";
            // 
            // labelDateRange
            // 
            this.labelDateRange.AutoSize = true;
            this.labelDateRange.Location = new System.Drawing.Point(2, 41);
            this.labelDateRange.Name = "labelDateRange";
            this.labelDateRange.Size = new System.Drawing.Size(72, 15);
            this.labelDateRange.TabIndex = 8;
            this.labelDateRange.Text = "Date range:";
            // 
            // dateTimePicker3TStart
            // 
            this.dateTimePicker3TStart.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker3TStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3TStart.Location = new System.Drawing.Point(70, 37);
            this.dateTimePicker3TStart.Name = "dateTimePicker3TStart";
            this.dateTimePicker3TStart.Size = new System.Drawing.Size(82, 20);
            this.dateTimePicker3TStart.TabIndex = 7;
            // 
            // panelContent1
            // 
            this.panelContent1.Controls.Add(this.radioButtonOther);
            this.panelContent1.Controls.Add(this.radioButtonT3);
            this.panelContent1.Controls.Add(this.radioButtonT2);
            this.panelContent1.Controls.Add(this.radioButtonT1);
            this.panelContent1.Controls.Add(this.label1);
            this.panelContent1.Controls.Add(this.labelStartTime);
            this.panelContent1.Controls.Add(this.labelPrivateSplit);
            this.panelContent1.Controls.Add(this.dateTimePickerStartDate);
            this.panelContent1.Controls.Add(this.labelPrivateDateRange);
            this.panelContent1.Controls.Add(this.dateTimePickerEndDate);
            this.panelContent1.Controls.Add(this.dateTimePickerStartTime);
            this.panelContent1.Controls.Add(this.dateTimePickerEndTime);
            this.panelContent1.Controls.Add(this.labelInfo1);
            this.panelContent1.Location = new System.Drawing.Point(5, 40);
            this.panelContent1.Name = "panelContent1";
            this.panelContent1.Size = new System.Drawing.Size(671, 90);
            this.panelContent1.TabIndex = 20;
            // 
            // radioButtonOther
            // 
            this.radioButtonOther.AutoSize = true;
            this.radioButtonOther.Location = new System.Drawing.Point(343, 62);
            this.radioButtonOther.Name = "radioButtonOther";
            this.radioButtonOther.Size = new System.Drawing.Size(55, 19);
            this.radioButtonOther.TabIndex = 28;
            this.radioButtonOther.TabStop = true;
            this.radioButtonOther.Text = "Other";
            this.radioButtonOther.UseVisualStyleBackColor = true;
            this.radioButtonOther.CheckedChanged += new System.EventHandler(this.radioButtonOther_CheckedChanged);
            // 
            // radioButtonT3
            // 
            this.radioButtonT3.AutoSize = true;
            this.radioButtonT3.Enabled = false;
            this.radioButtonT3.Location = new System.Drawing.Point(563, 41);
            this.radioButtonT3.Name = "radioButtonT3";
            this.radioButtonT3.Size = new System.Drawing.Size(116, 19);
            this.radioButtonT3.TabIndex = 27;
            this.radioButtonT3.TabStop = true;
            this.radioButtonT3.Text = "T3 (22:00-06:00)";
            this.radioButtonT3.UseVisualStyleBackColor = true;
            this.radioButtonT3.CheckedChanged += new System.EventHandler(this.radioButtonT3_CheckedChanged);
            // 
            // radioButtonT2
            // 
            this.radioButtonT2.AutoSize = true;
            this.radioButtonT2.Location = new System.Drawing.Point(453, 40);
            this.radioButtonT2.Name = "radioButtonT2";
            this.radioButtonT2.Size = new System.Drawing.Size(116, 19);
            this.radioButtonT2.TabIndex = 26;
            this.radioButtonT2.TabStop = true;
            this.radioButtonT2.Text = "T2 (17:00-22:00)";
            this.radioButtonT2.UseVisualStyleBackColor = true;
            this.radioButtonT2.CheckedChanged += new System.EventHandler(this.radioButtonT2_CheckedChanged);
            // 
            // radioButtonT1
            // 
            this.radioButtonT1.AutoSize = true;
            this.radioButtonT1.Location = new System.Drawing.Point(343, 39);
            this.radioButtonT1.Name = "radioButtonT1";
            this.radioButtonT1.Size = new System.Drawing.Size(116, 19);
            this.radioButtonT1.TabIndex = 25;
            this.radioButtonT1.TabStop = true;
            this.radioButtonT1.Text = "T1 (06:00-17:00)";
            this.radioButtonT1.UseVisualStyleBackColor = true;
            this.radioButtonT1.CheckedChanged += new System.EventHandler(this.radioButtonT1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(475, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 15);
            this.label1.TabIndex = 24;
            this.label1.Text = "-";
            // 
            // labelStartTime
            // 
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.Location = new System.Drawing.Point(259, 47);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new System.Drawing.Size(69, 15);
            this.labelStartTime.TabIndex = 23;
            this.labelStartTime.Text = "Time range:";
            // 
            // labelPrivateSplit
            // 
            this.labelPrivateSplit.AutoSize = true;
            this.labelPrivateSplit.Location = new System.Drawing.Point(155, 47);
            this.labelPrivateSplit.Name = "labelPrivateSplit";
            this.labelPrivateSplit.Size = new System.Drawing.Size(11, 15);
            this.labelPrivateSplit.TabIndex = 22;
            this.labelPrivateSplit.Text = "-";
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(66, 44);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(82, 20);
            this.dateTimePickerStartDate.TabIndex = 17;
            // 
            // labelPrivateDateRange
            // 
            this.labelPrivateDateRange.AutoSize = true;
            this.labelPrivateDateRange.Location = new System.Drawing.Point(2, 47);
            this.labelPrivateDateRange.Name = "labelPrivateDateRange";
            this.labelPrivateDateRange.Size = new System.Drawing.Size(72, 15);
            this.labelPrivateDateRange.TabIndex = 21;
            this.labelPrivateDateRange.Text = "Date range:";
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(171, 44);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(82, 20);
            this.dateTimePickerEndDate.TabIndex = 18;
            // 
            // dateTimePickerStartTime
            // 
            this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerStartTime.Location = new System.Drawing.Point(399, 63);
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.ShowUpDown = true;
            this.dateTimePickerStartTime.Size = new System.Drawing.Size(70, 20);
            this.dateTimePickerStartTime.TabIndex = 19;
            // 
            // dateTimePickerEndTime
            // 
            this.dateTimePickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerEndTime.Location = new System.Drawing.Point(491, 63);
            this.dateTimePickerEndTime.Name = "dateTimePickerEndTime";
            this.dateTimePickerEndTime.ShowUpDown = true;
            this.dateTimePickerEndTime.Size = new System.Drawing.Size(70, 20);
            this.dateTimePickerEndTime.TabIndex = 20;
            // 
            // labelInfo1
            // 
            this.labelInfo1.AutoSize = true;
            this.labelInfo1.Location = new System.Drawing.Point(2, 12);
            this.labelInfo1.Name = "labelInfo1";
            this.labelInfo1.Size = new System.Drawing.Size(493, 15);
            this.labelInfo1.TabIndex = 15;
            this.labelInfo1.Text = "The report contains the difference for only for selected period of time in the ch" +
    "osen range.";
            // 
            // labelReportType
            // 
            this.labelReportType.AutoSize = true;
            this.labelReportType.Location = new System.Drawing.Point(6, 16);
            this.labelReportType.Name = "labelReportType";
            this.labelReportType.Size = new System.Drawing.Size(69, 15);
            this.labelReportType.TabIndex = 16;
            this.labelReportType.Text = "Report Type";
            // 
            // comboBoxReports
            // 
            this.comboBoxReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReports.FormattingEnabled = true;
            this.comboBoxReports.Items.AddRange(new object[] {
            "For data interval",
            "In selected time interval",
            "On 3T rate"});
            this.comboBoxReports.Location = new System.Drawing.Point(82, 13);
            this.comboBoxReports.Name = "comboBoxReports";
            this.comboBoxReports.Size = new System.Drawing.Size(139, 21);
            this.comboBoxReports.TabIndex = 17;
            this.comboBoxReports.SelectedIndexChanged += new System.EventHandler(this.comboBoxReports_SelectedIndexChanged);
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(560, 151);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(116, 23);
            this.buttonCreate.TabIndex = 18;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // FormStatisticsM01ReportSelection1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 176);
            this.Controls.Add(this.panelContent2);
            this.Controls.Add(this.panelContent0);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(687, 202);
            this.Name = "FormStatisticsM01ReportSelection1";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create report";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelContent0.ResumeLayout(false);
            this.panelContent0.PerformLayout();
            this.panelContent2.ResumeLayout(false);
            this.panelContent2.PerformLayout();
            this.panelContent1.ResumeLayout(false);
            this.panelContent1.PerformLayout();
            this.ResumeLayout(false);

        }

        public FormStatisticsM01ReportSelection1(DeviceM01 deviceM01, Label labelReportInfo, DataGridView dataGridView, 
            Dictionary<String, Single> inductiveRate, Dictionary<String, Single> capacitiveRate, Dictionary<String, Single> active, Dictionary<String, Single> inductive, Dictionary<String, Single> capacitive)
        {
            Name = "FormStatisticsM01ReportSelection1";
            // The device must be stored before Init runs, because FillComboBoxes reads its id; the
            // grid, label and dictionaries are only used later, when Create is pressed.
            _deviceM01 = deviceM01;
            labelReportInfo1 = labelReportInfo;
            dataGridViewCompensation = dataGridView;
            dataImportInductiveRate = inductiveRate;
            dataImportCapacitiveRate = capacitiveRate;
            dataImportActive = active;
            dataImportInductive = inductive;
            dataImportCapacitive = capacitive;
            InitializeComponent();
            // SetText must follow InitializeComponent because it writes into the controls. It must
            // also come before Init, because it clears and refills comboBoxReports, which would
            // throw away the selection Init makes.
            SetText();
            Init();
        }

        private void Init() 
        {
            // Setting index 0 raises SelectedIndexChanged, which shows panelContent0 and hides the
            // other two panels, so the form opens on the per-period report.
            comboBoxReports.SelectedIndex = 0;
            // Fills the year and month lists before a radio button can reveal them.
            FillComboBoxes();
            // Checking All Years raises its handler, which hides the year, month and day lists,
            // because that report needs no choice.
            radioButtonForYears.Checked = true;
            // Checking T1 hides the custom start and end time pickers. The matching hours are
            // written into those pickers only when Create is pressed.
            radioButtonT1.Checked = true;
        }

        private void FillComboBoxes() 
        {
            // Clearing first means a second call rebuilds the lists instead of appending duplicate
            // entries.
            comboBoxYears.Items.Clear();
            comboBoxMonths.Items.Clear();
            comboBoxDays.Items.Clear();

            // Gets the device's database file records, one Year each. A null result leaves the
            // year list empty, so the year, month and day reports stop at the "Year haven't been
            // selected." message.
            List<RecordDeviceDatabaseFile> listRDF = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecords(_deviceM01.Info.rdd0.Id);
            if (listRDF != null) 
            {
                foreach (RecordDeviceDatabaseFile rDW in listRDF) 
                {
                    comboBoxYears.Items.Add(rDW.Year);
                }
            }
            // The months come from the same language keys that GetMonth uses, so the list text and
            // the report labels match.
            comboBoxMonths.Items.AddRange(new string[] { Language.getInstance().GetString("January"),
                                                         Language.getInstance().GetString("February"),
                                                         Language.getInstance().GetString("March"),
                                                         Language.getInstance().GetString("April"),
                                                         Language.getInstance().GetString("May"),
                                                         Language.getInstance().GetString("June"),
                                                         Language.getInstance().GetString("July"),
                                                         Language.getInstance().GetString("August"),
                                                         Language.getInstance().GetString("September"),
                                                         Language.getInstance().GetString("October"),
                                                         Language.getInstance().GetString("November"),
                                                         Language.getInstance().GetString("December")});
        }

        /// <summary>
        /// Maps report index 0 to panelContent0, 1 to panelContent1 and 2 to panelContent2. Any
        /// other index, such as -1 after the items are cleared, matches no branch and leaves
        /// visibility as it was.
        /// </summary>
        private void comboBoxReports_SelectedIndexChanged(object sender, EventArgs e) 
        {
            if (comboBoxReports.SelectedIndex == 2)
            {
                panelContent0.Visible = false;
                panelContent1.Visible = false;
                panelContent2.Visible = true;
            }
            else if (comboBoxReports.SelectedIndex == 1)
            {
                panelContent0.Visible = false;
                panelContent1.Visible = true;
                panelContent2.Visible = false;
            }
            else if (comboBoxReports.SelectedIndex == 0) 
            {
                panelContent0.Visible = true;
                panelContent1.Visible = false;
                panelContent2.Visible = false;
            }
        }

        /// <summary>
        /// The all-years report covers every stored year, so none of the three lists is needed.
        /// </summary>
        private void radioButtonForYears_CheckedChanged(object sender, EventArgs e) 
        {
            comboBoxYears.Visible = false;
            comboBoxMonths.Visible = false;
            comboBoxDays.Visible = false;
        }

        /// <summary>
        /// The per-year report needs only a year, so the month and day lists stay hidden.
        /// </summary>
        private void radioButtonForYear_CheckedChanged(object sender, EventArgs e) 
        {
            if (radioButtonForYear.Checked) 
            {
                comboBoxYears.Visible = true;
                comboBoxMonths.Visible = false;
                comboBoxDays.Visible = false;
            }
        }

        /// <summary>
        /// The per-month report needs a year and a month; only the day list stays hidden.
        /// </summary>
        private void radioButtonForMonth_CheckedChanged(object sender, EventArgs e) 
        {
            if (radioButtonForMonth.Checked) 
            {
                comboBoxYears.Visible = true;
                comboBoxMonths.Visible = true;
                comboBoxDays.Visible = false;
            }
        }

        /// <summary>
        /// The per-date report needs year, month and day, so all three lists are shown.
        /// </summary>
        private void radioButtonForDay_CheckedChanged(object sender, EventArgs e) 
        {
            if (radioButtonForDay.Checked) 
            {
                comboBoxYears.Visible = true;
                comboBoxMonths.Visible = true;
                comboBoxDays.Visible = true;
            }
        }

        private void buttonCreate_Click(object sender, EventArgs e) 
        {
            // Every target is emptied before any check. An input error therefore returns with an
            // empty grid and empty dictionaries, and the form stays open because Close is skipped.
            dataGridViewCompensation.Rows.Clear();
            dataImportInductiveRate.Clear();
            dataImportCapacitiveRate.Clear();
            dataImportActive.Clear();
            dataImportInductive.Clear();
            dataImportCapacitive.Clear();
            // The branch depends first on the report index and, for index 0, on which period radio
            // button is checked. Each branch checks its inputs in order and stops at the first
            // missing one.
            if (comboBoxReports.SelectedIndex == 0 && radioButtonForYears.Checked)
            {
                FillForYears();
            }
            else if (comboBoxReports.SelectedIndex == 0 && radioButtonForYear.Checked)
            {
                // SelectedItem is null until the user picks a year, which includes the case where
                // the year list is empty.
                if (comboBoxYears.SelectedItem == null)
                {
                    MessageBox.Show(Language.getInstance().GetString("Year haven't been selected."),
                                Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                FillForYear();
            }
            else if (comboBoxReports.SelectedIndex == 0 && radioButtonForMonth.Checked)
            {
                if (comboBoxYears.SelectedItem == null)
                {
                    MessageBox.Show(Language.getInstance().GetString("Year haven't been selected."),
                                Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (comboBoxMonths.SelectedItem == null)
                {
                    MessageBox.Show(Language.getInstance().GetString("Month haven't been selected."),
                                Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                FillForMonth();
            }
            else if (comboBoxReports.SelectedIndex == 0 && radioButtonForDay.Checked)
            {
                if (comboBoxYears.SelectedItem == null)
                {
                    MessageBox.Show(Language.getInstance().GetString("Year haven't been selected."),
                                Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (comboBoxMonths.SelectedItem == null)
                {
                    MessageBox.Show(Language.getInstance().GetString("Month haven't been selected."),
                                Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (comboBoxDays.SelectedItem == null)
                {
                    MessageBox.Show(Language.getInstance().GetString("Day haven't been selected."),
                                Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                FillForDay();
            }
            else if (comboBoxReports.SelectedIndex == 1) 
            {
                // Start is rejected only if it is later than end plus two seconds. Both picker
                // values carry a time of day, so, for example, start 10:00:01 with end 10:00:00 on
                // the same date still passes.
                if (dateTimePickerStartDate.Value > dateTimePickerEndDate.Value.AddSeconds(2))
                {
                    MessageBox.Show(Language.getInstance().GetString("Start date is bigger than finish date."),
                                Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Only the custom window is checked here, because the T1, T2 and T3 choices
                // overwrite both time pickers just below.
                if (radioButtonOther.Checked && dateTimePickerStartTime.Value >= dateTimePickerEndTime.Value)
                {
                    MessageBox.Show(Language.getInstance().GetString("Start time is bigger than finish time."),
                                Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The presets write fixed hours onto today's date. FillForDates reads only the
                // hour and minute of the time pickers, so the date part has no effect.
                DateTime now = DateTime.Now;
                if (radioButtonT1.Checked) 
                {
                    dateTimePickerStartTime.Value = new DateTime(now.Year, now.Month, now.Day, 6, 0, 0);
                    dateTimePickerEndTime.Value = new DateTime(now.Year, now.Month, now.Day, 17, 0, 0);
                }
                else if (radioButtonT2.Checked)
                {
                    dateTimePickerStartTime.Value = new DateTime(now.Year, now.Month, now.Day, 17, 0, 0);
                    dateTimePickerEndTime.Value = new DateTime(now.Year, now.Month, now.Day, 22, 0, 0);
                }
                else if (radioButtonT3.Checked)
                {
                    dateTimePickerStartTime.Value = new DateTime(now.Year, now.Month, now.Day, 22, 0, 0);
                    dateTimePickerEndTime.Value = new DateTime(now.Year, now.Month, now.Day, 6, 0, 0);
                }
                // FillForDates takes its daily window straight from the time pickers, so the
                // presets above must be written before this call.
                FillForDates();
            }
            else if (comboBoxReports.SelectedIndex == 2)
            {
                // Same two-second allowance as the time-interval report, written with
                // DateTime.Compare: a result above 0 means start is later than end plus two
                // seconds.
                if (DateTime.Compare(dateTimePicker3TStart.Value, dateTimePicker3TEnd.Value.AddSeconds(2)) > 0)
                {
                    MessageBox.Show(Language.getInstance().GetString("Start date is bigger than finish date."),
                                Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                FillFor3Times();
            }
            // Reached only after a Fill method has run; every rejected input returned earlier with
            // the form still open.
            Close();
        }

        private void FillForYears() 
        {
            // Tells the caller's label which report is being built before the per-year work
            // starts.
            labelReportInfo1.Text = Language.getInstance().GetString("Filling tariff report for all available Years.");
            // Same file list as FillComboBoxes; each entry stands for one year of stored records.
            List<RecordDeviceDatabaseFile> listRDF = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecords(_deviceM01.Info.rdd0.Id);
            // With no files the report is left empty, and the click handler still closes the form.
            if (listRDF == null)
            {
                return;
            }
            foreach (RecordDeviceDatabaseFile rDW in listRDF)
            {
                ((DatabaseDeviceM01)_deviceM01.DbDevice).SetDatabase(rDW);
                // The query runs against the file that SetDatabase selected just above, so the two
                // calls must stay in this order. A null result, meaning no records for that year,
                // adds no row. The code reads [0] as the period's first record and [1] as its
                // last.
                RecordEnergiesM01[] records = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetFirstLastRecordsByYear(rDW.Year);
                if (records != null) 
                {
                    // Totals are differenced, last minus first. For example, first active
                    // 1,200,000 and last 1,450,000 give 250,000, shown below as 250 after dividing
                    // by 1000.
                    double dResultActive = records[1].TotalActiveEnergy - records[0].TotalActiveEnergy;
                    double dResultInductive = records[1].TotalInductiveEnergy - records[0].TotalInductiveEnergy;
                    double dResultCapacitive = records[1].TotalCapacitiveEnergy - records[0].TotalCapacitiveEnergy;
                    // Example: an inductive difference of 50,000 against an active difference of
                    // 250,000 gives 20 (percent). An active difference of 0 yields 0 rather than a
                    // division by zero.
                    double dRateInductive = dResultActive != 0 ? Math.Round(dResultInductive / dResultActive * 100, 2) : 0;
                    double dRateCapacitive = dResultActive != 0 ? Math.Round(dResultCapacitive / dResultActive * 100, 2) : 0;
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(dataGridViewCompensation);
                    // The grid label adds the real date span, such as "2021 [2021-01-04 :
                    // 2021-12-31]", while the dictionaries below use the bare year as their key.
                    row.Cells[0].Value = rDW.Year.ToString() + " [" + records[0].Time.ToString("yyyy-MM-dd") + " : " + records[1].Time.ToString("yyyy-MM-dd") + "]";
                    row.Cells[1].Value = Math.Round(dResultActive / 1000, 2);
                    row.Cells[2].Value = Math.Round(dResultInductive / 1000, 2);
                    row.Cells[3].Value = Math.Round(dResultCapacitive / 1000, 2);
                    dataGridViewCompensation.Rows.Add(row);
                    // Keys are year strings, so two file records with the same year would make
                    // Dictionary.Add throw here.
                    dataImportActive.Add(rDW.Year.ToString(), (Single)(Math.Round(dResultActive / 1000, 2)));
                    dataImportInductive.Add(rDW.Year.ToString(), (Single)(Math.Round(dResultInductive / 1000, 2)));
                    dataImportCapacitive.Add(rDW.Year.ToString(), (Single)(Math.Round(dResultCapacitive / 1000, 2)));
                    dataImportInductiveRate.Add(rDW.Year.ToString(), (Single)dRateInductive);
                    dataImportCapacitiveRate.Add(rDW.Year.ToString(), (Single)dRateCapacitive);
                }
            }
        }

        private void FillForYear() 
        {
            // The [Y] placeholder in the localized text is replaced with the chosen year.
            labelReportInfo1.Text = Language.getInstance().GetString("Filling tariff report for all available Month in Year [Y].")
                .Replace("[Y]", comboBoxYears.SelectedItem.ToString());
            // The year is parsed back from the list item. GetRecord returns the file for that
            // year, or null, in which case nothing is filled and the form still closes.
            RecordDeviceDatabaseFile rDW = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceM01.Info.rdd0.Id, Int32.Parse(comboBoxYears.SelectedItem.ToString()));
            if (rDW == null)
            {
                return;
            }
            ((DatabaseDeviceM01)_deviceM01.DbDevice).SetDatabase(rDW);
            // Visits months 1 to 12 of the chosen year's file; months with no records return null
            // and add no row.
            for (int i = 0; i < 12; i++)
            {
                RecordEnergiesM01[] records = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetFirstLastRecordsByMonth(rDW.Year, i + 1);
                if (records != null) 
                {
                    double dResultActive = records[1].TotalActiveEnergy - records[0].TotalActiveEnergy;
                    double dResultInductive = records[1].TotalInductiveEnergy - records[0].TotalInductiveEnergy;
                    double dResultCapacitive = records[1].TotalCapacitiveEnergy - records[0].TotalCapacitiveEnergy;
                    double dRateInductive = dResultActive != 0 ? Math.Round(dResultInductive / dResultActive * 100, 2) : 0;
                    double dRateCapacitive = dResultActive != 0 ? Math.Round(dResultCapacitive / dResultActive * 100, 2) : 0;
                    // The date span from the month's first to its last record serves as both the
                    // grid label and the dictionary key.
                    String strRecordDT = records[0].Time.ToString("yyyy-MM-dd") + " : " + records[1].Time.ToString("yyyy-MM-dd");
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(dataGridViewCompensation);
                    row.Cells[0].Value = strRecordDT;
                    row.Cells[1].Value = Math.Round(dResultActive / 1000, 2);
                    row.Cells[2].Value = Math.Round(dResultInductive / 1000, 2);
                    row.Cells[3].Value = Math.Round(dResultCapacitive / 1000, 2);
                    dataGridViewCompensation.Rows.Add(row);
                    dataImportActive.Add(strRecordDT, ((Single)(Math.Round(dResultActive / 1000, 2))));
                    dataImportInductive.Add(strRecordDT, ((Single)(Math.Round(dResultInductive / 1000, 2))));
                    dataImportCapacitive.Add(strRecordDT, ((Single)(Math.Round(dResultCapacitive / 1000, 2))));
                    dataImportInductiveRate.Add(strRecordDT, (Single)dRateInductive);
                    dataImportCapacitiveRate.Add(strRecordDT, (Single)dRateCapacitive);
                    // Fetches the record that follows the month's last one, to detect a stretch of
                    // time that no month row covers.
                    RecordEnergiesM01 record1 = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetNextRecord(records[1]);
                    if (record1 != null)
                    {
                        // A gap row is added only when the next record is at least 3 days later.
                        // For example, last 2021-03-31 and next 2021-04-05 is 5 days, giving a row
                        // "2021-03-31 : 2021-04-05". If the next record is on 2021-04-01, only 1
                        // day later, no row is added.
                        if (!(record1.Time.Subtract(records[1].Time).TotalDays < 3))
                        {
                            dResultActive = record1.TotalActiveEnergy - records[1].TotalActiveEnergy;
                            dResultInductive = record1.TotalInductiveEnergy - records[1].TotalInductiveEnergy;
                            dResultCapacitive = record1.TotalCapacitiveEnergy - records[1].TotalCapacitiveEnergy;
                            dRateInductive = dResultActive != 0 ? Math.Round(dResultInductive / dResultActive * 100, 2) : 0;
                            dRateCapacitive = dResultActive != 0 ? Math.Round(dResultCapacitive / dResultActive * 100, 2) : 0;
                            // Built from the two end dates of the gap, using the same format as a
                            // month row.
                            strRecordDT = records[1].Time.ToString("yyyy-MM-dd") + " : " + record1.Time.ToString("yyyy-MM-dd");
                            row = new DataGridViewRow();
                            row.CreateCells(dataGridViewCompensation);
                            row.Cells[0].Value = strRecordDT;
                            row.Cells[1].Value = Math.Round(dResultActive / 1000, 2);
                            row.Cells[2].Value = Math.Round(dResultInductive / 1000, 2);
                            row.Cells[3].Value = Math.Round(dResultCapacitive / 1000, 2);
                            dataGridViewCompensation.Rows.Add(row);
                            dataImportActive.Add(strRecordDT, ((Single)(Math.Round(dResultActive / 1000, 2))));
                            dataImportInductive.Add(strRecordDT, ((Single)(Math.Round(dResultInductive / 1000, 2))));
                            dataImportCapacitive.Add(strRecordDT, ((Single)(Math.Round(dResultCapacitive / 1000, 2))));
                            dataImportInductiveRate.Add(strRecordDT, (Single)dRateInductive);
                            dataImportCapacitiveRate.Add(strRecordDT, (Single)dRateCapacitive);
                        }
                    }
                }
            }
        }

        private void FillForMonth() 
        {
            // [M] gets the localized month name from the list position plus one, and [Y] gets the
            // chosen year.
            labelReportInfo1.Text = Language.getInstance().GetString("Filling tariff report for all available Day in [M], Year [Y].")
                .Replace("[M]", GetMonth(comboBoxMonths.SelectedIndex + 1))
                .Replace("[Y]", comboBoxYears.SelectedItem.ToString());
            RecordDeviceDatabaseFile rDW = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceM01.Info.rdd0.Id, Int32.Parse(comboBoxYears.SelectedItem.ToString()));
            if (rDW == null)
            {
                return;
            }
            ((DatabaseDeviceM01)_deviceM01.DbDevice).SetDatabase(rDW);
            // Days 1 through the month's day count are visited; a day with no records adds no row.
            int dayCountInMonth = Utility.GetDayCountInMonth(rDW.Year, comboBoxMonths.SelectedIndex + 1);
            for (int i = 0; i < dayCountInMonth; i++)
            {
                // Month and day are passed one-based, as the loop index and the list index are
                // zero-based.
                RecordEnergiesM01[] records = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetFirstLastRecordsByDay(rDW.Year, comboBoxMonths.SelectedIndex + 1, i + 1);
                if (records != null) 
                {
                    double dResultActive = records[1].TotalActiveEnergy - records[0].TotalActiveEnergy;
                    double dResultInductive = records[1].TotalInductiveEnergy - records[0].TotalInductiveEnergy;
                    double dResultCapacitive = records[1].TotalCapacitiveEnergy - records[0].TotalCapacitiveEnergy;
                    double dRateInductive = dResultActive != 0 ? Math.Round(dResultInductive / dResultActive * 100, 2) : 0;
                    double dRateCapacitive = dResultActive != 0 ? Math.Round(dResultCapacitive / dResultActive * 100, 2) : 0;
                    // The label joins the day's date with the first and last record times of that
                    // day.
                    String strRecordDT = records[0].Time.ToString("yyyy-MM-dd") + " " + records[0].Time.ToString("HH:mm") + " : " + records[1].Time.ToString("HH:mm") + "]";
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(dataGridViewCompensation);
                    row.Cells[0].Value = strRecordDT;
                    row.Cells[1].Value = Math.Round(dResultActive / 1000, 2);
                    row.Cells[2].Value = Math.Round(dResultInductive / 1000, 2);
                    row.Cells[3].Value = Math.Round(dResultCapacitive / 1000, 2);
                    dataGridViewCompensation.Rows.Add(row);
                    dataImportActive.Add(strRecordDT, (Single)(Math.Round(dResultActive / 1000, 2)));
                    dataImportInductive.Add(strRecordDT, (Single)(Math.Round(dResultInductive / 1000, 2)));
                    dataImportCapacitive.Add(strRecordDT, (Single)(Math.Round(dResultCapacitive / 1000, 2)));
                    dataImportInductiveRate.Add(strRecordDT, (Single)dRateInductive);
                    dataImportCapacitiveRate.Add(strRecordDT, (Single)dRateCapacitive);
                    RecordEnergiesM01 record1 = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetNextRecord(records[1]);
                    if (record1 != null)
                    {
                        // The threshold is 60 × 2.4 = 144 minutes. A next record 150 minutes after
                        // the day's last one adds a gap row; one 120 minutes after does not.
                        if (!(record1.Time.Subtract(records[1].Time).TotalMinutes < (60 * 2.4)))
                        {
                            dResultActive = record1.TotalActiveEnergy - records[1].TotalActiveEnergy;
                            dResultInductive = record1.TotalInductiveEnergy - records[1].TotalInductiveEnergy;
                            dResultCapacitive = record1.TotalCapacitiveEnergy - records[1].TotalCapacitiveEnergy;
                            dRateInductive = dResultActive != 0 ? Math.Round(dResultInductive / dResultActive * 100, 2) : 0;
                            dRateCapacitive = dResultActive != 0 ? Math.Round(dResultCapacitive / dResultActive * 100, 2) : 0;
                            // Gap labels carry a full date and time at both ends, unlike the day
                            // labels above.
                            strRecordDT = records[1].Time.ToString("yyyy-MM-dd HH:mm") + " : " + record1.Time.ToString("yyyy-MM-dd HH:mm");
                            row = new DataGridViewRow();
                            row.CreateCells(dataGridViewCompensation);
                            row.Cells[0].Value = strRecordDT;
                            row.Cells[1].Value = Math.Round(dResultActive / 1000, 2);
                            row.Cells[2].Value = Math.Round(dResultInductive / 1000, 2);
                            row.Cells[3].Value = Math.Round(dResultCapacitive / 1000, 2);
                            dataGridViewCompensation.Rows.Add(row);
                            dataImportActive.Add(strRecordDT, (Single)(Math.Round(dResultActive / 1000, 2)));
                            dataImportInductive.Add(strRecordDT, (Single)(Math.Round(dResultInductive / 1000, 2)));
                            dataImportCapacitive.Add(strRecordDT, (Single)(Math.Round(dResultCapacitive / 1000, 2)));
                            dataImportInductiveRate.Add(strRecordDT, (Single)dRateInductive);
                            dataImportCapacitiveRate.Add(strRecordDT, (Single)dRateCapacitive);
                        }
                    }
                }
            }
        }

        private void FillForDay() 
        {
            // [D] is the day list position plus one, [M] the localized month and [Y] the chosen
            // year.
            labelReportInfo1.Text = Language.getInstance().GetString("Filling tariff report for day [D], Month [M], Year [Y].")
                .Replace("[D]", (comboBoxDays.SelectedIndex + 1).ToString())
                .Replace("[M]", GetMonth(comboBoxMonths.SelectedIndex + 1))
                .Replace("[Y]", comboBoxYears.SelectedItem.ToString());
            RecordDeviceDatabaseFile rDW = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceM01.Info.rdd0.Id, Int32.Parse(comboBoxYears.SelectedItem.ToString()));
            if (rDW == null)
            {
                return;
            }
            ((DatabaseDeviceM01)_deviceM01.DbDevice).SetDatabase(rDW);
            // A device interval value of 60 or more takes every stored record of the day and
            // differences neighbouring pairs. Smaller values group the day into 24 hourly windows
            // instead.
            if (_deviceM01.Info.rdd2.Interval >= (60)) 
            {
                // The query bounds run from 00:00:00 to 23:59:59 of the chosen date.
                DateTime dt0 = new DateTime(Int32.Parse(comboBoxYears.SelectedItem.ToString()), comboBoxMonths.SelectedIndex + 1, comboBoxDays.SelectedIndex + 1, 0, 0, 0);
                DateTime dt1 = new DateTime(Int32.Parse(comboBoxYears.SelectedItem.ToString()), comboBoxMonths.SelectedIndex + 1, comboBoxDays.SelectedIndex + 1, 23, 59, 59);
                // Rows come from consecutive pairs (i, i + 1), so n records give at most n − 1
                // rows, and zero or one record gives none.
                RecordEnergiesM01[] records = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetRecords(dt0, dt1).ToArray();
                if (records != null)
                {
                    // startFrom starts above every index, so the first pass sets it to 0; after
                    // that, i equals startFrom only at i = 0.
                    int startFrom = records.Length + 1;
                    for (int i = 0; i < records.Length - 1; i++)
                    {
                        if (startFrom > i) 
                        {
                            startFrom = i;
                        }
                        double dResultActive = records[i+1].TotalActiveEnergy - records[i].TotalActiveEnergy;
                        double dResultInductive = records[i + 1].TotalInductiveEnergy - records[i].TotalInductiveEnergy;
                        double dResultCapacitive = records[i + 1].TotalCapacitiveEnergy - records[i].TotalCapacitiveEnergy;
                        double dRateInductive = dResultActive != 0 ? Math.Round(dResultInductive / dResultActive * 100, 2) : 0;
                        double dRateCapacitive = dResultActive != 0 ? Math.Round(dResultCapacitive / dResultActive * 100, 2) : 0;
                        // The first pair's row is left out when its inductive or its capacitive
                        // difference is 0. Every later pair is always shown.
                        if (!((i == startFrom) && (dResultInductive == 0 || dResultCapacitive == 0)))
                        {
                            // Hour and minute are joined as plain integers without padding, so a
                            // pair at 06:05 and 06:20 is labelled "6:5 : 6:20".
                            String strRecordDT = records[i].Time.Hour + ":" + records[i].Time.Minute + " : " + records[i + 1].Time.Hour + ":" + records[i + 1].Time.Minute;
                            DataGridViewRow row = new DataGridViewRow();
                            row.CreateCells(dataGridViewCompensation);
                            row.Cells[0].Value = strRecordDT;
                            row.Cells[1].Value = Math.Round(dResultActive / 1000, 2);
                            row.Cells[2].Value = Math.Round(dResultInductive / 1000, 2);
                            row.Cells[3].Value = Math.Round(dResultCapacitive / 1000, 2);
                            dataGridViewCompensation.Rows.Add(row);
                            dataImportActive.Add(strRecordDT, (Single)(Math.Round(dResultActive / 1000, 2)));
                            dataImportInductive.Add(strRecordDT, (Single)(Math.Round(dResultInductive / 1000, 2)));
                            dataImportCapacitive.Add(strRecordDT, (Single)(Math.Round(dResultCapacitive / 1000, 2)));
                            dataImportInductiveRate.Add(strRecordDT, (Single)dRateInductive);
                            dataImportCapacitiveRate.Add(strRecordDT, (Single)dRateCapacitive);
                        }
                    }
                }
            }
            else 
            {
                // 25 lies above every hour index. It is lowered to the first hour that has
                // records, and that hour is the only one the zero-difference rule below can drop.
                int startFrom = 25;
                for (int i = 0; i < 24; i++)
                {
                    // Window i runs from i:00 to i+1:00. For hour 23, AddHours(1) carries the end
                    // past midnight into the next date.
                    DateTime actual = new DateTime(Int32.Parse(comboBoxYears.SelectedItem.ToString()), comboBoxMonths.SelectedIndex + 1, comboBoxDays.SelectedIndex + 1, i, 0, 0);
                    RecordEnergiesM01[] records = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetFirstLastRecords2(actual, actual.AddHours(1));
                    if (records != null)
                    {
                        if (startFrom > i)
                        {
                            startFrom = i;
                        }
                        double dResultActive = records[1].TotalActiveEnergy - records[0].TotalActiveEnergy;
                        double dResultInductive = records[1].TotalInductiveEnergy - records[0].TotalInductiveEnergy;
                        double dResultCapacitive = records[1].TotalCapacitiveEnergy - records[0].TotalCapacitiveEnergy;
                        double dRateInductive = dResultActive != 0 ? Math.Round(dResultInductive / dResultActive * 100, 2) : 0;
                        double dRateCapacitive = dResultActive != 0 ? Math.Round(dResultCapacitive / dResultActive * 100, 2) : 0;
                        // Same rule as above, applied to the first hour with data: its row is
                        // dropped if the inductive or capacitive difference is 0.
                        if (!((i == startFrom) && (dResultInductive == 0 || dResultCapacitive == 0)))
                        {
                            // Labels are whole hours, such as "9:00 : 10:00"; the last hour reads
                            // "23:00 : 24:00".
                            String strRecordDT = i + ":00 : " + (i + 1) + ":00";
                            DataGridViewRow row = new DataGridViewRow();
                            row.CreateCells(dataGridViewCompensation);
                            row.Cells[0].Value = strRecordDT;
                            row.Cells[1].Value = Math.Round(dResultActive / 1000, 2);
                            row.Cells[2].Value = Math.Round(dResultInductive / 1000, 2);
                            row.Cells[3].Value = Math.Round(dResultCapacitive / 1000, 2);
                            dataGridViewCompensation.Rows.Add(row);
                            dataImportActive.Add(strRecordDT, (Single)(Math.Round(dResultActive / 1000, 2)));
                            dataImportInductive.Add(strRecordDT, (Single)(Math.Round(dResultInductive / 1000, 2)));
                            dataImportCapacitive.Add(strRecordDT, (Single)(Math.Round(dResultCapacitive / 1000, 2)));
                            dataImportInductiveRate.Add(strRecordDT, (Single)dRateInductive);
                            dataImportCapacitiveRate.Add(strRecordDT, (Single)dRateCapacitive);
                        }
                    }
                }
            }
        }

        private void FillForDates() 
        {
            // Running totals of the active, inductive and capacitive columns, used for the closing
            // Total row.
            double [] dSums = new double[3];
            // The label shows the date range and the time window taken from the pickers. For the
            // T1, T2 and T3 choices, these are the preset hours just written by the click handler.
            labelReportInfo1.Text = Language.getInstance().GetString("Filling tariff report for all dates for period from [S] to [E] of files in the time from [T0] to [T1].")
                .Replace("[S]", dateTimePickerStartDate.Value.ToString("yyyy-MM-dd"))
                .Replace("[E]", dateTimePickerEndDate.Value.ToString("yyyy-MM-dd"))
                .Replace("[T0]", dateTimePickerStartTime.Value.ToString("HH:mm:ss"))
                .Replace("[T1]", dateTimePickerEndTime.Value.ToString("HH:mm:ss"));
            // Years from the start date's year to the end date's year are visited, both included;
            // a year without a database file is skipped.
            for (int year = dateTimePickerStartDate.Value.Year; year <= dateTimePickerEndDate.Value.Year; year++)
            {
                RecordDeviceDatabaseFile rDW = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceM01.Info.rdd0.Id, year);
                if (rDW != null)
                {
                    ((DatabaseDeviceM01)_deviceM01.DbDevice).SetDatabase(rDW);
                    // Example: 2020-11-15 to 2021-02-10 gives months 11 to 12 of 2020 and months 1
                    // to 2 of 2021. Any full year in between gives months 1 to 12.
                    int startMonth;
                    int endMonth;
                    if (year == dateTimePickerStartDate.Value.Year)
                    {
                        startMonth = dateTimePickerStartDate.Value.Month;
                    }
                    else 
                    {
                        startMonth = 1;
                    }
                    if (year == dateTimePickerEndDate.Value.Year)
                    {
                        endMonth = dateTimePickerEndDate.Value.Month;
                    }
                    else 
                    {
                        endMonth = 12;
                    }
                    for (int month = startMonth; month <= endMonth; month++) 
                    {
                        // Continuing the example: 15 to 30 November, 1 to 31 December, 1 to 31
                        // January and 1 to 10 February. Only the start and end months are trimmed.
                        int startDay = 0;
                        int endDay = 0;
                        if (month == dateTimePickerStartDate.Value.Month && year == dateTimePickerStartDate.Value.Year)
                        {
                            startDay = dateTimePickerStartDate.Value.Day;
                        }
                        else 
                        {
                            startDay = 1;
                        }
                        if (month == dateTimePickerEndDate.Value.Month && year == dateTimePickerEndDate.Value.Year)
                        {
                            endDay = dateTimePickerEndDate.Value.Day;
                        }
                        else 
                        {
                            endDay = Utility.GetDayCountInMonth(year, month);
                        }
                        for (int day = startDay; day <= endDay; day++)
                        {
                            // Each day's window uses the hour and minute of the two time pickers
                            // with seconds set to 0, so the same clock window repeats on every day
                            // of the range.
                            DateTime dt0 = new DateTime(year, month, day, dateTimePickerStartTime.Value.Hour, dateTimePickerStartTime.Value.Minute, 0);
                            DateTime dt1 = new DateTime(year, month, day, dateTimePickerEndTime.Value.Hour, dateTimePickerEndTime.Value.Minute, 0);
                            RecordEnergiesM01[] records = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetFirstLastRecords2(dt0, dt1);
                            if (records != null)
                            {
                                double dResultActive = records[1].TotalActiveEnergy - records[0].TotalActiveEnergy;
                                double dResultInductive = records[1].TotalInductiveEnergy - records[0].TotalInductiveEnergy;
                                double dResultCapacitive = records[1].TotalCapacitiveEnergy - records[0].TotalCapacitiveEnergy;
                                double dRateInductive = dResultActive != 0 ? Math.Round(dResultInductive / dResultActive * 100, 2) : 0;
                                double dRateCapacitive = dResultActive != 0 ? Math.Round(dResultCapacitive / dResultActive * 100, 2) : 0;
                                // The label has the form day_month_year, such as "5_March_2021"
                                // with the localized month name. It is unique per day, so it is a
                                // safe dictionary key.
                                String strRecordDT = day.ToString() + "_" + GetMonth(month) + "_" + year;
                                DataGridViewRow row = new DataGridViewRow();
                                row.CreateCells(dataGridViewCompensation);
                                row.Cells[0].Value = strRecordDT;
                                row.Cells[1].Value = Math.Round(dResultActive / 1000, 2);
                                row.Cells[2].Value = Math.Round(dResultInductive / 1000, 2);
                                row.Cells[3].Value = Math.Round(dResultCapacitive / 1000, 2);
                                dataGridViewCompensation.Rows.Add(row);
                                dataImportActive.Add(strRecordDT, (Single)(Math.Round(dResultActive / 1000, 2)));
                                dataImportInductive.Add(strRecordDT, (Single)(Math.Round(dResultInductive / 1000, 2)));
                                dataImportCapacitive.Add(strRecordDT, (Single)(Math.Round(dResultCapacitive / 1000, 2)));
                                dataImportInductiveRate.Add(strRecordDT, (Single)dRateInductive);
                                dataImportCapacitiveRate.Add(strRecordDT, (Single)dRateCapacitive);
                                // The rounded values are added, so the Total row equals the sum of
                                // the cells shown above it.
                                dSums[0] += Math.Round(dResultActive / 1000, 2);
                                dSums[1] += Math.Round(dResultInductive / 1000, 2);
                                dSums[2] += Math.Round(dResultCapacitive / 1000, 2);
                            }
                        }
                    }
                }
            }
            // The Total row goes into the grid only, not into the dictionaries. It is added even
            // when no day produced a row, and then shows zeros.
            DataGridViewRow row1 = new DataGridViewRow();
            row1.CreateCells(dataGridViewCompensation);
            row1.Cells[0].Value = Language.getInstance().GetString("Total");
            row1.Cells[1].Value = dSums[0];
            row1.Cells[2].Value = dSums[1];
            row1.Cells[3].Value = dSums[2];
            dataGridViewCompensation.Rows.Add(row1);
        }

        private void FillFor3Times() 
        {
            // Rows 0 to 2 collect T1, T2 and T3. Row 3 is filled after the loops with their sum.
            // The columns are active, inductive and capacitive.
            double[,] dSums = new double[4, 3];
            // Only the start and end dates are placed into the localized text.
            labelReportInfo1.Text = Language.getInstance().GetString("Filling 3T tariff report for all dates for period from [S] to [E]  of files in the time from [T0] to [T5].")
                .Replace("[S]", dateTimePicker3TStart.Value.ToString("yyyy-MM-dd"))
                .Replace("[E]", dateTimePicker3TEnd.Value.ToString("yyyy-MM-dd"));
            // The years, months and days are narrowed to the range exactly as in FillForDates.
            for (int year = dateTimePicker3TStart.Value.Year; year <= dateTimePicker3TEnd.Value.Year; year++)
            {
                RecordDeviceDatabaseFile rDW = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceM01.Info.rdd0.Id, year);
                if (rDW != null)
                {
                    ((DatabaseDeviceM01)_deviceM01.DbDevice).SetDatabase(rDW);
                    int startMonth;
                    int endMonth;
                    if (year == dateTimePicker3TStart.Value.Year)
                    {
                        startMonth = dateTimePicker3TStart.Value.Month;
                    }
                    else
                    {
                        startMonth = 1;
                    }
                    if (year == dateTimePicker3TEnd.Value.Year)
                    {
                        endMonth = dateTimePicker3TEnd.Value.Month;
                    }
                    else
                    {
                        endMonth = 12;
                    }
                    for (int month = startMonth; month <= endMonth; month++)
                    {
                        int startDay = 0;
                        int endDay = 0;
                        // isEnd marks the month that holds the range's last day. The first day
                        // gets all three tariffs, as its T1 and T2 fall within the range.
                        bool isEnd = false;
                        if (month == dateTimePicker3TStart.Value.Month && year == dateTimePicker3TStart.Value.Year)
                        {
                            startDay = dateTimePicker3TStart.Value.Day;
                        }
                        else
                        {
                            startDay = 1;
                        }
                        if (month == dateTimePicker3TEnd.Value.Month && year == dateTimePicker3TEnd.Value.Year)
                        {
                            endDay = dateTimePicker3TEnd.Value.Day;
                            isEnd = true;
                        }
                        else
                        {
                            endDay = Utility.GetDayCountInMonth(year, month);
                            isEnd = false;
                        }
                        for (int day = startDay; day <= endDay; day++)
                        {
                            DateTime date;
                            try
                            {
                                date = new DateTime(year, month, day);
                            }
                            catch 
                            {
                                if (month == 2 && year % 4 == 0)
                                {
                                    date = new DateTime(year, month, 28);
                                }
                                else
                                {
                                    date = new DateTime(year, month, 30);
                                }
                            }
                            // Three passes per day: T1 from 06:00 to 17:00, T2 from 17:00 to
                            // 22:00, and T3 from 22:00 to 06:00 of the next day.
                            for (int i = 0; i < 3; i++) 
                            {
                                int hourStart = 0;
                                int hourEnd = 0;
                                String value = "";
                                RecordEnergiesM01[] records = null;
                                String strRecordDT = "";
                                if (i == 0)
                                {
                                    hourStart = 6;
                                    hourEnd = 17;
                                    value = "T1";
                                    // T1 and T2 windows lie entirely on the current day.
                                    records = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetFirstLastRecords2(new DateTime(year, month, day, hourStart, 0, 0), new DateTime(year, month, day, hourEnd, 0, 0));
                                    strRecordDT = date.ToString("yyyy-MM-dd") + "_" + value;
                                }
                                else if (i == 1)
                                {
                                    hourStart = 17;
                                    hourEnd = 22;
                                    value = "T2";
                                    records = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetFirstLastRecords2(new DateTime(year, month, day, hourStart, 0, 0), new DateTime(year, month, day, hourEnd, 0, 0));
                                    strRecordDT = date.ToString("yyyy-MM-dd") + "_" + value;
                                }
                                else
                                {
                                    // The T3 window of the range's last day would reach 06:00 of
                                    // the following day, past the range, so that pass is skipped.
                                    if (day == endDay)
                                    {
                                        if (isEnd) 
                                        {
                                            continue;
                                        }
                                    }
                                    hourStart = 22;
                                    hourEnd = 6;
                                    value = "T3";
                                    // The end is built at 06:00 on the same day and then moved on
                                    // with AddDays(1), so month and year ends roll over correctly.
                                    // For example, 2021-01-31 gives 22:00 on the 31st to 06:00 on
                                    // 2021-02-01.
                                    records = ((TableEnergiesM01)((DatabaseDeviceM01)_deviceM01.DbDevice).tableEnergies).GetFirstLastRecords2(new DateTime(year, month, day, hourStart, 0, 0), new DateTime(year, month, day, hourEnd, 0, 0).AddDays(1));
                                    // Example labels are "2021-03-05_T1" and "2021-03-05 :
                                    // 2021-03-06_T3". The tariff suffix keeps the three rows of
                                    // one day distinct as dictionary keys.
                                    strRecordDT = date.ToString("yyyy-MM-dd") + " : " + date.AddDays(1).ToString("yyyy-MM-dd") + "_" + value;
                                }
                                if (records != null)
                                {
                                    double dResultActive = records[1].TotalActiveEnergy - records[0].TotalActiveEnergy;
                                    double dResultInductive = records[1].TotalInductiveEnergy - records[0].TotalInductiveEnergy;
                                    double dResultCapacitive = records[1].TotalCapacitiveEnergy - records[0].TotalCapacitiveEnergy;
                                    double dRateInductive = dResultActive != 0 ? Math.Round(dResultInductive / dResultActive * 100, 2) : 0;
                                    double dRateCapacitive = dResultActive != 0 ? Math.Round(dResultCapacitive / dResultActive * 100, 2) : 0;
                                    DataGridViewRow row = new DataGridViewRow();
                                    row.CreateCells(dataGridViewCompensation);
                                    row.Cells[0].Value = strRecordDT;
                                    row.Cells[1].Value = Math.Round(dResultActive / 1000, 2);
                                    row.Cells[2].Value = Math.Round(dResultInductive / 1000, 2);
                                    row.Cells[3].Value = Math.Round(dResultCapacitive / 1000, 2);
                                    dataGridViewCompensation.Rows.Add(row);
                                    dataImportActive.Add(strRecordDT, (Single)(Math.Round(dResultActive / 1000, 2)));
                                    dataImportInductive.Add(strRecordDT, (Single)(Math.Round(dResultInductive / 1000, 2)));
                                    dataImportCapacitive.Add(strRecordDT, (Single)(Math.Round(dResultCapacitive / 1000, 2)));
                                    dataImportInductiveRate.Add(strRecordDT, (Single)dRateInductive);
                                    dataImportCapacitiveRate.Add(strRecordDT, (Single)dRateCapacitive);
                                    // The totals are indexed by the pass number i, so each tariff
                                    // builds its own sum from rounded values.
                                    dSums[i, 0] += Math.Round(dResultActive / 1000, 2);
                                    dSums[i, 1] += Math.Round(dResultInductive / 1000, 2);
                                    dSums[i, 2] += Math.Round(dResultCapacitive / 1000, 2);
                                }
                            }
                        }
                    }
                }
            }
            // Row 3 becomes the sum over T1, T2 and T3 for each of the three columns. For example,
            // active sums of 10, 4 and 6 give 20.
            for (int i = 0; i < 3; i++)
            {
                dSums[3, i] += dSums[0, i] + dSums[1, i] + dSums[2, i];
            }
            // One summary row per tariff, labelled "T1" to "T3", follows the day rows, and the
            // overall total row comes last.
            for (int i = 0; i < 3; i++)
            {
                DataGridViewRow row1 = new DataGridViewRow();
                row1.CreateCells(dataGridViewCompensation);
                row1.Cells[0].Value = "T" + (i + 1);
                row1.Cells[1].Value = dSums[i, 0];
                row1.Cells[2].Value = dSums[i, 1];
                row1.Cells[3].Value = dSums[i, 2];
                dataGridViewCompensation.Rows.Add(row1);
            }
            DataGridViewRow row2 = new DataGridViewRow();
            row2.CreateCells(dataGridViewCompensation);
            row2.Cells[0].Value = "Total";
            row2.Cells[1].Value = dSums[3,0];
            row2.Cells[2].Value = dSums[3, 1];
            row2.Cells[3].Value = dSums[3, 2];
            dataGridViewCompensation.Rows.Add(row2);
        }

        /// <summary>
        /// Returns the localized month name for 1 to 12 using the same language keys as the month
        /// list; any other value gives an empty string.
        /// </summary>
        private String GetMonth(int month) 
        {
            switch (month)
            {
                case 1:
                    return Language.getInstance().GetString("January");
                case 2:
                    return Language.getInstance().GetString("February");
                case 3:
                    return Language.getInstance().GetString("March");
                case 4:
                    return Language.getInstance().GetString("April");
                case 5:
                    return Language.getInstance().GetString("May");
                case 6:
                    return Language.getInstance().GetString("June");
                case 7:
                    return Language.getInstance().GetString("July");
                case 8:
                    return Language.getInstance().GetString("August");
                case 9:
                    return Language.getInstance().GetString("September");
                case 10:
                    return Language.getInstance().GetString("October");
                case 11:
                    return Language.getInstance().GetString("November");
                case 12:
                    return Language.getInstance().GetString("December");
                default:
                    return "";
            }
        }

        /// <summary>
        /// A preset tariff supplies its own hours when Create is pressed, so the custom start and
        /// end pickers and the dash between them are hidden.
        /// </summary>
        private void radioButtonT1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonT1.Checked)
            {
                dateTimePickerStartTime.Visible = false;
                label1.Visible = false;
                dateTimePickerEndTime.Visible = false;
            }
        }

        /// <summary>
        /// Same as T1: the T2 preset hours replace the custom time window, so the time pickers are
        /// hidden.
        /// </summary>
        private void radioButtonT2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonT2.Checked)
            {
                dateTimePickerStartTime.Visible = false;
                label1.Visible = false;
                dateTimePickerEndTime.Visible = false;
            }
        }

        /// <summary>
        /// Same as T1: the T3 preset hours replace the custom time window, so the time pickers are
        /// hidden.
        /// </summary>
        private void radioButtonT3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonT3.Checked)
            {
                dateTimePickerStartTime.Visible = false;
                label1.Visible = false;
                dateTimePickerEndTime.Visible = false;
            }
        }

        /// <summary>
        /// Only the custom choice uses the time pickers, and the click handler requires its start
        /// to be earlier than its end.
        /// </summary>
        private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonOther.Checked)
            {
                dateTimePickerStartTime.Visible = true;
                label1.Visible = true;
                dateTimePickerEndTime.Visible = true;
            }
        }

        /// <summary>
        /// Replaces every user-visible designer text with its localized string from the language
        /// keys.
        /// </summary>
        private void SetText()
        {
            Text = Language.getInstance().GetString("Create report");
            labelReportType.Text = Language.getInstance().GetString("Report type");
            // The report items are rebuilt in the same order as in the designer, so indices 0, 1
            // and 2 keep the meanings the handlers rely on. Clearing the items also clears any
            // selection, which is why Init sets the index afterwards.
            comboBoxReports.Items.Clear();
            comboBoxReports.Items.AddRange(new object[] { Language.getInstance().GetString("For data interval"),
                                                          Language.getInstance().GetString("In selected time interval"),
                                                          Language.getInstance().GetString("On 3T rate")});
            labelInfo0.Text = Language.getInstance().GetString("The report contains the difference for the specified period.");
            radioButtonForYears.Text = Language.getInstance().GetString("All Years");
            radioButtonForYear.Text = Language.getInstance().GetString("For year");
            radioButtonForMonth.Text = Language.getInstance().GetString("For month");
            radioButtonForDay.Text = Language.getInstance().GetString("For a date");
            buttonCreate.Text = Language.getInstance().GetString("Create");
            labelInfo1.Text = Language.getInstance().GetString("The report contains the difference for only for selected period of time in the chosen range.");
            labelPrivateDateRange.Text = Language.getInstance().GetString("Date range:");
            labelStartTime.Text = Language.getInstance().GetString("Time range:");
            // This key carries a trailing colon, unlike the designer text "Other".
            radioButtonOther.Text = Language.getInstance().GetString("Other:");
            labelInfo2.Text = Language.getInstance().GetString("The report contains T1 (06:00-17:00), T2 (17:00-22:00), T3 (22:00-06:00) energy differences for the specified period.");
            labelDateRange.Text = Language.getInstance().GetString("Date range:");
        }
    }
}
