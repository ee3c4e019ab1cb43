/*
 * Loads global and phase alarm records for a time range and shows them and their measurement
 * details in an alarm viewer's two grids. FillAlarms fills two dictionaries that pair each alarm
 * record with its measurement time. FillDataGridViewAlarms reads those dictionaries and shows one
 * row for each set alarm bit whose check box is ticked, so it shows nothing new until FillAlarms
 * has run. The two detail methods rebuild the details grid from text arguments, using the alarm
 * limits in force at that time. They reuse one set of column objects that the constructor builds
 * once. The SetXxxCheckBoxes methods match the filter boxes to the latest alarm definition.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
	/// <summary>
	/// Keeps state between calls: the alarm caches from the last FillAlarms call and the reusable
	/// detail columns.
	/// </summary>
	public class OperationsFormStatisticsEAAlarmDataGridViews
	{
		private FormAlarmViewerEA _formAlarmViewer;
		private CheckBox[] _globalAlarms;
		private CheckBox[] _phaseAlarms;
		/// <summary>
		/// Maps each global alarm record to the time of the measurement record its MRecordId points
		/// to. It is rebuilt on every FillAlarms call.
		/// </summary>
		private Dictionary<RecordGlobalAlarmsEA, DateTime> globalAlarmsList;
		/// <summary>
		/// Phase alarm counterpart of globalAlarmsList, filled and read the same way.
		/// </summary>
		private Dictionary<RecordPhaseAlarmsEA, DateTime> phaseAlarmsList1;
		private DatabaseDeviceEA _dbDevice;
		/// <summary>
		/// These column objects are created once in InitComponents and then moved in and out of the
		/// details grid. Each detail method clears the grid's columns before adding a set, because
		/// a column that still belongs to a DataGridView cannot be added again.
		/// </summary>
		private DataGridViewTextBoxColumn ColumnVoltagePhase1;
		private DataGridViewTextBoxColumn ColumnVoltagePhase2;
		private DataGridViewTextBoxColumn ColumnVoltagePhase3;
		private DataGridViewTextBoxColumn ColumnVoltageBound;
		private DataGridViewTextBoxColumn ColumnCurrentPhase1;
		private DataGridViewTextBoxColumn ColumnCurrentPhase2;
		private DataGridViewTextBoxColumn ColumnCurrentPhase3;
		private DataGridViewTextBoxColumn ColumnCurrentBound;
		private DataGridViewTextBoxColumn ColumnHarmonicPhaseOrder;
		private DataGridViewTextBoxColumn ColumnHarmonicOrder;
		private DataGridViewTextBoxColumn ColumnHarmonicValue;
		private DataGridViewTextBoxColumn ColumnHarmonicAlarmBoundary;
		private DataGridViewTextBoxColumn ColumnCompensationPhaseOrder;
		private DataGridViewTextBoxColumn ColumnCompensationActivePower;
		private DataGridViewTextBoxColumn ColumnCompensationReactivePower;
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

		/// <summary>
		/// Works on the grids and radio buttons of the given alarm viewer and on the device's
		/// database. Check box i of each array stands for bit i of the phase/global alarm mask.
		/// </summary>
		public OperationsFormStatisticsEAAlarmDataGridViews(FormAlarmViewerEA formAlarmViewer, DatabaseDeviceEA dbDevice, CheckBox[] phaseAlarms, CheckBox[] globalAlarms)
		{
			_formAlarmViewer = formAlarmViewer;
			_dbDevice = dbDevice;
			_phaseAlarms = phaseAlarms;
			_globalAlarms = globalAlarms;
			globalAlarmsList = new Dictionary<RecordGlobalAlarmsEA, DateTime>();
			phaseAlarmsList1 = new Dictionary<RecordPhaseAlarmsEA, DateTime>();
			InitComponents();
		}

		/// <summary>
		/// d and e are passed unchanged to both tables' GetRecords as the range bounds. There is no
		/// try block, so errors from the tables or from the casts go to the caller. A record of
		/// another IRecordGlobalAlarms/IRecordPhaseAlarms type throws InvalidCastException in the
		/// foreach. Dictionary.Add throws ArgumentException for a record equal to one already
		/// added.
		/// </summary>
		public void FillAlarms(DateTime d, DateTime e)
		{
			// Clearing first makes each call replace the previous range rather than add to it.
			globalAlarmsList.Clear();
			List<IRecordGlobalAlarms> globalAlarmRecords = _dbDevice.tableGlobalAlarms.GetRecords(d, e);
			foreach (RecordGlobalAlarmsEA current in globalAlarmRecords)
			{
				// The value stored is the time of the linked measurement record, not a time taken
				// from the alarm record itself. This is the time shown in the first grid column.
				globalAlarmsList.Add(current, _dbDevice.tableMeasuremnets.GetTime(current.MRecordId));
			}
			phaseAlarmsList1.Clear();
			List<IRecordPhaseAlarms> phaseAlarmRecords = _dbDevice.tablePhaseAlarms.GetRecords(d, e);
			foreach (RecordPhaseAlarmsEA current2 in phaseAlarmRecords)
			{
				phaseAlarmsList1.Add(current2, _dbDevice.tableMeasuremnets.GetTime(current2.MRecordId));
			}
		}

		/// <summary>
		/// Rebuilds the alarm list from the cached dictionaries only; it makes no database calls.
		/// The detail label is cleared here so a previous alarm's note does not stay under a new
		/// list.
		/// </summary>
		public void FillDataGridViewAlarms()
		{
			_formAlarmViewer.labelReportInfoAlarmDetail.Text = "";
			_formAlarmViewer.dataGridViewAlarms.Rows.Clear();
			// The global and phase blocks are separate ifs, not if/else, so each appends its rows
			// to the same cleared grid whenever its radio button is checked.
			if (_formAlarmViewer.radioButtonGlobalAlarms.Checked)
			{
				foreach (RecordGlobalAlarmsEA current in globalAlarmsList.Keys)
				{
					for (int i = 0; i < _globalAlarms.Length; i++)
					{
						// Bit i is tested with the mask 2^i. For example, with AlarmType 10
						// (binary 1010) and i = 3, the mask is 8 and 10 & 8 = 8, so a row is added
						// if box 3 is ticked. For i = 0 the mask is 1 and 10 & 1 = 0, so no row is
						// added. One record can give several rows, one for each set and ticked
						// bit.
						if ((current.AlarmType & (short)Math.Pow(2.0, (double)i)) != 0 && _globalAlarms[i].Checked)
						{
							// Row cells are the measurement time, the phase (always 0 for global
							// alarms), the alarm text and the bit index i. The bit index is kept
							// in the last cell.
							_formAlarmViewer.dataGridViewAlarms.Rows.Add(new object[]
							{
								globalAlarmsList[current],
								0,
								GetGlobalAlarm(i),
								i
							});
						}
					}
				}
			}
			if (_formAlarmViewer.radioButtonPhaseAlarms.Checked)
			{
				foreach (RecordPhaseAlarmsEA current2 in phaseAlarmsList1.Keys)
				{
					for (int j = 0; j < _phaseAlarms.Length; j++)
					{
						if ((current2.AlarmType & (short)Math.Pow(2.0, (double)j)) != 0 && _phaseAlarms[j].Checked)
						{
							_formAlarmViewer.dataGridViewAlarms.Rows.Add(new object[]
							{
								phaseAlarmsList1[current2],
								current2.PhaseOrder,
								GetPhaseAlarm(j),
								j
							});
						}
					}
				}
			}
		}

		/// <summary>
		/// d is parsed as the alarm time. i is the alarm's bit index as text, and it picks the
		/// column set and the data source. e is parsed as a phase number only in the harmonic
		/// branch. Any exception, including a parse failure, is caught and logged at the end.
		/// </summary>
		public void FillDataGridViewPhaseAlarmDetails(string d, string e, string i)
		{
			try
			{
				_formAlarmViewer.labelReportInfoAlarmDetail.Text = "";
				if (_formAlarmViewer.radioButtonPhaseAlarms.Checked)
				{
					// Columns are cleared only when phase alarms are selected. With global alarms
					// selected the method changes nothing but the label.
					_formAlarmViewer.dataGridViewAlarmDetails.Columns.Clear();
					DateTime dateTime = DateTime.Parse(d);
					// The alarm definition in effect at the alarm time gives the limits shown in
					// the bound columns. With no definition, only the cleared column set and the
					// empty label remain.
					RecordAlarmDefinitionEA record = _dbDevice.tableAlarmDefinition.GetRecord(dateTime);
					if (record != null)
					{
						// "0" and "1" share the voltage columns and differ only in which limit
						// fills the bound cell: SetOverVoltage for "0", SetUnderVoltage for "1".
						if (i == "0" || i == "1")
						{
							_formAlarmViewer.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
							{
								ColumnVoltagePhase1,
								ColumnVoltagePhase2,
								ColumnVoltagePhase3,
								ColumnVoltageBound
							});
							RecordMeasurementsEA record2 = _dbDevice.tableMeasuremnets.GetRecord(dateTime);
							if (record2 != null)
							{
								// Worked example: with Values32[0] = 10 the factor is 1.0, and
								// Values32[3] = 2300 gives 2300 × 1.0 × 0.1 = 230, shown as "230
								// Vp". Indices 3 to 5 fill the L1 to L3 cells.
								double num = (double)record2.Values32[0] * 0.1;
								_formAlarmViewer.dataGridViewAlarmDetails.Rows.Add(new object[]
								{
									Math.Round((double)record2.Values32[3] * num * 0.1, 2) + " Vp",
									Math.Round((double)record2.Values32[4] * num * 0.1, 2) + " Vp",
									Math.Round((double)record2.Values32[5] * num * 0.1, 2) + " Vp",
									(i == "0") ? (record.SetOverVoltage + " Vp") : (record.SetUnderVoltage + " Vp")
								});
							}
						}
						else if (i == "2")
						{
							_formAlarmViewer.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
							{
								ColumnCurrentPhase1,
								ColumnCurrentPhase2,
								ColumnCurrentPhase3,
								ColumnCurrentBound
							});
							RecordMeasurementsEA record3 = _dbDevice.tableMeasuremnets.GetRecord(dateTime);
							if (record3 != null)
							{
								// Current uses Values32[1] unscaled as the factor, then × 0.001.
								// For example, Values32[1] = 5 and Values32[6] = 1200 give 1200 ×
								// 5 × 0.001 = 6, shown as "6 Ap". Indices 6 to 8 fill the L1 to L3
								// cells.
								double num2 = (double)record3.Values32[1];
								_formAlarmViewer.dataGridViewAlarmDetails.Rows.Add(new object[]
								{
									Math.Round((double)record3.Values32[6] * num2 * 0.001, 2) + " Ap",
									Math.Round((double)record3.Values32[7] * num2 * 0.001, 2) + " Ap",
									Math.Round((double)record3.Values32[8] * num2 * 0.001, 2) + " Ap",
									record.SetOverCurrent + " Ap"
								});
							}
						}
						else if (i == "3")
						{
							_formAlarmViewer.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
							{
								ColumnOverCompensationPhase1,
								ColumnOverCompensationPhase2,
								ColumnOverCompensationPhase3,
								ColumnOverCompensationTotal,
								ColumnOverCompensationBound
							});
							_formAlarmViewer.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("Fasad perc. Teljesítmény Alapján");
							// Percentages come from the change between the energy record at the
							// alarm time and the one GetRecord2 returns for seven days earlier. A
							// row is added only if both records exist.
							RecordEnergiesEA record4 = ((TableEnergiesEA)_dbDevice.tableEnergies).GetRecord(dateTime);
							RecordEnergiesEA record5 = ((TableEnergiesEA)_dbDevice.tableEnergies).GetRecord2(dateTime.AddDays(-7.0));
							if (record4 != null && record5 != null)
							{
								// Each cell is (change in index 11 to 13, or 3) divided by (change
								// in index 5 to 7, or 1), times 100. For example, changes of 50
								// and 1000 give 5.0, shown as " 5.0". This is float division, so a
								// zero change in the divisor gives Infinity or NaN text rather
								// than an exception.
								float num3 = (float)(record4.Values64[11] - record5.Values64[11]) / (float)(record4.Values64[5] - record5.Values64[5]) * 100f;
								float num4 = (float)(record4.Values64[12] - record5.Values64[12]) / (float)(record4.Values64[6] - record5.Values64[6]) * 100f;
								float num5 = (float)(record4.Values64[13] - record5.Values64[13]) / (float)(record4.Values64[7] - record5.Values64[7]) * 100f;
								float num6 = (float)(record4.Values64[3] - record5.Values64[3]) / (float)(record4.Values64[1] - record5.Values64[1]) * 100f;
								_formAlarmViewer.dataGridViewAlarmDetails.Rows.Add(new object[]
								{
									" " + num3.ToString("0.0"),
									" " + num4.ToString("0.0"),
									" " + num5.ToString("0.0"),
									" " + num6.ToString("0.0"),
									" " + record.SetMaxCapacitiveBound
								});
							}
						}
						else if (i == "4")
						{
							_formAlarmViewer.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
							{
								ColumnUnderCompensationPhase1,
								ColumnUnderCompensationPhase2,
								ColumnUnderCompensationPhase3,
								ColumnUnderCompensationTotal,
								ColumnUnderCompensationBound
							});
							_formAlarmViewer.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("Fasad perc. Teljesítmény Alapján");
							RecordEnergiesEA record6 = ((TableEnergiesEA)_dbDevice.tableEnergies).GetRecord(dateTime);
							RecordEnergiesEA record7 = ((TableEnergiesEA)_dbDevice.tableEnergies).GetRecord2(dateTime.AddDays(-7.0));
							if (record6 != null && record7 != null)
							{
								// Same seven-day difference method as branch "3". The numerators
								// here are indices 8 to 10 for the phases and 2 for the total. The
								// divisors are again indices 5 to 7 and 1.
								float num7 = (float)(record6.Values64[8] - record7.Values64[8]) / (float)(record6.Values64[5] - record7.Values64[5]) * 100f;
								float num8 = (float)(record6.Values64[9] - record7.Values64[9]) / (float)(record6.Values64[6] - record7.Values64[6]) * 100f;
								float num9 = (float)(record6.Values64[10] - record7.Values64[10]) / (float)(record6.Values64[7] - record7.Values64[7]) * 100f;
								float num10 = (float)(record6.Values64[2] - record7.Values64[2]) / (float)(record6.Values64[1] - record7.Values64[1]) * 100f;
								_formAlarmViewer.dataGridViewAlarmDetails.Rows.Add(new object[]
								{
									" " + num7.ToString("0.0"),
									" " + num8.ToString("0.0"),
									" " + num9.ToString("0.0"),
									" " + num10.ToString("0.0"),
									" " + record.SetMaxInductiveBound
								});
							}
						}
						else if (i != "none")
						{
							// Every other i except "none" lands here and gets the harmonic
							// columns. Only "6" to "9" then add rows, so "5", for example, shows
							// headers and no data.
							_formAlarmViewer.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
							{
								ColumnHarmonicPhaseOrder,
								ColumnHarmonicOrder,
								ColumnHarmonicValue,
								ColumnHarmonicAlarmBoundary
							});
							RecordHarmonics2EA record8 = _dbDevice.tableHarmonics2.GetRecord(dateTime);
							if (record8 != null)
							{
								// e is one-based, and each phase has a block of 16 values. e = "2"
								// gives num11 = 1, so that phase's block starts at Values32[16].
								int num11 = int.Parse(e) - 1;
								if (i == "6")
								{
									// The first value of a phase block is shown here as THD-V,
									// scaled by 0.1.
									_formAlarmViewer.dataGridViewAlarmDetails.Rows.Add(new object[]
									{
										e,
										"THD-V",
										(double)record8.Values32[num11 * 16] * 0.1,
										record.SetOverTHDV
									});
								}
								else if (i == "7")
								{
									// Positions 1 to 15 in the block follow the THD value. Only
									// those whose scaled absolute value is above SetOverHDV get a
									// row, so zero to fifteen rows can result.
									for (int j = 1; j <= 15; j++)
									{
										if (Math.Abs((double)record8.Values32[num11 * 16 + j] * 0.1) > (double)record.SetOverHDV)
										{
											// Position j is labelled as order 2j + 1, so j = 1 is
											// shown as order 3 and j = 15 as order 31.
											int num12 = j * 2 + 1;
											_formAlarmViewer.dataGridViewAlarmDetails.Rows.Add(new object[]
											{
												e,
												num12 + ". Felharmonikus",
												(double)record8.Values32[num11 * 16 + j] * 0.1,
												record.SetOverHDV
											});
										}
									}
								}
								else if (i == "8")
								{
									// The current blocks start at offset 48, which is 3 × 16,
									// after three voltage blocks. For e = "2", THD-C is read from
									// Values32[48 + 16] = Values32[64].
									_formAlarmViewer.dataGridViewAlarmDetails.Rows.Add(new object[]
									{
										e,
										"THD-C",
										(double)record8.Values32[48 + num11 * 16] * 0.1,
										record.SetOverTHDC
									});
								}
								else if (i == "9")
								{
									for (int k = 1; k <= 15; k++)
									{
										if (Math.Abs((double)record8.Values32[48 + num11 * 16 + k] * 0.1) > (double)record.SetOverHDC)
										{
											int num13 = k * 2 + 1;
											_formAlarmViewer.dataGridViewAlarmDetails.Rows.Add(new object[]
											{
												e,
												num13 + ". Felharmonikus",
												(double)record8.Values32[48 + num11 * 16 + k] * 0.1,
												record.SetOverHDC
											});
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Only the message is logged. Any columns or rows added before the failure stay in
				// the grid.
				Logger.getInstance().Error(-1, "FillDataGridViewPhaseAlarmDetails()", "ERROR: ", ex.Message);
			}
		}

		/// <summary>
		/// The arguments are the alarm time text and the alarm's bit index. Here "0" and "1" mean
		/// over- and under-compensation, not voltage. Other bits leave only the cleared column set.
		/// </summary>
		public void FillDataGridViewGlobalAlarmDetails(string d, string e)
		{
			try
			{
				// Unlike the phase method, this one clears the columns whatever radio button is
				// checked. It does not clear the detail label.
				_formAlarmViewer.dataGridViewAlarmDetails.Columns.Clear();
				DateTime dateTime = DateTime.Parse(d);
				RecordAlarmDefinitionEA record = _dbDevice.tableAlarmDefinition.GetRecord(dateTime);
				if (record != null)
				{
					if (e == "0")
					{
						_formAlarmViewer.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
						{
							ColumnOverCompensationPhase1,
							ColumnOverCompensationPhase2,
							ColumnOverCompensationPhase3,
							ColumnOverCompensationTotal,
							ColumnOverCompensationBound
						});
						_formAlarmViewer.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("Fasad perc. Teljesítmény Alapján");
						RecordEnergiesEA record2 = ((TableEnergiesEA)_dbDevice.tableEnergies).GetRecord(dateTime);
						RecordEnergiesEA record3 = ((TableEnergiesEA)_dbDevice.tableEnergies).GetRecord2(dateTime.AddDays(-7.0));
						// Returning here leaves the over-compensation headers and the label in
						// place with no row. The finally-free try has nothing else to undo.
						if (record2 == null || record3 == null)
						{
							return;
						}
						// Same formula and indices as the phase method's branch "3": indices 11 to
						// 13 and 3 over 5 to 7 and 1, from the seven-day difference, times 100.
						float num = (float)(record2.Values64[11] - record3.Values64[11]) / (float)(record2.Values64[5] - record3.Values64[5]) * 100f;
						float num2 = (float)(record2.Values64[12] - record3.Values64[12]) / (float)(record2.Values64[6] - record3.Values64[6]) * 100f;
						float num3 = (float)(record2.Values64[13] - record3.Values64[13]) / (float)(record2.Values64[7] - record3.Values64[7]) * 100f;
						float num4 = (float)(record2.Values64[3] - record3.Values64[3]) / (float)(record2.Values64[1] - record3.Values64[1]) * 100f;
						_formAlarmViewer.dataGridViewAlarmDetails.Rows.Add(new object[]
						{
							" " + num.ToString("0.0"),
							" " + num2.ToString("0.0"),
							" " + num3.ToString("0.0"),
							" " + num4.ToString("0.0"),
							" " + record.SetMaxCapacitiveBound
						});
					}
					else if (e == "1")
					{
						_formAlarmViewer.dataGridViewAlarmDetails.Columns.AddRange(new DataGridViewColumn[]
						{
							ColumnUnderCompensationPhase1,
							ColumnUnderCompensationPhase2,
							ColumnUnderCompensationPhase3,
							ColumnUnderCompensationTotal,
							ColumnUnderCompensationBound
						});
						_formAlarmViewer.labelReportInfoAlarmDetail.Text = Language.getInstance().GetString("Fasad perc. Teljesítmény Alapján");
						RecordEnergiesEA record4 = ((TableEnergiesEA)_dbDevice.tableEnergies).GetRecord(dateTime);
						RecordEnergiesEA record5 = ((TableEnergiesEA)_dbDevice.tableEnergies).GetRecord2(dateTime.AddDays(-7.0));
						if (record4 != null && record5 != null)
						{
							float num5 = (float)(record4.Values64[8] - record5.Values64[8]) / (float)(record4.Values64[5] - record5.Values64[5]) * 100f;
							float num6 = (float)(record4.Values64[9] - record5.Values64[9]) / (float)(record4.Values64[6] - record5.Values64[6]) * 100f;
							float num7 = (float)(record4.Values64[10] - record5.Values64[10]) / (float)(record4.Values64[7] - record5.Values64[7]) * 100f;
							float num8 = (float)(record4.Values64[2] - record5.Values64[2]) / (float)(record4.Values64[1] - record5.Values64[1]) * 100f;
							_formAlarmViewer.dataGridViewAlarmDetails.Rows.Add(new object[]
							{
								" " + num5.ToString("0.0"),
								" " + num6.ToString("0.0"),
								" " + num7.ToString("0.0"),
								" " + num8.ToString("0.0"),
								" " + record.SetMaxInductiveBound
							});
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.getInstance().Error(-1, "FillDataGridViewGlobalAlarmDetails()", "ERROR: ", ex.Message);
			}
		}

		/// <summary>
		/// Maps a global alarm bit index to its localized text. Only 0 to 2 have their own text,
		/// and every other index gets the localized "unknown".
		/// </summary>
		public string GetGlobalAlarm(int d)
		{
			int num = d;
			switch (num)
			{
				case 0:
					return Language.getInstance().GetString("Feszültségszag");
					
				case 1:
					return Language.getInstance().GetString("Aszimmetrikus feszültség");
					
				case 2:
					return Language.getInstance().GetString("Aszimmetrikus terhelés");
			}
			return Language.getInstance().GetString("unknown");
		}

		/// <summary>
		/// Maps a phase alarm bit index, 0 to 9, to its text. For 6 to 9 only the "L1" prefix goes
		/// through Language, and the rest of the text is appended as a fixed string. Other indices
		/// give "unknown".
		/// </summary>
		public string GetPhaseAlarm(int d)
		{
			int num = d;
			switch (num)
			{
				case 0:
					return Language.getInstance().GetString("U1 Túlfeszültség");
					
				case 1:
					return Language.getInstance().GetString("U1 Alulfeszültség");
					
				case 2:
					return Language.getInstance().GetString("U1 Túláram");
					
				case 3:
					return Language.getInstance().GetString("Felharmonikus (feszültség)");
					
				case 4:
					return Language.getInstance().GetString("Felharmonikus (áram)");
					
				case 5:
					return Language.getInstance().GetString("Feszkm. kompenzálatlanság");
					
				case 6:
					return Language.getInstance().GetString("L1") + " U1 Túlfeszültség";
					
				case 7:
					return Language.getInstance().GetString("L1") + " U1 Alulfeszültség";
					
				case 8:
					return Language.getInstance().GetString("L1") + " I1 Túláram";
					
				case 9:
					return Language.getInstance().GetString("L1") + " Felharmonikus (feszültség)";
			}
			return Language.getInstance().GetString("unknown");
		}

		/// <summary>
		/// Called once from the constructor. It sets header text, name and width for each reusable
		/// column. Header texts are resolved through Language at that moment and are not refreshed
		/// later by this class.
		/// </summary>
		private void InitComponents()
		{
			ColumnVoltagePhase1 = new DataGridViewTextBoxColumn();
			ColumnVoltagePhase2 = new DataGridViewTextBoxColumn();
			ColumnVoltagePhase3 = new DataGridViewTextBoxColumn();
			ColumnVoltageBound = new DataGridViewTextBoxColumn();
			ColumnCurrentPhase1 = new DataGridViewTextBoxColumn();
			ColumnCurrentPhase2 = new DataGridViewTextBoxColumn();
			ColumnCurrentPhase3 = new DataGridViewTextBoxColumn();
			ColumnCurrentBound = new DataGridViewTextBoxColumn();
			ColumnHarmonicPhaseOrder = new DataGridViewTextBoxColumn();
			ColumnHarmonicOrder = new DataGridViewTextBoxColumn();
			ColumnHarmonicAlarmBoundary = new DataGridViewTextBoxColumn();
			ColumnHarmonicValue = new DataGridViewTextBoxColumn();
			ColumnCompensationPhaseOrder = new DataGridViewTextBoxColumn();
			ColumnCompensationActivePower = new DataGridViewTextBoxColumn();
			ColumnCompensationReactivePower = new DataGridViewTextBoxColumn();
			ColumnOverCompensationPhase1 = new DataGridViewTextBoxColumn();
			ColumnOverCompensationPhase2 = new DataGridViewTextBoxColumn();
			ColumnOverCompensationPhase3 = new DataGridViewTextBoxColumn();
			ColumnOverCompensationTotal = new DataGridViewTextBoxColumn();
			ColumnOverCompensationBound = new DataGridViewTextBoxColumn();
			ColumnUnderCompensationPhase1 = new DataGridViewTextBoxColumn();
			ColumnUnderCompensationPhase2 = new DataGridViewTextBoxColumn();
			ColumnUnderCompensationPhase3 = new DataGridViewTextBoxColumn();
			ColumnUnderCompensationTotal = new DataGridViewTextBoxColumn();
			ColumnUnderCompensationBound = new DataGridViewTextBoxColumn();
			ColumnVoltagePhase1.HeaderText = "L1 " + Language.getInstance().GetString("Feszültség");
			ColumnVoltagePhase1.Name = "ColumnVoltagePhase1";
			ColumnVoltagePhase1.Width = 120;
			ColumnVoltagePhase2.HeaderText = "L2 " + Language.getInstance().GetString("Feszültség");
			ColumnVoltagePhase2.Name = "ColumnVoltagePhase2";
			ColumnVoltagePhase2.Width = 120;
			ColumnVoltagePhase3.HeaderText = "L3 " + Language.getInstance().GetString("Feszültség");
			ColumnVoltagePhase3.Name = "ColumnVoltagePhase3";
			ColumnVoltagePhase3.Width = 120;
			// This header and ColumnCurrentBound's are fixed strings, unlike the other headers,
			// which pass through Language.
			ColumnVoltageBound.HeaderText = "Riasztási Határ";
			ColumnVoltageBound.Name = "ColumnVoltageBound";
			ColumnVoltageBound.Width = 120;
			ColumnCurrentPhase1.HeaderText = "L1 " + Language.getInstance().GetString("Áram");
			ColumnCurrentPhase1.Name = "ColumnCurrentPhase1";
			ColumnCurrentPhase1.Width = 120;
			ColumnCurrentPhase2.HeaderText = "L2 " + Language.getInstance().GetString("Áram");
			ColumnCurrentPhase2.Name = "ColumnCurrentPhase2";
			ColumnCurrentPhase2.Width = 120;
			ColumnCurrentPhase3.HeaderText = "L3 " + Language.getInstance().GetString("Áram");
			ColumnCurrentPhase3.Name = "ColumnCurrentPhase3";
			ColumnCurrentPhase3.Width = 120;
			ColumnCurrentBound.HeaderText = "Riasztási Határ";
			ColumnCurrentBound.Name = "ColumnCurrentBound";
			ColumnCurrentBound.Width = 120;
			ColumnHarmonicPhaseOrder.HeaderText = Language.getInstance().GetString("Fázis");
			ColumnHarmonicPhaseOrder.Name = "ColumnHarmonicPhaseOrder";
			ColumnHarmonicPhaseOrder.Width = 120;
			ColumnHarmonicOrder.HeaderText = Language.getInstance().GetString("Típus");
			ColumnHarmonicOrder.Name = "ColumnHarmonicOrder";
			ColumnHarmonicOrder.Width = 120;
			ColumnHarmonicValue.HeaderText = Language.getInstance().GetString("Felharmonikus");
			ColumnHarmonicValue.Name = "ColumnHarmonicValue";
			ColumnHarmonicValue.Width = 120;
			ColumnHarmonicAlarmBoundary.HeaderText = "Felharmonikus " + Language.getInstance().GetString("Riasztási Határ");
			ColumnHarmonicAlarmBoundary.Name = "ColumnHarmonicAlarmBoundary";
			ColumnHarmonicAlarmBoundary.Width = 120;
			ColumnCompensationPhaseOrder.HeaderText = Language.getInstance().GetString("Fázis");
			ColumnCompensationPhaseOrder.Name = "ColumnCompensationPhaseOrder";
			ColumnCompensationPhaseOrder.Width = 120;
			ColumnCompensationActivePower.HeaderText = Language.getInstance().GetString("kW");
			ColumnCompensationActivePower.Name = "ColumnCompensationActivePower";
			ColumnCompensationActivePower.Width = 120;
			ColumnCompensationReactivePower.HeaderText = Language.getInstance().GetString("kVAr");
			ColumnCompensationReactivePower.Name = "ColumnCompensationReactivePower";
			ColumnCompensationReactivePower.Width = 120;
			ColumnOverCompensationPhase1.HeaderText = "U1 " + Language.getInstance().GetString("Túlkompenzálás");
			ColumnOverCompensationPhase1.Name = "ColumnOverCompensationPhase1";
			ColumnOverCompensationPhase1.Width = 100;
			ColumnOverCompensationPhase2.HeaderText = "U2 " + Language.getInstance().GetString("Túlkompenzálás");
			ColumnOverCompensationPhase2.Name = "ColumnOverCompensationPhase2";
			ColumnOverCompensationPhase2.Width = 100;
			ColumnOverCompensationPhase3.HeaderText = "U3 " + Language.getInstance().GetString("Túlkompenzálás");
			ColumnOverCompensationPhase3.Name = "ColumnOverCompensationPhase3";
			ColumnOverCompensationPhase3.Width = 100;
			ColumnOverCompensationTotal.HeaderText = Language.getInstance().GetString("Kompenzálatlan") + " " + Language.getInstance().GetString("Túlkompenzálás");
			ColumnOverCompensationTotal.Name = "ColumnOverCompensationTotal";
			ColumnOverCompensationTotal.Width = 100;
			ColumnOverCompensationBound.HeaderText = Language.getInstance().GetString("Riasztási Határ") + " " + Language.getInstance().GetString("Túlkompenzálás");
			ColumnOverCompensationBound.Name = "ColumnOverCompensationBound";
			ColumnOverCompensationBound.Width = 120;
			ColumnUnderCompensationPhase1.HeaderText = "U1 " + Language.getInstance().GetString("Kompenzálatlanság");
			ColumnUnderCompensationPhase1.Name = "ColumnUnderCompensationPhase1";
			ColumnUnderCompensationPhase1.Width = 100;
			ColumnUnderCompensationPhase2.HeaderText = "U2 " + Language.getInstance().GetString("Kompenzálatlanság");
			ColumnUnderCompensationPhase2.Name = "ColumnUnderCompensationPhase2";
			ColumnUnderCompensationPhase2.Width = 100;
			ColumnUnderCompensationPhase3.HeaderText = "U3 " + Language.getInstance().GetString("Kompenzálatlanság");
			ColumnUnderCompensationPhase3.Name = "ColumnUnderCompensationPhase3";
			ColumnUnderCompensationPhase3.Width = 100;
			ColumnUnderCompensationTotal.HeaderText = Language.getInstance().GetString("Kompenzálatlan") + " " + Language.getInstance().GetString("Kompenzálatlanság");
			ColumnUnderCompensationTotal.Name = "ColumnUnderCompensationTotal";
			ColumnUnderCompensationTotal.Width = 100;
			ColumnUnderCompensationBound.HeaderText = Language.getInstance().GetString("Riasztási Határ") + " " + Language.getInstance().GetString("Kompenzálatlanság");
			ColumnUnderCompensationBound.Name = "ColumnUnderCompensationBound";
			ColumnUnderCompensationBound.Width = 120;
		}

		/// <summary>
		/// Matches the global filter boxes to the latest alarm definition. Boxes for bits that are
		/// set are ticked and enabled, and the rest are unticked and disabled, so
		/// FillDataGridViewAlarms can only list alarms that are turned on there. With no definition
		/// record, the boxes are left as they are.
		/// </summary>
		public void SetGlobalAlarmsCheckBoxes()
		{
			RecordAlarmDefinitionEA lastRecord = _dbDevice.tableAlarmDefinition.GetLastRecord();
			if (lastRecord == null)
			{
				return;
			}
			for (int i = 0; i < _globalAlarms.Length; i++)
			{
				// Same 2^i bit test as the list filter. For example, GlobalAlarms = 5 (binary 101)
				// ticks and enables boxes 0 and 2 and disables box 1.
				if ((lastRecord.GlobalAlarms & (short)Math.Pow(2.0, (double)i)) != 0)
				{
					_globalAlarms[i].Checked = true;
					_globalAlarms[i].Enabled = true;
				}
				else
				{
					_globalAlarms[i].Checked = false;
					_globalAlarms[i].Enabled = false;
				}
			}
		}

		/// <summary>
		/// Phase counterpart of SetGlobalAlarmsCheckBoxes, driven by the PhaseAlarms mask of the
		/// latest definition, with the same no-record early return.
		/// </summary>
		public void SetPhaseAlarmsCheckBoxes()
		{
			RecordAlarmDefinitionEA lastRecord = _dbDevice.tableAlarmDefinition.GetLastRecord();
			if (lastRecord == null)
			{
				return;
			}
			for (int i = 0; i < _phaseAlarms.Length; i++)
			{
				if ((lastRecord.PhaseAlarms & (short)Math.Pow(2.0, (double)i)) != 0)
				{
					_phaseAlarms[i].Checked = true;
					_phaseAlarms[i].Enabled = true;
				}
				else
				{
					_phaseAlarms[i].Checked = false;
					_phaseAlarms[i].Enabled = false;
				}
			}
		}
	}
}
