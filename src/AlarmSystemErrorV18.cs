/*
 * Renders a global system-error alarm as an HTML table row holding the referenced measurement's
 * time and the localized Voltage and Error texts. With a device that is not a DeviceV18, the row
 * is empty.
 */
using System;
namespace Norvavan.Tracking
{
    public class AlarmSystemErrorV18 : IAlarm
	{
		private DeviceV18 device;
		private DateTime dateTime;

		public AlarmSystemErrorV18(IDevice d, RecordGlobalAlarmsV18 e)
		{
			this.device = d as DeviceV18;
			if (this.device == null)
			{
				return;
			}
			this.dateTime = (this.device.DbDevice as DatabaseDeviceV18).tableMeasuremnets.GetTime(e.MRecordId);
		}

		public string ToHtml()
		{
			string name = "";
			if (this.device == null)
			{
				name = "";
			}
			else
			{
				name = string.Concat(new string[] { name, "<br><tr><td>", this.dateTime.ToString("dd / MM / yyyy HH:mm:ss"), "</td><td>", Language.getInstance().GetString("Voltage"), "</td><td>", Language.getInstance().GetString("Error"), "</td></tr>" });
			}
			return name;
		}
	}
}
