using System;
using System.Text;

namespace Norvavan.Tracking
{
    public class AlarmPhaseOverCompensationV12 : IAlarm
    {
        private DeviceV12 device;
        private DateTime dateTime;
        private float _cL1, _cL2, _cL3, _cTotal, _cBound;
        private float _cL1_weekly, _cL2_weekly, _cL3_weekly, _cTotal_weekly, _cBound_weekly;
        private byte _phaseOrder;

        /// <summary>
        /// Builds one table row of 15 cells, or returns an empty string when no device is set, so
        /// the caller can append the result without checking.
        /// </summary>
        public string ToHtml()
        {
            String _row = "";

            // Without a device there is no row at all, not even an empty one.
            if (device != null)
            {
                // Every value is concatenated into the markup without HTML encoding, so the
                // localized strings end up in the page as they are.
                _row = _row
                    + "<tr>"
                    + "<td>" + dateTime.ToString("yyyy-MM-dd # HH:mm") + "</td>"
                    + "<td class='error2'>" + Language.getInstance().GetString("PHASE_OVER_COMPENSATION_In_Record") + "</td>"
                    + "<td class='error2'>" + _phaseOrder + "</td>"
                    + "<td class='nameLocation'>" + Language.getInstance().GetString("DEVICE_Location") + "</td>"
                    + "<td class='stringValues'>" + _cL1.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cL2.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cL3.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cTotal.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cBound + "</td>"
                    + "<td class='nameLocation2'>" + "</td>"
                    + "<td class='stringValues'>" + _cL1_weekly.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cL2_weekly.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cL3_weekly.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cTotal_weekly.ToString("P") + "</td>"
                    + "<td class='stringValues'>" + _cBound_weekly + "</td>"
                    + "</tr>";
            }

            return _row;
        }
    }
}
