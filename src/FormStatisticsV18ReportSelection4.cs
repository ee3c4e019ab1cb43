/*
 * Lets the user pick a date range and either all step records in it or only the last one, then
 * rebuilds the caller's steps grid from them. The constructor keeps the device, date wrapper and
 * grid the caller supplies. The Update button checks the range, stores it in the wrapper and
 * queries the device's V18 database. It then expands each record into 18 rows, joined with the
 * measurement at the same time and the latest Steps3 record, drops repeated rows and closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
	class FormStatisticsV18ReportSelection4 : Form
	{
		private DeviceV18 _deviceV18;

		private DataGridView dataGridViewSteps;

		WrapperDateTime wDateTime;

		///<summary>
		/// Required designer variable.
		///</summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region InitializeComponent
		private Button buttonCreate;
		private GroupBox groupBox1;
		private Panel panelContent;
		private Label labelStepReportSelectionInfo0;
		private RadioButton radioButtonSLastRecord;
		private RadioButton radioButtonSAll;
		private DateTimePicker dateTimePickerSEndDate;
		private Label labelSplit;
		private DateTimePicker dateTimePickerSStartDate;
		private Label labelDateRange;
		#region InitializeComponent
		private void InitializeComponent()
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
			// 
			// buttonCreate
			// 
			this.buttonCreate.Location = new System.Drawing.Point(468, 98);
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.Size = new System.Drawing.Size(116, 23);
			this.buttonCreate.TabIndex = 20;
			this.buttonCreate.Text = "Update";
			this.buttonCreate.UseVisualStyleBackColor = true;
			this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panelContent);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(596, 92);
			this.groupBox1.TabIndex = 19;
			this.groupBox1.TabStop = false;
			// 
			// panelContent
			// 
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
			// 
			// radioButtonSLastRecord
			// 
			this.radioButtonSLastRecord.AutoSize = true;
			this.radioButtonSLastRecord.Location = new System.Drawing.Point(482, 53);
			this.radioButtonSLastRecord.Name = "radioButtonSLastRecord";
			this.radioButtonSLastRecord.Size = new System.Drawing.Size(103, 17);
			this.radioButtonSLastRecord.TabIndex = 21;
			this.radioButtonSLastRecord.TabStop = true;
			this.radioButtonSLastRecord.Text = "Only last record";
			this.radioButtonSLastRecord.UseVisualStyleBackColor = true;
			// 
			// radioButtonSAll
			// 
			this.radioButtonSAll.AutoSize = true;
			this.radioButtonSAll.Location = new System.Drawing.Point(361, 53);
			this.radioButtonSAll.Name = "radioButtonSAll";
			this.radioButtonSAll.Size = new System.Drawing.Size(115, 17);
			this.radioButtonSAll.TabIndex = 20;
			this.radioButtonSAll.TabStop = true;
			this.radioButtonSAll.Text = "Include all records";
			this.radioButtonSAll.UseVisualStyleBackColor = true;
			// 
			// dateTimePickerSEndDate
			// 
			this.dateTimePickerSEndDate.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			this.dateTimePickerSEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerSEndDate.Location = new System.Drawing.Point(221, 40);
			this.dateTimePickerSEndDate.Name = "dateTimePickerSEndDate";
			this.dateTimePickerSEndDate.Size = new System.Drawing.Size(123, 20);
			this.dateTimePickerSEndDate.TabIndex = 18;
			// 
			// labelSplit
			// 
			this.labelSplit.AutoSize = true;
			this.labelSplit.Location = new System.Drawing.Point(205, 44);
			this.labelSplit.Name = "labelSplit";
			this.labelSplit.Size = new System.Drawing.Size(10, 13);
			this.labelSplit.TabIndex = 17;
			this.labelSplit.Text = "-";
			// 
			// dateTimePickerSStartDate
			// 
			this.dateTimePickerSStartDate.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			this.dateTimePickerSStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerSStartDate.Location = new System.Drawing.Point(76, 40);
			this.dateTimePickerSStartDate.Name = "dateTimePickerSStartDate";
			this.dateTimePickerSStartDate.Size = new System.Drawing.Size(123, 20);
			this.dateTimePickerSStartDate.TabIndex = 16;
			// 
			// labelDateRange
			// 
			this.labelDateRange.AutoSize = true;
			this.labelDateRange.Location = new System.Drawing.Point(2, 44);
			this.labelDateRange.Name = "labelDateRange";
			this.labelDateRange.Size = new System.Drawing.Size(71, 13);
			this.labelDateRange.TabIndex = 15;
			this.labelDateRange.Text = "Select Range";
			// 
			// labelStepReportSelectionInfo0
			// 
			this.labelStepReportSelectionInfo0.AutoSize = true;
			this.labelStepReportSelectionInfo0.Location = new System.Drawing.Point(2, 12);
			this.labelStepReportSelectionInfo0.Name = "labelStepReportSelectionInfo0";
			this.labelStepReportSelectionInfo0.Size = new System.Drawing.Size(423, 13);
			this.labelStepReportSelectionInfo0.TabIndex = 14;
			this.labelStepReportSelectionInfo0.Text = "To report all other records include only last Step0 record for defined range";
			// 
			// FormStatisticsV18ReportSelection4
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(596, 126);
			this.Controls.Add(this.buttonCreate);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(602, 148);
			this.Name = "FormStatisticsV18ReportSelection4";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select range for report";
			this.groupBox1.ResumeLayout(false);
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		public FormStatisticsV18ReportSelection4(DeviceV18 _deviceV18, WrapperDateTime wdt, DataGridView dataGridViewSteps)
			: base()
		{
			this._deviceV18 = _deviceV18;
			wDateTime = wdt;
			this.dataGridViewSteps = dataGridViewSteps;
			InitializeComponent();
			SetText();

			// Makes the all-records query the default mode.
			radioButtonSAll.Checked = true;

		}

		private void buttonCreate_Click(object sender, EventArgs e)
		{
			// Equal dates are rejected too, and the form stays open so the range can be corrected.
			if (dateTimePickerSStartDate.Value >= dateTimePickerSEndDate.Value)
			{
				MessageBox.Show(
					Language.getInstance().GetString("Start date is greather than or equal to end date!"), 
					Language.getInstance().GetString("Warning"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

			// The range is written to wDateTime before querying, so it is kept even when no record
			// is found below.
			wDateTime.Start = dateTimePickerSStartDate.Value;
			wDateTime.End = dateTimePickerSEndDate.Value;

			List<RecordSteps1V18> records = null;
			if (radioButtonSAll.Checked)
			{
				records = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableSteps1.GetRecords(dateTimePickerSStartDate.Value, dateTimePickerSEndDate.Value);
			}
			else
			{
				RecordSteps1V18 record = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableSteps1.GetLastRecord(dateTimePickerSStartDate.Value, dateTimePickerSEndDate.Value);
				if (record != null)
				{
					records = new List<RecordSteps1V18>();
					records.Add(record);
				}
			}
			// Null here, as when the last-record query finds nothing, returns before the grid is
			// cleared and leaves the form open.
			if (records == null)
				return;

			RecordSteps3 step3 = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableSteps3.GetLastRecord();

			List<DataGridViewRow> l = new List<DataGridViewRow>();
			// The grid belongs to the caller, and its old rows are removed before the new ones are
			// built.
			dataGridViewSteps.Rows.Clear();
			foreach (RecordSteps1V18 record in records)
			{
				RecordMeasurementsV18 recordM = ((DatabaseDeviceV18)_deviceV18.DbDevice).tableMeasuremnets.GetRecord(record.Time);

				// 18 steps per record: record.Values32 needs 72 entries (4*17+3 = 71); step3 holds
				// 13 values, so cells 5-6 are filled only for the steps it covers.
				for (int count = 0; count < 18; ++count)
				{
					DataGridViewRow row = new DataGridViewRow();
					row.CreateCells(dataGridViewSteps);
					row.Cells[0].Value = record.Time.ToString();
					row.Cells[1].Value = (count + 1).ToString();
					// Each distance is the step value times the first measurement value times 0.1;
					// for example 100 and 2 give 20m.
					row.Cells[2].Value = (record.Values32[4*count + 1] * recordM.Values32[0] * 0.1) + "m"; //da 1 a 12
					row.Cells[3].Value = (record.Values32[4*count + 2] * recordM.Values32[0] * 0.1) + "m"; //da 12 a 1
					row.Cells[4].Value = (record.Values32[4*count + 3]* recordM.Values32[0] * 0.1) + "m"; //totale
					// With 13 values, 2*count + 1 < 13 holds for count 0 to 5, so steps 1 to 6 get
					// cells 5 and 6.
					if (step3 != null && 2*count + 1 < step3.Values32.Length)
					{
						row.Cells[5].Value = (((float)(step3.Values32[2*count] / 60f)).ToString("F") + " seconds"); //tempo per raggiungere openDoor
						row.Cells[6].Value = step3.Values32[2*count + 1].ToString(); //numero di porte attraversate da 1 a 12, da 12 a 1
					}
					l.Add(row);
				}
			}
			{
				List<DataGridViewRow> list = new List<DataGridViewRow>(l);

				// Compares every pair of rows on step number and the three distances, ignoring the
				// time cell, and removes the later row of each match from the copy. For example,
				// two records with identical step 3 values leave only the first record's step 3
				// row.
				for (int i = 0; i < l.Count - 1; i++)
				{
					for (int j = i + 1; j < l.Count; j++)
					{
						if (l[i].Cells[1].Value.Equals(l[j].Cells[1].Value) && l[i].Cells[2].Value.Equals(l[j].Cells[2].Value) && l[i].Cells[3].Value.Equals(l[j].Cells[3].Value) && l[i].Cells[4].Value.Equals(l[j].Cells[4].Value))
						{
							if (l.Contains(l[j]))
								list.Remove(l[j]);
						}
					}
				}
				dataGridViewSteps.Rows.AddRange(list.ToArray());
				Close();
			}
		}
		#endregion

		private void SetText()
		{
			this.Text = Language.getInstance().GetString("Range for report");
			labelStepReportSelectionInfo0.Text = Language.getInstance().GetString("To report all other records include only last Step0 record for defined range");
			labelDateRange.Text = Language.getInstance().GetString("Select range");
			radioButtonSAll.Text = Language.getInstance().GetString("Include all records");
			radioButtonSLastRecord.Text = Language.getInstance().GetString("Only last record");
			buttonCreate.Text = Language.getInstance().GetString("Update");
		}
	}
}
