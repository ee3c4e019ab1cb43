using System;
namespace Norvavan.Tracking
{
    /// <summary>
    /// System error alarm of a V12 device (global bit 5), laid out like AlarmSystemErrorV18.
    /// </summary>
    public class AlarmSystemErrorV12 : IAlarm
	{
		private DeviceV12 device;
		private DateTime dateTime;

		public AlarmSystemErrorV12(IDevice d, RecordGlobalAlarmsV12 e)
		{
			this.device = d as DeviceV12;
			if (this.device == null)
			{
				return;
			}
			// Only the time is needed, so only the time is read. dateTime stays default when the
			// device does not match, but ToHtml then prints nothing.
			this.dateTime = (this.device.DbDevice as DatabaseDeviceV12).tableMeasuremnets.GetTime(e.MRecordId);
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
				name = string.Concat(new string[] { name, "<br><tr><td>", this.dateTime.ToString("dd / MM / yyyy HH:mm:ss"), "</td><td>", Language.getInstance().GetString("System"), "</td><td>", Language.getInstance().GetString("Error"), "</td></tr>" });
			}
			return name;
		}
	}
}
