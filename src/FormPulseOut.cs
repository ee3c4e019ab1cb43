/*
 * A small tool window that reads and changes the settings of a device's two pulse outputs through
 * DeviceCommunicationEA. Picking an output and an energy type refills the type and rate lists for
 * that energy type. It then sends the 1-based choices to the device, reads the values into the
 * shared PulseOut, and selects the matching entries in the four parameter lists. Apply copies the
 * four selected indices into that same PulseOut and writes them. It then polls for a status,
 * reports the outcome and reads the output back, so the lists show what the device returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormPulseOut : Form
    {

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxPulseOut;
        private System.Windows.Forms.Label labelOut;
        private System.Windows.Forms.ComboBox comboBoxPulseOuts;
        private System.Windows.Forms.Label labelPulseWidth;
        private System.Windows.Forms.Label labelPulseValue;
        private System.Windows.Forms.Label labelPulseType;
        private System.Windows.Forms.ComboBox comboBoxEnergyType;
        private System.Windows.Forms.Label labelEnergy;
        private System.Windows.Forms.ComboBox comboBoxPulseType;
        private System.Windows.Forms.Label labelRange;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.ComboBox comboBoxPulseRange;
        private System.Windows.Forms.ComboBox comboBoxPulseWidth;
        private System.Windows.Forms.ComboBox comboBoxPulseRate;

        /// <summary>
        /// Every exchange with the device in this form goes through this instance.
        /// </summary>
        public DeviceCommunicationEA deviceCommunication;
	/// <summary>
	/// Created once and reused: ReadPulseOut fills it from the device and WritePulseOut edits its
	/// parameter indices in place before sending it back.
	/// </summary>
	private PulseOut _pulseOut;

        /// <summary>
        /// The pulse outputs of the EA analyser reached through deviceCommunication; nothing is
        /// read until an output and an energy type are chosen.
        /// </summary>
        public FormPulseOut(DeviceCommunicationEA deviceCommunication)
        {
            // Must run before InitScreen, which fills combo boxes this call creates.
            InitializeComponent();
            this.deviceCommunication = deviceCommunication;
            _pulseOut = new PulseOut();
            InitScreen();
        }










        protected override void Dispose(bool d)
        {
            if (d && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(d);
        }


        /// <summary>
        /// Only the output list, the energy list and Apply get handlers; the four parameter lists
        /// are DropDownList boxes, so their values are only ever read and set by index.
        /// </summary>
        private void InitializeComponent()
        {

            this.groupBoxPulseOut = new System.Windows.Forms.GroupBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.comboBoxPulseRange = new System.Windows.Forms.ComboBox();
            this.comboBoxPulseWidth = new System.Windows.Forms.ComboBox();
            this.comboBoxPulseRate = new System.Windows.Forms.ComboBox();
            this.comboBoxPulseType = new System.Windows.Forms.ComboBox();
            this.labelRange = new System.Windows.Forms.Label();
            this.labelPulseWidth = new System.Windows.Forms.Label();
            this.labelPulseValue = new System.Windows.Forms.Label();
            this.labelPulseType = new System.Windows.Forms.Label();
            this.comboBoxEnergyType = new System.Windows.Forms.ComboBox();
            this.labelEnergy = new System.Windows.Forms.Label();
            this.comboBoxPulseOuts = new System.Windows.Forms.ComboBox();
            this.labelOut = new System.Windows.Forms.Label();
            this.groupBoxPulseOut.SuspendLayout();
            this.SuspendLayout();


            this.groupBoxPulseOut.Controls.Add(this.buttonApply);
            this.groupBoxPulseOut.Controls.Add(this.comboBoxPulseRange);
            this.groupBoxPulseOut.Controls.Add(this.comboBoxPulseWidth);
            this.groupBoxPulseOut.Controls.Add(this.comboBoxPulseRate);
            this.groupBoxPulseOut.Controls.Add(this.comboBoxPulseType);
            this.groupBoxPulseOut.Controls.Add(this.labelRange);
            this.groupBoxPulseOut.Controls.Add(this.labelPulseWidth);
            this.groupBoxPulseOut.Controls.Add(this.labelPulseValue);
            this.groupBoxPulseOut.Controls.Add(this.labelPulseType);
            this.groupBoxPulseOut.Controls.Add(this.comboBoxEnergyType);
            this.groupBoxPulseOut.Controls.Add(this.labelEnergy);
            this.groupBoxPulseOut.Controls.Add(this.comboBoxPulseOuts);
            this.groupBoxPulseOut.Controls.Add(this.labelOut);
            this.groupBoxPulseOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPulseOut.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPulseOut.Name = "groupBoxPulseOut";
            this.groupBoxPulseOut.Size = new System.Drawing.Size(264, 359);
            this.groupBoxPulseOut.TabIndex = 0;
            this.groupBoxPulseOut.TabStop = false;
            this.groupBoxPulseOut.Text = "Pulse Output";

            this.buttonApply.Location = new System.Drawing.Point(162, 320);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 12;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);


            this.comboBoxPulseRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPulseRange.FormattingEnabled = true;
            this.comboBoxPulseRange.Location = new System.Drawing.Point(116, 261);
            this.comboBoxPulseRange.Name = "comboBoxPulseRange";
            this.comboBoxPulseRange.Size = new System.Drawing.Size(121, 21);
            this.comboBoxPulseRange.TabIndex = 11;

            this.comboBoxPulseWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPulseWidth.FormattingEnabled = true;
            this.comboBoxPulseWidth.Location = new System.Drawing.Point(116, 229);
            this.comboBoxPulseWidth.Name = "comboBoxPulseWidth";
            this.comboBoxPulseWidth.Size = new System.Drawing.Size(121, 21);
            this.comboBoxPulseWidth.TabIndex = 10;

            this.comboBoxPulseRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPulseRate.FormattingEnabled = true;
            this.comboBoxPulseRate.Location = new System.Drawing.Point(116, 197);
            this.comboBoxPulseRate.Name = "comboBoxPulseRate";
            this.comboBoxPulseRate.Size = new System.Drawing.Size(121, 21);
            this.comboBoxPulseRate.TabIndex = 9;

            this.comboBoxPulseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPulseType.FormattingEnabled = true;
            this.comboBoxPulseType.Location = new System.Drawing.Point(116, 162);
            this.comboBoxPulseType.Name = "comboBoxPulseType";
            this.comboBoxPulseType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxPulseType.TabIndex = 8;

            this.labelRange.AutoSize = true;
            this.labelRange.Location = new System.Drawing.Point(22, 261);
            this.labelRange.Name = "labelRange";
            this.labelRange.Size = new System.Drawing.Size(75, 15);
            this.labelRange.TabIndex = 7;
            this.labelRange.Text = "Pulse value";

            this.labelPulseWidth.AutoSize = true;
            this.labelPulseWidth.Location = new System.Drawing.Point(22, 229);
            this.labelPulseWidth.Name = "labelPulseWidth";
            this.labelPulseWidth.Size = new System.Drawing.Size(89, 15);
            this.labelPulseWidth.TabIndex = 6;
            this.labelPulseWidth.Text = "Pulse ON width";

            this.labelPulseValue.AutoSize = true;
            this.labelPulseValue.Location = new System.Drawing.Point(22, 197);
            this.labelPulseValue.Name = "labelPulseValue";
            this.labelPulseValue.Size = new System.Drawing.Size(78, 15);
            this.labelPulseValue.TabIndex = 5;
            this.labelPulseValue.Text = "Pulse period";

            this.labelPulseType.AutoSize = true;
            this.labelPulseType.Location = new System.Drawing.Point(22, 165);
            this.labelPulseType.Name = "labelPulseType";
            this.labelPulseType.Size = new System.Drawing.Size(61, 15);
            this.labelPulseType.TabIndex = 4;
            this.labelPulseType.Text = "Pulse type";

            this.comboBoxEnergyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnergyType.FormattingEnabled = true;
            this.comboBoxEnergyType.Location = new System.Drawing.Point(116, 83);
            this.comboBoxEnergyType.Name = "comboBoxEnergyType";
            this.comboBoxEnergyType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxEnergyType.TabIndex = 3;
            this.comboBoxEnergyType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEnergy_SelectedIndexChanged);

            this.labelEnergy.AutoSize = true;
            this.labelEnergy.Location = new System.Drawing.Point(22, 86);
            this.labelEnergy.Name = "labelEnergy";
            this.labelEnergy.Size = new System.Drawing.Size(71, 15);
            this.labelEnergy.TabIndex = 2;
            this.labelEnergy.Text = "Energy type";

            this.comboBoxPulseOuts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPulseOuts.FormattingEnabled = true;
            this.comboBoxPulseOuts.Location = new System.Drawing.Point(116, 38);
            this.comboBoxPulseOuts.Name = "comboBoxPulseOuts";
            this.comboBoxPulseOuts.Size = new System.Drawing.Size(121, 21);
            this.comboBoxPulseOuts.TabIndex = 1;
            this.comboBoxPulseOuts.SelectedIndexChanged += new System.EventHandler(this.comboBoxPulseOuts_SelectedIndexChanged);

            this.labelOut.AutoSize = true;
            this.labelOut.Location = new System.Drawing.Point(22, 41);
            this.labelOut.Name = "labelOut";
            this.labelOut.Size = new System.Drawing.Size(33, 15);
            this.labelOut.TabIndex = 0;
            this.labelOut.Text = "Out";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(264, 359);
            this.Controls.Add(this.groupBoxPulseOut);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormParameters";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pulse Output";
            this.groupBoxPulseOut.ResumeLayout(false);
            this.groupBoxPulseOut.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The output list has two entries, which ReadPulseOut turns into outputs 1 and 2. The
        /// energy list has three entries, which decide what comboBoxEnergy_SelectedIndexChanged
        /// puts in the type and rate lists. Width and range share the same 18 texts, and only the
        /// selected index of each is stored in _pulseOut.
        /// </summary>
        private void InitScreen()
        {
            comboBoxPulseOuts.Items.AddRange(new object[] { Language.getInstance().GetString("pulse") + " 1", Language.getInstance().GetString("pulse") + " 2" });
            comboBoxEnergyType.Items.AddRange(new object[] { Language.getInstance().GetString("Total Import"), Language.getInstance().GetString("Total Export"), Language.getInstance().GetString("Net Energy") });
            comboBoxPulseWidth.Items.AddRange(new object[] { "10 ms", "20 ms", "30 ms", "40 ms", "50 ms", "60 ms", "70 ms", "80 ms", "90 ms", "100 ms", "120 ms", "150 ms", "170 ms", "200 ms", "220 ms", "250 ms", "270 ms", "300 ms" });
            comboBoxPulseRange.Items.AddRange(new object[] { "10 ms", "20 ms", "30 ms", "40 ms", "50 ms", "60 ms", "70 ms", "80 ms", "90 ms", "100 ms", "120 ms", "150 ms", "170 ms", "200 ms", "220 ms", "250 ms", "270 ms", "300 ms" });
        }

        private void comboBoxPulseOuts_SelectedIndexChanged(object d, EventArgs e)
        {
            // ReadPulseOut also needs an output, so nothing is read until both lists have a
            // selection.
            if(comboBoxEnergyType.SelectedIndex != -1)
                ReadPulseOut();
        }

        private void comboBoxEnergy_SelectedIndexChanged(object d, EventArgs e)
        {
            // Clearing drops the old entries and any selection; FillComboBoxes selects entries
            // again after a successful read. For example, index 1 gives five types and VARh rates,
            // and index 2 gives two types.
            comboBoxPulseType.Items.Clear();
            comboBoxPulseRate.Items.Clear();
            if (comboBoxEnergyType.SelectedIndex == 0)
            {
                comboBoxPulseType.Items.AddRange(new object[] { Language.getInstance().GetString("Total"), Language.getInstance().GetString("Fundamental"), Language.getInstance().GetString("Harmonic") });
                comboBoxPulseRate.Items.AddRange(new object[] { "0.4 Wh", "0.8 Wh", "4 Wh", "8 Wh", "40 Wh", "80 Wh" });
            }
            else if (comboBoxEnergyType.SelectedIndex == 1)
            {
                comboBoxPulseType.Items.AddRange(new object[] { Language.getInstance().GetString("Total"), Language.getInstance().GetString("Fundamental") + "+Harmonic", Language.getInstance().GetString("Fundamental") + "-Harmonic", Language.getInstance().GetString("Harmonic") + "+Harmonic", Language.getInstance().GetString("Harmonic") + "-Fundamental" });
                comboBoxPulseRate.Items.AddRange(new object[] { "0.4 VARh", "0.8 VARh", "4 VARh", "8 VARh", "40 VARh", "80 VARh" });
            }
            else if (comboBoxEnergyType.SelectedIndex == 2)
            {
                comboBoxPulseType.Items.AddRange(new object[] { Language.getInstance().GetString("Total"), Language.getInstance().GetString("Reactive") });
                comboBoxPulseRate.Items.AddRange(new object[] { "0.4 Wh/VARh", "0.8 Wh/VARh", "4 Wh/VARh", "8 Wh/VARh", "40 Wh/VARh", "80 Wh/VARh" });
            }
            
            ReadPulseOut();                    
        }

        private void ReadPulseOut()
        {
            if (comboBoxPulseOuts.SelectedIndex != -1 && comboBoxEnergyType.SelectedIndex != -1)
            {
                groupBoxPulseOut.Enabled = false;
                // Combo indices start at 0 and the device values at 1, so the second output (index
                // 1) is sent as 2.
                int inputPOOrder = comboBoxPulseOuts.SelectedIndex + 1;
                int inputPOEnergyType = comboBoxEnergyType.SelectedIndex + 1;
                _pulseOut.inputPOOrder = inputPOOrder;
                _pulseOut.inputPOEnergyType = inputPOEnergyType;
                // The order matters: the chosen output and energy type are written first, then
                // code 1 is written, and only then are the values read.
                deviceCommunication._poWritePulseOutInputs(_pulseOut.GetInputValues());
                deviceCommunication._poWriteGetSetCOnfig(1);
                int[] values = deviceCommunication._poReadPulseOutValues();
                // A null read leaves the previous values in _pulseOut; the message below is shown
                // instead.
                if (values != null)
                    _pulseOut.SetPulseOutValues(values);
                // On a null read or a failed Validate the lists are not reselected, so after an
                // energy change they stay empty of selection.
                if (values != null && _pulseOut.Validate())
                {
                    FillComboBoxes();
                }
                else
                {
                    MessageBox.Show("There isn't any Pulse Output to show.", "Pulse Output", System.Windows.Forms.MessageBoxButtons.OK);
                }
                // Reached on both branches, so the group box is usable again after the message box
                // closes.
                groupBoxPulseOut.Enabled = true;
            }            
        }

        private void WritePulseOut()
        {
            // An unselected list stores -1 here.
            _pulseOut.par_type = comboBoxPulseType.SelectedIndex;
            _pulseOut.par_pulserate = comboBoxPulseRate.SelectedIndex;
            _pulseOut.par_pulsewidth = comboBoxPulseWidth.SelectedIndex;
            _pulseOut.par_pulseperiod = comboBoxPulseRange.SelectedIndex;

            // A false return skips the status request and polling and shows the RTC message.
            bool var_confirm = deviceCommunication._poWritePulseOutOutputs(_pulseOut.GetOutputValues());
            if (var_confirm == true)
            {
                deviceCommunication._poWriteGetSetCOnfig(3);
                // ret starts at 3, but the do-while reads a new status before it is first tested.
                int ret = 3;
                int attempts = 0;
                do
                {
                    System.Threading.Thread.Sleep(100);
                    // Polls on the UI thread in 100 ms steps until the device reports a status
                    // above 3, giving up after 100 attempts; a status still at or below 3 is then
                    // shown as an error.
                    ret = deviceCommunication._poReadGetSetCOnfig();
                } while (ret <= 3 && ++attempts < 100);
                // Only status 6 counts as success; any other value above 3, or a status still at
                // or below 3 after 100 attempts, shows the error.
                if (ret == 6)
                    MessageBox.Show("Operation success.", "Pulse Output", System.Windows.Forms.MessageBoxButtons.OK);
                else
                    MessageBox.Show("Operation error.", "Pulse Output", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
                MessageBox.Show("Operation not in process because the RTC is not valid.", "Pulse Output", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

            // Runs on every outcome, including the RTC error, so the lists are refreshed from the
            // device.
            ReadPulseOut();
        }

        /// <summary>
        /// Each stored index must be -1 or below its list's item count, or the SelectedIndex setter
        /// throws ArgumentOutOfRangeException. For the type list the count depends on the chosen
        /// energy type: 3, 5 or 2 entries.
        /// </summary>
        private void FillComboBoxes()
        {
            if (_pulseOut != null)
            {
                comboBoxPulseType.SelectedIndex = _pulseOut.par_type;
                comboBoxPulseRate.SelectedIndex = _pulseOut.par_pulserate;
                comboBoxPulseWidth.SelectedIndex = _pulseOut.par_pulsewidth;
                comboBoxPulseRange.SelectedIndex = _pulseOut.par_pulseperiod;
            }
        }

        /// <summary>
        /// Sends whatever the four lists hold at the moment, with no check that an output or energy
        /// type is selected.
        /// </summary>
        private void buttonApply_Click(object d, EventArgs e)
        {
            WritePulseOut();
        }
    }
}
