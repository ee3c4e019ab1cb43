/*
 * Lists virtual devices from the device master database in a grid and offers add, edit and delete.
 * Each row keeps the record id in a hidden first column and shows the folder path plus the
 * description in the second. Add and Edit open FormVirtualDeviceAdd modally, and Edit passes it
 * the selected id; both rebuild the grid once the dialog closes. Delete asks for confirmation,
 * removes the device and its set entries, then rebuilds the grid and sets MDIParent.ChangeFlag.
 * Pressing Escape closes the form through the KeyPress handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Norvavan.Tracking
{
    public partial class FormVirtualDeviceSettings : Form
    {
        /// <summary>
        /// This is used only to build the folder path shown before each description.
        /// </summary>
        private Utility _utility = new Utility();
             

        #region Event handlers
        /// <summary>
        /// add yeni device alani
        /// </summary>
        private void buttonAddVirtualDevice_Click(object sender, EventArgs e)
        {
            FormVirtualDeviceAdd _formAdd = new FormVirtualDeviceAdd();
            _formAdd.ShowDialog();
            FillDataGridViewVirtualDevice();
        }

        /// <summary>
        /// add-edit
        /// </summary>
        private void FillDataGridViewVirtualDevice()
        {
            // The grid is cleared and refilled from the table on every call, so it reflects
            // whatever the last add, edit or delete did; a null list leaves it empty.
            dataGridViewVirtualDevice.Rows.Clear();

            List<RecordVirtualDevice> _records = DatabaseDeviceMaster.getInstance().TableVirtualDevice.GetAllRecords();
            if (_records != null)
            {
                DataGridViewRow _row;
                foreach (RecordVirtualDevice _tempRecord in _records)
                {
                    _row = new DataGridViewRow();
                    _row.CreateCells(dataGridViewVirtualDevice);
                    // Cell 0 belongs to the hidden ColumnVirtualDeviceId column, which the edit
                    // and delete handlers read back by name.
                    _row.Cells[0].Value = _tempRecord.RecordId;
                    // The path and the description are joined with no separator of their own, so
                    // any separator has to come from FindFullPath.
                    _row.Cells[1].Value = _utility.FindFullPath(_tempRecord.FolderId) + _tempRecord.Description;
                    dataGridViewVirtualDevice.Rows.Add(_row);
                }
            }
        }

        /// <summary>
        /// update alani
        /// </summary>
        private void buttonUpdateVirtualDevice_Click(object sender, EventArgs e)
        {
            int _id = 0;
            // MultiSelect is off in the designer, so in practice this returns when no row is
            // selected.
            if (dataGridViewVirtualDevice.SelectedRows.Count != 1)
                return;

            // TryParse sets _id to 0 on failure, so the check below ignores both an unparsable id
            // and an id of 0.
            int.TryParse(dataGridViewVirtualDevice.SelectedRows[0].Cells["ColumnVirtualDeviceId"].Value.ToString(), out _id);
            if (_id == 0)
                return;

            // Unlike Add, this uses the id overload of FormVirtualDeviceAdd; the grid refresh runs
            // after the modal dialog closes, whatever its result.
            FormVirtualDeviceAdd _formAdd = new FormVirtualDeviceAdd(_id);
            _formAdd.ShowDialog();
            FillDataGridViewVirtualDevice();
        }

        /// <summary>
        /// delete alani
        /// </summary>
        private void buttonDeleteVirtualDevice_Click(object sender, EventArgs e)
        {
            int _id = 0;
            if (dataGridViewVirtualDevice.SelectedRows.Count != 1)
                return;

            int.TryParse(dataGridViewVirtualDevice.SelectedRows[0].Cells["ColumnVirtualDeviceId"].Value.ToString(), out _id);
            if (_id == 0)
                return;

            DialogResult _result = MessageBox.Show("Do you wish to delete the selected Virtual Device?", Language.getInstance().GetString("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Only a Yes answer goes on; No returns without touching the grid or ChangeFlag.
            if (_result == DialogResult.Yes)
            {
                try
                {
                    // The device record is removed before its set records and the set records
                    // of the virtual devices it is a member of; if a later call throws, the
                    // earlier deletions have already happened and the error message is shown.
                    DatabaseDeviceMaster.getInstance().TableVirtualDevice.DeleteRecord(_id);
                    DatabaseDeviceMaster.getInstance().TableVirtualDeviceSet.DeleteRecords(_id);
                    DatabaseDeviceMaster.getInstance().TableVirtualDeviceSet.DeleteRecordsByDeviceId(_id);

                    MessageBox.Show("The selected Virtual Device has been deleted.", Language.getInstance().GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured.\nTry again later.", Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                    Logger.getInstance().Error(-2,"FormVirtualDeviceSettings","deleteToolStripButton_Click", ex.Message);
                }
                // The refresh and ChangeFlag run after both success and failure, since a failed
                // delete may already have removed some rows.
                FillDataGridViewVirtualDevice();
                MDIParent.ChangeFlag = true;
            }
        }

        /// <summary>
        /// close la esc basilince.
        /// </summary>
        private void FormVirtualDeviceSettings_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\u001b')
            {
                Close();
            }
        }
        #endregion

        #region Constructors
        public FormVirtualDeviceSettings()
        {
            InitializeComponent();
        }
        #endregion

        private void FormVirtualDeviceSettings_Load(object sender, EventArgs e)
        {
            // The first fill happens on Load, after InitializeComponent has created the columns
            // that CreateCells copies into each row.
            FillDataGridViewVirtualDevice();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private SplitContainer splitContainer1;
        private DataGridView dataGridViewVirtualDevice;
        private Button buttonDeleteVirtualDevice;
        private Button buttonUpdateVirtualDevice;
        private Button buttonAddVirtualDevice;
        private DataGridViewTextBoxColumn ColumnVirtualDeviceId;
        private DataGridViewTextBoxColumn ColumnDescription;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewVirtualDevice = new System.Windows.Forms.DataGridView();
            this.ColumnVirtualDeviceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonDeleteVirtualDevice = new System.Windows.Forms.Button();
            this.buttonUpdateVirtualDevice = new System.Windows.Forms.Button();
            this.buttonAddVirtualDevice = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVirtualDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewVirtualDevice);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.buttonDeleteVirtualDevice);
            this.splitContainer1.Panel2.Controls.Add(this.buttonUpdateVirtualDevice);
            this.splitContainer1.Panel2.Controls.Add(this.buttonAddVirtualDevice);
            this.splitContainer1.Size = new System.Drawing.Size(457, 334);
            this.splitContainer1.SplitterDistance = 355;
            this.splitContainer1.TabIndex = 0;
            // 
            // dataGridViewVirtualDevice
            // 
            this.dataGridViewVirtualDevice.AllowUserToAddRows = false;
            this.dataGridViewVirtualDevice.AllowUserToDeleteRows = false;
            this.dataGridViewVirtualDevice.AllowUserToResizeRows = false;
            this.dataGridViewVirtualDevice.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewVirtualDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewVirtualDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnVirtualDeviceId,
            this.ColumnDescription});
            this.dataGridViewVirtualDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewVirtualDevice.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewVirtualDevice.MultiSelect = false;
            this.dataGridViewVirtualDevice.Name = "dataGridViewVirtualDevice";
            this.dataGridViewVirtualDevice.ReadOnly = true;
            this.dataGridViewVirtualDevice.RowHeadersVisible = false;
            this.dataGridViewVirtualDevice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewVirtualDevice.ShowCellToolTips = false;
            this.dataGridViewVirtualDevice.Size = new System.Drawing.Size(355, 334);
            this.dataGridViewVirtualDevice.TabIndex = 0;
            // 
            // ColumnVirtualDeviceId
            // 
            this.ColumnVirtualDeviceId.HeaderText = "ColumnVirtualDeviceId";
            this.ColumnVirtualDeviceId.Name = "ColumnVirtualDeviceId";
            this.ColumnVirtualDeviceId.ReadOnly = true;
            this.ColumnVirtualDeviceId.Visible = false;
            // 
            // ColumnDescription
            // 
            this.ColumnDescription.HeaderText = "Description";
            this.ColumnDescription.Name = "ColumnDescription";
            this.ColumnDescription.ReadOnly = true;
            this.ColumnDescription.Width = 350;
            // 
            // buttonDeleteVirtualDevice
            // 
            this.buttonDeleteVirtualDevice.Location = new System.Drawing.Point(13, 111);
            this.buttonDeleteVirtualDevice.Name = "buttonDeleteVirtualDevice";
            this.buttonDeleteVirtualDevice.Size = new System.Drawing.Size(75, 23);
            this.buttonDeleteVirtualDevice.TabIndex = 2;
            this.buttonDeleteVirtualDevice.Text = "Delete";
            this.buttonDeleteVirtualDevice.UseVisualStyleBackColor = true;
            this.buttonDeleteVirtualDevice.Click += new System.EventHandler(this.buttonDeleteVirtualDevice_Click);
            // 
            // buttonUpdateVirtualDevice
            // 
            this.buttonUpdateVirtualDevice.Location = new System.Drawing.Point(13, 57);
            this.buttonUpdateVirtualDevice.Name = "buttonUpdateVirtualDevice";
            this.buttonUpdateVirtualDevice.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdateVirtualDevice.TabIndex = 1;
            this.buttonUpdateVirtualDevice.Text = "Edit";
            this.buttonUpdateVirtualDevice.UseVisualStyleBackColor = true;
            this.buttonUpdateVirtualDevice.Click += new System.EventHandler(this.buttonUpdateVirtualDevice_Click);
            // 
            // buttonAddVirtualDevice
            // 
            this.buttonAddVirtualDevice.Location = new System.Drawing.Point(13, 12);
            this.buttonAddVirtualDevice.Name = "buttonAddVirtualDevice";
            this.buttonAddVirtualDevice.Size = new System.Drawing.Size(75, 23);
            this.buttonAddVirtualDevice.TabIndex = 0;
            this.buttonAddVirtualDevice.Text = "Add";
            this.buttonAddVirtualDevice.UseVisualStyleBackColor = true;
            this.buttonAddVirtualDevice.Click += new System.EventHandler(this.buttonAddVirtualDevice_Click);
            // 
            // FormVirtualDeviceSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 334);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormVirtualDeviceSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Virtual Device Settings";
            this.Load += new System.EventHandler(this.FormVirtualDeviceSettings_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormVirtualDeviceSettings_KeyPress);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVirtualDevice)).EndInit();
            this.ResumeLayout(false);

        }
       
        #endregion

       

        

       
    }
}
