/*
 * Turns a V12 phase alarm into a missing-phase HTML line. The constructor keeps the phase number
 * and the time of the measurement record that raised the alarm. ToHtml shows both with localized
 * labels.
 */
using System;

namespace Norvavan.Tracking
{
	public class AlarmPhaseMissingPhaseV12 : IAlarm
	{
		private DeviceV12 _device;
		private DateTime _dateTime;
		private int _phaseOrder;

		public AlarmPhaseMissingPhaseV12(IDevice device, RecordPhaseAlarmsV12 alarm)
		{
			// The current time is the fallback: it stays in place when the device is not V12 or
			// the measurement record cannot be found.
			this._dateTime = System.DateTime.Now;
			this._device = (device as DeviceV12);
			if (this._device == null)
			{
				// A non-V12 device leaves _device null, so ToHtml returns an empty string.
				return;
			}
			this._phaseOrder = alarm.PhaseOrder;
			RecordMeasurementsV12 record = ((DatabaseDeviceV12)this._device.DbDevice).tableMeasuremnets.GetRecord(alarm.MRecordId);
			if (record == null)
			{
				return;
			}
			this._dateTime = record.Time;
		}

		public string ToHtml()
		{
			string result = "";
			if (this._device != null)
			{
				result = string.Concat(new string[]
				{
					result,
					"<b>",
					this._dateTime.ToString("yyyy/MM/dd HH:mm:ss"),
					"</b><br>",
					Language.getInstance().GetString("L"),
					"</b><br>",
					Language.getInstance().GetString("phase"),
					" " + this._phaseOrder.ToString()
				});
			}
			return result;
		}
	}
}
