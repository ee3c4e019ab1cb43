using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Live values of a V12 controller, read with DeviceCommunicationV12 (layout as V18, cos φ
    /// ×100). The statics are what FormCapacitorDetect works with while this window runs: the last
    /// measurements (deviceValues; [50] & 4095 active steps, [11..13] phase reactive powers), the
    /// manual-mode register 12293 (step block word 5) and a queue of FC6 texts (Modbus.Fc6) sent
    /// before each read.
    /// </summary>
    public class FormMonitoringV12 : FormMonitoringBase
    {
        public static bool _manuelModBit;
        public static double[] deviceValues = new double[60];
        /// <summary>
        /// True while a capacitor detection started from this window runs.
        /// </summary>
        public static bool kondansator_ogrenmedemi;
        /// <summary>
        /// Current transformer factor, measurement word 0.
        /// </summary>
        public static int curenttansformater;

        private static readonly Queue<string> _commands = new Queue<string>();

        private DeviceCommunicationV12 _deviceCommunication;
        private Modbus _modbus;

        public FormMonitoringV12(RecordDeviceDetail0 rdd0, RecordDeviceDetail1 rdd1, int language)
        {
            _deviceCommunication = new DeviceCommunicationV12(rdd0);
            _modbus = new Modbus();
            Name = "FormMonitoringV12";
            Init(rdd0, rdd1, language, StandardRows);
            AddButton("Capacitor detection", buttonCapacitorDetect_Click);
        }

        /// <summary>
        /// Queues an FC6 request given as Modbus.Fc6 text ("6 - addrHi - addrLo - valHi - valLo").
        /// </summary>
        public static void insertCommand(string command)
        {
            lock (_commands)
            {
                _commands.Enqueue(command);
            }
        }

        protected override void BeforeRead()
        {
            while (true)
            {
                string command;
                lock (_commands)
                {
                    if (_commands.Count == 0)
                        return;
                    command = _commands.Dequeue();
                }
                lock (_ioLock)
                {
                    if (!SendCommand(command))
                        Logger.getInstance().Error(_rdd0.Id, "FormMonitoringV12", "SendCommand", command);
                }
            }
        }

        /// <summary>
        /// Builds the RTU frame (unit id, the five bytes of the text, CRC) and sends it.
        /// </summary>
        private bool SendCommand(string command)
        {
            string[] parts = command.Split('-');
            byte[] frame = new byte[parts.Length + 3];
            frame[0] = _rdd0.DeviceOrder;
            for (int k = 0; k < parts.Length; k++)
                frame[k + 1] = byte.Parse(parts[k].Trim());
            byte[] crc = new byte[2];
            _modbus.GetCRC(frame, ref crc);
            frame[frame.Length - 2] = crc[0];
            frame[frame.Length - 1] = crc[1];

            bool result = false;
            if (_modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, System.IO.Ports.Parity.None, System.IO.Ports.StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder))
                result = _modbus.DummySendFc6(frame, _rdd0.IpSelection.ToString());
            _modbus.Close(_rdd0.IpSelection.ToString());
            return result;
        }

        protected override int[] ReadValues()
        {
            int[] values = _deviceCommunication.ReadMeasurements();
            if (values == null)
                return null;
            int[] steps = _deviceCommunication.ReadSteps();
            if (steps != null)
                _manuelModBit = steps[5] != 0;
            for (int k = 0; k < values.Length && k < deviceValues.Length; k++)
                deviceValues[k] = (k >= 11 && k <= 13) || (k >= 17 && k <= 19) ? Signed(values[k]) : values[k];
            curenttansformater = values[0];
            return values;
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
                cos[k] = Signed(v[17 + k]) * 0.01;
            }
            ShowStandard(u, i, p, q, cos, v[27] * f, v[26] * f, v[25] * f, v[29] * f);
        }

        /// <summary>
        /// Puts the controller into manual mode (register 12293 = 1) and runs the detection
        /// wizard; the wizard writes 0 back when it ends.
        /// </summary>
        private void buttonCapacitorDetect_Click(object sender, EventArgs e)
        {
            insertCommand(_modbus.Fc6(12293, 1));
            kondansator_ogrenmedemi = true;
            FormCapacitorDetect form = new FormCapacitorDetect(_language);
            form.ShowDialog(this);
        }
    }
}
