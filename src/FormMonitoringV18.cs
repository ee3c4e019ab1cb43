using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Live values of a V18 controller, read with DeviceCommunicationV18.ReadMeasurements: [0]
    /// current factor, [2..4] voltages ×10, [5..7] currents, [8..10] active and [11..13] reactive
    /// powers (signed), [17..19] cos φ ×1000 (signed), [25..27] total capacitive, inductive and
    /// active power, [29] apparent power.
    /// </summary>
    public class FormMonitoringV18 : FormMonitoringBase
    {
        private DeviceCommunicationV18 _deviceCommunication;
        private int _presetModelIndex;
        private int _presetVersionIndex;

        /// <summary>
        /// The preset pair is the model and program version Builder found in the header.
        /// </summary>
        public FormMonitoringV18(RecordDeviceDetail0 rdd0, RecordDeviceDetail1 rdd1, int language, int presetModelIndex, int presetVersionIndex)
        {
            _deviceCommunication = new DeviceCommunicationV18(rdd0);
            _presetModelIndex = presetModelIndex;
            _presetVersionIndex = presetVersionIndex;
            Name = "FormMonitoringV18";
            Init(rdd0, rdd1, language, StandardRows);
        }

        protected override int[] ReadValues()
        {
            return _deviceCommunication.ReadMeasurements();
        }

        protected override void ShowValues(int[] v)
        {
            double f = v[0] * 0.001;
            double[] u = new double[3], i = new double[3], p = new double[3], q = new double[3], cos = new double[3];
            for (int k = 0; k < 3; k++)
            {
                u[k] = v[2 + k] * 0.1;
                i[k] = v[5 + k] * f;
                p[k] = v[8 + k] * f;
                q[k] = Signed(v[11 + k]) * f;
                cos[k] = Signed(v[17 + k]) * 0.001;
            }
            ShowStandard(u, i, p, q, cos, v[27] * f, v[26] * f, v[25] * f, v[29] * f);
        }
    }
}
