/*
 * A dialog that lets the user choose one of three report kinds and a period, then fills a grid and
 * five dictionaries passed in by the caller with active, inductive and capacitive totals and their
 * ratios to active. The constructor keeps the caller's objects, builds the controls, sets their
 * texts and then runs Init. The report combo box and the radio buttons only show or hide input
 * controls. The Create button checks the input, clears every shared output, calls one Fill method
 * and closes the form. Each Fill method points the device database at a year file with SetDatabase
 * before reading its energies and measurements tables, so it must run after that call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace Norvavan.Tracking
{
	internal class FormStatisticsV12ReportSelection1 : Form
	{
		/// <summary>
		/// Device whose master table lists the yearly database files and whose DbDevice is switched
		/// between those files by the Fill methods.
		/// </summary>
		private DeviceV12 _deviceV12;
		/// <summary>
		/// The caller owns this label, the grid and the five dictionaries below. The form writes
		/// its results into them and keeps no copies, so the caller reads the report from the same
		/// objects once the form closes.
		/// </summary>
		private Label labelReportInfo1;
		/// <summary>
		/// The Fill methods add rows with six cells: the period text, active, inductive and
		/// capacitive totals, and the inductive and capacitive rates. The grid must have at least
		/// six columns.
		/// </summary>
		private DataGridView dataGridViewCompensation;
		/// <summary>
		/// Each of the five dictionaries is keyed by the same period text as the grid row.
		/// Dictionary.Add throws on a duplicate key, so every period text must be unique within one
		/// run.
		/// </summary>
		private Dictionary<string, float> dataInductiveRate;
		private Dictionary<string, float> dataCapacitiveRate;
		/// <summary>
		/// Active, inductive and capacitive totals are stored divided by 1000, the same scale the
		/// grid shows.
		/// </summary>
		private Dictionary<string, float> dataActive;
		private Dictionary<string, float> dataInductive;
		private Dictionary<string, float> dataCapacitive;
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;
		private GroupBox groupBox1;
        private Panel panelContent0;
		private RadioButton radioButtonForYears;
		private ComboBox comboBoxDays;
		private RadioButton radioButtonForYear;
        private ComboBox comboBoxYears;
        private RadioButton radioButtonForMonth;
        private ComboBox comboBoxMonths;
		private RadioButton radioButtonForDay;
        private Label labelEnergyReportSelectionInfo0;
        private Panel panelContent2;
        private Label labelEnergyReportSelectionInfo2;
		private DateTimePicker dateTimePicker3TEnd;
		private Label labelSplit;
		private Label labelDateRange;
		private DateTimePicker dateTimePicker3TStart;
        private Panel panelContent1;
        private Label label1;
        private Label labelStartTime;
        private Label labelPrivateSplit;
        private DateTimePicker dateTimePickerStartDate;
        private Label labelPrivateDateRange;
        private DateTimePicker dateTimePickerEndDate;
        private DateTimePicker dateTimePickerStartTime;
        private DateTimePicker dateTimePickerEndTime;
        private Label labelEnergyReportSelectionInfo1;
        private Label labelReportType;
        private ComboBox comboBoxReports;
        private Button buttonCreate;
        private RadioButton radioButtonOther;
        private RadioButton radioButtonT3;
        private RadioButton radioButtonT2;
        private RadioButton radioButtonT1;
		/// <summary>
		/// Step in minutes between record pairs in the day report. The designer limits it to 1
		/// through 1440 and sets it to 60 at start.
		/// </summary>
		private NumericUpDown numericUpDownInterval;
		private Label labelmm;
		private Label labelInterval;
        /// <summary>
        /// The dictionaries are kept by reference and cleared on each Create, so the caller must
        /// not expect earlier contents to survive a report run.
        /// </summary>
        public FormStatisticsV12ReportSelection1(DeviceV12 device, Label reportInfoLabel, DataGridView compensationGrid, Dictionary<string, float> inductiveRate, Dictionary<string, float> capacitiveRate, Dictionary<string, float> active, Dictionary<string, float> inductive, Dictionary<string, float> capacitive)
		{
			//
			// Required for Windows Form Designer support
			//
			_deviceV12 = device;
			labelReportInfo1 = reportInfoLabel;
			dataGridViewCompensation = compensationGrid;
			dataInductiveRate = inductiveRate;
			dataCapacitiveRate = capacitiveRate;
            dataActive = active;
            dataInductive = inductive;
            dataCapacitive = capacitive;
			// InitializeComponent must come first because SetText and Init write to the controls
			// it creates.
			InitializeComponent();	
			// SetText replaces the report combo box items before Init selects index 0, so that
			// index refers to SetText's list of three entries.
			SetText();
			Init();
		}
		// side effect: fills comboboxes
		private void Init()
		{
			// Setting the index raises comboBoxReports_SelectedIndexChanged, which shows
			// panelContent0 and hides the other two panels.
			comboBoxReports.SelectedIndex = 0;
			FillComboBoxes();
            // Checking these buttons raises their CheckedChanged handlers, which set which
            // selectors are visible.
            radioButtonForYears.Checked = true;
            radioButtonT1.Checked = true;
		}
		private void FillComboBoxes()
		{
			// All three lists are cleared first so that a repeated call does not add duplicate
			// entries.
			comboBoxYears.Items.Clear();
			comboBoxMonths.Items.Clear();
			comboBoxDays.Items.Clear();
			// One record per yearly database file of this device. Its Year values become the year
			// list, which FillForYear, FillForMonth, FillForDay and FillComboBoxDay later read
			// back with int.Parse on the item's text.
			List<RecordDeviceDatabaseFile> files = _deviceV12.DbDeviceMaster.tableDevicesDatabaseFiles.GetRecords(_deviceV12.Info.rdd0.Id);
				// When there are no files, the month list also stays empty. The year, month and
				// day reports then cannot pass the checks in buttonCreate_Click.
				if(files != null)
				{
					foreach(RecordDeviceDatabaseFile file in files)
					{
						comboBoxYears.Items.Add(file.Year);
					}
				// Twelve entries in calendar order. Index i stands for month i + 1, and GetMonth
				// returns the same strings for the same numbers.
				comboBoxMonths.Items.AddRange(new string[]{KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(159902),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(159926),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(159952),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(159972),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(159992),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160008),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160026),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160044),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160066),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160094),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160118),
															  KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160144)
														  });
				}
		}
        /// <summary>
        /// Shows the one input panel that matches the report kind: index 0 for the year, month and
        /// day reports, 1 for the date range with a time window, and 2 for the three-slot report.
        /// The three panels share one location in the designer.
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
		/// Runs on every change of this button, checked or unchecked, and hides the year, month and
		/// day selectors and the interval inputs. The report over all years needs none of them.
		/// </summary>
		private void radioButtonForYears_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxYears.Visible = false;
			comboBoxMonths.Visible = false;
			comboBoxDays.Visible = false;
			labelInterval.Visible = false;
			numericUpDownInterval.Visible = false;
			labelmm.Visible = false;
		}
		/// <summary>
		/// The single-year report needs only the year list.
		/// </summary>
		private void radioButtonForYear_CheckedChanged(object sender, EventArgs e)
		{
			if(radioButtonForYear.Checked)
			{
				comboBoxYears.Visible = true;
				comboBoxMonths.Visible = false;
				comboBoxDays.Visible = false;
				labelInterval.Visible = false;
				numericUpDownInterval.Visible = false;
				labelmm.Visible = false;
			}
		}
		/// <summary>
		/// The month report needs a year and a month.
		/// </summary>
		private void radioButtonForMonth_CheckedChanged(object sender, EventArgs e)
		{
			if(radioButtonForMonth.Checked)
			{
				comboBoxYears.Visible = true;
				comboBoxMonths.Visible = true;
				comboBoxDays.Visible = false;
				labelInterval.Visible = false;
				numericUpDownInterval.Visible = false;
				labelmm.Visible = false;
			}
		}
		/// <summary>
		/// The day report needs year, month and day, plus the interval in minutes that FillForDay
		/// uses as its step.
		/// </summary>
		private void radioButtonForDay_CheckedChanged(object sender, EventArgs e)
		{
			if(radioButtonForDay.Checked)
			{
				comboBoxYears.Visible = true;
				comboBoxMonths.Visible = true;
				comboBoxDays.Visible = true;
				labelInterval.Visible = true;
				numericUpDownInterval.Visible = true;
				labelmm.Visible = true;
			}
		}
        /// <summary>
        /// Handles the Create button. It empties the grid and all five dictionaries, checks the
        /// input for the chosen report and calls one Fill method. A failed check shows a warning
        /// and returns, which leaves the outputs empty and the form open.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // Clearing happens before any check, so a warning still leaves the caller with an
            // empty grid.
            dataGridViewCompensation.Rows.Clear();
            dataInductiveRate.Clear();
            dataCapacitiveRate.Clear();
            dataActive.Clear();
            dataInductive.Clear();
            dataCapacitive.Clear();
			// The first four branches cover report kind 0 and are told apart by the radio buttons.
			// Kinds 1 and 2 need no radio check here.
			if(comboBoxReports.SelectedIndex == 0 && radioButtonForYears.Checked)
			{
				FillForYears();
			}
			else if(comboBoxReports.SelectedIndex == 0 && radioButtonForYear.Checked)
			{
				// FillForYear parses the selected item, so a missing year has to be caught here.
				if(comboBoxYears.SelectedItem == null)
				{
					MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237024),
						KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);

					return;
				}
				FillForYear();
			}
			else if(comboBoxReports.SelectedIndex == 0 && radioButtonForMonth.Checked)
			{
				if(comboBoxYears.SelectedItem == null)
				{
					MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237024),
						KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return;
				}

				// The month is required because FillForMonth takes it from the month list's
				// selected index.
				if(comboBoxMonths.SelectedItem == null)
				{
					MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237068),
						KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return;
				}
				FillForMonth();
			}
			else if(comboBoxReports.SelectedIndex == 0 && radioButtonForDay.Checked)
			{
				if(comboBoxYears.SelectedItem == null)
				{
					MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237024),
						KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);

					return;
				}

				if(comboBoxMonths.SelectedItem == null)
				{
					MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237068),
						KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return;
				}
				// FillForDay builds a DateTime from all three selections. The day list is rebuilt
				// whenever year or month changes, so a day picked earlier may no longer be
				// selected.
				if(comboBoxDays.SelectedItem == null)
				{
					MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237112),
						KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);

					return;
				}
				FillForDay();
			}
			else if(comboBoxReports.SelectedIndex == 1)
			{
				// Allows the start to be at most two seconds after the end. For example, a start 1
				// second past the end passes, while one 3 seconds past is rejected.
				if(dateTimePickerStartDate.Value > dateTimePickerEndDate.Value.AddSeconds(2))
				{
					MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46898),
						KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return;
				}
                // Only the custom window is checked here. Equal start and end times are rejected
                // as well, since the test uses >=.
                if (radioButtonOther.Checked && dateTimePickerStartTime.Value >= dateTimePickerEndTime.Value)
                {
                    MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237156),
                            KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    return;
                }
                // Only the hour and minute of these pickers are read later, so today's date is
                // used just to build a valid DateTime.
                DateTime thisTime = DateTime.Now;

                // Fixed windows: T1 is 06:00 to 17:00 and T2 is 17:00 to 22:00. With Other
                // checked, the times the user entered are kept. The designer disables
                // radioButtonT3.
                if (radioButtonT1.Checked)
                {
                    dateTimePickerStartTime.Value = new DateTime(thisTime.Year, thisTime.Month, thisTime.Day, 6, 0, 0);
                    dateTimePickerEndTime.Value = new DateTime(thisTime.Year, thisTime.Month, thisTime.Day, 17, 0, 0);
                }
                else if (radioButtonT2.Checked)
                {
                    dateTimePickerStartTime.Value = new DateTime(thisTime.Year, thisTime.Month, thisTime.Day, 17, 0, 0);
                    dateTimePickerEndTime.Value = new DateTime(thisTime.Year, thisTime.Month, thisTime.Day, 22, 0, 0);
                }
                else if (radioButtonT3.Checked)
                {
                    dateTimePickerStartTime.Value = new DateTime(thisTime.Year, thisTime.Month, thisTime.Day, 22, 0, 0);
                    dateTimePickerEndTime.Value = new DateTime(thisTime.Year, thisTime.Month, thisTime.Day, 6, 0, 0);
                }

				FillForDates();
			}
			else if(comboBoxReports.SelectedIndex == 2)
			{
				// Same two-second tolerance as the range check for report kind 1.
				if(dateTimePicker3TStart.Value > dateTimePicker3TEnd.Value.AddSeconds(2))
				{
					MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46898),
						KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return;
				}
				FillFor3Times();
			}
			// The form is also closed when a Fill method returns early because it found no
			// database file.
			this.Close();
        }
		/// <summary>
		/// One row per yearly file. Each row uses the first and last energy records of that year,
		/// and the row and dictionary key is the year number.
		/// </summary>
		private void FillForYears()
		{
			labelReportInfo1.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237200);
			List<RecordDeviceDatabaseFile> files = _deviceV12.DbDeviceMaster.tableDevicesDatabaseFiles.GetRecords(_deviceV12.Info.rdd0.Id);
			if(files == null)
			{
				return;
			}
			// SetDatabase switches DbDevice to this year's file, so the energies and measurements
			// tables read below belong to that year.
			foreach(RecordDeviceDatabaseFile file in files)
			{
				((DatabaseDeviceV12)_deviceV12.DbDevice).SetDatabase(file);
				// Element 0 is taken as the first record of the period and element 1 as the last.
				// A null result skips the year.
				RecordEnergiesV12[] re = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetFirstLastRecordsByYear(file.Year);
				if(re != null)
				{
					// Measurement records at the same two timestamps give the factor Values32[0]
					// that each counter is multiplied by. If either is missing, the year gets no
					// row.
					RecordMeasurementsV12 only = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(re[0].Time);
					RecordMeasurementsV12 only2 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(re[1].Time);
					if(only != null && only2 != null)
					{
						// Values64 index 1 feeds active, 2 inductive and 3 capacitive. For
						// example, last 7,200,000 × 1 minus first 3,600,000 × 1, divided by 3600,
						// gives 1000, which the grid shows as 1.00 after the division by 1000.
						float active = ((re[1].Values64[1]*only2.Values32[0]-re[0].Values64[1]*only.Values32[0])/3600);
						float inductive = ((re[1].Values64[2]*only2.Values32[0]-re[0].Values64[2]*only.Values32[0])/3600);
						float capacitive = ((re[1].Values64[3]*only2.Values32[0]-re[0].Values64[3]*only.Values32[0])/3600);
						// The rate columns are inductive and capacitive as a percentage of active.
						// For example, inductive 250 against active 1000 gives 25.00.
						dataGridViewCompensation.Rows.Add(new string[]
											  {
											   file.Year.ToString()+":"+re[0].Time.ToString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237244))
											 +"--"+re[1].Time.ToString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237244))+"]",
											   ((float)active/1000).ToString("F2"),
												((float)inductive/1000).ToString("F2"),
												((float)capacitive/1000).ToString("F2"),
												((float)inductive/(float)active*100).ToString("F2"),
												((float)capacitive/(float)active*100).ToString("F2")
											  });
						dataInductiveRate.Add(
							file.Year.ToString(),
							((float)inductive / (float)active * 100)
							);
						dataCapacitiveRate.Add(
							file.Year.ToString(),
							((float)capacitive / (float)active * 100)
							);
                        dataActive.Add(
                            file.Year.ToString(),
                            (float)active / 1000
                            );
                        dataInductive.Add(
                            file.Year.ToString(),
                            (float)inductive / 1000
                            );
                        dataCapacitive.Add(
                            file.Year.ToString(),
                            (float)capacitive / 1000
                            );
					}
				}
			}
		}
		/// <summary>
		/// Builds up to twelve rows for the selected year, one per month. A month is followed by an
		/// extra row when the next record comes three or more days after the month's last record.
		/// </summary>
		private void FillForYear()
		{
			// The placeholder {*YEAR*} in the label text is replaced with the selected year.
			labelReportInfo1.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237274).Replace("{*YEAR*}", comboBoxYears.SelectedItem.ToString());
			// The file is looked up through DatabaseDeviceMaster.getInstance() by device id and
			// year. If there is no file, nothing is added and the grid stays empty.
			RecordDeviceDatabaseFile file = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceV12.Info.rdd0.Id, int.Parse(comboBoxYears.SelectedItem.ToString()));
			if(file == null)
			{
				return;
			}
			((DatabaseDeviceV12)_deviceV12.DbDevice).SetDatabase(file);
			for(int i = 0; i < 12; i++)
			{
				// Months are passed as 1 to 12.
				RecordEnergiesV12[] re = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetFirstLastRecordsByMonth(file.Year, i+1);
				if(re != null)
				{
					RecordMeasurementsV12 only = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(re[0].Time);
					RecordMeasurementsV12 only2 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(re[1].Time);
					if(only != null && only2 != null)
					{
						float active = ((re[1].Values64[1]*only2.Values32[0]-re[0].Values64[1]*only.Values32[0])/3600);
						float inductive = ((re[1].Values64[2]*only2.Values32[0]-re[0].Values64[2]*only.Values32[0])/3600);
						float capacitive = ((re[1].Values64[3]*only2.Values32[0]-re[0].Values64[3]*only.Values32[0])/3600);
						// The period text is both the grid label and the key in all five
						// dictionaries. It is made of the formatted times of the first and last
						// record.
						string period;
						period = re[0].Time.ToString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237244))
							+ "--" +re[1].Time.ToString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237244))
							;
						dataGridViewCompensation.Rows.Add(new string[]
											  {
												  period,
											   ((float)active/1000).ToString("F2"),
												((float)inductive/1000).ToString("F2"),
												((float)capacitive/1000).ToString("F2"),
												((float)((float)inductive/(float)active)*100).ToString("F2"),
												((float)((float)capacitive/(float)active)*100).ToString("F2"),
											  });
						dataInductiveRate.Add(
							period,
							((float)inductive / (float)active * 100)
							);
						dataCapacitiveRate.Add(
							period,
							((float)capacitive / (float)active * 100)
							);
                        dataActive.Add(
                            period,
                            (float)active / 1000
                            );
                        dataInductive.Add(
                            period,
                            (float)inductive / 1000
                            );
                        dataCapacitive.Add(
                            period,
                            (float)capacitive / 1000
                            );
						// Reads the record that follows this month's last one, so that a long gap
						// after the month can be reported as its own row.
						RecordEnergiesV12 nextre = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetNextRecord(re[1]);
						if(nextre != null)
						{
							// The extra row is added when the gap is at least 3 days. For example,
							// a last record and a next record five days apart give a row spanning
							// both records.
							if(!(nextre.Time.Subtract(re[1].Time).TotalDays < 3))
							{
								RecordMeasurementsV12 only3 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(nextre.Time);
								if(only3 != null)
								{
									// The gap row measures from the month's last record, using its
									// factor from only2, to the next record with its own factor
									// from only3.
									active = ((nextre.Values64[1]*only3.Values32[0]-re[1].Values64[1]*only2.Values32[0])/3600);
									inductive = ((nextre.Values64[2]*only3.Values32[0]-re[1].Values64[2]*only2.Values32[0])/3600);
									capacitive = ((nextre.Values64[3]*only3.Values32[0]-re[1].Values64[3]*only2.Values32[0])/3600);
									period = re[1].Time.ToString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237244))
											+ "--" +nextre.Time.ToString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237244))
										;
									// In the gap row, the rate cells show "NULL" instead of a
									// number when active is 0.
									dataGridViewCompensation.Rows.Add(new string[]
													  {
														  period,
														  ((float)active/1000).ToString("F2"),
														  ((float)inductive/1000).ToString("F2"),
														  ((float)capacitive/1000).ToString("F2"),
														  active != 0 ? ((float)((float)inductive/(float)active)*100).ToString("F2"):"NULL",
														  active != 0 ? ((float)((float)capacitive/(float)active)*100).ToString("F2"):"NULL",
													  });
									dataInductiveRate.Add(
										period,
										((float)inductive / (float)active * 100)
										);
									dataCapacitiveRate.Add(
										period,
										((float)capacitive / (float)active * 100)
										);
                                    dataActive.Add(
                                            period,
                                            (float)active / 1000
                                            );
                                    dataInductive.Add(
                                        period,
                                        (float)inductive / 1000
                                        );
                                    dataCapacitive.Add(
                                        period,
                                        (float)capacitive / 1000
                                        );
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern as FillForYear, but with one row per day of the selected month and a gap
		/// row when the next record is at least 144 minutes after the day's last one.
		/// </summary>
		private void FillForMonth()
		{
            // Both placeholders are filled. The month name comes from GetMonth, using the month
            // list's index plus one.
            labelReportInfo1.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237318).Replace("{*MONTH*}", GetMonth(comboBoxMonths.SelectedIndex + 1)).Replace("{*YEAR*}", comboBoxYears.SelectedItem.ToString());
			RecordDeviceDatabaseFile file = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceV12.Info.rdd0.Id, int.Parse(comboBoxYears.SelectedItem.ToString()));
			if(file == null)
			{
				return;
			}
			((DatabaseDeviceV12)_deviceV12.DbDevice).SetDatabase(file);
			// The day count for the file's year and month sets the number of loop passes, so
			// February follows whatever Utility.GetDayCountInMonth returns for that year.
			int dayCount = Utility.GetDayCountInMonth(file.Year, comboBoxMonths.SelectedIndex+1);
			for(int i = 0; i < dayCount; i++)
			{
				RecordEnergiesV12[] re = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetFirstLastRecordsByDay(file.Year, comboBoxMonths.SelectedIndex+1, i+1);
				if(re != null)
				{
					RecordMeasurementsV12 only = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(re[0].Time);
					RecordMeasurementsV12 only2 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(re[1].Time);
					if(only != null && only2 != null)
					{
						float active = ((re[1].Values64[1]*only2.Values32[0]-re[0].Values64[1]*only.Values32[0])/3600);
						float inductive = ((re[1].Values64[2]*only2.Values32[0]-re[0].Values64[2]*only.Values32[0])/3600);
						float capacitive = ((re[1].Values64[3]*only2.Values32[0]-re[0].Values64[3]*only.Values32[0])/3600);
						string period;
						// The label joins the day's date, a text piece, and the month:day of the
						// first and last record, closed with "]".
						period = re[0].Time.ToString("yyyy-M-d")
                            + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237362) +re[0].Time.ToString("MM:dd") +"--" +re[1].Time.ToString("MM:dd")
							+ "]";
						dataGridViewCompensation.Rows.Add(new string[]
											  {
												  period,
											   ((float)active/1000).ToString("F2"),
												((float)inductive/1000).ToString("F2"),
												((float)capacitive/1000).ToString("F2"),
												active != 0 ? ((float)((float)inductive/(float)active)*100).ToString("F2"):"NULL",
												active != 0 ? ((float)((float)capacitive/(float)active)*100).ToString("F2"):"NULL",
											  });
						dataInductiveRate.Add(
							period,
							((float)inductive / (float)active * 100)
							);
						dataCapacitiveRate.Add(
							period,
							((float)capacitive / (float)active * 100)
							);
                        dataActive.Add(
                            period,
                            (float)active / 1000
                            );
                        dataInductive.Add(
                            period,
                            (float)inductive / 1000
                            );
                        dataCapacitive.Add(
                            period,
                            (float)capacitive / 1000
                            );
						RecordEnergiesV12 nextre = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetNextRecord(re[1]);
						if(nextre != null)
						{
							// The test reads "not under 144 minutes". A next record 150 minutes
							// after the day's last one gets its own row, while one 100 minutes
							// later does not.
							if(!(nextre.Time.Subtract(re[1].Time).TotalMinutes < 144))
							{
								RecordMeasurementsV12 only3 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(nextre.Time);
								if(only3 != null)
								{
									active = ((nextre.Values64[1]*only3.Values32[0]-re[1].Values64[1]*only2.Values32[0])/3600);
									inductive = ((nextre.Values64[2]*only3.Values32[0]-re[1].Values64[2]*only2.Values32[0])/3600);
									capacitive = ((nextre.Values64[3]*only3.Values32[0]-re[1].Values64[3]*only2.Values32[0])/3600);
                                    // The gap row is labelled with full date and time at both
                                    // ends, because the gap can cross into the next day.
                                    period = re[1].Time.ToString("yyyy-M-d HH:mm") + "--" +nextre.Time.ToString("yyyy-M-d HH:mm");
									dataGridViewCompensation.Rows.Add(new string[]
													  {
														  period,
														  ((float)active/1000).ToString("F2"),
														  ((float)inductive/1000).ToString("F2"),
														  ((float)capacitive/1000).ToString("F2"),
														  active != 0 ? ((float)((float)inductive/(float)active)*100).ToString("F2"):"NULL",
														  active != 0 ? ((float)((float)capacitive/(float)active)*100).ToString("F2"):"NULL",
													  });
									dataInductiveRate.Add(
										period,
										((float)inductive / (float)active * 100)
										);
									dataCapacitiveRate.Add(
										period,
										((float)capacitive / (float)active * 100)
										);
                                    dataActive.Add(
                                        period,
                                        (float)active / 1000
                                        );
                                    dataInductive.Add(
                                        period,
                                        (float)inductive / 1000
                                        );
                                    dataCapacitive.Add(
                                        period,
                                        (float)capacitive / 1000
                                        );
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Walks the selected day in steps of the chosen interval. Each row covers one pair of
		/// energy records, and the walk stops once a pair ends on a later date.
		/// </summary>
		private void FillForDay()
		{
			labelReportInfo1.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237370)
				.Replace("{*DAY*}", (comboBoxDays.SelectedIndex + 1).ToString())
                .Replace("{*MONTH*}", GetMonth(comboBoxMonths.SelectedIndex + 1))
				.Replace("{*YEAR*}", comboBoxYears.SelectedItem.ToString());
			// The date parts come from the three lists. The day index plus one is the day number,
			// because FillComboBoxDay fills the list with 1 to the month's day count.
			int year = int.Parse(comboBoxYears.SelectedItem.ToString());
			int month = comboBoxMonths.SelectedIndex + 1;
			int day = comboBoxDays.SelectedIndex + 1;
			int interval = (int)numericUpDownInterval.Value;
			// selectedDate has no time part. Comparing re2.Time.Date against it tells whether a
			// pair has run past the chosen day.
			DateTime selectedDate = new DateTime(year, month, day);
			RecordDeviceDatabaseFile file = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceV12.Info.rdd0.Id, year);
			if(file == null)
			{
				return;
			}
			((DatabaseDeviceV12)_deviceV12.DbDevice).SetDatabase(file);
			// The walk starts at the day's first energy record. When there is none, no rows are
			// added.
			RecordEnergiesV12 re = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetFirstRecord(year, month, day);
			while(re != null)
			{
				RecordEnergiesV12 re2 = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetRecord2(re.Time.AddMinutes(interval));
				// When no later record lies within the interval, GetRecord2 returns re itself: the
				// pair ends at the next record instead.
				if(re2 != null && re2.Time <= re.Time)
					re2 = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetNextRecord(re);
				// With no later record at all, the walk ends without a final row.
				if(re2 == null)
				{
					return;
				}
				// Both measurement records are needed for the factor. When either is missing, the
				// pair adds no row, but the walk still moves on through the block further down.
				RecordMeasurementsV12 re3 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(re.Time);
				RecordMeasurementsV12 re4 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(re2.Time);
				if(re3 != null)
				{
					if(re4 != null)
					{
						// Unlike the other reports, this one works in double and divides only
						// once, by div. For example, a difference of 7,200,000 divided by
						// 3,600,000 gives 2.00.
						double active = (re2.Values64[1] * re4.Values32[0] - re.Values64[1] * re3.Values32[0]);
						double inductive = (re2.Values64[2] * re4.Values32[0] - re.Values64[2] * re3.Values32[0]);
						double capactive = (re2.Values64[3] * re4.Values32[0] - re.Values64[3] * re3.Values32[0]);
						// A zero active total gives rate 0 here, not an error or a text.
						double rateInductive = (active != 0 ? ((double)inductive / active * 100) : 0);
						double rateCapacitive = (active != 0 ? ((double)capactive / active * 100) : 0);
						// 3600 × 1000 = 3,600,000, the same scaling the other reports apply in two
						// steps.
						const double div = 3600 * 1000f;
						string period = "";
						// A pair that ends after the chosen day is labelled with month:day and
						// time at both ends. For example, 23:30 to 00:30 of the next day shows
						// both dates.
						if(re2.Time.Date > selectedDate)
						{
							period = re.Time.ToString("MM:dd HH:mm")+"--"+re2.Time.ToString("MM:dd HH:mm");
						}
						else
						{
							// Pairs inside the day show the date once, then start and end times,
							// and end with "]".
							period = re.Time.ToString("yyyy-M-d")+" "+ re.Time.ToString("HH:mm")+"--"+re2.Time.ToString("HH:mm")+"]";
						}
						// Cells hold rounded numbers here instead of formatted strings, so sorting
						// and formatting follow the grid's own handling of numeric values.
						DataGridViewRow dgvr = new DataGridViewRow();
						dgvr.CreateCells(dataGridViewCompensation);
						dgvr.Cells[0].Value = period;
						dgvr.Cells[1].Value = Math.Round(active / div, 2);
						dgvr.Cells[2].Value = Math.Round(inductive / div, 2);
						dgvr.Cells[3].Value = Math.Round(capactive / div, 2);
						dgvr.Cells[4].Value = Math.Round(rateInductive, 2);
						dgvr.Cells[5].Value = Math.Round(rateCapacitive, 2);
						dataGridViewCompensation.Rows.Add(dgvr);
						// The dictionaries receive the same rounded values as the grid cells.
						dataActive.Add(period, (float)Math.Round(active / div, 2));
						dataInductive.Add(period, (float)Math.Round(inductive / div, 2));
						dataCapacitive.Add(period, (float)Math.Round(capactive / div, 2));
						dataInductiveRate.Add(period, (float)Math.Round(rateInductive, 2));
						dataCapacitiveRate.Add(period, (float)Math.Round(rateCapacitive, 2));
						// The row that crosses midnight is the last one added for this day.
						if(re2.Time.Date > selectedDate)
						{
							break;
						}
						// The next pair starts where this one ended, so consecutive rows share an
						// endpoint.
						re = re2;	
					}
				}
				// Skipping a pair still moves the walk forward, or stops it once the pair has
				// passed the chosen day. Without this step the loop would ask for the same pair
				// again.
				if(re3 == null || re4 == null)
				{
					if(re2.Time.Date > selectedDate)
					{
						break;
					}
					re = re2;
				}
			}
		}
        /// <summary>
        /// One row per calendar day in the chosen date range, measured between the start and end
        /// time on that day, followed by a totals row. The totals are sums of the per-day values
        /// already divided by 1000.
        /// </summary>
        private void FillForDates()
        {
            // Running sums for active, inductive and capacitive, in that order, at grid scale.
            float[] total = new float[] { 0, 0, 0 };
            labelReportInfo1.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237440).Replace("{*START*}", dateTimePickerStartDate.Value.ToString("yyyy-M-d")).Replace("{*END*}", dateTimePickerEndDate.Value.ToString("yyyy-M-d")).Replace("{*START_TIME*}", dateTimePickerStartTime.Value.ToString("HH:mm")).Replace("{*END_TIME*}", dateTimePickerEndTime.Value.ToString("HH:mm"));
            // Years with no database file are skipped completely, and their days add nothing to
            // the totals.
            for (int i = dateTimePickerStartDate.Value.Year; i <= dateTimePickerEndDate.Value.Year; i++) 
            {
                RecordDeviceDatabaseFile file = _deviceV12.DbDeviceMaster.tableDevicesDatabaseFiles.GetRecord(_deviceV12.Info.rdd0.Id, i);
                if (file != null)
                {
                    ((DatabaseDeviceV12)_deviceV12.DbDevice).SetDatabase(file);
                    int startMonth = 0, endMonth = 0;
                    // Only the first and last year of the range are clipped to the chosen months.
                    // Years between them cover months 1 to 12.
                    if (i == dateTimePickerStartDate.Value.Year)
                        startMonth = dateTimePickerStartDate.Value.Month;
                    else
                        startMonth = 1;
                    if (i == dateTimePickerEndDate.Value.Year)
                        endMonth = dateTimePickerEndDate.Value.Month;
                    else
                        endMonth = 12;

                    for (int j = startMonth; j <= endMonth; j++)
                    {
                        int startDay = 0, endDay = 0;
                        // A day limit applies only in the month that matches both the month and
                        // the year of the start or end date.
                        if (j == dateTimePickerStartDate.Value.Month && i == dateTimePickerStartDate.Value.Year)
                            startDay = dateTimePickerStartDate.Value.Day;
                        else
                            startDay = 1;
                        if (j == dateTimePickerEndDate.Value.Month && i == dateTimePickerEndDate.Value.Year)
                            endDay = dateTimePickerEndDate.Value.Day;
                        else
                            endDay = Utility.GetDayCountInMonth(i, j);

                        for (int k = startDay; k <= endDay; k++)
                        {
                            // The window runs from start hour:minute to end hour:minute on day k,
                            // with seconds set to 0. For example, T1 queries 06:00 to 17:00 of
                            // that day.
                            RecordEnergiesV12[] rds = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetFirstLastRecords2(new DateTime(i, j, k, dateTimePickerStartTime.Value.Hour, dateTimePickerStartTime.Value.Minute, 0), new DateTime(i, j, k, dateTimePickerEndTime.Value.Hour, dateTimePickerEndTime.Value.Minute, 0));
                            if (rds != null)
                            {
                                RecordMeasurementsV12 only = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(rds[0].Time);
                                RecordMeasurementsV12 only2 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(rds[1].Time);
                                // continue moves on to the next day, so a skipped day also adds
                                // nothing to the totals.
                                if (only == null || only2 == null) continue;

                                // As in the other reports, a day whose first or last energy
                                // record has no matching measurement record is skipped.
                                float active = ((rds[1].Values64[1] * only2.Values32[0] - rds[0].Values64[1] * only.Values32[0]) / 3600);
                                float inductive = ((rds[1].Values64[2] * only2.Values32[0] - rds[0].Values64[2] * only.Values32[0]) / 3600);
                                float capacitive = ((rds[1].Values64[3] * only2.Values32[0] - rds[0].Values64[3] * only.Values32[0]) / 3600);
                                // The row label joins the day number, month name and year with the
                                // same separator text, and the dictionaries use the same text as
                                // key.
                                dataGridViewCompensation.Rows.Add(new string[]
								{
									k.ToString()+KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264)+GetMonth(j)+KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264)+i,
									((float)active/1000).ToString("F2"),
									((float)inductive/1000).ToString("F2"),
									((float)capacitive/1000).ToString("F2"),
									active == 0? KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(158428):((float)((float)inductive/(float)active)*100).ToString("F2"),
									active == 0? KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(158428):((float)((float)capacitive/(float)active)*100).ToString("F2"),
								});

								dataInductiveRate.Add(
									k.ToString()+KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264)+GetMonth(j)+KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264)+i,
									((float)inductive / (float)active * 100)
									);
								dataCapacitiveRate.Add(
									k.ToString()+KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264)+GetMonth(j)+KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264)+i,
									((float)capacitive / (float)active * 100)
									);
                                dataActive.Add(
                                    k.ToString() + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264) + GetMonth(j) + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264) + i,
                                    (float)active / 1000
                                    );
                                dataInductive.Add(
                                    k.ToString() + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264) + GetMonth(j) + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264) + i,
                                    (float)inductive / 1000
                                    );
                                dataCapacitive.Add(
                                    k.ToString() + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264) + GetMonth(j) + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264) + i,
                                    (float)capacitive / 1000
                                    );
                                // The totals add the values shown in the grid, so the totals row
                                // is the sum of the rows above it.
                                total[0] += (float)active / 1000;
                                total[1] += (float)inductive / 1000;
                                total[2] += (float)capacitive / 1000;
                            }
                        }
                    }
                }
            }

            // The totals row's rates are computed from the summed totals, not averaged from the
            // daily rates. For example, totals 10 and 2.5 give 25.00.
            dataGridViewCompensation.Rows.Add(new string[]
								{
									KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(121724),
									total[0].ToString("F2"),
									total[1].ToString("F2"),
									total[2].ToString("F2"),
									total[0]==0?KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(158428):((float)((float)total[1]/total[0])*100).ToString("F2"),
									total[0]==0?KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(158428):((float)((float)total[2]/total[0])*100).ToString("F2"),
								});
        }
		/// <summary>
		/// Splits each day of the range into three time slots and adds one row per slot that has
		/// data. Afterwards it adds a summary row per slot and a grand total row.
		/// </summary>
		private void FillFor3Times()
		{
			// total[m, c] holds slot m (0 to 2) and column c (0 active, 1 inductive, 2
			// capacitive). Row 3 receives the sum over the three slots.
			float[,] total = new float[4,3];
			labelReportInfo1.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237522).Replace("{*Start*}", dateTimePicker3TStart.Value.ToString("yyyy-M-d")).Replace("{*End*}", dateTimePicker3TEnd.Value.ToString("yyyy-M-d"));
			for(int i = dateTimePicker3TStart.Value.Year; i <= dateTimePicker3TEnd.Value.Year; i++)
			{
				RecordDeviceDatabaseFile file = _deviceV12.DbDeviceMaster.tableDevicesDatabaseFiles.GetRecord(_deviceV12.Info.rdd0.Id, i);
				if(file != null)
				{
					((DatabaseDeviceV12)_deviceV12.DbDevice).SetDatabase(file);
					int startMonth = 0, endMonth = 0;
					if(i == dateTimePicker3TStart.Value.Year)
						startMonth = dateTimePicker3TStart.Value.Month;
					else
						startMonth = 1;
					if(i == dateTimePicker3TEnd.Value.Year)
						endMonth = dateTimePicker3TEnd.Value.Month;
					else
						endMonth = 12;

					// The year and month limits work as in FillForDates.
					for(int j = startMonth; j <= endMonth; j++)
					{
						int startDay = 0, endDay = 0;
						// endAtT3 is set only for the last month of the range, and decides that the
						// range's last day leaves out its T3. The first day keeps all three slots,
						// since its T1 and T2 fall within the range.
						bool endAtT3 = false;
						if(j == dateTimePicker3TStart.Value.Month && i == dateTimePicker3TStart.Value.Year)
						{
							startDay = dateTimePicker3TStart.Value.Day;
						}
						else
						{
							startDay = 1;
						}
						if(j == dateTimePicker3TEnd.Value.Month && i == dateTimePicker3TEnd.Value.Year)
						{
							endDay = dateTimePicker3TEnd.Value.Day;
							endAtT3 = true;
						}
						else
						{
							endDay = Utility.GetDayCountInMonth(i, j);
							endAtT3 = false;
						}

						// The inner loop runs over the days of the month that fall within the
						// range.
						for(int k = startDay; k <= endDay; k++)
						{
							DateTime dateTime;
							try
							{
								// dateTime is used only to build the row labels. The record
								// queries below build their own DateTime from i, j and k.
								dateTime = new DateTime(i, j, k);
							}
							catch
							{
								// The fallback sets the label date to day 28 of February when the
								// year is divisible by 4, and to day 30 in every other case.
								if(j == 2 && i % 4 == 0)
								{
									dateTime = new DateTime(i, j, 28);
								}
                                else
                                {
                                    dateTime = new DateTime(i, j, 30);
                                }
							}
							// Slot 0 covers 06:00 to 17:00, slot 1 covers 17:00 to 22:00, and slot
							// 2 covers 22:00 to 06:00 of the following day.
							for(int m = 0; m < 3; m++)
							{
								int startTime = 0, endTime = 0;
								string strTime = "";
								RecordEnergiesV12[] rds = null;
								string strdgvPeriod = "";
								if(m == 0)
								{
									startTime = 6;
									endTime = 17;
									strTime = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49314);
									rds = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetFirstLastRecords2(new DateTime(i, j, k, startTime, 0, 0),
										new DateTime(i, j, k, endTime, 0, 0));
									strdgvPeriod = dateTime.ToString("yyyy-M-d") + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264) + strTime;
								}
								else if(m == 1)
								{
									startTime = 17;
									endTime = 22;
									strTime = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49322);
									rds = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetFirstLastRecords2(new DateTime(i, j, k, startTime, 0, 0),
										new DateTime(i, j, k, endTime, 0, 0));
									strdgvPeriod = dateTime.ToString("yyyy-M-d") + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264) + strTime;
								}
								else
								{
									// The continue skips only slot 2 of the range's last day. Rows
									// for slots 0 and 1 of that day have already been added.
									if(k == endDay){if(endAtT3) continue;}
									startTime = 22;
									endTime = 6;
									strTime = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49330);
									// Adding a day to 06:00 moves the end into the next day,
									// across month and year ends too. For example, day 31 ends on
									// the 1st of the next month.
									rds = ((TableEnergiesV12)(((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies)).GetFirstLastRecords2(new DateTime(i, j, k, startTime, 0, 0),
										new DateTime(i, j, k, endTime, 0, 0).AddDays(1));
									// The label of slot 2 names both calendar days that it spans.
									strdgvPeriod = dateTime.ToString("yyyy-M-d") + "--" + dateTime.AddDays(1).ToString("yyyy-M-d") +
										KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36264) + strTime;
								}

								if(rds != null)
								{
									RecordMeasurementsV12 only = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(rds[0].Time);
									RecordMeasurementsV12 only2 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(rds[1].Time);
									// Skipping moves to the next slot, so that slot adds nothing
									// to the totals.
									if(only == null || only2 == null) continue;

									float active = ((rds[1].Values64[1] * only2.Values32[0] - rds[0].Values64[1] * only.Values32[0]) / 3600);
									float inductive = ((rds[1].Values64[2] * only2.Values32[0] - rds[0].Values64[2] * only.Values32[0]) / 3600);
									float capacitive = ((rds[1].Values64[3] * only2.Values32[0] - rds[0].Values64[3] * only.Values32[0]) / 3600);
									dataGridViewCompensation.Rows.Add(new string[]
									{
										strdgvPeriod,
										((float)active/1000).ToString("F2"),
										((float)inductive/1000).ToString("F2"),
										((float)capacitive/1000).ToString("F2"),
										active == 0? KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(158428):((float)((float)inductive/(float)active)*100).ToString("F2"),
										active == 0? KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(158428):((float)((float)capacitive/(float)active)*100).ToString("F2"),
									});
									
									dataInductiveRate.Add(
										strdgvPeriod,
										((float)inductive / (float)active * 100)
										);
									dataCapacitiveRate.Add(
										strdgvPeriod,
										((float)capacitive / (float)active * 100)
										);
                                    dataActive.Add(
                                        strdgvPeriod,
                                        (float)active / 1000
                                        );
                                    dataInductive.Add(
                                        strdgvPeriod,
                                        (float)inductive / 1000
                                        );
                                    dataCapacitive.Add(
                                        strdgvPeriod,
                                        (float)capacitive / 1000
                                        );
									// Each slot has its own totals, so the rows that follow can
									// report T1, T2 and T3 apart.
									total[m, 0] += (float)active / 1000;
									total[m, 1] += (float)inductive / 1000;
									total[m, 2] += (float)capacitive / 1000;
								}
							}

						}

					}
				}
			}
			// In this loop m indexes the column. For example, active totals of 10, 4 and 6 give
			// total[3,0] = 20.
			for(int m = 0; m < 3; m++)
			{
				total[3, m] += total[0, m] + total[1, m] + total[2, m];
			}
			for(int m = 0; m < 3; m++)
			{
				// One summary row per slot. Its label ends in the slot number 1, 2 or 3, and a
				// zero active total shows a text in place of each rate.
				dataGridViewCompensation.Rows.Add(new string[]
									{
										KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237566)+(m+1),
										total[m,0].ToString("F2"),
										total[m,1].ToString("F2"),
										total[m,2].ToString("F2"),
										total[m,0]!=0?(total[m,1]/total[m,0]*100).ToString("F2"):KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(158428),
										total[m,0]!=0?(total[m,2]/total[m,0]*100).ToString("F2"):KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(158428),
									});
			}
			// The grand total row, with rates computed from the summed columns.
			dataGridViewCompensation.Rows.Add(new string[]
									{
										KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237574),
										total[3,0].ToString("F2"),
										total[3,1].ToString("F2"),
										total[3,2].ToString("F2"),
										total[3,0]!=0?(total[3,1]/total[3,0]*100).ToString("F2"):KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(158428),
										total[3,0]!=0?(total[3,2]/total[3,0]*100).ToString("F2"):KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(158428),
									});
		}
		/// <summary>
		/// Turns a month number from 1 to 12 into the same text used for the month list's entries.
		/// Any other number gives an empty string.
		/// </summary>
		private string GetMonth(int month)
		{
			switch(month)
			{
				case 1:return         KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(159902);
				case 2:return         KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(159926);
				case 3:return         KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(159952);
				case 4:return         KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(159972);
				case 5:return         KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(159992);
				case 6:return         KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160008);
				case 7:return         KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160026);
				case 8:return         KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160044);
				case 9:return         KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160066);
				case 10:return        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160094);
				case 11:return        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160118);
				case 12:return        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(160144);
			}
			return "";
		}

        /// <summary>
        /// The three fixed windows hide the custom time pickers, because buttonCreate_Click sets
        /// those times itself.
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

        private void radioButtonT2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonT2.Checked)
            {
                dateTimePickerStartTime.Visible = false;
                label1.Visible = false;
                dateTimePickerEndTime.Visible = false;
            }
        }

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
        /// Only the custom window shows the start and end time pickers for editing.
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
        /// Sets the texts of the form and its controls after InitializeComponent. It replaces the
        /// report list with three entries, whose order must stay 0, 1, 2 to match the branches in
        /// buttonCreate_Click and comboBoxReports_SelectedIndexChanged.
        /// </summary>
        private void SetText()
        {
            this.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(45074);
            labelReportType.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47092);
            comboBoxReports.Items.Clear();
            comboBoxReports.Items.AddRange(new object[]{KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47122),
														   KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237608),
														   KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237644)});

            labelEnergyReportSelectionInfo0.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237680);
            radioButtonForYears.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237742);
            radioButtonForYear.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237766);
            radioButtonForMonth.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237788);
            radioButtonForDay.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237812);
            buttonCreate.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47290);
            labelEnergyReportSelectionInfo1.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237832);
            labelPrivateDateRange.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47262);
            labelStartTime.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237894);
            radioButtonOther.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(142858);
            labelEnergyReportSelectionInfo2.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(237916);
            labelDateRange.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47262);
            labelInterval.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36960);
            labelmm.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36986);
        }
        
        /// <summary>
        /// A new year can change the number of days in February, so the day list is rebuilt.
        /// </summary>
        private void comboBoxYears_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillComboBoxDay();
        }

        private void comboBoxMonths_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillComboBoxDay();
        }

        /// <summary>
        /// Clears the day list and, when both a year and a month are selected, fills it with 1 to
        /// the month's day count. Any earlier day selection is lost, so the day report asks for a
        /// day again.
        /// </summary>
        private void FillComboBoxDay()
        {
            comboBoxDays.Items.Clear();
            if (comboBoxYears.SelectedItem != null && comboBoxMonths.SelectedItem != null)
            {
                // The year item is read back as text, which works because FillComboBoxes adds the
                // numeric Year values.
                int year = int.Parse(comboBoxYears.SelectedItem.ToString());
                int month = comboBoxMonths.SelectedIndex + 1;
                int dayCount = Utility.GetDayCountInMonth(year, month);
                for (int i = 0; i < dayCount; i++)
                {
                    comboBoxDays.Items.Add(i + 1);
                }
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true. The base call then
			// releases the form itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelContent0 = new System.Windows.Forms.Panel();
			this.numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
			this.labelmm = new System.Windows.Forms.Label();
			this.labelInterval = new System.Windows.Forms.Label();
			this.radioButtonForYears = new System.Windows.Forms.RadioButton();
			this.comboBoxDays = new System.Windows.Forms.ComboBox();
			this.radioButtonForYear = new System.Windows.Forms.RadioButton();
			this.comboBoxYears = new System.Windows.Forms.ComboBox();
			this.radioButtonForMonth = new System.Windows.Forms.RadioButton();
			this.comboBoxMonths = new System.Windows.Forms.ComboBox();
			this.radioButtonForDay = new System.Windows.Forms.RadioButton();
            this.labelEnergyReportSelectionInfo0 = new System.Windows.Forms.Label();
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
            this.labelEnergyReportSelectionInfo1 = new System.Windows.Forms.Label();
            this.labelReportType = new System.Windows.Forms.Label();
            this.panelContent2 = new System.Windows.Forms.Panel();
			this.labelEnergyReportSelectionInfo2 = new System.Windows.Forms.Label();
			this.dateTimePicker3TEnd = new System.Windows.Forms.DateTimePicker();
			this.labelSplit = new System.Windows.Forms.Label();
			this.labelDateRange = new System.Windows.Forms.Label();
			this.dateTimePicker3TStart = new System.Windows.Forms.DateTimePicker();
            this.comboBoxReports = new System.Windows.Forms.ComboBox();
            this.buttonCreate = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.panelContent0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
            this.panelContent1.SuspendLayout();
            this.panelContent2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelContent0);
            this.groupBox1.Controls.Add(this.panelContent1);
            this.groupBox1.Controls.Add(this.labelReportType);
            this.groupBox1.Controls.Add(this.panelContent2);
			this.groupBox1.Controls.Add(this.comboBoxReports);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(11082);
			this.groupBox1.Size = new System.Drawing.Size(659, 132);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
            // 
            // panelContent0
            // 
            this.panelContent0.Controls.Add(this.numericUpDownInterval);
			this.panelContent0.Controls.Add(this.labelmm);
			this.panelContent0.Controls.Add(this.labelInterval);
            this.panelContent0.Controls.Add(this.radioButtonForYears);
            this.panelContent0.Controls.Add(this.comboBoxDays);
            this.panelContent0.Controls.Add(this.radioButtonForYear);
            this.panelContent0.Controls.Add(this.comboBoxYears);
            this.panelContent0.Controls.Add(this.radioButtonForMonth);
            this.panelContent0.Controls.Add(this.comboBoxMonths);
            this.panelContent0.Controls.Add(this.radioButtonForDay);
            this.panelContent0.Controls.Add(this.labelEnergyReportSelectionInfo0);
            this.panelContent0.Location = new System.Drawing.Point(8, 36);
            this.panelContent0.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46384);
            this.panelContent0.Size = new System.Drawing.Size(650, 90);
			this.panelContent0.TabIndex = 21;
			// 
			// numericUpDownInterval
			// 
			this.numericUpDownInterval.Location = new System.Drawing.Point(325, 59);
			this.numericUpDownInterval.Maximum = new decimal(new int[] {
			                                                            	1440,
			                                                            	0,
			                                                            	0,
			                                                            	0});
			this.numericUpDownInterval.Minimum = new decimal(new int[] {
			                                                            	1,
			                                                            	0,
			                                                            	0,
			                                                            	0});
			this.numericUpDownInterval.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(263318);
			this.numericUpDownInterval.Size = new System.Drawing.Size(44, 20);
			this.numericUpDownInterval.TabIndex = 29;
			this.numericUpDownInterval.Value = new decimal(new int[] {
			                                                           	60,
			                                                           	0,
			                                                           	0,
			                                                           	0});
			this.numericUpDownInterval.Visible = false;
			// 
			// labelmm
			// 
			this.labelmm.AutoSize = true;
			this.labelmm.Location = new System.Drawing.Point(375, 64);
			this.labelmm.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(263364);
			this.labelmm.Size = new System.Drawing.Size(19, 13);
			this.labelmm.TabIndex = 28;
			this.labelmm.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(263382);
			this.labelmm.Visible = false;
			// 
			// labelInterval
			// 
			this.labelInterval.AutoSize = true;
			this.labelInterval.Location = new System.Drawing.Point(322, 41);
			this.labelInterval.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(263390);
			this.labelInterval.Size = new System.Drawing.Size(71, 13);
			this.labelInterval.TabIndex = 27;
			this.labelInterval.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(38158);
			this.labelInterval.Visible = false;
            // 
            // radioButtonForYears
            // 
            this.radioButtonForYears.AutoSize = true;
            this.radioButtonForYears.Location = new System.Drawing.Point(5, 37);
            this.radioButtonForYears.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235384);
            this.radioButtonForYears.Size = new System.Drawing.Size(77, 17);
			this.radioButtonForYears.TabIndex = 16;
			this.radioButtonForYears.TabStop = true;
            this.radioButtonForYears.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235426);
			this.radioButtonForYears.UseVisualStyleBackColor = true;
			this.radioButtonForYears.CheckedChanged += new System.EventHandler(this.radioButtonForYears_CheckedChanged);
			// 
			// comboBoxDays
			// 
			this.comboBoxDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDays.FormattingEnabled = true;
            this.comboBoxDays.Location = new System.Drawing.Point(233, 59);
            this.comboBoxDays.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235454);
            this.comboBoxDays.Size = new System.Drawing.Size(66, 21);
			this.comboBoxDays.TabIndex = 22;
			// 
			// radioButtonForYear
			// 
            this.radioButtonForYear.AutoSize = true;
            this.radioButtonForYear.Location = new System.Drawing.Point(88, 37);
            this.radioButtonForYear.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235482);
            this.radioButtonForYear.Size = new System.Drawing.Size(66, 17);
			this.radioButtonForYear.TabIndex = 17;
			this.radioButtonForYear.TabStop = true;
            this.radioButtonForYear.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235522);
			this.radioButtonForYear.UseVisualStyleBackColor = true;
			this.radioButtonForYear.CheckedChanged += new System.EventHandler(this.radioButtonForYear_CheckedChanged);
			// 
			// comboBoxYears
			// 
			this.comboBoxYears.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYears.FormattingEnabled = true;
            this.comboBoxYears.Location = new System.Drawing.Point(88, 59);
            this.comboBoxYears.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235544);
            this.comboBoxYears.Size = new System.Drawing.Size(66, 21);
			this.comboBoxYears.TabIndex = 20;
            this.comboBoxYears.SelectedIndexChanged += new System.EventHandler(this.comboBoxYears_SelectedIndexChanged);
			// 
			// radioButtonForMonth
			// 
            this.radioButtonForMonth.AutoSize = true;
            this.radioButtonForMonth.Location = new System.Drawing.Point(160, 37);
            this.radioButtonForMonth.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235574);
            this.radioButtonForMonth.Size = new System.Drawing.Size(67, 17);
			this.radioButtonForMonth.TabIndex = 18;
			this.radioButtonForMonth.TabStop = true;
            this.radioButtonForMonth.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235616);
			this.radioButtonForMonth.UseVisualStyleBackColor = true;
			this.radioButtonForMonth.CheckedChanged += new System.EventHandler(this.radioButtonForMonth_CheckedChanged);
			// 
			// comboBoxMonths
			// 
			this.comboBoxMonths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonths.FormattingEnabled = true;
            this.comboBoxMonths.Location = new System.Drawing.Point(160, 59);
            this.comboBoxMonths.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235636);
            this.comboBoxMonths.Size = new System.Drawing.Size(66, 21);
			this.comboBoxMonths.TabIndex = 21;
            this.comboBoxMonths.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonths_SelectedIndexChanged);
			// 
			// radioButtonForDay
			// 
            this.radioButtonForDay.AutoSize = true;
            this.radioButtonForDay.Location = new System.Drawing.Point(233, 37);
            this.radioButtonForDay.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235668);
            this.radioButtonForDay.Size = new System.Drawing.Size(75, 17);
			this.radioButtonForDay.TabIndex = 19;
			this.radioButtonForDay.TabStop = true;
            this.radioButtonForDay.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235706);
			this.radioButtonForDay.UseVisualStyleBackColor = true;
			this.radioButtonForDay.CheckedChanged += new System.EventHandler(this.radioButtonForDay_CheckedChanged);
			// 
            // labelEnergyReportSelectionInfo0
			// 
            this.labelEnergyReportSelectionInfo0.AutoSize = true;
            this.labelEnergyReportSelectionInfo0.Location = new System.Drawing.Point(2, 12);
            this.labelEnergyReportSelectionInfo0.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(263420);
            this.labelEnergyReportSelectionInfo0.Size = new System.Drawing.Size(240, 13);
            this.labelEnergyReportSelectionInfo0.TabIndex = 15;
            this.labelEnergyReportSelectionInfo0.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235752);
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
            this.panelContent1.Controls.Add(this.labelEnergyReportSelectionInfo1);
            this.panelContent1.Location = new System.Drawing.Point(8, 36);
            this.panelContent1.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(45894);
            this.panelContent1.Size = new System.Drawing.Size(655, 90);
            this.panelContent1.TabIndex = 19;
            // 
            // radioButtonOther
            // 
            this.radioButtonOther.AutoSize = true;
            this.radioButtonOther.Location = new System.Drawing.Point(325, 65);
            this.radioButtonOther.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236282);
            this.radioButtonOther.Size = new System.Drawing.Size(50, 17);
            this.radioButtonOther.TabIndex = 32;
            this.radioButtonOther.TabStop = true;
            this.radioButtonOther.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236318);
            this.radioButtonOther.UseVisualStyleBackColor = true;
            this.radioButtonOther.CheckedChanged += new System.EventHandler(this.radioButtonOther_CheckedChanged);
            // 
            // radioButtonT3
            // 
            this.radioButtonT3.AutoSize = true;
            this.radioButtonT3.Enabled = false;
            this.radioButtonT3.Location = new System.Drawing.Point(545, 44);
            this.radioButtonT3.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236332);
            this.radioButtonT3.Size = new System.Drawing.Size(104, 17);
            this.radioButtonT3.TabIndex = 31;
            this.radioButtonT3.TabStop = true;
            this.radioButtonT3.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236362);
            this.radioButtonT3.UseVisualStyleBackColor = true;
            this.radioButtonT3.CheckedChanged += new System.EventHandler(this.radioButtonT3_CheckedChanged);
            // 
            // radioButtonT2
            // 
            this.radioButtonT2.AutoSize = true;
            this.radioButtonT2.Location = new System.Drawing.Point(435, 43);
            this.radioButtonT2.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236398);
            this.radioButtonT2.Size = new System.Drawing.Size(104, 17);
            this.radioButtonT2.TabIndex = 30;
            this.radioButtonT2.TabStop = true;
            this.radioButtonT2.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236428);
            this.radioButtonT2.UseVisualStyleBackColor = true;
            this.radioButtonT2.CheckedChanged += new System.EventHandler(this.radioButtonT2_CheckedChanged);
            // 
            // radioButtonT1
            // 
            this.radioButtonT1.AutoSize = true;
            this.radioButtonT1.Location = new System.Drawing.Point(325, 42);
            this.radioButtonT1.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236464);
            this.radioButtonT1.Size = new System.Drawing.Size(104, 17);
            this.radioButtonT1.TabIndex = 29;
            this.radioButtonT1.TabStop = true;
            this.radioButtonT1.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236494);
            this.radioButtonT1.UseVisualStyleBackColor = true;
            this.radioButtonT1.CheckedChanged += new System.EventHandler(this.radioButtonT1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(457, 70);
            this.label1.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(21776);
            this.label1.Size = new System.Drawing.Size(10, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
            // 
            // labelStartTime
            // 
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.Location = new System.Drawing.Point(259, 47);
            this.labelStartTime.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123128);
            this.labelStartTime.Size = new System.Drawing.Size(60, 13);
            this.labelStartTime.TabIndex = 23;
            this.labelStartTime.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236530);
            // 
            // labelPrivateSplit
            // 
            this.labelPrivateSplit.AutoSize = true;
            this.labelPrivateSplit.Location = new System.Drawing.Point(155, 47);
            this.labelPrivateSplit.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236558);
            this.labelPrivateSplit.Size = new System.Drawing.Size(10, 13);
            this.labelPrivateSplit.TabIndex = 22;
            this.labelPrivateSplit.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(66, 44);
            this.dateTimePickerStartDate.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47848);
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(82, 20);
            this.dateTimePickerStartDate.TabIndex = 17;
            // 
            // labelPrivateDateRange
            // 
            this.labelPrivateDateRange.AutoSize = true;
            this.labelPrivateDateRange.Location = new System.Drawing.Point(2, 47);
            this.labelPrivateDateRange.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236596);
            this.labelPrivateDateRange.Size = new System.Drawing.Size(62, 13);
            this.labelPrivateDateRange.TabIndex = 21;
            this.labelPrivateDateRange.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236206);
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(171, 44);
            this.dateTimePickerEndDate.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(47898);
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(82, 20);
            this.dateTimePickerEndDate.TabIndex = 18;
            // 
            // dateTimePickerStartTime
            // 
            this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerStartTime.Location = new System.Drawing.Point(381, 67);
            this.dateTimePickerStartTime.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(38188);
            this.dateTimePickerStartTime.ShowUpDown = true;
            this.dateTimePickerStartTime.Size = new System.Drawing.Size(70, 20);
            this.dateTimePickerStartTime.TabIndex = 19;
            // 
            // dateTimePickerEndTime
            // 
            this.dateTimePickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerEndTime.Location = new System.Drawing.Point(473, 67);
            this.dateTimePickerEndTime.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236642);
            this.dateTimePickerEndTime.ShowUpDown = true;
            this.dateTimePickerEndTime.Size = new System.Drawing.Size(70, 20);
            this.dateTimePickerEndTime.TabIndex = 20;
            // 
            // labelEnergyReportSelectionInfo1
            // 
            this.labelEnergyReportSelectionInfo1.AutoSize = true;
            this.labelEnergyReportSelectionInfo1.Location = new System.Drawing.Point(2, 12);
            this.labelEnergyReportSelectionInfo1.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(263552);
            this.labelEnergyReportSelectionInfo1.Size = new System.Drawing.Size(415, 13);
            this.labelEnergyReportSelectionInfo1.TabIndex = 15;
            this.labelEnergyReportSelectionInfo1.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236688);
            // 
            // labelReportType
            // 
            this.labelReportType.AutoSize = true;
            this.labelReportType.Location = new System.Drawing.Point(5, 14);
            this.labelReportType.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46326);
            this.labelReportType.Size = new System.Drawing.Size(61, 13);
            this.labelReportType.TabIndex = 14;
            this.labelReportType.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46360);
            // 
            // panelContent2
            // 
            this.panelContent2.Controls.Add(this.labelEnergyReportSelectionInfo2);
            this.panelContent2.Controls.Add(this.dateTimePicker3TEnd);
            this.panelContent2.Controls.Add(this.labelSplit);
            this.panelContent2.Controls.Add(this.labelDateRange);
            this.panelContent2.Controls.Add(this.dateTimePicker3TStart);
            this.panelContent2.Location = new System.Drawing.Point(8, 36);
            this.panelContent2.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235858);
            this.panelContent2.Size = new System.Drawing.Size(655, 90);
            this.panelContent2.TabIndex = 20;
            // 
            // labelEnergyReportSelectionInfo2
            // 
            this.labelEnergyReportSelectionInfo2.AutoSize = true;
            this.labelEnergyReportSelectionInfo2.Location = new System.Drawing.Point(2, 12);
            this.labelEnergyReportSelectionInfo2.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(263486);
            this.labelEnergyReportSelectionInfo2.Size = new System.Drawing.Size(584, 13);
            this.labelEnergyReportSelectionInfo2.TabIndex = 14;
            this.labelEnergyReportSelectionInfo2.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(235912);
            // 
            // dateTimePicker3TEnd
            // 
            this.dateTimePicker3TEnd.CustomFormat = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(45924);
            this.dateTimePicker3TEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3TEnd.Location = new System.Drawing.Point(174, 38);
            this.dateTimePicker3TEnd.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236164);
            this.dateTimePicker3TEnd.Size = new System.Drawing.Size(82, 20);
            this.dateTimePicker3TEnd.TabIndex = 10;
            // 
            // labelSplit
            // 
            this.labelSplit.AutoSize = true;
            this.labelSplit.Location = new System.Drawing.Point(158, 42);
            this.labelSplit.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46772);
            this.labelSplit.Size = new System.Drawing.Size(10, 13);
            this.labelSplit.TabIndex = 9;
            this.labelSplit.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
            // 
            // labelDateRange
            // 
            this.labelDateRange.AutoSize = true;
            this.labelDateRange.Location = new System.Drawing.Point(2, 41);
            this.labelDateRange.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46796);
            this.labelDateRange.Size = new System.Drawing.Size(62, 13);
            this.labelDateRange.TabIndex = 8;
            this.labelDateRange.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236206);
            // 
            // dateTimePicker3TStart
            // 
            this.dateTimePicker3TStart.CustomFormat = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(45924);
            this.dateTimePicker3TStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3TStart.Location = new System.Drawing.Point(70, 37);
            this.dateTimePicker3TStart.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236236);
            this.dateTimePicker3TStart.Size = new System.Drawing.Size(82, 20);
            this.dateTimePicker3TStart.TabIndex = 7;
            // 
            // comboBoxReports
            // 
            this.comboBoxReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReports.FormattingEnabled = true;
            this.comboBoxReports.Items.AddRange(new object[] {
            KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46238),
            KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236880),
            KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(236904)});
            this.comboBoxReports.Location = new System.Drawing.Point(81, 11);
            this.comboBoxReports.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(46292);
            this.comboBoxReports.Size = new System.Drawing.Size(139, 21);
            this.comboBoxReports.TabIndex = 15;
            this.comboBoxReports.SelectedIndexChanged += new System.EventHandler(this.comboBoxReports_SelectedIndexChanged);
            // 
			// buttonCreate
			// 
			this.buttonCreate.Location = new System.Drawing.Point(542, 138);
            this.buttonCreate.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(45848);
            this.buttonCreate.Size = new System.Drawing.Size(116, 23);
			this.buttonCreate.TabIndex = 19;
            this.buttonCreate.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(45876);
			this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
			// 
			// FormStatisticsV12ReportSelection1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(659, 167);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCreate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(665, 189);
			this.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(286306);
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(39840);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelContent0.ResumeLayout(false);
            this.panelContent0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
            this.panelContent1.ResumeLayout(false);
            this.panelContent1.PerformLayout();
            this.panelContent2.ResumeLayout(false);
            this.panelContent2.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion
	}
}
