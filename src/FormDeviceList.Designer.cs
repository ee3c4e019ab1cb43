namespace Norvavan.Tracking
{
    partial class FormDeviceList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelRight = new System.Windows.Forms.Panel();
            this.dataGridViewDeviceList = new System.Windows.Forms.DataGridView();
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
            this.DeviceStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VirtualDeviceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.eventViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventDefineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.alarmViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmDefineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.updateDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.PenaltyControlToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.dataGridViewDeviceList);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(0, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(1017, 501);
            this.panelRight.TabIndex = 1;
            // 
            // dataGridViewDeviceList
            // 
            this.dataGridViewDeviceList.AllowUserToAddRows = false;
            this.dataGridViewDeviceList.AllowUserToDeleteRows = false;
            this.dataGridViewDeviceList.AllowUserToOrderColumns = true;
            this.dataGridViewDeviceList.AllowUserToResizeColumns = false;
            this.dataGridViewDeviceList.AllowUserToResizeRows = false;
            this.dataGridViewDeviceList.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewDeviceList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDeviceList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewDeviceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.DeviceId,
            this.DeviceStatus,
            this.VirtualDeviceId});
            this.dataGridViewDeviceList.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDeviceList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewDeviceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDeviceList.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewDeviceList.MultiSelect = false;
            this.dataGridViewDeviceList.Name = "dataGridViewDeviceList";
            this.dataGridViewDeviceList.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.333333F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDeviceList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewDeviceList.RowHeadersVisible = false;
            this.dataGridViewDeviceList.RowTemplate.Height = 24;
            this.dataGridViewDeviceList.RowTemplate.ReadOnly = true;
            this.dataGridViewDeviceList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDeviceList.ShowCellToolTips = false;
            this.dataGridViewDeviceList.Size = new System.Drawing.Size(1017, 501);
            this.dataGridViewDeviceList.TabIndex = 8;
            this.dataGridViewDeviceList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewDeviceList_CellMouseDown);
            // 
            // DeviceConnectionStatus
            // 
            this.DeviceConnectionStatus.HeaderText = "";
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
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.Width = 50;
            // 
            // CapacitiveRate
            // 
            this.CapacitiveRate.HeaderText = "CapacitiveRate";
            this.CapacitiveRate.Name = "CapacitiveRate";
            this.CapacitiveRate.ReadOnly = true;
            this.CapacitiveRate.Width = 50;
            // 
            // InductiveRate
            // 
            this.InductiveRate.HeaderText = "InductiveRate";
            this.InductiveRate.Name = "InductiveRate";
            this.InductiveRate.ReadOnly = true;
            this.InductiveRate.Width = 50;
            // 
            // ImportTotalCapacitiveReactiveEnergy
            // 
            this.ImportTotalCapacitiveReactiveEnergy.HeaderText = "ImportTotalCapacitiveReactiveEnergy";
            this.ImportTotalCapacitiveReactiveEnergy.Name = "ImportTotalCapacitiveReactiveEnergy";
            this.ImportTotalCapacitiveReactiveEnergy.ReadOnly = true;
            this.ImportTotalCapacitiveReactiveEnergy.Width = 50;
            // 
            // ImportTotalInductiveReactiveEnergy
            // 
            this.ImportTotalInductiveReactiveEnergy.HeaderText = "ImportTotalInductiveReactiveEnergy";
            this.ImportTotalInductiveReactiveEnergy.Name = "ImportTotalInductiveReactiveEnergy";
            this.ImportTotalInductiveReactiveEnergy.ReadOnly = true;
            this.ImportTotalInductiveReactiveEnergy.Width = 50;
            // 
            // ImportTotalPositiveActiveEnergy
            // 
            this.ImportTotalPositiveActiveEnergy.HeaderText = "ImportTotalPositiveActiveEnergy";
            this.ImportTotalPositiveActiveEnergy.Name = "ImportTotalPositiveActiveEnergy";
            this.ImportTotalPositiveActiveEnergy.ReadOnly = true;
            this.ImportTotalPositiveActiveEnergy.Width = 50;
            // 
            // ImportTotalAppearedEnergy
            // 
            this.ImportTotalAppearedEnergy.HeaderText = "ImportTotalAppearedEnergy";
            this.ImportTotalAppearedEnergy.Name = "ImportTotalAppearedEnergy";
            this.ImportTotalAppearedEnergy.ReadOnly = true;
            // 
            // ExportTotalCapacitiveReactiveEnergy
            // 
            this.ExportTotalCapacitiveReactiveEnergy.HeaderText = "ExportTotalCapacitiveReactiveEnergy";
            this.ExportTotalCapacitiveReactiveEnergy.Name = "ExportTotalCapacitiveReactiveEnergy";
            this.ExportTotalCapacitiveReactiveEnergy.ReadOnly = true;
            this.ExportTotalCapacitiveReactiveEnergy.Width = 50;
            // 
            // ExportTotalInductiveReactiveEnergy
            // 
            this.ExportTotalInductiveReactiveEnergy.HeaderText = "ExportTotalInductiveReactiveEnergy";
            this.ExportTotalInductiveReactiveEnergy.Name = "ExportTotalInductiveReactiveEnergy";
            this.ExportTotalInductiveReactiveEnergy.ReadOnly = true;
            this.ExportTotalInductiveReactiveEnergy.Width = 50;
            // 
            // ExportTotalPositiveActiveEnergy
            // 
            this.ExportTotalPositiveActiveEnergy.HeaderText = "ExportTotalPositiveActiveEnergy";
            this.ExportTotalPositiveActiveEnergy.Name = "ExportTotalPositiveActiveEnergy";
            this.ExportTotalPositiveActiveEnergy.ReadOnly = true;
            this.ExportTotalPositiveActiveEnergy.Width = 50;
            // 
            // ExportTotalAppearedEnergy
            // 
            this.ExportTotalAppearedEnergy.HeaderText = "ExportTotalAppearedEnergy";
            this.ExportTotalAppearedEnergy.Name = "ExportTotalAppearedEnergy";
            this.ExportTotalAppearedEnergy.ReadOnly = true;
            // 
            // TotalCapacitivePower
            // 
            this.TotalCapacitivePower.HeaderText = "TotalCapacitivePower";
            this.TotalCapacitivePower.Name = "TotalCapacitivePower";
            this.TotalCapacitivePower.ReadOnly = true;
            this.TotalCapacitivePower.Width = 50;
            // 
            // TotalInductivePower
            // 
            this.TotalInductivePower.HeaderText = "TotalInductivePower";
            this.TotalInductivePower.Name = "TotalInductivePower";
            this.TotalInductivePower.ReadOnly = true;
            this.TotalInductivePower.Width = 50;
            // 
            // TotalActivePower
            // 
            this.TotalActivePower.HeaderText = "TotalActivePower";
            this.TotalActivePower.Name = "TotalActivePower";
            this.TotalActivePower.ReadOnly = true;
            this.TotalActivePower.Width = 50;
            // 
            // SumAppearentPower
            // 
            this.SumAppearentPower.HeaderText = "SumAppearentPower";
            this.SumAppearentPower.Name = "SumAppearentPower";
            this.SumAppearentPower.ReadOnly = true;
            // 
            // Phase1Voltage
            // 
            this.Phase1Voltage.HeaderText = "Phase1Voltage";
            this.Phase1Voltage.Name = "Phase1Voltage";
            this.Phase1Voltage.ReadOnly = true;
            this.Phase1Voltage.Width = 50;
            // 
            // Phase2Voltage
            // 
            this.Phase2Voltage.HeaderText = "Phase2Voltage";
            this.Phase2Voltage.Name = "Phase2Voltage";
            this.Phase2Voltage.ReadOnly = true;
            this.Phase2Voltage.Width = 50;
            // 
            // Phase3Voltage
            // 
            this.Phase3Voltage.HeaderText = "Phase3Voltage";
            this.Phase3Voltage.Name = "Phase3Voltage";
            this.Phase3Voltage.ReadOnly = true;
            this.Phase3Voltage.Width = 50;
            // 
            // Phase1Current
            // 
            this.Phase1Current.HeaderText = "Phase1Current";
            this.Phase1Current.Name = "Phase1Current";
            this.Phase1Current.ReadOnly = true;
            this.Phase1Current.Width = 50;
            // 
            // Phase2Current
            // 
            this.Phase2Current.HeaderText = "Phase2Current";
            this.Phase2Current.Name = "Phase2Current";
            this.Phase2Current.ReadOnly = true;
            this.Phase2Current.Width = 50;
            // 
            // Phase3Current
            // 
            this.Phase3Current.HeaderText = "Phase3Current";
            this.Phase3Current.Name = "Phase3Current";
            this.Phase3Current.ReadOnly = true;
            this.Phase3Current.Width = 50;
            // 
            // Phase1CosPhi
            // 
            this.Phase1CosPhi.HeaderText = "Phase1CosPhi";
            this.Phase1CosPhi.Name = "Phase1CosPhi";
            this.Phase1CosPhi.ReadOnly = true;
            // 
            // Phase2CosPhi
            // 
            this.Phase2CosPhi.HeaderText = "Phase2CosPhi";
            this.Phase2CosPhi.Name = "Phase2CosPhi";
            this.Phase2CosPhi.ReadOnly = true;
            // 
            // Phase3CosPhi
            // 
            this.Phase3CosPhi.HeaderText = "Phase3CosPhi";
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
            // DeviceStatus
            // 
            this.DeviceStatus.HeaderText = "Status";
            this.DeviceStatus.Name = "DeviceStatus";
            this.DeviceStatus.ReadOnly = true;
            this.DeviceStatus.Visible = false;
            this.DeviceStatus.Width = 10;
            // 
            // VirtualDeviceId
            // 
            this.VirtualDeviceId.HeaderText = "VirtualDeviceId";
            this.VirtualDeviceId.Name = "VirtualDeviceId";
            this.VirtualDeviceId.ReadOnly = true;
            this.VirtualDeviceId.Visible = false;
            this.VirtualDeviceId.Width = 10;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.statisticsToolStripMenuItem,
            this.toolStripSeparator8,
            this.eventViewToolStripMenuItem,
            this.eventDefineToolStripMenuItem,
            this.toolStripSeparator9,
            this.alarmViewToolStripMenuItem,
            this.alarmDefineToolStripMenuItem,
            this.toolStripSeparator10,
            this.updateDeviceToolStripMenuItem,
            this.deleteDeviceToolStripMenuItem,
            this.toolStripSeparator1,
            this.PenaltyControlToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(163, 248);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // statisticsToolStripMenuItem
            // 
            this.statisticsToolStripMenuItem.Name = "statisticsToolStripMenuItem";
            this.statisticsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.statisticsToolStripMenuItem.Text = "Statistics";
            this.statisticsToolStripMenuItem.Click += new System.EventHandler(this.statisticsToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(159, 6);
            // 
            // eventViewToolStripMenuItem
            // 
            this.eventViewToolStripMenuItem.Name = "eventViewToolStripMenuItem";
            this.eventViewToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.eventViewToolStripMenuItem.Text = "Event View";
            this.eventViewToolStripMenuItem.Click += new System.EventHandler(this.eventViewToolStripMenuItem_Click);
            // 
            // eventDefineToolStripMenuItem
            // 
            this.eventDefineToolStripMenuItem.Name = "eventDefineToolStripMenuItem";
            this.eventDefineToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.eventDefineToolStripMenuItem.Text = "Event Define";
            this.eventDefineToolStripMenuItem.Click += new System.EventHandler(this.eventDefineToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(159, 6);
            // 
            // alarmViewToolStripMenuItem
            // 
            this.alarmViewToolStripMenuItem.Name = "alarmViewToolStripMenuItem";
            this.alarmViewToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.alarmViewToolStripMenuItem.Text = "Alarm View";
            this.alarmViewToolStripMenuItem.Click += new System.EventHandler(this.alarmViewToolStripMenuItem_Click);
            // 
            // alarmDefineToolStripMenuItem
            // 
            this.alarmDefineToolStripMenuItem.Name = "alarmDefineToolStripMenuItem";
            this.alarmDefineToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.alarmDefineToolStripMenuItem.Text = "Alarm Define";
            this.alarmDefineToolStripMenuItem.Click += new System.EventHandler(this.alarmDefineToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(159, 6);
            // 
            // updateDeviceToolStripMenuItem
            // 
            this.updateDeviceToolStripMenuItem.Name = "updateDeviceToolStripMenuItem";
            this.updateDeviceToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.updateDeviceToolStripMenuItem.Text = "Update Device";
            this.updateDeviceToolStripMenuItem.Click += new System.EventHandler(this.updateDeviceToolStripMenuItem1_Click);
            // 
            // deleteDeviceToolStripMenuItem
            // 
            this.deleteDeviceToolStripMenuItem.Name = "deleteDeviceToolStripMenuItem";
            this.deleteDeviceToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.deleteDeviceToolStripMenuItem.Text = "Delete Device";
            this.deleteDeviceToolStripMenuItem.Click += new System.EventHandler(this.deleteDeviceToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(159, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // PenaltyControlToolStripMenuItem1
            // 
            this.PenaltyControlToolStripMenuItem1.Name = "PenaltyControlToolStripMenuItem1";
            this.PenaltyControlToolStripMenuItem1.Size = new System.Drawing.Size(162, 22);
            this.PenaltyControlToolStripMenuItem1.Text = "Penalty Control";
            this.PenaltyControlToolStripMenuItem1.Visible = false;
            this.PenaltyControlToolStripMenuItem1.Click += new System.EventHandler(this.PenaltyControlToolStripMenuItem1_Click);
            // 
            // FormDeviceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1017, 501);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.panelRight);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormDeviceList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormDeviceList";
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.DataGridView dataGridViewDeviceList;
        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statisticsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem eventViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventDefineToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem alarmViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmDefineToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem updateDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteDeviceToolStripMenuItem;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn VirtualDeviceId;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem PenaltyControlToolStripMenuItem1;
    }
}
