/*
 * Renders a voltage-connection-error alarm for an EA device as one HTML line with a red timestamp
 * and two localized texts.
 */
using System;

namespace Norvavan.Tracking
{
    public class AlarmVoltageConnectionErrorEA : IAlarm
    {
        private DeviceEA device;
        private DateTime dateTime;
        public AlarmVoltageConnectionErrorEA(IDevice d, RecordGlobalAlarmsEA e)
        {
            // A device that is not a DeviceEA leaves this null; the timestamp is then never read
            // and ToHtml yields an empty string.
            this.device = d as DeviceEA;
            if (device == null)
            {
                return;
            }
            // The time comes from the measurement whose id the alarm record holds, and ToHtml
            // formats it as day-month-year and 24-hour time.
            this.dateTime = (this.device.DbDevice as DatabaseDeviceEA).tableMeasuremnets.GetTime(e.MRecordId);
        }
        public string ToHtml()
        {
            string s = "";
            if (device != null)
            {
                s = s + "<font color = \"Red\"><b>" + this.dateTime.ToString("dd-MM-yy HH:mm:ss") + "</b></font>  -  ";
                s = s + "<b><u>" + Language.getInstance().GetString("p30651d1e743d42069cde1e90e620ce85") + "</u></b>    <font color = \"Red\"><b>" +
                    Language.getInstance().GetString("p2c880a4ecf9c4eefadd362174083b7c2") + "!</b></font>";
            }
            return s;
        }
    }
}
