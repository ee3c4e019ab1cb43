/*
 * Shows a dialog where the user picks one configured event rule of a device and a day, then writes
 * that choice into the WrapperEventDateTime object the caller passed in. The constructor opens the
 * device's database file for the current year, fills the grid from the two rule tables and clears
 * CreateReport. The OK handler checks for exactly one selected row and for a database file in the
 * picked day's year. It then stores a whole-day Start/End range, the event type and the record id,
 * sets CreateReport and closes. Cancel, or closing the window any other way, leaves CreateReport
 * false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Norvavan.Tracking;
using Norvavan.Tracking.Properties;

namespace Norvavan.Tracking
{
    internal class FormEventViewerEAReportSelection1 : Form
    {
        /// <summary>
        /// Used twice: once to load the rules from the current year's file, and again in
        /// buttonCreate_Click to look up the file for the picked day's year.
        /// </summary>
        private int _deviceId;
        /// <summary>
        /// Stays null when no database file record exists for the device in the current year; the
        /// grid is then left empty.
        /// </summary>
        private DatabaseDeviceEA dbDevice;
        /// <summary>
        /// Shared with the caller; this form writes the selected range, the event and CreateReport
        /// into it.
        /// </summary>
        private WrapperEventDateTime _wEDateTime;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Label labelEventReportSelectionInfo0;
        private Label labelDay;
        private DataGridView dataGridViewEvents;
        private DataGridViewTextBoxColumn ColumnRecordId;
        private DataGridViewImageColumn ColumnEventImage;
        private DataGridViewTextBoxColumn ColumnDateTime;
        private DataGridViewTextBoxColumn ColumnEventType;
        private DataGridViewTextBoxColumn ColumnUnit;
        private DataGridViewTextBoxColumn ColumnPhase;
        private DataGridViewTextBoxColumn ColumnThreshold1;
        private DataGridViewTextBoxColumn ColumnThreshold;
        private DataGridViewTextBoxColumn ColumnTime1;
        private DataGridViewTextBoxColumn ColumnTime2;
        private DataGridViewTextBoxColumn ColumnHysteresis;
        private DataGridViewCheckBoxColumn ColumnActive;
        private DateTimePicker dateTimePickerSelectDay;
        private Button buttonCreate;
        private Button buttonCancel;

        /// <summary>
        /// InitializeComponent must run before SetText and FillDataGridViewEvents, because both
        /// write to controls it creates.
        /// </summary>
        public FormEventViewerEAReportSelection1(int d, WrapperEventDateTime e)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Set form text(s)
            SetText();

            // Set device id
            _deviceId = d;

            // Update Database Path
            RecordDeviceDatabaseFile db = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceId, DateTime.Now.Year);
            // The rules always come from the current year's file, even though the report day
            // chosen later may fall in another year.
            if (db != null)
            {
                dbDevice = new DatabaseDeviceEA(db);
            }

            // Fill in groups and events
            FillDataGridViewEvents();

            // WrapperDateTime object
            _wEDateTime = e;
            // Cleared here so that a dialog closed without OK reports no request.
            _wEDateTime.CreateReport = false;
        }

        #region Form Events

        #region GroupBoxEvents

        /// <summary>
        /// Adds one row per rule, type 1 and 2 rules first, then type 3 and 4. Cell indexes are
        /// positional and follow the column order in InitializeComponent: 0 is the hidden record
        /// id, 3 the event type and 11 Active. Letting users reorder columns changes only the
        /// display order, not these indexes.
        /// </summary>
        private void FillDataGridViewEvents()
        {
            // Returns before the grid is cleared, so the grid keeps whatever rows it already had.
            if (dbDevice == null) return;

            // Clear dataGnridViewEvents
            dataGridViewEvents.Rows.Clear();

            // First collect events type 1 & 2
            List<RecordEvent_1_2_RuleEA> list_ev12 = dbDevice.tableEvent_1_2_Rules.GetAllRecords();
            // A null list is skipped, so a missing table adds no rows.
            if (list_ev12 != null)
            {
                foreach (RecordEvent_1_2_RuleEA e in list_ev12)
                {
                    DataGridViewRow r = new DataGridViewRow();
                    r.CreateCells(dataGridViewEvents);
                    r.Cells[0].Value = e.RecordId;
                    r.Cells[1].Value = GetEventImage(e.Type);
                    r.Cells[2].Value = e.Time.ToString("yyyy-MM-dd HH:mm:ss");
                    // The stored type is zero-based and is shown one-based. For example, Type 0 is
                    // shown as 1, and buttonCreate_Click subtracts 1 again.
                    r.Cells[3].Value = e.Type + 1;
                    r.Cells[4].Value = GetUnit(e.Unit);
                    // Phase 4 leaves the cell empty. Any other phase shows the localized label and
                    // the phase plus one, so Phase 2 is shown with 3.
                    r.Cells[5].Value = (e.Phase == 4) ? null : Language.getInstance().GetString("3002") + " " + (e.Phase + 1);
                    r.Cells[6].Value = e.Rule1;
                    // Type 1 and 2 rules have no second threshold and no comparison sign, so these
                    // cells stay empty.
                    r.Cells[7].Value = null;                    // Threshold2
                    r.Cells[8].Value = null;                    // Time1
                    r.Cells[9].Value = e.Rule3;                 // Time2
                    r.Cells[10].Value = e.Hysteresis;           // Hysteresis
                    // Only the value 1 ticks the box; any other value shows as unticked.
                    r.Cells[11].Value = (e.Active == 1) ? true : false;   // Active
                    dataGridViewEvents.Rows.Add(r);
                }
            }

            // Then collect events type 3 & 4
            List<RecordEvent_3_4_RuleEA> list_ev34 = dbDevice.tableEvent_3_4_Rules.GetAllRecords();
            if (list_ev34 != null)
            {
                foreach (RecordEvent_3_4_RuleEA e in list_ev34)
                {
                    DataGridViewRow r = new DataGridViewRow();
                    r.CreateCells(dataGridViewEvents);
                    r.Cells[0].Value = e.RecordId;
                    r.Cells[1].Value = GetEventImage(e.Type);
                    r.Cells[2].Value = e.Time.ToString("yyyy-MM-dd HH:mm:ss");
                    r.Cells[3].Value = e.Type + 1;
                    r.Cells[4].Value = GetUnit(e.Unit);
                    r.Cells[5].Value = (e.Phase == 4) ? null : Language.getInstance().GetString("3002") + " " + (e.Phase + 1);
                    r.Cells[6].Value = e.Rule1;
                    r.Cells[7].Value = e.Rule4;
                    // Rule5 equal to 0 is shown as "<"; any other value is shown as ">".
                    r.Cells[8].Value = ((e.Rule5 == 0) ? "<" : ">");            // Time1
                    r.Cells[9].Value = e.Rule3;     // Time2
                    r.Cells[10].Value = e.Hysteresis;
                    r.Cells[11].Value = (e.Active == 1) ? true : false;
                    dataGridViewEvents.Rows.Add(r);
                }
            }
        }

        /// <summary>
        /// Maps zero-based types 0 to 3 to their icons; any other value keeps the unknown-type
        /// icon.
        /// </summary>
        private Image GetEventImage(int d)
        {
            Image im = Resources.EventTypeUnknown_s;
            switch (d)
            {
                case 0: im = Resources.EventType1_s; break;
                case 1: im = Resources.EventType2_s; break;
                case 2: im = Resources.EventType3_s; break;
                case 3: im = Resources.EventType4_s; break;
            }
            return im;
        }

        /// <summary>
        /// Maps unit codes 0 to 7 to a localized name plus a fixed suffix; any other code gives an
        /// empty string.
        /// </summary>
        private string GetUnit(int d)
        {
            string s = "";
            switch (d)
            {
                case 0: s = Language.getInstance().GetString("2337") + " (I1)"; break;
                case 1: s = Language.getInstance().GetString("2345") + " (I2)"; break;
                case 2: s = Language.getInstance().GetString("2506") + " (Io)"; break;
                case 3: s = Language.getInstance().GetString("I1") + " (Uo)"; break;
                case 4: s = Language.getInstance().GetString("I2") + " (I2)"; break;
                case 5: s = Language.getInstance().GetString("2690") + " (Io)"; break;
                case 6: s = Language.getInstance().GetString("U") + " (Uo)"; break;
                case 7: s = Language.getInstance().GetString("2738") + " (Uo)"; break;
            }

            return s;
        }

        #endregion

        #region ButtonEvents

        private void buttonCreate_Click(object d, System.EventArgs e)
        {
            // MultiSelect is off, so the count is 0 or 1. Zero happens when the grid is empty or
            // nothing is selected; the dialog then stays open after the warning.
            if (dataGridViewEvents.SelectedRows.Count != 1)
            {
                MessageBox.Show(Language.getInstance().GetString("6214"),
                    Language.getInstance().GetString("816"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                return;
            }

            // Check if file for selected year in dateTimePickerSelectDay exists
            RecordDeviceDatabaseFile db = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(_deviceId, dateTimePickerSelectDay.Value.Year);
            // The lookup uses the picked day's year, not the current year used in the constructor;
            // without a file for that year the dialog stays open.
            if (db == null)
            {
                MessageBox.Show(Language.getInstance().GetString("6215"),
                    Language.getInstance().GetString("816"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Update date
            DateTime day = dateTimePickerSelectDay.Value;
            // The picker's time of day is dropped. Start is midnight and End is 23:59:59 of the
            // same day, so the range covers one calendar day.
            _wEDateTime.Start = new DateTime(day.Year, day.Month, day.Day, 0, 0, 0);
            _wEDateTime.End = new DateTime(day.Year, day.Month, day.Day, 23, 59, 59);

            // Create report must always be performed
            _wEDateTime.CreateReport = true;

            // Update other values
            DataGridViewRow r = dataGridViewEvents.SelectedRows[0];
            // Undoes the +1 applied when the row was filled: a cell showing 3 gives EventType 2.
            _wEDateTime.EventType = (byte)(byte.Parse(r.Cells[3].Value.ToString()) - 1);
            // Read from the hidden column 0, which holds the rule's RecordId.
            _wEDateTime.EventRecordId = int.Parse(r.Cells[0].Value.ToString());

            // Close dialog
            this.Close();
        }

        /// <summary>
        /// Sets the flag again in case it was changed after construction, then closes without
        /// touching the range or event fields.
        /// </summary>
        private void buttonCancel_Click(object d, System.EventArgs e)
        {
            _wEDateTime.CreateReport = false;
            this.Close();
        }

        #endregion

        #endregion

        #region Interface Functions

        // Sets form text
        private void SetText()
        {
            // Runs after InitializeComponent, so these localized strings replace the designer's
            // default texts.
            Text = Language.getInstance().GetString("884"); // Select Day

            // groupBox1
            labelEventReportSelectionInfo0.Text = Language.getInstance().GetString("6216"); // Select Event from row
            labelDay.Text = Language.getInstance().GetString("2458"); // Day

            // dataGridViewEvents
            ColumnDateTime.HeaderText = Language.getInstance().GetString("2518"); // Date time
            ColumnEventType.HeaderText = Language.getInstance().GetString("6220");  // Event type
            ColumnUnit.HeaderText = Language.getInstance().GetString("2700");  // Unit
            ColumnPhase.HeaderText = Language.getInstance().GetString("3002");  // Phase
            ColumnThreshold1.HeaderText = Language.getInstance().GetString("6222") + "1"; // Threshold1
            ColumnThreshold.HeaderText = Language.getInstance().GetString("6222") + "2"; // Threshold2
            ColumnTime2.HeaderText = Language.getInstance().GetString("6224") + " [s]";  // Time[s]
            ColumnHysteresis.HeaderText = Language.getInstance().GetString("6226") + " [%]"; // Hysteresis[%]
            ColumnActive.HeaderText = Language.getInstance().GetString("2508"); // Active

            // buttons
            buttonCreate.Text = Language.getInstance().GetString("6234"); // OK
            buttonCancel.Text = Language.getInstance().GetString("136"); // Cancel
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of columns passed to AddRange sets the cell indexes that
        /// FillDataGridViewEvents and buttonCreate_Click rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.dateTimePickerSelectDay = new DateTimePicker();
            this.dataGridViewEvents = new DataGridView();
            this.ColumnRecordId = new DataGridViewTextBoxColumn();
            this.ColumnEventImage = new DataGridViewImageColumn();
            this.ColumnDateTime = new DataGridViewTextBoxColumn();
            this.ColumnEventType = new DataGridViewTextBoxColumn();
            this.ColumnUnit = new DataGridViewTextBoxColumn();
            this.ColumnPhase = new DataGridViewTextBoxColumn();
            this.ColumnThreshold1 = new DataGridViewTextBoxColumn();
            this.ColumnThreshold = new DataGridViewTextBoxColumn();
            this.ColumnTime1 = new DataGridViewTextBoxColumn();
            this.ColumnTime2 = new DataGridViewTextBoxColumn();
            this.ColumnHysteresis = new DataGridViewTextBoxColumn();
            this.ColumnActive = new DataGridViewCheckBoxColumn();
            this.labelEventReportSelectionInfo0 = new Label();
            this.labelDay = new Label();
            this.buttonCreate = new Button();
            this.buttonCancel = new Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dateTimePickerSelectDay);
            this.groupBox1.Controls.Add(this.dataGridViewEvents);
            this.groupBox1.Controls.Add(this.labelEventReportSelectionInfo0);
            this.groupBox1.Controls.Add(this.labelDay);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(842, 282);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // dateTimePickerSelectDay
            // 
            this.dateTimePickerSelectDay.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerSelectDay.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerSelectDay.Location = new Point(39, 43);
            this.dateTimePickerSelectDay.Name = "dateTimePickerSelectDay";
            this.dateTimePickerSelectDay.Size = new Size(79, 20);
            this.dateTimePickerSelectDay.TabIndex = 21;
            // 
            // dataGridViewEvents
            // 
            this.dataGridViewEvents.AllowUserToAddRows = false;
            this.dataGridViewEvents.AllowUserToDeleteRows = false;
            this.dataGridViewEvents.AllowUserToOrderColumns = true;
            this.dataGridViewEvents.AllowUserToResizeColumns = false;
            this.dataGridViewEvents.AllowUserToResizeRows = false;
            this.dataGridViewEvents.BackgroundColor = Color.White;
            this.dataGridViewEvents.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridViewEvents.ColumnHeadersHeight = 20;
            this.dataGridViewEvents.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEvents.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnRecordId,
                this.ColumnEventImage,
                this.ColumnDateTime,
                this.ColumnEventType,
                this.ColumnUnit,
                this.ColumnPhase,
                this.ColumnThreshold1,
                this.ColumnThreshold,
                this.ColumnTime1,
                this.ColumnTime2,
                this.ColumnHysteresis,
                this.ColumnActive});
            this.dataGridViewEvents.Location = new Point(3, 81);
            this.dataGridViewEvents.MultiSelect = false;
            this.dataGridViewEvents.Name = "dataGridViewEvents";
            this.dataGridViewEvents.ReadOnly = true;
            this.dataGridViewEvents.RowHeadersVisible = false;
            this.dataGridViewEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEvents.Size = new Size(827, 188);
            this.dataGridViewEvents.TabIndex = 20;
            // 
            // ColumnRecordId
            // 
            this.ColumnRecordId.HeaderText = "RecordId";
            this.ColumnRecordId.Name = "ColumnRecordId";
            this.ColumnRecordId.ReadOnly = true;
            this.ColumnRecordId.Visible = false;
            // 
            // ColumnEventImage
            // 
            this.ColumnEventImage.HeaderText = "";
            this.ColumnEventImage.Name = "ColumnEventImage";
            this.ColumnEventImage.ReadOnly = true;
            this.ColumnEventImage.SortMode = DataGridViewColumnSortMode.Automatic;
            this.ColumnEventImage.Width = 32;
            // 
            // ColumnDateTime
            // 
            this.ColumnDateTime.HeaderText = "Date time";
            this.ColumnDateTime.Name = "ColumnDateTime";
            this.ColumnDateTime.ReadOnly = true;
            this.ColumnDateTime.Resizable = DataGridViewTriState.True;
            // 
            // ColumnEventType
            // 
            this.ColumnEventType.HeaderText = "Event type";
            this.ColumnEventType.Name = "ColumnEventType";
            this.ColumnEventType.ReadOnly = true;
            this.ColumnEventType.Resizable = DataGridViewTriState.True;
            this.ColumnEventType.Width = 70;
            // 
            // ColumnUnit
            // 
            this.ColumnUnit.HeaderText = "Unit";
            this.ColumnUnit.Name = "ColumnUnit";
            this.ColumnUnit.ReadOnly = true;
            this.ColumnUnit.Width = 150;
            // 
            // ColumnPhase
            // 
            this.ColumnPhase.HeaderText = "Phase";
            this.ColumnPhase.Name = "ColumnPhase";
            this.ColumnPhase.ReadOnly = true;
            this.ColumnPhase.Width = 50;
            // 
            // ColumnThreshold1
            // 
            this.ColumnThreshold1.HeaderText = "Threshold1";
            this.ColumnThreshold1.Name = "ColumnThreshold1";
            this.ColumnThreshold1.ReadOnly = true;
            this.ColumnThreshold1.Width = 70;
            // 
            // ColumnThreshold
            // 
            this.ColumnThreshold.HeaderText = "Threshold2";
            this.ColumnThreshold.Name = "ColumnThreshold";
            this.ColumnThreshold.ReadOnly = true;
            this.ColumnThreshold.Width = 70;
            // 
            // ColumnTime1
            // 
            this.ColumnTime1.HeaderText = "";
            this.ColumnTime1.Name = "ColumnTime1";
            this.ColumnTime1.ReadOnly = true;
            this.ColumnTime1.Width = 50;
            // 
            // ColumnTime2
            // 
            this.ColumnTime2.HeaderText = "Time [s]";
            this.ColumnTime2.Name = "ColumnTime2";
            this.ColumnTime2.ReadOnly = true;
            this.ColumnTime2.Width = 70;
            // 
            // ColumnHysteresis
            // 
            this.ColumnHysteresis.HeaderText = "Hysteresis [%]";
            this.ColumnHysteresis.Name = "ColumnHysteresis";
            this.ColumnHysteresis.ReadOnly = true;
            this.ColumnHysteresis.Width = 90;
            // 
            // ColumnActive
            // 
            this.ColumnActive.HeaderText = "Active";
            this.ColumnActive.Name = "ColumnActive";
            this.ColumnActive.ReadOnly = true;
            this.ColumnActive.Width = 50;
            // 
            // labelEventReportSelectionInfo0
            // 
            this.labelEventReportSelectionInfo0.AutoSize = true;
            this.labelEventReportSelectionInfo0.Location = new Point(6, 16);
            this.labelEventReportSelectionInfo0.Name = "labelEventReportSelectionInfo0";
            this.labelEventReportSelectionInfo0.Size = new Size(209, 13);
            this.labelEventReportSelectionInfo0.TabIndex = 19;
            this.labelEventReportSelectionInfo0.Text = "Select Event from row";
            // 
            // labelDay
            // 
            this.labelDay.AutoSize = true;
            this.labelDay.Location = new Point(6, 47);
            this.labelDay.Name = "labelDay";
            this.labelDay.Size = new Size(27, 13);
            this.labelDay.TabIndex = 17;
            this.labelDay.Text = "Day";
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new Point(656, 288);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new Size(75, 23);
            this.buttonCreate.TabIndex = 1;
            this.buttonCreate.Text = "OK";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(737, 288);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormEventViewerEAReportSelection1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(842, 319);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormEventViewerEAReportSelection1";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select Day";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
