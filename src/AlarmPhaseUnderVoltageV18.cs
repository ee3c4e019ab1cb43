using System;
using System.Text;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Alarme V18 Sous-tension
    ///     1 bit par phase
    /// </summary>
    public class AlarmPhaseUnderVoltageV18 : IAlarm
    {
        /// <summary>
        /// Instance du dispositif V18
        /// </summary>
        private DeviceV18 _device;

        /// <summary>
        /// Date et heure de l'enregistrement
        /// </summary>
        private DateTime _dateTime;

        /// <summary>
        /// Valeur instantannée d'alarme
        /// </summary>
        private double _L1V;

        /// <summary>
        /// Valeur instantannée d'alarme
        /// </summary>
        private double _L2V;

        /// <summary>
        /// Valeur instantannée d'alarme
        /// </summary>
        private double _L3V;

        /// <summary>
        /// Seuil
        /// </summary>
        private double _SetV;

        /// <summary>
        /// Ordre de la phase
        /// </summary>
        private int _phaseOrder;

        /// <summary>
        /// Phase voltages of the measurement that raised the alarm (tenths of a volt) and the
        /// under-voltage limit (parameter 15).
        /// </summary>
        public AlarmPhaseUnderVoltageV18(IDevice d, RecordPhaseAlarmsV18 e)
        {
            _dateTime = DateTime.Now;
            _device = d as DeviceV18;
            if (_device == null)
                return;
            _phaseOrder = e.PhaseOrder;
            DatabaseDeviceV18 db = (DatabaseDeviceV18)_device.DbDevice;
            RecordParametersV18 p = db.tableParameters.GetLastRecord();
            if (p != null)
                _SetV = p.Values32[15];
            RecordMeasurementsV18 m = db.tableMeasuremnets.GetRecord(e.MRecordId);
            if (m == null)
                return;
            _dateTime = m.Time;
            _L1V = m.Values32[2] * 0.1;
            _L2V = m.Values32[3] * 0.1;
            _L3V = m.Values32[4] * 0.1;
        }

        /// <summary>
        /// Convertit l'Alarme en format Html
        /// </summary>
        /// <returns></returns>
        public String ToHtml()
        {
            String xhtml = "";

            // With no device attached, the alarm renders as an empty string.
            if (_device == null)
            {
                xhtml += "";
                return xhtml;
            }


            // Date in general format, three phase voltages with two decimals, then the threshold
            // in its default format.
            xhtml = xhtml +
                " " + _dateTime.ToString("G") + "" +
                " " + Language.getInstance().GetString("L_UNDER_VOLTAGE") + "" +
                " " + _phaseOrder + "" +
                " " + Language.getInstance().GetString("L_STATUS") + "" +
                " " + _L1V.ToString("N2") + "" +
                " " + _L2V.ToString("N2") + "" +
                " " + _L3V.ToString("N2") + "" +
                " " + _SetV + "";

            return xhtml;
        }
    }
}
