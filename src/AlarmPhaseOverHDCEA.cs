using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Report entry for a phase whose harmonic rate went above the set limit.
    /// </summary>
    public class AlarmPhaseOverHDCEA : IAlarm
    {
        private DeviceEA _device;
        private DateTime _dateTime;
        private int _phaseOrder;
        private string _harmonicOrder;
        private double _maxHarmonicRate;
        private int _setRate;
        private string _html;

        private String getHtml()
        {
            String output = "";
            if (_device == null)
                return "";

            // Builds the entry from the phase, the harmonic order and the measured rate over the
            // set rate, for example "12.34 / 10". With no device set it returns an empty string.
            output = 
            output + "<BR>" + _dateTime.ToString("yyyy.MM.dd HH:mm:ss") + "<BR>" +
            Language.getInstance().GetString("PHESINIZ") + ";" + _phaseOrder + ") " +
            Language.getInstance().GetString("HARMONIK_YUZDESI") + "<BR>" +
            Language.getInstance().GetString("HARMONIK_TIP_ALARMI") + "<BR>" +
            Language.getInstance().GetString("HARMONIK_DERECESI") + ": " + _harmonicOrder + "<BR>" +
            _maxHarmonicRate.ToString("0.00") + " / " + _setRate + "<BR /><BR />";
            return output;
        }

        /// <summary>
        /// Returns the stored _html field, not the output of getHtml().
        /// </summary>
        public String ToHtml()
        {
            return _html;
        }
        
    }
}
