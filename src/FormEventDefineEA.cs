/*
 * Lists the event rules of one device in a grid, lets the user switch each rule on or off, delete
 * a rule, or open a dialog to define new ones. The constructor sets the localized text, then loads
 * the device's database from its file record for the current year, then fills the grid from two
 * rule tables: one for types 1–2 and one for types 3–4. Each row keeps its record id in a hidden
 * column and a 1-based type, and update and delete use these to pick the table. Closing writes
 * every row's Active checkbox back before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class FormEventDefineEA : Form
    {
        /// <summary>
        /// Device id from the constructor; used for the database lookups, passed to the create
        /// dialog and given to the logger when an update fails.
        /// </summary>
        private int _deviceId;
        /// <summary>
        /// Stays null when no database file record exists for this device and year; the grid then
        /// stays empty, so update and delete have no rows to act on.
        /// </summary>
        private DatabaseDeviceEA dbDevice;

        public FormEventDefineEA(int d)
        {
            InitializeComponent();
            SetText();
            this._deviceId = d;
            
            // Only the file record for the current calendar year is used, so rules kept in another
            // year's file are not shown.
            RecordDeviceDatabaseFile r = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(this._deviceId, DateTime.Now.Year);
            if (r != null)
            {
                dbDevice = new DatabaseDeviceEA(r);
            }

            if (dbDevice != null)
            {
                // The window title changes to the device description only when a database was
                // found; otherwise the designer title stays.
                RecordDeviceDetail1 rdd = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(d);
                if (rdd != null)
                {
                    Text = rdd.Description;
                }
            }

            FillDataGridViewEvents();
        }
        /// <summary>
        /// Column positions written here are read back by index in UpdateEvents (0 = id, 3 = type,
        /// 11 = active), so the order of the cells must match the designer's column order.
        /// </summary>
        private void FillDataGridViewEvents()
        {
            if (dbDevice == null)
            {
                return;
            }

            // Needed because this runs again after the create dialog and after a delete; without
            // it the rows would be duplicated.
            dataGridViewEvents.Rows.Clear();

            List<RecordEvent_1_2_RuleEA> l12 = this.dbDevice.tableEvent_1_2_Rules.GetAllRecords();
            if (l12 != null)
            {
                foreach (RecordEvent_1_2_RuleEA r in l12)
                {
                    DataGridViewRow dgvr = new DataGridViewRow();

                    dgvr.CreateCells(this.dataGridViewEvents);

                    dgvr.Cells[0].Value = r.RecordId;
                    dgvr.Cells[1].Value = GetEventImage(r.Type);
                    dgvr.Cells[2].Value = r.Time.ToString("F");
                    // Type is stored 0-based and shown 1-based, e.g. stored 2 shows 3;
                    // UpdateEvents and delete choose the table from this shown value and subtract
                    // 1 for the change table.
                    dgvr.Cells[3].Value = r.Type + 1;
                    dgvr.Cells[4].Value = GetUnit(r.Unit);
                    // Phase 4 leaves the cell empty; any other phase shows the localized label
                    // plus the 1-based phase, e.g. phase 0 shows "label.1".
                    dgvr.Cells[5].Value = r.Phase != 4 ? Language.getInstance().GetString("l3.15") + "." + (r.Phase + 1) : null;
                    dgvr.Cells[6].Value = r.Rule1;
                    // Rules of types 1–2 have no Rule4 or Rule5, so the cells for the second
                    // threshold and the first time stay empty.
                    dgvr.Cells[7].Value = null;
                    dgvr.Cells[8].Value = null;
                    dgvr.Cells[9].Value = r.Rule3;
                    dgvr.Cells[10].Value = r.Hysteresis;
                    // Only the value 1 gives a ticked box; any other value shows as inactive.
                    dgvr.Cells[11].Value = r.Active == 1 ? true : false;

                    this.dataGridViewEvents.Rows.Add(dgvr);
                }
            }

            List<RecordEvent_3_4_RuleEA> l34 = this.dbDevice.tableEvent_3_4_Rules.GetAllRecords();
            if (l34 != null)
            {
                foreach (RecordEvent_3_4_RuleEA r in l34)
                {
                    DataGridViewRow dgvr = new DataGridViewRow();

                    dgvr.CreateCells(this.dataGridViewEvents);

                    dgvr.Cells[0].Value = r.RecordId;
                    dgvr.Cells[1].Value = GetEventImage(r.Type);
                    dgvr.Cells[2].Value = r.Time.ToString("F");
                    dgvr.Cells[3].Value = r.Type + 1;
                    dgvr.Cells[4].Value = GetUnit(r.Unit);
                    dgvr.Cells[5].Value = r.Phase != 4 ? Language.getInstance().GetString("l3.15") + "." + (r.Phase + 1) : null;
                    dgvr.Cells[6].Value = r.Rule1;
                    dgvr.Cells[7].Value = r.Rule4;
                    // A Rule5 of 0 shows "<"; any other value shows ">".
                    dgvr.Cells[8].Value = r.Rule5 == 0 ? "<" : ">";
                    dgvr.Cells[9].Value = r.Rule3;
                    dgvr.Cells[10].Value = r.Hysteresis;
                    dgvr.Cells[11].Value = r.Active == 1 ? true : false;

                    this.dataGridViewEvents.Rows.Add(dgvr);
                }
            }
        }

        /// <summary>
        /// Types 0–3 map to their own image; any other value keeps the unknown-type image.
        /// </summary>
        private Image GetEventImage(int ruleType)
        {
            Image img = Properties.Resources.EventTypeUnknown_s;
            switch (ruleType)
            {
                case 0: img = Properties.Resources.EventType1_s; break;
                case 1: img = Properties.Resources.EventType2_s; break;
                case 2: img = Properties.Resources.EventType3_s; break;
                case 3: img = Properties.Resources.EventType4_s; break;
            }
            return img;
        }

        /// <summary>
        /// Returns an empty string for any unit outside 0–7.
        /// </summary>
        private string GetUnit(int u)
        {
            string s = "";
            switch (u)
            {
                case 0: s = Language.getInstance().GetString("l3.14") + " °C"; break;
                case 1: s = Language.getInstance().GetString("l3.17") + " % RH"; break;
                case 2: s = Language.getInstance().GetString("l3.16") + " hPa";  break;
                case 3: s = Language.getInstance().GetString("l3.20") + "%"; break;
                case 4: s = Language.getInstance().GetString("l3.21") + "°C"; break;
                case 5: s = Language.getInstance().GetString("l3.22") + " hPa"; break;
                case 6: s = Language.getInstance().GetString("l3.23") + "%"; break;
                case 7: s = Language.getInstance().GetString("l3.13"); break;
            }

            return s;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The checkbox states are saved first; if that fails the error box shows, but the form
            // still closes.
            UpdateEvents();
            Close();
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            FormEventCreateEA f = new FormEventCreateEA(this._deviceId);
            f.ShowDialog();
            // Refills the grid so that rules added in the dialog appear once it closes.
            FillDataGridViewEvents();
        }

        /// <summary>
        /// For each row, writes the Active flag to the rule table chosen by the type, then adds a
        /// change record dated now only when a change record already exists for that rule and its
        /// flag differs. Rows without a change record get none added. The first exception logs,
        /// stops the loop and shows one error. Rows written before it stay written, and rows after
        /// it are not written.
        /// </summary>
        private void UpdateEvents()
        {
            bool b = true;
            foreach (DataGridViewRow dgvr in dataGridViewEvents.Rows)
            {
                // Cell 3 holds the 1-based type set in FillDataGridViewEvents, so it fits in a
                // byte.
                byte t = byte.Parse(dgvr.Cells[3].Value.ToString());
                int i = int.Parse(dgvr.Cells[0].Value.ToString());
                // The checkbox value is a bool, so its text is "True" or "False", which bool.Parse
                // accepts.
                byte a = (byte)(bool.Parse(dgvr.Cells[11].Value.ToString()) ? 1 : 0);
                try
                {
                    // Any type other than 1 or 2 goes to the 3–4 table.
                    if (t == 1 || t == 2)
                    {
                        dbDevice.tableEvent_1_2_Rules.UpdateRecord(i, a);
                    }
                    else
                    {
                        dbDevice.tableEvent_3_4_Rules.UpdateRecord(i, a);
                    }

                    // The change table is keyed by the 0-based type, e.g. shown type 3 looks up 2.
                    RecordEventChangeEA rec = dbDevice.tableEventChanges.GetRecord((byte)(t - 1), i);
                    if(rec != null)
                    {
                        if (rec.Active != a)
                        {
                            dbDevice.tableEventChanges.AddRecord(new RecordEventChangeEA(DateTime.Now, (byte)(t - 1), i, a));
                        }
                    }
                }
                catch(Exception exc)
                {
                    Logger.getInstance().Error(this._deviceId, "Event", "Update next event after active status changed", exc.Message);
                    b = false;
                    break;
                }
            }
            if (!b)
            {
                MessageBox.Show(Language.getInstance().GetString("l30.7"), Language.getInstance().GetString("l7.1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonDeleteEvent_Click(object sender, EventArgs e)
        {
            // The grid uses full-row selection with MultiSelect off, so this is false only when
            // nothing is selected.
            if (dataGridViewEvents.SelectedRows.Count != 1)
            {
                return;
            }
            DialogResult d = MessageBox.Show(Language.getInstance().GetString("l3.24"), Language.getInstance().GetString("l11.9"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (d == DialogResult.Yes)
            {
                bool b = true;
                int id = 0;
                int type = 0;

                // TryParse leaves 0 when parsing fails; a type outside 1–4 skips both branches, so
                // nothing is deleted and the flag stays true.
                int.TryParse(dataGridViewEvents.SelectedRows[0].Cells["ColumnRecordId"].Value.ToString(), out id);
                int.TryParse(dataGridViewEvents.SelectedRows[0].Cells["ColumnEventType"].Value.ToString(), out type);

                if (type == 1 || type == 2)
                {
                    try
                    {
                        // Removes the rule, then the event records with its id, then its change
                        // records under the 0-based type. An exception stops the remaining steps
                        // of the branch, so records removed before it stay removed.
                        dbDevice.tableEvent_1_2_Rules.DeleteRecord(id);
                        dbDevice.tableEvents_1_2_.DeleteRecords(id);
                        dbDevice.tableEventChanges.DeleteRecords(type - 1, id);
                    }
                    catch (Exception exc)
                    {
                        Logger.getInstance().Error(-1, "FormEventDefineEA", "Delete event rule", exc.Message);
                        b = false;
                    }
                }
                else if (type == 3 || type == 4)
                {
                    try
                    {
                        dbDevice.tableEvent_3_4_Rules.DeleteRecord(id);
                        dbDevice.tableEvents_3_4_.DeleteRecords(id);
                        dbDevice.tableEventChanges.DeleteRecords(type - 1, id);
                    }
                    catch (Exception exc)
                    {
                        Logger.getInstance().Error(-1, "FormEventDefineEA", "Delete event rule", exc.Message);
                        b = false;
                    }
                }

                if (b)
                {
                    MessageBox.Show(Language.getInstance().GetString("l3.25"), Language.getInstance().GetString("l3.0"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(Language.getInstance().GetString("l3.26"), Language.getInstance().GetString("l7.1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Runs whether or not the delete worked, so the grid shows what the tables now
                // hold.
                FillDataGridViewEvents();
            }
        }

        /// <summary>
        /// Sets the localized texts. Threshold, time and hysteresis headers get a digit appended to
        /// the same string. ColumnTime1 is not set here and keeps its empty designer header.
        /// </summary>
        private void SetText()
        {
            labelEvents.Text = Language.getInstance().GetString("l33.7");
            labelEventInfo0.Text = Language.getInstance().GetString("l33.5");
            groupBoxEventList.Text = Language.getInstance().GetString("l33.2");

            this.ColumnDateTime.HeaderText = Language.getInstance().GetString("l3.28");
            this.ColumnEventType.HeaderText = Language.getInstance().GetString("l24.3");
            this.ColumnUnit.HeaderText = Language.getInstance().GetString("l24.4");
            this.ColumnPhase.HeaderText = Language.getInstance().GetString("l3.15");
            this.ColumnThreshold1.HeaderText = Language.getInstance().GetString("l24.5") + "1";
            this.ColumnThreshold.HeaderText = Language.getInstance().GetString("l24.5") + "2";
            this.ColumnTime2.HeaderText = Language.getInstance().GetString("l24.6") + "2";
            this.ColumnHysteresis.HeaderText = Language.getInstance().GetString("l24.7") + "1";
            this.ColumnActive.HeaderText = Language.getInstance().GetString("l3.29");

            buttonDeleteEvent.Text = Language.getInstance().GetString("l3.23");
            buttonDefineEvent.Text = Language.getInstance().GetString("l33.6");
            buttonClose.Text = Language.getInstance().GetString("l1.3");
        }

        #region Auto-generated code
        /// <summary>
        /// Standard designer cleanup: the container's components are disposed only on an explicit
        /// dispose, then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout; the order of the columns in AddRange fixes the cell indexes used by
        /// FillDataGridViewEvents and UpdateEvents, and only the Active column is editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labelEvents = new System.Windows.Forms.Label();
            this.buttonDeleteEvent = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonDefineEvent = new System.Windows.Forms.Button();
            this.groupBoxEventList = new System.Windows.Forms.GroupBox();
            this.dataGridViewEvents = new System.Windows.Forms.DataGridView();
            this.ColumnRecordId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEventImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEventType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnThreshold1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnThreshold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTime1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTime2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHysteresis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnActive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.labelEventInfo0 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxEventList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.backgroundtop;
            this.splitContainer1.Panel1.Controls.Add(this.labelEvents);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.buttonDeleteEvent);
            this.splitContainer1.Panel2.Controls.Add(this.buttonClose);
            this.splitContainer1.Panel2.Controls.Add(this.buttonDefineEvent);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxEventList);
            this.splitContainer1.Panel2.Controls.Add(this.labelEventInfo0);
            this.splitContainer1.Size = new System.Drawing.Size(843, 449);
            this.splitContainer1.SplitterDistance = 72;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // labelEvents
            // 
            this.labelEvents.AutoSize = true;
            this.labelEvents.BackColor = System.Drawing.Color.Transparent;
            this.labelEvents.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelEvents.ForeColor = System.Drawing.Color.White;
            this.labelEvents.Location = new System.Drawing.Point(13, 13);
            this.labelEvents.Name = "labelEvents";
            this.labelEvents.Size = new System.Drawing.Size(100, 31);
            this.labelEvents.TabIndex = 0;
            this.labelEvents.Text = "Events";
            // 
            // buttonDeleteEvent
            // 
            this.buttonDeleteEvent.Location = new System.Drawing.Point(19, 325);
            this.buttonDeleteEvent.Name = "buttonDeleteEvent";
            this.buttonDeleteEvent.Size = new System.Drawing.Size(85, 23);
            this.buttonDeleteEvent.TabIndex = 4;
            this.buttonDeleteEvent.Text = "buttonDeleteEvent";
            this.buttonDeleteEvent.UseVisualStyleBackColor = true;
            this.buttonDeleteEvent.Click += new System.EventHandler(this.buttonDeleteEvent_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(745, 326);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonDefineEvent
            // 
            this.buttonDefineEvent.Location = new System.Drawing.Point(654, 326);
            this.buttonDefineEvent.Name = "buttonDefineEvent";
            this.buttonDefineEvent.Size = new System.Drawing.Size(85, 23);
            this.buttonDefineEvent.TabIndex = 2;
            this.buttonDefineEvent.Text = "buttonCreate";
            this.buttonDefineEvent.UseVisualStyleBackColor = true;
            this.buttonDefineEvent.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // groupBoxEventList
            // 
            this.groupBoxEventList.Controls.Add(this.dataGridViewEvents);
            this.groupBoxEventList.Location = new System.Drawing.Point(15, 35);
            this.groupBoxEventList.Name = "groupBoxEventList";
            this.groupBoxEventList.Size = new System.Drawing.Size(815, 279);
            this.groupBoxEventList.TabIndex = 1;
            this.groupBoxEventList.TabStop = false;
            this.groupBoxEventList.Text = "groupBoxEventList";
            // 
            // dataGridViewEvents
            // 
            this.dataGridViewEvents.AllowUserToAddRows = false;
            this.dataGridViewEvents.AllowUserToDeleteRows = false;
            this.dataGridViewEvents.AllowUserToOrderColumns = true;
            this.dataGridViewEvents.AllowUserToResizeColumns = false;
            this.dataGridViewEvents.AllowUserToResizeRows = false;
            this.dataGridViewEvents.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEvents.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewEvents.ColumnHeadersHeight = 20;
            this.dataGridViewEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.dataGridViewEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewEvents.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewEvents.MultiSelect = false;
            this.dataGridViewEvents.Name = "dataGridViewEvents";
            this.dataGridViewEvents.RowHeadersVisible = false;
            this.dataGridViewEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEvents.Size = new System.Drawing.Size(809, 260);
            this.dataGridViewEvents.TabIndex = 0;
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
            this.ColumnEventImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnEventImage.Width = 32;
            // 
            // ColumnDateTime
            // 
            this.ColumnDateTime.HeaderText = "Date";
            this.ColumnDateTime.Name = "ColumnDateTime";
            this.ColumnDateTime.ReadOnly = true;
            this.ColumnDateTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColumnEventType
            // 
            this.ColumnEventType.HeaderText = "Type";
            this.ColumnEventType.Name = "ColumnEventType";
            this.ColumnEventType.ReadOnly = true;
            this.ColumnEventType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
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
            this.ColumnThreshold1.HeaderText = "Threshold 1";
            this.ColumnThreshold1.Name = "ColumnThreshold1";
            this.ColumnThreshold1.ReadOnly = true;
            this.ColumnThreshold1.Width = 70;
            // 
            // ColumnThreshold
            // 
            this.ColumnThreshold.HeaderText = "Threshold 2";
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
            this.ColumnTime2.HeaderText = "Time 2 (sec)";
            this.ColumnTime2.Name = "ColumnTime2";
            this.ColumnTime2.ReadOnly = true;
            this.ColumnTime2.Width = 70;
            // 
            // ColumnHysteresis
            // 
            this.ColumnHysteresis.HeaderText = "Hysteresis 1 (%)";
            this.ColumnHysteresis.Name = "ColumnHysteresis";
            this.ColumnHysteresis.ReadOnly = true;
            this.ColumnHysteresis.Width = 90;
            // 
            // ColumnActive
            // 
            this.ColumnActive.HeaderText = "Active";
            this.ColumnActive.Name = "ColumnActive";
            this.ColumnActive.Width = 50;
            // 
            // labelEventInfo0
            // 
            this.labelEventInfo0.AutoSize = true;
            this.labelEventInfo0.Location = new System.Drawing.Point(12, 12);
            this.labelEventInfo0.Name = "labelEventInfo0";
            this.labelEventInfo0.Size = new System.Drawing.Size(300, 13);
            this.labelEventInfo0.TabIndex = 0;
            this.labelEventInfo0.Text = "Note. Change event status (active or not active) in Active column.";
            // 
            // FormEventDefineEA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 449);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormEventDefineEA";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Event setup";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.groupBoxEventList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label labelEvents;
        private System.Windows.Forms.Label labelEventInfo0;
        private System.Windows.Forms.GroupBox groupBoxEventList;
        private System.Windows.Forms.DataGridView dataGridViewEvents;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRecordId;
        private System.Windows.Forms.DataGridViewImageColumn ColumnEventImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEventType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhase;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnThreshold1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnThreshold;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTime1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTime2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHysteresis;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnActive;
        private System.Windows.Forms.Button buttonDeleteEvent;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonDefineEvent;
        #endregion
    }
}
