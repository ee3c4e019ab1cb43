using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Over-temperature alarm of a V18 device (global bit 6), laid out like AlarmOverHeatV12: the
    /// device temperature (measurement 15) against its limit (parameter 20), in whole degrees.
    /// </summary>
    public class AlarmOverHeatV18 : IAlarm
    {
        private DeviceV18 device;
        private DateTime dateTime;
        private int temperature;
        private int temperatureBound;

        public AlarmOverHeatV18(IDevice d, RecordGlobalAlarmsV18 e)
        {
            dateTime = DateTime.Now;
            device = d as DeviceV18;
            if (device == null)
                return;
            DatabaseDeviceV18 db = (DatabaseDeviceV18)device.DbDevice;
            RecordParametersV18 p = db.tableParameters.GetLastRecord();
            // The limit is read before the measurement, so it is shown even when the measurement
            // is missing.
            if (p != null)
                temperatureBound = p.Values32[20];
            RecordMeasurementsV18 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            // Missing measurement: the time stays at the current time and the temperature stays 0.
            if (m == null)
                return;
            dateTime = m.Time;
            temperature = m.Values32[15];
        }

        public string ToHtml()
        {
            string html = "";
            if (device == null) return html;

            html = html + "<dd>" + dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "<br />";
            html = html + Language.getInstance().GetString("装置温度") + Language.getInstance().GetString("温度过高")
                + "</dd>";
            html = html + "<div>" + Language.getInstance().GetString("温度") + "</div>";
            html = html + temperature + Language.getInstance().GetString("°C超过上限值")
                + temperatureBound + Language.getInstance().GetString("°C") + "</br>";
            return html;
        }
    }
}
