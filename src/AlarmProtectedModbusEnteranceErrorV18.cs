/*
 * Turns a global alarm record about a protected Modbus password error into one HTML paragraph. The
 * constructor keeps the device and looks up the measurement time for the record's MRecordId, and
 * ToHtml prints that time, the device description and a red, translated warning.
 */
using System;
using System.Text;
namespace Norvavan.Tracking
{
    public class AlarmProtectedModbusEnteranceErrorV18 : IAlarm
    {
        private DeviceV18 device;
        private DateTime dateTime;
        public AlarmProtectedModbusEnteranceErrorV18(IDevice device, RecordGlobalAlarmsV18 alarmRecord)
        {
            this.device = device as DeviceV18;
            // A device that is not a DeviceV18 leaves both fields unset, and ToHtml then returns
            // an empty string.
            if (this.device == null)
            {
                return;
            }
            this.dateTime = ((DatabaseDeviceV18)this.device.DbDevice).tableMeasuremnets.GetTime(alarmRecord.MRecordId);
        }
        #region IAlarm 成员

        public string ToHtml()
        {
            if (device == null)
            {
                return "";
            }

            return "<p>" + dateTime.ToString() + " " + device.Info.rdd1.Description + ",<span style='color:red;'>" + Language.getInstance().GetString("Protected modbus password error. Device changing will be removed.") + "</span></p>";
        }
        #endregion
    }
}
