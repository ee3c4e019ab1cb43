/*
 * Builds an HTML line for an EA over-voltage phase alarm. The constructor takes the threshold from
 * the latest alarm definition, then the time and all three phase voltages from the measurement
 * record that raised the alarm. ToHtml prints every phase voltage, not only the alarming one,
 * followed by the threshold.
 */
using System;

namespace Norvavan.Tracking
{
	public class AlarmPhaseOverVoltageEA : IAlarm
	{
		private DeviceEA _device;
		private DateTime _dateTime;
		private double _L1V;
		private double _L2V;
		private double _L3V;
		private double _SetV;
		private int _phaseOrder;

		/// <summary>
		/// Phase voltages of the measurement that raised the alarm, scaled as RecordPhaseAlarmsEA
		/// compares them, and the alarm definition's SetOverVoltage.
		/// </summary>
		public AlarmPhaseOverVoltageEA(IDevice d, RecordPhaseAlarmsEA e)
		{
		    _dateTime = DateTime.Now;
		    _device = d as DeviceEA;
		    if (_device == null)
		        return;
		    _phaseOrder = e.PhaseOrder;
		    DatabaseDeviceEA db = (DatabaseDeviceEA)_device.DbDevice;
		    RecordAlarmDefinitionEA def = db.tableAlarmDefinition.GetLastRecord();
		    if (def != null)
		        _SetV = def.SetOverVoltage;
		    RecordMeasurementsEA m = db.tableMeasuremnets.GetRecord(e.MRecordId);
		    // A missing measurement record leaves all three voltages at 0 and the time at the
		    // current moment.
		    if (m == null)
		        return;
		    _dateTime = m.Time;
		    // Each phase value is scaled twice by 0.1 against a common factor. Example:
		    // Values32[0] = 2300 gives vLN = 230, and Values32[3] = 10 then gives _L1V = 10 * 230
		    // * 0.1 = 230.
		    double vLN = m.Values32[0] * 0.1;
		    _L1V = m.Values32[3] * vLN * 0.1;
		    _L2V = m.Values32[4] * vLN * 0.1;
		    _L3V = m.Values32[5] * vLN * 0.1;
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
					Language.getInstance().GetString("OverVoltage"),
					": ",
					this._L1V.ToString("N2"),
					" V, ",
					this._L2V.ToString("N2"),
					" V, ",
					this._L3V.ToString("N2"),
					" V, ",
					this._SetV,
					" V"
				});
			}
			return result;
		}
	}
}
