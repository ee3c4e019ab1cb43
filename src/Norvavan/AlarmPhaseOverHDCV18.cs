using System;
using System.Text;

namespace Norvavan
{
    namespace Tracking
    {
        public class AlarmPhaseOverHDCV18 : IAlarm
        {
            private DeviceV18 _device;
            private DateTime _dateTime;
            private int _phaseOrder;
            private string _harmonicOrder;
            private double _maxHarmonicRate;
            private int _setRate;
            private string _html;

            /// <summary>
            /// Builds the markup but is never called within this class; ToHtml returns the _html
            /// field instead.
            /// </summary>
            private string getHtml()
            {
                string html = "";
                // With no device, an empty string is produced instead of partial markup.
                if (_device == null) return html;
                html = html + "<dd>" + _dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "<br />";
                html = html + Language.getInstance().GetString("电网") + _phaseOrder + Language.getInstance().GetString("相高次谐波畸变率超限");
                html = html + "</dd>";

                html = html + "<div><h2>" + Language.getInstance().GetString("损失最严重谐波") + "</h2>";
                html = html + _harmonicOrder + "   ";
                html = html + _maxHarmonicRate.ToString("F1") + "%" + "/" + _setRate + "%" + "</div>";
                return html;
            }
            public string ToHtml()
            {
                // Gives back whatever _html holds, so this stays null until the field is assigned.
                return _html;
            }
        }
    }
}
