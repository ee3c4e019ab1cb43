using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Creates a new e-mail job: recipient and sender (FormPerson1Select / FormPerson2Select),
    /// contents, start time and period, and the devices it covers (FormDeviceSelect). The add
    /// counterpart of FormEmailUpdate.
    /// </summary>
    internal class FormEmailAdd : Form, IFormEmail
    {
        private System.ComponentModel.IContainer components = null;

        private Button buttonCancel;
        private Button buttonAdd;
        private Button buttonDeviceAdd;
        private Button buttonDeviceDelete;
        private GroupBox groupBoxDeviceList;
        private DataGridView dataGridViewDeviceList;
        private DataGridViewTextBoxColumn ColumnRecordId;
        private DataGridViewTextBoxColumn ColumnDesctiption;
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
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;

        private Utility _util;

        private RecordEmailTo __recordEmailTo;
        private RecordEmailFrom __recordEmailFrom;
        private List<RecordEmailDevice> _deviceList;

        public RecordEmailTo _RecordEmailTo
        {
            get { return this.__recordEmailTo; }
            set { this.__recordEmailTo = value; }
        }

        public RecordEmailFrom _RecordEmailFrom
        {
            get { return this.__recordEmailFrom; }
            set { this.__recordEmailFrom = value; }
        }

        public List<RecordEmailDevice> DeviceList
        {
            get { return this._deviceList; }
            set { this._deviceList = value; }
        }

        public FormEmailAdd()
        {
            this._util = new Utility();
            this._deviceList = new List<RecordEmailDevice>();
            InitializeComponent();
            SetText();
            // The defaults are alarms only as contents and periodic sending.
            this.radioButtonAlarm.Checked = true;
            this.radioButtonPeriodic.Checked = true;
            // KeyPreview lets the form see Escape even when a child control has focus.
            this.KeyPreview = true;
        }

        /// <summary>
        /// One row per device in DeviceList: the device id (hidden) and the folder path plus the
        /// description.
        /// </summary>
        private void FillDataGridViewDeviceList()
        {
            this.dataGridViewDeviceList.Rows.Clear();
            foreach (RecordEmailDevice red in this._deviceList)
            {
                this.dataGridViewDeviceList.Rows.Add(new object[] { red.DeviceId, _util.FindFullDescriptionDevice(red.DeviceId) });
            }
        }

        private void buttonSelectTo_Click(object sender, EventArgs e)
        {
            FormPerson1Select formPerson1Select = new FormPerson1Select(this);
            formPerson1Select.ShowDialog();
            // The selection dialog sets _RecordEmailTo through IFormEmail. While it is null, the
            // box stays unchanged.
            if (this.__recordEmailTo != null)
            {
                this.textBoxTo.Text = this.__recordEmailTo.Email;
            }
        }

        private void buttonSelectFrom_Click(object sender, EventArgs e)
        {
            FormPerson2Select formPerson2Select = new FormPerson2Select(this);
            formPerson2Select.ShowDialog();
            // This works as for the recipient, through _RecordEmailFrom.
            if (this.__recordEmailFrom != null)
            {
                this.textBoxFrom.Text = this.__recordEmailFrom.Email;
            }
        }

        /// <summary>
        /// FormDeviceSelect appends the chosen device to DeviceList.
        /// </summary>
        private void buttonDeviceAdd_Click(object sender, EventArgs e)
        {
            FormDeviceSelect formDeviceSelect = new FormDeviceSelect(this);
            formDeviceSelect.ShowDialog();
            // DeviceList is the source, and the grid is rebuilt from it after the dialog.
            this.FillDataGridViewDeviceList();
        }

        private void buttonDeviceDelete_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this only rejects the case where no row is selected.
            if (this.dataGridViewDeviceList.SelectedRows.Count != 1)
            {
                return;
            }
            // Cell 0 is the hidden id column. RemoveAll also drops duplicate entries of the same
            // device.
            int deviceId = (int)this.dataGridViewDeviceList.SelectedRows[0].Cells[0].Value;
            this._deviceList.RemoveAll(d => d.DeviceId == deviceId);
            this.FillDataGridViewDeviceList();
        }

        /// <summary>
        /// Checks, as FormEmailUpdate does, recipient, sender, period and at least one device, then
        /// stores the job for this host and links its devices.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The checks stop at the first missing item, so only one warning shows at a time.
            if (this.__recordEmailTo == null || this.__recordEmailFrom == null)
            {
                MessageBox.Show(Language.getInstance().GetString("Select the recipient and the sender!"),
                    Language.getInstance().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (this.comboBoxPeriod.SelectedIndex == -1)
            {
                MessageBox.Show(Language.getInstance().GetString("Select the period!"),
                    Language.getInstance().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (this._deviceList.Count == 0)
            {
                MessageBox.Show(Language.getInstance().GetString("Select at least one device!"),
                    Language.getInstance().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                // The period text comes from the combo items. Text that is not a number throws and
                // ends in "Save failed!".
                int period = int.Parse(this.comboBoxPeriod.Text.Trim());
                // Contents are stored as 0 for alarms and 1 for alarms and warnings. The picker
                // shows only a time, but its Value also holds a date, which is stored as the
                // start.
                RecordEmail record = new RecordEmail(Utility.GetMyHostId(), this.__recordEmailTo.RecordId, this.__recordEmailFrom.RecordId,
                    (byte)(this.radioButtonAlarm.Checked ? 0 : 1), this.dateTimePicker1.Value, period,
                    GetNextDateTime(this.dateTimePicker1.Value, period));

                // AddRecord writes the new id into record.RecordId, which the device links use.
                DatabaseDeviceMaster.getInstance().TableEmails.AddRecord(record);
                foreach (RecordEmailDevice red in this._deviceList)
                {
                    DatabaseDeviceMaster.getInstance().tableEmailDevice.AddRecord(new RecordEmailDevice(record.RecordId, red.DeviceId));
                }
                // The form closes only after the job and all device links are written. On failure
                // it stays open with the entries intact.
                this.Close();
            }
            catch
            {
                MessageBox.Show(Language.getInstance().GetString("Save failed!"),
                    Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The first time after now reached from dt in steps of period hours, as in FormEmailUpdate.
        /// </summary>
        private DateTime GetNextDateTime(DateTime dt, int period)
        {
            DateTime nextTime = dt;
            // A start equal to now is also moved on. With start 08:00, now 13:30 and period 6, the
            // loop returns 14:00.
            while (System.DateTime.Compare(nextTime, System.DateTime.Now) <= 0)
            {
                nextTime = nextTime.AddHours(period);
            }
            return nextTime;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormEmailAdd_KeyPress(object o, KeyPressEventArgs e)
        {
            // 27 is the Escape character.
            if (e.KeyChar == 27)
            {
                // Escape closes without saving, as Cancel does.
                this.Close();
            }
        }

        private void SetText()
        {
            Language language = Language.getInstance();
            // Captions are read by resource key in the current language culture.
            this.Text = language.RM.GetString("FormEmailAdd", language.Culture);
            this.groupBoxAddress.Text = language.RM.GetString("Address", language.Culture);
            this.labelTo.Text = language.RM.GetString("宛先", language.Culture);
            this.labelFrom.Text = language.RM.GetString("送信元", language.Culture);
            this.buttonSelectTo.Text = language.RM.GetString("SELECT", language.Culture);
            this.buttonSelectFrom.Text = language.RM.GetString("SELECT", language.Culture);
            this.groupBoxContent.Text = language.RM.GetString("Record等", language.Culture);
            this.radioButtonAlarm.Text = language.RM.GetString("Alarms", language.Culture);
            this.radioButtonAlarmAndWarning.Text = language.RM.GetString("Alarms and warnings", language.Culture);
            this.groupBoxShipping.Text = language.RM.GetString("Sending", language.Culture);
            this.radioButtonPeriodic.Text = language.RM.GetString("Periodic", language.Culture);
            this.labelStartTime.Text = language.RM.GetString("Start time", language.Culture);
            this.labelPeriod.Text = language.RM.GetString("周期", language.Culture);
            this.labelHH.Text = language.RM.GetString("hours", language.Culture);
            this.groupBoxDeviceList.Text = language.RM.GetString("Devices", language.Culture);
            this.ColumnDesctiption.HeaderText = language.RM.GetString("Common.Device.Desc", language.Culture);
            this.buttonDeviceAdd.Text = language.RM.GetString("Add device", language.Culture);
            this.buttonDeviceDelete.Text = language.RM.GetString("Remove device", language.Culture);
            this.buttonAdd.Text = language.RM.GetString("追加", language.Culture);
            this.buttonCancel.Text = language.RM.GetString("Cancel", language.Culture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDeviceAdd = new System.Windows.Forms.Button();
            this.buttonDeviceDelete = new System.Windows.Forms.Button();
            this.groupBoxDeviceList = new System.Windows.Forms.GroupBox();
            this.dataGridViewDeviceList = new System.Windows.Forms.DataGridView();
            this.ColumnRecordId = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            this.buttonAdd.Location = new System.Drawing.Point(464, 8);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 18;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);

            this.buttonDeviceAdd.Location = new System.Drawing.Point(270, 8);
            this.buttonDeviceAdd.Name = "buttonDeviceAdd";
            this.buttonDeviceAdd.Size = new System.Drawing.Size(90, 23);
            this.buttonDeviceAdd.TabIndex = 16;
            this.buttonDeviceAdd.Text = "Add device";
            this.buttonDeviceAdd.UseVisualStyleBackColor = true;
            this.buttonDeviceAdd.Click += new System.EventHandler(this.buttonDeviceAdd_Click);

            this.buttonDeviceDelete.Location = new System.Drawing.Point(366, 8);
            this.buttonDeviceDelete.Name = "buttonDeviceDelete";
            this.buttonDeviceDelete.Size = new System.Drawing.Size(90, 23);
            this.buttonDeviceDelete.TabIndex = 17;
            this.buttonDeviceDelete.Text = "Remove device";
            this.buttonDeviceDelete.UseVisualStyleBackColor = true;
            this.buttonDeviceDelete.Click += new System.EventHandler(this.buttonDeviceDelete_Click);

            this.groupBoxDeviceList.Controls.Add(this.dataGridViewDeviceList);
            this.groupBoxDeviceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDeviceList.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDeviceList.Name = "groupBoxDeviceList";
            this.groupBoxDeviceList.Size = new System.Drawing.Size(317, 313);
            this.groupBoxDeviceList.TabIndex = 17;
            this.groupBoxDeviceList.TabStop = false;
            this.groupBoxDeviceList.Text = "Devices";

            this.dataGridViewDeviceList.AllowUserToAddRows = false;
            this.dataGridViewDeviceList.AllowUserToDeleteRows = false;
            this.dataGridViewDeviceList.AllowUserToResizeRows = false;
            this.dataGridViewDeviceList.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewDeviceList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewDeviceList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewDeviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDeviceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.ColumnRecordId,
        this.ColumnDesctiption});
            this.dataGridViewDeviceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDeviceList.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewDeviceList.MultiSelect = false;
            this.dataGridViewDeviceList.Name = "dataGridViewDeviceList";
            this.dataGridViewDeviceList.ReadOnly = true;
            this.dataGridViewDeviceList.RowHeadersVisible = false;
            this.dataGridViewDeviceList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDeviceList.Size = new System.Drawing.Size(311, 294);
            this.dataGridViewDeviceList.TabIndex = 9;

            this.ColumnRecordId.HeaderText = "ID";
            this.ColumnRecordId.Name = "ColumnRecordId";
            this.ColumnRecordId.ReadOnly = true;
            this.ColumnRecordId.Visible = false;

            this.ColumnDesctiption.HeaderText = "Description";
            this.ColumnDesctiption.Name = "ColumnDesctiption";
            this.ColumnDesctiption.Width = 300;

            this.groupBoxAddress.Controls.Add(this.labelTo);
            this.groupBoxAddress.Controls.Add(this.textBoxTo);
            this.groupBoxAddress.Controls.Add(this.buttonSelectTo);
            this.groupBoxAddress.Controls.Add(this.buttonSelectFrom);
            this.groupBoxAddress.Controls.Add(this.labelFrom);
            this.groupBoxAddress.Controls.Add(this.textBoxFrom);
            this.groupBoxAddress.Location = new System.Drawing.Point(12, 12);
            this.groupBoxAddress.Name = "groupBoxAddress";
            this.groupBoxAddress.Size = new System.Drawing.Size(293, 72);
            this.groupBoxAddress.TabIndex = 16;
            this.groupBoxAddress.TabStop = false;
            this.groupBoxAddress.Text = "Address";

            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(21, 19);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(36, 15);
            this.labelTo.TabIndex = 0;
            this.labelTo.Text = "To";

            this.textBoxTo.Location = new System.Drawing.Point(76, 16);
            this.textBoxTo.Name = "textBoxTo";
            this.textBoxTo.ReadOnly = true;
            this.textBoxTo.Size = new System.Drawing.Size(153, 20);
            this.textBoxTo.TabIndex = 1;

            this.buttonSelectTo.Location = new System.Drawing.Point(235, 14);
            this.buttonSelectTo.Name = "buttonSelectTo";
            this.buttonSelectTo.Size = new System.Drawing.Size(44, 23);
            this.buttonSelectTo.TabIndex = 2;
            this.buttonSelectTo.Text = "...";
            this.buttonSelectTo.UseVisualStyleBackColor = true;
            this.buttonSelectTo.Click += new System.EventHandler(this.buttonSelectTo_Click);

            this.buttonSelectFrom.Location = new System.Drawing.Point(235, 40);
            this.buttonSelectFrom.Name = "buttonSelectFrom";
            this.buttonSelectFrom.Size = new System.Drawing.Size(44, 23);
            this.buttonSelectFrom.TabIndex = 5;
            this.buttonSelectFrom.Text = "...";
            this.buttonSelectFrom.UseVisualStyleBackColor = true;
            this.buttonSelectFrom.Click += new System.EventHandler(this.buttonSelectFrom_Click);

            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(21, 45);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(50, 15);
            this.labelFrom.TabIndex = 3;
            this.labelFrom.Text = "From";

            this.textBoxFrom.Location = new System.Drawing.Point(76, 42);
            this.textBoxFrom.Name = "textBoxFrom";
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
            this.groupBoxShipping.Name = "groupBoxShipping";
            this.groupBoxShipping.Size = new System.Drawing.Size(293, 151);
            this.groupBoxShipping.TabIndex = 15;
            this.groupBoxShipping.TabStop = false;
            this.groupBoxShipping.Text = "Sending";

            this.labelHH.AutoSize = true;
            this.labelHH.Location = new System.Drawing.Point(257, 73);
            this.labelHH.Name = "labelHH";
            this.labelHH.Size = new System.Drawing.Size(23, 15);
            this.labelHH.TabIndex = 5;
            this.labelHH.Text = "h";

            // The same period items as FormEmailUpdate, so a stored period is found again there.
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
            this.comboBoxPeriod.Name = "comboBoxPeriod";
            this.comboBoxPeriod.Size = new System.Drawing.Size(68, 21);
            this.comboBoxPeriod.TabIndex = 4;

            this.labelPeriod.AutoSize = true;
            this.labelPeriod.Location = new System.Drawing.Point(103, 71);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new System.Drawing.Size(44, 15);
            this.labelPeriod.TabIndex = 3;
            this.labelPeriod.Text = "Period";

            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker1.Location = new System.Drawing.Point(186, 41);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(68, 20);
            this.dateTimePicker1.TabIndex = 2;

            this.labelStartTime.AutoSize = true;
            this.labelStartTime.Location = new System.Drawing.Point(103, 45);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new System.Drawing.Size(92, 15);
            this.labelStartTime.TabIndex = 1;
            this.labelStartTime.Text = "Start time";

            this.radioButtonPeriodic.AutoSize = true;
            this.radioButtonPeriodic.Location = new System.Drawing.Point(81, 19);
            this.radioButtonPeriodic.Name = "radioButtonPeriodic";
            this.radioButtonPeriodic.Size = new System.Drawing.Size(75, 19);
            this.radioButtonPeriodic.TabIndex = 0;
            this.radioButtonPeriodic.TabStop = true;
            this.radioButtonPeriodic.Text = "Periodic";
            this.radioButtonPeriodic.UseVisualStyleBackColor = true;

            this.groupBoxContent.Controls.Add(this.radioButtonAlarmAndWarning);
            this.groupBoxContent.Controls.Add(this.radioButtonAlarm);
            this.groupBoxContent.Location = new System.Drawing.Point(12, 90);
            this.groupBoxContent.Name = "groupBoxContent";
            this.groupBoxContent.Size = new System.Drawing.Size(293, 51);
            this.groupBoxContent.TabIndex = 14;
            this.groupBoxContent.TabStop = false;
            this.groupBoxContent.Text = "Contents";

            this.radioButtonAlarmAndWarning.AutoSize = true;
            this.radioButtonAlarmAndWarning.Location = new System.Drawing.Point(146, 19);
            this.radioButtonAlarmAndWarning.Name = "radioButtonAlarmAndWarning";
            this.radioButtonAlarmAndWarning.Size = new System.Drawing.Size(103, 19);
            this.radioButtonAlarmAndWarning.TabIndex = 1;
            this.radioButtonAlarmAndWarning.TabStop = true;
            this.radioButtonAlarmAndWarning.Text = "Alarms and warnings";
            this.radioButtonAlarmAndWarning.UseVisualStyleBackColor = true;

            this.radioButtonAlarm.AutoSize = true;
            this.radioButtonAlarm.Location = new System.Drawing.Point(21, 19);
            this.radioButtonAlarm.Name = "radioButtonAlarm";
            this.radioButtonAlarm.Size = new System.Drawing.Size(57, 19);
            this.radioButtonAlarm.TabIndex = 0;
            this.radioButtonAlarm.TabStop = true;
            this.radioButtonAlarm.Text = "Alarms";
            this.radioButtonAlarm.UseVisualStyleBackColor = true;

            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.buttonDeviceAdd);
            this.splitContainer1.Panel2.Controls.Add(this.buttonDeviceDelete);
            this.splitContainer1.Panel2.Controls.Add(this.buttonAdd);
            this.splitContainer1.Panel2.Controls.Add(this.buttonCancel);
            this.splitContainer1.Size = new System.Drawing.Size(632, 354);
            this.splitContainer1.SplitterDistance = 313;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 20;

            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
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
            this.Name = "FormEmailAdd";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormEmailAdd";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormEmailAdd_KeyPress);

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
    }
}
