/*
 * Wraps a stored V18 global alarm as a step-change warning. The constructor looks up the time of
 * the alarm's measurement record, and ToHtml renders that time with two localized labels as an
 * HTML fragment.
 */
using System;

namespace Norvavan.Tracking
{
	public class AlarmChangeStepWarningV18 : IAlarm
	{
		private DeviceV18 device;
		private DateTime dateTime;

		public AlarmChangeStepWarningV18(IDevice device, RecordGlobalAlarmsV18 alarm)
		{
			this.device = (device as DeviceV18);
			if (this.device == null)
			{
				// When the device is not a DeviceV18, dateTime keeps its default value and ToHtml
				// returns an empty string.
				return;
			}
			this.dateTime = ((DatabaseDeviceV18)this.device.DbDevice).tableMeasuremnets.GetTime(alarm.MRecordId);
		}

		public string ToHtml()
		{
			string result = "";
			if (this.device != null)
			{
				result = string.Concat(new string[]
				{
					result,
					"<b>",
					this.dateTime.ToString("yyyy/MM/dd HH:mm:ss"),
					"</b><br>",
					Language.getInstance().GetString("step_change"),
					"</b><br>",
					Language.getInstance().GetString("warning"),
					" 1"
				});
			}
			return result;
		}
	}
}
