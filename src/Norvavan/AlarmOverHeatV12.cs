/*
 * Turns a V12 device's overheat alarm into an HTML fragment: the constructor pulls the temperature
 * limit from the newest parameter record and the temperature and time from the measurement the
 * alarm record points to, and ToHtml formats them with translated labels.
 */
using System;
using System.Text;

namespace Norvavan
{
    namespace Tracking
    {
        public class AlarmOverHeatV12 : IAlarm
        {
            private DeviceV12 device;
            private DateTime dateTime;
            private int temperature;
            private int temperatureBound;

            /// <summary>
            /// Device temperature (measurement 16) against its limit (parameter 12), in whole
            /// degrees.
            /// </summary>
            public AlarmOverHeatV12(IDevice d, RecordGlobalAlarmsV12 e)
            {
                // Fallback time, kept when the referenced measurement is missing.
                dateTime = DateTime.Now;
                device = d as DeviceV12;
                // For any other device type, device stays null and ToHtml returns an empty string.
                if (device == null)
                    return;
                DatabaseDeviceV12 db = (DatabaseDeviceV12)device.DbDevice;
                RecordParametersV12 p = db.tableParameters.GetLastRecord();
                // Without a parameter record the limit stays 0.
                if (p != null)
                    temperatureBound = p.Values32[12];
                RecordMeasurementsV12 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
                // A missing measurement leaves the temperature at 0 and the time at construction
                // time.
                if (m == null)
                    return;
                dateTime = m.Time;
                temperature = m.Values32[16];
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
                    + temperatureBound + Language.getInstance().GetString("°C")+"</br>";
                return html;
            }
        }
    }
}
