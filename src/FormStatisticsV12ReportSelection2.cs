/*
 * Lets the user pick a date-time range or a single day, then fills twelve caller-owned
 * dictionaries with per-phase voltage, current, active and reactive values read from the device's
 * yearly measurement databases. The constructor only stores references to the caller's label,
 * dictionaries and WrapperDateTime, so all results flow back through those shared objects. The
 * Create button clears every dictionary, then calls one of two fill methods chosen by the combo
 * box index. Each fill method writes the period into the wrapper and label, then closes the form
 * unless it stops on an error message. Changing the combo box index swaps which of two overlapping
 * panels is visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    internal class FormStatisticsV12ReportSelection2 : Form
    {
        private System.ComponentModel.IContainer components;
        private Button buttonCreate;
        private GroupBox groupBox1;
        private Panel panelContent0;
        private Label labelMeasurementReportSelectionInfo0;
        private DateTimePicker dateTimePickerMStartDate;
        private DateTimePicker dateTimePickerMEndDate;
        private Label labelSplit;
        private Label labelDateRange;
        private ComboBox comboBoxReports;
        private Label labelReportType;
        private Panel panelContent1;
        private DateTimePicker dateTimePickerSelectDay;
        private Label labelSelectDay;
        private Label labelMeasurementReportSelectionInfo1;
        /// <summary>
        /// Supplies the table of database files per device and year, and the measurement table
        /// whose active database SetDatabase switches before each query.
        /// </summary>
        private DeviceV12 _deviceV12;
        private Label labelReportInfo2;
        /// <summary>
        /// Keyed by the record time as formatted text, so one key per timestamp; Add throws on a
        /// repeated key.
        /// </summary>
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
        /// <summary>
        /// Receives Start, End and IsDailyReport from whichever fill method runs.
        /// </summary>
        private WrapperDateTime _wDateTime;

        /// <summary>
        /// The label and the twelve series belong to the calling statistics form, which reads them
        /// and wDateTime after the dialog closes.
        /// </summary>
        public FormStatisticsV12ReportSelection2(DeviceV12 device, Label reportInfoLabel, Dictionary<string, float> voltagePhase1, Dictionary<string, float> voltagePhase2, Dictionary<string, float> voltagePhase3, Dictionary<string, float> currentPhase1, Dictionary<string, float> currentPhase2, Dictionary<string, float> currentPhase3, Dictionary<string, float> activePhase1, Dictionary<string, float> activePhase2, Dictionary<string, float> activePhase3, Dictionary<string, float> reactivePhase1, Dictionary<string, float> reactivePhase2, Dictionary<string, float> reactivePhase3, WrapperDateTime wDateTime)
        {
            _deviceV12 = device;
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
            // Controls must exist before SetText and the SelectedIndex assignment below touch
            // them.
            InitializeComponent();
            SetText();
            // This fires SelectedIndexChanged, which shows panelContent0 and hides panelContent1.
            // Both panels share location (3,35) and size, so without it both would start visible
            // on top of each other. It must follow SetText, because clearing Items there leaves no
            // selection.
            comboBoxReports.SelectedIndex = 0;
        }

        protected override void Dispose(bool d)
        {
            if (d && (components != null)) components.Dispose();
            base.Dispose(d);
        }

        /// <summary>
        /// panelContent0 (range pickers) and panelContent1 (day picker) occupy the same rectangle
        /// inside groupBox1. The combo box items and captions set here are replaced by SetText.
        /// </summary>
        private void InitializeComponent()
        {
            buttonCreate = new Button();
            groupBox1 = new GroupBox();
            panelContent1 = new Panel();
            dateTimePickerSelectDay = new DateTimePicker();
            labelSelectDay = new Label();
            labelMeasurementReportSelectionInfo1 = new Label();
            comboBoxReports = new ComboBox();
            labelReportType = new Label();
            panelContent0 = new Panel();
            labelMeasurementReportSelectionInfo0 = new Label();
            dateTimePickerMStartDate = new DateTimePicker();
            dateTimePickerMEndDate = new DateTimePicker();
            labelSplit = new Label();
            labelDateRange = new Label();
            groupBox1.SuspendLayout();
            panelContent1.SuspendLayout();
            panelContent0.SuspendLayout();
            this.SuspendLayout();
            // buttonCreate
            buttonCreate.Location = new Point(468, 130);
            buttonCreate.Name = "buttonCreate";
            buttonCreate.Size = new Size(116, 23);
            buttonCreate.TabIndex = 19;
            buttonCreate.Text = "Створити";
            buttonCreate.UseVisualStyleBackColor = true;
            buttonCreate.Click += new EventHandler(buttonCreate_Click);
            // groupBox1
            groupBox1.Controls.Add(panelContent1);
            groupBox1.Controls.Add(comboBoxReports);
            groupBox1.Controls.Add(labelReportType);
            groupBox1.Controls.Add(panelContent0);
            groupBox1.Location = new Point(0, -4);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(584, 128);
            groupBox1.TabIndex = 18;
            groupBox1.TabStop = false;
            // panelContent1
            panelContent1.Controls.Add(dateTimePickerSelectDay);
            panelContent1.Controls.Add(labelSelectDay);
            panelContent1.Controls.Add(labelMeasurementReportSelectionInfo1);
            panelContent1.Location = new Point(3, 35);
            panelContent1.Name = "panelContent1";
            panelContent1.Size = new Size(578, 90);
            panelContent1.TabIndex = 23;
            // dateTimePickerSelectDay
            dateTimePickerSelectDay.CustomFormat = "dd.MM.yyyy";
            dateTimePickerSelectDay.Format = DateTimePickerFormat.Custom;
            dateTimePickerSelectDay.Location = new Point(35, 40);
            dateTimePickerSelectDay.Name = "dateTimePickerSelectDay";
            dateTimePickerSelectDay.Size = new Size(83, 20);
            dateTimePickerSelectDay.TabIndex = 2;
            // labelSelectDay
            labelSelectDay.AutoSize = true;
            labelSelectDay.Location = new Point(2, 43);
            labelSelectDay.Name = "labelSelectDay";
            labelSelectDay.Size = new Size(27, 13);
            labelSelectDay.TabIndex = 1;
            labelSelectDay.Text = "День";
            // labelMeasurementReportSelectionInfo1
            labelMeasurementReportSelectionInfo1.AutoSize = true;
            labelMeasurementReportSelectionInfo1.Location = new Point(2, 12);
            labelMeasurementReportSelectionInfo1.Name = "labelMeasurementReportSelectionInfo1";
            labelMeasurementReportSelectionInfo1.Size = new Size(268, 13);
            labelMeasurementReportSelectionInfo1.TabIndex = 0;
            labelMeasurementReportSelectionInfo1.Text = "Оберіть часовий діапазон для побудови діаграм";
            // comboBoxReports
            comboBoxReports.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxReports.FormattingEnabled = true;
            comboBoxReports.Items.AddRange(new object[] {
            "Загальний звіт по виміряних параметрах",
            "Зведений добовий звіт по виміряних параметрах"});
            comboBoxReports.Location = new Point(81, 10);
            comboBoxReports.Name = "comboBoxReports";
            comboBoxReports.Size = new Size(139, 21);
            comboBoxReports.TabIndex = 22;
            comboBoxReports.SelectedIndexChanged += new EventHandler(comboBoxReports_SelectedIndexChanged);
            // labelReportType
            labelReportType.AutoSize = true;
            labelReportType.Location = new Point(5, 13);
            labelReportType.Name = "labelReportType";
            labelReportType.Size = new Size(61, 13);
            labelReportType.TabIndex = 21;
            labelReportType.Text = "Оберіть тип звіту";
            // panelContent0
            panelContent0.Controls.Add(labelMeasurementReportSelectionInfo0);
            panelContent0.Controls.Add(dateTimePickerMStartDate);
            panelContent0.Controls.Add(dateTimePickerMEndDate);
            panelContent0.Controls.Add(labelSplit);
            panelContent0.Controls.Add(labelDateRange);
            panelContent0.Location = new Point(3, 35);
            panelContent0.Name = "panelContent0";
            panelContent0.Size = new Size(578, 90);
            panelContent0.TabIndex = 16;
            // labelMeasurementReportSelectionInfo0
            labelMeasurementReportSelectionInfo0.AutoSize = true;
            labelMeasurementReportSelectionInfo0.Location = new Point(2, 12);
            labelMeasurementReportSelectionInfo0.Name = "labelMeasurementReportSelectionInfo0";
            labelMeasurementReportSelectionInfo0.Size = new Size(312, 13);
            labelMeasurementReportSelectionInfo0.TabIndex = 14;
            labelMeasurementReportSelectionInfo0.Text = "Оберіть часовий діапазон для побудови діаграм та їх потужність";
            // dateTimePickerMStartDate
            dateTimePickerMStartDate.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            dateTimePickerMStartDate.Format = DateTimePickerFormat.Custom;
            dateTimePickerMStartDate.Location = new Point(78, 39);
            dateTimePickerMStartDate.Name = "dateTimePickerMStartDate";
            dateTimePickerMStartDate.Size = new Size(130, 20);
            dateTimePickerMStartDate.TabIndex = 10;
            // dateTimePickerMEndDate
            dateTimePickerMEndDate.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            dateTimePickerMEndDate.Format = DateTimePickerFormat.Custom;
            dateTimePickerMEndDate.Location = new Point(232, 39);
            dateTimePickerMEndDate.Name = "dateTimePickerMEndDate";
            dateTimePickerMEndDate.Size = new Size(130, 20);
            dateTimePickerMEndDate.TabIndex = 11;
            // labelSplit
            labelSplit.AutoSize = true;
            labelSplit.Location = new Point(214, 43);
            labelSplit.Name = "labelSplit";
            labelSplit.Size = new Size(10, 13);
            labelSplit.TabIndex = 13;
            labelSplit.Text = "-";
            // labelDateRange
            labelDateRange.AutoSize = true;
            labelDateRange.Location = new Point(2, 43);
            labelDateRange.Name = "labelDateRange";
            labelDateRange.Size = new Size(71, 13);
            labelDateRange.TabIndex = 12;
            labelDateRange.Text = "Часовий діапазон";
            // FormStatisticsV12ReportSelection2
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 161);
            this.Controls.Add(buttonCreate);
            this.Controls.Add(groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(590, 183);
            this.Name = "FormStatisticsV12ReportSelection2";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Звіт по діаграмам";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panelContent1.ResumeLayout(false);
            panelContent1.PerformLayout();
            panelContent0.ResumeLayout(false);
            panelContent0.PerformLayout();
            this.ResumeLayout(false);
        }

        private void buttonCreate_Click(object d, EventArgs e)
        {
            // Clearing on every click matters because a failed attempt keeps the form open, and a
            // retry would otherwise add keys that already exist.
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
            // Indices follow the item order added in SetText: 0 is the general range report, 1 the
            // daily report. Any other index leaves the dictionaries empty.
            if (comboBoxReports.SelectedIndex == 0) FillDataByGeneralReport();
            else if (comboBoxReports.SelectedIndex == 1) FillDataByDailyReport();
        }

        private void comboBoxReports_SelectedIndexChanged(object d, EventArgs e)
        {
            if (comboBoxReports.SelectedIndex == 1)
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

        private void FillDataByGeneralReport()
        {
            // An equal or reversed range shows a message and returns without closing. The
            // dictionaries stay cleared and the wrapper is left unchanged.
            if (dateTimePickerMStartDate.Value >= dateTimePickerMEndDate.Value)
            {
                MessageBox.Show(Language.getInstance().GetString("Невірно вказано діапазон дат"), Language.getInstance().GetString("Помилка"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _wDateTime.Start = dateTimePickerMStartDate.Value;
            _wDateTime.End = dateTimePickerMEndDate.Value;
            // Placeholders are filled with Replace rather than string.Format, so braces elsewhere
            // in a translated string cannot cause a format error.
            labelReportInfo2.Text = Language.getInstance().GetString("Період: з {0} по {1}").Replace("{0}", dateTimePickerMStartDate.Value.ToString("yyyy/MM/dd HH:mm:ss")).Replace("{1}", dateTimePickerMEndDate.Value.ToString("yyyy/MM/dd HH:mm:ss"));
            _wDateTime.IsDailyReport = false;
            // One database per calendar year. A range from mid-November of year Y to February of
            // Y+2 queries three databases: Y from the start value to its last second, Y+1 whole,
            // and Y+2 from its first second to the end value.
            for (int y = dateTimePickerMStartDate.Value.Year; y <= dateTimePickerMEndDate.Value.Year; y += 1)
            {
                // Years with no database record are skipped silently and add no points.
                RecordDeviceDatabaseFile file = _deviceV12.DbDeviceMaster.tableDevicesDatabaseFiles.GetRecord(_deviceV12.Info.rdd0.Id, y);
                if (file != null)
                {
                    ((DatabaseDeviceV12)_deviceV12.DbDevice).SetDatabase(file);
                    DateTime start;
                    if (y == dateTimePickerMStartDate.Value.Year) start = dateTimePickerMStartDate.Value;
                    else start = new DateTime(y, 1, 1, 0, 0, 0);
                    DateTime end;
                    if (y == dateTimePickerMEndDate.Value.Year) end = dateTimePickerMEndDate.Value;
                    else
                    {
                        try
                        {
                            end = new DateTime(y, 12, 31, 23, 59, 59);
                        }
                        catch
                        {
                            end = new DateTime(y, 12, 30, 23, 59, 59);
                        }
                    }
                    List<RecordMeasurementsV12> l = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecords(start, end);
                    foreach (RecordMeasurementsV12 rm in l)
                    {
                        // A repeated timestamp or a too-short Values32 throws inside the block.
                        // The catch drops the rest of that record, so dictionaries filled earlier
                        // in the block may keep the point while later ones lack it.
                        try
                        {
                            // Voltages are raw × 0.1, e.g. 2305 → 230.5. Currents and powers are
                            // raw × 0.001 × Values32[0]; with raw 1500 and Values32[0] = 40, that
                            // gives 1500 × 0.001 × 40 = 60.
                            dataVoltagePhase1.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[2] * 0.1f);
                            dataVoltagePhase2.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[3] * 0.1f);
                            dataVoltagePhase3.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[4] * 0.1f);
                            dataCurrentPhase1.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[5] * 0.001f * rm.Values32[0]);
                            dataCurrentPhase2.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[6] * 0.001f * rm.Values32[0]);
                            dataCurrentPhase3.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[7] * 0.001f * rm.Values32[0]);
                            dataActivePhase1.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[8] * rm.Values32[0] * 0.001f);
                            dataActivePhase2.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[9] * rm.Values32[0] * 0.001f);
                            dataActivePhase3.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[10] * rm.Values32[0] * 0.001f);
                            dataReactivePhase1.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[11] * rm.Values32[0] * 0.001f);
                            dataReactivePhase2.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[12] * rm.Values32[0] * 0.001f);
                            dataReactivePhase3.Add(rm.Time.ToString("yyyy/MM/dd HH:mm:ss"), rm.Values32[13] * rm.Values32[0] * 0.001f);
                        }
                        catch { }
                    }
                }
            }
            // Closes even when no year had data, leaving the dictionaries empty.
            Close();
        }

        private void FillDataByDailyReport()
        {
            // Only the date part is used: the period always runs from 00:00:00 to 23:59:59 of the
            // chosen day, whatever time the picker holds.
            DateTime selectDate = dateTimePickerSelectDay.Value;
            _wDateTime.Start = new DateTime(selectDate.Year, selectDate.Month, selectDate.Day, 0, 0, 0);
            _wDateTime.End = new DateTime(selectDate.Year, selectDate.Month, selectDate.Day, 23, 59, 59);
            labelReportInfo2.Text = Language.getInstance().GetString("Збірка даних за {0}").Replace("{0}", dateTimePickerSelectDay.Value.ToString("yyyy/MM/dd"));
            _wDateTime.IsDailyReport = true;
            // Only the selected year's database is consulted. The wrapper and label were already
            // updated above, so they keep the new day even when this lookup fails and the form
            // stays open.
            RecordDeviceDatabaseFile rddf = _deviceV12.DbDeviceMaster.tableDevicesDatabaseFiles.GetRecord(_deviceV12.Info.rdd0.Id, dateTimePickerSelectDay.Value.Year);
            if (rddf == null)
            {
                MessageBox.Show(Language.getInstance().GetString("Дані за вказаний день відсутні"), Language.getInstance().GetString("Помилка"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ((DatabaseDeviceV12)_deviceV12.DbDevice).SetDatabase(rddf);
            // Queries with the wrapper's bounds, so the request matches exactly what the caller
            // reads back.
            List<RecordMeasurementsV12> l = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecords(_wDateTime.Start, _wDateTime.End);
            if (l != null)
            {
                foreach (RecordMeasurementsV12 rm in l)
                {
                    try
                    {
                        // Keys hold only the time of day, because the whole report lies within one
                        // date. Two records within the same second collide and the later one is
                        // dropped by the catch.
                        dataVoltagePhase1.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[2] * 0.1f);
                        dataVoltagePhase2.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[3] * 0.1f);
                        dataVoltagePhase3.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[4] * 0.1f);
                        dataCurrentPhase1.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[5] * 0.001f * rm.Values32[0]);
                        dataCurrentPhase2.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[6] * 0.001f * rm.Values32[0]);
                        dataCurrentPhase3.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[7] * 0.001f * rm.Values32[0]);
                        dataActivePhase1.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[8] * rm.Values32[0] * 0.001f);
                        dataActivePhase2.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[9] * rm.Values32[0] * 0.001f);
                        dataActivePhase3.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[10] * rm.Values32[0] * 0.001f);
                        dataReactivePhase1.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[11] * rm.Values32[0] * 0.001f);
                        dataReactivePhase2.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[12] * rm.Values32[0] * 0.001f);
                        dataReactivePhase3.Add(rm.Time.ToString("HH:mm:ss"), rm.Values32[13] * rm.Values32[0] * 0.001f);
                    }
                    catch { }
                }
            }
            Close();
        }

        private void SetText()
        {
            this.Text = Language.getInstance().GetString("Звіт по діаграмам");
            labelReportType.Text = Language.getInstance().GetString("Оберіть тип звіту");
            // Clearing Items resets the selection to none, which is why the constructor selects
            // index 0 only after this method runs.
            comboBoxReports.Items.Clear();
            comboBoxReports.Items.AddRange(new object[] {
            Language.getInstance().GetString("Загальний звіт по виміряних параметрах"),
            Language.getInstance().GetString("Зведений добовий звіт по виміряних параметрах")});
            labelMeasurementReportSelectionInfo0.Text = Language.getInstance().GetString("Оберіть часовий діапазон для побудови діаграм та їх потужність");
            labelDateRange.Text = Language.getInstance().GetString("Часовий діапазон");
            buttonCreate.Text = Language.getInstance().GetString("Створити");
            labelMeasurementReportSelectionInfo1.Text = Language.getInstance().GetString("Оберіть часовий діапазон для побудови діаграм");
            labelSelectDay.Text = Language.getInstance().GetString("День");
        }
    }
}
