using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Over-compensation alarm listing per-phase, total and bound values for the day end and for
    /// the week.
    /// </summary>
    public class AlarmPhaseOverCompensationV18 : IAlarm
    {
        DeviceV18 device;
        DateTime dateTime;

        float _cL1;
        float _cL2;
        float _cL3;
        float _cTotal;
        float _cBound;

        float _cL1_weekly;
        float _cL2_weekly;
        float _cL3_weekly;
        float _cTotal_weekly;
        float _cBound_weekly;

        int _phaseOrder;

        public string ToHtml()
        {
            string alarms;

            // No device means an empty string, so callers can concatenate alarms without checks.
            if (device == null)
            {
                alarms = "";
            }
            else
            {
                alarms = ""
                    + "<table border='1' width='500' style='table-layout:fixed;word-break:break-all'>"
                    + "<colgroup><col width='25%' /> <col width='*' /></colgroup>"
                    + "<tr><td>Sunucu Zaman:</td><td>" + dateTime.ToString("yyyy-MM-dd HH:mm:ss")
                    + "</td></tr><tr><td>" + Language.getInstance().GetString("Faz Sırası:") + "</td><td>" + _phaseOrder
                    + "</td></tr><tr><td>Analiz Sebebi:</td><td>" + Language.getInstance().GetString("Aşırı Kompanzasyon")
                    + "</td></tr><tr><td>Gün Sonu C1 / C2 / C3 / ToplamC / Cascept:</td><td>"
                    + _cL1.ToString("0.00") + " / " + _cL2.ToString("0.00") + " / " + _cL3.ToString("0.00") + " / " + _cTotal.ToString("0.00") + " / " + _cBound
                    + "</td></tr><tr><td>Haftalık C1 / C2 / C3 / ToplamC / Cascept:</td><td>"
                    + _cL1_weekly.ToString("0.00") + " / " + _cL2_weekly.ToString("0.00") + " / " + _cL3_weekly.ToString("0.00") + " / " + _cTotal_weekly.ToString("0.00") + " / " + _cBound_weekly
                    + "</td></tr></table>";
            }

            return alarms;
        }
    }
}
