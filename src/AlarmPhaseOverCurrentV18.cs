/*
 * Captures a per-phase overcurrent alarm as an HTML table row. The constructor copies the phase
 * number and converts the three phase currents of the referenced measurement record, and ToHtml
 * lays them out with the setpoint. The time defaults to the moment of construction and is replaced
 * by the measurement time only when that record is found.
 */
using System;
namespace Norvavan.Tracking {
	public class AlarmPhaseOverCurrentV18 : IAlarm {
		private DeviceV18 _device;
		private DateTime _dateTime;
		private double _L1A;
		private double _L2A;
		private double _L3A;
		private double _SetA;
		private int _phaseOrder;

		/// <summary>
		/// Phase currents of the measurement that raised the alarm (raw x factor x 0.001) and the
		/// fixed limit of 8 x factor.
		/// </summary>
		public AlarmPhaseOverCurrentV18(IDevice d, RecordPhaseAlarmsV18 e) {
			_dateTime = DateTime.Now;
			_device = d as DeviceV18;
			if (_device == null) {
				return;
			}
			_phaseOrder = e.PhaseOrder;
			RecordMeasurementsV18 m = ((DatabaseDeviceV18)_device.DbDevice).tableMeasuremnets.GetRecord(e.MRecordId);
			if (m == null) {
				return;
			}
			_dateTime = m.Time;
			// Example: a raw value of 1500 with factor 20 gives 1500 x 20 x 0.001 = 30 A, and the
			// limit with that factor is 8 x 20 = 160.
			_L1A = (double)m.Values32[5] * m.Values32[0] * 0.001;
			_L2A = (double)m.Values32[6] * m.Values32[0] * 0.001;
			_L3A = (double)m.Values32[7] * m.Values32[0] * 0.001;
			_SetA = 8 * m.Values32[0];
		}

		public string ToHtml() {
			string name = "";
			object[] langNames;
			if (_device == null) {
				name = "";
			}
			else {
				string str = name;
				langNames = new object[18];
				langNames[0] = str;
				langNames[1] = "<br><tr><td>";
				langNames[2] = _dateTime.ToString("dd / MM / yyyy HH:mm:ss");
				langNames[3] = "</td><td>";
				langNames[4] = Language.getInstance().GetString("Current_");
				langNames[5] = "L";
				langNames[6] = _phaseOrder.ToString();
				langNames[7] = "</td><td width=234>";
				langNames[8] = Language.getInstance().GetString("Instantaneous");
				langNames[9] = "</td><td width=234>     IL1 = ";
				langNames[10] = _L1A.ToString("F4");
				langNames[11] = "      IL2 =";
				langNames[12] = _L2A.ToString("F4");
				langNames[13] = "       IL3=";
				langNames[14] = _L3A.ToString("F4");
				langNames[15] = "        Setpoint =";
				// The setpoint is a double placed unformatted, so it prints with default
				// formatting, unlike the currents, which use F4.
				langNames[16] = _SetA;
				langNames[17] = "</td></tr>";
				name = string.Concat(langNames);
			}
			return name;
		}
	}
}
