using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Live values of a Multiser02 analyser (EA product code, header program version other than
    /// 256), read with DeviceCommunicationEA.ReadMeasurements, and the door to its settings
    /// dialogs. It owns the Modbus command queue of those dialogs (CommandListOperation): queued
    /// commands are sent before each read and their ReadWriteCompleted handlers run on the UI
    /// thread. Register map: ratios VTRF, CTRF 0x4000 (2); alarm selector 0x8001 (3), alarm
    /// get/set control 0x8004 (1 = get, 4 = got; 3 = set, 6 = stored), alarm record 0x8005 (11),
    /// alarm values 0x8008 (8), delay and return time 0x800C (2), alarm flags 0x800F; relay
    /// selector 0x8010, relay get/set control 0x8011, relay record 0x8012 (3: order, position,
    /// access status), relay position and access status 0x8013 (2) - all as the dialogs use them.
    /// The code gives no address for the connection type, demand settings, date and time, relay
    /// count and relay on/off; they are taken as 0x4002 (1), 0x4003 (2: period, interval), 0x6000
    /// (6: year - 2000, month, day, hour, minute, second), 0x8000 (1) and 0x8015 (2: relay, 1 on /
    /// 0 off).
    /// </summary>
    public partial class FormMonitoringMultiser02 : FormMonitoringBase
    {
        private const ushort RATIOS = 0x4000;
        private const ushort CONNECTION_TYPE = 0x4002;
        private const ushort DEMAND = 0x4003;
        private const ushort DATE_TIME = 0x6000;
        private const ushort RELAY_COUNT = 0x8000;
        private const ushort ALARM_INPUTS = 0x8001;
        private const ushort ALARM_GETSET = 0x8004;
        private const ushort ALARM_RECORD = 0x8005;
        private const ushort ALARM_OUTPUTS = 0x8008;
        private const ushort ALARM_TIMES = 0x800C;
        private const ushort ALARM_FLAGS = 0x800F;
        private const ushort RELAY_INPUTS = 0x8010;
        private const ushort RELAY_GETSET = 0x8011;
        private const ushort RELAY_RECORD = 0x8012;
        private const ushort RELAY_POSITION = 0x8013;
        private const ushort RELAY_ACCESS = 0x8014;
        private const ushort RELAY_ONOFF = 0x8015;

        /// <summary>
        /// Get/set status given back when the control register cannot be read: above 3 and not 6,
        /// so the dialogs' polling loops end with the failure message.
        /// </summary>
        private const int GETSET_READ_FAILED = 0xFF;

        /// <summary>
        /// Unit of each of the sixteen relay alarms, in the order of the dialogs' alarm lists.
        /// </summary>
        internal static readonly string[] AlarmUnitList = new string[] { "V", "V", "A", "A", "%", "%", "%", "%", "-", "%", "%", "A", "Hz", "Hz", "-", "-" };

        private static readonly List<ModBusCommand> _commandList = new List<ModBusCommand>();
        private static FormMonitoringMultiser02 _instance;

        private DeviceCommunicationEA _deviceCommunication;
        private Modbus _modbus;
        private int _presetModelIndex;
        private int _presetVersionIndex;
        private NumericUpDown numericUpDownRelay;

        public FormMonitoringMultiser02(RecordDeviceDetail0 rdd0, RecordDeviceDetail1 rdd1, int language, int presetModelIndex, int presetVersionIndex)
        {
            _deviceCommunication = new DeviceCommunicationEA(rdd0);
            _modbus = new Modbus();
            _presetModelIndex = presetModelIndex;
            _presetVersionIndex = presetVersionIndex;
            Name = "FormMonitoringMultiser02";
            _instance = this;
            CommandListOperation(2, null);
            Init(rdd0, rdd1, language, StandardRows);

            Label labelRelay = new Label();
            labelRelay.AutoSize = true;
            labelRelay.Text = Language.getInstance().GetString("RELAY");
            labelRelay.Margin = new Padding(3, 8, 3, 3);
            panelButtons.Controls.Add(labelRelay);
            numericUpDownRelay = new NumericUpDown();
            numericUpDownRelay.Minimum = 1;
            numericUpDownRelay.Maximum = 255;
            numericUpDownRelay.Width = 50;
            panelButtons.Controls.Add(numericUpDownRelay);
            AddButton("Relay settings", buttonRelaySettings_Click);
            AddButton("Alarm settings", buttonAlarmSettings_Click);
            AddButton("Relay and alarm settings", buttonRelayAlarmSettings_Click);
            AddButton("Connection type", buttonConnectionType_Click);
            AddButton("Date and time", buttonDateTime_Click);
            AddButton("Demand time", buttonDemandTime_Click);
        }

        #region Command queue

        /// <summary>
        /// 0 appends command to the queue, 1 takes the first queued command off (null when empty),
        /// 2 empties the queue. Returns the command concerned.
        /// </summary>
        public static ModBusCommand CommandListOperation(int operation, ModBusCommand command)
        {
            lock (_commandList)
            {
                switch (operation)
                {
                    case 0:
                        _commandList.Add(command);
                        return command;
                    case 1:
                        if (_commandList.Count == 0)
                            return null;
                        command = _commandList[0];
                        _commandList.RemoveAt(0);
                        return command;
                    default:
                        _commandList.Clear();
                        return null;
                }
            }
        }

        /// <summary>
        /// Sends every queued command in order; a handler may queue further commands, which are
        /// sent in the same pass.
        /// </summary>
        protected override void BeforeRead()
        {
            ModBusCommand command;
            while ((command = CommandListOperation(1, null)) != null)
            {
                lock (_ioLock)
                {
                    Execute(command);
                }
                if (IsDisposed)
                    return;
                Invoke(new MethodInvoker(delegate { command.Completed = true; }));
            }
        }

        private void Execute(ModBusCommand command)
        {
            string connection = _rdd0.IpSelection.ToString();
            bool success = false;
            try
            {
                if (Open())
                {
                    if (command.FunctionCode == 3)
                    {
                        ushort[] values = new ushort[command.ValueCount];
                        success = _modbus.SendFc3_V2(_rdd0.DeviceOrder, command.StartAdress, command.ValueCount, ref values, connection);
                        command.Values = values;
                    }
                    else if (command.FunctionCode == 16)
                    {
                        success = _modbus.SendFc16(_rdd0.DeviceOrder, command.StartAdress, command.ValueCount, command.Values, connection);
                        command.F16Response = _modbus._f16Response;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(_rdd0.Id, "FormMonitoringMultiser02", "Execute", ex.Message);
                success = false;
            }
            finally
            {
                _modbus.Close(connection);
            }
            command.Success = success;
        }

        #endregion

        #region Device access

        private bool Open()
        {
            return _modbus.Open(_rdd0.ComAddress, _rdd0.BaudRate, 8, Parity.None, StopBits.One, _rdd0.IpSelection.ToString(), _rdd0.IpAddress, _rdd0.Port, _rdd0.DeviceOrder);
        }

        /// <summary>
        /// Reads count registers from start; null when the device does not answer.
        /// </summary>
        private int[] Read(ushort start, ushort count)
        {
            lock (_ioLock)
            {
                bool success = false;
                int[] data = new int[count];
                if (Open())
                    success = _modbus.SendFc3(_rdd0.DeviceOrder, start, count, ref data, _rdd0.IpSelection.ToString());
                _modbus.Close(_rdd0.IpSelection.ToString());
                return success ? data : null;
            }
        }

        private bool Write(ushort start, ushort[] values)
        {
            lock (_ioLock)
            {
                bool success = false;
                if (Open())
                    success = _modbus.SendFc16(_rdd0.DeviceOrder, start, (ushort)values.Length, values, _rdd0.IpSelection.ToString());
                _modbus.Close(_rdd0.IpSelection.ToString());
                return success;
            }
        }

        /// <summary>
        /// Polls a get/set control register until the device reports the requested record loaded
        /// (4), for at most two seconds.
        /// </summary>
        private bool WaitGot(ushort control)
        {
            for (int k = 0; k < 20; k++)
            {
                int[] status = Read(control, 1);
                if (status == null)
                    return false;
                if (status[0] == 4)
                    return true;
                if (status[0] > 4)
                    return false;
                Thread.Sleep(100);
            }
            return false;
        }

        private int ReadGetSet(ushort control)
        {
            int[] status = Read(control, 1);
            return status == null ? GETSET_READ_FAILED : status[0];
        }

        /// <summary>
        /// 0 direct, 1 indirect (through transformers); -1 when the read fails.
        /// </summary>
        public int ReadConnectionType()
        {
            int[] data = Read(CONNECTION_TYPE, 1);
            return data == null ? -1 : data[0];
        }

        public bool WriteConnectionType(int type)
        {
            return Write(CONNECTION_TYPE, new ushort[] { (ushort)type });
        }

        /// <summary>
        /// Year - 2000, month, day, hour, minute, second.
        /// </summary>
        public bool WriteDateTime(ushort[] dateTime)
        {
            return Write(DATE_TIME, dateTime);
        }

        /// <summary>
        /// Demand period and demand interval in minutes; null when the read fails.
        /// </summary>
        public int[] ReadDemandSettings()
        {
            return Read(DEMAND, 2);
        }

        public bool WriteDemandSettings(int period, int interval)
        {
            return Write(DEMAND, new ushort[] { (ushort)period, (ushort)interval });
        }

        /// <summary>
        /// Number of relays; 0 when the read fails.
        /// </summary>
        public int ReadRelayCount()
        {
            int[] data = Read(RELAY_COUNT, 1);
            return data == null ? 0 : data[0];
        }

        public bool WriteRelayInputs(ushort relayOrder)
        {
            return Write(RELAY_INPUTS, new ushort[] { relayOrder });
        }

        public bool WriteRelayGetSetConfig(int getSet)
        {
            return Write(RELAY_GETSET, new ushort[] { (ushort)getSet });
        }

        public int ReadRelayGetSetConfig()
        {
            return ReadGetSet(RELAY_GETSET);
        }

        /// <summary>
        /// Order, position and access status of the selected relay once the device has loaded it;
        /// null when it does not.
        /// </summary>
        public int[] ReadRelayOutputsAndValues()
        {
            if (!WaitGot(RELAY_GETSET))
                return null;
            return Read(RELAY_RECORD, 3);
        }

        /// <summary>
        /// Position and access status.
        /// </summary>
        public bool WriteRelayOutputs(ushort[] outputs)
        {
            return Write(RELAY_POSITION, outputs);
        }

        public bool WriteRelayPosition(int position)
        {
            return Write(RELAY_POSITION, new ushort[] { (ushort)position });
        }

        public bool WriteRelayAccessStatus(int accessStatus)
        {
            return Write(RELAY_ACCESS, new ushort[] { (ushort)accessStatus });
        }

        /// <summary>
        /// Switches relay (numbered from 1) on (1) or off (0).
        /// </summary>
        public bool WriteRelayOnOff(int relay, int onOff)
        {
            return Write(RELAY_ONOFF, new ushort[] { (ushort)relay, (ushort)onOff });
        }

        /// <summary>
        /// Relay, phase-or-public flag and alarm order.
        /// </summary>
        public bool WriteAlarmInputs(ushort[] inputs)
        {
            return Write(ALARM_INPUTS, inputs);
        }

        public bool WriteAlarmGetSetConfig(int getSet)
        {
            return Write(ALARM_GETSET, new ushort[] { (ushort)getSet });
        }

        public int ReadAlarmGetSetConfig()
        {
            return ReadGetSet(ALARM_GETSET);
        }

        /// <summary>
        /// The eleven-word alarm record once the device has loaded it; null when it does not.
        /// </summary>
        public int[] ReadAlarmOutputsAndValues()
        {
            if (!WaitGot(ALARM_GETSET))
                return null;
            return Read(ALARM_RECORD, 11);
        }

        /// <summary>
        /// Value (four words), delay, return time, hysteresis and flags.
        /// </summary>
        public bool WriteAlarmOutputs(ushort[] outputs)
        {
            return Write(ALARM_OUTPUTS, outputs);
        }

        /// <summary>
        /// Delay, return time and flags of an alarm without a set point.
        /// </summary>
        public bool WriteAlarmOutputs2(ushort[] outputs)
        {
            return Write(ALARM_TIMES, new ushort[] { outputs[0], outputs[1] }) && Write(ALARM_FLAGS, new ushort[] { outputs[2] });
        }

        /// <summary>
        /// Voltage and current transformer factors; null when the read fails.
        /// </summary>
        public int[] Read_VTRF_CTRF()
        {
            return Read(RATIOS, 2);
        }

        #endregion

        protected override int[] ReadValues()
        {
            return _deviceCommunication.ReadMeasurements();
        }

        protected override void ShowValues(int[] v)
        {
            FormMonitoringE01Din.ShowEA(this, v);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_instance == this)
            {
                _instance = null;
                CommandListOperation(2, null);
            }
            base.OnFormClosed(e);
        }

        #region Settings dialogs

        private void ShowSettings(Form form)
        {
            // A dialog that could not read the device closes itself while being built.
            if (!form.IsDisposed)
                form.ShowDialog(this);
        }

        private void buttonRelaySettings_Click(object sender, EventArgs e)
        {
            ShowSettings(new FormRelaySettingsM02((ushort)numericUpDownRelay.Value));
        }

        private void buttonAlarmSettings_Click(object sender, EventArgs e)
        {
            ShowSettings(new FormAlarmSettingsM02((ushort)numericUpDownRelay.Value));
        }

        private void buttonRelayAlarmSettings_Click(object sender, EventArgs e)
        {
            ShowSettings(new FormRelayAlarmSettingsM02(this));
        }

        private void buttonConnectionType_Click(object sender, EventArgs e)
        {
            ShowSettings(new FormConnectionTypeM02(this));
        }

        private void buttonDateTime_Click(object sender, EventArgs e)
        {
            ShowSettings(new FormDateTime(this));
        }

        private void buttonDemandTime_Click(object sender, EventArgs e)
        {
            ShowSettings(new FormDemandTime(this));
        }

        #endregion
    }
}
