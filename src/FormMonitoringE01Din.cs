using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Live values of a DIN-rail EA analyser (header program version 256), read with
    /// DeviceCommunicationEA.ReadMeasurements: [0] voltage ratio ×10, [1] current ratio, [3..5]
    /// voltages ×10, [6..8] currents, [9..11] active and [12..14] reactive powers (signed),
    /// [18..20] cos φ ×1000 (signed), totals [28] active, [27] inductive, [26] capacitive, [30]
    /// apparent, as in LastValuesEA and Device2EA.
    /// </summary>
    public class FormMonitoringE01Din : FormMonitoringBase
    {
        protected DeviceCommunicationEA _deviceCommunication;

        public FormMonitoringE01Din(RecordDeviceDetail0 rdd0, RecordDeviceDetail1 rdd1, int language)
        {
            _deviceCommunication = new DeviceCommunicationEA(rdd0);
            Name = "FormMonitoringE01Din";
            Init(rdd0, rdd1, language, StandardRows);
            AddButton("Pulse outputs", buttonPulseOut_Click);
        }

        /// <summary>
        /// The refresh waits while the dialog talks to the device.
        /// </summary>
        private void buttonPulseOut_Click(object sender, EventArgs e)
        {
            lock (_ioLock)
            {
                new FormPulseOut(_deviceCommunication).ShowDialog(this);
            }
        }

        protected override int[] ReadValues()
        {
            return _deviceCommunication.ReadMeasurements();
        }

        protected override void ShowValues(int[] v)
        {
            ShowEA(this, v);
        }

        /// <summary>
        /// Shared with FormMonitoringMultiser02, which reads the same measurement block.
        /// </summary>
        internal static void ShowEA(FormMonitoringBase form, int[] v)
        {
            double power = v[0] * v[1] * 0.1 * 0.001;
            double[] u = new double[3], i = new double[3], p = new double[3], q = new double[3], cos = new double[3];
            for (int k = 0; k < 3; k++)
            {
                u[k] = v[3 + k] * v[0] * 0.01;
                i[k] = v[6 + k] * v[1] * 0.001;
                p[k] = Signed(v[9 + k]) * power;
                q[k] = Signed(v[12 + k]) * power;
                cos[k] = Signed(v[18 + k]) * 0.001;
            }
            form.ShowStandard(u, i, p, q, cos, v[28] * power, v[27] * power, v[26] * power, v[30] * power);
        }
    }
}
