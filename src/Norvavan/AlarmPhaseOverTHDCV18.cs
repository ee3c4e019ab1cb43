using System;
using System.Text;

namespace Norvavan
{
    namespace Tracking
    {
        public class AlarmPhaseOverTHDCV18 : IAlarm
        {
            private DeviceV18 _device;
            private DateTime _dateTime;
            private int _phaseOrder;
            private string _harmonicOrder;
            private double _maxHarmonicRate;
            private int _setRate;
            private bool _succes;
          
            public string ToHtml()
            {

                string html = "";
                // Nothing is rendered unless _succes is true, even when a device is set.
                if (_device == null ||!_succes) return html;


                html = html + "<dd>" + _dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "<br />";
                html = html + Language.getInstance().GetString("电网") + _phaseOrder + Language.getInstance().GetString("相总谐波畸变率超限");
                html = html + "</dd>";

                html = html +"<div><h2>" + Language.getInstance().GetString("损失最严重谐波") +"</h2>";
                html = html + _harmonicOrder + "   ";
                // Output reads as measured/limit, e.g. 8.3%/5%; the limit is an integer, so it
                // carries no decimal.
                html = html +  _maxHarmonicRate.ToString("F1")+"%"+"/"+_setRate+"%"+ "</div>";

                return html;
            }
        }
    }
}
