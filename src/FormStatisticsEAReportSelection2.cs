/*
 * Runs a dialog where the user picks a summary over a date range or a report for a single day,
 * then reads EA measurement records for one device and puts them into twelve dictionaries that the
 * caller owns. There is one dictionary for each of voltage, current, active and reactive values,
 * for each of three phases. Picking an item in the combo box switches which selection panel is
 * visible. The OK button empties all twelve collections and then runs the fill method that matches
 * the selected item. The fill method sets the caller's date wrapper and info label, switches the
 * device's database to the file for each year, converts the raw values of each record, and closes
 * the form when it finishes.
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
    class FormStatisticsEAReportSelection2 : Form
    {
        #region init
        IContainer components = null;
        Panel panelContent0;
        Label labelMeasurementReportSelectionInfo0;
        DateTimePicker dateTimePickerMStartDate;
        DateTimePicker dateTimePickerMEndDate;
        Label labelSplit;
        Label labelDateRange;
        Label labelSelectDay;
        DateTimePicker dateTimePickerSelectDay;
        Panel panelContent1;
        Label labelMeasurementReportSelectionInfo1;
        Label labelReportType;
        Button buttonCreate;
        GroupBox groupBox1;
        ComboBox comboBoxReports;
        DeviceEA _deviceEA;
        Label labelReportInfo2;
        protected override void Dispose(bool disposing) { if (disposing && (components != null)) components.Dispose(); base.Dispose(disposing); }
        /// <summary>
        /// Both selection panels are placed at the same point (3, 38) inside the group box, so only
        /// the combo box handler decides which one the user sees. The two combo items added here
        /// are replaced when SetText runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent0 = new System.Windows.Forms.Panel();
            this.labelMeasurementReportSelectionInfo0 = new System.Windows.Forms.Label();
            this.dateTimePickerMStartDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerMEndDate = new System.Windows.Forms.DateTimePicker();
            this.labelSplit = new System.Windows.Forms.Label();
            this.labelDateRange = new System.Windows.Forms.Label();
            this.labelSelectDay = new System.Windows.Forms.Label();
            this.dateTimePickerSelectDay = new System.Windows.Forms.DateTimePicker();
            this.panelContent1 = new System.Windows.Forms.Panel();
            this.labelMeasurementReportSelectionInfo1 = new System.Windows.Forms.Label();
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
            this.panelContent0.Controls.Add(this.labelMeasurementReportSelectionInfo0);
            this.panelContent0.Controls.Add(this.dateTimePickerMStartDate);
            this.panelContent0.Controls.Add(this.dateTimePickerMEndDate);
            this.panelContent0.Controls.Add(this.labelSplit);
            this.panelContent0.Controls.Add(this.labelDateRange);
            this.panelContent0.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelContent0.Location = new System.Drawing.Point(3, 38);
            this.panelContent0.Name = "panelContent0";
            this.panelContent0.Size = new System.Drawing.Size(578, 88);
            this.panelContent0.TabIndex = 16;


            // 
            // labelMeasurementReportSelectionInfo0
            // 
            this.labelMeasurementReportSelectionInfo0.AutoSize = true;
            this.labelMeasurementReportSelectionInfo0.Location = new System.Drawing.Point(2, 12);
            this.labelMeasurementReportSelectionInfo0.Name = "labelMeasurementReportSelectionInfo0";
            this.labelMeasurementReportSelectionInfo0.Size = new System.Drawing.Size(312, 13);
            this.labelMeasurementReportSelectionInfo0.TabIndex = 14;
            this.labelMeasurementReportSelectionInfo0.Text = "Bitte geben Sie ein Zeitraum an um alle Messdaten zu erhalten.";
            // 
            // dateTimePickerMStartDate
            // 
            this.dateTimePickerMStartDate.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.dateTimePickerMStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerMStartDate.Location = new System.Drawing.Point(78, 39);
            this.dateTimePickerMStartDate.Name = "dateTimePickerMStartDate";
            this.dateTimePickerMStartDate.Size = new System.Drawing.Size(130, 20);
            this.dateTimePickerMStartDate.TabIndex = 10;
            // 
            // dateTimePickerMEndDate
            // 
            this.dateTimePickerMEndDate.CustomFormat = "dd.MM.yyyy HH:mm:ss";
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
            this.labelSplit.Size = new System.Drawing.Size(10, 13);
            this.labelSplit.TabIndex = 13;
            this.labelSplit.Text = "-";
            // 
            // labelDateRange
            // 
            this.labelDateRange.AutoSize = true;
            this.labelDateRange.Location = new System.Drawing.Point(2, 43);
            this.labelDateRange.Name = "labelDateRange";
            this.labelDateRange.Size = new System.Drawing.Size(71, 13);
            this.labelDateRange.TabIndex = 12;
            this.labelDateRange.Text = "Zeitraum von";
            // 
            // labelSelectDay
            // 
            this.labelSelectDay.AutoSize = true;
            this.labelSelectDay.Location = new System.Drawing.Point(2, 43);
            this.labelSelectDay.Name = "labelSelectDay";
            this.labelSelectDay.Size = new System.Drawing.Size(27, 13);
            this.labelSelectDay.TabIndex = 1;
            this.labelSelectDay.Text = "Tag";
            // 
            // dateTimePickerSelectDay
            // 
            this.dateTimePickerSelectDay.CustomFormat = "dd.MM.yyyy";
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
            this.panelContent1.Controls.Add(this.labelMeasurementReportSelectionInfo1);
            this.panelContent1.Location = new System.Drawing.Point(3, 38);
            this.panelContent1.Name = "panelContent1";
            this.panelContent1.Size = new System.Drawing.Size(577, 88);
            this.panelContent1.TabIndex = 18;
            // 
            // labelMeasurementReportSelectionInfo1
            // 
            this.labelMeasurementReportSelectionInfo1.AutoSize = true;
            this.labelMeasurementReportSelectionInfo1.Location = new System.Drawing.Point(2, 12);
            this.labelMeasurementReportSelectionInfo1.Name = "labelMeasurementReportSelectionInfo1";
            this.labelMeasurementReportSelectionInfo1.Size = new System.Drawing.Size(268, 13);
            this.labelMeasurementReportSelectionInfo1.TabIndex = 0;
            this.labelMeasurementReportSelectionInfo1.Text = "Bitte geben Sie den Tag an von dem sie die Daten lesen wollen.";
            // 
            // labelReportType
            // 
            this.labelReportType.AutoSize = true;
            this.labelReportType.Location = new System.Drawing.Point(5, 14);
            this.labelReportType.Name = "labelReportType";
            this.labelReportType.Size = new System.Drawing.Size(61, 13);
            this.labelReportType.TabIndex = 19;
            this.labelReportType.Text = "Berichttyp:";
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(469, 135);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(116, 23);
            this.buttonCreate.TabIndex = 19;
            this.buttonCreate.Text = "Ok";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(buttonCreate_Click);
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
            "Zusammenfassung",
            "Tagesbericht"});
            this.comboBoxReports.Location = new System.Drawing.Point(81, 11);
            this.comboBoxReports.Name = "comboBoxReports";
            this.comboBoxReports.Size = new System.Drawing.Size(139, 21);
            this.comboBoxReports.TabIndex = 20;
            this.comboBoxReports.SelectedIndexChanged += new EventHandler(comboBoxReports_SelectedIndexChanged);
            // 
            // FormStatisticsEAReportSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 158);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(590, 180);
            this.Name = "FormStatisticsEAReportSelection";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Messdaten Zielauswahl";
            this.panelContent0.ResumeLayout(false);
            this.panelContent0.PerformLayout();
            this.panelContent1.ResumeLayout(false);
            this.panelContent1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Index 1 (daily) shows the single-day panel and hides the range panel, and index 0 does
        /// the reverse. Any other index, such as -1 after SetText clears the items, leaves
        /// visibility as it is.
        /// </summary>
        private void comboBoxReports_SelectedIndexChanged(object sender, EventArgs e) { if (comboBoxReports.SelectedIndex == 1) { panelContent0.Visible = false; panelContent1.Visible = true; } else if (comboBoxReports.SelectedIndex == 0) { panelContent0.Visible = true; panelContent1.Visible = false; } }
        /// <summary>
        /// These collections are keyed by the record time formatted as dd.MM.yyyy HH:mm:ss. Two
        /// records stamped within the same second therefore share a key.
        /// </summary>
        Dictionary<string, float> dataVoltagePhase1;
        Dictionary<string, float> dataVoltagePhase2;
        Dictionary<string, float> dataVoltagePhase3;
        Dictionary<string, float> dataCurrentPhase1;
        Dictionary<string, float> dataCurrentPhase2;
        Dictionary<string, float> dataCurrentPhase3;
        Dictionary<string, float> dataActivePhase1;
        Dictionary<string, float> dataActivePhase2;
        Dictionary<string, float> dataActivePhase3;
        Dictionary<string, float> dataReactivePhase1;
        Dictionary<string, float> dataReactivePhase2;
        Dictionary<string, float> dataReactivePhase3;
        /// <summary>
        /// Receives the chosen start, end and report kind for the caller. These values are written
        /// before any data is read.
        /// </summary>
        WrapperDateTime _wDateTime;

        /// <summary>
        /// The label, the twelve collections and the date range belong to the caller
        /// (FormStatisticsEA_2) and are filled in place.
        /// </summary>
        public FormStatisticsEAReportSelection2(DeviceEA deviceEA, Label labelReportInfo2,
            Dictionary<string, float> voltagePhase1, Dictionary<string, float> voltagePhase2, Dictionary<string, float> voltagePhase3,
            Dictionary<string, float> currentPhase1, Dictionary<string, float> currentPhase2, Dictionary<string, float> currentPhase3,
            Dictionary<string, float> activePhase1, Dictionary<string, float> activePhase2, Dictionary<string, float> activePhase3,
            Dictionary<string, float> reactivePhase1, Dictionary<string, float> reactivePhase2, Dictionary<string, float> reactivePhase3, WrapperDateTime wDateTime)
        {
            // InitializeComponent must come first, because SetText writes into the controls it
            // creates.
            InitializeComponent();
            _deviceEA = deviceEA;
            this.labelReportInfo2 = labelReportInfo2;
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
            SetText();
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // All twelve collections are emptied before the report kind is checked. An invalid
            // range, a missing year file or having no item selected still leaves the caller with
            // empty collections.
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

            // The indices follow the order in which SetText adds the items: 0 for summary, 1 for
            // daily. If nothing is selected, neither branch runs and the dialog stays open.
            if (comboBoxReports.SelectedIndex == 0)
            {
                FillDataByGeneralReport();
            }
            else if (comboBoxReports.SelectedIndex == 1)
            {
                FillDataByDailyReport();
            }
        }
        private void FillDataByGeneralReport()
        {
            // A start equal to the end also counts as invalid. The method returns before anything
            // else is set, and the dialog stays open for correction.
            if (dateTimePickerMStartDate.Value >= dateTimePickerMEndDate.Value)
            {
                MessageBox.Show(Language.getInstance().GetString("Das Startdatum ist grösser als das Enddatum!"), Language.getInstance().GetString("Warnung"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            _wDateTime.Start = this.dateTimePickerMStartDate.Value;
            _wDateTime.End = this.dateTimePickerMEndDate.Value;
            // The placeholders are filled by plain text substitution, so a translation only needs
            // to contain the literal {0} and {1}.
            this.labelReportInfo2.Text = Language.getInstance().GetString("Zusammenfasung der Messdaten für den Zeitraum von {0} bis {1}").Replace("{0}", this.dateTimePickerMStartDate.Value.ToString("dd.MM.yyyy HH:mm:ss")).Replace("{1}", this.dateTimePickerMEndDate.Value.ToString("dd.MM.yyyy HH:mm:ss"));
            _wDateTime.IsDailyReport = false;
            // The range is read one calendar year at a time, including both the start year and the
            // end year. Example: 15.11.2022 08:00 to 10.02.2024 12:00 reads 15.11.2022
            // 08:00–31.12.2022 23:59:59, then the whole of 2023, then 01.01.2024 00:00–10.02.2024
            // 12:00.
            int year = this.dateTimePickerMStartDate.Value.Year;
            while (year <= this.dateTimePickerMEndDate.Value.Year)
            {
                // The lookup is by device id and year. A year without a file record adds no data
                // and gives no message.
                RecordDeviceDatabaseFile rdd01 = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._deviceEA.Info.rdd0.Id, year);
                if (rdd01 != null)
                {
                    ((DatabaseDeviceEA)this._deviceEA.DbDevice).SetDatabase(rdd01);
                    DateTime from;
                    if (year == this.dateTimePickerMStartDate.Value.Year)
                        from = this.dateTimePickerMStartDate.Value;
                    else
                        from = new DateTime(year, 1, 1, 0, 0, 0);
                    DateTime to;
                    if (year == this.dateTimePickerMEndDate.Value.Year)
                        to = this.dateTimePickerMEndDate.Value;
                    else
                    {
                        try { to = new DateTime(year, 12, 31, 23, 59, 59); }
                        catch { to = new DateTime(year, 12, 30, 23, 59, 59); }
                    }
                    // The result is looped over directly, while the daily path checks it for null
                    // first.
                    List<RecordMeasurementsEA> rm01 = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecords(from, to);
                    foreach (RecordMeasurementsEA rm02 in rm01)
                    {
                        try
                        {
                            // Every value in the record is scaled by value 0 (times 0.1) or value
                            // 1. Example: Values32[0]=2300 gives voltage 230. Values32[3]=10 then
                            // gives 10·230·0.1=230. With Values32[1]=5, Values32[6]=200 gives
                            // 200·5·0.001=1.0, and Values32[9]=4 gives 4·5·230·0.001=4.6.
                            float voltage = (float)rm02.Values32[0] * 0.1f;
                            float current = (float)rm02.Values32[1];
                            // Dictionary.Add throws on a key that is already present, and a record
                            // with fewer than 15 values throws on indexing. Either way, the adds
                            // already made for that record stay, and the remaining ones are
                            // skipped. Because of this, the twelve collections can end up with
                            // different counts.
                            dataVoltagePhase1.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[3] * voltage * 0.1f);
                            dataVoltagePhase2.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[4] * voltage * 0.1f);
                            dataVoltagePhase3.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[5] * voltage * 0.1f);
                            dataCurrentPhase1.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[6] * current * 0.001f);
                            dataCurrentPhase2.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[7] * current * 0.001f);
                            dataCurrentPhase3.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[8] * current * 0.001f);
                            dataActivePhase1.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[9] * current * voltage * 0.001f);
                            dataActivePhase2.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[10] * current * voltage * 0.001f);
                            dataActivePhase3.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[11] * current * voltage * 0.001f);
                            dataReactivePhase1.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[12] * current * voltage * 0.001f);
                            dataReactivePhase2.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[13] * current * voltage * 0.001f);
                            dataReactivePhase3.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[14] * current * voltage * 0.001f);
                        }
                        catch(Exception exe)
                        {
                            // The error is logged and the loop goes on with the next record.
                            Logger.getInstance().Error(this._deviceEA.Info.rdd0.Id, "STC.FormStatisticsEAReportSelection.cs: FillDataByGeneralReport()", "Device: ", exe.Message);
                        }
                    }
                }
                year++;
            }
            // Closing happens only after every year has been read. This is how the caller learns
            // that the collections and the date wrapper are final.
            this.Close();
        }
        private void FillDataByDailyReport()
        {
            DateTime day = this.dateTimePickerSelectDay.Value;
            // The whole selected day is covered, from 00:00:00 to 23:59:59. The time part of the
            // picker value is ignored.
            _wDateTime.Start = new DateTime(day.Year, day.Month, day.Day, 0, 0, 0);
            _wDateTime.End = new DateTime(day.Year, day.Month, day.Day, 23, 59, 59);
            this.labelReportInfo2.Text = Language.getInstance().GetString("Tagesbericht der Messdaten für den Tag {0}").Replace("{0}", this.dateTimePickerSelectDay.Value.ToString("dd.MM.yyyy"));
            _wDateTime.IsDailyReport = true;
            // The wrapper, the label and the daily flag are already set before this lookup. If the
            // lookup fails, they still describe the chosen day even though no data is read.
            RecordDeviceDatabaseFile rdd01 = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._deviceEA.Info.rdd0.Id, this.dateTimePickerSelectDay.Value.Year);
            // With no database file for that year, the user is warned and the dialog stays open,
            // with the collections already empty.
            if (rdd01 == null)
            {
                MessageBox.Show(Language.getInstance().GetString("Es sind für diesen Tag keine Messdaten vorhanden."), Language.getInstance().GetString("Warnung"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ((DatabaseDeviceEA)this._deviceEA.DbDevice).SetDatabase(rdd01);
            List<RecordMeasurementsEA> rm01 = ((DatabaseDeviceEA)this._deviceEA.DbDevice).tableMeasuremnets.GetRecords(_wDateTime.Start, _wDateTime.End);
            // A null result returns without any message and without closing the dialog.
            if (rm01 == null)
                return;
            foreach (RecordMeasurementsEA rm02 in rm01)
            {
                try
                {
                    // The scaling is the same as in the summary path and must be kept in step with
                    // it. Voltage values use value 0 times 0.1 times 0.1. Current values use value
                    // 1 times 0.001. Active and reactive values use both factors times 0.001.
                    float voltage = (float)rm02.Values32[0] * 0.1f;
                    float current = (float)rm02.Values32[1];
                    dataVoltagePhase1.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[3] * voltage * 0.1f);
                    dataVoltagePhase2.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[4] * voltage * 0.1f);
                    dataVoltagePhase3.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[5] * voltage * 0.1f);
                    dataCurrentPhase1.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[6] * current * 0.001f);
                    dataCurrentPhase2.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[7] * current * 0.001f);
                    dataCurrentPhase3.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[8] * current * 0.001f);
                    dataActivePhase1.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[9] * current * voltage * 0.001f);
                    dataActivePhase2.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[10] * current * voltage * 0.001f);
                    dataActivePhase3.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[11] * current * voltage * 0.001f);
                    dataReactivePhase1.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[12] * current * voltage * 0.001f);
                    dataReactivePhase2.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[13] * current * voltage * 0.001f);
                    dataReactivePhase3.Add(rm02.Time.ToString("dd.MM.yyyy HH:mm:ss"), (float)rm02.Values32[14] * current * voltage * 0.001f);
                }
                catch(Exception exe)
                {
                    Logger.getInstance().Error(this._deviceEA.Info.rdd0.Id, "STC.FormStatisticsEAReportSelection.cs: FillDataByDailyReport()", "Device: ", exe.Message);
                }
            }
            // The dialog closes only when the day's records have been read.
            this.Close();
        }
        private void SetText()
        {
            this.Text = Language.getInstance().GetString("Auswahl der Messdaten");
            labelReportType.Text = Language.getInstance().GetString("Berichttyp:");
            // The designer items are replaced by their translations in the same order, because the
            // handlers depend on index 0 meaning summary and index 1 meaning daily. Clearing the
            // items also resets the selection to -1.
            comboBoxReports.Items.Clear();
            comboBoxReports.Items.AddRange(new object[] { Language.getInstance().GetString("Zusammenfassung"), Language.getInstance().GetString("Tagesbericht") });
            labelMeasurementReportSelectionInfo0.Text = Language.getInstance().GetString("Bitte geben Sie ein Zeitraum an um alle Messdaten zu erhalten.");
            labelDateRange.Text = Language.getInstance().GetString("Zeitraum von");
            buttonCreate.Text = Language.getInstance().GetString("OK");
            labelMeasurementReportSelectionInfo1.Text = Language.getInstance().GetString("Bitte geben Sie den Tag an von dem sie die Daten lesen wollen.");
            labelSelectDay.Text = Language.getInstance().GetString("Tag");
        }
    }
}
