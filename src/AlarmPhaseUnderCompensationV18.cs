using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Alarm for phase under-compensation on a V18 device. It renders the current and weekly values
    /// as an HTML block.
    /// </summary>
    public class AlarmPhaseUnderCompensationV18 : IAlarm
    {
        #region VARIABLE

        private DeviceV18 device;
        private DateTime dateTime;

        private float _iL1;
        private float _iL2;
        private float _iL3;
        private float _iTotal;
        private float _iBound;

        private float _iL1_weekly;
        private float _iL2_weekly;
        private float _iL3_weekly;
        private float _iTotal_weekly;
        private float _iBound_weekly;

        private int _phaseOrder;
        #endregion


        #region METHOD

        /// <summary>
        /// Returns null when the restriction check is true, and an empty string when there is no
        /// device.
        /// </summary>
        public string ToHtml()
        {
            if (RunningFunctionController.IsRestrictExecute(RunningFunctionController.ALARM_PHASE_UNDER_COMP_V18_TO_HTML))
                return null;

            string returnValue = "";

            if (device == null)
                return "";

            returnValue += "<div  style='width: 95%;padding-left: 5px; font: 12px Arial;margin-bottom: 15px;'> ";
            returnValue += "<table   style='width: 100%;'> ";
            returnValue += "<tr> ";
            returnValue += "<td  style='background-color: #F7C325; width: 60%;height: 20px' Align='Left'> ";
            // The timestamp format is fixed, so it does not follow the user's culture.
            returnValue += dateTime.ToString("yyyy-MM-dd HH:mm:ss") + " ";
            returnValue += Language.getInstance().GetString("LB_PHASE_ABNORMAL");
            returnValue += "</td> ";
            returnValue += "<td  style='background-color: #F7C325; width: 40%;height: 20px;padding-right: 5px;' Align='Right'> ";
            returnValue += "" + _phaseOrder + ": ";
            returnValue += "" + Language.getInstance().GetString("LB_TYPE") + ": ";
            returnValue += "</td> ";
            returnValue += "</tr> ";
            returnValue += "</table> ";
            returnValue += "<table   style='width: 100%;'> ";
            returnValue += "<tr> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border-left: 1px solid black;border-top: 1px solid black;border-bottom: 1px solid black'></td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>L1</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>L2</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>L3</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>TOTAL</td> ";
            returnValue += "<td  style='width:15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>Q</td> ";
            returnValue += "</tr> ";
            returnValue += "<tr> ";
            returnValue += "<td  style='width: 15%;background-color:#EFEFEF;height: 15px;border-left: 1px solid black;border-right: 1px solid black;border-bottom: 1px solid black'>kVar</td> ";
            // Phase values use three decimals, for example 1.5 shows as "1.500".
            returnValue += "<td  style='width: 15%;background-color:#EFEFEF;height: 15px;border-right: 1px solid black;border-bottom: 1px solid black'>" + _iL1.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;background-color:#EFEFEF;height: 15px;border-right: 1px solid black;border-bottom: 1px solid black'>" + _iL2.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;background-color:#EFEFEF;height: 15px;border-right: 1px solid black;border-bottom: 1px solid black'>" + _iL3.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;background-color:#EFEFEF;height: 15px;border-right: 1px solid black;border-bottom: 1px solid black'>" + _iTotal.ToString("0.000") + "</td> ";
            // The bound value is printed with default formatting and not with three decimals.
            returnValue += "<td  style='width:15%;background-color:#EFEFEF;height: 15px;border-left: 1px solid black;border-right: 1px solid black;border-bottom: 1px solid black'>" + _iBound + "%</td> ";
            returnValue += "</tr> ";
            returnValue += "<tr> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border-left: 1px solid black;border-bottom: 1px solid black'>kVar a.</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>" + _iL1_weekly.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>" + _iL2_weekly.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>" + _iL3_weekly.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width: 15%;height: 15px;background-color:#EFEFEF;border: 1px solid black'>" + _iTotal_weekly.ToString("0.000") + "</td> ";
            returnValue += "<td  style='width:15%;height: 15px;background-color:#EFEFEF;border-left: 1px solid black;border-bottom: 1px solid black;border-right: 1px solid black'>" + _iBound_weekly + "%</td> ";
            returnValue += "</tr> ";
            returnValue += "</table> ";
            returnValue += "</div> ";

            return returnValue;
        }
        #endregion
    }
}
