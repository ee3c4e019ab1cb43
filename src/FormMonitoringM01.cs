using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Live values of an M01 analyser, read with DeviceCommunicationM01.ReadInstantValues: [0]
    /// current ratio, [1] voltage ratio ×10, [2..4] voltages, [8..10] currents, [11..13] active
    /// and [14..16] reactive powers (signed), [20..22] power factor ×100 (signed), totals [31]
    /// active, [30] inductive, [24] capacitive, [27] apparent.
    /// </summary>
    public class FormMonitoringM01 : FormMonitoringBase
    {
        private DeviceCommunicationM01 _deviceCommunication;

        public FormMonitoringM01(RecordDeviceDetail0 rdd0, RecordDeviceDetail1 rdd1, int language)
        {
            _deviceCommunication = new DeviceCommunicationM01(rdd0);
            Name = "FormMonitoringM01";
            Init(rdd0, rdd1, language, StandardRows);
        }

        protected override int[] ReadValues()
        {
            return _deviceCommunication.ReadInstantValues();
        }

        protected override void ShowValues(int[] v)
        {
            double vt = v[1] * 0.1;
            double power = v[0] * vt * 0.001;
            double[] u = new double[3], i = new double[3], p = new double[3], q = new double[3], cos = new double[3];
            for (int k = 0; k < 3; k++)
            {
                u[k] = v[2 + k] * vt * 0.1;
                i[k] = v[8 + k] * v[0] * 0.001;
                p[k] = v[11 + k] * power;
                q[k] = Signed(v[14 + k]) * power;
                cos[k] = Signed(v[20 + k]) * 0.01;
            }
            ShowStandard(u, i, p, q, cos, v[31] * power, v[30] * power, v[24] * power, v[27] * power);
        }
    }
}
