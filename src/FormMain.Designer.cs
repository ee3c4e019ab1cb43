using Norvavan.Tracking.Properties;
namespace Norvavan.Tracking
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox textBoxPath;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.DataGridView dataGridViewFolders;
        private System.Windows.Forms.Timer timerScreenRefresh;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statisticsToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exit2ToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControlDeviceExplorer;
        private System.Windows.Forms.TabPage tabPageFolders;
        private System.Windows.Forms.TreeView treeViewFolders;
        private System.Windows.Forms.TabPage tabPageHosts;
        private System.Windows.Forms.TreeView treeViewHosts;
        private System.Windows.Forms.ToolTip toolTipFormMain;
        private System.Windows.Forms.SplitContainer splitContainerLayer1;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.Label labelSettings;
        private System.Windows.Forms.Label labelHelp;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.SplitContainer splitContainerLayer3;
        private System.Windows.Forms.SplitContainer splitContainerLayer4Up;
        private System.Windows.Forms.SplitContainer splitContainerLayer4Down;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.SplitContainer splitContainerLayer2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripLabelDevice;
        private System.Windows.Forms.ToolStripMenuItem test1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripLabelSettings;
        private System.Windows.Forms.ToolStripMenuItem folderSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseBackupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseRestoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sqlServerSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem persons1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem persons2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripLabelHelp;
        private System.Windows.Forms.ToolStripMenuItem helpsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripMenuItem softwareSettingsToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainerLayer5;
        private System.Windows.Forms.Label labelEnergyReportInfo;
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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem eventViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventDefineToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem alarmViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmDefineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceOwnerSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commonReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem virtualDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.labelPath = new System.Windows.Forms.Label();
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
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.eventViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventDefineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.alarmViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmDefineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.timerScreenRefresh = new System.Windows.Forms.Timer(this.components);
            this.tabControlDeviceExplorer = new System.Windows.Forms.TabControl();
            this.tabPageFolders = new System.Windows.Forms.TabPage();
            this.treeViewFolders = new System.Windows.Forms.TreeView();
            this.tabPageHosts = new System.Windows.Forms.TabPage();
            this.treeViewHosts = new System.Windows.Forms.TreeView();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exit2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipFormMain = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainerLayer1 = new System.Windows.Forms.SplitContainer();
            this.labelDevice = new System.Windows.Forms.Label();
            this.labelSettings = new System.Windows.Forms.Label();
            this.labelHelp = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.splitContainerLayer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainerLayer3 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainerLayer4Up = new System.Windows.Forms.SplitContainer();
            this.splitContainerLayer4Down = new System.Windows.Forms.SplitContainer();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.splitContainerLayer5 = new System.Windows.Forms.SplitContainer();
            this.labelEnergyReportInfo = new System.Windows.Forms.Label();
            this.contextMenuStripLabelDevice = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.commonReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.virtualDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.test1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripLabelSettings = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.folderSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseRestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sqlServerSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.persons1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.persons2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceOwnerSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.softwareSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripLabelHelp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.helpsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFolders)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControlDeviceExplorer.SuspendLayout();
            this.tabPageFolders.SuspendLayout();
            this.tabPageHosts.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.splitContainerLayer1.Panel1.SuspendLayout();
            this.splitContainerLayer1.Panel2.SuspendLayout();
            this.splitContainerLayer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.splitContainerLayer2.Panel1.SuspendLayout();
            this.splitContainerLayer2.Panel2.SuspendLayout();
            this.splitContainerLayer2.SuspendLayout();
            this.splitContainerLayer3.Panel1.SuspendLayout();
            this.splitContainerLayer3.Panel2.SuspendLayout();
            this.splitContainerLayer3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.splitContainerLayer4Up.Panel1.SuspendLayout();
            this.splitContainerLayer4Up.Panel2.SuspendLayout();
            this.splitContainerLayer4Up.SuspendLayout();
            this.splitContainerLayer4Down.Panel1.SuspendLayout();
            this.splitContainerLayer4Down.Panel2.SuspendLayout();
            this.splitContainerLayer4Down.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.splitContainerLayer5.Panel2.SuspendLayout();
            this.splitContainerLayer5.SuspendLayout();
            this.contextMenuStripLabelDevice.SuspendLayout();
            this.contextMenuStripLabelSettings.SuspendLayout();
            this.contextMenuStripLabelHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxPath
            // 
            this.textBoxPath.BackColor = System.Drawing.Color.White;
            this.textBoxPath.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxPath.Location = new System.Drawing.Point(0, 0);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.ReadOnly = true;
            this.textBoxPath.Size = new System.Drawing.Size(967, 20);
            this.textBoxPath.TabIndex = 6;
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelPath.Location = new System.Drawing.Point(9, 0);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(34, 13);
            this.labelPath.TabIndex = 5;
            this.labelPath.Text = "Path:";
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
            this.dataGridViewFolders.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridViewFolders.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFolders.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewFolders.MultiSelect = false;
            this.dataGridViewFolders.Name = "dataGridViewFolders";
            this.dataGridViewFolders.ReadOnly = true;
            this.dataGridViewFolders.RowHeadersVisible = false;
            this.dataGridViewFolders.RowTemplate.Height = 24;
            this.dataGridViewFolders.RowTemplate.ReadOnly = true;
            this.dataGridViewFolders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFolders.ShowCellToolTips = false;
            this.dataGridViewFolders.Size = new System.Drawing.Size(736, 459);
            this.dataGridViewFolders.TabIndex = 8;
            this.dataGridViewFolders.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewFolders_CellMouseDown);
            this.dataGridViewFolders.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewFolders_CellMouseDoubleClick);
            this.dataGridViewFolders.Resize += new System.EventHandler(this.dataGridViewFolders_Resize);
            this.dataGridViewFolders.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridViewFolders_KeyPress);
            // 
            // DeviceConnectionStatus
            // 
            this.DeviceConnectionStatus.HeaderText = "C";
            this.DeviceConnectionStatus.Name = "CONNECTION";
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
            this.Description.Name = "DESCRIPTION";
            this.Description.ReadOnly = true;
            this.Description.Width = 50;
            // 
            // CapacitiveRate
            // 
            this.CapacitiveRate.HeaderText = "CapacitiveRate";
            this.CapacitiveRate.Name = "CAPACITIVERATE";
            this.CapacitiveRate.ReadOnly = true;
            this.CapacitiveRate.Width = 50;
            // 
            // InductiveRate
            // 
            this.InductiveRate.HeaderText = "Inductive Rate";
            this.InductiveRate.Name = "INDUCTIVERATE";
            this.InductiveRate.ReadOnly = true;
            this.InductiveRate.Width = 50;
            // 
            // ImportTotalCapacitiveReactiveEnergy
            // 
            this.ImportTotalCapacitiveReactiveEnergy.HeaderText = "Import Capacitive Energy";
            this.ImportTotalCapacitiveReactiveEnergy.Name = "IMP_TCRE";
            this.ImportTotalCapacitiveReactiveEnergy.ReadOnly = true;
            this.ImportTotalCapacitiveReactiveEnergy.Width = 50;
            // 
            // ImportTotalInductiveReactiveEnergy
            // 
            this.ImportTotalInductiveReactiveEnergy.HeaderText = "Import Inductive Energy";
            this.ImportTotalInductiveReactiveEnergy.Name = "IMP_TIRE";
            this.ImportTotalInductiveReactiveEnergy.ReadOnly = true;
            this.ImportTotalInductiveReactiveEnergy.Width = 50;
            // 
            // ImportTotalPositiveActiveEnergy
            // 
            this.ImportTotalPositiveActiveEnergy.HeaderText = "Import Positive Energy";
            this.ImportTotalPositiveActiveEnergy.Name = "IMP_TPAE";
            this.ImportTotalPositiveActiveEnergy.ReadOnly = true;
            this.ImportTotalPositiveActiveEnergy.Width = 50;
            // 
            // ImportTotalAppearedEnergy
            // 
            this.ImportTotalAppearedEnergy.HeaderText = "Import Appeared Energy";
            this.ImportTotalAppearedEnergy.Name = "IMP_TAPE";
            this.ImportTotalAppearedEnergy.ReadOnly = true;
            // 
            // ExportTotalCapacitiveReactiveEnergy
            // 
            this.ExportTotalCapacitiveReactiveEnergy.HeaderText = "Export Capacitive Energy";
            this.ExportTotalCapacitiveReactiveEnergy.Name = "EXP_TCRE";
            this.ExportTotalCapacitiveReactiveEnergy.ReadOnly = true;
            this.ExportTotalCapacitiveReactiveEnergy.Width = 50;
            // 
            // ExportTotalInductiveReactiveEnergy
            // 
            this.ExportTotalInductiveReactiveEnergy.HeaderText = "Export Inductive Energy";
            this.ExportTotalInductiveReactiveEnergy.Name = "EXP_TIRE";
            this.ExportTotalInductiveReactiveEnergy.ReadOnly = true;
            this.ExportTotalInductiveReactiveEnergy.Width = 50;
            // 
            // ExportTotalPositiveActiveEnergy
            // 
            this.ExportTotalPositiveActiveEnergy.HeaderText = "Export Positive Energy";
            this.ExportTotalPositiveActiveEnergy.Name = "EXP_TPAE";
            this.ExportTotalPositiveActiveEnergy.ReadOnly = true;
            this.ExportTotalPositiveActiveEnergy.Width = 50;
            // 
            // ExportTotalAppearedEnergy
            // 
            this.ExportTotalAppearedEnergy.HeaderText = "Export Appeared Energy";
            this.ExportTotalAppearedEnergy.Name = "EXP_TAPE";
            this.ExportTotalAppearedEnergy.ReadOnly = true;
            // 
            // TotalCapacitivePower
            // 
            this.TotalCapacitivePower.HeaderText = "Total Capacitive Power";
            this.TotalCapacitivePower.Name = "TCP";
            this.TotalCapacitivePower.ReadOnly = true;
            this.TotalCapacitivePower.Width = 50;
            // 
            // TotalInductivePower
            // 
            this.TotalInductivePower.HeaderText = "Total Inductive Power";
            this.TotalInductivePower.Name = "TIP";
            this.TotalInductivePower.ReadOnly = true;
            this.TotalInductivePower.Width = 50;
            // 
            // TotalActivePower
            // 
            this.TotalActivePower.HeaderText = "Total Active Power";
            this.TotalActivePower.Name = "TAP";
            this.TotalActivePower.ReadOnly = true;
            this.TotalActivePower.Width = 50;
            // 
            // SumAppearentPower
            // 
            this.SumAppearentPower.HeaderText = "Sum Appearent Power";
            this.SumAppearentPower.Name = "AP";
            this.SumAppearentPower.ReadOnly = true;
            // 
            // Phase1Voltage
            // 
            this.Phase1Voltage.HeaderText = "V1";
            this.Phase1Voltage.Name = "Phase1Voltage";
            this.Phase1Voltage.ReadOnly = true;
            this.Phase1Voltage.Width = 50;
            // 
            // Phase2Voltage
            // 
            this.Phase2Voltage.HeaderText = "V2";
            this.Phase2Voltage.Name = "Phase2Voltage";
            this.Phase2Voltage.ReadOnly = true;
            this.Phase2Voltage.Width = 50;
            // 
            // Phase3Voltage
            // 
            this.Phase3Voltage.HeaderText = "V3";
            this.Phase3Voltage.Name = "Phase3Voltage";
            this.Phase3Voltage.ReadOnly = true;
            this.Phase3Voltage.Width = 50;
            // 
            // Phase1Current
            // 
            this.Phase1Current.HeaderText = "I1";
            this.Phase1Current.Name = "Phase1Current";
            this.Phase1Current.ReadOnly = true;
            this.Phase1Current.Width = 50;
            // 
            // Phase2Current
            // 
            this.Phase2Current.HeaderText = "I2";
            this.Phase2Current.Name = "Phase2Current";
            this.Phase2Current.ReadOnly = true;
            this.Phase2Current.Width = 50;
            // 
            // Phase3Current
            // 
            this.Phase3Current.HeaderText = "I3";
            this.Phase3Current.Name = "Phase3Current";
            this.Phase3Current.ReadOnly = true;
            this.Phase3Current.Width = 50;
            // 
            // Phase1CosPhi
            // 
            this.Phase1CosPhi.HeaderText = "COSφ1";
            this.Phase1CosPhi.Name = "Phase1CosPhi";
            this.Phase1CosPhi.ReadOnly = true;
            // 
            // Phase2CosPhi
            // 
            this.Phase2CosPhi.HeaderText = "COSφ2";
            this.Phase2CosPhi.Name = "Phase2CosPhi";
            this.Phase2CosPhi.ReadOnly = true;
            // 
            // Phase3CosPhi
            // 
            this.Phase3CosPhi.HeaderText = "COSφ3";
            this.Phase3CosPhi.Name = "Phase3CosPhi";
            this.Phase3CosPhi.ReadOnly = true;
            // 
            // Alarm
            // 
            this.Alarm.HeaderText = "ALARM";
            this.Alarm.Name = "ALARM";
            this.Alarm.ReadOnly = true;
            this.Alarm.Width = 50;
            // 
            // Warning
            // 
            this.Warning.HeaderText = "W";
            this.Warning.Name = "WARNING";
            this.Warning.ReadOnly = true;
            this.Warning.Width = 50;
            // 
            // Normal
            // 
            this.Normal.HeaderText = "NORMAL";
            this.Normal.Name = "NORMAL";
            this.Normal.ReadOnly = true;
            this.Normal.Width = 50;
            // 
            // FolderId
            // 
            this.FolderId.HeaderText = "FOLDER_ID";
            this.FolderId.Name = "FOLDER_ID";
            this.FolderId.ReadOnly = true;
            this.FolderId.Visible = false;
            this.FolderId.Width = 50;
            // 
            // DeviceId
            // 
            this.DeviceId.HeaderText = "DEVICE_ID";
            this.DeviceId.Name = "DEVICE_ID";
            this.DeviceId.ReadOnly = true;
            this.DeviceId.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.statisticsToolStripMenuItem,
            this.toolStripSeparator4,
            this.eventViewToolStripMenuItem,
            this.eventDefineToolStripMenuItem,
            this.toolStripSeparator5,
            this.alarmViewToolStripMenuItem,
            this.alarmDefineToolStripMenuItem,
            this.toolStripSeparator8});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(163, 154);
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
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(159, 6);
            // 
            // eventViewToolStripMenuItem
            // 
            this.eventViewToolStripMenuItem.Name = "eventViewToolStripMenuItem";
            this.eventViewToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.eventViewToolStripMenuItem.Text = "Event Viewer";
            this.eventViewToolStripMenuItem.Click += new System.EventHandler(this.eventViewToolStripMenuItem_Click);
            // 
            // eventDefineToolStripMenuItem
            // 
            this.eventDefineToolStripMenuItem.Name = "eventDefineToolStripMenuItem";
            this.eventDefineToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.eventDefineToolStripMenuItem.Text = "Event Definition";
            this.eventDefineToolStripMenuItem.Click += new System.EventHandler(this.eventDefineToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(159, 6);
            // 
            // alarmViewToolStripMenuItem
            // 
            this.alarmViewToolStripMenuItem.Name = "alarmViewToolStripMenuItem";
            this.alarmViewToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.alarmViewToolStripMenuItem.Text = "Alarm Viewer";
            this.alarmViewToolStripMenuItem.Click += new System.EventHandler(this.alarmViewToolStripMenuItem_Click);
            // 
            // alarmDefineToolStripMenuItem
            // 
            this.alarmDefineToolStripMenuItem.Name = "alarmDefineToolStripMenuItem";
            this.alarmDefineToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.alarmDefineToolStripMenuItem.Text = "Alarm Definition";
            this.alarmDefineToolStripMenuItem.Click += new System.EventHandler(this.alarmDefineToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(159, 6);
            // 
            // timerScreenRefresh
            // 
            this.timerScreenRefresh.Interval = 10000;
            this.timerScreenRefresh.Tick += new System.EventHandler(this.timerScreenRefresh_Tick);
            // 
            // tabControlDeviceExplorer
            // 
            this.tabControlDeviceExplorer.Controls.Add(this.tabPageFolders);
            this.tabControlDeviceExplorer.Controls.Add(this.tabPageHosts);
            this.tabControlDeviceExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlDeviceExplorer.HotTrack = true;
            this.tabControlDeviceExplorer.Location = new System.Drawing.Point(0, 0);
            this.tabControlDeviceExplorer.Name = "tabControlDeviceExplorer";
            this.tabControlDeviceExplorer.SelectedIndex = 0;
            this.tabControlDeviceExplorer.Size = new System.Drawing.Size(282, 459);
            this.tabControlDeviceExplorer.TabIndex = 9;
            this.tabControlDeviceExplorer.SelectedIndexChanged += new System.EventHandler(this.tabControlDeviceExplorer_SelectedIndexChanged);
            // 
            // tabPageFolders
            // 
            this.tabPageFolders.Controls.Add(this.treeViewFolders);
            this.tabPageFolders.Location = new System.Drawing.Point(4, 22);
            this.tabPageFolders.Name = "tabPageFolders";
            this.tabPageFolders.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFolders.Size = new System.Drawing.Size(274, 433);
            this.tabPageFolders.TabIndex = 0;
            this.tabPageFolders.Text = "Folders";
            this.tabPageFolders.UseVisualStyleBackColor = true;
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFolders.Location = new System.Drawing.Point(3, 3);
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.Size = new System.Drawing.Size(268, 427);
            this.treeViewFolders.TabIndex = 5;
            this.treeViewFolders.Enter += new System.EventHandler(this.treeViewFolders_Enter);
            this.treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolders_AfterSelect);
            this.treeViewFolders.Leave += new System.EventHandler(this.treeViewFolders_Leave);
            this.treeViewFolders.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewFolders_BeforeSelect);
            // 
            // tabPageHosts
            // 
            this.tabPageHosts.Controls.Add(this.treeViewHosts);
            this.tabPageHosts.Location = new System.Drawing.Point(4, 22);
            this.tabPageHosts.Name = "tabPageHosts";
            this.tabPageHosts.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHosts.Size = new System.Drawing.Size(274, 433);
            this.tabPageHosts.TabIndex = 1;
            this.tabPageHosts.Text = "Hosts";
            this.tabPageHosts.UseVisualStyleBackColor = true;
            // 
            // treeViewHosts
            // 
            this.treeViewHosts.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeViewHosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewHosts.Location = new System.Drawing.Point(3, 3);
            this.treeViewHosts.Name = "treeViewHosts";
            this.treeViewHosts.Size = new System.Drawing.Size(268, 427);
            this.treeViewHosts.TabIndex = 0;
            this.treeViewHosts.Enter += new System.EventHandler(this.treeViewHosts_Enter);
            this.treeViewHosts.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewHosts_AfterSelect);
            this.treeViewHosts.Leave += new System.EventHandler(this.treeViewHosts_Leave);
            this.treeViewHosts.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewHosts_BeforeSelect);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipText = "Informations";
            this.notifyIcon1.BalloonTipTitle = "Informations";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip2;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "NetworkMonitorCC";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.Click += new System.EventHandler(this.FormMain_Resize);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.exit2ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip2.Size = new System.Drawing.Size(100, 54);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(96, 6);
            // 
            // exit2ToolStripMenuItem
            // 
            this.exit2ToolStripMenuItem.Name = "exit2ToolStripMenuItem";
            this.exit2ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.exit2ToolStripMenuItem.Text = "Exit";
            this.exit2ToolStripMenuItem.Click += new System.EventHandler(this.exit2ToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
            this.testToolStripMenuItem.Text = "Test";
            // 
            // toolTipFormMain
            // 
            this.toolTipFormMain.AutoPopDelay = 30000;
            this.toolTipFormMain.InitialDelay = 1000;
            this.toolTipFormMain.ReshowDelay = 1000;
            this.toolTipFormMain.ShowAlways = true;
            this.toolTipFormMain.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipFormMain.ToolTipTitle = "Help";
            // 
            // splitContainerLayer1
            // 
            this.splitContainerLayer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerLayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer1.IsSplitterFixed = true;
            this.splitContainerLayer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer1.Name = "splitContainerLayer1";
            this.splitContainerLayer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer1.Panel1
            // 
            this.splitContainerLayer1.Panel1.BackgroundImage = global::Norvavan.Tracking.Properties.Resources.backgroundtop;
            this.splitContainerLayer1.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainerLayer1.Panel1.Controls.Add(this.labelDevice);
            this.splitContainerLayer1.Panel1.Controls.Add(this.labelSettings);
            this.splitContainerLayer1.Panel1.Controls.Add(this.labelHelp);
            this.splitContainerLayer1.Panel1.Controls.Add(this.pictureBox1);
            // 
            // splitContainerLayer1.Panel2
            // 
            this.splitContainerLayer1.Panel2.Controls.Add(this.splitContainerLayer2);
            this.splitContainerLayer1.Size = new System.Drawing.Size(1020, 573);
            this.splitContainerLayer1.SplitterDistance = 51;
            this.splitContainerLayer1.SplitterWidth = 1;
            this.splitContainerLayer1.TabIndex = 10;
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.BackColor = System.Drawing.Color.Transparent;
            this.labelDevice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDevice.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelDevice.ForeColor = System.Drawing.Color.White;
            this.labelDevice.Location = new System.Drawing.Point(909, 0);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(33, 13);
            this.labelDevice.TabIndex = 21;
            this.labelDevice.Text = "Device";
            this.labelDevice.MouseLeave += new System.EventHandler(this.labelDevice_MouseLeave);
            this.labelDevice.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelDevice_MouseDown);
            this.labelDevice.MouseEnter += new System.EventHandler(this.labelDevice_MouseEnter);
            // 
            // labelSettings
            // 
            this.labelSettings.AutoSize = true;
            this.labelSettings.BackColor = System.Drawing.Color.Transparent;
            this.labelSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSettings.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelSettings.ForeColor = System.Drawing.Color.White;
            this.labelSettings.Location = new System.Drawing.Point(942, 0);
            this.labelSettings.Name = "labelSettings";
            this.labelSettings.Size = new System.Drawing.Size(39, 13);
            this.labelSettings.TabIndex = 22;
            this.labelSettings.Text = "Settings";
            this.labelSettings.MouseLeave += new System.EventHandler(this.labelSettings_MouseLeave);
            this.labelSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelSettings_MouseDown);
            this.labelSettings.MouseEnter += new System.EventHandler(this.labelSettings_MouseEnter);
            // 
            // labelHelp
            // 
            this.labelHelp.AutoSize = true;
            this.labelHelp.BackColor = System.Drawing.Color.Transparent;
            this.labelHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelHelp.ForeColor = System.Drawing.Color.White;
            this.labelHelp.Location = new System.Drawing.Point(981, 0);
            this.labelHelp.Name = "labelHelp";
            this.labelHelp.Size = new System.Drawing.Size(39, 13);
            this.labelHelp.TabIndex = 23;
            this.labelHelp.Text = "Help";
            this.labelHelp.MouseLeave += new System.EventHandler(this.labelHelp_MouseLeave);
            this.labelHelp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelHelp_MouseDown);
            this.labelHelp.MouseEnter += new System.EventHandler(this.labelHelp_MouseEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Norvavan.Tracking.Properties.Resources.kaellogo;
            this.pictureBox1.Location = new System.Drawing.Point(10, -13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(236, 95);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // splitContainerLayer2
            // 
            this.splitContainerLayer2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerLayer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLayer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer2.Name = "splitContainerLayer2";
            this.splitContainerLayer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer2.Panel1
            // 
            this.splitContainerLayer2.Panel1.Controls.Add(this.splitContainerLayer3);
            // 
            // splitContainerLayer2.Panel2
            // 
            this.splitContainerLayer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerLayer2.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainerLayer2.Panel2.Controls.Add(this.splitContainerLayer5);
            this.splitContainerLayer2.Size = new System.Drawing.Size(1020, 521);
            this.splitContainerLayer2.SplitterDistance = 495;
            this.splitContainerLayer2.SplitterWidth = 1;
            this.splitContainerLayer2.TabIndex = 0;
            // 
            // splitContainerLayer3
            // 
            this.splitContainerLayer3.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerLayer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer3.IsSplitterFixed = true;
            this.splitContainerLayer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer3.Name = "splitContainerLayer3";
            this.splitContainerLayer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLayer3.Panel1
            // 
            this.splitContainerLayer3.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerLayer3.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainerLayer3.Panel2
            // 
            this.splitContainerLayer3.Panel2.Controls.Add(this.splitContainerLayer4Down);
            this.splitContainerLayer3.Size = new System.Drawing.Size(1020, 495);
            this.splitContainerLayer3.SplitterDistance = 35;
            this.splitContainerLayer3.SplitterWidth = 1;
            this.splitContainerLayer3.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.splitContainerLayer4Up);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1020, 35);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // splitContainerLayer4Up
            // 
            this.splitContainerLayer4Up.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerLayer4Up.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer4Up.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer4Up.Location = new System.Drawing.Point(3, 16);
            this.splitContainerLayer4Up.Name = "splitContainerLayer4Up";
            // 
            // splitContainerLayer4Up.Panel1
            // 
            this.splitContainerLayer4Up.Panel1.Controls.Add(this.labelPath);
            // 
            // splitContainerLayer4Up.Panel2
            // 
            this.splitContainerLayer4Up.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerLayer4Up.Panel2.Controls.Add(this.textBoxPath);
            this.splitContainerLayer4Up.Size = new System.Drawing.Size(1014, 16);
            this.splitContainerLayer4Up.SplitterDistance = 43;
            this.splitContainerLayer4Up.TabIndex = 0;
            // 
            // splitContainerLayer4Down
            // 
            this.splitContainerLayer4Down.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerLayer4Down.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer4Down.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer4Down.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer4Down.Name = "splitContainerLayer4Down";
            // 
            // splitContainerLayer4Down.Panel1
            // 
            this.splitContainerLayer4Down.Panel1.Controls.Add(this.panelLeft);
            // 
            // splitContainerLayer4Down.Panel2
            // 
            this.splitContainerLayer4Down.Panel2.Controls.Add(this.panelRight);
            this.splitContainerLayer4Down.Size = new System.Drawing.Size(1020, 459);
            this.splitContainerLayer4Down.SplitterDistance = 282;
            this.splitContainerLayer4Down.SplitterWidth = 2;
            this.splitContainerLayer4Down.TabIndex = 0;
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.tabControlDeviceExplorer);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(282, 459);
            this.panelLeft.TabIndex = 0;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.dataGridViewFolders);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(0, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(736, 459);
            this.panelRight.TabIndex = 0;
            // 
            // splitContainerLayer5
            // 
            this.splitContainerLayer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLayer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLayer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLayer5.Name = "splitContainerLayer5";
            // 
            // splitContainerLayer5.Panel2
            // 
            this.splitContainerLayer5.Panel2.Controls.Add(this.labelEnergyReportInfo);
            this.splitContainerLayer5.Size = new System.Drawing.Size(1020, 25);
            this.splitContainerLayer5.SplitterDistance = 279;
            this.splitContainerLayer5.SplitterWidth = 1;
            this.splitContainerLayer5.TabIndex = 0;
            // 
            // labelEnergyReportInfo
            // 
            this.labelEnergyReportInfo.AutoSize = true;
            this.labelEnergyReportInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelEnergyReportInfo.Location = new System.Drawing.Point(714, 0);
            this.labelEnergyReportInfo.Name = "labelEnergyReportInfo";
            this.labelEnergyReportInfo.Size = new System.Drawing.Size(26, 13);
            this.labelEnergyReportInfo.TabIndex = 0;
            this.labelEnergyReportInfo.Text = "Help";
            // 
            // contextMenuStripLabelDevice
            // 
            this.contextMenuStripLabelDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDeviceToolStripMenuItem,
            this.updateDeviceToolStripMenuItem,
            this.deleteDeviceToolStripMenuItem,
            this.deviceStatusToolStripMenuItem,
            this.toolStripSeparator2,
            this.commonReportToolStripMenuItem,
            this.toolStripSeparator6,
            this.virtualDeviceToolStripMenuItem,
            this.toolStripSeparator7,
            this.exitToolStripMenuItem});
            this.contextMenuStripLabelDevice.Name = "contextMenuStrip4";
            this.contextMenuStripLabelDevice.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStripLabelDevice.Size = new System.Drawing.Size(153, 176);
            // 
            // addDeviceToolStripMenuItem
            // 
            this.addDeviceToolStripMenuItem.Name = "addDeviceToolStripMenuItem";
            this.addDeviceToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.addDeviceToolStripMenuItem.Text = "Add Device";
            this.addDeviceToolStripMenuItem.Click += new System.EventHandler(this.AddDeviceToolStripMenuItem_Click);
            // 
            // updateDeviceToolStripMenuItem
            // 
            this.updateDeviceToolStripMenuItem.Name = "updateDeviceToolStripMenuItem";
            this.updateDeviceToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.updateDeviceToolStripMenuItem.Text = "Update Device";
            this.updateDeviceToolStripMenuItem.Click += new System.EventHandler(this.updateDeviceToolStripMenuItem_Click);
            // 
            // deleteDeviceToolStripMenuItem
            // 
            this.deleteDeviceToolStripMenuItem.Name = "deleteDeviceToolStripMenuItem";
            this.deleteDeviceToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteDeviceToolStripMenuItem.Text = "Delete Device";
            this.deleteDeviceToolStripMenuItem.Click += new System.EventHandler(this.deleteDeviceToolStripMenuItem_Click);
            // 
            // deviceStatusToolStripMenuItem
            // 
            this.deviceStatusToolStripMenuItem.Name = "deviceStatusToolStripMenuItem";
            this.deviceStatusToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deviceStatusToolStripMenuItem.Text = "Device Status";
            this.deviceStatusToolStripMenuItem.Click += new System.EventHandler(this.deviceStatusToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // commonReportToolStripMenuItem
            // 
            this.commonReportToolStripMenuItem.Name = "commonReportToolStripMenuItem";
            this.commonReportToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.commonReportToolStripMenuItem.Text = "Common Report";
            this.commonReportToolStripMenuItem.Click += new System.EventHandler(this.commonReportToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(149, 6);
            // 
            // virtualDeviceToolStripMenuItem
            // 
            this.virtualDeviceToolStripMenuItem.Name = "virtualDeviceToolStripMenuItem";
            this.virtualDeviceToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.virtualDeviceToolStripMenuItem.Text = "Virtual Device";
            this.virtualDeviceToolStripMenuItem.Click += new System.EventHandler(this.virtualDeviceToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(149, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // test1ToolStripMenuItem
            // 
            this.test1ToolStripMenuItem.Name = "test1ToolStripMenuItem";
            this.test1ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.test1ToolStripMenuItem.Text = "Test1";
            // 
            // contextMenuStripLabelSettings
            // 
            this.contextMenuStripLabelSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.folderSettingsToolStripMenuItem,
            this.databaseSettingToolStripMenuItem,
            this.emailSettingToolStripMenuItem,
            this.deviceOwnerSettingsToolStripMenuItem,
            this.softwareSettingsToolStripMenuItem});
            this.contextMenuStripLabelSettings.Name = "contextMenuStrip5";
            this.contextMenuStripLabelSettings.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStripLabelSettings.Size = new System.Drawing.Size(191, 114);
            // 
            // folderSettingsToolStripMenuItem
            // 
            this.folderSettingsToolStripMenuItem.Name = "folderSettingsToolStripMenuItem";
            this.folderSettingsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.folderSettingsToolStripMenuItem.Text = "Folder Settings";
            this.folderSettingsToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemFolderSettings_Click);
            // 
            // databaseSettingToolStripMenuItem
            // 
            this.databaseSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseBackupToolStripMenuItem,
            this.databaseRestoreToolStripMenuItem,
            this.sqlServerSettingsToolStripMenuItem});
            this.databaseSettingToolStripMenuItem.Name = "databaseSettingToolStripMenuItem";
            this.databaseSettingToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.databaseSettingToolStripMenuItem.Text = "Database Setting";
            // 
            // databaseBackupToolStripMenuItem
            // 
            this.databaseBackupToolStripMenuItem.Name = "databaseBackupToolStripMenuItem";
            this.databaseBackupToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.databaseBackupToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.databaseBackupToolStripMenuItem.Text = "Database Backup";
            this.databaseBackupToolStripMenuItem.Click += new System.EventHandler(this.databaseBackupToolStripMenuItem_Click);
            // 
            // databaseRestoreToolStripMenuItem
            // 
            this.databaseRestoreToolStripMenuItem.Name = "databaseRestoreToolStripMenuItem";
            this.databaseRestoreToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.databaseRestoreToolStripMenuItem.Text = "Database Restore";
            this.databaseRestoreToolStripMenuItem.Click += new System.EventHandler(this.databaseRestoreToolStripMenuItem_Click);
            // 
            // sqlServerSettingsToolStripMenuItem
            // 
            this.sqlServerSettingsToolStripMenuItem.Name = "sqlServerSettingsToolStripMenuItem";
            this.sqlServerSettingsToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.sqlServerSettingsToolStripMenuItem.Text = "SQL Server Settings";
            this.sqlServerSettingsToolStripMenuItem.Click += new System.EventHandler(this.sqlServerSettingsToolStripMenuItem_Click);
            // 
            // emailSettingToolStripMenuItem
            // 
            this.emailSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.persons1ToolStripMenuItem,
            this.persons2ToolStripMenuItem,
            this.emailsToolStripMenuItem});
            this.emailSettingToolStripMenuItem.Name = "emailSettingToolStripMenuItem";
            this.emailSettingToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.emailSettingToolStripMenuItem.Text = "E-Mail Setting";
            // 
            // persons1ToolStripMenuItem
            // 
            this.persons1ToolStripMenuItem.Name = "persons1ToolStripMenuItem";
            this.persons1ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.persons1ToolStripMenuItem.Text = "Listed Person";
            this.persons1ToolStripMenuItem.Click += new System.EventHandler(this.persons1ToolStripMenuItem_Click);
            // 
            // persons2ToolStripMenuItem
            // 
            this.persons2ToolStripMenuItem.Name = "persons2ToolStripMenuItem";
            this.persons2ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.persons2ToolStripMenuItem.Text = "Listed Person 2";
            this.persons2ToolStripMenuItem.Click += new System.EventHandler(this.persons2ToolStripMenuItem_Click);
            // 
            // emailsToolStripMenuItem
            // 
            this.emailsToolStripMenuItem.Name = "emailsToolStripMenuItem";
            this.emailsToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.emailsToolStripMenuItem.Text = "Listed E-Mails";
            this.emailsToolStripMenuItem.Click += new System.EventHandler(this.emailsToolStripMenuItem_Click);
            // 
            // deviceOwnerSettingsToolStripMenuItem
            // 
            this.deviceOwnerSettingsToolStripMenuItem.Name = "deviceOwnerSettingsToolStripMenuItem";
            this.deviceOwnerSettingsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.deviceOwnerSettingsToolStripMenuItem.Text = "Device Owner Settings";
            this.deviceOwnerSettingsToolStripMenuItem.Click += new System.EventHandler(this.deviceOwnerSettingsToolStripMenuItem_Click);
            // 
            // softwareSettingsToolStripMenuItem
            // 
            this.softwareSettingsToolStripMenuItem.Name = "softwareSettingsToolStripMenuItem";
            this.softwareSettingsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.softwareSettingsToolStripMenuItem.Text = "Software Settings";
            this.softwareSettingsToolStripMenuItem.Click += new System.EventHandler(this.appearanceToolStripMenuItem_Click);
            // 
            // contextMenuStripLabelHelp
            // 
            this.contextMenuStripLabelHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpsToolStripMenuItem,
            this.toolStripSeparator3,
            this.aboutToolStripMenuItem});
            this.contextMenuStripLabelHelp.Name = "contextMenuStrip6";
            this.contextMenuStripLabelHelp.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStripLabelHelp.Size = new System.Drawing.Size(159, 54);
            // 
            // helpsToolStripMenuItem
            // 
            this.helpsToolStripMenuItem.Name = "helpsToolStripMenuItem";
            this.helpsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.helpsToolStripMenuItem.Text = "User\'s Manual";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1020, 573);
            this.Controls.Add(this.splitContainerLayer1);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NetworkMonitorCC";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFolders)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControlDeviceExplorer.ResumeLayout(false);
            this.tabPageFolders.ResumeLayout(false);
            this.tabPageHosts.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.splitContainerLayer1.Panel1.ResumeLayout(false);
            this.splitContainerLayer1.Panel1.PerformLayout();
            this.splitContainerLayer1.Panel2.ResumeLayout(false);
            this.splitContainerLayer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitContainerLayer2.Panel1.ResumeLayout(false);
            this.splitContainerLayer2.Panel2.ResumeLayout(false);
            this.splitContainerLayer2.ResumeLayout(false);
            this.splitContainerLayer3.Panel1.ResumeLayout(false);
            this.splitContainerLayer3.Panel2.ResumeLayout(false);
            this.splitContainerLayer3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.splitContainerLayer4Up.Panel1.ResumeLayout(false);
            this.splitContainerLayer4Up.Panel1.PerformLayout();
            this.splitContainerLayer4Up.Panel2.ResumeLayout(false);
            this.splitContainerLayer4Up.Panel2.PerformLayout();
            this.splitContainerLayer4Up.ResumeLayout(false);
            this.splitContainerLayer4Down.Panel1.ResumeLayout(false);
            this.splitContainerLayer4Down.Panel2.ResumeLayout(false);
            this.splitContainerLayer4Down.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.splitContainerLayer5.Panel2.ResumeLayout(false);
            this.splitContainerLayer5.Panel2.PerformLayout();
            this.splitContainerLayer5.ResumeLayout(false);
            this.contextMenuStripLabelDevice.ResumeLayout(false);
            this.contextMenuStripLabelSettings.ResumeLayout(false);
            this.contextMenuStripLabelHelp.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion



    }
}
