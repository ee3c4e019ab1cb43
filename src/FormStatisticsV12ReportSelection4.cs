/*
 * Shows a dialog for choosing a date range and either all step records or only the last one in
 * that range. The chosen records are loaded from the device's database into a grid that the caller
 * passes in. On OK the range is copied into a shared WrapperDateTime, and the step records are
 * read. Each record is matched by timestamp to a measurement record, then expanded into twelve
 * grid rows. Repeated rows are removed before the rows are added and the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    internal class FormStatisticsV12ReportSelection4 : Form
    {
        /// <summary>
        /// Its DbDevice is cast to DatabaseDeviceV12 to reach the step and measurement tables.
        /// </summary>
        private DeviceV12 _deviceV12;
        private DataGridView dataGridViewSteps;
        private WrapperDateTime wDateTime;
        private IContainer components;
        private Button buttonCreate;
        private GroupBox groupBox1;
        private Panel panelContent;
        private RadioButton radioButtonSLastRecord;
        private RadioButton radioButtonSAll;
        private DateTimePicker dateTimePickerSEndDate;
        private Label labelSplit;
        private DateTimePicker dateTimePickerSStartDate;
        private Label labelDateRange;
        private Label labelStepReportSelectionInfo0;

        public FormStatisticsV12ReportSelection4(DeviceV12 d, WrapperDateTime e, DataGridView i)
        {
            z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
            _deviceV12 = d;
            wDateTime = e;
            // The grid is owned by the caller; this form only clears it and adds rows to it.
            dataGridViewSteps = i;
            InitializeComponent();
            SetText();
            // Starts in all-records mode, so one of the two radio buttons is always checked when
            // the dialog opens.
            radioButtonSAll.Checked = true;
        }

        private void buttonCreate_Click(object d, EventArgs e)
        {
            // The whole handler runs only when FTont100d(1736) returns true; otherwise the click
            // does nothing.
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(1736))
            {
                if (dateTimePickerSStartDate.Value >= dateTimePickerSEndDate.Value)
                {
                    MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46898)), Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // The range is stored before the query, so the wrapper holds the new range
                    // even when no record is found and the dialog stays open.
                    wDateTime.Start = dateTimePickerSStartDate.Value;
                    wDateTime.End = dateTimePickerSEndDate.Value;
                    List<RecordSteps1V12> source = null;
                    if (radioButtonSAll.Checked)
                    {
                        source = (_deviceV12.DbDevice as DatabaseDeviceV12).tableSteps1.GetRecords(dateTimePickerSStartDate.Value, dateTimePickerSEndDate.Value);
                    }
                    else
                    {
                        RecordSteps1V12 lastRecord = (_deviceV12.DbDevice as DatabaseDeviceV12).tableSteps1.GetLastRecord(dateTimePickerSStartDate.Value, dateTimePickerSEndDate.Value);
                        // With no last record, source stays null and the return below leaves the
                        // grid and dialog as they were.
                        if (lastRecord != null)
                        {
                            source = new List<RecordSteps1V12>();
                            source.Add(lastRecord);
                        }
                    }
                    // An empty list from GetRecords is not null, so in that case the grid is
                    // cleared and the dialog closes with no rows.
                    if (source == null)
                        return;
                    List<DataGridViewRow> dataGridViewRowList = new List<DataGridViewRow>();
                    dataGridViewSteps.Rows.Clear();
                    foreach (RecordSteps1V12 recordSteps1V12 in source)
                    {
                        // The measurement at the step record's timestamp supplies Values32[0],
                        // which multiplies every value shown for that record.
                        RecordMeasurementsV12 record = (_deviceV12.DbDevice as DatabaseDeviceV12).tableMeasuremnets.GetRecord(recordSteps1V12.Time);
                        // Each step record holds twelve groups of four values. Group n fills its
                        // three value columns from slots 4n+1 to 4n+3, and slot 4n is not shown.
                        // For example, index 2 appears as step 3 and reads Values32[9], [10] and
                        // [11].
                        for (int index = 0; index < 12; ++index)
                        {
                            DataGridViewRow dataGridViewRow = new DataGridViewRow();
                            dataGridViewRow.CreateCells(dataGridViewSteps);
                            dataGridViewRow.Cells[0].Value = (object)recordSteps1V12.Time.ToString();
                            dataGridViewRow.Cells[1].Value = (object)(index + 1).ToString();
                            // Each product is turned into text and given the same looked-up
                            // suffix, so later comparisons work on these strings.
                            dataGridViewRow.Cells[2].Value = (object)(recordSteps1V12.Values32[4 * index + 1] * record.Values32[0]).ToString() + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(175570);
                            dataGridViewRow.Cells[3].Value = (object)(recordSteps1V12.Values32[4 * index + 2] * record.Values32[0]).ToString() + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(175570);
                            dataGridViewRow.Cells[4].Value = (object)(recordSteps1V12.Values32[4 * index + 3] * record.Values32[0]).ToString() + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(175570);
                            dataGridViewRowList.Add(dataGridViewRow);
                        }
                    }
                    // Rows are removed from this copy, so the pairwise scan below can still walk
                    // the unchanged original.
                    List<DataGridViewRow> list = new List<DataGridViewRow>((IEnumerable<DataGridViewRow>)dataGridViewRowList);
                    // Every pair i < j is compared on the step number and the three value cells,
                    // but not on the time in cell 0. When a pair matches, the later row is
                    // dropped, so the earliest row with the same values stays. For example, step 1
                    // with the same three values at two times keeps only the first time's row.
                    for (int i = 0; i < dataGridViewRowList.Count - 1; ++i)
                    {
                        for (int j = i + 1; j < dataGridViewRowList.Count; ++j)
                        {
                            if (dataGridViewRowList[i].Cells[1].Value.Equals(dataGridViewRowList[j].Cells[1].Value) && dataGridViewRowList[i].Cells[2].Value.Equals(dataGridViewRowList[j].Cells[2].Value) && (dataGridViewRowList[i].Cells[3].Value.Equals(dataGridViewRowList[j].Cells[3].Value) && dataGridViewRowList[i].Cells[4].Value.Equals(dataGridViewRowList[j].Cells[4].Value)) && dataGridViewRowList.Contains(dataGridViewRowList[j]))
                                list.Remove(dataGridViewRowList[j]);
                        }
                    }
                    // The filtered rows are added in a single AddRange call before the dialog
                    // closes.
                    dataGridViewSteps.Rows.AddRange(list.ToArray());
                    Close();
                }
            }
        }

        private void SetText()
        {
            Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(45074));
            labelStepReportSelectionInfo0.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(175594));
            labelDateRange.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47262));
            radioButtonSAll.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(175652));
            radioButtonSLastRecord.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(175686));
            buttonCreate.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47290));
        }

        protected override void Dispose(bool d)
        {
            if (d && components != null)
                components.Dispose();
            base.Dispose(d);
        }

        private void InitializeComponent()
        {
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(1740))
            {
                this.buttonCreate = new System.Windows.Forms.Button();
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.panelContent = new System.Windows.Forms.Panel();
                this.radioButtonSLastRecord = new System.Windows.Forms.RadioButton();
                this.radioButtonSAll = new System.Windows.Forms.RadioButton();
                this.dateTimePickerSEndDate = new System.Windows.Forms.DateTimePicker();
                this.labelSplit = new System.Windows.Forms.Label();
                this.dateTimePickerSStartDate = new System.Windows.Forms.DateTimePicker();
                this.labelDateRange = new System.Windows.Forms.Label();
                this.labelStepReportSelectionInfo0 = new System.Windows.Forms.Label();
                this.groupBox1.SuspendLayout();
                this.panelContent.SuspendLayout();
                this.SuspendLayout();
                this.buttonCreate.Location = new System.Drawing.Point(468, 98);
                this.buttonCreate.Name = "buttonCreate";
                this.buttonCreate.Size = new System.Drawing.Size(116, 23);
                this.buttonCreate.TabIndex = 22;
                this.buttonCreate.Text = "OK";
                this.buttonCreate.UseVisualStyleBackColor = true;
                this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
                this.groupBox1.Controls.Add(this.panelContent);
                this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
                this.groupBox1.Location = new System.Drawing.Point(0, 0);
                this.groupBox1.Name = "groupBox1";
                this.groupBox1.Size = new System.Drawing.Size(594, 92);
                this.groupBox1.TabIndex = 21;
                this.groupBox1.TabStop = false;
                this.panelContent.Controls.Add(this.radioButtonSLastRecord);
                this.panelContent.Controls.Add(this.radioButtonSAll);
                this.panelContent.Controls.Add(this.dateTimePickerSEndDate);
                this.panelContent.Controls.Add(this.labelSplit);
                this.panelContent.Controls.Add(this.dateTimePickerSStartDate);
                this.panelContent.Controls.Add(this.labelDateRange);
                this.panelContent.Controls.Add(this.labelStepReportSelectionInfo0);
                this.panelContent.Location = new System.Drawing.Point(3, 11);
                this.panelContent.Name = "panelContent";
                this.panelContent.Size = new System.Drawing.Size(587, 73);
                this.panelContent.TabIndex = 16;
                this.radioButtonSLastRecord.AutoSize = true;
                this.radioButtonSLastRecord.Location = new System.Drawing.Point(482, 53);
                this.radioButtonSLastRecord.Name = "radioButtonSLastRecord";
                this.radioButtonSLastRecord.Size = new System.Drawing.Size(103, 17);
                this.radioButtonSLastRecord.TabIndex = 21;
                this.radioButtonSLastRecord.TabStop = true;
                this.radioButtonSLastRecord.Text = "Letzter Datensatz";
                this.radioButtonSLastRecord.UseVisualStyleBackColor = true;
                this.radioButtonSAll.AutoSize = true;
                this.radioButtonSAll.Location = new System.Drawing.Point(361, 53);
                this.radioButtonSAll.Name = "radioButtonSAll";
                this.radioButtonSAll.Size = new System.Drawing.Size(115, 17);
                this.radioButtonSAll.TabIndex = 20;
                this.radioButtonSAll.TabStop = true;
                this.radioButtonSAll.Text = "Alle Schrittmessungen";
                this.radioButtonSAll.UseVisualStyleBackColor = true;
                this.dateTimePickerSEndDate.CustomFormat = "dd/MM/yy  HH:mm:ss";
                this.dateTimePickerSEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.dateTimePickerSEndDate.Location = new System.Drawing.Point(221, 40);
                this.dateTimePickerSEndDate.Name = "dateTimePickerSEndDate";
                this.dateTimePickerSEndDate.Size = new System.Drawing.Size(123, 20);
                this.dateTimePickerSEndDate.TabIndex = 18;
                this.labelSplit.AutoSize = true;
                this.labelSplit.Location = new System.Drawing.Point(205, 44);
                this.labelSplit.Name = "labelSplit";
                this.labelSplit.Size = new System.Drawing.Size(10, 13);
                this.labelSplit.TabIndex = 17;
                this.labelSplit.Text = "—";
                this.dateTimePickerSStartDate.CustomFormat = "dd/MM/yy  HH:mm:ss";
                this.dateTimePickerSStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.dateTimePickerSStartDate.Location = new System.Drawing.Point(76, 40);
                this.dateTimePickerSStartDate.Name = "dateTimePickerSStartDate";
                this.dateTimePickerSStartDate.Size = new System.Drawing.Size(123, 20);
                this.dateTimePickerSStartDate.TabIndex = 16;
                this.labelDateRange.AutoSize = true;
                this.labelDateRange.Location = new System.Drawing.Point(2, 44);
                this.labelDateRange.Name = "labelDateRange";
                this.labelDateRange.Size = new System.Drawing.Size(71, 13);
                this.labelDateRange.TabIndex = 15;
                this.labelDateRange.Text = "Datumsbereich:";
                this.labelStepReportSelectionInfo0.AutoSize = true;
                this.labelStepReportSelectionInfo0.Location = new System.Drawing.Point(2, 12);
                this.labelStepReportSelectionInfo0.Name = "labelStepReportSelectionInfo0";
                this.labelStepReportSelectionInfo0.Size = new System.Drawing.Size(423, 13);
                this.labelStepReportSelectionInfo0.TabIndex = 14;
                this.labelStepReportSelectionInfo0.Text = "Gehe-zu Schritt Messbericht sind für den angegebenen Zeitrahmen verfügbar.";
                this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(594, 121);
                this.Controls.Add(this.buttonCreate);
                this.Controls.Add(this.groupBox1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                this.MaximizeBox = false;
                this.MaximumSize = new System.Drawing.Size(600, 143);
                this.Name = "FormStepsReportSelection4";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "Speichernselection";
                this.groupBox1.ResumeLayout(false);
                this.panelContent.ResumeLayout(false);
                this.panelContent.PerformLayout();
                this.ResumeLayout(false);
            }
        }
    }
}
