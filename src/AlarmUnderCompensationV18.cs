using System;
using System.Text;

namespace Norvavan.Tracking
{
    public class AlarmUnderCompensationV18 : IAlarm
    {
        DeviceV18 device ;
        DateTime dateTime;
        float _iL1, _iL2, _iL3, _iTotal, _iBound;
        float _iL1_weekly, _iL2_weekly, _iL3_weekly, _iTotal_weekly, _iBound_weekly;

        /// <summary>
        /// Returns an empty string, never null, when no device is set; otherwise one table row with
        /// instantaneous and weekly-average cells.
        /// </summary>
        public string ToHtml()
        {
            string name = "";
            if (device == null)
            {
                name = "";
            }
            else
            {
                // Currents use F4, so 1.5f prints "1.5000"; the bounds use default float
                // formatting, so 12.5f prints "12.5".
                name = name + "<br><tr><td>" + dateTime.ToString("dd / MM / yyyy HH:mm:ss") +"</td><td>"+ Language.getInstance().GetString("Phase_Under_Compensation") + "</td><td>"+Language.getInstance().GetString("Instantaneous") + "</td><td width=234>IL1=" + _iL1.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL2=" +_iL2.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL3=" + _iL3.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "I_total=" + _iTotal.ToString("F4") + "&nbsp; &nbsp;" + "&nbsp;  Bound =" + _iBound  + "    </td><td width=10>&nbsp; &nbsp; &nbsp;</td><td>average_week   [A]</td><td width=234>    IL1=" + _iL1_weekly.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL2=" + _iL2_weekly.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "IL3=" + _iL3_weekly.ToString("F4") + "&nbsp; &nbsp; &nbsp;" + "I_total=" + _iTotal_weekly.ToString("F4") + "&nbsp; &nbsp;" + "&nbsp;  Bound =" + _iBound_weekly + "</td></tr>";
            }
            return name;
        }
    }
}
