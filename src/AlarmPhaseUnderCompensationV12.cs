using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Under-compensation alarm, same layout as the over-compensation one but with current values.
    /// </summary>
    public class AlarmPhaseUnderCompensationV12 : IAlarm
    {
        DeviceV12 device;
        DateTime dateTime;

        float _iL1;
        float _iL2;
        float _iL3;
        float _iTotal;
        float _iBound;

        float _iL1_weekly;
        float _iL2_weekly;
        float _iL3_weekly;
        float _iTotal_weekly;
        float _iBound_weekly;

        int _phaseOrder;

        public string ToHtml()
        {
            string alarms;

            // A missing device yields an empty string, not an empty table.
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
                    + "</td></tr><tr><td>Analiz Sebebi:</td><td>" + Language.getInstance().GetString("Kompanzasyon Yetersiz")
                    + "</td></tr><tr><td>Gün Sonu I1 / I2 / I3 / ToplamI / Cascept:</td><td>"
                    + _iL1.ToString("0.00") + " / " + _iL2.ToString("0.00") + " / " + _iL3.ToString("0.00") + " / " + _iTotal.ToString("0.00") + " / " + _iBound
                    + "</td></tr><tr><td>Haftalık I1 / I2 / I3 / ToplamI / Cascept:</td><td>"
                    + _iL1_weekly.ToString("0.00") + " / " + _iL2_weekly.ToString("0.00") + " / " + _iL3_weekly.ToString("0.00") + " / " + _iTotal_weekly.ToString("0.00") + " / " + _iBound_weekly
                    + "</td></tr></table>";
            }

            return alarms;
        }
    }
}
