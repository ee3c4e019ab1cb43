/*
 * Shows and edits the settings of one relay by running a register handshake through the shared
 * command list of FormMonitoringMultiser02. ReadDevice queues the relay number and a request
 * value. ReadControl then polls a control register, and on the expected reply FillScreen reads
 * three registers into the two combo boxes. Apply runs the matching write path: WriteDevice queues
 * both selected indexes and a request value, and WriteControl polls until a final reply, then
 * re-reads on success. A failed poll or an unexpected reply is answered with an error message and
 * the form closing.
 */
namespace Norvavan.Tracking {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    public class FormRelaySettingsM02 : Form{
        /// <summary>
        /// Relay number given to the constructor. It is shown in the title label, written to
        /// register 32784 before each read, and must match the first value FillScreen reads back.
        /// </summary>
        private ushort _relayOrder;
        private IContainer components;
        private Label labelPosition;
        private ComboBox comboBoxPosition;
        private ComboBox comboBoxAccessStatus;
        private Label labelAccessStatus;
        private Button buttonApply;
        /// <summary>
        /// Disabled from the start of each read until FillScreen accepts the reply, so the Apply
        /// button inside it cannot be used while the fields hold stale values.
        /// </summary>
        private Panel panelRelaySettings;
        private Label labelRelay;
        /// <summary>
        /// InitializeComponent must run before the item, text and read steps below, because it
        /// creates the controls they use. The two access-status items are added here, so device
        /// values 0 and 1 select them by index.
        /// </summary>
        public FormRelaySettingsM02(ushort d) {
            z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
            _relayOrder = d;
            InitializeComponent();
            comboBoxAccessStatus.Items.AddRange(new object[]{Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(269472)), Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(269512))});
            SetText();
            ReadDevice();
        }
        /// <summary>
        /// Starts the read handshake. In order, it queues a write of the relay number, a write of 1
        /// to control register 32785, and a read of that register whose completion goes to
        /// ReadControl.
        /// </summary>
        private void ReadDevice() {
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(3876)) {
                return;
            }
            panelRelaySettings.Enabled = false;
            FormMonitoringMultiser02.CommandListOperation(0, new ModBusCommand(16, 32784, 1, new ushort[]{_relayOrder}));
            FormMonitoringMultiser02.CommandListOperation(0, new ModBusCommand(16, 32785, 1, new ushort[]{1}));
            ModBusCommand modBusCommand_ = new ModBusCommand(3, 32785, 1, new ushort[1]);
            modBusCommand_.ReadWriteCompleted += ReadControl;
            FormMonitoringMultiser02.CommandListOperation(0, modBusCommand_);
        }
        /// <summary>
        /// Handles each poll of register 32785. A value of 0 or 1 queues the same read again with
        /// this method as the handler. A value of 4 moves on to reading the three registers from
        /// 32786 for FillScreen. Any other value, or a failed command, shows an error and closes
        /// the form. For example, replies 1, 1, 4 give two repeat polls and then the data read.
        /// </summary>
        private void ReadControl(ModBusCommand d) {
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(3880)) {
                return;
            }
            bool isValid = true;
            if (d.Success) {
                if (d.Values[0] <= 1) {
                    ModBusCommand modBusCommand_ = new ModBusCommand(3, 32785, 1, new ushort[1]);
                    modBusCommand_.ReadWriteCompleted += ReadControl;
                    FormMonitoringMultiser02.CommandListOperation(0, modBusCommand_);
                    return;
                }
                if (d.Values[0] == 4) {
                    ModBusCommand modBusCommand_2 = new ModBusCommand(3, 32786, 3, new ushort[3]);
                    modBusCommand_2.ReadWriteCompleted += FillScreen;
                    FormMonitoringMultiser02.CommandListOperation(0, modBusCommand_2);
                } else {
                    isValid = false;
                }
            } else {
                isValid = false;
            }
            if (!isValid) {
                MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(240982)), Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK);
                Close();
            }
        }
        /// <summary>
        /// Expects three values: relay number, position index and access index. The echoed relay
        /// number must equal _relayOrder; otherwise the reply is for another relay and the form
        /// closes. The two indexes go directly into SelectedIndex.
        /// </summary>
        private void FillScreen(ModBusCommand d) {
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(3884)) {
                bool isValid = true;
                if (d.Success) {
                    if (_relayOrder == d.Values[0]) {
                        comboBoxPosition.SelectedIndex = d.Values[1];
                        comboBoxAccessStatus.SelectedIndex = d.Values[2];
                        panelRelaySettings.Enabled = true;
                    } else {
                        isValid = false;
                    }
                } else {
                    isValid = false;
                }
                if (!isValid) {
                    MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(240982)), Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK);
                    Close();
                }
            }
        }
        /// <summary>
        /// Queues the two selected indexes as one write starting at register 32787, then a write of
        /// 3 to control register 32785, then a poll read handled by WriteControl.
        /// </summary>
        private void WriteDevice() {
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(3888)) {
                return;
            }
            FormMonitoringMultiser02.CommandListOperation(0, new ModBusCommand(16, 32787, 2, new ushort[]{(ushort)comboBoxPosition.SelectedIndex, (ushort)comboBoxAccessStatus.SelectedIndex}));
            FormMonitoringMultiser02.CommandListOperation(0, new ModBusCommand(16, 32785, 1, new ushort[]{3}));
            ModBusCommand modBusCommand_ = new ModBusCommand(3, 32785, 1, new ushort[1]);
            modBusCommand_.ReadWriteCompleted += WriteControl;
            FormMonitoringMultiser02.CommandListOperation(0, modBusCommand_);
        }
        /// <summary>
        /// Polls like ReadControl but with a higher threshold. Values up to 3 queue the poll again.
        /// A value of 6 shows a confirmation and runs ReadDevice, so the screen shows what the
        /// device now holds. Any other value, or a failed command, shows an error and closes the
        /// form.
        /// </summary>
        private void WriteControl(ModBusCommand d) {
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(3892)) {
                bool isValid = true;
                if (d.Success) {
                    if (d.Values[0] <= 3) {
                        ModBusCommand modBusCommand_ = new ModBusCommand(3, 32785, 1, new ushort[1]);
                        modBusCommand_.ReadWriteCompleted += WriteControl;
                        FormMonitoringMultiser02.CommandListOperation(0, modBusCommand_);
                        return;
                    }
                    if (d.Values[0] == 6) {
                        MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(153428)), Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(34952)), MessageBoxButtons.OK);
                        ReadDevice();
                    } else {
                        isValid = false;
                    }
                } else {
                    isValid = false;
                }
                if (!isValid) {
                    MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(153470)), Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)), MessageBoxButtons.OK);
                    Close();
                }
            }
        }
        private void buttonApply_Click(object d, EventArgs e) {
            WriteDevice();
        }
        private void SetText() {
            labelRelay.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(151696)) + _relayOrder.ToString();
            labelPosition.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(269590));
            labelAccessStatus.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(269616));
            buttonApply.Text = Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(2466));
        }
        /// <summary>
        /// Releases the component container only on an explicit dispose, before the base form
        /// cleans up its controls.
        /// </summary>
        protected override void Dispose(bool d) {
            if (d && components != null) {
                components.Dispose();
            }
            base.Dispose(d);
        }
        /// <summary>
        /// Builds the fixed layout. All six controls sit on a panel that fills the form, and the
        /// position box gets its two items here. Equal minimum and maximum sizes of 198 by 157 keep
        /// the window from being resized.
        /// </summary>
        private void InitializeComponent() {
            if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.FTont100d(3896)) {
                return;
            }
            labelPosition = new Label();
            comboBoxPosition = new ComboBox();
            comboBoxAccessStatus = new ComboBox();
            labelAccessStatus = new Label();
            buttonApply = new Button();
            panelRelaySettings = new Panel();
            labelRelay = new Label();
            panelRelaySettings.SuspendLayout();
            SuspendLayout();
            labelPosition.AutoSize = true;
            labelPosition.Location = new Point(3, 36);
            labelPosition.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(268932);
            labelPosition.Size = new Size(104, 15);
            labelPosition.TabIndex = 5;
            labelPosition.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(268962);
            comboBoxPosition.BackColor = SystemColors.ControlDark;
            comboBoxPosition.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPosition.FormattingEnabled = true;
            comboBoxPosition.Items.AddRange(new object[]{KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(373684), KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(268998)});
            comboBoxPosition.Location = new Point(111, 33);
            comboBoxPosition.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(269006);
            comboBoxPosition.Size = new Size(71, 21);
            comboBoxPosition.TabIndex = 6;
            comboBoxAccessStatus.BackColor = SystemColors.ControlDark;
            comboBoxAccessStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAccessStatus.FormattingEnabled = true;
            comboBoxAccessStatus.Location = new Point(111, 60);
            comboBoxAccessStatus.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(269042);
            comboBoxAccessStatus.Size = new Size(71, 21);
            comboBoxAccessStatus.TabIndex = 8;
            labelAccessStatus.AutoSize = true;
            labelAccessStatus.Location = new Point(3, 63);
            labelAccessStatus.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(269086);
            labelAccessStatus.Size = new Size(90, 15);
            labelAccessStatus.TabIndex = 7;
            labelAccessStatus.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(269124);
            buttonApply.Location = new Point(111, 95);
            buttonApply.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(215712);
            buttonApply.Size = new Size(71, 23);
            buttonApply.TabIndex = 9;
            buttonApply.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(574);
            buttonApply.UseVisualStyleBackColor = true;
            buttonApply.Click += buttonApply_Click;
            panelRelaySettings.Controls.Add(labelRelay);
            panelRelaySettings.Controls.Add(labelPosition);
            panelRelaySettings.Controls.Add(buttonApply);
            panelRelaySettings.Controls.Add(labelAccessStatus);
            panelRelaySettings.Controls.Add(comboBoxPosition);
            panelRelaySettings.Controls.Add(comboBoxAccessStatus);
            panelRelaySettings.Dock = DockStyle.Fill;
            panelRelaySettings.Location = new Point(0, 0);
            panelRelaySettings.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(268862);
            panelRelaySettings.Size = new Size(192, 131);
            panelRelaySettings.TabIndex = 10;
            labelRelay.AutoSize = true;
            labelRelay.Location = new Point(77, 9);
            labelRelay.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(241982);
            labelRelay.Size = new Size(41, 15);
            labelRelay.TabIndex = 10;
            labelRelay.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(242006);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlDarkDark;
            ClientSize = new Size(198, 157);
            Controls.Add(panelRelaySettings);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MaximumSize = new Size(198, 157);
            MinimizeBox = false;
            MinimumSize = new Size(198, 157);
            Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(373692);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            panelRelaySettings.ResumeLayout(false);
            panelRelaySettings.PerformLayout();
            ResumeLayout(false);
        }
    }
}
