/*
 * Builds the one-day energy view of the statistics form: it sets the localized captions and fills
 * three data sets for the selected day from the device's yearly database. FillForDay clears the
 * shared _energyData and walks the day's energy readings one interval at a time. For each pair of
 * readings that has a measurement record at both ends, it adds a consumed entry, which is the
 * difference of the scaled counters. It also adds a counter entry for the earlier reading from the
 * computer table and, when one exists, from the device table. The day buttons move selectedDay by
 * one in daily-report mode, rebuild the data, then re-run the handler of the checked source radio
 * button so the view is redrawn from _energyData.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Norvavan.Tracking
{
	public partial class FormStatisticsEA_2 : Form
	{
		/// <summary>
		/// Every caption comes from the Language strings except the grid's unit headers and the
		/// chart legends. labelReportInfo1 gets a generic text here, which FillForDay later
		/// replaces with a dated one.
		/// </summary>
		private void SetText()
		{
			labelTitle.Text = Language.getInstance().GetString("Title");
			tabPageCompensation.Text = Language.getInstance().GetString("Compensation");
			tabPageCost.Text = Language.getInstance().GetString("Cost");
			tabPageMeasurements.Text = Language.getInstance().GetString("Measurements");
			tabPageHarmonics.Text = Language.getInstance().GetString("Harmonics");
			linkLabelCreateReport1.Text = Language.getInstance().GetString("CreateReport");
			labelReportInfo1.Text = Language.getInstance().GetString("ReportInfo");
			radioButtonImportInductiveCapacitiveRate.Text = Language.getInstance().GetString("Import") + ": " + Language.getInstance().GetString("InductiveRate") + " / " + Language.getInstance().GetString("CapacitiveRate");
			radioButtonImportActiveInductiveCapacitive.Text = Language.getInstance().GetString("Active") + "/" + Language.getInstance().GetString("Inductive") + "/" + Language.getInstance().GetString("Capacitive");
			radioButtonExportInductiveCapacitiveRate.Text = Language.getInstance().GetString("Export") + ": " + Language.getInstance().GetString("InductiveRate") + " / " + Language.getInstance().GetString("CapacitiveRate");
			radioButtonExportActiveInductiveCapacitive.Text = Language.getInstance().GetString("Active") + "/" + Language.getInstance().GetString("Inductive") + "/" + Language.getInstance().GetString("Capacitive");
			radioButtonImportExportActive.Text = Language.getInstance().GetString("Import") + "/" + Language.getInstance().GetString("Export") + " " + Language.getInstance().GetString("Active");
			radioButton2D.Text = Language.getInstance().GetString("2D");
			radioButton3D.Text = Language.getInstance().GetString("3D");
			ColumnDescription.HeaderText = Language.getInstance().GetString("DescriptionShort");
			// The unit headers are literal rather than looked up, so they read the same in every
			// language.
			ColumnImportActive.HeaderText = "P+[W]";
			ColumnImportInductive.HeaderText = "Q3[VAr]";
			ColumnImportCapacitive.HeaderText = "Q4[VAr]";
			ColumnExportActive.HeaderText = "P-[W]";
			ColumnExportInductive.HeaderText = "Q7[VAr]";
			ColumnExportCapacitive.HeaderText = "Q8[VAr]";
			series0.LegendText = " ";
			series1.LegendText = " ";
			series2.LegendText = " ";
			linkLabelCreateReport2.Text = Language.getInstance().GetString("CreateReport");
			labelReportInfo2.Text = Language.getInstance().GetString("ReportInfo2");
			radioButtonVoltageCurrent.Text = Language.getInstance().GetString("Voltage") + " - " + Language.getInstance().GetString("Current");
			radioButtonActivePowerReactivePower.Text = Language.getInstance().GetString("ActivePower") + " - " + Language.getInstance().GetString("ReactivePower");
			linkLabelDocumentReport.Text = Language.getInstance().GetString("DocumentReport");
			series3.LegendText = " ";
			series4.LegendText = " ";
			series5.LegendText = " ";
			series6.LegendText = " ";
			series7.LegendText = " ";
			series8.LegendText = " ";
			linkLabelCreateReport4.Text = Language.getInstance().GetString("CreateReport");
			labelReportInfo4.Text = Language.getInstance().GetString("ReportInfo4");
			voltageGroupBox.Text = Language.getInstance().GetString("Voltage");
			currentGroupBox.Text = Language.getInstance().GetString("Current");
			radioButtonConsumed.Text = Language.getInstance().GetString("Consumed");
			radioButtonComputerMeter.Text = Language.getInstance().GetString("ComputerMeter");
			radioButtonDeviceMeter.Text = Language.getInstance().GetString("DeviceMeter");
			checkBoxRelative.Text = Language.getInstance().GetString("Relative");
			linkLabelCreateReport5.Text = Language.getInstance().GetString("CreateReport");
			labelReportInfo5.Text = Language.getInstance().GetString("ReportInfo5");
			ColumnDateTime.HeaderText = Language.getInstance().GetString("DateTime");
			ColumnCost.HeaderText = Language.getInstance().GetString("Cost");
			dataGridViewTextBoxColumn1.HeaderText = Language.getInstance().GetString("DateTime");
			dataGridViewTextBoxColumn3.HeaderText = Language.getInstance().GetString("Cost");
			radioButtonImport.Text = Language.getInstance().GetString("Import");
			radioButtonExport.Text = Language.getInstance().GetString("Export");
			radioButtonImportExport.Text = Language.getInstance().GetString("Import") + "+" + Language.getInstance().GetString("Export");
			buttonSave.Text = Language.getInstance().GetString("Save");
		}

		/// <summary>
		/// CheckedChanged fires both when a button loses its check and when it gains it, so the
		/// early return limits the work to the newly selected source.
		/// </summary>
		private void radioButtonConsumed_CheckedChanged(object sender, EventArgs e)
		{
			if (!radioButtonConsumed.Checked)
				return;

			// The relative option is shown only for the two meter sources.
			checkBoxRelative.Visible = false;

			dataGridViewCompensation.Rows.Clear();
			DataGridViewRow row;
			// Each consumed slot gets one row, and the other five dictionaries are indexed by the
			// same key. FillConsumedEnergyDataForDay adds each key to all ten dictionaries
			// together, so these lookups find it; a missing key would make the indexer throw
			// KeyNotFoundException.
			foreach (KeyValuePair<string, float> item in _energyData.dataConsumedImportActive)
			{
				row = new DataGridViewRow();
				row.CreateCells(dataGridViewCompensation);
				row.Cells[0].Value = item.Key;
				row.Cells[1].Value = item.Value;
				row.Cells[2].Value = _energyData.dataConsumedImportInductive[item.Key];
				row.Cells[3].Value = _energyData.dataConsumedImportCapacitive[item.Key];
				row.Cells[4].Value = _energyData.dataConsumedExportActive[item.Key];
				row.Cells[5].Value = _energyData.dataConsumedExportInductive[item.Key];
				row.Cells[6].Value = _energyData.dataConsumedExportCapacitive[item.Key];
				dataGridViewCompensation.Rows.Add(row);
			}
			// Assigning true to a radio button that is already checked raises no CheckedChanged,
			// so in that case the chart handler is called directly.
			if (radioButtonImportActiveInductiveCapacitive.Checked)
				radioButtonActiveInductiveCapacitive_CheckedChanged(null, null);
			else
				radioButtonImportActiveInductiveCapacitive.Checked = true;
		}

		/// <summary>
		/// Shows the relative option and passes control to checkBoxTotalDerivative_CheckedChanged
		/// with null arguments, the same path the device-meter handler takes.
		/// </summary>
		private void radioButtonComputerMeter_CheckedChanged(object sender, EventArgs e)
		{
			if (!radioButtonComputerMeter.Checked)
				return;

			checkBoxRelative.Visible = true;
			checkBoxTotalDerivative_CheckedChanged(null, null);
		}

		/// <summary>
		/// Same path as the computer-meter handler; which source is checked is the only difference
		/// between them.
		/// </summary>
		private void radioButtonDeviceMeter_CheckedChanged(object sender, EventArgs e)
		{
			if (!radioButtonDeviceMeter.Checked)
				return;

			checkBoxRelative.Visible = true;
			checkBoxTotalDerivative_CheckedChanged(null, null);
		}

		/// <summary>
		/// Works only in daily-report mode. After FillForDay rebuilds _energyData for the previous
		/// day, the checked source's handler is called directly, because the check state did not
		/// change and no event would fire. If no source is checked, nothing is redrawn.
		/// </summary>
		private void buttonEnergyBack_Click(object sender, EventArgs e)
		{
			if (!_energyData.dailyReport)
				return;
			// AddDays crosses month and year boundaries, for example 1 January becomes 31
			// December, which FillForDay then loads from the previous year's database file.
			_energyData.selectedDay = _energyData.selectedDay.AddDays(-1);
			FillForDay();
			if (radioButtonConsumed.Checked)
				radioButtonConsumed_CheckedChanged(null, null);
			else if (radioButtonComputerMeter.Checked)
				radioButtonComputerMeter_CheckedChanged(null, null);
			else if (radioButtonDeviceMeter.Checked)
				radioButtonDeviceMeter_CheckedChanged(null, null);
		}

		/// <summary>
		/// Mirror of buttonEnergyBack_Click, one day forward.
		/// </summary>
		private void buttonEnergyNext_Click(object sender, EventArgs e)
		{
			if (!_energyData.dailyReport)
				return;
			_energyData.selectedDay = _energyData.selectedDay.AddDays(1);
			FillForDay();
			if (radioButtonConsumed.Checked)
				radioButtonConsumed_CheckedChanged(null, null);
			else if (radioButtonComputerMeter.Checked)
				radioButtonComputerMeter_CheckedChanged(null, null);
			else if (radioButtonDeviceMeter.Checked)
				radioButtonDeviceMeter_CheckedChanged(null, null);
		}

		private void FillForDay()
		{
			// The data is cleared before the dailyReport check. Leaving daily mode, or finding no
			// year file, therefore leaves the view empty instead of showing the previous day's
			// data.
			_energyData.Clear();

			if (!_energyData.dailyReport)
				return;

			int year = _energyData.selectedDay.Year;
			int month = _energyData.selectedDay.Month;
			int day = _energyData.selectedDay.Day;
			int currentInterval = _energyData.interval;

			// The #DD#, #MM# and #YYYY# placeholders are replaced with the day number, GetMonth's
			// text for the month, and the four-digit year.
			labelReportInfo1.Text = Language.getInstance().GetString("ReportInfo1").Replace("#DD#", day.ToString()).Replace("#MM#", GetMonth(month)).Replace("#YYYY#", year.ToString());

			// Data is stored per year, and the record for this device and year selects the file.
			// If there is none, the day stays empty apart from the label.
			RecordDeviceDatabaseFile rddf = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceEA.Info.rdd0.Id, year);

			if (rddf == null)
				return;

			((DatabaseDeviceEA)_deviceEA.DbDevice).SetDatabase(rddf);
			// The device database is pointed at the year's file before any table is read. read1 is
			// the day's first energy reading; if it is null, the day has no data and the loop is
			// skipped.
			RecordEnergiesEA read1 = ((TableEnergiesEA)((DatabaseDeviceEA)_deviceEA.DbDevice).tableEnergies).GetFirstRecord(year, month, day);
			RecordEnergiesEA read2 = null;
			RecordMeasurementsEA measurementSm = null;
			// measurementDm carries over from one pass to the next. After read1 = read2, it holds
			// the measurement at read1's own time, which the final counter entry uses.
			RecordMeasurementsEA measurementDm = null;

			if (read1 != null)
			{
				// The loop ends when no reading follows read1, or after the
				// first pair whose later reading falls on the next day. That pair is kept so the
				// last slot of the day, such as 23:45 to 00:00, is counted.
				while (true)
				{
					read2 = ((TableEnergiesEA)((DatabaseDeviceEA)_deviceEA.DbDevice).tableEnergies).GetRecord2(read1.Time.AddMinutes(currentInterval));
					// When no later reading lies within the interval, GetRecord2 returns read1 itself:
					// the pair ends at the next reading instead.
					if (read2 != null && read2.Time <= read1.Time)
						read2 = ((TableEnergiesEA)((DatabaseDeviceEA)_deviceEA.DbDevice).tableEnergies).GetNextRecord(read1);
					// With no further reading, the last read1 still gets its counter entry, using
					// measurementDm from the previous pass. If that measurement was missing, or no
					// pass ran, nothing is added.
					if (read2 == null)
					{
						if (measurementDm == null)
							break;
						FillCounterEnergyDataForDay(read1, measurementDm);
						break;
					}
					measurementSm = ((DatabaseDeviceEA)_deviceEA.DbDevice).tableMeasuremnets.GetRecord(read1.Time);
					measurementDm = ((DatabaseDeviceEA)_deviceEA.DbDevice).tableMeasuremnets.GetRecord(read2.Time);
					// A reading without a measurement record at either end cannot be scaled. It is
					// skipped, and no consumed or meter entry is made for that step; a skipped step
					// into the next day still ends the day.
					if (measurementSm == null || measurementDm == null)
					{
						if (read2.Time.Date > _energyData.selectedDay)
							break;
						read1 = read2;
					}
					else
					{
						// The consumed entry covers the step from read1 to read2, while the
						// counter entry is for read1 only, so the later reading gets its own at
						// the next pass. With a 15-minute interval, the steps 23:30 to 23:45 and
						// 23:45 to 00:00 each add a consumed entry, and the loop stops after
						// counter entries for 23:30 and 23:45.
						FillConsumedEnergyDataForDay(read1, read2, measurementSm, measurementDm, _energyData.selectedDay);
						FillCounterEnergyDataForDay(read1, measurementSm);
						if (read2.Time.Date > _energyData.selectedDay)
							break;
						read1 = read2;
					}
				}
				// Runs after all consumed and counter entries for the day are in place.
				FillRelativeEnergyDataForDay();
			}
		}

		/// <summary>
		/// Computes one slot's consumption by scaling each end's counters by that end's own ratios
		/// and then subtracting, so a change of ratio between the readings shows in the difference.
		/// Example: Values32 of {1000, 2} at both ends gives 100 × 2 = 200. An import-active
		/// counter going from 0 to 18000 then gives 3,600,000, which divided by the divisor and
		/// rounded is 1.00. Inductive going from 0 to 9000 gives 0.50 and a rate of 50.00.
		/// </summary>
		private void FillConsumedEnergyDataForDay(RecordEnergiesEA energiesPrev, RecordEnergiesEA energiesCurrent, RecordMeasurementsEA measurementsPrev, RecordMeasurementsEA measurementsCurrent, DateTime day)
		{
			// The voltage ratio is Values32[0] × 0.1 and the current ratio is Values32[1]
			// unchanged.
			double prevVoltageRatio = measurementsPrev.Values32[0] * 0.1;
			double prevCurrentRatio = measurementsPrev.Values32[1];
			double currentVoltageRatio = measurementsCurrent.Values32[0] * 0.1;
			double currentCurrentRatio = measurementsCurrent.Values32[1];
			// Indices 1 to 3 feed the import values and 20 to 22 the export values, the same
			// mapping FillCounterEnergyDataForDay uses.
			double importActive = energiesCurrent.Values64[1] * currentVoltageRatio * currentCurrentRatio - energiesPrev.Values64[1] * prevVoltageRatio * prevCurrentRatio;
			double importInductive = energiesCurrent.Values64[2] * currentVoltageRatio * currentCurrentRatio - energiesPrev.Values64[2] * prevVoltageRatio * prevCurrentRatio;
			double importCapacitive = energiesCurrent.Values64[3] * currentVoltageRatio * currentCurrentRatio - energiesPrev.Values64[3] * prevVoltageRatio * prevCurrentRatio;
			double exportActive = energiesCurrent.Values64[20] * currentVoltageRatio * currentCurrentRatio - energiesPrev.Values64[20] * prevVoltageRatio * prevCurrentRatio;
			double exportInductive = energiesCurrent.Values64[21] * currentVoltageRatio * currentCurrentRatio - energiesPrev.Values64[21] * prevVoltageRatio * prevCurrentRatio;
			double exportCapacitive = energiesCurrent.Values64[22] * currentVoltageRatio * currentCurrentRatio - energiesPrev.Values64[22] * prevVoltageRatio * prevCurrentRatio;
			// Each rate is the reactive value as a percentage of the active one, rounded to two
			// places from the undivided values, where the divisor cancels out. Zero active yields
			// 0 instead of an infinite or NaN rate.
			double importInductiveRate = importActive != 0.0 ? Math.Round(importInductive / importActive * 100.0, 2) : 0.0;
			double importCapacitiveRate = importActive != 0.0 ? Math.Round(importCapacitive / importActive * 100.0, 2) : 0.0;
			double exportInductiveRate = exportActive != 0.0 ? Math.Round(exportInductive / exportActive * 100.0, 2) : 0.0;
			double exportCapacitiveRate = exportActive != 0.0 ? Math.Round(exportCapacitive / exportActive * 100.0, 2) : 0.0;
			double divisor = 3600000.0;
			string key = "";
			// A slot ending on the next day is keyed with both full times, for example "23:45 -
			// 00:00". Other slots use the earlier hour and both minutes: 10:15 to 10:30 gives "10
			// H, 15 - 30:00", and 10:45 to 11:00 gives "10 H, 45 - 00:00".
			if (energiesCurrent.Time.Date > day)
				key = energiesPrev.Time.ToString("HH:mm") + " - " + energiesCurrent.Time.ToString("HH:mm");
			else
				key = energiesPrev.Time.ToString("HH") + " H, " + energiesPrev.Time.ToString("mm") + " - " + energiesCurrent.Time.ToString("mm") + ":00";
			// Dictionary.Add throws ArgumentException on a repeated key, so each slot key may
			// occur only once per day. All ten dictionaries receive the same key, which
			// radioButtonConsumed_CheckedChanged relies on for its lookups.
			_energyData.dataConsumedImportActive.Add(key, (float)Math.Round(importActive / divisor, 2));
			_energyData.dataConsumedImportInductive.Add(key, (float)Math.Round(importInductive / divisor, 2));
			_energyData.dataConsumedImportCapacitive.Add(key, (float)Math.Round(importCapacitive / divisor, 2));
			_energyData.dataConsumedImportInductiveRate.Add(key, (float)importInductiveRate);
			_energyData.dataConsumedImportCapacitiveRate.Add(key, (float)importCapacitiveRate);
			_energyData.dataConsumedExportActive.Add(key, (float)Math.Round(exportActive / divisor, 2));
			_energyData.dataConsumedExportInductive.Add(key, (float)Math.Round(exportInductive / divisor, 2));
			_energyData.dataConsumedExportCapacitive.Add(key, (float)Math.Round(exportCapacitive / divisor, 2));
			_energyData.dataConsumedExportInductiveRate.Add(key, (float)exportInductiveRate);
			_energyData.dataConsumedExportCapacitiveRate.Add(key, (float)exportCapacitiveRate);
		}

		/// <summary>
		/// Stores the absolute counter totals at one reading, scaled by the given measurement's
		/// ratios and divided by the same divisor as the consumed values. The entries are keyed by
		/// the reading's time as HH:mm, so a second reading within the same minute would make Add
		/// throw.
		/// </summary>
		private void FillCounterEnergyDataForDay(RecordEnergiesEA energies, RecordMeasurementsEA measurements)
		{
			double voltageRatio = measurements.Values32[0] * 0.1;
			double currentRatio = measurements.Values32[1];
			double divisor = 3600000.0;
			string key = "";
			double importActive = energies.Values64[1] * voltageRatio * currentRatio;
			double importInductive = energies.Values64[2] * voltageRatio * currentRatio;
			double importCapacitive = energies.Values64[3] * voltageRatio * currentRatio;
			double exportActive = energies.Values64[20] * voltageRatio * currentRatio;
			double exportInductive = energies.Values64[21] * voltageRatio * currentRatio;
			double exportCapacitive = energies.Values64[22] * voltageRatio * currentRatio;
			double importInductiveRate = importActive != 0.0 ? Math.Round(importInductive / importActive * 100.0, 2) : 0.0;
			double importCapacitiveRate = importActive != 0.0 ? Math.Round(importCapacitive / importActive * 100.0, 2) : 0.0;
			double exportInductiveRate = exportActive != 0.0 ? Math.Round(exportInductive / exportActive * 100.0, 2) : 0.0;
			double exportCapacitiveRate = exportActive != 0.0 ? Math.Round(exportCapacitive / exportActive * 100.0, 2) : 0.0;
			key = energies.Time.ToString("HH:mm");
			_energyData.dataComputerMeterImportActive.Add(key, (float)Math.Round(importActive / divisor, 2));
			_energyData.dataComputerMeterImportInductive.Add(key, (float)Math.Round(importInductive / divisor, 2));
			_energyData.dataComputerMeterImportCapacitive.Add(key, (float)Math.Round(importCapacitive / divisor, 2));
			_energyData.dataComputerMeterImportInductiveRate.Add(key, (float)importInductiveRate);
			_energyData.dataComputerMeterImportCapacitiveRate.Add(key, (float)importCapacitiveRate);
			_energyData.dataComputerMeterExportActive.Add(key, (float)Math.Round(exportActive / divisor, 2));
			_energyData.dataComputerMeterExportInductive.Add(key, (float)Math.Round(exportInductive / divisor, 2));
			_energyData.dataComputerMeterExportCapacitive.Add(key, (float)Math.Round(exportCapacitive / divisor, 2));
			_energyData.dataComputerMeterExportInductiveRate.Add(key, (float)exportInductiveRate);
			_energyData.dataComputerMeterExportCapacitiveRate.Add(key, (float)exportCapacitiveRate);
			// The device reading reuses the ratios of the computer reading's measurement. When
			// there is no device record for this time, the computer entry stays and the device set
			// simply has fewer keys, so the two sets need not line up.
			RecordEnergiesEA deviceEnergies = ((DatabaseDeviceEA)_deviceEA.DbDevice).tableEnergies2.GetRecord(energies.Time);
			if (deviceEnergies == null)
				return;
			importActive = deviceEnergies.Values64[1] * voltageRatio * currentRatio;
			importInductive = deviceEnergies.Values64[2] * voltageRatio * currentRatio;
			importCapacitive = deviceEnergies.Values64[3] * voltageRatio * currentRatio;
			exportActive = deviceEnergies.Values64[20] * voltageRatio * currentRatio;
			exportInductive = deviceEnergies.Values64[21] * voltageRatio * currentRatio;
			exportCapacitive = deviceEnergies.Values64[22] * voltageRatio * currentRatio;
			importInductiveRate = importActive != 0.0 ? Math.Round(importInductive / importActive * 100.0, 2) : 0.0;
			importCapacitiveRate = importActive != 0.0 ? Math.Round(importCapacitive / importActive * 100.0, 2) : 0.0;
			exportInductiveRate = exportActive != 0.0 ? Math.Round(exportInductive / exportActive * 100.0, 2) : 0.0;
			exportCapacitiveRate = exportActive != 0.0 ? Math.Round(exportCapacitive / exportActive * 100.0, 2) : 0.0;
			// The key comes from the device record's own time, so duplicates in the device set are
			// checked separately from those in the computer set.
			key = deviceEnergies.Time.ToString("HH:mm");
			_energyData.dataDeviceMeterImportActive.Add(key, (float)Math.Round(importActive / divisor, 2));
			_energyData.dataDeviceMeterImportInductive.Add(key, (float)Math.Round(importInductive / divisor, 2));
			_energyData.dataDeviceMeterImportCapacitive.Add(key, (float)Math.Round(importCapacitive / divisor, 2));
			_energyData.dataDeviceMeterImportInductiveRate.Add(key, (float)importInductiveRate);
			_energyData.dataDeviceMeterImportCapacitiveRate.Add(key, (float)importCapacitiveRate);
			_energyData.dataDeviceMeterExportActive.Add(key, (float)Math.Round(exportActive / divisor, 2));
			_energyData.dataDeviceMeterExportInductive.Add(key, (float)Math.Round(exportInductive / divisor, 2));
			_energyData.dataDeviceMeterExportCapacitive.Add(key, (float)Math.Round(exportCapacitive / divisor, 2));
			_energyData.dataDeviceMeterExportInductiveRate.Add(key, (float)exportInductiveRate);
			_energyData.dataDeviceMeterExportCapacitiveRate.Add(key, (float)exportCapacitiveRate);
		}
	}
}
