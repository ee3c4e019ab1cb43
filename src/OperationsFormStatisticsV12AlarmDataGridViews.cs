/*
 * Turns a device's stored alarm records into rows of the statistics form's alarm grid and, for a
 * chosen row, into a detail grid. FillAlarms reads the global and phase alarm tables for a time
 * range and pairs each record with the time of its measurement row. FillDataGridViewAlarms then
 * expands each record's AlarmType bits into one row per set bit whose filter checkbox is ticked.
 * The bit index written in a row's last cell is what the two detail methods take back as text to
 * pick a column set and the database rows to compute from. SetGlobalAlarmsCheckBoxes and
 * SetPhaseAlarmsCheckBoxes tick and enable filter boxes from the newest parameters record, so they
 * shape what the grid fill shows.
 */
using Norvavan.Tracking;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
	/// <summary>
	/// Every database read goes through the device's DbDevice cast to DatabaseDeviceV12, so a
	/// device whose database is of another type makes these casts throw InvalidCastException.
	/// </summary>
	public class OperationsFormStatisticsV12AlarmDataGridViews
	{
		/// <summary>
		/// Form whose grids, label and radio buttons the fill methods read and write.
		/// </summary>
		private FormStatisticsV12_2 _formStatistics;
		
		/// <summary>
		/// Four global filter boxes, reached through GetGlobalAlarmCheckBox for bits 3, 4, 5 and 7.
		/// </summary>
		private CheckBox[] _globalAlarms;
		
		/// <summary>
		/// Six phase filter boxes, reached through GetPhaseAlarmCheckBox for bits 0 to 4 and 6.
		/// </summary>
		private CheckBox[] _phaseAlarms;
		
		/// <summary>
		/// Global alarm records from the last FillAlarms call, each mapped to the time of the
		/// measurement row it points to; that time becomes the first cell of each grid row.
		/// </summary>
		private Dictionary<RecordGlobalAlarmsV12, DateTime> globalAlarmsList;
		
		/// <summary>
		/// Phase alarm records from the last FillAlarms call, mapped to their measurement times in
		/// the same way as the global ones.
		/// </summary>
		private Dictionary<RecordPhaseAlarmsV12, DateTime> phaseAlarmsList1;
		
		private DeviceV12 _deviceV12;

		/// <summary>
		/// Detail grid columns, created once by InitComponents and reused; each detail call clears
		/// the detail grid's columns and adds the set for the chosen alarm.
		/// </summary>
		private DataGridViewTextBoxColumn ColumnVoltagePhase1;
		
		private DataGridViewTextBoxColumn ColumnVoltagePhase2;
		
		private DataGridViewTextBoxColumn ColumnVoltagePhase3;
		
		private DataGridViewTextBoxColumn ColumnVoltageBound;
		
		private DataGridViewTextBoxColumn ColumnCurrentPhase1;
		
		private DataGridViewTextBoxColumn ColumnCurrentPhase2;
		
		private DataGridViewTextBoxColumn ColumnCurrentPhase3;
		
		private DataGridViewTextBoxColumn ColumnCurrentBound;
		
		private DataGridViewTextBoxColumn ColumnOverCompensationPhase1;
		
		private DataGridViewTextBoxColumn ColumnOverCompensationPhase2;
		
		private DataGridViewTextBoxColumn ColumnOverCompensationPhase3;
		
		private DataGridViewTextBoxColumn ColumnOverCompensationTotal;
		
		private DataGridViewTextBoxColumn ColumnOverCompensationBound;
		
		private DataGridViewTextBoxColumn ColumnUnderCompensationPhase1;
		
		private DataGridViewTextBoxColumn ColumnUnderCompensationPhase2;
		
		private DataGridViewTextBoxColumn ColumnUnderCompensationPhase3;
		
		private DataGridViewTextBoxColumn ColumnUnderCompensationTotal;
		
		private DataGridViewTextBoxColumn ColumnUnderCompensationBound;
		
		private DataGridViewTextBoxColumn ColumnTemperature;
		
		private DataGridViewTextBoxColumn ColumnTemperatureBound;

		/// <summary>
		/// phaseAlarms and globalAlarms hold the form's filter checkboxes in the order
		/// GetPhaseAlarmCheckBox and GetGlobalAlarmCheckBox index them.
		/// </summary>
		public OperationsFormStatisticsV12AlarmDataGridViews(FormStatisticsV12_2 form, DeviceV12 device, CheckBox[] phaseAlarms, CheckBox[] globalAlarms)
		{
			_formStatistics = form;
			_deviceV12 = device;
			_phaseAlarms = phaseAlarms;
			_globalAlarms = globalAlarms;
			globalAlarmsList = new Dictionary<RecordGlobalAlarmsV12, DateTime>();
			phaseAlarmsList1 = new Dictionary<RecordPhaseAlarmsV12, DateTime>();
			// Must run here, because the detail methods add these column fields to the grid and
			// would otherwise pass null columns.
			InitComponents();
		}

		/// <summary>
		/// Reloads both alarm caches for the range d to e but writes no grid, so
		/// FillDataGridViewAlarms must follow to show the result. Each cache is cleared first, so a
		/// null result from a table leaves that cache empty rather than stale. Dictionary.Add
		/// throws on a key already present, and nothing here catches it.
		/// </summary>
		public void FillAlarms(DateTime d, DateTime e)
		{
			globalAlarmsList.Clear();
			List<IRecordGlobalAlarms> records = ((DatabaseDeviceV12)this._deviceV12.DbDevice).tableGlobalAlarms.GetRecords(d, e);
			if (records != null)
			{
				using (List<IRecordGlobalAlarms>.Enumerator enumerator = records.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						RecordGlobalAlarmsV12 recordGlobalAlarmsV = (RecordGlobalAlarmsV12)enumerator.Current;
						// The timestamp comes from the measurement table through MRecordId, not
						// from the alarm record itself.
						globalAlarmsList.Add(recordGlobalAlarmsV, ((DatabaseDeviceV12)this._deviceV12.DbDevice).tableMeasuremnets.GetTime(recordGlobalAlarmsV.MRecordId));
					}
				}
			}
			this.phaseAlarmsList1.Clear();
			List<IRecordPhaseAlarms> records2 = ((DatabaseDeviceV12)this._deviceV12.DbDevice).tablePhaseAlarms.GetRecords(d, e);
			if (records2 != null)
			{
				using (List<IRecordPhaseAlarms>.Enumerator enumerator2 = records2.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						RecordPhaseAlarmsV12 record = (RecordPhaseAlarmsV12)enumerator2.Current;
						phaseAlarmsList1.Add(record, ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetTime(record.MRecordId));
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the alarm grid from the caches without touching the database. One record yields
		/// one row per set AlarmType bit that has a checkbox which is ticked; for example a global
		/// AlarmType of 0x98 (bits 3, 4 and 7) with all boxes ticked gives three rows. Rows are
		/// time, phase, alarm text and bit index.
		/// </summary>
		public void FillDataGridViewAlarms()
		{
			// Clears the detail note so text from an earlier detail view does not remain beside a
			// new list.
			this._formStatistics.labelReportInfoAlarmDetail.Text = "";
			this._formStatistics.dataGridViewAlarms.Rows.Clear();
			if (this._formStatistics.radioButtonGlobalAlarms.Checked)
			{
				using (Dictionary<RecordGlobalAlarmsV12, DateTime>.KeyCollection.Enumerator enumerator = globalAlarmsList.Keys.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						RecordGlobalAlarmsV12 recordGlobalAlarmsV = enumerator.Current;
						for (int i = 0; i <= 7; i++)
						{
							// Bits 0, 1, 2 and 6 are skipped, leaving only 3, 4, 5 and 7, which
							// have a checkbox and a label. 2 to the power i cast to short is the
							// mask, so i = 7 tests 128.
							if (i != 0 && i != 1 && i != 2 && i != 6 && (recordGlobalAlarmsV.AlarmType & (short)Math.Pow(2.0, (double)i)) != 0 && GetGlobalAlarmCheckBox(i).Checked)
							{
								_formStatistics.dataGridViewAlarms.Rows.Add(new object[]
								{
									this.globalAlarmsList[recordGlobalAlarmsV],
									0,
									GetGlobalAlarm(i),
									i
								});
							}
						}
					}
				}
			}
			
			if (_formStatistics.radioButtonPhaseAlarms.Checked)
			{
				using (Dictionary<RecordPhaseAlarmsV12, DateTime>.KeyCollection.Enumerator enumerator2 = phaseAlarmsList1.Keys.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						RecordPhaseAlarmsV12 recordPhaseAlarmsV = enumerator2.Current;
						// Tests bits 0 to 6 with 5 skipped, matching the six phase checkboxes.
						for (int j = 0; j <= 6; j++)
						{
							if (j != 5 && (recordPhaseAlarmsV.AlarmType & (short)Math.Pow(2.0, (double)j)) != 0 && GetPhaseAlarmCheckBox(j).Checked)
							{
								// The record's PhaseOrder fills the second cell, where global rows
								// carry 0.
								this._formStatistics.dataGridViewAlarms.Rows.Add(new object[]
								{
									this.phaseAlarmsList1[recordPhaseAlarmsV],
									recordPhaseAlarmsV.PhaseOrder,
									GetPhaseAlarm(j),
									j
								});
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps a global bit to its filter box: 3, 4, 5 and 7 give boxes 0 to 3. Any other index
		/// falls back to box 0, so callers pass only those four bits.
		/// </summary>
		private CheckBox GetGlobalAlarmCheckBox(int d)
		{
			switch (d)
			{
			case 3:
				return this._globalAlarms[0];
			case 4:
				return this._globalAlarms[1];
			case 5:
				return this._globalAlarms[2];
			case 7:
				return this._globalAlarms[3];
			}
			return this._globalAlarms[0];
		}

		/// <summary>
		/// Maps bits 0 to 4 to boxes 0 to 4 and bit 6 to box 5; any other index falls back to box
		/// 0. The array needs at least six boxes or index 5 throws.
		/// </summary>
		private CheckBox GetPhaseAlarmCheckBox(int d)
		{
			switch (d)
			{
			case 0:
				return this._phaseAlarms[0];
			case 1:
				return this._phaseAlarms[1];
			case 2:
				return this._phaseAlarms[2];
			case 3:
				return this._phaseAlarms[3];
			case 4:
				return this._phaseAlarms[4];
			case 6:
				return this._phaseAlarms[5];
			}
			return this._phaseAlarms[0];
		}

		/// <summary>
		/// Detail view for a phase alarm row: d is the row time as text and i the bit index as
		/// text, where "0" to "4" each add columns and any other value adds none. Columns change
		/// only while the phase radio button is checked; otherwise only the note is cleared. Any
		/// exception, such as DateTime.Parse rejecting d, is logged and leaves the grid as far as
		/// it got.
		/// </summary>
		public void FillDataGridViewPhaseAlarmDetails(string d, string e, string i)
		{
			try
			{
				this._formStatistics.labelReportInfoAlarmDetail.Text = "";
				if (this._formStatistics.radioButtonPhaseAlarms.Checked)
				{
					// Clearing first is required, because the column objects are reused and a
					// column already in a grid cannot be added again.
					this._formStatistics.dataGridViewAlarmDetails.Columns.Clear();
					if (i == "0" || i == "1")
					{
						_formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
						{
							ColumnVoltagePhase1,
							ColumnVoltagePhase2,
							ColumnVoltagePhase3,
							ColumnVoltageBound
						});
						// Both the measurement row and the parameters row are looked up by the
						// alarm time; if either is missing the grid keeps its headers and gets no
						// row.
						RecordMeasurementsV12 record = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(DateTime.Parse(d));
						RecordParametersV12 record2 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableParameters.GetRecord(DateTime.Parse(d));
						if (record == null || record2 == null)
						{
							return;
						}
						// Stored voltages are scaled by 0.1 before the V suffix, so they are held
						// in tenths of a volt. Bit 0 takes its bound from parameter 10 and bit 1
						// from parameter 11.
						_formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
						{
							record.Values32[2] * 0.1 + "V",
							record.Values32[3] * 0.1 + "V",
							record.Values32[4] * 0.1 + "V",
							((i == "0") ? ((double)record2.Values32[10] * 0.1 + "V") : ((double)record2.Values32[11] * 0.1 + "V"))
						});
					}
					else if (i == "2")
					{
						_formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
						{
							this.ColumnCurrentPhase1,
							this.ColumnCurrentPhase2,
							this.ColumnCurrentPhase3,
							this.ColumnCurrentBound
						});
						RecordMeasurementsV12 record3 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(DateTime.Parse(d));
						if (record3 == null)
						{
							return;
						}
						// Each phase cell shows the value times Values32[0] scaled by 0.001, then
						// the value alone scaled by 0.001: Values32[5] = 2500 and Values32[0] = 40
						// give "100A * 2.5CT = ". The bound cell uses a fixed 8 in both places,
						// giving "320A * 8CT = " when Values32[0] = 40.
						_formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
						{
							(double)record3.Values32[5] * (double)record3.Values32[0] * 0.001 + "A * " + (double)record3.Values32[5] * 0.001 + "CT = ",
							(double)record3.Values32[6] * (double)record3.Values32[0] * 0.001 + "A * " + (double)record3.Values32[6] * 0.001 + "CT = ",
							(double)record3.Values32[7] * (double)record3.Values32[0] * 0.001 + "A * " + (double)record3.Values32[7] * 0.001 + "CT = ",
							8 * record3.Values32[0] + "A * " + 8 + "CT = "
						});
					}
					else if (i == "3")
					{
						_formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
						{
							this.ColumnOverCompensationPhase1,
							this.ColumnOverCompensationPhase2,
							this.ColumnOverCompensationPhase3,
							this.ColumnOverCompensationTotal,
							this.ColumnOverCompensationBound
						});
						// Shows a localized note above the percentages.
						this._formStatistics.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("120974");
						DateTime now = DateTime.Now;
						// TryParse overwrites the DateTime.Now start value; when d fails to parse
						// it yields DateTime.MinValue, AddDays(-7) then throws, and the catch logs
						// it.
						DateTime.TryParse(d, out now);
						DateTime t = now.AddDays(-7.0);
						// The energy row at the alarm time and one from seven days earlier bracket
						// a week. Each percentage is the rise of one counter over the rise of
						// another across that week.
						RecordEnergiesV12 recordLast = ((TableEnergiesV12)((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies).GetRecord(now);
						RecordEnergiesV12 record5 = ((TableEnergiesV12)((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies).GetRecord2(t);
						RecordParametersV12 record6 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableParameters.GetRecord(now);
						if (recordLast == null || record5 == null || record6 == null || now.CompareTo(t) == 0)
						{
							return;
						}
						// Per phase, counters 10, 11 and 12 are divided by counters 4, 5 and 6,
						// and the total is counter 3 over counter 1. A rise of 300 over a rise of
						// 6000 shows "+ 5.00". Float division does not throw, so a divisor counter
						// that did not move shows Infinity or NaN.
						float num2 = (float)(recordLast.Values64[10] - record5.Values64[10]) / (float)(recordLast.Values64[4] - record5.Values64[4]) * 100f;
						float num3 = (float)(recordLast.Values64[11] - record5.Values64[11]) / (float)(recordLast.Values64[5] - record5.Values64[5]) * 100f;
						float num4 = (float)(recordLast.Values64[12] - record5.Values64[12]) / (float)(recordLast.Values64[6] - record5.Values64[6]) * 100f;
						float num5 = (float)(recordLast.Values64[3] - record5.Values64[3]) / (float)(recordLast.Values64[1] - record5.Values64[1]) * 100f;
						// The bound is parameter 2 less (75 minus parameter 0); values 10 and 70
						// give 10 - 5 = 5.
						float num6 = (float)record6.Values32[2] - (75f - (float)record6.Values32[0]);
						_formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
						{
							"+ " + num2.ToString("0.00"),
							"+ " + num3.ToString("0.00"),
							"+ " + num4.ToString("0.00"),
							"+ " + num5.ToString("0.00"),
							"+ " + num6.ToString("0.00")
						});
					}
					else if (i == "4")
					{
						// Uses the same week window as bit 3, but counters 7, 8, 9 and 2 are the
						// numerators.
						_formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
						{
							this.ColumnUnderCompensationPhase1,
							this.ColumnUnderCompensationPhase2,
							this.ColumnUnderCompensationPhase3,
							this.ColumnUnderCompensationTotal,
							this.ColumnUnderCompensationBound
						});
						_formStatistics.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("120974");
						DateTime now2 = DateTime.Now;
						DateTime.TryParse(d, out now2);
						DateTime t2 = now2.AddDays(-7.0);
						RecordEnergiesV12 recordLast2 = ((TableEnergiesV12)((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies).GetRecord(now2);
						RecordEnergiesV12 record7 = ((TableEnergiesV12)((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies).GetRecord2(t2);
						RecordParametersV12 record8 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableParameters.GetRecord(now2);
						if (recordLast2 == null || record7 == null || record8 == null || now2.CompareTo(t2) == 0)
						{
							return;
						}
						float num7 = (float)(recordLast2.Values64[7] - record7.Values64[7]) / (float)(recordLast2.Values64[4] - record7.Values64[4]) * 100f;
						float num8 = (float)(recordLast2.Values64[8] - record7.Values64[8]) / (float)(recordLast2.Values64[5] - record7.Values64[5]) * 100f;
						float num9 = (float)(recordLast2.Values64[9] - record7.Values64[9]) / (float)(recordLast2.Values64[6] - record7.Values64[6]) * 100f;
						float num10 = (float)(recordLast2.Values64[2] - record7.Values64[2]) / (float)(recordLast2.Values64[1] - record7.Values64[1]) * 100f;
						// This bound adds instead: parameter 1 plus (75 minus parameter 0), so 10
						// and 70 give 15.
						float num11 = (float)record8.Values32[1] + (75f - (float)record8.Values32[0]);
						_formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
						{
							"+ " + num7.ToString("0.00"),
							"+ " + num8.ToString("0.00"),
							"+ " + num9.ToString("0.00"),
							"+ " + num10.ToString("0.00"),
							"+ " + num11.ToString("0.00")
						});
					}
				}
			}
			catch (Exception ex)
			{
				// Only the message is logged; the grid keeps whatever columns and rows were added
				// before the failure.
				Logger.getInstance().Error(-1, "OperationsFormStatisticsV12AlarmDataGridView:FillDataGridViewPhaseAlarmDetails", "Exception", ex.Message);
			}
		}

		/// <summary>
		/// Detail view for a global alarm row: d is the time text and e the bit index text. "3" and
		/// "4" show the same week-based figures as the phase method, "7" shows temperature, and any
		/// other value leaves an empty grid. Unlike the phase method it checks no radio button and
		/// always clears the columns.
		/// </summary>
		public void FillDataGridViewGlobalAlarmDetails(string d, string e)
		{
			try
			{
				this._formStatistics.dataGridViewAlarmDetails.Columns.Clear();
				this._formStatistics.labelReportInfoAlarmDetail.Text = "";
				if (e == "3")
				{
					_formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
					{
						ColumnOverCompensationPhase1,
						ColumnOverCompensationPhase2,
						ColumnOverCompensationPhase3,
						ColumnOverCompensationTotal,
						ColumnOverCompensationBound
					});
					_formStatistics.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("120974");
					DateTime now = DateTime.Now;
					// As in the phase method, a d that fails to parse becomes DateTime.MinValue,
					// and the seven-day step then throws into the catch.
					DateTime.TryParse(d, out now);
					DateTime t = now.AddDays(-7.0);
					RecordEnergiesV12 recordLast = ((TableEnergiesV12)((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies).GetRecord(now);
					RecordEnergiesV12 record = ((TableEnergiesV12)((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies).GetRecord2(t);
					RecordParametersV12 record2 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableParameters.GetRecord(now);
					if (recordLast == null || record == null || record2 == null || now.CompareTo(t) == 0)
					{
						return;
					}
					// These are the same formulas as bit 3 of FillDataGridViewPhaseAlarmDetails;
					// change both together so the two views stay in step.
					float num = (float)(recordLast.Values64[10] - record.Values64[10]) / (float)(recordLast.Values64[4] - record.Values64[4]) * 100f;
					float num2 = (float)(recordLast.Values64[11] - record.Values64[11]) / (float)(recordLast.Values64[5] - record.Values64[5]) * 100f;
					float num3 = (float)(recordLast.Values64[12] - record.Values64[12]) / (float)(recordLast.Values64[6] - record.Values64[6]) * 100f;
					float num4 = (float)(recordLast.Values64[3] - record.Values64[3]) / (float)(recordLast.Values64[1] - record.Values64[1]) * 100f;
					float num5 = (float)record2.Values32[2] - (75f - (float)record2.Values32[0]);
					_formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
					{
						"+ " + num.ToString("0.00"),
						"+ " + num2.ToString("0.00"),
						"+ " + num3.ToString("0.00"),
						"+ " + num4.ToString("0.00"),
						"+ " + num5.ToString("0.00")
					});
				}
				else if (e == "4")
				{
					_formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
					{
						ColumnUnderCompensationPhase1,
						ColumnUnderCompensationPhase2,
						ColumnUnderCompensationPhase3,
						ColumnUnderCompensationTotal,
						ColumnUnderCompensationBound
					});
					_formStatistics.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("120974");
					DateTime now2 = DateTime.Now;
					DateTime.TryParse(d, out now2);
					DateTime t2 = now2.AddDays(-7.0);
					RecordEnergiesV12 recordLast2 = ((TableEnergiesV12)((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies).GetRecord(now2);
					RecordEnergiesV12 record3 = ((TableEnergiesV12)((DatabaseDeviceV12)_deviceV12.DbDevice).tableEnergies).GetRecord2(t2);
					RecordParametersV12 record4 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableParameters.GetRecord(now2);
					if (recordLast2 == null || record3 == null || record4 == null || now2.CompareTo(t2) == 0)
					{
						return;
					}
					// These are the same formulas as bit 4 of FillDataGridViewPhaseAlarmDetails
					// and need the same joint edits.
					float num6 = (float)(recordLast2.Values64[7] - record3.Values64[7]) / (float)(recordLast2.Values64[4] - record3.Values64[4]) * 100f;
					float num7 = (float)(recordLast2.Values64[8] - record3.Values64[8]) / (float)(recordLast2.Values64[5] - record3.Values64[5]) * 100f;
					float num8 = (float)(recordLast2.Values64[9] - record3.Values64[9]) / (float)(recordLast2.Values64[6] - record3.Values64[6]) * 100f;
					float num9 = (float)(recordLast2.Values64[2] - record3.Values64[2]) / (float)(recordLast2.Values64[1] - record3.Values64[1]) * 100f;
					float num10 = (float)record4.Values32[1] + (75f - (float)record4.Values32[0]);
					_formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
					{
						"+ " + num6.ToString("0.00"),
						"+ " + num7.ToString("0.00"),
						"+ " + num8.ToString("0.00"),
						"+ " + num9.ToString("0.00"),
						"+ " + num10.ToString("0.00")
					});
				}
				else if (e == "7")
				{
					_formStatistics.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
					{
						this.ColumnTemperature,
						this.ColumnTemperatureBound
					});
					// The measured temperature comes from measurement value 16 and its limit from
					// parameter 12, both shown unscaled in °C; a missing row leaves only the
					// headers.
					RecordMeasurementsV12 record5 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableMeasuremnets.GetRecord(DateTime.Parse(d));
					RecordParametersV12 record6 = ((DatabaseDeviceV12)_deviceV12.DbDevice).tableParameters.GetRecord(DateTime.Parse(d));
					if (record5 == null || record6 == null)
					{
						return;
					}
					_formStatistics.dataGridViewAlarmDetails.Rows.Add(new object[]
					{
						record5.Values32[16] + "°C",
						record6.Values32[12] + "°C"
					});
				}
			}
			catch (Exception ex)
			{
				Logger.getInstance().Error(-1, "OperationsFormStatisticsV12AlarmDataGridView:FillDataGridViewGlobalAlarmDetails", "Exception", ex.Message);
			}
		}

		/// <summary>
		/// Returns the localized label for a global alarm bit. Bits 3, 4, 5 and 7 have their own
		/// text, and every other index gets one shared fallback text.
		/// </summary>
		public string GetGlobalAlarm(int d)
		{
			switch (d)
			{
			case 3:
				return Language.getInstance().GetString("24928");
			case 4:
				return Language.getInstance().GetString("24980");
			case 5:
				return Language.getInstance().GetString("25034");
			case 7:
				return Language.getInstance().GetString("25066");
			default:
				return Language.getInstance().GetString("25098");
			}
		}

		/// <summary>
		/// Returns the localized label for phase bits 0 to 4 and 6, using the same fallback text as
		/// GetGlobalAlarm for any other index.
		/// </summary>
		public string GetPhaseAlarm(int d)
		{
			switch (d)
			{
			case 0:
				return Language.getInstance().GetString("45454");
			case 1:
				return Language.getInstance().GetString("45486");
			case 2:
				return Language.getInstance().GetString("45520");
			case 3:
				return Language.getInstance().GetString("24658");
			case 4:
				return Language.getInstance().GetString("24700");
			case 6:
				return Language.getInstance().GetString("24744");
			default:
				return Language.getInstance().GetString("25098");
			}
		}

		/// <summary>
		/// Builds all twenty detail columns once. Headers join a fixed prefix with localized text.
		/// Voltage, current, bound and temperature columns are 120 wide, while compensation phase
		/// and total columns are 100 wide.
		/// </summary>
		private void InitComponents()
		{
			this.ColumnVoltagePhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnVoltagePhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnVoltagePhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnVoltageBound = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnCurrentPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnCurrentPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnCurrentPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnCurrentBound = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnOverCompensationPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnOverCompensationPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnOverCompensationPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnOverCompensationTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnOverCompensationBound = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnUnderCompensationPhase1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnUnderCompensationPhase2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnUnderCompensationPhase3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnUnderCompensationTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnUnderCompensationBound = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnTemperature = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnTemperatureBound = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnVoltagePhase1.HeaderText = "ColumnVoltagePhase1." + Language.getInstance().GetString("25454");
			this.ColumnVoltagePhase1.Name = "ColumnVoltagePhase1";
			this.ColumnVoltagePhase1.Width = 120;
			this.ColumnVoltagePhase2.HeaderText = "ColumnVoltagePhase2." + Language.getInstance().GetString("25454");
			this.ColumnVoltagePhase2.Name = "ColumnVoltagePhase2";
			this.ColumnVoltagePhase2.Width = 120;
			this.ColumnVoltagePhase3.HeaderText = "ColumnVoltagePhase3." + Language.getInstance().GetString("25454");
			this.ColumnVoltagePhase3.Name = "ColumnVoltagePhase3";
			this.ColumnVoltagePhase3.Width = 120;
			this.ColumnVoltageBound.HeaderText = "ColumnVoltageBound";
			this.ColumnVoltageBound.Name = "ColumnVoltageBound";
			this.ColumnVoltageBound.Width = 120;
			this.ColumnCurrentPhase1.HeaderText = "ColumnVoltagePhase1." + Language.getInstance().GetString("25478");
			this.ColumnCurrentPhase1.Name = "ColumnCurrentPhase1";
			this.ColumnCurrentPhase1.Width = 120;
			this.ColumnCurrentPhase2.HeaderText = "ColumnVoltagePhase2." + Language.getInstance().GetString("25478");
			this.ColumnCurrentPhase2.Name = "ColumnCurrentPhase2";
			this.ColumnCurrentPhase2.Width = 120;
			this.ColumnCurrentPhase3.HeaderText = "ColumnVoltagePhase3." + Language.getInstance().GetString("25478");
			this.ColumnCurrentPhase3.Name = "ColumnCurrentPhase3";
			this.ColumnCurrentPhase3.Width = 120;
			this.ColumnCurrentBound.HeaderText = "ColumnVoltageBound";
			this.ColumnCurrentBound.Name = "ColumnCurrentBound";
			this.ColumnCurrentBound.Width = 120;
			this.ColumnOverCompensationPhase1.HeaderText = "ColumnOverCompensationPhase1." + Language.getInstance().GetString("44606");
			this.ColumnOverCompensationPhase1.Name = "ColumnOverCompensationPhase1";
			this.ColumnOverCompensationPhase1.Width = 100;
			this.ColumnOverCompensationPhase2.HeaderText = "ColumnOverCompensationPhase2." + Language.getInstance().GetString("44606");
			this.ColumnOverCompensationPhase2.Name = "ColumnOverCompensationPhase2";
			this.ColumnOverCompensationPhase2.Width = 100;
			this.ColumnOverCompensationPhase3.HeaderText = "ColumnOverCompensationPhase3." + Language.getInstance().GetString("44606");
			this.ColumnOverCompensationPhase3.Name = "ColumnOverCompensationPhase3";
			this.ColumnOverCompensationPhase3.Width = 100;
			this.ColumnOverCompensationTotal.HeaderText = Language.getInstance().GetString("121724") + "Total." + Language.getInstance().GetString("44606");
			this.ColumnOverCompensationTotal.Name = "ColumnOverCompensationTotal";
			this.ColumnOverCompensationTotal.Width = 100;
			this.ColumnOverCompensationBound.HeaderText = Language.getInstance().GetString("121810") + "Total." + Language.getInstance().GetString("44606");
			this.ColumnOverCompensationBound.Name = "ColumnOverCompensationBound";
			this.ColumnOverCompensationBound.Width = 120;
			this.ColumnUnderCompensationPhase1.HeaderText = "ColumnOverCompensationPhase1." + Language.getInstance().GetString("44590");
			this.ColumnUnderCompensationPhase1.Name = "ColumnUnderCompensationPhase1";
			this.ColumnUnderCompensationPhase1.Width = 100;
			this.ColumnUnderCompensationPhase2.HeaderText = "ColumnOverCompensationPhase2." + Language.getInstance().GetString("44590");
			this.ColumnUnderCompensationPhase2.Name = "ColumnUnderCompensationPhase2";
			this.ColumnUnderCompensationPhase2.Width = 100;
			this.ColumnUnderCompensationPhase3.HeaderText = "ColumnOverCompensationPhase3." + Language.getInstance().GetString("44590");
			this.ColumnUnderCompensationPhase3.Name = "ColumnUnderCompensationPhase3";
			this.ColumnUnderCompensationPhase3.Width = 100;
			this.ColumnUnderCompensationTotal.HeaderText = Language.getInstance().GetString("121724") + "Total." + Language.getInstance().GetString("44590");
			this.ColumnUnderCompensationTotal.Name = "ColumnUnderCompensationTotal";
			this.ColumnUnderCompensationTotal.Width = 100;
			this.ColumnUnderCompensationBound.HeaderText = Language.getInstance().GetString("121810") + "Total." + Language.getInstance().GetString("44590");
			this.ColumnUnderCompensationBound.Name = "ColumnUnderCompensationBound";
			this.ColumnUnderCompensationBound.Width = 120;
			this.ColumnTemperature.HeaderText = Language.getInstance().GetString("122194");
			this.ColumnTemperature.Name = "ColumnTemperature";
			this.ColumnTemperature.Width = 120;
			this.ColumnTemperatureBound.HeaderText = "ColumnVoltageBound";
			this.ColumnTemperatureBound.Name = "ColumnTemperatureBound";
			this.ColumnTemperatureBound.Width = 120;
		}

		/// <summary>
		/// Sets the global filter boxes from the bit flags in Values32[8] of the newest parameters
		/// record. A set bit ticks and enables its box, and a clear bit unticks and disables it, so
		/// FillDataGridViewAlarms then hides that kind. With no parameters record the boxes stay as
		/// they are.
		/// </summary>
		public void SetGlobalAlarmsCheckBoxes()
		{
			RecordParametersV12 recordLast = ((DatabaseDeviceV12)this._deviceV12.DbDevice).tableParameters.GetLastRecord();
			if (recordLast == null)
			{
				return;
			}
			for (int i = 0; i <= 7; i++)
			{
				if (i != 0 && i != 1 && i != 2 && i != 6)
				{
					// For example, Values32[8] = 0x18 enables bits 3 and 4 and disables bits 5 and
					// 7.
					if ((recordLast.Values32[8] & (short)Math.Pow(2.0, (double)i)) != 0)
					{
						GetGlobalAlarmCheckBox(i).Checked = true;
						GetGlobalAlarmCheckBox(i).Enabled = true;
					}
					else
					{
						GetGlobalAlarmCheckBox(i).Checked = false;
						GetGlobalAlarmCheckBox(i).Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Sets the phase boxes from the same Values32[8] mask, testing bits 0 to 4 and 6, so one
		/// mask drives both sets of boxes.
		/// </summary>
		public void SetPhaseAlarmsCheckBoxes()
		{
			RecordParametersV12 recordLast = ((DatabaseDeviceV12)this._deviceV12.DbDevice).tableParameters.GetLastRecord();
			if (recordLast == null)
			{
				return;
			}
			for (int i = 0; i <= 7; i++)
			{
				// Bits 5 and 7 have no phase box; without this skip GetPhaseAlarmCheckBox would
				// return box 0 and overwrite its state.
				if (i == 5 || i == 7)
				{
					continue;
				}
				if ((recordLast.Values32[8] & (short)Math.Pow(2.0, (double)i)) != 0)
				{
					GetPhaseAlarmCheckBox(i).Checked = true;
					GetPhaseAlarmCheckBox(i).Enabled = true;
				}
				else
				{
					GetPhaseAlarmCheckBox(i).Checked = false;
					GetPhaseAlarmCheckBox(i).Enabled = false;
				}
			}
		}
	}
}
