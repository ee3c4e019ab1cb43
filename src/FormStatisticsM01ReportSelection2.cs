/*
 * Offers a small dialog for choosing between a general report over a date/time range and a daily
 * report for one day. It then loads the device's instant-value records for that period and fills
 * twelve dictionaries that belong to the caller, one per quantity and phase. The Create button
 * clears all twelve series. The selected mode then reads records from per-year database files by
 * repointing the device's database with SetDatabase, scales the raw values, and keys each value by
 * its timestamp text. The chosen period and report kind go into the shared WrapperDateTime and a
 * summary goes into the caller's label before the form closes itself; after a warning, or when no
 * records come back, it stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Norvavan.Tracking
{
    class FormStatisticsM01ReportSelection2 : Form
    {
        #region Private fields

        /// <summary>
        /// Device whose id selects the database files. Its DbDevice is cast to DatabaseDeviceM01
        /// and repointed to each year's file while reading, so it is left pointing at the last file
        /// set.
        /// </summary>
        private DeviceM01 _deviceM01;

        #endregion

        /// <summary>
        /// The label and the twelve series belong to the calling statistics form, which reads them
        /// and wDateTime after the dialog closes.
        /// </summary>
        public FormStatisticsM01ReportSelection2(DeviceM01 device, Label reportInfoLabel, Dictionary<string, float> voltagePhase1, Dictionary<string, float> voltagePhase2, Dictionary<string, float> voltagePhase3, Dictionary<string, float> currentPhase1, Dictionary<string, float> currentPhase2, Dictionary<string, float> currentPhase3, Dictionary<string, float> activePhase1, Dictionary<string, float> activePhase2, Dictionary<string, float> activePhase3, Dictionary<string, float> reactivePhase1, Dictionary<string, float> reactivePhase2, Dictionary<string, float> reactivePhase3, WrapperDateTime wDateTime)
        {
            _deviceM01 = device;
            labelReportInfo2 = reportInfoLabel;
            dataInstantVoltagePhase1 = voltagePhase1;
            dataInstantVoltagePhase2 = voltagePhase2;
            dataInstantVoltagePhase3 = voltagePhase3;
            dataInstantCurrentPhase1 = currentPhase1;
            dataInstantCurrentPhase2 = currentPhase2;
            dataInstantCurrentPhase3 = currentPhase3;
            dataInstantActivePhase1 = activePhase1;
            dataInstantActivePhase2 = activePhase2;
            dataInstantActivePhase3 = activePhase3;
            dataInstantReactivePhase1 = reactivePhase1;
            dataInstantReactivePhase2 = reactivePhase2;
            dataInstantReactivePhase3 = reactivePhase3;
            _wDateTime = wDateTime;
            // The control fields must exist before SetText writes their texts, and SetText must
            // load the combo items before an index can be selected.
            InitializeComponent();
            SetText();
            // Selecting index 0 raises SelectedIndexChanged, which shows the general-report panel
            // and hides the daily one, so the dialog opens in general mode.
            comboBoxReports.SelectedIndex = 0;
        }

        #region Methods

        /// <summary>
        /// Both panels sit at the same spot in the group box, so only one is shown. Index 0 is the
        /// general report and index 1 the daily report, matching the item order SetText adds; any
        /// other index leaves visibility unchanged.
        /// </summary>
        private void comboBoxReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxReports.SelectedIndex == 1)
            {
                panelContent0.Visible = false;
                panelContent1.Visible = true;
            }
            else
                if (comboBoxReports.SelectedIndex == 0)
                {
                    panelContent0.Visible = true;
                    panelContent1.Visible = false;
                }
        }

        /// <summary>
        /// Caller's label; only its Text is written, with the localized period summary.
        /// </summary>
        private Label labelReportInfo2;
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // The series are emptied before any validation. A rejected date range or a missing
            // database therefore leaves the caller with empty dictionaries rather than the
            // previous report.
            dataInstantVoltagePhase1.Clear();
            dataInstantVoltagePhase2.Clear();
            dataInstantVoltagePhase3.Clear();
            dataInstantCurrentPhase1.Clear();
            dataInstantCurrentPhase2.Clear();
            dataInstantCurrentPhase3.Clear();
            dataInstantActivePhase1.Clear();
            dataInstantActivePhase2.Clear();
            dataInstantActivePhase3.Clear();
            dataInstantReactivePhase1.Clear();
            dataInstantReactivePhase2.Clear();
            dataInstantReactivePhase3.Clear();
            if (comboBoxReports.SelectedIndex == 0)
                FillDataByGeneralReport();
            else
                if (comboBoxReports.SelectedIndex == 1)
                    FillDataByDailyReport();
        }

        /// <summary>
        /// Reads each year's database file from the start year to the end year inclusive, clipping
        /// the first and last year to the picker values. For example, a range from mid-November of
        /// year Y to early February of Y+1 queries mid-November to December 31 23:59:59 of Y, then
        /// January 1 00:00:00 to early February of Y+1.
        /// </summary>
        private void FillDataByGeneralReport()
        {
            //Validating date/time
            if (dateTimePickerMStartDate.Value >= dateTimePickerMEndDate.Value)
            {
                // Start must be strictly earlier than end. The warning returns before _wDateTime,
                // the label or any data is touched, and the dialog stays open.
                MessageBox.Show(Language.getInstance().GetString("m_error_value_datetime_start_end"), Language.getInstance().GetString("text_error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            _wDateTime.Start = dateTimePickerMStartDate.Value;
            _wDateTime.End = dateTimePickerMEndDate.Value;
            // The localized text holds {0} and {1}, which a plain string Replace fills with the
            // start and end days.
            labelReportInfo2.Text = Language.getInstance().GetString("m_general_report_results").Replace("{0}", dateTimePickerMStartDate.Value.ToString("yyyy-MM-dd")).Replace("{1}", dateTimePickerMEndDate.Value.ToString("yyyy-MM-dd"));
            _wDateTime.IsDailyReport = false;


            //Getting data
            for (var i = dateTimePickerMStartDate.Value.Year; i <= dateTimePickerMEndDate.Value.Year; i++)
            {
                // Database files are looked up per device id and per year. A year with no file is
                // skipped without a message, leaving a gap in the series.
                var device = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceM01.Info.rdd0.Id, i);
                if (device == null)
                    continue;
                ((DatabaseDeviceM01)_deviceM01.DbDevice).SetDatabase(device);
                DateTime start, end;
                if (i == dateTimePickerMStartDate.Value.Year)
                    start = dateTimePickerMStartDate.Value;
                else
                    start = new DateTime(i, 1, 1, 0, 0, 0);
                if (i == dateTimePickerMEndDate.Value.Year)
                    end = dateTimePickerMEndDate.Value;
                else
                    try
                    {
                        // For every year but the last, the last second of the year is the
                        // inclusive end of the query.
                        end = new DateTime(i, 12, 31, 23, 59, 59);
                    }
                    catch
                    {
                        end = new DateTime(i, 12, 30, 23, 59, 59);
                    }
                var records = ((DatabaseDeviceM01)_deviceM01.DbDevice).TableInstantValues.GetRecords(start, end);
                if (records == null)
                    continue;
                // Values32 holds raw integers. Index 0 feeds iTrafo and index 1 feeds iScaling;
                // indexes 2 to 4 are scaled into the voltages, 8 to 10 into the currents, 11 to 13
                // into the active values and 14 to 16 into the reactive values.
                foreach (var record in records)
                    try
                    {
                        // Example: Values32[1] = 10 gives iScaling 1.0, so a raw voltage of 2300
                        // becomes 2300 * 1.0 * 0.1 = 230.0. With iTrafo 40, a raw current of 125
                        // becomes 125 * 40 * 0.001 = 5.0, and a raw active value of 1000 becomes
                        // 1000 * 40 * 1.0 * 0.001 = 40.0.
                        float iScaling = record.Values32[1] * 0.1f;
                        float iTrafo = record.Values32[0];

                        // Keys are the timestamp to the second, so two records in the same second
                        // make Add throw. The catch then logs the error and skips the rest of that
                        // record, while the series already added for it keep their point, so the
                        // twelve dictionaries can end with different counts.
                        dataInstantVoltagePhase1.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[2] * iScaling * 0.1f);
                        dataInstantVoltagePhase2.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[3] * iScaling * 0.1f);
                        dataInstantVoltagePhase3.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[4] * iScaling * 0.1f);
                        dataInstantCurrentPhase1.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[8] * iTrafo * 0.001f);
                        dataInstantCurrentPhase2.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[9] * iTrafo * 0.001f);
                        dataInstantCurrentPhase3.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[10] * iTrafo * 0.001f);
                        dataInstantActivePhase1.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[11] * iTrafo * iScaling * 0.001f);
                        dataInstantActivePhase2.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[12] * iTrafo * iScaling * 0.001f);
                        dataInstantActivePhase3.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[13] * iTrafo * iScaling * 0.001f);
                        dataInstantReactivePhase1.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[14] * iTrafo * iScaling * 0.001f);
                        dataInstantReactivePhase2.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[15] * iTrafo * iScaling * 0.001f);
                        dataInstantReactivePhase3.Add(record.Time.ToString("yyyy-MM-dd HH:mm:ss"), record.Values32[16] * iTrafo * iScaling * 0.001f);
                    }
                    catch (Exception e)
                    {
                        // An exception from a single record is logged, and the loop carries on
                        // with the next record.
                        Logger.getInstance().Error(_deviceM01.Info.rdd0.Id, "GetGTValues()", "cant_set", e.Message);
                    }    
            }
            // Closing only after every year has been read hands control back to the caller with
            // the series filled.
            Close();
        }

        /// <summary>
        /// Daily mode covers one calendar day from 00:00:00 to 23:59:59, read only from the
        /// database file for that day's year.
        /// </summary>
        private void FillDataByDailyReport()
        {
            var d = dateTimePickerSelectDay.Value;
            _wDateTime.Start = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0);
            _wDateTime.End = new DateTime(d.Year, d.Month, d.Day, 23, 59, 59);
            // The period and label are set before the database check, so they describe the
            // selected day even when the warning below stops the load.
            labelReportInfo2.Text = Language.getInstance().GetString("m_daily_report_results").Replace("{0}", dateTimePickerSelectDay.Value.ToString("yyyy-MM-dd"));
            _wDateTime.IsDailyReport = true;
            var device = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceM01.Info.rdd0.Id, dateTimePickerSelectDay.Value.Year);
            if (device == null)
            {
                MessageBox.Show(Language.getInstance().GetString("m_error_value_day_nodb_msg"), Language.getInstance().GetString("text_error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ((DatabaseDeviceM01)_deviceM01.DbDevice).SetDatabase(device);
            var records = ((DatabaseDeviceM01)_deviceM01.DbDevice).TableInstantValues.GetRecords(_wDateTime.Start, _wDateTime.End);
            // With no records the method returns without closing, leaving the dialog open with
            // empty series.
            if (records == null)
                return;
            foreach (var record in records)
                try
                {
                    float iScaling = record.Values32[1] * 0.1f;
                    float iTrafo = record.Values32[0];
                    
                    // Keys carry only the time of day, which is enough within the single day read;
                    // the scaling is the same as in the general report.
                    dataInstantVoltagePhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[2] * iScaling * 0.1f);
                    dataInstantVoltagePhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[3] * iScaling * 0.1f);
                    dataInstantVoltagePhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[4] * iScaling * 0.1f);
                    dataInstantCurrentPhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[8] * iTrafo * 0.001f);
                    dataInstantCurrentPhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[9] * iTrafo * 0.001f);
                    dataInstantCurrentPhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[10] * iTrafo * 0.001f);
                    dataInstantActivePhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[11] * iTrafo * iScaling * 0.001f);
                    dataInstantActivePhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[12] * iTrafo * iScaling * 0.001f);
                    dataInstantActivePhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[13] * iTrafo * iScaling * 0.001f);
                    dataInstantReactivePhase1.Add(record.Time.ToString("HH:mm:ss"), record.Values32[14] * iTrafo * iScaling * 0.001f);
                    dataInstantReactivePhase2.Add(record.Time.ToString("HH:mm:ss"), record.Values32[15] * iTrafo * iScaling * 0.001f);
                    dataInstantReactivePhase3.Add(record.Time.ToString("HH:mm:ss"), record.Values32[16] * iTrafo * iScaling * 0.001f);
                }
                catch (Exception e)
                {
                    Logger.getInstance().Error(_deviceM01.Info.rdd0.Id, "GetIValues()", "cant_set", e.Message);
                }    

            Close();
        }

        #endregion

        #region FormMethods
        /// <summary>
        /// Replaces the designer's texts and combo items with localized strings. The item order,
        /// general first and daily second, is what the index checks in the handlers rely on.
        /// </summary>
        private void SetText()
        {
            Text = Language.getInstance().GetString("m_statistics");
            labelReportType.Text = Language.getInstance().GetString("m_report_type");
            comboBoxReports.Items.Clear();
            comboBoxReports.Items.AddRange(new object[]{Language.getInstance().GetString("m_general_report"),
                                                    Language.getInstance().GetString("m_daily_report")});
            labelInfo1.Text = Language.getInstance().GetString("m_general_report_info");
            labelDateRange.Text = Language.getInstance().GetString("m_date_range");
            buttonCreate.Text = Language.getInstance().GetString("m_create");
            labelInfo2.Text = Language.getInstance().GetString("m_daily_report_info");
            labelSelectDay.Text = Language.getInstance().GetString("m_select_day");
        }
        #endregion

        #region Visual components

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private Panel panelContent0;
        private Label labelInfo1;
        private DateTimePicker dateTimePickerMStartDate;
        private DateTimePicker dateTimePickerMEndDate;
        private Label labelSplit;
        private Label labelDateRange;
        private Label labelSelectDay;
        private DateTimePicker dateTimePickerSelectDay;
        private Panel panelContent1;
        private Label labelInfo2;
        private Label labelReportType;
        private Button buttonCreate;
        private GroupBox groupBox1;
        private ComboBox comboBoxReports;

        /// <summary>
        /// Builds both content panels at the same location inside the group box and wires the combo
        /// and button events. The texts and combo items set here are overwritten by SetText.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent0 = new System.Windows.Forms.Panel();
            this.labelInfo1 = new System.Windows.Forms.Label();
            this.dateTimePickerMStartDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerMEndDate = new System.Windows.Forms.DateTimePicker();
            this.labelSplit = new System.Windows.Forms.Label();
            this.labelDateRange = new System.Windows.Forms.Label();
            this.labelSelectDay = new System.Windows.Forms.Label();
            this.dateTimePickerSelectDay = new System.Windows.Forms.DateTimePicker();
            this.panelContent1 = new System.Windows.Forms.Panel();
            this.labelInfo2 = new System.Windows.Forms.Label();
            this.labelReportType = new System.Windows.Forms.Label();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxReports = new System.Windows.Forms.ComboBox();
            this.panelContent0.SuspendLayout();
            this.panelContent1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent0
            // 
            this.panelContent0.Controls.Add(this.labelInfo1);
            this.panelContent0.Controls.Add(this.dateTimePickerMStartDate);
            this.panelContent0.Controls.Add(this.dateTimePickerMEndDate);
            this.panelContent0.Controls.Add(this.labelSplit);
            this.panelContent0.Controls.Add(this.labelDateRange);
            this.panelContent0.Location = new System.Drawing.Point(3, 38);
            this.panelContent0.Name = "panelContent0";
            this.panelContent0.Size = new System.Drawing.Size(578, 88);
            this.panelContent0.TabIndex = 16;
            // 
            // labelInfo1
            // 
            this.labelInfo1.AutoSize = true;
            this.labelInfo1.Location = new System.Drawing.Point(2, 12);
            this.labelInfo1.Name = "labelInfo1";
            this.labelInfo1.Size = new System.Drawing.Size(370, 15);
            this.labelInfo1.TabIndex = 14;
            this.labelInfo1.Text = "Gerar relatório com instantâneos entre as datas informadas.";
            // 
            // dateTimePickerMStartDate
            // 
            this.dateTimePickerMStartDate.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerMStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerMStartDate.Location = new System.Drawing.Point(78, 39);
            this.dateTimePickerMStartDate.Name = "dateTimePickerMStartDate";
            this.dateTimePickerMStartDate.Size = new System.Drawing.Size(130, 20);
            this.dateTimePickerMStartDate.TabIndex = 10;
            // 
            // dateTimePickerMEndDate
            // 
            this.dateTimePickerMEndDate.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerMEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerMEndDate.Location = new System.Drawing.Point(232, 39);
            this.dateTimePickerMEndDate.Name = "dateTimePickerMEndDate";
            this.dateTimePickerMEndDate.Size = new System.Drawing.Size(130, 20);
            this.dateTimePickerMEndDate.TabIndex = 11;
            // 
            // labelSplit
            // 
            this.labelSplit.AutoSize = true;
            this.labelSplit.Location = new System.Drawing.Point(214, 43);
            this.labelSplit.Name = "labelSplit";
            this.labelSplit.Size = new System.Drawing.Size(11, 15);
            this.labelSplit.TabIndex = 13;
            this.labelSplit.Text = "|";
            // 
            // labelDateRange
            // 
            this.labelDateRange.AutoSize = true;
            this.labelDateRange.Location = new System.Drawing.Point(2, 43);
            this.labelDateRange.Name = "labelDateRange";
            this.labelDateRange.Size = new System.Drawing.Size(83, 15);
            this.labelDateRange.TabIndex = 12;
            this.labelDateRange.Text = "Intervalo data/h";
            // 
            // labelSelectDay
            // 
            this.labelSelectDay.AutoSize = true;
            this.labelSelectDay.Location = new System.Drawing.Point(2, 43);
            this.labelSelectDay.Name = "labelSelectDay";
            this.labelSelectDay.Size = new System.Drawing.Size(30, 15);
            this.labelSelectDay.TabIndex = 1;
            this.labelSelectDay.Text = "Dia:";
            // 
            // dateTimePickerSelectDay
            // 
            this.dateTimePickerSelectDay.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerSelectDay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerSelectDay.Location = new System.Drawing.Point(35, 40);
            this.dateTimePickerSelectDay.Name = "dateTimePickerSelectDay";
            this.dateTimePickerSelectDay.Size = new System.Drawing.Size(83, 20);
            this.dateTimePickerSelectDay.TabIndex = 2;
            // 
            // panelContent1
            // 
            this.panelContent1.Controls.Add(this.dateTimePickerSelectDay);
            this.panelContent1.Controls.Add(this.labelSelectDay);
            this.panelContent1.Controls.Add(this.labelInfo2);
            this.panelContent1.Location = new System.Drawing.Point(3, 38);
            this.panelContent1.Name = "panelContent1";
            this.panelContent1.Size = new System.Drawing.Size(577, 88);
            this.panelContent1.TabIndex = 18;
            // 
            // labelInfo2
            // 
            this.labelInfo2.AutoSize = true;
            this.labelInfo2.Location = new System.Drawing.Point(2, 12);
            this.labelInfo2.Name = "labelInfo2";
            this.labelInfo2.Size = new System.Drawing.Size(315, 15);
            this.labelInfo2.TabIndex = 0;
            this.labelInfo2.Text = "Gerar relatório com instantâneos do dia selecionado.";
            // 
            // labelReportType
            // 
            this.labelReportType.AutoSize = true;
            this.labelReportType.Location = new System.Drawing.Point(5, 14);
            this.labelReportType.Name = "labelReportType";
            this.labelReportType.Size = new System.Drawing.Size(69, 15);
            this.labelReportType.TabIndex = 19;
            this.labelReportType.Text = "Tipo relatório:";
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(469, 135);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(116, 23);
            this.buttonCreate.TabIndex = 19;
            this.buttonCreate.Text = "Gerar relatório";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxReports);
            this.groupBox1.Controls.Add(this.labelReportType);
            this.groupBox1.Controls.Add(this.panelContent0);
            this.groupBox1.Controls.Add(this.panelContent1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(584, 129);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // comboBoxReports
            // 
            this.comboBoxReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReports.FormattingEnabled = true;
            this.comboBoxReports.Items.AddRange(new object[] {
            "Geral",
            "Diário"});
            this.comboBoxReports.Location = new System.Drawing.Point(81, 11);
            this.comboBoxReports.Name = "comboBoxReports";
            this.comboBoxReports.Size = new System.Drawing.Size(139, 21);
            this.comboBoxReports.TabIndex = 20;
            this.comboBoxReports.SelectedIndexChanged += new System.EventHandler(this.comboBoxReports_SelectedIndexChanged);
            // 
            // FormStatisticsM01ReportSelection2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 154);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(590, 180);
            this.Name = "FormStatisticsM01ReportSelection2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report";
            this.panelContent0.ResumeLayout(false);
            this.panelContent0.PerformLayout();
            this.panelContent1.ResumeLayout(false);
            this.panelContent1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region New 20-04-2012
        /// <summary>
        /// Caller-owned series that are cleared and refilled in place. The references are never
        /// replaced, so the caller sees the results through its own dictionaries.
        /// </summary>
        private Dictionary<string, float> dataInstantVoltagePhase1;
        private Dictionary<string, float> dataInstantVoltagePhase2;
        private Dictionary<string, float> dataInstantVoltagePhase3;
        private Dictionary<string, float> dataInstantCurrentPhase1;
        private Dictionary<string, float> dataInstantCurrentPhase2;
        private Dictionary<string, float> dataInstantCurrentPhase3;
        private Dictionary<string, float> dataInstantActivePhase1;
        private Dictionary<string, float> dataInstantActivePhase2;
        private Dictionary<string, float> dataInstantActivePhase3;
        private Dictionary<string, float> dataInstantReactivePhase1;
        private Dictionary<string, float> dataInstantReactivePhase2;
        private Dictionary<string, float> dataInstantReactivePhase3;
        /// <summary>
        /// Shared with the caller to hand back the chosen start, the end, and whether the report is
        /// daily.
        /// </summary>
        private WrapperDateTime _wDateTime;
        #endregion

    }
}
