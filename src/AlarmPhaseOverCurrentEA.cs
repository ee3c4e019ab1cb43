using System;
using System.Linq;
using System.Text;

namespace Norvavan.Tracking
{
    public class AlarmPhaseOverCurrentEA : IAlarm
    {
        private DeviceEA _device;
        private DateTime _dateTime;
        private double _L1A;
        private double _L2A;
        private double _L3A;
        private double _SetA;
        private int _phaseOrder;
        public string ToHtml()
        {
            string empty = "";
            // With no device attached, the alarm text is an empty string, never null.
            if (_device != null)
            {
                // All three phase currents use one shared format string, while the limit and the
                // phase order are converted with default formatting.
                empty = string.Concat(new object[] { empty, Lang.GetText(108754), _dateTime.ToString(Lang.GetText(47056)), Lang.GetText(108774), Language.getInstance().GetString(Lang.GetText(108796)), Lang.GetText(109774), _phaseOrder, Lang.GetText(108836), Language.getInstance().GetString(Lang.GetText(45520)), Lang.GetText(185244), _L1A.ToString(Lang.GetText(110308)), Lang.GetText(110318), _L2A.ToString(Lang.GetText(110308)), Lang.GetText(110318), _L3A.ToString(Lang.GetText(110308)), Lang.GetText(110318), _SetA, Lang.GetText(110418) });
            }
            return empty;
        }
    }
}
