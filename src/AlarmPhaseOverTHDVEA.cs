/*
 * Builds an HTML line for an EA phase alarm on voltage THD. The constructor pulls data from three
 * tables of the device database: the threshold from the latest alarm definition, the time from the
 * measurement record, and the THD value from the harmonics record stored at that time. ToHtml
 * prints the phase, the order, the value and the threshold.
 */
using System;

namespace Norvavan.Tracking
{
	public class AlarmPhaseOverTHDVEA : IAlarm
	{
		private DeviceEA _device;
		private DateTime _dateTime;
		private int _phaseOrder;
		private string _harmonicOrder;
		private double _maxHarmonicRate;
		private int _setRate;

		/// <summary>
		/// The THD (order 1) of this phase's voltage in the second harmonics record
		/// read with the measurement (tenths of a percent), against the alarm definition's SetOverTHDV.
		/// </summary>
		public AlarmPhaseOverTHDVEA(IDevice d, RecordPhaseAlarmsEA e)
		{
		    _dateTime = DateTime.Now;
		    _device = d as DeviceEA;
		    if (_device == null)
		        return;
		    _phaseOrder = e.PhaseOrder;
		    DatabaseDeviceEA db = (DatabaseDeviceEA)_device.DbDevice;
		    // Only the most recent definition supplies the threshold. Without one, _setRate stays
		    // 0.
		    RecordAlarmDefinitionEA def = db.tableAlarmDefinition.GetLastRecord();
		    if (def != null)
		        _setRate = def.SetOverTHDV;
		    RecordMeasurementsEA m = db.tableMeasuremnets.GetRecord(e.MRecordId);
		    // Without a measurement record, _dateTime stays at the current time, and the harmonics
		    // lookup below uses that time.
		    if (m != null)
		        _dateTime = m.Time;
		    RecordHarmonics2EA h = db.tableHarmonics2.GetRecord(_dateTime);
		    // Each phase owns a 16-entry block of Values32 and only the block's first entry is
		    // read. Phase 1 gives index 0, phase 2 gives 16, phase 3 gives 32.
		    int block = (_phaseOrder - 1) * 16;
		    // With no harmonics record, _harmonicOrder stays null and string.Concat renders it as
		    // empty text. _maxHarmonicRate stays 0.
		    if (h == null)
		        return;
		    _harmonicOrder = "1";
		    // A raw value of 35 becomes 3.5.
		    _maxHarmonicRate = h.Values32[block] * 0.1;
		}

		public string ToHtml()
		{
			string result = "";
			if (this._device != null)
			{
				result = string.Concat(new object[]
				{
					result,
					"<b>",
					this._dateTime.ToString("yyyy/MM/dd HH:mm:ss"),
					"</b><br>",
					Language.getInstance().GetString("L"),
					": ",
					this._phaseOrder,
					", ",
					Language.getInstance().GetString("Voltage"),
					": ",
					Language.getInstance().GetString("Harmonic"),
					" THDV ",
					Language.getInstance().GetString("Order"),
					": ",
					this._harmonicOrder,
					", ",
					this._maxHarmonicRate.ToString("N2"),
					", ",
					this._setRate,
					" V"
				});
			}
			return result;
		}
	}
}
