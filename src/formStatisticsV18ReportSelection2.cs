/*
 * Shows a dialog where the user picks a general report over a date range or a daily report for one
 * day. It then fills twelve caller-owned dictionaries with per-phase voltage, current, active and
 * reactive power readings from the device's measurement database. The chosen range goes into the
 * shared WrapperDateTime and a summary into the caller's label, and the dialog closes itself. The
 * Create click clears every series and dispatches on the combo box index to one of two fill
 * methods. Each fill method points the device database at the file for the needed year with
 * SetDatabase before querying measurements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    internal class FormStatisticsV18ReportSelection2 : Form
    {
        /// <summary>
        /// Device whose master database maps a device id and year to a database file, and whose
        /// measurement database is switched to that file before each query.
        /// </summary>
        DeviceV18 _deviceV18;
        /// <summary>
        /// Receives Start, End and IsDailyReport on a successful Create; the caller reads it
        /// afterwards, so it is written but never replaced.
        /// </summary>
        WrapperDateTime _wDateTime;
        private System.Windows.Forms.Label labelReportInfo2;

        //---------------------------------------------------------------
        private Dictionary<string, float> dataVoltagePhase1;
        private Dictionary<string, float> dataVoltagePhase2;
        private Dictionary<string, float> dataVoltagePhase3;
        private Dictionary<string, float> dataCurrentPhase1;
        private Dictionary<string, float> dataCurrentPhase2;
        private Dictionary<string, float> dataCurrentPhase3;
        private Dictionary<string, float> dataActivePhase1;
        private Dictionary<string, float> dataActivePhase2;
        private Dictionary<string, float> dataActivePhase3;
        private Dictionary<string, float> dataReactivePhase1;
        private Dictionary<string, float> dataReactivePhase2;
        private Dictionary<string, float> dataReactivePhase3;
        //---------------------------------------------------------------        

        /// <summary>
        /// The label and the twelve series belong to the calling statistics form, which reads them
        /// and wDateTime after the dialog closes.
        /// </summary>
        public FormStatisticsV18ReportSelection2(DeviceV18 device, Label reportInfoLabel, Dictionary<string, float> voltagePhase1, Dictionary<string, float> voltagePhase2, Dictionary<string, float> voltagePhase3, Dictionary<string, float> currentPhase1, Dictionary<string, float> currentPhase2, Dictionary<string, float> currentPhase3, Dictionary<string, float> activePhase1, Dictionary<string, float> activePhase2, Dictionary<string, float> activePhase3, Dictionary<string, float> reactivePhase1, Dictionary<string, float> reactivePhase2, Dictionary<string, float> reactivePhase3, WrapperDateTime wDateTime)
        {
            _deviceV18 = device;
            labelReportInfo2 = reportInfoLabel;
            dataVoltagePhase1 = voltagePhase1;
            dataVoltagePhase2 = voltagePhase2;
            dataVoltagePhase3 = voltagePhase3;
            dataCurrentPhase1 = currentPhase1;
            dataCurrentPhase2 = currentPhase2;
            dataCurrentPhase3 = currentPhase3;
            dataActivePhase1 = activePhase1;
            dataActivePhase2 = activePhase2;
            dataActivePhase3 = activePhase3;
            dataReactivePhase1 = reactivePhase1;
            dataReactivePhase2 = reactivePhase2;
            dataReactivePhase3 = reactivePhase3;
            _wDateTime = wDateTime;
            // The controls must exist before SetText translates them. The index must be set after
            // SetText, because SetText clears Items and with them the selection. Setting index 0
            // raises SelectedIndexChanged, which shows the date-range panel and hides the
            // single-day panel.
            InitializeComponent();
            SetText();
            comboBoxReports.SelectedIndex = 0;
        }

        /// <summary>
        /// Frees only the designer container; the dictionaries, label and date wrapper belong to
        /// the caller and are left alone.
        /// </summary>
        protected override void Dispose(bool d)
        {
            if (d && (components != null)) { components.Dispose(); }
            base.Dispose(d);
        }

        #region Copmonents

        private IContainer components = null;

        /// <summary>
        /// panelContent1 is not docked and sits almost on top of panelContent0. Only the Visible
        /// switching in the combo handler keeps one of them shown at a time.
        /// </summary>
        private void InitializeComponent()
        {
            buttonCreate = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            comboBoxReports = new System.Windows.Forms.ComboBox();
            labelReportType = new System.Windows.Forms.Label();
            panelContent0 = new System.Windows.Forms.Panel();
            labelMeasurementReportSelectionInfo0 = new System.Windows.Forms.Label();
            dateTimePickerMStartDate = new System.Windows.Forms.DateTimePicker();
            dateTimePickerMEndDate = new System.Windows.Forms.DateTimePicker();
            labelSplit = new System.Windows.Forms.Label();
            labelDateRange = new System.Windows.Forms.Label();
            panelContent1 = new System.Windows.Forms.Panel();
            dateTimePickerSelectDay = new System.Windows.Forms.DateTimePicker();
            labelSelectDay = new System.Windows.Forms.Label();
            labelMeasurementReportSelectionInfo1 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            panelContent0.SuspendLayout();
            panelContent1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonCreate
            // 
            buttonCreate.Location = new System.Drawing.Point(470, 135);
            buttonCreate.Name = "buttonCreate";
            buttonCreate.Size = new System.Drawing.Size(116, 23);
            buttonCreate.TabIndex = 17;
            buttonCreate.Text = "buttonCreate";
            buttonCreate.UseVisualStyleBackColor = true;
            buttonCreate.Click += new System.EventHandler(buttonCreate_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(comboBoxReports);
            groupBox1.Controls.Add(labelReportType);
            groupBox1.Controls.Add(panelContent0);
            groupBox1.Controls.Add(panelContent1);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(586, 129);
            groupBox1.TabIndex = 16;
            groupBox1.TabStop = false;
            // 
            // comboBoxReports
            // 
            comboBoxReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxReports.FormattingEnabled = true;
            comboBoxReports.Items.AddRange(new object[] { "General Report(Voltages, Currents, Active and Reactive Power)", "Daily Report(Voltages, Currents, Active and Reactive Power)" });
            comboBoxReports.Location = new System.Drawing.Point(81, 11);
            comboBoxReports.Name = "comboBoxReports";
            comboBoxReports.Size = new System.Drawing.Size(139, 21);
            comboBoxReports.TabIndex = 20;
            comboBoxReports.SelectedIndexChanged += new System.EventHandler(comboBoxReports_SelectedIndexChanged);
            // 
            // labelReportType
            // 
            labelReportType.AutoSize = true;
            labelReportType.Location = new System.Drawing.Point(5, 14);
            labelReportType.Name = "labelReportType";
            labelReportType.Size = new System.Drawing.Size(61, 13);
            labelReportType.TabIndex = 19;
            labelReportType.Text = "Report Type";
            // 
            // panelContent0
            // 
            panelContent0.Controls.Add(labelMeasurementReportSelectionInfo0);
            panelContent0.Controls.Add(dateTimePickerMStartDate);
            panelContent0.Controls.Add(dateTimePickerMEndDate);
            panelContent0.Controls.Add(labelSplit);
            panelContent0.Controls.Add(labelDateRange);
            panelContent0.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelContent0.Location = new System.Drawing.Point(3, 41);
            panelContent0.Name = "panelContent0";
            panelContent0.Size = new System.Drawing.Size(580, 85);
            panelContent0.TabIndex = 16;
            // 
            // labelMeasurementReportSelectionInfo0
            // 
            labelMeasurementReportSelectionInfo0.AutoSize = true;
            labelMeasurementReportSelectionInfo0.Location = new System.Drawing.Point(2, 12);
            labelMeasurementReportSelectionInfo0.Name = "labelMeasurementReportSelectionInfo0";
            labelMeasurementReportSelectionInfo0.Size = new System.Drawing.Size(312, 13);
            labelMeasurementReportSelectionInfo0.TabIndex = 14;
            labelMeasurementReportSelectionInfo0.Text = "In the created report, measurements will be found in the following time range;";
            // 
            // dateTimePickerMStartDate
            // 
            dateTimePickerMStartDate.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            dateTimePickerMStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dateTimePickerMStartDate.Location = new System.Drawing.Point(78, 39);
            dateTimePickerMStartDate.Name = "dateTimePickerMStartDate";
            dateTimePickerMStartDate.Size = new System.Drawing.Size(130, 20);
            dateTimePickerMStartDate.TabIndex = 10;
            // 
            // dateTimePickerMEndDate
            // 
            dateTimePickerMEndDate.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            dateTimePickerMEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dateTimePickerMEndDate.Location = new System.Drawing.Point(232, 39);
            dateTimePickerMEndDate.Name = "dateTimePickerMEndDate";
            dateTimePickerMEndDate.Size = new System.Drawing.Size(130, 20);
            dateTimePickerMEndDate.TabIndex = 11;
            // 
            // labelSplit
            // 
            labelSplit.AutoSize = true;
            labelSplit.Location = new System.Drawing.Point(214, 43);
            labelSplit.Name = "labelSplit";
            labelSplit.Size = new System.Drawing.Size(10, 13);
            labelSplit.TabIndex = 13;
            labelSplit.Text = "-";
            // 
            // labelDateRange
            // 
            labelDateRange.AutoSize = true;
            labelDateRange.Location = new System.Drawing.Point(2, 43);
            labelDateRange.Name = "labelDateRange";
            labelDateRange.Size = new System.Drawing.Size(71, 13);
            labelDateRange.TabIndex = 12;
            labelDateRange.Text = "Date Range";
            // 
            // panelContent1
            // 
            panelContent1.Controls.Add(dateTimePickerSelectDay);
            panelContent1.Controls.Add(labelSelectDay);
            panelContent1.Controls.Add(labelMeasurementReportSelectionInfo1);
            panelContent1.Location = new System.Drawing.Point(3, 38);
            panelContent1.Name = "panelContent1";
            panelContent1.Size = new System.Drawing.Size(577, 88);
            panelContent1.TabIndex = 18;
            // 
            // dateTimePickerSelectDay
            // 
            dateTimePickerSelectDay.CustomFormat = "dd.MM.yyyy";
            dateTimePickerSelectDay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dateTimePickerSelectDay.Location = new System.Drawing.Point(35, 40);
            dateTimePickerSelectDay.Name = "dateTimePickerSelectDay";
            dateTimePickerSelectDay.Size = new System.Drawing.Size(83, 20);
            dateTimePickerSelectDay.TabIndex = 2;
            // 
            // labelSelectDay
            // 
            labelSelectDay.AutoSize = true;
            labelSelectDay.Location = new System.Drawing.Point(2, 43);
            labelSelectDay.Name = "labelSelectDay";
            labelSelectDay.Size = new System.Drawing.Size(27, 13);
            labelSelectDay.TabIndex = 1;
            labelSelectDay.Text = "Date";
            // 
            // labelMeasurementReportSelectionInfo1
            // 
            labelMeasurementReportSelectionInfo1.AutoSize = true;
            labelMeasurementReportSelectionInfo1.Location = new System.Drawing.Point(2, 12);
            labelMeasurementReportSelectionInfo1.Name = "labelMeasurementReportSelectionInfo1";
            labelMeasurementReportSelectionInfo1.Size = new System.Drawing.Size(268, 13);
            labelMeasurementReportSelectionInfo1.TabIndex = 0;
            labelMeasurementReportSelectionInfo1.Text = "In the created report, measurements of the selected day will be found;";
            // 
            // FormStatisticsV18ReportSelection2
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(586, 163);
            Controls.Add(buttonCreate);
            Controls.Add(groupBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(592, 185);
            Name = "FormStatisticsV18ReportSelection2";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Measurement Parameter Selection";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panelContent0.ResumeLayout(false);
            panelContent0.PerformLayout();
            panelContent1.ResumeLayout(false);
            panelContent1.PerformLayout();
            ResumeLayout(false);
        }
        //-----------------------------------------------------------------
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panelContent0;
        private System.Windows.Forms.DateTimePicker dateTimePickerMStartDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerMEndDate;
        private System.Windows.Forms.Label labelSplit;
        private System.Windows.Forms.Label labelDateRange;
        private System.Windows.Forms.Label labelMeasurementReportSelectionInfo0;
        private System.Windows.Forms.Label labelReportType;
        private System.Windows.Forms.ComboBox comboBoxReports;
        private System.Windows.Forms.Panel panelContent1;
        private System.Windows.Forms.Label labelMeasurementReportSelectionInfo1;
        private System.Windows.Forms.DateTimePicker dateTimePickerSelectDay;
        private System.Windows.Forms.Label labelSelectDay;
        #endregion

        #region Buttons
        /// <summary>
        /// The series are cleared before either fill method validates its input. A rejected date
        /// range or a missing database file therefore leaves the caller with empty series while the
        /// dialog stays open.
        /// </summary>
        void buttonCreate_Click(object d, EventArgs e)
        {
            dataVoltagePhase1.Clear();
            dataVoltagePhase2.Clear();
            dataVoltagePhase3.Clear();
            dataCurrentPhase1.Clear();
            dataCurrentPhase2.Clear();
            dataCurrentPhase3.Clear();
            dataActivePhase1.Clear();
            dataActivePhase2.Clear();
            dataActivePhase3.Clear();
            dataReactivePhase1.Clear();
            dataReactivePhase2.Clear();
            dataReactivePhase3.Clear();

            // Index 0 is the general report and index 1 the daily report, matching the order in
            // which SetText adds the items. Any other index clears the series and does nothing
            // more.
            if (comboBoxReports.SelectedIndex == 0)
            {
                //General Report Selection
                FillDataByGeneralReport();
            }
            else if(comboBoxReports.SelectedIndex == 1)
            {
                //Daily Report Selection
                FillDataByDailyReport();
            }
        }

        void FillDataByGeneralReport()
        {
            // Equal values are rejected too, so the range always covers at least some time. On
            // rejection _wDateTime is left unchanged and the dialog does not close.
            if (dateTimePickerMStartDate.Value >= dateTimePickerMEndDate.Value)
            {
                MessageBox.Show(Language.getInstance().GetString("The start date cannot be greater than or equal to the end date!"), Language.getInstance().GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this._wDateTime.Start = dateTimePickerMStartDate.Value;
            this._wDateTime.End = dateTimePickerMEndDate.Value;
            // The template with fixed placeholders is translated first, so the translation lookup
            // key never depends on the dates; the dates are substituted afterwards.
            labelReportInfo2.Text = Language.getInstance().GetString("Device measurements between " + "<A>" + " and " + "<B>" + " dates will be included in the report.");
            labelReportInfo2.Text = labelReportInfo2.Text.Replace("<A>", dateTimePickerMStartDate.Value.ToString("yyyy-MM-dd HH:mm:ss")).Replace("<B>", dateTimePickerMEndDate.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            this._wDateTime.IsDailyReport = false;

            //-------------------------------------------------
            //Data added to the graph start
            {
                DateTime dateTime = dateTimePickerMStartDate.Value;
                // Each year has its own database file, so the range is walked one calendar year at
                // a time, inclusive of both end years.
                for (int y = dateTime.Year; y <= dateTimePickerMEndDate.Value.Year; y++)
                {
                    RecordDeviceDatabaseFile recDDF = _deviceV18.DbDeviceMaster.tableDevicesDatabaseFiles.GetRecord(_deviceV18.Info.rdd0.Id, y);
                    // A year with no database file is skipped silently, leaving a gap in the
                    // series rather than stopping the report.
                    if (recDDF == null) { continue; }
                    ((DatabaseDeviceV18)_deviceV18.DbDevice).SetDatabase(recDDF);

                    // The first year starts at the picked start and later years start on January
                    // 1. The last year ends at the picked end and earlier years end at 23:59:59 on
                    // the last day of December. For 2021-11-05 10:00 to 2023-02-01 08:00, the
                    // queries are 2021-11-05 10:00 to 2021-12-31 23:59:59, all of 2022, and
                    // 2023-01-01 00:00 to 2023-02-01 08:00.
                    DateTime startDate = y == dateTimePickerMStartDate.Value.Year ? dateTimePickerMStartDate.Value : new DateTime(y, 1, 1, 0, 0, 0);
                    DateTime endDate = y == dateTimePickerMEndDate.Value.Year ? dateTimePickerMEndDate.Value 
                        : DateTime.DaysInMonth(y,12) == 31 ? new DateTime(y, 12, 31, 23, 59, 59) : new DateTime(y, 12, 30, 23, 59, 59);
                    // The query runs against whichever file SetDatabase just selected, so the
                    // SetDatabase call must stay before it inside the loop.
                    List<RecordMeasurementsV18> records = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableMeasuremnets.GetRecords(startDate, endDate);
                    foreach (RecordMeasurementsV18 recM in records)
                    {
                        try
                        {
                            // Every series is keyed by date and time, so readings of different days
                            // in the range stay apart; a second record with the same second throws
                            // on Add and the catch skips it. Because the twelve Adds share one try,
                            // a throw partway leaves the earlier series with a point the later ones
                            // lack.
                            dataVoltagePhase1.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[2] * 0.1f);
                            dataVoltagePhase2.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[3] * 0.1f);
                            dataVoltagePhase3.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[4] * 0.1f);
                            dataCurrentPhase1.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[5] * 0.001f * recM.Values32[0]);
                            dataCurrentPhase2.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[6] * 0.001f * recM.Values32[0]);
                            dataCurrentPhase3.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[7] * 0.001f * recM.Values32[0]);
                            dataActivePhase1.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[8] * recM.Values32[0] * 0.001f);
                            dataActivePhase2.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[9] * recM.Values32[0] * 0.001f);
                            dataActivePhase3.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[10] * recM.Values32[0] * 0.001f);
                            dataReactivePhase1.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[11] * recM.Values32[0] * 0.001f);
                            dataReactivePhase2.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[12] * recM.Values32[0] * 0.001f);
                            dataReactivePhase3.Add(recM.Time.ToString("yyyy/MM/dd HH:mm:ss"), recM.Values32[13] * recM.Values32[0] * 0.001f);
                        }
                        catch { }
                    }
                }
                //Data added to the graph end
                //-------------------------------------------------
                Close();
            }
        }

        /// <summary>
        /// No validation is needed here, since the range is always the whole picked day from
        /// 00:00:00 to 23:59:59.
        /// </summary>
        void FillDataByDailyReport()
        {
            DateTime dateTime = dateTimePickerSelectDay.Value;
            _wDateTime.Start = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0);
            _wDateTime.End = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 23, 59, 59);
            labelReportInfo2.Text = Language.getInstance().GetString("Device measurements will be included in the report on " + "<A>" + " date.");
            labelReportInfo2.Text = labelReportInfo2.Text.Replace("<A>", dateTimePickerSelectDay.Value.ToString("yyyy-MM-dd"));
            _wDateTime.IsDailyReport = true;

            // Only one file is needed because a single day never spans two years. A missing file
            // shows a warning and keeps the dialog open, but _wDateTime and the label have already
            // been updated by then.
            RecordDeviceDatabaseFile recDDF = _deviceV18.DbDeviceMaster.tableDevicesDatabaseFiles.GetRecord(_deviceV18.Info.rdd0.Id, dateTimePickerSelectDay.Value.Year);
            if (recDDF == null)
            {
                MessageBox.Show(Language.getInstance().GetString("No database found on selected date!"), Language.getInstance().GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ((DatabaseDeviceV18)_deviceV18.DbDevice).SetDatabase(recDDF);

            //-------------------------------------------------
            //Data added to the graph start
            List<RecordMeasurementsV18> records = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableMeasuremnets.GetRecords(_wDateTime.Start, _wDateTime.End);
            foreach (RecordMeasurementsV18 recM in records)
            {
                try
                {
                    // Keys hold only the time of day, which is enough to keep points unique within
                    // one day. A second record in the same second throws on Add and is skipped by
                    // the catch below.
                    dataVoltagePhase1.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[2] * 0.1f);
                    dataVoltagePhase2.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[3] * 0.1f);
                    dataVoltagePhase3.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[4] * 0.1f);
                    dataCurrentPhase1.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[5] * 0.001f * recM.Values32[0]);
                    dataCurrentPhase2.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[6] * 0.001f * recM.Values32[0]);
                    dataCurrentPhase3.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[7] * 0.001f * recM.Values32[0]);
                    dataActivePhase1.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[8] * recM.Values32[0] * 0.001f);
                    dataActivePhase2.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[9] * recM.Values32[0] * 0.001f);
                    dataActivePhase3.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[10] * recM.Values32[0] * 0.001f);
                    dataReactivePhase1.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[11] * recM.Values32[0] * 0.001f);
                    dataReactivePhase2.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[12] * recM.Values32[0] * 0.001f);
                    dataReactivePhase3.Add(recM.Time.ToString("HH:mm:ss"), recM.Values32[13] * recM.Values32[0] * 0.001f);
                }
                catch { }
            }
            //Data added to the graph end
            //-------------------------------------------------
            Close();
        }

        /// <summary>
        /// A selection of -1, which happens when SetText clears Items, matches neither branch and
        /// leaves panel visibility as it was.
        /// </summary>
        void comboBoxReports_SelectedIndexChanged(object d, EventArgs e)
        {
            if(comboBoxReports.SelectedIndex == 1)
            {
                panelContent0.Visible = false;
                panelContent1.Visible = true;
            }
            else if (comboBoxReports.SelectedIndex == 0)
            {
                panelContent0.Visible = true;
                panelContent1.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// The designer's English items are replaced with translated ones. Their order must stay
        /// general then daily, because buttonCreate_Click and the combo handler dispatch on index.
        /// </summary>
        void SetText()
        {
            Text = Language.getInstance().GetString("Measurement Parameter Selection");
            labelReportType.Text = Language.getInstance().GetString("Report Type");

            comboBoxReports.Items.Clear();
            comboBoxReports.Items.AddRange(new object[]
            {
                Language.getInstance().GetString("General Report(Voltages, Currents, Active and Reactive Power)"),
                Language.getInstance().GetString("Daily Report(Voltages, Currents, Active and Reactive Power)")
            });

            labelMeasurementReportSelectionInfo0.Text = Language.getInstance().GetString("In the created report, measurements will be found in the following time range;");
            labelDateRange.Text = Language.getInstance().GetString("Date Range");
            buttonCreate.Text = Language.getInstance().GetString("Create");
            labelMeasurementReportSelectionInfo1.Text = Language.getInstance().GetString("In the created report, measurements of the selected day will be found;");
            labelSelectDay.Text = Language.getInstance().GetString("Date");
        }
    }
}
