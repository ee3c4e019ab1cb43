using System;

namespace Norvavan.Tracking
{
	/// <summary>
	/// One overvoltage alarm on an EA device, rendered as a short HTML block.
	/// </summary>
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
		/// Returns an empty string when no EA device was attached, so callers can concatenate
		/// results without null checks.
		/// </summary>
		public string ToHtml()
		{
			string result = "";
			if (this._device != null)
			{
				// Phase voltages are shown with two decimals and thousands grouping in the current
				// culture, while the set value is printed as it is.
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
