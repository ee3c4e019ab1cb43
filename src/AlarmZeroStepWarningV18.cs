/*
 * Turns a global alarm record for a zero meter step into one HTML paragraph. The constructor keeps
 * the device and looks up the measurement time for the record's MRecordId, and ToHtml prints that
 * time, the device description and a red, translated warning.
 */
using System;
using System.Text;

namespace Norvavan.Tracking
{
    public class AlarmZeroStepWarningV18 : IAlarm
    {
        private DeviceV18 device;
        private DateTime dateTime;
        public AlarmZeroStepWarningV18(IDevice device, RecordGlobalAlarmsV18 alarmRecord)
        {
            this.device = device as DeviceV18;
            if (this.device == null)
            {
                return;
            }
            // The cast assumes DbDevice is a DatabaseDeviceV18; any other type throws
            // InvalidCastException here.
            this.dateTime = ((DatabaseDeviceV18)this.device.DbDevice).tableMeasuremnets.GetTime(alarmRecord.MRecordId);
        }
        #region IAlarm 成员

        public string ToHtml()
        {
            if (device == null)
            {
                return "";
            }

            // The device name comes from its description.
            return "<p>" + dateTime.ToString() + " " + device.Info.rdd1.Description + ",<span style='color:red;'>" + Language.getInstance().GetString("Meter step zero") + ".</span></p>";
        }
        #endregion
    }
}
