using System;

namespace Norvavan.Tracking
{
	/// <summary>
	/// One harmonic-distortion voltage alarm on an EA device.
	/// </summary>
	public class AlarmPhaseOverTHDVEA : IAlarm
	{
		private DeviceEA _device;
		private DateTime _dateTime;
		private int _phaseOrder;
		private string _harmonicOrder;
		private double _maxHarmonicRate;
		private int _setRate;

		/// <summary>
		/// Returns an empty string without a device. The harmonic order is printed as stored, and
		/// the rate is shown with two decimals.
		/// </summary>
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
