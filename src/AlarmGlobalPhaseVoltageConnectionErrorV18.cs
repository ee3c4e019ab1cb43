/*
 * Builds the alarm-report table row for a global voltage connection error. The constructor keeps
 * the device and looks up the time of the referenced measurement, and ToHtml renders that time
 * with the localized Voltage and Error texts.
 */
using System;
namespace Norvavan.Tracking {
	public class AlarmGlobalPhaseVoltageConnectionErrorV18 : IAlarm {
		private DeviceV18 device;
		private DateTime dateTime;

		public AlarmGlobalPhaseVoltageConnectionErrorV18(IDevice d, RecordGlobalAlarmsV18 e) {
			this.device = d as DeviceV18;
			if (this.device == null) {
				return;
			}
			this.dateTime = (this.device.DbDevice as DatabaseDeviceV18).tableMeasuremnets.GetTime(e.MRecordId);
		}

		public string ToHtml() {
			string name = "";
			string[] nameVoltageError;
			// If the constructor was given a device that is not a DeviceV18, device is null and
			// the row is an empty string.
			if (this.device == null) {
				name = "";
			}
			else {
				string str = name;
				nameVoltageError = new string[8];
				nameVoltageError[0] = str;
				nameVoltageError[1] = "<br><tr><td>";
				nameVoltageError[2] = this.dateTime.ToString("dd / MM / yyyy HH:mm:ss");
				nameVoltageError[3] = "</td><td>";
				nameVoltageError[4] = Language.getInstance().GetString("Voltage");
				nameVoltageError[5] = "</td><td>";
				nameVoltageError[6] = Language.getInstance().GetString("Error");
				nameVoltageError[7] = "</td></tr>";
				name = string.Concat(nameVoltageError);
			}
			return name;
		}
	}
}
