/*
 * Edits one stored scheduled e-mail record and its set of linked devices. The constructor builds
 * the controls, replaces their texts with localized strings, then Init loads the recipient,
 * sender, content kind, start time, period and device ticks through the DatabaseDeviceMaster
 * singleton. The two Select buttons open dialogs that are handed this form, and the form then
 * shows whichever recipient or sender record it holds afterwards. Update checks the inputs, copies
 * them into the record, works out the next send time, saves the record, and then replaces the
 * record's device links with the rows ticked in the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    internal class FormEmailUpdate : Form, IFormEmail
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer disposal: the container is released only on an explicit Dispose, never
        /// from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: splitContainer1 splits horizontally with a fixed bottom panel that holds Update
        /// and Cancel, and splitContainer2 puts the three settings group boxes in a fixed left
        /// panel and the device grid on the right. The grid columns are added as id, tick,
        /// description, and both FillDataGridViewDeviceList and buttonUpdate_Click read cells by
        /// those indexes, so reordering the AddRange array breaks them.
        /// </summary>
        void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.groupBoxDeviceList = new System.Windows.Forms.GroupBox();
            this.dataGridViewDeviceList = new System.Windows.Forms.DataGridView();
            this.ColumnRecordId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSelection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnDesctiption = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxAddress = new System.Windows.Forms.GroupBox();
            this.labelTo = new System.Windows.Forms.Label();
            this.textBoxTo = new System.Windows.Forms.TextBox();
            this.buttonSelectTo = new System.Windows.Forms.Button();
            this.buttonSelectFrom = new System.Windows.Forms.Button();
            this.labelFrom = new System.Windows.Forms.Label();
            this.textBoxFrom = new System.Windows.Forms.TextBox();
            this.groupBoxShipping = new System.Windows.Forms.GroupBox();
            this.labelHH = new System.Windows.Forms.Label();
            this.comboBoxPeriod = new System.Windows.Forms.ComboBox();
            this.labelPeriod = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.radioButtonPeriodic = new System.Windows.Forms.RadioButton();
            this.groupBoxContent = new System.Windows.Forms.GroupBox();
            this.radioButtonAlarmAndWarning = new System.Windows.Forms.RadioButton();
            this.radioButtonAlarm = new System.Windows.Forms.RadioButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBoxDeviceList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceList)).BeginInit();
            this.groupBoxAddress.SuspendLayout();
            this.groupBoxShipping.SuspendLayout();
            this.groupBoxContent.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();

            this.buttonCancel.Location = new System.Drawing.Point(545, 8);
            this.buttonCancel.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49850);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49878);
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            this.buttonUpdate.Location = new System.Drawing.Point(464, 8);
            this.buttonUpdate.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122442);
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 18;
            this.buttonUpdate.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122470);
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);

            this.groupBoxDeviceList.Controls.Add(this.dataGridViewDeviceList);
            this.groupBoxDeviceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDeviceList.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDeviceList.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122490);
            this.groupBoxDeviceList.Size = new System.Drawing.Size(317, 313);
            this.groupBoxDeviceList.TabIndex = 17;
            this.groupBoxDeviceList.TabStop = false;
            this.groupBoxDeviceList.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122530);

            this.dataGridViewDeviceList.AllowUserToAddRows = false;
            this.dataGridViewDeviceList.AllowUserToDeleteRows = false;
            this.dataGridViewDeviceList.AllowUserToOrderColumns = true;
            this.dataGridViewDeviceList.AllowUserToResizeRows = false;
            this.dataGridViewDeviceList.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewDeviceList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewDeviceList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewDeviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDeviceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.ColumnRecordId,
        this.ColumnSelection,
        this.ColumnDesctiption});
            this.dataGridViewDeviceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDeviceList.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewDeviceList.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122560);
            this.dataGridViewDeviceList.RowHeadersVisible = false;
            this.dataGridViewDeviceList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDeviceList.Size = new System.Drawing.Size(311, 294);
            this.dataGridViewDeviceList.TabIndex = 9;

            this.ColumnRecordId.HeaderText = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49576);
            this.ColumnRecordId.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49584);
            this.ColumnRecordId.ReadOnly = true;
            this.ColumnRecordId.Visible = false;

            this.ColumnSelection.HeaderText = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122570);
            this.ColumnSelection.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122608);
            this.ColumnSelection.Width = 20;

            this.ColumnDesctiption.HeaderText = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(37920);
            this.ColumnDesctiption.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122642);
            this.ColumnDesctiption.Width = 280;

            this.groupBoxAddress.Controls.Add(this.labelTo);
            this.groupBoxAddress.Controls.Add(this.textBoxTo);
            this.groupBoxAddress.Controls.Add(this.buttonSelectTo);
            this.groupBoxAddress.Controls.Add(this.buttonSelectFrom);
            this.groupBoxAddress.Controls.Add(this.labelFrom);
            this.groupBoxAddress.Controls.Add(this.textBoxFrom);
            this.groupBoxAddress.Location = new System.Drawing.Point(12, 12);
            this.groupBoxAddress.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122680);
            this.groupBoxAddress.Size = new System.Drawing.Size(293, 72);
            this.groupBoxAddress.TabIndex = 16;
            this.groupBoxAddress.TabStop = false;
            this.groupBoxAddress.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122714);

            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(21, 19);
            this.labelTo.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122734);
            this.labelTo.Size = new System.Drawing.Size(36, 15);
            this.labelTo.TabIndex = 0;
            this.labelTo.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122752);

            this.textBoxTo.Location = new System.Drawing.Point(76, 16);
            this.textBoxTo.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122764);
            this.textBoxTo.ReadOnly = true;
            this.textBoxTo.Size = new System.Drawing.Size(153, 20);
            this.textBoxTo.TabIndex = 1;

            this.buttonSelectTo.Location = new System.Drawing.Point(235, 14);
            this.buttonSelectTo.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122786);
            this.buttonSelectTo.Size = new System.Drawing.Size(44, 23);
            this.buttonSelectTo.TabIndex = 2;
            this.buttonSelectTo.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49920);
            this.buttonSelectTo.UseVisualStyleBackColor = true;
            this.buttonSelectTo.Click += new System.EventHandler(this.buttonSelectTo_Click);

            this.buttonSelectFrom.Location = new System.Drawing.Point(235, 40);
            this.buttonSelectFrom.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122818);
            this.buttonSelectFrom.Size = new System.Drawing.Size(44, 23);
            this.buttonSelectFrom.TabIndex = 5;
            this.buttonSelectFrom.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49920);
            this.buttonSelectFrom.UseVisualStyleBackColor = true;
            this.buttonSelectFrom.Click += new System.EventHandler(this.buttonSelectFrom_Click);

            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(21, 45);
            this.labelFrom.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122854);
            this.labelFrom.Size = new System.Drawing.Size(50, 15);
            this.labelFrom.TabIndex = 3;
            this.labelFrom.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122876);

            this.textBoxFrom.Location = new System.Drawing.Point(76, 42);
            this.textBoxFrom.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122892);
            this.textBoxFrom.ReadOnly = true;
            this.textBoxFrom.Size = new System.Drawing.Size(153, 20);
            this.textBoxFrom.TabIndex = 4;

            this.groupBoxShipping.Controls.Add(this.labelHH);
            this.groupBoxShipping.Controls.Add(this.comboBoxPeriod);
            this.groupBoxShipping.Controls.Add(this.labelPeriod);
            this.groupBoxShipping.Controls.Add(this.dateTimePicker1);
            this.groupBoxShipping.Controls.Add(this.labelStartTime);
            this.groupBoxShipping.Controls.Add(this.radioButtonPeriodic);
            this.groupBoxShipping.Location = new System.Drawing.Point(12, 147);
            this.groupBoxShipping.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122918);
            this.groupBoxShipping.Size = new System.Drawing.Size(293, 151);
            this.groupBoxShipping.TabIndex = 15;
            this.groupBoxShipping.TabStop = false;
            this.groupBoxShipping.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122954);

            this.labelHH.AutoSize = true;
            this.labelHH.Location = new System.Drawing.Point(257, 73);
            this.labelHH.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122974);
            this.labelHH.Size = new System.Drawing.Size(23, 15);
            this.labelHH.TabIndex = 5;
            this.labelHH.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(122992);

            this.comboBoxPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPeriod.FormattingEnabled = true;
            this.comboBoxPeriod.Items.AddRange(new object[] {
        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(24878),
        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(24922),
        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(33288),
        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(33294),
        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(33300),
        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(33314),
        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123002),
        KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123010)});
            this.comboBoxPeriod.Location = new System.Drawing.Point(186, 67);
            this.comboBoxPeriod.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123018);
            this.comboBoxPeriod.Size = new System.Drawing.Size(68, 21);
            this.comboBoxPeriod.TabIndex = 4;

            this.labelPeriod.AutoSize = true;
            this.labelPeriod.Location = new System.Drawing.Point(103, 71);
            this.labelPeriod.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123050);
            this.labelPeriod.Size = new System.Drawing.Size(44, 15);
            this.labelPeriod.TabIndex = 3;
            this.labelPeriod.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123076);

            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker1.Location = new System.Drawing.Point(186, 41);
            this.dateTimePicker1.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123094);
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(68, 20);
            this.dateTimePicker1.TabIndex = 2;

            this.labelStartTime.AutoSize = true;
            this.labelStartTime.Location = new System.Drawing.Point(103, 45);
            this.labelStartTime.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123128);
            this.labelStartTime.Size = new System.Drawing.Size(92, 15);
            this.labelStartTime.TabIndex = 1;
            this.labelStartTime.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123160);

            this.radioButtonPeriodic.AutoSize = true;
            this.radioButtonPeriodic.Location = new System.Drawing.Point(81, 19);
            this.radioButtonPeriodic.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123194);
            this.radioButtonPeriodic.Size = new System.Drawing.Size(75, 19);
            this.radioButtonPeriodic.TabIndex = 0;
            this.radioButtonPeriodic.TabStop = true;
            this.radioButtonPeriodic.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123236);
            this.radioButtonPeriodic.UseVisualStyleBackColor = true;

            this.groupBoxContent.Controls.Add(this.radioButtonAlarmAndWarning);
            this.groupBoxContent.Controls.Add(this.radioButtonAlarm);
            this.groupBoxContent.Location = new System.Drawing.Point(12, 90);
            this.groupBoxContent.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123258);
            this.groupBoxContent.Size = new System.Drawing.Size(293, 51);
            this.groupBoxContent.TabIndex = 14;
            this.groupBoxContent.TabStop = false;
            this.groupBoxContent.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123292);

            this.radioButtonAlarmAndWarning.AutoSize = true;
            this.radioButtonAlarmAndWarning.Location = new System.Drawing.Point(186, 19);
            this.radioButtonAlarmAndWarning.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123308);
            this.radioButtonAlarmAndWarning.Size = new System.Drawing.Size(103, 19);
            this.radioButtonAlarmAndWarning.TabIndex = 1;
            this.radioButtonAlarmAndWarning.TabStop = true;
            this.radioButtonAlarmAndWarning.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123364);
            this.radioButtonAlarmAndWarning.UseVisualStyleBackColor = true;

            this.radioButtonAlarm.AutoSize = true;
            this.radioButtonAlarm.Location = new System.Drawing.Point(81, 19);
            this.radioButtonAlarm.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123396);
            this.radioButtonAlarm.Size = new System.Drawing.Size(57, 19);
            this.radioButtonAlarm.TabIndex = 0;
            this.radioButtonAlarm.TabStop = true;
            this.radioButtonAlarm.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123432);
            this.radioButtonAlarm.UseVisualStyleBackColor = true;

            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(43374);
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.buttonUpdate);
            this.splitContainer1.Panel2.Controls.Add(this.buttonCancel);
            this.splitContainer1.Size = new System.Drawing.Size(632, 354);
            this.splitContainer1.SplitterDistance = 313;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 20;

            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123446);
            this.splitContainer2.Panel1.Controls.Add(this.groupBoxAddress);
            this.splitContainer2.Panel1.Controls.Add(this.groupBoxContent);
            this.splitContainer2.Panel1.Controls.Add(this.groupBoxShipping);
            this.splitContainer2.Panel2.Controls.Add(this.groupBoxDeviceList);
            this.splitContainer2.Size = new System.Drawing.Size(632, 313);
            this.splitContainer2.SplitterDistance = 314;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 354);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123480);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123514);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormEmailUpdate_KeyPress);

            this.groupBoxDeviceList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceList)).EndInit();
            this.groupBoxAddress.ResumeLayout(false);
            this.groupBoxAddress.PerformLayout();
            this.groupBoxShipping.ResumeLayout(false);
            this.groupBoxShipping.PerformLayout();
            this.groupBoxContent.ResumeLayout(false);
            this.groupBoxContent.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Button buttonCancel;
        private Button buttonUpdate;
        private GroupBox groupBoxDeviceList;
        private DataGridView dataGridViewDeviceList;
        private GroupBox groupBoxAddress;
        private Label labelTo;
        private TextBox textBoxTo;
        private Button buttonSelectTo;
        private Button buttonSelectFrom;
        private Label labelFrom;
        private TextBox textBoxFrom;
        private GroupBox groupBoxShipping;
        private Label labelHH;
        private ComboBox comboBoxPeriod;
        private Label labelPeriod;
        private DateTimePicker dateTimePicker1;
        private Label labelStartTime;
        private RadioButton radioButtonPeriodic;
        private GroupBox groupBoxContent;
        private RadioButton radioButtonAlarmAndWarning;
        private RadioButton radioButtonAlarm;
        private DataGridViewTextBoxColumn ColumnRecordId;
        private DataGridViewCheckBoxColumn ColumnSelection;
        private DataGridViewTextBoxColumn ColumnDesctiption;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;

        /// <summary>
        /// Turns a folder id into the path prefix shown before each device description in the grid.
        /// </summary>
        private Utility _util;

        /// <summary>
        /// The record being edited, passed in by the caller and changed in place by Update before
        /// it is saved.
        /// </summary>
        private RecordEmail __recordEmail;
        private RecordEmailTo __recordEmailTo;
        private RecordEmailFrom __recordEmailFrom;
        /// <summary>
        /// Device links loaded in Init; the grid ticks are driven by _deviceIdList instead.
        /// </summary>
        private List<RecordEmailDevice> _deviceList;
        /// <summary>
        /// Ids of the devices linked to the record at load time; a grid row starts ticked when its
        /// device id is in this list.
        /// </summary>
        private List<int> _deviceIdList;

        /// <summary>
        /// Public accessor over the recipient field that Init fills and that Update reads RecordId
        /// from, so a dialog holding this form can replace the recipient.
        /// </summary>
        public RecordEmailTo _RecordEmailTo
        {
            get
            {
                return this.__recordEmailTo;
            }
            set
            {
                this.__recordEmailTo = value;
            }
        }

        /// <summary>
        /// Same pattern as _RecordEmailTo for the sender record used by Init and Update.
        /// </summary>
        public RecordEmailFrom _RecordEmailFrom
        {
            get
            {
                return this.__recordEmailFrom;
            }
            set
            {
                this.__recordEmailFrom = value;
            }
        }
        public List<RecordEmailDevice> DeviceList
        {
            get
            {
                return this._deviceList;
            }
            set
            {
                this._deviceList = value;
            }
        }

        /// <summary>
        /// Order matters: InitializeComponent must run before SetText and Init because both write
        /// to controls, and _util must exist before Init because the grid fill calls it. KeyPreview
        /// makes the form see key presses before the focused control, so Escape reaches
        /// FormEmailUpdate_KeyPress.
        /// </summary>
        public FormEmailUpdate(RecordEmail fr)
        {
            this._util = new Utility();
            this.__recordEmail = fr;
            InitializeComponent();
            SetText();
            Init();
            this.KeyPreview = true;
        }

        private void Init()
        {
            // A missing recipient or sender record leaves its text box at its current text, which
            // Update then compares against the looked-up string it rejects.
            this.__recordEmailTo = DatabaseDeviceMaster.getInstance().TableEmailsTo.GetRecord(this.__recordEmail.EmailToId);
            if (this.__recordEmailTo != null)
            {
                this.textBoxTo.Text = this.__recordEmailTo.Email;
            }
            this.__recordEmailFrom = DatabaseDeviceMaster.getInstance().TableEmailsFrom.GetRecord(this.__recordEmail.EmailFromId);
            if (this.__recordEmailFrom != null)
            {
                this.textBoxFrom.Text = returnmail(this.__recordEmailFrom.Email);
            }
            // Contents 0 selects Alarm and any other value selects Alarm and Warning; Update
            // writes back 0 or 1 to match.
            if (this.__recordEmail.Contents == 0)
            {
                this.radioButtonAlarm.Checked = true;
            }
            else
            {
                this.radioButtonAlarmAndWarning.Checked = true;
            }
            // Periodic is the only shipping choice, so it is always checked.
            this.radioButtonPeriodic.Checked = true;

            System.DateTime nowdt = System.DateTime.Now;

            // Only the stored time of day is kept and today's date is put in front of it, e.g. a
            // stored 08:15:00 on any day becomes 08:15:00 today.
            this.dateTimePicker1.Value = new DateTime(nowdt.Year, nowdt.Month, nowdt.Day, this.__recordEmail.StartTime.Hour, this.__recordEmail.StartTime.Minute, this.__recordEmail.StartTime.Second);
            // With a DropDownList combo, setting Text selects the item whose text matches; if the
            // stored period is not one of the listed items, SelectedIndex stays -1 and Update
            // refuses to save.
            this.comboBoxPeriod.Text = this.__recordEmail.Period.ToString();
            this._deviceList = DatabaseDeviceMaster.getInstance().tableEmailDevice.GetRecords(this.__recordEmail.RecordId);
            this._deviceIdList = DatabaseDeviceMaster.getInstance().tableEmailDevice.GetDeviceIdList(this.__recordEmail.RecordId);
            this.FillDataGridViewDeviceList();
        }

        /// <summary>
        /// Cuts the address at the first occurrence of a looked-up marker string and returns it
        /// unchanged when the marker is absent. Only Init applies it; the Select From button shows
        /// the full Email.
        /// </summary>
        string returnmail(string mail)
        {
            if (mail.Contains(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49988)))
            {
                mail = mail.Substring(0, mail.IndexOf(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(49988)));
            }
            return mail;
        }


        /// <summary>
        /// Builds one row per known device. Column 0 (hidden) holds the device id, column 1 the
        /// tick, and column 2 the folder path plus the description. Rows are built whenever the
        /// device id list is present, even if the record has no linked device yet.
        /// </summary>
        private void FillDataGridViewDeviceList()
        {
            // Clearing first keeps rows from doubling if the fill runs again.
            this.dataGridViewDeviceList.Rows.Clear();

            if (_deviceIdList != null)
            {
                List<RecordDeviceDetail1> deviceList = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetAllRecords();

                if (deviceList != null)
                {
                    DataGridViewRow r;

                    foreach (RecordDeviceDetail1 rdd in deviceList)
                    {
                        r = new DataGridViewRow();
                        r.CreateCells(this.dataGridViewDeviceList);
                        r.Cells[0].Value = rdd.DeviceId;
                        // The tick is a plain bool, so every row's cell 1 holds true or false when
                        // Update casts it.
                        r.Cells[1].Value = _deviceIdList.Contains(rdd.DeviceId);
                        r.Cells[2].Value = _util.FindFullPath(rdd.FolderId) + rdd.Description;
                        this.dataGridViewDeviceList.Rows.Add(r);
                    }
                }
            }
        }

        private void buttonSelectTo_Click(object sender, EventArgs e)
        {
            FormPerson1Select formPerson2Select = new FormPerson1Select(this);
            formPerson2Select.ShowDialog();
            if (this.__recordEmailTo != null)
            {
                this.textBoxTo.Text = this.__recordEmailTo.Email;
            }
        }

        private void buttonSelectFrom_Click(object sender, EventArgs e)
        {
            FormPerson2Select formPerson2Select = new FormPerson2Select(this);
            formPerson2Select.ShowDialog();

            if (this._RecordEmailFrom != null)
            {
                this.textBoxFrom.Text = this._RecordEmailFrom.Email;
            }
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // The recipient and sender checks compare the text against the same looked-up string
            // and show the same message, which stops the save before any database write.
            if (this.textBoxTo.Text == KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123524))
            {
                MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123548)),
                    Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060)),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }

            if (this.textBoxFrom.Text == KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123524))
            {
                MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123548)),
                    Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060)),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }
            // -1 means no list item is selected, and int.Parse below relies on a listed item being
            // present.
            if (this.comboBoxPeriod.SelectedIndex == -1)
            {
                MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123586)),
                    Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060)),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }
            Boolean isSelected = false;

            // At least one ticked device is required; the loop stops at the first ticked row.
            if (this.dataGridViewDeviceList.Rows != null)
            {
                foreach (DataGridViewRow r in this.dataGridViewDeviceList.Rows)
                {
                    if ((bool)r.Cells[1].Value == true)
                    {
                        isSelected = true;
                        break;
                    }
                }
            }
            if (isSelected == false)
            {
                MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123624)),
                    Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35060)),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                this.__recordEmail.EmailToId = this.__recordEmailTo.RecordId;
                this.__recordEmail.EmailFromId = this.__recordEmailFrom.RecordId;
                // Stored as 0 for Alarm and 1 for Alarm and Warning, the same mapping Init reads.
                this.__recordEmail.Contents = (byte)(this.radioButtonAlarm.Checked ? 0 : 1);
                this.__recordEmail.StartTime = this.dateTimePicker1.Value;
                this.__recordEmail.Period = int.Parse(this.comboBoxPeriod.Text.Trim());
                // NextTime is the first point after now on the grid that starts at the picked time
                // and steps by the period in hours.
                this.__recordEmail.NextTime = GetNextDateTime(this.dateTimePicker1.Value, int.Parse(this.comboBoxPeriod.Text.Trim()));

                // The record is saved first; its device links are then deleted and re-added from
                // ticked rows, so unticked devices lose their links.
                DatabaseDeviceMaster.getInstance().TableEmails.UpdateRecord(this.__recordEmail);

                DatabaseDeviceMaster.getInstance().tableEmailDevice.DeleteRecords(this.__recordEmail.RecordId);
                if (this.dataGridViewDeviceList.Rows != null)
                {
                    foreach (DataGridViewRow r in this.dataGridViewDeviceList.Rows)
                    {
                        if ((bool)r.Cells[1].Value == true)
                        {
                            // Cell 0 holds the device id set by FillDataGridViewDeviceList, so the
                            // new link pairs this record with that device.
                            DatabaseDeviceMaster.getInstance().tableEmailDevice.AddRecord(new RecordEmailDevice(this.__recordEmail.RecordId, (int)r.Cells[0].Value));
                        }
                    }
                }
                // The form closes only after every write has returned; any exception goes to the
                // catch, which shows an error and keeps the form open with the user's choices.
                this.Close();
            }
            catch
            {
                MessageBox.Show(Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123662)),
                    Language.getInstance().GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35174)),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Steps forward from dt by period hours until the value is strictly later than now.
        /// Example: dt 09:00 today, now 14:30, period 4 gives 09:00, 13:00, then 17:00, which is
        /// returned; a dt already later than now is returned unchanged.
        /// </summary>
        private DateTime GetNextDateTime(DateTime dt, int period)
        {
            DateTime nextTime = dt;
            System.DateTime nowdt = System.DateTime.Now;

            while (true)
            {
                if (System.DateTime.Compare(nextTime, nowdt) > 0)
                {
                    break;
                }
                nextTime = nextTime.AddHours(period);
            }
            return nextTime;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Key code 27 is Escape and does the same as Cancel; this depends on KeyPreview set in the
        /// constructor.
        /// </summary>
        private void FormEmailUpdate_KeyPress(object o, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Runs after InitializeComponent, so these resource lookups in language.Culture replace
        /// the designer texts, including the description column header. Both Select buttons share
        /// one resource key.
        /// </summary>
        private void SetText()
        {
            Language language = Language.getInstance();

            this.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123696), language.Culture);
            this.groupBoxAddress.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(35388), language.Culture);
            this.labelTo.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123728), language.Culture);
            this.labelFrom.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123742), language.Culture);
            this.buttonSelectTo.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(50120), language.Culture);
            this.buttonSelectFrom.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(50120), language.Culture);
            this.groupBoxContent.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123760), language.Culture);
            this.radioButtonAlarm.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123784), language.Culture);
            this.radioButtonAlarmAndWarning.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123804), language.Culture);
            this.groupBoxShipping.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123844), language.Culture);
            this.radioButtonPeriodic.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123870), language.Culture);
            this.labelStartTime.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36932), language.Culture);
            this.labelPeriod.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123896), language.Culture);
            this.labelHH.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123918), language.Culture);
            this.groupBoxDeviceList.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123932), language.Culture);
            this.ColumnDesctiption.HeaderText = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(36870), language.Culture);
            this.buttonUpdate.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(123962), language.Culture);
            this.buttonCancel.Text = language.RM.GetString(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(2486), language.Culture);
        }
    }
}
