/*
 * Provides a settings window that reads and writes the relay and alarm configuration of a
 * monitoring device through the owning form's read and write methods. Selecting a relay sends its
 * one-based number, requests its configuration with get/set value 1, and reads the outputs and
 * values into a RelayM02. After validation it fills the contact and access controls, then loads
 * the selected alarm the same way through the relay's _alarm object. Changing the contact position
 * or the access status, or pressing Apply for an alarm, stages new values, writes 3 and polls the
 * device for its answer, then re-reads the relay to refresh the window. Voltage and current
 * set-points are shown scaled by ratio factors read at construction and are converted back before
 * being packed as a double into four 16-bit words.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Every device exchange here runs synchronously on the UI thread, including the polling waits,
    /// so the window blocks while a read or write is in progress.
    /// </summary>
    public class FormRelayAlarmSettingsM02 : Form
    {
        #region Components
        /// <summary>
        /// Designer container; it is disposed with the form when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        #endregion // Components

        #region public FormRelayAlarmSettingsM02

        /// <summary>
        /// The owner must be a FormMonitoringMultiser02, because the cast below and every device
        /// read and write go through it.
        /// </summary>
        public FormRelayAlarmSettingsM02(FormMonitoringMultiser02 owner)
        {
            // Designer controls must exist before the lists and texts below are filled.
            InitializeComponent();
            Owner = owner;
            // Holds the typed owner so the rest of the form avoids repeated casts.
            _formMain = (FormMonitoringMultiser02)Owner;
            _alarmUnitList = FormMonitoringMultiser02.AlarmUnitList;
            // Same access-status items as FormRelaySettingsM02; the index is the register value.
            comboBoxAccessStatus.Items.AddRange(new object[]{Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(269472)), Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(269512))});
            // The relay list gets items but no selection, so no device traffic happens until the
            // user picks a relay; that selection is what enables the two disabled panels.
            FillComboBoxRelayList();
            FillComboBoxAlarmList();
            SetText();
            // Reads the voltage and current ratio factors last; until this runs, _VTRF and _CTRF
            // are 0, and if the read returns null the window is closed.
            Fill_VTRF_CTRF();
        }

        #endregion // public FormRelayAlarmSettingsM02

        #region Dispose()

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer dispose pattern: components are released only on an explicit
            // dispose, never from a finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Dispose()

        #region Windows.Forms.Controls

        private System.Windows.Forms.Label labelRelay;
        private System.Windows.Forms.ComboBox comboBoxRelayList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label labelAccessStatus;
        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.ComboBox comboBoxAccessStatus;
        private System.Windows.Forms.ComboBox comboBoxPosition;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panelRelaySettings;
        private System.Windows.Forms.Panel panelAlarms;
        private System.Windows.Forms.Label labelAlarm;
        private System.Windows.Forms.ComboBox comboBoxAlarmList;
        private System.Windows.Forms.Button buttonAlarmApply;
        private System.Windows.Forms.GroupBox groupBoxAlarm;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.CheckBox checkBoxLogEnable;
        private System.Windows.Forms.Label labelDelayTime;
        private System.Windows.Forms.CheckBox checkBoxRelayEnable;
        private System.Windows.Forms.Label labelReturnTime;
        private System.Windows.Forms.Label labelHysterysz;
        private System.Windows.Forms.Label labelRelayEnable;
        private System.Windows.Forms.Label labelLogEnable;
        private System.Windows.Forms.NumericUpDown numericUpDownHysteresis;
        private System.Windows.Forms.NumericUpDown numericUpDownReturnTime;
        private System.Windows.Forms.NumericUpDown numericUpDownDelayTime;
        private System.Windows.Forms.NumericUpDown numericUpDownValue;
        private System.Windows.Forms.GroupBox groupBoxRelay;
        private System.Windows.Forms.GroupBox groupBoxAlarms;
        private System.Windows.Forms.Button buttonRelayOn;
        private System.Windows.Forms.Button buttonRelayOff;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Panel panelRelayOnOff;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.GroupBox groupBoxContactPosition;

        #endregion // Windows.Forms.Controls

        /// <summary>
        /// Builds the layout as nested split containers: relay picker on top, contact-position and
        /// access/on-off groups in the middle, and the alarm editor below. Both settings panels
        /// start disabled, and the numeric ranges set here are replaced by SetMaxMinValue for each
        /// alarm.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelRelay = new System.Windows.Forms.Label();
            this.comboBoxRelayList = new System.Windows.Forms.ComboBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panelRelaySettings = new System.Windows.Forms.Panel();
            this.groupBoxRelay = new System.Windows.Forms.GroupBox();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.labelPosition = new System.Windows.Forms.Label();
            this.comboBoxPosition = new System.Windows.Forms.ComboBox();
            this.comboBoxAccessStatus = new System.Windows.Forms.ComboBox();
            this.labelAccessStatus = new System.Windows.Forms.Label();
            this.panelRelayOnOff = new System.Windows.Forms.Panel();
            this.buttonRelayOn = new System.Windows.Forms.Button();
            this.buttonRelayOff = new System.Windows.Forms.Button();
            this.panelAlarms = new System.Windows.Forms.Panel();
            this.groupBoxAlarms = new System.Windows.Forms.GroupBox();
            this.labelAlarm = new System.Windows.Forms.Label();
            this.buttonAlarmApply = new System.Windows.Forms.Button();
            this.comboBoxAlarmList = new System.Windows.Forms.ComboBox();
            this.groupBoxAlarm = new System.Windows.Forms.GroupBox();
            this.numericUpDownHysteresis = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownReturnTime = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDelayTime = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownValue = new System.Windows.Forms.NumericUpDown();
            this.labelValue = new System.Windows.Forms.Label();
            this.checkBoxLogEnable = new System.Windows.Forms.CheckBox();
            this.labelDelayTime = new System.Windows.Forms.Label();
            this.checkBoxRelayEnable = new System.Windows.Forms.CheckBox();
            this.labelReturnTime = new System.Windows.Forms.Label();
            this.labelHysterysz = new System.Windows.Forms.Label();
            this.labelRelayEnable = new System.Windows.Forms.Label();
            this.labelLogEnable = new System.Windows.Forms.Label();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.groupBoxContactPosition = new System.Windows.Forms.GroupBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panelRelaySettings.SuspendLayout();
            this.groupBoxRelay.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panelRelayOnOff.SuspendLayout();
            this.panelAlarms.SuspendLayout();
            this.groupBoxAlarms.SuspendLayout();
            this.groupBoxAlarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHysteresis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReturnTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.groupBoxContactPosition.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelRelay
            // 
            this.labelRelay.AutoSize = true;
            this.labelRelay.Location = new System.Drawing.Point(20, 13);
            this.labelRelay.Name = "labelRelay";
            this.labelRelay.Size = new System.Drawing.Size(33, 15);
            this.labelRelay.TabIndex = 0;
            this.labelRelay.Text = "Relay";
            // 
            // comboBoxRelayList
            // 
            this.comboBoxRelayList.BackColor = System.Drawing.SystemColors.ControlDark;
            this.comboBoxRelayList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRelayList.FormattingEnabled = true;
            this.comboBoxRelayList.Location = new System.Drawing.Point(119, 10);
            this.comboBoxRelayList.Name = "comboBoxRelayList";
            this.comboBoxRelayList.Size = new System.Drawing.Size(121, 21);
            this.comboBoxRelayList.TabIndex = 1;
            this.comboBoxRelayList.SelectedIndexChanged += new System.EventHandler(this.comboBoxRelayList_SelectedIndexChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelAlarms);
            this.splitContainer1.Size = new System.Drawing.Size(304, 460);
            this.splitContainer1.SplitterDistance = 206;
            this.splitContainer1.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.labelRelay);
            this.splitContainer2.Panel1.Controls.Add(this.comboBoxRelayList);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panelRelaySettings);
            this.splitContainer2.Size = new System.Drawing.Size(304, 206);
            this.splitContainer2.SplitterDistance = 33;
            this.splitContainer2.TabIndex = 6;
            // 
            // panelRelaySettings
            // 
            this.panelRelaySettings.Controls.Add(this.splitContainer4);
            this.panelRelaySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRelaySettings.Enabled = false;
            this.panelRelaySettings.Location = new System.Drawing.Point(0, 0);
            this.panelRelaySettings.Name = "panelRelaySettings";
            this.panelRelaySettings.Size = new System.Drawing.Size(304, 169);
            this.panelRelaySettings.TabIndex = 6;
            // 
            // groupBoxRelay
            // 
            this.groupBoxRelay.Controls.Add(this.splitContainer3);
            this.groupBoxRelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRelay.Location = new System.Drawing.Point(0, 0);
            this.groupBoxRelay.Name = "groupBoxRelay";
            this.groupBoxRelay.Size = new System.Drawing.Size(304, 89);
            this.groupBoxRelay.TabIndex = 7;
            this.groupBoxRelay.TabStop = false;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(3, 16);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.comboBoxAccessStatus);
            this.splitContainer3.Panel1.Controls.Add(this.labelAccessStatus);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.panelRelayOnOff);
            this.splitContainer3.Size = new System.Drawing.Size(298, 70);
            this.splitContainer3.SplitterDistance = 34;
            this.splitContainer3.TabIndex = 9;
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new System.Drawing.Point(20, 33);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(104, 15);
            this.labelPosition.TabIndex = 2;
            this.labelPosition.Text = "Contact Position";
            // 
            // comboBoxPosition
            // 
            this.comboBoxPosition.BackColor = System.Drawing.SystemColors.ControlDark;
            this.comboBoxPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPosition.FormattingEnabled = true;
            this.comboBoxPosition.Items.AddRange(new object[] {
            "Normally Open",
            "Normally Close"});
            this.comboBoxPosition.Location = new System.Drawing.Point(119, 30);
            this.comboBoxPosition.Name = "comboBoxPosition";
            this.comboBoxPosition.Size = new System.Drawing.Size(71, 21);
            this.comboBoxPosition.TabIndex = 4;
            this.comboBoxPosition.SelectedIndexChanged += new System.EventHandler(this.comboBoxPosition_SelectedIndexChanged);
            // 
            // comboBoxAccessStatus
            // 
            this.comboBoxAccessStatus.BackColor = System.Drawing.SystemColors.ControlDark;
            this.comboBoxAccessStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccessStatus.FormattingEnabled = true;
            this.comboBoxAccessStatus.Location = new System.Drawing.Point(113, 3);
            this.comboBoxAccessStatus.Name = "comboBoxAccessStatus";
            this.comboBoxAccessStatus.Size = new System.Drawing.Size(71, 21);
            this.comboBoxAccessStatus.TabIndex = 5;
            this.comboBoxAccessStatus.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccessStatus_SelectedIndexChanged);
            // 
            // labelAccessStatus
            // 
            this.labelAccessStatus.AutoSize = true;
            this.labelAccessStatus.Location = new System.Drawing.Point(14, 3);
            this.labelAccessStatus.Name = "labelAccessStatus";
            this.labelAccessStatus.Size = new System.Drawing.Size(90, 15);
            this.labelAccessStatus.TabIndex = 3;
            this.labelAccessStatus.Text = "Access Status";
            // 
            // panelRelayOnOff
            // 
            this.panelRelayOnOff.Controls.Add(this.buttonRelayOn);
            this.panelRelayOnOff.Controls.Add(this.buttonRelayOff);
            this.panelRelayOnOff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRelayOnOff.Location = new System.Drawing.Point(0, 0);
            this.panelRelayOnOff.Name = "panelRelayOnOff";
            this.panelRelayOnOff.Size = new System.Drawing.Size(298, 32);
            this.panelRelayOnOff.TabIndex = 9;
            // 
            // buttonRelayOn
            // 
            this.buttonRelayOn.Location = new System.Drawing.Point(17, 3);
            this.buttonRelayOn.Name = "buttonRelayOn";
            this.buttonRelayOn.Size = new System.Drawing.Size(75, 23);
            this.buttonRelayOn.TabIndex = 7;
            this.buttonRelayOn.Text = "Turn On";
            this.buttonRelayOn.UseVisualStyleBackColor = true;
            this.buttonRelayOn.Click += new System.EventHandler(this.buttonRelayOn_Click);
            // 
            // buttonRelayOff
            // 
            this.buttonRelayOff.Location = new System.Drawing.Point(98, 3);
            this.buttonRelayOff.Name = "buttonRelayOff";
            this.buttonRelayOff.Size = new System.Drawing.Size(75, 23);
            this.buttonRelayOff.TabIndex = 8;
            this.buttonRelayOff.Text = "Turn Off";
            this.buttonRelayOff.UseVisualStyleBackColor = true;
            this.buttonRelayOff.Click += new System.EventHandler(this.buttonRelayOff_Click);
            // 
            // panelAlarms
            // 
            this.panelAlarms.Controls.Add(this.groupBoxAlarms);
            this.panelAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAlarms.Enabled = false;
            this.panelAlarms.Location = new System.Drawing.Point(0, 0);
            this.panelAlarms.Name = "panelAlarms";
            this.panelAlarms.Size = new System.Drawing.Size(304, 250);
            this.panelAlarms.TabIndex = 0;
            // 
            // groupBoxAlarms
            // 
            this.groupBoxAlarms.Controls.Add(this.labelAlarm);
            this.groupBoxAlarms.Controls.Add(this.buttonAlarmApply);
            this.groupBoxAlarms.Controls.Add(this.comboBoxAlarmList);
            this.groupBoxAlarms.Controls.Add(this.groupBoxAlarm);
            this.groupBoxAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAlarms.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAlarms.Name = "groupBoxAlarms";
            this.groupBoxAlarms.Size = new System.Drawing.Size(304, 250);
            this.groupBoxAlarms.TabIndex = 4;
            this.groupBoxAlarms.TabStop = false;
            // 
            // labelAlarm
            // 
            this.labelAlarm.AutoSize = true;
            this.labelAlarm.Location = new System.Drawing.Point(24, 22);
            this.labelAlarm.Name = "labelAlarm";
            this.labelAlarm.Size = new System.Drawing.Size(39, 15);
            this.labelAlarm.TabIndex = 0;
            this.labelAlarm.Text = "Alarm";
            // 
            // buttonAlarmApply
            // 
            this.buttonAlarmApply.Location = new System.Drawing.Point(216, 225);
            this.buttonAlarmApply.Name = "buttonAlarmApply";
            this.buttonAlarmApply.Size = new System.Drawing.Size(75, 23);
            this.buttonAlarmApply.TabIndex = 3;
            this.buttonAlarmApply.Text = "Apply";
            this.buttonAlarmApply.UseVisualStyleBackColor = true;
            this.buttonAlarmApply.Click += new System.EventHandler(this.buttonAlarmApply_Click);
            // 
            // comboBoxAlarmList
            // 
            this.comboBoxAlarmList.BackColor = System.Drawing.SystemColors.ControlDark;
            this.comboBoxAlarmList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlarmList.FormattingEnabled = true;
            this.comboBoxAlarmList.Location = new System.Drawing.Point(115, 19);
            this.comboBoxAlarmList.Name = "comboBoxAlarmList";
            this.comboBoxAlarmList.Size = new System.Drawing.Size(121, 21);
            this.comboBoxAlarmList.TabIndex = 1;
            this.comboBoxAlarmList.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlarmList_SelectedIndexChanged);
            // 
            // groupBoxAlarm
            // 
            this.groupBoxAlarm.Controls.Add(this.numericUpDownHysteresis);
            this.groupBoxAlarm.Controls.Add(this.numericUpDownReturnTime);
            this.groupBoxAlarm.Controls.Add(this.numericUpDownDelayTime);
            this.groupBoxAlarm.Controls.Add(this.numericUpDownValue);
            this.groupBoxAlarm.Controls.Add(this.labelValue);
            this.groupBoxAlarm.Controls.Add(this.checkBoxLogEnable);
            this.groupBoxAlarm.Controls.Add(this.labelDelayTime);
            this.groupBoxAlarm.Controls.Add(this.checkBoxRelayEnable);
            this.groupBoxAlarm.Controls.Add(this.labelReturnTime);
            this.groupBoxAlarm.Controls.Add(this.labelHysterysz);
            this.groupBoxAlarm.Controls.Add(this.labelRelayEnable);
            this.groupBoxAlarm.Controls.Add(this.labelLogEnable);
            this.groupBoxAlarm.Location = new System.Drawing.Point(16, 46);
            this.groupBoxAlarm.Name = "groupBoxAlarm";
            this.groupBoxAlarm.Size = new System.Drawing.Size(245, 173);
            this.groupBoxAlarm.TabIndex = 2;
            this.groupBoxAlarm.TabStop = false;
            // 
            // numericUpDownHysteresis
            // 
            this.numericUpDownHysteresis.Location = new System.Drawing.Point(145, 95);
            this.numericUpDownHysteresis.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownHysteresis.Name = "numericUpDownHysteresis";
            this.numericUpDownHysteresis.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownHysteresis.TabIndex = 27;
            this.numericUpDownHysteresis.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownReturnTime
            // 
            this.numericUpDownReturnTime.Location = new System.Drawing.Point(145, 69);
            this.numericUpDownReturnTime.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownReturnTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownReturnTime.Name = "numericUpDownReturnTime";
            this.numericUpDownReturnTime.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownReturnTime.TabIndex = 26;
            this.numericUpDownReturnTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // numericUpDownDelayTime
            // 
            this.numericUpDownDelayTime.Location = new System.Drawing.Point(145, 43);
            this.numericUpDownDelayTime.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownDelayTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDelayTime.Name = "numericUpDownDelayTime";
            this.numericUpDownDelayTime.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownDelayTime.TabIndex = 25;
            this.numericUpDownDelayTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownValue
            // 
            this.numericUpDownValue.Location = new System.Drawing.Point(145, 17);
            this.numericUpDownValue.Maximum = new decimal(new int[] {
            96000,
            0,
            0,
            0});
            this.numericUpDownValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownValue.Name = "numericUpDownValue";
            this.numericUpDownValue.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownValue.TabIndex = 24;
            this.numericUpDownValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(8, 19);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(130, 15);
            this.labelValue.TabIndex = 12;
            this.labelValue.Text = "Set-Point Value [Unit]";
            // 
            // checkBoxLogEnable
            // 
            this.checkBoxLogEnable.AutoSize = true;
            this.checkBoxLogEnable.Location = new System.Drawing.Point(145, 151);
            this.checkBoxLogEnable.Name = "checkBoxLogEnable";
            this.checkBoxLogEnable.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLogEnable.TabIndex = 23;
            this.checkBoxLogEnable.UseVisualStyleBackColor = true;
            // 
            // labelDelayTime
            // 
            this.labelDelayTime.AutoSize = true;
            this.labelDelayTime.Location = new System.Drawing.Point(8, 47);
            this.labelDelayTime.Name = "labelDelayTime";
            this.labelDelayTime.Size = new System.Drawing.Size(133, 15);
            this.labelDelayTime.TabIndex = 13;
            this.labelDelayTime.Text = "Set-Point Delay Time [s]";
            // 
            // checkBoxRelayEnable
            // 
            this.checkBoxRelayEnable.AutoSize = true;
            this.checkBoxRelayEnable.Location = new System.Drawing.Point(145, 131);
            this.checkBoxRelayEnable.Name = "checkBoxRelayEnable";
            this.checkBoxRelayEnable.Size = new System.Drawing.Size(15, 14);
            this.checkBoxRelayEnable.TabIndex = 22;
            this.checkBoxRelayEnable.UseVisualStyleBackColor = true;
            // 
            // labelReturnTime
            // 
            this.labelReturnTime.AutoSize = true;
            this.labelReturnTime.Location = new System.Drawing.Point(8, 73);
            this.labelReturnTime.Name = "labelReturnTime";
            this.labelReturnTime.Size = new System.Drawing.Size(122, 15);
            this.labelReturnTime.TabIndex = 14;
            this.labelReturnTime.Text = "Alarm Return Time[s]";
            // 
            // labelHysterysz
            // 
            this.labelHysterysz.AutoSize = true;
            this.labelHysterysz.Location = new System.Drawing.Point(8, 99);
            this.labelHysterysz.Name = "labelHysterysz";
            this.labelHysterysz.Size = new System.Drawing.Size(99, 15);
            this.labelHysterysz.TabIndex = 15;
            this.labelHysterysz.Text = "Hysterysz [Unit]";
            // 
            // labelRelayEnable
            // 
            this.labelRelayEnable.AutoSize = true;
            this.labelRelayEnable.Location = new System.Drawing.Point(8, 132);
            this.labelRelayEnable.Name = "labelRelayEnable";
            this.labelRelayEnable.Size = new System.Drawing.Size(78, 15);
            this.labelRelayEnable.TabIndex = 16;
            this.labelRelayEnable.Text = "Relay Enable";
            // 
            // labelLogEnable
            // 
            this.labelLogEnable.AutoSize = true;
            this.labelLogEnable.Location = new System.Drawing.Point(8, 152);
            this.labelLogEnable.Name = "labelLogEnable";
            this.labelLogEnable.Size = new System.Drawing.Size(70, 15);
            this.labelLogEnable.TabIndex = 17;
            this.labelLogEnable.Text = "Log Enable";
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.groupBoxContactPosition);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.groupBoxRelay);
            this.splitContainer4.Size = new System.Drawing.Size(304, 169);
            this.splitContainer4.SplitterDistance = 76;
            this.splitContainer4.TabIndex = 8;
            // 
            // groupBoxContactPosition
            // 
            this.groupBoxContactPosition.Controls.Add(this.labelPosition);
            this.groupBoxContactPosition.Controls.Add(this.comboBoxPosition);
            this.groupBoxContactPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxContactPosition.Location = new System.Drawing.Point(0, 0);
            this.groupBoxContactPosition.Name = "groupBoxContactPosition";
            this.groupBoxContactPosition.Size = new System.Drawing.Size(304, 76);
            this.groupBoxContactPosition.TabIndex = 5;
            this.groupBoxContactPosition.TabStop = false;
            // 
            // FormRelayAlarmSettingsM02
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(304, 460);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormRelayAlarmSettingsM02";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Relay and Alarm Settings for Monitoring Multiser02";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panelRelaySettings.ResumeLayout(false);
            this.groupBoxRelay.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.panelRelayOnOff.ResumeLayout(false);
            this.panelAlarms.ResumeLayout(false);
            this.groupBoxAlarms.ResumeLayout(false);
            this.groupBoxAlarms.PerformLayout();
            this.groupBoxAlarm.ResumeLayout(false);
            this.groupBoxAlarm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHysteresis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReturnTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).EndInit();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.groupBoxContactPosition.ResumeLayout(false);
            this.groupBoxContactPosition.PerformLayout();
            this.ResumeLayout(false);

        }

        #region

        /// <summary>
        /// Number of relays the device reports; it sets how many entries the relay list gets.
        /// </summary>
        private int _relayCount;

        /// <summary>
        /// The owning monitoring form, through which all device reads and writes pass.
        /// </summary>
        private FormMonitoringMultiser02 _formMain;

        /// <summary>
        /// Model of the relay currently selected; a new instance replaces it on every relay
        /// selection or refresh, and its _alarm member carries the alarm being edited.
        /// </summary>
        private RelayM02 _relay;

        /// <summary>
        /// True only while comboBoxRelayList_SelectedIndexChanged is refilling the controls; the
        /// position and access-status handlers check it so that programmatic SelectedIndex changes
        /// do not write to the device.
        /// </summary>
        private bool _relayList_SelectedIndexChange;

        /// <summary>
        /// Unit names indexed by alarm list position, so it is read at indices 0 to 15.
        /// </summary>
        private string[] _alarmUnitList;

        /// <summary>
        /// Voltage ratio factor from the device; voltage set-points are shown as raw value × _VTRF
        /// × 0.1.
        /// </summary>
        private int _VTRF;

        /// <summary>
        /// Current ratio factor from the device; current set-points are shown as raw value × _CTRF.
        /// </summary>
        private int _CTRF;

        #endregion

        #region FillComboBox

        /// <summary>
        /// Fills the relay list with one localized entry per relay; entry i maps to relay number i
        /// + 1.
        /// </summary>
        private void FillComboBoxRelayList()
        {
            // A count of 0 or less leaves the list empty, so no relay can be selected.
            _relayCount = _formMain.ReadRelayCount();
            comboBoxRelayList.Items.Clear();
            for (int i = 0; i < _relayCount; i++)
            {
                // For example, with a count of 3 the entries are the localized relay word followed
                // by "-1", "-2" and "-3".
                string relayname = Language.getInstance().GetString("RELAY") + "-" + (i + 1).ToString();
                comboBoxRelayList.Items.Add(relayname);
            }
        }

        /// <summary>
        /// Loads one relay from the device and also serves as the refresh path after every relay
        /// write, when it is called with null arguments and the current selection.
        /// </summary>
        private void comboBoxRelayList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set before any SelectedIndex assignment below so the position and access-status
            // handlers skip writing back the values being loaded.
            _relayList_SelectedIndexChange = true;
            panelRelaySettings.Enabled = false;
            panelAlarms.Enabled = false;
            // The list index is zero-based and the device relay number is one-based, so index 0 is
            // relay 1.
            int index = comboBoxRelayList.SelectedIndex + 1;
            _relay = new RelayM02(index);
            // The relay number is sent first because the configuration request that follows
            // applies to whichever relay was last written.
            _formMain.WriteRelayInputs((ushort)_relay.InputRelayOrder);
            // Get/set value 1 requests a read of the configuration; 3 is used elsewhere to request
            // a store.
            _relay.GetSetConfig = 1;
            _formMain.WriteRelayGetSetConfig(_relay.GetSetConfig);
            // Validate decides from these read values whether the exchange succeeded.
            _relay.SetOutputsAndValues(_formMain.ReadRelayOutputsAndValues());
            if (_relay.Validate())
            {
                FillPanelRelaySettings();
                // The first time through, assigning index 0 raises the alarm list's own event;
                // afterwards the index does not change, so the handler is called directly to
                // reload that alarm for the new relay.
                if (comboBoxAlarmList.SelectedIndex == -1)
                {
                    comboBoxAlarmList.SelectedIndex = 0;
                }
                else
                {
                    comboBoxAlarmList_SelectedIndexChanged(null, null);
                }
                panelRelaySettings.Enabled = true;
                panelAlarms.Enabled = true;
            }
            else
            {
                // On a failed read the window shows the error and then closes.
                MessageBox.Show(Language.getInstance().GetString("RelayAlarmComErrorMsg"), "RelayAlarmComError", MessageBoxButtons.OK);
                this.Close();
            }
            // Cleared on both paths; on the error path the form is already closing.
            _relayList_SelectedIndexChange = false;
        }

        /// <summary>
        /// Copies the relay model into the two combo boxes; the stored Position and AccessStatus
        /// are used directly as list indices.
        /// </summary>
        private void FillPanelRelaySettings()
        {
            if (_relay != null)
            {
                // The guard flag set by the caller keeps these assignments from triggering writes.
                comboBoxPosition.SelectedIndex = _relay.Position;
                comboBoxAccessStatus.SelectedIndex = _relay.AccessStatus;
                // Manual on/off is offered only when the access status is 1; any other value
                // disables both buttons.
                if (_relay.AccessStatus == 1)
                {
                    panelRelayOnOff.Enabled = true;
                }
                else
                {
                    panelRelayOnOff.Enabled = false;
                }
            }
        }

        #endregion FillComboBox

        #region Click

        /// <summary>
        /// Writes position and access status together as one output block and then runs the same
        /// store handshake used by the alarm Apply button.
        /// </summary>
        private void buttonRelayApply_Click(object sender, EventArgs e)
        {
            if (_relay != null)
            {
                // The combo indices are taken as the register values, mirroring
                // FillPanelRelaySettings.
                _relay.Position = comboBoxPosition.SelectedIndex;
                _relay.AccessStatus = comboBoxAccessStatus.SelectedIndex;
                // Outputs are staged before the store request, which then acts on them.
                _formMain.WriteRelayOutputs(_relay.GetRelayOutputs());
                _relay.GetSetConfig = 3;
                _formMain.WriteRelayGetSetConfig(_relay.GetSetConfig);
                // With 100 attempts of 100 ms each, the wait lasts about 10 seconds at most.
                int attempts = 0;
                do
                {
                    Thread.Sleep(100);
                    _relay.GetSetConfig = _formMain.ReadRelayGetSetConfig();
                } while (_relay.GetSetConfig <= 3 && ++attempts < 100);
                // Any final value other than 6, including a reply of 4 or 5 or a timeout still at
                // 3 or lower, is reported as a failure.
                if (_relay.GetSetConfig == 6)
                {
                    MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetSucceed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetFailed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
                }
                // Reloads the relay so the controls show what the device actually holds.
                comboBoxRelayList_SelectedIndexChanged(null, null);
            }
        }

        #endregion Click

        #region FillComboBoxAlarmList

        /// <summary>
        /// The order of these sixteen entries is significant: the alarm handlers branch on their
        /// indices, and _alarmUnitList and SetMaxMinValue use the same numbering.
        /// </summary>
        private void FillComboBoxAlarmList()
        {
            comboBoxAlarmList.Items.Clear();
            comboBoxAlarmList.Items.AddRange(new object[] {
                Language.getInstance().GetString("AlarmPhase-N"),
                Language.getInstance().GetString("AlarmPhase-L"),
                Language.getInstance().GetString("AlarmCurrentN"),
                Language.getInstance().GetString("AlarmCurrentL"),
                Language.getInstance().GetString("M2C01AlarmActivePowerTotal"),
                Language.getInstance().GetString("AlarmActivePowerIndL"),
                Language.getInstance().GetString("AlarmReactivePowerTotal"),
                Language.getInstance().GetString("AlarmReactivePowerIndL"),
                Language.getInstance().GetString("AlarmContactP"),
                Language.getInstance().GetString("AlarmContactT"),
                Language.getInstance().GetString("AlarmQualityFactorP"),
                Language.getInstance().GetString("AlarmQualityFactorT"),
                Language.getInstance().GetString("AlarmHarmonicsP"),
                Language.getInstance().GetString("AlarmHarmonicsT"),
                Language.getInstance().GetString("AlarmBatteryTemp"),
                Language.getInstance().GetString("AlarmAmbientTemp")});
        }

        /// <summary>
        /// Loads one alarm of the selected relay: it sets the visible fields and ranges, addresses
        /// the alarm on the device, reads it back and fills the editor.
        /// </summary>
        private void comboBoxAlarmList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxAlarmList.SelectedIndex < 0)
            {
                return;
            }

            // Indices 8, 14 and 15 have no set-point or hysteresis, so those two fields are
            // hidden; SetMaxMinValue gives them the range 0 to 1.
            if (comboBoxAlarmList.SelectedIndex == 8 || comboBoxAlarmList.SelectedIndex == 14 || comboBoxAlarmList.SelectedIndex == 15)
            {
                labelValue.Visible = false;
                numericUpDownValue.Visible = false;
                labelHysterysz.Visible = false;
                numericUpDownHysteresis.Visible = false;
            }
            else
            {
                labelValue.Visible = true;
                numericUpDownValue.Visible = true;
                labelHysterysz.Visible = true;
                numericUpDownHysteresis.Visible = true;
            }
            // Ranges must be set before FillPanelAlarmSettings assigns values, because
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum to Maximum.
            SetMaxMinValue();
            labelValue.Text = Language.getInstance().GetString("SetPointValue") + "-" + _alarmUnitList[comboBoxAlarmList.SelectedIndex];

            int relayOrder = comboBoxRelayList.SelectedIndex + 1;
            // Indices 0 to 8 form the first group, flagged 1; indices 9 to 15 form the second,
            // flagged 0.
            int phaseOrPublic = comboBoxAlarmList.SelectedIndex < 9 ? 1 : 0;
            // Numbering restarts at 1 in each group: index 3 gives order 4, and index 12 gives 12
            // − 9 + 1 = 4.
            int phaseOrPublicOrder = comboBoxAlarmList.SelectedIndex < 9 ? comboBoxAlarmList.SelectedIndex + 1 : comboBoxAlarmList.SelectedIndex - 9 + 1;
            _relay._alarm.InputRelayOrder = relayOrder;
            _relay._alarm.InputPhaseorPublic = phaseOrPublic;
            _relay._alarm.InputPhaseorPublicOrder = phaseOrPublicOrder;
            // Relay number, group and order are written first so the read request that follows
            // targets this alarm.
            _formMain.WriteAlarmInputs(_relay._alarm.GetInputArray());
            _relay._alarm.GetSetConfig = 1;
            _formMain.WriteAlarmGetSetConfig(_relay._alarm.GetSetConfig);
            // The read mirrors the relay path: value 1 requests the data, and Validate checks the
            // returned block.
            _relay._alarm.SetOutputsAndValues(_formMain.ReadAlarmOutputsAndValues());
            if (_relay._alarm.Validate())
            {
                FillPanelAlarmSettings();
            }
            else
            {
                MessageBox.Show(Language.getInstance().GetString("RelayAlarmComErrorMsg"), "RelayAlarmComError", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Converts the alarm model into editor values; scaling depends on the alarm index and must
        /// match the inverse in buttonAlarmApply_Click.
        /// </summary>
        private void FillPanelAlarmSettings()
        {
            if (_relay != null)
            {
                // Reset to whole numbers first; only the voltage, current and index 12 and 13
                // alarms switch to one decimal.
                numericUpDownValue.DecimalPlaces = 0;
                // The four stored words are combined back into one double, the reverse of
                // getInt32Values.
                decimal valueTemp = (decimal)Converter.ConvertToDouble(_relay._alarm.Value1, _relay._alarm.Value2, _relay._alarm.Value3, _relay._alarm.Value4);
                if (comboBoxAlarmList.SelectedIndex == 0 || comboBoxAlarmList.SelectedIndex == 1)
                {
                    // For example, a raw value of 230 with _VTRF = 20 displays as 230 × 20 × 0.1 =
                    // 460.0, and with _VTRF = 10 it displays unchanged as 230.0.
                    valueTemp = valueTemp * (decimal)_VTRF * 0.1m;
                    numericUpDownValue.DecimalPlaces = 1;
                }
                else if (comboBoxAlarmList.SelectedIndex == 2 || comboBoxAlarmList.SelectedIndex == 3 || comboBoxAlarmList.SelectedIndex == 11)
                {
                    // For example, a raw value of 2 with _CTRF = 100 displays as 200.0.
                    valueTemp = valueTemp * (decimal)_CTRF;
                    numericUpDownValue.DecimalPlaces = 1;
                }
                else if (comboBoxAlarmList.SelectedIndex == 12 || comboBoxAlarmList.SelectedIndex == 13)
                {
                    numericUpDownValue.DecimalPlaces = 1;
                }
                // Hidden fields are left untouched, so for indices 8, 14 and 15 the device value
                // is never range-checked against them.
                if (comboBoxAlarmList.SelectedIndex != 8 && comboBoxAlarmList.SelectedIndex != 14 && comboBoxAlarmList.SelectedIndex != 15)
                {
                    numericUpDownValue.Value = valueTemp;
                    numericUpDownHysteresis.Value = (decimal)_relay._alarm.PerHysterysz;
                }
                numericUpDownDelayTime.Value = (decimal)_relay._alarm.DelayTime;
                numericUpDownReturnTime.Value = (decimal)_relay._alarm.ReturnTime;
                // RelayEnable is a bit field: bit 0 (value 1) drives the relay check box and bit 1
                // (value 2) drives the log check box, so a value of 3 ticks both.
                checkBoxRelayEnable.Checked = (_relay._alarm.RelayEnable & 0x01) != 0 ? true : false;
                checkBoxLogEnable.Checked = (_relay._alarm.RelayEnable & 0x02) != 0 ? true : false;
            }
        }

        /// <summary>
        /// Writes the edited alarm: it reverses the display scaling, packs the set-point, writes
        /// one of two output layouts, and then runs the store handshake.
        /// </summary>
        private void buttonAlarmApply_Click(object sender, EventArgs e)
        {
            if (comboBoxAlarmList.SelectedIndex < 0)
            {
                return;
            }

            if (_relay != null)
            {
                // The set-point is read even for alarms whose field is hidden; it then holds
                // whatever value it kept within the 0 to 1 range.
                decimal valueTemp = numericUpDownValue.Value;
                if (comboBoxAlarmList.SelectedIndex == 0 || comboBoxAlarmList.SelectedIndex == 1)
                {
                    // This is the inverse of the display scaling: 460.0 with _VTRF = 20 becomes
                    // 460 / 2.0 = 230.
                    valueTemp = valueTemp / ((decimal)_VTRF * 0.1m);
                }
                else if (comboBoxAlarmList.SelectedIndex == 2 || comboBoxAlarmList.SelectedIndex == 3 || comboBoxAlarmList.SelectedIndex == 11)
                {
                    valueTemp = valueTemp / (decimal)_CTRF;
                }
                // The double is split into four 16-bit words, and the model holds them as Value1
                // to Value4.
                int[] values = getInt32Values(Convert.ToDouble(valueTemp));
                _relay._alarm.Value1 = values[0];
                _relay._alarm.Value2 = values[1];
                _relay._alarm.Value3 = values[2];
                _relay._alarm.Value4 = values[3];
                _relay._alarm.DelayTime = Convert.ToInt32(numericUpDownDelayTime.Value);
                _relay._alarm.ReturnTime = Convert.ToInt32(numericUpDownReturnTime.Value);
                _relay._alarm.PerHysterysz = Convert.ToInt32(numericUpDownHysteresis.Value);
                // Rebuilds the bit field: relay enabled and log enabled gives 1 + 2 = 3, and
                // neither gives 0.
                _relay._alarm.RelayEnable = checkBoxRelayEnable.Checked ? 0x01 : 0;
                _relay._alarm.RelayEnable += checkBoxLogEnable.Checked ? 0x02 : 0;
                bool ok = false;
                // Indices 8, 14 and 15 use the second output layout through WriteAlarmOutputs2;
                // all others use the full layout.
                if (comboBoxAlarmList.SelectedIndex == 8 || comboBoxAlarmList.SelectedIndex == 14 || comboBoxAlarmList.SelectedIndex == 15)
                {
                    ok = _formMain.WriteAlarmOutputs2(_relay._alarm.GetAlarmValueArray2());
                }
                else
                {
                    ok = _formMain.WriteAlarmOutputs(_relay._alarm.GetAlarmValueArray());
                }
                // The store handshake runs only if the staged write itself reported success.
                if (ok)
                {
                    // Write handshake: 3 requests that the staged outputs be stored. The device is
                    // then polled every 100 ms until it reports a value above 3, for at most 100
                    // attempts, and 6 means success. The wait runs on the UI thread, so the window
                    // does not respond until the device answers or the attempts run out.
                    _relay._alarm.GetSetConfig = 3;
                    _formMain.WriteAlarmGetSetConfig(_relay._alarm.GetSetConfig);
                    int attempts = 0;
                    do
                    {
                        Thread.Sleep(100);
                        _relay._alarm.GetSetConfig = _formMain.ReadAlarmGetSetConfig();
                    } while (_relay._alarm.GetSetConfig <= 3 && ++attempts < 100);
                    // A reply above 3 that is not 6, or a timeout at 3 or lower, falls through to
                    // the failure message.
                    if (_relay._alarm.GetSetConfig == 6)
                    {
                        MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetSucceed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetFailed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
                    }
                }
                else
                {
                    MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetFailed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
                }
                // Reloads the alarm from the device whatever the outcome, so the editor shows the
                // stored values rather than the ones typed.
                comboBoxAlarmList_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Splits a double into four 16-bit words, most significant first, as ints in the range 0
        /// to 65535.
        /// </summary>
        private int[] getInt32Values(double value)
        {
            // BitConverter uses the machine's byte order; on a little-endian machine the least
            // significant byte comes first.
            byte[] data = BitConverter.GetBytes(value);
            int[] values = new int[4];
            byte[] temp = new byte[8];
            for (int i = 0; i < temp.Length; i++)
            {
                // Reversing the bytes gives most-significant-first order on a little-endian
                // machine.
                temp[i] = data[temp.Length - 1 - i];
            }
            for (int i = 0; i < 4; i++)
            {
                // Each word is a high byte shifted left 8 plus a low byte; for 1.0, whose bits are
                // 0x3FF0000000000000, the result is {16368, 0, 0, 0}.
                values[i] = temp[i * 2];
                values[i] = values[i] << 8;
                values[i] += temp[i * 2 + 1];
            }
            return values;
        }

        /// <summary>
        /// Sets the allowed ranges for each alarm index; voltage and current limits scale with the
        /// ratio factors, the rest are fixed, and any unlisted index leaves the ranges unchanged.
        /// </summary>
        private void SetMaxMinValue()
        {
            switch (comboBoxAlarmList.SelectedIndex)
            {
                case 0:
                    // With _VTRF = 10 this gives 110 × 10 × 0.1 = 110.0 to 260.0; with _VTRF = 0
                    // both limits are 0.
                    numericUpDownValue.Minimum = (110 * _VTRF) * 0.1m;
                    numericUpDownValue.Maximum = (260 * _VTRF) * 0.1m;
                    numericUpDownDelayTime.Minimum = 1;
                    numericUpDownDelayTime.Maximum = 300;
                    numericUpDownReturnTime.Minimum = 1;
                    numericUpDownReturnTime.Maximum = 300;
                    numericUpDownHysteresis.Minimum = 1;
                    numericUpDownHysteresis.Maximum = 10;
                    break;
                case 1:
                    numericUpDownValue.Minimum = (80 * _VTRF) * 0.1m;
                    numericUpDownValue.Maximum = (210 * _VTRF) * 0.1m;
                    numericUpDownDelayTime.Minimum = 1;
                    numericUpDownDelayTime.Maximum = 300;
                    numericUpDownReturnTime.Minimum = 1;
                    numericUpDownReturnTime.Maximum = 300;
                    numericUpDownHysteresis.Minimum = 1;
                    numericUpDownHysteresis.Maximum = 10;
                    break;
                case 2:
                case 3:
                    // With _CTRF = 100 the range is 10.0 to 500.0, and hysteresis may go up to 50.
                    numericUpDownValue.Minimum = 0.1m * _CTRF;
                    numericUpDownValue.Maximum = 5 * _CTRF;
                    numericUpDownDelayTime.Minimum = 1;
                    numericUpDownDelayTime.Maximum = 300;
                    numericUpDownReturnTime.Minimum = 1;
                    numericUpDownReturnTime.Maximum = 300;
                    numericUpDownHysteresis.Minimum = 1;
                    numericUpDownHysteresis.Maximum = 50;
                    break;
                case 4:
                case 5:
                case 6:
                case 7:
                    numericUpDownValue.Minimum = 1;
                    numericUpDownValue.Maximum = 99;
                    numericUpDownDelayTime.Minimum = 1;
                    numericUpDownDelayTime.Maximum = 300;
                    numericUpDownReturnTime.Minimum = 1;
                    numericUpDownReturnTime.Maximum = 300;
                    numericUpDownHysteresis.Minimum = 1;
                    numericUpDownHysteresis.Maximum = 20;
                    break;
                // Indices 8, 14 and 15 share these narrow limits: set-point and hysteresis 0 to 1,
                // and delay and return times 1 to 10.
                case 8:
                    numericUpDownValue.Minimum = 0;
                    numericUpDownValue.Maximum = 1;
                    numericUpDownDelayTime.Minimum = 1;
                    numericUpDownDelayTime.Maximum = 10;
                    numericUpDownReturnTime.Minimum = 1;
                    numericUpDownReturnTime.Maximum = 10;
                    numericUpDownHysteresis.Minimum = 0;
                    numericUpDownHysteresis.Maximum = 1;
                    break;
                case 9:
                case 10:
                    numericUpDownValue.Minimum = 1;
                    numericUpDownValue.Maximum = 50;
                    numericUpDownDelayTime.Minimum = 1;
                    numericUpDownDelayTime.Maximum = 300;
                    numericUpDownReturnTime.Minimum = 1;
                    numericUpDownReturnTime.Maximum = 300;
                    numericUpDownHysteresis.Minimum = 1;
                    numericUpDownHysteresis.Maximum = 30;
                    break;
                case 11:
                    numericUpDownValue.Minimum = 0.1m * _CTRF;
                    numericUpDownValue.Maximum = 5 * _CTRF;
                    numericUpDownDelayTime.Minimum = 1;
                    numericUpDownDelayTime.Maximum = 300;
                    numericUpDownReturnTime.Minimum = 1;
                    numericUpDownReturnTime.Maximum = 300;
                    numericUpDownHysteresis.Minimum = 1;
                    numericUpDownHysteresis.Maximum = 50;
                    break;
                case 12:
                    numericUpDownValue.Minimum = 50;
                    numericUpDownValue.Maximum = 75;
                    numericUpDownDelayTime.Minimum = 1;
                    numericUpDownDelayTime.Maximum = 300;
                    numericUpDownReturnTime.Minimum = 1;
                    numericUpDownReturnTime.Maximum = 300;
                    numericUpDownHysteresis.Minimum = 1;
                    numericUpDownHysteresis.Maximum = 20;
                    break;
                case 13:
                    numericUpDownValue.Minimum = 40;
                    numericUpDownValue.Maximum = 60;
                    numericUpDownDelayTime.Minimum = 1;
                    numericUpDownDelayTime.Maximum = 300;
                    numericUpDownReturnTime.Minimum = 1;
                    numericUpDownReturnTime.Maximum = 300;
                    numericUpDownHysteresis.Minimum = 1;
                    numericUpDownHysteresis.Maximum = 20;
                    break;
                case 14:
                case 15:
                    numericUpDownValue.Minimum = 0;
                    numericUpDownValue.Maximum = 1;
                    numericUpDownDelayTime.Minimum = 1;
                    numericUpDownDelayTime.Maximum = 10;
                    numericUpDownReturnTime.Minimum = 1;
                    numericUpDownReturnTime.Maximum = 10;
                    numericUpDownHysteresis.Minimum = 0;
                    numericUpDownHysteresis.Maximum = 1;
                    break;
                default:
                    break;
            }
        }

        #endregion FillComboBoxAlarmList

        #region Fill_VTRF_CTRF

        /// <summary>
        /// Reads the voltage and current ratio factors as a two-element array, voltage first.
        /// </summary>
        private void Fill_VTRF_CTRF()
        {
            int[] values = _formMain.Read_VTRF_CTRF();
            if (values != null)
            {
                _VTRF = values[0];
                _CTRF = values[1];
            }
            else
            {
                // Without the factors no scaling can be done, so the window closes.
                this.Close();
            }
        }

        #endregion Fill_VTRF_CTRF

        #region On/Off

        /// <summary>
        /// Switches the selected relay on directly, with no handshake; success depends only on the
        /// write result. The button is usable only while the access status is 1.
        /// </summary>
        private void buttonRelayOn_Click(object sender, EventArgs e)
        {
            // The relay number is the one-based list position, and 1 means on; with no relay
            // selected the panel stays disabled.
            bool ok = _formMain.WriteRelayOnOff(comboBoxRelayList.SelectedIndex + 1, 1);
            if (ok)
            {
                MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetSucceed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetFailed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Same path as buttonRelayOn_Click, but sends 0 for off.
        /// </summary>
        private void buttonRelayOff_Click(object sender, EventArgs e)
        {
            bool ok = _formMain.WriteRelayOnOff(comboBoxRelayList.SelectedIndex + 1, 0);
            if (ok)
            {
                MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetSucceed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetFailed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
            }
        }

        #endregion On/Off

        #region Language

        /// <summary>
        /// Replaces the designer's English captions with localized strings; labelValue is
        /// overwritten again with a unit suffix whenever an alarm is selected.
        /// </summary>
        private void SetText()
        {
            labelRelay.Text = Language.getInstance().GetString("RELAY");
            labelPosition.Text = Language.getInstance().GetString("ContactPosition");
            labelAccessStatus.Text = Language.getInstance().GetString("AccessStatus");
            buttonRelayOn.Text = Language.getInstance().GetString("TurnOn");
            buttonRelayOff.Text = Language.getInstance().GetString("TurnOff");
            labelValue.Text = Language.getInstance().GetString("SetPointValue");
            labelDelayTime.Text = Language.getInstance().GetString("SetPointDelayTime");
            labelReturnTime.Text = Language.getInstance().GetString("AlarmReturnTime");
            labelHysterysz.Text = Language.getInstance().GetString("Hysterysz");
            labelRelayEnable.Text = Language.getInstance().GetString("RelayEnable");
            labelLogEnable.Text = Language.getInstance().GetString("LogEnable");
            buttonAlarmApply.Text = Language.getInstance().GetString("Apply");
        }
		#endregion

        /// <summary>
        /// Writes a new contact position as soon as the user picks one, then stores it with the
        /// same polled handshake.
        /// </summary>
        private void comboBoxPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while no relay is loaded or while the relay handler is filling the controls,
            // which stops its assignments from causing a write and a recursive refresh.
            if (_relay != null && !_relayList_SelectedIndexChange)
            {
                _relay.Position = comboBoxPosition.SelectedIndex;
                _formMain.WriteRelayPosition(_relay.Position);
                // Value 3 asks the device to store the position written above; the loop waits up
                // to about 10 seconds for a reply.
                _relay.GetSetConfig = 3;
                _formMain.WriteRelayGetSetConfig(_relay.GetSetConfig);
                int attempts = 0;
                do
                {
                    Thread.Sleep(100);
                    _relay.GetSetConfig = _formMain.ReadRelayGetSetConfig();
                } while (_relay.GetSetConfig <= 3 && ++attempts < 100);
                // Only 6 counts as stored; any other final value is reported as a failure.
                if (_relay.GetSetConfig == 6)
                {
                    MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetSucceed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetFailed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
                }
                // The refresh also re-applies the on/off panel state and reloads the current
                // alarm.
                comboBoxRelayList_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Same flow as the position handler, but for the access status, which also decides whether
        /// the on/off buttons are enabled after the refresh.
        /// </summary>
        private void comboBoxAccessStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_relay != null && !_relayList_SelectedIndexChange)
            {
                _relay.AccessStatus = comboBoxAccessStatus.SelectedIndex;
                // The selected index is written as the register value, 0 or 1, matching the two
                // items added in the constructor.
                _formMain.WriteRelayAccessStatus(_relay.AccessStatus);
                _relay.GetSetConfig = 3;
                _formMain.WriteRelayGetSetConfig(_relay.GetSetConfig);
                int attempts = 0;
                do
                {
                    Thread.Sleep(100);
                    _relay.GetSetConfig = _formMain.ReadRelayGetSetConfig();
                } while (_relay.GetSetConfig <= 3 && ++attempts < 100);
                if (_relay.GetSetConfig == 6)
                {
                    MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetSucceed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show(Language.getInstance().GetString("RelayAlarmSetFailed"), "RelayAlarmSetResult", MessageBoxButtons.OK);
                }
                comboBoxRelayList_SelectedIndexChanged(null, null);
            }
        }
    }
}
