/*
 * Lets the user pick a device from a folder tree and add it to the device list of the IFormEmail
 * passed to the constructor. Selecting a tree node fills the grid with that folder's rows through
 * UtilityDataGridView. Double-clicking a folder row in the grid moves the tree into that folder.
 * Choosing a device row and pressing Select appends a RecordEmailDevice, refusing duplicates, and
 * closes the dialog. Column widths are recomputed at construction and on every resize that isn't a
 * minimize.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Norvavan.Tracking
{
    class FormDeviceSelect : Form
    {
        private System.ComponentModel.IContainer components = null;
	    private System.Windows.Forms.Button buttonCancel;
	    private System.Windows.Forms.Button buttonSelect;
	    private System.Windows.Forms.GroupBox groupBox1;
	    private System.Windows.Forms.TreeView treeViewFolders;
        private System.Windows.Forms.Label labelFolders;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.DataGridView dataGridViewFolders;
        private System.Windows.Forms.DataGridViewImageColumn DeviceConnectionStatus;
        private System.Windows.Forms.DataGridViewImageColumn Folder;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn CapacitiveRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn InductiveRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImportTotalCapacitiveReactiveEnergy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImportTotalInductiveReactiveEnergy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImportTotalPositiveActiveEnergy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImportTotalAppearedEnergy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExportTotalCapacitiveReactiveEnergy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExportTotalInductiveReactiveEnergy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExportTotalPositiveActiveEnergy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExportTotalAppearedEnergy;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalCapacitivePower;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalInductivePower;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalActivePower;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumAppearentPower;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phase1Voltage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phase2Voltage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phase3Voltage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phase1Current;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phase2Current;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phase3Current;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phase1CosPhi;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phase2CosPhi;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phase3CosPhi;
        private System.Windows.Forms.DataGridViewTextBoxColumn Alarm;
        private System.Windows.Forms.DataGridViewTextBoxColumn Warning;
        private System.Windows.Forms.DataGridViewTextBoxColumn Normal;
        private System.Windows.Forms.DataGridViewTextBoxColumn FolderId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceId;

        /// <summary>
        /// Wraps treeViewFolders; it fills the tree and tracks which node is the current record,
        /// through the SetRecord calls in the selection handlers.
        /// </summary>
        private UtilityTreeViewFolders operationsTreeView;

        /// <summary>
        /// Wraps dataGridViewFolders; it fills the grid's rows for a given folder id.
        /// </summary>
        private UtilityDataGridView operationsDataGridView;

        private DatabaseDeviceMaster databaseDeviceMaster;
        /// <summary>
        /// Receives the chosen device: its DeviceList is read for duplicates and appended to by
        /// buttonSelect_Click.
        /// </summary>
        private IFormEmail formEmailsAdd;

        //Dispose
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Initialize form
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.labelFolders = new System.Windows.Forms.Label();
            this.treeViewFolders = new System.Windows.Forms.TreeView();
            this.dataGridViewFolders = new System.Windows.Forms.DataGridView();
            this.DeviceConnectionStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.Folder = new System.Windows.Forms.DataGridViewImageColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CapacitiveRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InductiveRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImportTotalCapacitiveReactiveEnergy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImportTotalInductiveReactiveEnergy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImportTotalPositiveActiveEnergy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImportTotalAppearedEnergy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExportTotalCapacitiveReactiveEnergy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExportTotalInductiveReactiveEnergy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExportTotalPositiveActiveEnergy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExportTotalAppearedEnergy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalCapacitivePower = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalInductivePower = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalActivePower = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumAppearentPower = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phase1Voltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phase2Voltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phase3Voltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phase1Current = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phase2Current = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phase3Current = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phase1CosPhi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phase2CosPhi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phase3CosPhi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Alarm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Warning = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Normal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FolderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.groupBox1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFolders)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(737, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSelect
            // 
            this.buttonSelect.Location = new System.Drawing.Point(656, 3);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(75, 23);
            this.buttonSelect.TabIndex = 7;
            this.buttonSelect.Text = "Sélectionner";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitContainer1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(844, 497);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(3, 16);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewFolders);
            this.splitContainer1.Size = new System.Drawing.Size(838, 478);
            this.splitContainer1.SplitterDistance = 232;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 10;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.labelFolders);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.treeViewFolders);
            this.splitContainer2.Size = new System.Drawing.Size(232, 478);
            this.splitContainer2.SplitterDistance = 26;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 10;
            // 
            // labelFolders
            // 
            this.labelFolders.AutoSize = true;
            this.labelFolders.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFolders.Location = new System.Drawing.Point(0, 0);
            this.labelFolders.Name = "labelFolders";
            this.labelFolders.Size = new System.Drawing.Size(47, 13);
            this.labelFolders.TabIndex = 9;
            this.labelFolders.Text = "Dossiers";
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFolders.Location = new System.Drawing.Point(0, 0);
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.Size = new System.Drawing.Size(232, 451);
            this.treeViewFolders.TabIndex = 4;
            this.treeViewFolders.Enter += new System.EventHandler(this.treeViewFolders_Enter);
            this.treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolders_AfterSelect);
            this.treeViewFolders.Leave += new System.EventHandler(this.treeViewFolders_Leave);
            this.treeViewFolders.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewFolders_BeforeSelect);
            // 
            // dataGridViewFolders
            // 
            this.dataGridViewFolders.AllowUserToAddRows = false;
            this.dataGridViewFolders.AllowUserToDeleteRows = false;
            this.dataGridViewFolders.AllowUserToOrderColumns = true;
            this.dataGridViewFolders.AllowUserToResizeColumns = false;
            this.dataGridViewFolders.AllowUserToResizeRows = false;
            this.dataGridViewFolders.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewFolders.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewFolders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DeviceConnectionStatus,
            this.Folder,
            this.Description,
            this.CapacitiveRate,
            this.InductiveRate,
            this.ImportTotalCapacitiveReactiveEnergy,
            this.ImportTotalInductiveReactiveEnergy,
            this.ImportTotalPositiveActiveEnergy,
            this.ImportTotalAppearedEnergy,
            this.ExportTotalCapacitiveReactiveEnergy,
            this.ExportTotalInductiveReactiveEnergy,
            this.ExportTotalPositiveActiveEnergy,
            this.ExportTotalAppearedEnergy,
            this.TotalCapacitivePower,
            this.TotalInductivePower,
            this.TotalActivePower,
            this.SumAppearentPower,
            this.Phase1Voltage,
            this.Phase2Voltage,
            this.Phase3Voltage,
            this.Phase1Current,
            this.Phase2Current,
            this.Phase3Current,
            this.Phase1CosPhi,
            this.Phase2CosPhi,
            this.Phase3CosPhi,
            this.Alarm,
            this.Warning,
            this.Normal,
            this.FolderId,
            this.DeviceId});
            this.dataGridViewFolders.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFolders.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewFolders.MultiSelect = false;
            this.dataGridViewFolders.Name = "dataGridViewFolders";
            this.dataGridViewFolders.ReadOnly = true;
            this.dataGridViewFolders.RowHeadersVisible = false;
            this.dataGridViewFolders.RowTemplate.ReadOnly = true;
            this.dataGridViewFolders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFolders.ShowCellToolTips = false;
            this.dataGridViewFolders.Size = new System.Drawing.Size(605, 478);
            this.dataGridViewFolders.TabIndex = 9;
            this.dataGridViewFolders.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewFolders_CellMouseDoubleClick);
            // 
            // DeviceConnectionStatus
            // 
            this.DeviceConnectionStatus.HeaderText = "Device Status";
            this.DeviceConnectionStatus.Name = "DeviceConnectionStatus";
            this.DeviceConnectionStatus.ReadOnly = true;
            this.DeviceConnectionStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DeviceConnectionStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DeviceConnectionStatus.Width = 20;
            // 
            // Folder
            // 
            this.Folder.HeaderText = "";
            this.Folder.Name = "Folder";
            this.Folder.ReadOnly = true;
            this.Folder.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Folder.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Folder.Width = 20;
            // 
            // Description
            // 
            this.Description.HeaderText = "Nom";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.Width = 50;
            // 
            // CapacitiveRate
            // 
            this.CapacitiveRate.HeaderText = "Capacitif, Tarif";
            this.CapacitiveRate.Name = "CapacitiveRate";
            this.CapacitiveRate.ReadOnly = true;
            this.CapacitiveRate.Width = 50;
            // 
            // InductiveRate
            // 
            this.InductiveRate.HeaderText = "Inductif, Tarif";
            this.InductiveRate.Name = "InductiveRate";
            this.InductiveRate.ReadOnly = true;
            this.InductiveRate.Width = 50;
            // 
            // ImportTotalCapacitiveReactiveEnergy
            // 
            this.ImportTotalCapacitiveReactiveEnergy.HeaderText = "Energie Réactive Capa., Fournie";
            this.ImportTotalCapacitiveReactiveEnergy.Name = "ImportTotalCapacitiveReactiveEnergy";
            this.ImportTotalCapacitiveReactiveEnergy.ReadOnly = true;
            this.ImportTotalCapacitiveReactiveEnergy.Width = 50;
            // 
            // ImportTotalInductiveReactiveEnergy
            // 
            this.ImportTotalInductiveReactiveEnergy.HeaderText = "Energie Réactive Induct., Fournie";
            this.ImportTotalInductiveReactiveEnergy.Name = "ImportTotalInductiveReactiveEnergy";
            this.ImportTotalInductiveReactiveEnergy.ReadOnly = true;
            this.ImportTotalInductiveReactiveEnergy.Width = 50;
            // 
            // ImportTotalPositiveActiveEnergy
            // 
            this.ImportTotalPositiveActiveEnergy.HeaderText = "Energie Active, Fournie";
            this.ImportTotalPositiveActiveEnergy.Name = "ImportTotalPositiveActiveEnergy";
            this.ImportTotalPositiveActiveEnergy.ReadOnly = true;
            this.ImportTotalPositiveActiveEnergy.Width = 50;
            // 
            // ImportTotalAppearedEnergy
            // 
            this.ImportTotalAppearedEnergy.HeaderText = "Energie Apparente, Fournie";
            this.ImportTotalAppearedEnergy.Name = "ImportTotalAppearedEnergy";
            this.ImportTotalAppearedEnergy.ReadOnly = true;
            // 
            // ExportTotalCapacitiveReactiveEnergy
            // 
            this.ExportTotalCapacitiveReactiveEnergy.HeaderText = "Energie Réactive Capa., Soutirée";
            this.ExportTotalCapacitiveReactiveEnergy.Name = "ExportTotalCapacitiveReactiveEnergy";
            this.ExportTotalCapacitiveReactiveEnergy.ReadOnly = true;
            this.ExportTotalCapacitiveReactiveEnergy.Width = 50;
            // 
            // ExportTotalInductiveReactiveEnergy
            // 
            this.ExportTotalInductiveReactiveEnergy.HeaderText = "Energie Réactive Induct., Soutirée";
            this.ExportTotalInductiveReactiveEnergy.Name = "ExportTotalInductiveReactiveEnergy";
            this.ExportTotalInductiveReactiveEnergy.ReadOnly = true;
            this.ExportTotalInductiveReactiveEnergy.Width = 50;
            // 
            // ExportTotalPositiveActiveEnergy
            // 
            this.ExportTotalPositiveActiveEnergy.HeaderText = "Energie Active, Soutirée";
            this.ExportTotalPositiveActiveEnergy.Name = "ExportTotalPositiveActiveEnergy";
            this.ExportTotalPositiveActiveEnergy.ReadOnly = true;
            this.ExportTotalPositiveActiveEnergy.Width = 50;
            // 
            // ExportTotalAppearedEnergy
            // 
            this.ExportTotalAppearedEnergy.HeaderText = "Energie Apparente, Soutirée";
            this.ExportTotalAppearedEnergy.Name = "ExportTotalAppearedEnergy";
            this.ExportTotalAppearedEnergy.ReadOnly = true;
            // 
            // TotalCapacitivePower
            // 
            this.TotalCapacitivePower.HeaderText = "Puissance Réactive Capa., Actuelle";
            this.TotalCapacitivePower.Name = "TotalCapacitivePower";
            this.TotalCapacitivePower.ReadOnly = true;
            this.TotalCapacitivePower.Width = 50;
            // 
            // TotalInductivePower
            // 
            this.TotalInductivePower.HeaderText = "Puissance Réactive Induct., Actuelle";
            this.TotalInductivePower.Name = "TotalInductivePower";
            this.TotalInductivePower.ReadOnly = true;
            this.TotalInductivePower.Width = 50;
            // 
            // TotalActivePower
            // 
            this.TotalActivePower.HeaderText = "Puissance Active, Actuelle";
            this.TotalActivePower.Name = "TotalActivePower";
            this.TotalActivePower.ReadOnly = true;
            this.TotalActivePower.Width = 50;
            // 
            // SumAppearentPower
            // 
            this.SumAppearentPower.HeaderText = "Puissance Apparente, Actuelle";
            this.SumAppearentPower.Name = "SumAppearentPower";
            this.SumAppearentPower.ReadOnly = true;
            // 
            // Phase1Voltage
            // 
            this.Phase1Voltage.HeaderText = "Tension Phase 1";
            this.Phase1Voltage.Name = "Phase1Voltage";
            this.Phase1Voltage.ReadOnly = true;
            this.Phase1Voltage.Width = 50;
            // 
            // Phase2Voltage
            // 
            this.Phase2Voltage.HeaderText = "Tension Phase 2";
            this.Phase2Voltage.Name = "Phase2Voltage";
            this.Phase2Voltage.ReadOnly = true;
            this.Phase2Voltage.Width = 50;
            // 
            // Phase3Voltage
            // 
            this.Phase3Voltage.HeaderText = "Tension Phase 3";
            this.Phase3Voltage.Name = "Phase3Voltage";
            this.Phase3Voltage.ReadOnly = true;
            this.Phase3Voltage.Width = 50;
            // 
            // Phase1Current
            // 
            this.Phase1Current.HeaderText = "Intensité Phase 1";
            this.Phase1Current.Name = "Phase1Current";
            this.Phase1Current.ReadOnly = true;
            this.Phase1Current.Width = 50;
            // 
            // Phase2Current
            // 
            this.Phase2Current.HeaderText = "Intensité Phase 2";
            this.Phase2Current.Name = "Phase2Current";
            this.Phase2Current.ReadOnly = true;
            this.Phase2Current.Width = 50;
            // 
            // Phase3Current
            // 
            this.Phase3Current.HeaderText = "Intensité Phase 3";
            this.Phase3Current.Name = "Phase3Current";
            this.Phase3Current.ReadOnly = true;
            this.Phase3Current.Width = 50;
            // 
            // Phase1CosPhi
            // 
            this.Phase1CosPhi.HeaderText = "Cos(Phi) Phase 1";
            this.Phase1CosPhi.Name = "Phase1CosPhi";
            this.Phase1CosPhi.ReadOnly = true;
            // 
            // Phase2CosPhi
            // 
            this.Phase2CosPhi.HeaderText = "Cos(Phi) Phase 2";
            this.Phase2CosPhi.Name = "Phase2CosPhi";
            this.Phase2CosPhi.ReadOnly = true;
            // 
            // Phase3CosPhi
            // 
            this.Phase3CosPhi.HeaderText = "Cos(Phi) Phase 3";
            this.Phase3CosPhi.Name = "Phase3CosPhi";
            this.Phase3CosPhi.ReadOnly = true;
            // 
            // Alarm
            // 
            this.Alarm.HeaderText = "Alarm";
            this.Alarm.Name = "Alarm";
            this.Alarm.ReadOnly = true;
            this.Alarm.Width = 50;
            // 
            // Warning
            // 
            this.Warning.HeaderText = "Warning";
            this.Warning.Name = "Warning";
            this.Warning.ReadOnly = true;
            this.Warning.Width = 50;
            // 
            // Normal
            // 
            this.Normal.HeaderText = "Normal";
            this.Normal.Name = "Normal";
            this.Normal.ReadOnly = true;
            this.Normal.Width = 50;
            // 
            // FolderId
            // 
            this.FolderId.HeaderText = "FolderId";
            this.FolderId.Name = "FolderId";
            this.FolderId.ReadOnly = true;
            this.FolderId.Visible = false;
            this.FolderId.Width = 50;
            // 
            // DeviceId
            // 
            this.DeviceId.HeaderText = "DeviceId";
            this.DeviceId.Name = "DeviceId";
            this.DeviceId.ReadOnly = true;
            this.DeviceId.Visible = false;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.buttonSelect);
            this.splitContainer3.Panel2.Controls.Add(this.buttonCancel);
            this.splitContainer3.Size = new System.Drawing.Size(844, 535);
            this.splitContainer3.SplitterDistance = 497;
            this.splitContainer3.TabIndex = 12;
            // 
            // FormDeviceSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 535);
            this.Controls.Add(this.splitContainer3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormDeviceSelect";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sélectionner un compteur";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormDeviceSelect_KeyPress);
            this.Resize += new System.EventHandler(this.FormDeviceSelect_Resize);
            this.groupBox1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFolders)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        //Constructor
        public FormDeviceSelect(IFormEmail formEmail)
        {
            // The order matters: controls must exist (InitializeComponent) before SetText, the
            // helper wrappers and InitAppearance touch them.
            databaseDeviceMaster = DatabaseDeviceMaster.getInstance();

            formEmailsAdd = formEmail;

            InitializeComponent();

            // With KeyPreview on, the form sees key presses before the focused child control, so
            // Escape closes the dialog even while the tree or grid has focus.
            this.KeyPreview = true;

            SetText();

            operationsTreeView = new UtilityTreeViewFolders(this.treeViewFolders);
            operationsDataGridView = new UtilityDataGridView(this.dataGridViewFolders);

            // The tree is filled once here; after that it is refilled only by a grid double-click.
            operationsTreeView.FillTreeViewFolders();

            InitAppearance();
        }

        //Select folder
        private void treeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node's Name must parse as an integer folder id, or int.Parse throws. The grid is
            // refilled before the node is marked as the current record, and the node is then
            // expanded.
            operationsDataGridView.FillDataGridViewByFolder(int.Parse(this.treeViewFolders.SelectedNode.Name));
            operationsTreeView.SetRecord(this.treeViewFolders.SelectedNode, true);
            this.treeViewFolders.SelectedNode.Expand();
        }

        //Focus the treeview
        private void treeViewFolders_Enter(object sender, EventArgs e)
        {
            // The selected node is highlighted with the active-caption color while the tree has
            // focus. Leave switches it to light gray, so the selection stays visible after focus
            // moves to the grid.
            if (this.treeViewFolders.SelectedNode != null)
            {
                this.treeViewFolders.SelectedNode.BackColor = SystemColors.ActiveCaption;
            }
        }

        //Lose focus on the treeview
        private void treeViewFolders_Leave(object sender, EventArgs e)
        {
            if (this.treeViewFolders.SelectedNode != null)
            {
                this.treeViewFolders.SelectedNode.BackColor = System.Drawing.Color.LightGray;
            }
        }

        //On select
        private void treeViewFolders_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Runs before the new node is selected: it clears the record mark and highlight on the
            // outgoing node, pairing with SetRecord(..., true) in AfterSelect.
            if (this.treeViewFolders.SelectedNode != null)
            {
                operationsTreeView.SetRecord(this.treeViewFolders.SelectedNode, false);
                this.treeViewFolders.SelectedNode.BackColor = System.Drawing.Color.Transparent;
            }
        }

        //Button select click
        private void buttonSelect_Click(object sender, System.EventArgs e)
        {
            // With MultiSelect off and full-row selection, at most one row is selected, so this
            // only stops the empty-selection case.
            if (this.dataGridViewFolders.SelectedRows.Count != 1)
            {
                return;
            }

            int selectedFolderId = int.Parse(this.dataGridViewFolders.SelectedRows[0].Cells["FolderId"].Value.ToString());
            // A FolderId of -1 marks a device row. Folder rows fall through with no effect here
            // and are entered by double-click instead.
            if (selectedFolderId == -1)
            {
                int deviceId = int.Parse(this.dataGridViewFolders.SelectedRows[0].Cells["DeviceId"].Value.ToString());
                // A DeviceId of -1 carries no device to add, so the row is ignored.
                if (deviceId == -1)
                {
                    return;
                }

                // This is a linear scan by DeviceId. For example, if DeviceList already holds
                // device 7, choosing 7 again shows the warning and leaves the dialog open.
                foreach (RecordEmailDevice r in formEmailsAdd.DeviceList)
                {
                    if (r.DeviceId == deviceId)
                    {
                        MessageBox.Show(Language.getInstance().GetString("NOTIFICATAION_ALREADY_IN_THE_LIST"), Language.getInstance().GetString("WARNING_MESSAGE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // The new record's first argument is 0. Only deviceId comes from the selection.
                formEmailsAdd.DeviceList.Add(new RecordEmailDevice(0, deviceId));
                // Closing ends the dialog only after a successful add; a refused duplicate
                // returns before this line.
                this.Close();
            }
        }

        //Button Cancel clic
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //Key Press, escape to exit
        private void FormDeviceSelect_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape, which closes the dialog just as Cancel does.
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }
        }

        //DatagridView double click
        private void dataGridViewFolders_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dataGridViewFolders.SelectedRows.Count != 1)
            {
                return;
            }

            // Only folder rows (FolderId other than -1) navigate. Double-clicking a device row
            // does nothing here; Select is needed to add it.
            int selectedFolderId = int.Parse(this.dataGridViewFolders.SelectedRows[0].Cells["FolderId"].Value.ToString());
            if (selectedFolderId != -1)
            {
                // The folder is marked as the record to select before the tree is rebuilt, so the
                // refill can select it.
                operationsTreeView.SetSelectedRecord(selectedFolderId);
                operationsTreeView.FillTreeViewFolders();
                // AfterSelect reads only treeViewFolders.SelectedNode, not its arguments, so null
                // is passed. It reloads the grid for the newly selected folder. The Leave call
                // then shows that node in the unfocused light-gray style.
                treeViewFolders_AfterSelect(null, null);
                treeViewFolders_Leave(null, null);
            }
        }

        //Init Appearance
        private void InitAppearance()
        {
            // This is a fixed allowance for the status icon column, subtracted before the
            // remaining width is shared out.
            int deviceStatusSize = 24;
            float divisor = 11;     //11 Columns
            int columnsWidth = 0;

            columnsWidth = deviceStatusSize;

            // The remaining width is split into 11 equal units, truncated to an integer. For
            // example, a 605-pixel grid gives (605 - 24) / 11 = 52.8, so each unit is 52.
            // Description gets 3 units (156), and five other columns get 1 unit each.
            int columnWidth = (int)((dataGridViewFolders.Width - columnsWidth) / divisor);

            DeviceConnectionStatus.Visible = true;

            Description.Visible = true;
            Description.Width = columnWidth * 3;

            CapacitiveRate.Visible = true;
            CapacitiveRate.Width = columnWidth;

            InductiveRate.Visible = true;
            InductiveRate.Width = columnWidth;

            Alarm.Visible = true;
            Alarm.Width = columnWidth;

            Warning.Visible = true;
            Warning.Width = columnWidth;

            Normal.Visible = true;
            Normal.Width = columnWidth;

            // Import and export energy totals, reactive powers and per-phase voltage, current and
            // cos(phi) are hidden. Of the power columns, only active and apparent power stay
            // shown, at their designer widths.
            ImportTotalCapacitiveReactiveEnergy.Visible = false;

            ImportTotalInductiveReactiveEnergy.Visible = false;

            ImportTotalPositiveActiveEnergy.Visible = false;

            ImportTotalAppearedEnergy.Visible = false;

            ExportTotalCapacitiveReactiveEnergy.Visible = false;

            ExportTotalInductiveReactiveEnergy.Visible = false;

            ExportTotalPositiveActiveEnergy.Visible = false;

            ExportTotalAppearedEnergy.Visible = false;


            TotalCapacitivePower.Visible = false;

            TotalInductivePower.Visible = false;

            TotalActivePower.Visible = true;

            SumAppearentPower.Visible = true;


            Phase1Voltage.Visible = Phase2Voltage.Visible = Phase3Voltage.Visible = false;

            Phase1Current.Visible = Phase2Current.Visible = Phase3Current.Visible = false;

            Phase1CosPhi.Visible = Phase2CosPhi.Visible = Phase3CosPhi.Visible = false;
        }

        //Resize
        private void FormDeviceSelect_Resize(object sender, EventArgs e)
        {
            // A minimized window skips recomputation, so the widths from the last visible size are
            // kept.
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }

            // A maximized or normal window gets the same recomputation from the grid's current
            // width.
            if (this.WindowState == FormWindowState.Maximized)
            {
                InitAppearance();
                return;
            }

            InitAppearance();
        }

        private void SetText()
        {
            // Replaces the designer's French captions with strings looked up in Language's
            // resource manager for its current culture.
            Language lang = Language.getInstance();

            this.Text = lang.RM.GetString("NOTIFICATION_GROUP_TEXT", lang.Culture);
            this.labelFolders.Text = lang.RM.GetString("FOLDERS", lang.Culture);
            this.buttonSelect.Text = lang.RM.GetString("SELECT", lang.Culture);
            this.buttonCancel.Text = lang.RM.GetString("CANCEL", lang.Culture);
        }
    }
}
