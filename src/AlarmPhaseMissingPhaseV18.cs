/*
 * Builds the HTML entry for an alarm saying that a V18 device missed detection of one phase. The
 * constructor stores the phase number and takes the alarm time from the referenced measurement
 * record. ToHtml renders both as a one-row table.
 */
using System;

namespace Norvavan.Tracking
{
    public class AlarmPhaseMissingPhaseV18 : IAlarm
    {
        private DeviceV18 _device;
        private DateTime _dateTime;
        private int _phaseOrder;

        public AlarmPhaseMissingPhaseV18(IDevice d, RecordPhaseAlarmsV18 e)
        {

            // The current time is set first so the alarm still has a time when the device is not a
            // DeviceV18 or its measurement record is not found.
            this._dateTime = DateTime.Now;
            this._device = d as DeviceV18;
            if (_device == null) { return; }
            _phaseOrder = e.PhaseOrder;

            RecordMeasurementsV18 recMeasurements = ((DatabaseDeviceV18)_device.DbDevice).tableMeasuremnets.GetRecord(e.MRecordId);
            if (recMeasurements == null) { return; }
            this._dateTime = recMeasurements.Time;

        }

        public string ToHtml()
        {
            if (InternalSwitch.flag_5000) return "";

            string retString = "";
            // A device that was not a DeviceV18 leaves the phase at 0, so nothing is rendered
            // rather than a row reading L0.
            if (_device == null) { return ""; }

            retString = retString +
						"Date/Time: " + _dateTime.ToString(StringConstants.DATE_TIME_MILLISEC) + "<br>" +
                        "<table border='1' cellpadding='3' cellspacing='0'>" +

                        "<tr bgcolor='" + AlarmColor.bgcolor + "' style=\"color:" + AlarmColor.fontColor + "\">" +
                       "<td>[[[ALARM]]]The device missed detection of Phase: </td>" +
                        "<td align='center'>L" + _phaseOrder + "</td>" + 
                        "</tr>" +
                        "</table>";
            return retString;
        }
    }
}
