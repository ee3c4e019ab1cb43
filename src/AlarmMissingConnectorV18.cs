/*
 * Formats a missing-connector alarm from a V18 global alarm record as one HTML line: a red
 * timestamp looked up in the device's measurement table, then localized text with the connector
 * number.
 */
using System;

namespace Norvavan.Tracking
{
    public class AlarmMissingConnectorV18 : IAlarm
    {
        private DeviceV18 device;
        private DateTime dateTime;
        private int i;
        /// <summary>
        /// If the device is not a DeviceV18 the constructor stops early, leaving device null, so
        /// ToHtml returns an empty string.
        /// </summary>
        public AlarmMissingConnectorV18(IDevice d, RecordGlobalAlarmsV18 e, int m)
        {
            this.device = d as DeviceV18;
            if (device == null)
            {
                return;
            }
            this.dateTime = (this.device.DbDevice as DatabaseDeviceV18).tableMeasuremnets.GetTime(e.MRecordId);
            this.i = m;
        }
        public string ToHtml()
        {
            string s = "";
            if (device != null)
            {
                s = s + "<font color = \"Red\"><b>" + this.dateTime.ToString("dd-MM-yy HH:mm:ss") + "</b></font>  -  ";
                // The zero-based index m from the finder is shown plus one, so bit 0 prints
                // connector 1.
                s = s + "<b><u>" + Language.getInstance().GetString("p5e35e8130924fce9fc0aa4f49805897") + ": " + (this.i + 1) + "</u></b>    <font color = \"Red\"><b>" +
                    Language.getInstance().GetString("p5e35e8130924fce9fc0aa4f49805897") + "!</b></font>";
            }
            return s;
        }
    }
}
