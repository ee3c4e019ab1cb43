/*
 * A dialog for reading and writing one relay's alarm parameters on a device over Modbus. Picking
 * an alarm in the combo box starts the read. It first reads two scaling factors from register
 * 0x4000 and sets the allowed input ranges. It then selects the alarm by writing relay, group and
 * order to 0x8001, writes 1 to control register 0x8004, and polls that register until it reads 4,
 * when the 11-register block at 0x8005 is loaded into the controls. Apply scales the entered value
 * back to raw form, writes the parameter registers, writes 3 to 0x8004 and polls until it reads 6.
 * The steps chain through ReadWriteCompleted callbacks, and a failed or unexpected reply in a
 * callback shows a message box and closes the form.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace Norvavan.Tracking
{
	public class FormAlarmSettingsM02 : Form
	{
		/// <summary>
		/// Relay number written to register 0x8001 and shown in labelRelay; FillScreen also
		/// compares it with the first register the device echoes back.
		/// </summary>
		private ushort _relayOrder;
		// Phase or public alarm
		private ushort _phaseorPublic;
		/// <summary>
		/// 1-based position of the alarm within its group. It is index+1 for indices 0–8 (giving
		/// 1..9) and index−8 for 9–15 (giving 1..7), and is written with _phaseorPublic to
		/// 0x8002..0x8003.
		/// </summary>
		private ushort _phaseorPublicOrder;
		
		/// <summary>
		/// Unit names indexed by combo position; this needs an entry for each of the 16 alarm
		/// indices, or the label update on selection throws.
		/// </summary>
		private string[] _alarmUnitList;

		// VTRF ve CTRF
		private int _VTRF;
		/// <summary>
		/// Scaling factors read from 0x4000 (_VTRF) and 0x4001 (_CTRF). They set the value range in
		/// SetMaxMinValue and convert between raw and shown values in FillScreen and the Apply
		/// handler.
		/// </summary>
		private int _CTRF;
		

		private int _deviceType;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the combo box, the Apply button and the parameter box, so disabling it during a
		/// read blocks a new selection or an Apply until FillScreen succeeds.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxAlarms;
		private System.Windows.Forms.Label labelAlarm;
		private System.Windows.Forms.Button buttonAlarmApply;
		private System.Windows.Forms.ComboBox comboBoxAlarmList;
		private System.Windows.Forms.GroupBox groupBoxAlarm;
		private System.Windows.Forms.NumericUpDown numericUpDownHysteresis;
		private System.Windows.Forms.NumericUpDown numericUpDownReturnTime;
		private System.Windows.Forms.NumericUpDown numericUpDownDelayTime;
		private System.Windows.Forms.NumericUpDown numericUpDownValue;
		private System.Windows.Forms.Label labelValue;
		private System.Windows.Forms.CheckBox checkBoxLogEnable;
		private System.Windows.Forms.Label labelDelayTime;
		private System.Windows.Forms.CheckBox checkBoxRelayEnable;
		private System.Windows.Forms.Label labelReturnTime;
		private System.Windows.Forms.Label labelHysterysz;
		private System.Windows.Forms.Label labelRelayEnable;
		private System.Windows.Forms.Label labelLogEnable;
		private System.Windows.Forms.Label labelRelay;

		/// <summary>
		/// relayOrder is the relay number sent to the device and compared with the one it echoes
		/// back. Nothing is read until an alarm is picked.
		/// </summary>
		public FormAlarmSettingsM02(ushort relayOrder)
		{
			_relayOrder = relayOrder;
			_alarmUnitList = FormMonitoringMultiser02.AlarmUnitList;
			InitializeComponent();
			FillComboBoxAlarmList();
			SetText();
		}


		#region Fill Combobox AlarmList
		/// <summary>
		/// Item positions are what the rest of the form keys on: 0–1 are VTRF-scaled, 2, 3 and 11
		/// are CTRF-scaled, and 8, 14 and 15 have no value or hysteresis. Adding items leaves
		/// SelectedIndex at -1, so no device read starts here.
		/// </summary>
		private void FillComboBoxAlarmList()
		{
			comboBoxAlarmList.Items.Clear();
			comboBoxAlarmList.Items.AddRange(
				new object[] { 

					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(24530),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(24572),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(24616),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152020),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152064),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152100),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152134),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152170),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(120262),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152204),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152244),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152284),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152334),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152364),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152394),
					KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(152444)
				});
		}
		#endregion

		#region ComboBoxAlarmList_SelectedIndexChanged
		private void comboBoxAlarmList_SelectedIndexChanged(object d, EventArgs e)
		{
			if (comboBoxAlarmList.SelectedIndex < 0) return;

			// For alarms 8, 14 and 15 the value and hysteresis fields are hidden; their ranges are
			// 0..1 and Apply writes only the time and flag registers.
			if (comboBoxAlarmList.SelectedIndex == 8 || comboBoxAlarmList.SelectedIndex == 14 || comboBoxAlarmList.SelectedIndex == 15)
			{
				labelValue.Visible = false;
				numericUpDownValue.Visible = false;
				labelHysterysz.Visible = false;
				numericUpDownHysteresis.Visible = false;
			}
			else
			{
				labelValue.Visible = true;
				numericUpDownValue.Visible = true;
				labelHysterysz.Visible = true;
				numericUpDownHysteresis.Visible = true;
			}

			// SetText sets only the bare prefix at construction; from here on each selection
			// appends the unit for that index.
			labelValue.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(240944) + ": " + _alarmUnitList[comboBoxAlarmList.SelectedIndex];
			
			// Phase or public
			_phaseorPublic = (ushort)(comboBoxAlarmList.SelectedIndex < 9 ? 1 : 0);
			// Phase order
			_phaseorPublicOrder = (ushort)(comboBoxAlarmList.SelectedIndex < 9 ? comboBoxAlarmList.SelectedIndex + 1 : comboBoxAlarmList.SelectedIndex - 9 + 1);

			// Both selection fields must be set before this call, because ReadDevice sends them
			// once the scaling factors arrive. For example, index 11 sends group 0, order 3, and
			// index 4 sends group 1, order 5.
			ReadCtrfVtrf();
		}
		#endregion

		#region Read CTRF & VTRF
		/// <summary>
		/// Disables the main group so the selection cannot change mid-read, then reads two holding
		/// registers (function 3) from 0x4000; SetCtrfVtrf continues the chain.
		/// </summary>
		private void ReadCtrfVtrf()
		{
			groupBoxAlarms.Enabled = false;
			ModBusCommand c = new ModBusCommand(3, 0x4000, 2, new UInt16[2]);
			c.ReadWriteCompleted += new ModBusCommandEventHandler(SetCtrfVtrf);
			FormMonitoringMultiser02.CommandListOperation(0, c);
		}
		private void SetCtrfVtrf(ModBusCommand c)
		{
			if (c.Success)
			{
				// Values[0] comes from 0x4000 and Values[1] from 0x4001. Ranges are set before
				// ReadDevice so that FillScreen's value can fit the control.
				_VTRF = c.Values[0];
				_CTRF = c.Values[1];
				SetMaxMinValue();
				ReadDevice();
			}
			else
			{
				MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(240982), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35174), MessageBoxButtons.OK);
				Close();
			}
		}
		#endregion
		#region Read Device
		/// <summary>
		/// Writes relay, group and order into 0x8001..0x8003, then 1 into control register 0x8004
		/// as a read request. These writes have no completion handler; the read of 0x8004 that
		/// follows starts polling in ReadControl. The sequence assumes commands are handled in the
		/// order they are passed.
		/// </summary>
		private void ReadDevice()
		{
			FormMonitoringMultiser02.CommandListOperation(0, new ModBusCommand(16, 0x8001, 3, new UInt16[]{_relayOrder, _phaseorPublic, _phaseorPublicOrder}));
			FormMonitoringMultiser02.CommandListOperation(0, new ModBusCommand(16, 0x8004, 1, new UInt16[]{1}));
			ModBusCommand c = new ModBusCommand(3, 0x8004, 1, new UInt16[1]);
			c.ReadWriteCompleted += new ModBusCommandEventHandler(ReadControl);
			FormMonitoringMultiser02.CommandListOperation(0, c);
	
		}
		/// <summary>
		/// Polls 0x8004. A status of 0 or 1 queues the same read again, and 4 means the block is
		/// ready, so 11 registers are read from 0x8005 into FillScreen. A status of 2, 3, or 5 and
		/// above, or a failed read, shows an error and closes the form.
		/// </summary>
		private void ReadControl(ModBusCommand c)
		{
			bool f = true;
			if (c.Success)
			{
				if (c.Values[0] <= 1)
				{
					ModBusCommand c1 = new ModBusCommand(3, 0x8004, 1, new UInt16[1]);
					c1.ReadWriteCompleted += new ModBusCommandEventHandler(ReadControl);
					FormMonitoringMultiser02.CommandListOperation(0, c1);
				}
				else if (c.Values[0] == 4)
				{
					ModBusCommand c1 = new ModBusCommand(3, 0x8005, 11, new UInt16[11]);
					c1.ReadWriteCompleted += new ModBusCommandEventHandler(FillScreen);
					FormMonitoringMultiser02.CommandListOperation(0, c1);

				}
				else { f = false; }
			}
			else { f = false; }

			if (!f)
			{
				MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(240982), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35174), MessageBoxButtons.OK);
				this.Close();
			}
		}

		#endregion

		#region FillScreen
		/// <summary>
		/// The block from 0x8005 holds: [0..2] the echo of relay, group and order, [3..6] the
		/// threshold as four words, [7] delay, [8] return time, [9] hysteresis, [10] flags. A
		/// mismatched echo means the reply is for another alarm, so it is treated as an error.
		/// </summary>
		private void FillScreen(ModBusCommand c)
		{
			bool f = true;
			if (c.Success)
			{
				if (_relayOrder == c.Values[0] && _phaseorPublic == c.Values[1] && _phaseorPublicOrder == c.Values[2])
				{
					try
					{
						numericUpDownValue.DecimalPlaces = 0;
						// The four words come from 0x8008..0x800B, the same registers Apply fills
						// from getInt32Values.
						decimal value = (decimal)Converter.ConvertToDouble(c.Values[3], c.Values[4], c.Values[5], c.Values[6]);
						if (comboBoxAlarmList.SelectedIndex == 0 || comboBoxAlarmList.SelectedIndex == 1)
						{
							// Example: raw 230 with _VTRF 20 shows 230 × 20 / 10 = 460.0; Apply
							// divides by 20 / 10 = 2 to get 230 back.
							value = value * _VTRF;
							value = value / (decimal)(10.0);
							numericUpDownValue.DecimalPlaces = 1;
						}
						else if (comboBoxAlarmList.SelectedIndex == 2 || comboBoxAlarmList.SelectedIndex == 3 || comboBoxAlarmList.SelectedIndex == 11)
						{
							// Example: raw 2.5 with _CTRF 40 shows 100.0, and Apply divides by 40
							// to recover 2.5.
							value = value * _CTRF;
							numericUpDownValue.DecimalPlaces = 1;
						}
						else if (comboBoxAlarmList.SelectedIndex == 12 || comboBoxAlarmList.SelectedIndex == 13)
						{
							numericUpDownValue.DecimalPlaces = 1;
						}

						if (comboBoxAlarmList.SelectedIndex != 8 && comboBoxAlarmList.SelectedIndex != 14 && comboBoxAlarmList.SelectedIndex != 15)
						{
							// A value outside the range from SetMaxMinValue makes the Value setter
							// throw ArgumentOutOfRangeException, which reaches the catch and
							// closes the form.
							numericUpDownValue.Value = value;
							numericUpDownHysteresis.Value = c.Values[9];
						}
						numericUpDownDelayTime.Value = c.Values[7];
						numericUpDownReturnTime.Value = c.Values[8];
						// Bit 0 of the flags word is relay enable and bit 1 is log enable, so 3
						// checks both.
						checkBoxRelayEnable.Checked = ((c.Values[10] &  0x0001) != 0 ? true : false);
						checkBoxLogEnable.Checked = ((c.Values[10] & 0x0002) != 0 ? true : false);
						// Only this path re-enables the controls disabled in ReadCtrfVtrf.
						groupBoxAlarms.Enabled = true;
					}
					catch (Exception e)
					{
						String s = e.Message;
						f = false;
					}
				}
				else { f = false;}
				
			}
			else { f = false;}

			if (!f)
			{
				MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(240982), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35174), MessageBoxButtons.OK);
				this.Close();
			}
			
		}
		#endregion

		/// <summary>
		/// Sets control ranges per alarm index from the scaling factors just read. Examples: index
		/// 0 with _VTRF 10 gives 110..260, index 1 gives 80..210, and indices 2, 3 and 11 with
		/// _CTRF 100 give 10..500.
		/// </summary>
		private void SetMaxMinValue()
		{
			switch (comboBoxAlarmList.SelectedIndex)
			{
				// An index outside 0–15 keeps the ranges already in place.
				default:
					break;
				case 0:
					numericUpDownValue.Minimum = ((110 * this._VTRF) * 1) / new decimal(10);
					numericUpDownValue.Maximum = ((260 * this._VTRF) * 1) / new decimal(10);
					numericUpDownDelayTime.Minimum = new decimal(1);
					numericUpDownDelayTime.Maximum = new decimal(300);
					numericUpDownReturnTime.Minimum = new decimal(1);
					numericUpDownReturnTime.Maximum = new decimal(300);
					numericUpDownHysteresis.Minimum = new decimal(1);
					numericUpDownHysteresis.Maximum = new decimal(10);
					break;
					
				case 1:
					numericUpDownValue.Minimum = (80 * this._VTRF) * 1 / new decimal(10);
					numericUpDownValue.Maximum = (210 * this._VTRF) * 1 / new decimal(10);
					numericUpDownDelayTime.Minimum = new decimal(1);
					numericUpDownDelayTime.Maximum = new decimal(300);
					numericUpDownReturnTime.Minimum = new decimal(1);
					numericUpDownReturnTime.Maximum = new decimal(300);
					numericUpDownHysteresis.Minimum = new decimal(1);
					numericUpDownHysteresis.Maximum = new decimal(10);
					break;
				case 2:
				case 3:
					numericUpDownValue.Minimum = new decimal(1) * this._CTRF / new decimal(10);
					numericUpDownValue.Maximum = 5 * this._CTRF;
					numericUpDownDelayTime.Minimum = new decimal(1);
					numericUpDownDelayTime.Maximum = new decimal(300);
					numericUpDownReturnTime.Minimum = new decimal(1);
					numericUpDownReturnTime.Maximum = new decimal(300);
					numericUpDownHysteresis.Minimum = new decimal(1);
					numericUpDownHysteresis.Maximum = new decimal(50);
					break;
				case 4:
				case 5:
				case 6:
				case 7:
					numericUpDownValue.Minimum = new decimal(1);
					numericUpDownValue.Maximum = 99;
					numericUpDownDelayTime.Minimum = new decimal(1);
					numericUpDownDelayTime.Maximum = new decimal(300);
					numericUpDownReturnTime.Minimum = new decimal(1);
					numericUpDownReturnTime.Maximum = new decimal(300);
					numericUpDownHysteresis.Minimum = new decimal(1);
					numericUpDownHysteresis.Maximum = new decimal(20);
					break;
				// Value and hysteresis get 0..1 ranges since they are hidden for this alarm, and
				// times are limited to 1..10, as for indices 14 and 15.
				case 8:
					numericUpDownValue.Minimum = new decimal(0);
					numericUpDownValue.Maximum = new decimal(1);
					numericUpDownDelayTime.Minimum = new decimal(1);
					numericUpDownDelayTime.Maximum = new decimal(10);
					numericUpDownReturnTime.Minimum = new decimal(1);
					numericUpDownReturnTime.Maximum = new decimal(10);
					numericUpDownHysteresis.Minimum = new decimal(0);
					numericUpDownHysteresis.Maximum = new decimal(1);
					break;
				case 9:
				case 10:
					//THD
					numericUpDownValue.Minimum = new decimal(1);
					numericUpDownValue.Maximum = 50;
					numericUpDownDelayTime.Minimum = new decimal(1);
					numericUpDownDelayTime.Maximum = new decimal(300);
					numericUpDownReturnTime.Minimum = new decimal(1);
					numericUpDownReturnTime.Maximum = new decimal(300);
					numericUpDownHysteresis.Minimum = new decimal(1);
					numericUpDownHysteresis.Maximum = new decimal(30);
					break;
				case 11:
					numericUpDownValue.Minimum = new decimal(1) * this._CTRF / new decimal(10);
					numericUpDownValue.Maximum = 5 * this._CTRF;
					numericUpDownDelayTime.Minimum = new decimal(1);
					numericUpDownDelayTime.Maximum = new decimal(300);
					numericUpDownReturnTime.Minimum = new decimal(1);
					numericUpDownReturnTime.Maximum = new decimal(300);
					numericUpDownHysteresis.Minimum = new decimal(1);
					numericUpDownHysteresis.Maximum = new decimal(50);
					break;
				case 12:
					numericUpDownValue.Minimum = new decimal(50);
					numericUpDownValue.Maximum = new decimal(75);
					numericUpDownDelayTime.Minimum = new decimal(1);
					numericUpDownDelayTime.Maximum = new decimal(300);
					numericUpDownReturnTime.Minimum = new decimal(1);
					numericUpDownReturnTime.Maximum = new decimal(300);
					numericUpDownHysteresis.Minimum = new decimal(1);
					numericUpDownHysteresis.Maximum = new decimal(20);
					break;
				case 13:
					numericUpDownValue.Minimum = new decimal(40);
					numericUpDownValue.Maximum = new decimal(60);
					numericUpDownDelayTime.Minimum = new decimal(1);
					numericUpDownDelayTime.Maximum = new decimal(300);
					numericUpDownReturnTime.Minimum = new decimal(1);
					numericUpDownReturnTime.Maximum = new decimal(300);
					numericUpDownHysteresis.Minimum = new decimal(1);
					numericUpDownHysteresis.Maximum = new decimal(20);
					break;
				case 14:
				case 15:
					numericUpDownValue.Minimum = new decimal(0);
					numericUpDownValue.Maximum = new decimal(1);
					numericUpDownDelayTime.Minimum = new decimal(1);
					numericUpDownDelayTime.Maximum = new decimal(10);
					numericUpDownReturnTime.Minimum = new decimal(1);
					numericUpDownReturnTime.Maximum = new decimal(10);
					numericUpDownHysteresis.Minimum = new decimal(0);
					numericUpDownHysteresis.Maximum = new decimal(1);
					break;
			}

		}

		#region SetText
		/// <summary>
		/// Called once from the constructor, after the combo is filled.
		/// </summary>
		private void SetText()
		{
			labelRelay.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(151696) + _relayOrder.ToString();
			labelValue.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(240944);
			labelDelayTime.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(241024);
			labelReturnTime.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(241052);
			labelHysterysz.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(241082);
			labelRelayEnable.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(241110);
			labelLogEnable.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(241142);
			buttonAlarmApply.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(2466);
		}
		#endregion
		
		#region ButtonAlarmApply_Click
		/// <summary>
		/// Reverses the display scaling, packs the value into four words and writes with function
		/// 16. Indices 8, 14 and 15 write only delay and return (0x800C..0x800D), then flags via
		/// WriteControl1, leaving 0x800E untouched. The others write 8 registers from 0x8008: value
		/// words, delay, return, hysteresis and flags. Nothing rewrites 0x8001..0x8003, so this
		/// relies on the alarm selected by the last read.
		/// </summary>
		private void buttonAlarmApply_Click(object d, EventArgs e)
		{
			if (comboBoxAlarmList.SelectedIndex < 0) return;

			decimal value = numericUpDownValue.Value;
			if (comboBoxAlarmList.SelectedIndex == 0 || comboBoxAlarmList.SelectedIndex == 1)
				value = value / (this._VTRF * 1 / new decimal(10));
			else if (comboBoxAlarmList.SelectedIndex == 2 || comboBoxAlarmList.SelectedIndex == 3 || comboBoxAlarmList.SelectedIndex == 11)
				value = value / this._CTRF;
			
			// The decimal becomes the double whose bytes are sent to the device.
			int[] int32Values = getInt32Values(Convert.ToDouble(value));
			
			ushort int32Values1 = (ushort)int32Values[0];
			ushort int32Values2 = (ushort)int32Values[1];
			ushort int32Values3 = (ushort)int32Values[2];
			ushort int32Values4 = (ushort)int32Values[3];
			ushort int32DelayTimeValue = Convert.ToUInt16(numericUpDownDelayTime.Value);
			ushort int32ReturnTimeValue = Convert.ToUInt16(numericUpDownReturnTime.Value);
			ushort int32Hyst  = Convert.ToUInt16(numericUpDownHysteresis.Value);
			ushort int32OtherValues = (ushort)(checkBoxRelayEnable.Checked ? 1 : 0);
			// Relay enable adds 1 and log enable adds 2, giving a flags word of 0 to 3.
			int32OtherValues += (ushort) (checkBoxLogEnable.Checked ? 2 : 0);

			if(comboBoxAlarmList.SelectedIndex == 8 || comboBoxAlarmList.SelectedIndex == 14 || comboBoxAlarmList.SelectedIndex == 15)
			{
				ModBusCommand c1 = new ModBusCommand(16, 0x800C, 2, new UInt16[]{int32DelayTimeValue, int32ReturnTimeValue});
				c1.ReadWriteCompleted += new ModBusCommandEventHandler(WriteControl1);
				FormMonitoringMultiser02.CommandListOperation(0, c1);
			}
			else
			{
				ModBusCommand c = new ModBusCommand(16, 0x8008, 8, new UInt16[]{int32Values1, int32Values2, int32Values3, int32Values4, int32DelayTimeValue, int32ReturnTimeValue, int32Hyst, int32OtherValues});
				c.ReadWriteCompleted += new ModBusCommandEventHandler(WriteControl2);
				FormMonitoringMultiser02.CommandListOperation(0, c);
			}
		}
		/// <summary>
		/// Second write for the hidden-value alarms: the flags word alone goes into 0x800F, then
		/// the same commit step as the full write follows.
		/// </summary>
		private void WriteControl1(ModBusCommand c)
		{
			if (c.Success)
			{
				ushort hysteresis_OtherValues = (ushort)(checkBoxRelayEnable.Checked ? 1 : 0);
				hysteresis_OtherValues += (ushort) (checkBoxLogEnable.Checked ? 2 : 0);
	
				ModBusCommand c1 = new ModBusCommand(16, 0x800F, 1, new UInt16[]{hysteresis_OtherValues});
				c1.ReadWriteCompleted += new ModBusCommandEventHandler(WriteControl2);
				FormMonitoringMultiser02.CommandListOperation(0, c1);
			}
			else
			{
				MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(153470), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35174), MessageBoxButtons.OK);
				this.Close();
			}
		}

		/// <summary>
		/// Commits by writing 3 to control register 0x8004, then polls it in WriteControl3; a
		/// failed parameter write shows an error and closes the form.
		/// </summary>
		private void WriteControl2(ModBusCommand c)
		{
			if (c.Success)
			{
				FormMonitoringMultiser02.CommandListOperation(0, new ModBusCommand(16, 0x8004, 1, new UInt16[]{3}));
				ModBusCommand c1 = new ModBusCommand(3, 0x8004, 1, new UInt16[1]);
				c1.ReadWriteCompleted += new ModBusCommandEventHandler(WriteControl3);
				FormMonitoringMultiser02.CommandListOperation(0, c1);
			}
			else
			{
				MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(153470), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35174), MessageBoxButtons.OK);
				this.Close();
			}
		}

		/// <summary>
		/// A status of 0–3 polls again, and 6 reports success and keeps the form open. A status of
		/// 4, 5 or above 6, or a failed read, shows the error and closes.
		/// </summary>
		private void WriteControl3(ModBusCommand c)
		{
			bool f = true;
			if (c.Success)
			{
				if (c.Values[0] <= 3)
				{
					ModBusCommand c1 = new ModBusCommand(3, 0x8004, 1, new UInt16[1]);
					c1.ReadWriteCompleted += new ModBusCommandEventHandler(WriteControl3);
					FormMonitoringMultiser02.CommandListOperation(0, c1);
				}
				else if (c.Values[0] == 6)
				{
					MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(153428), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(34952), MessageBoxButtons.OK);
				}
                else
                {
                    f = false;
                }
			}
			else { f = false; }
			if (!f)
			{
				MessageBox.Show(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(153470), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35174), MessageBoxButtons.OK);
				this.Close();
			}
		}

		
		#endregion
		/// <summary>
		/// Splits a double into four 16-bit words, most significant first. BitConverter.GetBytes
		/// uses the machine's byte order, which the reversal turns into big-endian on a
		/// little-endian host. Example: 1.0 gives bytes 3F F0 00 00 00 00 00 00 and words 0x3FF0,
		/// 0, 0, 0.
		/// </summary>
		private int[] getInt32Values(double d)
		{
			byte[] values = BitConverter.GetBytes(d);
			int[] results = new int[4];
			byte[] valBytes = new byte[8];
			for (int i = 0; i < valBytes.Length; i++)
			{
				valBytes[i] = values[valBytes.Length - 1 - i];
			}
			for (int i = 0; i < 4; i++)
			{
				// Word i is byte 2i shifted left 8 plus byte 2i+1, so each result stays within
				// 0..65535 and the ushort casts in Apply keep it whole.
				results[i] = valBytes[i * 2];
				results[i] = results[i] << 8;
				results[i] += valBytes[i*2 + 1];
			}
			
			return results;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		
		/// <summary>
		/// Designer layout. The numeric ranges set here, such as the value maximum of 96000, are
		/// replaced by SetMaxMinValue once scaling factors arrive; the combo's SelectedIndexChanged
		/// wiring is what starts the read chain.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxAlarms = new System.Windows.Forms.GroupBox();
			this.labelAlarm = new System.Windows.Forms.Label();
			this.buttonAlarmApply = new System.Windows.Forms.Button();
			this.comboBoxAlarmList = new System.Windows.Forms.ComboBox();
			this.groupBoxAlarm = new System.Windows.Forms.GroupBox();
			this.numericUpDownHysteresis = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownReturnTime = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownDelayTime = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownValue = new System.Windows.Forms.NumericUpDown();
			this.labelValue = new System.Windows.Forms.Label();
			this.checkBoxLogEnable = new System.Windows.Forms.CheckBox();
			this.labelDelayTime = new System.Windows.Forms.Label();
			this.checkBoxRelayEnable = new System.Windows.Forms.CheckBox();
			this.labelReturnTime = new System.Windows.Forms.Label();
			this.labelHysterysz = new System.Windows.Forms.Label();
			this.labelRelayEnable = new System.Windows.Forms.Label();
			this.labelLogEnable = new System.Windows.Forms.Label();
			this.labelRelay = new System.Windows.Forms.Label();
			this.groupBoxAlarms.SuspendLayout();
			this.groupBoxAlarm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHysteresis)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownReturnTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelayTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxAlarms
			// 
			this.groupBoxAlarms.Controls.Add(this.labelRelay);
			this.groupBoxAlarms.Controls.Add(this.labelAlarm);
			this.groupBoxAlarms.Controls.Add(this.buttonAlarmApply);
			this.groupBoxAlarms.Controls.Add(this.comboBoxAlarmList);
			this.groupBoxAlarms.Controls.Add(this.groupBoxAlarm);
			this.groupBoxAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxAlarms.Location = new System.Drawing.Point(0, 0);
			this.groupBoxAlarms.Name = "groupBoxAlarms";
			this.groupBoxAlarms.Size = new System.Drawing.Size(298, 273);
			this.groupBoxAlarms.TabIndex = 5;
			this.groupBoxAlarms.TabStop = false;
			// 
			// labelAlarm
			// 
			this.labelAlarm.AutoSize = true;
			this.labelAlarm.Location = new System.Drawing.Point(24, 41);
			this.labelAlarm.Name = "labelAlarm";
			this.labelAlarm.Size = new System.Drawing.Size(39, 15);
			this.labelAlarm.TabIndex = 0;
			this.labelAlarm.Text = "Alarm:";
			// 
			// buttonAlarmApply
			// 
			this.buttonAlarmApply.Location = new System.Drawing.Point(216, 244);
			this.buttonAlarmApply.Name = "buttonAlarmApply";
			this.buttonAlarmApply.Size = new System.Drawing.Size(75, 23);
			this.buttonAlarmApply.TabIndex = 3;
			this.buttonAlarmApply.Text = "Apply";
			this.buttonAlarmApply.UseVisualStyleBackColor = true;
			this.buttonAlarmApply.Click += new System.EventHandler(this.buttonAlarmApply_Click);
			// 
			// comboBoxAlarmList
			// 
			this.comboBoxAlarmList.BackColor = System.Drawing.SystemColors.ControlDark;
			this.comboBoxAlarmList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAlarmList.FormattingEnabled = true;
			this.comboBoxAlarmList.Location = new System.Drawing.Point(115, 38);
			this.comboBoxAlarmList.Name = "comboBoxAlarmList";
			this.comboBoxAlarmList.Size = new System.Drawing.Size(121, 21);
			this.comboBoxAlarmList.TabIndex = 1;
			this.comboBoxAlarmList.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlarmList_SelectedIndexChanged);
			// 
			// groupBoxAlarm
			// 
			this.groupBoxAlarm.Controls.Add(this.numericUpDownHysteresis);
			this.groupBoxAlarm.Controls.Add(this.numericUpDownReturnTime);
			this.groupBoxAlarm.Controls.Add(this.numericUpDownDelayTime);
			this.groupBoxAlarm.Controls.Add(this.numericUpDownValue);
			this.groupBoxAlarm.Controls.Add(this.labelValue);
			this.groupBoxAlarm.Controls.Add(this.checkBoxLogEnable);
			this.groupBoxAlarm.Controls.Add(this.labelDelayTime);
			this.groupBoxAlarm.Controls.Add(this.checkBoxRelayEnable);
			this.groupBoxAlarm.Controls.Add(this.labelReturnTime);
			this.groupBoxAlarm.Controls.Add(this.labelHysterysz);
			this.groupBoxAlarm.Controls.Add(this.labelRelayEnable);
			this.groupBoxAlarm.Controls.Add(this.labelLogEnable);
			this.groupBoxAlarm.Location = new System.Drawing.Point(16, 65);
			this.groupBoxAlarm.Name = "groupBoxAlarm";
			this.groupBoxAlarm.Size = new System.Drawing.Size(245, 173);
			this.groupBoxAlarm.TabIndex = 2;
			this.groupBoxAlarm.TabStop = false;
			// 
			// numericUpDownHysteresis
			// 
			this.numericUpDownHysteresis.Location = new System.Drawing.Point(145, 95);
			this.numericUpDownHysteresis.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownHysteresis.Name = "numericUpDownHysteresis";
			this.numericUpDownHysteresis.Size = new System.Drawing.Size(75, 20);
			this.numericUpDownHysteresis.TabIndex = 27;
			this.numericUpDownHysteresis.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// numericUpDownReturnTime
			// 
			this.numericUpDownReturnTime.Location = new System.Drawing.Point(145, 69);
			this.numericUpDownReturnTime.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.numericUpDownReturnTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericUpDownReturnTime.Name = "numericUpDownReturnTime";
			this.numericUpDownReturnTime.Size = new System.Drawing.Size(75, 20);
			this.numericUpDownReturnTime.TabIndex = 26;
			this.numericUpDownReturnTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// numericUpDownDelayTime
			// 
			this.numericUpDownDelayTime.Location = new System.Drawing.Point(145, 43);
			this.numericUpDownDelayTime.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.numericUpDownDelayTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownDelayTime.Name = "numericUpDownDelayTime";
			this.numericUpDownDelayTime.Size = new System.Drawing.Size(75, 20);
			this.numericUpDownDelayTime.TabIndex = 25;
			this.numericUpDownDelayTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// numericUpDownValue
			// 
			this.numericUpDownValue.Location = new System.Drawing.Point(145, 17);
			this.numericUpDownValue.Maximum = new decimal(new int[] {
            96000,
            0,
            0,
            0});
			this.numericUpDownValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownValue.Name = "numericUpDownValue";
			this.numericUpDownValue.Size = new System.Drawing.Size(75, 20);
			this.numericUpDownValue.TabIndex = 24;
			this.numericUpDownValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelValue
			// 
			this.labelValue.AutoSize = true;
			this.labelValue.Location = new System.Drawing.Point(8, 19);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new System.Drawing.Size(130, 15);
			this.labelValue.TabIndex = 12;
			this.labelValue.Text = "Value(UNIT NickName):";
			// 
			// checkBoxLogEnable
			// 
			this.checkBoxLogEnable.AutoSize = true;
			this.checkBoxLogEnable.Location = new System.Drawing.Point(145, 151);
			this.checkBoxLogEnable.Name = "checkBoxLogEnable";
			this.checkBoxLogEnable.Size = new System.Drawing.Size(15, 14);
			this.checkBoxLogEnable.TabIndex = 23;
			this.checkBoxLogEnable.UseVisualStyleBackColor = true;
			// 
			// labelDelayTime
			// 
			this.labelDelayTime.AutoSize = true;
			this.labelDelayTime.Location = new System.Drawing.Point(8, 47);
			this.labelDelayTime.Name = "labelDelayTime";
			this.labelDelayTime.Size = new System.Drawing.Size(133, 15);
			this.labelDelayTime.TabIndex = 13;
			this.labelDelayTime.Text = "Delay Time (Seconds):";
			// 
			// checkBoxRelayEnable
			// 
			this.checkBoxRelayEnable.AutoSize = true;
			this.checkBoxRelayEnable.Location = new System.Drawing.Point(145, 131);
			this.checkBoxRelayEnable.Name = "checkBoxRelayEnable";
			this.checkBoxRelayEnable.Size = new System.Drawing.Size(15, 14);
			this.checkBoxRelayEnable.TabIndex = 22;
			this.checkBoxRelayEnable.UseVisualStyleBackColor = true;
			// 
			// labelReturnTime
			// 
			this.labelReturnTime.AutoSize = true;
			this.labelReturnTime.Location = new System.Drawing.Point(8, 73);
			this.labelReturnTime.Name = "labelReturnTime";
			this.labelReturnTime.Size = new System.Drawing.Size(122, 15);
			this.labelReturnTime.TabIndex = 14;
			this.labelReturnTime.Text = "Return Time (Seconds):";
			// 
			// labelHysterysz
			// 
			this.labelHysterysz.AutoSize = true;
			this.labelHysterysz.Location = new System.Drawing.Point(8, 99);
			this.labelHysterysz.Name = "labelHysterysz";
			this.labelHysterysz.Size = new System.Drawing.Size(99, 15);
			this.labelHysterysz.TabIndex = 15;
			this.labelHysterysz.Text = "Hysteresis (UNIT):";
			// 
			// labelRelayEnable
			// 
			this.labelRelayEnable.AutoSize = true;
			this.labelRelayEnable.Location = new System.Drawing.Point(8, 132);
			this.labelRelayEnable.Name = "labelRelayEnable";
			this.labelRelayEnable.Size = new System.Drawing.Size(78, 15);
			this.labelRelayEnable.TabIndex = 16;
			this.labelRelayEnable.Text = "Relay Enable:";
			// 
			// labelLogEnable
			// 
			this.labelLogEnable.AutoSize = true;
			this.labelLogEnable.Location = new System.Drawing.Point(8, 152);
			this.labelLogEnable.Name = "labelLogEnable";
			this.labelLogEnable.Size = new System.Drawing.Size(70, 15);
			this.labelLogEnable.TabIndex = 17;
			this.labelLogEnable.Text = "Log Enable:";
			// 
			// labelRelay
			// 
			this.labelRelay.AutoSize = true;
			this.labelRelay.Location = new System.Drawing.Point(115, 16);
			this.labelRelay.Name = "labelRelay";
			this.labelRelay.Size = new System.Drawing.Size(41, 15);
			this.labelRelay.TabIndex = 4;
			this.labelRelay.Text = "Relay:";
			// 
			// FormAlarmSettingsM02
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ClientSize = new System.Drawing.Size(298, 273);
			this.Controls.Add(this.groupBoxAlarms);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormAlarmSettingsM02";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Alarm Parameter Settings";
			this.groupBoxAlarms.ResumeLayout(false);
			this.groupBoxAlarms.PerformLayout();
			this.groupBoxAlarm.ResumeLayout(false);
			this.groupBoxAlarm.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHysteresis)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownReturnTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelayTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
